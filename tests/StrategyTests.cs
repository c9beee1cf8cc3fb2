using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CommonTypes.EOD;
using HelperUtility;
using RpnParser;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The strategy windows as the Terminal's Windows menu opens them on the hub (StrategyClient):
    /// the back-tester, the trade-guide signal tracker, the event, condition and shifting trackers.
    /// The client's numbered texts are tokens here (no setting names them), so a condition names
    /// a quote field or function by the token its id gives.
    /// </summary>
    public class StrategyTests
    {
        private static string T(int id)
        {
            return StringResources.Strings.GetString(id);
        }

        /// <summary>
        /// A strategy study file as the strategy window reads it (version 195): a long-only
        /// Strategy Pro (sub-study 2) entering when the close crosses above its 3-day simple
        /// average (the crossover study, sub-study 3, line 1) and leaving when it crosses below
        /// (line 0), the average itself (sub-studies 4 and 5) as the entry and exit lines, a
        /// 100000 stake a trade, over the last 29 bars. Inputs above 5 name sub-study input - 4.
        /// </summary>
        private static void WriteStudy(string path, char exch, int code, int maxHoldBars = 1000, char period = 'D', int barSeconds = 0, int entryDelay = 0)
        {
            var subs = new TStudyDefinitionRecord[6];
            var pro = new TStudyDefinitionRecord { UID = 32002 };
            pro.InputRec.Input1 = 1;
            pro.InputRec.Input2 = 7;
            pro.InputRec.Input5 = 0;
            pro.InputRec.Input6 = 7;
            pro.InputRec.Input7 = 8;
            pro.InputRec.Input14 = 9;
            pro.InputRec.Input15 = 1;
            pro.InputRec.Input16 = 1;
            pro.SRecord.StartBar = -29;
            pro.SRecord.LongAmount = 100000;
            pro.SRecord.NearQty = 1;
            pro.SRecord.MaxHoldBars = maxHoldBars;
            pro.SRecord.EntryDelay = entryDelay;
            subs[2] = pro;
            subs[3] = new TStudyDefinitionRecord { UID = 29004 };
            subs[3].InputRec.Input1 = 1;
            subs[3].MACD.AvgPeriod = 3;
            subs[4] = new TStudyDefinitionRecord { UID = 10002 };
            subs[4].InputRec.Input1 = 1;
            subs[4].SMA.AvgPeriod = 3;
            subs[5] = subs[4];
            using (var w = new BinaryWriter(File.Create(path.Replace('\\', '/'))))
            {
                // Version, metadata length, metadata (file date), exchange, code, bar size, period.
                w.Write(195);
                w.Write(4);
                w.Write(0);
                w.Write((byte)exch);
                w.Write(code);
                w.Write(barSeconds);
                w.Write((byte)period);
                w.Write(subs.Length);
                for (int i = 0; i < subs.Length; i++)
                {
                    w.Write(i);
                    w.Write(subs[i].ToByteArray());
                    w.Write(new byte[70]);
                }
            }
        }

        /// <summary>
        /// The strategy window with the study of WriteStudy loaded for RELIANCE (and TCS), the way
        /// its load button hands a picked file on, and (history) their daily history fetched with
        /// "EOD data".
        /// </summary>
        private static StrategyForm OpenStrategyWithStudy(StrategyClient client, bool history = true, int maxHoldBars = 1000, bool tcs = false, int entryDelay = 0)
        {
            // The window's history database settings (any connection string).
            File.WriteAllText(client.Folder + "StrategySettingPath/RTDB.TXT", "Server=127.0.0.1" + Environment.NewLine);
            var form = client.Open<StrategyForm>("&Strategy");
            var scrips = new Dictionary<string, int> { { "RELIANCE", 2885 } };
            if (tcs)
                scrips.Add("TCS", 11536);
            foreach (var scrip in scrips)
            {
                string file = BroadCastConverterObj.ScanPath + "PAIR_" + scrip.Key + "_1.stkD";
                WriteStudy(file, 'N', scrip.Value, maxHoldBars, entryDelay: entryDelay);
                StrategyClient.Call(form, "LoadStudyFile", file, 0);
            }
            StrategyClient.Call(form, "LoadStrategyGrid");
            if (!history)
                return form;
            // The window reads the history file a fixed 500 ms after its request: the test makes
            // the hub's same request first and waits until the reply's 30 days are in the file.
            foreach (int code in scrips.Values)
            {
                string eod = IntellectExtensions.MakeEODFileName('N', code).Replace('\\', '/');
                client.Hub.ShowEODChartForSignalScanner('N', code);
                Assert.True(StrategyClient.WaitFor(() => File.Exists(eod) && new FileInfo(eod).Length == 30 * Marshal.SizeOf(typeof(TEODDataReplyRecord)), 30000));
            }
            ((Button)StrategyClient.Get(form, "CloseButton")).PerformClick();
            Assert.True(StrategyClient.WaitFor(() => Studies(form).All(s => s.ScripInfo[0].EODHistoryRecvd), 30000));
            return form;
        }

        private static StudyLoadDefRec[] Studies(StrategyForm form)
        {
            return (StudyLoadDefRec[])StrategyClient.Get(form, "StudyRecords");
        }

        /// <summary>
        /// Ticks the study's Run box and starts it, then "Load history" (asked first: yes) runs the
        /// back-test in the background; its report offer is declined. The trades grid.
        /// </summary>
        private static DataGridView BackTest(StrategyClient client, StrategyForm form)
        {
            var strategies = (DataGridView)StrategyClient.Get(form, "strategyGrid");
            strategies[8, 0].Value = true;
            ((Button)StrategyClient.Get(form, "RefreshButton")).PerformClick();
            Assert.Equal(TNewRunningStatus.RUNNING, Studies(form)[0].Status);
            ((RadioButton)StrategyClient.Get(form, "DisplayRadio")).Checked = true;
            ((CheckBox)StrategyClient.Get(form, "ReturnSignalsCheck")).Checked = true;
            client.Answer = DialogResult.Yes;
            ((Button)StrategyClient.Get(form, "ResetButton")).PerformClick();
            client.Answer = DialogResult.No;
            var worker = (System.ComponentModel.BackgroundWorker)StrategyClient.Get(form, "LoadWorker");
            Assert.True(StrategyClient.WaitFor(() => !worker.IsBusy, 60000));
            return (DataGridView)StrategyClient.Get(form, "DailyGrid");
        }

        [Fact]
        public void StrategyBackTestsAStudyOverTheDailyHistoryFromTheEodServer()
        {
            using (var client = new StrategyClient())
            {
                var form = OpenStrategyWithStudy(client);
                var strategies = (DataGridView)StrategyClient.Get(form, "strategyGrid");
                Assert.Equal("RELIANCE", strategies[4, 0].Value);
                Assert.Equal(30, Studies(form)[0].ScripInfo[0].DataArray.Length);
                DataGridView trades = BackTest(client, form);
                Assert.True(StrategyClient.WaitFor(() => trades.Rows.Count == 5));

                // Export writes the listed trades.
                ((CheckBox)StrategyClient.Get(form, "ExportCheckBox")).Checked = true;
                Click(form, "ConnectButton", 1);
                string report = Directory.GetFiles(BroadCastConverterObj.ExportFilePath.Replace('\\', '/'), "Report*.csv").Single();
                Assert.Equal(6, File.ReadAllLines(report).Length);
                // The back-test's own report (Load history, returned signals) has the first
                // trade's exit date under ExitDt (column 8) and its rate under ExitRt (column 9).
                string backTest = Directory.GetFiles(BroadCastConverterObj.ExportFilePath.Replace('\\', '/'), "*Report.csv").Single(f => !Path.GetFileName(f).StartsWith("Report"));
                string[] exit = File.ReadAllLines(backTest).Select(l => l.Split(',')).Single(c => c[3] == "1");
                Assert.Equal(new DateTime(2024, 5, 17).ToString("dd/MM/yyyy"), exit[8]);
                Assert.Equal("2604.62", exit[9]);
                // Its header names each value: the net profit as a percentage of 100000 (529.35:
                // 0.53) and the days from 05-14 to 05-17 (4).
                string[] header = File.ReadLines(backTest).First().Split(',');
                Assert.Equal(header.Length, exit.Length);
                Assert.Equal("0.53", exit[Array.IndexOf(header, "ProfitBackTest")]);
                Assert.Equal("4", exit[Array.IndexOf(header, "NoOfDays")]);

                // By hand from EodData.csv: the close crosses above its 3-day average on 2024-05-14
                // (2590.69 over 2581.92, after 2576.63 under 2588.69) and below it on 2024-05-17
                // (2604.62 under 2615.29); 100000 buys 38 shares at 2590.69, and
                // (2604.62 - 2590.69) * 38 = 529.34 (the window works in single precision: 529.35).
                DataGridViewRow first = trades.Rows.Cast<DataGridViewRow>().Single(r => (int)r.Cells[3].Value == 1);
                Assert.Equal(38, first.Cells[5].Value);
                Assert.Equal(new DateTime(2024, 5, 14), first.Cells[6].Value);
                Assert.Equal(new DateTime(2024, 5, 17).ToString(), first.Cells[8].Value);
                Assert.Equal("2590.69", first.Cells[7].Value);
                Assert.Equal("2604.62", first.Cells[9].Value);
                Assert.InRange(double.Parse((string)first.Cells[11].Value), 529.33, 529.35);
                // The fifth trade opens on the last bar (2553.46 over 2550.68) and is still open.
                double[] expected = { 529.34, 1294.28, -393.68, -951.14, 0 };
                double[] pl = trades.Rows.Cast<DataGridViewRow>().OrderBy(r => (int)r.Cells[3].Value).Select(r => double.Parse((string)r.Cells[11].Value)).ToArray();
                Assert.Equal(expected.Length, pl.Length);
                for (int i = 0; i < pl.Length; i++)
                    Assert.InRange(pl[i], expected[i] - 0.011, expected[i] + 0.011);
                // Strike rate: two of the five trades gain.
                Assert.Equal(40f, Studies(form)[0].ScripInfo[0].StrikeRate);

                // Export data writes each bar under its header, dated with its time or, with
                // the knowledge-base choice, by its day: the first, EodData.csv's 2024-05-03.
                string data = (BroadCastConverterObj.ExportFilePath + "RELIANCE_" + DateTime.Now.ToString("dd-MM-yyyy") + ".txt").Replace('\\', '/');
                client.Answer = DialogResult.OK;
                foreach (string day in new[] { "2024-05-03 00:00:00", "2024-05-03" })
                {
                    ((RadioButton)StrategyClient.Get(form, "UseOaDatesRadio")).Checked = day.Length == 10;
                    Click(form, "exportStudiesButton", 5);
                    string[] lines = File.ReadAllLines(data);
                    Assert.Equal("DateTime,Open,High,Low,Close,Volume", lines[0]);
                    Assert.Equal(day + ",2740.66,2754.93,2711.21,2712.78,761913", lines[1]);
                }
            }
        }

        [Fact]
        public void StrategyClosesATradeAtTheNextCloseWhenItsHoldingLimitIsZero()
        {
            using (var client = new StrategyClient())
            {
                DataGridView trades = BackTest(client, OpenStrategyWithStudy(client, maxHoldBars: 0));
                Assert.True(StrategyClient.WaitFor(() => trades.Rows.Count == 5));
                // The 2024-05-14 buy of 38 at 2590.69 closes at the next close, 2627.48.
                DataGridViewRow first = trades.Rows.Cast<DataGridViewRow>().Single(r => (int)r.Cells[3].Value == 1);
                Assert.Equal(new DateTime(2024, 5, 15).ToString(), first.Cells[8].Value);
                Assert.Equal("2627.48", first.Cells[9].Value);
                Assert.InRange(double.Parse((string)first.Cells[11].Value), 1398.01, 1398.03);
            }
        }

        [Fact]
        public void StrategyEntersADayLateWithAnEntryDelayOfOneAndOnTheLastBarForItsSignal()
        {
            using (var client = new StrategyClient())
            {
                DataGridView trades = BackTest(client, OpenStrategyWithStudy(client, entryDelay: 1));
                Assert.True(StrategyClient.WaitFor(() => trades.Rows.Count == 5));
                // The 2024-05-14 signal buys at the next close, 2627.48; the signal on the last bar
                // (2024-06-13) buys at that bar's close, 2553.46: 100000 buys 39 shares.
                DataGridViewRow[] rows = trades.Rows.Cast<DataGridViewRow>().OrderBy(r => (int)r.Cells[3].Value).ToArray();
                Assert.Equal("2627.48", rows[0].Cells[7].Value);
                Assert.Equal(new DateTime(2024, 6, 13), rows[4].Cells[6].Value);
                Assert.Equal("2553.46", rows[4].Cells[7].Value);
                Assert.Equal(39, rows[4].Cells[5].Value);
            }
        }

        [Fact]
        public void StrategySignalLogsAndCloseTradeDateADailyStudysTradesByTheirDays()
        {
            string timings = Path.Combine(Application.StartupPath, "broadcastmsgtimings.ini");
            File.WriteAllLines(timings, new[] { "1,PREOPEN,09:00,15:30", "2,TRADING,09:15,15:30", "3,POSTCLOSE,15:40,16:00" });
            try
            {
                using (var client = new StrategyClient())
                {
                    var form = OpenStrategyWithStudy(client);
                    DataGridView trades = BackTest(client, form);
                    Assert.True(StrategyClient.WaitFor(() => trades.Rows.Count == 5));
                    // Signal logs: the four closed trades' entries and exits and the open trade's
                    // entry, each dated by its bar (the back-test's trades, by hand from EodData.csv).
                    Click(form, "StartButton");
                    string[] log = File.ReadAllText(((string)StrategyClient.Get(form, "LogFilePath")).Replace('\\', '/')).Split(new[] { "TIME " }, StringSplitOptions.RemoveEmptyEntries);
                    int[] days = { 514, 517, 521, 527, 603, 604, 605, 610, 613 };
                    Assert.Equal(days.Length, log.Length);
                    for (int i = 0; i < days.Length; i++)
                        Assert.EndsWith("-" + new DateTime(2024, days[i] / 100, days[i] % 100).ToString(), log[i]);

                    // Import timings (its dialog cancelled) lets the live tick in; the same study
                    // loaded again, its bars not yet loaded, stands after it. The tick's price
                    // reaches the open trade's row (column 22) all the same.
                    client.Files = "";
                    Click(form, "AddButton");
                    StrategyClient.Call(form, "LoadStudyFile", BroadCastConverterObj.ScanPath + "PAIR_RELIANCE_1.stkD", 0);
                    client.Trade('N', 2885, new DateTime(2024, 6, 14, 9, 16, 5), 2560f, 100, 100);
                    Assert.True(StrategyClient.WaitFor(() => Studies(form)[0].ScripInfo[0].CurrentRate == 2560f));
                    DataGridViewRow open = trades.Rows.Cast<DataGridViewRow>().Single(r => (int)r.Cells[3].Value == 5);
                    Assert.Equal("2560.00", open.Cells[22].Value);
                    // Close trade on the open trade closes it on the tick's day; published, the
                    // signal carries the study's strike rate, two of five trades gaining: 40.
                    TradeGuideSignalRecord sent = default(TradeGuideSignalRecord);
                    client.Hub.SSDataOut += (header, records) =>
                    {
                        if (new string(records[0].TradeGuideSignalRec.Status).StartsWith("TARGET"))
                            sent = records[0].TradeGuideSignalRec;
                    };
                    ((CheckBox)StrategyClient.Get(form, "publishSignalsCheckBox")).Checked = true;
                    trades.CurrentCell = open.Cells[3];
                    client.Answer = DialogResult.Yes;
                    Click(form, "ExecuteButton", 1);
                    Assert.Equal("-", open.Cells[10].Value);
                    Assert.Equal(new DateTime(2024, 6, 14), open.Cells[8].Value);
                    Assert.Equal(2560f, Studies(form)[0].ScripInfo[0].SignalsData.Last().ExitRate);
                    Assert.True(StrategyClient.WaitFor(() => sent.Code == 2885));
                    Assert.Equal(40f, sent.StrikeRate);
                }
            }
            finally
            {
                File.Delete(timings);
            }
        }

        [Fact]
        public void StrategyOptimisesTwoScripsWithEachValueOfAParameterFile()
        {
            using (var client = new StrategyClient())
            {
                var form = OpenStrategyWithStudy(client, tcs: true);
                var strategies = (DataGridView)StrategyClient.Get(form, "strategyGrid");
                strategies[8, 0].Value = true;
                strategies[8, 1].Value = true;
                Click(form, "addSelectedButton", 7);
                var runs = (DataGridView)StrategyClient.Get(form, "resultsGrid");
                Assert.Equal(2, runs.Rows.Count);

                // The parameter file: each scrip's code and strategy (the pair strategy, 63), then
                // the target of its Strategy Pro (sub-study 2) at 30 and at 60.
                string parameters = client.Folder + "Parameters.csv";
                File.WriteAllLines(parameters, new[] { "Code|0|0,Name|0|0,Strategy|0|0,Target|2|0,Param,IsPositionalWMA",
                    "2885,RELIANCE,63,30,,0", "2885,RELIANCE,63,60,,0", "11536,TCS,63,30,,0", "11536,TCS,63,60,,0" });
                client.Files = parameters;
                Click(form, "gridExportButton");
                ((CheckBox)StrategyClient.Get(form, "gridWrapCheck")).Checked = true;
                Click(form, "gridRefreshButton");
                Assert.True(StrategyClient.WaitFor(() => runs.Rows.Cast<DataGridViewRow>().All(r => Equals(r.Cells[4].Value, 100)), 60000));

                // A report per value. By hand, RELIANCE with a target 30 over the entry: the
                // back-test's trades of 38 bought at 2590.69, 2600.86 and 2612.53 reach it on
                // 2024-05-15, 05-24 and 06-07 (highs 2635.08, 2657.59, 2647.99): 3 x 30 x 38 = 3420
                // with the 06-03 trade's -393.68, 3026.32, three of four gaining; a target 60 is never
                // reached: the back-test's 478.80, two of four.
                string[] reports = Directory.GetFiles(BroadCastConverterObj.BulkProfitabilityPath.Replace('\\', '/'), "*", SearchOption.AllDirectories);
                Func<string, string> result = row => File.ReadAllLines(reports.Single(f => f.Contains(row))).Last();
                Assert.Equal(4, reports.Length);
                Assert.Equal("RELIANCE,4,4,0,75,25,3026,3026", result("2885,RELIANCE,63,30"));
                Assert.Equal("RELIANCE,4,4,0,50,50,478,478", result("2885,RELIANCE,63,60"));
                Assert.StartsWith("TCS,", result("11536,TCS,63,30"));
            }
        }

        [Fact]
        public void TheStrategySettingsComeBackAsSaved()
        {
            using (var client = new StrategyClient(false))
            {
                // The strategy settings from the Windows menu: the third sizing choice, the second
                // start choice, the first end choice and the second rate, saved with its Save
                // button; then the other choices, and the file loaded with its Load button.
                FormStrategySettings settings = client.Open<FormStrategySettings>("Strategy Settin&gs");
                RadioButton[] saved = { settings.Fixed_Quantity, settings.Startdate_radioButton, settings.endBar_radioButton, settings.signalrate };
                RadioButton[] others = { settings.Fixd_Posn_Size, settings.startbar_radioButton, settings.endDate_radioButton, settings.entryrate };
                foreach (RadioButton choice in saved)
                    choice.Checked = true;
                client.Files = client.Folder + "Mine.ini";
                ((Button)StrategyClient.Get(settings, "button3")).PerformClick();
                foreach (RadioButton choice in others)
                    choice.Checked = true;
                client.Files = client.Folder + "Mine.ini";
                ((Button)StrategyClient.Get(settings, "button4")).PerformClick();
                Assert.Equal(new[] { "Fixed Quantity in Lots", "Start Date", "EndBar", "Signal rate" },
                    saved.Select(b => string.Join("+", b.Parent.Controls.OfType<RadioButton>().Where(r => r.Checked).Select(r => r.Text))));
            }
        }

        /// <summary>The file dialog's answer for files under the client's folder.</summary>
        private static string Quoted(params string[] paths)
        {
            return string.Join(" ", paths.Select(p => "\"" + p.Replace('\\', '/') + "\""));
        }

        private static void Click(StrategyForm form, string button, int tab = -1)
        {
            if (tab >= 0)
                ((TabControl)StrategyClient.Get(form, "mainTabs")).SelectedIndex = tab;
            ((Button)StrategyClient.Get(form, button)).PerformClick();
            Application.DoEvents();
        }

        [Fact]
        public void StrategyLoadsTheStudyFilesItPublishesFromAReferenceStudy()
        {
            using (var client = new StrategyClient(false))
            {
                var form = client.Open<StrategyForm>("&Strategy");
                // A reference study for RELIANCE and a bulk list naming TCS: Publish bulk copies
                // the reference for TCS into the study folder as Pair_TCS.cht.
                string reference = BroadCastConverterObj.ScanPath + "Pair_RELIANCE.cht";
                WriteStudy(reference, 'N', 2885);
                File.WriteAllText((BroadCastConverterObj.ScanPath + "bulk.txt").Replace('\\', '/'), "TCS,11536" + Environment.NewLine);
                client.Files = reference.Replace('\\', '/');
                Click(form, "moveDownButton", 5);
                client.Files = (BroadCastConverterObj.ScanPath + "bulk.txt").Replace('\\', '/');
                Click(form, "moveUpButton", 5);
                Click(form, "removeRuleButton", 5);

                // Load studies, the Pair type chosen, with the reference and the published file.
                ((ComboBox)StrategyClient.Get(form, "cb_strtgytype")).SelectedIndex = 0;
                client.Files = Quoted(reference, BroadCastConverterObj.StudyPath + "Pair_TCS.cht");
                Click(form, "loadStudiesButton");
                var strategies = (DataGridView)StrategyClient.Get(form, "strategyGrid");
                Assert.Equal(2, strategies.Rows.Count);
                Assert.Equal("RELIANCE", strategies[4, 0].Value);
                Assert.Equal("TCS", strategies[4, 1].Value);
                Assert.Equal("Pair", strategies[1, 1].Value);
                Assert.Equal(11536, Studies(form)[1].ScripInfo[0].CurCode);
            }
        }

        [Fact]
        public void StrategyLoadsAStudyFileIntoASectionOtherThanTheFirst()
        {
            using (var client = new StrategyClient(false))
            {
                var form = client.Open<StrategyForm>("&Strategy");
                string file = BroadCastConverterObj.ScanPath + "Pair_RELIANCE.cht";
                WriteStudy(file, 'N', 2885);
                StrategyClient.Call(form, "LoadStudyFile", file, 1);
                StudyLoadDefRec study = Studies(form).Single();
                Assert.Equal(1, study.Section);
                Assert.Equal(TNewRunningStatus.STOPPED, study.Status);
                // The file's six sub-studies, the Strategy Pro (2) among them.
                Assert.Equal(6, study.SubStudies.Length);
                Assert.Equal(32002, study.Study.UID);
            }
        }

        [Fact]
        public void AStudyFileThatFailsToLoadLeavesNoStudyAndNoOpenFile()
        {
            using (var client = new StrategyClient(false))
            {
                var form = client.Open<StrategyForm>("&Strategy");
                // A study file tagged version 191, a tag (180 to 195) whose layout the upgrade
                // doesn't know: each load fails, with the file closed and no study left behind.
                string file = BroadCastConverterObj.ScanPath + "PAIR_RELIANCE_1.stkD";
                WriteStudy(file, 'N', 2885);
                using (var w = new BinaryWriter(File.OpenWrite(file.Replace('\\', '/'))))
                    w.Write(191);
                foreach (string load in new[] { "LoadStudyFile", "LoadStudyFile2" })
                {
                    Assert.ThrowsAny<Exception>(() => StrategyClient.Call(form, load, file, 0));
                    Assert.Empty(Studies(form));
                    new FileStream(file.Replace('\\', '/'), FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
                }
            }
        }

        [Fact]
        public void StrategyExportsByTimeTheTradesOfTheExchangesTheTimeFileGivesASessionFor()
        {
            string timeFile = Path.Combine(Application.StartupPath, "Timefile.txt");
            try
            {
                using (var client = new StrategyClient(false))
                {
                    var form = client.Open<StrategyForm>("&Strategy");
                    // RELIANCE on NSE and on BSE, both ticked; the time file gives NSE alone a
                    // session (09:15 to 15:30).
                    foreach (var scrip in new[] { Tuple.Create('N', 2885), Tuple.Create('B', 500325) })
                    {
                        string file = BroadCastConverterObj.ScanPath + "PAIR_" + scrip.Item1 + scrip.Item2 + "_1.stkD";
                        WriteStudy(file, scrip.Item1, scrip.Item2);
                        StrategyClient.Call(form, "LoadStudyFile", file, 0);
                    }
                    StrategyClient.Call(form, "LoadStrategyGrid");
                    var strategies = (DataGridView)StrategyClient.Get(form, "strategyGrid");
                    strategies[8, 0].Value = true;
                    strategies[8, 1].Value = true;
                    File.WriteAllText(timeFile, "1," + Studies(form)[0].ScripInfo[0].ExPos + ",09:15,15:30" + Environment.NewLine);
                    DateTime t = new DateTime(2024, 6, 14, 9, 16, 5);
                    foreach (char exch in new[] { 'N', 'B' })
                    {
                        int code = exch == 'N' ? 2885 : 500325;
                        client.Trade(exch, code, t, 2560f, 100, 100);
                        client.Trade(exch, code, t.AddSeconds(30), 2565f, 50, 150);
                        client.Trade(exch, code, t.AddSeconds(60), 2570f, 50, 200);
                    }
                    Click(form, "exportTradesButton", 5);
                    string data = Directory.GetFiles(BroadCastConverterObj.ExportFilePath.Replace('\\', '/'), "Data_for_*.txt").Single();
                    Assert.Contains("Export", client.Boxes);
                    // NSE's trades alone, in one-minute bars stamped with their last trade: open,
                    // high, low and close of 2560 and 2565, then of the last trade, 2570; the
                    // volumes are the rises of the cumulative quantities, 100 + 50 and 50.
                    Assert.Equal(new[] { "N,2885,2024-06-14 09:16:35,2560,2565,2560,2565,150", "N,2885,2024-06-14 09:17:05,2570,2570,2570,2570,50" },
                        File.ReadAllLines(data));
                }
            }
            finally
            {
                File.Delete(timeFile);
            }
        }

        [Fact]
        public void RmiSmoothsItsGainsAndLossesOverItsOwnPeriod()
        {
            // One-bar moves smoothed over 2 bars, from bar 8 (the first it computes): a rise of 2
            // gives an up average of 2 / 2 = 1; a fall of 1 then halves it to 0.5 and gives a down
            // average of 1 / 2 = 0.5, so RMI = 100 - 100 / (1 + 0.5 / 0.5) = 50.
            float[] closes = { 10, 10, 10, 10, 10, 10, 10, 10, 12, 11 };
            Assert.Equal(50f, HelperUtility.Studies.CalculateRMI(1, 2, closes)[9]);
        }

        [Fact]
        public void TheNotOfSignalWithAnotherActionOrsTheInputsTwoLines()
        {
            float[][] input = { new float[] { 0, 1, 0, 0 }, new float[] { 0, 0, 1, 0 } };
            Assert.Equal(new float[] { 0, 1, 1, 0 }, HelperUtility.Studies.CalculateNotOfSignal(input, 0, 0)[0]);
        }

        [Fact]
        public void TheDirectionalLinesTakeAGapDownIntoTheTrueRange()
        {
            // A bar from 10 (high and close) gaps down to 8-7: its down move 9 - 7 = 2 over its
            // true range, 10 - 7 = 3 (not its own range, 1), gives a -DI of 66.67 over one bar.
            float[][] adx = HelperUtility.Studies.CalculateADX(1, new float[] { 10, 8 }, new float[] { 9, 7 }, new float[] { 10, 7.5f });
            Assert.InRange(adx[1][1], 66.66f, 66.67f);
        }

        [Fact]
        public void TheAdxStartsFromTheMeanOfItsFirstDirectionalIndices()
        {
            // Highs and lows rising by 1 a bar: each directional index is 100 (no down move), so
            // over 2 bars the ADX, their mean and Wilder average from bar 4, stays at 100.
            float[] highs = { 10, 11, 12, 13, 14, 15 };
            float[][] adx = HelperUtility.Studies.CalculateADX(2, highs, highs.Select(h => h - 1).ToArray(), highs.Select(h => h - 0.5f).ToArray());
            Assert.Equal(new float[] { 0, 0, 0, 0, 100, 100 }, adx[2]);
        }

        [Fact]
        public void TheBackTestEnginesCountEachTradesHoldingLimitFromItsOwnEntry()
        {
            // Twelve daily bars closing at 100, 101, ... 111. Long signals (line 1) on bars 2 and
            // 8, a short signal (line 0) on bar 3, each side's signal line the other's exit, at
            // the close, a holding limit of two bars: the bar-2 buy is reversed on bar 3, the
            // bar-3 sale closed by the limit on bar 5, the bar-8 buy by the limit on bar 10.
            float[] close = Enumerable.Range(100, 12).Select(c => (float)c).ToArray();
            float[] high = close.Select(c => c + 1).ToArray();
            float[] low = close.Select(c => c - 1).ToArray();
            int[] dates = Enumerable.Range(45300, 12).ToArray();
            var record = new StrategiesRecord { LongAmount = 100000, NearQty = 1, MaxHoldBars = 2 };
            foreach (bool optimisation in new[] { false, true })
            {
                var signals = new float[][] { new float[12], new float[12] };
                signals[1][2] = signals[1][8] = signals[0][3] = 1;
                float[][] none = new float[2][];
                StrategySignalRecords[] trades;
                if (optimisation)
                    HelperUtility.Studies.CalculateStrategyProUltimateOptimization(signals, none, signals, none, signals, none, signals, none, none, new[] { close, close }, high, low, close, high, low, dates, record, 'D', 1, 0, 0, 0, 0, 0, 1, 0, 0, 1, 2, out trades, true);
                else
                    HelperUtility.Studies.CalculateStrategyProUltimate(signals, none, signals, none, signals, none, signals, none, none, new[] { close, close }, high, low, close, high, low, dates, record, 'D', 1, 0, 0, 0, 0, 0, 1, 0, 0, 1, 2, out trades);
                Assert.Equal(new[] { "0 102 103", "1 103 105", "0 108 110" },
                    trades.Select(t => t.TradeType + " " + t.EntryRate + " " + t.ExitRate).ToArray());
            }
        }

        [Fact]
        public void TheBackTestEnginesSlipEachExitAgainstTheTradeAndLeaveTheExitRatesAsGiven()
        {
            // Eighteen bars at 100 (high 102, low 98), 1% slippage, 100000 a trade (1000 units at
            // the close): a buy on bar 1 sold on its exit signal on bar 2, a sale on bar 4 bought
            // back on its exit on bar 5, a buy on bar 7 and a sale on bar 12 closed by a 3-bar
            // limit. Each exit fills 1 against the trade (a sale at 99, a buy at 100 + 1), so
            // each loses 1000 and the money profit ends at -4000.
            float[] close = Enumerable.Repeat(100f, 18).ToArray();
            float[] high = close.Select(c => c + 2).ToArray();
            float[] low = close.Select(c => c - 2).ToArray();
            int[] dates = Enumerable.Range(45300, 18).ToArray();
            var record = new StrategiesRecord { LongAmount = 100000, ShortAmount = 100000, NearQty = 1, MaxHoldBars = 3, Slippage = 1 };
            foreach (bool optimisation in new[] { false, true })
            {
                float[][] longEntry = { new float[18] }, longExit = { new float[18] }, shortEntry = { new float[18] }, shortExit = { new float[18] };
                longEntry[0][1] = longExit[0][2] = shortEntry[0][4] = shortExit[0][5] = longEntry[0][7] = shortEntry[0][12] = 1;
                float[][] none = new float[2][];
                float[][] rates = { close.ToArray(), close.ToArray() };
                StrategySignalRecords[] trades;
                float[][] lines = optimisation
                    ? HelperUtility.Studies.CalculateStrategyProUltimateOptimization(longEntry, none, longExit, none, shortEntry, none, shortExit, none, none, rates, high, low, close, high, low, dates, record, 'D', 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 2, out trades, true)
                    : HelperUtility.Studies.CalculateStrategyProUltimate(longEntry, none, longExit, none, shortEntry, none, shortExit, none, none, rates, high, low, close, high, low, dates, record, 'D', 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 2, out trades);
                Assert.Equal(new[] { "0 1 2", "1 4 5", "0 7 10", "1 12 15" },
                    trades.Select(t => t.TradeType + " " + t.StartBarofTrade + " " + t.EndBarofTrade).ToArray());
                Assert.Equal(-4000f, lines[4][17]);
                Assert.Equal(close, rates[1]);
            }
        }

        [Fact]
        public void TheStrategyReportTakesAFractionalSecondParameterOfAStochasticRsiAbsolute()
        {
            using (var client = new StrategyClient())
            {
                var form = OpenStrategyWithStudy(client);
                BackTest(client, form);
                // After a back-test, sub-study 1 a Stochastic RSI Absolute, its second parameter
                // at 0.5 in the parameter file: the report lists the row.
                Studies(form)[0].SubStudies[1].SubStudy.UID = (int)TNewStudies.Stochastic_RSI_Absolute;
                string parameters = client.Folder + "Absolute.csv";
                File.WriteAllLines(parameters, new[] { "Abs|1|2", "0.5" });
                StrategyClient.Call(form, "BuildStrategyReport", new TOptimisationRecord { StudyPos = 0, FName = parameters });
                string export = BroadCastConverterObj.ExportFilePath.Replace('\\', '/');
                Assert.True(StrategyClient.WaitFor(() => Directory.GetFiles(export, "*.txt").Any(f => File.ReadAllLines(f).Any(l => l.StartsWith("0.5,,")))));
            }
        }

        [Fact]
        public void StrategyOptimisesTheRangeSetInTheParameterEditorOfARunRow()
        {
            using (var client = new StrategyClient())
            {
                var form = OpenStrategyWithStudy(client);
                ((DataGridView)StrategyClient.Get(form, "strategyGrid"))[8, 0].Value = true;
                // Run lists the study with its 30 days less the last one.
                Click(form, "MoveUpButton");
                var runs = (DataGridView)StrategyClient.Get(form, "ResultsGrid");
                Assert.Equal(1, runs.Rows.Count);
                Assert.Equal(29, runs[2, 0].Value);

                // A double click on the row opens its parameter editor: the crossover's period
                // (sub-study 3, parameter 1) from 2 to 5.
                typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(runs, new object[] { new DataGridViewCellEventArgs(1, 0) });
                var editor = Application.OpenForms.OfType<StrategyParamSettings>().Single();
                DataGridViewRow period = editor.dataGridView2.Rows.Cast<DataGridViewRow>().Single(r => (int)r.Cells[1].Value == 3 && ((string)r.Cells[13].Value).EndsWith("1"));
                period.Cells[3].Value = true;
                period.Cells[6].Value = 2;
                period.Cells[7].Value = 5;
                ((Button)StrategyClient.Get(editor, "button1")).PerformClick();

                // The next run takes it: Alert files finds the row's analysis file, Analyse runs it.
                client.Files = BroadCastConverterObj.AlertsPath.Replace('\\', '/') + "Param_Pair RELIANCE.alf";
                Click(form, "ImportButton", 8);
                ((CheckBox)StrategyClient.Get(form, "ch_SelectedRecords")).Checked = true;
                Click(form, "DisconnectButton", 8);
                string report = BroadCastConverterObj.ExportFilePath.Replace('\\', '/') + "Pair,RELIANCE," + DateTime.Today.ToString("dd-MMM-yy") + ".csv";
                Assert.True(StrategyClient.WaitFor(() => File.Exists(report), 60000));
                string[] lines = File.ReadAllLines(report);
                // A result per value; by hand, period 3 gives the back-test's four closed trades
                // (529.34 + 1294.28 - 393.68 - 951.14 = 478.80): two of four gain.
                Assert.Equal(new[] { "2", "3", "4", "5" }, lines.Skip(1).Select(l => l.Split(',')[0]).OrderBy(v => v));
                Assert.Equal("3,0,4,0,4,0,0,0,50,0,50,0,478,0,478,0,119", lines.Single(l => l.StartsWith("3,")));
                Assert.Equal("4/4", runs[3, 0].Value);
            }
        }

        [Fact]
        public void StrategyLoadsIntradayHistoryForEveryScripAndLiveTicksMakeSignals()
        {
            string timings = Path.Combine(Application.StartupPath, "broadcastmsgtimings.ini");
            File.WriteAllLines(timings, new[] { "1,PREOPEN,09:00,15:30", "2,TRADING,09:15,15:30", "3,POSTCLOSE,15:40,16:00" });
            try
            {
                using (var client = new StrategyClient())
                {
                    File.WriteAllText(client.Folder + "StrategySettingPath/RTDB.TXT", "Server=127.0.0.1" + Environment.NewLine);
                    var form = client.Open<StrategyForm>("&Strategy");
                    // Two intraday studies on one-minute bars.
                    WriteStudy(BroadCastConverterObj.ScanPath + "Pair_RELIANCE.cht", 'N', 2885, period: 'I', barSeconds: 60);
                    WriteStudy(BroadCastConverterObj.ScanPath + "Pair_TCS.cht", 'N', 11536, period: 'I', barSeconds: 60);
                    ((ComboBox)StrategyClient.Get(form, "cb_strtgytype")).SelectedIndex = 0;
                    client.Files = Quoted(BroadCastConverterObj.ScanPath + "Pair_RELIANCE.cht", BroadCastConverterObj.ScanPath + "Pair_TCS.cht");
                    Click(form, "loadStudiesButton");
                    // Import timings (its file dialog cancelled), then Intraday data: the chart
                    // server's 50 bars of each scrip.
                    client.Files = "";
                    Click(form, "AddButton");
                    Click(form, "LoadButton2");
                    Assert.True(StrategyClient.WaitFor(() => Studies(form).All(s => s.ScripInfo[0].IDayHistoryRecvd && s.ScripInfo[0].DataArray.Length == 50), 60000));

                    var strategies = (DataGridView)StrategyClient.Get(form, "strategyGrid");
                    strategies[8, 0].Value = true;
                    strategies[8, 1].Value = true;
                    Click(form, "RefreshButton");
                    DateTime t = new DateTime(2024, 6, 14, 9, 16, 5);
                    // By hand: RELIANCE's 09:16 bar closes at 2541.50 over the average of it and the
                    // last two closes (2535.58, 2531.75: 2536.28), after 2531.75 under 2534.99: a buy
                    // of 39 (100000 / 2541.50) at 2541.50, made when the 09:17 bar opens.
                    client.Trade('N', 2885, t, 2540f, 100, 100);
                    client.Trade('N', 2885, t.AddSeconds(30), 2541.5f, 100, 200);
                    client.Trade('N', 2885, t.AddSeconds(60), 2543f, 100, 300);
                    // TCS falls under its average at 09:16, then its 09:17 bar closes at 4170 over
                    // (4157.86 + 4140 + 4170) / 3: a buy at 4170.
                    client.Trade('N', 11536, t, 4140f, 100, 100);
                    client.Trade('N', 11536, t.AddSeconds(60), 4170f, 100, 200);
                    client.Trade('N', 11536, t.AddSeconds(120), 4175f, 100, 300);
                    Func<int, StrategySignalRecords> live = i => Studies(form)[i].ScripInfo[0].SignalsData.Last();
                    Assert.True(StrategyClient.WaitFor(() => Studies(form)[1].ScripInfo[0].SignalsData != null && live(1).EntryRate == 4170f, 30000));
                    Assert.Equal(2541.5f, live(0).EntryRate);
                    Assert.Equal(39, live(0).Qty);
                    Assert.Equal(t.AddSeconds(30), live(0).EntryDate.ToBarDate('I'));
                    Assert.Equal("Live", new string(live(0).Reason, 0, live(0).ReasonLength));
                    Assert.Equal(t.AddSeconds(60), live(1).EntryDate.ToBarDate('I'));
                }
            }
            finally
            {
                File.Delete(timings);
            }
        }

        [Fact]
        public void ATickGivesItsPriceToEachLiveTradeOfItsScripInTheExportTable()
        {
            using (var client = new StrategyClient())
            {
                File.WriteAllText(client.Folder + "StrategySettingPath/RTDB.TXT", "Server=127.0.0.1" + Environment.NewLine);
                var form = client.Open<StrategyForm>("&Strategy");
                // Two strategies' live trades of N 2885 at 2550 and a third's closed one.
                var table = (System.Data.DataTable)StrategyClient.Get(form, "GridTable");
                for (int study = 0; study < 3; study++)
                {
                    System.Data.DataRow row = table.NewRow();
                    row["Section"] = 'N';
                    row["Switch"] = study;
                    row["ScripCode"] = 2885;
                    row["PriceLTP"] = 2550.0;
                    row["PriceStat"] = study < 2 ? "Live" : "Closed";
                    row["FirstStudiedDateTime"] = new DateTime(2024, 6, 13);
                    table.Rows.Add(row);
                }
                StrategyClient.Call(form, "UpdateLtpInTable", new IBcastCompleteRec { ExchChar = 'N', ScripCode = 2885, LTP = 2560f });
                Assert.Equal(new[] { 2560.0, 2560.0, 2550.0 }, table.Rows.Cast<System.Data.DataRow>().Select(r => (double)r["PriceLTP"]));
            }
        }

        [Fact]
        public void StrategyAddsOnlyTheStudiesOfScripsNotInTheNonTradableList()
        {
            string timings = Path.Combine(Application.StartupPath, "broadcastmsgtimings.ini");
            File.WriteAllLines(timings, new[] { "1,PREOPEN,09:00,15:30", "2,TRADING,09:15,15:30", "3,POSTCLOSE,15:40,16:00" });
            try
            {
                using (var client = new StrategyClient())
                {
                    var form = client.Open<StrategyForm>("&Strategy");
                    WriteStudy(BroadCastConverterObj.ScanPath + "Pair_RELIANCE.csv", 'N', 2885);
                    WriteStudy(BroadCastConverterObj.ScanPath + "Pair_TCS.csv", 'N', 11536);
                    // The list's first line is its heading: TCS is not to be traded.
                    File.WriteAllLines(BroadCastConverterObj.ScanPath.Replace('\\', '/') + "NonTradable.txt", new[] { "Symbol", "TCS" });
                    client.Files = BroadCastConverterObj.ScanPath.Replace('\\', '/') + "NonTradable.txt";
                    Click(form, "PreviewButton", 8);
                    client.Files = Quoted(BroadCastConverterObj.ScanPath + "Pair_RELIANCE.csv", BroadCastConverterObj.ScanPath + "Pair_TCS.csv");
                    Click(form, "AddButton");
                    Assert.Equal(new[] { 2885 }, Studies(form).Select(s => s.ScripInfo[0].CurCode));
                }
            }
            finally
            {
                File.Delete(timings);
            }
        }

        [Fact]
        public void StrategySettingsAreReadBackWhenTheWindowIsOpenedAgain()
        {
            using (var client = new StrategyClient(false))
            {
                var form = client.Open<StrategyForm>("&Strategy");
                ((NumericUpDown)StrategyClient.Get(form, "multiplierNumeric")).Value = 30;
                ((CheckBox)StrategyClient.Get(form, "useCompoundCheck")).Checked = false;
                Click(form, "resetNumericButton", 6);
                ((CheckBox)StrategyClient.Get(form, "monthlyStrikeRateCheckBox")).Checked = true;
                Click(form, "filterClearButton", 6);
                form.Close();

                var again = client.Open<StrategyForm>("&Strategy");
                Assert.NotSame(form, again);
                Assert.Equal(30, ((NumericUpDown)StrategyClient.Get(again, "multiplierNumeric")).Value);
                Assert.False(((CheckBox)StrategyClient.Get(again, "useCompoundCheck")).Checked);
                Assert.True(((CheckBox)StrategyClient.Get(again, "monthlyStrikeRateCheckBox")).Checked);
            }
        }

        [Fact]
        public void StrategyMessageComesBackFromTheEodServerToTheLoggedInUsers()
        {
            using (var client = new StrategyClient())
            {
                string message = null;
                client.Hub.SSDataOut += (header, records) =>
                {
                    if (header.ReplyType == 153)
                        message = new string(records[0].ChatSignalRec.MsgString).Trim();
                };
                var form = client.Open<StrategyForm>("&Strategy");
                ((TextBox)StrategyClient.Get(form, "serverTextBox")).Text = "Markets open";
                Click(form, "SaveButton", 4);
                Assert.True(StrategyClient.WaitFor(() => message == "Markets open"));
            }
        }

        private static TradeGuideSignalRecord Signal(int code, char action, float rate, string status)
        {
            return new TradeGuideSignalRecord
            {
                Exch = (byte)'N', Code = code, Action = action, SignalRate = rate, StopLoss = rate * 0.98f, EntryStopLoss = rate * 0.98f,
                PeakPrice = rate * 1.02f, LowPrice = rate, StatusLength = (byte)status.Length, Status = status.PadRight(20).ToCharArray(),
                SignalTime = (int)(DateTime.Now - new DateTime(1980, 1, 1)).TotalSeconds, StrikeRate = 70
            };
        }

        [Fact]
        public void ShiftingTrackerListsTheEodSignalsOfTheStudiesBeingLoaded()
        {
            // No EOD stand-in: its own day's signals (RELIANCE's pair signal too) would race this one.
            using (var client = new StrategyClient(false))
            {
                OpenStrategyWithStudy(client, false);
                var tracker = client.Open<FormShiftingTracker>("S&hifting Tracker");
                var rows = (System.Data.DataTable)StrategyClient.Get(tracker, "dtRealtyTrack");
                // A trade-guide signal of the pair strategy (63) for RELIANCE, whose study the
                // strategy window is loading, and one for TCS, which it is not.
                client.Reply((byte)63, Signal(2885, 'B', 2550, "E"), Signal(11536, 'B', 4100, "E"));
                Assert.True(StrategyClient.WaitFor(() => rows.Rows.Count == 1));
                Assert.Equal("RELIANCE", rows.Rows[0]["Symbol"]);
                Assert.Equal("E", rows.Rows[0]["Status"]);
                Assert.Equal(70f, rows.Rows[0]["StrikeRateEntry"]);
                var view = (DevExpress.XtraGrid.Views.Grid.GridView)StrategyClient.Get(tracker, "gridView1");
                Assert.Equal(1, view.RowCount);
            }
        }

        [Fact]
        public void AnSh1ReplyOfTheStrategyServerAppliesEachOfItsTrades()
        {
            using (var client = new StrategyClient(false))
            {
                // One reply (75) carrying a RELIANCE trade and then a TCS trade.
                DateTime t = new DateTime(2024, 6, 14, 9, 15, 0);
                client.Reply((byte)75, StrategyClient.Tick('N', 2885, t, 2550f, 100, 100), StrategyClient.Tick('N', 11536, t, 4150f, 50, 50));
                ExchDataForIQS nse = client.Hub.ExchData[0];
                Assert.Equal(2550f, nse.ScripData[nse.LocateScripByCode(2885)].LastTickRate);
                Assert.Equal(4150f, nse.ScripData[nse.LocateScripByCode(11536)].LastTickRate);
            }
        }

        [Fact]
        public void ACompressedReplyReadWithTheStartOfTheNextReplyIsAppliedAndSoIsTheNext()
        {
            using (var client = new StrategyClient(false))
            {
                DateTime t = new DateTime(2024, 6, 14, 9, 15, 0);
                byte[] reliance = StrategyClient.Tick('N', 2885, t, 2550f, 100, 100).ToByteArray();
                byte[] tcs = StrategyClient.Tick('N', 11536, t, 4150f, 50, 50).ToByteArray();
                // RELIANCE's trade as a QuickLZ stored block (flag, block size, plain size), then TCS's plain.
                byte[] stored = new byte[] { 4, (byte)(reliance.Length + 3), (byte)reliance.Length }.Concat(reliance).ToArray();
                Func<byte[], byte, byte[]> reply = (body, compressed) => new TEODReplyHeaderRecord
                {
                    ReplyType = 75, ReplyRecSize = (ushort)reliance.Length, ReplyCnt = 1, ReplyLen = body.Length,
                    ConnectionId = new char[20], FEUserID = new char[15], ErrorString = "",
                    EODRplyHdr = new EODReplyHeaderRecord { Compressed = compressed }
                }.ToByteArray().Concat(body).ToArray();
                byte[] bytes = reply(stored, 1).Concat(reply(tcs, 0)).ToArray();
                // The first read ends 10 bytes into the second reply.
                int cut = bytes.Length - tcs.Length - Marshal.SizeOf(typeof(TEODReplyHeaderRecord)) + 10;
                StrategyClient.Call(client.Hub, "HandleStratPort1Data", bytes.Take(cut).ToArray());
                StrategyClient.Call(client.Hub, "HandleStratPort1Data", bytes.Skip(cut).ToArray());
                ExchDataForIQS nse = client.Hub.ExchData[0];
                Assert.Equal(2550f, nse.ScripData[nse.LocateScripByCode(2885)].LastTickRate);
                Assert.Equal(4150f, nse.ScripData[nse.LocateScripByCode(11536)].LastTickRate);
            }
        }

        [Fact]
        public void EventsTrackerListsAPivotCrossingOrAPreviousDayBreakOnceWithItsNewDayHighOrWithoutInOneReadOrTwo()
        {
            using (var client = new StrategyClient())
            {
                var tracker = client.Open<EventsTracker>("&Events Tracker");
                Assert.True(tracker.Visible);
                ((CheckBox)StrategyClient.Get(tracker, "CheckBoxAtHighOfDay")).Checked = true;
                ((CheckBox)StrategyClient.Get(tracker, "AbovePivotCheck")).Checked = true;
                ((CheckBox)StrategyClient.Get(tracker, "FilterOptionCheckBox24")).Checked = true;
                ((CheckBox)StrategyClient.Get(tracker, "cbLowPrevLow")).Checked = true;
                ((Button)StrategyClient.Get(tracker, "startButton")).PerformClick();
                var grid = (DataGridView)StrategyClient.Get(tracker, "columnGrid");
                DateTime t = new DateTime(2024, 6, 14, 9, 15, 0);
                // The day's prices (high 2545, close 2540 for RELIANCE; high 4180, close 4150 for TCS),
                // then the previous day's: pivots (2600 + 2500 + 2540) / 3 = 2546.67 and (4200 + 4130 + 4150) / 3 = 4160.
                Func<int, float, float, SH1Record> day = (code, high, close) => new SH1Record { Exch = (byte)'N', ExchCode = code, RecType = (byte)'G', Open = close, High = high, Low = close - 20, PrevDayClose = close };
                client.Feed(day(2885, 2545, 2540), new SH1Record { Exch = (byte)'N', ExchCode = 2885, RecType = (byte)'z', PrevDayOpen = 2520, PrevDayHigh = 2600, PrevDayLow = 2500 },
                    day(11536, 4180, 4150), new SH1Record { Exch = (byte)'N', ExchCode = 11536, RecType = (byte)'z', PrevDayOpen = 4140, PrevDayHigh = 4200, PrevDayLow = 4130 });
                client.Feed(StrategyClient.Tick('N', 2885, t, 2540f, 100, 100), StrategyClient.Tick('N', 11536, t, 4155f, 100, 100));
                Assert.Equal(0, grid.Rows.Count);
                // Both cross their pivot upwards, each trade followed by the day's prices in the same read:
                // RELIANCE's trade is a new day high, TCS's is not.
                client.Feed(StrategyClient.Tick('N', 2885, t.AddSeconds(5), 2555f, 100, 200), day(2885, 2555, 2540),
                    StrategyClient.Tick('N', 11536, t.AddSeconds(5), 4163f, 100, 200), day(11536, 4180, 4150));
                // Back under the pivots, then across again, each trade and the day's prices in reads of their own.
                client.Trade('N', 2885, t.AddSeconds(10), 2541f, 100, 300);
                client.Trade('N', 11536, t.AddSeconds(10), 4156f, 100, 300);
                client.Trade('N', 2885, t.AddSeconds(15), 2560f, 100, 400);
                client.Feed(day(2885, 2560, 2540));
                client.Trade('N', 11536, t.AddSeconds(15), 4164f, 100, 400);
                client.Feed(day(11536, 4180, 4150));
                // RELIANCE breaks its previous high (2600) with a new day high, its day's prices in the same read;
                // TCS its previous low (4130) with a new day low, in a read of their own.
                client.Feed(StrategyClient.Tick('N', 2885, t.AddSeconds(20), 2605f, 100, 500), day(2885, 2605, 2540));
                client.Trade('N', 11536, t.AddSeconds(20), 4125f, 100, 500);
                client.Feed(new SH1Record { Exch = (byte)'N', ExchCode = 11536, RecType = (byte)'G', Open = 4150, High = 4180, Low = 4125, PrevDayClose = 4150 });
                StrategyClient.Pump(500);
                // Newest first.
                Assert.Equal(new[] { "11536 PrevLow - 4130 Prev LTP - 4164", "2885 HiDay - 2605", "2885 PrevHigh -2600 PrevLDPrice -2560",
                    "11536 Pivot - 4160 Prev LTP - 4156", "2885 HiDay - 2560", "2885 Pivot - 2546.67 Prev LTP - 2541",
                    "11536 Pivot - 4160 Prev LTP - 4155", "2885 HiDay - 2555", "2885 Pivot - 2546.67 Prev LTP - 2540" },
                    grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value + " " + r.Cells[7].Value));
            }
        }

        [Fact]
        public void EventsTrackerListsATradeAboveAndThenBelowTheDaysVolumeWeightedAverage()
        {
            using (var client = new StrategyClient())
            {
                var tracker = client.Open<EventsTracker>("&Events Tracker");
                ((CheckBox)StrategyClient.Get(tracker, "AboveVwapCheck")).Checked = true;
                ((CheckBox)StrategyClient.Get(tracker, "BelowVwapCheck")).Checked = true;
                ((Button)StrategyClient.Get(tracker, "startButton")).PerformClick();
                var grid = (DataGridView)StrategyClient.Get(tracker, "columnGrid");
                DateTime t = new DateTime(2024, 6, 14, 9, 15, 0);
                client.Feed(new SH1Record { Exch = (byte)'N', ExchCode = 2885, RecType = (byte)'G', Open = 2540, High = 2560, Low = 2520, PrevDayClose = 2540 });
                // Each trade weighs (high + low + its rate) / 3: 2531 gives 2537 (the day's first average),
                // 2552 gives 2544, so (2537 * 100 + 2544 * 100) / 200 = 2540.5, crossed upwards from 2531;
                // 2534 gives 2538, so (508100 + 2538 * 200) / 400 = 2539.25, crossed downwards from 2552.
                client.Trade('N', 2885, t, 2531f, 100, 100);
                client.Trade('N', 2885, t.AddSeconds(5), 2552f, 100, 200);
                client.Trade('N', 2885, t.AddSeconds(10), 2534f, 200, 400);
                StrategyClient.Pump(500);
                Assert.Equal(new[] { "2885 2534 VWAP 2539.25", "2885 2552 VWAP 2540.5" },
                    grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value + " " + r.Cells[4].Value + " " + r.Cells[7].Value));
            }
        }

        [Theory]
        [InlineData("max(7, 3)", 7)]
        [InlineData("2 ^ 3 + 1", 9)]
        [InlineData("!0", 1)]
        [InlineData("!1", 0)]
        [InlineData("7-3", 4)]
        [InlineData("1 ? 7 : 3", 7)]
        [InlineData("0 ? 7 : 3", 3)]
        public void ConditionTrackerEvaluatesFunctionsPowersAndNegation(string condition, double value)
        {
            using (var client = new StrategyClient())
            {
                var tracker = client.Open<Condition_Tracker>("Con&dition Tracker");
                string text = condition.Replace("max", T(48302));
                List<RpnElement> rpn = Parser.ParseExpression(new MathParser(), text);
                var result = (RpnOperand)StrategyClient.Call(tracker, "Evaluate", rpn);
                Assert.Equal(value, result.NumValue);
            }
        }

        [Fact]
        public void TrackerLoadsAPlannerFileSavedInTheOlderLayout()
        {
            string folder = Path.Combine(Path.GetTempPath(), "tgs-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            BroadCastConverterObj.SettingPath = folder;
            CoreTestSetup.Ensure();
            FileTransfer.IEngineAccess.licensed = true;
            try
            {
                var bcast = new BroadCastConverterObj { LoggedinUser = "client" };
                using (var tracker = new TradeGuideSignalTracker(bcast))
                {
                    string path = (string)typeof(TradeGuideSignalTracker).GetField("filePath", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tracker);
                    // Two bare records of the layout before the version marker (no custom stop-loss).
                    using (var file = new FileStream(path, FileMode.Create))
                    {
                        foreach (int code in new[] { 22, 1594 })
                        {
                            var old = new SaveTGSClientStockSelection_ver190
                            {
                                Exch = 'N', ScripCode = code, ClientCodeLen = 6, ClientCode = "CLIENT".PadRight(20).ToCharArray(),
                                SegmentLen = 4, Segment = "CASH".PadRight(20).ToCharArray(), StrategyType = 65, CashAmt = 50000,
                                FutureLots = 2, ExecutionType = 1, Target = 3.5, TargetHitFlag = 'Y', TargetSignalTime = 777
                            };
                            byte[] bytes = old.ToByteArray();
                            file.Write(bytes, 0, Marshal.SizeOf(typeof(SaveTGSClientStockSelection_ver190)));
                        }
                    }

                    tracker.LoadTGSFile();

                    var selections = (SaveTGSClientStockSelection[])typeof(TradeGuideSignalTracker).GetField("clientSelections", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tracker);
                    Assert.Equal(2, selections.Length);
                    Assert.Equal(1594, selections[1].ScripCode);
                    Assert.Equal("CLIENT", selections[1].ClientKey);
                    Assert.Equal(50000, selections[1].CashAmt);
                    Assert.Equal('Y', selections[1].TargetHitFlag);
                    Assert.Equal(777, selections[1].TargetSignalTime);
                    Assert.Equal(0, selections[1].CustSLPcnt);
                    // The file now carries the marker and the current layout, so the next load reads it as it stands.
                    byte[] saved = File.ReadAllBytes(path);
                    Assert.Equal(1100, BitConverter.ToInt32(saved, 0));
                    Assert.Equal(4 + 2 * Marshal.SizeOf(typeof(SaveTGSClientStockSelection)), saved.Length);
                }
            }
            finally
            {
                FileTransfer.IEngineAccess.licensed = false;
                Directory.Delete(folder, true);
            }
        }
    }
}
