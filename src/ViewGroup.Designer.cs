using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Lanrenex.Classes
{
    public partial class ViewGroup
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
            this.components = new System.ComponentModel.Container();
            this.NameText = new System.Windows.Forms.Label();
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
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // NameText
            // 
            this.NameText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.NameText.Font = new System.Drawing.Font("Century Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.NameText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(85)))));
            this.NameText.Location = new System.Drawing.Point(0, 0);
            this.NameText.Name = "NameText";
            this.NameText.Size = new System.Drawing.Size(424, 34);
            this.NameText.TabIndex = 0;
            this.NameText.Text = "Text";
            this.NameText.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.NameText.TextChanged += new System.EventHandler(this.NameText_TextChanged);
            this.NameText.Click += new System.EventHandler(this.NameText_Click);
            this.NameText.MouseDown += new System.Windows.Forms.MouseEventHandler(this.topBar_MouseDown);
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
            // ViewGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.NameText);
            this.Name = "ViewGroup";
            this.Size = new System.Drawing.Size(424, 34);
            this.Load += new System.EventHandler(this.ViewGroup_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.topBar_MouseDown);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Label NameText;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem moveUp;
        private System.Windows.Forms.ToolStripMenuItem moveDown;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem administration;
        private System.Windows.Forms.ToolStripMenuItem editTags;
        private System.Windows.Forms.ToolStripMenuItem updateContent;
        private System.Windows.Forms.ToolStripMenuItem deleteItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem signIn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    }
}
