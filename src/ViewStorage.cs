/*
 * Shows one StorageDirectory's entries as child controls of the Items panel and lets an admin edit
 * and publish that tree. Each insert handler follows the same pattern: build a storage object, set
 * its Level one deeper than storageDirectory, attach it to storageDirectory and its Files list,
 * wrap it in a view control, add that to Items, then call UpdateItemBounds. The upload handlers
 * push files through the shared netStream, update CRC values on Program.Account, and republish the
 * root listing through UpdateContentOrder.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace Lanrenex.Classes
{
    public partial class ViewStorage : UserControl
    {
        /// <summary>
        /// Directory this control edits; every inserted object is appended to its Files and gets
        /// its Level plus one.
        /// </summary>
        private StorageDirectory storageDirectory;
        /// <summary>
        /// One stream per control instance, shared by every upload handler below.
        /// </summary>
        NetStream netStream = NetStream.CreateStream();
        public ViewStorage(StorageDirectory directory)
        {
            InitializeComponent();
            storageDirectory = directory;
        }
        /// <summary>
        /// Releases mouse capture, then builds a message addressed to the parent form's handle and
        /// dispatches it through this control's own WndProc.
        /// </summary>
        private void MoveForm(Control caller)
        {
            caller.Capture = false;
            Message m = Message.Create(this.ParentForm.Handle, 0xA1, new IntPtr(2), IntPtr.Zero);
            this.WndProc(ref m);
        }

        /// <summary>
        /// Wired to Items.MouseDown in the designer, for any mouse button; senders that are not a
        /// Control are ignored.
        /// </summary>
        private void topBar_MouseDown(object sender, MouseEventArgs e)
        {
            if (sender is Control)
            {
                Control control = (Control)sender;
                MoveForm(control);
            }
        }
        /// <summary>
        /// Requires a non-null Parent, and a ParentForm that casts to ResourceManagerWindow (else
        /// InvalidCastException). The control takes its parent's size and every item gets that
        /// width minus 26, e.g. 557 gives 531.
        /// </summary>
        public void UpdateItemBounds()
        {
            ResourceManagerWindow owner = ((ResourceManagerWindow)ParentForm);
            Size = Parent.Size;

            foreach (Control con in Items.Controls)
            {
                con.Width = Width - 26;
            }
        }
        /// <summary>
        /// The model object is created and linked before its view, so the view wraps an already
        /// attached StorageGroup.
        /// </summary>
        private void insertTitleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            /* group */
            StorageGroup storageGroup = new StorageGroup();
            // The same default name is used for the control Name, so repeated inserts give
            // controls with equal Name values.
            storageGroup.ObjectName = "UnnamedGroup";
            storageGroup.Level = storageDirectory.Level + 1;
            storageGroup.SetParentStream(storageDirectory);
            storageDirectory.Files.Add(storageGroup);

            ViewGroup cover = new ViewGroup(storageGroup);
            cover.Name = storageGroup.ObjectName;
            cover.NameText.Text = storageGroup.ObjectName;
            Items.Controls.Add(cover);
            UpdateItemBounds();
        }

        private void insertNotice_Click(object sender, EventArgs e)
        {
            StorageNotice storageNotice = new StorageNotice();
            storageNotice.ObjectName = "UnnamedNotice";
            storageNotice.Level = storageDirectory.Level + 1;
            storageNotice.SetParentStream(storageDirectory);
            storageDirectory.Files.Add(storageNotice);

            ViewNotice cover = new ViewNotice(storageNotice);
            cover.NoticeText = storageNotice.ObjectName;
            cover.Name = storageNotice.ObjectName;
            cover.Size = new Size(40, 40);

            Items.Controls.Add(cover);
            UpdateItemBounds();
        }
        /// <summary>
        /// Link view is styled first, then bound to its StorageWebLink through SetWebLink.
        /// </summary>
        private void insertLinkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StorageWebLink storageLink = new StorageWebLink();
            storageLink.ObjectName = "UnnamedLink";
            storageLink.Level = storageDirectory.Level + 1;
            storageLink.SetParentStream(storageDirectory);
            storageDirectory.Files.Add(storageLink);

            ViewWebLink cover = new ViewWebLink();
            cover.TextDescription = storageLink.ObjectName;
            cover.Name = storageLink.ObjectName;
            cover.Size = new Size(40, 40);
            cover.ButtonRoundRadius = 20;
            cover.DefaultColor = Color.FromArgb(40, 40, 43);
            cover.ButtonBorderColor = Color.FromArgb(18, 18, 25);
            cover.SetWebLink(storageLink);
            Items.Controls.Add(cover);
            UpdateItemBounds();
        }
        /// <summary>
        /// The new folder's view receives a back-button entry made from the current directory,
        /// added through CreateItem once the view is already in Items.
        /// </summary>
        private void insertFolder_Click(object sender, EventArgs e)
        {
            StorageDirectory directory = new StorageDirectory();
            directory.ObjectName = "UnnamedFolder";
            directory.Level = storageDirectory.Level + 1;
            directory.SetParentStream(storageDirectory);
            storageDirectory.Files.Add(directory);

            StorageDirectory backButton = storageDirectory.CreateBackButton();
            ViewDirectory cover = new ViewDirectory(directory);
            cover.TextDescription = directory.ObjectName;
            cover.Name = directory.ObjectName;
            cover.Size = new Size(40, 40);
            cover.ButtonRoundRadius = 20;
            cover.DefaultColor = Color.FromArgb(40, 40, 43);
            cover.ButtonBorderColor = Color.FromArgb(18, 18, 25);
            Items.Controls.Add(cover);
            cover.CreateItem(backButton);
            UpdateItemBounds();
        }
        /// <summary>
        /// The file dialog opens at the current directory's path.
        /// </summary>
        private void insertZIPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            System.IO.DirectoryInfo info = new System.IO.DirectoryInfo(storageDirectory.GetPath());
            dialog.InitialDirectory = info.FullName;
            DialogResult result = dialog.ShowDialog();
            // FileName is read before Dispose; on any result other than OK nothing is added to the
            // model or view.
            string fileName = dialog.FileName;
            dialog.Dispose();
            if (result != System.Windows.Forms.DialogResult.OK)
                return;
            System.IO.FileInfo f = new System.IO.FileInfo(fileName);
            StorageFile file = new StorageFile();
            // Object name is the bare file name with extension, e.g. "pack.zip".
            file.ObjectName = f.Name;
            file.Level = storageDirectory.Level + 1;
            file.SetParentStream(storageDirectory);
            storageDirectory.Files.Add(file);
            ViewProduct product = new ViewProduct();
            product.storageFile = file;
            product.TextName = file.ObjectName;
            Items.Controls.Add(product);
            product.DefaultColor = Color.FromArgb(40, 40, 43);
            product.ButtonBorderColor = Color.FromArgb(18, 18, 25);
            UpdateItemBounds();
        }
        /// <summary>
        /// Invoke runs the body on the control's UI thread; from this click handler, already on
        /// that thread, it runs synchronously.
        /// </summary>
        private void insertVideoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Invoke((MethodInvoker)(() =>
            {
                StorageContent storageContent = new StorageContent();
                storageContent.ObjectName = "UnnamedContent";
                storageContent.Level = storageDirectory.Level + 1;
                storageContent.SetParentStream(storageDirectory);
                storageDirectory.Files.Add(storageContent);
                ViewContent cover = new ViewContent(storageContent);
                cover.Name = storageContent.ObjectName;
                cover.Size = new Size(40, 40);
                Items.Controls.Add(cover);
                UpdateItemBounds();
            }));
        }
        private void Items_Click(object sender, EventArgs e)
        {
            // The EventArgs is cast to MouseEventArgs; the context menu opens at the screen cursor
            // only for a right click while admin mode is on.
            MouseEventArgs mouse = (MouseEventArgs)e;
            if (mouse.Button == System.Windows.Forms.MouseButtons.Right)
            { if (Program.Account.AdminMode)
                    contextMenuStrip1.Show(MousePosition); }
        }
        /// <summary>
        /// Builds the published listing: the BSP, UI and updater CRCs as uppercase hex, one per
        /// line (255 becomes "FF"), followed by the tags computed from the root of the stream tree.
        /// </summary>
        private void UpdateContentOrder()
        {
            string resources = Program.Account.publicCrcBSP.ToString("X") + '\n';
            resources += Program.Account.publicCrcUI.ToString("X") + '\n';
            resources += Program.Account.publicCrcUpdater.ToString("X") + '\n';
            string tag = resources + storageDirectory.GetBaseStream().CalculateRootTags(true);
            if (netStream.UploadFileText("Root/Root.cs", tag) == false)
                MessageBox.Show("Updating file list error.");
            else
                MessageBox.Show("Done!");
            // The same text is written to Root.cs in the working directory whether or not the
            // upload succeeded.
            System.IO.StreamWriter fout = new System.IO.StreamWriter("Root.cs", false);
            fout.Write(tag);
            fout.Close();
        }
        /// <summary>
        /// Credentials and the User flag change only when the dialog returns OK; the dialog is
        /// disposed on both paths.
        /// </summary>
        private void signInToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UIAccountDialog acc = new UIAccountDialog();
            DialogResult dr = acc.ShowDialog(this);
            if (dr == DialogResult.OK)
            {
                Program.Account.Login = acc.Log.Text;
                Program.Account.Password = acc.Pas.Text;
                Program.Account.User = true;
            }
            acc.Dispose();
        }
        private void applyChangesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UpdateContentOrder();
        }
        private void Items_Paint(object sender, PaintEventArgs e)
        {

        }
        /// <summary>
        /// Binds the external scroll bar to Items, then replaces menu captions with localized
        /// strings; the notice, ZIP, video and manager items keep their designer text.
        /// </summary>
        private void ViewStorage_Load(object sender, EventArgs e)
        {
            Invoke((MethodInvoker)(() =>
            {
                Items.SetExternalScrollBar(roundScrollBarH1);
                /* localize */

                administration.Text = UILocalization.FindLocalValue("administration");
                signIn.Text = UILocalization.FindLocalValue("signIn");
                insertLink.Text = UILocalization.FindLocalValue("insertLink");
                insertTitle.Text = UILocalization.FindLocalValue("insertTitle");

                insertFolder.Text = UILocalization.FindLocalValue("insertFolder");
                applyChanges.Text = UILocalization.FindLocalValue("updateContent");
                updateLangPack.Text = UILocalization.FindLocalValue("updateLangPack");

                updateBSP.Text = UILocalization.FindLocalValue("updateBSP");

            }));
        }

        /// <summary>
        /// Reads Locale.cs from the System folder next to RootLocal and uploads its full text; a
        /// missing file throws from OpenText before any upload.
        /// </summary>
        private void updateLangPack_Click(object sender, EventArgs e)
        {
            System.IO.FileInfo info = new System.IO.FileInfo(Program.Account.RootLocal + "..\\System\\Locale.cs");
            System.IO.StreamReader fin = info.OpenText();
            string text = fin.ReadToEnd();
            fin.Close();
            if (netStream.UploadFileText("Root/Locale.cs", text) == false)
            {
                MessageBox.Show("Updating file list error.");
                return;
            }
            MessageBox.Show("Done!");
        }

        /// <summary>
        /// Uploads the local ucore32.dll with no callback, then copies crcBSP into publicCrcBSP so
        /// the republished listing carries the new value.
        /// </summary>
        private void updateBSP_Click(object sender, EventArgs e)
        {
            NetStream.DownloadDescriptor desc = new NetStream.DownloadDescriptor();
            desc.FileIn = @"..\System\ucore32.dll";
            desc.FileOut = "Root/ucore32.dll";
            desc.Callback = null;
            netStream.Upload(desc);
            Program.Account.publicCrcBSP = Program.Account.crcBSP;
            // Republishes the listing; this step must come after the CRC assignment above, or the
            // old value is written.
            UpdateContentOrder();
        }

        private void Items_Scroll(object sender, ScrollEventArgs e)
        {

        }
        /// <summary>
        /// Same sequence as updateBSP_Click for GUI.exe, promoting crcUI to publicCrcUI before the
        /// listing is rebuilt.
        /// </summary>
        private void updateManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NetStream.DownloadDescriptor desc = new NetStream.DownloadDescriptor();
            desc.FileIn = @"..\System\GUI.exe";
            desc.FileOut = "Root/GUI.exe";
            desc.Callback = null;
            netStream.Upload(desc);
            Program.Account.publicCrcUI = Program.Account.crcUI;
            UpdateContentOrder();
        }

        /// <summary>
        /// Items takes focus whenever the pointer enters it.
        /// </summary>
        private void Items_MouseEnter(object sender, EventArgs e)
        {
            Items.Focus();
        }

        /// <summary>
        /// Every child added to Items after construction gets the same focus handler, so hovering
        /// an item also focuses the panel; only direct children are hooked.
        /// </summary>
        private void Items_ControlAdded(object sender, ControlEventArgs e)
        {
            e.Control.MouseEnter += Control_MouseEnter;
        }

        private void Control_MouseEnter(object sender, EventArgs e)
        {
            Items.Focus();
        }
    }
}
