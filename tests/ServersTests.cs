using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using HelperUtility;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The hub's feed and history links, through its own code, against the IQS and EOD stand-ins
    /// and the sample masters (stubs/data). The hub's network components need the engine's
    /// licensed state, which each test sets itself.
    /// </summary>
    [Collection("nsoftware licence state")]
    public class ServersTests
    {
        [Fact]
        public void IqsTicksReachTheHubsSubscribers()
        {
            string ticks = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IqsTicks.csv");
            string[] first = File.ReadAllLines(ticks)[1].Split(',');
            using (new Licensed())
            using (var iqs = new IqsServer.FeedServer(ticks, 20, 1000))
            {
                iqs.Start(0);
                BroadCastConverterObj bc = NewHub();
                try
                {
                    var received = new List<IBcastCompleteRec>();
                    bc.BMDataOut += rec => received.Add(rec);
                    bc.TcpConnectToIQS("127.0.0.1", iqs.Port, Login(true), (recs, err) => { });
                    Assert.True(Pump(() => received.Count >= 3));
                    Assert.Equal(first[0][0], received[0].ExchChar);
                    Assert.Equal(int.Parse(first[1]), received[0].ScripCode);
                    Assert.Equal(float.Parse(first[3], System.Globalization.CultureInfo.InvariantCulture), received[0].LTP);
                    Assert.Equal(int.Parse(first[4]), received[0].CumQty);
                }
                finally
                {
                    TerminalTests.Start.StopTimer(bc);
                }
            }
        }

        [Fact]
        public void DailyHistoryComesFromTheChartsServer()
        {
            using (new Licensed())
            using (var iqs = new IqsServer.FeedServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IqsTicks.csv"), 1000, 1000))
            using (var eod = new EodServer.EodServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EodData.csv"), 10))
            {
                iqs.Start(0);
                eod.Start(0, 0);
                BroadCastConverterObj bc = NewHub();
                try
                {
                    bc.StratServerIP = "127.0.0.1";
                    bc.StratServerPort1 = eod.StrategyPort;
                    bc.StratServerPort2 = eod.ChartsPort;
                    // The IQS link, once up, opens the strategy and charts links; the charts link
                    // asks for the last data date as it connects.
                    bc.TcpConnectToIQS("127.0.0.1", iqs.Port, Login(false), (recs, err) => { });
                    Assert.True(Pump(() => bc.EODLastDataDate > 0));
                    Assert.Equal((ushort)new DateTime(2024, 6, 13).ToOADate(), bc.EODLastDataDate);

                    bc.ShowEODChart2('N', 2885, "RELIANCE", 'D');
                    string file = 'N'.MakeEODFileName(2885);
                    int size = Marshal.SizeOf(typeof(CommonTypes.EOD.TEODDataReplyRecord));
                    Assert.True(Pump(() => File.Exists(file) && new FileInfo(file).Length == 30 * size));
                    byte[] last = File.ReadAllBytes(file).Skip(29 * size).ToArray();
                    Assert.Equal(bc.EODLastDataDate, last.ToStructure<CommonTypes.EOD.TEODDataReplyRecord>().TradeDate);
                }
                finally
                {
                    TerminalTests.Start.StopTimer(bc);
                }
            }
        }

        /// <summary>
        /// The broker API's market depth and market summary through the hub to the IQS stand-in.
        /// The API is one per process and other tests build it without a licence key, so this
        /// login runs in an application domain of its own (as the API's touchline test does).
        /// </summary>
        [Fact]
        public void TheBrokerApisDepthAndMarketSummaryComeFromTheFeed()
        {
            AppDomain domain = AppDomain.CreateDomain("depth", null, AppDomain.CurrentDomain.SetupInformation);
            domain.DoCallBack(AskForDepthAndSummary);
            string depth = (string)domain.GetData("depth"), summary = (string)domain.GetData("summary"), noBook = (string)domain.GetData("noBook");
            AppDomain.Unload(domain);
            // TCS's rows leave the book empty: five empty levels, and the feed goes on.
            string empty = string.Join(";", Enumerable.Repeat("0.00 0 0", 5));
            Assert.Equal(empty + "," + empty, noBook);
            // RELIANCE's five bids and offers after one of its trades.
            Assert.Contains(depth, File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IqsTicks.csv"))
                .Where(l => l.StartsWith("N,2885,")).Select(l => l.Split(',')[7] + "," + l.Split(',')[8]));
            // The two NSE scrips that traded, the greater turnover first.
            Assert.Matches("^(2885 ([0-9.]+), 11536 [0-9.]+|11536 ([0-9.]+), 2885 [0-9.]+)$", summary);
            string[] values = summary.Split(',').Select(v => v.Trim().Split(' ')[1]).ToArray();
            Assert.True(decimal.Parse(values[0]) >= decimal.Parse(values[1]), summary);
        }

        private static void AskForDepthAndSummary()
        {
            string masters = Path.Combine(Application.StartupPath, "MASTER_FILE", "ExchangeData.txt");
            string workingDirectory = Environment.CurrentDirectory;
            File.Delete(masters);
            Environment.CurrentDirectory = Application.StartupPath;
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(folder, "InteractiveServer.exe"));
            try
            {
                using (new Licensed())
                using (var server = new InteractiveServer.InteractiveServer(Path.Combine(folder, "InteractiveServer.txt"), Path.Combine(folder, "ScripMaster.zip")))
                using (var feed = new IqsServer.FeedServer(NoBookFor("N,11536,"), 100, 5000))
                {
                    server.Start(0);
                    feed.Start(0);
                    string config = Path.Combine(CoreFrameworkLibrary.FrameworkUtils.ApplicationPath, "Config", "OrionLiteApi");
                    Directory.CreateDirectory(config);
                    File.Copy(Path.Combine(folder, "ScripMaster.zip"), Path.Combine(config, "ScripMaster.zip"), true);
                    File.Copy(Path.Combine(folder, "MASTER_FILE.txt"), Path.Combine(config, "MASTER_FILE.txt"), true);
                    File.WriteAllText(Path.Combine(config, "LoginForm.Config.XML"), "<configuration><IP_x0026_Ports><ConnectionType>I</ConnectionType>"
                        + "<ConfigPriTCPPortIPaddr>127.0.0.1," + server.Port + "</ConfigPriTCPPortIPaddr>"
                        + "<ConfigBcastTCPPortIPaddr>127.0.0.1," + feed.Port + "</ConfigBcastTCPPortIPaddr></IP_x0026_Ports></configuration>");

                    var links = new System.Collections.Concurrent.BlockingCollection<bool>();
                    var records = new System.Collections.Concurrent.BlockingCollection<OrionLiteApi.BcastRecord>();
                    OrionLiteApi.ApiBaseClass api = OrionLiteApi.ApiBaseClass.Instance;
                    api.BroadcastMessages += (code, error, payload) =>
                    {
                        if (code == 116 && error == -1)
                            links.Add((bool)payload);
                        else if (code == 116 && error == 0)
                            records.Add((OrionLiteApi.BcastRecord)payload);
                    };
                    api.RequestLogin("DEALER1", "Dealer#1", "ABCDE1234F");
                    // The API connects to the feed twice (the second a reconnect).
                    bool up = false, link;
                    while (links.TryTake(out link, up ? 1000 : 20000))
                        up = link;
                    OrionLiteApi.BcastRecord record;
                    api.RequestTouchline(0, 2885, true);
                    api.RequestTouchline(0, 11536, true);
                    var traded = new HashSet<int>();
                    while (traded.Count < 2 && records.TryTake(out record, 20000))
                        if (record.PacketType == 'A')
                            traded.Add(record.ScripCode);
                    // The depth's last level ('F') completes the five; the depth of TCS comes again
                    // after its next trade.
                    Func<OrionLiteApi.BcastRecord, string> levels = r => string.Join(";", r.BidOffer.Select(b => b.BidRate.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + " " + b.BidQty + " " + b.BidOrder))
                        + "," + string.Join(";", r.BidOffer.Select(b => b.OfferRate.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + " " + b.OfferQty + " " + b.OfferOrder));
                    api.RequestMarketDepth(0, 11536);
                    int depths = 0;
                    while (depths < 2 && records.TryTake(out record, 20000))
                        if (record.ScripCode == 11536 && record.PacketType == 'F' && ++depths == 2)
                            AppDomain.CurrentDomain.SetData("noBook", levels(record));
                    api.RequestMarketDepth(0, 2885);
                    while (records.TryTake(out record, 20000))
                        if (record.ScripCode == 2885 && record.PacketType == 'F')
                        {
                            AppDomain.CurrentDomain.SetData("depth", levels(record));
                            break;
                        }
                    // The summary of NSE cash: top traded (0) of all groups (0).
                    api.GetMarketSummary(0, 0, 0);
                    while (records.TryTake(out record, 20000))
                        if (record.PacketType == 'y')
                        {
                            object controller = typeof(OrionLiteApi.ApiBaseClass).Assembly.GetType("OrionLiteApi.InteractiveController").GetProperty("Instance", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).GetValue(null, null);
                            var list = (System.Collections.IEnumerable)controller.GetType().GetField("MarketSummaryList", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(controller);
                            AppDomain.CurrentDomain.SetData("summary", string.Join(", ", list.Cast<object>().Select(m => StrategyClient.Get(m, "ScripCode") + " " + StrategyClient.Get(m, "Value"))));
                            break;
                        }
                }
            }
            finally
            {
                Environment.CurrentDirectory = workingDirectory;
                File.Delete(masters);
            }
        }

        /// <summary>
        /// The feed's data file in a fresh folder, with the bids and offers of the rows that start
        /// so left empty.
        /// </summary>
        private static string NoBookFor(string prefix)
        {
            string dir = Path.Combine(Path.GetTempPath(), "nobook-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, "IqsTicks.csv");
            File.WriteAllLines(path, File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IqsTicks.csv"))
                .Select(l => l.StartsWith(prefix) ? string.Join(",", l.Split(',').Take(7)) + ",," : l));
            return path;
        }

        /// <summary>
        /// A hub whose paths are a fresh folder, with the sample masters loaded (UpdateMasters
        /// unzips beside the exe, here the test host, and reads from the working directory).
        /// </summary>
        internal static BroadCastConverterObj NewHub(bool masters = true)
        {
            string dir = Path.Combine(Path.GetTempPath(), "servers-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            BroadCastConverterObj.BasePath = dir;
            BroadCastConverterObj.DataNewPath = dir;
            BroadCastConverterObj.MastersPath = dir;
            BroadCastConverterObj.SettingPath = dir;
            BroadCastConverterObj.BinPath = dir;
            var bc = new BroadCastConverterObj();
            if (masters)
                LoadMasters(bc);
            return bc;
        }

        internal static void LoadMasters(BroadCastConverterObj bc)
        {
            string cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Application.StartupPath;
            try
            {
                TNewErrors error;
                Assert.NotNull(bc.UpdateMasters(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MASTER_FILE.txt"), "Delear", out error));
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
            }
        }

        private static IClientInfoToIQSRecord Login(bool allScrips)
        {
            var login = new IClientInfoToIQSRecord();
            login.Header.MsgType = 'Q';
            login.Header.MsgLen = (ushort)(Marshal.SizeOf(typeof(IClientInfoToIQSRecord)) - Marshal.SizeOf(typeof(THeaderRecord)));
            login.FEUserID = "tester".PadRight(15).ToCharArray();
            login.FEUserIDLength = 6;
            login.FEUserName = "tester".PadRight(30).ToCharArray();
            login.FEUserNameLength = 6;
            login.Version = "1".PadRight(10).ToCharArray();
            login.VersionLength = 1;
            login.Junk = new byte[43];
            byte all = (byte)(allScrips ? 1 : 0);
            login.AllScripsNseCash = all;
            login.AllScripsNseDeriv = all;
            login.AllScripsBseCash = all;
            return login;
        }

        /// <summary>
        /// The hub's links raise their events through its hidden form, so the test thread pumps.
        /// </summary>
        internal static bool Pump(Func<bool> done)
        {
            // A cap for a loaded machine; a passing test returns as soon as it is done.
            DateTime end = DateTime.Now.AddSeconds(30);
            while (DateTime.Now < end)
            {
                if (done())
                    return true;
                Application.DoEvents();
                Thread.Sleep(25);
            }
            return done();
        }
    }
}
