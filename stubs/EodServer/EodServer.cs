// Stand-in for the EOD server, which can't be had: the strategy server and the "server for
// charts" that the client's hub links to (BroadCastConverterObj.ConnectToStrategyServer and
// ConnectToStrategyServerForCharts, through Socks). Both ports take the same requests: a
// TEODRequestHeaderRecord and its body in, a TEODReplyHeaderRecord and its records out (the
// records of CommonTypes.EOD). It answers the login (101), the handshake (20), the last data date
// (3), corporate actions (2), daily bars (1) and intraday bars (5), each computed from the request
// and a CSV file; a chat line (74) from a user logged in on the strategy port goes on to the user
// it names, if logged in there, and a message of the strategy window (153) or a trade-guide signal
// it adds (a TradeGuideSignalRecord under its strategy type, 63-67) to every user logged in there;
// other requests are logged and get no reply.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using CommonTypes.EOD;

namespace EodServer
{
    /// <summary>
    /// One row of the data file: a daily bar ('D'), an intraday bar ('I') or a corporate action
    /// ('C').
    /// </summary>
    public class Row
    {
        public char Kind, Exch;
        public int Code;
        public DateTime When;
        public float Open, High, Low, Close;
        public long Qty;
        public TEODCorpActReplyRecord CorpAct;
    }

    public partial class EodServer : IDisposable
    {
        private static readonly DateTime BaseDate = new DateTime(1980, 1, 1);

        private readonly List<Row> _rows = new List<Row>();
        private readonly byte _handshakeSeconds;
        private readonly List<TcpListener> _listeners = new List<TcpListener>();
        private readonly List<TcpClient> _clients = new List<TcpClient>();
        // The users logged in on the strategy port, by id, and their links.
        private readonly Dictionary<string, NetworkStream> _users = new Dictionary<string, NetworkStream>();
        private volatile bool _running;

        public int StrategyPort { get; private set; }
        public int ChartsPort { get; private set; }

        /// <summary>
        /// csvPath: rows after a header line, by kind:
        /// D,exch,code,yyyy-MM-dd,open,high,low,close,qty (daily bar);
        /// I,exch,code,yyyy-MM-dd HH:mm,open,high,low,close,qty (intraday bar);
        /// C,exch,code,yyyy-MM-dd,type,newQty,oldQty,premium,factor (corporate action; its id is its
        /// place among the C rows, from 1).
        /// handshakeSeconds: the handshake period the login reply gives the client.
        /// </summary>
        public EodServer(string csvPath, byte handshakeSeconds)
        {
            _handshakeSeconds = handshakeSeconds;
            int corpActId = 0;
            foreach (string line in File.ReadAllLines(csvPath).Skip(1).Where(l => l.Trim().Length > 0))
            {
                string[] f = line.Split(',');
                Row r = new Row { Kind = f[0].Trim()[0], Exch = f[1].Trim()[0], Code = int.Parse(f[2]) };
                r.When = DateTime.ParseExact(f[3].Trim(), r.Kind == 'I' ? "yyyy-MM-dd HH:mm" : "yyyy-MM-dd", CultureInfo.InvariantCulture);
                if (r.Kind == 'C')
                {
                    r.CorpAct.Exch = r.Exch;
                    r.CorpAct.ScripCode = r.Code;
                    r.CorpAct.CADate = (ushort)r.When.ToOADate();
                    r.CorpAct.CAType = f[4].Trim()[0];
                    r.CorpAct.NewQty = ushort.Parse(f[5]);
                    r.CorpAct.OldQty = ushort.Parse(f[6]);
                    r.CorpAct.Premium = ushort.Parse(f[7]);
                    r.CorpAct.Factor = float.Parse(f[8], CultureInfo.InvariantCulture);
                    r.CorpAct.IDNum = ++corpActId;
                }
                else
                {
                    r.Open = float.Parse(f[4], CultureInfo.InvariantCulture);
                    r.High = float.Parse(f[5], CultureInfo.InvariantCulture);
                    r.Low = float.Parse(f[6], CultureInfo.InvariantCulture);
                    r.Close = float.Parse(f[7], CultureInfo.InvariantCulture);
                    r.Qty = long.Parse(f[8]);
                }
                _rows.Add(r);
            }
            _rows = _rows.OrderBy(r => r.When).ToList();
        }

        public void Start(int strategyPort, int chartsPort)
        {
            _running = true;
            StrategyPort = Listen(strategyPort, true);
            ChartsPort = Listen(chartsPort, false);
        }

        public void Dispose()
        {
            _running = false;
            foreach (TcpListener l in _listeners)
                try { l.Stop(); } catch { }
            lock (_clients)
                foreach (TcpClient c in _clients)
                    try { c.Close(); } catch { }
        }

        private int Listen(int port, bool strategy)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            _listeners.Add(listener);
            new Thread(() =>
            {
                while (_running)
                {
                    TcpClient tcp;
                    try { tcp = listener.AcceptTcpClient(); }
                    catch { return; }
                    lock (_clients)
                        _clients.Add(tcp);
                    new Thread(() => Serve(tcp, strategy)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        private void Serve(TcpClient tcp, bool strategy)
        {
            try
            {
                NetworkStream stream = tcp.GetStream();
                while (_running)
                {
                    TEODRequestHeaderRecord hdr = FromBytes<TEODRequestHeaderRecord>(ReadExact(stream, Marshal.SizeOf(typeof(TEODRequestHeaderRecord))));
                    byte[] body = ReadExact(stream, hdr.RequestLen);
                    if (strategy && hdr.RequestType == 101)
                        lock (_users)
                            _users[new string(hdr.FEUserID, 0, hdr.FELength)] = stream;
                    if (strategy && hdr.RequestType == 74)
                    {
                        Relay(hdr, body);
                        continue;
                    }
                    if (strategy && (hdr.RequestType == 153 || hdr.RequestType >= 63 && hdr.RequestType <= 67))
                    {
                        Announce(hdr, body);
                        continue;
                    }
                    byte[] reply = Answer(hdr, body);
                    if (reply != null)
                        lock (stream)
                            stream.Write(reply, 0, reply.Length);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                lock (_clients)
                    _clients.Remove(tcp);
                tcp.Close();
            }
        }

        /// <summary>
        /// The reply to one request, header and records, or null for a request it doesn't answer.
        /// </summary>
        private byte[] Answer(TEODRequestHeaderRecord hdr, byte[] body)
        {
            switch (hdr.RequestType)
            {
                case 101:
                    {
                        LoginRequestRecord req = FromBytes<LoginRequestRecord>(body);
                        LoginReplyRecord rep = new LoginReplyRecord();
                        rep.FEUserIDLength = req.FEIDLength;
                        rep.FEUserID = req.FEUserID;
                        rep.FEUserName = new string(req.FEUserID, 0, req.FEIDLength).PadRight(20).ToCharArray(0, 20);
                        rep.HandShake = _handshakeSeconds;
                        rep.ConnectionFlag = 0;
                        Console.WriteLine("EOD login " + new string(req.FEUserID, 0, req.FEIDLength));
                        return Reply(hdr, 101, ' ', 0, new[] { rep });
                    }
                case 20:
                    return Reply(hdr, 20, ' ', 0, new TEODHandshakeRecord[0]);
                case 3:
                    {
                        // The newest daily bar of each exchange; the client takes the first as the
                        // last data date. The data has no exchange types.
                        TEODLastDateRecord[] dates = _rows.Where(r => r.Kind == 'D').GroupBy(r => r.Exch).OrderBy(g => g.Key)
                            .Select(g => new TEODLastDateRecord { Exch = g.Key, ExchType = ' ', ExchDate = (ushort)g.Max(r => r.When).ToOADate() }).ToArray();
                        return Reply(hdr, 3, ' ', 0, dates);
                    }
                case 2:
                    {
                        // A blank exchange, a zero code or a zero date is no limit; IDNum asks for
                        // the actions after the ones the client holds.
                        TEODCorpActRequestRecord req = FromBytes<TEODCorpActRequestRecord>(body);
                        TEODCorpActReplyRecord[] acts = _rows.Where(r => r.Kind == 'C'
                                && (req.Exch == ' ' || req.Exch == '\0' || r.Exch == req.Exch)
                                && (req.ScripCode == 0 || r.Code == req.ScripCode)
                                && (req.FromDate == 0 || r.CorpAct.CADate >= req.FromDate)
                                && (req.ToDate == 0 || r.CorpAct.CADate <= req.ToDate)
                                && r.CorpAct.IDNum > req.IDNum)
                            .Select(r => r.CorpAct).ToArray();
                        return Reply(hdr, 2, req.Exch, req.ScripCode, acts);
                    }
                case 1:
                    {
                        // Daily bars from FromDate to ToDate (days as OLE dates); ToDate 0 is no
                        // limit.
                        TEODDataRequestRecord req = FromBytes<TEODDataRequestRecord>(body);
                        TEODDataReplyRecord[] bars = _rows.Where(r => r.Kind == 'D' && r.Exch == req.Exch && r.Code == req.ScripCode
                                && r.When.ToOADate() >= req.FromDate && (req.ToDate == 0 || r.When.ToOADate() <= req.ToDate))
                            .Select(r => new TEODDataReplyRecord { TradeDate = (ushort)r.When.ToOADate(), Open = r.Open, High = r.High, Low = r.Low, Close = r.Close, Qty = r.Qty }).ToArray();
                        Console.WriteLine("EOD daily " + req.Exch + " " + req.ScripCode + ": " + bars.Length + " bars");
                        return Reply(hdr, 1, req.Exch, req.ScripCode, bars);
                    }
                case 5:
                    {
                        // Intraday bars after FromDate, up to ToDate when it is above 0 (seconds
                        // from 1980).
                        TEODIntraRequestRecord req = FromBytes<TEODIntraRequestRecord>(body);
                        TEODIntraDayReply[] bars = _rows.Where(r => r.Kind == 'I' && r.Exch == req.Exch && r.Code == req.ScripCode
                                && Seconds(r.When) > req.FromDate && (req.ToDate <= 0 || Seconds(r.When) <= req.ToDate))
                            .Select(r => new TEODIntraDayReply { TradeDate = Seconds(r.When), Open = r.Open, High = r.High, Low = r.Low, Close = r.Close, Qty = (int)r.Qty }).ToArray();
                        Console.WriteLine("EOD intraday " + req.Exch + " " + req.ScripCode + ": " + bars.Length + " bars");
                        return Reply(hdr, 5, req.Exch, req.ScripCode, bars);
                    }
                default:
                    if (AnswerTradeGuide(hdr, body, out byte[] tradeGuide))
                        return tradeGuide;
                    Console.WriteLine("EOD request " + hdr.RequestType + " (" + hdr.RequestLen + " bytes) not answered");
                    return null;
            }
        }

        /// <summary>
        /// A chat line: the request names the receiver in its connection id and carries the
        /// ChatMessage record and the text; the receiver gets them as they came, from the sender.
        /// </summary>
        private void Relay(TEODRequestHeaderRecord req, byte[] body)
        {
            string sender = new string(req.FEUserID, 0, req.FELength);
            string receiver = new string(req.ConnectionId).Trim().TrimEnd('\0');
            NetworkStream to;
            lock (_users)
                _users.TryGetValue(receiver, out to);
            Console.WriteLine("EOD chat " + sender + " to " + receiver + (to == null ? ": not logged in" : ""));
            if (to == null)
                return;
            TEODReplyHeaderRecord hdr = new TEODReplyHeaderRecord();
            hdr.ReplyType = 74;
            hdr.ReplyRecSize = (ushort)Marshal.SizeOf(typeof(ChatMessage));
            hdr.ReplyCnt = 1;
            hdr.ReplyLen = body.Length;
            hdr.ConnectionId = req.ConnectionId;
            hdr.FEUserIDLength = req.FELength;
            hdr.FEUserID = req.FEUserID;
            byte[] reply = ToBytes(hdr).Concat(body).ToArray();
            try
            {
                lock (to)
                    to.Write(reply, 0, reply.Length);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A chat, acknowledgement or announcement line of the strategy window (153, a
        /// ChatSignalMessageRecord), or a trade-guide signal it adds (a TradeGuideSignalRecord under
        /// its strategy type): every user logged in on the strategy port gets it as it came.
        /// </summary>
        private void Announce(TEODRequestHeaderRecord req, byte[] body)
        {
            List<NetworkStream> users;
            lock (_users)
                users = _users.Values.Distinct().ToList();
            Console.WriteLine("EOD message " + req.RequestType + " from " + new string(req.FEUserID, 0, req.FELength) + " to " + users.Count + " users");
            byte[] reply = req.RequestType == 153 ? Reply(req, 153, ' ', 0, new[] { FromBytes<ChatSignalMessageRecord>(body) })
                : Reply(req, req.RequestType, ' ', 0, new[] { FromBytes<TradeGuideSignalRecord>(body) });
            foreach (NetworkStream to in users)
            {
                try
                {
                    lock (to)
                        to.Write(reply, 0, reply.Length);
                }
                catch (Exception)
                {
                }
            }
        }

        private static int Seconds(DateTime t)
        {
            return (int)(t - BaseDate).TotalSeconds;
        }

        /// <summary>
        /// The reply header, addressed back with the request's connection and user, and the records.
        /// </summary>
        private static byte[] Reply<T>(TEODRequestHeaderRecord req, byte type, char exch, int code, T[] records)
        {
            TEODReplyHeaderRecord hdr = new TEODReplyHeaderRecord();
            hdr.ReplyType = type;
            hdr.AccountType = req.AccountType;
            hdr.ReplyRecSize = (ushort)Marshal.SizeOf(typeof(T));
            hdr.ReplyCnt = (ushort)records.Length;
            hdr.ReplyLen = records.Length * hdr.ReplyRecSize;
            hdr.ConnectionId = req.ConnectionId;
            hdr.FEUserIDLength = req.FELength;
            hdr.FEUserID = req.FEUserID;
            hdr.EODRplyHdr.Exch = exch;
            hdr.EODRplyHdr.ScripCode = code;
            List<byte> bytes = new List<byte>(ToBytes(hdr));
            foreach (T r in records)
                bytes.AddRange(ToBytes(r));
            return bytes.ToArray();
        }

        private static byte[] ToBytes(object record)
        {
            int size = Marshal.SizeOf(record);
            IntPtr p = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.StructureToPtr(record, p, false);
                byte[] bytes = new byte[size];
                Marshal.Copy(p, bytes, 0, size);
                return bytes;
            }
            finally
            {
                Marshal.FreeHGlobal(p);
            }
        }

        private static T FromBytes<T>(byte[] bytes)
        {
            int size = Marshal.SizeOf(typeof(T));
            IntPtr p = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.Copy(new byte[size], 0, p, size);
                Marshal.Copy(bytes, 0, p, Math.Min(size, bytes.Length));
                return (T)Marshal.PtrToStructure(p, typeof(T));
            }
            finally
            {
                Marshal.FreeHGlobal(p);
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
    }
}
