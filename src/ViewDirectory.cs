/*
 * Shows one storage folder as a clickable tile and builds the browser view of its contents. Each
 * tile wraps a StorageDirectory and owns a ViewStorage panel, which CreateItem fills with one
 * child tile per entry, recursing into subfolders so the whole tree of views is built up front. A
 * left click pushes that panel onto the ResourceManagerWindow's Items stack, and a ".." tile pops
 * the top one. A right click opens an admin-only menu that reorders, renames or deletes the
 * folder, or syncs it with the server through NetStream. A timer polls the folder for updated or
 * new files and changes the border animation while any exist.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

using Lanrenex.Properties;

namespace Lanrenex.Classes
{

    public class ViewDirectory : RoundShapeInteractive
    {
        private IContainer components;

        private List<RoundShape> viewDirectories = new List<RoundShape>();

        /// <summary>
        /// The folder this tile stands for. Every menu handler reads it, and the constructor passes
        /// it to viewStorage.
        /// </summary>
        public StorageDirectory storageDirectory;

        /// <summary>
        /// Created once in the constructor and filled by CreateItem. The same instance is put back
        /// into the window on every left click, so its children are not rebuilt.
        /// </summary>
        public ViewStorage viewStorage;

        /// <summary>
        /// Hover and normal colours. SetBlackStyle and SetWhiteStyle overwrite them and copy them
        /// into BackColor2 and DefaultColor.
        /// </summary>
        public Color buttonSelectedColor = Color.FromArgb(60, 60, 64);

        public Color buttonNormalColor = Color.FromArgb(40, 40, 43);

        private double size = 1.0;

        /// <summary>
        /// Server connection used by the create, delete and upload commands. Its lastError is shown
        /// when a call fails.
        /// </summary>
        private NetStream netStream;

        /// <summary>
        /// Reads and writes the Description label directly. CreateItem sets it to the folder
        /// description, or to the name when the description is empty.
        /// </summary>
        public string TextDescription
        {
            get { return Description.Text; }
            set { Description.Text = value; }
        }

        private Label Description;


        public PictureBox Icon;


        private ContextMenuStrip contextMenuStrip1;


        private ToolStripMenuItem moveUp;


        private ToolStripMenuItem moveDown;


        private ToolStripSeparator toolStripSeparator1;


        private ToolStripMenuItem administration;


        private ToolStripMenuItem signIn;

        private ToolStripSeparator toolStripSeparator3;

        private ToolStripMenuItem editTags;


        private ToolStripSeparator toolStripSeparator2;


        private ToolStripMenuItem updateContent;



        private ToolStripMenuItem deleteItem;

        private ToolStripMenuItem createInServerToolStripMenuItem;

        private ToolStripMenuItem deleteFromServerToolStripMenuItem;

        private ToolStripSeparator toolStripSeparator4;

        public PictureBox UpdateNotice;

        /// <summary>
        /// Started in ViewDirectory_Load only when the folder already has file updates at load
        /// time.
        /// </summary>
        private Timer UpdateNoticeTimer;

        private Label labelNewFiles;

        private Timer timer1;

        /// <summary>
        /// The designer interval of 10 ms applies only to the first tick. UpdateLine_Tick resets it
        /// to 50 or 500 ms on every later tick.
        /// </summary>
        private Timer UpdateLine;

        /// <summary>
        /// storageDirectory must be assigned before ViewStorage is built, because the constructor
        /// passes the field and not the parameter. Swapping the last two lines would hand
        /// ViewStorage a null folder.
        /// </summary>
        public ViewDirectory(StorageDirectory storage)
            : base()
        {
            netStream = NetStream.CreateStream();
            this.InitializeComponent();
            storageDirectory = storage;
            viewStorage = new ViewStorage(storageDirectory);
        }

        private void Description_StyleChanged(object sender, EventArgs e)
        {
        }

        private void ViewDirectory_Click(object sender, EventArgs e)
        {
            MouseEventArgs mouse = (MouseEventArgs)e;
            // The context menu only opens in admin mode. For other users a right click does
            // nothing.
            if (mouse.Button == MouseButtons.Right)
            {
                if (Program.Account.AdminMode)
                    this.contextMenuStrip1.Show(MousePosition);
            }
            else if (mouse.Button == MouseButtons.Left)
            {
                // делаем подсветку элемента
                this.FadeIn(3.5);

                // Outside a ResourceManagerWindow the tile still highlights but does not navigate.
                if (this.ParentForm == null || !(this.ParentForm is ResourceManagerWindow))
                    return;
                ResourceManagerWindow window = (ResourceManagerWindow)this.ParentForm;
                // A tile in the left menu starts a fresh stack by clearing all open panels. A tile
                // inside a panel stacks its panel on top of the current ones.
                if (this.Parent != null && this.Parent.Parent is ViewLeftMenu)
                    window.Items.Controls.Clear();
                // Same test as IsBackButton. A back tile removes the top panel (index 0), which
                // uncovers the one beneath.
                if (this.Name.StartsWith(".."))
                {
                    window.Items.Controls.RemoveAt(0);
                    return;
                }
                window.Items.Controls.Add(viewStorage);
                // Index 0 is the front of the z-order, so the new panel covers earlier ones, and a
                // later back click removes exactly this panel.
                window.Items.Controls.SetChildIndex(viewStorage, 0);
                window.ActiveControl = viewStorage;
                viewStorage.UpdateItemBounds();
                viewStorage.Focus();
            }
        }

        private void ViewDirectory_MouseEnter(object sender, EventArgs e)
        {
            this.FadeIn();
        }

        private void ViewDirectory_MouseLeave(object sender, EventArgs e)
        {
            this.FadeOut();
        }

        private bool IsBackButton()
        {
            return this.Name.StartsWith("..");
        }

        /// <summary>
        /// Attached to every ViewContent in CreateItem, so its content is filled only when that
        /// control loads.
        /// </summary>
        private void viewContent_Load(object sender, EventArgs e)
        {
            ViewContent control = (ViewContent)sender;
            control.SetContent();
        }

        /// <summary>
        /// Turns one storage entry into a tile inside viewStorage. The type checks are separate
        /// ifs, so an object that matches more than one type gets a tile for each.
        /// </summary>
        public void CreateItem(StorageStream stream)
        {
            if (stream is StorageDirectory)
            {
                StorageDirectory storageDirectory = (StorageDirectory)stream;
                // The child tile calls CreateItem on itself for each entry, so the full subtree is
                // built before this call returns.
                ViewDirectory viewDirectory = new ViewDirectory(storageDirectory);
                viewDirectory.Size = new Size(40, 40);
                viewDirectory.ButtonRoundRadius = 20;
                viewDirectory.DefaultColor = Color.FromArgb(40, 40, 43);
                viewDirectory.ButtonBorderColor = Color.FromArgb(18, 18, 25);
                string sdName = storageDirectory.GetName(UILocalization.CurrentLanguage);
                string sdDesc = storageDirectory.GetDescription(UILocalization.CurrentLanguage);
                viewDirectory.Name = viewDirectory.storageDirectory.GetName(UILocalization.CurrentLanguage);
                // For example, an empty description with the name "Docs" shows "Docs".
                viewDirectory.TextDescription = ((sdDesc.Length > 0) ? sdDesc : sdName);
                int files = 0;
                foreach (StorageStream Value in storageDirectory.Files)
                {
                    viewDirectory.CreateItem(Value);
                    if (!(Value is StorageDirectory))
                    {
                        files++;
                    }
                }

                // Folders whose label reads "Undefined" are hidden from normal users. Their
                // subtree is still built.
                if (viewDirectory.Description.Text != "Undefined" || Program.Account.AdminMode)
                    viewStorage.Items.Controls.Add(viewDirectory);
            }
            if (stream is StorageFile)
            {
                StorageFile storageFile = (StorageFile)stream;
                ViewProduct viewProduct = new ViewProduct();
                viewProduct.storageFile = storageFile;
                viewProduct.TextDescription = storageFile.GetDescription(UILocalization.CurrentLanguage);
                viewProduct.TextName = storageFile.GetName(UILocalization.CurrentLanguage);
                viewProduct.Name = viewProduct.TextDescription;
                viewProduct.Size = new Size(40, 40);
                viewProduct.ButtonRoundRadius = 20;
                viewProduct.DefaultColor = Color.FromArgb(40, 40, 43);
                viewProduct.ButtonBorderColor = Color.FromArgb(18, 18, 25);
                viewProduct.Storage = storageFile.StorageType;
                viewProduct.Date = storageFile.Date;
                viewStorage.Items.Controls.Add(viewProduct);
            }
            if (stream is StorageWebLink)
            {
                StorageWebLink storageWebLink = (StorageWebLink)stream;
                ViewWebLink viewWebLink = new ViewWebLink();
                viewWebLink.TextDescription = storageWebLink.GetName(UILocalization.CurrentLanguage);
                viewWebLink.Name = viewWebLink.TextDescription;
                viewWebLink.Size = new Size(40, 40);
                viewWebLink.ButtonRoundRadius = 20;
                viewWebLink.DefaultColor = Color.FromArgb(40, 40, 43);
                viewWebLink.ButtonBorderColor = Color.FromArgb(18, 18, 25);
                viewWebLink.SetWebLink(storageWebLink);
                viewStorage.Items.Controls.Add(viewWebLink);
            }
            if (stream is StorageGroup)
            {
                StorageGroup storageGroup = (StorageGroup)stream;
                ViewGroup viewGroup = new ViewGroup(storageGroup);
                viewGroup.NameText.Text = storageGroup.GetName(UILocalization.CurrentLanguage);
                viewGroup.Name = viewGroup.NameText.Text;
                viewGroup.Size = new Size(40, 40);
                viewStorage.Items.Controls.Add(viewGroup);
            }
            if (stream is StorageNotice)
            {
                StorageNotice storageNotice = (StorageNotice)stream;
                ViewNotice viewNotice = new ViewNotice(storageNotice);
                viewNotice.Name = storageNotice.GetName(UILocalization.CurrentLanguage);
                viewNotice.NoticeText = storageNotice.GetDescription(UILocalization.CurrentLanguage);
                viewNotice.Size = new Size(40, 40);
                viewStorage.Items.Controls.Add(viewNotice);
            }
            if (stream is StorageContent)
            {
                StorageContent storageContent = (StorageContent)stream;
                ViewContent viewContent = new ViewContent(storageContent);
                viewContent.Name = storageContent.GetName(UILocalization.CurrentLanguage);
                viewContent.Size = new Size(40, 40);
                viewStorage.Items.Controls.Add(viewContent);
                viewContent.Load += viewContent_Load;
            }
        }

        /// <summary>
        /// Applies the theme first, then swaps the designer's English captions for localized ones,
        /// then starts the polling timers.
        /// </summary>
        private void ViewDirectory_Load(object sender, EventArgs e)
        {
            CheckStyle();
            Invoke((MethodInvoker) (() =>
              {
                  moveUp.Text = UILocalization.FindLocalValue("moveUp");
                  moveDown.Text = UILocalization.FindLocalValue("moveDown");
                  administration.Text = UILocalization.FindLocalValue("administration");
                  signIn.Text = UILocalization.FindLocalValue("signIn");
                  editTags.Text = UILocalization.FindLocalValue("editTags");
                  deleteItem.Text = UILocalization.FindLocalValue("deleteItem");
                  updateContent.Text = UILocalization.FindLocalValue("updateContent");
              }));

            if (storageDirectory.HasFileUpdates())
            {
                UpdateNoticeTimer.Enabled = true;
            }

            // The "New!" label starts hidden on every load, whatever the folder state.
            labelNewFiles.Visible = false;
            timer1.Enabled = true;
            UpdateLine.Enabled = true;
        }

        /// <summary>
        /// Keeps two orders in step: the tile's place among its siblings and the folder's place in
        /// its parent's Files list. The first item stays put. For example, moving C in [A,B,C]
        /// removes index 2 and inserts at 1, giving [A,C,B].
        /// </summary>
        private void moveUp_Click(object sender, EventArgs e)
        {
            int index = Parent.Controls.IndexOf(this);
            if (index > 0)
            {
                Parent.Controls.SetChildIndex(this, --index);
                Parent.Refresh();
            }

            // The tile has already moved here, so for a folder without a StorageDirectory parent
            // only the on-screen order changes.
            if (storageDirectory.ParentStream == null)
            {
                MessageBox.Show("NULL PTR");
                return;
            }
            if (!(storageDirectory.ParentStream is StorageDirectory))
            {
                MessageBox.Show("IS NOT DIRECTORY!!!\n" + storageDirectory.ParentStream.GetType().Name);
                return;
            }
            StorageDirectory node = (StorageDirectory)storageDirectory.ParentStream;
            index = node.Files.IndexOf(storageDirectory);
            if (index > 0)
            {
                node.Files.RemoveAt(index);
                node.Files.Insert(--index, storageDirectory);
            }
        }

        /// <summary>
        /// Mirror of moveUp_Click. The last item stays put. For example, moving A in [A,B,C]
        /// removes index 0 and inserts at 1, giving [B,A,C].
        /// </summary>
        private void moveDown_Click(object sender, EventArgs e)
        {
            int index = Parent.Controls.IndexOf(this);
            if (index < Parent.Controls.Count - 1)
            {
                Parent.Controls.SetChildIndex(this, ++index);
                Parent.Refresh();
            }

            // The back tile's folder has no parent, so only the tile moves.
            StorageDirectory node = storageDirectory.ParentStream as StorageDirectory;
            if (node == null)
                return;
            index = node.Files.IndexOf(storageDirectory);
            if (index < node.Files.Count - 1)
            {
                node.Files.RemoveAt(index);
                node.Files.Insert(++index, storageDirectory);
            }
        }

        /// <summary>
        /// Credentials reach Program.Account only when the dialog returns OK. The form is disposed
        /// by hand because ShowDialog does not dispose it on close.
        /// </summary>
        private void signIn_Click(object sender, EventArgs e)
        {
            UIAccountDialog form = new UIAccountDialog();

            DialogResult result = form.ShowDialog(this);

            if (result == DialogResult.OK)
            {
                Program.Account.Login = form.Log.Text;
                Program.Account.Password = form.Pas.Text;

                Program.Account.User = true;
            }
            form.Dispose();
        }

        /// <summary>
        /// All four language names are first overwritten with the tile's current name. After the
        /// editor closes, ObjectName follows the RUS name, and the tile's label and Name are
        /// refreshed for the current language.
        /// </summary>
        private void editTags_Click(object sender, EventArgs e)
        {
            storageDirectory.SetName(this.Name, "RUS");
            storageDirectory.SetName(this.Name, "ENG");
            storageDirectory.SetName(this.Name, "GER");
            storageDirectory.SetName(this.Name, "POL");
            UITagEditor form = new UITagEditor(storageDirectory);

            form.ShowDialog(this);
            form.Dispose();

            storageDirectory.ObjectName = storageDirectory.GetName("RUS");
            this.Description.Text = storageDirectory.GetDescription(UILocalization.CurrentLanguage);
            this.Name = storageDirectory.GetName(UILocalization.CurrentLanguage);
        }

        private void deleteItem_Click(object sender, EventArgs e)
        {
            // The back tile's folder has no parent, so only the tile goes.
            StorageDirectory node = storageDirectory.ParentStream as StorageDirectory;
            if (node != null)
                node.Files.Remove(storageDirectory);
            Parent.Refresh();
            Parent.Controls.Remove(this);
            // Disposing stops the tile's timers, which would go on polling the deleted folder.
            Dispose();
        }

        /// <summary>
        /// Builds the text from three account values (publicCrcBSP, publicCrcUI, publicCrcUpdater)
        /// as uppercase hex lines, for example 255 becomes "FF", followed by the root tags of the
        /// whole tree from the base stream, not just this folder.
        /// </summary>
        private void UpdateContentOrder()
        {
            string textWriteSum = String.Format("{0}\n{1}\n{2}\n",
                    Program.Account.publicCrcBSP.ToString("X"),
                    Program.Account.publicCrcUI.ToString("X"),
                    Program.Account.publicCrcUpdater.ToString("X"));

            string textWrite = textWriteSum + storageDirectory.GetBaseStream().CalculateRootTags(true);

            // The local copy below is written whatever the upload result. StreamWriter replaces
            // any existing Root.cs in the working directory.
            if (!netStream.UploadFileText("Root/Root.cs", textWrite))
            {
                MessageBox.Show("Updating file list error.");
            }
            else
                MessageBox.Show("Done!");

            StreamWriter stream = new StreamWriter("Root.cs");
            stream.Write(textWrite);
            stream.Close();
        }

        private void updateContent_Click(object sender, EventArgs e)
        {
            UpdateContentOrder();
        }

        /// <summary>
        /// The server path is the local path with the RootLocal prefix cut off. For example, with
        /// RootLocal "C:\Res" and path "C:\Res\Docs" the result is "\Docs". The path must be at
        /// least as long as RootLocal or Substring throws.
        /// </summary>
        private void createInServerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string path = storageDirectory.GetPath();
            string serverPath = path.Substring(Program.Account.RootLocal.Length);
            bool created = netStream.CreateDirectory(serverPath);
            if (!created)
                MessageBox.Show("Error\n" + netStream.lastError);
            else
                MessageBox.Show("Success");
        }

        /// <summary>
        /// Uses the same local-to-server path mapping as createInServerToolStripMenuItem_Click.
        /// </summary>
        private void deleteFromServerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string path = storageDirectory.GetPath();
            string serverPath = path.Substring(Program.Account.RootLocal.Length);
            bool deleted = netStream.DeleteDirectory(serverPath);
            if (!deleted)
                MessageBox.Show("Error\n" + netStream.lastError);
            else
                MessageBox.Show("Success");
        }

        /// <summary>
        /// The designer already sets the dark colours, so only the light theme needs work here.
        /// </summary>
        public void CheckStyle()
        {
            if (Program.LightTheme)
            {
                SetWhiteStyle();
            }
        }

        /// <summary>
        /// Restores the dark colours, which match the designer defaults of 40,40,43.
        /// </summary>
        public void SetBlackStyle()
        {
            BackColor = Color.FromArgb(40, 40, 43);
            this.ButtonBorderColor = Color.FromArgb(40, 40, 43);
            buttonSelectedColor = Color.FromArgb(60, 60, 64);
            buttonNormalColor = Color.FromArgb(40, 40, 43);
            DefaultColor = buttonNormalColor;
            BackColor2 = buttonSelectedColor;
            Description.ForeColor = Color.WhiteSmoke;
        }

        /// <summary>
        /// Reads Parent.Parent, so the tile must already sit two levels deep in its container when
        /// this is called. In the left menu the border matches the background; elsewhere it is
        /// grey.
        /// </summary>
        public void SetWhiteStyle()
        {
            BackColor = Color.WhiteSmoke;
            ButtonBorderColor = (this.Parent.Parent is ViewLeftMenu) ? Color.WhiteSmoke : Color.FromArgb(180, 180, 180);
            buttonSelectedColor = Color.Gainsboro;
            buttonNormalColor = Color.WhiteSmoke;
            DefaultColor = buttonNormalColor;
            BackColor2 = buttonSelectedColor;
            Description.ForeColor = Color.FromArgb(100, 100, 100);
        }

        private void UpdateNoticeTimer_Tick(object sender, EventArgs e)
        {
        }

        private void timer1_Tick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Polls the folder on every tick. While updates or new files exist it ticks every 50 ms
        /// and advances the border angle by 2.5; otherwise it ticks every 500 ms with a step of 1.
        /// </summary>
        private void UpdateLine_Tick(object sender, EventArgs e)
        {
            bool hasUpdate = storageDirectory.HasFileUpdates();
            bool hasNew = storageDirectory.HasNewFiles();

            if (hasUpdate || hasNew)
            {
                UpdateLine.Interval = 50;

                this.hasUpdate = hasUpdate;
                this.hasNew = hasNew;

                this.UpdateBorderAngle(2.5f);
            }
            else
            {
                UpdateLine.Interval = 500;

                this.hasUpdate = false;
                this.hasNew = false;

                this.UpdateBorderAngle(1f);
            }

        }

        /// <summary>
        /// components owns the context menu and all three timers, so disposing it stops the timers
        /// along with the tile.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the tile. The icon, both labels and the update picture forward Click, MouseEnter
        /// and MouseLeave to the tile's own handlers, so the whole tile reacts as one control. The
        /// menu holds move up, move down and an Administration submenu with the remaining commands.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Icon = new System.Windows.Forms.PictureBox();
            this.Description = new System.Windows.Forms.Label();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.moveUp = new System.Windows.Forms.ToolStripMenuItem();
            this.moveDown = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.administration = new System.Windows.Forms.ToolStripMenuItem();
            this.signIn = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.editTags = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.createInServerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteFromServerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.updateContent = new System.Windows.Forms.ToolStripMenuItem();
            this.UpdateNotice = new System.Windows.Forms.PictureBox();
            this.UpdateNoticeTimer = new System.Windows.Forms.Timer(this.components);
            this.labelNewFiles = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.UpdateLine = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.Icon)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UpdateNotice)).BeginInit();
            this.SuspendLayout();
            // 
            // Icon
            // 
            this.Icon.Anchor = ((AnchorStyles)((AnchorStyles.Left)));
            this.Icon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Icon.Image = global::Lanrenex.Properties.Resources.Folder;
            this.Icon.Location = new System.Drawing.Point(13, 3);
            this.Icon.Name = "Icon";
            this.Icon.Size = new System.Drawing.Size(22, 27);
            this.Icon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.Icon.TabIndex = 1;
            this.Icon.TabStop = false;
            this.Icon.Click += new System.EventHandler(this.ViewDirectory_Click);
            this.Icon.MouseEnter += new System.EventHandler(this.ViewDirectory_MouseEnter);
            this.Icon.MouseLeave += new System.EventHandler(this.ViewDirectory_MouseLeave);
            // 
            // Description
            // 
            this.Description.Anchor = ((AnchorStyles)(((AnchorStyles.Left | AnchorStyles.Right))));
            this.Description.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Description.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.Description.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Description.Location = new System.Drawing.Point(42, 3);
            this.Description.Name = "Description";
            this.Description.Size = new System.Drawing.Size(152, 29);
            this.Description.TabIndex = 5;
            this.Description.Text = "Union SDK";
            this.Description.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Description.Click += new System.EventHandler(this.ViewDirectory_Click);
            this.Description.MouseEnter += new System.EventHandler(this.ViewDirectory_MouseEnter);
            this.Description.MouseLeave += new System.EventHandler(this.ViewDirectory_MouseLeave);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            this.moveUp,
            this.moveDown,
            this.toolStripSeparator1,
            this.administration});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(154, 76);
            // 
            // moveUp
            // 
            this.moveUp.Name = "moveUp";
            this.moveUp.Size = new System.Drawing.Size(153, 22);
            this.moveUp.Text = "Move up";
            this.moveUp.Click += new System.EventHandler(this.moveUp_Click);
            // 
            // moveDown
            // 
            this.moveDown.Name = "moveDown";
            this.moveDown.Size = new System.Drawing.Size(153, 22);
            this.moveDown.Text = "Move down";
            this.moveDown.Click += new System.EventHandler(this.moveDown_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(150, 6);
            // 
            // administration
            // 
            this.administration.DropDownItems.AddRange(new ToolStripItem[] {
            this.signIn,
            this.toolStripSeparator3,
            this.editTags,
            this.deleteItem,
            this.toolStripSeparator2,
            this.createInServerToolStripMenuItem,
            this.deleteFromServerToolStripMenuItem,
            this.toolStripSeparator4,
            this.updateContent});
            this.administration.Name = "administration";
            this.administration.Size = new System.Drawing.Size(153, 22);
            this.administration.Text = "Administration";
            // 
            // signIn
            // 
            this.signIn.Name = "signIn";
            this.signIn.Size = new System.Drawing.Size(187, 22);
            this.signIn.Text = "Sign in";
            this.signIn.Click += new System.EventHandler(this.signIn_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(184, 6);
            // 
            // editTags
            // 
            this.editTags.Name = "editTags";
            this.editTags.Size = new System.Drawing.Size(187, 22);
            this.editTags.Text = "Edit tags";
            this.editTags.Click += new System.EventHandler(this.editTags_Click);
            // 
            // deleteItem
            // 
            this.deleteItem.Name = "deleteItem";
            this.deleteItem.Size = new System.Drawing.Size(187, 22);
            this.deleteItem.Text = "Delete item";
            this.deleteItem.Click += new System.EventHandler(this.deleteItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(184, 6);
            // 
            // createInServerToolStripMenuItem
            // 
            this.createInServerToolStripMenuItem.Name = "createInServerToolStripMenuItem";
            this.createInServerToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.createInServerToolStripMenuItem.Text = "Create in server";
            this.createInServerToolStripMenuItem.Click += new System.EventHandler(this.createInServerToolStripMenuItem_Click);
            // 
            // deleteFromServerToolStripMenuItem
            // 
            this.deleteFromServerToolStripMenuItem.Name = "deleteFromServerToolStripMenuItem";
            this.deleteFromServerToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.deleteFromServerToolStripMenuItem.Text = "Delete from server";
            this.deleteFromServerToolStripMenuItem.Click += new System.EventHandler(this.deleteFromServerToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(184, 6);
            // 
            // updateContent
            // 
            this.updateContent.Name = "updateContent";
            this.updateContent.Size = new System.Drawing.Size(187, 22);
            this.updateContent.Text = "Update content order";
            this.updateContent.Click += new System.EventHandler(this.updateContent_Click);
            // 
            // UpdateNotice
            // 
            this.UpdateNotice.Anchor = ((AnchorStyles)((AnchorStyles.Right)));
            this.UpdateNotice.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.UpdateNotice.Image = global::Lanrenex.Properties.Resources.UpdateNoticeAni;
            this.UpdateNotice.Location = new System.Drawing.Point(181, 10);
            this.UpdateNotice.Name = "UpdateNotice";
            this.UpdateNotice.Size = new System.Drawing.Size(16, 16);
            this.UpdateNotice.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.UpdateNotice.TabIndex = 6;
            this.UpdateNotice.TabStop = false;
            this.UpdateNotice.Visible = false;
            this.UpdateNotice.Click += new System.EventHandler(this.ViewDirectory_Click);
            this.UpdateNotice.MouseEnter += new System.EventHandler(this.ViewDirectory_MouseEnter);
            this.UpdateNotice.MouseLeave += new System.EventHandler(this.ViewDirectory_MouseLeave);
            // 
            // UpdateNoticeTimer
            // 
            this.UpdateNoticeTimer.Interval = 50;
            this.UpdateNoticeTimer.Tick += new System.EventHandler(this.UpdateNoticeTimer_Tick);
            // 
            // labelNewFiles
            // 
            this.labelNewFiles.Anchor = ((AnchorStyles)((AnchorStyles.Right)));
            this.labelNewFiles.Font = new System.Drawing.Font("Century Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelNewFiles.ForeColor = System.Drawing.Color.Red;
            this.labelNewFiles.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelNewFiles.Location = new System.Drawing.Point(159, 0);
            this.labelNewFiles.Name = "labelNewFiles";
            this.labelNewFiles.Size = new System.Drawing.Size(37, 13);
            this.labelNewFiles.TabIndex = 7;
            this.labelNewFiles.Text = "New!";
            this.labelNewFiles.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.labelNewFiles.Click += new System.EventHandler(this.ViewDirectory_Click);
            this.labelNewFiles.MouseEnter += new System.EventHandler(this.ViewDirectory_MouseEnter);
            this.labelNewFiles.MouseLeave += new System.EventHandler(this.ViewDirectory_MouseLeave);
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // UpdateLine
            // 
            this.UpdateLine.Interval = 10;
            this.UpdateLine.Tick += new System.EventHandler(this.UpdateLine_Tick);
            // 
            // ViewDirectory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(43)))));
            this.Controls.Add(this.UpdateNotice);
            this.Controls.Add(this.labelNewFiles);
            this.Controls.Add(this.Description);
            this.Controls.Add(this.Icon);
            this.Name = "ViewDirectory";
            this.Size = new System.Drawing.Size(203, 34);
            this.Load += new System.EventHandler(this.ViewDirectory_Load);
            this.Click += new System.EventHandler(this.ViewDirectory_Click);
            this.MouseEnter += new System.EventHandler(this.ViewDirectory_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.ViewDirectory_MouseLeave);
            ((System.ComponentModel.ISupportInitialize)(this.Icon)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.UpdateNotice)).EndInit();
            this.ResumeLayout(false);
        }

    }

}
