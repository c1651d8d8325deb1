/*
 * Renders one StorageNotice as a user control: a pink title, a thin rule beneath it, and the
 * notice text laid out by its own word-wrapping painter. The paint handler splits the text into
 * lines and words. The Adjust methods pick how many words fit each row and pass them to the Draw
 * methods, which justify and color them and record BestHeight. Height comes from forcing a repaint
 * and reading BestHeight back, so sizing depends on painting. In admin mode a right-click menu
 * reorders or deletes the notice in both the parent control list and its StorageDirectory, edits
 * tags, signs in, or uploads a root listing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace Lanrenex.Classes
{
    public class ViewNotice : System.Windows.Forms.UserControl
    {
        private string NoticeTitle_;
        private string NoticeText_;

        /// <summary>
        /// Setting the text resizes the control at once, which repaints it to measure the new
        /// height.
        /// </summary>
        public string NoticeText
        {
            get { return NoticeText_; }
            set
            {
                NoticeText_ = value;
                UpdateSize();
            }
        }
        StorageNotice storageNotice;
        /// <summary>
        /// Multiplies measured widths and row heights in the code-mode painters; 1.0 keeps the
        /// Consolas metrics as measured.
        /// </summary>
        float fontSizeMult = 1.0f;
        NetStream netStream = NetStream.CreateStream();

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

        public Color buttonSelectedColor = Color.FromArgb(60, 60, 64);
        public Color buttonNormalColor = Color.FromArgb(40, 40, 43);
        public Color defaultFontColor = Color.WhiteSmoke;
        public Color codeFontColor = Color.FromArgb(230, 230, 233);

        public ViewNotice(StorageNotice notice)
        {
            InitializeComponent();
            storageNotice = notice;
        }

        /// <summary>
        /// Draws num words starting at words[pos] as one justified row at row index line, in
        /// this.Font. Total starts at 15 as a right margin, and the leftover width is spread across
        /// the gaps between words. For example, Width 435 and words measuring 300 give widthRow
        /// 120, so four words get 40 pixels per gap. The last row of a source line (pos + num
        /// reaching the end) uses a 1-pixel gap instead, so it stays left-aligned.
        /// </summary>
        private void DrawText(string[] words, int pos, int num, Graphics g, int line)
        {
            SolidBrush drawBrush = new SolidBrush(defaultFontColor);

            float Total = 15;
            float widthRow;
            float w = this.Width;
            float h;
            SizeF size = g.MeasureString("#", this.Font);
            h = size.Height;

            for (int i = 0; i < num; i++)
            {
                SizeF sizeI = g.MeasureString(words[pos + i], this.Font);
                Total += sizeI.Width;
            }

            widthRow = w - Total;
            float space;
            space = num == 1 ? widthRow : widthRow / (num - 1);
            if (pos + num >= words.Length)
                space = 1;

            float pw = 0;
            for (int i = 0; i < num; i++)
            {
                string msg = words[pos + i];

                SolidBrush drawBrushSingle = drawBrush;
                //если строчка начинается с тире или звездочки, мы расскрашиваем ее чуть иначе
                if (i == 0 && msg == "-")
                {
                    drawBrushSingle = new SolidBrush(Color.DeepPink);
                    SizeF thisSize = g.MeasureString(msg, this.Font);
                    // The marker is centred on where the symbol would sit and placed half a row
                    // below the row's top, using the same 23-pixel offset as the text.
                    int left = (int)thisSize.Width / 2 - 1;
                    int top = (int)(h * line + 23 + h / 2);
                    Rectangle drawRectangle = new Rectangle(left, top, 3, 3);
                    g.DrawEllipse(Pens.DeepPink, drawRectangle);
                }
                else if (i == 0 && msg == "*")
                {
                    drawBrushSingle = new SolidBrush(Color.DeepPink);
                    SizeF thisSize = g.MeasureString(msg, this.Font);
                    int left = (int)thisSize.Width / 2 - 1;
                    int top = (int)(h * line + 23 + h / 2);
                    Rectangle drawRectangle = new Rectangle(left, top, 3, 3);
                    g.DrawRectangle(Pens.DeepPink, drawRectangle);
                }
                else
                {
                    // Text rows begin at y = 23 so they clear the title and the rule drawn at y =
                    // 18.
                    g.DrawString(msg, this.Font, drawBrushSingle, pw, h * line + 23);
                }
                // Only brushes created for a marker are disposed here; the shared drawBrush is
                // disposed once after the loop.
                if (drawBrushSingle != drawBrush)
                    drawBrushSingle.Dispose();

                SizeF thisSizeFull = g.MeasureString(words[pos + i], this.Font);
                pw += thisSizeFull.Width + space;
            }
            BestHeight = h * line + h + 15 + 23;
            drawBrush.Dispose();
        }

        /// <summary>
        /// The height wanted by the current text, written by whichever Draw method painted last and
        /// read by CalculateBestHeight.
        /// </summary>
        public float BestHeight;

        /// <summary>
        /// Code-mode counterpart of DrawText using Consolas, 10pt in info mode and 8.25pt
        /// otherwise, with the same justification rule plus per-word coloring.
        /// </summary>
        private void DrawTextCode(string[] words, int pos, int num, Graphics g, int line, bool info)
        {
            Font font = new Font("Consolas", info ? 10.0f : 8.25f, FontStyle.Regular);
            Color ccolor = info ? codeFontColor : defaultFontColor;

            float Total = 15;
            float widthRow;
            float w = this.Width;
            float h;
            SizeF size = g.MeasureString("#", font);
            h = size.Height * fontSizeMult;

            for (int i = 0; i < num; i++)
            {
                SizeF sizeI = g.MeasureString(words[pos + i], font);
                Total += sizeI.Width * fontSizeMult;
            }

            widthRow = w - Total;
            float space;
            space = num == 1 ? widthRow : widthRow / (num - 1);
            if (pos + num >= words.Length)
                space = 1;

            float pw = 0;
            // Once a comment marker is seen, ccolor stays changed and keyword highlighting stays
            // off for the rest of this row only. The next row starts fresh, so a comment wrapped
            // onto another row is drawn in the normal color there.
            bool haveComment = false;
            for (int i = 0; i < num; i++)
            {
                string msg = words[pos + i];
                // color
                // //комментарий
                if (msg == "//")
                {
                    ccolor = Program.LightTheme ? Color.Green : Color.LimeGreen;
                    haveComment = true;
                }
                else
                    // ;комментарий
                    if (i == 0 && msg.Length > 0 && msg.First() == ';')
                    {
                        ccolor = Color.Gray;
                        haveComment = true;
                    }
                    else
                        // [текст перед рисунком] * или список [начиная
                        if (i == 0 && msg.Length > 0 && msg.First() == '[')
                        {
                            ccolor = Color.Red;
                            haveComment = true;
                        }
                        else
                            //если строчка начинается со звездочки
                            if (i == 0 && msg.Length > 0 && msg.First() == '*')
                            {
                                // The square marker is placed from this.Font's measure of the
                                // symbol rather than from the Consolas font.
                                SizeF thisSize = g.MeasureString(msg, this.Font);
                                thisSize.Width *= fontSizeMult;
                                int left = (int)thisSize.Width / 2 - 1;
                                int top = (int)(h * line + 23 + h / 2);
                                Rectangle drawRectangle = new Rectangle(left, top, 3, 3);
                                g.DrawRectangle(Pens.DeepPink, drawRectangle);
                            }
                // Keyword and class-name coloring applies only to words before any comment marker
                // on the row.
                Color curColor = ccolor;
                if (!haveComment)
                {
                    // int float string bool и другие подсвеченные слова
                    if (
                        msg == "G1" || msg == "G1A" || msg == "G2" || msg == "G2A" ||
                        msg == "#engine" || msg == "#patch" || msg == "int" || msg == "float" ||
                        msg == "string" || msg == "hex" || msg == "bool" || msg == "void" || msg == "instance" ||
                        msg == "const" || msg == "var" || msg == "func" || msg == "if" ||
                        msg == "else" || msg == "return" || msg == "class" || msg == "null" ||
                        msg == "nan" || msg == "while" || msg == "break"
                        ) curColor = Program.LightTheme ? Color.DodgerBlue : Color.DeepSkyBlue;
                    else
                        if (
                        msg == "C_NPC" || msg == "C_ITEM" || msg == "C_INFO" ||
                        msg == "C_FOCUS" || msg == "C_MISSION" || msg == "C_OBJECT"
                        ) curColor = Color.DeepPink;
                }

                SolidBrush drawBrush = new SolidBrush(curColor);
                // A lone "*" is drawn as a space so only the square marker shows, while the
                // advance still uses the width of "*".
                g.DrawString(msg == "*" ? " " : msg, font, drawBrush, pw, h * line + 23);
                drawBrush.Dispose();

                SizeF thisSizeFull = g.MeasureString(words[pos + i], font);
                pw += thisSizeFull.Width * fontSizeMult + space;
            }
            BestHeight = h * line + h + 15 + 23;
            font.Dispose();
        }

        /// <summary>
        /// Greedily counts how many words from pos fit in the control width, adding 3 pixels per
        /// gap after the first word, then draws them as row line and returns the count. For
        /// example, widths 200, 150 and 120 in width 435 sum to 200, 353 and 476, so two words fit.
        /// A single word wider than the control still yields 1, so the caller's loop always
        /// advances.
        /// </summary>
        private int AdjustText(string[] words, int pos, Graphics g, int line)
        {
            int result = 0;

            float currentValue = 0;
            float w = this.Width;
            for (int i = pos; i < words.Length; i++)
            {
                SizeF sizeI = g.MeasureString(words[i], this.Font);
                currentValue += sizeI.Width;
                if (i > pos) currentValue += 3;
                if (currentValue > w) break;
                result++;
            }

            if (result > 0)
            {
                DrawText(words, pos, result, g, line);
                return result;
            }
            else
            {
                DrawText(words, pos, 1, g, line);
                return 1;
            }
        }

        /// <summary>
        /// Uses the same fitting rule as AdjustText, measured in the code font scaled by
        /// fontSizeMult. The font is disposed before drawing because DrawTextCode creates its own.
        /// </summary>
        private int AdjustTextCode(string[] words, int pos, Graphics g, int line, bool info)
        {
            Font font = new Font("Consolas", info ? 10.0f : 8.25f, FontStyle.Regular);

            int result = 0;

            float currentValue = 0;
            float w = this.Width;
            for (int i = pos; i < words.Length; i++)
            {
                SizeF sizeI = g.MeasureString(words[i], font);
                currentValue += sizeI.Width * fontSizeMult;
                if (i > pos) currentValue += 3;
                if (currentValue > w) break;
                result++;
            }
            font.Dispose();

            if (result > 0)
            {
                DrawTextCode(words, pos, result, g, line, info);
                return result;
            }
            else
            {
                DrawTextCode(words, pos, 1, g, line, info);
                return 1;
            }
        }

        /// <summary>
        /// Draws the title, then every text row, then the rule; drawing the rows also updates
        /// BestHeight.
        /// </summary>
        private void ViewNotice_Paint(object sender, PaintEventArgs e)
        {
            bool codeMode = false;
            bool infoMode = false;
            Graphics g = e.Graphics;
            int line = 0;
            string[] lines = NoticeText.Split('\n');

            Color drawColor;

            //редактируем цвет текста в заголовке
            {
                drawColor = Color.DeepPink;
                string title = storageNotice.GetName(UILocalization.CurrentLanguage);
                // A "CODE:" prefix switches the body to the code painter, and "INFO:" does the
                // same with the larger info font. Both prefixes are stripped from the shown title,
                // and because they are checked in this order a title starting "CODE:INFO:" sets
                // both modes.
                if (title.StartsWith("CODE:"))
                {
                    title = title.Remove(0, 5);
                    codeMode = true;
                }
                Font titleFont = new Font(Font.FontFamily, 11.25f, FontStyle.Regular);
                if (title.StartsWith("INFO:"))
                {
                    title = title.Remove(0, 5);
                    codeMode = infoMode = true;
                }
                SolidBrush drawBrush = new SolidBrush(drawColor);
                g.DrawString(title, titleFont, drawBrush, 0, 0);
                titleFont.Dispose();
                drawBrush.Dispose();
            }

            foreach (string st in lines)
            {
                // An empty source line splits into one empty word, which still takes a row, so
                // blank lines keep their spacing.
                string[] words = st.Split(' ');
                int i = 0;
                while (i < words.Length)
                {
                    // Each call draws one row and advances line; passed is at least 1, so the loop
                    // ends.
                    int passed = codeMode ? AdjustTextCode(words, i, g, line++, infoMode) : AdjustText(words, i, g, line++);
                    i += passed;
                }
            }

            //рисуем полоску под заголовком
            int w = this.Width;
            int thick = 1;
            int py = 18, px = 0;
            Color borderColor = Color.FromArgb((int)(this.Parent.BackColor.R * 0.75f), (int)(this.Parent.BackColor.R * 0.75f), (int)(this.Parent.BackColor.R * 0.75f));
            Pen borderPen = new Pen(borderColor);

            // The rule uses the title color at alpha 120 and spans the full width at y = 18.
            Pen rulePen = new Pen(Color.FromArgb(120, drawColor));

            borderPen.Width = thick;
            rulePen.Width = thick;

            g.DrawLine(rulePen, px, py, px + w, py);
            borderPen.Dispose();
            rulePen.Dispose();
        }

        /// <summary>
        /// Refresh paints synchronously, so BestHeight holds the value for the current width and
        /// text when it is read.
        /// </summary>
        public int CalculateBestHeight()
        {
            this.Refresh();
            return (int)BestHeight;
        }

        public void UpdateSize()
        {
            this.Height = CalculateBestHeight();
        }


        /// <summary>
        /// Setting Height inside this handler raises Resize again. The resizing flag makes that
        /// nested call clear the flag and return instead of recursing, and the height is clamped to
        /// at least 10 pixels.
        /// </summary>
        private void ViewNotice_Resize(object sender, EventArgs e)
        {
            if (resizing)
            {
                resizing = false;
                return;
            }

            resizing = true;
            this.Height = Math.Max(CalculateBestHeight(), 10);
            resizing = false;
        }
        bool resizing = false;

        /// <summary>
        /// Moves the notice one place earlier in both the parent's control order and its
        /// directory's Files list. The two indexes are found and checked separately, so each list
        /// moves only if the notice is not already first there.
        /// </summary>
        private void moveUp_Click(object sender, EventArgs e)
        {
            int cur = this.Parent.Controls.IndexOf(this);
            if (cur > 0)
            {
                this.Parent.Controls.SetChildIndex(this, --cur);
                this.Parent.Refresh();
            }
            StorageDirectory dir = (StorageDirectory)storageNotice.ParentStream;
            cur = dir.Files.IndexOf(storageNotice);
            if (cur > 0)
            {
                dir.Files.RemoveAt(cur);
                dir.Files.Insert(--cur, storageNotice);
            }
        }

        /// <summary>
        /// Mirrors moveUp_Click, moving the notice one place later in each list unless it is
        /// already last there.
        /// </summary>
        private void moveDown_Click(object sender, EventArgs e)
        {
            int cur = this.Parent.Controls.IndexOf(this);
            if (cur < this.Parent.Controls.Count - 1)
            {
                this.Parent.Controls.SetChildIndex(this, ++cur);
                this.Parent.Refresh();
            }
            StorageDirectory dir = (StorageDirectory)storageNotice.ParentStream;
            cur = dir.Files.IndexOf(storageNotice);
            if (cur < dir.Files.Count - 1)
            {
                dir.Files.RemoveAt(cur);
                dir.Files.Insert(++cur, storageNotice);
            }
        }

        /// <summary>
        /// Shows the account dialog and, only on OK, copies its login and password into
        /// Program.Account and marks the account as a user.
        /// </summary>
        private void signIn_Click(object sender, EventArgs e)
        {
            UIAccountDialog dialog = new UIAccountDialog();
            DialogResult result = dialog.ShowDialog(this);
            if (result == DialogResult.OK) //если пользователь залогинился
            {
                Program.Account.Login = dialog.Log.Text;
                Program.Account.Password = dialog.Pas.Text;
                Program.Account.User = true;
            }
            dialog.Dispose();
        }

        /// <summary>
        /// After the tag editor closes, the description is reloaded for the current language, and
        /// assigning NoticeText resizes the control.
        /// </summary>
        private void editTags_Click(object sender, EventArgs e)
        {
            UITagEditor dialog = new UITagEditor(storageNotice);
            dialog.ShowDialog(this);
            dialog.Dispose();
            NoticeText = storageNotice.GetDescription(UILocalization.CurrentLanguage);
            UpdateSize();
        }

        /// <summary>
        /// Removes the notice from its directory, then detaches and disposes this control; the cast
        /// assumes ParentStream is a StorageDirectory.
        /// </summary>
        private void deleteItem_Click(object sender, EventArgs e)
        {
            StorageDirectory dir = (StorageDirectory)storageNotice.ParentStream;
            dir.Files.Remove(storageNotice);
            this.Parent.Refresh();
            this.Parent.Controls.Remove(this);
            this.Dispose();
        }

        /// <summary>
        /// Builds a listing of three CRC values from Program.Account in uppercase hex, one per line
        /// (255 becomes FF), followed by the root tags of the whole storage tree. It uploads the
        /// listing to Root/Root.cs and reports the outcome, then writes the same text to Root.cs in
        /// the working directory whether or not the upload succeeded.
        /// </summary>
        void UpdateContentOrder()
        {
            string text =
                string.Format("{0}\n{1}\n{2}\n",
                Program.Account.publicCrcBSP.ToString("X"),
                Program.Account.publicCrcUI.ToString("X"),
                Program.Account.publicCrcUpdater.ToString("X"));
            text += storageNotice.GetBaseStream().CalculateRootTags(true);
            if (!netStream.UploadFileText("Root/Root.cs", text))
            {
                MessageBox.Show("Updating file list error.");
            }
            else
            {
                MessageBox.Show("Done!");
            }

            System.IO.StreamWriter file = new System.IO.StreamWriter("Root.cs");
            file.Write(text);
            file.Close();

        }

        private void updateContent_Click(object sender, EventArgs e)
        {
            UpdateContentOrder();
        }

        /// <summary>
        /// The Click args are cast to MouseEventArgs; the menu opens at the cursor only for a right
        /// click while Program.Account.AdminMode is set.
        /// </summary>
        private void ViewNotice_Click(object sender, EventArgs e)
        {
            MouseEventArgs ee = (MouseEventArgs)e;
            if (ee.Button == MouseButtons.Right && Program.Account.AdminMode)
            {
                contextMenuStrip1.Show(MousePosition);
            }
        }

        /// <summary>
        /// Releases the caller's mouse capture, then passes a message built for the parent form's
        /// handle through this control's WndProc.
        /// </summary>
        private void MoveForm(Control caller)
        {
            caller.Capture = false;
            Message msg = Message.Create(this.ParentForm.Handle, 161, (IntPtr)2, IntPtr.Zero);
            this.WndProc(ref msg);

        }

        private void topBar_MouseDown(object sender, MouseEventArgs e)
        {
            if(sender is Control && e.Button == MouseButtons.Left)
            {
                Control control = (Control)sender;
                MoveForm(control);
            }
        }

        /// <summary>
        /// Raised from OnMouseDown in place of the standard MouseDown event; InitializeComponent
        /// subscribes topBar_MouseDown so a left press calls MoveForm.
        /// </summary>
        public event MouseEventHandler MouseDownOverrided;

        /// <summary>
        /// base.OnMouseDown is not called, so handlers attached to this control's ordinary
        /// MouseDown event are not raised.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (MouseDownOverrided != null) MouseDownOverrided(this, e);
        }

        private void ViewNotice_Load(object sender, EventArgs e)
        {
            CheckStyle();
        }

        /// <summary>
        /// Called on Load; only the light theme changes colors, otherwise the dark defaults from
        /// the field initializers stay.
        /// </summary>
        public void CheckStyle()
        {
            if (Program.LightTheme)
                SetWhiteStyle();
        }

        public void SetBlackStyle()
        {
        }

        /// <summary>
        /// Changes only the colors that the painters read on their next paint.
        /// </summary>
        public void SetWhiteStyle()
        {
            defaultFontColor = Color.DarkSlateGray;
            codeFontColor = Color.FromArgb(90, 90, 120);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.moveUp = new ToolStripMenuItem();
            this.moveDown = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.administration = new ToolStripMenuItem();
            this.signIn = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.editTags = new ToolStripMenuItem();
            this.deleteItem = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.updateContent = new ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
                this.moveUp,
                this.moveDown,
                this.toolStripSeparator1,
                this.administration});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(154, 76);
            // 
            // moveUp
            // 
            this.moveUp.Name = "moveUp";
            this.moveUp.Size = new Size(153, 22);
            this.moveUp.Text = "Move up";
            this.moveUp.Click += new EventHandler(this.moveUp_Click);
            // 
            // moveDown
            // 
            this.moveDown.Name = "moveDown";
            this.moveDown.Size = new Size(153, 22);
            this.moveDown.Text = "Move down";
            this.moveDown.Click += new EventHandler(this.moveDown_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(150, 6);
            // 
            // administration
            // 
            this.administration.DropDownItems.AddRange(new ToolStripItem[] {
                this.signIn,
                this.toolStripSeparator3,
                this.editTags,
                this.deleteItem,
                this.toolStripSeparator2,
                this.updateContent});
            this.administration.Name = "administration";
            this.administration.Size = new Size(153, 22);
            this.administration.Text = "Administration";
            // 
            // signIn
            // 
            this.signIn.Name = "signIn";
            this.signIn.Size = new Size(187, 22);
            this.signIn.Text = "Sign in";
            this.signIn.Click += new EventHandler(this.signIn_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(184, 6);
            // 
            // editTags
            // 
            this.editTags.Name = "editTags";
            this.editTags.Size = new Size(187, 22);
            this.editTags.Text = "Edit tags";
            this.editTags.Click += new EventHandler(this.editTags_Click);
            // 
            // deleteItem
            // 
            this.deleteItem.Name = "deleteItem";
            this.deleteItem.Size = new Size(187, 22);
            this.deleteItem.Text = "Delete item";
            this.deleteItem.Click += new EventHandler(this.deleteItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(184, 6);
            // 
            // updateContent
            // 
            this.updateContent.Name = "updateContent";
            this.updateContent.Size = new Size(187, 22);
            this.updateContent.Text = "Update content order";
            this.updateContent.Click += new EventHandler(this.updateContent_Click);
            // 
            // ViewNotice
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Font = new Font("Century Gothic", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.ForeColor = Color.WhiteSmoke;
            this.Margin = new Padding(4);
            this.Name = "ViewNotice";
            this.Size = new Size(435, 185);
            this.Click += new EventHandler(this.ViewNotice_Click);
            this.Paint += new PaintEventHandler(this.ViewNotice_Paint);
            this.MouseDownOverrided += new MouseEventHandler(this.topBar_MouseDown);
            this.Resize += new EventHandler(this.ViewNotice_Resize);
            this.contextMenuStrip1.ResumeLayout(false);
            this.Load += new EventHandler(this.ViewNotice_Load);
            this.ResumeLayout(false);
        }
    }
}
