/*
 * Drives the admin menu handlers of the main window's tiles and folder view through Private.Click,
 * giving each one the handler's name. It then checks the catalogue tree, the tiles on screen and
 * the files under the Servers and ProgramFolder folders. Most tests parse the Catalogue script and
 * then use Open, which clicks the Docs tile in the left menu and returns that folder's view. Tiles
 * are then found by control name. Run closes any message boxes a handler shows and counts them,
 * and the tests expect one per action.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Ionic.Zip;
using Lanrenex.Classes;
using Xunit;

namespace Lanrenex.Tests
{
    /// <summary>
    /// The admin menus of the tiles and of the folder view, in the main window, against the test
    /// servers.
    /// </summary>
    public class AdminTests
    {
        /// <summary>
        /// Docs is the only top-level stream, so the left menu gets a single tile. Tab depth gives
        /// nesting. Product tiles are found by their English description, such as "Alpha product",
        /// and the other tiles by their English name.
        /// </summary>
        private const string Catalogue =
            "header\n" +
            "D:Docs\n" +
            "Name:ENG \"Docs\"\n" +
            "Description:ENG \"Documents\"\n" +
            "\tF:a.zip\n\tName:ENG \"Alpha\"\n\tDescription:ENG \"Alpha product\"\n\tSize: 10\n\tHash: 1f\n" +
            "\tL:Site\n\tName:ENG \"Site\"\n\tDescription:ENG \"http://localhost/\"\n" +
            "\tF:c.zip\n\tName:ENG \"Gamma\"\n\tDescription:ENG \"Gamma product\"\n\tSize: 10\n\tHash: 2f\n" +
            "\tG:Head\n\tName:ENG \"Heading\"\n" +
            "\tN:Note\n\tName:ENG \"Notice\"\n\tDescription:ENG \"Read this\"\n" +
            "\tU:Pic\n\tName:ENG \"Picture\"\n\tDescription:ENG \"picture.png#140\"\n" +
            "\tD:Sub\n\tName:ENG \"Sub\"\n\tDescription:ENG \"Subfolder\"\n" +
            "\t\tF:b.zip\n\t\tName:ENG \"Beta\"\n\t\tDescription:ENG \"Beta product\"\n\t\tSize: 10\n\t\tHash: 3f\n";

        /// <summary>
        /// Shows the main window over the catalogue and opens its Docs folder.
        /// </summary>
        private static ResourceManagerWindow Open(StorageHierarchy hierarchy, out ViewStorage docs)
        {
            ResourceManagerWindow window = new ResourceManagerWindow(hierarchy);
            window.Show();
            // Single fails the test unless exactly one left-menu tile is named Docs.
            ViewDirectory tile = window.LeftMenu.Tiles.Controls.OfType<ViewDirectory>().Single(c => c.Name == "Docs");
            // The tile is clicked through its own handler, as a user would, before its viewStorage
            // is returned as the open folder.
            Private.Click(tile, "ViewDirectory_Click");
            docs = tile.viewStorage;
            return window;
        }

        private static StorageHierarchy Parse(string script)
        {
            // DefaultStorageType is static. Setting it to Online before ParseScript also leaves it
            // set for every later parse in the process.
            StorageStream.DefaultStorageType = StorageType.Online;
            StorageHierarchy hierarchy = new StorageHierarchy();
            hierarchy.ParseScript(script);
            return hierarchy;
        }

        private static Control Tile(ViewStorage view, string name)
        {
            // Single makes a missing or duplicated tile name fail at once.
            return view.Items.Controls.Cast<Control>().Single(c => c.Name == name);
        }

        /// <summary>
        /// Runs the handler, closing each message box it shows; gives their number.
        /// </summary>
        private static int Run(object target, string handler)
        {
            int messages = 0;
            // Closing each form lets a handler that waits on a modal box return. The tests compare
            // the count with 1, so a missing or extra message fails them.
            Dialogs.Answer(form => { messages++; form.Close(); }, () => Private.Click(target, handler));
            return messages;
        }

        /// <summary>
        /// The tree as type, object name, name and description of each stream, depth first.
        /// </summary>
        private static string[] Describe(StorageDirectory directory)
        {
            // Each stream becomes "TypeName|ObjectName|ENG name|ENG description", followed by the
            // lines of its children if it is a folder. Docs, for example, gives
            // "StorageDirectory|Docs|Docs|Documents". Comparing two arrays checks types, order and
            // English tags, but not sizes or hashes.
            return directory.Files.SelectMany(stream => new[] { string.Join("|", stream.GetType().Name, stream.ObjectName, stream.GetName("ENG"), stream.GetDescription("ENG")) }
                .Concat(stream is StorageDirectory ? Describe((StorageDirectory)stream) : new string[0])).ToArray();
        }

        [Fact]
        public void EachUpdateContentOrderPublishesTheEditedTree()
        {
            using (ProgramFolder folder = new ProgramFolder())
            using (Servers servers = new Servers())
            {
                Directory.CreateDirectory(Path.Combine(servers.Folder, "Root"));
                string server = Path.Combine(servers.Folder, "Root", "Root.cs");
                string local = Path.Combine(folder.System, "Root.cs");
                // These values come back as the first three lines of the published script, written
                // in hex, as the expected "1A\n2B\nFF\n" shows.
                Program.Account.publicCrcBSP = 0x1A;
                Program.Account.publicCrcUI = 0x2B;
                Program.Account.publicCrcUpdater = 0xFF;
                StorageHierarchy hierarchy = Parse(Catalogue);
                ViewStorage docs;
                using (Open(hierarchy, out docs))
                {
                    // Alpha is moved below Site and Gamma is removed before anything is published.
                    // Every handler must therefore publish the edited tree, which is checked by
                    // the order Site, a.zip, Head, Note, Pic, Sub, with c.zip gone.
                    Private.Click(Tile(docs, "Alpha product"), "moveDownToolStripMenuItem_Click");
                    Private.Click(Tile(docs, "Gamma product"), "removeItemToolStripMenuItem_Click");
                    // Each row holds the control whose handler runs and the handler's name. Tiles
                    // of every kind are covered, along with the folder view itself.
                    object[][] handlers =
                    {
                        new object[] { Tile(docs, "Alpha product"), "updateToolStripMenuItem_Click" },
                        new object[] { Tile(docs, "Site"), "updateContentOrderToolStripMenuItem_Click" },
                        new object[] { Tile(docs, "Heading"), "updateContentOrderToolStripMenuItem_Click" },
                        new object[] { Tile(docs, "Notice"), "updateContent_Click" },
                        new object[] { Tile(docs, "Picture"), "updateContentOrderToolStripMenuItem_Click" },
                        new object[] { Tile(docs, "Sub"), "updateContent_Click" },
                        new object[] { docs, "applyChangesToolStripMenuItem_Click" },
                    };

                    foreach (object[] handler in handlers)
                    {
                        // Both copies are deleted first, so the reads below fail unless this
                        // handler wrote them again.
                        File.Delete(server);
                        File.Delete(local);
                        Assert.Equal(1, Run(handler[0], (string)handler[1]));

                        string published = File.ReadAllText(server);
                        // The published text must be the three header lines plus
                        // CalculateRootTags(true) of the live root. The copy in folder.System must
                        // hold the same text.
                        Assert.Equal("1A\n2B\nFF\n" + hierarchy.Root.CalculateRootTags(true), published);
                        Assert.Equal(published, File.ReadAllText(local));
                        // Parsing the published text back and comparing it with Describe checks
                        // that types, order and English tags survive the round trip.
                        StorageHierarchy parsed = Parse(published);
                        Assert.Equal(Describe(hierarchy.Root), Describe(parsed.Root));
                        // The single top-level stream is Docs, and its children must keep the
                        // edited order.
                        Assert.Equal(new[] { "Site", "a.zip", "Head", "Note", "Pic", "Sub" }, ((StorageDirectory)parsed.Root.Files.Single()).Files.Select(f => f.ObjectName));
                    }
                }
            }
        }

        [Fact]
        public void FolderMenuInsertsFolderAndHeadingAndUploadsTheLanguagePack()
        {
            using (ProgramFolder folder = new ProgramFolder())
            using (Servers servers = new Servers())
            {
                Directory.CreateDirectory(Path.Combine(servers.Folder, "Root"));
                // A language pack in the program's system folder. Its non-ASCII line checks that
                // the upload copies the text to Root unchanged.
                File.WriteAllText(Path.Combine(folder.System, "Locale.cs"), "TAG: hello\nENG: Привет\n");
                ViewStorage docs;
                using (Open(Parse(Catalogue), out docs))
                {
                    StorageDirectory directory = Private.Field<StorageDirectory>(docs, "storageDirectory");
                    // Each insert appends to Docs, so after the heading the new folder is second
                    // to last. The checks therefore read Count - 2 and Last().
                    Private.Click(docs, "insertFolder_Click");
                    Private.Click(docs, "insertTitleToolStripMenuItem_Click");

                    StorageDirectory made = Assert.IsType<StorageDirectory>(directory.Files[directory.Files.Count - 2]);
                    Assert.IsType<StorageGroup>(directory.Files.Last());
                    // The new folder must point back to Docs as its parent, not only sit in its
                    // Files list.
                    Assert.Same(directory, made.ParentStream);
                    Control[] tiles = docs.Items.Controls.Cast<Control>().ToArray();
                    ViewDirectory tile = Assert.IsType<ViewDirectory>(tiles[tiles.Length - 2]);
                    Assert.Same(made, tile.storageDirectory);
                    // A new folder's view starts with a ".." back tile.
                    Assert.Equal("..", tile.viewStorage.Items.Controls[0].Name);
                    Assert.Same(directory.Files.Last(), Assert.IsType<ViewGroup>(tiles.Last()).storageGroup);

                    Assert.Equal(1, Run(docs, "updateLangPack_Click"));
                    Assert.Equal("TAG: hello\nENG: Привет\n", File.ReadAllText(Path.Combine(servers.Folder, "Root", "Locale.cs")));
                }
            }
        }

        [Fact]
        public void UploadPublishesTheProductAndDeleteFromServerRemovesIt()
        {
            using (ProgramFolder folder = new ProgramFolder())
            using (Servers servers = new Servers())
            {
                Directory.CreateDirectory(Path.Combine(servers.Folder, "Root"));
                Directory.CreateDirectory(Path.Combine(servers.Folder, "Docs"));
                // The server catalogue lists Docs without a.zip, with zero header lines, so the
                // upload has to add the file to it.
                File.WriteAllText(Path.Combine(servers.Folder, "Root", "Root.cs"), "0\n0\n0\nD:Docs\nName:ENG \"Docs\"\nDescription:ENG \"Documents\"\n");
                string product = Path.Combine(folder.Data, "Docs", "a.zip");
                string served = Path.Combine(servers.Folder, "Docs", "a.zip");
                Directory.CreateDirectory(Path.GetDirectoryName(product));
                byte[] random = new byte[20000];
                // A fixed seed gives the same 20000 bytes on every run. Random data keeps the zip
                // close to that size, so the size check compares a real file.
                new Random(5).NextBytes(random);
                using (ZipFile zip = new ZipFile())
                {
                    zip.AddEntry("data.bin", random);
                    zip.Save(product);
                }
                // Kept to compare with the uploaded copy and to give the size the listing must
                // show.
                byte[] data = File.ReadAllBytes(product);
                ViewStorage docs;
                using (Open(Program.LoadHierarchy(), out docs))
                {
                    ViewProduct tile = docs.Items.Controls.OfType<ViewProduct>().Single(p => p.storageFile.ObjectName == "a.zip");

                    Assert.Equal(1, Run(tile, "uploadToServerToolStripMenuItem_Click"));
                    Assert.Equal(data, File.ReadAllBytes(served));
                    StorageHierarchy published = Parse(File.ReadAllText(Path.Combine(servers.Folder, "Root", "Root.cs")));
                    StorageFile listed = ((StorageDirectory)published.Root.Files.Single()).SearchFile("a.zip");
                    Assert.Equal(data.Length, listed.GetSize());
                    // The listed hash must equal the CRC32 of the local zip as computed by
                    // CoreExecuter.Crc32.
                    Assert.Equal(CoreExecuter.Crc32(product), listed.GetHash());

                    // Deleting must remove the served file and republish Root.cs without a.zip.
                    Assert.Equal(1, Run(tile, "deleteFromServerToolStripMenuItem1_Click"));
                    Assert.False(File.Exists(served));
                    Assert.DoesNotContain("a.zip", File.ReadAllText(Path.Combine(servers.Folder, "Root", "Root.cs")));
                }
            }
        }

        [Fact]
        public void BackTileMovesDownAndIsDeletedOnScreenOnly()
        {
            ViewStorage docs;
            using (Open(Parse(Catalogue), out docs))
            {
                ViewDirectory sub = (ViewDirectory)Tile(docs, "Sub");
                // Opening Sub fills its view with the ".." tile first and Beta product after it.
                Private.Click(sub, "ViewDirectory_Click");
                // A snapshot of the tree before the back tile is touched. It is compared at the
                // end to show that neither the move nor the delete changed storage.
                string[] files = Describe(sub.storageDirectory);
                Control back = Tile(sub.viewStorage, "..");

                // Moving ".." down swaps it with Beta product on screen only.
                Private.Click(back, "moveDown_Click");
                Assert.Equal(new[] { "Beta product", ".." }, sub.viewStorage.Items.Controls.Cast<Control>().Select(c => c.Name));
                Private.Click(back, "deleteItem_Click");
                Assert.Equal(new[] { "Beta product" }, sub.viewStorage.Items.Controls.Cast<Control>().Select(c => c.Name));
                Assert.Equal(files, Describe(sub.storageDirectory));
            }
        }

        [Fact]
        public void DeleteItemTakesTheNoticeOutAndTheWindowGoesOn()
        {
            StorageHierarchy hierarchy = Parse(Catalogue);
            ViewStorage docs;
            Exception thrown = null;
            // Exceptions raised in WinForms event handlers go to Application.ThreadException, not
            // to the test. Recording them here lets the test fail on one raised while the deletion
            // is handled.
            ThreadExceptionEventHandler caught = (sender, e) => thrown = e.Exception;
            Application.ThreadException += caught;
            using (Open(hierarchy, out docs))
            {
                Control notice = Tile(docs, "Notice");
                // DoEvents before and after the click processes pending messages, so any work the
                // deletion queues runs while the handler is still attached.
                Application.DoEvents();
                Private.Click(notice, "deleteItem_Click");
                Application.DoEvents();
                // The event is static, so the handler is detached before the asserts to keep it
                // from outliving this test.
                Application.ThreadException -= caught;

                Assert.Null(thrown);
                Assert.DoesNotContain(notice, docs.Items.Controls.Cast<Control>());
                // The notice must be gone from the Docs stream list, not only from the screen.
                Assert.DoesNotContain("Note", ((StorageDirectory)hierarchy.Root.Files.Single()).Files.Select(f => f.ObjectName));
            }
        }

        [Fact]
        public void FolderTileCreatesAndDeletesItsServerFolderOnlyWhenSignedIn()
        {
            using (ProgramFolder folder = new ProgramFolder())
            using (Servers servers = new Servers())
            {
                string sub = Path.Combine(servers.Folder, "Docs", "Sub");
                Directory.CreateDirectory(Path.Combine(servers.Folder, "Docs"));
                ViewStorage docs;
                using (Open(Parse(Catalogue), out docs))
                {
                    Control tile = Tile(docs, "Sub");
                    // With empty credentials, creating still shows one message but makes no server
                    // folder.
                    Program.Account.Login = "";
                    Program.Account.Password = "";
                    Assert.Equal(1, Run(tile, "createInServerToolStripMenuItem_Click"));
                    Assert.False(Directory.Exists(sub));

                    // With credentials set, create and delete each show one message and make and
                    // remove Docs/Sub under servers.Folder.
                    Program.Account.Login = "dev";
                    Program.Account.Password = "secret";
                    Assert.Equal(1, Run(tile, "createInServerToolStripMenuItem_Click"));
                    Assert.True(Directory.Exists(sub));
                    Assert.Equal(1, Run(tile, "deleteFromServerToolStripMenuItem_Click"));
                    Assert.False(Directory.Exists(sub));
                }
            }
        }
    }
}
