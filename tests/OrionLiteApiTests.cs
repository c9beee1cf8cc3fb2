using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using APILibrary;
using CoreFrameworkLibrary;
using OrionLiteApi;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The broker API (one ApiBaseClass per process) against the interactive server stand-in
    /// (stubs/InteractiveServer) on a free port, with the settings and scrip master the API reads
    /// from Config\OrionLiteApi beside the entry assembly.
    /// </summary>
    public class OrionLiteApiFixture : IDisposable
    {
        public readonly InteractiveServer.InteractiveServer Server;
        public readonly ApiBaseClass Api;
        private readonly List<Tuple<ushort, int, object>> _events = new List<Tuple<ushort, int, object>>();
        public int LoginMark = -1;

        public OrionLiteApiFixture()
        {
            CoreTestSetup.Ensure();
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            // The test host has no entry assembly, where the API looks for its settings: running
            // the stand-in's exe (it prints its usage) makes it the entry assembly.
            if (System.Reflection.Assembly.GetEntryAssembly() == null)
                AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(folder, "InteractiveServer.exe"));
            Server = new InteractiveServer.InteractiveServer(Path.Combine(folder, "InteractiveServer.txt"), Path.Combine(folder, "ScripMaster.zip"));
            Server.Start(0);

            string config = Path.Combine(FrameworkUtils.ApplicationPath, "Config", "OrionLiteApi");
            Directory.CreateDirectory(config);
            File.Copy(Path.Combine(folder, "ScripMaster.zip"), Path.Combine(config, "ScripMaster.zip"), true);
            File.WriteAllText(Path.Combine(config, "LoginForm.Config.XML"), "<configuration><IP_x0026_Ports><ConnectionType>I</ConnectionType>"
                + "<ConfigPriTCPPortIPaddr>127.0.0.1," + Server.Port + "</ConfigPriTCPPortIPaddr>"
                + "<ConfigBcastTCPPortIPaddr>127.0.0.1," + Server.Port + "</ConfigBcastTCPPortIPaddr></IP_x0026_Ports></configuration>");

            Api = ApiBaseClass.Instance;
            Api.ResponseMessages += (code, error, payload) =>
            {
                lock (_events)
                {
                    _events.Add(Tuple.Create(code, error, payload));
                    Monitor.PulseAll(_events);
                }
            };
        }

        public int Mark
        {
            get { lock (_events) return _events.Count; }
        }

        /// <summary>
        /// The first event with this code (and error code, if given) from the mark on; fails after
        /// 20 seconds.
        /// </summary>
        public Tuple<ushort, int, object> Wait(int mark, ushort code, int? error = null)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            lock (_events)
                while (true)
                {
                    Tuple<ushort, int, object> found = _events.Skip(mark).FirstOrDefault(e => e.Item1 == code && (error == null || e.Item2 == error));
                    if (found != null)
                        return found;
                    Assert.True(DateTime.Now < end, "no event " + code);
                    Monitor.Wait(_events, 500);
                }
        }

        /// <summary>Logs the dealer of the stand-in's data in once.</summary>
        public void LogIn()
        {
            if (LoginMark >= 0)
                return;
            LoginMark = Mark;
            Api.RequestLogin("DEALER1", "Dealer#1", "ABCDE1234F");
            Assert.Equal(0, Wait(LoginMark, 2).Item2);
        }

        public TOrderOut PlaceLimitOrder(int quantity, double price)
        {
            int mark = Mark;
            Api.PlaceOrder('B', (int)tyeExchange.NSE, 1001, (char)tyeBookType.Limit, quantity, quantity, price, "C1001", 'D', (int)tyeProductType.Normal, 0, 0);
            return (TOrderOut)Wait(mark, 13).Item3;
        }

        public void Dispose()
        {
            Server.Dispose();
        }
    }

    [Collection("Core")]
    public class OrionLiteApiTests : IClassFixture<OrionLiteApiFixture>
    {
        private readonly OrionLiteApiFixture _f;

        public OrionLiteApiTests(OrionLiteApiFixture fixture)
        {
            _f = fixture;
        }

        [Fact]
        public void LoginSucceedsAndAWrongPasswordIsRefused()
        {
            int mark = _f.Mark;
            _f.Api.RequestLogin("DEALER1", "wrong", "ABCDE1234F");
            Assert.Equal(Utils.GetErrortext(255, (int)tyeInternalErrors.LoginPwdIncorrect), _f.Wait(mark, 1, 100087).Item3);
            _f.LogIn();
        }

        [Fact]
        public void LoginDownloadsClientCodesOrderBookAndTradeBook()
        {
            _f.LogIn();
            Assert.Single((List<TParticipantCodeData>)_f.Wait(_f.LoginMark, 61).Item3);
            Assert.Equal(new[] { "C1001", "C1002" }, (string[])_f.Wait(_f.LoginMark, 54).Item3);
            Assert.IsType<TOrderOut[]>(_f.Wait(_f.LoginMark, 46).Item3);
            Assert.IsType<TTradeOut[]>(_f.Wait(_f.LoginMark, 48).Item3);
        }

        [Fact]
        public void PlacedOrderIsConfirmed()
        {
            _f.LogIn();
            TOrderOut order = _f.PlaceLimitOrder(10, 249.5);
            Assert.Equal(19, order.UniqueOrderId.Length);
            Assert.Equal((int)tyeOrderStatus.Confirm, order.OrderStatus);
            Assert.Equal("ACME", order.ScripName);
            Assert.Equal(10, order.OrderQty);
            Assert.Equal(249.5, order.Price);
        }

        [Fact]
        public void ModifiedOrderTakesTheNewQuantityAndPrice()
        {
            _f.LogIn();
            TOrderOut order = _f.PlaceLimitOrder(10, 249.5);
            int mark = _f.Mark;
            _f.Api.ModifyOrder(order.UniqueOrderId, (char)tyeBookType.Limit, 'D', 20, 20, 0, 248.75, 0, order.LastModifiedTime, (int)tyeProductType.Normal);
            TOrderOut modified = (TOrderOut)_f.Wait(mark, 14).Item3;
            Assert.Equal(order.UniqueOrderId, modified.UniqueOrderId);
            Assert.Equal(20, modified.OrderQty);
            Assert.Equal(248.75, modified.Price);
        }

        [Fact]
        public void CancelledOrderIsCancelled()
        {
            _f.LogIn();
            TOrderOut order = _f.PlaceLimitOrder(10, 249.5);
            int mark = _f.Mark;
            _f.Api.CancelOrder(order.UniqueOrderId);
            TOrderOut cancelled = (TOrderOut)_f.Wait(mark, 15).Item3;
            Assert.Equal(order.UniqueOrderId, cancelled.UniqueOrderId);
            Assert.Equal((int)tyeOrderStatus.Cancel, cancelled.OrderStatus);
        }

        [Fact]
        public void OrderWithoutQuantityFailsValidation()
        {
            _f.LogIn();
            int mark = _f.Mark;
            _f.Api.PlaceOrder('B', (int)tyeExchange.NSE, 1001, (char)tyeBookType.Limit, 0, 0, 249.5, "C1001", 'D', (int)tyeProductType.Normal, 0, 0);
            Tuple<ushort, int, object> failed = _f.Wait(mark, 16);
            Assert.Equal(100087, failed.Item2);
            Assert.Equal("Invalid Qty!", failed.Item3);
        }

        [Fact]
        public void StopLossSpreadOrderFailsValidation()
        {
            _f.LogIn();
            int mark = _f.Mark;
            _f.Api.PlaceOrder('B', (int)tyeExchange.NSEFO, 35003, (char)tyeBookType.StopLoss, 50, 1, 1.5, 'D', (int)tyeProductType.Normal, "C1001", 0, 0);
            Assert.Equal("Positions can not be Spreaded.", _f.Wait(mark, 16, 100087).Item3);
        }
    }

    /// <summary>
    /// The broadcast side of the broker API (touchline through HelperUtility's hub to the IQS
    /// stand-in, stubs/IqsServer). The API is one per process and the tests above build it without
    /// a licence key, so that its broadcast side is refused; this test logs in past the check in an
    /// application domain of its own.
    /// </summary>
    [Collection("Core")]
    public class OrionLiteApiBroadcastTests
    {
        [Fact]
        public void TouchlineTicksOfTheFeedComeAsBroadcastEvents()
        {
            AppDomain domain = AppDomain.CreateDomain("broadcast", null, AppDomain.CurrentDomain.SetupInformation);
            domain.DoCallBack(LogInAndAskForATouchline);
            object tick = domain.GetData("tick"), rate = domain.GetData("rate");
            AppDomain.Unload(domain);
            Assert.Equal("NSE,2885", tick);
            Assert.Contains((float)rate, File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IqsTicks.csv"))
                .Where(l => l.StartsWith("N,2885,")).Select(l => float.Parse(l.Split(',')[3], System.Globalization.CultureInfo.InvariantCulture)));
        }

        [Fact]
        public void StrategyServerAddressAndPortsComeFromTheSettingsOfTheConnectionType()
        {
            AppDomain domain = AppDomain.CreateDomain("strategy server", null, AppDomain.CurrentDomain.SetupInformation);
            domain.DoCallBack(CreateTheBroadcastController);
            object strategy = domain.GetData("strategy");
            AppDomain.Unload(domain);
            Assert.Equal("127.0.0.1:20011,20012", strategy);
        }

        private static void CreateTheBroadcastController()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(folder, "InteractiveServer.exe"));
            string file = Path.Combine(FrameworkUtils.ApplicationPath, "Config", "OrionLiteApi", "LoginForm.Config.XML");
            string saved = File.Exists(file) ? File.ReadAllText(file) : null;
            try
            {
                using (new Licensed())
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(file));
                    // Connection type I with its own strategy server and ports (not the built-in
                    // 20001 and 20002).
                    File.WriteAllText(file, "<configuration><IP_x0026_Ports><ConnectionType>I</ConnectionType>"
                        + "<ConfigPriTCPPortIPaddr>127.0.0.1,9</ConfigPriTCPPortIPaddr><ConfigBcastTCPPortIPaddr>127.0.0.1,9</ConfigBcastTCPPortIPaddr>"
                        + "<AwacsStratIP_I>127.0.0.1</AwacsStratIP_I><AwacsPort_I>20011</AwacsPort_I><StratPort_I>20012</StratPort_I></IP_x0026_Ports></configuration>");
                    const System.Reflection.BindingFlags Internal = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance;
                    Type controller = typeof(ApiBaseClass).Assembly.GetType("OrionLiteApi.BroadCastController");
                    object instance = controller.GetProperty("Instance", Internal).GetValue(null);
                    object requests = controller.GetProperty("RequestCollection", Internal).GetValue(null);
                    var hub = (HelperUtility.BroadCastConverterObj)requests.GetType().GetProperty("BroadCastConverterInstance", Internal).GetValue(requests);
                    AppDomain.CurrentDomain.SetData("strategy", hub.StratServerIP + ":" + hub.StratServerPort1 + "," + hub.StratServerPort2);
                    controller.GetMethod("Dispose").Invoke(instance, null);
                }
            }
            finally
            {
                if (saved != null)
                    File.WriteAllText(file, saved);
            }
        }

        private static void LogInAndAskForATouchline()
        {
            // The hub unzips its masters into the exe's folder (here the test host's) and reads and
            // deletes them relative to the working directory; Mono's File.Delete misses the
            // backslash path it deletes by, and an extraction over a file left there fails.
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
                using (var feed = new IqsServer.FeedServer(Path.Combine(folder, "IqsTicks.csv"), 20, 5000))
                {
                    server.Start(0);
                    feed.Start(0);
                    string config = Path.Combine(FrameworkUtils.ApplicationPath, "Config", "OrionLiteApi");
                    Directory.CreateDirectory(config);
                    File.Copy(Path.Combine(folder, "ScripMaster.zip"), Path.Combine(config, "ScripMaster.zip"), true);
                    File.Copy(Path.Combine(folder, "MASTER_FILE.txt"), Path.Combine(config, "MASTER_FILE.txt"), true);
                    File.WriteAllText(Path.Combine(config, "LoginForm.Config.XML"), "<configuration><IP_x0026_Ports><ConnectionType>I</ConnectionType>"
                        + "<ConfigPriTCPPortIPaddr>127.0.0.1," + server.Port + "</ConfigPriTCPPortIPaddr>"
                        + "<ConfigBcastTCPPortIPaddr>127.0.0.1," + feed.Port + "</ConfigBcastTCPPortIPaddr></IP_x0026_Ports></configuration>");

                    var links = new BlockingCollection<bool>();
                    var ticks = new BlockingCollection<BcastRecord>();
                    ApiBaseClass api = ApiBaseClass.Instance;
                    api.BroadcastMessages += (code, error, payload) =>
                    {
                        if (code == 116 && error == -1)
                            links.Add((bool)payload);
                        else if (code == 116 && error == 0)
                            ticks.Add((BcastRecord)payload);
                    };
                    api.RequestLogin("DEALER1", "Dealer#1", "ABCDE1234F");
                    // The API connects to the feed twice (the second a reconnect): the touchline is
                    // asked for once the link has been up for a second.
                    bool up = false, link;
                    while (links.TryTake(out link, up ? 1000 : 20000))
                        up = link;
                    BcastRecord tick;
                    if (up)
                    {
                        api.RequestTouchline((byte)tyeExchange.NSE, 2885, true);
                        // The feed's exchange status records (other scrips) and the scrip's day
                        // prices ('G') come the same way.
                        while (ticks.TryTake(out tick, 20000))
                            if (tick.ScripCode == 2885 && tick.PacketType == 'A')
                            {
                                AppDomain.CurrentDomain.SetData("tick", (tyeExchange)tick.ExchChar + "," + tick.ScripCode);
                                AppDomain.CurrentDomain.SetData("rate", tick.LTP);
                                break;
                            }
                    }
                }
            }
            finally
            {
                Environment.CurrentDirectory = workingDirectory;
                File.Delete(masters);
            }
        }
    }
}
