using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class TerminalTests
    {
        [Fact]
        public void WithoutALicenceKeyTheHubRefusesAndTheWindowsStayClosed()
        {
            using (var form = new Terminal.MainForm())
            {
                form.Show();
                Application.DoEvents();
                Assert.True(form.IsMdiContainer);
                Assert.Null(form.Hub);
                Assert.False(form.WindowsMenu.Enabled);
                Assert.Contains("license", form.StatusText.Text);
                form.Close();
            }
        }

        [Fact]
        public void TheHubOpensTheClientsWindowsAsChildren()
        {
            using (new Licensed())
            using (var form = new Terminal.MainForm())
            {
                form.Show();
                Application.DoEvents();
                Assert.NotNull(form.Hub);
                Assert.Same(form, form.Hub.MdiParent);
                form.WindowsMenu.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "&Market Movement").PerformClick();
                Assert.Single(form.MdiChildren);
                Assert.IsType<HelperUtility.MarketMovement>(form.MdiChildren[0]);
                form.Close();
            }
        }
    }
}
