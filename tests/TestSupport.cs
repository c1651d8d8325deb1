using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Lanrenex;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Lanrenex.Tests
{
    /// <summary>
    /// A program folder (System and Data) in a new temporary folder, with RootLocal pointing at
    /// Data and the working directory at System, as the start lays them out.
    /// </summary>
    public class ProgramFolder : IDisposable
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), "lanrenex-test-" + Guid.NewGuid().ToString("N"));
        public string Data { get { return Path.Combine(Root, "Data"); } }
        public string System { get { return Path.Combine(Root, "System"); } }
        private readonly string oldDirectory = Directory.GetCurrentDirectory();

        public ProgramFolder()
        {
            Directory.CreateDirectory(Data);
            Directory.CreateDirectory(System);
            Program.Account.RootLocal = Data + "/";
            Directory.SetCurrentDirectory(System);
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(oldDirectory);
            Directory.Delete(Root, true);
        }
    }

    /// <summary>
    /// The FTP server (stubs/ftpserver.py) and an HTTP server over one folder on free ports of
    /// 127.0.0.1, with the account pointed at them and signed in as the FTP user.
    /// </summary>
    public class Servers : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "lanrenex-server-" + Guid.NewGuid().ToString("N"));
        private readonly Process ftp;
        private readonly Process http;

        public Servers()
        {
            Directory.CreateDirectory(Folder);
            int ftpPort = FreePort();
            int httpPort = FreePort();
            ftp = Start("/usr/bin/python3", string.Format("\"{0}\" \"{1}\" {2} dev secret", Path.Combine(Repository, "stubs", "ftpserver.py"), Folder, ftpPort));
            http = Start("python3", string.Format("-m http.server {0} --bind 127.0.0.1 --directory \"{1}\"", httpPort, Folder));
            WaitFor(ftpPort);
            WaitFor(httpPort);
            Program.Account.RootFtp = "ftp://127.0.0.1:" + ftpPort;
            Program.Account.RootHttp = "http://127.0.0.1:" + httpPort;
            Program.Account.Login = "dev";
            Program.Account.Password = "secret";
        }

        public static string Repository
        {
            get
            {
                DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                while (!Directory.Exists(Path.Combine(dir.FullName, "stubs")))
                    dir = dir.Parent;
                return dir.FullName;
            }
        }

        private static Process Start(string file, string args)
        {
            ProcessStartInfo info = new ProcessStartInfo(file, args);
            info.UseShellExecute = false;
            info.RedirectStandardError = true;
            info.RedirectStandardOutput = true;
            Process process = Process.Start(info);
            process.ErrorDataReceived += delegate { };
            process.BeginErrorReadLine();
            process.BeginOutputReadLine();
            return process;
        }

        private static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static void WaitFor(int port)
        {
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port))
                        return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new TimeoutException("server on port " + port);
        }

        public void Dispose()
        {
            ftp.Kill();
            http.Kill();
            Directory.Delete(Folder, true);
        }
    }

    /// <summary>
    /// Reaches the private handlers and fields of the program's controls.
    /// </summary>
    public static class Private
    {
        /// <summary>
        /// Calls the handler as a left click from sender (the target itself by default) would,
        /// then lets the window process what it queued.
        /// </summary>
        public static void Click(object target, string handler, object sender = null)
        {
            MethodInfo method = target.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic);
            method.Invoke(target, new object[] { sender ?? target, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
            Application.DoEvents();
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }
    }

    /// <summary>
    /// Answers the dialogs that the code under test opens: while it runs, each form that opens
    /// besides those open at the start is handed to answer, which fills and closes it.
    /// </summary>
    public static class Dialogs
    {
        public static void Answer(Action<Form> answer, Action run)
        {
            Form[] before = Application.OpenForms.Cast<Form>().ToArray();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => !before.Contains(f) && f.Visible);
                if (form != null)
                {
                    before = before.Concat(new[] { form }).ToArray();
                    answer(form);
                }
            };
            timer.Start();
            try
            {
                run();
            }
            finally
            {
                timer.Stop();
            }
        }
    }
}
