using System;
using System.Windows.Forms;

namespace Terminal
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // The hub unzips the masters into the exe's folder and reads them from the working folder.
            System.IO.Directory.SetCurrentDirectory(Application.StartupPath);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
