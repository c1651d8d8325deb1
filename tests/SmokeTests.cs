using System.IO;
using System.Windows.Forms;
using Lanrenex;
using Lanrenex.Classes;
using Xunit;

namespace Lanrenex.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void MessageBoxIsAnswered()
        {
            string text = null;
            Dialogs.Answer(form => { text = form.Text + "|" + form.Controls.Count; form.Close(); }, () => MessageBox.Show("hello", "title"));
            Assert.Equal("title", text.Split('|')[0]);
        }

        [Fact]
        public void ServersServeAFile()
        {
            using (Servers servers = new Servers())
            {
                File.WriteAllText(Path.Combine(servers.Folder, "a.txt"), "abc");
                Assert.Equal("abc", new NetStreamHTTP().ReadFileText("a.txt"));
                Assert.Equal("abc", new NetStreamFTP().ReadFileText("a.txt"));
            }
        }
    }
}
