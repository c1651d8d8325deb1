using System;
using System.Windows.Forms;
using Lanrenex.Classes;

namespace Lanrenex.Forms
{
    /// <summary>
    /// First-start choice of the program's language, preset to UILocalization.CurrentLanguage. The
    /// choice becomes CurrentLanguage when the dialog closes.
    /// </summary>
    public class UILanguageSelector : UIDialog
    {
        /// <summary>
        /// Sized by UITagEditor.Languages, so titles must list at least as many names in the same
        /// order, or titles[i] throws.
        /// </summary>
        public RadioButton[] Choices = new RadioButton[UITagEditor.Languages.Length];
        private Button continueButton;

        public UILanguageSelector()
        {
            InitializeComponent();

            string[] titles = { "Русский", "English", "Deutsch", "Polski" };
            for (int i = 0; i < Choices.Length; i++)
            {
                Choices[i] = new RadioButton();
                // Rows are 28 px apart, so the fourth row starts at 100, above continueButton at
                // 134.
                Choices[i].Location = new System.Drawing.Point(40, 16 + i * 28);
                Choices[i].Text = titles[i];
                // If CurrentLanguage matches no entry, nothing is checked and closing leaves it
                // unchanged.
                Choices[i].Checked = UITagEditor.Languages[i] == UILocalization.CurrentLanguage;
                Controls.Add(Choices[i]);
            }
        }

        /// <summary>
        /// This runs on every close, including the close box, so the checked choice applies even
        /// without Continue.
        /// </summary>
        private void UILanguageSelector_FormClosed(object sender, FormClosedEventArgs e)
        {
            for (int i = 0; i < Choices.Length; i++)
            {
                if (Choices[i].Checked)
                    UILocalization.CurrentLanguage = UITagEditor.Languages[i];
            }
        }

        private void UILanguageSelector_Load(object sender, EventArgs e)
        {
            continueButton.Text = UILocalization.FindLocalValue("continue");
        }

        private void InitializeComponent()
        {
            this.continueButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // continueButton
            // 
            this.continueButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.continueButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.continueButton.Location = new System.Drawing.Point(40, 134);
            this.continueButton.Name = "continueButton";
            this.continueButton.Size = new System.Drawing.Size(120, 26);
            // 
            // UILanguageSelector
            // 
            this.AcceptButton = this.continueButton;
            this.ClientSize = new System.Drawing.Size(200, 175);
            this.Controls.Add(this.continueButton);
            this.Name = "UILanguageSelector";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.UILanguageSelector_FormClosed);
            this.Load += new System.EventHandler(this.UILanguageSelector_Load);
            this.ShowInTaskbar = true;
            this.ResumeLayout(false);
        }
    }
}
