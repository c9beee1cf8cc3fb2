using System;
using System.Windows.Forms;
using HelperUtility;

namespace Terminal
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // File names without a folder are read from the working folder.
            System.IO.Directory.SetCurrentDirectory(Application.StartupPath);
            CreateFolders();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }

        /// <summary>
        /// The install folders the hub's paths name (BroadCastConverterObj's static constructor) and
        /// the folders below them that the windows save to: the strategy window's grid layout
        /// (Setting\stg), screen logs (Bin\Current_Screen) and trade lists (Study\ an exchange's
        /// letter), and find scrip's export (Files\Master\ExportedData).
        /// </summary>
        internal static void CreateFolders()
        {
            foreach (string folder in new[] { BroadCastConverterObj.AlertsPath, BroadCastConverterObj.BinPath, BroadCastConverterObj.DataNewPath, BroadCastConverterObj.ErrorLogPath,
                BroadCastConverterObj.ExportFilePath, BroadCastConverterObj.MastersPath, BroadCastConverterObj.ScanPath, BroadCastConverterObj.DailyScanPath,
                BroadCastConverterObj.SettingPath, BroadCastConverterObj.StrategySettingPath, BroadCastConverterObj.StudyPath, BroadCastConverterObj.BulkProfitabilityPath,
                BroadCastConverterObj.SettingPath + "stg", BroadCastConverterObj.BinPath + "Current_Screen", FindScripCodeByScripName.ExportFilePath })
                System.IO.Directory.CreateDirectory(folder);
            foreach (char exch in "NBCDMSXYFE")
                System.IO.Directory.CreateDirectory(BroadCastConverterObj.StudyPath + exch);
        }
    }
}
