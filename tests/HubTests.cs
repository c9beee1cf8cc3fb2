using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using FensatixFeedServer;
using HelperUtility;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The hub's other feed paths through its own code: the quick feed (Fensatix MarketData against
    /// the feed stand-in and its cache service), the QuickLZ-compressed UDP and multicast feed, and
    /// the IQS link's heartbeat and reconnect. The servers' side of the UDP and IQS links is played
    /// here.
    /// </summary>
    [Collection("nsoftware licence state")]
    public class HubTests
    {
        [Fact]
        public void QuickFeedQuotesBecomeHubTicksUntilTheScripIsDeleted()
        {
            using (new Licensed())
            using (var feed = new FeedServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FensatixTicks.csv"), "intellect", 50))
            using (var cache = new CacheService())
            {
                feed.Start(0, 0);
                cache.Start(0);
                Intellect.IP = Intellect.SubsIp = "127.0.0.1";
                Intellect.Port = cache.Port;
                BroadCastConverterObj.IsBcastFensatix = true;
                BroadCastConverterObj hub = ServersTests.NewHub();
                try
                {
                    var trades = new List<IBcastCompleteRec>();
                    hub.BMDataOut += rec => { lock (trades) if (rec.ZJunk3 == 'A') trades.Add(rec); };
                    hub.TcpConnectToIQS("127.0.0.1", feed.FeedPort, Login("tester"), (recs, err) => { });
                    Assert.True(ServersTests.Pump(() => BroadCastConverterObj.IsFensatixConnected));
                    Assert.Equal("127.0.0.1", cache.Registered["tester|tester"]);

                    hub.SendScripCodeToIQSIfSelective(TNewExchangesMO.NSE, 2885, true);
                    Assert.True(ServersTests.Pump(() => Count(trades) >= 2));
                    // FensatixTicks.csv: 2885's first two trades, prices in paise.
                    Assert.Equal(new[] { 'N', 'N' }, trades.Take(2).Select(t => t.ExchChar));
                    Assert.Equal(new[] { 2885, 2885 }, trades.Take(2).Select(t => t.ScripCode));
                    Assert.Equal(new[] { 2455f, 2460f }, trades.Take(2).Select(t => t.LTP));

                    hub.SendScripCodeToIQSIfSelective(TNewExchangesMO.NSE, 2885, false);
                    Thread.Sleep(300);
                    int afterDelete = Count(trades);
                    Thread.Sleep(500);
                    Assert.Equal(afterDelete, Count(trades));
                }
                finally
                {
                    BroadCastConverterObj.IsBcastFensatix = false;
                    hub.Disconnect_FensatixBcast();
                    Stop(hub);
                }
            }
        }

        [Fact]
        public void QuickFeedRefusedByTheCacheServiceReportsItsCodeAndStaysDown()
        {
            using (new Licensed())
            using (var cache = new CacheService())
            {
                cache.Start(0);
                Intellect.IP = Intellect.SubsIp = "127.0.0.1";
                Intellect.Port = cache.Port;
                BroadCastConverterObj.IsBcastFensatix = true;
                BroadCastConverterObj hub = ServersTests.NewHub();
                try
                {
                    string error = null;
                    // No user: the service can't register it.
                    hub.TcpConnectToIQS("127.0.0.1", 1, Login(""), (recs, err) => { }, (code, message) => error = message);
                    Assert.True(ServersTests.Pump(() => error != null));
                    Assert.Equal("ERROR#DNX#0!", error);
                    Assert.False(BroadCastConverterObj.IsFensatixConnected);
                    Assert.Empty(cache.Registered);
                }
                finally
                {
                    BroadCastConverterObj.IsBcastFensatix = false;
                    Stop(hub);
                }
            }
        }

        [Fact]
        public void CompressedUdpBlocksBecomeHubTicks()
        {
            using (new Licensed())
            {
                var iqs = new TcpListener(IPAddress.Loopback, 0);
                iqs.Start();
                BroadCastConverterObj hub = ServersTests.NewHub();
                try
                {
                    var trades = new List<IBcastCompleteRec>();
                    hub.BMDataOut += rec => { lock (trades) trades.Add(rec); };
                    int port = FreeUdpPort();
                    var errors = new List<TNewErrors>();
                    hub.UdpConnectToIQS(port, (recs, err) => { lock (errors) errors.Add(err); }, "127.0.0.1", ((IPEndPoint)iqs.LocalEndpoint).Port, Login("tester"));
                    // A short block (3-byte header) and a long one (9-byte header) of the SH1 stream.
                    var first = Enumerable.Range(0, 4).Select(i => Trade('N', 2885, 2554.35f + i, 100 + i, 100 * (i + 1))).ToArray();
                    var second = Enumerable.Range(0, 12).Select(i => Trade('N', 11536, 4128.25f + i / 4f, 10, 10 * (i + 1))).ToArray();
                    using (var udp = new UdpClient())
                    {
                        foreach (var block in new[] { first, second })
                        {
                            byte[] data = block.SelectMany(r => r.ToByteArray()).ToArray();
                            byte[] compressed = QuickLz.Compress(data);
                            Assert.True(compressed.Length < data.Length);
                            udp.Send(compressed, compressed.Length, "127.0.0.1", port);
                        }
                        Assert.True(ServersTests.Pump(() => Count(trades) >= 16), "trades " + Count(trades) + ", errors " + string.Join(" ", errors.ToArray().Distinct()));
                    }
                    Assert.Equal(first.Concat(second).Select(r => r.ExchCode), trades.Select(t => t.ScripCode));
                    Assert.Equal(first.Concat(second).Select(r => r.Rate), trades.Select(t => t.LTP));
                    Assert.Equal(first.Concat(second).Select(r => r.CumQty), trades.Select(t => t.CumQty));
                }
                finally
                {
                    Stop(hub);
                    iqs.Stop();
                }
            }
        }

        [Fact]
        public void CompressedMulticastBlocksBecomeHubTicksOnceTheTcpLinkIsUp()
        {
            const string group = "239.255.42.98";
            using (new Licensed())
            {
                var iqs = new TcpListener(IPAddress.Loopback, 0);
                iqs.Start();
                BroadCastConverterObj hub = ServersTests.NewHub();
                try
                {
                    var trades = new List<IBcastCompleteRec>();
                    hub.BMDataOut += rec => { lock (trades) trades.Add(rec); };
                    int port = FreeUdpPort();
                    Task<TcpClient> accept = iqs.AcceptTcpClientAsync();
                    hub.McastConnectToIQS(group, port, (recs, err) => { }, "127.0.0.1", ((IPEndPoint)iqs.LocalEndpoint).Port, Login("tester"));
                    Assert.True(ServersTests.Pump(() => accept.IsCompleted));
                    ReadLogin(accept.Result.GetStream());
                    Application.DoEvents();
                    SH1Record[] block = Enumerable.Range(0, 3).Select(i => Trade('N', 2885, 2554.35f + i, 10, 10 * (i + 1))).ToArray();
                    byte[] compressed = QuickLz.Compress(block.SelectMany(r => r.ToByteArray()).ToArray());
                    using (var udp = new UdpClient())
                    {
                        udp.Client.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastLoopback, true);
                        Assert.True(ServersTests.Pump(() =>
                        {
                            udp.Send(compressed, compressed.Length, group, port);
                            return Count(trades) >= 3;
                        }));
                    }
                    Assert.Equal(block.Select(r => r.Rate), trades.Take(3).Select(t => t.LTP));
                    accept.Result.Close();
                }
                finally
                {
                    Stop(hub);
                    iqs.Stop();
                }
            }
        }

        [Fact]
        public void FeedBytesWaitForTheMastersAndABadRecordTypeClearsTheBuffer()
        {
            using (new Licensed())
            {
                var iqs = new TcpListener(IPAddress.Loopback, 0);
                iqs.Start();
                BroadCastConverterObj hub = ServersTests.NewHub(false);
                try
                {
                    var trades = new List<IBcastCompleteRec>();
                    var errors = new List<TNewErrors>();
                    hub.BMDataOut += rec => { lock (trades) trades.Add(rec); };
                    int port = FreeUdpPort();
                    hub.UdpConnectToIQS(port, (recs, err) => { lock (errors) errors.Add(err); }, "127.0.0.1", ((IPEndPoint)iqs.LocalEndpoint).Port, Login("tester"));
                    using (var udp = new UdpClient())
                    {
                        Action<SH1Record[]> send = block =>
                        {
                            byte[] compressed = QuickLz.Compress(block.SelectMany(r => r.ToByteArray()).ToArray());
                            udp.Send(compressed, compressed.Length, "127.0.0.1", port);
                        };
                        send(new[] { Trade('N', 2885, 2554.35f, 100, 100) });
                        Assert.True(ServersTests.Pump(() => Has(errors, TNewErrors.Masters_Not_Updated)));

                        ServersTests.LoadMasters(hub);
                        SH1Record bad = Trade('N', 2885, 2555f, 10, 110);
                        bad.RecType = (byte)'~';
                        // The good trade before the bad record goes with it.
                        send(new[] { Trade('N', 2885, 2556f, 10, 120), bad, Trade('N', 2885, 2557f, 10, 130) });
                        Assert.True(ServersTests.Pump(() => Has(errors, TNewErrors.Bad_Data)));
                        send(new[] { Trade('N', 2885, 2558f, 10, 140) });
                        Assert.True(ServersTests.Pump(() => Count(trades) >= 1));
                    }
                    Thread.Sleep(100);
                    Application.DoEvents();
                    Assert.Equal(new[] { 2558f }, trades.Select(t => t.LTP));
                }
                finally
                {
                    Stop(hub);
                    iqs.Stop();
                }
            }
        }

        [Fact]
        public void TheHubAnswersHeartbeatsAndItsTimerReconnectsAfterTheServerDrops()
        {
            using (new Licensed())
            {
                var iqs = new TcpListener(IPAddress.Loopback, 0);
                iqs.Start();
                BroadCastConverterObj hub = ServersTests.NewHub();
                // The timer's checks, every 15 ticks, come every 0.75 s instead of 15 s.
                Timer(hub).Interval = 50;
                try
                {
                    var reports = new List<bool[]>();
                    Task<TcpClient> accept = iqs.AcceptTcpClientAsync();
                    hub.TcpConnectToIQS("127.0.0.1", ((IPEndPoint)iqs.LocalEndpoint).Port, Login("tester"), (recs, err) => { }, null,
                        (connected, attempts, reconnected) => { lock (reports) reports.Add(new[] { connected, reconnected }); });
                    Assert.True(ServersTests.Pump(() => accept.IsCompleted));
                    using (TcpClient link = accept.Result)
                    {
                        NetworkStream stream = link.GetStream();
                        Assert.Equal('Q', ReadLogin(stream).Header.MsgType);
                        SH1Record open = Trade('N', 2885, 0, 0, 0);
                        open.RecType = (byte)'Y';
                        open.Exchstatus = (byte)TNewExchangeStatus.nesOpen;
                        SH1Record heartbeat = Trade('\0', 0, 0, 0, 0);
                        heartbeat.RecType = (byte)'1';
                        byte[] bytes = open.ToByteArray().Concat(heartbeat.ToByteArray()).ToArray();
                        stream.Write(bytes, 0, bytes.Length);
                        Task<byte[]> answer = ReadAsync(stream, Marshal.SizeOf(typeof(THeaderRecord)));
                        Assert.True(ServersTests.Pump(() => answer.IsCompleted));
                        THeaderRecord reply = answer.Result.ToStructure<THeaderRecord>();
                        Assert.Equal('1', reply.MsgType);
                        Assert.Equal(0, reply.MsgLen);
                    }
                    // The server has dropped the link: the hub reports it, and its timer logs in again.
                    accept = iqs.AcceptTcpClientAsync();
                    Assert.True(ServersTests.Pump(() => accept.IsCompleted));
                    using (TcpClient link = accept.Result)
                        Assert.Equal('q', ReadLogin(link.GetStream()).Header.MsgType);
                    lock (reports)
                        Assert.Equal(new[] { false, false }, reports[0]);
                }
                finally
                {
                    Stop(hub);
                    iqs.Stop();
                }
            }
        }

        [Fact]
        public void TheQuickFeedsSpotRecordsCarryThePacketsTime()
        {
            using (new Licensed())
            {
                BroadCastConverterObj hub = ServersTests.NewHub();
                try
                {
                    // RELIANCE's spot at 2554.35 (in paise), stamped 2024-06-14 09:15 on NSE's
                    // clock (seconds from 1980).
                    int time = (int)(new DateTime(2024, 6, 14, 9, 15, 0) - new DateTime(1980, 1, 1)).TotalSeconds;
                    var spot = new Fensatix.QuickClient.Data.SpotPacket { Exchange = 0, ScripCode = "2885", Timestamp = time, LastTradedPrice = 255435, ClosePrice = 255000 };
                    var recs = (IBcastCompleteRec[])typeof(BroadCastConverterObj).GetMethod("ConvertPacket", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(hub, new object[] { null, spot });
                    // The day record ('G') and the trade ('A').
                    Assert.Equal(new[] { time, time }, recs.Select(r => r.Time));
                }
                finally
                {
                    Stop(hub);
                }
            }
        }

        [Fact]
        public void TheMastersLoadWithTheWorkingFolderElsewhere()
        {
            using (new Licensed())
            {
                BroadCastConverterObj hub = ServersTests.NewHub(false);
                string cwd = Environment.CurrentDirectory;
                // The hub's own empty folder, not the program's.
                Environment.CurrentDirectory = BroadCastConverterObj.BasePath;
                try
                {
                    TNewErrors error;
                    Assert.NotNull(hub.UpdateMasters(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MASTER_FILE.txt"), "Delear", out error));
                    Assert.True(hub.ExchData[0].LocateScripByCode(2885) >= 0);
                }
                finally
                {
                    Environment.CurrentDirectory = cwd;
                    Stop(hub);
                }
            }
        }

        [Fact]
        public void RefreshingADailyChartAsksTheChartsServerForItsBars()
        {
            using (var s = new ChartSession())
            {
                FrmChartNew chart = s.ShowDailyChart(2885);
                string file = 'N'.MakeEODFileName(2885);
                File.Delete(file);
                ChartSession.MenuItem(chart, "ChartMenuItem01").PerformClick();
                // The stand-in's 30 daily bars of RELIANCE (EodData.csv), written again.
                int size = Marshal.SizeOf(typeof(CommonTypes.EOD.TEODDataReplyRecord));
                Assert.True(ChartSession.Pump(() => File.Exists(file) && new FileInfo(file).Length == 30 * size), "bars file " + (File.Exists(file) ? new FileInfo(file).Length / size : -1));
            }
        }

        /// <summary>
        /// The reconnect timer stops, the IQS link drops and the quick feed's workers end, so that
        /// the hub stays quiet after the test.
        /// </summary>
        private static void Stop(BroadCastConverterObj hub)
        {
            TerminalTests.Start.StopTimer(hub);
            hub.Connection.IQSSoc.Disconnect();
            foreach (string worker in new[] { "AddScripProcessor", "DeleteScripProcessor" })
                ((ApplicationModel.AbstractCoreProcessor)typeof(BroadCastConverterObj).GetField(worker, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(hub)).RequestCancelProcessing();
        }

        private static System.Timers.Timer Timer(BroadCastConverterObj hub)
        {
            return (System.Timers.Timer)typeof(BroadCastConverterObj).GetField("reconnectTimer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(hub);
        }

        private static IClientInfoToIQSRecord Login(string user)
        {
            var login = new IClientInfoToIQSRecord();
            login.Header.MsgType = 'Q';
            login.FEUserID = user.PadRight(15).ToCharArray();
            login.FEUserIDLength = (byte)user.Length;
            login.FEUserName = user.PadRight(30).ToCharArray();
            login.FEUserNameLength = (byte)user.Length;
            login.Version = "1".PadRight(10).ToCharArray();
            login.VersionLength = 1;
            login.Junk = new byte[43];
            return login;
        }

        private static IClientInfoToIQSRecord ReadLogin(NetworkStream stream)
        {
            Task<byte[]> read = ReadAsync(stream, Marshal.SizeOf(typeof(IClientInfoToIQSRecord)));
            Assert.True(ServersTests.Pump(() => read.IsCompleted));
            return read.Result.ToStructure<IClientInfoToIQSRecord>();
        }

        private static async Task<byte[]> ReadAsync(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            for (int got = 0; got < count;)
            {
                // Not posted back to a synchronization context: one left by an earlier test's
                // message loop on another thread would never run it.
                int n = await stream.ReadAsync(buffer, got, count - got).ConfigureAwait(false);
                if (n == 0)
                    throw new EndOfStreamException();
                got += n;
            }
            return buffer;
        }

        private static SH1Record Trade(char exch, int code, float rate, int qty, int cumQty)
        {
            var r = new SH1Record();
            r.Exch = (byte)exch;
            r.ExchCode = code;
            r.RecTime = 1402737314;
            r.RecType = (byte)'A';
            r.Rate = rate;
            r.Qty = qty;
            r.CumQty = cumQty;
            r.AvgTradePrize = rate;
            return r;
        }

        private static int FreeUdpPort()
        {
            using (var probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                return ((IPEndPoint)probe.Client.LocalEndPoint).Port;
        }

        private static int Count<T>(List<T> list)
        {
            lock (list)
                return list.Count;
        }

        private static bool Has(List<TNewErrors> errors, TNewErrors error)
        {
            lock (errors)
                return errors.Contains(error);
        }

        /// <summary>
        /// The feed server's side of the compressed feed: QuickLZ level 1 as the library's format
        /// describes it. A header (flags: bit 0 compressed, bit 1 nine-byte header, bits 2-3 the
        /// level, bit 6 set; then the compressed and the decompressed size, in one byte each below
        /// 216 bytes of data, else four), then 32-bit control words, each announcing 31 items from
        /// its lowest bit (1 a match, 0 a literal byte). A match names the last position whose three
        /// bytes hashed alike: 12 bits of hash and 4 of length - 2, or a zero nibble and a length
        /// byte. Matches start at least 11 bytes before the end; the last 10 bytes are literals.
        /// </summary>
        private static class QuickLz
        {
            public static byte[] Compress(byte[] source)
            {
                int size = source.Length;
                int header = size < 216 ? 3 : 9;
                byte[] dst = new byte[size + 400];
                int[] offsets = new int[4096];
                int[] cache = new int[4096];
                int src = 0, d = header + 4, cwordPtr = header, lits = 0;
                uint cword = 0x80000000;
                int lastMatchStart = size - 1 - 6 - 4;
                while (src <= lastMatchStart)
                {
                    if ((cword & 1) == 1)
                    {
                        // Too little gain: the block is stored.
                        if (src > size >> 1 && d - header > src - (src >> 5))
                            return Block(source, source.Length + header, header, false, source);
                        Write(dst, cwordPtr, (cword >> 1) | 0x80000000, 4);
                        cwordPtr = d;
                        d += 4;
                        cword = 0x80000000;
                    }
                    int fetch = source[src] | source[src + 1] << 8 | source[src + 2] << 16;
                    int hash = ((fetch >> 12) ^ fetch) & 0xfff;
                    int o = offsets[hash];
                    bool cached = cache[hash] == fetch;
                    cache[hash] = fetch;
                    offsets[hash] = src;
                    // Offset 0 marks an empty slot; a run of one byte may match one position back.
                    if (cached && o != 0 && (src - o > 2 || (src == o + 1 && lits >= 3 && src > 3 && Enumerable.Range(src - 3, 6).All(p => source[p] == source[src]))))
                    {
                        cword = (cword >> 1) | 0x80000000;
                        if (source[o + 3] != source[src + 3])
                        {
                            Write(dst, d, (uint)(1 | hash << 4), 2);
                            src += 3;
                            d += 2;
                        }
                        else
                        {
                            int start = src, remaining = Math.Min(255, size - 4 - src);
                            src += 4;
                            while (src - start < remaining && source[o + src - start] == source[src])
                                src++;
                            int length = src - start;
                            if (length < 18)
                            {
                                Write(dst, d, (uint)(length - 2 | hash << 4), 2);
                                d += 2;
                            }
                            else
                            {
                                Write(dst, d, (uint)(hash << 4 | length << 16), 3);
                                d += 3;
                            }
                        }
                        lits = 0;
                    }
                    else
                    {
                        lits++;
                        dst[d++] = source[src++];
                        cword >>= 1;
                    }
                }
                while (src < size)
                {
                    if ((cword & 1) == 1)
                    {
                        Write(dst, cwordPtr, (cword >> 1) | 0x80000000, 4);
                        cwordPtr = d;
                        d += 4;
                        cword = 0x80000000;
                    }
                    dst[d++] = source[src++];
                    cword >>= 1;
                }
                while ((cword & 1) != 1)
                    cword >>= 1;
                Write(dst, cwordPtr, (cword >> 1) | 0x80000000, 4);
                return Block(dst, d, header, true, source);
            }

            private static byte[] Block(byte[] body, int length, int header, bool compressed, byte[] source)
            {
                byte[] block = new byte[length];
                if (compressed)
                    Array.Copy(body, header, block, header, length - header);
                else
                    Array.Copy(source, 0, block, header, source.Length);
                block[0] = (byte)((compressed ? 1 : 0) | (header == 9 ? 2 : 0) | 1 << 2 | 1 << 6);
                Write(block, 1, (uint)length, header == 9 ? 4 : 1);
                Write(block, 1 + (header == 9 ? 4 : 1), (uint)source.Length, header == 9 ? 4 : 1);
                return block;
            }

            private static void Write(byte[] buffer, int at, uint value, int bytes)
            {
                for (int i = 0; i < bytes; i++)
                    buffer[at + i] = (byte)(value >> 8 * i);
            }
        }
    }
}
