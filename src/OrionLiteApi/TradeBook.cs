/*
 * Turns one APILibrary trade message into a flat trade record: strings are sanitized and trimmed,
 * the two enums are parsed from text, the raw price is scaled by the header's decimal count, the
 * seconds value becomes a DateTime, and the scrip name and multiplier come from the scrip master.
 * Unless the record is built for a download response, the constructor also applies the fill to the
 * matching order in the shared InteractiveController order list. That update changes quantities,
 * amount, disclosed quantity and status. Each construction for the same message subtracts the fill
 * again, so one message should be constructed once.
 */
using System;
using System.Runtime.CompilerServices;
using System.Linq;
using APILibrary;
using System.Data;
namespace OrionLiteApi
{
    public class TradeBook
    {
        // Fields
        private tyeExchange _exchangeCode;
        private string _orderNo;
        private string _terminalId;
        private int _scripCode;
        private string _scripName;
        private string _clientCode;
        private char _buyOrSell;
        private int _orderQty;
        /// <summary>
        /// Unlike most values here, DisclosedQty, BookType, ProductCode and ProductFlag are public
        /// fields rather than properties, but the constructor fills them from the same message.
        /// </summary>
        public int DisclosedQty;
        private int _qtyRemaining;
        private string _tradeNo;
        private int _tradeQty;
        private double _tradePrice;
        private DateTime _tradeDateTime;
        private char _orderType;
        public char BookType;
        private char _orderLife;
        public tyeProductType ProductCode;
        public char ProductFlag;
        private string _uniqueOrderId;
        private ushort _unifierId;
        private string _orderInitiatorId;
        private double _totalAmount;
        private string _panNumber;
        private uint _algoId;
        private ushort _algoCategory;

        // Properties
        public tyeExchange ExchangeCode
        {
            // NoInlining keeps every accessor in this class a real method call instead of letting
            // the JIT inline it; the accessors themselves only read or write the backing field.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._exchangeCode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._exchangeCode = value;
            }
        }

        public string OrderNo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._orderNo;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._orderNo = value;
            }
        }

        public string TerminalID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._terminalId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._terminalId = value;
            }
        }

        public int ScripCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._scripCode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._scripCode = value;
            }
        }

        public string ScripName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._scripName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._scripName = value;
            }
        }

        public string ClientCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._clientCode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._clientCode = value;
            }
        }

        public char BuyOrSell
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._buyOrSell;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._buyOrSell = value;
            }
        }

        public int OrderQty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._orderQty;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._orderQty = value;
            }
        }

        public int QtyRemaining
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._qtyRemaining;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._qtyRemaining = value;
            }
        }

        public string TradeNo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._tradeNo;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._tradeNo = value;
            }
        }

        public int TradeQty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._tradeQty;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._tradeQty = value;
            }
        }

        /// <summary>
        /// Holds the price already divided by ten to the power of the message header's decimal
        /// count, not the raw integer sent in the message.
        /// </summary>
        public double TradePrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._tradePrice;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._tradePrice = value;
            }
        }

        public DateTime TradeDateTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._tradeDateTime;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._tradeDateTime = value;
            }
        }

        public char OrderType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._orderType;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._orderType = value;
            }
        }

        public char OrderLife
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._orderLife;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._orderLife = value;
            }
        }

        public string UniqueOrderId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._uniqueOrderId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._uniqueOrderId = value;
            }
        }

        public ushort UnifierId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._unifierId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._unifierId = value;
            }
        }

        public string OrderInitiatorID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._orderInitiatorId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._orderInitiatorId = value;
            }
        }

        /// <summary>
        /// Set once at construction as multiplier times traded quantity times scaled price; later
        /// changes to TradeQty or TradePrice do not recompute it.
        /// </summary>
        public double TotalAmount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._totalAmount;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._totalAmount = value;
            }
        }

        public string PanNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._panNumber;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._panNumber = value;
            }
        }

        public uint AlgoId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._algoId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._algoId = value;
            }
        }

        public ushort AlgoCategory
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._algoCategory;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._algoCategory = value;
            }
        }

        // Constructors
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeBook(APILibrary.TTradeMessage currentTrade, bool IsDownloadResponse = false)
        {
            // Enum.Parse accepts a member name or a numeric string, ignoring case; text matching
            // neither throws ArgumentException, which aborts construction before the order list is
            // touched.
            ExchangeCode = (tyeExchange)Enum.Parse(typeof(tyeExchange), currentTrade.Trade.ExchangeCode.ToString().Trim(), true);
            // Each identifier is sanitized and then trimmed so surrounding padding is not carried
            // into the record.
            OrderNo = Utils.SanitizeString(currentTrade.Trade.OrderNo).Trim();
            TerminalID = Utils.SanitizeString(currentTrade.Trade.TerminalID).Trim();
            ScripCode = currentTrade.Trade.ScripCode;
            // The scrip is found by a key built from the message's exchange and scrip code; the
            // same result supplies the name here and the multiplier for TotalAmount below.
            ScripMaster overAll = CommonUtils.GetScripItemFromScripMasterByCode(CommonUtils.ScripMasterKey(currentTrade.Trade.ExchangeCode, currentTrade.Trade.ScripCode));
            ScripName = overAll.ScripName;
            ClientCode = Utils.SanitizeString(currentTrade.Trade.ClientCode).Trim();
            BuyOrSell = currentTrade.Trade.BuyOrSell;
            OrderQty = currentTrade.Trade.OrderQty;
            DisclosedQty = currentTrade.Trade.DisclosedQty;
            QtyRemaining = currentTrade.Trade.QtyRemaining;
            TradeNo = Utils.SanitizeString(currentTrade.Trade.TradeNo).Trim();
            TradeQty = currentTrade.Trade.TradeQty;
            // Example: a raw price of 123450 with NumberOfDecimals 2 gives 123450 / 10^2 =
            // 1234.50.
            TradePrice = currentTrade.Trade.TradePrice / Math.Pow(10.0, currentTrade.MessageHeader.NumberOfDecimals);
            // Convert.ToUInt32 throws OverflowException for values below zero or above
            // uint.MaxValue before the seconds reach SecsToDateTime.
            TradeDateTime = Utils.SecsToDateTime(Convert.ToUInt32(currentTrade.Trade.TradeDateTime));
            OrderType = currentTrade.Trade.OrderType;
            BookType = currentTrade.Trade.BookType;
            OrderLife = currentTrade.Trade.OrderLife;
            // Parsed the same way as the exchange code, so an unknown product text also throws
            // here.
            ProductCode = (tyeProductType)Enum.Parse(typeof(tyeProductType), currentTrade.Trade.ProductCode.ToString().Trim(), true); 
            ProductFlag = currentTrade.Trade.ProductFlag;
            UniqueOrderId = Utils.SanitizeString(currentTrade.Trade.UniqueOrderId).Trim();
            // UnifierId is filled from the message's ExchangeDispatcherID field.
            UnifierId = currentTrade.Trade.ExchangeDispatcherID;
            OrderInitiatorID = Utils.SanitizeString(currentTrade.Trade.OrderInitiatorID).Trim();
            // Unlike the neighbouring strings, this one is sanitized but not trimmed, so any
            // padding stays in PanNumber.
            PanNumber = Utils.SanitizeString(currentTrade.Trade.PanNumber);
            AlgoId = currentTrade.Trade.AlgoId;
            AlgoCategory = currentTrade.Trade.AlgoCategory;
            // Uses the scaled price, e.g. multiplier 1, quantity 50 and price 1234.50 give 61725.
            TotalAmount = overAll.Multiplier * TradeQty * TradePrice;

            // For a download response only the record is built; the shared order list is left
            // unchanged.
            if (!IsDownloadResponse)
            {
                // Scans the shared order list linearly and takes the first order whose trimmed
                // UniqueOrderId equals the trade's sanitized, trimmed id; FirstOrDefault returns
                // null when none matches.
                OrderBook orderBook = InteractiveController.Instance.OrderBookList.Where(orderBookItem => orderBookItem.UniqueOrderId.Trim().
                Equals(Utils.SanitizeString(currentTrade.Trade.UniqueOrderId).Trim())).FirstOrDefault();

                // The fill is applied only when an order is found and its side matches the trade's
                // side; otherwise this trade record stands alone.
                if (orderBook != null && orderBook.BuyOrSell == currentTrade.Trade.BuyOrSell)
                {
                    // The order's last modified time comes from the trade's raw seconds value,
                    // converted to a string.
                    orderBook.LastModifiedTime = CommonUtils.SecondsToDateTimeString(currentTrade.Trade.TradeDateTime);
                    // Both quantities move by the trade's quantity, e.g. an order with 100
                    // remaining and a fill of 40 ends with 60 remaining and 40 more traded today.
                    orderBook.QtyTradedToday += currentTrade.Trade.TradeQty;
                    orderBook.TotalQtyRemaining -= currentTrade.Trade.TradeQty;
                    // This lookup uses the order's own exchange and scrip code, not the trade's,
                    // to get the multiplier for the order's amount.
                    ScripMaster oScripMaster = CommonUtils.GetScripItemFromScripMasterByCode(CommonUtils.ScripMasterKey((byte)orderBook.ExchangeCode, orderBook.ScripCode));
                    // The order amount reflects only what is still open, e.g. 60 remaining at
                    // price 1234.5 with multiplier 1 gives 74070.
                    orderBook.TotalAmount = orderBook.TotalQtyRemaining * orderBook.Price * oScripMaster.Multiplier;
                    // Disclosed quantity is capped at the remaining quantity: with 25 disclosed,
                    // 60 remaining keeps 25, while 10 remaining lowers it to 10.
                    orderBook.DisclosedQty = orderBook.TotalQtyRemaining >= orderBook.DisclosedQty ? orderBook.DisclosedQty : orderBook.TotalQtyRemaining;

                    // An order with nothing left becomes Traded whatever its previous status,
                    // including Cancel.
                    if (orderBook.TotalQtyRemaining == 0)
                    {
                        orderBook.OrderStatus = tyeOrderStatus.Traded;
                    }
                    else if(orderBook.OrderStatus != tyeOrderStatus.Cancel)
                    {
                        orderBook.OrderStatus = tyeOrderStatus.Partial;
                    }
                }
            }
        }
    }
}
