/*
 * Shows a reason label above a row of flat, auto-sized buttons, one per item of a '|'-separated
 * list. Pressing a button stores its position in returnIndex and closes the dialog with OK.
 * Callers use SetReason and SetButtons before showing the dialog. returnIndex stays -1 unless a
 * button is pressed.
 */
using System;
using System.Windows.Forms;

namespace Lanrenex.Classes
{
    /// <summary>
    /// Asks a question with one button per answer; returnIndex is the index of the button pressed.
    /// </summary>
    public class UISelector : UIDialog
    {
        public int returnIndex = -1;
        private Label reason;
        private FlowLayoutPanel buttons;

        public UISelector()
        {
            InitializeComponent();
        }

        public void SetReason(string text)
        {
            reason.Text = text;
        }

        /// <summary>
        /// One button for each '|'-separated item.
        /// </summary>
        public void SetButtons(string list)
        {
            // Clearing first means a second call replaces the buttons instead of adding to them.
            buttons.Controls.Clear();
            foreach (string item in list.Split('|'))
            {
                Button button = new Button();
                button.AutoSize = true;
                button.FlatStyle = FlatStyle.Flat;
                button.Text = item;
                button.Click += new EventHandler(this.button_Click);
                buttons.Controls.Add(button);
            }
        }

        private void button_Click(object sender, EventArgs e)
        {
            // Buttons are added only by SetButtons, in list order, so the index matches the list.
            // For "Keep|Replace|Skip", Replace gives 1.
            returnIndex = buttons.Controls.IndexOf((Control)sender);
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.reason = new System.Windows.Forms.Label();
            this.buttons = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // reason
            // 
            this.reason.Location = new System.Drawing.Point(12, 12);
            this.reason.Name = "reason";
            this.reason.Size = new System.Drawing.Size(376, 60);
            this.reason.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttons
            // 
            this.buttons.Location = new System.Drawing.Point(12, 80);
            this.buttons.Name = "buttons";
            this.buttons.Size = new System.Drawing.Size(376, 70);
            // 
            // UISelector
            // 
            this.ClientSize = new System.Drawing.Size(400, 160);
            this.Controls.Add(this.reason);
            this.Controls.Add(this.buttons);
            this.Name = "UISelector";
            this.ResumeLayout(false);
        }
    }
}
