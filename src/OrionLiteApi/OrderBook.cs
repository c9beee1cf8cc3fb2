/*
 * Turns an incoming TOrderMessage into a flat OrderBook record that is easier to display and
 * track. The main constructor copies each order field and trims and sanitizes the string fields.
 * It also scales prices by the header's decimal count, looks up the scrip name and multiplier, and
 * turns second counts into date strings. SetOrderStatus derives the status from the message code
 * and the quantities, and can be called again on a later message to refresh only the status. Both
 * constructors can create a BindingList meant to hold earlier snapshots of the same order; it
 * starts empty.
 */
using System;
using System.Linq;
using APILibrary;
using System.ComponentModel;

namespace OrionLiteApi
{
    /// <summary>
    /// One order's state as shown to the user, with prices already in decimal units and strings
    /// already cleaned.
    /// </summary>
    public class OrderBook
    {
        #region "Properties"
        //Add the properties which are returned by the API TOrderMessage class.
        public tyeExchange ExchangeCode { get; set; }
        public int ErrorCode { get; set; }
        public int ScripCode { get; set; }
        public string ScripName { get; set; }
        public string OrderNo { get; set; }
        public string ClientCode { get; set; }
        public char BuyOrSell { get; set; }
        public int DisclosedQty { get; set; }
        public int TotalQtyRemaining { get; set; }
        public int OrderQty { get; set; }
        public int QtyTradedToday { get; set; }
        public double Price { get; set; }
        public double TriggerPrice { get; set; }
        public string GoodTillDate { get; set; }
        public string EntryDateTime { get; set; }
        public int MinFillQty { get; set; }
        public string LastModifiedTime { get; set; }
        public string Remarks { get; set; }
        public char OrderType { get; set; }
        public char BookType { get; set; }
        public char OrderLife { get; set; }
        public ushort ExchangeDispatcherID { get; set; }
        public tyeProductType ProductCode { get; set; }
        public char ProductFlag { get; set; }
        /// <summary>
        /// -+,alpha,num and some special cahr 100 DPID,IPv6 client IP, App id in C code
        /// </summary>
        public string TerminalID { get; set; }
        public string UniqueOrderId { get; set; }
        public ushort BunchSeqNo;
        public char AMOOrder { get; set; }
        public char AMOOrderValidated { get; set; }
        public char ParticipantType { get; set; }
        public string OrderInitiatorID { get; set; }
        public tyeOrderStatus OrderStatus { get; set; }
        public string ParticipantCode { get; set; }
        /// <summary>
        /// Not needed but good to have purpose.
        /// </summary>
        public double TotalAmount { get; set; }
        /// <summary>
        /// Not needed but good to have purpose.
        /// </summary>
        public DateTime UserSystemTime { get; set; }
        public string PanNumber { get; set; }
        public uint AlgoId { get; set; }
        public ushort AlgoCategory { get; set; }
        /// <summary>
        /// BunchSeqNo and OrderHistory are public fields, not properties, so property-based data
        /// binding such as a grid bound to a BindingList will not show them as columns.
        /// </summary>
        public BindingList<OrderBook> OrderHistory;
        #endregion

        #region "Public Methods"
        /// <summary>
        /// Constructs the TOrderMessage object into "OrderBook" object
        /// and creates the Binding list to trace each changes in the order.
        /// </summary>
        /// <param name="currentOrder"></param>
        public OrderBook(TOrderMessage currentOrder, bool CreateHistory = true)
        {
            #region "Assigning Values"
            // The exchange code's text is parsed into tyeExchange ignoring case. Text that matches
            // no member makes Enum.Parse throw, which fails the whole constructor.
            ExchangeCode = (tyeExchange)Enum.Parse(typeof(tyeExchange), currentOrder.Order.ExchangeCode.ToString().Trim(), true);
            ErrorCode = currentOrder.MessageHeader.ErrorCode;
            ScripCode = currentOrder.Order.ScripCode;
            // The scrip master is keyed by exchange plus scrip code. The returned entry supplies
            // ScripName here and Multiplier for TotalAmount further down.
            ScripMaster scripInfo = CommonUtils.GetScripItemFromScripMasterByCode(CommonUtils.ScripMasterKey(currentOrder.Order.ExchangeCode, currentOrder.Order.ScripCode));
            ScripName = scripInfo.ScripName;
            OrderNo = Utils.SanitizeString(currentOrder.Order.OrderNo).Trim(); // Remove REdundant and trim unwanted char.
            ClientCode = Utils.SanitizeString(currentOrder.Order.ClientCode).Trim();
            BuyOrSell = currentOrder.Order.BuyOrSell;
            DisclosedQty = currentOrder.Order.DisclosedQty;
            TotalQtyRemaining = currentOrder.Order.TotalQtyRemaining;
            OrderQty = currentOrder.Order.OrderQty;
            QtyTradedToday = currentOrder.Order.QtyTradedToday;
            // Raw prices arrive as integers scaled by the header's decimal count, for example
            // 12345 with NumberOfDecimals 2 gives 123.45. TriggerPrice uses the same scale.
            Price = currentOrder.Order.Price / Math.Pow(10.0, (Double)currentOrder.MessageHeader.NumberOfDecimals);
            TriggerPrice = currentOrder.Order.TriggerPrice / Math.Pow(10.0, (Double)currentOrder.MessageHeader.NumberOfDecimals);
            // GoodTillDate, EntryDateTime and LastModifiedTime arrive as second counts and are
            // kept only as formatted strings, so they cannot be compared as dates without parsing.
            GoodTillDate = CommonUtils.SecondsToDateTimeString(currentOrder.Order.GoodTillDate);
            EntryDateTime = CommonUtils.SecondsToDateTimeString(currentOrder.Order.EntryDateTime);
            MinFillQty = currentOrder.Order.MinFillQty;
            LastModifiedTime = CommonUtils.SecondsToDateTimeString(currentOrder.Order.LastModifiedTime);
            Remarks = Utils.SanitizeString(currentOrder.Order.Remarks).Trim(); // Remove REdundant and trim unwanted char.
            OrderType = currentOrder.Order.OrderType;
            BookType = currentOrder.Order.BookType;
            OrderLife = currentOrder.Order.OrderLife;
            ExchangeDispatcherID = currentOrder.Order.ExchangeDispatcherID;
            // This is parsed the same way as ExchangeCode and throws on text that matches no
            // member of tyeProductType.
            ProductCode = (tyeProductType)Enum.Parse(typeof(tyeProductType), currentOrder.Order.ProductCode.ToString().Trim(), true);
            // A NUL product flag becomes the character '0', so a blank flag never shows up as an
            // invisible character. ParticipantType below is handled the same way.
            ProductFlag = currentOrder.Order.ProductFlag.ToString().Replace("\0", "0")[0];
            TerminalID = Utils.SanitizeString(currentOrder.Order.TerminalID).Trim(); // Remove REdundant and trim unwanted char.
            UniqueOrderId = Utils.SanitizeString(currentOrder.Order.UniqueOrderId).Trim(); // Remove REdundant and trim unwanted char.
            BunchSeqNo = currentOrder.Order.BunchSeqNo;
            AMOOrder = currentOrder.Order.AMOOrder;
            AMOOrderValidated = currentOrder.Order.AMOOrderValidated;
            ParticipantType = currentOrder.Order.ParticipantType.ToString().Replace("\0", "0")[0];
            OrderInitiatorID = Utils.SanitizeString(currentOrder.Order.OrderInitiatorID).Trim(); // Remove REdundant and trim unwanted char.
            // Reads only the message, not fields already set on this object, so its place in this
            // sequence does not matter.
            SetOrderStatus(currentOrder);
            ParticipantCode = Utils.SanitizeString(currentOrder.Order.ParticipantCode).Trim(); // Remove REdundant and trim unwanted char.
            // This is the local machine clock at the moment of construction, not a time reported
            // by the exchange.
            UserSystemTime = DateTime.Now;
            // This must follow the Price assignment and uses the remaining quantity, not the
            // ordered quantity. For example, 10 remaining at 123.45 with multiplier 1 gives
            // 1234.5.
            TotalAmount = TotalQtyRemaining * Price * scripInfo.Multiplier;
            // Unlike the other cleaned strings, the PAN is not trimmed.
            PanNumber = Utils.SanitizeString(currentOrder.Order.PanNumber);
            AlgoId = currentOrder.Order.AlgoId;
            AlgoCategory = currentOrder.Order.AlgoCategory;
            // When CreateHistory is false, OrderHistory stays null, so callers must check it
            // before adding snapshots.
            if (CreateHistory)
            {
                OrderHistory = new BindingList<OrderBook>();
            }
            #endregion
        }
        /// <summary>
        /// Leaves every property at its default, including OrderStatus at the enum's zero value,
        /// for callers that fill the fields themselves.
        /// </summary>
        public OrderBook(bool CreateHistory = true)
        {
            if (CreateHistory)
            {
                OrderHistory = new BindingList<OrderBook>();
            }
        }
        /// <summary>
        /// The message code decides the status. For the confirmation and trade codes in the first
        /// group, the quantities decide it instead.
        /// </summary>
        public void SetOrderStatus(TOrderMessage currentOrder)
        {
            switch (currentOrder.MessageHeader.MessageCode)
            {
                case 13:
                case 14:
                case 20:
                case 21:
                case 23:
                case 26:
                case 30:
                case 75:
                case 76:
                case 80:
                case 81:
                    // Some quantity traded and some still open gives Partial, unless the incoming
                    // status is Cancel. In that case OrderStatus is set to Cancel.
                    if (currentOrder.Order.QtyTradedToday > 0 && currentOrder.Order.TotalQtyRemaining != 0)
                    {
                        if (currentOrder.Order.OrderStatus != tyeOrderStatus.Cancel)
                        {
                            OrderStatus = tyeOrderStatus.Partial;
                        }
                        else
                        {
                            OrderStatus = tyeOrderStatus.Cancel;
                        }
                    }
                    else if (currentOrder.Order.TotalQtyRemaining == 0)
                    {
                        // Nothing remaining means Traded, even when no quantity traded today. For
                        // example, traded 100 and remaining 0 gives Traded, traded 40 and
                        // remaining 60 gives Partial, and traded 0 and remaining 100 gives
                        // Confirm.
                        OrderStatus = tyeOrderStatus.Traded;
                    }
                    else
                    {
                        OrderStatus = tyeOrderStatus.Confirm;
                    }
                    // The match is on upper-cased, trimmed remarks, so it ignores case. When it
                    // matches, it overrides whatever status the quantity checks above chose.
                    if (Utils.SanitizeString(currentOrder.Order.Remarks).Trim().ToUpper().Contains("OVERFREEZTE"))
                    {
                        OrderStatus = tyeOrderStatus.Freezed;
                    }
                    break;

                // These codes give Cancel whatever the quantities are.
                case 15:
                case 29:
                case 77:
                    OrderStatus = tyeOrderStatus.Cancel;
                    break;

                case 16:
                    OrderStatus = tyeOrderStatus.Error;
                    break;

                // These codes give Rejected, which is a separate status from Error (code 16).
                case 19:
                case 24:
                    OrderStatus = tyeOrderStatus.Rejected;
                    break;
                // Any other message code keeps the status the message itself carries.
                default:
                    OrderStatus = currentOrder.Order.OrderStatus;
                    break;
            }
        }
        #endregion
    }
}
