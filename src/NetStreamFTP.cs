/*
 * Transfers files between a local root folder and a remote FTP root, both taken from
 * Program.Account, and also deletes files, creates and removes directories, and lists names on the
 * server. Download and Upload move data in 8192-byte chunks on the thread started by DownloadAsync
 * or UploadAsync. They report progress to the descriptor's Callback as a running byte count, with
 * -2 for a cancel and -1 for an error. Both call CancelDownload(false), poll IsDownloadCancel
 * between chunks and finish with SetDownloadThread(null). ReadFileText and UploadFileText handle
 * small UTF-8 text files in memory, and their string overloads run on the caller's thread. The
 * transfer methods catch exceptions and keep the message in lastError instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Lanrenex.Classes
{

    public class NetStreamFTP : NetStream
    {
        /// <summary>
        /// Static, so it is shared by every instance, NetStreamHTTP objects included, and read as
        /// each request is built. A change affects only requests created afterwards. False means
        /// active mode, where the server connects back to the client for the data channel.
        /// </summary>
        public static bool usePassive = false;

        /// <summary>
        /// Thread body for DownloadAsync; desc must be a DownloadDescriptor. It streams remote
        /// FileIn into local FileOut under GetRootLocal. Example: a 20000-byte file read in full
        /// chunks gives callbacks of 8192, 16384 and 20000. A zero-byte file gives an empty local
        /// file and no callback at all.
        /// </summary>
        public override void Download(object desc)
        {
            DownloadDescriptor d = (DownloadDescriptor)desc;
            // Declared outside the try so the outer catch can close a response that opened before
            // a later step failed.
            FtpWebResponse loResponse = null;

            try
            {
                // This runs before the request is made, so a cancel made while it connects is
                // kept. Cancellation is polled only inside the loop below, once per chunk.
                CancelDownload(false);

                // FileIn is appended to the FTP root after a '/', so it is a path relative to that
                // root.
                FtpWebRequest loRequest = (FtpWebRequest)WebRequest.Create(Program.Account.GetRootFtp() + "/" + d.FileIn);
                loRequest.Method = WebRequestMethods.Ftp.DownloadFile;
                loRequest.Credentials = new NetworkCredential(Program.Account.GetLogin(), Program.Account.GetPassword());
                // With Proxy set to null the request goes straight to the server and ignores
                // system proxy settings.
                loRequest.Proxy = null;
                // KeepAlive false closes the control connection when the request ends, so every
                // call logs in again.
                loRequest.KeepAlive = false;
                loRequest.UsePassive = usePassive;
                // Milliseconds spent waiting for GetResponse; reads from the data stream are
                // limited by ReadWriteTimeout, which keeps its default.
                loRequest.Timeout = 5000;



                // A refused login or a missing file makes GetResponse throw a WebException, which
                // the outer catch turns into callback -1.
                loResponse = (FtpWebResponse)loRequest.GetResponse();
                Stream loFTPStream = loResponse.GetResponseStream();
                string local_path = Program.Account.GetRootLocal() + "\\" + d.FileOut;
                FileInfo file_info = new FileInfo(local_path);
                // Create builds every missing folder of the path, so FileOut may name subfolders
                // that do not exist yet.
                if (!file_info.Directory.Exists)
                {
                    file_info.Directory.Create();
                }
                // A StreamWriter given only a path creates the file or truncates an existing one.
                // Only its FileStream is used, through the BinaryWriter, so no text encoding
                // touches the bytes.
                BinaryWriter fs = new BinaryWriter(new StreamWriter(local_path).BaseStream);

                try
                {
                    byte[] buffer = new byte[8192];
                    int byte_read_all = 0;
                    int byte_read = 0;
                    // Read may return fewer than 8192 bytes before the end; 0 marks the end of the
                    // data.
                    while ((byte_read = loFTPStream.Read(buffer, 0, 8192)) > 0)
                    {
                        // Checked after a chunk is read and before it is written, so that chunk is
                        // dropped.
                        if (IsDownloadCancel())
                        {
                            loRequest.Abort();
                            // The file is closed before it is deleted. Setting fs to null keeps
                            // the finally block from closing it again.
                            fs.Close();
                            fs = null;
                            // Deleting the file means a cancelled download leaves no partial file
                            // behind.
                            if (file_info.Exists)
                            {
                                file_info.Delete();
                            }
                            if (d.Callback != null)
                            {
                                // -2 marks a cancel, as distinct from -1 for an error.
                                d.Callback(-2);
                            }
                            break;
                        }
                        byte_read_all += byte_read;
                        // Write the data to the local file
                        fs.Write(buffer, 0, byte_read);
                        if (d.Callback != null)
                        {
                            // This is the running total, not the chunk size, and it runs on the
                            // download thread. A callback that touches Windows Forms controls must
                            // marshal to the UI thread.
                            d.Callback(byte_read_all);
                        }
                    }

                }
                catch (System.Exception e)
                {
                    // A failure in mid-transfer is recorded but not written to Program.log. The
                    // partial local file is kept.
                    lastError = e.Message;
                    Console.WriteLine(e);
                    if (d.Callback != null)
                    {
                        d.Callback(-1);
                    }
                }
                finally
                {
                    // Closes the file, the data stream and the response in that order, then Abort
                    // releases whatever the request still holds. After a cancel fs is null here.
                    if (fs != null)
                    {
                        fs.Close();
                    }
                    if (loFTPStream != null)
                    {
                        loFTPStream.Close();
                    }
                    if (loResponse != null)
                    {
                        loResponse.Close();
                    }
                    if (loRequest != null)
                    {
                        loRequest.Abort();
                    }
                }

            }
            catch (System.Exception e)
            {
                // Reached for failures before the chunk loop: building the request, GetResponse,
                // creating the folder or opening the local file.
                Program.log.Write(e.Message);
                lastError = e.Message;
                Console.WriteLine(e);
                if (loResponse != null)
                {
                    loResponse.Close();
                }
                if (d.Callback != null)
                {
                    d.Callback(-1);
                }
                
            }
            // Runs after success, cancel and error alike, because both catches swallow their
            // exception.
            SetDownloadThread(null);

        }

        /// <summary>
        /// Reads remote FileIn into memory and decodes it as UTF-8 once at the end, so a multi-byte
        /// character split across two chunks still decodes correctly. A cancel reports -1, the same
        /// code as an error, and returns the text read so far.
        /// </summary>
        public override string ReadFileText(object desc)
        {
            DownloadDescriptor d = (DownloadDescriptor)desc;

            //Отправляем запрос на ФТП

            try
            {
                // A cancel left from an earlier transfer must not cut this read short.
                CancelDownload(false);

                FtpWebRequest loRequest = (FtpWebRequest)WebRequest.Create(Program.Account.GetRootFtp() + "/" + d.FileIn);
                loRequest.Credentials = new NetworkCredential(Program.Account.GetLogin(), Program.Account.GetPassword());
                loRequest.KeepAlive = false;
                loRequest.UsePassive = usePassive;
                // Binary type makes the server send the bytes unchanged, with no line-ending
                // conversion.
                loRequest.UseBinary = true;
                loRequest.Proxy = null;
                loRequest.Method = WebRequestMethods.Ftp.DownloadFile;
                loRequest.Timeout = 5000;

                FtpWebResponse loResponse = (FtpWebResponse)loRequest.GetResponse();

                Stream loFTPStream = loResponse.GetResponseStream();
                string res = null;

                //Получаем ответ
                try
                {
                    byte[] output = new byte[8192];
                    int byte_read_all = 0;
                    int byte_read = 0;
                    // Bytes are gathered one at a time into a growing list, so memory use follows
                    // the file size.
                    List<byte> result_list = new List<byte>();
                    while ((byte_read = loFTPStream.Read(output, 0, 8192)) > 0)
                    {
                        if (IsDownloadCancel())
                        {
                            // Clears the flag at once, so the cancel that ended this read does not
                            // also stop the next transfer.
                            CancelDownload(false);
                            if (d.Callback != null)
                            {
                                d.Callback(-1);
                            }
                            break;
                        }
                        byte_read_all += byte_read;
                        for (int i = 0; i < byte_read; i++)
                        {
                            result_list.Add(output[i]);
                        }
                        if (d.Callback != null)
                        {
                            d.Callback(byte_read_all);
                        }
                    }

                    byte[] result_bytes = result_list.ToArray();

                    // Encoding.UTF8 replaces invalid byte sequences with U+FFFD instead of
                    // throwing.
                    res = Encoding.UTF8.GetString(result_bytes);
                }
                catch (System.Exception exception)
                {
                    Program.log.Write(exception.Message);
                    lastError = exception.Message;
                    if (d.Callback != null)
                    {
                        d.Callback(-1);
                    }
                }
                finally
                {
                    if (loFTPStream != null)
                    {
                        loFTPStream.Close();
                    }
                    if (loResponse != null)
                    {
                        loResponse.Close();
                    }
                    if (loRequest != null)
                    {
                        loRequest.Abort();
                    }
                }
                // Called even when the string overload runs this method directly on the caller's
                // thread.
                SetDownloadThread(null);

                return res;


            }
            catch (System.Exception e)
            {
                Program.log.Write(e.Message);
                lastError = e.Message;
                if (d.Callback != null)
                {
                    d.Callback(-1);
                }
            }
            SetDownloadThread(null);
            // Null here means the request failed before any read. Null from the inner path means a
            // read failed partway.
            return null;


        }

        /// <summary>
        /// Thread body for UploadAsync: sends local FileIn under GetRootLocal to remote FileOut,
        /// with the same callback codes as Download. GetRequestStream connects and opens the data
        /// channel before the local file is checked. CancelDownload(false) runs only after that, so
        /// a cancel issued while connecting is discarded. No Proxy or Timeout is set, so both keep
        /// their defaults.
        /// </summary>
        public override void Upload(object desc)
        {
            DownloadDescriptor d = (DownloadDescriptor)desc;

            try
            {

                FtpWebRequest loRequest = (FtpWebRequest)WebRequest.Create(Program.Account.GetRootFtp() + "/" + d.FileOut);
                loRequest.Method = WebRequestMethods.Ftp.UploadFile;
                loRequest.Credentials = new NetworkCredential(Program.Account.GetLogin(), Program.Account.GetPassword());
                loRequest.KeepAlive = false;
                loRequest.UsePassive = usePassive;
                loRequest.UseBinary = true;

                Stream loFTPStream = loRequest.GetRequestStream();
                string local_path = Program.Account.GetRootLocal() + "\\" + d.FileIn;

                FileInfo file_info = new FileInfo(local_path);
                // Only the folder is checked. A missing file in an existing folder makes the
                // StreamReader throw, which reaches the outer catch and gives callback -1.
                if (!file_info.Directory.Exists)
                {
                    loRequest.Abort();
                    d.Callback(-1);
                    // This early return skips the SetDownloadThread call at the end, so it is made
                    // here.
                    SetDownloadThread(null);
                    return;
                }

                // Only the underlying FileStream is read, so no text decoding is applied.
                BinaryReader fs = new BinaryReader(new StreamReader(local_path).BaseStream);

                CancelDownload(false);

                try
                {
                    byte[] buffer = new byte[8192];
                    int byte_read_all = 0;
                    int byte_read = 0;
                    // An empty local file sends nothing and makes no callback.
                    while ((byte_read = fs.Read(buffer, 0, 8192)) > 0)
                    {
                        // Checked after a chunk is read and before it is sent, so that chunk never
                        // reaches the server.
                        if (IsDownloadCancel())
                        {
                            loRequest.Abort();
                            fs.Close();
                            fs = null;
                            if (d.Callback != null)
                            {
                                // No cleanup of the partial remote file is attempted after a
                                // cancel.
                                d.Callback(-2);
                            }
                            break;
                        }
                        byte_read_all += byte_read;
                        loFTPStream.Write(buffer, 0, byte_read);
                        if (d.Callback != null)
                        {
                            d.Callback(byte_read_all);
                        }
                    }
                }
                catch (System.Exception e)
                {
                    Program.log.Write(e.Message);
                    lastError = e.Message;
                    Console.WriteLine(e);
                    if (d.Callback != null)
                    {
                        d.Callback(-1);
                    }
                }
                finally
                {
                    // Closing the request stream ends the upload data. It is closed before the
                    // local file and before Abort.
                    if (loFTPStream != null)
                    {
                        loFTPStream.Close();
                    }
                    if (fs != null)
                    {
                        fs.Close();
                    }
                    if (loRequest != null)
                    {
                        loRequest.Abort();
                    }
                }

            }
            catch (System.Exception e)
            {
                Program.log.Write(e.Message);
                lastError = e.Message;
                Console.WriteLine(e);
                if (d.Callback != null)
                {
                    d.Callback(-1);
                }
            }
            SetDownloadThread(null);

        }

        /// <summary>
        /// FileIn holds the text to write, not a path. Returns false when the request or its stream
        /// cannot be opened or the text cannot be written.
        /// </summary>
        public override bool UploadFileText(object desc)
        {
            DownloadDescriptor d = (DownloadDescriptor)desc;
            // Отправляем запрос на ФТП
            try
            {
                // Neither resets the cancel flag nor calls SetDownloadThread, and gives no
                // progress callback.
                FtpWebRequest loRequest = (FtpWebRequest)WebRequest.Create(Program.Account.GetRootFtp() + "/" + d.FileOut);
                loRequest.Method = WebRequestMethods.Ftp.UploadFile;
                loRequest.Credentials = new NetworkCredential(Program.Account.GetLogin(), Program.Account.GetPassword());
                loRequest.KeepAlive = false;
                loRequest.UsePassive = usePassive;
                loRequest.UseBinary = true;

                Stream loFTPStream = loRequest.GetRequestStream();

                // Записываем текст
                try
                {
                    // GetBytes writes no byte-order mark, so the remote file holds only the
                    // encoded text; for example "héllo" becomes 6 bytes, because é takes two.
                    byte[] input = Encoding.UTF8.GetBytes(d.FileIn);
                    loFTPStream.Write(input, 0 , input.Length);
                }
                    // Получаем ош-ку
                catch (System.Exception exception)
                {
                    Program.log.Write(exception.Message);
                    lastError = exception.Message;
                    Console.WriteLine(exception);
                    // The finally still runs after this return and closes the stream. The callback
                    // is called only on the outer failure path.
                    return false;
                }
                finally
                {
                    if (loFTPStream != null)
                    {
                        loFTPStream.Close();
                    }
                    if (loRequest != null)
                    {
                        loRequest.Abort();
                    }
                }

                // Returned once the text is written and the stream is closed without an exception.
                return true;


            }
            catch (System.Exception e)
            {
                Program.log.Write(e.Message);
                lastError = e.Message;
                Console.WriteLine(e);
                if (d.Callback != null)
                {
                    d.Callback(-1);
                }
            }
            return false;


        }
        /// <summary>
        /// Synchronous wrapper with no callback. FileOut stays unset because a text read needs no
        /// local path.
        /// </summary>
        public override string ReadFileText(string path)
        {
            DownloadDescriptor d = new DownloadDescriptor();
            d.FileIn = path;
            d.Callback = null;
            return this.ReadFileText(d);
        }

        /// <summary>
        /// Returns false and starts nothing when IsDownload reports a transfer in progress.
        /// Otherwise FileIn and FileOut share one name, so the relative path is mirrored:
        /// "data/a.txt" goes from the FTP root + "/data/a.txt" to the local root + "\data/a.txt".
        /// True means only that the thread started; the outcome comes through the callback.
        /// </summary>
        public override bool DownloadAsync(string fileName, NetDownloadCallback callback)
        {
            if (IsDownload()){return false;}
            DownloadDescriptor d = new DownloadDescriptor();
            d.FileIn = fileName;
            d.FileOut = fileName;
            d.Callback = callback;
            // this.Download binds to the virtual method, so a NetStreamHTTP instance runs its HTTP
            // Download here.
            DownloadThread = new Thread(new ParameterizedThreadStart(this.Download));
            DownloadThread.Start(d);
            return true;
        }
        
        /// <summary>
        /// Shares the IsDownload guard and the DownloadThread field with DownloadAsync. The same
        /// name serves as local source and remote target.
        /// </summary>
        public override bool UploadAsync(string fileName, NetDownloadCallback callback)
        {
            if (IsDownload()) { return false; }
            DownloadDescriptor d = new DownloadDescriptor();
            d.FileIn = fileName;
            d.FileOut = fileName;
            d.Callback = callback;
            DownloadThread = new Thread(new ParameterizedThreadStart(this.Upload));
            DownloadThread.Start(d);
            return true;
        }



        /// <summary>
        /// data goes into FileIn because the descriptor-based UploadFileText treats FileIn as the
        /// text.
        /// </summary>
        public override bool UploadFileText(string fileName, string data)
        {
            DownloadDescriptor d = new DownloadDescriptor();
            d.FileIn = data;
            d.FileOut = fileName;
            d.Callback = null;
            return this.UploadFileText(d);
        }

        /// <summary>
        /// Sends a HEAD request to the HTTP root, not the FTP one, so the file must also be served
        /// over HTTP. Credentials come from Login and Password rather than GetLogin and
        /// GetPassword. A non-success status makes GetResponse throw a WebException.
        /// </summary>
        public override Int64 FileSize(string fileName)
        {
            Int64 res = 0;

            try
            {

                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(Program.Account.GetRootHttp() + "/" + fileName);
                req.Method = WebRequestMethods.Http.Head;
                req.Credentials = new NetworkCredential(Program.Account.Login, Program.Account.Password);
                HttpWebResponse myResponse = (HttpWebResponse)req.GetResponse();
                Int64 c_l;
                // A missing or non-numeric header fails to parse and leaves c_l at 0. So 0 can mean
                // an empty file, an unknown size or an error.
                Int64.TryParse(myResponse.Headers.Get("Content-Length"), out c_l);
                res = c_l;
                req.Abort();
                myResponse.Close();
            }
            catch (Exception e)
            {
                Program.log.Write(e.Message);
                lastError = e.Message;
                // Any failure shows a modal message box, which blocks the calling thread until it
                // is closed; 0 is returned after that.
                MessageBox.Show("Ошибка получения размера файла с FTP-сервера. " + e.Message);

            }
            return res;
        }

        /// <summary>
        /// Sends one FTP command and returns true when GetResponse returns. A server refusal makes
        /// GetResponse throw, which gives false. The response stream is opened only to be closed.
        /// </summary>
        public override bool DeleteFile(string fileName)
        {
            try
            {
                FtpWebRequest ftp = (FtpWebRequest)WebRequest.Create(Program.Account.GetRootFtp() + "/" + fileName);
                ftp.Proxy = null;
                ftp.UsePassive = usePassive;
                ftp.Credentials = new NetworkCredential(Program.Account.GetLogin(), Program.Account.GetPassword());
                ftp.Method = WebRequestMethods.Ftp.DeleteFile;
                
                FtpWebResponse resp = (FtpWebResponse)ftp.GetResponse();
                Stream filestream = resp.GetResponseStream();
                resp.Close();
                filestream.Close();
                return true;
            }
            catch (System.Exception e)
            {
                Program.log.Write(e.Message);
                lastError = e.Message;
                Console.WriteLine(e);
            }
            return false;
        }

        /// <summary>
        /// Same pattern as DeleteFile with MakeDirectory. path names a directory under the FTP
        /// root, and a server refusal gives false.
        /// </summary>
        public override bool CreateDirectory(string path)
        {
            try
            {
                FtpWebRequest ftp = (FtpWebRequest)WebRequest.Create(Program.Account.GetRootFtp() + "/" + path);
                ftp.Proxy = null;
                ftp.UsePassive = usePassive;
                ftp.Credentials = new NetworkCredential(Program.Account.GetLogin(), Program.Account.GetPassword());
                ftp.Method = WebRequestMethods.Ftp.MakeDirectory;

                FtpWebResponse resp = (FtpWebResponse)ftp.GetResponse();
                Stream filestream = resp.GetResponseStream();
                resp.Close();
                filestream.Close();
                return true;

                
                
            }
            catch (System.Exception e)
            {
                Program.log.Write(e.Message);
                lastError = e.Message;
                Console.WriteLine(e);
            }
            return false;
        }

        /// <summary>
        /// Same pattern with RemoveDirectory; true only when the server accepts the command.
        /// </summary>
        public override bool DeleteDirectory(string path)
        {
            try
            {
                FtpWebRequest ftp = (FtpWebRequest)WebRequest.Create(Program.Account.GetRootFtp() + "/" + path);
                ftp.Proxy = null;
                ftp.UsePassive = usePassive;
                ftp.Credentials = new NetworkCredential(Program.Account.GetLogin(), Program.Account.GetPassword());
                ftp.Method = WebRequestMethods.Ftp.RemoveDirectory;
                
                FtpWebResponse resp = (FtpWebResponse)ftp.GetResponse();
                Stream filestream = resp.GetResponseStream();
                resp.Close();
                filestream.Close();
                return true;



            }
            catch (System.Exception e)
            {
                Program.log.Write(e.Message);
                lastError = e.Message;
                Console.WriteLine(e);
            }
            return false;
        }

        /// <summary>
        /// Returns the name listing of path as one UTF-8 string, with names separated by the
        /// server's line breaks, for the caller to split. The Console lines trace progress through
        /// the request.
        /// </summary>
        public override string FileList(string path)
        {
            try
            {
                Console.WriteLine("try");
                FtpWebRequest ftp = (FtpWebRequest)WebRequest.Create(Program.Account.GetRootFtp() + "/" + path);
                ftp.Proxy = null;
                ftp.UsePassive = usePassive;
                ftp.Credentials = new NetworkCredential(Program.Account.GetLogin(), Program.Account.GetPassword());
                ftp.Method = WebRequestMethods.Ftp.ListDirectory;
                Console.WriteLine("1");
                FtpWebResponse resp = (FtpWebResponse)ftp.GetResponse();
                Console.WriteLine("2");
                Stream filestream = resp.GetResponseStream();
                Console.WriteLine("begin");

                // Stays null if the read loop throws, and that null is returned as it is.
                string result = null;
                try
                {
                    byte[] output = new byte[8192];
                    int byte_read = 0;
                    List<byte> result_list = new List<byte>();
                    while ((byte_read = filestream.Read(output, 0, 8192)) > 0)
                    {
                        
                        Console.WriteLine(byte_read);
                        for (int i = 0; i < byte_read; i++)
                        {
                            result_list.Add(output[i]);
                        }
                    }

                    byte[] result_bytes = result_list.ToArray();
                    result = Encoding.UTF8.GetString(result_bytes);
                }
                catch (System.Exception e)
                {
                    Program.log.Write(e.Message);
                    lastError = e.Message;
                }
                filestream.Close();
                if (filestream != null)
                {
                    filestream.Close();
                }
                if (resp != null)
                {
                    resp.Close();
                }
                return result;
            }
            catch (System.Exception e)
            {
                Program.log.Write(e.Message);
                lastError = e.Message;
                Console.WriteLine(e);
            }
            // An empty string means the request itself failed, which sets it apart from the null
            // of a failed read.
            return "";
        }
    }
}
