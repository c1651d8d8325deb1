/*
 * Serves reads over HTTP while keeping FTP for writes. NetStreamHTTP derives from NetStreamFTP and
 * overrides only Download, both ReadFileText overloads, DownloadAsync and FileSize, which fetch
 * from GetRootHttp with GET or HEAD. Upload, UploadAsync, UploadFileText, FileList and the delete
 * and directory calls are inherited, so they still go to GetRootFtp and use the shared usePassive
 * flag. The overrides keep the base chunk loop, cancel handling and callback codes, so callers see
 * the same progress and error signals.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Net;
using System.IO;
using System.Windows.Forms;
using System.Threading;

namespace Lanrenex.Classes
{
    public class NetStreamHTTP : NetStreamFTP
    {
        /// <summary>
        /// Same flow as the FTP Download, over an HTTP GET with KeepAlive on, so later requests to
        /// the host may reuse the connection. Proxy is left unset, so system proxy settings apply.
        /// The 5000 ms Timeout covers GetResponse; chunk reads follow ReadWriteTimeout.
        /// </summary>
        public override void Download(object desc)
        {
            DownloadDescriptor d = (DownloadDescriptor)desc;
            HttpWebResponse loResponse = null;

            try
            {
                CancelDownload(false);
                HttpWebRequest loRequest = (HttpWebRequest)WebRequest.Create(Program.Account.GetRootHttp() + "/" + d.FileIn);
                loRequest.Credentials = new NetworkCredential(Program.Account.GetLogin(), Program.Account.GetPassword());
                loRequest.KeepAlive = true;
                loRequest.Method = WebRequestMethods.Http.Get;
                loRequest.Timeout = 5000;
                
                // A non-success status such as 404 or 401 makes GetResponse throw, so no local
                // file is created and the outer catch reports -1.
                loResponse = (HttpWebResponse)loRequest.GetResponse();
                Stream loHTTPStream = loResponse.GetResponseStream();
                string local_path = Program.Account.GetRootLocal() + "\\" + d.FileOut;
                FileInfo file_info = new FileInfo(local_path);
                if (!file_info.Directory.Exists)
                {
                    file_info.Directory.Create();
                }
                // Opened only after the response has arrived; an existing local file is truncated
                // here.
                BinaryWriter fs = new BinaryWriter(new StreamWriter(local_path).BaseStream);
                try
                {
                    byte[] buffer = new byte[8192];
                    int byte_read_all = 0;
                    int byte_read = 0;
                    while ((byte_read = loHTTPStream.Read(buffer, 0, 8192)) > 0)
                    {
                        // Checked before the chunk is written. A cancelled download drops that
                        // chunk, and the partial file is deleted below.
                        if (IsDownloadCancel())
                        {

                            loRequest.Abort();
                            fs.Close();
                            fs = null;
                            if (file_info.Exists)
                            {
                                file_info.Delete();
                            }
                            if (d.Callback != null)
                            {
                                d.Callback(-2);
                            }
                            break;
                        }
                        byte_read_all += byte_read;
                        // Write the data to the local file
                        fs.Write(buffer, 0, byte_read);
                        if (d.Callback != null)
                        {
                            d.Callback(byte_read_all);
                        }

                    }


                }
                catch (System.Exception e)
                {
                    // Not written to Program.log. The file name goes to the console before the
                    // exception, and the partial file stays on disk.
                    lastError = e.Message;
                    Console.WriteLine(d.FileIn);
                    Console.WriteLine(e);
                    if (d.Callback != null)
                    {
                        d.Callback(-1);
                    }
                }


                // This cleanup follows the try rather than sitting in a finally. It still runs
                // because the catch swallows every exception. fs is null after a cancel, so it is
                // not closed twice.
                if (loHTTPStream != null)
                {
                    loHTTPStream.Close();
                }
                if (loResponse != null)
                {
                    loResponse.Close();
                }
                if (fs != null)
                {
                    fs.Close();
                }
            }
            catch (System.Exception e)
            {
                Program.log.Write(e.Message);
                lastError = e.Message;
                Console.WriteLine(d.FileIn);
                Console.WriteLine(e);
                // A failure to create the local file leaves the response open otherwise, and it
                // holds the kept-alive connection.
                if (loResponse != null)
                {
                    loResponse.Close();
                }
                if (d.Callback != null)
                {
                    d.Callback(-1);
                }
            }
            // Reached after success, cancel or error.
            SetDownloadThread(null);
        }


        /// <summary>
        /// Same in-memory read as the base version over an HTTP GET, decoding UTF-8 once at the
        /// end. No Timeout is set, so HttpWebRequest's default of 100 seconds applies to
        /// GetResponse. A cancel reports -1 and returns the partial text; a failed read returns
        /// null.
        /// </summary>
        public override string ReadFileText(object desc)
        {
            DownloadDescriptor d = (DownloadDescriptor)desc;

            //Отправляем запрос на ФТП
            try
            {
                CancelDownload(false);
                HttpWebRequest loRequest = (HttpWebRequest)WebRequest.Create(Program.Account.GetRootHttp() + "/" + d.FileIn);
                loRequest.Credentials = new NetworkCredential(Program.Account.GetLogin(), Program.Account.GetPassword());
                loRequest.KeepAlive = true;
                loRequest.Method = WebRequestMethods.Http.Get;
                HttpWebResponse loResponse = (HttpWebResponse)loRequest.GetResponse();

                Stream loHTTPStream = loResponse.GetResponseStream();
                string res = null;
                //Получаем ответ
                try
                {
                    byte[] output = new byte[8192];
                    int byte_read_all = 0;
                    int byte_read = 0;
                    List<byte> result_list = new List<byte>();
                    while ((byte_read = loHTTPStream.Read(output, 0, 8192)) > 0)
                    {
                        if (IsDownloadCancel())
                        {
                            // Resets the flag so this cancel does not carry over to the next
                            // transfer.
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
                    Console.WriteLine(exception);
                }
                // Closing the response stream also releases the kept-alive connection.
                loHTTPStream.Close();
                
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
                Console.WriteLine(e);
            }
            SetDownloadThread(null);
            return null;

        }
        /// <summary>
        /// Same wrapper as the base one: a descriptor with no callback, read synchronously on the
        /// caller's thread.
        /// </summary>
        public override string ReadFileText(string path)
        {
            DownloadDescriptor d = new DownloadDescriptor();
            d.FileIn = path;
            d.Callback = null;
            return this.ReadFileText(d);
        }

        /// <summary>
        /// Same guard and thread start as the base; this.Download resolves to this class's HTTP
        /// Download.
        /// </summary>
        public override bool DownloadAsync(string fileName, NetDownloadCallback callback)
        {
            if (IsDownload()){return false;}
            DownloadDescriptor d = new DownloadDescriptor();
            d.FileIn = fileName;
            d.FileOut = fileName;
            d.Callback = callback;
            DownloadThread = new Thread(new ParameterizedThreadStart(this.Download));
            DownloadThread.Start(d);

            return true;
        }

        /// <summary>
        /// Same HEAD request as the base FileSize. Both query GetRootHttp, so the result is the
        /// same in either class.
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
                Int64.TryParse(myResponse.Headers.Get("Content-Length"), out c_l);

                 res = c_l;
                req.Abort();
                myResponse.Close();
            }
            catch (Exception e)
            {
                Program.log.Write(e.Message);
                lastError = e.Message;
                // Shows the same text as the base class with the exception message appended, and 0
                // is returned once the box is closed.
                MessageBox.Show("Ошибка получения размера файла с FTP-сервера. " + e.Message);
                
            }
            return res;
        }
    }
}
