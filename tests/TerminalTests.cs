using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HelperUtility;
using WeifenLuo.WinFormsUI.Docking;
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
    
        [Fact]
        public void ALiveDailyBarHasTheDaysOpenAndLow()
        {
            using (var start = new Start())
            {
                Assert.Equal("Masters: None", start.Form.StatusText.Text);
                // The chart opens after the day's first two trades: the feed gives their open and low.
                Assert.True(ChartSession.Pump(() => start.Iqs.Released >= 2));
                start.Form.Hub.ShowChartFor('N', 2885, "", 'D', -2, DockState.Document);
                FrmChartNew chart = start.Form.Hub.ChartList.Last();
                Assert.True(ChartSession.Pump(() => chart.DataBarCnt > 0 && chart.DataArray[chart.DataBarCnt - 1].Close == 2557.86f, 20000));
                ChartRecord day = chart.DataArray[chart.DataBarCnt - 1];
                Assert.Equal((int)new DateTime(2024, 6, 14).ToOADate(), day.TradeDate);
                Assert.Equal(2554.35f, day.Open);
                Assert.Equal(2551.20f, day.Low);
            }
        }

        [Fact]
        public void AnOutMessageShowsInTheStatusBar()
        {
            // The EOD stand-in's TradeGuide.csv with a service link of 120 characters, longer than
            // its field of 100: the link comes cut to the field.
            string link = "https://desk.tradeguide.example/service-request?" + new string('x', 72);
            string guide = Path.Combine(Path.GetTempPath(), "tradeguide-" + Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllLines(guide, File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TradeGuide.csv"))
                .Select(l => l.StartsWith("L,") ? l.Substring(0, l.LastIndexOf(',') + 1) + link : l));
            using (var start = new Start(guide))
            {
                // The trade-guide tracker's service badge asks the host program to open its link.
                start.Form.WindowsMenu.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "&Trade Guide Signal Tracker").PerformClick();
                var tracker = start.Form.MdiChildren.OfType<TradeGuideSignalTracker>().Single();
                // It fills from the EOD stand-in first: its signals' out-message shows, which would
                // otherwise overwrite the link's, and it unlocks.
                var signals = (System.ComponentModel.BindingList<TGSSignalBase>)StrategyClient.Get(tracker, "allSignals");
                Assert.True(ChartSession.Pump(() => signals.Count == 2 && !(bool)StrategyClient.Get(tracker, "isLocked") && start.Form.StatusText.Text.StartsWith("TGSSignals: "), 30000));
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tracker.Controls.Find("badgeBox", true).Single(), new object[] { EventArgs.Empty });
                Assert.True(ChartSession.Pump(() => start.Form.StatusText.Text.StartsWith("OpenLink: ")));
                Assert.Equal("OpenLink: " + link.Substring(0, 100), start.Form.StatusText.Text);
            }
            File.Delete(guide);
        }

        [Fact]
        public void SpreadWatchsGroupPickerListsTheMastersGroupsAndTheExchangesOfTheUsersRights()
        {
            // Rights a bit per exchange (NSE 1, BSE 2, NSEFO 4; the limited variant hides the groups
            // of other exchanges). With NSE and NSEFO: NSE's groups and the NSE ALL and NSEFO
            // CURRENT categories; with BSE alone: its group and BSE ALL. The first group picked
            // shows its scrips (the masters' Nifty 50 and BSE Sensex).
            foreach (string[][] rights in new[] { new[] { new[] { "5" }, new[] { "Nifty 50", "Nifty IT", "NSE ALL", "NSEFO CURRENT" }, new[] { "RELIANCE", "TCS" } },
                new[] { new[] { "2" }, new[] { "BSE Sensex", "BSE ALL" }, new[] { "RELIANCE" } } })
                using (var start = new Start(1000, "ExchangeRights", rights[0][0]))
                {
                    start.Form.WindowsMenu.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "Spread &Watch").PerformClick();
                    var watch = start.Form.MdiChildren.OfType<SpreadWatch>().Single();
                    string[] groups = null;
                    ChartSession.WhenShown<frmGroupSelect>(picker =>
                    {
                        var grid = ChartSession.Find<DataGridView>(picker, "gvGroupSelGrid");
                        groups = grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[0].Value)).ToArray();
                        ChartSession.ClickCell(grid, 0, 0);
                    });
                    ChartSession.Find<Button>(watch, "btnGroupSelect").PerformClick();
                    Assert.Equal(rights[1], groups);
                    var scrips = ChartSession.Find<DataGridView>(watch, "gvSelectedScripsInfo");
                    Assert.Equal(rights[2], scrips.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["Name"].Value)).Where(n => n != "").ToArray());
                }
        }

        [Fact]
        public void ClosingSpreadWatchAfterAGroupPickUnsubscribesItsScripsAndTheProgramGoesOn()
        {
            using (var start = new Start(1000, "ExchangeRights", "7"))
            {
                // The IQS stand-in keeps each user's subscriptions (the start's user has no name).
                string kept = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "Terminal", "IqsSubscriptions.txt");
                // Read shared for writing, as the stand-in opens it (a plain read could make its write fail).
                Func<string[]> lines = () =>
                {
                    using (var reader = new StreamReader(new FileStream(kept, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                        return reader.ReadToEnd().Split('\n').Select(l => l.TrimEnd('\r')).ToArray();
                };
                start.Form.WindowsMenu.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "Spread &Watch").PerformClick();
                var watch = start.Form.MdiChildren.OfType<SpreadWatch>().Single();
                // Nifty 50: RELIANCE and TCS.
                ChartSession.WhenShown<frmGroupSelect>(picker => ChartSession.ClickCell(ChartSession.Find<DataGridView>(picker, "gvGroupSelGrid"), 0, 0));
                ChartSession.Find<Button>(watch, "btnGroupSelect").PerformClick();
                Assert.True(ChartSession.Pump(() => new[] { ",N,2885", ",N,11536" }.All(lines().Contains)));
                watch.Close();
                Assert.True(ChartSession.Pump(() => !lines().Intersect(new[] { ",N,2885", ",N,11536" }).Any()));
                Assert.False(start.Form.IsDisposed);
                Assert.Empty(start.Form.MdiChildren);
            }
        }

        /// <summary>The Fensatix stand-in (a quote a second) and its cache service, which the hub registers on.</summary>
        private static FensatixFeedServer.FeedServer QuickFeed(FensatixFeedServer.CacheService cache)
        {
            var feed = new FensatixFeedServer.FeedServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FensatixTicks.csv"), null, 1000);
            feed.Start(0, 0);
            cache.Start(0);
            Intellect.IP = Intellect.SubsIp = "127.0.0.1";
            Intellect.Port = cache.Port;
            return feed;
        }

        [Fact]
        public void TheQuickFeedsIntradayHistoryByNameAndByCodeReachesCharts()
        {
            // A quote a second: after the history, the feed would replay the scrips' trades during the wait.
            using (var cache = new FensatixFeedServer.CacheService())
            using (var feed = QuickFeed(cache))
            {
                using (var start = new Start(1000, "BcastFensatix", "Y", "UserId", "USER1", "IqsPort", feed.FeedPort.ToString(), "FensatixHistoryPort", feed.HttpPort.ToString()))
                {
                    Assert.True(ChartSession.Pump(() => BroadCastConverterObj.IsFensatixConnected, 30000));
                    // RELIANCE's NSE history is asked for by its name, the BSE one by code.
                    start.Form.Hub.ShowChartFor('N', 2885, "", 'I', -2, DockState.Document);
                    start.Form.Hub.ShowChartFor('B', 500325, "", 'I', -2, DockState.Document);
                    var charts = start.Form.Hub.ChartList;
                    // The bars (after them the chart keeps room for live ones): each trade of the
                    // file, 5 minutes apart, once.
                    Func<FrmChartNew, float[]> closes = chart => chart.DataArray.Take(chart.FNextRHSBarTick + 1).Select(b => b.Close).ToArray();
                    Assert.True(ChartSession.Pump(() => closes(charts[0]).Length == 4 && closes(charts[1]).Length == 4, 30000), string.Join(" ", closes(charts[0])) + " / " + string.Join(" ", closes(charts[1])));
                    StrategyClient.Pump(5000);
                    Assert.Equal(new[] { 2455f, 2460f, 2458f, 2462f }, closes(charts[0]));
                    Assert.Equal(new[] { 2773f, 2770.5f, 2774f, 2769f }, closes(charts[1]));
                }
            }
        }

        [Fact]
        public void TheQuickFeedsRefusalOfAUserWithoutIdShowsInTheStatusBar()
        {
            using (var cache = new FensatixFeedServer.CacheService())
            {
                cache.Start(0);
                Intellect.IP = Intellect.SubsIp = "127.0.0.1";
                Intellect.Port = cache.Port;
                using (var start = new Start(1000, "BcastFensatix", "Y", "UserId", ""))
                    Assert.True(ChartSession.Pump(() => start.Form.StatusText.Text == "Feed error 0: ERROR#DNX#0!"));
            }
        }

        [Fact]
        public void OnTheQuickFeedANewTradeGuideSignalIsTradedWhileTheDayPlaysAndTheExchangeClosesAfterIt()
        {
            using (var cache = new FensatixFeedServer.CacheService())
            using (var feed = QuickFeed(cache))
            {
                // The entry status (numbered text 164550) as the signal below carries it.
                using (var start = new Start(1000, "BcastFensatix", "Y", "UserId", "USER2", "IqsPort", feed.FeedPort.ToString(), "FensatixHistoryPort", feed.HttpPort.ToString(), "s164550", "S164550"))
                {
                    Assert.True(ChartSession.Pump(() => BroadCastConverterObj.IsFensatixConnected, 30000));
                    // The tracker fills from the EOD stand-in and subscribes its scrips; its planner
                    // trades strategy 64's scrips in cash (set as the trackers' test sets it).
                    start.Form.WindowsMenu.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "&Trade Guide Signal Tracker").PerformClick();
                    var tracker = start.Form.MdiChildren.OfType<TradeGuideSignalTracker>().Single();
                    var signals = (System.ComponentModel.BindingList<TGSSignalBase>)StrategyClient.Get(tracker, "allSignals");
                    Assert.True(ChartSession.Pump(() => signals.Count == 2 && !(bool)StrategyClient.Get(tracker, "isLocked"), 30000));
                    ((TabControl)StrategyClient.Get(tracker, "mainTabs")).SelectedIndex = 1;
                    foreach (DataGridViewRow row in ((DataGridView)StrategyClient.Get(tracker, "signalGrid")).Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow))
                    {
                        row.Cells["Execution"].Value = ((List<string>)StrategyClient.Get(tracker, "outputLines"))[1];
                        row.Cells["CashAmt"].Value = 50000;
                        row.Cells["Slippage"].Value = "0";
                        row.Cells["CustSLPcnt"].Value = "0";
                        row.Cells["ExitMethod"].Value = ((List<string>)StrategyClient.Get(tracker, "columnNames"))[0];
                        row.Cells["ExitMethodValue"].Value = "1";
                    }
                    ((Button)StrategyClient.Get(tracker, "btnSave")).PerformClick();
                    Assert.True(ChartSession.Pump(() => !start.Form.Hub.SaveSelectionReqInProcess && start.Form.Hub.ExchData[0].ScripData[start.Form.Hub.ExchData[0].LocateScripByCode(11536)].Today.Trades > 0));
                    // While the day plays, a new signal of strategy 64 after the day's last, added as the
                    // strategy window adds it (the EOD server sends it to its users): buy TCS at 3220.
                    // The tracker orders it.
                    var signal = new CommonTypes.EOD.TradeGuideSignalRecord { Exch = (byte)'N', Code = 11536, Action = 'B', SignalRate = 3220f, LowPrice = 3220f, StopLoss = 3200f,
                        EntryStopLoss = 3200f, PeakPrice = 3260f, StatusLength = 7, Status = "s164550".PadRight(20).ToCharArray(), Reserved2 = 64,
                        SignalTime = (int)(DateTime.Today.AddMinutes(9 * 60 + 16) - new DateTime(1980, 1, 1)).TotalSeconds };
                    start.Form.Hub.SendRequestToEODServer(64, signal.ToByteArray(), "44", 0);
                    Assert.True(ChartSession.Pump(() => start.Form.StatusText.Text.StartsWith("BulkBuySell: (NSE|B|")), start.Form.StatusText.Text);
                    Assert.Contains("|TCS|", start.Form.StatusText.Text);
                    Assert.EndsWith("|USER2|11536)", start.Form.StatusText.Text);
                    // The day of the NSE scrips the feed plays ends with their intraday history: NSE closes.
                    start.Form.Hub.ShowChartFor('N', 2885, "", 'I', -2, DockState.Document);
                    start.Form.Hub.ShowChartFor('N', 11536, "", 'I', -2, DockState.Document);
                    Assert.True(ChartSession.Pump(() => start.Form.Hub.ExchData[0].ExchangeStatus == TNewExchangeStatus.nesClosed, 30000));
                    // The tracker's NSEFO future (35001) still plays; nothing of BSE is subscribed.
                    Assert.Equal(new[] { TNewExchangeStatus.nesOpen, TNewExchangeStatus.nesClosed }, new[] { start.Form.Hub.ExchData[1].ExchangeStatus, start.Form.Hub.ExchData[2].ExchangeStatus });
                }
            }
        }

        [Fact]
        public void TheWindowsSaveIntoTheFoldersTheStartMakes()
        {
            using (var start = new Start())
            {
                // Find scrip's export, its message box answered as it opens.
                start.Form.WindowsMenu.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "&Find Scrip").PerformClick();
                var find = start.Form.MdiChildren.OfType<FindScripCodeByScripName>().Single();
                EventHandler idle = null;
                idle = (o, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
                    if (box == null)
                        return;
                    Application.Idle -= idle;
                    box.Close();
                };
                Application.Idle += idle;
                ((Button)StrategyClient.Get(find, "btnExport")).PerformClick();
                Assert.Equal("Scrip Name,Scrip Code", File.ReadAllLines(Path.Combine(FindScripCodeByScripName.ExportFilePath, "Data.csv")).Single());
                // The strategy window's grid layout, saved as it closes.
                start.Form.WindowsMenu.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "&Strategy").PerformClick();
                start.Form.MdiChildren.OfType<StrategyForm>().Single().Close();
                Assert.True(File.Exists(Path.Combine(BroadCastConverterObj.SettingPath, "stg", "STAGridView.xml")));
            }
        }

        [Fact]
        public void ExitEndsTheProgramWithEveryWindowOpenAndTheQuickFeedOn()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            string home = Path.Combine(Path.GetTempPath(), "launcher-" + Guid.NewGuid().ToString("N"));
            using (var feed = new FensatixFeedServer.FeedServer(Path.Combine(dir, "FensatixTicks.csv"), null, 1000))
            using (var cache = new FensatixFeedServer.CacheService())
            using (var eod = new EodServer.EodServer(Path.Combine(dir, "EodData.csv"), 10))
            using (var advice = new OptionBrainServer.AdviceServer(Path.Combine(dir, "OptionBrainCalls.csv")))
            {
                feed.Start(0, 0);
                cache.Start(0);
                eod.Start(0, 0);
                advice.Start(0);
                // The start in a folder of its own (its install folders), behind the licensed state
                // (tests/Launcher), its settings pointing at the stand-ins: the quick feed on.
                Directory.CreateDirectory(home);
                File.Copy(Path.Combine(dir, "Launcher.exe"), Path.Combine(home, "Launcher.exe"));
                var config = System.Xml.Linq.XDocument.Load(Path.Combine(dir, "Terminal.exe.config"));
                string[] settings = { "BcastFensatix", "Y", "UserId", "USER2", "IqsPort", feed.FeedPort.ToString(), "FensatixHistoryPort", feed.HttpPort.ToString(),
                    "IqsCachePort", cache.Port.ToString(), "StrategyServerPort", eod.StrategyPort.ToString(), "ChartServerPort", eod.ChartsPort.ToString(),
                    "OptionBrainApi", advice.Address, "MastersFile", Path.Combine(dir, "MASTER_FILE.txt") };
                var appSettings = config.Root.Element("appSettings");
                for (int i = 0; i < settings.Length; i += 2)
                {
                    System.Xml.Linq.Extensions.Remove(appSettings.Elements("add").Where(a => (string)a.Attribute("key") == settings[i]));
                    appSettings.Add(new System.Xml.Linq.XElement("add", new System.Xml.Linq.XAttribute("key", settings[i]), new System.Xml.Linq.XAttribute("value", settings[i + 1])));
                }
                config.Save(Path.Combine(home, "Launcher.exe.config"));
                // Every window of the Windows menu (a chart of RELIANCE through its dialog), then File > Exit.
                string[] steps = { "Chart", "txtScrip=RELIANCE|2885", "btnOk", "Option Brain", "Strategy", "Strategy Settings", "Trade Guide Signal Tracker", "Events Tracker", "Condition Tracker",
                    "Shifting Tracker", "Market Movement", "OI Market Movement", "Spread Watch", "Price Alerts", "Chat", "Find Scrip", "Exit" };
                var start = new System.Diagnostics.ProcessStartInfo("mono", "Launcher.exe \"" + Path.Combine(dir, "Terminal.exe") + "\" " + string.Join(" ", steps.Select(t => "\"" + t + "\"")))
                    { WorkingDirectory = home, UseShellExecute = false, RedirectStandardOutput = true };
                using (var program = System.Diagnostics.Process.Start(start))
                {
                    var output = program.StandardOutput.ReadToEndAsync();
                    bool ended = program.WaitForExit(120000);
                    if (!ended)
                        program.Kill();
                    Assert.True(ended, output.Result);
                    Assert.Contains("children: FrmChartNew, OptionBrain, StrategyForm, FormStrategySettings, TradeGuideSignalTracker, EventsTracker, Condition_Tracker, FormShiftingTracker, "
                        + "MarketMovement, OIMarketMovement, SpreadWatch, frmPriceAlerts, FrmChatBox, FindScripCodeByScripName\n", output.Result);
                }
                Assert.Equal("127.0.0.1", cache.Registered["USER2|USER2"]);
            }
            Directory.Delete(home, true);
        }

        [Fact]
        public void TicksOfASubscribedScripComeBackAfterTheFeedRestarts()
        {
            // A trade every 2 s: the feed stops before its last trade closes the day (the hub's timer
            // logs in again only while an exchange is open).
            using (var start = new Start(2000))
            {
                // A chart subscribes RELIANCE; the feed stops during the day and starts again on its
                // port with the day's later trades, and the hub's timer logs in again.
                start.Form.Hub.ShowChartFor('N', 2885, "", 'D', -2, DockState.Document);
                int reliance = start.Form.Hub.ExchData[0].LocateScripByCode(2885);
                // The feed has the subscription once the scrip's day ('G') comes, after its trade
                // or the subscription: stopped before, the feed would keep none to restore.
                Assert.True(ChartSession.Pump(() => start.Iqs.Released >= 2 && start.Form.Hub.ExchData[0].ScripData[reliance].Today.Open > 0, 20000));
                start.Iqs.Dispose();
                using (var later = new IqsServer.FeedServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "Terminal", "Later.csv"), 500, 5000))
                {
                    later.Start(start.Iqs.Port);
                    // The later trades' last rate, which stays (a rate between could pass unseen).
                    Assert.True(ChartSession.Pump(() => start.Form.Hub.ExchData[0].ScripData[reliance].LastTickRate == 2558.75f, 60000));
                }
            }
        }

        /// <summary>
        /// The start behind the licensed state, its settings pointing at stand-ins on free ports:
        /// the IQS feed replaying data/Terminal/Ticks.csv and the EOD server.
        /// </summary>
        internal sealed class Start : IDisposable
        {
            public IqsServer.FeedServer Iqs;
            public EodServer.EodServer Eod;
            public Terminal.MainForm Form;
            private readonly Licensed _licensed = new Licensed();
            private readonly List<string> _keys = new List<string>();
            private readonly string _cwd = Environment.CurrentDirectory;
            private readonly string home = Path.Combine(Path.GetTempPath(), "terminal-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            private readonly Dictionary<FieldInfo, object> _paths = new Dictionary<FieldInfo, object>();

            public Start(int intervalMs = 1000, params string[] settings) : this(null, intervalMs, settings)
            {
            }

            /// <summary>tradeGuide: the EOD stand-in's trade-guide file in place of its own.</summary>
            public Start(string tradeGuide, int intervalMs = 1000, params string[] settings)
            {
                try
                {
                    Begin(tradeGuide, intervalMs, settings);
                }
                catch
                {
                    // What the start had opened closes with it.
                    Dispose();
                    throw;
                }
            }

            private void Begin(string tradeGuide, int intervalMs, string[] settings)
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                Iqs = new IqsServer.FeedServer(Path.Combine(dir, "data", "Terminal", "Ticks.csv"), intervalMs, 5000);
                Iqs.Start(0);
                Eod = new EodServer.EodServer(Path.Combine(dir, "EodData.csv"), 10);
                Eod.TradeGuidePath = tradeGuide ?? Eod.TradeGuidePath;
                Eod.Start(0, 0);
                settings = new[] { "IqsPort", Iqs.Port.ToString(), "StrategyServerPort", Eod.StrategyPort.ToString(), "ChartServerPort", Eod.ChartsPort.ToString(),
                    "MastersFile", Path.Combine(dir, "MASTER_FILE.txt"), "MastersPassword", "Delear" }.Concat(settings).ToArray();
                for (int i = 0; i < settings.Length; i += 2)
                {
                    Set(settings[i], settings[i + 1]);
                    _keys.Add(settings[i]);
                }
                // The hub's install folders in a fresh folder, made by the start; it runs in its exe's
                // folder (Program.Main), where the hub unzips the masters.
                foreach (FieldInfo path in typeof(BroadCastConverterObj).GetFields(BindingFlags.Static | BindingFlags.NonPublic).Where(f => f.Name.EndsWith("Path"))
                    .Concat(new[] { typeof(FindScripCodeByScripName).GetField("ExportFilePath", BindingFlags.Static | BindingFlags.NonPublic) }))
                {
                    _paths[path] = path.GetValue(null);
                    path.SetValue(null, path.Name == "BasePath" ? home : home + path.Name + Path.DirectorySeparatorChar);
                }
                Terminal.Program.CreateFolders();
                Environment.CurrentDirectory = Application.StartupPath;
                Form = new Terminal.MainForm();
                Form.Show();
                Application.DoEvents();
                // A user opens windows once the IQS feed has answered the hub's login with its
                // exchanges' status: the hub sends a subscription only while linked and resends
                // them only after a reconnect.
                if (!BroadCastConverterObj.IsBcastFensatix)
                    Assert.True(ChartSession.Pump(() => Form.Hub.ExchData[0].ExchangeStatus == TNewExchangeStatus.nesOpen, 30000), "the feed's status after the login");
            }

            /// <summary>
            /// The hub's reconnect timer and its feed links end with the program: a test's hub
            /// does not go on logging in from the timer's threads during the later tests.
            /// </summary>
            internal static void Stop(BroadCastConverterObj hub)
            {
                StopTimer(hub);
                hub.Connection.IQSSoc.Disconnect();
                hub.Disconnect_FensatixBcast();
            }

            /// <summary>
            /// The reconnect timer stops and loses its handler: the links' disconnect starts the
            /// timer again, and a later tick would take the process's quick feed over.
            /// </summary>
            internal static void StopTimer(BroadCastConverterObj hub)
            {
                var timer = (System.Timers.Timer)typeof(BroadCastConverterObj).GetField("reconnectTimer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(hub);
                timer.Stop();
                timer.Elapsed -= (System.Timers.ElapsedEventHandler)Delegate.CreateDelegate(typeof(System.Timers.ElapsedEventHandler), hub,
                    typeof(BroadCastConverterObj).GetMethod("OnTimerTick", BindingFlags.Instance | BindingFlags.NonPublic));
            }

            /// <summary>
            /// A setting of the start's .config (here the test host's) as if its file held it: the
            /// settings Mono has read from the file (its configuration system reads them once).
            /// </summary>
            public static void Set(string key, string value)
            {
                object system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
                Configuration config = (Configuration)system.GetType().GetProperty("Configuration", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(system, null);
                config.AppSettings.Settings.Remove(key);
                if (value != null)
                    config.AppSettings.Settings.Add(key, value);
            }

            public void Dispose()
            {
                if (Form != null && Form.Hub != null)
                    Stop(Form.Hub);
                BroadCastConverterObj.IsBcastFensatix = false;
                // The windows save into the hub's folders as they close: closed before the paths
                // go back and the folders go.
                if (Form != null && !Form.IsDisposed)
                    Form.Close();
                if (Form != null)
                    Form.Dispose();
                Application.DoEvents();
                if (Iqs != null)
                    Iqs.Dispose();
                if (Eod != null)
                    Eod.Dispose();
                foreach (string key in _keys)
                    Set(key, null);
                Environment.CurrentDirectory = _cwd;
                foreach (var path in _paths)
                    path.Key.SetValue(null, path.Value);
                if (Directory.Exists(home))
                    Directory.Delete(home, true);
                _licensed.Dispose();
            }
        }
    }
}
