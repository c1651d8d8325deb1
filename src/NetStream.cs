using System;
using System.Threading;

namespace Lanrenex.Classes
{
    /// <summary>
    /// Base of the transfer classes. CreateStream picks HTTP downloads when the account has an
    /// HTTP root, otherwise everything goes over FTP.
    /// </summary>
    public abstract class NetStream
    {
        public delegate void NetDownloadCallback(int value);

        public class DownloadDescriptor
        {
            public string FileIn;
            public string FileOut;
            public NetDownloadCallback Callback;
        }

        public string lastError;
        public Thread DownloadThread;
        private volatile bool downloadCancel;

        public static NetStream CreateStream()
        {
            if (!string.IsNullOrEmpty(Program.Account.GetRootHttp()))
                return new NetStreamHTTP();

            return new NetStreamFTP();
        }

        public void SetDownloadThread(Thread thread)
        {
            DownloadThread = thread;
        }

        public bool IsDownload()
        {
            return DownloadThread != null && DownloadThread.IsAlive;
        }

        public void CancelDownload(bool cancel)
        {
            downloadCancel = cancel;
        }

        public bool IsDownloadCancel()
        {
            return downloadCancel;
        }

        public abstract void Download(object desc);
        public abstract string ReadFileText(object desc);
        public abstract string ReadFileText(string path);
        public abstract void Upload(object desc);
        public abstract bool UploadFileText(object desc);
        public abstract bool UploadFileText(string fileName, string data);
        public abstract bool DownloadAsync(string fileName, NetDownloadCallback callback);
        public abstract bool UploadAsync(string fileName, NetDownloadCallback callback);
        public abstract Int64 FileSize(string fileName);
        public abstract bool DeleteFile(string fileName);
        public abstract bool CreateDirectory(string path);
        public abstract bool DeleteDirectory(string path);
        public abstract string FileList(string path);
    }
}
