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
            // The install folders the hub's paths name (BroadCastConverterObj's static constructor).
            foreach (string folder in new[] { "Alerts", "Bin", "DATA", "Error Log", "ExportFiles", "Masters", "Scans", "DailyScans", "Setting", "StrategySettings", "Study", "BulkProfitability" })
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(Application.StartupPath, folder));
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
