/*
 * Tests NetStream transfers end to end against local FTP and HTTP servers whose folder the tests
 * write into and read from directly. Each test puts a file in servers.Folder and runs a download,
 * upload, delete, listing or size query. It then checks the outcome on disk in program.Data or in
 * the server folder. Download turns the asynchronous download into a blocking call that returns
 * every progress value reported. On success those values are running byte totals; a cancel ends
 * them with -2 and a missing remote file gives -1.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Lanrenex.Classes;
using Xunit;

namespace Lanrenex.Tests
{
    /// <summary>
    /// The transfer classes against the FTP and HTTP test servers, which serve one folder.
    /// CreateStream gives NetStreamHTTP here, because the account has an HTTP root.
    /// </summary>
    public class NetStreamTests : IClassFixture<Servers>, IClassFixture<ProgramFolder>
    {
        /// <summary>
        /// xUnit shares one fixture instance across every test in the class, so files stay in the
        /// server folder between tests; each test uses its own file names.
        /// </summary>
        private readonly Servers servers;
        private readonly ProgramFolder program;

        public NetStreamTests(Servers servers, ProgramFolder program)
        {
            this.servers = servers;
            this.program = program;
        }

        /// <summary>
        /// Seeding Random with the size makes the content repeatable, so the same size always
        /// writes the same bytes. The returned array is what a download must reproduce byte for
        /// byte.
        /// </summary>
        private byte[] ServerFile(string name, int size)
        {
            byte[] data = new byte[size];
            new Random(size).NextBytes(data);
            File.WriteAllBytes(Path.Combine(servers.Folder, name), data);
            return data;
        }

        /// <summary>
        /// The callback can run on the download thread, so values is locked on every add and while
        /// copying. The copy keeps late callbacks from changing the list the caller checks. onValue
        /// runs after the value is recorded, which lets a test cancel from inside the callback.
        /// </summary>
        private static List<int> Download(NetStream stream, string name, Action<int> onValue = null)
        {
            List<int> values = new List<int>();
            Assert.True(stream.DownloadAsync(name, v => { lock (values) values.Add(v); onValue?.Invoke(v); }));
            // SpinUntil gives false after 20000 ms, which fails the test instead of hanging it.
            Assert.True(SpinWait.SpinUntil(() => !stream.IsDownload(), 20000));
            lock (values)
                return values.ToList();
        }

        /// <summary>
        /// OrderBy then Distinct equals the list only if it is strictly increasing. For a
        /// 30000-byte file, 10000, 20000, 30000 passes, while 10000, 10000, 30000 or a last value
        /// of 29000 fails.
        /// </summary>
        private static void AssertRunningTotals(List<int> values, int size)
        {
            Assert.NotEmpty(values);
            Assert.True(values[0] > 0);
            Assert.Equal(values.OrderBy(v => v).Distinct(), values);
            Assert.Equal(size, values.Last());
        }

        [Fact]
        public void HttpDownloadReportsTotalsAndWritesTheFile()
        {
            byte[] data = ServerFile("http.bin", 30000);
            NetStream stream = NetStream.CreateStream();
            Assert.IsType<NetStreamHTTP>(stream);
            AssertRunningTotals(Download(stream, "http.bin"), data.Length);
            Assert.Equal(data, File.ReadAllBytes(Path.Combine(program.Data, "http.bin")));
        }

        [Fact]
        public void FtpDownloadReportsTotalsAndWritesTheFile()
        {
            byte[] data = ServerFile("ftp.bin", 30000);
            NetStream stream = new NetStreamFTP();
            AssertRunningTotals(Download(stream, "ftp.bin"), data.Length);
            Assert.Equal(data, File.ReadAllBytes(Path.Combine(program.Data, "ftp.bin")));
        }

        [Fact]
        public void CancelledDownloadReportsMinusTwoAndDeletesThePartialFile()
        {
            ServerFile("cancel.bin", 200000);
            NetStream stream = NetStream.CreateStream();
            // The callback cancels at the first positive total. The test expects exactly two
            // values, that total and then -2, and no partial file left in program.Data.
            List<int> values = Download(stream, "cancel.bin", v => { if (v > 0) stream.CancelDownload(true); });
            Assert.Equal(-2, values.Last());
            Assert.Equal(2, values.Count);
            Assert.False(File.Exists(Path.Combine(program.Data, "cancel.bin")));
        }

        [Fact]
        public void TextReadAfterACancelledDownloadIsWhole()
        {
            ServerFile("cancelled.bin", 200000);
            string text = new string('x', 20000);
            File.WriteAllText(Path.Combine(servers.Folder, "long.txt"), text);
            // Each stream type is cancelled first and then reused for a text read, which must
            // return all 20000 characters, so a cancel must leave the stream usable.
            foreach (NetStream stream in new NetStream[] { NetStream.CreateStream(), new NetStreamFTP() })
            {
                Assert.Equal(-2, Download(stream, "cancelled.bin", v => { if (v > 0) stream.CancelDownload(true); }).Last());
                Assert.Equal(text, stream.ReadFileText("long.txt"));
            }
        }

        [Fact]
        public void MissingRemoteFileReportsMinusOne()
        {
            NetStream stream = NetStream.CreateStream();
            // A missing file yields only -1, with no progress value before it, and it sets
            // lastError and writes no local file.
            Assert.Equal(new[] { -1 }, Download(stream, "missing.bin"));
            Assert.False(string.IsNullOrEmpty(stream.lastError));
            Assert.False(File.Exists(Path.Combine(program.Data, "missing.bin")));
        }

        [Fact]
        public void UploadSendsTheLocalFile()
        {
            byte[] data = new byte[20000];
            new Random(3).NextBytes(data);
            Directory.CreateDirectory(Path.Combine(program.Data, "up"));
            File.WriteAllBytes(Path.Combine(program.Data, "up", "local.bin"), data);
            NetStream.DownloadDescriptor d = new NetStream.DownloadDescriptor();
            // The test expects FileIn to resolve under program.Data with a backslash separator,
            // and FileOut to name the file in the server folder.
            d.FileIn = "up\\local.bin";
            d.FileOut = "uploaded.bin";
            NetStream.CreateStream().Upload(d);
            Assert.Equal(data, File.ReadAllBytes(Path.Combine(servers.Folder, "uploaded.bin")));
        }

        [Fact]
        public void UploadedTextReadsBack()
        {
            NetStream stream = NetStream.CreateStream();
            // Non-ASCII text checks that the upload and the read use the same encoding.
            Assert.True(stream.UploadFileText("text.txt", "Привет, world"));
            Assert.Equal("Привет, world", stream.ReadFileText("text.txt"));
        }

        [Fact]
        public void DeleteFileRemovesTheServerFile()
        {
            ServerFile("delete.bin", 10);
            Assert.True(NetStream.CreateStream().DeleteFile("delete.bin"));
            Assert.False(File.Exists(Path.Combine(servers.Folder, "delete.bin")));
        }

        [Fact]
        public void DeleteFileOfMissingFileFails()
        {
            NetStream stream = NetStream.CreateStream();
            // Like a failed download, a failed delete leaves a message in lastError.
            Assert.False(stream.DeleteFile("nothing.bin"));
            Assert.False(string.IsNullOrEmpty(stream.lastError));
        }

        [Fact]
        public void CreateThenDeleteDirectory()
        {
            NetStream stream = NetStream.CreateStream();
            string folder = Path.Combine(servers.Folder, "made");
            Assert.True(stream.CreateDirectory("made"));
            Assert.True(Directory.Exists(folder));
            Assert.True(stream.DeleteDirectory("made"));
            Assert.False(Directory.Exists(folder));
        }

        [Fact]
        public void FileListNamesTheFolderEntries()
        {
            Directory.CreateDirectory(Path.Combine(servers.Folder, "list"));
            File.WriteAllText(Path.Combine(servers.Folder, "list", "a.txt"), "a");
            File.WriteAllText(Path.Combine(servers.Folder, "list", "b.txt"), "b");
            string list = NetStream.CreateStream().FileList("list");
            // The listing is text with one entry per line, and either line ending is accepted.
            // GetFileName drops any folder prefix, so only the sorted names are compared.
            string[] names = list.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(new[] { "a.txt", "b.txt" }, names.Select(Path.GetFileName).OrderBy(n => n));
        }

        [Fact]
        public void FileSizeIsTheContentLength()
        {
            ServerFile("size.bin", 12345);
            Assert.Equal(12345, NetStream.CreateStream().FileSize("size.bin"));
        }

        [Fact]
        public void SignInKeepsARightLoginAndRestoresAfterAWrongOne()
        {
            // Only the login dev has a folder and file on the server; nobody has neither.
            Directory.CreateDirectory(Path.Combine(servers.Folder, "dev"));
            File.WriteAllText(Path.Combine(servers.Folder, "dev", "dev"), "developer");
            ViewLogIn view = new ViewLogIn();
            Func<string, TextBox> box = name => Private.Field<TextBox>(view, name);
            int messages = 0;

            box("login").Text = "nobody";
            // A wrong login must show exactly one message and leave Program.Account.Login at its
            // earlier value, dev.
            Dialogs.Answer(form => { messages++; form.Close(); }, () => Private.Click(view, "signIn_Click"));
            Assert.Equal(1, messages);
            Assert.Equal("dev", Program.Account.Login);

            // Setting another login first shows that a right sign-in overwrites the account. Dev,
            // typed in mixed case, is stored as lowercase dev together with the password.
            Program.Account.Login = "other";
            box("login").Text = "Dev";
            box("password").Text = "secret";
            Private.Click(view, "signIn_Click");
            Assert.Equal("dev", Program.Account.Login);
            Assert.Equal("secret", Program.Account.Password);
        }
    }
}
