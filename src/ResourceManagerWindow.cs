using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lanrenex.Classes
{
    /// <summary>
    /// The main window: a top bar with the notice bar, sign-in and theme, the left menu, and
    /// Items, where the folder views stack with the open one at index 0.
    /// </summary>
    public class ResourceManagerWindow : Form
    {
        public Panel Items;
        public ViewLeftMenu LeftMenu;
        public ViewNoticeBar NoticeBar;
        public ViewLogIn LogIn;
        private Panel topBar;
        private Label signInLabel;
        private Label themeLabel;

        public ResourceManagerWindow(StorageHierarchy hierarchy)
        {
            InitializeComponent();
            LeftMenu.SetHierarchy(hierarchy);
        }

        private void ResourceManagerWindow_Load(object sender, EventArgs e)
        {
            CheckStyle();
            signInLabel.Text = UILocalization.FindLocalValue("signIn");
            themeLabel.Text = UILocalization.FindLocalValue("theme");
        }

        private void ResourceManagerWindow_Shown(object sender, EventArgs e)
        {
            foreach (string message in Program.StartMessages)
                NoticeBar.Print(message, Program.LightTheme ? Brushes.DimGray : Brushes.WhiteSmoke);
        }

        private void signInLabel_Click(object sender, EventArgs e)
        {
            LogIn.Visible = true;
            LogIn.BringToFront();
        }

        private void themeLabel_Click(object sender, EventArgs e)
        {
            Program.ShowThemeSelector(this);
        }

        private void label_MouseEnter(object sender, EventArgs e)
        {
            ((Label)sender).ForeColor = Program.LightTheme ? Color.Black : Color.LightGray;
        }

        private void label_MouseLeave(object sender, EventArgs e)
        {
            ((Label)sender).ForeColor = Program.LightTheme ? Color.DimGray : Color.WhiteSmoke;
        }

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
            topBar.BackColor = Color.FromArgb(25, 25, 28);
            signInLabel.ForeColor = Color.WhiteSmoke;
            themeLabel.ForeColor = Color.WhiteSmoke;
        }

        public void SetWhiteStyle()
        {
            BackColor = Color.GhostWhite;
            topBar.BackColor = Color.Gainsboro;
            signInLabel.ForeColor = Color.DimGray;
            themeLabel.ForeColor = Color.DimGray;
        }

        private void InitializeComponent()
        {
            this.Items = new System.Windows.Forms.Panel();
            this.LeftMenu = new Lanrenex.Classes.ViewLeftMenu();
            this.topBar = new System.Windows.Forms.Panel();
            this.NoticeBar = new Lanrenex.Classes.ViewNoticeBar();
            this.signInLabel = new System.Windows.Forms.Label();
            this.themeLabel = new System.Windows.Forms.Label();
            this.LogIn = new Lanrenex.Classes.ViewLogIn();
            this.topBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // Items
            // 
            this.Items.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Items.Name = "Items";
            // 
            // LeftMenu
            // 
            this.LeftMenu.Dock = System.Windows.Forms.DockStyle.Left;
            this.LeftMenu.Name = "LeftMenu";
            this.LeftMenu.Size = new System.Drawing.Size(220, 560);
            // 
            // topBar
            // 
            this.topBar.Controls.Add(this.NoticeBar);
            this.topBar.Controls.Add(this.signInLabel);
            this.topBar.Controls.Add(this.themeLabel);
            this.topBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.topBar.Name = "topBar";
            this.topBar.Size = new System.Drawing.Size(900, 40);
            // 
            // NoticeBar
            // 
            this.NoticeBar.Location = new System.Drawing.Point(220, 10);
            this.NoticeBar.Name = "NoticeBar";
            this.NoticeBar.Size = new System.Drawing.Size(460, 20);
            // 
            // signInLabel
            // 
            this.signInLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.signInLabel.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
            this.signInLabel.Location = new System.Drawing.Point(690, 10);
            this.signInLabel.Name = "signInLabel";
            this.signInLabel.Size = new System.Drawing.Size(100, 20);
            this.signInLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.signInLabel.Click += new System.EventHandler(this.signInLabel_Click);
            this.signInLabel.MouseEnter += new System.EventHandler(this.label_MouseEnter);
            this.signInLabel.MouseLeave += new System.EventHandler(this.label_MouseLeave);
            // 
            // themeLabel
            // 
            this.themeLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.themeLabel.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold);
            this.themeLabel.Location = new System.Drawing.Point(790, 10);
            this.themeLabel.Name = "themeLabel";
            this.themeLabel.Size = new System.Drawing.Size(100, 20);
            this.themeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.themeLabel.Click += new System.EventHandler(this.themeLabel_Click);
            this.themeLabel.MouseEnter += new System.EventHandler(this.label_MouseEnter);
            this.themeLabel.MouseLeave += new System.EventHandler(this.label_MouseLeave);
            // 
            // LogIn
            // 
            this.LogIn.Location = new System.Drawing.Point(400, 180);
            this.LogIn.Name = "LogIn";
            this.LogIn.Visible = false;
            // 
            // ResourceManagerWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.LogIn);
            this.Controls.Add(this.Items);
            this.Controls.Add(this.LeftMenu);
            this.Controls.Add(this.topBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "ResourceManagerWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Lanrenex";
            this.Load += new System.EventHandler(this.ResourceManagerWindow_Load);
            this.Shown += new System.EventHandler(this.ResourceManagerWindow_Shown);
            this.topBar.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
