using System;
using System.Runtime.InteropServices;

namespace APILibrary
{
    /// <summary>
    /// Client limit update. The leading capital and margin values are followed by segment rules and
    /// square-off flags.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TAutoLimitUpdate
    {
        public TMessageHeader MessageHeader;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public Char[] MemberCode;

        public Double BaseCapital;

        public Double BaseCapitalCommodity;

        public Double AdditionalCapitalIntraday;
        public Double AdditionalCapitalCommodity;

        public Double ScripCapital;

        public Double MarginPaid;               // Cash

        public Double LiquidAssets;

        public Double InitialMarginPaid;        // Cash

        public Double MainMemberPoolLimit;

        public Double StockCapitalIntraday;

        public Double StockCapitalCommodity;    // Foreign Exchange
        public Double StockCapitalMTF;

        public Double FundTransferAmt;          // Insert Fund Transfer and Withdrawl information
        public Double FundTransferAmtCommodity; // Commodity Account

        /// <summary>
        /// UpdateMode is an integer mode, while UpdateType later in the struct is a single char.
        /// Both are set.
        /// </summary>
        public Int32 UpdateMode;                // Indicates Whether to Update Allocate Reallocate

        public Double AdditionalCapitalDelivery;
        public Double AdditionalCapitalFO;
        public Double AdditionalCapitalCurrency;

        public Double StockCapitalDelivery;
        public Double StockCapitalFO;
        public Double StockCapitalCurrency;

        public Char IsSuspended;

        // To be used in CheckOrder
        public UInt32 MaxOrderQtyEQ;

        public Double MaxOrderValueEQ;

        public UInt32 MaxOrderQtyFO;
        public Double MaxOrderValueFO;

        public UInt32 MaxOrderQtyCD;
        // Used in Currency Segment
        public Double MaxOrderValueCD;
        public UInt32 MaxOrderQtyCOM;
        // Used in commodity Segment
        public Double MaxOrderValueCOM;

        public Char UpdateType; // Whether Mis Allocate/Re-Allocate Etc

        public Double MaxUnrealisedAmount;          // Commodity Specific
        public Double MaxUnrealisedAmountCommodity; // Commodity Specific
        public Double MFEquityAmount;                   // BRMS Specific, Only for Sub Members
        public Double CreditLimit;
        public Double DealerAdditionalCapitalCommodity; //Comman for both. RMS calculates - set for dealer and populates to member.
        public Double CommodityGlobalSqOffPercent;  //Common for Both. RMS will populate and send to Gateway.
        public Double VPlusSqOffPercent;    //Common for Both. RMS will populate and send to Gateway.
        public Double CapitalGlobalSqOffPercent;    //Common both. RMS will populate and send to Gateway.
        public Double EquityValuePluseSqOffPercent; //Common for both RMS will populate and send to Gateway.
        /// <summary>
        /// The rule words are 16-bit each, so values above 65535 do not fit.
        /// </summary>
        public UInt16 CashIntraRules;          // Will be used in check order
        public UInt16 CashDeliveryRules;                // Will be used in check order
        public UInt16 CurrencyRules;            // Will be used in check order
        public UInt16 FORules;                 // Will be used in check order
        // Commodity rules kept independently
        public UInt16 CommodityRules;           // Will be used in check order
        public UInt16 CashMTFRules;
        public Char AllowTimeBasedSquareOffIntraday;        // RMS Only
        public Char AllowM2MBasedSquareOff;             // RMS Only
        public Char AllowTimeBasedSquareOff;                    // RMS Only
        public Char M2MBasedSquareOffFired;             // RMS Only
        public Char AllowCapitalBasedSqOff;                 // RMS Only
        public Int32 SuspensionRule;
        public Double WithDrawnAmount;                  // To be used in CheckOrder
        public Double WithDrawnAmountCommodity; // To be used in Check Order for Commodity
        public Char OrderType;                      // TO be used in CheckOrder     New Order / Modify Order
        public Int32 ExchangeRule;                      // TO be used in CheckOrder For Cash/Fo/Cur/Commodity Restrictions
        public Int32 AllowedMarket;

        // reqd by RMS, used by Gateway
        public Char AllowSafetyCoveSqOff;               // RMS Only
        public Double SafetyCoverSqOffPercent;          // RMS & Gateway

        // reqd by Gateway whether to reject orders by CRMS rules
        public Char ByPassMargin;                   // Gateway

        // reqd by RMS, used by Gateway
        public Int32 AllowOnlySqOff;                        // RMS and Gateway
        /// <summary>
        /// These cash exchange limit values go to RMS only.
        /// </summary>
        public Double StockCapitalExch;                  //Used for Cash Exchange Limit populated to the RMS only
        public Double ScripCapitalCash;                  //Used for Cash Exchange Limit populated to the RMS only
        public Double StockCapitalCash;                 //Used for Cash Exchange Limit populated to the RMS only
        public Double StockCapitalApproved;             //Used for Cash Exchange Limit populated to the RMS only
        public Double MFEquityAmountCash;                    //Used for Cash Exchange Limit populated to the RMS only
        public char IsCashClient;                    //Used for Cash Exchange Limit populated to the RMS only
    };
}
