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
                var received = new List<IBcastCompleteRec>();
                bc.BMDataOut += rec => received.Add(rec);
                bc.TcpConnectToIQS("127.0.0.1", iqs.Port, Login(true), (recs, err) => { });
                Assert.True(Pump(() => received.Count >= 3));
                Assert.Equal(first[0][0], received[0].ExchChar);
                Assert.Equal(int.Parse(first[1]), received[0].ScripCode);
                Assert.Equal(float.Parse(first[3], System.Globalization.CultureInfo.InvariantCulture), received[0].LTP);
                Assert.Equal(int.Parse(first[4]), received[0].CumQty);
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
