/*
 * A clickable row control that represents one StorageWebLink. A left click opens the link's
 * localized description as a web address, and a right click in admin mode opens a menu. The menu
 * can reorder the item, sign in, edit its tags, delete it, or upload the content order. Most
 * handlers dereference storageWebLink, so SetWebLink must run before the user can click.
 * Reordering and deletion change both the parent's Controls collection and the parent directory's
 * Files list, keeping the screen and the stored content in step. On Load the control applies the
 * theme and then localizes the menu texts.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.ComponentModel;
using System.Security.Cryptography;

namespace Lanrenex.Classes
{
	public partial class ViewWebLink : RoundShapeInteractive
    {
        /// <summary>
        /// Null until SetWebLink is called; UpdateToolTip skips its work while it is null.
        /// </summary>
        public StorageWebLink storageWebLink;
        private ToolTip toolTip = new ToolTip();

        /// <summary>
        /// Created with the control; only UpdateContentOrder uses it, to upload the root file.
        /// </summary>
        private NetStream netStream = NetStream.CreateStream();
   
        // public
        public Color buttonSelectedColor = Color.FromArgb(60, 60, 64);
        /// <summary>
        /// The style setters copy these two colors into DefaultColor and BackColor2.
        /// </summary>
        public Color buttonNormalColor = Color.FromArgb(40, 40, 43);
        /// <summary>
        /// The setter also refreshes the tooltip, which shows the link's description rather than
        /// this label text.
        /// </summary>
        public string TextDescription
        {
            get
            {
                return Description.Text;
            }
            set
            {
                Description.Text = value;
                UpdateToolTip();
            }
        }

        public ViewWebLink()
        {
            InitializeComponent();
        }

        //public
        public void UpdateToolTip()
        {
            // refresh tooltip
            if (storageWebLink != null)
            {
                // Clears the earlier associations so the tooltip follows the current description
                // and language.
                toolTip.RemoveAll();

                string link = storageWebLink.GetDescription(UILocalization.CurrentLanguage);
                // The same text goes on the control and on both children, because hovering a child
                // does not show the parent's tooltip.
                toolTip.SetToolTip(this, link);
                toolTip.SetToolTip(pictureBox14, link);
                toolTip.SetToolTip(Description, link);
            }
        }

        public void SetWebLink(StorageWebLink webLink)
        {
            // set ref
            this.storageWebLink = webLink;

            // updade tooltip info
            UpdateToolTip();
        }

        private void ViewWebLink_Click(object sender, EventArgs args)
        {
            // The cast assumes Click arrives with MouseEventArgs; the control, the label and the
            // picture box all route here.
            MouseEventArgs e = (MouseEventArgs)args;

            if (e.Button == MouseButtons.Right)
            {
                if (Program.Account.AdminMode)
                {
                    contextMenuStrip1.Show(Control.MousePosition);
                }
            }
            else
            {
		        FadeIn(3.5);

                try
                {
                    string link = storageWebLink.GetDescription(UILocalization.CurrentLanguage);
                    Uri uri;

                    // Only absolute http or https addresses are opened; a bare host name with no
                    // scheme, or another scheme such as ftp, is logged as a bad link.
                    if (Uri.TryCreate(link, UriKind.Absolute, out uri) &&
                        (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                    {
                        System.Diagnostics.Process.Start(uri.AbsoluteUri);
                    }
                    else
                    {
                        Program.log.Write("bad link: " + link);
                        MessageBox.Show("bad link");
                    }
                }
                catch (Exception exc)
                {
                    // Failures from GetDescription or Process.Start get the same message as an
                    // invalid address.
                    Program.log.Write(exc.Message);
                    MessageBox.Show("bad link");
                }
            }
        }

        private void ViewWebLink_MouseEnter(object sender, EventArgs e)
        {
            FadeIn();
        }

        private void ViewWebLink_MouseLeave(object sender, EventArgs e)
        {
            FadeOut();
        }

        private void moveUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The control order and the Files order are moved separately, and each is
            // bounds-checked against its own collection.
            int currentPos = Parent.Controls.IndexOf(this);

            if (currentPos > 0)
            {
                Parent.Controls.SetChildIndex(this, -- currentPos);
                Parent.Refresh();
            }

            // update content
            StorageDirectory directory = (StorageDirectory)storageWebLink.ParentStream;

            currentPos = directory.Files.IndexOf(storageWebLink);

            if (currentPos > 0)
            {
                directory.Files.RemoveAt(currentPos);
                directory.Files.Insert(-- currentPos, storageWebLink);
            }
        }

        private void moveDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int currentPos = Parent.Controls.IndexOf(this);

            if (currentPos < (Parent.Controls.Count - 1))
            {
                Parent.Controls.SetChildIndex(this, ++ currentPos);
                Parent.Refresh();
            }

            // update content
            StorageDirectory directory = (StorageDirectory)storageWebLink.ParentStream;

            // Example: at index 1 of 3 files, RemoveAt leaves 2 items, and Insert at 2 appends, so
            // the item ends up last.
            currentPos = directory.Files.IndexOf(storageWebLink);

            if (currentPos < (directory.Files.Count - 1))
            {
                directory.Files.RemoveAt(currentPos);
                directory.Files.Insert(++ currentPos, storageWebLink);
            }
        }

        /// <summary>
        /// The login, password and User flag change only on OK; the dialog is disposed in either
        /// case.
        /// </summary>
        private void signInToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UIAccountDialog dlg = new UIAccountDialog();

            DialogResult result = dlg.ShowDialog(this);

            if (result == DialogResult.OK)
            {
                Program.Account.Login = dlg.Log.Text;
                Program.Account.Password = dlg.Pas.Text;
                Program.Account.User = true;
            }
            dlg.Dispose();
        }

        private void editTagsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // show dlg
            UITagEditor dlg = new UITagEditor(storageWebLink);

            dlg.ShowDialog(this);
            // Whatever the editor returns, the label is reset to the localized name, and the
            // TextDescription setter refreshes the tooltip.
            dlg.Dispose();

            // update description
            TextDescription = storageWebLink.GetName(UILocalization.CurrentLanguage);
        }

        /// <summary>
        /// Builds three hex CRC lines (for example, 255 becomes "FF\n") followed by the root tags,
        /// uploads the text, and then writes a local Root.cs in the working directory whether or
        /// not the upload succeeded.
        /// </summary>
        private void UpdateContentOrder()
        {
            string rootText = "";
            rootText += Program.Account.publicCrcBSP.ToString("X") + "\n";
            rootText += Program.Account.publicCrcUI.ToString("X") + "\n";
            rootText += Program.Account.publicCrcUpdater.ToString("X") + "\n";

            rootText += storageWebLink.GetBaseStream().CalculateRootTags(true);

            if (netStream.UploadFileText("Root/Root.cs", rootText) == false)
            {
                MessageBox.Show("Updating file list error.");
            }
            else
            {
                MessageBox.Show("Done!");
            }

            StreamWriter sw = new StreamWriter("Root.cs");
            sw.Write(rootText);
            sw.Close();
        }

        private void deleteItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StorageDirectory directory = (StorageDirectory)storageWebLink.ParentStream;

            // The item is removed from the stored list before its control leaves the parent.
            directory.Files.Remove(storageWebLink);

            Parent.Refresh();
            Parent.Controls.Remove(this);
        }

        private void updateContentOrderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UpdateContentOrder();
        }

        private void ViewWebLink_Load(object sender, EventArgs e)
        {
            // style
            CheckStyle();

            // localization
            this.Invoke(new MethodInvoker(() =>
            {
                // Each menu text is replaced by the localized value looked up under its key.
                moveUp.Text = UILocalization.FindLocalValue("moveUp");
                moveDown.Text = UILocalization.FindLocalValue("moveDown");
                administration.Text = UILocalization.FindLocalValue("administration");
                signIn.Text = UILocalization.FindLocalValue("signIn");
                editTags.Text = UILocalization.FindLocalValue("editTags");
                deleteItem.Text = UILocalization.FindLocalValue("deleteItem");
                updateContent.Text = UILocalization.FindLocalValue("updateContent");
            }));

        }

        // style
        public void CheckStyle()
        {
            // Only the light theme needs a change, because the designer defaults already match the
            // dark palette that SetBlackStyle sets.
            if (Program.LightTheme == true)
            {
                SetWhiteStyle();
            }
        }

        public void SetBlackStyle()
        {
            this.BackColor = Color.FromArgb(40, 40, 43);
            this.ButtonBorderColor = Color.FromArgb(40, 40, 43);

            this.buttonSelectedColor = Color.FromArgb(60, 60, 64);
            this.buttonNormalColor = Color.FromArgb(40, 40, 43);

            DefaultColor = buttonNormalColor;
            BackColor2 = buttonSelectedColor;

            Description.ForeColor = Color.WhiteSmoke;
        }

        public void SetWhiteStyle()
        {
            this.BackColor = Color.WhiteSmoke;
            // Needs both a parent and a grandparent, so it is called from Load once the control is
            // placed. Inside ViewLeftMenu the border blends into the background; elsewhere it is
            // gray.
            this.ButtonBorderColor = this.Parent.Parent is ViewLeftMenu ? Color.WhiteSmoke : Color.FromArgb(180, 180, 180);

            this.buttonSelectedColor = Color.Gainsboro;
            this.buttonNormalColor = Color.WhiteSmoke;

            DefaultColor = buttonNormalColor;
            BackColor2 = buttonSelectedColor;

            Description.ForeColor = Color.FromArgb(100, 100, 100);
        }
    }
}
