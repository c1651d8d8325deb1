/*
 * A user control that shows one StorageGroup's name as a header and, in admin mode, offers a
 * right-click menu to reorder, retag or delete the group, to sign in and to publish the content
 * order. Reordering and deletion change both the parent container's control list and the parent
 * StorageDirectory's Files list, keeping the on-screen order and the stored order in step.
 * Publishing builds a text from the account checksums and the root's tags, uploads it through
 * netStream and writes the same text to a local file. Dragging the header moves the parent form,
 * and Load applies the theme and the localized menu labels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Lanrenex.Classes
{
    public partial class ViewGroup : UserControl
    {
        /// <summary>
        /// The group this view shows; its ParentStream must be a StorageDirectory, because the move
        /// and delete actions cast it to one.
        /// </summary>
        public StorageGroup storageGroup;

        ToolTip toolTip = new ToolTip();

        NetStream netStream = NetStream.CreateStream();

        public ViewGroup(StorageGroup group)
        {
            InitializeComponent();
            // Adding the tooltip to components lets the designer's Dispose release it along with
            // the control.
            components.Add(toolTip);
            storageGroup = group;

            toolTip.UseAnimation = true;
            toolTip.IsBalloon = true;
            // AutoPopDelay is in milliseconds, so the balloon stays up for 20 seconds.
            toolTip.AutoPopDelay = 20000;
        }

        private void NameText_Click(object sender, EventArgs e)
        {
            // The menu appears only for a right click while Program.Account.AdminMode is set.
            MouseEventArgs me = (MouseEventArgs)e;
            if (me.Button == MouseButtons.Right && Program.Account.AdminMode)
            {
                contextMenuStrip1.Show(Control.MousePosition);
            }
        }

        private void editTagsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Set tags!
            UITagEditor dlg = new UITagEditor(storageGroup);
            // The dialog is modal, so the name is read again only after editing ends; setting
            // NameText.Text then fires NameText_TextChanged, which rebuilds the tooltip.
            dlg.ShowDialog(this);

            // Refresh name!
            NameText.Text = storageGroup.GetName(UILocalization.CurrentLanguage);
        }

        private void NameText_TextChanged(object sender, EventArgs e)
        {
            // Old tooltips are cleared first, so a group with no description in the current
            // language ends up with no tooltip.
            toolTip.RemoveAll();
            if (storageGroup.HasDescription(UILocalization.CurrentLanguage))
            {
                toolTip.ToolTipTitle = storageGroup.GetName(UILocalization.CurrentLanguage);
                toolTip.SetToolTip(this.NameText, storageGroup.GetDescription(UILocalization.CurrentLanguage));
            }
        }

        private void moveUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The control index and the Files index are looked up separately, and each moves one
            // step toward the front unless it is already first; for example, index 3 becomes 2,
            // while index 0 stays where it is.
            int i = this.Parent.Controls.IndexOf(this);
            if (i > 0)
            {
                this.Parent.Controls.SetChildIndex(this, --i);
                this.Parent.Refresh();
            }

            StorageGroup p = storageGroup;
            StorageDirectory parent = ((StorageDirectory)p.ParentStream);
            int indx = parent.Files.IndexOf(p);
            if (indx > 0)
            {
                // Removes the group and inserts it again one place earlier: p at index 2 in [a, b,
                // p, c] gives [a, p, b, c].
                parent.Files.RemoveAt(indx);
                parent.Files.Insert(--indx, p);
            }
        }

        private void moveDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Mirrors the move up: each index moves one step toward the end unless it is already
            // last.
            int i = this.Parent.Controls.IndexOf(this);
            if (i < this.Parent.Controls.Count - 1)
            {
                this.Parent.Controls.SetChildIndex(this, ++i);
                this.Parent.Refresh();
            }

            StorageGroup p = storageGroup;
            StorageDirectory parent = ((StorageDirectory)p.ParentStream);
            int indx = parent.Files.IndexOf(p);
            if (indx < parent.Files.Count - 1)
            {
                parent.Files.RemoveAt(indx);
                parent.Files.Insert(++indx, p);
            }
        }

        void UpdateContentOrder()
        {
            // The header has three lines holding the account's BSP, UI and updater checksums in
            // uppercase hex, and the root tags from the group's base stream follow it.
            string headerInfo = string.Format("{0}\n{1}\n{2}\n",
                Program.Account.publicCrcBSP.ToString("X"),
                Program.Account.publicCrcUI.ToString("X"),
                Program.Account.publicCrcUpdater.ToString("X"));

            string result = headerInfo + storageGroup.GetBaseStream().CalculateRootTags(true);

            // Try to send!
            if(!netStream.UploadFileText("Root/Root.cs", result))
            {
                MessageBox.Show("Updating file list error.");
            }
            else
            {
                MessageBox.Show("Done!");
            }

            // Write to file!
            System.IO.StreamWriter w = new System.IO.StreamWriter("Root.cs");
            // The local Root.cs in the working directory is written whatever the upload result,
            // replacing any earlier copy.
            w.Write(result);
            w.Close();
        }

        private void updateContentOrderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UpdateContentOrder();
        }

        private void deleteItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The group leaves the stored Files list first. Parent is used before Remove because
            // removing the control clears it; the view is then disposed.
            StorageGroup p = storageGroup;
            StorageDirectory parent = ((StorageDirectory)p.ParentStream);
            parent.Files.Remove(p);
            this.Parent.Refresh();
            this.Parent.Controls.Remove(this);
            this.Dispose();
        }

        private void signInToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UIAccountDialog dlg = new UIAccountDialog();
            var res = dlg.ShowDialog(this);
            if (res == System.Windows.Forms.DialogResult.OK)
            {
                // The account fields change only when the dialog returns OK, and User is then set
                // to true.
                Program.Account.Login       = dlg.Log.Text;
                Program.Account.Password    = dlg.Pas.Text;
                Program.Account.User        = true;
            }
        }

        private void MoveForm(Control caller)
        {
            caller.Capture = false;

            // After the caller's mouse capture is released, the message is built for the parent
            // form's handle but passed through this control's WndProc.
            Message m = Message.Create(this.ParentForm.Handle, 0xA1, new IntPtr(0x2), IntPtr.Zero);
            this.WndProc(ref m);
        }
        private void topBar_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a left-button press on the header or on the control starts a form drag.
            if (sender is Control && e.Button == MouseButtons.Left)
            {
                Control c = (Control)sender;
                this.MoveForm(c);
            }
        }

        private void ViewGroup_Load(object sender, EventArgs e)
        {
            CheckStyle();

            // Load runs on the UI thread, so this Invoke runs the delegate at once.
            this.Invoke((MethodInvoker)delegate
            {
                moveUp.Text = UILocalization.FindLocalValue("moveUp");
                moveDown.Text = UILocalization.FindLocalValue("moveDown");
                administration.Text = UILocalization.FindLocalValue("administration");
                signIn.Text = UILocalization.FindLocalValue("signIn");
                editTags.Text = UILocalization.FindLocalValue("editTags");
                deleteItem.Text = UILocalization.FindLocalValue("deleteItem");
                updateContent.Text = UILocalization.FindLocalValue("updateContent");
            });
        }

        public void CheckStyle()
        {
            // With the dark theme nothing changes here, so NameText keeps the colour set in
            // InitializeComponent.
            if (Program.LightTheme)
                SetWhiteStyle();
        }

        public void SetBlackStyle()
        {
        }

        public void SetWhiteStyle()
        {
            NameText.ForeColor = Color.DarkGray;
        }
    }
}
