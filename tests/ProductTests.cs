/*
 * Drives ViewProduct, the tile for one product zip, through its menu handlers and checks what each
 * one leaves on disk and in the tile. Tile builds a two-level storage tree, Docs/a.zip, hosts the
 * view in a shown form and processes pending messages. Zip writes the archive the handlers read;
 * its RUN.CS holds tab-separated script commands. Handlers are invoked by name through
 * Private.Click, and dialogs are answered through Dialogs.Answer. Script output is checked in
 * exec.log, where each Message command adds one line.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Ionic.Zip;
using Lanrenex.Classes;
using Xunit;

namespace Lanrenex.Tests
{
    public class ProductTests
    {
        // A product tile for Data/Docs/a.zip, hosted in a shown form as in the program.
        private static ViewProduct Tile(Form form, StorageType type, int size = 0, int hash = 0)
        {
            // The file is linked to Docs, and Docs to the root, through both SetParentStream and
            // Files. The tests expect the tile's file to map to the path that Product returns.
            StorageDirectory root = new StorageDirectory();
            StorageDirectory docs = new StorageDirectory { ObjectName = "Docs" };
            // Size and Hash stay 0 unless a test needs them to match a served zip, as the
            // redownload test does.
            StorageFile file = new StorageFile { ObjectName = "a.zip", Size = size, Hash = hash };
            docs.SetParentStream(root);
            root.Files.Add(docs);
            file.SetParentStream(docs);
            docs.Files.Add(file);
            ViewProduct view = new ViewProduct();
            view.storageFile = file;
            view.Storage = type;
            form.Controls.Add(view);
            form.Show();
            Application.DoEvents();
            return view;
        }

        // A product zip: RUN.CS and LOCALE.CS in UTF-16, then entries given as name, text pairs.
        private static void Zip(string path, string script, string locale, params string[] entries)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (ZipFile zip = new ZipFile())
            {
                zip.AddEntry("RUN.CS", Encoding.Unicode.GetBytes(script));
                zip.AddEntry("LOCALE.CS", Encoding.Unicode.GetBytes(locale));
                // The other entries are UTF-8, unlike the two scripts. The loop steps by two, so
                // entries needs an even length.
                for (int i = 0; i < entries.Length; i += 2)
                    zip.AddEntry(entries[i], Encoding.UTF8.GetBytes(entries[i + 1]));
                zip.Save(path);
            }
        }

        /// <summary>
        /// The local path of the tile's product, Data/Docs/a.zip under the test's program folder.
        /// </summary>
        private static string Product(ProgramFolder folder)
        {
            return Path.Combine(folder.Data, "Docs", "a.zip");
        }


        private static void Execute(ViewProduct view)
        {
            Private.Click(view, "executeToolStripMenuItem_Click");
        }

        // Runs code with the repository's stubs/ (Explorer.exe) first on PATH.
        private static void WithExplorer(Action run)
        {
            string path = Environment.GetEnvironmentVariable("PATH");
            // The stubs folder is joined with ':', the Unix PATH separator, so it is searched
            // before the previous entries.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(Servers.Repository, "stubs") + ":" + path);
            try
            {
                run();
            }
            finally
            {
                // Restoring PATH in finally keeps a failing action from leaving the stubs on PATH
                // for later tests.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void ExecuteRunsTheScriptCommands()
        {
            using (ProgramFolder folder = new ProgramFolder())
            using (Form form = new Form())
            {
                // Three targets sit under folder.System. keep and over start with an old one.txt
                // and top starts absent; single is created only by the script's ExtractFile.
                string keep = Path.Combine(folder.System, "keep");
                string over = Path.Combine(folder.System, "over");
                string top = Path.Combine(folder.System, "top");
                Directory.CreateDirectory(keep);
                Directory.CreateDirectory(over);
                File.WriteAllText(Path.Combine(keep, "one.txt"), "old");
                File.WriteAllText(Path.Combine(over, "one.txt"), "old");
                // Zip patterns use backslashes, as DotNetZip compares them to names with '\'. Mode 0
                // keeps keep/one.txt; mode 1 with filter_size 1 ("data\*.txt") also selects the
                // entry that leaves the target folder, which must be skipped. An empty source is the
                // zip's root.
                string script = string.Join("\n",
                    "Message\tstart",
                    "GetWord\tProductTestsTitle",
                    "Message",
                    "ExtractFile\tdata\\one.txt\t" + folder.System + "/single/one.txt",
                    "ExtractFiles\t0\tdata\t*.txt\t" + keep + "\t0",
                    "ExtractFiles\t1\tdata\t*.txt\t" + over + "\t1",
                    "ExtractFiles\t0\t\t*.txt\t" + top + "\t0",
                    "ReadResource\tdata\\two.txt",
                    "Message",
                    "UpdateStatus\t3\t4",
                    "CheckAdmin",
                    "Message");
                // LOCALE.CS maps the tag ProductTestsTitle to the ENG word Product T, which
                // GetWord yields for the bare Message after it.
                Zip(Product(folder), script, "TAG: ProductTestsTitle\nENG: Product T\n",
                    "data/one.txt", "one", "data/two.txt", "two", "data/../../escape.txt", "escape", "top.txt", "top");
                ViewProduct view = Tile(form, StorageType.Equal);

                Execute(view);

                // exec.log is a relative path, so it is in the current directory. A bare Message
                // prints the previous command's result: Product T from GetWord, two from
                // ReadResource, and then CheckAdmin's 1 or 0, which matches Program.Administrator.
                Assert.Equal("start\nProduct T\ntwo\n" + (Program.Administrator ? "1" : "0") + "\n", File.ReadAllText("exec.log"));
                Assert.Equal("one", File.ReadAllText(Path.Combine(folder.System, "single", "one.txt")));
                Assert.Equal("old", File.ReadAllText(Path.Combine(keep, "one.txt")));
                Assert.Equal("two", File.ReadAllText(Path.Combine(keep, "two.txt")));
                Assert.Equal("one", File.ReadAllText(Path.Combine(over, "one.txt")));
                Assert.Equal("two", File.ReadAllText(Path.Combine(over, "two.txt")));
                Assert.Equal("top", File.ReadAllText(Path.Combine(top, "top.txt")));
                // Searching the whole of folder.Root shows that the escaping entry was skipped,
                // not written outside a target.
                Assert.Empty(Directory.GetFiles(folder.Root, "escape.txt", SearchOption.AllDirectories));
                // Extraction drops the zip's data folder from the paths, so no data folder may
                // appear under folder.System.
                Assert.Empty(Directory.GetDirectories(folder.System, "data*"));
                // UpdateStatus 3 4 sets the bar's Value and Max. After a successful run the bar
                // shows the doneSuccess text and is hidden.
                ViewDownload status = Private.Field<ViewDownload>(view, "viewDownload1");
                Assert.Equal(3, status.Value);
                Assert.Equal(4, status.Max);
                Assert.Equal(UILocalization.FindLocalValue("doneSuccess"), status.Description.Text);
                Assert.False(status.Visible);
            }
        }

        [Fact]
        public void ExecuteStopsAtAnUnknownCommand()
        {
            using (ProgramFolder folder = new ProgramFolder())
            using (Form form = new Form())
            {
                // InstallEverything is not a command, so execution stops there: only before
                // reaches exec.log, and the bar shows doneError.
                Zip(Product(folder), "Message\tbefore\nInstallEverything\nMessage\tafter", "");
                ViewProduct view = Tile(form, StorageType.Equal);

                Execute(view);

                Assert.Equal("before\n", File.ReadAllText("exec.log"));
                Assert.Equal(UILocalization.FindLocalValue("doneError"), Private.Field<ViewDownload>(view, "viewDownload1").Description.Text);
            }
        }

        [Fact]
        public void ExecuteStopsWhenAnExtractionIsAborted()
        {
            using (ProgramFolder folder = new ProgramFolder())
            using (Form form = new Form())
            {
                // The destination is a folder, so writing the file fails and the code asks.
                string blocked = Path.Combine(folder.System, "blocked");
                Directory.CreateDirectory(blocked);
                Zip(Product(folder), "ExtractFile\tdata\\one.txt\t" + blocked + "\nMessage\tafter", "", "data/one.txt", "one");
                ViewProduct view = Tile(form, StorageType.Equal);
                int asked = 0;

                // Answering Abort to the single question ends the script before Message after.
                // exec.log still exists but is empty.
                Dialogs.Answer(dialog => { asked++; dialog.DialogResult = DialogResult.Abort; }, () => Execute(view));

                Assert.Equal(1, asked);
                Assert.Equal("", File.ReadAllText("exec.log"));
                Assert.Equal(UILocalization.FindLocalValue("doneError"), Private.Field<ViewDownload>(view, "viewDownload1").Description.Text);
            }
        }

        [Fact]
        public void ExecuteOfAMissingZipTellsAndLeavesTheTileUsable()
        {
            using (ProgramFolder folder = new ProgramFolder())
            using (Form form = new Form())
            {
                ViewProduct view = Tile(form, StorageType.NF);
                int asked = 0;

                // With no zip on disk the first Execute shows one dialog. The zip is then written,
                // and the second Execute on the same tile must run it.
                Dialogs.Answer(dialog => { asked++; dialog.Close(); }, () => Execute(view));
                Zip(Product(folder), "Message\tran", "");
                Execute(view);

                Assert.Equal(1, asked);
                Assert.Equal("ran\n", File.ReadAllText("exec.log"));
            }
        }

        [Fact]
        public void SearchVisualStudioDirectoryWithoutVisualStudioGivesEmptyPath()
        {
            using (ProgramFolder folder = new ProgramFolder())
            using (Form form = new Form())
            {
                // No registry under Mono, so no Visual Studio is found.
                Zip(Product(folder), "SearchVisualStudioDirectory\tVisual Studio 2019\nMessage", "");
                ViewProduct view = Tile(form, StorageType.Equal);
                int asked = 0;

                // The command gives an empty path without showing a dialog, and the bare Message
                // prints that empty result as a blank line.
                Dialogs.Answer(dialog => { asked++; dialog.Close(); }, () => Execute(view));

                Assert.Equal(0, asked);
                Assert.Equal("\n", File.ReadAllText("exec.log"));
            }
        }

        [Fact]
        public void ClearLocalFilesDeletesTheZip()
        {
            using (ProgramFolder folder = new ProgramFolder())
            using (Form form = new Form())
            {
                Zip(Product(folder), "", "");
                ViewProduct view = Tile(form, StorageType.Equal);

                // Answering Yes to the confirmation deletes the zip and sets both the tile and its
                // storage file to NF.
                Dialogs.Answer(dialog => dialog.DialogResult = DialogResult.Yes, () => Private.Click(view, "clearLocalFilesToolStripMenuItem_Click"));

                Assert.False(File.Exists(Product(folder)));
                Assert.Equal(StorageType.NF, view.Storage);
                Assert.Equal(StorageType.NF, view.storageFile.StorageType);
            }
        }

        [Fact]
        public void RedownloadFetchesTheServersZip()
        {
            using (ProgramFolder folder = new ProgramFolder())
            using (Servers servers = new Servers())
            using (Form form = new Form())
            {
                // The server holds a different, larger zip at the same Docs/a.zip path. Random(1)
                // makes its text repeatable. The tile is given the served zip's length and Crc32,
                // not those of the local copy.
                string served = Path.Combine(servers.Folder, "Docs", "a.zip");
                Random random = new Random(1);
                string text = new string(Enumerable.Range(0, 30000).Select(i => (char)('a' + random.Next(26))).ToArray());
                Zip(served, "Message\tnew", "", "data/big.txt", text);
                Zip(Product(folder), "Message\told", "");
                byte[] expected = File.ReadAllBytes(served);
                ViewProduct view = Tile(form, StorageType.Equal, expected.Length, CoreExecuter.Crc32(served));

                Private.Click(view, "redownloadToolStripMenuItem_Click");
                ViewDownload status = Private.Field<ViewDownload>(view, "viewDownload1");
                NetStream net = Private.Field<NetStream>(view, "netStream");
                // The handler returns before the download ends. The loop processes messages so the
                // view's updates run on this thread, until the bar is hidden and the stream is
                // idle, and gives up after 30 seconds.
                DateTime end = DateTime.Now.AddSeconds(30);
                while ((status.Visible || net.IsDownload()) && DateTime.Now < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }

                // The local zip must then equal the served bytes, and the tile must be back to
                // Equal.
                Assert.Equal(expected, File.ReadAllBytes(Product(folder)));
                Assert.Equal(StorageType.Equal, view.Storage);
            }
        }

        [Fact]
        public void ReadingTheBarWhileADownloadSetsItsMaxDoesNotHang()
        {
            using (Form form = new Form())
            {
                ViewDownload bar = new ViewDownload();
                form.Controls.Add(bar);
                form.Show();
                // The download thread's repaint waits for this thread; were the lock still held
                // then, reading Value would wait forever, so a watchdog interrupts it.
                Thread ui = Thread.CurrentThread;
                // A second thread sets Max, as the download does.
                Thread download = new Thread(() => bar.Max = 5);
                // The timer fires once, after 5000 ms. It interrupts the UI thread, which turns a
                // wait that never ends into a ThreadInterruptedException and a failed test.
                System.Threading.Timer watchdog = new System.Threading.Timer(state => ui.Interrupt(), null, 5000, Timeout.Infinite);
                download.Start();
                // The 500 ms sleep lets the second thread reach the setter before Value is read.
                Thread.Sleep(500);
                try
                {
                    Assert.Equal(0, bar.Value);
                }
                finally
                {
                    watchdog.Dispose();
                    // Processing messages until the thread ends lets its repaint, which waits on
                    // this thread, finish; a plain Join could leave both threads waiting.
                    while (download.IsAlive)
                        Application.DoEvents();
                }
                Assert.Equal(5, bar.Max);
            }
        }

        [Fact]
        public void CreateOfflineInstallerJoinsInstallerZipAndLength()
        {
            using (ProgramFolder folder = new ProgramFolder())
            using (Form form = new Form())
            {
                string stubs = Path.Combine(Servers.Repository, "stubs");
                File.Copy(Path.Combine(stubs, "ucore32.dll"), Path.Combine(folder.System, "ucore32.dll"));
                File.WriteAllText(Path.Combine(folder.System, "locale.cs"), "TAG: x\nENG: y\n");
                Zip(Product(folder), "Message\thi", "");
                string target = Path.Combine(folder.Root, "setup.exe");
                ViewProduct view = Tile(form, StorageType.Equal);

                WithExplorer(() => Dialogs.Answer(dialog =>
                {
                    // The save dialog's name box starts as a.exe. The test types the target path
                    // into it and presses Save.
                    ComboBox name = Descendants(dialog).OfType<ComboBox>().First(c => c.Text == "a.exe");
                    name.Text = target;
                    Descendants(dialog).OfType<Button>().First(b => b.Text == "Save").PerformClick();
                }, () => Private.Click(view, "createOfflineInstallerToolStripMenuItem_Click")));

                byte[] installer = File.ReadAllBytes(Path.Combine(stubs, "UnionOfflineInstaller.exe"));
                byte[] result = File.ReadAllBytes(target);
                // The result is the installer stub, then a zip, then that zip's length as a
                // four-byte int in BitConverter's byte order. With a 1000-byte stub and a 500-byte
                // zip, the file is 1504 bytes and its last four bytes read 500.
                int length = BitConverter.ToInt32(result, result.Length - 4);
                Assert.Equal(installer.Length + length + 4, result.Length);
                Assert.Equal(installer, result.Take(installer.Length).ToArray());
                // The MemoryStream covers only the embedded zip. It must hold the product,
                // locale.cs and ucore32.dll, and its a.zip must equal the local product.
                using (ZipFile zip = ZipFile.Read(new MemoryStream(result, installer.Length, length)))
                {
                    Assert.Equal(new[] { "a.zip", "locale.cs", "ucore32.dll" }, zip.Entries.Select(e => e.FileName).OrderBy(n => n).ToArray());
                    MemoryStream product = new MemoryStream();
                    zip["a.zip"].Extract(product);
                    Assert.Equal(File.ReadAllBytes(Product(folder)), product.ToArray());
                }
                // Building the installer must leave no a.zip.bin next to the product.
                Assert.False(File.Exists(Product(folder) + ".bin"));
            }
        }

        [Fact]
        public void ViewLocalFilesStartsTheFileManager()
        {
            using (ProgramFolder folder = new ProgramFolder())
            using (Form form = new Form())
            {
                Zip(Product(folder), "", "");
                ViewProduct view = Tile(form, StorageType.Equal);

                // Process.Start throws when Explorer.exe can't be started.
                WithExplorer(() => Private.Click(view, "viewLocalFilesToolStripMenuItem_Click"));
            }
        }

        /// <summary>
        /// Depth-first list of every control under the given one, each placed before its own
        /// children; the given control itself is not included.
        /// </summary>
        private static Control[] Descendants(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c))).ToArray();
        }
    }
}
