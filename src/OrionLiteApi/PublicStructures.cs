/*
 * Turns internal trade, order, market-broadcast and margin-report records into the outbound types
 * the API hands to callers, through static extension methods that copy fields one by one. Type
 * changes happen along the way: exchange codes become bytes, product codes become ints, order
 * timestamps become strings and order statuses become ints. Order conversion also builds error
 * text from the record's error code plus any caller message. It converts nested order history one
 * level deep. Only the single-order overload reads shared data, looking the scrip up in the scrip
 * master to fill its option type.
 */
using System;
using System.ComponentModel;
using System.Messaging;
using System.Windows.Forms;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using Oracle.DataAccess.Client;
using APILibrary;
using HelperUtility;

namespace OrionLiteApi
{
    /// <summary>
    /// Has no fields of its own, so each conversion depends only on its argument and, for a single
    /// order, the scrip master lookup.
    /// </summary>
    public static class PublicStructures
    {
        /// <summary>
        /// NoInlining makes the JIT keep each conversion as a separate call, so it appears as its
        /// own frame in stack traces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BindingList<TTradeOut> ToTTrade(this BindingList<TradeBook> TradeList, string ErrorMessage = "")
        {
            // Builds one output per input trade, in the input order; an empty list gives an empty
            // list.
            BindingList<TTradeOut> response = new BindingList<TTradeOut>();
            foreach (TradeBook Tradeitem in TradeList)
            {
                TTradeOut Trade = new TTradeOut();
                Trade.ScripName = Tradeitem.ScripName;
                Trade.BookType = Tradeitem.BookType;
                Trade.BuyOrSell = Tradeitem.BuyOrSell;
                Trade.ClientCode = Tradeitem.ClientCode;
                Trade.DisclosedQty = Tradeitem.DisclosedQty;
                // Convert.ToByte throws if the exchange code is outside 0–255 or cannot be
                // converted, and that aborts the whole list.
                Trade.ExchangeCode = Convert.ToByte(Tradeitem.ExchangeCode);
                Trade.OrderInitiatorID = Tradeitem.OrderInitiatorID;
                Trade.OrderLife = Tradeitem.OrderLife;
                Trade.OrderNo = Tradeitem.OrderNo;
                Trade.OrderQty = Tradeitem.OrderQty;
                Trade.OrderType = Tradeitem.OrderType;
                Trade.ProductCode = Convert.ToInt32(Tradeitem.ProductCode);
                Trade.QtyRemaining = Tradeitem.QtyRemaining;
                Trade.ScripCode = Tradeitem.ScripCode;
                Trade.TerminalID = Tradeitem.TerminalID;
                // The trade timestamp is not copied as is but passed through
                // APILibrary.Utils.DateTimeToSecs, so the output holds whatever that helper
                // returns.
                Trade.TradeDateTime = APILibrary.Utils.DateTimeToSecs(Tradeitem.TradeDateTime);
                Trade.TradeNo = Tradeitem.TradeNo;
                Trade.TradePrice = Tradeitem.TradePrice;
                Trade.TradeQty = Tradeitem.TradeQty;
                Trade.UniqueOrderId = Tradeitem.UniqueOrderId;
                // The same caller-supplied message is stamped on every trade in the list, whether
                // or not that trade had a problem.
                Trade.ErrorMessage = ErrorMessage;
                response.Add(Trade);
            }

            return response;
        }
        /// <summary>
        /// Converts one trade with the same field mapping, timestamp handling and error-message
        /// stamping as the list overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TTradeOut ToTTrade(this TradeBook Tradeitem, string ErrorMessage = "")
        {
            TTradeOut Trade = new TTradeOut();
            Trade.BookType = Tradeitem.BookType;
            Trade.BuyOrSell = Tradeitem.BuyOrSell;
            Trade.ClientCode = Tradeitem.ClientCode;
            Trade.DisclosedQty = Tradeitem.DisclosedQty;
            Trade.ExchangeCode = Convert.ToByte(Tradeitem.ExchangeCode);
            Trade.OrderInitiatorID = Tradeitem.OrderInitiatorID;
            Trade.OrderLife = Tradeitem.OrderLife;
            Trade.OrderNo = Tradeitem.OrderNo;
            Trade.OrderQty = Tradeitem.OrderQty;
            Trade.OrderType = Tradeitem.OrderType;
            Trade.ProductCode = Convert.ToInt32(Tradeitem.ProductCode);
            Trade.QtyRemaining = Tradeitem.QtyRemaining;
            Trade.ScripCode = Tradeitem.ScripCode;
            Trade.TerminalID = Tradeitem.TerminalID;
            Trade.TradeDateTime = APILibrary.Utils.DateTimeToSecs(Tradeitem.TradeDateTime);
            Trade.TradeNo = Tradeitem.TradeNo;
            Trade.TradePrice = Tradeitem.TradePrice;
            Trade.TradeQty = Tradeitem.TradeQty;
            Trade.UniqueOrderId = Tradeitem.UniqueOrderId;
            Trade.ErrorMessage = ErrorMessage;
            return Trade;
        }

        /// <summary>
        /// isHistory is false for top-level calls and true when converting an order's history,
        /// which stops nesting at one level.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BindingList<TOrderOut> ToTOrder(this BindingList<OrderBook> OrderList, string ErrorMessage = "", bool isHistory = false)
        {
            BindingList<TOrderOut> response = new BindingList<TOrderOut>();
            foreach (OrderBook Orderitem in OrderList)
            {
                TOrderOut Order = new TOrderOut();
                Order.AMOOrder = Orderitem.AMOOrder;
                Order.BookType = Orderitem.BookType;
                Order.BuyOrSell = Orderitem.BuyOrSell;
                Order.ClientCode = Orderitem.ClientCode;
                Order.DisclosedQty = Orderitem.DisclosedQty;
                Order.ExchangeCode = Convert.ToByte(Orderitem.ExchangeCode);
                // These three times are turned into text with their own ToString, so the output
                // format follows that type's ToString.
                Order.EntryDateTime = Orderitem.EntryDateTime.ToString();
                Order.GoodTillDate = Orderitem.GoodTillDate.ToString();
                Order.LastModifiedTime = Orderitem.LastModifiedTime.ToString();
                Order.MinFillQty = Orderitem.MinFillQty;
                Order.OrderInitiatorID = Orderitem.OrderInitiatorID;
                Order.OrderLife = Orderitem.OrderLife;
                Order.OrderNo = Orderitem.OrderNo;
                Order.OrderQty = Orderitem.OrderQty;
                // Casts the status to APILibrary.tyeOrderStatus before taking its hash code; the
                // single-order overload uses a plain int cast instead.
                int orderstatus=((APILibrary.tyeOrderStatus)Orderitem.OrderStatus).GetHashCode();
                Order.OrderStatus = orderstatus;
                Order.OrderType = Orderitem.OrderType;
                Order.ParticipantCode = Orderitem.ParticipantCode;
                Order.ParticipantType = Orderitem.ParticipantType;
                Order.Price = Orderitem.Price;
                Order.ProductCode = Convert.ToInt32(Orderitem.ProductCode);
                Order.QtyTradedToday = Orderitem.QtyTradedToday;
                Order.Remarks = Orderitem.Remarks;
                Order.ScripCode = Orderitem.ScripCode;
                Order.TerminalID = Orderitem.TerminalID;
                Order.TotalQtyRemaining = Orderitem.TotalQtyRemaining;
                Order.TriggerPrice = Orderitem.TriggerPrice;
                Order.UniqueOrderId = Orderitem.UniqueOrderId;
                Order.TotalAmount = Orderitem.TotalAmount;
                Order.ErrorCode = Orderitem.ErrorCode;
                Order.ScripName = Orderitem.ScripName;
                // Looks up error text only for a positive error code, using the byte exchange code
                // already set on the output; zero or negative gives an empty string.
                string ErrorText = Order.ErrorCode > 0 ? APILibrary.Utils.GetErrortext(Order.ExchangeCode, Order.ErrorCode) : string.Empty;
                // A non-empty caller message is appended after a colon. Error code 0 with message
                // "X" gives ":X". Code 5 whose looked-up text is "T" with no message gives "T".
                // With both it gives "T:X".
                ErrorText = !string.IsNullOrEmpty(ErrorMessage) ? ErrorText + ":" + ErrorMessage : ErrorText;
                Order.ErrorMessage = ErrorText;
                // A history row's own OrderHistory is skipped because history rows are converted
                // with isHistory true.
                if (!isHistory && Orderitem.OrderHistory != null)
                {
                    // Passes an empty message so history rows get only the text for their own
                    // error code, not the caller's message.
                    Order.OrderHistory = Orderitem.OrderHistory.ToTOrder("", true);
                }
                response.Add(Order);
            }
            return response;
        }
        /// <summary>
        /// Converts one order with the same rules as the list overload and also fills OptionType
        /// from the scrip master; the list overload leaves OptionType unset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TOrderOut ToTOrder(this OrderBook Orderitem, string ErrorMessage = "", bool isHistory = false)
        {
            TOrderOut Order = new TOrderOut();
            Order.AMOOrder = Orderitem.AMOOrder;
            Order.BookType = Orderitem.BookType;
            Order.BuyOrSell = Orderitem.BuyOrSell;
            Order.ClientCode = Orderitem.ClientCode;
            Order.DisclosedQty = Orderitem.DisclosedQty;
            Order.ExchangeCode = Convert.ToByte(Orderitem.ExchangeCode);
            Order.EntryDateTime = Orderitem.EntryDateTime.ToString();
            Order.GoodTillDate = Orderitem.GoodTillDate.ToString();
            Order.LastModifiedTime = Orderitem.LastModifiedTime.ToString();
            Order.MinFillQty = Orderitem.MinFillQty;
            Order.OrderInitiatorID = Orderitem.OrderInitiatorID;
            Order.OrderLife = Orderitem.OrderLife;
            Order.OrderNo = Orderitem.OrderNo;
            Order.OrderQty = Orderitem.OrderQty;
            // The int cast gives the status's underlying numeric value for the output.
            Order.OrderStatus = (int)Orderitem.OrderStatus;
            Order.OrderType = Orderitem.OrderType;
            Order.ParticipantCode = Orderitem.ParticipantCode;
            Order.ParticipantType = Orderitem.ParticipantType;
            Order.Price = Orderitem.Price;
            Order.ProductCode = Convert.ToInt32(Orderitem.ProductCode);
            Order.QtyTradedToday = Orderitem.QtyTradedToday;
            Order.Remarks = Orderitem.Remarks;
            Order.ScripCode = Orderitem.ScripCode;
            Order.TerminalID = Orderitem.TerminalID;
            Order.TotalQtyRemaining = Orderitem.TotalQtyRemaining;
            Order.TriggerPrice = Orderitem.TriggerPrice;
            Order.UniqueOrderId = Orderitem.UniqueOrderId;
            Order.TotalAmount = Orderitem.TotalAmount;
            Order.ErrorCode = Orderitem.ErrorCode;
            Order.ScripName = Orderitem.ScripName;
            string ErrorText = Order.ErrorCode > 0 ? APILibrary.Utils.GetErrortext(Order.ExchangeCode, Order.ErrorCode) : string.Empty;
            ErrorText = !string.IsNullOrEmpty(ErrorMessage) ? ErrorText + ":" + ErrorMessage : ErrorText;
            Order.ErrorMessage = ErrorText;
            // The scrip master key is built from the exchange code as a byte plus the scrip code,
            // and OptionType is read straight from the scrip returned.
            ScripMaster Scrip = CommonUtils.GetScripItemFromScripMasterByCode(CommonUtils.ScripMasterKey(Convert.ToByte(Orderitem.ExchangeCode), Orderitem.ScripCode));
            Order.OptionType = Scrip.OptionType;
            if (!isHistory && Orderitem.OrderHistory != null)
            {
                // History goes through the list overload, so history rows get no OptionType
                // lookup.
                Order.OrderHistory = Orderitem.OrderHistory.ToTOrder("", true);
            }
            return Order;
        }

        /// <summary>
        /// Copies one complete broadcast record into the BcastRecord sent out, field by field,
        /// including its bid/offer depth.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BcastRecord ToBroadcast(this HelperUtility.IBcastCompleteRec Bcastitem)
        {
            BcastRecord msg = new BcastRecord();

            // The exchange value's hash code is narrowed to a byte to fill ExchChar.
            msg.ExchChar = (byte)Bcastitem.Exch.GetHashCode();
            msg.ScripCode = Bcastitem.ScripCode;
            msg.ScripName = Bcastitem.ScripName;
            msg.ULToken = Bcastitem.ULToken;
            msg.LTP = Bcastitem.LTP;
            msg.LTQ = Bcastitem.LTQ;
            msg.Adv = Bcastitem.Adv;
            msg.AdvVal = Bcastitem.AdvVal;
            msg.Dec = Bcastitem.Dec;
            msg.DecVal = Bcastitem.DecVal;            
            msg.Same = Bcastitem.Same;
            msg.SameVal = Bcastitem.SameVal;
            msg.Open = Bcastitem.Open;
            msg.High = Bcastitem.High;
            msg.Low = Bcastitem.Low;
            // The source names this field PrevDayClose; the output calls it PreviousClose.
            msg.PreviousClose = Bcastitem.PrevDayClose;
            msg.UpperCktLimit = Bcastitem.UpperCktLimit;
            msg.LowerCktLimit = Bcastitem.LowerCktLimit;
            msg.YearlyHigh = Bcastitem.YearlyHigh;
            msg.YearlyLow = Bcastitem.YearlyLow;
            // PacketType is filled from the ZJunk3 field of the source record.
            msg.PacketType = Bcastitem.ZJunk3;
            msg.OpenInterest = Bcastitem.OpenInterest;
            msg.PercentChange = Bcastitem.PercentChange;
            msg.PointsChange = Bcastitem.PointsChange;
            msg.TotalBuyQty = Bcastitem.TotalBuyQty;
            msg.TotalSellQty = Bcastitem.TotalSellQty;
            msg.ATP = Bcastitem.ATP;
            msg.CumQty = Bcastitem.CumQty;
            msg.Time = Bcastitem.Time;
            msg.ExchangeMessage = Bcastitem.ExchangeMessage;
            // The exchange status is cast straight to TNewExchangeStatus, so the two must share
            // numeric values.
            msg.Exchstatus = (TNewExchangeStatus)Bcastitem.Exchstatus;
            // With no source depth, BidOffer on the output is not assigned here.
            if (Bcastitem.BidOffer != null)
            {
                // The output depth always has five slots; when the source has fewer entries, the
                // rest keep default values.
                msg.BidOffer = new BidOfferRec[5];
                // Copies the source depth level by level, taking both the bid and the offer side
                // at each index.
                for (int i = 0; i < Bcastitem.BidOffer.Length; i++ )
                {
                    // Writes into the array element directly; no new record is created per level.
                    msg.BidOffer[i].BidOrder = Bcastitem.BidOffer[i].BidOrder;
                    msg.BidOffer[i].BidQty = Bcastitem.BidOffer[i].BidQty;
                    msg.BidOffer[i].BidRate = Bcastitem.BidOffer[i].BidRate;
                    msg.BidOffer[i].OfferOrder = Bcastitem.BidOffer[i].OfferOrder;
                    msg.BidOffer[i].OfferQty = Bcastitem.BidOffer[i].OfferQty;
                    msg.BidOffer[i].OfferRate = Bcastitem.BidOffer[i].OfferRate;
                }
            }
            return msg;
        }
        /// <summary>
        /// Copies every field of the newer margin report shape into TMarginReportResponse with no
        /// conversion or calculation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TMarginReportResponse ToMargin(this TMarginReportResponseNew MarginReport)
        {
            TMarginReportResponse NewMarginReport = new TMarginReportResponse();
            // The message header is assigned as a whole value rather than rebuilt field by field.
            NewMarginReport.MessageHeader = MarginReport.MessageHeader;
            NewMarginReport.IsEquity = MarginReport.IsEquity;
            NewMarginReport.ClientCode = MarginReport.ClientCode;
            // Balances, capitals, margins, M2M losses and BPL figures are copied for equity,
            // derivatives, currency, commodity, SLBM and MTF alike.
            NewMarginReport.LedgerBalance = MarginReport.LedgerBalance;
            NewMarginReport.InstrumentCapital = MarginReport.InstrumentCapital;
            NewMarginReport.InitialMarginPaid = MarginReport.InitialMarginPaid;
            NewMarginReport.StockCapital = MarginReport.StockCapital;
            NewMarginReport.AdditionalCapital = MarginReport.AdditionalCapital;
            NewMarginReport.EquityMarginUsed = MarginReport.EquityMarginUsed;
            NewMarginReport.EquityM2MLoss = MarginReport.EquityM2MLoss;
            NewMarginReport.EquityBPL = MarginReport.EquityBPL;
            NewMarginReport.DerivativeSpanMargin = MarginReport.DerivativeSpanMargin;
            NewMarginReport.DerivativeExposureMargin = MarginReport.DerivativeExposureMargin;
            NewMarginReport.DerivativeM2MLoss = MarginReport.DerivativeM2MLoss;
            NewMarginReport.DerivativeBPL = MarginReport.DerivativeBPL;
            NewMarginReport.OptionSegment = MarginReport.OptionSegment;
            NewMarginReport.WithDrawnAmount = MarginReport.WithDrawnAmount;
            NewMarginReport.MaxWithDrawalAmt = MarginReport.MaxWithDrawalAmt;
            NewMarginReport.FundTransferAmount = MarginReport.FundTransferAmount;
            NewMarginReport.MFIPOAmount = MarginReport.MFIPOAmount;
            NewMarginReport.AvailableFundsForMFIPO = MarginReport.AvailableFundsForMFIPO;
            NewMarginReport.AvailableFundsforWithDraw = MarginReport.AvailableFundsforWithDraw;
            NewMarginReport.AvailableFundsforCash = MarginReport.AvailableFundsforCash;
            NewMarginReport.AvailableFundsforFO = MarginReport.AvailableFundsforFO;
            NewMarginReport.AvailableFundsforCurrency = MarginReport.AvailableFundsforCurrency;
            NewMarginReport.AdditionalCapitalFO = MarginReport.AdditionalCapitalFO;
            NewMarginReport.AdditionalCapitalCurrency = MarginReport.AdditionalCapitalCurrency;
            NewMarginReport.StockCapitalFO = MarginReport.StockCapitalFO;
            NewMarginReport.StockCapitalCurrency = MarginReport.StockCapitalCurrency;
            NewMarginReport.StockCapitalDelivery = MarginReport.StockCapitalDelivery;
            NewMarginReport.CreditLimit = MarginReport.CreditLimit;
            NewMarginReport.CurrencySpanMargin = MarginReport.CurrencySpanMargin;
            NewMarginReport.CurrencyExposureMargin = MarginReport.CurrencyExposureMargin;
            NewMarginReport.CurrencyM2MLoss = MarginReport.CurrencyM2MLoss;
            NewMarginReport.CurrencyBPL = MarginReport.CurrencyBPL;
            NewMarginReport.UnRealisedAmount = MarginReport.UnRealisedAmount;
            NewMarginReport.MaxUnrealisedAmount = MarginReport.MaxUnrealisedAmount;
            NewMarginReport.MFEquityAmount = MarginReport.MFEquityAmount;
            NewMarginReport.NetOptionPremiumFO = MarginReport.NetOptionPremiumFO;
            NewMarginReport.NetOptionPremiumCurrency = MarginReport.NetOptionPremiumCurrency;
            NewMarginReport.CreditOptionAmountFO = MarginReport.CreditOptionAmountFO;
            NewMarginReport.CreditOptionAmountCurrency = MarginReport.CreditOptionAmountCurrency;

            // Special and additional margins for derivatives and currency are copied after the
            // core currency and option figures.
            NewMarginReport.DerivativeSpecialMargin = MarginReport.DerivativeSpecialMargin;
            NewMarginReport.DerivativeAdditionalMargin = MarginReport.DerivativeAdditionalMargin;
            NewMarginReport.CurrencySpecialMargin = MarginReport.CurrencySpecialMargin;
            NewMarginReport.CurrencyAdditionalMargin = MarginReport.CurrencyAdditionalMargin;

            // Commodity fields are copied after equity, derivative and currency fields; order does
            // not matter because each assignment is independent.
            NewMarginReport.AvailableFundsforCommodity = MarginReport.AvailableFundsforCommodity;
            NewMarginReport.StockCapitalCommodity = MarginReport.StockCapitalCommodity;
            NewMarginReport.AdditionalCapitalCommodity = MarginReport.AdditionalCapitalCommodity;
            NewMarginReport.CommoditySpanMargin = MarginReport.CommoditySpanMargin;
            NewMarginReport.CommodityExposureMargin = MarginReport.CommodityExposureMargin;
            NewMarginReport.CommoditySpecialMargin = MarginReport.CommoditySpecialMargin;
            NewMarginReport.CommodityAdditionalMargin = MarginReport.CommodityAdditionalMargin;
            NewMarginReport.CommodityM2MLoss = MarginReport.CommodityM2MLoss;
            NewMarginReport.CommodityBPL = MarginReport.CommodityBPL;
            NewMarginReport.NetOptionPremiumCommodity = MarginReport.NetOptionPremiumCommodity;
            NewMarginReport.CreditOptionAmountCommodity = MarginReport.CreditOptionAmountCommodity;
            // SLBM and MTF figures and Brokerage are copied last.
            NewMarginReport.SLBMMarginUsed = MarginReport.SLBMMarginUsed;
            NewMarginReport.SLBMBPL = MarginReport.SLBMBPL;
            NewMarginReport.SLBMM2MLoss = MarginReport.SLBMM2MLoss;
            NewMarginReport.MtfMargin = MarginReport.MtfMargin;
            NewMarginReport.MtfLoss = MarginReport.MtfLoss;
            NewMarginReport.Brokerage = MarginReport.Brokerage;
            // Returns a new object, so later changes to it do not write back into the source
            // report's own fields.
            return NewMarginReport;
        }
    }
}
