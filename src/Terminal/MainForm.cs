using System;
using System.Configuration;
using System.Windows.Forms;

namespace Terminal
{
    /// <summary>The client's main window: an MDI container whose menu opens the client's windows.</summary>
    public class MainForm : Form
    {
        internal readonly MenuStrip Menu = new MenuStrip();
        internal readonly ToolStripMenuItem FileMenu = new ToolStripMenuItem("&File");

        public MainForm()
        {
            Text = "Terminal";
            IsMdiContainer = true;
            Size = new System.Drawing.Size(1024, 700);
            WindowState = FormWindowState.Maximized;
            FileMenu.DropDownItems.Add("E&xit", null, (s, e) => Close());
            Menu.Items.Add(FileMenu);
            MainMenuStrip = Menu;
            Controls.Add(Menu);
        }

        /// <summary>A setting of the exe's .config, or the default when it holds none.</summary>
        internal static string Setting(string key, string defaultValue)
        {
            return ConfigurationManager.AppSettings[key] ?? defaultValue;
        }
    }
}
