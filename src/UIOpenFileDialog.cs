using System;
using System.Windows.Forms;

namespace Lanrenex.Classes
{
    /// <summary>
    /// Asks for a file in contentDirectory, with fileAfterSelect preselected and Filter applied to
    /// the system's file picker.
    /// </summary>
    public class UIOpenFileDialog : UIOpenFolderDialog
    {
        public string fileAfterSelect;
        public string Filter = "";

        public UIOpenFileDialog(string contentDirectory, string fileAfterSelect)
            : base(contentDirectory)
        {
            this.fileAfterSelect = fileAfterSelect;
            this.Name = "UIOpenFileDialog";
        }

        /// <summary>
        /// Makes Load join the file name, not directoryAfterSelect, to the starting directory.
        /// </summary>
        protected override string Preselected
        {
            get { return fileAfterSelect; }
        }

        protected override void Browse()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.InitialDirectory = directory;
            // Seeded from the text box, so a path typed by hand is what the picker opens on.
            dialog.FileName = PathText.Text;
            // An empty Filter leaves the picker with its default, unfiltered list.
            if (Filter.Length > 0)
                dialog.Filter = Filter;
            if (dialog.ShowDialog(this) == DialogResult.OK)
                PathText.Text = dialog.FileName;
        }
    }
}
