// Stand-in for the broker's interactive server (see InteractiveServer.cs): the answers to every
// request of src/OrionLiteApi, built from the request, the users, clients, participants and
// holdings of the data file, the scrips of the scrip master zip, and the orders and trades it
// keeps in memory. Message codes are those of APILibrary.APICodes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using APILibrary;
using Ionic.Zip;

namespace InteractiveServer
{
    public class Broker
    {
        /// <summary>The API version the client checks in the login reply.</summary>
        private const int Version = 38;
        /// <summary>Records per reply packet, as the client asks (the packet stays under 8 KB).</summary>
        private const int Batch = 10;
        /// <summary>The password of the scrip master zip, the one the client opens it with.</summary>
        private const string ScripMasterPassword = "ASDF12345QWER09876ZXCV";

        private class User
        {
            public string Id, Password, PanOrDob, Contact;
            public short Role;
            public int ExchangeRights, MaxScrips, LastLogon;
            public bool MustChangePassword;
        }

        private class Client
        {
            public string User, Code, Name;
            public double Ledger;
        }

        private class Scrip
        {
            public string Name;
            public double Close;
            public int Multiplier;
        }

        private class Order
        {
            public string User;
            public TOrder O;
            public byte Decimals;
            public bool Spread;
            public List<KeyValuePair<ushort, TOrderMessage>> History = new List<KeyValuePair<ushort, TOrderMessage>>();
        }

        private class Trade
        {
            public string User;
            public TTrade T;
            public double Price;
        }

        private readonly Dictionary<string, User> _users = new Dictionary<string, User>(StringComparer.OrdinalIgnoreCase);
        private readonly List<Client> _clients = new List<Client>();
        private readonly List<string[]> _participants = new List<string[]>();
        private readonly List<string[]> _holdings = new List<string[]>();
        private readonly Dictionary<string, Scrip> _scrips = new Dictionary<string, Scrip>();
        private readonly List<Order> _orders = new List<Order>();
        private readonly List<Trade> _trades = new List<Trade>();
        private int _sequence, _sessions;

        public Broker(string dataFile, string scripMaster)
        {
            foreach (string line in File.ReadAllLines(dataFile).Where(l => l.Trim().Length > 0 && !l.StartsWith("#")))
            {
                string[] f = line.Split('|').Select(s => s.Trim()).ToArray();
                switch (f[0])
                {
                    case "user":
                        _users[f[1]] = new User
                        {
                            Id = f[1].ToUpper(), Password = f[2], PanOrDob = f[3], Role = short.Parse(f[4]),
                            ExchangeRights = f[5].Split(',').Aggregate(0, (mask, e) => mask | 1 << int.Parse(e)),
                            Contact = f[6], MaxScrips = int.Parse(f[7]), MustChangePassword = f[8] == "Y"
                        };
                        break;
                    case "client":
                        _clients.Add(new Client { User = f[1].ToUpper(), Code = f[2].ToUpper(), Name = f[3], Ledger = Number(f[4]) });
                        break;
                    case "participant":
                        _participants.Add(f);
                        break;
                    case "holding":
                        _holdings.Add(f);
                        break;
                }
            }
            // The scrip master rows: header line, then '|' columns (4 exchange, 5 code, 6 name,
            // 8 close price, 24 multiplier).
            using (ZipFile zip = ZipFile.Read(scripMaster))
            using (MemoryStream data = new MemoryStream())
            {
                zip.Password = ScripMasterPassword;
                zip.Entries.First(e => e.FileName.EndsWith(".dat", StringComparison.OrdinalIgnoreCase)).Extract(data);
                foreach (string line in System.Text.Encoding.Default.GetString(data.ToArray()).Split('\n').Skip(1))
                {
                    string[] row = line.TrimEnd('\r').Split('|');
                    if (row.Length >= 35)
                        _scrips[row[4] + "|" + row[5]] = new Scrip { Name = row[6], Close = Number(row[8]), Multiplier = int.Parse(row[24]) };
                }
            }
        }

        /// <summary>Answers one decrypted request packet on its session.</summary>
        public void Handle(Session s, byte[] packet)
        {
            TMessageHeader header = Utils.ByteToStructure<TMessageHeader>(packet);
            lock (this)
            {
                switch (header.MessageCode)
                {
                    case APICodes.LoginRequest: Login(s, Utils.ByteToStructure<TLoginRequest>(packet)); return;
                    case APICodes.ForgotPassword: ForgotPassword(s, Utils.ByteToStructure<TForgotPwdRequestResponse>(packet)); return;
                    case APICodes.ChangePassword: ChangePassword(s, Utils.ByteToStructure<TChangePwdRequest>(packet)); return;
                }
                if (s.UserId == null)
                    return;
                switch (header.MessageCode)
                {
                    case APICodes.LogoutRequest:
                        s.Send(APICodes.LogoutRequest, new TMessageHeader());
                        s.UserId = null;
                        break;
                    case APICodes.PartcipantCodeRequest: Participants(s); break;
                    case APICodes.ClientCodeRequest: ClientCodes(s); break;
                    case APICodes.OrderDwnldRequest: OrderBook(s, Utils.ByteToStructure<TOrderDwnldReqRes>(packet)); break;
                    case APICodes.TradeDwnldRequest: TradeBook(s, Utils.ByteToStructure<TOrderDwnldReqRes>(packet)); break;
                    case APICodes.OrderHistoryRequest: OrderHistory(s, Utils.ByteToStructure<TOrderHistoryReqRes>(packet)); break;
                    case APICodes.NetPositionRequest: NetPosition(s, Utils.ByteToStructure<TNetPositionRequestResponse>(packet)); break;
                    case APICodes.DPHoldingReportRequest: DPHolding(s, Utils.ByteToStructure<TDPHoldingReportReqRes>(packet)); break;
                    case APICodes.MarginReportRequest: Margin(s, Utils.ByteToStructure<TMarginReportRequest>(packet)); break;
                    case APICodes.NewOrderRequest:
                    case APICodes.ModifyOrderRequest:
                    case APICodes.CancelOrderRequest:
                        NormalOrder(s, header.MessageCode, Utils.ByteToStructure<TOrderMessage>(packet));
                        break;
                    case APICodes.SpreadNewOrderRequest:
                    case APICodes.SpreadModifyOrderRequest:
                    case APICodes.SpreadCancelOrderRequest:
                        SpreadOrder(s, header.MessageCode, Utils.ByteToStructure<TMultiLegOrderMessage>(packet));
                        break;
                }
            }
        }

        #region Login
        private void Login(Session s, TLoginRequest request)
        {
            User user;
            _users.TryGetValue(Text(request.UserId), out user);
            int error = user == null ? (int)tyeInternalErrors.MemberNotFound
                : user.Password != Text(request.Password) ? (int)tyeInternalErrors.LoginPwdIncorrect
                : !user.PanOrDob.Equals(Text(request.PanOrDOB), StringComparison.OrdinalIgnoreCase) ? (int)tyeInternalErrors.LoginPANOrDOBIncorrect
                : request.VersionNo != Version ? (int)tyeInternalErrors.VersionMismatch : 0;
            if (error != 0)
            {
                s.Send(APICodes.LoginRequest, new TMessageHeader(), null, error, Describe(error));
                return;
            }
            s.UserId = user.Id;
            s.Send(APICodes.APIResponseCode, new TApiInfo { IsApiAllowed = 'Y', AvailableVersion = Version });
            TLoginResponse response = new TLoginResponse
            {
                UserId = Chars(user.Id, 20), UserType = user.Role, PwdValidityDays = 30,
                LastLogonDateTime = user.LastLogon, FirstTimeLogin = user.MustChangePassword ? 'Y' : 'N', PwdExpired = 'N',
                SessionNo = ++_sessions, ExchangeRights = user.ExchangeRights, MaxScripCount = user.MaxScrips,
                SleepBetweenOrders = 0, AvailableVersion = Version, IsBCastFensatix = 'N'
            };
            user.LastLogon = Now();
            s.Send(APICodes.LoginResponse, response);
        }

        private void ForgotPassword(Session s, TForgotPwdRequestResponse request)
        {
            User user;
            _users.TryGetValue(Text(request.UserId), out user);
            int error = user == null ? (int)tyeInternalErrors.MemberNotFound
                : !user.Contact.Equals(Text(request.EmailOrMobile), StringComparison.OrdinalIgnoreCase) ? (int)tyeInternalErrors.EMailOrMobileIncorrect : 0;
            s.Send(APICodes.ForgotPasswordResponse, request, null, error, error == 0 ? "" : Describe(error));
        }

        private void ChangePassword(Session s, TChangePwdRequest request)
        {
            User user;
            _users.TryGetValue(Text(request.UserId), out user);
            string newPassword = Text(request.NewPassword);
            int error = user == null ? (int)tyeInternalErrors.MemberNotFound
                : user.Password != Text(request.Password) ? (int)tyeInternalErrors.LoginPwdIncorrect
                : newPassword == user.Password ? (int)tyeInternalErrors.NewPwdSameAsoldPwd : 0;
            if (error == 0)
            {
                user.Password = newPassword;
                user.MustChangePassword = false;
            }
            s.Send(APICodes.ChangePasswordResponse, new TChangePwdResponse { PwdValidityDays = 30 }, null, error, error == 0 ? "" : Describe(error));
        }
        #endregion

        #region Start-of-day downloads and reports
        private IEnumerable<Client> ClientsOf(string user)
        {
            return _clients.Where(c => c.User == user);
        }

        private bool Serves(string user, string client)
        {
            return ClientsOf(user).Any(c => c.Code == client.ToUpper());
        }

        private void Participants(Session s)
        {
            List<object> records = _participants.Where(p => Serves(s.UserId, p[1]))
                .Select(p => (object)new TParticipantCodeData { ClientCode = Chars(p[1], 20), ParticipantID = Chars(p[2], 12), ExchangeCode = byte.Parse(p[3]) }).ToList();
            s.Send(APICodes.PartcipantCodeResponseStart, new TParticipantCodeReq());
            foreach (List<object> batch in Batches(records))
                s.Send(APICodes.PartcipantCodeResponse, new TParticipantCodeRes { NumberOfRecords = (ushort)batch.Count }, batch);
            s.Send(APICodes.PartcipantCodeResponseEnd, new TParticipantCodeReq());
        }

        private void ClientCodes(Session s)
        {
            List<object> records = ClientsOf(s.UserId)
                .Select(c => (object)new TClientCodeData { ClientCode = Chars(c.Code, 20), ClientName = Chars(c.Name, 30), Isfavourite = 'N', IsNonPOA = 'N' }).ToList();
            s.Send(APICodes.ClientCodeResponseStart, new TClientCodeReq());
            foreach (List<object> batch in Batches(records))
                s.Send(APICodes.ClientCodeResponse, new TClientCodeRes { NumberOfRecords = (ushort)batch.Count }, batch);
            s.Send(APICodes.ClientCodeResponseEnd, new TClientCodeReq());
        }

        /// <summary>The member code of a download is the user (all its clients) or one client.</summary>
        private bool Selected(string user, string recordUser, string client, string member)
        {
            return recordUser == user && (member == user || member == client);
        }

        private void OrderBook(Session s, TOrderDwnldReqRes request)
        {
            string member = Text(request.MemberCode).ToUpper();
            List<object> records = _orders.Where(o => Selected(s.UserId, o.User, Text(o.O.ClientCode), member))
                .Select(o => (object)Message(APICodes.OrderDwnldResponse, o)).ToList();
            SendDownload(s, request, records, APICodes.OrderDwnldResponseStart, APICodes.OrderDwnldResponse, APICodes.OrderDwnldResponseEnd);
        }

        private void TradeBook(Session s, TOrderDwnldReqRes request)
        {
            string member = Text(request.MemberCode).ToUpper();
            List<object> records = _trades.Where(t => Selected(s.UserId, t.User, Text(t.T.ClientCode), member))
                .Select(t => (object)TradeMessage(APICodes.TradeDwnldResponse, t)).ToList();
            SendDownload(s, request, records, APICodes.TradeDwnldResponseStart, APICodes.TradeDwnldResponse, APICodes.TradeDwnldResponseEnd);
        }

        private void SendDownload(Session s, TOrderDwnldReqRes request, List<object> records, ushort start, ushort data, ushort end)
        {
            request.NumberOfRecords = 0;
            s.Send(start, request);
            foreach (List<object> batch in Batches(records))
            {
                request.NumberOfRecords = (ushort)batch.Count;
                s.Send(data, request, batch);
            }
            request.NumberOfRecords = 0;
            s.Send(end, request);
        }

        private void OrderHistory(Session s, TOrderHistoryReqRes request)
        {
            Order order = Find(s, Text(request.UniqueOrderId));
            if (order == null)
                return;
            request.NumberOfRecords = 0;
            s.Send(APICodes.OrderHistDwnldResponseStart, request);
            foreach (List<object> batch in Batches(order.History.Select(h => (object)h.Value).ToList()))
            {
                request.NumberOfRecords = (ushort)batch.Count;
                s.Send(APICodes.OrderHistDwnldResponse, request, batch);
            }
            request.NumberOfRecords = 0;
            s.Send(APICodes.OrderHistDwnldResponseEnd, request);
        }

        /// <summary>
        /// Positions of today's trades by exchange, scrip, client and product, valued at the scrip
        /// master's close price. A blank client code asks for all the user's clients.
        /// </summary>
        private void NetPosition(Session s, TNetPositionRequestResponse request)
        {
            string client = Text(request.ClientCode).ToUpper();
            List<object> records = new List<object>();
            foreach (var group in _trades.Where(t => Selected(s.UserId, t.User, Text(t.T.ClientCode), client.Length == 0 ? s.UserId : client))
                .GroupBy(t => new { t.T.ExchangeCode, t.T.ScripCode, Client = Text(t.T.ClientCode), t.T.ProductCode }))
            {
                Scrip scrip = ScripOf(group.Key.ExchangeCode, group.Key.ScripCode);
                long bought = group.Where(t => t.T.BuyOrSell == 'B').Sum(t => (long)t.T.TradeQty);
                long sold = group.Where(t => t.T.BuyOrSell != 'B').Sum(t => (long)t.T.TradeQty);
                double boughtAmount = group.Where(t => t.T.BuyOrSell == 'B').Sum(t => t.T.TradeQty * t.Price * scrip.Multiplier);
                double soldAmount = group.Where(t => t.T.BuyOrSell != 'B').Sum(t => t.T.TradeQty * t.Price * scrip.Multiplier);
                long matched = Math.Min(bought, sold);
                double booked = matched == 0 ? 0 : matched * (soldAmount / sold - boughtAmount / bought);
                records.Add(new TPositionData
                {
                    ScripCode = group.Key.ScripCode, ScripName = Chars(scrip.Name, 40), ExchangeCode = (sbyte)group.Key.ExchangeCode,
                    MemberCode = Chars(group.Key.Client, 20), ProductCode = (ushort)group.Key.ProductCode,
                    BotQty = bought, BotAmount = boughtAmount, SoldQty = sold, SoldAmount = soldAmount,
                    DayBotQty = bought, DayBotAmount = boughtAmount, DaySoldQty = sold, DaySoldAmount = soldAmount,
                    LTP = scrip.Close, BPL = booked,
                    MarkToMarket = soldAmount - boughtAmount + (bought - sold) * scrip.Close * scrip.Multiplier
                });
            }
            request.NumberOfRecords = 0;
            s.Send(APICodes.NetPositionResponseStart, request);
            foreach (List<object> batch in Batches(records))
            {
                request.NumberOfRecords = batch.Count;
                s.Send(APICodes.NetPositionResponseData, request, batch);
            }
            request.NumberOfRecords = 0;
            s.Send(APICodes.NetPositionResponseEnd, request);
        }

        /// <summary>The client's holdings of the data file, valued at their last price.</summary>
        private void DPHolding(Session s, TDPHoldingReportReqRes request)
        {
            string client = Text(request.ClientCode).ToUpper();
            List<object> records = _holdings.Where(h => h[1].ToUpper() == client && Serves(s.UserId, client)).Select(h => (object)new TDPHoldingData
            {
                ClientCode = Chars(h[1], 20), ScripIsInNo = Chars(h[2], 20), ScripName = Chars(h[3], 40), ExchangeCode = short.Parse(h[4]),
                DPQty = long.Parse(h[5]), BuyAvgPrice = Number(h[6]), LTP = Number(h[7]), ClosePrice = Number(h[7]),
                ValueAtLTP = long.Parse(h[5]) * Number(h[7])
            }).ToList();
            request.NumberOfRecords = 0;
            s.Send(APICodes.DPHoldingReportResponseStart, request);
            foreach (List<object> batch in Batches(records))
            {
                request.NumberOfRecords = batch.Count;
                s.Send(APICodes.DPHoldingReportResponseData, request, batch);
            }
            request.NumberOfRecords = 0;
            s.Send(APICodes.DPHoldingReportResponseEnd, request);
        }

        /// <summary>
        /// The client's ledger balance of the data file, the margin its open orders and net bought
        /// trades use, and what is left.
        /// </summary>
        private void Margin(Session s, TMarginReportRequest request)
        {
            string code = Text(request.ClientCode).ToUpper();
            Client client = ClientsOf(s.UserId).FirstOrDefault(c => c.Code == code);
            TMarginReportResponse response = new TMarginReportResponse { IsEquity = request.IsEquity, ClientCode = Chars(code, 20) };
            if (client == null)
            {
                int error = (int)tyeInternalErrors.ClientNotMapped;
                s.Send(APICodes.MarginReportResponse, response, null, error, Describe(error));
                return;
            }
            double used = _orders.Where(o => o.User == s.UserId && Text(o.O.ClientCode) == code && Open(o.O))
                .Sum(o => o.O.TotalQtyRemaining * o.O.Price / Math.Pow(10, o.Decimals) * ScripOf(o.O.ExchangeCode, o.O.ScripCode).Multiplier);
            double netBought = _trades.Where(t => t.User == s.UserId && Text(t.T.ClientCode) == code)
                .Sum(t => (t.T.BuyOrSell == 'B' ? 1 : -1) * t.T.TradeQty * t.Price * ScripOf(t.T.ExchangeCode, t.T.ScripCode).Multiplier);
            used += Math.Max(netBought, 0);
            response.LedgerBalance = client.Ledger;
            response.EquityMarginUsed = used;
            response.AvailableFundsforCash = client.Ledger - used;
            response.AvailableFundsforWithDraw = client.Ledger - used;
            s.Send(APICodes.MarginReportResponse, response);
        }
        #endregion

        #region Orders
        private static bool Open(TOrder o)
        {
            return o.OrderStatus == tyeOrderStatus.Confirm || o.OrderStatus == tyeOrderStatus.Partial;
        }

        private Order Find(Session s, string uniqueOrderId)
        {
            return _orders.FirstOrDefault(o => o.User == s.UserId && Text(o.O.UniqueOrderId) == uniqueOrderId);
        }

        /// <summary>
        /// Places, modifies or cancels the order of a request: o comes in as sent and leaves as the
        /// reply shows it. Returns 0, or the error the request is rejected with.
        /// </summary>
        private int Apply(Session s, ushort request, ref TOrder o, byte decimals, bool spread, out Order order)
        {
            order = null;
            if (request == APICodes.NewOrderRequest || request == APICodes.SpreadNewOrderRequest)
            {
                int error = !Serves(s.UserId, Text(o.ClientCode)) ? (int)tyeInternalErrors.ClientNotMapped
                    : (_users[s.UserId].ExchangeRights & 1 << o.ExchangeCode) == 0 ? (int)tyeInternalErrors.SeqmentRightsNotAvailable
                    : ScripOf(o.ExchangeCode, o.ScripCode) == null ? (int)tyeInternalErrors.InstrumentNotFound : 0;
                if (error != 0)
                    return error;
                int sequence = ++_sequence;
                o.UniqueOrderId = Chars(DateTime.Now.ToString("yyMMdd") + sequence.ToString("D13"), 19);
                o.OrderNo = Chars((1000000000000000L + sequence).ToString(), 26);
                o.EntryDateTime = o.LastModifiedTime = Now();
                o.ExchangeDispatcherID = 1;
                o.QtyTradedToday = 0;
                o.TotalQtyRemaining = o.OrderQty;
                o.OrderStatus = tyeOrderStatus.Confirm;
                order = new Order { User = s.UserId, O = o, Decimals = decimals, Spread = spread };
                _orders.Add(order);
                return 0;
            }
            order = Find(s, Text(o.UniqueOrderId));
            if (order == null || !Open(order.O) || order.Spread != spread)
            {
                order = null;
                return (int)tyeInternalErrors.OrderNotFound;
            }
            TOrder kept = order.O;
            if (request == APICodes.ModifyOrderRequest || request == APICodes.SpreadModifyOrderRequest)
            {
                // The order as sent, with what the exchange gave it kept.
                kept.OrderQty = o.OrderQty;
                kept.DisclosedQty = o.DisclosedQty;
                kept.Price = o.Price;
                kept.TriggerPrice = o.TriggerPrice;
                kept.StrikePrice = o.StrikePrice;
                kept.BookType = o.BookType;
                kept.OrderLife = o.OrderLife;
                kept.GoodTillDate = o.GoodTillDate;
                kept.TotalQtyRemaining = Math.Max(o.OrderQty - kept.QtyTradedToday, 0);
                kept.OrderStatus = kept.TotalQtyRemaining == 0 ? tyeOrderStatus.Traded : kept.QtyTradedToday > 0 ? tyeOrderStatus.Partial : tyeOrderStatus.Confirm;
                order.Decimals = decimals;
            }
            else
            {
                kept.OrderStatus = tyeOrderStatus.Cancel;
                kept.Remarks = o.Remarks;
            }
            kept.LastModifiedTime = Now();
            order.O = o = kept;
            return 0;
        }

        private void NormalOrder(Session s, ushort request, TOrderMessage message)
        {
            ushort confirm = (ushort)(request + 3), reject = (ushort)(request + 9);
            Order order;
            int error = Apply(s, request, ref message.Order, message.MessageHeader.NumberOfDecimals, false, out order);
            if (error != 0)
            {
                s.Send(reject, message, null, error, Describe(error), message.MessageHeader.NumberOfDecimals);
                return;
            }
            order.History.Add(new KeyValuePair<ushort, TOrderMessage>(confirm, Message(confirm, order)));
            s.Send(confirm, Message(confirm, order), null, 0, "", order.Decimals);
            // A market order (price 0 or market book type) fills at once at the close price.
            char book = order.O.BookType;
            if (request != APICodes.CancelOrderRequest && Open(order.O) && (order.O.Price == 0 || book == 'M' || book == (char)tyeBookType.Market))
                Fill(s, order);
        }

        private void Fill(Session s, Order order)
        {
            Scrip scrip = ScripOf(order.O.ExchangeCode, order.O.ScripCode);
            TOrder o = order.O;
            Trade trade = new Trade { User = order.User, Price = scrip.Close };
            trade.T = new TTrade
            {
                ExchangeCode = o.ExchangeCode, OrderNo = o.OrderNo, TerminalID = o.TerminalID, OrderInitiatorID = o.OrderInitiatorID,
                ScripCode = o.ScripCode, ClientCode = o.ClientCode, BuyOrSell = o.BuyOrSell, OrderQty = o.OrderQty,
                DisclosedQty = o.DisclosedQty, QtyRemaining = 0, TradeNo = Chars((++_sequence).ToString(), 26),
                TradeQty = o.TotalQtyRemaining, TradeDateTime = Now(), OrderType = o.OrderType, BookType = o.BookType,
                OrderLife = o.OrderLife, ProductCode = o.ProductCode, ProductFlag = o.ProductFlag, UniqueOrderId = o.UniqueOrderId,
                ExchangeDispatcherID = o.ExchangeDispatcherID, PanNumber = o.PanNumber ?? Chars("", 10), AlgoId = o.AlgoId, AlgoCategory = o.AlgoCategory
            };
            _trades.Add(trade);
            order.O.QtyTradedToday += o.TotalQtyRemaining;
            order.O.TotalQtyRemaining = 0;
            order.O.OrderStatus = tyeOrderStatus.Traded;
            order.History.Add(new KeyValuePair<ushort, TOrderMessage>(APICodes.TradeConfirmation, Message(APICodes.TradeConfirmation, order)));
            s.Send(APICodes.TradeConfirmation, TradeMessage(APICodes.TradeConfirmation, trade), null, 0, "", 2);
        }

        /// <summary>
        /// A spread order stands in its second leg, whose remarks name the spread scrip; the order
        /// is kept under that scrip, and the reply repeats both legs with the exchange's fields.
        /// </summary>
        private void SpreadOrder(Session s, ushort request, TMultiLegOrderMessage message)
        {
            ushort confirm = (ushort)(request + 3), reject = (ushort)(request + 7);
            TOrder leg = message.Order2;
            int spreadCode;
            leg.ScripCode = int.TryParse(Text(leg.Remarks), out spreadCode) ? spreadCode : 0;
            Order order;
            int error = Apply(s, request, ref leg, message.MessageHeader.NumberOfDecimals, true, out order);
            if (error == 0)
            {
                message.Order1 = Stamp(message.Order1, leg);
                message.Order2 = Stamp(message.Order2, leg);
                order.History.Add(new KeyValuePair<ushort, TOrderMessage>(confirm, Message(confirm, order)));
            }
            s.Send(error == 0 ? confirm : reject, message, null, error, error == 0 ? "" : Describe(error), message.MessageHeader.NumberOfDecimals);
        }

        /// <summary>A leg as sent, with the exchange's fields of the kept order.</summary>
        private static TOrder Stamp(TOrder leg, TOrder kept)
        {
            leg.UniqueOrderId = kept.UniqueOrderId;
            leg.OrderNo = kept.OrderNo;
            leg.EntryDateTime = kept.EntryDateTime;
            leg.LastModifiedTime = kept.LastModifiedTime;
            leg.ExchangeDispatcherID = kept.ExchangeDispatcherID;
            leg.OrderStatus = kept.OrderStatus;
            leg.TotalQtyRemaining = kept.TotalQtyRemaining;
            leg.QtyTradedToday = kept.QtyTradedToday;
            return leg;
        }
        #endregion

        #region Records
        private TOrderMessage Message(ushort code, Order order)
        {
            return new TOrderMessage { MessageHeader = Header(code, order.User, order.Decimals), Order = order.O };
        }

        private static TTradeMessage TradeMessage(ushort code, Trade trade)
        {
            TTradeMessage message = new TTradeMessage { MessageHeader = Header(code, trade.User, 2), Trade = trade.T };
            message.Trade.TradePrice = (int)Math.Round(trade.Price * 100);
            return message;
        }

        public static TMessageHeader Header(ushort code, string user, byte decimals)
        {
            return new TMessageHeader
            {
                MessageCode = code, ChannelId = 1, ClientId = Chars(user, 20), NumberOfDecimals = decimals, Source = 'I', TimeStamp = Now()
            };
        }

        private Scrip ScripOf(byte exchange, int code)
        {
            Scrip scrip;
            return _scrips.TryGetValue(exchange + "|" + code, out scrip) ? scrip : null;
        }

        private static IEnumerable<List<object>> Batches(List<object> records)
        {
            for (int i = 0; i < records.Count; i += Batch)
                yield return records.Skip(i).Take(Batch).ToList();
        }

        private static string Describe(int error)
        {
            return Utils.GetDescriptionFromEnum(typeof(tyeInternalErrors), error);
        }

        private static int Now()
        {
            return Utils.DateTimeToSecs(DateTime.Now);
        }

        private static double Number(string text)
        {
            return double.Parse(text, CultureInfo.InvariantCulture);
        }

        private static string Text(char[] chars)
        {
            return chars == null ? "" : Utils.SanitizeString(chars);
        }

        private static char[] Chars(string text, int size)
        {
            return (text ?? "").PadRight(size).Substring(0, size).ToCharArray();
        }
        #endregion
    }
}
