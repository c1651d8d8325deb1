/*
 * Drives the resource-manager window and its tiles through Windows Forms. Each test either parses
 * a small catalogue script into a StorageHierarchy and builds a ResourceManagerWindow, or puts a
 * single tile on a form. It then calls private click and timer handlers through Private and checks
 * the resulting control tree, sizes, visibility, repaint counts or log. Tests that write files run
 * inside a ProgramFolder, so files land under its temporary System folder. Dialogs.Answer closes
 * the dialogs a handler opens.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lanrenex.Classes;
using Xunit;

namespace Lanrenex.Tests
{
    public class WindowTests
    {
        /// <summary>
        /// Tab depth sets nesting: Docs holds the file a.zip and the folder Sub, and Sub holds
        /// b.zip, while L:Site is a top-level link. Each entry line is followed by its ENG Name and
        /// Description lines.
        /// </summary>
        private const string Catalogue =
            "header\n" +
            "D:Docs\n" +
            "Name:ENG \"Docs\"\n" +
            "Description:ENG \"Documents\"\n" +
            "\tF:a.zip\n" +
            "\tName:ENG \"Alpha\"\n" +
            "\tDescription:ENG \"Alpha product\"\n" +
            "\tD:Sub\n" +
            "\tName:ENG \"Sub\"\n" +
            "\tDescription:ENG \"Subfolder\"\n" +
            "\t\tF:b.zip\n" +
            "\t\tName:ENG \"Beta\"\n" +
            "\t\tDescription:ENG \"Beta product\"\n" +
            "L:Site\n" +
            "Name:ENG \"Site\"\n" +
            "Link:http://127.0.0.1/\n";

        /// <summary>
        /// Goes through the tile's private ViewDirectory_Click with the tile as sender and a
        /// left-button MouseEventArgs, then pumps queued messages.
        /// </summary>
        private static void Click(ViewDirectory tile)
        {
            Private.Click(tile, "ViewDirectory_Click");
        }

        /// <summary>
        /// Single throws when no control, or more than one, of type T has that name, so a
        /// duplicated tile also fails the test.
        /// </summary>
        private static T Tile<T>(Control.ControlCollection controls, string name) where T : Control
        {
            return controls.OfType<T>().Single(c => c.Name == name);
        }

        [Fact]
        public void LeftMenuHoldsTopLevelFoldersAndLinks()
        {
            StorageHierarchy hierarchy = new StorageHierarchy();
            hierarchy.ParseScript(Catalogue);

            using (ResourceManagerWindow window = new ResourceManagerWindow(hierarchy))
            {
                Control[] tiles = window.LeftMenu.Tiles.Controls.Cast<Control>().ToArray();
                Assert.Equal(new[] { "Docs", "Site" }, tiles.Select(t => t.Name));
                Assert.IsType<ViewDirectory>(tiles[0]);
                Assert.IsType<ViewWebLink>(tiles[1]);
                // The tile lies inside Tiles, which lies inside LeftMenu, hence two Parent steps.
                Assert.Same(window.LeftMenu, tiles[0].Parent.Parent);
            }
        }

        [Fact]
        public void FolderTilesPushAndPopTheirViews()
        {
            StorageHierarchy hierarchy = new StorageHierarchy();
            hierarchy.ParseScript(Catalogue);

            using (ResourceManagerWindow window = new ResourceManagerWindow(hierarchy))
            {
                // Showing the window and pumping messages lets the click handlers work on a live
                // window.
                window.Show();
                Application.DoEvents();

                ViewDirectory docs = Tile<ViewDirectory>(window.LeftMenu.Tiles.Controls, "Docs");
                Click(docs);
                Assert.Single(window.Items.Controls);
                Assert.Same(docs.viewStorage, window.Items.Controls[0]);
                // As the expected names show, products are named by their Description ("Alpha
                // product") and folders by their Name ("Sub", not "Subfolder").
                Assert.Equal(new[] { "Alpha product", "Sub" }, docs.viewStorage.Items.Controls.Cast<Control>().Select(c => c.Name));
                Assert.IsType<ViewProduct>(docs.viewStorage.Items.Controls[0]);

                ViewDirectory sub = Tile<ViewDirectory>(docs.viewStorage.Items.Controls, "Sub");
                Click(sub);
                // A subfolder's view is stacked on top: two items, with the newest at index 0.
                Assert.Equal(2, window.Items.Controls.Count);
                Assert.Same(sub.viewStorage, window.Items.Controls[0]);
                // Only the nested view begins with a ".." tile; the top-level Docs view has none.
                Assert.Equal(new[] { "..", "Beta product" }, sub.viewStorage.Items.Controls.Cast<Control>().Select(c => c.Name));

                // The ".." tile pops back, leaving the Docs view alone again.
                Click(Tile<ViewDirectory>(sub.viewStorage.Items.Controls, ".."));
                Assert.Single(window.Items.Controls);
                Assert.Same(docs.viewStorage, window.Items.Controls[0]);

                // Clicking a top-level tile while deeper views are open must leave just its own
                // view, not add another.
                Click(sub);
                Click(docs);
                Assert.Single(window.Items.Controls);
                Assert.Same(docs.viewStorage, window.Items.Controls[0]);
            }
        }

        [Fact]
        public void WebLinkWithoutAnHttpAddressIsLoggedAndReported()
        {
            using (ProgramFolder folder = new ProgramFolder())
            using (Form form = new Form())
            {
                StorageWebLink link = new StorageWebLink();
                link.SetDescription("file:///tmp/a.zip", "ENG");
                ViewWebLink tile = new ViewWebLink();
                tile.SetWebLink(link);
                form.Controls.Add(tile);
                form.Show();
                int messages = 0;

                // The dialog is counted and closed from the Dialogs timer so the click can return;
                // exactly one dialog is expected.
                Dialogs.Answer(dialog => { messages++; dialog.Close(); }, () => Private.Click(tile, "ViewWebLink_Click"));

                Assert.Equal(1, messages);
                // The log is read from System because ProgramFolder made that the working
                // directory.
                Assert.Contains("bad link: file:///tmp/a.zip", File.ReadAllText(Path.Combine(folder.System, "GUI.log")));
            }
        }

        [Fact]
        public void ContentShowsAPictureAtItsHeightAndAVideoAsALink()
        {
            using (ProgramFolder folder = new ProgramFolder())
            {
                string picture = Path.Combine(folder.System, "picture.png");
                // An 8 by 8 image suffices, since the tile height is expected to come from the
                // "#140" suffix, not from the image size.
                using (Bitmap bitmap = new Bitmap(8, 8))
                    bitmap.Save(picture, ImageFormat.Png);
                StorageHierarchy hierarchy = new StorageHierarchy();
                // U: entries become ViewContent tiles; one description is the picture path plus
                // "#140", the other a video address.
                hierarchy.ParseScript("header\nD:Docs\nName:ENG \"Docs\"\nDescription:ENG \"Documents\"\n" +
                    "\tU:Pic\n\tName:ENG \"Pic\"\n\tDescription:ENG \"" + picture + "#140\"\n" +
                    "\tU:Video\n\tName:ENG \"Video\"\n\tDescription:ENG \"https://www.youtube.com/watch?v=abc\"\n");

                using (ResourceManagerWindow window = new ResourceManagerWindow(hierarchy))
                {
                    window.Show();
                    ViewDirectory docs = Tile<ViewDirectory>(window.LeftMenu.Tiles.Controls, "Docs");
                    Click(docs);

                    ViewContent pic = Tile<ViewContent>(docs.viewStorage.Items.Controls, "Pic");
                    Assert.Equal(picture, Private.Field<PictureBox>(pic, "pictureBoxTitle").ImageLocation);
                    Assert.Equal(140, pic.Height);
                    Assert.True(Private.Field<PictureBox>(pic, "pictureBoxTitle").Visible);
                    Assert.False(Private.Field<Label>(pic, "openInBrowser").Visible);

                    ViewContent video = Tile<ViewContent>(docs.viewStorage.Items.Controls, "Video");
                    Assert.True(Private.Field<Label>(video, "openInBrowser").Visible);
                    Assert.False(Private.Field<PictureBox>(video, "pictureBoxTitle").Visible);
                    // The browser is expected below a 20-pixel strip: a 300 by 200 tile would give
                    // bounds (0, 20, 300, 180).
                    Assert.Equal(new Rectangle(0, 20, video.Width, video.Height - 20), Private.Field<WebBrowser>(video, "browser").Bounds);
                }
            }
        }

        [Fact]
        public void SquareTileRepaintsOnceWhenItsParentsColourChanges()
        {
            using (Form form = new Form())
            using (Bitmap bitmap = new Bitmap(100, 40))
            {
                RoundShapeInteractive tile = new RoundShapeInteractive();
                tile.BorderRound = 0;
                form.Controls.Add(tile);
                form.Show();
                // Drawing first and subscribing afterwards means only invalidations caused by the
                // colour change are counted.
                for (int i = 0; i < 3; i++)
                    tile.DrawToBitmap(bitmap, tile.ClientRectangle);
                int invalidated = 0;
                tile.Invalidated += delegate { invalidated++; };

                // Changing the parent's BackColor must reach the tile as exactly one Invalidated
                // event.
                form.BackColor = Color.Red;

                Assert.Equal(1, invalidated);
            }
        }

        [Fact]
        public void NoticeCardFitsItsTextAfterEachWidthChange()
        {
            StorageNotice notice = new StorageNotice();
            notice.SetName("Notice", "ENG");
            using (Form form = new Form())
            {
                ViewNotice card = new ViewNotice(notice);
                // Eighty words make the text wrap across many lines at narrow widths.
                card.NoticeText = string.Join(" ", Enumerable.Repeat("word", 80));
                form.Controls.Add(card);
                form.Show();

                // A narrower card needs more lines, so its height at 200 is expected to exceed its
                // height at 600.
                card.Width = 200;
                int narrow = card.Height;
                card.Width = 600;
                Assert.True(card.Height < narrow);
                // Returning to 200 must restore the same height, so the fit has to shrink and
                // grow, not only grow.
                card.Width = 200;
                Assert.Equal(narrow, card.Height);
            }
        }

        [Fact]
        public void NoticeBarShowsANewNoticeAtOnceWhileTheLastOneSlidesOut()
        {
            using (ViewNoticeBar bar = new ViewNoticeBar())
            {
                bar.Print("first");
                // Ticks the timer by hand until a TopNotice exists and its Position is at most
                // -30.
                while (Private.Field<ViewNoticeBarNotice>(bar, "TopNotice") == null || Private.Field<ViewNoticeBarNotice>(bar, "TopNotice").Position > -30)
                    Private.Click(bar, "aliveTimer_Tick");

                bar.Print("second");
                // Pumps messages for one second so the bar's timers run on their own before the
                // check.
                DateTime end = DateTime.Now.AddSeconds(1);
                while (DateTime.Now < end)
                    Application.DoEvents();
                Assert.Equal("second", Private.Field<ViewNoticeBarNotice>(bar, "TopNotice").Text);
            }
        }
    }
}
