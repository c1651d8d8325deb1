/*
 * Checks the dialogs that tiles and ViewProduct.ExecCommand open: sign-in, tag editor, selector,
 * folder and file choosers, theme selector and the first-start language selector. Each test hosts
 * a control in a shown form and uses Dialogs.Answer to act on the dialog while the handler or
 * command runs, filling boxes and pressing buttons found by name. It then asserts on
 * Program.Account, the streams, the value stack or files in the ProgramFolder. xUnit creates one
 * instance per test, so the account fields saved here are restored after each test by Dispose.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lanrenex.Classes;
using Lanrenex.Forms;
using Xunit;

namespace Lanrenex.Tests
{
    public class DialogTests : IDisposable
    {
        /// <summary>
        /// Captured when xUnit builds the instance, before the test body changes the account.
        /// </summary>
        private readonly string login = Program.Account.Login;
        private readonly string password = Program.Account.Password;
        private readonly bool user = Program.Account.User;

        public void Dispose()
        {
            Program.Account.Login = login;
            Program.Account.Password = password;
            Program.Account.User = user;
        }

        /// <summary>
        /// Find searches nested controls too, and Single fails unless exactly one control has that
        /// name.
        /// </summary>
        private static void Press(Form form, string button)
        {
            ((Button)form.Controls.Find(button, true).Single()).PerformClick();
        }

        /// <summary>
        /// The file is linked both ways, with its parent set and an entry in Files, so it sits
        /// inside the folder the way a catalogue file does.
        /// </summary>
        private static StorageFile Product()
        {
            StorageDirectory folder = new StorageDirectory();
            StorageFile file = new StorageFile();
            file.ObjectName = "a.zip";
            file.SetParentStream(folder);
            folder.Files.Add(file);
            file.SetName("Alpha", "ENG");
            return file;
        }

        /// <summary>
        /// Shows the control in a form: the handlers and ExecCommand open their dialogs over
        /// it (Mono cancels a dialog at once when its owner is in no form).
        /// </summary>
        private static Form Host(Control control)
        {
            Form host = new Form();
            host.Controls.Add(control);
            host.Show();
            // DoEvents lets the new form process its pending messages before any handler opens a
            // dialog over it.
            Application.DoEvents();
            return host;
        }

        private static ViewProduct NewProduct()
        {
            ViewProduct product = new ViewProduct();
            product.storageFile = Product();
            return product;
        }

        private static void SignIn(string button)
        {
            // The preset values differ from what the dialog will hold, so each test can tell
            // whether the account was copied or left alone.
            Program.Account.Login = "old";
            Program.Account.Password = "oldpass";
            Program.Account.User = false;
            ViewDirectory tile = new ViewDirectory(new StorageDirectory());
            int answered = 0;
            using (Host(tile))
            {
                // The callback types a login and password and presses the named button. answered
                // confirms the dialog opened exactly once.
                Dialogs.Answer(form =>
                {
                    answered++;
                    UIAccountDialog dialog = (UIAccountDialog)form;
                    dialog.Log.Text = "dev";
                    dialog.Pas.Text = "secret";
                    Press(form, button);
                }, () => Private.Click(tile, "signIn_Click"));
            }
            Assert.Equal(1, answered);
        }

        [Fact]
        public void SignInOkCopiesTheAccount()
        {
            SignIn("ok");
            Assert.Equal("dev", Program.Account.Login);
            Assert.Equal("secret", Program.Account.Password);
            // OK also marks the account as a user, which was preset to false.
            Assert.True(Program.Account.User);
        }

        [Fact]
        public void SignInCancelLeavesTheAccount()
        {
            SignIn("cancel");
            Assert.Equal("old", Program.Account.Login);
            Assert.Equal("oldpass", Program.Account.Password);
            Assert.False(Program.Account.User);
        }

        private static StorageFile EditTags(Action<UITagEditor> edit, string button)
        {
            ViewProduct product = NewProduct();
            int answered = 0;
            using (Host(product))
            {
                // Set after hosting, so the ENG row opens with Alpha and Old.
                product.storageFile.SetDescription("Old", "ENG");
                Dialogs.Answer(form =>
                {
                    answered++;
                    edit((UITagEditor)form);
                    Press(form, button);
                }, () => Private.Click(product, "editTagsToolStripMenuItem_Click"));
                Assert.Equal(1, answered);
                // The tile's shown name must follow the ENG name, whether the edit was kept or
                // cancelled.
                Assert.Equal(product.storageFile.GetName("ENG"), product.TextName);
                return product.storageFile;
            }
        }

        [Fact]
        public void EditTagsOkWritesEachLanguage()
        {
            StorageFile file = EditTags(editor =>
            {
                // Index 1 is ENG and index 2 is GER. The \r\n typed here must be stored as \n.
                editor.Names[1].Text = "Beta";
                editor.Descriptions[1].Text = "New\r\nlines";
                editor.Names[2].Text = "Beta DE";
            }, "ok");
            Assert.Equal("Beta", file.GetName("ENG"));
            Assert.Equal("New\nlines", file.GetDescription("ENG"));
            Assert.Equal("Beta DE", file.GetName("GER"));
            // RUS had no name and GER no description, and their boxes stayed empty, so OK wrote
            // nothing for them.
            Assert.False(file.HasName("RUS"));
            Assert.False(file.HasDescription("GER"));
        }

        [Fact]
        public void EditTagsCancelChangesNothing()
        {
            StorageFile file = EditTags(editor => editor.Names[1].Text = "Beta", "cancel");
            Assert.Equal("Alpha", file.GetName("ENG"));
            Assert.Equal("Old", file.GetDescription("ENG"));
            // Single confirms that Cancel added no description for any other language.
            Assert.Single(file.Descriptions);
        }

        [Fact]
        public void FolderEditTagsOpensWithTheNameLastSaved()
        {
            StorageDirectory folder = new StorageDirectory();
            folder.SetName("Docs", "ENG");
            ViewDirectory tile = new ViewDirectory(folder);
            tile.Name = "Docs";
            string opened = "";
            using (Host(tile))
            {
                Dialogs.Answer(form =>
                {
                    UITagEditor editor = (UITagEditor)form;
                    opened += editor.Names[1].Text + ";";
                    editor.Names[1].Text = "Papers";
                    Press(form, "ok");
                }, () =>
                {
                    Private.Click(tile, "editTags_Click");
                    Private.Click(tile, "editTags_Click");
                });
            }
            Assert.Equal("Docs;Papers;", opened);
        }

        [Fact]
        public void SelectorReturnsTheButtonPressed()
        {
            ViewProduct product = NewProduct();
            using (Host(product))
            {
                // The stack is last in, first out, so the reason, pushed last, is taken before the
                // button list.
                CoreExecuter.Stack_PushString("Keep|Replace|Skip");
                CoreExecuter.Stack_PushString("The file exists");
                string reason = null;
                int buttons = 0;
                int result = 0;
                Dialogs.Answer(form =>
                {
                    reason = form.Controls.Find("reason", true).Single().Text;
                    Control panel = form.Controls.Find("buttons", true).Single();
                    buttons = panel.Controls.Count;
                    ((Button)panel.Controls[1]).PerformClick();
                }, () => result = product.ExecCommand(CoreExecuter.CommandID.OpenSelector));
                Assert.Equal("The file exists", reason);
                Assert.Equal(3, buttons);
                // Index 1 must be both the return value and the int left on the stack.
                Assert.Equal(1, result);
                Assert.Equal(1, CoreExecuter.Stack_PeekInt());
            }
        }

        /// <summary>
        /// Runs the command with "dir|preselected" pushed; gives its result, the dialog's kind and
        /// the path it showed on opening.
        /// </summary>
        private static (int Result, Type Kind, string Shown) OpenDialog(CoreExecuter.CommandID command, Action<UIOpenFolderDialog> answer)
        {
            ViewProduct product = NewProduct();
            using (Host(product))
            {
                // Directory and preselected name are separated by '|'. The dialog must show them
                // joined by Path.Combine.
                CoreExecuter.Stack_PushString("/tmp/games|save.dat");
                Type kind = null;
                string shown = null;
                // -1 remains if the command never returns a value.
                int result = -1;
                Dialogs.Answer(form =>
                {
                    kind = form.GetType();
                    shown = ((UIOpenFolderDialog)form).PathText.Text;
                    answer((UIOpenFolderDialog)form);
                }, () => result = product.ExecCommand(command));
                return (result, kind, shown);
            }
        }

        [Fact]
        public void OpenFolderDialogOkLeavesThePreselectedPath()
        {
            var run = OpenDialog(CoreExecuter.CommandID.OpenFolderDialog, dialog => Press(dialog, "ok"));
            Assert.Equal(typeof(UIOpenFolderDialog), run.Kind);
            Assert.Equal(Path.Combine("/tmp/games", "save.dat"), run.Shown);
            Assert.Equal(1, run.Result);
            // With OK and no edit, the shown path is what the command leaves on the stack.
            Assert.Equal(run.Shown, CoreExecuter.Stack_PeekString());
        }

        [Fact]
        public void OpenFileDialogOkLeavesTheEditedPath()
        {
            var run = OpenDialog(CoreExecuter.CommandID.OpenFileDialog, dialog =>
            {
                dialog.PathText.Text = "/tmp/games/other.dat";
                Press(dialog, "ok");
            });
            // The cast to UIOpenFolderDialog in OpenDialog works for this kind too, so the file
            // dialog has the same PathText and buttons.
            Assert.Equal(typeof(UIOpenFileDialog), run.Kind);
            Assert.Equal(Path.Combine("/tmp/games", "save.dat"), run.Shown);
            Assert.Equal(1, run.Result);
            Assert.Equal("/tmp/games/other.dat", CoreExecuter.Stack_PeekString());
        }

        [Fact]
        public void OpenFileDialogCancelReturnsZero()
        {
            var run = OpenDialog(CoreExecuter.CommandID.OpenFileDialog, dialog => Press(dialog, "cancel"));
            Assert.Equal(0, run.Result);
            // Cancel returns 0 and leaves an empty string on the stack.
            Assert.Equal("", CoreExecuter.Stack_PeekString());
        }

        /// <summary>
        /// Opens the theme selector as the start and the window do, picks the label and presses
        /// Continue; a restart question is answered Cancel. Gives the number of questions.
        /// </summary>
        private static int ChooseTheme(string label)
        {
            int questions = 0;
            Dialogs.Answer(form =>
            {
                ViewThemeSelector selector = form.Controls.OfType<ViewThemeSelector>().SingleOrDefault();
                // A form without a ViewThemeSelector is taken as the restart question and
                // cancelled.
                if (selector == null)
                {
                    questions++;
                    form.DialogResult = DialogResult.Cancel;
                    return;
                }
                Private.Click(selector, "themeLabel_Click", selector.Controls.Find(label, true).Single());
                // Continue is queued with BeginInvoke, so it runs from the form's message loop
                // after this callback returns.
                form.BeginInvoke((MethodInvoker)(() => Private.Click(selector, "continueLabel_Click")));
            }, () => Program.ShowThemeSelector(null));
            return questions;
        }

        [Fact]
        public void ThemeIsAppliedOnFirstStartAndNeedsARestartLater()
        {
            using (ProgramFolder folder = new ProgramFolder())
            {
                string theme = Path.Combine(folder.System, "Theme.cs");
                try
                {
                    // With Initialized false, the choice takes effect at once and no question is
                    // asked. LightTheme starts false so the switch can be seen.
                    Program.LightTheme = false;
                    Program.Initialized = false;
                    Assert.Equal(0, ChooseTheme("lightLabel"));
                    Assert.Equal("LIGHT", File.ReadAllText(theme));
                    Assert.True(Program.LightTheme);

                    // Once initialized, choosing dark saves DARK but asks for a restart and leaves
                    // LightTheme true.
                    Program.Initialized = true;
                    Assert.Equal(1, ChooseTheme("darkLabel"));
                    Assert.Equal("DARK", File.ReadAllText(theme));
                    Assert.True(Program.LightTheme);
                }
                finally
                {
                    // The static theme state is reset even when an assert fails, so later tests
                    // start dark and uninitialized.
                    Program.LightTheme = false;
                    Program.Initialized = false;
                }
            }
        }

        [Fact]
        public void FirstStartSavesTheChosenLanguage()
        {
            using (ProgramFolder folder = new ProgramFolder())
            {
                try
                {
                    Dialogs.Answer(form =>
                    {
                        ((UILanguageSelector)form).Choices[2].Checked = true;
                        Press(form, "continueButton");
                    }, UILocalization.InitLanguage);
                    Assert.Equal("GER", UILocalization.CurrentLanguage);
                    Assert.Equal("GER", File.ReadAllText(Path.Combine(folder.System, "Language.cs")));
                }
                finally
                {
                    // Reset so later tests run in English.
                    UILocalization.CurrentLanguage = "ENG";
                }
            }
        }
    }
}
