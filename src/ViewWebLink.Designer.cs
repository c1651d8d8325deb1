#pragma warning disable 1591

namespace Lanrenex.Classes
{
	using System.Drawing;

	public partial class ViewWebLink
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Label Description;
		private System.Windows.Forms.PictureBox pictureBox14;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.Description = new System.Windows.Forms.Label();
			this.pictureBox14 = new System.Windows.Forms.PictureBox();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.moveUp = new System.Windows.Forms.ToolStripMenuItem();
			this.moveDown = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.administration = new System.Windows.Forms.ToolStripMenuItem();
			this.signIn = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.editTags = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.updateContent = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).BeginInit();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// Description
			// 
			this.Description.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.Description.Font = new System.Drawing.Font("Century Gothic", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.Description.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.Description.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.Description.Location = new System.Drawing.Point(43, 3);
			this.Description.Name = "Description";
			this.Description.Size = new System.Drawing.Size(219, 29);
			this.Description.TabIndex = 7;
			this.Description.Text = "Ссылка на проект";
			this.Description.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.Description.Click += new System.EventHandler(this.ViewWebLink_Click);
			this.Description.MouseEnter += new System.EventHandler(this.ViewWebLink_MouseEnter);
			this.Description.MouseLeave += new System.EventHandler(this.ViewWebLink_MouseLeave);
			// 
			// pictureBox14
			// 
			this.pictureBox14.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
			this.pictureBox14.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pictureBox14.Image = global::Lanrenex.Properties.Resources.Link;
			this.pictureBox14.Location = new System.Drawing.Point(4, 3);
			this.pictureBox14.Name = "pictureBox14";
			this.pictureBox14.Size = new System.Drawing.Size(33, 29);
			this.pictureBox14.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox14.TabIndex = 6;
			this.pictureBox14.TabStop = false;
			this.pictureBox14.Click += new System.EventHandler(this.ViewWebLink_Click);
			this.pictureBox14.MouseEnter += new System.EventHandler(this.ViewWebLink_MouseEnter);
			this.pictureBox14.MouseLeave += new System.EventHandler(this.ViewWebLink_MouseLeave);
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.moveUp,
            this.moveDown,
            this.toolStripSeparator1,
            this.administration});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(154, 76);
			// 
			// moveUp
			// 
			this.moveUp.Name = "moveUp";
			this.moveUp.Size = new System.Drawing.Size(153, 22);
			this.moveUp.Text = "Move up";
			this.moveUp.Click += new System.EventHandler(this.moveUpToolStripMenuItem_Click);
			// 
			// moveDown
			// 
			this.moveDown.Name = "moveDown";
			this.moveDown.Size = new System.Drawing.Size(153, 22);
			this.moveDown.Text = "Move down";
			this.moveDown.Click += new System.EventHandler(this.moveDownToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(150, 6);
			// 
			// administration
			// 
			this.administration.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.signIn,
            this.toolStripSeparator3,
            this.editTags,
            this.deleteItem,
            this.toolStripSeparator2,
            this.updateContent});
			this.administration.Name = "administration";
			this.administration.Size = new System.Drawing.Size(153, 22);
			this.administration.Text = "Administration";
			// 
			// signIn
			// 
			this.signIn.Name = "signIn";
			this.signIn.Size = new System.Drawing.Size(187, 22);
			this.signIn.Text = "Sign in";
			this.signIn.Click += new System.EventHandler(this.signInToolStripMenuItem_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(184, 6);
			// 
			// editTags
			// 
			this.editTags.Name = "editTags";
			this.editTags.Size = new System.Drawing.Size(187, 22);
			this.editTags.Text = "Edit tags";
            this.editTags.Click += new System.EventHandler(this.editTagsToolStripMenuItem_Click);
			// 
			// deleteItem
			// 
			this.deleteItem.Name = "deleteItem";
			this.deleteItem.Size = new System.Drawing.Size(187, 22);
			this.deleteItem.Text = "Delete item";
			this.deleteItem.Click += new System.EventHandler(this.deleteItemToolStripMenuItem_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(184, 6);
			// 
			// updateContent
			// 
			this.updateContent.Name = "updateContent";
			this.updateContent.Size = new System.Drawing.Size(187, 22);
			this.updateContent.Text = "Update content order";
			this.updateContent.Click += new System.EventHandler(this.updateContentOrderToolStripMenuItem_Click);
			// 
			// ViewWebLink
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(43)))));
			this.Controls.Add(this.Description);
			this.Controls.Add(this.pictureBox14);
			this.Name = "ViewWebLink";
			this.Size = new System.Drawing.Size(276, 34);
			this.Load += new System.EventHandler(this.ViewWebLink_Load);
			this.Click += new System.EventHandler(this.ViewWebLink_Click);
			this.MouseEnter += new System.EventHandler(this.ViewWebLink_MouseEnter);
			this.MouseLeave += new System.EventHandler(this.ViewWebLink_MouseLeave);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).EndInit();
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem moveUp;
		private System.Windows.Forms.ToolStripMenuItem moveDown;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem administration;
		private System.Windows.Forms.ToolStripMenuItem signIn;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem editTags;
		private System.Windows.Forms.ToolStripMenuItem deleteItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem updateContent;
	}
}
#pragma warning restore 1591
