using System;
using System.ComponentModel;

namespace Lanrenex.Classes
{
    public partial class ViewThemeSelector
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.themeLabel = new System.Windows.Forms.Label();
            this.darkLabel = new System.Windows.Forms.Label();
            this.lightLabel = new System.Windows.Forms.Label();
            this.continueLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // themeLabel
            // 
            this.themeLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.themeLabel.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.themeLabel.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.themeLabel.Location = new System.Drawing.Point(56, 28);
            this.themeLabel.Name = "themeLabel";
            this.themeLabel.Size = new System.Drawing.Size(127, 32);
            this.themeLabel.TabIndex = 0;
            this.themeLabel.Text = "Theme";
            this.themeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.themeLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.topBar_MouseDown);
            // 
            // darkLabel
            // 
            this.darkLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.darkLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.darkLabel.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold);
            this.darkLabel.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.darkLabel.Location = new System.Drawing.Point(56, 87);
            this.darkLabel.Name = "darkLabel";
            this.darkLabel.Size = new System.Drawing.Size(127, 22);
            this.darkLabel.TabIndex = 1;
            this.darkLabel.Text = "Dark";
            this.darkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.darkLabel.Click += new System.EventHandler(this.themeLabel_Click);
            this.darkLabel.MouseEnter += new System.EventHandler(this.label_MouseEnter);
            this.darkLabel.MouseLeave += new System.EventHandler(this.label_MouseLeave);
            // 
            // lightLabel
            // 
            this.lightLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lightLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.lightLabel.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold);
            this.lightLabel.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lightLabel.Location = new System.Drawing.Point(56, 109);
            this.lightLabel.Name = "lightLabel";
            this.lightLabel.Size = new System.Drawing.Size(127, 22);
            this.lightLabel.TabIndex = 2;
            this.lightLabel.Text = "Light";
            this.lightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lightLabel.Click += new System.EventHandler(this.themeLabel_Click);
            this.lightLabel.MouseEnter += new System.EventHandler(this.label_MouseEnter);
            this.lightLabel.MouseLeave += new System.EventHandler(this.label_MouseLeave);
            // 
            // continueLabel
            // 
            this.continueLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.continueLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.continueLabel.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold);
            this.continueLabel.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.continueLabel.Location = new System.Drawing.Point(56, 159);
            this.continueLabel.Name = "continueLabel";
            this.continueLabel.Size = new System.Drawing.Size(127, 22);
            this.continueLabel.TabIndex = 5;
            this.continueLabel.Text = "Continue";
            this.continueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.continueLabel.Click += new System.EventHandler(this.continueLabel_Click);
            this.continueLabel.MouseEnter += new System.EventHandler(this.label_MouseEnter);
            this.continueLabel.MouseLeave += new System.EventHandler(this.label_MouseLeave);
            // 
            // ViewThemeSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(35)))), ((int)(((byte)(38)))));
            this.Controls.Add(this.continueLabel);
            this.Controls.Add(this.lightLabel);
            this.Controls.Add(this.darkLabel);
            this.Controls.Add(this.themeLabel);
            this.Name = "ViewThemeSelector";
            this.Size = new System.Drawing.Size(239, 221);
            this.Load += new System.EventHandler(this.ViewThemeSelector_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.topBar_MouseDown);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label themeLabel;
        private System.Windows.Forms.Label darkLabel;
        private System.Windows.Forms.Label lightLabel;
        private System.Windows.Forms.Label continueLabel;
    }
}
