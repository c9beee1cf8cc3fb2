using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using HelperUtility;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The trackers as the Terminal's Windows menu opens them, filled by the EOD server stand-in
    /// (its TradeGuide.csv: the day's signals of RELIANCE and TCS, a training of USER1 to rate)
    /// and ticked through the hub's feed path.
    /// </summary>
    public class TrackersTests
    {
        /// <summary>
        /// Acts on the first open form of this type as soon as one shows (a modal dialog holds the
        /// test's own thread); the forms acted on are counted.
        /// </summary>
        private sealed class Dialogs : IDisposable
        {
            private readonly Timer timer = new Timer { Interval = 50 };
            public int Count;

            public Dialogs(string type, Action<Form> act)
            {
                timer.Tick += (s, e) =>
                {
                    Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == type && f.Visible);
                    if (form == null)
                        return;
                    timer.Stop();
                    Count++;
                    act(form);
                    timer.Start();
                };
                timer.Start();
            }

            public void Dispose()
            {
                timer.Dispose();
            }
        }

        /// <summary>The start's user for a test's duration (its UserId setting): USER1.</summary>
        private sealed class User1 : IDisposable
        {
            public User1()
            {
                TerminalTests.Start.Set("UserId", "USER1");
            }

            public void Dispose()
            {
                TerminalTests.Start.Set("UserId", null);
            }
        }

        /// <summary>The feedback dialog that opens for USER1's unrated training, answered with Submit.</summary>
        private static Dialogs SubmitFeedback()
        {
            return new Dialogs("frmFeedback", f => ((Button)StrategyClient.Get(f, "btnSubmit")).PerformClick());
        }

        private static TradeGuideSignalTracker OpenTradeGuide(StrategyClient client)
        {
            var tracker = client.Open<TradeGuideSignalTracker>("&Trade Guide Signal Tracker");
            var signals = (BindingList<TGSSignalBase>)StrategyClient.Get(tracker, "allSignals");
            Assert.True(StrategyClient.WaitFor(() => signals.Count == 2 && !(bool)StrategyClient.Get(tracker, "isLocked")));
            return tracker;
        }

        [Fact]
        public void TradeGuideTrackerFillsFromTheEodServerAndItsPlannerMarksATargetAndAStopHitOnTicks()
        {
            using (new User1())
            using (var client = new StrategyClient())
            using (SubmitFeedback())
            {
                var tracker = OpenTradeGuide(client);
                // The day's signals of strategy 63 show their values in the grid's bound columns.
                var view = (GridView)StrategyClient.Get(tracker, "allSignalsView");
                int reliance = Enumerable.Range(0, view.RowCount).Single(i => (int)view.GetRowCellValue(i, "ScripCode") == 2885);
                Assert.Equal("RELIANCE", view.GetRowCellValue(reliance, "ScripName"));
                Assert.Equal(2550f, view.GetRowCellValue(reliance, "EntryPrice"));
                Assert.Equal(2560f, view.GetRowCellValue(reliance, "Target"));

                // The stock selection lists strategy 64's scrips: RELIANCE exits at 1 x its risk,
                // TCS at a 0.05% custom stop-loss; Save sends the planner to the server.
                ((TabControl)StrategyClient.Get(tracker, "mainTabs")).SelectedIndex = 1;
                var grid = (DataGridView)StrategyClient.Get(tracker, "signalGrid");
                var execution = (List<string>)StrategyClient.Get(tracker, "outputLines");
                var exitMethods = (List<string>)StrategyClient.Get(tracker, "columnNames");
                Assert.Equal(new[] { "RELIANCE", "TCS" }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells["Symbol"].Value).OrderBy(n => n));
                foreach (DataGridViewRow row in grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow))
                {
                    bool isReliance = (string)row.Cells["Symbol"].Value == "RELIANCE";
                    row.Cells["Execution"].Value = execution[1];
                    row.Cells["CashAmt"].Value = 50000;
                    row.Cells["Slippage"].Value = "0";
                    row.Cells["CustSLPcnt"].Value = isReliance ? "0" : "0.05";
                    if (isReliance)
                    {
                        row.Cells["ExitMethod"].Value = exitMethods[0];
                        row.Cells["ExitMethodValue"].Value = "1";
                    }
                }
                ((Button)StrategyClient.Get(tracker, "btnSave")).PerformClick();
                Assert.True(StrategyClient.WaitFor(() => !client.Hub.SaveSelectionReqInProcess));
                Assert.Equal(2, ((Array)StrategyClient.Get(tracker, "clientSelections")).Length);

                // Strategy 64: RELIANCE bought at 2552 (stop 2545, target 2559), TCS sold at 4130.
                var rows = (BindingList<TGSSignalBase>)StrategyClient.Get(tracker, "closedSignals");
                DateTime t = DateTime.Now;
                client.Trade('N', 2885, t, 2556f, 100, 100);
                Assert.False(rows.Single(r => r.ScripCode == 2885).FlagTargetHit);
                client.Trade('N', 2885, t.AddSeconds(1), 2559.5f, 100, 200);
                Assert.True(rows.Single(r => r.ScripCode == 2885).FlagTargetHit);
                client.Trade('N', 11536, t.AddSeconds(2), 4131f, 100, 100);
                Assert.False(rows.Single(r => r.ScripCode == 11536).FlagCustomSLHit);
                client.Trade('N', 11536, t.AddSeconds(3), 4133f, 100, 200);
                Assert.True(rows.Single(r => r.ScripCode == 11536).FlagCustomSLHit);
            }
        }

        [Fact]
        public void TradeGuideTrackerLayoutComesBackAfterReopening()
        {
            using (new User1())
            using (var client = new StrategyClient())
            using (SubmitFeedback())
            {
                var tracker = OpenTradeGuide(client);
                ((Button)StrategyClient.Get(tracker, "panelTwoHide")).PerformClick();
                tracker.Close();
                tracker = OpenTradeGuide(client);
                Assert.False(((Panel)StrategyClient.Get(tracker, "panelTwo")).Visible);
                Assert.True(((Panel)StrategyClient.Get(tracker, "bottomPanel")).Visible);
            }
        }

        [Fact]
        public void TradeGuideTrackerAsksForTheTrainingFeedbackUntilItIsGiven()
        {
            using (new User1())
            using (var client = new StrategyClient())
            using (var feedback = SubmitFeedback())
            {
                OpenTradeGuide(client).Close();
                Assert.True(StrategyClient.WaitFor(() => feedback.Count == 1));
                // The server has the ratings now: the next opening asks for none.
                OpenTradeGuide(client);
                StrategyClient.Pump(500);
                Assert.Equal(1, feedback.Count);
            }
        }

        [Fact]
        public void TradeGuideTrackerWritesTheMisReport()
        {
            using (new User1())
            using (var client = new StrategyClient())
            using (SubmitFeedback())
            using (new Dialogs("FrmSetting", f => ((Button)f.Controls.Find("okButton", true)[0]).PerformClick()))
            {
                var tracker = OpenTradeGuide(client);
                ((Button)StrategyClient.Get(tracker, "btnExport")).PerformClick();
                Assert.Contains("Status", client.Boxes);
                string report = Directory.GetFiles(BroadCastConverterObj.ExportFilePath.Replace('\\', '/'), "Outstanding_position_file_*.csv").Single();
                Assert.StartsWith("Outstanding Position", File.ReadAllText(report));
            }
        }

        [Fact]
        public void TradeGuideTrackerShowsTheCorporateActionsOfARowsScrip()
        {
            using (new User1())
            using (var client = new StrategyClient())
            using (SubmitFeedback())
            {
                var tracker = OpenTradeGuide(client);
                var view = (GridView)StrategyClient.Get(tracker, "allSignalsView");
                var grid = ((Control)StrategyClient.Get(tracker, "dataGrid")).Controls.OfType<DataGridView>().Single();
                int tcs = Enumerable.Range(0, view.RowCount).Single(i => (int)view.GetRowCellValue(i, "ScripCode") == 11536);
                // A right click on TCS's row opens the row menu.
                var cell = grid.GetCellDisplayRectangle(0, tcs, false);
                var click = new MouseEventArgs(MouseButtons.Right, 1, cell.X + 5, cell.Y + 5, 0);
                StrategyClient.Call(grid, "OnMouseDown", click);
                StrategyClient.Call(grid, "OnMouseUp", click);
                Assert.True(((ContextMenuStrip)StrategyClient.Get(tracker, "gridContextMenu")).Visible);
                DataTable actions = null;
                using (new Dialogs("FormCorporateAction", f => { actions = (DataTable)((DataGridView)f.Controls[0]).DataSource; f.Close(); }))
                    ((ToolStripMenuItem)StrategyClient.Get(tracker, "corporateActionMenuItem")).PerformClick();
                // EodData.csv's dividend of TCS.
                DataRow action = Assert.Single(actions.Rows.Cast<DataRow>());
                Assert.Equal(new DateTime(2024, 6, 5), action["ExDate"]);
                Assert.Equal("Dividend", action["Type"]);
            }
        }

        /// <summary>
        /// Ticks the tracker's box the way a click does (its Click handlers run) and picks the
        /// first group of the start's picker (Nifty 50: RELIANCE and TCS) when it opens.
        /// </summary>
        private static void PickNifty50(Action open)
        {
            string first = null;
            ChartSession.WhenShown<frmGroupSelect>(picker =>
            {
                var grid = ChartSession.Find<DataGridView>(picker, "gvGroupSelGrid");
                first = Convert.ToString(grid[0, 0].Value);
                ChartSession.ClickCell(grid, 0, 0);
            });
            open();
            Assert.Equal("Nifty 50", first);
        }

        /// <summary>Picks the group picker's row of this name when it opens.</summary>
        private static void Pick(string name, Action open)
        {
            ChartSession.WhenShown<frmGroupSelect>(picker =>
            {
                var grid = ChartSession.Find<DataGridView>(picker, "gvGroupSelGrid");
                ChartSession.ClickCell(grid, 0, grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == name).Index);
            });
            open();
        }

        private static void Click(CheckBox box)
        {
            StrategyClient.Call(box, "OnClick", EventArgs.Empty);
        }

        [Fact]
        public void ConditionTrackerListsTheGroupsTradesThatPassItsFiltersAndATypedCondition()
        {
            // The IQS stand-in's RELIANCE trades, 3 s apart: 120 at 2554.35, 100 at 2551.20, 250 at
            // 2555.77, 70 at 2557.86.
            using (var start = new TerminalTests.Start(3000, "ExchangeRights", "7"))
            {
                start.Form.WindowsMenu.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "Con&dition Tracker").PerformClick();
                var tracker = start.Form.MdiChildren.OfType<Condition_Tracker>().Single();
                PickNifty50(() => ((Button)StrategyClient.Get(tracker, "btnBrowse")).PerformClick());
                // Any last price but 2500 gives 1; trades under 110 and prices outside 2555..3000
                // are held back.
                ((TextBox)StrategyClient.Get(tracker, "txtCondition")).Text = StringResources.Strings.GetString(47692) + "-2500 ? 1 : 0";
                Click((CheckBox)StrategyClient.Get(tracker, "chkConditions"));
                ((TextBox)StrategyClient.Get(tracker, "AdvEditQty")).Text = "110";
                ((TextBox)StrategyClient.Get(tracker, "txtPCloseFrom")).Text = "2555";
                ((TextBox)StrategyClient.Get(tracker, "txtPCloseTo")).Text = "3000";
                Click((CheckBox)StrategyClient.Get(tracker, "chkSpotRate"));
                Click((CheckBox)StrategyClient.Get(tracker, "chkValidate"));
                var grid = (DataGridView)StrategyClient.Get(tracker, "ASGTickQuery");
                Assert.True(ChartSession.Pump(() => start.Iqs.Released >= 6, 60000));
                StrategyClient.Pump(500);
                var quantities = grid.Rows.Cast<DataGridViewRow>().Select(r => (int)r.Cells[6].Value).ToList();
                Assert.Contains(250, quantities);
                Assert.DoesNotContain(120, quantities);
                Assert.DoesNotContain(100, quantities);
                Assert.DoesNotContain(70, quantities);
            }
        }

        [Fact]
        public void ConditionTrackersGroupOfALaterExchangeGivesItsScripToTheFormulas()
        {
            using (var start = new TerminalTests.Start(3000, "ExchangeRights", "7"))
            {
                start.Form.WindowsMenu.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "Con&dition Tracker").PerformClick();
                var tracker = start.Form.MdiChildren.OfType<Condition_Tracker>().Single();
                // BSE Sensex, the masters' group on BSE (after NSE's groups): RELIANCE, BSE 500325.
                Pick("BSE Sensex", () => ((Button)StrategyClient.Get(tracker, "btnBrowse")).PerformClick());
                StrategyClient.Call(tracker, "SelectGroup", (char)frmGroupSelect.FType, frmGroupSelect.FGrCode);
                var scrip = start.Form.Hub.ExchData[(int)StrategyClient.Get(tracker, "cp")].ScripData[(int)StrategyClient.Get(tracker, "er")];
                Assert.Equal(new object[] { 'B', 500325 }, new object[] { scrip.Exch, scrip.Code });
            }
        }

        [Fact]
        public void EventsTrackerAlertsOnTheDaysHighAndLowAndOnceOnAPivotCrossingFromTheFeed()
        {
            // RELIANCE trades 3 s apart at 2554.35, 2551.20 (the day's low), 2555.77 and 2557.86
            // (new highs); the IQS stand-in follows each with the day's prices and the previous
            // day's: pivot (2563.57 + 2551.71 + 2553.46) / 3 = 2556.25, crossed by the last trade.
            using (var start = new TerminalTests.Start(3000, "ExchangeRights", "7"))
            {
                start.Form.WindowsMenu.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "&Events Tracker").PerformClick();
                var tracker = start.Form.MdiChildren.OfType<EventsTracker>().Single();
                PickNifty50(() => ((CheckBox)StrategyClient.Get(tracker, "ScripFilterCheck")).Checked = true);
                ((CheckBox)StrategyClient.Get(tracker, "CheckBoxAtHighOfDay")).Checked = true;
                ((CheckBox)StrategyClient.Get(tracker, "CheckBoxAtLowOfDay")).Checked = true;
                ((CheckBox)StrategyClient.Get(tracker, "AbovePivotCheck")).Checked = true;
                ((Button)StrategyClient.Get(tracker, "startButton")).PerformClick();
                var grid = (DataGridView)StrategyClient.Get(tracker, "columnGrid");
                Assert.True(ChartSession.Pump(() => grid.Rows.Cast<DataGridViewRow>().Any(r => (string)r.Cells[7].Value == "HiDay - 2557.86"), 60000));
                // The crossing trade's row, and none again for the day's prices that follow it.
                Assert.Single(grid.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells[7].Value == "Pivot - 2556.25 Prev LTP - 2555.77");
            }
        }

        [Fact]
        public void EventsTrackerWatchesEveryScripOfTheNseAllCategory()
        {
            using (var start = new TerminalTests.Start(3000, "ExchangeRights", "7"))
            {
                start.Form.WindowsMenu.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "&Events Tracker").PerformClick();
                var tracker = start.Form.MdiChildren.OfType<EventsTracker>().Single();
                Pick("NSE ALL", () => ((CheckBox)StrategyClient.Get(tracker, "ScripFilterCheck")).Checked = true);
                // The masters' NSE scrips: RELIANCE, TCS and the indices Nifty 50 and Nifty IT.
                var watched = ((List<int>)StrategyClient.Get(tracker, "selectedIndexes")).Select(i => start.Form.Hub.ExchData[0].ScripData[i].Code);
                Assert.Equal(new[] { 2885, 11536, 26000, 26008 }, watched.OrderBy(c => c));
            }
        }

        [Fact]
        public void EventsTrackerListsEachGapUpScripOnItsOwnRow()
        {
            using (var start = new TerminalTests.Start(3000, "ExchangeRights", "7"))
            {
                start.Form.WindowsMenu.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "&Events Tracker").PerformClick();
                var tracker = start.Form.MdiChildren.OfType<EventsTracker>().Single();
                PickNifty50(() => ((CheckBox)StrategyClient.Get(tracker, "ScripFilterCheck")).Checked = true);
                ((CheckBox)StrategyClient.Get(tracker, "CheckBoxAtHighOfDay")).Checked = true;
                ((Button)StrategyClient.Get(tracker, "startButton")).PerformClick();
                var grid = (DataGridView)StrategyClient.Get(tracker, "columnGrid");
                Assert.True(ChartSession.Pump(() => grid.Rows.Count > 0, 60000));
                // RELIANCE and TCS marked as gapping up (as the feed's 'z' record marks an open
                // above the previous day's high), then the gap-up list filled.
                var ed = (ExchDataForIQS[])StrategyClient.Get(tracker, "ED");
                foreach (int code in new[] { 2885, 11536 })
                {
                    int exch = 'N'.GetExchPosOnCode(code);
                    ed[exch].ScripData[ed[exch].LocateByScripCode(code)].isGapUp = true;
                }
                ((CheckBox)StrategyClient.Get(tracker, "FilterOptionCheckBox14")).Checked = true;
                StrategyClient.Call(tracker, "c_HighOfDayTimer_Tick", tracker, EventArgs.Empty);
                var gaps = grid.Rows.Cast<DataGridViewRow>().Where(r => Convert.ToString(r.Cells[6].Value).StartsWith("High:")).ToList();
                Assert.Equal(new[] { "N", "N" }, gaps.Select(r => r.Cells[0].Value));
                Assert.Equal(new[] { 2885, 11536 }, gaps.Select(r => Convert.ToInt32(r.Cells[1].Value)).OrderBy(c => c));
            }
        }
    }
}
