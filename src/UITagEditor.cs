/*
 * Builds one table row per entry of Languages, holding a label, a name box and a multiline
 * description box, all filled from the stream. On OK, ok_Click writes the boxes back. Cancel has
 * no handler, and both buttons close the dialog through their DialogResult. ok_Click is the only
 * place the stream is written.
 */
using System;
using System.Windows.Forms;

namespace Lanrenex.Classes
{
    /// <summary>
    /// Edits a stream's name and description in each language of the program. OK writes them back;
    /// Cancel changes nothing.
    /// </summary>
    public class UITagEditor : UIDialog
    {
        /// <summary>
        /// This order sets the table rows and the indexes of Names and Descriptions, so index 1 is
        /// ENG and index 2 is GER.
        /// </summary>
        public static readonly string[] Languages = { "RUS", "ENG", "GER", "POL" };

        private StorageStream stream;
        public TextBox[] Names = new TextBox[Languages.Length];
        public TextBox[] Descriptions = new TextBox[Languages.Length];
        private TableLayoutPanel table;
        private Button ok;
        private Button cancel;

        public UITagEditor(StorageStream stream)
        {
            InitializeComponent();
            this.stream = stream;

            for (int i = 0; i < Languages.Length; i++)
            {
                string lang = Languages[i];
                Names[i] = new TextBox();
                Names[i].Dock = DockStyle.Fill;
                Names[i].Text = stream.HasName(lang) ? stream.GetName(lang) : "";
                Descriptions[i] = new TextBox();
                Descriptions[i].Dock = DockStyle.Fill;
                Descriptions[i].Multiline = true;
                Descriptions[i].Height = 50;
                // Stored descriptions use \n. They are turned into \r\n for the box and back into
                // \n in ok_Click, so an unedited description is saved unchanged.
                Descriptions[i].Text = stream.HasDescription(lang) ? stream.GetDescription(lang).Replace("\n", "\r\n") : "";

                Label label = new Label();
                label.Text = lang;
                table.Controls.Add(label, 0, i);
                table.Controls.Add(Names[i], 1, i);
                table.Controls.Add(Descriptions[i], 2, i);
            }
        }

        /// <summary>
        /// A field is written when it holds text or the language already had one.
        /// </summary>
        private void ok_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < Languages.Length; i++)
            {
                string lang = Languages[i];
                // An empty box only overwrites a language that already had a value. If RUS had no
                // name and its box is empty, nothing is written for it.
                if (Names[i].Text.Length > 0 || stream.HasName(lang))
                    stream.SetName(Names[i].Text, lang);
                if (Descriptions[i].Text.Length > 0 || stream.HasDescription(lang))
                    stream.SetDescription(Descriptions[i].Text.Replace("\r\n", "\n"), lang);
            }
        }

        private void UITagEditor_Load(object sender, EventArgs e)
        {
            Text = UILocalization.FindLocalValue("editTags") + ": " + stream.ObjectName;
            ok.Text = UILocalization.FindLocalValue("ok");
            cancel.Text = UILocalization.FindLocalValue("cancel");
        }

        private void InitializeComponent()
        {
            this.table = new System.Windows.Forms.TableLayoutPanel();
            this.ok = new System.Windows.Forms.Button();
            this.cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // table
            // 
            this.table.ColumnCount = 3;
            this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 65F));
            this.table.Location = new System.Drawing.Point(12, 12);
            this.table.Name = "table";
            this.table.RowCount = 4;
            this.table.Size = new System.Drawing.Size(516, 230);
            // 
            // ok
            // 
            this.ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ok.Location = new System.Drawing.Point(348, 252);
            this.ok.Name = "ok";
            this.ok.Size = new System.Drawing.Size(85, 26);
            this.ok.Click += new System.EventHandler(this.ok_Click);
            // 
            // cancel
            // 
            this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cancel.Location = new System.Drawing.Point(443, 252);
            this.cancel.Name = "cancel";
            this.cancel.Size = new System.Drawing.Size(85, 26);
            // 
            // UITagEditor
            // 
            this.CancelButton = this.cancel;
            this.ClientSize = new System.Drawing.Size(540, 290);
            this.Controls.Add(this.table);
            this.Controls.Add(this.ok);
            this.Controls.Add(this.cancel);
            this.Name = "UITagEditor";
            this.Load += new System.EventHandler(this.UITagEditor_Load);
            this.ResumeLayout(false);
        }
    }
}
