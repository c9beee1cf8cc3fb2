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

        /// <summary>limited: the hub's limited variant (its default); a host sets it off for the full one.</summary>
        public ChartSession(string ticksFile = "NoTicks.csv", bool limited = true)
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
            Hub.CallLimitedIntraProperty = limited;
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

        /// <summary>
        /// Adds a study through the chart's menu, the study manager's Add and the study dialog:
        /// the study named is picked, fill sets its inputs, and Add adds it.
        /// </summary>
        public static void AddStudy(FrmChartNew chart, string name, Action<StudySelection> fill)
        {
            WhenShown<StudyManager>(manager =>
            {
                WhenShown<StudySelection>(dialog =>
                {
                    DataGridView names = Find<DataGridView>(dialog, "StudyNames");
                    ClickCell(names, 0, names.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == name).Index);
                    fill(dialog);
                    dialog.buttonAddStudy.PerformClick();
                });
                Find<Button>(manager, "btnAdd").PerformClick();
                manager.Close();
            });
            MenuItem(chart, "ChartMenuItem05").PerformClick();
        }

        /// <summary>Answers the next file dialog (Mono's) with path.</summary>
        public static void WhenFileDialogShown(string path)
        {
            EventHandler idle = null;
            idle = (o, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "DialogForm");
                if (form == null)
                    return;
                Application.Idle -= idle;
                All<ComboBox>(form).Last(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                All<Button>(form).First(b => b.Text.Replace("&", "") == "Save" || b.Text.Replace("&", "") == "Open").PerformClick();
            };
            Application.Idle += idle;
        }

        /// <summary>The controls of type T inside parent, at any depth.</summary>
        public static System.Collections.Generic.IEnumerable<T> All<T>(Control parent) where T : Control
        {
            foreach (Control control in parent.Controls)
            {
                if (control is T)
                    yield return (T)control;
                foreach (T child in All<T>(control))
                    yield return child;
            }
        }

        /// <summary>A key or a mouse press as the chart's window or panel raises it.</summary>
        public static void Raise(Control control, string method, EventArgs args)
        {
            typeof(Control).GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(control, new object[] { args });
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>The chart maximized in the host, once its panes are laid out again.</summary>
        public static void Maximize(FrmChartNew chart)
        {
            chart.WindowState = FormWindowState.Maximized;
            Assert.True(Pump(() => { chart.Refresh(); return chart.subgraph[0].PlotArea.Width > 500; }), "the price pane " + chart.subgraph[0].PlotArea);
        }

        /// <summary>The chart as its panel paints it.</summary>
        public static Bitmap Face(FrmChartNew chart)
        {
            Bitmap face = new Bitmap(chart.panelMainForm.Width, chart.panelMainForm.Height);
            chart.panelMainForm.DrawToBitmap(face, new Rectangle(Point.Empty, face.Size));
            return face;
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
            TerminalTests.Start.Stop(Hub);
            foreach (FrmChartNew chart in Hub.ChartList.ToArray())
                chart.Close();
            Host.Close();
            _iqs.Dispose();
            _eod.Dispose();
            _licensed.Dispose();
            Hub.CallLimitedIntraProperty = true;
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
                // The feed's day record gives the day's open and low (the first trade's rate).
                Assert.Equal(2554.35f, chart.DataArray[30].Open);
                Assert.Equal(2554.35f, chart.DataArray[30].Low);
            }
        }

        [Fact]
        public void ASevenDayChartHoldsTheServersIntradayBars()
        {
            using (var s = new ChartSession())
            {
                FrmChartNew chart = s.ShowChart(Code, '7');
                Assert.True(ChartSession.Pump(() => chart.DataBarCnt == 50, 30000), "bars " + chart.DataBarCnt);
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

                // The manager's Hide, its row ticked, hides the study and keeps it.
                ChartSession.WhenShown<StudyManager>(manager =>
                {
                    ChartSession.Find<DataGridView>(manager, "StudyGrid")[0, 0].Value = true;
                    ChartSession.Find<Button>(manager, "butHide").PerformClick();
                    manager.Close();
                });
                ChartSession.MenuItem(chart, "ChartMenuItem05").PerformClick();
                Assert.True(chart.Studies[2].isAssigned);
                Assert.False(chart.Studies[2].isVisible);
            }
        }

        [Fact]
        public void TheStudyDialogShowsTheLimitsAfterAStudyWithoutThemAndSearchesInTheChosenList()
        {
            // The full variant, which lists Line Raise To (its layout hides the limits).
            using (var s = new ChartSession(limited: false))
            {
                FrmChartNew chart = s.ShowDailyChart(Code);
                bool limits = false;
                string category = null;
                object found = null;
                int rows = -1;
                Exception error = null;
                ChartSession.WhenShown<StudyManager>(manager =>
                {
                    ChartSession.WhenShown<StudySelection>(dialog =>
                    {
                        error = Record.Exception(() =>
                        {
                            DataGridView names = ChartSession.Find<DataGridView>(dialog, "StudyNames");
                            foreach (string name in new[] { "Line Raise To", "Relative Strength Index" })
                                ChartSession.ClickCell(names, 0, names.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == name).Index);
                            dialog.tabControlStudySel.SelectedIndex = 1;
                            limits = dialog.InputPanel.textBoxOB.Visible && dialog.InputPanel.textBoxOS.Visible;
                            // Lower case typed in the Momentum list; then a search that finds
                            // nothing, and Enter.
                            dialog.categories_comboBox.SelectedItem = "Momentum";
                            TextBox search = ChartSession.Find<TextBox>(dialog, "SearchTextBox");
                            search.Text = "commodity";
                            category = dialog.categories_comboBox.Text;
                            found = names[0, 0].Value;
                            search.Text = "zzz";
                            rows = names.RowCount;
                            ChartSession.Raise(names, "OnKeyDown", new KeyEventArgs(Keys.Return));
                        });
                        dialog.Close();
                    });
                    ChartSession.Find<Button>(manager, "btnAdd").PerformClick();
                    manager.Close();
                });
                ChartSession.MenuItem(chart, "ChartMenuItem05").PerformClick();
                Assert.Null(error);
                Assert.True(limits, "the limit boxes");
                Assert.Equal(new object[] { "Momentum", "Commodity Channel Index", 0 }, new[] { category, found, rows });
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

        // The closes of the stand-in's 30 daily bars of N 2885, 2024-05-03 to 2024-06-13.
        private static readonly float[] Closes = { 2712.78f, 2711.63f, 2675.24f, 2644.24f, 2611.0f, 2578.45f, 2576.63f, 2590.69f, 2627.48f, 2613.78f,
            2604.62f, 2585.37f, 2600.86f, 2612.57f, 2628.22f, 2648.15f, 2634.92f, 2612.25f, 2599.66f, 2593.23f,
            2578.6f, 2595.77f, 2585.41f, 2612.53f, 2603.89f, 2638.69f, 2587.5f, 2557.41f, 2541.16f, 2553.46f };

        [Fact]
        public void TheAverageAndTheBollingerBandTheDialogListsAreAddedAndComputed()
        {
            using (var s = new ChartSession())
            {
                FrmChartNew chart = s.ShowDailyChart(Code);
                // A simple average of 5 closes and a band of 20 closes and two deviations.
                ChartSession.AddStudy(chart, "Average", dialog =>
                {
                    dialog.InputPanel.Input1.SelectedIndex = 1;
                    dialog.InputPanel.Input2.SelectedIndex = 0;
                    dialog.InputPanel.textBox3.Text = "5";
                });
                ChartSession.AddStudy(chart, "Band Bollinger", dialog =>
                {
                    dialog.InputPanel.Input1.SelectedIndex = 1;
                    dialog.InputPanel.Input2.SelectedIndex = 0;
                    dialog.InputPanel.textBox3.Text = "20";
                    dialog.InputPanel.textBox4.Text = "2";
                });
                Assert.Equal((int)TNewStudies.Average, chart.Studies[2].UID);
                Assert.Equal((int)TNewStudies.Band_Bollinger, chart.Studies[3].UID);
                chart.Refresh();
                Assert.True(ChartSession.Pump(() => chart.StudyArrRec[3].StudyArr2 != null && chart.StudyArrRec[3].StudyArr2[2].Data != null), "the band's lines");
                // By hand, for 2024-06-13: (2638.69 + 2587.5 + 2557.41 + 2541.16 + 2553.46) / 5.
                Assert.Equal(2575.644f, chart.StudyArrRec[2].StudyArr2[0].Data[29], 2);
                // The last 20 closes: mean 2598.7135, deviation 27.2464 (of the 20), so the band
                // is 2653.2062 above and 2544.2208 below.
                float[] last = Closes.Skip(10).ToArray();
                double mean = last.Average(x => (double)x);
                double deviation = Math.Sqrt(last.Average(x => (x - mean) * (x - mean)));
                float[] band = Enumerable.Range(0, 3).Select(k => chart.StudyArrRec[3].StudyArr2[k].Data[29]).OrderBy(v => v).ToArray();
                Assert.Equal(new[] { mean - 2 * deviation, mean, mean + 2 * deviation }, band.Select(v => (double)v), new Near(0.01));
            }
        }

        [Fact]
        public void TheRelativeStrengthIndexIsComputedAndDrawnInAFreePane()
        {
            using (var s = new ChartSession())
            {
                FrmChartNew chart = s.ShowDailyChart(Code);
                ChartSession.AddStudy(chart, "Relative Strength Index", dialog =>
                {
                    dialog.InputPanel.Input1.SelectedIndex = 1;
                    dialog.InputPanel.textBox2.Text = "14";
                    dialog.InputPanel.textBox4.Text = "5";
                    dialog.InputPanel.textBoxOB.Text = "70";
                    dialog.InputPanel.textBoxOS.Text = "30";
                    dialog.InputPanel.textBoxOB2.Text = "80";
                    dialog.InputPanel.textBoxOS2.Text = "20";
                });
                Assert.Equal((int)TNewStudies.Relative_Strength_Index, chart.Studies[2].UID);
                chart.Refresh();
                Assert.True(ChartSession.Pump(() => chart.StudyArrRec[2].StudyArr2 != null && chart.StudyArrRec[2].StudyArr2[0].Data != null), "the study's values");
                // By hand, Wilder's averages of the gains and losses from close to close over 14
                // bars, started on bar 13 with the changes of bars 1 to 13 over 14: 36.08 on
                // 2024-06-13.
                double gain = 0, loss = 0;
                for (int bar = 1; bar < Closes.Length; bar++)
                {
                    double change = Closes[bar] - Closes[bar - 1];
                    gain = bar < 14 ? gain + Math.Max(change, 0) : (gain * 13 + Math.Max(change, 0)) / 14;
                    loss = bar < 14 ? loss + Math.Max(-change, 0) : (loss * 13 + Math.Max(-change, 0)) / 14;
                    if (bar == 13)
                    {
                        gain /= 14;
                        loss /= 14;
                    }
                }
                Assert.InRange(chart.StudyArrRec[2].StudyArr2[0].Data[29], 100 * gain / (gain + loss) - 0.01, 100 * gain / (gain + loss) + 0.01);
                // A second study, the commodity channel index, added the same way.
                ChartSession.AddStudy(chart, "Commodity Channel Index", dialog => dialog.InputPanel.textBox4.Text = "5");
                Assert.Equal((int)TNewStudies.Commodity_Channel_Index, chart.Studies[3].UID);
                Assert.True(ChartSession.Pump(() => chart.StudyArrRec[3].StudyArr2 != null && chart.StudyArrRec[3].StudyArr2[0].Data != null), "the second study's values");
                // Each one's pane, left as the dialog chose it, is a pane of its own below the
                // prices, apart from the volume's and the other's, whose scale fits the index: its
                // coloured lines rise and fall over most of the pane's height (on the volume's
                // scale they lay flat at its bottom).
                ChartSession.Maximize(chart);
                Rectangle prices = chart.subgraph[0].PlotArea, volume = chart.subgraph[1].PlotArea;
                foreach (int study in new[] { 2, 3 })
                using (Bitmap face = ChartSession.Face(chart))
                {
                    Rectangle pane = chart.subgraph[chart.Studies[study].SGNo].PlotArea, other = chart.subgraph[chart.Studies[5 - study].SGNo].PlotArea;
                    Assert.True(pane.Top > prices.Bottom && !pane.IntersectsWith(volume) && !pane.IntersectsWith(other), pane + " under " + prices + ", apart from " + volume + " and " + other);
                    int[] rows = Enumerable.Range(pane.Top, pane.Height).Where(y => Enumerable.Range(pane.Left, pane.Width - 1).Any(x =>
                    {
                        Color c = face.GetPixel(x, y);
                        return Math.Max(c.R, Math.Max(c.G, c.B)) - Math.Min(c.R, Math.Min(c.G, c.B)) > 100;
                    })).ToArray();
                    Assert.True(rows.Length > 0 && rows.Max() - rows.Min() > pane.Height / 2, "lines over rows " + (rows.Length > 0 ? rows.Min() + "-" + rows.Max() : "none") + " of " + pane);
                }
            }
        }

        /// <summary>
        /// The trades that the statistics window lists for a system study added from the dialog
        /// to a daily chart of the hub (its full variant, which lists the system studies): the
        /// values of their first six cells (more: further settings of the system study's dialog).
        /// The window is disposed after.
        /// </summary>
        private static object[][] SystemStudyTrades(ChartSession s, Action<StrategyProUC> more = null)
        {
            FrmChartNew chart = s.ShowDailyChart(Code);
            // Its signals: the average of 3 closes crossing that of 8, on the price pane.
            ChartSession.AddStudy(chart, "Signal Two Avg Crossover", dialog =>
            {
                dialog.InputPanel.Input1.SelectedIndex = 1;
                dialog.InputPanel.Input2.SelectedIndex = 0;
                dialog.InputPanel.textBox3.Text = "3";
                dialog.InputPanel.textBox4.Text = "8";
                dialog.InputPanel.textBox5.Text = "0";
                dialog.InputPanel.radioButton1.Checked = true;
            });
            // Long on its second line (up crossings), short on its first (down), each closing
            // the other; in and out at the close; no target or stops.
            ChartSession.AddStudy(chart, "Strategy Pro", dialog =>
            {
                StrategyProUC pro = dialog.StrategyProUC1;
                foreach (ComboBox line in new[] { pro.Combo_LongSig, pro.Combo_LongExit, pro.Combo_ShortSig, pro.Combo_ShortExit })
                    line.SelectedIndex = 6;
                pro.Combo_LongSigCtg.SelectedIndex = pro.Combo_ShortExitCtg.SelectedIndex = 1;
                pro.Combo_LongExitCtg.SelectedIndex = pro.Combo_ShortSigCtg.SelectedIndex = 0;
                foreach (ComboBox none in new[] { pro.Combo_LongConf, pro.Combo_ShortConf, pro.Combo_LongStop, pro.Combo_ShortStop, pro.cmb_EndReentryBuy, pro.cmb_EndReentrySell })
                    none.SelectedIndex = 0;
                pro.Combo_Entryline.SelectedIndex = pro.Combo_ExitLine.SelectedIndex = 1;
                pro.ProfitTarget.Value = 0;
                more?.Invoke(pro);
            });
            Assert.Equal((int)TNewStudies.Strategy_Pro, chart.Studies[3].UID);
            chart.Refresh();
            Assert.True(ChartSession.Pump(() => chart.StudyArrRec[3].EndPos == 7), "the back-test's lines");
            // Drawn as its trades.
            Assert.Equal((byte)chartTypes1.ColoredVolumeChart, chart.Studies[3].OutputType);
            ChartSession.MenuItem(chart, "ChartMenuItem17").PerformClick();
            Statistics statistics = Application.OpenForms.OfType<Statistics>().Single();
            Assert.True(statistics.Visible);
            object[][] trades = statistics.GridSignalReport.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                .Select(r => r.Cells.Cast<DataGridViewCell>().Take(6).Select(c => c.Value).ToArray()).ToArray();
            statistics.Dispose();
            return trades;
        }

        [Fact]
        public void ASystemStudyAddedFromTheDialogListsItsTradesInTheStatisticsWindow()
        {
            using (var s = new ChartSession(limited: false))
            {
                // By hand, the 3-close average crosses the 8-close one up on 2024-05-17, 05-23 and
                // 06-06 and down on 05-21, 05-30 and 06-11: each crossing closes the trade open
                // and opens the other side at that day's close; the last bar closes the last.
                object[][] trades = SystemStudyTrades(s);
                Assert.Equal(6, trades.Length);
                Assert.Equal(new object[] { 1, (byte)0, new DateTime(2024, 5, 17), 2604.62f, new DateTime(2024, 5, 21), 2600.86f }, trades[0]);
                Assert.Equal(new object[] { 6, (byte)1, new DateTime(2024, 6, 11), 2557.41f, new DateTime(2024, 6, 13), 2553.46f }, trades[5]);
            }
        }

        [Fact]
        public void ASystemStudysHoldingLimitClosesEachTradeAtTheCloseOfTheBarThatReachesIt()
        {
            using (var s = new ChartSession(limited: false))
            {
                // A holding limit of one bar: each crossing's trade closes at the next day's close
                // (the 05-17 buy at 2604.62 on 05-20 at 2585.37, ..., the 06-11 sale at 2557.41
                // on 06-12 at 2541.16), and the next crossing opens the next trade.
                s.Hub.StrategySettings.MaxHoldBars.Value = 1;
                object[][] trades = SystemStudyTrades(s);
                Assert.Equal(6, trades.Length);
                Assert.Equal(new object[] { 1, (byte)0, new DateTime(2024, 5, 17), 2604.62f, new DateTime(2024, 5, 20), 2585.37f }, trades[0]);
                Assert.Equal(new object[] { 6, (byte)1, new DateTime(2024, 6, 11), 2557.41f, new DateTime(2024, 6, 12), 2541.16f }, trades[5]);
                // The exit line marks the close on 05-20 (bar 11).
                Assert.Equal(2585.37f, s.Hub.ChartList.Last().StudyArrRec[3].StudyArr2[0].Data[11]);
            }
        }

        [Fact]
        public void ASystemStudysHoldingLimitCountsEachTradesBarsFromItsOwnEntry()
        {
            using (var s = new ChartSession(limited: false))
            {
                // A holding limit of three bars: the 05-17 buy and the 05-21 sale are closed by
                // the next crossing two bars on; the 05-23 buy (after that short) is held three
                // bars, to 05-28 at 2612.25, the 05-30 sale to 06-04 at 2585.41, and the 06-06 buy
                // (after that short) to 06-11, at 2557.41, the bar of the next crossing.
                s.Hub.StrategySettings.MaxHoldBars.Value = 3;
                object[][] trades = SystemStudyTrades(s);
                Assert.Equal(new[]
                {
                    new object[] { 1, (byte)0, new DateTime(2024, 5, 17), 2604.62f, new DateTime(2024, 5, 21), 2600.86f },
                    new object[] { 2, (byte)1, new DateTime(2024, 5, 21), 2600.86f, new DateTime(2024, 5, 23), 2628.22f },
                    new object[] { 3, (byte)0, new DateTime(2024, 5, 23), 2628.22f, new DateTime(2024, 5, 28), 2612.25f },
                    new object[] { 4, (byte)1, new DateTime(2024, 5, 30), 2593.23f, new DateTime(2024, 6, 4), 2585.41f },
                    new object[] { 5, (byte)0, new DateTime(2024, 6, 6), 2603.89f, new DateTime(2024, 6, 11), 2557.41f },
                    new object[] { 6, (byte)1, new DateTime(2024, 6, 11), 2557.41f, new DateTime(2024, 6, 13), 2553.46f },
                }, trades);
            }
        }

        [Fact]
        public void ASystemStudysClosesFillTheirSlippageAgainstTheTrade()
        {
            using (var s = new ChartSession(limited: false))
            {
                // 0.1% slippage, the profit in money, a holding limit of one bar: the 05-17 buy
                // fills at 2604.62 + 0.1% for 38 units (100000 / 2607.22) and its close on 05-20
                // sells at 2585.37 - 0.1%: 38 * (2582.78 - 2607.22) = -928.72. The 05-21 sale
                // fills at 2600.86 - 0.1% for 38 units and its close on 05-22 buys at
                // 2612.57 + 0.1%: 38 * (2598.26 - 2615.18) = -643.09, -1571.81 in all.
                s.Hub.StrategySettings.MaxHoldBars.Value = 1;
                SystemStudyTrades(s, pro =>
                {
                    pro.Slippage.Value = 0.1m;
                    pro.InputPrftTyp.SelectedIndex = 0;
                });
                float[] profit = s.Hub.ChartList.Last().StudyArrRec[3].StudyArr2[4].Data;
                Assert.InRange(profit[11], -928.8f, -928.6f);
                Assert.InRange(profit[13], -1571.9f, -1571.7f);
            }
        }

        [Fact]
        public void ASystemStudysShortEnteredAfterADelayKeepsItsStop()
        {
            using (var s = new ChartSession(limited: false))
            {
                // A one-bar entry delay and a stop 500 points from the fill: the 05-30 sale fills
                // at 05-31's close, 2578.60, its stop at 3078.60, which no bar reaches, so it is
                // held to the next crossing, 06-06, and closed at that day's close, 2603.89.
                object[][] trades = SystemStudyTrades(s, pro =>
                {
                    pro.Entry_Delay.Value = 1;
                    pro.InputStopType.SelectedIndex = 0;
                    pro.EntryStop.Value = 500;
                });
                Assert.Equal(new object[] { 4, (byte)1, new DateTime(2024, 5, 30), 2578.6f, new DateTime(2024, 6, 6), 2603.89f }, trades[3]);
                Assert.Equal(3078.6f, s.Hub.ChartList.Last().StudyArrRec[3].StudyArr2[2].Data[20]);
            }
        }

        [Fact]
        public void TheBackTestEnginesKeepTheStopOfAShortEnteredAfterADelay()
        {
            // Ten bars at 100 (high 102, low 98), a one-bar entry delay, stops 10 points from the
            // fill, which no bar reaches: a buy signalled on bar 1 (filled on bar 2, stop 90) is
            // sold on its exit signal on bar 3, where a sale is signalled; it fills on bar 4 at
            // 100 (stop 110) and is bought back on its exit signal on bar 7 at 100.
            float[] close = Enumerable.Repeat(100f, 10).ToArray();
            float[] high = close.Select(c => c + 2).ToArray();
            float[] low = close.Select(c => c - 2).ToArray();
            int[] dates = Enumerable.Range(45300, 10).ToArray();
            var record = new StrategiesRecord { LongAmount = 100000, ShortAmount = 100000, NearQty = 1, MaxHoldBars = 100, EntryDelay = 1, EntryStop = 10 };
            foreach (bool optimisation in new[] { false, true })
            {
                float[][] longEntry = { new float[10] }, longExit = { new float[10] }, shortEntry = { new float[10] }, shortExit = { new float[10] };
                longEntry[0][1] = longExit[0][3] = shortEntry[0][3] = shortExit[0][7] = 1;
                float[][] none = new float[2][];
                float[][] rates = { close, close };
                StrategySignalRecords[] trades;
                if (optimisation)
                    HelperUtility.Studies.CalculateStrategyProUltimateOptimization(longEntry, none, longExit, none, shortEntry, none, shortExit, none, none, rates, high, low, close, high, low, dates, record, 'D', 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 2, out trades, true);
                else
                    HelperUtility.Studies.CalculateStrategyProUltimate(longEntry, none, longExit, none, shortEntry, none, shortExit, none, none, rates, high, low, close, high, low, dates, record, 'D', 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 2, out trades);
                Assert.Equal(new[] { "0 1 3 100", "1 3 7 100" }, trades.Select(t => t.TradeType + " " + t.StartBarofTrade + " " + t.EndBarofTrade + " " + t.ExitRate).ToArray());
            }
        }

        [Fact]
        public void TheThresholdSignalsMeasureADropFromTheDownStart()
        {
            using (var s = new ChartSession())
            {
                FrmChartNew chart = s.ShowDailyChart(Code);
                // A drop of more than 2 marks a down signal: down started on bar 2 (at 10), no up
                // signal. Bar 4 (7) is 3 under the start and marks, bar 6 (4) 3 under bar 4 marks;
                // bar 3 (9) and bar 5 (6) are 1 under the last mark, the bars after stay at 4.
                int bars = chart.FNextRHSBarTick + 1;
                float[] values = Enumerable.Repeat(4f, bars).ToArray();
                new float[] { 5, 5, 10, 9, 7, 6 }.CopyTo(values, 0);
                float[][] none = { new float[bars], new float[bars] };
                float[][] downStart = { new float[bars], new float[bars] };
                downStart[0][2] = 1;
                chart.Studies[5].InputRec.Input1 = chart.Studies[5].InputRec.Input3 = chart.Studies[5].InputRec.Input5 = chart.Studies[5].InputRec.Input7 = 1;
                chart.Studies[5].Gen.Single1 = 2;
                chart.StudyArrRec[5].StudyArr2 = new StudyArr2[2];
                typeof(FrmChartNew).GetMethod("ComputeThresholdSignals", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(chart, new object[] { 5, 0, none, none, downStart, none, values });
                Assert.Equal(new[] { 2, 4, 6 }, Enumerable.Range(0, bars).Where(bar => chart.StudyArrRec[5].StudyArr2[0].Data[bar] == 1f).ToArray());
            }
        }

        [Fact]
        public void AStudyEditedWithABlankFieldTellsTheUser()
        {
            using (var s = new ChartSession())
            {
                FrmChartNew chart = s.ShowDailyChart(Code);
                ChartSession.AddStudy(chart, "Relative Strength Index", dialog =>
                {
                    dialog.InputPanel.Input1.SelectedIndex = 1;
                    dialog.InputPanel.textBox2.Text = "14";
                    dialog.InputPanel.textBox4.Text = "5";
                    dialog.InputPanel.textBoxOB.Text = "70";
                    dialog.InputPanel.textBoxOS.Text = "30";
                });
                // Editing it with the overbought level cleared: the change is refused with a
                // message (it was only logged).
                string box = null;
                EventHandler idle = (o, e) =>
                {
                    Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                    if (form == null)
                        return;
                    box = form.Text;
                    form.Close();
                };
                ChartSession.WhenShown<StudySelection>(dialog =>
                {
                    dialog.InputPanel.textBoxOB.Text = "";
                    Application.Idle += idle;
                    dialog.buttonAddStudy.PerformClick();
                });
                chart.ModifyStudy1(2);
                Application.Idle -= idle;
                Assert.Equal("Info", box);
            }
        }

        [Fact]
        public void TheStudyDataListsTheBarsOfAChartWithoutStudies()
        {
            using (var s = new ChartSession())
            {
                FrmChartNew chart = s.ShowChart(Code, '7');
                Assert.True(ChartSession.Pump(() => chart.DataBarCnt == 50, 30000), "bars " + chart.DataBarCnt);
                ChartSession.MenuItem(chart, "DataGridMenuItem").PerformClick();
                FormShowStudyData data = chart.studydata;
                try
                {
                    // The stand-in's 16th bar: 2024-06-12 13:00, close 2543.35.
                    DataGridView grid = data.Controls.OfType<DataGridView>().Single();
                    Assert.Equal(new object[] { "12-Jun-24 13:00", 2543.35f }, new[] { grid[0, 15].Value, grid[4, 15].Value });
                }
                finally
                {
                    data.Dispose();
                }
            }
        }

        [Fact]
        public void TheChartsMenuOpensTheStudyDataTheOrderFeedbackAndTheStrategyManager()
        {
            using (var s = new ChartSession(limited: false))
            {
                FrmChartNew chart = s.ShowDailyChart(Code);
                ChartSession.AddStudy(chart, "Average", dialog => dialog.InputPanel.textBox3.Text = "5");
                ChartSession.MenuItem(chart, "DataGridMenuItem").PerformClick();
                Assert.True(Application.OpenForms.OfType<FormShowStudyData>().Single().Visible);
                ChartSession.MenuItem(chart, "ChartMenuItem24").PerformClick();
                Assert.True(Application.OpenForms.OfType<FormStrategyManager>().Single().Visible);
                // Closed, it opens again with its panel.
                Application.OpenForms.OfType<FormStrategyManager>().Single().Close();
                ChartSession.MenuItem(chart, "ChartMenuItem24").PerformClick();
                Assert.True(Application.OpenForms.OfType<FormStrategyManager>().Single().Visible);
                Assert.False(chart.Selection.StrategyProUC1.IsDisposed);
                // The order feedback lists the chart's studies to pick from.
                string listed = null;
                ChartSession.WhenShown<Strategy_Listing>(listing =>
                {
                    listed = (string)listing.checkedListBox1.Items[0];
                    ChartSession.Find<Button>(listing, "buttonCancel").PerformClick();
                });
                Assert.True(ChartSession.MenuItem(chart, "TradeGuideMenuItem").Available);
                ChartSession.MenuItem(chart, "TradeGuideMenuItem").PerformClick();
                Assert.Equal("2:" + chart.MakeStudyDesc(2), listed);
                // Cancelled, it lists the study once again, not twice.
                int count = 0;
                ChartSession.WhenShown<Strategy_Listing>(listing =>
                {
                    count = listing.checkedListBox1.Items.Count;
                    ChartSession.Find<Button>(listing, "buttonCancel").PerformClick();
                });
                ChartSession.MenuItem(chart, "TradeGuideMenuItem").PerformClick();
                Assert.Equal(1, count);
                Assert.True(chart.Enabled);
            }
        }

        [Fact]
        public void TheNotesDialogsLeaveTheWindowsEnabled()
        {
            using (var s = new ChartSession())
            {
                FrmChartNew chart = s.ShowDailyChart(Code);
                int notes = FrmChartNew.NotesListing.Count;
                // A note placed on the chart and written in its dialog.
                ChartSession.WhenShown<TextboxNotesSettings>(dialog =>
                {
                    ChartSession.Find<TextBox>(dialog, "txtTextLabel").Text = "A note";
                    ChartSession.Find<Button>(dialog, "btnOK").PerformClick();
                });
                chart.Refresh();
                Rectangle plot = chart.subgraph[0].PlotArea;
                ChartSession.MenuItem(chart, "TrendMenuItem01").PerformClick();
                ChartSession.Raise(chart.panelMainForm, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, plot.X + plot.Width / 2, plot.Y + plot.Height / 2, 0));
                Assert.Equal(notes + 1, FrmChartNew.NotesListing.Count);
                Assert.Equal("A note", FrmChartNew.NotesListing.Last().Text.Trim());
                Assert.True(s.Host.Enabled && chart.Enabled);
                // Removed in the notes list.
                ChartSession.WhenShown<RemoveNotes>(dialog =>
                {
                    DataGridView grid = ChartSession.All<DataGridView>(dialog).Single();
                    grid[0, grid.RowCount - 1].Value = true;
                    ChartSession.All<Button>(dialog).Single().PerformClick();
                });
                ChartSession.MenuItem(chart, "TrendMenuItem02").PerformClick();
                Assert.Equal(notes, FrmChartNew.NotesListing.Count);
                Assert.True(s.Host.Enabled && chart.Enabled);
            }
        }

        [Fact]
        public void TheMonthlyPeriodRegroupsTheDailyBars()
        {
            using (var s = new ChartSession())
            {
                FrmChartNew chart = s.ShowDailyChart(Code);
                ChartSession.MenuItem(chart, "SubMenuAItem03").PerformClick();
                Assert.Equal('M', chart.FChartPeriod);
                Assert.True(ChartSession.Pump(() => chart.DataBarCnt == 2), "months " + chart.DataBarCnt);
                // May 2024 by hand: the open of 05-03, the highest high and lowest low of the
                // month, the close of 05-31 and the sum of its quantities.
                ChartRecord may = chart.DataArray[0];
                Assert.Equal(new DateTime(2024, 5, 31).ToOADate(), may.TradeDate);
                Assert.Equal(new[] { 2740.66f, 2754.93f, 2566.21f, 2578.6f }, new[] { may.Open, may.High, may.Low, may.Close });
                Assert.Equal(11213099, may.Qty);
            }
        }

        [Fact]
        public void TheZoomKeysNarrowAndWidenTheBarsInViewAndHomeGoesToTheFirst()
        {
            using (var s = new ChartSession())
            {
                FrmChartNew chart = s.ShowDailyChart(Code);
                // The chart opens with every bar in view.
                Assert.Equal(new[] { 0, 30 }, new[] { chart.FirstVisibleRecord, chart.LastVisibleRecord });
                // Minus keeps 80% of the bars up to the newest, plus takes 45% more back, Home
                // moves the span back to the first bar.
                ChartSession.Raise(chart, "OnKeyDown", new KeyEventArgs(Keys.Subtract));
                Assert.Equal(new[] { 6, 30 }, new[] { chart.FirstVisibleRecord, chart.LastVisibleRecord });
                ChartSession.Raise(chart, "OnKeyDown", new KeyEventArgs(Keys.Subtract));
                Assert.Equal(new[] { 11, 30 }, new[] { chart.FirstVisibleRecord, chart.LastVisibleRecord });
                ChartSession.Raise(chart, "OnKeyDown", new KeyEventArgs(Keys.Add));
                Assert.Equal(new[] { 3, 30 }, new[] { chart.FirstVisibleRecord, chart.LastVisibleRecord });
                ChartSession.Raise(chart, "OnKeyDown", new KeyEventArgs(Keys.Home));
                Assert.Equal(new[] { 0, 28 }, new[] { chart.FirstVisibleRecord, chart.LastVisibleRecord });
            }
        }

        [Fact]
        public void ATrendLineDrawnWithTheMouseShowsOnThePrices()
        {
            using (var s = new ChartSession())
            {
                FrmChartNew chart = s.ShowDailyChart(Code);
                ChartSession.Maximize(chart);
                Rectangle plot = chart.subgraph[0].PlotArea;
                Point from = new Point(plot.X + plot.Width / 4, plot.Y + plot.Height / 4), to = new Point(plot.X + 3 * plot.Width / 4, plot.Y + 3 * plot.Height / 4);
                using (Bitmap before = ChartSession.Face(chart))
                {
                    // The menu's trend line, pressed a quarter into the price pane, dragged and
                    // released three quarters in.
                    ChartSession.MenuItem(chart, "SubMenuBItem07").PerformClick();
                    ChartSession.Raise(chart.panelMainForm, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
                    ChartSession.Raise(chart.panelMainForm, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
                    ChartSession.Raise(chart.panelMainForm, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
                    int background = before.GetPixel(plot.Right - 2, plot.Bottom - 2).ToArgb();
                    using (Bitmap after = ChartSession.Face(chart))
                    {
                        // Along the drag (its ends snap to the bars), the line covers the chart's
                        // background within a few pixels of the way from press to release, in most
                        // columns (the bars are drawn over it).
                        int[] columns = Enumerable.Range(from.X + 5, to.X - from.X - 10).Where(x =>
                        {
                            int y = from.Y + (x - from.X) * (to.Y - from.Y) / (to.X - from.X);
                            return Enumerable.Range(y - 12, 25).Any(v => before.GetPixel(x, v).ToArgb() == background && after.GetPixel(x, v).ToArgb() != background);
                        }).ToArray();
                        Assert.True(columns.Length > (to.X - from.X) * 3 / 4, "the line in " + columns.Length + " columns of " + (to.X - from.X));
                    }
                }
            }
        }

        [Fact]
        public void TheChartsToolsAreSavedToAFileAndLoadedBack()
        {
            using (var s = new ChartSession())
            {
                FrmChartNew chart = s.ShowDailyChart(Code);
                string file = Path.Combine(Path.GetTempPath(), "charts-" + Guid.NewGuid().ToString("N") + ".gfu");
                // A trend line drawn on the price pane from a third of its width to two thirds.
                chart.Refresh();
                Rectangle plot = chart.subgraph[0].PlotArea;
                ChartSession.MenuItem(chart, "SubMenuBItem07").PerformClick();
                ChartSession.Raise(chart.panelMainForm, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, plot.X + plot.Width / 3, plot.Y + plot.Height / 3, 0));
                ChartSession.Raise(chart.panelMainForm, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, plot.X + 2 * plot.Width / 3, plot.Y + 2 * plot.Height / 3, 0));
                ChartSession.Raise(chart.panelMainForm, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, plot.X + 2 * plot.Width / 3, plot.Y + 2 * plot.Height / 3, 0));
                DrawingTools line = FrmChartNew.ToolsArray.Single(t => t.isVisible && t.ScripCode == Code);
                try
                {
                    ChartSession.WhenFileDialogShown(file);
                    ChartSession.MenuItem(chart, "ChartMenuItem19").PerformClick();
                    Assert.Equal(System.Runtime.InteropServices.Marshal.SizeOf(line), new FileInfo(file).Length);
                    ChartSession.MenuItem(chart, "ChartMenuItem22").PerformClick();
                    Assert.DoesNotContain(FrmChartNew.ToolsArray, t => t.isVisible);
                    ChartSession.WhenFileDialogShown(file);
                    ChartSession.MenuItem(chart, "ChartMenuItem21").PerformClick();
                    DrawingTools loaded = FrmChartNew.ToolsArray.Single(t => t.isVisible);
                    Assert.Equal((byte)'T', loaded.ToolId);
                    Assert.Equal(line.PointsT.Points1.XCo, loaded.PointsT.Points1.XCo);
                    Assert.Equal(line.PointsT.Points2.YCo, loaded.PointsT.Points2.YCo);
                    // The tool box's trend line then puts down the menu's unfinished one (the
                    // cross goes), and arms a new one when clicked again.
                    ChartSession.MenuItem(chart, "ChartMenuItem07").PerformClick();
                    Button trend = ChartSession.Find<Button>(s.Hub.ChartTools, "btn_Trendline");
                    trend.PerformClick();
                    Assert.Equal(Cursors.Default, chart.Cursor);
                    trend.PerformClick();
                    Assert.Equal(Cursors.Cross, chart.Cursor);
                }
                finally
                {
                    File.Delete(file);
                }
            }
        }

        [Fact]
        public void FiveDaysFromTheScripSelectionOpensTheServersIntradayBars()
        {
            using (var s = new ChartSession())
            {
                // Windows > Chart asks for the scrip: N 2885, "5d".
                ChartSession.WhenShown<FormScripSelection>(dialog =>
                {
                    ChartSession.Find<ComboBox>(dialog, "cmb_Default").SelectedItem = "5d";
                    ChartSession.Find<TextBox>(dialog, "txtScrip").Text = "RELIANCE|2885";
                    ChartSession.Find<Button>(dialog, "btnOk").PerformClick();
                });
                s.Hub.ShowChartFor(DockState.Document);
                FrmChartNew chart = s.Hub.ChartList.Last();
                Assert.Equal('7', chart.FChartPeriod);
                // The stand-in's 50 bars of 15 minutes on 2024-06-12 and 13.
                Assert.True(ChartSession.Pump(() => chart.DataBarCnt == 50), "bars " + chart.DataBarCnt);
                Assert.Equal((int)(new DateTime(2024, 6, 12, 9, 15, 0) - new DateTime(1980, 1, 1)).TotalSeconds, chart.DataArray[0].TradeDate);
            }
        }

        /// <summary>Equality within a tolerance.</summary>
        private sealed class Near : System.Collections.Generic.IEqualityComparer<double>
        {
            private readonly double _tolerance;
            public Near(double tolerance) { _tolerance = tolerance; }
            public bool Equals(double x, double y) { return Math.Abs(x - y) <= _tolerance; }
            public int GetHashCode(double value) { return 0; }
        }
    }
}
