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

        [Fact]
        public void ClosingATrackerWithoutAnEodLoginShowsItsSubscriptionAsAChild()
        {
            using (new Licensed())
            using (var form = new Terminal.MainForm())
            {
                form.Show();
                Application.DoEvents();
                form.WindowsMenu.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "Con&dition Tracker").PerformClick();
                form.MdiChildren.OfType<HelperUtility.Condition_Tracker>().Single().Close();
                Application.DoEvents();
                Assert.False(form.IsDisposed);
                Assert.IsType<HelperUtility.Subscription>(form.MdiChildren.Single());
                form.Close();
            }
        }
    }
}
