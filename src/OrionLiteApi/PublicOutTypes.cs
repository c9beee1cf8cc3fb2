using System.ComponentModel;
using System.Runtime.InteropServices;
using APILibrary;
using HelperUtility;

namespace OrionLiteApi
{
    /// <summary>
    /// An order as the events hand it out (PublicStructures.ToTOrder): prices unscaled, times as
    /// text, its history one level deep.
    /// </summary>
    public struct TOrderOut
    {
        public char AMOOrder;
        public char BookType;
        public char BuyOrSell;
        public string ClientCode;
        public int DisclosedQty;
        public byte ExchangeCode;
        public string EntryDateTime;
        public string GoodTillDate;
        public string LastModifiedTime;
        public int MinFillQty;
        public string OrderInitiatorID;
        public char OrderLife;
        public string OrderNo;
        public int OrderQty;
        public int OrderStatus;
        public char OrderType;
        public string ParticipantCode;
        public char ParticipantType;
        public double Price;
        public int ProductCode;
        public int QtyTradedToday;
        public string Remarks;
        public int ScripCode;
        public string TerminalID;
        public int TotalQtyRemaining;
        public double TriggerPrice;
        public string UniqueOrderId;
        public double TotalAmount;
        public int ErrorCode;
        public string ScripName;
        public string ErrorMessage;
        public string OptionType;
        public BindingList<TOrderOut> OrderHistory;
    }

    /// <summary>
    /// A trade as the events hand it out (PublicStructures.ToTTrade); TradeDateTime in seconds
    /// since 1980.
    /// </summary>
    public struct TTradeOut
    {
        public string ScripName;
        public char BookType;
        public char BuyOrSell;
        public string ClientCode;
        public int DisclosedQty;
        public byte ExchangeCode;
        public string OrderInitiatorID;
        public char OrderLife;
        public string OrderNo;
        public int OrderQty;
        public char OrderType;
        public int ProductCode;
        public int QtyRemaining;
        public int ScripCode;
        public string TerminalID;
        public int TradeDateTime;
        public string TradeNo;
        public double TradePrice;
        public int TradeQty;
        public string UniqueOrderId;
        public string ErrorMessage;
    }

    public struct BidOfferRec
    {
        public ushort BidOrder;
        public int BidQty;
        public float BidRate;
        public ushort OfferOrder;
        public int OfferQty;
        public float OfferRate;
    }

    /// <summary>
    /// A broadcast record as the broadcast events hand it out (PublicStructures.ToBroadcast).
    /// </summary>
    public struct BcastRecord
    {
        public byte ExchChar;
        public int ScripCode;
        public string ScripName;
        public int ULToken;
        public float LTP;
        public int LTQ;
        public ushort Adv;
        public int AdvVal;
        public ushort Dec;
        public int DecVal;
        public ushort Same;
        public ushort SameVal;
        public float Open;
        public float High;
        public float Low;
        public float PreviousClose;
        public float UpperCktLimit;
        public float LowerCktLimit;
        public float YearlyHigh;
        public float YearlyLow;
        public byte PacketType;
        public int OpenInterest;
        public float PercentChange;
        public float PointsChange;
        public uint TotalBuyQty;
        public uint TotalSellQty;
        public float ATP;
        public int CumQty;
        public int Time;
        public string ExchangeMessage;
        public TNewExchangeStatus Exchstatus;
        public BidOfferRec[] BidOffer;
    }

    /// <summary>
    /// The margin report as the server sends it (code 36): the layout of
    /// APILibrary.TMarginReportResponse up to Brokerage.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TMarginReportResponseNew
    {
        public TMessageHeader MessageHeader;
        public bool IsEquity;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] ClientCode;
        public double LedgerBalance;
        public double InstrumentCapital;
        public double InitialMarginPaid;
        public double StockCapital;
        public double AdditionalCapital;
        public double EquityMarginUsed;
        public double EquityM2MLoss;
        public double EquityBPL;
        public double DerivativeSpanMargin;
        public double DerivativeExposureMargin;
        public double DerivativeM2MLoss;
        public double DerivativeBPL;
        public double OptionSegment;
        public double WithDrawnAmount;
        public double MaxWithDrawalAmt;
        public double FundTransferAmount;
        public double MFIPOAmount;
        public double AvailableFundsForMFIPO;
        public double AvailableFundsforWithDraw;
        public double AvailableFundsforCash;
        public double AvailableFundsforFO;
        public double AvailableFundsforCurrency;
        public double AdditionalCapitalFO;
        public double AdditionalCapitalCurrency;
        public double StockCapitalFO;
        public double StockCapitalCurrency;
        public double StockCapitalDelivery;
        public double CreditLimit;
        public double CurrencySpanMargin;
        public double CurrencyExposureMargin;
        public double CurrencyM2MLoss;
        public double CurrencyBPL;
        public double UnRealisedAmount;
        public double MaxUnrealisedAmount;
        public double MFEquityAmount;
        public double NetOptionPremiumFO;
        public double NetOptionPremiumCurrency;
        public double CreditOptionAmountFO;
        public double CreditOptionAmountCurrency;
        public double DerivativeSpecialMargin;
        public double DerivativeAdditionalMargin;
        public double CurrencySpecialMargin;
        public double CurrencyAdditionalMargin;
        public double AvailableFundsforCommodity;
        public double StockCapitalCommodity;
        public double AdditionalCapitalCommodity;
        public double CommoditySpanMargin;
        public double CommodityExposureMargin;
        public double CommoditySpecialMargin;
        public double CommodityAdditionalMargin;
        public double CommodityM2MLoss;
        public double CommodityBPL;
        public double NetOptionPremiumCommodity;
        public double CreditOptionAmountCommodity;
        public double SLBMMarginUsed;
        public double SLBMBPL;
        public double SLBMM2MLoss;
        public double MtfMargin;
        public double MtfLoss;
        public double Brokerage;
    }
}
