/*
 * Turns a spread order request (new, modify or cancel) into a two-leg TMultiLegOrderMessage and
 * hands it to ThreadExecution's queues. Every constructor copies its inputs into private fields,
 * with the modify and cancel constructors taking theirs from an OrderBook entry. Each then looks
 * up the exchange's ExchangeSettings by exchange name and calls InitializeExecute, so all the work
 * happens during construction. InitializeExecute runs IsValid, which resolves the selected scrip
 * and the two leg scrips into shared fields, and then picks a header type and fill method from the
 * form type. Failures do not throw to the caller; they are reported through ApiBaseClass's event
 * handler as ORDER_REQUEST_SEND_FAILED.
 */
using APILibrary;
using OrionLiteApi.Properties;
using System;
using System.Windows.Forms;

namespace OrionLiteApi.OrderManagement
{
    /// <summary>
    /// Create and route API compatiable spread order structures from spread order book 
    /// </summary>
    internal class SpreadOrderExecution
    {
        #region Private Variables
        /// <summary>
        /// Form type; it picks the header type, fill method and queue in InitializeExecute, and its
        /// enum name decides the first leg's buy/sell flag.
        /// </summary>
        private OrderType FormTypeProperty;
        private char BuySellProperty;
        private Int32 ExchCodeProperty;
        /// <summary>
        /// Enum name derived from ExchCodeProperty; used only as the key into ExhangeWiseSettings.
        /// </summary>
        private String ExchCode_Property;
        private Int32 ScripCodeProperty;
        private char OrderTypeProperty;
        /// <summary>
        /// Quantity and lot count per leg. Both must be positive and must agree with the scrip's
        /// lot size, and Exch_Sett.OrderUnit decides which of them is sent as OrderQty.
        /// </summary>
        private Int32 QuantityProperty;
        private Int32 LotProperty;
        private double PriceProperty;
        private String ClientCodeProperty;
        private char OrderLifeProperty;
        /// <summary>
        /// Sent only by the new-order fill; the modify and cancel constructors leave it 0, and
        /// their fill sends Item.ProductCode instead.
        /// </summary>
        private int ProductCodeProperty;
        private char IsAmoOrderProperty = 'N';
        private UInt32 AlgoIdProperty;
        private UInt16 AlgoCategoryProperty;
        /// <summary>
        /// Defaults to empty, and the cancel constructor never sets it, so a cancel sends ten
        /// spaces as the PAN.
        /// </summary>
        private string PanNumberProperty = "";

        #endregion

        #region Public Properties 
        /// <summary>
        /// Scrip named by exchange and scrip code. IsValid sets it, and it stays null when the
        /// scrip is unknown or is not a CE option. Its strike feeds the decimal count, and its code
        /// goes into the second leg's remarks.
        /// </summary>
        public ScripMaster S_locScripItem;
        
        /// <summary>
        /// Settings for this exchange, left unset when the exchange name is not a key. Its
        /// OrderUnit decides whether book quantities and OrderQty are counted in lots or in
        /// quantity.
        /// </summary>
        private ExchangeSettings Exch_Sett;
        /// <summary>
        /// Scrip for the second leg, from SpreadGetOtherExpiry; set only when the selected scrip is
        /// a CE option.
        /// </summary>
        ScripMaster S_locScripItemN;
        /// <summary>
        /// Scrip for the first leg, from SpreadGetFirstExpiry; it supplies the first leg's scrip
        /// code, expiry, strike, series, symbol and CA level.
        /// </summary>
        ScripMaster S_locScripItemF;
        #endregion

        #region Internal Properties
        /// <summary>
        /// Book entry being modified or cancelled; null for new orders. FillModifySpreadOrderForAPI
        /// dereferences it, so a modify or cancel form type given to the new-order constructor
        /// throws there, and the request fails as INTERNAL.
        /// </summary>
        OrderBook Item = null;
        #endregion

        #region public Methods
        /// <summary>
        /// Create, fill the spread order structures for new order type. 
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal SpreadOrderExecution(OrderType FormType, char BuySell, Int32 ExchCode, Int32 ScripCode, char OrderType, Int32 Quantity, Int32 Lot, double Price, char OrderLife,
            int ProductCode, String ClientCode, UInt32 AlgoId, UInt16 AlgoCategory, string PanNumber = "", char IsAmoOrder = 'N')
        {
            // BuySellProperty is stored but not read by the fill methods, which derive the side
            // from the form type name.
            this.FormTypeProperty = FormType;
            this.BuySellProperty = BuySell;
            this.ExchCodeProperty = ExchCode;
            // Enum.GetName returns null when the code matches no tyeExchange member.
            this.ExchCode_Property = Enum.GetName(typeof(tyeExchange), this.ExchCodeProperty);
            this.ScripCodeProperty = ScripCode;
            this.OrderTypeProperty = OrderType;
            this.QuantityProperty = Quantity;
            this.LotProperty = Lot;
            this.PriceProperty = Price;
            this.ClientCodeProperty = ClientCode;
            this.OrderLifeProperty = OrderLife;
            this.IsAmoOrderProperty = IsAmoOrder;
            this.ProductCodeProperty = ProductCode;
            this.AlgoIdProperty = AlgoId;
            this.AlgoCategoryProperty = AlgoCategory;
            this.PanNumberProperty = PanNumber;


            // TryGetValue leaves Exch_Sett at its default when the exchange has no settings entry.
            InteractiveController.Instance.ExhangeWiseSettings.TryGetValue(this.ExchCode_Property, out Exch_Sett);

            // Validation, message building and queueing all run here, before the constructor
            // returns.
            this.InitializeExecute();
        }
        /// <summary>
        /// Create ,fill the order structure for Modify purpose
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal SpreadOrderExecution(OrderType FormType, OrderBook Obook, char ModifyorderType, Int32 ModifyQuantity, Int32 ModifyLot, double ModifyPrice)
        {
            // Modify keeps side, exchange, scrip, client, order life, AMO flag, PAN and algo
            // fields from the book. Only book type, quantity, lots and price come from the caller.
            this.Item = Obook;
            this.FormTypeProperty = FormType;
            this.BuySellProperty = this.Item.BuyOrSell;
            this.ExchCodeProperty = (int)this.Item.ExchangeCode;
            this.ExchCode_Property = Enum.GetName(typeof(tyeExchange), this.ExchCodeProperty);
            this.ScripCodeProperty = this.Item.ScripCode;
            this.OrderTypeProperty = ModifyorderType;
            this.QuantityProperty = ModifyQuantity;
            this.LotProperty = ModifyLot;
            this.PriceProperty = ModifyPrice;
            this.ClientCodeProperty = this.Item.ClientCode;
            this.OrderLifeProperty = Item.OrderLife;
            this.IsAmoOrderProperty = Item.AMOOrder;
            this.PanNumberProperty = Item.PanNumber;
            this.AlgoIdProperty = Item.AlgoId;
            this.AlgoCategoryProperty = Item.AlgoCategory;

            InteractiveController.Instance.ExhangeWiseSettings.TryGetValue(this.ExchCode_Property, out Exch_Sett);

            this.InitializeExecute();
        }
        /// <summary>
        /// Create ,fill the order strcutre for cancellation purpose
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal SpreadOrderExecution(OrderType FormType, OrderBook Obook)
        {
            // Cancel resends the book entry as it stands, with book type, price and remaining
            // quantity taken from the book. PAN, AlgoId and AlgoCategory are not copied, so they
            // go out blank and zero.
            this.Item = Obook;
            this.FormTypeProperty = FormType;
            this.BuySellProperty = this.Item.BuyOrSell;
            this.ExchCodeProperty = (int)this.Item.ExchangeCode;
            this.ExchCode_Property = Enum.GetName(typeof(tyeExchange), this.ExchCodeProperty);
            this.ScripCodeProperty = this.Item.ScripCode;
            // A stop-loss book type here makes IsValid reject the cancel.
            this.OrderTypeProperty = this.Item.BookType;
            InteractiveController.Instance.ExhangeWiseSettings.TryGetValue(this.ExchCode_Property, out Exch_Sett);
            // TotalQtyRemaining is in the exchange's order unit. With unit Qty it is the quantity
            // and the lot count is derived from it; otherwise it is the lot count and the quantity
            // is derived. For example, 3 remaining on a lot-unit exchange gives LotProperty 3 and
            // QuantityProperty from LotToQuantity(3), which keeps IsValid's lots-versus-quantity
            // check consistent.
            if (Exch_Sett.OrderUnit == tyeOrderUnit.Qty)
            {
                this.QuantityProperty = this.Item.TotalQtyRemaining;
                // Convert.ToByte throws OverflowException for codes above 255 or below 0, and
                // nothing in this constructor catches it.
                int ExchangeCode = Convert.ToInt32(this.ExchCodeProperty);
                this.LotProperty = Convert.ToInt32(CommonUtils.QuantityToLot(Convert.ToByte(ExchangeCode), this.ScripCodeProperty, Convert.ToDecimal(this.Item.TotalQtyRemaining)));

            }
            else
            {
                this.LotProperty = this.Item.TotalQtyRemaining;

                int ExchangeCode = Convert.ToInt32(this.ExchCodeProperty);
                this.QuantityProperty = Convert.ToInt32(CommonUtils.LotToQuantity(Convert.ToByte(ExchangeCode), this.ScripCodeProperty, Convert.ToDecimal(this.Item.TotalQtyRemaining)));

            }

            this.PriceProperty = this.Item.Price;
            this.ClientCodeProperty = this.Item.ClientCode;
            this.OrderLifeProperty = Item.OrderLife;
            this.IsAmoOrderProperty = Item.AMOOrder;
            this.InitializeExecute();
        }
        #endregion

        #region Common for New,Modify,Cancel
        /// <summary>
        /// Route - convert to API structure - New, Modify
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeExecute()
        {
            // IsValidRequest stays true for form types the first switch does not handle.
            bool IsValidRequest = true;
            string ErrorString = String.Empty;
            // IsValid resolves the scrip fields the fill methods read, so it must run before any
            // fill.
            if (IsValid(ref ErrorString))
            {
                TMultiLegOrderMessage MultiLegMessageObject = new TMultiLegOrderMessage();
                byte NumberOfdecimals = 0;
                // Header type follows the form type: order message for new, modify message for
                // modify, cancel message for cancel.
                switch (this.FormTypeProperty)
                {
                    case OrderType.BuyOrderNew:
                    case OrderType.SellOrderNew:
                        MultiLegMessageObject.MessageHeader = CommonUtils.GetMessageHeaderForAPI(InteractiveController.Instance.LoggedInUserInformation.UserId, (byte)TMessageHeaderType.mtTMultiLegOrderMessage, MultiLegMessageObject, 0);
                        IsValidRequest = this.FillNewSpreadOrderForAPI(ref MultiLegMessageObject, out NumberOfdecimals);
                        break;

                    case OrderType.BuyOrderModify:
                    case OrderType.SellOrderModify:
                        MultiLegMessageObject.MessageHeader = CommonUtils.GetMessageHeaderForAPI(InteractiveController.Instance.LoggedInUserInformation.UserId, (byte)TMessageHeaderType.mtTMultiLegModifyMessage, MultiLegMessageObject, 0);
                        IsValidRequest = this.FillModifySpreadOrderForAPI(ref MultiLegMessageObject, out NumberOfdecimals);
                        break;
                    // Cancel reuses the modify fill; only the header type differs.
                    case OrderType.BuyOrderCancel:
                    case OrderType.SellOrderCancel:
                        MultiLegMessageObject.MessageHeader = CommonUtils.GetMessageHeaderForAPI(InteractiveController.Instance.LoggedInUserInformation.UserId, (byte)TMessageHeaderType.mtTMultiLegCancelMessage, MultiLegMessageObject, 0);
                        IsValidRequest = this.FillModifySpreadOrderForAPI(ref MultiLegMessageObject, out NumberOfdecimals);
                        break;
                }

                // Set after the switch because the fill computes the decimal count; it is 0 when
                // the fill failed.
                MultiLegMessageObject.MessageHeader.NumberOfDecimals = NumberOfdecimals;

                if (IsValidRequest)
                {
                    // New orders and modify/cancel requests go to separate queues, each drained by
                    // its own worker in ThreadExecution.
                    switch (this.FormTypeProperty)
                    {
                        case OrderType.BuyOrderNew:
                        case OrderType.SellOrderNew:
                        case OrderType.SellDPHoldingNSE:
                        case OrderType.SellDPHoldingBSE:

                            ThreadExecution.Instance.EnqueNewOrder(MultiLegMessageObject);
                            break;

                        case OrderType.BuyOrderModify:
                        case OrderType.SellOrderModify:
                        case OrderType.BuyOrderCancel:
                        case OrderType.SellOrderCancel:
                            ThreadExecution.Instance.EnqueModifyCancelOrder(MultiLegMessageObject);
                            break;
                    }
                }
                else // Invalid Order
                {
                    // Reached only when a fill threw. ErrorString is still the empty string
                    // IsValid left, so the message is only the INTERNAL prefix.
                    ApiBaseClass.Instance.CallEventHandler((int)EventCategories.ORDER_REQUEST_SEND_FAILED, (int)EvleriaOrderMessageCode.O_SEND_FAILED, "INTERNAL: " + ErrorString);
                }
            }
            else
            {
                // ErrorString holds the message of the last failing check.
                ApiBaseClass.Instance.CallEventHandler((int)EventCategories.ORDER_REQUEST_SEND_FAILED, (int)EvleriaOrderMessageCode.O_SEND_FAILED, ErrorString);
            }
        }
        /// <summary>
        /// Checks the request fields and resolves the scrip; returns false with ErrorMessage set to
        /// a user-facing reason.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool IsValid(ref String ErrorMessage)
        {
            // Every check runs, and each failure overwrites ErrorMessage, so only the last failing
            // check's text is reported. For example, quantity 0 with lots 0 fails both checks, and
            // the caller sees the lots message.
            bool IsValid = true;
            ErrorMessage = String.Empty;

            // Exchange code 0 passes this test, but SetScripItemByExchScripCode requires a code
            // above 0, so that case still ends as Invalid Scrip.
            if (this.ExchCodeProperty >= 0 && this.ScripCodeProperty > 0)
            {
                SetScripItemByExchScripCode(this.ExchCodeProperty, this.ScripCodeProperty);
            }
            else 
            {
            S_locScripItem = null;
            }
            if (S_locScripItem == null)
            {
                ErrorMessage = "Invalid Scrip.";
                IsValid = false;
            }
            // A stop-loss book type is refused for spreads.
            if (this.OrderTypeProperty == (char)tyeBookType.StopLoss)
            {
                ErrorMessage = "Positions can not be Spreaded.";
                IsValid = false;
            }
            if (this.ExchCodeProperty < 0)
            {
                ErrorMessage = "Invalid Exchange.";
                IsValid = false;
            }
            if (this.QuantityProperty <= 0)
            {
                ErrorMessage = "Invalid Quantity Per Leg.";
                IsValid = false;
            }
            if (this.LotProperty <= 0)
            {
                ErrorMessage = "Invalid No Of Lots Per Leg.";
                IsValid = false;
            }
            if (this.OrderLifeProperty.ToString() == String.Empty)
            {
                ErrorMessage = "Invalid Order Validity.";
                IsValid = false;
            }
            // Only a missing client code fails here. An unknown client is not rejected, and a
            // known one becomes the logged-in user's CurrentClientCode, which changes shared state
            // even if a later check fails.
            if (string.IsNullOrEmpty(this.ClientCodeProperty))
            {
                ErrorMessage = "Invalid User Trade ID.";
                IsValid = false;
            }
            else
            {
                string UserAccessingClientCode = String.Empty;
                if (InteractiveController.Instance.IsValidClient(this.ClientCodeProperty.Trim().ToUpper(), out UserAccessingClientCode))
                {
                    InteractiveController.Instance.LoggedInUserInformation.CurrentClientCode = this.ClientCodeProperty.Trim();
                }
            }

            // Order life I (when not D) is refused unless the exchange is MCXSXCD or MCX; the Byte
            // casts compare only the low byte of the exchange code.
            if (this.OrderLifeProperty != (char)tyeOrderType.D && (Byte)ExchCodeProperty != (Byte)tyeExchange.MCXSXCD
                && (Byte)ExchCodeProperty != (Byte)tyeExchange.MCX && this.OrderLifeProperty == (char)tyeOrderType.I)
            {
                ErrorMessage = "Invalid Order Duration.";
                IsValid = false;
            }
            // The lot check needs S_locScripItem, so it runs only when every earlier check passed.
            if (IsValid)
            {
                if (!CommonUtils.IsValidQuantityLot(this.S_locScripItem, (decimal)this.QuantityProperty, Convert.ToDecimal(this.LotProperty)))
                {
                    ErrorMessage = "No. Of Lots * Lotsize is should be equal to Quantity.";
                    IsValid = false;
                }
            }
            return IsValid;
        }

        /// <summary>
        /// Get scrip item
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetScripItemByExchScripCode(int ExchangeCode, int ScripCode)
        {
            // The key combines the exchange code as a byte with the scrip code, and only scrips
            // present in ScripMasterDictByCode are accepted.
            if (ExchangeCode > 0 && InteractiveController.Instance.ScripMasterDictByCode.ContainsKey(CommonUtils.ScripMasterKey(Convert.ToByte(ExchangeCode), ScripCode)))
            {
                S_locScripItem = CommonUtils.GetScripItemFromScripMasterByCode(CommonUtils.ScripMasterKey(Convert.ToByte(ExchangeCode), ScripCode));
                // Only CE options, compared case-insensitively, can be spread. Any other option
                // type clears S_locScripItem, so IsValid reports Invalid Scrip.
                if (S_locScripItem.OptionType.Equals("CE", StringComparison.CurrentCultureIgnoreCase))
                {
                    // The leg scrips are not null-checked here. If either is null, the fill
                    // methods throw, and InitializeExecute reports an INTERNAL failure.
                    S_locScripItemN = CommonUtils.SpreadGetOtherExpiry(S_locScripItem);
                    S_locScripItemF = CommonUtils.SpreadGetFirstExpiry(S_locScripItem);
                }
                else { S_locScripItem = null; }
            }
            else { S_locScripItem = null; }
        }
        #endregion
        #region New
        /// <summary>
        /// Fill new order strcuture
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool FillNewSpreadOrderForAPI(ref TMultiLegOrderMessage a_oLocObjUb, out byte NumberOfdecimals)
        {
            try
            {

                // The decimal count is the larger of those in the price's and the selected scrip
                // strike's default string forms, and it scales both the price and the first leg's
                // strike. With price 12.35 and a count of 2, Price becomes 1235.
                String[] MaximumPrice = new string[] {  PriceProperty.ToString(),
                                                        S_locScripItem.StrikePrice.ToString().Trim()
                                                     };
                NumberOfdecimals = CommonUtils.GetMaxNumberOfDecimals(MaximumPrice);




                a_oLocObjUb.Order1.AMOOrder = IsAmoOrderProperty;
                a_oLocObjUb.Order1.AMOOrderValidated = 'N';
                a_oLocObjUb.Order1.BookType = OrderTypeProperty;
                a_oLocObjUb.Order1.BunchSeqNo = 0;
                // Any form type name containing SELL gives 'S'; every other name gives 'B'.
                a_oLocObjUb.Order1.BuyOrSell = this.FormTypeProperty.ToString().ToUpper().Contains("SELL") ? 'S' : 'B';
                a_oLocObjUb.Order1.CALevel = S_locScripItemF.CALevel;
                // Text fields are padded with spaces to fixed widths, but PadRight never shortens,
                // so a longer value keeps its full length.
                a_oLocObjUb.Order1.ClientCode = ClientCodeProperty.Trim().ToUpper().PadRight(20).ToCharArray();
                a_oLocObjUb.Order1.DisclosedQty = 0;
                a_oLocObjUb.Order1.EntryDateTime = 0;
                a_oLocObjUb.Order1.ExchangeCode = Convert.ToByte(ExchCodeProperty);
                a_oLocObjUb.Order1.ExchangeDispatcherID = 0;
                a_oLocObjUb.Order1.ExpiryDate = S_locScripItemF.ExpiryDate;
                a_oLocObjUb.Order1.GoodTillDate = 0;
                // An instrument name of NA, in any case, is sent as six spaces.
                a_oLocObjUb.Order1.InstrumentName = S_locScripItemF.InstrumentName.ToUpper().Equals("NA") != true ? S_locScripItemF.InstrumentName.ToString().Trim().PadRight(6, ' ').ToCharArray() : String.Empty.PadRight(6, ' ').ToCharArray();
                a_oLocObjUb.Order1.LastModifiedTime = 0;
                a_oLocObjUb.Order1.MinFillQty = 0;
                a_oLocObjUb.Order1.MPlusBlockedAmount = 0.00;
                a_oLocObjUb.Order1.OrderInitiatorID = InteractiveController.Instance.LoggedInUserInformation.UserId.Trim().PadRight(20).ToCharArray();
                a_oLocObjUb.Order1.OrderLife = OrderLifeProperty;
                a_oLocObjUb.Order1.OrderNo = CommonUtils.DefaultOrderNo.Trim().PadRight(26).ToCharArray();
                // OrderQty is the lot count unless the exchange's unit is Qty, and
                // TotalQtyRemaining starts equal to it.
                a_oLocObjUb.Order1.OrderQty = Exch_Sett.OrderUnit != tyeOrderUnit.Qty ? LotProperty : QuantityProperty;
                a_oLocObjUb.Order1.OrderType = 'C';
                a_oLocObjUb.Order1.ParticipantType = ' ';//Empty charecter
                // Convert.ToInt32 rounds the scaled price to the nearest integer and throws
                // OverflowException outside Int32 range; the catch turns that into a false result.
                a_oLocObjUb.Order1.Price = Convert.ToInt32(PriceProperty * Math.Pow(10, NumberOfdecimals));
                a_oLocObjUb.Order1.ProductCode = ProductCodeProperty;
                a_oLocObjUb.Order1.ProductFlag = ' ';//Empty charecter
                a_oLocObjUb.Order1.QtyTradedToday = 0;
                // The first leg's remarks read SPREAD; the second leg's remarks carry the selected
                // scrip's code instead.
                a_oLocObjUb.Order1.Remarks = "SPREAD".PadRight(26).ToCharArray();
                a_oLocObjUb.Order1.ScripCode = S_locScripItemF.ScripCode;
                a_oLocObjUb.Order1.Series = S_locScripItemF.OptionType.Trim().PadRight(2).ToCharArray();
                a_oLocObjUb.Order1.StrikePrice = Convert.ToInt32(S_locScripItemF.StrikePrice * Math.Pow(10, NumberOfdecimals));
                a_oLocObjUb.Order1.Symbol = S_locScripItemF.ScripShortName.Trim().PadRight(10).ToCharArray();
                a_oLocObjUb.Order1.TerminalID = InteractiveController.Instance.LoggedInUserInformation.UserId.Trim().PadRight(20).ToCharArray();
                a_oLocObjUb.Order1.TotalQtyRemaining = a_oLocObjUb.Order1.OrderQty;
                a_oLocObjUb.Order1.TriggerPrice = 0;
                a_oLocObjUb.Order1.UniqueOrderId = string.Empty.PadRight(19).ToCharArray();
                a_oLocObjUb.Order1.ParticipantCode = string.Empty.PadRight(20).ToCharArray();

                // The second leg is assigned from the first and then gets the opposite of Order1's
                // side, the second-leg scrip code and expiry, and its own remarks. Price, quantity
                // and strike are not reassigned.
                a_oLocObjUb.Order2 = a_oLocObjUb.Order1;
                a_oLocObjUb.Order2.BuyOrSell = a_oLocObjUb.Order1.BuyOrSell != 'B' ? 'B' : 'S';
                a_oLocObjUb.Order2.ScripCode = S_locScripItemN.ScripCode;
                a_oLocObjUb.Order2.ExpiryDate = S_locScripItemN.ExpiryDate;
                a_oLocObjUb.Order2.Remarks = S_locScripItem.ScripCode.ToString().PadRight(26).ToCharArray();
                a_oLocObjUb.Order1.AlgoId = this.AlgoIdProperty;
                a_oLocObjUb.Order2.AlgoId = this.AlgoIdProperty;
                // Order3 receives only the algo and PAN fields; its other fields are left as the
                // message was created.
                a_oLocObjUb.Order3.AlgoId = this.AlgoIdProperty;
                a_oLocObjUb.Order1.AlgoCategory = this.AlgoCategoryProperty;
                a_oLocObjUb.Order2.AlgoCategory = this.AlgoCategoryProperty;
                a_oLocObjUb.Order3.AlgoCategory = this.AlgoCategoryProperty;
                a_oLocObjUb.Order1.PanNumber = this.PanNumberProperty.Trim().PadRight(10).ToCharArray();
                a_oLocObjUb.Order2.PanNumber = this.PanNumberProperty.Trim().PadRight(10).ToCharArray();
                a_oLocObjUb.Order3.PanNumber = this.PanNumberProperty.Trim().PadRight(10).ToCharArray();

                return true;
            }
            catch (Exception exp)
            {
                // Any exception, such as a null leg scrip or a missing settings entry, is logged
                // and becomes false with zero decimals, because out parameters must be assigned.
                CommonUtils.WriteErrorLog(exp, "");
                NumberOfdecimals = 0;
                return false;
            }
        }
        #endregion 
        #region Modify
        /// <summary>
        /// Fill modify order structure
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool FillModifySpreadOrderForAPI(ref TMultiLegOrderMessage a_oLocObjUb, out byte NumberOfdecimals)
        {
            try
            {
                String[] MaximumPrice = new string[] { this.PriceProperty.ToString(),
                                                        S_locScripItem.StrikePrice.ToString().Trim()
                                                     };
                // Same decimal rule as the new-order fill.
                NumberOfdecimals = CommonUtils.GetMaxNumberOfDecimals(MaximumPrice);
                a_oLocObjUb.Order1.AMOOrder = IsAmoOrderProperty;
                a_oLocObjUb.Order1.AMOOrderValidated = 'N';
                a_oLocObjUb.Order1.BookType = OrderTypeProperty;
                // Modify and cancel carry the book's bunch sequence, dispatcher ID, order number
                // and unique order ID, plus its entry and last-modified times converted to
                // integers. This ties the request to the existing order.
                a_oLocObjUb.Order1.BunchSeqNo = this.Item.BunchSeqNo;
                a_oLocObjUb.Order1.BuyOrSell = this.FormTypeProperty.ToString().ToUpper().Contains("SELL") ? 'S' : 'B';
                a_oLocObjUb.Order1.CALevel = S_locScripItemF.CALevel;
                // Unlike the new-order fill, the client code and initiator ID are not trimmed
                // before padding.
                a_oLocObjUb.Order1.ClientCode = Item.ClientCode.ToUpper().PadRight(20).ToCharArray();
                a_oLocObjUb.Order1.DisclosedQty = 0;
                a_oLocObjUb.Order1.EntryDateTime = CommonUtils.DateTimeStringToInt(this.Item.EntryDateTime);
                a_oLocObjUb.Order1.ExchangeCode = Convert.ToByte(ExchCodeProperty);
                a_oLocObjUb.Order1.ExchangeDispatcherID = this.Item.ExchangeDispatcherID;
                a_oLocObjUb.Order1.ExpiryDate = S_locScripItemF.ExpiryDate;
                a_oLocObjUb.Order1.GoodTillDate = 0;
                a_oLocObjUb.Order1.InstrumentName = S_locScripItemF.InstrumentName.ToUpper().Equals("NA") != true ? S_locScripItemF.InstrumentName.ToString().Trim().PadRight(6, ' ').ToCharArray() : String.Empty.PadRight(6, ' ').ToCharArray();
                a_oLocObjUb.Order1.LastModifiedTime = CommonUtils.DateTimeStringToInt(this.Item.LastModifiedTime);
                a_oLocObjUb.Order1.MinFillQty = Item.MinFillQty;
                a_oLocObjUb.Order1.OrderInitiatorID = this.Item.OrderInitiatorID.PadRight(20).ToCharArray();
                a_oLocObjUb.Order1.OrderLife = Item.OrderLife;
                a_oLocObjUb.Order1.OrderNo = Item.OrderNo.Trim().PadRight(26).ToCharArray();
                // Same unit rule as for new orders; for cancels, these are the book's remaining
                // lots or quantity set in the constructor.
                a_oLocObjUb.Order1.OrderQty = Exch_Sett.OrderUnit != tyeOrderUnit.Qty ? LotProperty : QuantityProperty;
                a_oLocObjUb.Order1.OrderType = Item.OrderType;
                a_oLocObjUb.Order1.ParticipantType = Item.ParticipantType;
                a_oLocObjUb.Order1.Price = Convert.ToInt32(PriceProperty * Math.Pow(10, NumberOfdecimals));
                // Product code comes from the book; ProductCodeProperty is not used on this path.
                a_oLocObjUb.Order1.ProductCode = Convert.ToInt32(Item.ProductCode);
                a_oLocObjUb.Order1.QtyTradedToday = Item.QtyTradedToday;
                a_oLocObjUb.Order1.Remarks = "SPREAD".PadRight(26).ToCharArray();
                a_oLocObjUb.Order1.ScripCode = S_locScripItemF.ScripCode;
                a_oLocObjUb.Order1.Series = S_locScripItemF.OptionType.Trim().PadRight(2).ToCharArray();
                a_oLocObjUb.Order1.StrikePrice = Convert.ToInt32(S_locScripItemF.StrikePrice * Math.Pow(10, NumberOfdecimals));
                a_oLocObjUb.Order1.Symbol = S_locScripItemF.ScripShortName.Trim().PadRight(10).ToCharArray();
                a_oLocObjUb.Order1.TerminalID = InteractiveController.Instance.LoggedInUserInformation.UserId.Trim().PadRight(20).ToCharArray();
                a_oLocObjUb.Order1.TotalQtyRemaining = a_oLocObjUb.Order1.OrderQty;
                a_oLocObjUb.Order1.TriggerPrice = 0;
                a_oLocObjUb.Order1.UniqueOrderId = Item.UniqueOrderId.PadRight(19).ToCharArray();
                a_oLocObjUb.Order1.ParticipantCode = string.Empty.PadRight(20).ToCharArray();

                // The legs are built the same way as in FillNewSpreadOrderForAPI.
                a_oLocObjUb.Order2 = a_oLocObjUb.Order1;
                a_oLocObjUb.Order2.BuyOrSell = a_oLocObjUb.Order1.BuyOrSell != 'B' ? 'B' : 'S';
                a_oLocObjUb.Order2.ScripCode = S_locScripItemN.ScripCode;
                a_oLocObjUb.Order2.ExpiryDate = S_locScripItemN.ExpiryDate;
                a_oLocObjUb.Order2.Remarks = S_locScripItem.ScripCode.ToString().PadRight(26).ToCharArray();
                a_oLocObjUb.Order1.AlgoId = this.AlgoIdProperty;
                a_oLocObjUb.Order2.AlgoId = this.AlgoIdProperty;
                a_oLocObjUb.Order3.AlgoId = this.AlgoIdProperty;
                a_oLocObjUb.Order1.AlgoCategory = this.AlgoCategoryProperty;
                a_oLocObjUb.Order2.AlgoCategory = this.AlgoCategoryProperty;
                a_oLocObjUb.Order3.AlgoCategory = this.AlgoCategoryProperty;
                a_oLocObjUb.Order1.PanNumber = this.PanNumberProperty.Trim().PadRight(10).ToCharArray();
                a_oLocObjUb.Order2.PanNumber = this.PanNumberProperty.Trim().PadRight(10).ToCharArray();
                a_oLocObjUb.Order3.PanNumber = this.PanNumberProperty.Trim().PadRight(10).ToCharArray();

                return true;
            }
            catch (Exception exp)
            {
                // Exceptions, including a null Item or null book strings, are logged and turn into
                // false with zero decimals.
                CommonUtils.WriteErrorLog(exp, "");
                NumberOfdecimals = 0;
                return false;
            }
        }
        #endregion
    }
}
