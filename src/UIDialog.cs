using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lanrenex.Classes
{
    /// <summary>
    /// Base of the program's small dialogs: a fixed frame in the program's theme.
    /// </summary>
    public class UIDialog : Form
    {
        public UIDialog()
        {
            // This runs before a subclass's InitializeComponent, so child controls pick up this
            // font and derived layouts are sized against it.
            this.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        }

        protected override void OnLoad(EventArgs e)
        {
            // Colours are applied before base.OnLoad raises Load, so subclass Load handlers
            // already see the themed colours.
            CheckStyle();
            base.OnLoad(e);
        }

        /// <summary>
        /// Public, so the theme can be applied again after Program.LightTheme changes.
        /// </summary>
        public void CheckStyle()
        {
            if (Program.LightTheme)
                SetWhiteStyle();
            else
                SetBlackStyle();
        }

        public void SetBlackStyle()
        {
            BackColor = Color.FromArgb(35, 35, 38);
            ForeColor = Color.WhiteSmoke;
        }

        public void SetWhiteStyle()
        {
            BackColor = Color.WhiteSmoke;
            ForeColor = Color.DimGray;
        }
    }
}
