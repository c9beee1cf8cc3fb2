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
            return StringResources.Strings.KX0HrYNeb(id);
        }

        /// <summary>
        /// A strategy study file as the strategy window reads it (version 195): a long-only
        /// Strategy Pro (sub-study 2) entering when the close crosses above its 3-day simple
        /// average (the crossover study, sub-study 3, line 1) and leaving when it crosses below
        /// (line 0), the average itself (sub-studies 4 and 5) as the entry and exit lines, a
        /// 100000 stake a trade, over the last 29 bars. Inputs above 5 name sub-study input - 4.
        /// </summary>
        private static void WriteStudy(string path, char exch, int code, int maxHoldBars = 1000)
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
                w.Write(0);
                w.Write((byte)'D');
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
        /// The strategy window with the study of WriteStudy loaded for RELIANCE, the way its load
        /// button hands a picked file on, and (history) its daily history fetched with "EOD data".
        /// </summary>
        private static StrategyForm OpenStrategyWithStudy(StrategyClient client, bool history = true, int maxHoldBars = 1000)
        {
            // The window's history database settings (any connection string).
            File.WriteAllText(client.Folder + "StrategySettingPath/RTDB.TXT", "Server=127.0.0.1" + Environment.NewLine);
            var form = client.Open<StrategyForm>("&Strategy");
            string file = BroadCastConverterObj.ScanPath + "PAIR_RELIANCE_1.stkD";
            WriteStudy(file, 'N', 2885, maxHoldBars);
            StrategyClient.Call(form, "LoadStudyFile", file, 0);
            StrategyClient.Call(form, "LoadStrategyGrid");
            if (!history)
                return form;
            // The window reads the history file a fixed 500 ms after its request: the test makes
            // the hub's same request first and waits until the reply's 30 days are in the file.
            string eod = IntellectExtensions.MakeEODFileName('N', 2885).Replace('\\', '/');
            client.Hub.ShowEODChartForSignalScanner('N', 2885);
            Assert.True(StrategyClient.WaitFor(() => File.Exists(eod) && new FileInfo(eod).Length == 30 * Marshal.SizeOf(typeof(TEODDataReplyRecord)), 30000));
            ((Button)StrategyClient.Get(form, "CloseButton")).PerformClick();
            Assert.True(StrategyClient.WaitFor(() => Studies(form)[0].ScripInfo[0].EODHistoryRecvd, 30000));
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
            using (var client = new StrategyClient())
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
        public void EventsTrackerAlertsOnANewDayHighAndAPivotBreakFromTheFeed()
        {
            using (var client = new StrategyClient())
            {
                var tracker = client.Open<EventsTracker>("&Events Tracker");
                Assert.True(tracker.Visible);
                ((CheckBox)StrategyClient.Get(tracker, "CheckBoxAtHighOfDay")).Checked = true;
                ((CheckBox)StrategyClient.Get(tracker, "AbovePivotCheck")).Checked = true;
                ((Button)StrategyClient.Get(tracker, "startButton")).PerformClick();
                var grid = (DataGridView)StrategyClient.Get(tracker, "columnGrid");
                DateTime t = new DateTime(2024, 6, 14, 9, 15, 0);
                // The day's prices, then the previous day's: pivot (2600 + 2500 + 2540) / 3 = 2546.67.
                client.Feed(new SH1Record { Exch = (byte)'N', ExchCode = 2885, RecType = (byte)'G', Open = 2541, High = 2545, Low = 2530, PrevDayClose = 2540 });
                client.Feed(new SH1Record { Exch = (byte)'N', ExchCode = 2885, RecType = (byte)'z', PrevDayOpen = 2520, PrevDayHigh = 2600, PrevDayLow = 2500 });
                client.Trade('N', 2885, t, 2540f, 100, 100);
                Assert.Equal(0, grid.Rows.Count);
                // The next trade crosses the pivot upwards.
                client.Trade('N', 2885, t.AddSeconds(5), 2555f, 100, 200);
                Assert.True(StrategyClient.WaitFor(() => grid.Rows.Count == 1));
                Assert.Equal("2885", grid.Rows[0].Cells[1].Value);
                Assert.Equal("2555", grid.Rows[0].Cells[4].Value);
                Assert.Equal("Pivot - 2546.67 Prev LTP - 2540", grid.Rows[0].Cells[7].Value);
                // The day's prices again with a higher high: a new day high.
                client.Feed(new SH1Record { Exch = (byte)'N', ExchCode = 2885, RecType = (byte)'G', Open = 2541, High = 2556, Low = 2530, PrevDayClose = 2540 });
                Assert.True(StrategyClient.WaitFor(() => grid.Rows.Count > 1));
                Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells[7].Value == "HiDay - 2556");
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
