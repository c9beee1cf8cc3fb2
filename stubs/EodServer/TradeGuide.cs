// Stand-in for the EOD server's trade-guide side, which can't be had (part of the EodServer
// stand-in, see EodServer.cs): the requests of the client's trade-guide signal tracker. It
// answers the day's signals (68) and the client's stock selection (80) from a data file of
// signals, the trading planner (79) with what the user saved (78, kept in memory), the desk's
// contacts (81), its links (82) and the client's training feedback (154) from the same file,
// with the ratings the client sent (155, kept in memory), and the picks (103) with none.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using CommonTypes.EOD;

namespace EodServer
{
    public partial class EodServer
    {
        private List<string[]> _tradeGuide;
        // The planner each user saved, by user id; the ratings each client sent, by client code.
        private readonly Dictionary<string, List<TEODTradePlannerSaveRecord>> _planners = new Dictionary<string, List<TEODTradePlannerSaveRecord>>();
        private readonly Dictionary<string, TEODClientFeedbackRecord> _ratings = new Dictionary<string, TEODClientFeedbackRecord>();

        /// <summary>
        /// The trade-guide data file (default TradeGuide.csv beside the exe): rows after a header
        /// line, by kind:
        /// S,exch,code,strategy,HH:mm:ss,action,rate,stoploss,target,status,segment (one of the
        /// day's signals: strategy 63-67, action B or S, status as the client's text of it);
        /// T,phone numbers,e-mail (the desk's contacts);
        /// L,news,guide,news and impact,filter editor,webinar,service request (the desk's links);
        /// F,client,trainer,appointment date,appointment time (a training to rate).
        /// </summary>
        public string TradeGuidePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TradeGuide.csv");

        /// <summary>
        /// The answer to a trade-guide request: false for a type it doesn't know, else true and
        /// the reply, or null where the client expects none (155).
        /// </summary>
        private bool AnswerTradeGuide(TEODRequestHeaderRecord hdr, byte[] body, out byte[] reply)
        {
            reply = null;
            if (_tradeGuide == null)
                _tradeGuide = File.Exists(TradeGuidePath) ? File.ReadAllLines(TradeGuidePath).Skip(1).Where(l => l.Trim().Length > 0).Select(l => l.Split(',')).ToList() : new List<string[]>();
            string user = new string(hdr.FEUserID, 0, hdr.FELength);
            switch (hdr.RequestType)
            {
                case 68:
                    reply = Reply(hdr, 68, ' ', 0, Rows('S').Select(Signal).ToArray());
                    return true;
                case 80:
                    // Every scrip and strategy the day's signals name, with its segment, and the
                    // profit percent of its first signal's target (the client's default target)
                    // and that profit over the stop-loss percent (its risk/reward).
                    TGSClientStockSelection[] selection = Rows('S').GroupBy(f => f[1] + f[2] + "~" + f[3]).Select(g => g.First()).Select(f => new TGSClientStockSelection
                    {
                        Exch = f[1][0], ScripCode = int.Parse(f[2]), StrategyType = byte.Parse(f[3]),
                        SegmentLen = Length(f[10], 20), Segment = Fixed(f[10], 20),
                        ProfitP_Default = Percent(f, 8), RiskReward_Default = Percent(f, 8) / -Percent(f, 7)
                    }).ToArray();
                    reply = Reply(hdr, 80, ' ', 0, selection);
                    return true;
                case 78:
                    {
                        // Types 0 and 3 replace the user's planner; the others (hit flags, cleared
                        // rows) update its records of the same client, scrip and strategy.
                        int size = Marshal.SizeOf(typeof(TEODTradePlannerSaveRecord));
                        lock (_planners)
                        {
                            List<TEODTradePlannerSaveRecord> planner;
                            if (!_planners.TryGetValue(user, out planner) || hdr.AccountType == 0 || hdr.AccountType == 3)
                                _planners[user] = planner = new List<TEODTradePlannerSaveRecord>();
                            for (int at = 0; at + size <= body.Length; at += size)
                            {
                                TEODTradePlannerSaveRecord r = FromBytes<TEODTradePlannerSaveRecord>(body.Skip(at).Take(size).ToArray());
                                planner.RemoveAll(p => new string(p.ClientCode, 0, p.ClientCodeLen) == new string(r.ClientCode, 0, r.ClientCodeLen)
                                    && p.Exch == r.Exch && p.ScripCode == r.ScripCode && p.StrategyType == r.StrategyType);
                                planner.Add(r);
                            }
                            Console.WriteLine("EOD trading planner of " + user + ": " + planner.Count + " rows");
                        }
                        reply = Reply(hdr, 78, ' ', 0, new TEODTradePlannerSaveRecord[0]);
                        return true;
                    }
                case 79:
                    lock (_planners)
                        reply = Reply(hdr, 79, ' ', 0, _planners.ContainsKey(user) ? _planners[user].ToArray() : new TEODTradePlannerSaveRecord[0]);
                    return true;
                case 81:
                    reply = Reply(hdr, 81, ' ', 0, Rows('T').Select(f => new TEODTGSContactRecord
                    {
                        TGSPhoneLength = Length(f[1], 100), TGSPhoneNumbers = Fixed(f[1], 100), TGSEmailLength = Length(f[2], 100), TGSEmail = Fixed(f[2], 100)
                    }).Take(1).ToArray());
                    return true;
                case 82:
                    reply = Reply(hdr, 82, ' ', 0, Rows('L').Select(f => new TEODTGSNewsRecord
                    {
                        TGSNewsLength = Length(f[1], 100), TGSNewsUrl = Fixed(f[1], 100), TGSGuideLength = Length(f[2], 100), TGSGuideUrl = Fixed(f[2], 100),
                        TGSNewsNImpactLength = Length(f[3], 100), TGSNewsNImpactUrl = Fixed(f[3], 100), TGSFilterEditorLength = Length(f[4], 100), TGSFilterEditorUrl = Fixed(f[4], 100),
                        TGSWenibarLength = Length(f[5], 100), TGSWenibarUrl = Fixed(f[5], 100), TGSServiceRequestLength = Length(f[6], 100), TGSServiceRequestUrl = Fixed(f[6], 100)
                    }).Take(1).ToArray());
                    return true;
                case 103:
                    reply = Reply(hdr, 103, ' ', 0, new TEODTGSPickRecord[0]);
                    return true;
                case 154:
                    {
                        // A training the client has not rated yet carries "NA" ratings.
                        RequestTGSClientStockSelectionOrFeedback req = FromBytes<RequestTGSClientStockSelectionOrFeedback>(body);
                        string client = new string(req.ClientCode, 0, Math.Min((int)req.ClientCodeLen, 20)).Trim();
                        TEODClientFeedbackRecord rated;
                        bool isRated;
                        lock (_ratings)
                            isRated = _ratings.TryGetValue(client, out rated);
                        Console.WriteLine("EOD training feedback of " + client + (isRated ? ": rated" : ""));
                        reply = Reply(hdr, 154, ' ', 0, Rows('F').Where(f => f[1] == client).Select(f => new TGSClientFeedback
                        {
                            ClientCode = Fixed(client, 20), TrainerName = Fixed(f[2], 50), AppointmentDate = Fixed(f[3], 30), AppointmentTime = Fixed(f[4], 30),
                            TrainingRating = Fixed(isRated ? rated.TrainingRating.ToString() : "NA", 2), TrainerRating = Fixed(isRated ? rated.TrainerRating.ToString() : "NA", 2),
                            FeedbackRating = Fixed(isRated ? rated.ContentRating.ToString() : "NA", 2), NextAppointmentStatus = Fixed("NA", 2)
                        }).ToArray());
                        return true;
                    }
                case 155:
                    {
                        TEODClientFeedbackRecord rec = FromBytes<TEODClientFeedbackRecord>(body);
                        string client = new string(rec.ClientCode, 0, Math.Min((int)rec.ClientCodeLen, 20)).Trim();
                        lock (_ratings)
                            _ratings[client] = rec;
                        Console.WriteLine("EOD feedback of " + client + ": " + rec.TrainingRating + " " + rec.TrainerRating + " " + rec.ContentRating);
                        return true;
                    }
                default:
                    return false;
            }
        }

        private IEnumerable<string[]> Rows(char kind)
        {
            return _tradeGuide.Where(f => f[0].Trim() == kind.ToString());
        }

        /// <summary>One of the day's signals: its time of day on today's date.</summary>
        private static TradeGuideSignalRecord Signal(string[] f)
        {
            float rate = float.Parse(f[6], CultureInfo.InvariantCulture), stop = float.Parse(f[7], CultureInfo.InvariantCulture);
            DateTime time = DateTime.Today + TimeSpan.Parse(f[4], CultureInfo.InvariantCulture);
            return new TradeGuideSignalRecord
            {
                Exch = (byte)f[1][0], Code = int.Parse(f[2]), Reserved2 = byte.Parse(f[3]), SignalTime = Seconds(time), Action = f[5][0],
                SignalRate = rate, LowPrice = rate, StopLoss = stop, EntryStopLoss = stop, PeakPrice = float.Parse(f[8], CultureInfo.InvariantCulture),
                StatusLength = Length(f[9], 20), Status = Fixed(f[9], 20)
            };
        }

        /// <summary>The signal's move to the rate of column i, in percent of its rate: a gain positive.</summary>
        private static float Percent(string[] f, int i)
        {
            float rate = float.Parse(f[6], CultureInfo.InvariantCulture);
            return (f[5][0] == 'B' ? 1 : -1) * (float.Parse(f[i], CultureInfo.InvariantCulture) - rate) / rate * 100f;
        }

        private static char[] Fixed(string text, int size)
        {
            return text.PadRight(size).ToCharArray(0, size);
        }

        /// <summary>The length of the text as Fixed sends it in a field of that size.</summary>
        private static byte Length(string text, int size)
        {
            return (byte)Math.Min(text.Length, size);
        }
    }
}
