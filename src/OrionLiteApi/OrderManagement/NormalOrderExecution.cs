/*
 * Builds an exchange order message for a new, modify or cancel request and queues it for sending.
 * Each constructor gathers the order's values and then calls NewOrderPlace, so creating an
 * instance is what submits the order. The values come from the caller, from an existing order-book
 * entry plus new values, or from that entry alone. NewOrderPlace runs ValidateInputs, which also
 * loads the scrip master entry into I_locScripItem, then fills a TOrderMessage through
 * DataInitialize or DataInitializeForModifyCancel and hands it to ThreadExecution. Failures are
 * not thrown; they are reported through ApiBaseClass event code 16 / 100087.
 */
using System;
using System.Runtime.CompilerServices;

namespace OrionLiteApi.OrderManagement
{
    internal class NormalOrderExecution
    {
        /// <summary>
        /// Selects the message code, the filler and the queue in NewOrderPlace; whether its enum
        /// name contains BUY or SELL also decides the side sent in the message and the
        /// trigger-price rule.
        /// </summary>
        OrderType formtype;
        char orderBuySell;
        int exchangeCode;
        /// <summary>
        /// Enum name of exchangeCode; it is the key into ExhangeWiseSettings and is compared with
        /// the MCX and NCDEX names during validation.
        /// </summary>
        string exchange;
        int scripCode;
        char orderType;//Market(M) / Limit(L) / Stop Loss (P)
        int orderQty;
        /// <summary>
        /// Quantity and lot are both kept; the exchange's OrderUnit decides which one is sent as
        /// OrderQty and which one the disclosed quantity is checked against.
        /// </summary>
        int orderLot;
        double orderPrice;
        string clientCode;
        char orderLife;
        /// <summary>
        /// Non-null only when the order life is G, for the first two constructors; the third
        /// constructor takes whatever the order book holds.
        /// </summary>
        DateTime? goodTillDate;
        int discloseQuantity;
        double triggerPrice;
        char isAmoOrder = 'N';
        string ParticipantCode = "";
        /// <summary>
        /// Set by ValidateInputs through GetScripItem; both message fillers dereference it, so it
        /// is usable only after validation has passed.
        /// </summary>
        public ScripMaster I_locScripItem;
        /// <summary>
        /// Per-exchange settings (PriceScale, OrderUnit, DisclosedQtyPer) looked up by exchange
        /// name in each constructor.
        /// </summary>
        ExchangeSettings exchangeSettings;
        string remarks = "";
        int productCode;
        uint AlgoId;
        ushort AlgoCategory;
        string PanNumber = "";
        /// <summary>
        /// Stays null for orders built by the first constructor, and DataInitializeForModifyCancel
        /// returns false without it.
        /// </summary>
        OrderBook realOrderBook;
        /// <summary>
        /// Kept as text and turned into an integer with DateTimeStringToInt when a modify or cancel
        /// message is filled.
        /// </summary>
        string LastModifiedTime = "0";
    
        /// <summary>
        /// New order from caller values. If a modify or cancel form type is passed here,
        /// realOrderBook is null, so the fill step fails and an error event is raised instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal NormalOrderExecution(OrderType FormType, char BuySell, int ExchCode, int ScripCode, char OrderType, int Quantity, int Lot, double Price, string ClientCode, char OrderLife, int ProductCode, uint AlgoId, ushort AlgoCategory, string PanNumber, DateTime? GoodTillDate = null, int DiscloseQuantity = 0, double TriggerPrice = 0, char IsAmoOrder = 'N', string ParticipantCode = "", string remarks = "")
        {
            this.formtype = FormType;
            this.orderBuySell = BuySell;
            this.exchangeCode = ExchCode;
            // Turns the numeric exchange code into its enum name, which the settings lookup below
            // needs.
            this.exchange = Enum.GetName(typeof(APILibrary.tyeExchange), this.exchangeCode);
            this.scripCode = ScripCode;
            this.orderType = OrderType;
            this.orderQty = Quantity;
            this.orderLot = Lot;
            this.orderPrice = Price;
            this.clientCode = ClientCode;
            this.orderLife = OrderLife;
            this.productCode = ProductCode;
            // Good-till date rule: a supplied date is kept only for life G; with life G and no
            // date it defaults to tomorrow; every other case gives null. For example, life G with
            // no date placed today gives tomorrow at midnight.
            this.goodTillDate = GoodTillDate != null ? (this.orderLife.ToString() == APILibrary.tyeOrderLife.G.ToString() ? GoodTillDate : null) : this.orderLife.ToString() == APILibrary.tyeOrderLife.G.ToString() ? (DateTime?)DateTime.Today.AddDays(1) : null;
            this.discloseQuantity = DiscloseQuantity;
            isAmoOrder = IsAmoOrder;
            this.ParticipantCode = ParticipantCode;
            this.remarks = remarks;
            this.AlgoId = AlgoId;
            this.AlgoCategory = AlgoCategory;
            this.PanNumber = PanNumber;

            // Settings must be loaded before rounding. With PriceScale 2, a trigger of 101.236
            // becomes 101.24.
            InteractiveController.Instance.ExhangeWiseSettings.TryGetValue(this.exchange, out this.exchangeSettings);
            this.triggerPrice = Math.Round(TriggerPrice, this.exchangeSettings.PriceScale);
            // Submission comes last, so that every field is set before validation reads it.
            this.NewOrderPlace();
        }

        /// <summary>
        /// Modify request carrying new values. Side, exchange, scrip, client, AMO flag and
        /// participant still come from the existing book entry; the trigger price is used as given,
        /// without rounding.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal NormalOrderExecution(OrderType FormType, OrderBook Obook, char ModifyOrderType, char ModifyOrderlife, int ModifyQuantity, int ModifyLot, int ModifyDiscQty, double ModifyPrice, double ModifyTriggerPrice, string LastmodifiedTime, int ProductCode, uint AlgoId, ushort AlgoCategory, string PanNumber, DateTime? ModifyGoodTillDate = null, string remarks = "")
        {
            this.formtype = FormType;
            this.realOrderBook = Obook;
            this.LastModifiedTime = LastmodifiedTime;
            this.productCode = ProductCode;
            // These identity values are taken from the book entry and not from the caller, so the
            // modified order keeps the original instrument and account.
            this.orderBuySell = this.realOrderBook.BuyOrSell;
            this.exchangeCode = (int)this.realOrderBook.ExchangeCode;
            this.exchange = Enum.GetName(typeof(APILibrary.tyeExchange), this.exchangeCode);
            this.scripCode = this.realOrderBook.ScripCode;
            this.orderType = ModifyOrderType;
            this.orderLife = ModifyOrderlife;
            this.orderQty = ModifyQuantity;
            this.orderLot = ModifyLot;
            this.discloseQuantity = ModifyDiscQty;
            this.orderPrice = ModifyPrice;
            this.triggerPrice = ModifyTriggerPrice;
            this.remarks = remarks;
            InteractiveController.Instance.ExhangeWiseSettings.TryGetValue(this.exchange, out this.exchangeSettings);
            this.clientCode = this.realOrderBook.ClientCode;
            // Same good-till rule as in the first constructor, applied to the modify values.
            this.goodTillDate = ModifyGoodTillDate != null ? (this.orderLife.ToString() == APILibrary.tyeOrderLife.G.ToString() ? ModifyGoodTillDate : null) : this.orderLife.ToString() == APILibrary.tyeOrderLife.G.ToString() ? (DateTime?)DateTime.Today.AddDays(1) : null;
            this.isAmoOrder = this.realOrderBook.AMOOrder;
            this.ParticipantCode = this.realOrderBook.ParticipantCode;
            this.PanNumber = PanNumber;
            this.AlgoId = AlgoId;
            this.AlgoCategory = AlgoCategory;
            this.PanNumber = this.realOrderBook.PanNumber;
            this.NewOrderPlace();
        }

        /// <summary>
        /// Copies every value from an existing order-book entry, including its last-modified time,
        /// and submits it with the given form type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal NormalOrderExecution(OrderType FormType, OrderBook Obook)
        {
            this.formtype = FormType;
            this.realOrderBook = Obook;
            this.LastModifiedTime = this.realOrderBook.LastModifiedTime;
            this.exchangeCode = (int)this.realOrderBook.ExchangeCode;
            this.exchange = Enum.GetName(typeof(APILibrary.tyeExchange), this.exchangeCode);
            InteractiveController.Instance.ExhangeWiseSettings.TryGetValue(this.exchange, out this.exchangeSettings);
            this.orderBuySell = this.realOrderBook.BuyOrSell;
            this.scripCode = this.realOrderBook.ScripCode;
            this.orderType = this.realOrderBook.BookType;
            this.orderLife = this.realOrderBook.OrderLife;
            // TotalQtyRemaining is in the exchange's own unit. On a Qty exchange, 500 remaining is
            // the quantity and the lot is derived from it; on a lot exchange, 500 remaining is the
            // lot count and the quantity is derived.
            if (this.exchangeSettings.OrderUnit == APILibrary.tyeOrderUnit.Qty)
            {
                this.orderQty = this.realOrderBook.TotalQtyRemaining;
                this.orderLot = Convert.ToInt32(CommonUtils.QuantityToLot(Convert.ToByte(this.exchangeCode), this.scripCode, Convert.ToDecimal(this.realOrderBook.TotalQtyRemaining)));
            }
            else
            {
                this.orderLot = this.realOrderBook.TotalQtyRemaining;
                this.orderQty = Convert.ToInt32(CommonUtils.LotToQuantity(Convert.ToByte(this.exchangeCode), this.scripCode, Convert.ToDecimal(this.realOrderBook.TotalQtyRemaining)));
            }
            this.discloseQuantity = this.realOrderBook.DisclosedQty;
            this.orderPrice = this.realOrderBook.Price;
            this.triggerPrice = this.realOrderBook.TriggerPrice;
            this.clientCode = this.realOrderBook.ClientCode;
            // The book holds the good-till date as text ("-" when there is none, as
            // SecondsToDateTimeString writes it); no date keeps the field's default of null.
            int goodTillSeconds = CommonUtils.DateTimeStringToInt(this.realOrderBook.GoodTillDate);
            this.goodTillDate = goodTillSeconds == 0 ? this.goodTillDate : APILibrary.Utils.SecsToDateTime(Convert.ToUInt32(goodTillSeconds));
            this.isAmoOrder = this.realOrderBook.AMOOrder;
            this.ParticipantCode = this.realOrderBook.ParticipantCode;
            this.remarks = this.realOrderBook.Remarks;
            this.AlgoId = this.realOrderBook.AlgoId;
            this.AlgoCategory = this.realOrderBook.AlgoCategory;
            this.productCode = (int)this.realOrderBook.ProductCode;
            this.PanNumber = this.realOrderBook.PanNumber;
            this.NewOrderPlace();
        }

        /// <summary>
        /// Runs validation, builds the message for the form type and queues it; either failure path
        /// raises event 16 / 100087 instead of throwing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NewOrderPlace()
        {
            string Err = string.Empty;
            if (ValidateInputs(formtype, out Err))
            {
                APILibrary.TOrderMessage omessage = new APILibrary.TOrderMessage();
                byte decimals = 0;
                bool IsValidParams = true;
                // New orders, including DP-holding sells, use message code 10, modifies use 11 and
                // cancels use 12. A form type outside these cases gets no header, nothing is
                // queued and no error event is raised.
                switch (formtype)
                {
                    case OrderType.BuyOrderNew:
                    case OrderType.SellOrderNew:
                    case OrderType.SellDPHoldingNSE:
                    case OrderType.SellDPHoldingBSE:
                        omessage.MessageHeader = CommonUtils.GetMessageHeaderForAPI(InteractiveController.Instance.LoggedInUserInformation.UserId, 10, omessage, 0);
                        IsValidParams = DataInitialize(ref omessage.Order, formtype, out decimals, false);
                        break;
                    case OrderType.BuyOrderModify:
                    case OrderType.SellOrderModify:
                        omessage.MessageHeader = CommonUtils.GetMessageHeaderForAPI(InteractiveController.Instance.LoggedInUserInformation.UserId, 11, omessage, 0);
                        IsValidParams = DataInitializeForModifyCancel(ref omessage.Order, out decimals);
                        break;
                    case OrderType.BuyOrderCancel:
                    case OrderType.SellOrderCancel:
                        omessage.MessageHeader = CommonUtils.GetMessageHeaderForAPI(InteractiveController.Instance.LoggedInUserInformation.UserId, 12, omessage, 0);
                        IsValidParams = DataInitializeForModifyCancel(ref omessage.Order, out decimals);
                        break;
                }
                // Records the power of ten by which the filler multiplied prices into integers, so
                // the header and the order values agree.
                omessage.MessageHeader.NumberOfDecimals = decimals;
                if (IsValidParams)
                {
                    // New orders and modify/cancel requests go to separate queues on
                    // ThreadExecution.
                    switch (formtype)
                    {
                        case OrderType.BuyOrderNew:
                        case OrderType.SellOrderNew:
                        case OrderType.SellDPHoldingNSE:
                        case OrderType.SellDPHoldingBSE:
                            ThreadExecution.Instance.EnqueNewOrder(omessage);
                            break;
                        case OrderType.BuyOrderModify:
                        case OrderType.SellOrderModify:
                        case OrderType.BuyOrderCancel:
                        case OrderType.SellOrderCancel:
                            ThreadExecution.Instance.EnqueModifyCancelOrder(omessage);
                            break;
                    }
                }
                else
                    ApiBaseClass.Instance.CallEventHandler(16, 100087, "Error : " + Err);
            }
            else
                ApiBaseClass.Instance.CallEventHandler(16, 100087, Err);
        }

        /// <summary>
        /// Checks run one after another and each failure overwrites error, so the reported message
        /// is the last failing check, while IsValidParams stays false once any check fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ValidateInputs(OrderType formType, out string error)
        {
            error = string.Empty;
            bool IsValidParams = true;
            // Cleared before the lookup so that an item from an earlier call is never reused.
            I_locScripItem = null;
            GetScripItem(exchangeCode, scripCode);
            if (I_locScripItem == null)
            {
                error = "Invalid instrument!";
                IsValidParams = false;
            }
            if (exchangeCode < 0)
            {
                error = "Invalid exchange!";
                IsValidParams = false;
            }
            // Scrip code, quantity and lot form an else-if chain, so only the first of these three
            // can fail.
            if (scripCode <= 0)
            {
                error = "Invalid scrip code!";
                IsValidParams = false;
            }
            else if (orderQty <= 0)
            {
                error = "Invalid Qty!";
                IsValidParams = false;
            }
            else if (orderLot <= 0)
            {
                error = "Invalid Lot!";
                IsValidParams = false;
            }
            // Only the Limit, Market and StopLoss book types are accepted.
            if (orderType != (char)APILibrary.tyeBookType.Limit && orderType != (char)APILibrary.tyeBookType.Market && orderType != (char)APILibrary.tyeBookType.StopLoss)
            {
                error = "Invalid order type!";
                IsValidParams = false;
            }
            if (orderPrice < 0)
            {
                error = "Invalid Price!";
                IsValidParams = false;
            }
            if (string.IsNullOrEmpty(clientCode))
            {
                error = "Invalid Trading Account!";
                IsValidParams = false;
            }
            else
            {
                string clientError = string.Empty;
                // A recognised client becomes the logged-in user's current client code as a side
                // effect; an unrecognised client does not set IsValidParams to false here.
                if(InteractiveController.Instance.IsValidClient(clientCode.Trim().ToUpper(),out clientError))
                    InteractiveController.Instance.LoggedInUserInformation.CurrentClientCode = clientCode.Trim();
            }
            if (discloseQuantity < 0)
            {
                error = "Invalid Disclosed quantity!";
                IsValidParams = false;
            }
            else if (discloseQuantity > 0)
            {
                // Disclosed quantity uses the exchange's order unit and must lie between unit ×
                // DisclosedQtyPer and the full unit. If the unit is 200 and DisclosedQtyPer were
                // 0.1, values from 20 to 200 pass.
                if (discloseQuantity < ((exchangeSettings.OrderUnit != APILibrary.tyeOrderUnit.Qty ? orderLot : orderQty) * exchangeSettings.DisclosedQtyPer) || discloseQuantity > (exchangeSettings.OrderUnit != APILibrary.tyeOrderUnit.Qty ? orderLot : orderQty))
                {
                    error = "Invalid Disclosed quantity!";
                    IsValidParams = false;
                }
            }
            if (orderLife == ' ')
            {
                error = "Invalid Order life!";
                IsValidParams = false;
            }
            // On modify, an MCX order whose type is StopLoss is rejected with the message below.
            if (((formType == OrderType.SellOrderModify) || (formType == OrderType.BuyOrderModify)))
            {

                if (exchangeCode > 0 && exchange == APILibrary.tyeExchange.MCX.ToString() && orderType != ' ' && orderType.ToString() == ((char)APILibrary.tyeBookType.StopLoss).ToString())
                {
                    error = "MTF is not applicable for modify";
                    IsValidParams = false;
                }
            }
            // A stop-loss needs a positive trigger. When a limit price is also given, a buy needs
            // trigger ≤ price and a sell needs trigger ≥ price; a zero price skips the comparison.
            if (orderType != ' ')
            {
                if (orderType == (char)APILibrary.tyeBookType.StopLoss)
                {
                    if (triggerPrice <= 0)
                    {
                        error = "Invalid trigger price!";
                        IsValidParams = false;
                    }
                    else
                    {
                        if (orderPrice > 0)
                        {
                            // For example, a buy with price 100 and trigger 101 fails here, while
                            // trigger 99.5 passes.
                            if ((formType.ToString().ToUpper().Contains("BUY") && (triggerPrice) > orderPrice))
                            {
                                error = "Trigger price must be lesser than or equal to price!";
                                IsValidParams = false;
                            }
                            else if ((formType.ToString().ToUpper().Contains("SELL") && (triggerPrice) < orderPrice))
                            {
                                error = "Trigger price must be greater than or equal to price!";
                                IsValidParams = false;
                            }
                        }

                    }

                }
            }
            // This second stage runs only when every earlier check passed, which also guarantees
            // I_locScripItem is non-null before it is dereferenced.
            if (IsValidParams)
            {
                // A good-till date fails if it is before today, later than the scrip's expiry,
                // today when expiry is also today, or more than six days ahead on NCDEX. Dates are
                // compared with expiry through DateTimeStringToInt of a dd/MM/yyyy string.
                if (this.goodTillDate != null &&
                    (
                        (goodTillDate.Value < System.DateTime.Now.Date)
                        || (CommonUtils.DateTimeStringToInt(goodTillDate.Value.ToString("dd/MM/yyyy")) > I_locScripItem.ExpiryDate)
                        || (goodTillDate.Value.Date == System.DateTime.Now.Date && CommonUtils.DateTimeStringToInt(goodTillDate.Value.ToString("dd/MM/yyyy")) == I_locScripItem.ExpiryDate)
                        || (exchange == APILibrary.tyeExchange.NCDEX.ToString() && (goodTillDate.Value.Date > System.DateTime.Now.Date.AddDays(6)))
                    )
                )
                {
                    error = "Invalid GoodTilldate";
                    IsValidParams = false;
                }
                // Last check: the quantity and lot must agree with the scrip master entry, as
                // judged by IsValidQuantityLot.
                if (!CommonUtils.IsValidQuantityLot(I_locScripItem, orderQty, orderLot))
                {
                    error = "Invalid quantity or lot!";
                    IsValidParams = false;
                }
            }
            return IsValidParams;
        }

        //Get ScripMaster
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetScripItem(int exchCode, int scripCode)
        {
            // The non-negative guard keeps Convert.ToByte from throwing on a negative code; a key
            // not found in the scrip master leaves the item null.
            if (exchCode >= 0 && InteractiveController.Instance.ScripMasterDictByCode.ContainsKey(CommonUtils.ScripMasterKey(Convert.ToByte(exchCode), scripCode)))
            {
                I_locScripItem = CommonUtils.GetScripItemFromScripMasterByCode(CommonUtils.ScripMasterKey(Convert.ToByte(exchCode), scripCode));
            }
            else
            {
                I_locScripItem = null;
            }
        }

        /// <summary>
        /// Fills a new-order TOrder from the fields; any exception is logged and returned as false,
        /// which leads to the error event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool DataInitialize(ref APILibrary.TOrder omsg, OrderType formtype,out byte decimals,bool IsIOC = false)
        {
            try
            {
                // One decimal count, taken from the price, strike and trigger strings, scales all
                // three prices so they share an integer scale.
                decimals = CommonUtils.GetMaxNumberOfDecimals(this.orderPrice.ToString(),
                                    this.I_locScripItem.StrikePrice.ToString().Trim(),
                                    this.triggerPrice.ToString());
                omsg.AMOOrder = this.isAmoOrder;
                omsg.AMOOrderValidated = 'N';
                omsg.BookType = this.orderType;
                omsg.BunchSeqNo = 0;
                // The side comes from the form type's name, so SellDPHolding forms are sent as
                // 'S'.
                omsg.BuyOrSell = formtype.ToString().ToUpper().Contains("BUY") ? 'B' : 'S';
                omsg.CALevel = this.I_locScripItem.CALevel;
                // Text fields become space-padded char arrays; PadRight does not shorten longer
                // input.
                omsg.ClientCode = this.clientCode.ToUpper().Trim().PadRight(20).ToCharArray();
                omsg.DisclosedQty = this.discloseQuantity;
                omsg.EntryDateTime = 0;
                omsg.ExchangeCode = Convert.ToByte(this.exchangeCode);
                omsg.ExchangeDispatcherID = 0;
                omsg.ExpiryDate = this.I_locScripItem.ExpiryDate;
                // Only life G carries a date. For G, the constructors' defaulting keeps
                // goodTillDate set unless it came from the order book.
                omsg.GoodTillDate = this.orderLife.ToString() == APILibrary.tyeOrderLife.G.ToString() ? APILibrary.Utils.DateTimeToSecs(this.goodTillDate.Value) : 0;
                // FUTIDX instruments are sent with a blank six-character name; other instruments
                // are sent with their trimmed name.
                omsg.InstrumentName = !this.I_locScripItem.InstrumentName.ToUpper().Equals("FUTIDX") ? this.I_locScripItem.InstrumentName.ToString().Trim().PadRight(6, ' ').ToCharArray() : string.Empty.PadRight(6, ' ').ToCharArray();
                omsg.LastModifiedTime = 0;
                omsg.MinFillQty = 0;
                omsg.MPlusBlockedAmount = 0;
                omsg.OrderInitiatorID = InteractiveController.Instance.LoggedInUserInformation.UserId.Trim().PadRight(20).ToCharArray();
                omsg.OrderLife = this.orderLife;
                omsg.OrderNo = "0".Trim().PadRight(26).ToCharArray();
                // Sent in the exchange's unit: the lot count unless OrderUnit is Qty.
                omsg.OrderQty = Convert.ToInt32(this.exchangeSettings.OrderUnit != APILibrary.tyeOrderUnit.Qty ? this.orderLot : this.orderQty);
                omsg.OrderType = 'C';
                omsg.ParticipantType = ' ';
                // With two decimals, a price of 101.25 becomes 10125; Convert.ToInt32 rounds to
                // the nearest integer.
                omsg.Price = Convert.ToInt32(this.orderPrice * Math.Pow(10, decimals));

                // DP-holding sells are flagged 'D'; other orders get a blank flag, and the product
                // code is the same in both branches.
                if (formtype == OrderType.SellDPHoldingBSE || formtype == OrderType.SellDPHoldingNSE)
                {
                    omsg.ProductCode = this.productCode;
                    omsg.ProductFlag = 'D';
                }
                else
                {
                    omsg.ProductCode = this.productCode;
                    omsg.ProductFlag = ' ';
                }
                omsg.QtyTradedToday = 0;
                omsg.Remarks = this.remarks.PadRight(26).ToCharArray();
                omsg.ScripCode = this.I_locScripItem.ScripCode;
                omsg.Series = this.I_locScripItem.OptionType.Trim().PadRight(2).ToCharArray();
                omsg.StrikePrice = Convert.ToInt32(this.I_locScripItem.StrikePrice * Math.Pow(10, decimals));
                omsg.Symbol = this.I_locScripItem.ScripShortName.Trim().PadRight(10).ToCharArray();
                omsg.TerminalID = InteractiveController.Instance.LoggedInUserInformation.UserId.Trim().PadRight(20).ToCharArray();
                // A new order has nothing traded yet, so the whole quantity is remaining.
                omsg.TotalQtyRemaining = omsg.OrderQty;
                omsg.TriggerPrice = Convert.ToInt32(this.triggerPrice * Math.Pow(10, decimals));
                omsg.UniqueOrderId = string.Empty.PadRight(19).ToCharArray();
                omsg.AlgoId = this.AlgoId;
                omsg.AlgoCategory = this.AlgoCategory;
                omsg.PanNumber = this.PanNumber.Trim().PadRight(10).ToCharArray();
                if (this.ParticipantCode != string.Empty)
                {
                    omsg.ParticipantCode = this.ParticipantCode.PadRight(20).ToCharArray();
                }
                else
                {
                    omsg.ParticipantCode = string.Empty.PadRight(20).ToCharArray();
                }
                // A zero price on exchange codes 1, 8, 9 or 10 is sent as a market ('M') order,
                // whatever book type was asked for.
                if (omsg.Price == 0)
                {
                    if (omsg.ExchangeCode == 1 || omsg.ExchangeCode == 10 || omsg.ExchangeCode == 9 || omsg.ExchangeCode == 8)
                    {
                        omsg.BookType = 'M';
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                CommonUtils.WriteErrorLog(ex, "");
                decimals = 0;
                return false;
            }
        }

        /// <summary>
        /// Fills a modify or cancel TOrder. Fields the exchange already holds (order number, unique
        /// id, dispatcher, entry time, traded quantity) come from realOrderBook, while the
        /// changeable ones come from the fields.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool DataInitializeForModifyCancel(ref APILibrary.TOrder obmsg,out byte decimal1)
        {
            try
            {
                string PriceScale = "";
                // An exchange PriceScale of 4 passes "9999" as the extra argument to
                // GetMaxNumberOfDecimals; any other scale passes "99".
                if (this.exchangeSettings.PriceScale == 4)
                {
                    PriceScale = "9999";
                }
                else
                {
                    PriceScale = "99";
                }
                decimal1 = CommonUtils.GetMaxNumberOfDecimals(this.orderPrice.ToString(),
                                    I_locScripItem.StrikePrice.ToString().Trim(),
                                    this.triggerPrice.ToString(), PriceScale);
                // Without a book entry there is nothing to modify or cancel, so the method returns
                // false and NewOrderPlace raises the error event.
                if (realOrderBook != null)
                {
                    obmsg.AMOOrder = this.isAmoOrder;
                    obmsg.AMOOrderValidated = this.realOrderBook.AMOOrderValidated;
                    obmsg.BookType = this.orderType;
                    obmsg.BunchSeqNo = this.realOrderBook.BunchSeqNo;
                    obmsg.BuyOrSell = formtype.ToString().ToUpper().Contains("BUY") ? 'B' : 'S';
                    obmsg.CALevel = this.I_locScripItem.CALevel;
                    obmsg.ClientCode = this.realOrderBook.ClientCode.ToUpper().PadRight(20).ToCharArray();
                    obmsg.DisclosedQty = this.discloseQuantity;
                    // The book keeps entry time as text, and the message needs it as an integer.
                    obmsg.EntryDateTime = CommonUtils.DateTimeStringToInt(this.realOrderBook.EntryDateTime);
                    obmsg.ExchangeCode = Convert.ToByte(this.exchangeCode);
                    obmsg.ExchangeDispatcherID = this.realOrderBook.ExchangeDispatcherID;
                    obmsg.ExpiryDate = this.I_locScripItem.ExpiryDate;
                    // A blank order life leaves GoodTillDate as it already is in the message.
                    if (this.orderLife != ' ')
                    {
                        obmsg.GoodTillDate = this.orderLife.ToString() == APILibrary.tyeOrderLife.G.ToString() ? APILibrary.Utils.DateTimeToSecs(this.goodTillDate.Value) : 0;
                    }
                    obmsg.InstrumentName = !this.I_locScripItem.InstrumentName.ToUpper().Equals("FUTIDX") ? this.I_locScripItem.InstrumentName.ToString().Trim().PadRight(6, ' ').ToCharArray() : string.Empty.PadRight(6, ' ').ToCharArray();
                    // Taken from the field, which is the caller's value for a modify and the
                    // book's own value when the whole entry was copied.
                    obmsg.LastModifiedTime = CommonUtils.DateTimeStringToInt(this.LastModifiedTime);
                    obmsg.MinFillQty = this.realOrderBook.MinFillQty;
                    obmsg.OrderInitiatorID = this.realOrderBook.OrderInitiatorID.PadRight(20).ToCharArray();
                    obmsg.OrderLife = this.orderLife;
                    obmsg.OrderNo = this.realOrderBook.OrderNo.Trim().PadRight(26).ToCharArray();
                    obmsg.OrderQty = Convert.ToInt32(this.exchangeSettings.OrderUnit != APILibrary.tyeOrderUnit.Qty ? this.orderLot : this.orderQty);
                    obmsg.OrderType = this.realOrderBook.OrderType;
                    obmsg.ParticipantType = this.realOrderBook.ParticipantType;
                    obmsg.Price = Convert.ToInt32(this.orderPrice * Math.Pow(10, decimal1));
                    obmsg.ProductCode = this.productCode;
                    // An order whose book product is SellFromDP stays flagged 'D'; otherwise the
                    // book's own flag is kept.
                    obmsg.ProductFlag = this.realOrderBook.ProductCode == APILibrary.tyeProductType.SellFromDP ? 'D' : this.realOrderBook.ProductFlag;
                    obmsg.QtyTradedToday = this.realOrderBook.QtyTradedToday;
                    obmsg.ScripCode = this.I_locScripItem.ScripCode;
                    if (this.formtype == OrderType.SellOrderCancel || this.formtype == OrderType.BuyOrderCancel)
                        obmsg.Remarks = this.remarks.PadRight(26).ToCharArray();
                    else
                        obmsg.Remarks = this.remarks.PadRight(26).ToCharArray();
                    obmsg.Series = this.I_locScripItem.OptionType.Trim().PadRight(2).ToCharArray();
                    obmsg.StrikePrice = Convert.ToInt32(this.I_locScripItem.StrikePrice * Math.Pow(10, decimal1));
                    obmsg.Symbol = this.I_locScripItem.ScripShortName.Trim().PadRight(10).ToCharArray();
                    obmsg.TerminalID = InteractiveController.Instance.LoggedInUserInformation.UserId.Trim().PadRight(20).ToCharArray();
                    // Remaining is reset to the full sent quantity.
                    obmsg.TotalQtyRemaining = obmsg.OrderQty;
                    obmsg.TriggerPrice = Convert.ToInt32(this.triggerPrice * Math.Pow(10, decimal1));
                    obmsg.UniqueOrderId = this.realOrderBook.UniqueOrderId.PadRight(19).ToCharArray();
                    if (!string.IsNullOrEmpty(this.realOrderBook.ParticipantCode))
                        obmsg.ParticipantCode = this.realOrderBook.ParticipantCode.PadRight(20).ToCharArray();
                    else
                        obmsg.ParticipantCode = string.Empty.PadRight(20).ToCharArray();
                    // Same zero-price market rule as for new orders.
                    if (obmsg.Price == 0)
                    {
                        if (obmsg.ExchangeCode == 1 || obmsg.ExchangeCode == 10 || obmsg.ExchangeCode == 9 || obmsg.ExchangeCode == 8)
                        {
                            obmsg.BookType = 'M';
                        }
                    }
                    obmsg.AlgoId = this.AlgoId;
                    obmsg.AlgoCategory = this.AlgoCategory;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                CommonUtils.WriteErrorLog(ex, "");
                decimal1 = 0;
                return false;
            }
        }
    }
}
