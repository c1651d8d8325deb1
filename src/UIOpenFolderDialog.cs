using System;
using System.IO;
using System.Windows.Forms;

namespace Lanrenex.Classes
{
    /// <summary>
    /// Asks for a folder, starting at the given directory with directoryAfterSelect preselected.
    /// FullPath is the path chosen.
    /// </summary>
    public class UIOpenFolderDialog : UIDialog
    {
        public string directoryAfterSelect;
        /// <summary>
        /// Stays "" unless OK is clicked; Cancel or the close box leaves it empty.
        /// </summary>
        public string FullPath = "";
        protected string directory;
        public TextBox PathText;
        private Button browse;
        private Button ok;
        private Button cancel;

        public UIOpenFolderDialog(string defaultDirectory)
        {
            InitializeComponent();
            // Only read on Load, which comes after construction, so assigning it after
            // InitializeComponent is enough.
            directory = defaultDirectory;
        }

        /// <summary>
        /// Subclasses override this to change what Load appends to directory.
        /// </summary>
        protected virtual string Preselected
        {
            get { return directoryAfterSelect; }
        }

        /// <summary>
        /// Lets the user pick with the system's folder browser.
        /// </summary>
        protected virtual void Browse()
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.SelectedPath = PathText.Text;
            if (dialog.ShowDialog(this) == DialogResult.OK)
                PathText.Text = dialog.SelectedPath;
        }

        private void browse_Click(object sender, EventArgs e)
        {
            Browse();
        }

        private void ok_Click(object sender, EventArgs e)
        {
            // Taken from the text box, so a typed path counts even without Browse.
            FullPath = PathText.Text;
        }

        private void UIOpenFolderDialog_Load(object sender, EventArgs e)
        {
            // With null Preselected only the directory is shown; "Data" with "a.zip" shows
            // "Data\a.zip".
            PathText.Text = Preselected != null ? System.IO.Path.Combine(directory, Preselected) : directory;
            browse.Text = UILocalization.FindLocalValue("browse");
            ok.Text = UILocalization.FindLocalValue("ok");
            cancel.Text = UILocalization.FindLocalValue("cancel");
        }

        private void InitializeComponent()
        {
            this.PathText = new System.Windows.Forms.TextBox();
            this.browse = new System.Windows.Forms.Button();
            this.ok = new System.Windows.Forms.Button();
            this.cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // PathText
            // 
            this.PathText.Location = new System.Drawing.Point(12, 14);
            this.PathText.Name = "PathText";
            this.PathText.Size = new System.Drawing.Size(380, 22);
            this.PathText.TabIndex = 0;
            // 
            // browse
            // 
            this.browse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.browse.Location = new System.Drawing.Point(400, 12);
            this.browse.Name = "browse";
            this.browse.Size = new System.Drawing.Size(85, 26);
            this.browse.Click += new System.EventHandler(this.browse_Click);
            // 
            // ok
            // 
            this.ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ok.Location = new System.Drawing.Point(305, 50);
            this.ok.Name = "ok";
            this.ok.Size = new System.Drawing.Size(85, 26);
            this.ok.Click += new System.EventHandler(this.ok_Click);
            // 
            // cancel
            // 
            this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cancel.Location = new System.Drawing.Point(400, 50);
            this.cancel.Name = "cancel";
            this.cancel.Size = new System.Drawing.Size(85, 26);
            // 
            // UIOpenFolderDialog
            // 
            this.AcceptButton = this.ok;
            this.CancelButton = this.cancel;
            this.ClientSize = new System.Drawing.Size(500, 90);
            this.Controls.Add(this.PathText);
            this.Controls.Add(this.browse);
            this.Controls.Add(this.ok);
            this.Controls.Add(this.cancel);
            this.Name = "UIOpenFolderDialog";
            this.Load += new System.EventHandler(this.UIOpenFolderDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
