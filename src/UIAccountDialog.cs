using System;
using System.Windows.Forms;

namespace Lanrenex.Classes
{
    /// <summary>
    /// Asks for a login and a password. The caller copies Log and Pas when it closes with OK.
    /// </summary>
    public class UIAccountDialog : UIDialog
    {
        /// <summary>
        /// Public so the caller can read the entered values after the dialog closes.
        /// </summary>
        public TextBox Log;
        public TextBox Pas;
        private Label loginLabel;
        private Label passwordLabel;
        private Button ok;
        private Button cancel;

        public UIAccountDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Texts are set on Load rather than in the constructor, so they follow the language
        /// current when the dialog is shown.
        /// </summary>
        private void UIAccountDialog_Load(object sender, EventArgs e)
        {
            Text = UILocalization.FindLocalValue("signIn");
            loginLabel.Text = UILocalization.FindLocalValue("login");
            passwordLabel.Text = UILocalization.FindLocalValue("password");
            ok.Text = UILocalization.FindLocalValue("ok");
            cancel.Text = UILocalization.FindLocalValue("cancel");
        }

        private void InitializeComponent()
        {
            this.loginLabel = new System.Windows.Forms.Label();
            this.Log = new System.Windows.Forms.TextBox();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.Pas = new System.Windows.Forms.TextBox();
            this.ok = new System.Windows.Forms.Button();
            this.cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // loginLabel
            // 
            this.loginLabel.Location = new System.Drawing.Point(12, 15);
            this.loginLabel.Name = "loginLabel";
            this.loginLabel.Size = new System.Drawing.Size(90, 20);
            // 
            // Log
            // 
            this.Log.Location = new System.Drawing.Point(105, 12);
            this.Log.Name = "Log";
            this.Log.Size = new System.Drawing.Size(180, 22);
            this.Log.TabIndex = 0;
            // 
            // passwordLabel
            // 
            this.passwordLabel.Location = new System.Drawing.Point(12, 45);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(90, 20);
            // 
            // Pas
            // 
            this.Pas.Location = new System.Drawing.Point(105, 42);
            this.Pas.Name = "Pas";
            this.Pas.PasswordChar = '*';
            this.Pas.Size = new System.Drawing.Size(180, 22);
            this.Pas.TabIndex = 1;
            // 
            // ok
            // 
            this.ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ok.Location = new System.Drawing.Point(105, 78);
            this.ok.Name = "ok";
            this.ok.Size = new System.Drawing.Size(85, 26);
            this.ok.TabIndex = 2;
            // 
            // cancel
            // 
            this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cancel.Location = new System.Drawing.Point(200, 78);
            this.cancel.Name = "cancel";
            this.cancel.Size = new System.Drawing.Size(85, 26);
            this.cancel.TabIndex = 3;
            // 
            // UIAccountDialog
            // 
            this.AcceptButton = this.ok;
            this.CancelButton = this.cancel;
            this.ClientSize = new System.Drawing.Size(300, 118);
            this.Controls.Add(this.loginLabel);
            this.Controls.Add(this.Log);
            this.Controls.Add(this.passwordLabel);
            this.Controls.Add(this.Pas);
            this.Controls.Add(this.ok);
            this.Controls.Add(this.cancel);
            this.Name = "UIAccountDialog";
            this.Load += new System.EventHandler(this.UIAccountDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
