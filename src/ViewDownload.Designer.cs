using System;

namespace Lanrenex.Classes
{
    public partial class ViewDownload
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.TitleLabel = new System.Windows.Forms.Label();
            this.Description = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // TitleLabel
            // 
            this.TitleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.TitleLabel.Font = new System.Drawing.Font("Century Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.TitleLabel.ForeColor = System.Drawing.Color.DarkGray;
            this.TitleLabel.Location = new System.Drawing.Point(3, 16);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(440, 20);
            this.TitleLabel.TabIndex = 35;
            this.TitleLabel.Text = "Title";
            this.TitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.TitleLabel.Visible = false;
            this.TitleLabel.Click += new System.EventHandler(this.TitleLabel_Click);
            this.TitleLabel.DoubleClick += new System.EventHandler(this.TitleLabel_DoubleClick);
            this.TitleLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TitleLabel_MouseDown);
            this.TitleLabel.MouseEnter += new System.EventHandler(this.TitleLabel_MouseEnter);
            this.TitleLabel.MouseLeave += new System.EventHandler(this.TitleLabel_MouseLeave);
            // 
            // Description
            // 
            this.Description.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.Description.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Description.ForeColor = System.Drawing.Color.DimGray;
            this.Description.Location = new System.Drawing.Point(3, 36);
            this.Description.Name = "Description";
            this.Description.Size = new System.Drawing.Size(440, 20);
            this.Description.TabIndex = 36;
            this.Description.Text = "Description";
            this.Description.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Description.Click += new System.EventHandler(this.TitleLabel_Click);
            this.Description.DoubleClick += new System.EventHandler(this.TitleLabel_DoubleClick);
            this.Description.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TitleLabel_MouseDown);
            this.Description.MouseEnter += new System.EventHandler(this.TitleLabel_MouseEnter);
            this.Description.MouseLeave += new System.EventHandler(this.TitleLabel_MouseLeave);
            // 
            // ViewDownload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Description);
            this.Controls.Add(this.TitleLabel);
            this.Name = "ViewDownload";
            this.Size = new System.Drawing.Size(446, 87);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ViewDownload_Paint);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
