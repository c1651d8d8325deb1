using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lanrenex.Classes;
using Xunit;

namespace Lanrenex.Tests
{
    public class WindowTests
    {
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

        private static void Click(ViewDirectory tile)
        {
            MethodInfo click = typeof(ViewDirectory).GetMethod("ViewDirectory_Click", BindingFlags.Instance | BindingFlags.NonPublic);
            click.Invoke(tile, new object[] { tile, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
            Application.DoEvents();
        }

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
                window.Show();
                Application.DoEvents();

                ViewDirectory docs = Tile<ViewDirectory>(window.LeftMenu.Tiles.Controls, "Docs");
                Click(docs);
                Assert.Single(window.Items.Controls);
                Assert.Same(docs.viewStorage, window.Items.Controls[0]);
                Assert.Equal(new[] { "Alpha product", "Sub" }, docs.viewStorage.Items.Controls.Cast<Control>().Select(c => c.Name));
                Assert.IsType<ViewProduct>(docs.viewStorage.Items.Controls[0]);

                ViewDirectory sub = Tile<ViewDirectory>(docs.viewStorage.Items.Controls, "Sub");
                Click(sub);
                Assert.Equal(2, window.Items.Controls.Count);
                Assert.Same(sub.viewStorage, window.Items.Controls[0]);
                Assert.Equal(new[] { "..", "Beta product" }, sub.viewStorage.Items.Controls.Cast<Control>().Select(c => c.Name));

                Click(Tile<ViewDirectory>(sub.viewStorage.Items.Controls, ".."));
                Assert.Single(window.Items.Controls);
                Assert.Same(docs.viewStorage, window.Items.Controls[0]);

                Click(sub);
                Click(docs);
                Assert.Single(window.Items.Controls);
                Assert.Same(docs.viewStorage, window.Items.Controls[0]);
            }
        }
    }
}
