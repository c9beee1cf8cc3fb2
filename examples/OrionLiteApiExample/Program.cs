// Example of the broker API (src/OrionLiteApi): logs in to the interactive server that
// Config/OrionLiteApi/LoginForm.Config.XML names (the stand-in stubs/InteractiveServer on
// 127.0.0.1), then asks for the books, places, modifies and cancels an order, places a market
// order, and asks for the trade book, net position, holdings, margin and order history, printing
// every event the API raises.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using APILibrary;
using OrionLiteApi;

namespace OrionLiteApiExample
{
    public static class Program
    {
        private static readonly BlockingCollection<Tuple<ushort, int, object>> Events = new BlockingCollection<Tuple<ushort, int, object>>();
        private static readonly List<Tuple<ushort, int, object>> Unread = new List<Tuple<ushort, int, object>>();

        /// <summary>
        /// OrionLiteApiExample [user password PAN-or-date-of-birth client]
        /// </summary>
        public static int Main(string[] args)
        {
            // The API's workers keep running: the process ends here.
            Environment.Exit(Run(args));
            return 0;
        }

        private static int Run(string[] args)
        {
            string user = args.Length > 3 ? args[0] : "DEALER1", password = args.Length > 3 ? args[1] : "Dealer#1";
            string pan = args.Length > 3 ? args[2] : "ABCDE1234F", client = args.Length > 3 ? args[3] : "C1001";
            ApiBaseClass api = ApiBaseClass.Instance;
            api.ResponseMessages += (code, error, payload) =>
            {
                Console.WriteLine("event " + code + " error " + error + ": " + Describe(payload));
                Events.Add(Tuple.Create(code, error, payload));
            };
            api.BroadcastMessages += (code, error, payload) => Console.WriteLine("broadcast " + code + " error " + error + ": " + Describe(payload));

            api.RequestLogin(user, password, pan);
            if (Wait(2, 1) == null || Wait(48) == null)
                return 1;

            api.GetOrderBook();
            Wait(46);
            api.PlaceOrder('B', (int)tyeExchange.NSE, 1001, (char)tyeBookType.Limit, 10, 10, 249.50, client, 'D', (int)tyeProductType.Normal, 0, 0);
            Tuple<ushort, int, object> placed = Wait(13, 19, 16);
            if (placed == null || placed.Item1 != 13)
                return 1;
            TOrderOut order = (TOrderOut)placed.Item3;
            api.ModifyOrder(order.UniqueOrderId, (char)tyeBookType.Limit, 'D', 20, 20, 0, 248.75, 0, order.LastModifiedTime, (int)tyeProductType.Normal);
            Wait(14, 20, 16);
            api.CancelOrder(order.UniqueOrderId);
            Wait(15, 21, 16);
            api.PlaceOrder('B', (int)tyeExchange.NSE, 1002, (char)tyeBookType.Market, 5, 5, 0, client, 'D', (int)tyeProductType.Normal, 0, 0);
            Wait(34, 19, 16);

            api.GetTradeBook();
            Wait(48);
            api.GetNetPosition();
            Wait(40);
            api.GetDPHoldings(client);
            Wait(44);
            api.GetMarginSummary(client, true);
            Wait(36);
            api.GetOrderhistory(order.UniqueOrderId);
            Wait(57);
            return 0;
        }

        /// <summary>
        /// The first event not yet read with one of these codes, or null after 15 seconds without
        /// one (the start-of-day events may come before the login's own).
        /// </summary>
        private static Tuple<ushort, int, object> Wait(params ushort[] codes)
        {
            while (true)
            {
                Tuple<ushort, int, object> next = Unread.FirstOrDefault(e => codes.Contains(e.Item1));
                if (next != null)
                {
                    Unread.Remove(next);
                    return next;
                }
                if (!Events.TryTake(out next, 15000))
                {
                    Console.WriteLine("no event " + string.Join("/", codes));
                    return null;
                }
                Unread.Add(next);
            }
        }

        private static string Describe(object payload)
        {
            if (payload is TOrderOut)
            {
                TOrderOut o = (TOrderOut)payload;
                return "order " + o.UniqueOrderId + " " + o.ClientCode + " " + o.BuyOrSell + " " + o.OrderQty + " " + o.ScripName + " @ " + o.Price
                    + " status " + (tyeOrderStatus)o.OrderStatus + (string.IsNullOrEmpty(o.ErrorMessage) ? "" : " " + o.ErrorMessage);
            }
            if (payload is TTradeOut)
            {
                TTradeOut t = (TTradeOut)payload;
                return "trade " + t.TradeNo + " " + t.ClientCode + " " + t.BuyOrSell + " " + t.TradeQty + " " + t.ScripCode + " @ " + t.TradePrice;
            }
            if (payload is TParticipantCodeData)
            {
                TParticipantCodeData p = (TParticipantCodeData)payload;
                return "participant " + Utils.SanitizeString(p.ParticipantID) + " of " + Utils.SanitizeString(p.ClientCode);
            }
            if (payload is NetPositionRpt)
            {
                NetPositionRpt p = (NetPositionRpt)payload;
                return "position " + p.MemberCode + " " + p.ScripName + " bought " + p.BotQty + " sold " + p.SoldQty + " MTM " + p.MarkToMarket;
            }
            if (payload is DPHoldingRpt)
            {
                DPHoldingRpt h = (DPHoldingRpt)payload;
                return "holding " + h.ScripName + " " + h.DPQty + " @ " + h.LTP;
            }
            if (payload is TMarginReportResponse)
            {
                TMarginReportResponse m = (TMarginReportResponse)payload;
                return "margin ledger " + m.LedgerBalance + " used " + m.EquityMarginUsed + " available " + m.AvailableFundsforCash;
            }
            if (payload is IEnumerable && !(payload is string))
                return "[" + string.Join("; ", ((IEnumerable)payload).Cast<object>().Select(Describe)) + "]";
            return Convert.ToString(payload);
        }
    }
}
