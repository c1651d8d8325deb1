using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Lanrenex.Classes
{
    /// <summary>
    /// Left column of the main window: a tile for each top-level folder and web link. The tiles
    /// sit in Tiles, so each of them finds this menu as its Parent.Parent.
    /// </summary>
    public class ViewLeftMenu : UserControl
    {
        public FlowLayoutPanel Tiles;

        public ViewLeftMenu()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The tiles are built by a ViewDirectory of the catalogue's root through CreateItem, the
        /// same way every folder view builds its own, and then moved here.
        /// </summary>
        public void SetHierarchy(StorageHierarchy hierarchy)
        {
            ViewDirectory root = new ViewDirectory(hierarchy.Root);

            foreach (StorageStream stream in hierarchy.Root.Files)
            {
                if (stream is StorageDirectory || stream is StorageWebLink)
                    root.CreateItem(stream);
            }

            foreach (Control tile in root.viewStorage.Items.Controls.Cast<Control>().ToArray())
            {
                tile.Width = Width - 16;
                Tiles.Controls.Add(tile);
            }
        }

        public void CheckStyle()
        {
            if (Program.LightTheme)
                SetWhiteStyle();
            else
                SetBlackStyle();
        }

        public void SetBlackStyle()
        {
            BackColor = Color.FromArgb(40, 40, 43);
        }

        public void SetWhiteStyle()
        {
            BackColor = Color.WhiteSmoke;
        }

        private void ViewLeftMenu_Load(object sender, EventArgs e)
        {
            CheckStyle();
        }

        private void InitializeComponent()
        {
            this.Tiles = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // Tiles
            // 
            this.Tiles.AutoScroll = true;
            this.Tiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tiles.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.Tiles.Name = "Tiles";
            this.Tiles.Padding = new System.Windows.Forms.Padding(4);
            this.Tiles.WrapContents = false;
            // 
            // ViewLeftMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(40, 40, 43);
            this.Controls.Add(this.Tiles);
            this.Name = "ViewLeftMenu";
            this.Size = new System.Drawing.Size(220, 560);
            this.Load += new System.EventHandler(this.ViewLeftMenu_Load);
            this.ResumeLayout(false);
        }
    }
}
