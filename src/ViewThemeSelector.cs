/*
 * A user control that lets the user pick a dark or light theme and saves the choice. lightTheme is
 * a working copy of Program.LightTheme that clicking a label updates and previews at once by
 * recolouring the control. Continue compares it with the program's current theme and writes LIGHT
 * or DARK to Theme.cs when the two differ or when that file does not exist yet. When the program
 * is already initialized, a change needs a restart, which Continue offers before closing the
 * parent form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

namespace Lanrenex.Classes
{
    public partial class ViewThemeSelector : UserControl
    {
        /// <summary>
        /// The chosen label, darkLabel or lightLabel; it is null until Load selects one, and the
        /// hover colours depend on it.
        /// </summary>
        private System.Windows.Forms.Label selectedLabel;
        bool lightTheme;

        /// <summary>
        /// The palette used for hover, selection and reset; SetBlackStyle and SetWhiteStyle each
        /// overwrite all four colours.
        /// </summary>
        public Color checkedSelectedColor = Color.DodgerBlue;
        public Color checkedColor = Color.DeepSkyBlue;
        public Color buttonSelectedColor = Color.LightGray;
        public Color buttonNormalColor = Color.WhiteSmoke;

        public ViewThemeSelector()
        {
            InitializeComponent();

            lightTheme = Program.LightTheme;
        }

        private void label_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            // Hovering the selected label shows checkedSelectedColor and any other label shows
            // buttonSelectedColor; MouseLeave restores the matching resting colour.
            label.ForeColor = selectedLabel == label ? checkedSelectedColor : buttonSelectedColor;
        }

        private void label_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.ForeColor = selectedLabel == label ? checkedColor : buttonNormalColor;
        }

        private void SelectLabel(Label label)
        {
            lightTheme = label == lightLabel;
            CheckStyle();

            if (selectedLabel != null)
                selectedLabel.ForeColor = buttonNormalColor;
            selectedLabel = label;
            selectedLabel.ForeColor = checkedColor;
        }

        private void themeLabel_Click(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            SelectLabel(label);
        }

        private void continueLabel_Click(object sender, EventArgs e)
        {
            // lightTheme is worked out again from the selection, so only the chosen label decides
            // the saved theme.
            lightTheme = selectedLabel == lightLabel;
            if (Program.LightTheme != lightTheme)
            {
                // Theme.cs in the working directory holds a single word, LIGHT or DARK, replacing
                // any earlier content.
                using (StreamWriter w = new StreamWriter("Theme.cs"))
                    w.Write(lightTheme ? "LIGHT" : "DARK");

                // Once the program is initialized, the theme is not applied live. OK starts a new
                // instance and exits this one, while Cancel only closes the parent form; in both
                // cases Program.LightTheme stays unchanged.
                if (Program.Initialized)
                {
                    DialogResult result = MessageBox.Show(
                        UILocalization.FindValue("need_reboot", UILocalization.CurrentLanguage), "", MessageBoxButtons.OKCancel);
                    if (result == System.Windows.Forms.DialogResult.OK)
                    {
                        Process.Start(Application.ExecutablePath);
                        Application.Exit();
                    }

                    this.ParentForm.Close();
                    return;
                }
                else
                {
                    // Before initialization the new theme is applied directly, with no restart.
                    Program.LightTheme = lightTheme;
                }
            }
            else if (!(new FileInfo("Theme.cs")).Exists)
            {
                // It's first check. Create file!
                using (StreamWriter w = new StreamWriter("Theme.cs"))
                    w.Write(lightTheme ? "LIGHT" : "DARK");
            }

            // Reached when the theme is unchanged, or after the branch taken before
            // initialization.
            this.ParentForm.Close();
        }

        private void MoveForm(Control caller)
        {
            caller.Capture = false;

            Message m = Message.Create(this.ParentForm.Handle, 0xA1, new IntPtr(0x2), IntPtr.Zero);
            this.WndProc(ref m);
        }
        private void topBar_MouseDown(object sender, MouseEventArgs e)
        {
            // Unlike in ViewGroup, any mouse button starts the drag here.
            if (sender is Control)
            {
                Control c = (Control)sender;
                this.MoveForm(c);
            }
        }

        public void CheckStyle()
        {
            if (lightTheme)
                SetWhiteStyle();
            else
                SetBlackStyle();
        }

        public void SetBlackStyle()
        {
            checkedSelectedColor = Color.DodgerBlue;
            checkedColor = Color.DeepSkyBlue;
            buttonSelectedColor = Color.LightGray;
            buttonNormalColor = Color.WhiteSmoke;

            // This is the same background that InitializeComponent sets.
            this.BackColor = Color.FromArgb(35, 35, 38);

            themeLabel.ForeColor = buttonNormalColor;
            darkLabel.ForeColor = buttonNormalColor;
            lightLabel.ForeColor = buttonNormalColor;
            continueLabel.ForeColor = buttonNormalColor;
        }

        public void SetWhiteStyle()
        {
            // WHITE STYLE
            checkedSelectedColor = Color.DeepSkyBlue;
            checkedColor = Color.DodgerBlue;
            buttonSelectedColor = Color.Black;
            buttonNormalColor = Color.DimGray;

            this.BackColor = Color.WhiteSmoke;

            themeLabel.ForeColor = buttonNormalColor;
            darkLabel.ForeColor = buttonNormalColor;
            lightLabel.ForeColor = buttonNormalColor;
            continueLabel.ForeColor = buttonNormalColor;
        }

        private void ViewThemeSelector_Load(object sender, EventArgs e)
        {
            // Registers the three theme strings in RUS, ENG, GER and POL before they are looked up
            // below.
            UILocalization.InsertValue("theme", "Тема", "RUS");          UILocalization.InsertValue("theme", "Theme", "ENG");    UILocalization.InsertValue("theme", "Theme", "GER");    UILocalization.InsertValue("theme", "Motyw", "POL");
            UILocalization.InsertValue("theme_dark", "Тёмная", "RUS");   UILocalization.InsertValue("theme_dark", "Dark", "ENG"); UILocalization.InsertValue("theme_dark", "Dark", "GER"); UILocalization.InsertValue("theme_dark", "Ciemny", "POL");
            UILocalization.InsertValue("theme_light", "Светлая", "RUS"); UILocalization.InsertValue("theme_light", "Light", "ENG"); UILocalization.InsertValue("theme_light", "Light", "GER"); UILocalization.InsertValue("theme_light", "Jasny", "POL");
            
            themeLabel.Text = UILocalization.FindLocalValue("theme");
            darkLabel.Text = UILocalization.FindLocalValue("theme_dark");
            lightLabel.Text = UILocalization.FindLocalValue("theme_light");
            continueLabel.Text = UILocalization.FindLocalValue("continue");

            // Preselects the label for the current theme, which through SelectLabel also applies
            // the matching palette.
            if (lightTheme)
                SelectLabel(lightLabel);
            else
                SelectLabel(darkLabel);
        }
    }
}
