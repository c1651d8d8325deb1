/*
 * Shows a small sign-in panel with login and password boxes over rounded background shapes, and
 * two text labels that act as buttons. The sign-in label writes the lowercased entries into the
 * shared Program.Account, then asks NetStream for a file at a path built from the login. When that
 * read yields null, it rolls the account back and shows an error box. The cancel label only hides
 * the control, and both labels lighten while hovered.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Lanrenex.Classes
{
    public class ViewLogIn : System.Windows.Forms.UserControl
    {
        private IContainer components;
        private Panel panel1;
        private RoundShape viewButton3;
        private TextBox login;
        private TextBox password;
        private RoundShape roundShape1;
        private Label cancel;
        private Label signIn;
        private Label label2;
        private Label label1;
        private Label label5;

        NetStream stream = NetStream.CreateStream();
        public ViewLogIn()
        {
            InitializeComponent();
        }

        void label_MouseEnter(object sender, EventArgs e)
        {
            Label send = (Label)sender;
            send.ForeColor = Color.LightGray;
        }

        void label_MouseLeave(object sender, EventArgs e)
        {
            Label send = (Label)sender;
            send.ForeColor = Color.WhiteSmoke;
        }

        private void cancel_Click(object sender, EventArgs e)
        {
            this.Visible = false;
        }

        private void signIn_Click(object sender, EventArgs e)
        {
            // The previous credentials are kept so that a failed attempt leaves Program.Account as
            // it was.
            string oldLogin = Program.Account.Login;
            string oldPass = Program.Account.Password;
            Program.Account.Login = login.Text.ToLower();
            Program.Account.Password = password.Text.ToLower();
            // The path repeats the lowercased login as folder and file name, so login "Bob" reads
            // "bob/bob".
            string read = stream.ReadFileText(Program.Account.Login + "/" + Program.Account.Login);

            if (read == null)
            {
                Program.Account.Login = oldLogin;
                Program.Account.Password = oldPass;
                MessageBox.Show("Wrong login or password.");
                return;
            }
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
            this.panel1 = new Panel();
            this.login = new TextBox();
            this.password = new TextBox();
            this.label5 = new Label();
            this.label1 = new Label();
            this.label2 = new Label();
            this.signIn = new Label();
            this.cancel = new Label();
            this.roundShape1 = new RoundShape();
            this.viewButton3 = new RoundShape();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(40, 40, 43);
            this.panel1.Controls.Add(this.cancel);
            this.panel1.Controls.Add(this.signIn);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.password);
            this.panel1.Controls.Add(this.roundShape1);
            this.panel1.Controls.Add(this.login);
            this.panel1.Controls.Add(this.viewButton3);
            this.panel1.Location = new Point(1, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(323, 183);
            this.panel1.TabIndex = 0;
            // 
            // login
            // 
            this.login.BorderStyle = BorderStyle.None;
            this.login.Font = new Font("Century Gothic", 9.75f);
            this.login.Location = new Point(28, 50);
            this.login.Name = "login";
            this.login.Size = new Size(213, 16);
            this.login.TabIndex = 40;
            // 
            // password
            // 
            this.password.BorderStyle = BorderStyle.None;
            this.password.Font = new Font("Century Gothic", 9.75f);
            this.password.Location = new Point(28, 91);
            this.password.Name = "password";
            this.password.PasswordChar = 'X';
            this.password.Size = new Size(213, 16);
            this.password.TabIndex = 42;
            // 
            // label5
            // 
            this.label5.Font = new Font("Century Gothic", 9f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.label5.ForeColor = Color.WhiteSmoke;
            this.label5.Location = new Point(16, 11);
            this.label5.Name = "label5";
            this.label5.Size = new Size(288, 28);
            this.label5.TabIndex = 43;
            this.label5.Text = "Войти как разработчик";
            this.label5.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.Font = new Font("Century Gothic", 9f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.label1.ForeColor = Color.WhiteSmoke;
            this.label1.Location = new Point(256, 44);
            this.label1.Name = "label1";
            this.label1.Size = new Size(83, 28);
            this.label1.TabIndex = 44;
            this.label1.Text = "Логин";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Font = new Font("Century Gothic", 9f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.label2.ForeColor = Color.WhiteSmoke;
            this.label2.Location = new Point(256, 85);
            this.label2.Name = "label2";
            this.label2.Size = new Size(83, 28);
            this.label2.TabIndex = 45;
            this.label2.Text = "Пароль";
            this.label2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // signIn
            // 
            this.signIn.Font = new Font("Century Gothic", 9f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.signIn.ForeColor = Color.WhiteSmoke;
            this.signIn.Location = new Point(166, 137);
            this.signIn.Name = "signIn";
            this.signIn.Size = new Size(83, 28);
            this.signIn.TabIndex = 46;
            this.signIn.Text = "Войти";
            this.signIn.TextAlign = ContentAlignment.MiddleCenter;
            this.signIn.Click += new EventHandler(this.signIn_Click);
            this.signIn.MouseEnter += new EventHandler(this.label_MouseEnter);
            this.signIn.MouseLeave += new EventHandler(this.label_MouseLeave);
            // 
            // cancel
            // 
            this.cancel.Font = new Font("Century Gothic", 9f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.cancel.ForeColor = Color.WhiteSmoke;
            this.cancel.Location = new Point(77, 137);
            this.cancel.Name = "cancel";
            this.cancel.Size = new Size(83, 28);
            this.cancel.TabIndex = 47;
            this.cancel.Text = "Отмена";
            this.cancel.TextAlign = ContentAlignment.MiddleCenter;
            this.cancel.Click += new EventHandler(this.cancel_Click);
            this.cancel.MouseEnter += new EventHandler(this.label_MouseEnter);
            this.cancel.MouseLeave += new EventHandler(this.label_MouseLeave);
            // 
            // roundShape1
            // 
            this.roundShape1.BackColor = Color.White;
            this.roundShape1.BackColor2 = Color.Silver;
            this.roundShape1.ButtonBorderColor = Color.FromArgb(15, 15, 20);
            this.roundShape1.ButtonRoundRadius = 10;
            this.roundShape1.ButtonText = "";
            this.roundShape1.Font = new Font("Century Gothic", 9.75f);
            this.roundShape1.ForeColor = Color.WhiteSmoke;
            this.roundShape1.Location = new Point(19, 84);
            this.roundShape1.Margin = new Padding(4);
            this.roundShape1.Name = "roundShape1";
            this.roundShape1.Size = new Size(230, 29);
            this.roundShape1.TabIndex = 41;
            this.roundShape1.TabStop = false;
            // 
            // viewButton3
            // 
            this.viewButton3.BackColor = Color.White;
            this.viewButton3.BackColor2 = Color.Silver;
            this.viewButton3.ButtonBorderColor = Color.FromArgb(15, 15, 20);
            this.viewButton3.ButtonRoundRadius = 10;
            this.viewButton3.ButtonText = "";
            this.viewButton3.Font = new Font("Century Gothic", 9.75f);
            this.viewButton3.ForeColor = Color.WhiteSmoke;
            this.viewButton3.Location = new Point(19, 43);
            this.viewButton3.Margin = new Padding(4);
            this.viewButton3.Name = "viewButton3";
            this.viewButton3.Size = new Size(230, 29);
            this.viewButton3.TabIndex = 38;
            this.viewButton3.TabStop = false;
            // 
            // ViewLogIn
            // 
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(25, 25, 28);
            this.Controls.Add(this.panel1);
            this.Name = "ViewLogIn";
            this.Size = new Size(325, 185);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
