using System;
using System.Collections.Generic;

namespace Lanrenex.Classes
{
    partial class ViewStorage
    {
        /// <summary> 
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public FlowLayoutPanelEx Items;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem administration;
        private System.Windows.Forms.ToolStripMenuItem insertTitle;
        private System.Windows.Forms.ToolStripMenuItem insertLink;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem applyChanges;
        private System.Windows.Forms.ToolStripMenuItem signIn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private RoundScrollBarH roundScrollBarH1;
        private System.Windows.Forms.ToolStripMenuItem updateLangPack;
        private System.Windows.Forms.ToolStripMenuItem updateBSP;
        private System.Windows.Forms.ToolStripMenuItem insertFolder;
        private System.Windows.Forms.ToolStripMenuItem insertNotice;
        private System.Windows.Forms.ToolStripMenuItem insertZIP;
        private System.Windows.Forms.ToolStripMenuItem updateManagerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertVideoToolStripMenuItem;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Items = new Lanrenex.Classes.FlowLayoutPanelEx();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.administration = new System.Windows.Forms.ToolStripMenuItem();
            this.signIn = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.insertTitle = new System.Windows.Forms.ToolStripMenuItem();
            this.insertNotice = new System.Windows.Forms.ToolStripMenuItem();
            this.insertLink = new System.Windows.Forms.ToolStripMenuItem();
            this.insertFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.insertVideoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertZIP = new System.Windows.Forms.ToolStripMenuItem();
            this.updateLangPack = new System.Windows.Forms.ToolStripMenuItem();
            this.updateBSP = new System.Windows.Forms.ToolStripMenuItem();
            this.updateManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.applyChanges = new System.Windows.Forms.ToolStripMenuItem();
            this.roundScrollBarH1 = new Lanrenex.Classes.RoundScrollBarH();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Items
            // 
            this.Items.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.Items.AutoScroll = true;
            this.Items.Location = new System.Drawing.Point(0, 0);
            this.Items.Name = "Items";
            this.Items.Size = new System.Drawing.Size(557, 495);
            this.Items.TabIndex = 0;
            this.Items.Scroll += new System.Windows.Forms.ScrollEventHandler(this.Items_Scroll);
            this.Items.Click += new System.EventHandler(this.Items_Click);
            this.Items.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.Items_ControlAdded);
            this.Items.Paint += new System.Windows.Forms.PaintEventHandler(this.Items_Paint);
            this.Items.MouseDown += new System.Windows.Forms.MouseEventHandler(this.topBar_MouseDown);
            this.Items.MouseEnter += new System.EventHandler(this.Items_MouseEnter);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.administration});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(154, 26);
            // 
            // administration
            // 
            this.administration.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.signIn,
            this.toolStripSeparator2,
            this.insertTitle,
            this.insertNotice,
            this.insertLink,
            this.insertFolder,
            this.insertVideoToolStripMenuItem,
            this.insertZIP,
            this.updateLangPack,
            this.updateBSP,
            this.updateManagerToolStripMenuItem,
            this.toolStripSeparator1,
            this.applyChanges});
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
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(184, 6);
            // 
            // insertTitle
            // 
            this.insertTitle.Name = "insertTitle";
            this.insertTitle.Size = new System.Drawing.Size(187, 22);
            this.insertTitle.Text = "Insert title";
            this.insertTitle.Click += new System.EventHandler(this.insertTitleToolStripMenuItem_Click);
            // 
            // insertNotice
            // 
            this.insertNotice.Name = "insertNotice";
            this.insertNotice.Size = new System.Drawing.Size(187, 22);
            this.insertNotice.Text = "Insert notice";
            this.insertNotice.Click += new System.EventHandler(this.insertNotice_Click);
            // 
            // insertLink
            // 
            this.insertLink.Name = "insertLink";
            this.insertLink.Size = new System.Drawing.Size(187, 22);
            this.insertLink.Text = "Insert link";
            this.insertLink.Click += new System.EventHandler(this.insertLinkToolStripMenuItem_Click);
            // 
            // insertFolder
            // 
            this.insertFolder.Name = "insertFolder";
            this.insertFolder.Size = new System.Drawing.Size(187, 22);
            this.insertFolder.Text = "Insert folder";
            this.insertFolder.Click += new System.EventHandler(this.insertFolder_Click);
            // 
            // insertVideoToolStripMenuItem
            // 
            this.insertVideoToolStripMenuItem.Name = "insertVideoToolStripMenuItem";
            this.insertVideoToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.insertVideoToolStripMenuItem.Text = "Insert video";
            this.insertVideoToolStripMenuItem.Click += new System.EventHandler(this.insertVideoToolStripMenuItem_Click);
            // 
            // insertZIP
            // 
            this.insertZIP.Name = "insertZIP";
            this.insertZIP.Size = new System.Drawing.Size(187, 22);
            this.insertZIP.Text = "Insert ZIP";
            this.insertZIP.Click += new System.EventHandler(this.insertZIPToolStripMenuItem_Click);
            // 
            // updateLangPack
            // 
            this.updateLangPack.Name = "updateLangPack";
            this.updateLangPack.Size = new System.Drawing.Size(187, 22);
            this.updateLangPack.Text = "Update lang pack";
            this.updateLangPack.Click += new System.EventHandler(this.updateLangPack_Click);
            // 
            // updateBSP
            // 
            this.updateBSP.Name = "updateBSP";
            this.updateBSP.Size = new System.Drawing.Size(187, 22);
            this.updateBSP.Text = "Update BSP";
            this.updateBSP.Click += new System.EventHandler(this.updateBSP_Click);
            // 
            // updateManagerToolStripMenuItem
            // 
            this.updateManagerToolStripMenuItem.Name = "updateManagerToolStripMenuItem";
            this.updateManagerToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.updateManagerToolStripMenuItem.Text = "Update Manager";
            this.updateManagerToolStripMenuItem.Click += new System.EventHandler(this.updateManagerToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(184, 6);
            // 
            // applyChanges
            // 
            this.applyChanges.Name = "applyChanges";
            this.applyChanges.Size = new System.Drawing.Size(187, 22);
            this.applyChanges.Text = "Update content order";
            this.applyChanges.Click += new System.EventHandler(this.applyChangesToolStripMenuItem_Click);
            // 
            // roundScrollBarH1
            // 
            this.roundScrollBarH1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.roundScrollBarH1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.roundScrollBarH1.Location = new System.Drawing.Point(540, 0);
            this.roundScrollBarH1.Name = "roundScrollBarH1";
            this.roundScrollBarH1.Size = new System.Drawing.Size(17, 495);
            this.roundScrollBarH1.TabIndex = 1;
            // 
            // ViewStorage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.roundScrollBarH1);
            this.Controls.Add(this.Items);
            this.DoubleBuffered = true;
            this.Name = "ViewStorage";
            this.Size = new System.Drawing.Size(557, 495);
            this.Load += new System.EventHandler(this.ViewStorage_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
