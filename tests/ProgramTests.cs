/*
 * Checks Program.LoadHierarchy, which builds the product tree from a Root.cs catalogue, and
 * StorageHierarchy.ParseDirectory on its own. The catalogue is read from the server, or from a
 * local copy when the server fails, and merged with the zips in the data folder. MakeZip writes
 * product zips holding RUN.CS and, optionally, a ROOT.CS that describes a zip found only locally.
 * Hex gives a zip's Crc32 as the eight-digit hex used by the catalogue's Hash lines. In the
 * catalogue, F: or D: opens a file or folder entry, and the indented lines below it belong to that
 * entry.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Ionic.Zip;
using Lanrenex;
using Lanrenex.Classes;
using Xunit;

namespace Lanrenex.Tests
{
    public class ProgramTests
    {
        /// <summary>
        /// ROOT.CS text for a zip that the server catalogue does not list; its Name and Description
        /// are expected on n.zip.
        /// </summary>
        private const string LocalRoot = "F:x\nName:ENG \"Local product\"\nDescription:ENG \"Only here\"";

        private static string MakeZip(string path, string run, string root)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (ZipFile zip = new ZipFile())
            {
                zip.AddEntry("RUN.CS", run, Encoding.Unicode);
                if (root != null)
                    zip.AddEntry("ROOT.CS", root, Encoding.Unicode);
                zip.Save(path);
            }
            return path;
        }

        private static string Hex(string path, int flip = 0)
        {
            // flip is XORed into the checksum, so Hex(b, 1) differs from b's real Crc32 in the
            // lowest bit.
            return (CoreExecuter.Crc32(path) ^ flip).ToString("x8");
        }

        private static StorageFile Child(StorageDirectory directory, string name)
        {
            StorageFile file = directory.SearchFile(name);
            Assert.NotNull(file);
            return file;
        }

        [Fact]
        public void LoadHierarchyMergesServerCatalogueWithDataFolder()
        {
            using (ProgramFolder folder = new ProgramFolder())
            using (Servers servers = new Servers())
            {
                string a = MakeZip(Path.Combine(folder.Data, "Docs", "a.zip"), "a", null);
                string b = MakeZip(Path.Combine(folder.Data, "Docs", "b.zip"), "b", null);
                MakeZip(Path.Combine(folder.Data, "Docs", "n.zip"), "n", LocalRoot);
                Directory.CreateDirectory(Path.Combine(servers.Folder, "Root"));
                // The first three lines become the account's three public CRC fields, read as hex
                // 1A, 2B and FF. a.zip's hash matches, b.zip's is flipped, c.zip exists only on
                // the server and n.zip only locally.
                File.WriteAllText(Path.Combine(servers.Folder, "Root", "Root.cs"),
                    "1A\n2B\nFF\nD:Docs\nName:ENG \"Documents\"\n\n" +
                    "\tF:a.zip\n\tName:ENG \"Product A\"\n\tSize: 123\n\tHash: " + Hex(a) + "\n\tDate: 14.12.2026 10:00\n\n" +
                    "\tF:b.zip\n\tHash: " + Hex(b, 1) + "\n\n" +
                    "\tF:c.zip\n\tHash: 1c0cce8f\n");

                StorageHierarchy hierarchy = Program.LoadHierarchy();

                Assert.Equal(new[] { 0x1A, 0x2B, 0xFF }, new[] { Program.Account.publicCrcBSP, Program.Account.publicCrcUI, Program.Account.publicCrcUpdater });
                StorageDirectory docs = Assert.IsType<StorageDirectory>(Assert.Single(hierarchy.Root.Files));
                Assert.Equal("Documents", docs.GetName("ENG"));
                Assert.Equal(new[] { "a.zip", "b.zip", "c.zip", "n.zip" }, docs.Files.Select(f => f.ObjectName).OrderBy(n => n));
                // A matching hash gives Equal and a mismatch gives Different. A zip only on the
                // server is Online, and one only local is NF, with its name and description taken
                // from its ROOT.CS.
                Assert.Equal(StorageType.Equal, Child(docs, "a.zip").StorageType);
                Assert.Equal("Product A", Child(docs, "a.zip").GetName("ENG"));
                Assert.Equal(StorageType.Different, Child(docs, "b.zip").StorageType);
                Assert.Equal(StorageType.Online, Child(docs, "c.zip").StorageType);
                StorageFile local = Child(docs, "n.zip");
                Assert.Equal(StorageType.NF, local.StorageType);
                Assert.Equal("Local product", local.GetName("ENG"));
                Assert.Equal("Only here", local.GetDescription("ENG"));
            }
        }

        [Fact]
        public void LoadHierarchyReadsTheCatalogueOverFtpBeforeSignIn()
        {
            using (ProgramFolder folder = new ProgramFolder())
            using (Servers servers = new Servers())
            {
                // Clearing the HTTP root and the credentials makes the catalogue come over FTP, as
                // before sign-in.
                Program.Account.RootHttp = "";
                Program.Account.Login = "";
                Program.Account.Password = "";
                Directory.CreateDirectory(Path.Combine(servers.Folder, "Root"));
                File.WriteAllText(Path.Combine(servers.Folder, "Root", "Root.cs"), "1\n2\n3\nF:o.zip\nName:ENG \"Served\"\n");

                StorageHierarchy hierarchy = Program.LoadHierarchy();

                StorageFile file = Assert.IsType<StorageFile>(Assert.Single(hierarchy.Root.Files));
                Assert.Equal("Served", file.GetName("ENG"));
                Assert.Equal(StorageType.Online, file.StorageType);
            }
        }

        [Fact]
        public void LoadHierarchyFallsBackToLocalRootWhenServerIsUnreachable()
        {
            using (ProgramFolder folder = new ProgramFolder())
            {
                // Binding port 0 and stopping at once leaves a port that nothing listens on. The
                // HTTP read fails, and the catalogue comes from Root.cs in folder.System, which
                // marks its entries Offline.
                TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                Program.Account.RootHttp = "http://127.0.0.1:" + port;
                File.WriteAllText(Path.Combine(folder.System, "Root.cs"),
                    "1A\n2B\nFF\nF:o.zip\nName:ENG \"Offline product\"\nHash: 1\n");

                StorageHierarchy hierarchy = Program.LoadHierarchy();

                StorageFile file = Assert.IsType<StorageFile>(Assert.Single(hierarchy.Root.Files));
                Assert.Equal("o.zip", file.ObjectName);
                Assert.Equal("Offline product", file.GetName("ENG"));
                Assert.Equal(StorageType.Offline, file.StorageType);
            }
        }

        [Fact]
        public void LocalScanListsZipWithoutRootAndReportsUnreadableZip()
        {
            using (ProgramFolder folder = new ProgramFolder())
            {
                MakeZip(Path.Combine(folder.Data, "plain.zip"), "p", null);
                File.WriteAllText(Path.Combine(folder.Data, "bad.zip"), "not a zip");
                // DefaultStorageType is static, so it is set here to fix the type that scanned
                // zips get, whatever earlier tests left in it.
                StorageStream.DefaultStorageType = StorageType.NF;
                StorageHierarchy hierarchy = new StorageHierarchy();
                int dialogs = 0;

                // The unreadable bad.zip must raise exactly one dialog and be left out. plain.zip
                // has no ROOT.CS and is listed under its file name.
                Dialogs.Answer(form => { dialogs++; form.Close(); }, () => hierarchy.ParseDirectory(folder.Data));

                Assert.Equal(1, dialogs);
                StorageFile file = Assert.IsType<StorageFile>(Assert.Single(hierarchy.Root.Files));
                Assert.Equal("plain.zip", file.ObjectName);
                Assert.Equal(StorageType.NF, file.StorageType);
                Assert.Equal("plain.zip", file.GetName("ENG"));
            }
        }
    }
}
