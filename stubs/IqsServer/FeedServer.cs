// Stand-in for the IQS feed server, which can't be had: the TCP feed that the client's hub logs in
// to (BroadCastConverterObj.TcpConnectToIQS through the IQS link of Socks). It replays the trades of
// a CSV file as SH1Record 'A' ticks, to every scrip of a segment when the login asks for all of
// them and otherwise to the scrips subscribed ('D'), sends '1' heartbeats and hears the client's
// replies, and answers the intraday tick-history request ('r') and the open-interest history
// request ('o') from the same trades; a trade's open interest goes to the client that gets the
// trade as an 'm' record (with the day's open-interest high and low) just before it. A trade that opens the scrip's day or makes a new day high or
// low is followed by a 'G' record of the day's open, high and low and the previous close, which a
// subscription also gets for a scrip that has traded, and by a 'z' record of the previous day's open,
// high and low where the data file gives them. The bid/offer request ('O') is answered with
// the scrip's best five bids and offers of the data file ('B' to 'F'), sent again after each of its
// trades, and the market summary request ('y') with the segment, report and group it names, whose
// scrips the client ranks. A user's subscriptions are kept in IqsSubscriptions.txt beside the data
// file: a fresh login ('Q') clears them, a login again ('q') after a restart of either side restores
// them. The records are the client's own (HelperUtility).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using HelperUtility;

namespace IqsServer
{
    /// <summary>
    /// One row of the data file, with the scrip's day volume, average price, open, high and low up
    /// to it; DayChanged when it opens the day or makes a new high or low. Bids and Offers: the
    /// book after the trade, "rate qty orders" a level, best first (none for an empty column).
    /// PrevOpen, PrevHigh, PrevLow: the scrip's previous day (0 when the file gives none).
    /// OiHigh, OiLow: the scrip's day high and low of open interest up to the trade.
    /// </summary>
    public class Trade
    {
        public char Exch;
        public int Code, Segment, Time, Qty, CumQty, Oi, OiHigh, OiLow;
        public float Rate, AvgPrice, Close, Open, High, Low, PrevOpen, PrevHigh, PrevLow;
        public bool DayChanged;
        public string[] Bids, Offers;
    }

    public class FeedServer : IDisposable
    {
        private static readonly DateTime BaseDate = new DateTime(1980, 1, 1);
        private static readonly int HeaderSize = Marshal.SizeOf(typeof(THeaderRecord));

        private class Client
        {
            public TcpClient Tcp;
            public NetworkStream Stream;
            public bool[] AllScrips = new bool[12];
            public HashSet<string> Subscribed = new HashSet<string>();
            public List<string> Depth = new List<string>();
            public string User;
            public bool[] SentLive;
            public DateTime LastHeard = DateTime.Now;
        }

        private readonly List<Trade> _trades;
        private readonly string _subscriptionsPath;
        private readonly int _intervalMs, _heartbeatMs;
        private readonly object _sync = new object();
        private readonly List<Client> _clients = new List<Client>();
        private readonly ManualResetEvent _firstLogin = new ManualResetEvent(false);
        private TcpListener _listener;
        private int _released;
        private volatile bool _running;

        public int Port { get; private set; }

        /// <summary>
        /// The trades released so far; the rest are still to come.
        /// </summary>
        public int Released { get { lock (_sync) return _released; } }

        /// <summary>
        /// csvPath: rows of exch,code,time (yyyy-MM-dd HH:mm:ss),rate,qty[,oi[,close[,bids,offers
        /// [,prevopen,prevhigh,prevlow]]]] after a header line, close being the scrip's previous close,
        /// bids and offers the book after the trade (levels "rate qty orders" joined by ';', best
        /// first), prevopen, prevhigh and prevlow the scrip's previous day.
        /// intervalMs: the time between two trades of the replay, which starts with the first login.
        /// heartbeatMs: the time between two heartbeats; a client silent for three of them is dropped.
        /// </summary>
        public FeedServer(string csvPath, int intervalMs, int heartbeatMs)
        {
            _intervalMs = intervalMs;
            _heartbeatMs = heartbeatMs;
            _trades = new List<Trade>();
            _subscriptionsPath = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(csvPath)), "IqsSubscriptions.txt");
            foreach (string line in File.ReadAllLines(csvPath).Skip(1).Where(l => l.Trim().Length > 0))
            {
                string[] f = line.Split(',');
                Trade t = new Trade
                {
                    Exch = f[0].Trim()[0],
                    Code = int.Parse(f[1]),
                    Time = (int)(DateTime.ParseExact(f[2].Trim(), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) - BaseDate).TotalSeconds,
                    Rate = float.Parse(f[3], CultureInfo.InvariantCulture),
                    Qty = int.Parse(f[4]),
                    Oi = f.Length > 5 ? int.Parse(f[5]) : 0,
                    Close = f.Length > 6 ? float.Parse(f[6], CultureInfo.InvariantCulture) : 0,
                    Bids = f.Length > 8 ? f[7].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries) : null,
                    Offers = f.Length > 8 ? f[8].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries) : null,
                    PrevOpen = f.Length > 11 ? float.Parse(f[9], CultureInfo.InvariantCulture) : 0,
                    PrevHigh = f.Length > 11 ? float.Parse(f[10], CultureInfo.InvariantCulture) : 0,
                    PrevLow = f.Length > 11 ? float.Parse(f[11], CultureInfo.InvariantCulture) : 0
                };
                t.Segment = IntellectExtensions.GetExchPosOnCode(t.Exch, t.Code);
                _trades.Add(t);
            }
            _trades = _trades.OrderBy(t => t.Time).ToList();
            // The day's volume, volume-weighted price, open, high and low of each scrip, and the
            // high and low of its open interest, trade by trade.
            Dictionary<string, double[]> totals = new Dictionary<string, double[]>();
            foreach (Trade t in _trades)
            {
                double[] sum;
                if (!totals.TryGetValue(Key(t.Exch, t.Code), out sum))
                    totals[Key(t.Exch, t.Code)] = sum = new double[] { 0, 0, t.Rate, t.Rate, t.Rate, 0, int.MaxValue };
                sum[0] += t.Qty;
                sum[1] += (double)t.Qty * t.Rate;
                t.CumQty = (int)sum[0];
                t.AvgPrice = (float)(sum[1] / sum[0]);
                t.DayChanged = sum[0] == t.Qty || t.Rate > sum[3] || t.Rate < sum[4];
                sum[3] = Math.Max(sum[3], t.Rate);
                sum[4] = Math.Min(sum[4], t.Rate);
                t.Open = (float)sum[2];
                t.High = (float)sum[3];
                t.Low = (float)sum[4];
                if (t.Oi > 0)
                {
                    sum[5] = Math.Max(sum[5], t.Oi);
                    sum[6] = Math.Min(sum[6], t.Oi);
                    t.OiHigh = (int)sum[5];
                    t.OiLow = (int)sum[6];
                }
            }
        }

        public void Start(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            _running = true;
            new Thread(AcceptLoop) { IsBackground = true }.Start();
            new Thread(ReplayLoop) { IsBackground = true }.Start();
            new Thread(HeartbeatLoop) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _running = false;
            _firstLogin.Set();
            try { _listener.Stop(); } catch { }
            lock (_sync)
            {
                foreach (Client c in _clients.ToArray())
                    Drop(c);
            }
        }

        private static string Key(char exch, int code)
        {
            return exch + "," + code;
        }

        private void AcceptLoop()
        {
            while (_running)
            {
                TcpClient tcp;
                try { tcp = _listener.AcceptTcpClient(); }
                catch { return; }
                new Thread(() => Serve(tcp)) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// The client opens with its login record (IClientInfoToIQSRecord), then sends records that
        /// start with a THeaderRecord.
        /// </summary>
        private void Serve(TcpClient tcp)
        {
            tcp.SendTimeout = 5000;
            Client c = new Client { Tcp = tcp, Stream = tcp.GetStream(), SentLive = new bool[_trades.Count] };
            try
            {
                IClientInfoToIQSRecord login = ReadExact(c.Stream, Marshal.SizeOf(typeof(IClientInfoToIQSRecord))).ToStructure<IClientInfoToIQSRecord>();
                // The "all scrips" flags name the NSE cash, NSE derivative and BSE cash segments,
                // the hub's exchange slots 0, 1 and 2; every other segment is selective.
                c.AllScrips[0] = login.AllScripsNseCash != 0;
                c.AllScrips[1] = login.AllScripsNseDeriv != 0;
                c.AllScrips[2] = login.AllScripsBseCash != 0;
                c.User = login.UserId;
                Console.WriteLine("IQS login " + login.Header.MsgType + " " + login.UserId + " all scrips: NSE " + c.AllScrips[0] + ", NSEFO " + c.AllScrips[1] + ", BSE " + c.AllScrips[2]);
                lock (_sync)
                {
                    _clients.Add(c);
                    // A login again ('q') takes up the user's subscriptions; a fresh one starts none.
                    if (login.Header.MsgType == 'q')
                        foreach (string[] line in SavedSubscriptions().Select(l => l.Split(new[] { ',' }, 2)).Where(l => l[0] == c.User))
                            c.Subscribed.Add(line[1]);
                    SaveSubscriptions(c);
                    SendStatus(c);
                    SendDays(c, t => c.AllScrips[t.Segment] || c.Subscribed.Contains(Key(t.Exch, t.Code)));
                }
                _firstLogin.Set();
                while (_running)
                {
                    byte[] header = ReadExact(c.Stream, HeaderSize);
                    THeaderRecord h = header.ToStructure<THeaderRecord>();
                    int bodyLen = h.MsgLen;
                    byte[] message = header.Concat(ReadExact(c.Stream, bodyLen)).ToArray();
                    lock (_sync)
                    {
                        c.LastHeard = DateTime.Now;
                        if (h.MsgType == 'D')
                        {
                            TReqDataForScripRecord req = message.ToStructure<TReqDataForScripRecord>();
                            if (req.AddToList != 0)
                            {
                                c.Subscribed.Add(Key(req.Exch, req.Code));
                                SendDays(c, t => t.Exch == req.Exch && t.Code == req.Code);
                            }
                            else
                                c.Subscribed.Remove(Key(req.Exch, req.Code));
                            SaveSubscriptions(c);
                        }
                        else if (h.MsgType == 'O')
                        {
                            // The hub keeps the last two depth requests; so does the feed.
                            TReqScripRecord req = message.ToStructure<TReqScripRecord>();
                            c.Depth.Remove(Key(req.Exch, req.Code));
                            c.Depth.Add(Key(req.Exch, req.Code));
                            if (c.Depth.Count > 2)
                                c.Depth.RemoveAt(0);
                            SendDepth(c, req.Exch, req.Code);
                        }
                        else if (h.MsgType == 'y')
                        {
                            // A code of the segment asked for (cash 'C' or derivatives) names it to the client.
                            TReqMarketSummaryRecord req = message.ToStructure<TReqMarketSummaryRecord>();
                            int code = _trades.Where(t => t.Exch == req.Exch && (t.Segment == 0 || t.Segment == 2) == (req.ExchType == 'C')).Select(t => t.Code).FirstOrDefault();
                            SH1Record r = Record(req.Exch, code, _released > 0 ? _trades[_released - 1].Time : 0, 'y');
                            r.ExchTypeMS = (byte)req.ExchType;
                            r.ReportType = req.ReportType;
                            r.GroupID = req.GroupID;
                            Send(c, r);
                        }
                        else if (h.MsgType == 'r')
                        {
                            SendHistory(c, message.ToStructure<TReqScripIntraDayHistoryVolRecord>());
                        }
                        else if (h.MsgType == 'o')
                        {
                            SendOiHistory(c, message.ToStructure<TReqScripIntraDayHistoryVolRecord>());
                        }
                    }
                }
            }
            catch (Exception)
            {
                lock (_sync)
                    Drop(c);
            }
        }

        private static byte[] ReadExact(Stream s, int count)
        {
            byte[] buf = new byte[count];
            int got = 0;
            while (got < count)
            {
                int n = s.Read(buf, got, count - got);
                if (n <= 0)
                    throw new EndOfStreamException();
                got += n;
            }
            return buf;
        }

        /// <summary>
        /// Releases the trades one by one, the first when a client has logged in, and sends each to
        /// the clients that want it; at the end every segment is reported closed.
        /// </summary>
        private void ReplayLoop()
        {
            _firstLogin.WaitOne();
            for (int i = 0; i < _trades.Count && _running; i++)
            {
                Thread.Sleep(_intervalMs);
                lock (_sync)
                {
                    _released = i + 1;
                    Trade t = _trades[i];
                    foreach (Client c in _clients.ToArray())
                    {
                        if (c.AllScrips[t.Segment] || c.Subscribed.Contains(Key(t.Exch, t.Code)))
                        {
                            // The open interest before the trade: the hub takes the value it had
                            // (from the last trade) as the previous one.
                            if (t.Oi > 0)
                            {
                                SH1Record m = Record(t.Exch, t.Code, t.Time, 'm');
                                m.OpenInterest = t.Oi;
                                m.OpenInterestHigh = t.OiHigh;
                                m.OpenInterestLow = t.OiLow;
                                Send(c, m);
                            }
                            SH1Record r = Record(t.Exch, t.Code, t.Time, 'A');
                            r.Rate = t.Rate;
                            r.Qty = t.Qty;
                            r.CumQty = t.CumQty;
                            r.AvgTradePrize = t.AvgPrice;
                            r.OpenInt = t.Oi;
                            c.SentLive[i] = true;
                            Send(c, r);
                            if (t.DayChanged)
                                SendDay(c, t);
                        }
                        if (c.Depth.Contains(Key(t.Exch, t.Code)))
                            SendDepth(c, t.Exch, t.Code);
                    }
                }
            }
            lock (_sync)
            {
                foreach (Client c in _clients.ToArray())
                    SendStatus(c);
            }
        }

        /// <summary>
        /// Every heartbeat a client gets a '1' record and answers with a '1' header; one that has
        /// sent nothing for three heartbeats is dropped.
        /// </summary>
        private void HeartbeatLoop()
        {
            while (_running)
            {
                Thread.Sleep(_heartbeatMs);
                lock (_sync)
                {
                    foreach (Client c in _clients.ToArray())
                    {
                        if ((DateTime.Now - c.LastHeard).TotalMilliseconds > 3 * _heartbeatMs)
                        {
                            Console.WriteLine("IQS client silent, dropped");
                            Drop(c);
                        }
                        else
                            Send(c, Record('\0', 0, _released > 0 ? _trades[_released - 1].Time : 0, '1'));
                    }
                }
            }
        }

        /// <summary>
        /// 'Y' for each segment of the data: open while trades are still to come, closed after.
        /// </summary>
        private void SendStatus(Client c)
        {
            TNewExchangeStatus status = _released < _trades.Count ? TNewExchangeStatus.nesOpen : TNewExchangeStatus.nesClosed;
            foreach (Trade t in _trades.GroupBy(t => t.Segment).Select(g => g.First()))
            {
                SH1Record r = Record(t.Exch, t.Code, _released > 0 ? _trades[_released - 1].Time : t.Time, 'Y');
                r.Exchstatus = (byte)status;
                Send(c, r);
            }
        }

        /// <summary>
        /// The scrip's trades released so far up to UptoTime that the client has not had live: an
        /// 's' record with their count, 't' records of two trades each (quantities per trade), and
        /// a closing 'u'.
        /// </summary>
        private void SendHistory(Client c, TReqScripIntraDayHistoryVolRecord req)
        {
            List<Trade> history = new List<Trade>();
            for (int i = 0; i < _released; i++)
            {
                Trade t = _trades[i];
                if (t.Exch == req.Exch && t.Code == req.Code && !c.SentLive[i] && (req.UptoTime <= 0 || t.Time <= req.UptoTime))
                    history.Add(t);
            }
            SH1Record start = Record(req.Exch, req.Code, history.Count > 0 ? history[0].Time : req.UptoTime, 's');
            start.HistoryRecCntB = history.Count;
            Send(c, start);
            for (int i = 0; i < history.Count; i += 2)
            {
                SH1Record r = Record(req.Exch, req.Code, history[i].Time, 't');
                r.RateA = history[i].Rate;
                r.QtyA = history[i].Qty;
                if (i + 1 < history.Count)
                {
                    r.TimeB = history[i + 1].Time;
                    r.RateB = history[i + 1].Rate;
                    r.QtyB = history[i + 1].Qty;
                }
                Send(c, r);
            }
            if (history.Count > 0)
                Send(c, Record(req.Exch, req.Code, history[history.Count - 1].Time, 'u'));
            Console.WriteLine("IQS history " + req.Exch + " " + req.Code + ": " + history.Count + " trades");
        }

        /// <summary>
        /// The scrip's open interest after each of its trades released so far up to UptoTime (the
        /// hub asks up to its first live 'm' value; none given, all released): an 'S' record with
        /// their count, 'T' records of three values each, and a closing 'U'.
        /// </summary>
        private void SendOiHistory(Client c, TReqScripIntraDayHistoryVolRecord req)
        {
            List<Trade> history = new List<Trade>();
            for (int i = 0; i < _released; i++)
            {
                Trade t = _trades[i];
                if (t.Exch == req.Exch && t.Code == req.Code && t.Oi > 0 && (req.UptoTime <= 0 || t.Time <= req.UptoTime))
                    history.Add(t);
            }
            SH1Record start = Record(req.Exch, req.Code, history.Count > 0 ? history[0].Time : req.UptoTime, 'S');
            start.OI_HistoryRecCntC = history.Count;
            Send(c, start);
            for (int i = 0; i < history.Count; i += 3)
            {
                SH1Record r = Record(req.Exch, req.Code, history[i].Time, 'T');
                r.OI_QtyA = history[i].Oi;
                if (i + 1 < history.Count)
                {
                    r.OI_TimeB = history[i + 1].Time;
                    r.OI_QtyB = history[i + 1].Oi;
                }
                if (i + 2 < history.Count)
                {
                    r.OI_TimeC = history[i + 2].Time;
                    r.OI_QtyC = history[i + 2].Oi;
                }
                Send(c, r);
            }
            if (history.Count > 0)
                Send(c, Record(req.Exch, req.Code, history[history.Count - 1].Time, 'U'));
            Console.WriteLine("IQS open interest " + req.Exch + " " + req.Code + ": " + history.Count + " values");
        }

        /// <summary>
        /// The scrip's best five bids and offers after its last trade released, 'B' (best) to 'F';
        /// empty levels before its first trade and past the levels of a side.
        /// </summary>
        private void SendDepth(Client c, char exch, int code)
        {
            Trade last = _trades.Take(_released).LastOrDefault(t => t.Exch == exch && t.Code == code && t.Bids != null);
            for (int i = 0; i < 5; i++)
            {
                SH1Record r = Record(exch, code, last != null ? last.Time : 0, (char)('B' + i));
                if (last != null && i < last.Bids.Length)
                {
                    string[] bid = last.Bids[i].Split(' ');
                    r.BidRate = float.Parse(bid[0], CultureInfo.InvariantCulture);
                    r.BidQty = int.Parse(bid[1]);
                    r.BidOrder = ushort.Parse(bid[2]);
                }
                if (last != null && i < last.Offers.Length)
                {
                    string[] offer = last.Offers[i].Split(' ');
                    r.OfferRate = float.Parse(offer[0], CultureInfo.InvariantCulture);
                    r.OfferQty = int.Parse(offer[1]);
                    r.OfferOrder = ushort.Parse(offer[2]);
                }
                Send(c, r);
            }
        }

        /// <summary>
        /// Writes the user's subscriptions ("user,exch,code" lines) in place of those kept before.
        /// </summary>
        private void SaveSubscriptions(Client c)
        {
            string[] lines = SavedSubscriptions().Where(l => l.Split(',')[0] != c.User).Concat(c.Subscribed.Select(k => c.User + "," + k)).ToArray();
            using (var writer = new StreamWriter(new FileStream(_subscriptionsPath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite)))
                foreach (string line in lines)
                    writer.WriteLine(line);
        }

        /// <summary>
        /// The kept lines. The file is opened shared for reading and writing, each time: Mono keeps the
        /// sharing of a file's first open handle while any is open, so a reader that shares reading
        /// alone made the next write fail, and the client was dropped.
        /// </summary>
        private string[] SavedSubscriptions()
        {
            if (!File.Exists(_subscriptionsPath))
                return new string[0];
            using (var reader = new StreamReader(new FileStream(_subscriptionsPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return reader.ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// The 'G' record of the day so far of each scrip that has traded and that the client wants.
        /// </summary>
        private void SendDays(Client c, Func<Trade, bool> wanted)
        {
            foreach (Trade t in _trades.Take(_released).Where(wanted).GroupBy(t => Key(t.Exch, t.Code)).Select(g => g.Last()))
                SendDay(c, t);
        }

        /// <summary>
        /// The 'G' record of the scrip's day up to the trade, then the 'z' record of its previous
        /// day's open, high and low where the data file gives them.
        /// </summary>
        private void SendDay(Client c, Trade t)
        {
            Send(c, Day(t));
            if (t.PrevHigh <= 0)
                return;
            SH1Record z = Record(t.Exch, t.Code, t.Time, 'z');
            z.PrevDayOpen = t.PrevOpen;
            z.PrevDayHigh = t.PrevHigh;
            z.PrevDayLow = t.PrevLow;
            Send(c, z);
        }

        /// <summary>
        /// The 'G' record of the scrip's day up to the trade: open, high, low and previous close.
        /// </summary>
        private static SH1Record Day(Trade t)
        {
            SH1Record r = Record(t.Exch, t.Code, t.Time, 'G');
            r.Open = t.Open;
            r.High = t.High;
            r.Low = t.Low;
            r.PrevDayClose = t.Close;
            return r;
        }

        private static SH1Record Record(char exch, int code, int time, char type)
        {
            SH1Record r = new SH1Record();
            r.Exch = (byte)exch;
            r.ExchCode = code;
            r.RecTime = time;
            r.RecType = (byte)type;
            return r;
        }

        private void Send(Client c, SH1Record r)
        {
            try
            {
                byte[] bytes = r.ToByteArray();
                c.Stream.Write(bytes, 0, bytes.Length);
            }
            catch (Exception)
            {
                Drop(c);
            }
        }

        private void Drop(Client c)
        {
            _clients.Remove(c);
            try { c.Tcp.Close(); } catch { }
        }
    }
}
