using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HelperUtility;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The hub as the start sets it going (Terminal.MainForm.StartHub): an MDI host, the masters
    /// loaded, the IQS feed stand-in connected, which brings up the hub's links to the EOD stand-in
    /// (the strategy server and the server for charts). The servers listen on free ports of this
    /// machine; the feed replays the trades of ticksFile, one every two seconds from the login.
    /// </summary>
    internal sealed class ChartSession : IDisposable
    {
        public readonly Form Host = new Form { IsMdiContainer = true, Width = 1000, Height = 700 };
        public readonly BroadCastConverterObj Hub;
        private readonly EodServer.EodServer _eod;
        private readonly IqsServer.FeedServer _iqs;
        private readonly Licensed _licensed = new Licensed();

        public ChartSession(string ticksFile = "NoTicks.csv")
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            _eod = new EodServer.EodServer(Path.Combine(dir, "EodData.csv"), 10);
            _eod.Start(0, 0);
            _iqs = new IqsServer.FeedServer(Path.Combine(dir, "data", "Charts", ticksFile), 2000, 5000);
            _iqs.Start(0);
            Host.Show();
            // The servers tests' hub: its paths a fresh folder, the sample masters loaded.
            Hub = ServersTests.NewHub();
            BroadCastConverterObj.StudyPath = BroadCastConverterObj.BasePath;
            Hub.ChartIsMdi = true;
            Hub.MdiParent = Host;
            Hub.StratServerIP = "127.0.0.1";
            Hub.StratServerPort1 = _eod.StrategyPort;
            Hub.StratServerPort2 = _eod.ChartsPort;
            IClientInfoToIQSRecord login = new IClientInfoToIQSRecord();
            login.Header.MsgType = 'Q';
            login.FEUserID = "CHARTS".PadRight(15).ToCharArray();
            login.FEUserIDLength = 6;
            login.FEUserName = "CHARTS".PadRight(30).ToCharArray();
            login.FEUserNameLength = 6;
            login.Version = new char[10];
            login.Junk = new byte[43];
            Hub.TcpConnectToIQS("127.0.0.1", _iqs.Port, login, (records, err) => { });
            Assert.True(Pump(() => Hub.Connection.isServerForChartsConnected && Hub.EODLastDataDate > 0), "the server for charts gives its last date");
        }

        /// <summary>Pumps the window messages until the condition holds or some seconds pass.</summary>
        public static bool Pump(Func<bool> condition, int ms = 8000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!condition())
            {
                if (DateTime.Now > end)
                    return false;
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>
        /// Runs act once on the first visible window of type T, from the message loop that shows
        /// it (a modal dialog runs its own).
        /// </summary>
        public static void WhenShown<T>(Action<T> act) where T : Form
        {
            EventHandler idle = null;
            idle = (o, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null)
                    return;
                Application.Idle -= idle;
                act(form);
            };
            Application.Idle += idle;
        }

        /// <summary>A click on a cell of a grid, as the grid raises it.</summary>
        public static void ClickCell(DataGridView grid, int column, int row)
        {
            grid.CurrentCell = grid[column, row];
            typeof(DataGridView).GetMethod("OnCellClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(column, row) });
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>An item of the chart's menu (the chart panel's context menu), by its name.</summary>
        public static ToolStripMenuItem MenuItem(FrmChartNew chart, string name)
        {
            return Items(chart.panelMainForm.ContextMenuStrip.Items).Single(i => i.Name == name);
        }

        private static System.Collections.Generic.IEnumerable<ToolStripMenuItem> Items(ToolStripItemCollection items)
        {
            foreach (ToolStripMenuItem item in items.OfType<ToolStripMenuItem>())
            {
                yield return item;
                foreach (ToolStripMenuItem sub in Items(item.DropDownItems))
                    yield return sub;
            }
        }

        /// <summary>A new daily chart of NSE code as the hub opens it, once it holds the server's bars.</summary>
        public FrmChartNew ShowDailyChart(int code)
        {
            FrmChartNew chart = ShowChart(code, 'D');
            Assert.True(Pump(() => chart.DataBarCnt >= 30), "bars " + chart.DataBarCnt);
            return chart;
        }

        public FrmChartNew ShowChart(int code, char period)
        {
            Hub.ShowChartFor('N', code, "", period, -2, DockState.Document);
            return Hub.ChartList.Last();
        }

        public void Dispose()
        {
            foreach (FrmChartNew chart in Hub.ChartList.ToArray())
                chart.Close();
            Host.Close();
            _iqs.Dispose();
            _eod.Dispose();
            _licensed.Dispose();
            Assert.Empty(Application.OpenForms.OfType<FrmChartNew>());
        }
    }

    public class ChartsTests
    {
        // N 2885 (RELIANCE): the stand-in's 30 daily bars from 2024-05-03 to 2024-06-13 and 50
        // bars of 15 minutes on 2024-06-12 and 13 (stubs/EodServer/EodData.csv).
        private const int Code = 2885;

        [Fact]
        public void ADailyChartOpensAsAChildHoldsTheServersBarsAndALiveTradeOpensTheDay()
        {
            using (var s = new ChartSession("Ticks.csv"))
            {
                FrmChartNew chart = s.ShowChart(Code, 'D');
                Assert.Same(s.Host, chart.MdiParent);
                Assert.True(chart.Visible);
                Assert.True(ChartSession.Pump(() => chart.DataBarCnt >= 30), "bars " + chart.DataBarCnt);
                ChartRecord last = chart.DataArray[29];
                Assert.Equal(new DateTime(2024, 6, 13).ToOADate(), last.TradeDate);
                Assert.Equal(new[] { 2553.69f, 2563.57f, 2551.71f, 2553.46f }, new[] { last.Open, last.High, last.Low, last.Close });
                Assert.Equal(307151, last.Qty);
                // The feed's trades of 2024-06-14 (2554.35, then 2556.10) open the day's bar.
                Assert.True(ChartSession.Pump(() => chart.DataBarCnt == 31 && chart.DataArray[30].Close == 2556.10f), "bars after the trades " + chart.DataBarCnt);
                Assert.Equal(new DateTime(2024, 6, 14).ToOADate(), chart.DataArray[30].TradeDate);
                Assert.Equal(2556.10f, chart.DataArray[30].High);
            }
        }

        [Fact]
        public void ASevenDayChartHoldsTheServersIntradayBars()
        {
            using (var s = new ChartSession())
            {
                FrmChartNew chart = s.ShowChart(Code, '7');
                Assert.True(ChartSession.Pump(() => chart.DataBarCnt == 50), "bars " + chart.DataBarCnt);
                Assert.Equal(2559.34f, chart.DataArray[0].Close);
                Assert.Equal(2531.75f, chart.DataArray[49].Close);
                Assert.Equal((int)(new DateTime(2024, 6, 13, 15, 15, 0) - new DateTime(1980, 1, 1)).TotalSeconds, chart.DataArray[49].TradeDate);
            }
        }

        [Fact]
        public void AStudyAddedThroughTheStudyDialogIsComputed()
        {
            using (var s = new ChartSession())
            {
                FrmChartNew chart = s.ShowDailyChart(Code);
                // The chart's menu opens the study manager, whose Add opens the study dialog: the
                // commodity channel index is picked, given 5 bars and its levels, and added.
                ChartSession.WhenShown<StudyManager>(manager =>
                {
                    ChartSession.WhenShown<StudySelection>(dialog =>
                    {
                        DataGridView names = ChartSession.Find<DataGridView>(dialog, "StudyNames");
                        int row = names.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == "Commodity Channel Index").Index;
                        ChartSession.ClickCell(names, 0, row);
                        dialog.InputPanel.textBox4.Text = "5";
                        dialog.InputPanel.textBoxOB.Text = "100";
                        dialog.InputPanel.textBoxOS.Text = "-100";
                        dialog.InputPanel.textBoxOB2.Text = "200";
                        dialog.InputPanel.textBoxOS2.Text = "-200";
                        dialog.buttonAddStudy.PerformClick();
                    });
                    ChartSession.Find<Button>(manager, "btnAdd").PerformClick();
                    manager.Close();
                });
                ChartSession.MenuItem(chart, "ChartMenuItem05").PerformClick();

                // The price bars keep slot 0; the study takes the first free slot.
                Assert.Equal(0, chart.Studies[0].UID);
                Assert.True(chart.Studies[2].isAssigned);
                Assert.Equal((int)TNewStudies.Commodity_Channel_Index, chart.Studies[2].UID);
                chart.Refresh();
                Assert.True(ChartSession.Pump(() => chart.StudyArrRec[2].StudyArr2 != null && chart.StudyArrRec[2].StudyArr2[0].Data != null), "the study's values");
                // By hand, for 2024-06-13 over the last five days: typical prices (H+L+C)/3
                // 2626.7433, 2600.9867, 2567.29, 2546.1067, 2556.2467; their mean 2579.4747, mean
                // deviation 27.5123; (2556.2467 - 2579.4747) / (0.015 * 27.5123) = -56.285.
                float[] h = { 2647.99f, 2630.06f, 2594.75f, 2558.5f, 2563.57f };
                float[] l = { 2593.55f, 2585.4f, 2549.71f, 2538.66f, 2551.71f };
                float[] c = { 2638.69f, 2587.5f, 2557.41f, 2541.16f, 2553.46f };
                double[] tp = Enumerable.Range(0, 5).Select(i => (h[i] + l[i] + (double)c[i]) / 3).ToArray();
                double mean = tp.Average();
                double cci = (tp[4] - mean) / (0.015 * tp.Average(x => Math.Abs(x - mean)));
                Assert.InRange(chart.StudyArrRec[2].StudyArr2[0].Data[29], cci - 0.01, cci + 0.01);
            }
        }

        [Fact]
        public void AStudyTheChartDoesNotComputeItselfIsComputedByTheStudyEvaluator()
        {
            using (var s = new ChartSession())
            {
                FrmChartNew chart = s.ShowDailyChart(Code);
                // The average true range (high, low and close by default) over one bar, added
                // through the study manager and its dialog.
                ChartSession.WhenShown<StudyManager>(manager =>
                {
                    ChartSession.WhenShown<StudySelection>(dialog =>
                    {
                        DataGridView names = ChartSession.Find<DataGridView>(dialog, "StudyNames");
                        ChartSession.ClickCell(names, 0, names.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == "ATR").Index);
                        dialog.InputPanel.textBox4.Text = "1";
                        dialog.buttonAddStudy.PerformClick();
                    });
                    ChartSession.Find<Button>(manager, "btnAdd").PerformClick();
                    manager.Close();
                });
                ChartSession.MenuItem(chart, "ChartMenuItem05").PerformClick();

                Assert.Equal((int)TNewStudies.ATR, chart.Studies[2].UID);
                chart.Refresh();
                Assert.True(ChartSession.Pump(() => chart.StudyArrRec[2].StudyArr2 != null && chart.StudyArrRec[2].StudyArr2[0].Data != null), "the study's values");
                // By hand, the true range of 2024-06-13 (high 2563.57, low 2551.71, the day
                // before's close 2541.16): the largest of 11.86, 22.41 and 10.55.
                Assert.Equal(22.41f, chart.StudyArrRec[2].StudyArr2[0].Data[29], 2);
            }
        }

        [Fact]
        public void TheChartsToolButtonsArmAndDisarmTheirTools()
        {
            using (var s = new ChartSession())
            {
                FrmChartNew chart = s.ShowDailyChart(Code);
                Button[] buttons = ChartSession.Find<FlowLayoutPanel>(chart, "DrawingToolsFlowPanel").Controls.OfType<Button>().ToArray();
                // The tools without a level dialog: a click arms the tool (a crosshair, and a slot
                // of the chart's tools holding its id), a second click puts it down.
                int armed = 0;
                foreach (Button button in buttons.Where(b => b.AccessibleDescription != "E" && b.AccessibleDescription != "R"))
                {
                    button.PerformClick();
                    if (chart.Cursor != Cursors.Cross)
                        continue;
                    armed++;
                    Assert.Equal((byte)button.AccessibleDescription[0], FrmChartNew.ToolsArray[chart.CurrToolIndex].ToolId);
                    button.PerformClick();
                    Assert.Equal(Cursors.Default, chart.Cursor);
                }
                // Ten of those eighteen arm from the chart (the others from the chart toolbox).
                Assert.Equal(10, armed);
                // The menu arms the trend line. A tool shows by its name, '_' as a space.
                ChartSession.MenuItem(chart, "SubMenuBItem07").PerformClick();
                Assert.Equal(Cursors.Cross, chart.Cursor);
                Assert.Equal((byte)'T', FrmChartNew.ToolsArray[chart.CurrToolIndex].ToolId);
                Assert.Equal("Normal Line", chart.GetDescription('N'));
                ChartSession.MenuItem(chart, "SubMenuBItem07").PerformClick();
                // The chart's tool box (from the chart's menu) arms its tools on the chart too.
                ChartSession.MenuItem(chart, "ChartMenuItem07").PerformClick();
                Button rectangle = ChartSession.Find<Button>(s.Hub.ChartTools, "btn_Rectangle");
                rectangle.PerformClick();
                Assert.Equal(Cursors.Cross, chart.Cursor);
                Assert.Equal((byte)'r', FrmChartNew.ToolsArray[chart.CurrToolIndex].ToolId);
                rectangle.PerformClick();
                // The price extension asks for its levels first.
                ChartSession.WhenShown<UserDefinedValues>(values => ChartSession.Find<Button>(values, "btnOkay").PerformClick());
                buttons.Single(b => b.AccessibleDescription == "E").PerformClick();
                Assert.Equal(Cursors.Cross, chart.Cursor);
                Assert.Equal((byte)'E', FrmChartNew.ToolsArray[chart.CurrToolIndex].ToolId);
            }
        }

        [Fact]
        public void TheChartSettingsWindowAppliesTheChartStyle()
        {
            using (var s = new ChartSession())
            {
                FrmChartNew chart = s.ShowDailyChart(Code);
                // The chart's menu opens the settings; the style OHLC is picked and applied, which
                // saves the settings and loads them again into the charts.
                ChartSession.WhenShown<ChartSettings>(settings =>
                {
                    ChartSession.Find<ComboBox>(settings, "comboBox_ChrtSty").SelectedIndex = 1;
                    ChartSession.Find<Button>(settings, "applyBtn").PerformClick();
                });
                ChartSession.MenuItem(chart, "ChartMenuItem04").PerformClick();
                Assert.Equal(FrmChartNew.chartTypes.OHLC, FrmChartNew.ChartType);
                Assert.True(chart.Enabled);
            }
        }

        [Fact]
        public void TheExchangeSessionsTheChartSkipsAreTheSlotsTheSettingsLoaderSkips()
        {
            using (var s = new ChartSession())
            {
                s.ShowDailyChart(Code);
                // The chart's settings loader reads every session but those of slots 6 and 9
                // (MCD and MCE); the chart sets those two aside and shows the others.
                Assert.Equal(new[] { 6, 9 }, Enumerable.Range(0, Constants.ExchStartEndTime.Length).Where(i => Constants.ExchStartEndTime[i].SkipExch));
            }
        }

        [Fact]
        public void TheWeeklyPeriodRegroupsTheDailyBars()
        {
            using (var s = new ChartSession())
            {
                FrmChartNew chart = s.ShowDailyChart(Code);
                ChartSession.MenuItem(chart, "SubMenuAItem02").PerformClick();
                Assert.Same(chart, s.Hub.ChartList.Single());
                Assert.Equal('W', chart.FChartPeriod);
                // Seven weeks: 3 May alone, four full weeks, 3-7 June and 10-13 June.
                Assert.True(ChartSession.Pump(() => chart.DataBarCnt == 7), "weeks " + chart.DataBarCnt);
                Assert.Equal(new DateTime(2024, 5, 3).ToOADate(), chart.DataArray[0].TradeDate);
                ChartRecord week = chart.DataArray[6];
                Assert.Equal(new DateTime(2024, 6, 13).ToOADate(), week.TradeDate);
                Assert.Equal(new[] { 2626.88f, 2630.06f, 2538.66f, 2553.46f }, new[] { week.Open, week.High, week.Low, week.Close });
                Assert.Equal(581272 + 865226 + 711776 + 307151, week.Qty);
            }
        }
    }
}
