/*
 * A WinForms control that shows one content item, either as an embedded YouTube player in a
 * WebBrowser or as a picture that swings into place when it loads. SetContent stores a URL in the
 * StorageContent and OpenContent picks the display from IsVideo. For videos the height follows the
 * width at 16:9. In admin mode, a right-click menu moves the item within its parent directory's
 * Files and the parent's Controls, deletes it, edits its tags or uploads the whole tag tree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Lanrenex.Classes
{
    ///<summary>Визуальная реализация контента.</summary>
    public class ViewContent : UserControl
    {
        private WebBrowser browser;
        private StorageContent storageContent;

        /// <summary>
        /// Set while ViewContent_SizeChanged changes Height, because that change raises SizeChanged
        /// again.
        /// </summary>
        bool skipSizeChange;

        /// <summary>
        /// Label text colours on hover and at rest; SetWhiteStyle replaces both for the light
        /// theme.
        /// </summary>
        public Color buttonSelectedColor = Color.WhiteSmoke;
        public Color buttonNormalColor = Color.Silver;

        /// <summary>
        /// Used only by UpdateContentOrder to upload the rebuilt root file.
        /// </summary>
        NetStream netStream = NetStream.CreateStream(); // default network stream

        private IContainer components;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem moveUp;
        private ToolStripMenuItem moveDown;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem administration;
        private ToolStripMenuItem signIn;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem editTags;
        private ToolStripMenuItem deleteItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem updateContent;
        private Label openInBrowser;
        private PictureBox pictureBoxTitle;
        private Timer timerInitial;

        #region HTML_Template_for_video

        /// <summary>
        /// Format slots: {0} page background colour, {1} width percent, {2} height percent, {3}
        /// YouTube video id. The doubled braces are escapes for string.Format and come out as
        /// single CSS braces.
        /// </summary>
        static string htmlPlayerVideo =
@"<html>
  <style>
    body {{ background-color: {0}; }}
  </style>
  <meta  http-equiv=""X-UA-Compatible"" Content=""IE=11"" />
  <iframe style=""position: absolute; height: {2}%;"" width=""{1}%"" height=""{2}%"" src=""https://www.youtube.com/embed/{3}"" frameborder=""0"" allow=""accelerometer; autoplay; encrypted-media; gyroscope; picture-in-picture"" scrolling=""no""></iframe>
</html>";
        /// <summary>
        /// Same slots as htmlPlayerVideo, but it shows the video's still thumbnail instead of the
        /// iframe player.
        /// </summary>
        static string htmlPlayerImage =
@"<html>  <style> body {{ background-color: {0}; }} </style>  <body>    <p><img src=""http://img.youtube.com/vi/{3}/maxresdefault.jpg"" width=""{1}%""    height=""{2}%"" border=""0"" alt=""Video""></a></p>  </body></html>";
        #endregion

        int startPosition = 330;
        /// <summary>
        /// mover is the sine phase and amp the swing width of the picture animation in
        /// timerInitial_Tick. Neither is reset, so after one full animation a later picture shows
        /// with no swing.
        /// </summary>
        double mover = 1;
        double amp = 330;

        /// <summary>
        /// Creates the browser lazily and only once. It sits at y = 20, below the row used by the
        /// openInBrowser label.
        /// </summary>
        protected void InitBrowser()
        {
            if(browser != null)
                return;

            browser = new WebBrowser();
            Controls.Add(browser);

            browser.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            browser.IsWebBrowserContextMenuEnabled = false;
            browser.Location = new System.Drawing.Point(0, 20);
            browser.MinimumSize = new System.Drawing.Size(20, 20);
            browser.Name = "browser";
            browser.ScrollBarsEnabled = false;
            browser.Size = new System.Drawing.Size(476, 346);
            browser.TabIndex = 0;
        }

        public ViewContent(StorageContent storage)
        {
            InitializeComponent();
            storageContent = storage;
        }

        ///<summary>Открыть контент, который является видео.</summary>
        private void OpenContentVideo()
        {
            // The top 20 px stay free for the openInBrowser label.
            browser.Size = new Size(Width, Height - 20);

            var regex = @"http(?:s?)://(?:www\.)?youtu(?:be\.com/watch\?v=|\.be/)([\w\-]+)(&(amp;)?[\w\?=]*)?";
            
            Match match = Regex.Match(storageContent.Url, regex);

            if(!match.Success)
                return;

            string colorString = ColorTranslator.ToHtml(this.BackColor);
            string videoId = match.Groups[1].Value;

            // On a standby server the thumbnail page is used. 96 and 87 fill the width and height
            // percent slots.
            string html = string.Format(Program.StandbyServer ? htmlPlayerImage : htmlPlayerVideo, colorString, 96, 87, videoId);

            browser.DocumentText = html;
        }

        ///<summary>Открыть контент, который является изображением.</summary>
        private void OpenContentPicture()
        {
            // With two or more '|' parts the light theme takes the second part and any other theme
            // the first.
            string[] linkTemporary = storageContent.Url.Split('|'); // light | dark

            string linkProcessed = storageContent.Url;
            if (linkTemporary.Length > 1)
            {
                if (Program.LightTheme)
                {
                    linkProcessed = linkTemporary[1];
                }
                else
                {
                    linkProcessed = linkTemporary[0];
                }
            }

            // Any text after '#' becomes the control height in pixels. For example "pic.png#200"
            // loads pic.png and sets Height to 200.
            string[] link = linkProcessed.Split('#'); // optional height

            pictureBoxTitle.ImageLocation = link[0];
            // Starts the tick handler, which keeps the picture hidden until it has loaded and then
            // animates it.
            timerInitial.Enabled = true;
            
            if(link.Length > 1)
            {
                Height = Convert.ToInt32(link[1]);
            }
        }

        /// <summary>
        /// Calls InitBrowser because SetContent can run before Load. The browser and label show
        /// only for videos, the picture box only otherwise.
        /// </summary>
        private void OpenContent()
        {
            InitBrowser();

            bool isVideo = storageContent.IsVideo();

            openInBrowser.Visible = isVideo; // показчить кнопку для открытия ссылки в браузере
            browser.Visible = isVideo;
            pictureBoxTitle.Visible = !isVideo;

            // если видео, то заполняем видеоплеер
            if (isVideo)
                OpenContentVideo();

            // если нет, то изображение
            else
                OpenContentPicture();
        }

        public void SetContent(string url)
        {
            storageContent.Url = url;
            

            OpenContent();
        }

        /// <summary>
        /// Uses the item's description in the current UI language as its URL.
        /// </summary>
        public void SetContent()
        {
            SetContent(storageContent.GetDescription(UILocalization.CurrentLanguage));
        }

        private void ViewContent_SizeChanged(object sender, EventArgs e)
        {
            // Pictures keep the height they were given. Only videos, or a control with no content
            // yet, are resized.
            if (storageContent != null && !storageContent.IsVideo())
                return;

            if (!skipSizeChange)
            {
                skipSizeChange = true;

                float width = Width;

                // Keeps 16:9 below the 20 px label row. For example width 476 gives 267.75,
                // truncated to 267, so Height is 287.
                float height = width / 16f * 9f;

                Height = (int)height + 20;

                skipSizeChange = false;
            }

            
            
        }

        private void ViewContent_Click(object sender, EventArgs e)
        {
            // The cast holds because both this control and the picture box raise Click from a
            // mouse click.
            MouseEventArgs eventClick = (MouseEventArgs)e;

            if (eventClick.Button == MouseButtons.Right)
            {
                // The menu appears only in admin mode and only for a right-click.
                if (Program.Account.AdminMode == true)
                {
                    contextMenuStrip1.Show(Control.MousePosition);
                }
                return;
            }
        }

        /// <summary>
        /// Moves the control one place toward index 0 in the parent's Controls, then moves the item
        /// the same way in the parent directory's Files. The two indexes are checked separately.
        /// </summary>
        private void moveUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int i = Parent.Controls.IndexOf(this);

            if (i > 0)
            {
                Parent.Controls.SetChildIndex(this, --i);
                Parent.Refresh();
            }

            StorageDirectory parent = (StorageDirectory)this.storageContent.ParentStream;

            i = parent.Files.IndexOf(this.storageContent);
            if(i > 0)
            {
                parent.Files.RemoveAt(i);
                parent.Files.Insert(--i, this.storageContent);
            }
        }

        /// <summary>
        /// Mirror of the move-up handler. It shifts the item one place toward the end of both lists
        /// when it is not already last.
        /// </summary>
        private void moveDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int i = Parent.Controls.IndexOf(this);

            if (i < Parent.Controls.Count - 1)
            {
                Parent.Controls.SetChildIndex(this, ++i);
                Parent.Refresh();
            }

            StorageDirectory parent = (StorageDirectory)this.storageContent.ParentStream;

            i = parent.Files.IndexOf(this.storageContent);
            if (i < parent.Files.Count - 1)
            {
                parent.Files.RemoveAt(i);
                parent.Files.Insert(++i, this.storageContent);
            }
        }

        private void signInToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UIAccountDialog dialog = new UIAccountDialog();

            DialogResult result = dialog.ShowDialog(this);

            if (result == DialogResult.OK)
            {
                // The credentials are copied only when the dialog returns OK.
                Program.Account.Login = dialog.Log.Text;
                Program.Account.Password = dialog.Pas.Text;
                Program.Account.User = true;
            }
            dialog.Dispose();
        }

        private void editTagsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UITagEditor editor = new UITagEditor(storageContent);
            editor.ShowDialog(this);
            editor.Dispose();

            // Tag editing can change the description, so the URL is taken again from the current
            // language and the content is reopened.
            storageContent.Url = storageContent.GetDescription(UILocalization.CurrentLanguage);

            SetContent(storageContent.Url);
        }

        /// <summary>
        /// Builds the root file from three hex CRC lines and the tag tree of the base stream. For
        /// example a CRC of 255 gives the line "FF". Then it uploads the file and reports the
        /// result.
        /// </summary>
        private void UpdateContentOrder()
        {
            string crcs = "";

            crcs += $"{Program.Account.publicCrcBSP.ToString("X")}\n";
            crcs += $"{Program.Account.publicCrcUI.ToString("X")}\n";
            crcs += $"{Program.Account.publicCrcUpdater.ToString("X")}\n";

            string newRoot = crcs + storageContent.GetBaseStream().CalculateRootTags(true);
            if (!netStream.UploadFileText("Root/Root.cs", newRoot))
            {
                MessageBox.Show("Updating file list error.");
            }
            else
            {
                MessageBox.Show("Done!");
            }

            // записть
            StreamWriter writer = new StreamWriter("Root.cs");
            writer.Write(newRoot);
            writer.Close();
        }

        /// <summary>
        /// Removes the item from its directory's Files first, then detaches and disposes the
        /// control.
        /// </summary>
        private void deleteItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // delete event from parent
            StorageDirectory dir = (StorageDirectory)this.storageContent.ParentStream;
            dir.Files.Remove(this.storageContent);

            Parent.Refresh();
            Parent.Controls.Remove(this);
            Dispose();
        }

        private void updateContentOrderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UpdateContentOrder();
        }

        private void ViewContent_Load(object sender, EventArgs e)
        {
            InitBrowser();
            CheckStyle();

            // Replaces the designer's fixed menu and label texts with localized ones.
            Invoke((MethodInvoker)(() =>
            {
                moveUp.Text = UILocalization.FindLocalValue("moveUp");
                moveDown.Text = UILocalization.FindLocalValue("moveDown");
                administration.Text = UILocalization.FindLocalValue("administration");
                signIn.Text = UILocalization.FindLocalValue("signIn");
                editTags.Text = UILocalization.FindLocalValue("editTags");
                deleteItem.Text = UILocalization.FindLocalValue("deleteItem");
                updateContent.Text = UILocalization.FindLocalValue("updateContent");
                openInBrowser.Text = UILocalization.FindLocalValue("openInBrowser");
            }));
        }

        /// <summary>
        /// Releases mouse capture and builds a message addressed to the parent form's handle, then
        /// passes it through this control's WndProc.
        /// </summary>
        private void MoveForm(Control caller)
        {
            caller.Capture = false;
            Message message = Message.Create(ParentForm.Handle, 0x00A1, new IntPtr(2), IntPtr.Zero);

            WndProc(ref message);
        }

        private void ViewContent_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a left-button press on a control starts MoveForm.
            if (sender is Control && e.Button == MouseButtons.Left)
            {
                Control control = (Control)sender;
                MoveForm(control);
            }
        }

        private void openInBrowser_Click(object sender, EventArgs e)
        {
            Uri uri;
            // Only absolute http or https URLs are passed to the shell for opening.
            if (Uri.TryCreate(storageContent.Url, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                System.Diagnostics.Process.Start(uri.AbsoluteUri);
            }
        }

        private void openInBrowser_MouseEnter(object sender, EventArgs e)
        {
            Control ui = (Control)sender;
            ui.ForeColor = buttonSelectedColor;
        }

        private void openInBrowser_MouseLeave(object sender, EventArgs e)
        {
            Control ui = (Control)sender;
            ui.ForeColor = buttonNormalColor;
        }

        /// <summary>
        /// Only the light theme changes anything here. SetBlackStyle is empty, so the designer
        /// colours stand otherwise.
        /// </summary>
        public void CheckStyle()
        {
            if (Program.LightTheme)
                SetWhiteStyle();
        }

        public void SetBlackStyle()
        {
            
        }

        public void SetWhiteStyle()
        {
            buttonSelectedColor = Color.Black;
            buttonNormalColor = Color.Gray;
            openInBrowser.ForeColor = buttonNormalColor;
        }

        private void timerInitial_Tick(object sender, EventArgs e)
        {
            // InitialImage is null, so while the image has not loaded Image still equals it and
            // the picture stays hidden.
            if(pictureBoxTitle.Image == pictureBoxTitle.InitialImage)
            {
                pictureBoxTitle.Visible = false;
                return;
            }

            // After the first loaded tick the timer asks for the shortest interval for a fast
            // animation.
            timerInitial.Interval = 1;
            pictureBoxTitle.Visible = true;

            if (amp <= 0)
            {
                timerInitial.Enabled = false;
                return;
            }


            // A damped swing: the phase rises by 0.05 and the width falls by 3 per tick, so it
            // stops after 110 ticks. The first tick gives Left = 327 × sin(1.05) ≈ 283.
            mover += 0.05;
            amp -= 3;

            pictureBoxTitle.Left = (int)(amp * Math.Sin(mover));
        }

        /// <summary>
        /// components owns the context menu and the timer, so they are disposed with this control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The menu is not set as the control's ContextMenuStrip. ViewContent_Click shows it by
        /// hand. The picture box shares the Click and MouseDown handlers so right-click and
        /// dragging also work over the image.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            contextMenuStrip1 = new ContextMenuStrip(components);
            moveUp = new ToolStripMenuItem();
            moveDown = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            administration = new ToolStripMenuItem();
            signIn = new ToolStripMenuItem();
            toolStripSeparator3 = new ToolStripSeparator();
            editTags = new ToolStripMenuItem();
            deleteItem = new ToolStripMenuItem();
            toolStripSeparator2 = new ToolStripSeparator();
            updateContent = new ToolStripMenuItem();
            openInBrowser = new Label();
            pictureBoxTitle = new PictureBox();
            timerInitial = new Timer(components);
            contextMenuStrip1.SuspendLayout();
            ((ISupportInitialize)(pictureBoxTitle)).BeginInit();
            SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
                moveUp,
                moveDown,
                toolStripSeparator1,
                administration});
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new System.Drawing.Size(154, 76);
            // 
            // moveUp
            // 
            moveUp.Name = "moveUp";
            moveUp.Size = new System.Drawing.Size(153, 22);
            moveUp.Text = "Move up";
            moveUp.Click += new EventHandler(moveUpToolStripMenuItem_Click);
            // 
            // moveDown
            // 
            moveDown.Name = "moveDown";
            moveDown.Size = new System.Drawing.Size(153, 22);
            moveDown.Text = "Move down";
            moveDown.Click += new EventHandler(moveDownToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(150, 6);
            // 
            // administration
            // 
            administration.DropDownItems.AddRange(new ToolStripItem[] {
                signIn,
                toolStripSeparator3,
                editTags,
                deleteItem,
                toolStripSeparator2,
                updateContent});
            administration.Name = "administration";
            administration.Size = new System.Drawing.Size(153, 22);
            administration.Text = "Administration";
            // 
            // signIn
            // 
            signIn.Name = "signIn";
            signIn.Size = new System.Drawing.Size(187, 22);
            signIn.Text = "Sign in";
            signIn.Click += new EventHandler(signInToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new System.Drawing.Size(184, 6);
            // 
            // editTags
            // 
            editTags.Name = "editTags";
            editTags.Size = new System.Drawing.Size(187, 22);
            editTags.Text = "Edit tags";
            editTags.Click += new EventHandler(editTagsToolStripMenuItem_Click);
            // 
            // deleteItem
            // 
            deleteItem.Name = "deleteItem";
            deleteItem.Size = new System.Drawing.Size(187, 22);
            deleteItem.Text = "Delete item";
            deleteItem.Click += new EventHandler(deleteItemToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new System.Drawing.Size(184, 6);
            // 
            // updateContent
            // 
            updateContent.Name = "updateContent";
            updateContent.Size = new System.Drawing.Size(187, 22);
            updateContent.Text = "Update content order";
            updateContent.Click += new EventHandler(updateContentOrderToolStripMenuItem_Click);
            // 
            // openInBrowser
            // 
            openInBrowser.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            openInBrowser.Font = new System.Drawing.Font("Century Gothic", 8.25F);
            openInBrowser.ForeColor = System.Drawing.Color.Silver;
            openInBrowser.Location = new System.Drawing.Point(302, 0);
            openInBrowser.Name = "openInBrowser";
            openInBrowser.Size = new System.Drawing.Size(165, 26);
            openInBrowser.TabIndex = 1;
            openInBrowser.Text = "Открыть в браузере";
            openInBrowser.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            openInBrowser.Click += new EventHandler(openInBrowser_Click);
            openInBrowser.MouseEnter += new EventHandler(openInBrowser_MouseEnter);
            openInBrowser.MouseLeave += new EventHandler(openInBrowser_MouseLeave);
            // 
            // pictureBoxTitle
            // 
            pictureBoxTitle.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                            | AnchorStyles.Left)
                            | AnchorStyles.Right)));
            pictureBoxTitle.InitialImage = null;
            pictureBoxTitle.Location = new System.Drawing.Point(0, 0);
            pictureBoxTitle.Name = "pictureBoxTitle";
            pictureBoxTitle.Size = new System.Drawing.Size(476, 336);
            pictureBoxTitle.TabIndex = 2;
            pictureBoxTitle.TabStop = false;
            pictureBoxTitle.Click += new EventHandler(ViewContent_Click);
            pictureBoxTitle.MouseDown += new MouseEventHandler(ViewContent_MouseDown);
            // 
            // timerInitial
            // 
            timerInitial.Tick += new EventHandler(timerInitial_Tick);
            // 
            // ViewContent
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pictureBoxTitle);
            Controls.Add(openInBrowser);
            Name = "ViewContent";
            Size = new System.Drawing.Size(476, 336);
            Load += new EventHandler(ViewContent_Load);
            SizeChanged += new EventHandler(ViewContent_SizeChanged);
            Click += new EventHandler(ViewContent_Click);
            MouseDown += new MouseEventHandler(ViewContent_MouseDown);
            contextMenuStrip1.ResumeLayout(false);
            ((ISupportInitialize)(pictureBoxTitle)).EndInit();
            ResumeLayout(false);
        }
    }
}
