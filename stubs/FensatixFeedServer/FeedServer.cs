// Stand-in for the Fensatix feed server, which can't be had: the TCP feed that the Fensatix
// QuickClient (MarketData) logs in to and subscribes on, and the HTTP server of intraday and
// open-interest history, asked for by scrip code or, for a scrip with a name in the file, by name.
// Every reply is computed from the requests and the ticks of a CSV file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace FensatixFeedServer
{
    /// <summary>
    /// One row of the data file: a trade of a scrip, with the previous close and the best bid and
    /// ask after it, and the scrip's name if given. Prices are integers as on the wire; time is the
    /// exchange's own clock.
    /// </summary>
    public class Tick
    {
        public int Exchange, Close, Price, Qty, Oi, Bid, BidQty, Ask, AskQty;
        public string Scrip, Name;
        public long Time;
    }

    public class FeedServer : IDisposable
    {
        private const short LOGIN = 11, AUTH_LOGIN = 888, QUOTE = 101, MDEPTH = 102;
        private const short ADDSCRIP = 81, DELETESCRIP = 83, ADDMDEPTH = 86, DELETEMDEPTH = 87;
        private const byte QUOTE_TRANSCODE = 38, DEPTH_TRANSCODE = 4;
        private const short SESSIONCHANGE = 6;
        private const byte SESSION_LIST_TRANSCODE = 102, SESSION_CONTINOUS = 3, SESSION_MARKETS_CLOSED = 6;

        private readonly Dictionary<string, List<Tick>> _ticks = new Dictionary<string, List<Tick>>();
        /// <summary>The key of a scrip's ticks by exchange and name.</summary>
        private readonly Dictionary<string, string> _names = new Dictionary<string, string>();
        private readonly string _password;
        private readonly int _intervalMs;
        private TcpListener _feedListener, _httpListener;
        private readonly List<TcpClient> _clients = new List<TcpClient>();
        /// <summary>
        /// Per scrip, the number of its trades that the history server has handed out (the whole
        /// day): from then on its subscriptions go on after them, to the day's last trade, and
        /// replay none of them again.
        /// </summary>
        private readonly Dictionary<string, int> _handedOut = new Dictionary<string, int>();
        private volatile bool _running;

        public int FeedPort { get; private set; }
        public int HttpPort { get; private set; }

        /// <summary>
        /// password: the one a password login (domain 888) must carry; null accepts any.
        /// intervalMs: the time between two rounds of updates to a client.
        /// </summary>
        public FeedServer(string csvPath, string password, int intervalMs)
        {
            _password = password;
            _intervalMs = intervalMs;
            foreach (string line in File.ReadAllLines(csvPath).Skip(1).Where(l => l.Trim().Length > 0))
            {
                string[] f = line.Split(',');
                Tick t = new Tick
                {
                    Exchange = int.Parse(f[0]), Scrip = f[1].Trim(), Close = int.Parse(f[2]), Time = long.Parse(f[3]),
                    Price = int.Parse(f[4]), Qty = int.Parse(f[5]), Oi = int.Parse(f[6]),
                    Bid = int.Parse(f[7]), BidQty = int.Parse(f[8]), Ask = int.Parse(f[9]), AskQty = int.Parse(f[10]),
                    Name = f.Length > 11 ? f[11].Trim() : ""
                };
                string key = t.Exchange + "`" + t.Scrip;
                if (t.Name.Length > 0)
                    _names[t.Exchange + "`" + t.Name] = key;
                if (!_ticks.ContainsKey(key))
                    _ticks.Add(key, new List<Tick>());
                _ticks[key].Add(t);
            }
        }

        /// <summary>Listens on 127.0.0.1; a port of 0 takes a free one (see FeedPort, HttpPort).</summary>
        public void Start(int feedPort, int httpPort)
        {
            _running = true;
            _feedListener = new TcpListener(IPAddress.Loopback, feedPort);
            _feedListener.Start();
            FeedPort = ((IPEndPoint)_feedListener.LocalEndpoint).Port;
            _httpListener = new TcpListener(IPAddress.Loopback, httpPort);
            _httpListener.Start();
            HttpPort = ((IPEndPoint)_httpListener.LocalEndpoint).Port;
            StartThread(() => Accept(_feedListener, ServeFeed));
            StartThread(() => Accept(_httpListener, ServeHttp));
        }

        public void Dispose()
        {
            _running = false;
            _feedListener?.Stop();
            _httpListener?.Stop();
            lock (_clients)
            {
                foreach (TcpClient c in _clients)
                    c.Close();
            }
        }

        private static void StartThread(ThreadStart start)
        {
            new Thread(start) { IsBackground = true }.Start();
        }

        private void Accept(TcpListener listener, Action<TcpClient> serve)
        {
            try
            {
                while (_running)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    lock (_clients)
                        _clients.Add(client);
                    StartThread(() =>
                    {
                        try { serve(client); }
                        catch (Exception) { }
                        finally
                        {
                            client.Close();
                            lock (_clients)
                                _clients.Remove(client);
                        }
                    });
                }
            }
            catch (SocketException) { }
        }

        // ---- TCP feed -------------------------------------------------------------------------

        /// <summary>A subscription; Cursor counts the updates sent, and picks the tick replayed.</summary>
        private class Subscription
        {
            public short Kind; // ADDSCRIP or ADDMDEPTH
            public int Exchange, Cursor, Report; // Report: 71 gainers, 72 losers, 73 top traded, else 0
            public string Code;
        }

        private void ServeFeed(TcpClient client)
        {
            NetworkStream stream = client.GetStream();
            BinaryReader reader = new BinaryReader(stream);
            if (!Login(reader, stream))
                return;
            // Each exchange of the data file opens after the login; it closes while none of the
            // client's scrips of it has a trade left to send (the client would hear nothing of it),
            // and opens again with a scrip that has. The first look comes a round after the login,
            // once the client has subscribed.
            Dictionary<int, bool> open = _ticks.Values.Select(l => l[0].Exchange).Distinct().ToDictionary(e => e, e => true);
            Write(stream, SessionFrame(open.Keys, true));
            List<Subscription> subs = new List<Subscription>();
            while (_running)
            {
                Thread.Sleep(_intervalMs);
                while (stream.DataAvailable)
                    Request(reader, subs);
                foreach (int exchange in open.Keys.ToList())
                {
                    bool trading = subs.Any(s => s.Report == 0 && s.Exchange == exchange && HasTrade(s));
                    if (trading != open[exchange])
                        Write(stream, SessionFrame(new[] { exchange }, open[exchange] = trading));
                }
                foreach (Subscription s in subs)
                {
                    if (s.Report == 0 && !HasTrade(s))
                        continue;
                    Write(stream, s.Report != 0 ? ReportFrame(s) : s.Kind == ADDMDEPTH ? DepthFrame(s) : QuoteFrame(s));
                    s.Cursor++;
                }
            }
        }

        private static void Write(NetworkStream stream, byte[] frame)
        {
            stream.Write(frame, 0, frame.Length);
        }

        /// <summary>Whether a scrip's subscription has a trade to send (see _handedOut).</summary>
        private bool HasTrade(Subscription s)
        {
            string key = s.Exchange + "`" + s.Code;
            int handedOut;
            lock (_handedOut)
                if (!_handedOut.TryGetValue(key, out handedOut))
                    return true;
            s.Cursor = Math.Max(s.Cursor, handedOut);
            return s.Cursor < _ticks[key].Count;
        }

        /// <summary>
        /// Login frame: 0xFF, Int16 length, Int16 domain, then a byte-counted "user" (domain 11) or
        /// "user password" (domain 888). The reply carries the domain, an Int16 status (0 accepted,
        /// 1 wrong password) and a byte-counted text.
        /// </summary>
        private bool Login(BinaryReader reader, NetworkStream stream)
        {
            if (reader.ReadByte() != 0xFF)
                return false;
            reader.ReadUInt16();
            short domain = reader.ReadInt16();
            string text = Encoding.ASCII.GetString(reader.ReadBytes(reader.ReadByte()));
            if (domain == LOGIN)
            {
                Send(stream, LOGIN, 0, text);
                return true;
            }
            if (domain != AUTH_LOGIN)
                return false;
            int space = text.IndexOf(' ');
            string user = space < 0 ? text : text.Substring(0, space);
            string password = space < 0 ? "" : text.Substring(space + 1);
            bool accepted = _password == null || password == _password;
            Send(stream, AUTH_LOGIN, (short)(accepted ? 0 : 1), accepted ? user : "Wrong password for " + user);
            return accepted;
        }

        private static void Send(NetworkStream stream, short domain, short status, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            byte[] frame = Frame(w =>
            {
                w.Write(domain);
                w.Write(status);
                w.Write((byte)bytes.Length);
                w.Write(bytes);
            });
            stream.Write(frame, 0, frame.Length);
        }

        /// <summary>
        /// Request frame: 0xFF, a length byte, Int16 code, a count, then per scrip its exchange, a
        /// length byte and the code. A code "71.G" (72, 73) asks for the gainers (losers, top
        /// traded) of group G.
        /// </summary>
        private void Request(BinaryReader reader, List<Subscription> subs)
        {
            if (reader.ReadByte() != 0xFF)
                return;
            reader.ReadByte();
            short code = reader.ReadInt16();
            int count = reader.ReadByte();
            for (int i = 0; i < count; i++)
            {
                int exchange = reader.ReadByte();
                string scrip = Encoding.ASCII.GetString(reader.ReadBytes(reader.ReadByte()));
                int report = 0;
                string[] parts = scrip.Split('.');
                if (parts.Length == 2 && (parts[0] == "71" || parts[0] == "72" || parts[0] == "73"))
                    report = int.Parse(parts[0]);
                short kind = code == ADDMDEPTH || code == DELETEMDEPTH ? ADDMDEPTH : ADDSCRIP;
                if (code == DELETESCRIP || code == DELETEMDEPTH)
                    subs.RemoveAll(s => s.Kind == kind && s.Exchange == exchange && s.Code == scrip);
                else if ((code == ADDSCRIP || code == ADDMDEPTH) && (report != 0 || _ticks.ContainsKey(exchange + "`" + scrip))
                         && !subs.Any(s => s.Kind == kind && s.Exchange == exchange && s.Code == scrip))
                    subs.Add(new Subscription { Kind = kind, Exchange = exchange, Code = scrip, Report = report });
            }
        }

        /// <summary>The day so far of a scrip after its (cursor mod count)-th tick.</summary>
        private class State
        {
            public Tick Last;
            public int Open, High, Low, TotalQty, AveragePrice;
        }

        private State At(int exchange, string scrip, int cursor)
        {
            List<Tick> ticks = _ticks[exchange + "`" + scrip];
            List<Tick> day = ticks.Take(cursor % ticks.Count + 1).ToList();
            int qty = day.Sum(t => t.Qty);
            return new State
            {
                Last = day[day.Count - 1], Open = day[0].Price, High = day.Max(t => t.Price), Low = day.Min(t => t.Price),
                TotalQty = qty, AveragePrice = qty == 0 ? 0 : (int)(day.Sum(t => (long)t.Price * t.Qty) / qty)
            };
        }

        /// <summary>Header of a feed message: type, exchange, transcode, a spare byte and the code.</summary>
        private static void Head(BinaryWriter w, short domain, int exchange, byte transcode, string scrip)
        {
            byte[] code = Encoding.ASCII.GetBytes(scrip);
            w.Write(domain);
            w.Write((byte)1);
            w.Write((byte)exchange);
            w.Write(transcode);
            w.Write((byte)0);
            w.Write((byte)code.Length);
            w.Write(code);
        }

        /// <summary>Quote without circuit limits (transcode 38).</summary>
        private byte[] QuoteFrame(Subscription s)
        {
            State q = At(s.Exchange, s.Code, s.Cursor);
            return Frame(w =>
            {
                Head(w, QUOTE, s.Exchange, QUOTE_TRANSCODE, s.Code);
                foreach (int v in new[] { q.Last.Price, q.Last.Close, q.TotalQty, q.High, q.Low, q.Open, q.AveragePrice,
                                          q.Last.Bid, q.Last.BidQty, q.Last.Ask, q.Last.AskQty })
                    w.Write(v);
                w.Write(q.Last.Time);
                w.Write(q.Last.Qty);
                w.Write((byte)0);
            });
        }

        /// <summary>Market depth (transcode 4): one level, the best bid and ask, one order each.</summary>
        private byte[] DepthFrame(Subscription s)
        {
            Tick t = At(s.Exchange, s.Code, s.Cursor).Last;
            bool wideOrders = s.Exchange == 1 || s.Exchange == 8 || s.Exchange == 9 || s.Exchange == 10;
            return Frame(w =>
            {
                Head(w, MDEPTH, s.Exchange, DEPTH_TRANSCODE, s.Code);
                w.Write((byte)1);
                w.Write(t.Bid);
                w.Write(t.BidQty);
                w.Write(t.Ask);
                w.Write(t.AskQty);
                if (wideOrders) { w.Write(1); w.Write(1); }
                else { w.Write((short)1); w.Write((short)1); }
                w.Write(t.Time);
                if (s.Exchange == 6) { w.Write((double)t.BidQty); w.Write((double)t.AskQty); }
                else { w.Write(t.BidQty); w.Write(t.AskQty); }
            });
        }

        /// <summary>
        /// Gainers (71), losers (72) or top traded (73) among the scrips of the exchange in the data
        /// file, each at this subscription's cursor: Int16 and byte counts, the name, and per scrip
        /// its code, last price, close, average price and traded quantity.
        /// </summary>
        private byte[] ReportFrame(Subscription s)
        {
            List<State> states = _ticks.Values.Where(l => l[0].Exchange == s.Exchange)
                .Select(l => At(s.Exchange, l[0].Scrip, s.Cursor)).ToList();
            Func<State, double> change = q => (q.Last.Price - q.Last.Close) / (double)q.Last.Close;
            List<State> list = s.Report == 71 ? states.Where(q => change(q) > 0).OrderByDescending(change).ToList()
                             : s.Report == 72 ? states.Where(q => change(q) < 0).OrderBy(change).ToList()
                             : states.OrderByDescending(q => q.TotalQty).ToList();
            byte[] name = Encoding.ASCII.GetBytes(s.Code);
            return Frame(w =>
            {
                w.Write(QUOTE);
                w.Write((byte)1);
                w.Write((byte)s.Exchange);
                w.Write((byte)s.Report);
                w.Write((short)list.Count);
                w.Write((byte)name.Length);
                w.Write(name);
                w.Write((byte)list.Count);
                foreach (State q in list)
                {
                    byte[] code = Encoding.ASCII.GetBytes(q.Last.Scrip);
                    w.Write((byte)code.Length);
                    w.Write(code);
                    w.Write(q.Last.Price);
                    w.Write(q.Last.Close);
                    w.Write(q.AveragePrice);
                    w.Write(q.TotalQty);
                }
            });
        }

        /// <summary>
        /// Session change list (domain 6, transcode 102): after the header a spare byte, a count,
        /// then per exchange its code and session (3 continuous trading, 6 markets closed).
        /// </summary>
        private static byte[] SessionFrame(IEnumerable<int> exchanges, bool open)
        {
            List<int> list = exchanges.ToList();
            return Frame(w =>
            {
                w.Write(SESSIONCHANGE);
                w.Write((byte)1);
                w.Write((byte)list[0]);
                w.Write(SESSION_LIST_TRANSCODE);
                w.Write((byte)0);
                w.Write((byte)list.Count);
                foreach (int exchange in list)
                {
                    w.Write((byte)exchange);
                    w.Write(open ? SESSION_CONTINOUS : SESSION_MARKETS_CLOSED);
                }
            });
        }

        /// <summary>0xFF, Int16 length, then the body.</summary>
        private static byte[] Frame(Action<BinaryWriter> body)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            body(w);
            byte[] bytes = ms.ToArray();
            MemoryStream frame = new MemoryStream();
            BinaryWriter fw = new BinaryWriter(frame);
            fw.Write((byte)0xFF);
            fw.Write((short)bytes.Length);
            fw.Write(bytes);
            return frame.ToArray();
        }

        // ---- HTTP history ---------------------------------------------------------------------

        /// <summary>
        /// GET /intraday?exchange=E&amp;scrip=S gives "time,price,qty" lines, GET /oi gives
        /// "time,oi" lines, one per tick of the scrip (S its code or name), each ended by a new line.
        /// </summary>
        private void ServeHttp(TcpClient client)
        {
            NetworkStream stream = client.GetStream();
            StreamReader reader = new StreamReader(stream, Encoding.ASCII);
            string[] requestLine = (reader.ReadLine() ?? "").Split(' ');
            while (!string.IsNullOrEmpty(reader.ReadLine()))
            {
            }
            string status = "200 OK";
            StringBuilder body = new StringBuilder();
            Uri uri = requestLine.Length > 1 ? new Uri(new Uri("http://127.0.0.1/"), requestLine[1]) : null;
            Dictionary<string, string> query = uri == null ? new Dictionary<string, string>() : uri.Query.TrimStart('?')
                .Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split(new[] { '=' }, 2))
                .ToDictionary(p => p[0], p => p.Length > 1 ? Uri.UnescapeDataString(p[1]) : "");
            string key = query.ContainsKey("exchange") && query.ContainsKey("scrip") ? query["exchange"] + "`" + query["scrip"] : null;
            if (key != null && _names.ContainsKey(key))
                key = _names[key];
            if (requestLine[0] != "GET" || uri == null || (uri.AbsolutePath != "/intraday" && uri.AbsolutePath != "/oi"))
                status = "404 Not Found";
            else if (key == null || !_ticks.ContainsKey(key))
                status = "404 Not Found";
            else
            {
                foreach (Tick t in _ticks[key])
                {
                    string line = uri.AbsolutePath == "/intraday" ? t.Time + "," + t.Price + "," + t.Qty : t.Time + "," + t.Oi;
                    body.Append(line).Append(Environment.NewLine);
                }
                if (uri.AbsolutePath == "/intraday")
                    lock (_handedOut)
                        _handedOut[key] = _ticks[key].Count;
            }
            byte[] content = Encoding.ASCII.GetBytes(body.ToString());
            byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: text/plain\r\nContent-Length: "
                                                  + content.Length + "\r\nConnection: close\r\n\r\n");
            stream.Write(head, 0, head.Length);
            stream.Write(content, 0, content.Length);
        }
    }
}
