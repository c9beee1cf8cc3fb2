using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class TerminalTests
    {
        [Fact]
        public void MainWindowOpensAsMdiContainer()
        {
            using (var form = new Terminal.MainForm())
            {
                form.Show();
                Application.DoEvents();
                Assert.True(form.IsMdiContainer);
                Assert.True(form.Visible);
                form.Close();
            }
        }
    }
}
