using System;
using System.Runtime.InteropServices;

namespace APILibrary
{
    /// <summary>
    /// Pack = 1 member snapshot. Most values are computed by the risk side and passed to the
    /// gateway. Since fields are positional, new fields go only at the end.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PMember
    {
        public TMessageHeader MessageHeader;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public Char[] MemberCode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public Char[] MainMemberCode;                   // RMS Only
        /// <summary>
        /// Several flags are stored as chars, not bools. Keep them as chars so their width does not
        /// change.
        /// </summary>
        public Char IsOrionUser;
        public UInt32 MaxOrderQty;                      // RMS Only
        public Double MaxOrderValue;                     // RMS Only
        public Char ByPassSpan;
        public int AllowedMarket;
        public char AdvStockSoldAmtAsCapital;
        public double SellValuePercentToInstCapital;
        public Char SendConfirmationToMappedClients;    // RMS Only
        public Char AllowTimeBasedSquareOff;            // RMS Only
        public Char AllowTimeBasedSquareOffIntraday;    // RMS Only
        public char AllowM2MBasedSquareOff;             // RMS Only
        public Char AMOOrders; //Set in Gateway only for FE OMS clients. RMSM will set for Non FE clients       
        public bool OptIsNettMarginOnSell;
        public bool IsSuspended;                        // To be used in CheckOrder
        public Double BaseCapital;                      // Common for both sat in DB
        public Double AdditionalCapitalIntraday;            // Common for both sat in DB
        /// <summary>
        /// ScripCapital is shared. The exchange-specific copies below let readers skip deciding by
        /// exchange.
        /// </summary>
        public Double ScripCapital;                     // Common for both NSE/BSE not sat in DB if NSE set either one, if BSE set BSE only
        public Double ScripCapitalNSE;                  // Addded so that we do not have to calculate based on exchange for NSE     
        public Double ScripCapitalBSE;                  // Addded so that we do not have to calculate based on exchange for BSE
        /// <summary>
        /// The NSE blocked amount is filled by the Gateway and the BSE one by RMS, so each side
        /// writes only its own.
        /// </summary>
        public Double ScripCapitalBlockedNSE;           // to be populated by Gateway. RMS needs it to know blocked margin in NSE in stock capital.   
        public Double ScripCapitalBlockedBSE;           // to be populated by RMS. RMS needs it to know blocked margin in BSE in stock capital.
        public Double MarginPaid;                   // Common for both sat in DB
        /// <summary>
        /// This is margin paid, not margin on hold.
        /// </summary>
        public Double InitialMarginPaid;                // It is not Initial Margin Hold
        public Double StockCapitalIntraday;                 // RMS Specific Sat into Capital Summary only StockCapital
        public Double FundTransfered;                   // RMS Specific
        public Double OptBuyPremiuncharge;              // RMS Specific
        public Double MainMemberPoolLimit;                      // BRMS Specific, Only for Sub Members
        public UInt16 CashIntraRules;                   // RMS Specific
        public UInt16 CashDeliveryRules;                        // RMS Specific
        public UInt16 FORules;                      // RMS Specific
        public Double MaxWithDrawalAmt;                         // RMS
        public Double VarIntraInitialMargin;                      // Three Equity margin one for cash one for fo and second for deli
        public Double VarDeliveryInitialMargin;
        public Double FOExposureMargin;                 // BRMS Specific
        public Double WithDrawnAmount;                  // BRMS Specific
        public Double MFIPOAmt;                         // BRMS Specific
        public Double MPLUSMargin;                  // BRMS Specific
        public Double MPLUSFOMargin;                    // BRMS Specific
        public Double ValuePlusFOMargin;                // BRMS Specific 
        public Double AddedMainMemberPoolLimit;                     // BRMS Specific, Only for Sub Members
        public Double FOMarkToMarket;                   // BRMS Specific
        public Double FOMarkToMarketProfit;             // BRMS Specific
        public Double FOMarkToMarketLoss;                   // BRMS Specific
        public Double OptMarkToMarket;                  // BRMS Specific
        public Double OptMarkToMarketLoss;              // BRMS Specific
        public Double OptMarkToMarketProfit;                    // BRMS Specific
        public Double IntraMarkToMarket;                 // BRMS Specific Sat into Capital Summary only IntraMarkToMarket
        public Double IntraMarkToMarketLoss;                    // BRMS Specific
        public Double IntraMarkToMarketProfit;                  // BRMS Specific
        public Double DelMarkToMarket;                      // BRMS Specific
        public Double DelMarkToMarketLoss;                  // BRMS Specific
        public Double DelMarkToMarketProfit;                    // BRMS Specific
        public Double MPlusMarkToMarket;                        // BRMS Specific
        public Double MPlusMarkToMarketProfit;                  // BRMS Specific
        public Double MPlusMarkToMarketLoss;                    // BRMS Specific
        public Double MPlusFOMarkToMarket;                  // BRMS Specific
        public Double MPlusFOMarkToMarketProfit;                    // BRMS Specific
        public Double MPlusFOMarkToMarketLoss;              // BRMS Specific
        public Double ValuePlusFOMarkToMarket;              // BRMS Specific
        public Double ValuePlusFOMarkToMarketProfit;                // BRMS Specific
        public Double ValuePlusFOMarkToMarketLoss;          // BRMS Specific
        public Double FOBPLProfit;                      // BRMS Specific
        public Double FOBPLLoss;                    // BRMS Specific
        public Double IntraBPLProfit;                       // BRMS Specific
        public Double IntraBPLLoss;                     // BRMS Specific
        public Double DeliveryBPLProfit;                        // BRMS Specific
        public Double DeliveryBPLLoss;                  // BRMS Specific
        public Double MPlusBPLProfit;                       // BRMS Specific
        public Double MplusBPLLoss;                     // BRMS Specific
        public Double MPlusFOBPLProfit;                     // BRMS Specific
        public Double MplusFOBPLLoss;                       // BRMS Specific
        public Double ValuePlusFOBPLProfit;                 // BRMS Specific
        public Double ValueplusFOBPLLoss;                   // BRMS Specific
        // for MSDC starts
        public UInt32 SequenceNo;                           // BRMS Only
        /// <summary>
        /// InitialMargin sits after SequenceNo, not near the other margin fields. Reordering it
        /// would break the layout.
        /// </summary>
        public Double InitialMargin;                        // Common for both sat in DB
        //for MSDC starts
        public Double BaseCapitalCommodity;                 // BRMS
        public Double AdditionalCapitalCommodity;               // BRMS
        public Double StockCapitalCommodity;                    // BRMS, Will it be BCRMS only
        public Double FundTransferedCommodity;                  // BRMS, Will it be BCRMS only
        public Double WithDrawnAmountCommodity;                 // BRMS, Will it be BCRMS only
        public Double InitialMarginCommodity;                   // Common for both sat in DB   ???
        public Double CommodityMarkToMarket;                // BRMS Only
        public Double CommodityMarkToMarketLoss;                    // BRMS Only
        public Double CommodityMarkToMarketProfit;              // BRMS Only
        public Double CommodityBPLLoss;                     // BRMS, Will it be BCRMS only
        public Double CommodityBPLProfit;                       // BRMS, Will it be BCRMS only
        public Double CommodityExposureMargin;                  // all
        public Char MarkedForCommodityGlobalSqOff;              // BRMS Only
        public Char MarkedForVPlusSqOff;                    // BRMS Only
        public Double CommodityGlobalLossPercent;               // BRMS Only at present
        public Double VPlusLossPercent;                     // BRMS Only
        public Double AdditionalCapitalDelivery;            // Common for both, sat In DB
        public Double AdditionalCapitalFO;                  // Common for both, sat In DB
        public Double AdditionalCapitalCurrency;                // Common for both, sat In DB
        public Double StockCapitalDelivery;                 // RMS, sat in DB
        public Double StockCapitalFO;                   // RMS, sat in DB
        public Double StockCapitalCurrency;                 // RMS, sat in DB
        public Double InitialMarginCurrency;                    // Common for both sat in DB
        public Double CurrencyExposureMargin;                   // Common for both sat in DB
        public Double CurrencyMarkToMarket;             // Calculated in RMS, populated to Gateway
        public Double CurrencyMarkToMarketProfit;
        public Double CurrencyMarkToMarketLoss;
        public Double CurrencyOptMarkToMarket;      // Calculated in RMS, populated to Gateway                                  
        public Double CurrencyOptMarkToMarketProfit;
        public Double CurrencyOptMarkToMarketLoss;
        public Double CurrencyBPLProfit;            // Calculated in RMS, populated to Gateway      
        public Double CurrencyBPLLoss;              // Calculated in RMS, populated to Gateway                            
        public Double LiquidAsset;
        public Double UnRealisedAmount;
        public Double UnRealisedAmountCommodity;
        public Double MaxUnrealisedAmount;
        public Double MaxUnrealisedAmountCommodity;
        public Double MFEquityAmount;                   // Common for both , sat In DB But Logic needs to be added
        public Double CreditLimit;
        //Added Additional Margin
        public Double AdditionalLongMarginBlocked;      // Common for both
        public Double AdditionalShortMarginBlocked;     // Common for both
        public Double SpecialLongMarginBlocked;         // Common for both
        public Double SpecialShortMarginBlocked;        // Common for both
        /// <summary>
        /// This field and the NCDEX fields below are computed by RMS and pushed to the Gateway. The
        /// Gateway reads them and does not derive them.
        /// </summary>
        public Double InitialMarginNCDEX; //Common for both. RMS calculates and populates to Gateway.
        public Double NCDEXExposureMargin; //Common for both. RMS calculates and populates to Gateway.
        public Double DealerAdditionalCapitalCommodity; //Comman for both. RMS calculates - set for dealer and populates to member.
        public Char MarkedForCapitalGlobalSqOff;  //Common for both. RMS calculates and populates to Gateway.
        public Double StockBeforeHairCut;  //Common for both. RMS calculates and populates to Gateway.
        public Double CapitalGlobalLossPercent; //Common for both. RMS will populate and send to Gateway
        public Double ValuePlusEQMargin; //Common For both RMS populates and Calculates and sends to the Gateway
        public Double ValuePlusEQMarkToMarket; //Common For both RMS populates and Calculates and sends to the Gateway
        public Double ValuePlusEQMarkToMarketProfit; //Common For both RMS populates and Calculates and sends to the Gateway
        public Double ValuePlusEQMarkToMarketLoss; //Common For both RMS populates and Calculates and sends to the Gateway
        public Double ValuePlusEQBPLProfit; //Common For both RMS populates and Calculates and sends to the Gateway
        public Double ValueplusEQBPLLoss; //Common For both RMS populates and Calculates and sends to the Gateway
        public Double ValuePlusCurrencyMargin; //Common For both RMS populates and Calculates and sends to the Gateway
        public Double ValuePlusCurrencyMarkToMarket; //Common For both RMS populates and Calculates and sends to the Gateway
        public Double ValuePlusCurrencyMarkToMarketProfit; //Common For both RMS populates and Calculates and sends to the Gateway
        public Double ValuePlusCurrencyMarkToMarketLoss; //Common For both RMS populates and Calculates and sends to the Gateway
        public Double ValuePlusCurrencyBPLProfit; //Common For both RMS populates and Calculates and sends to the Gateway
        public Double ValuePlusCurrencyBPLLoss; //Common For both RMS populates and Calculates and sends to the Gateway
        public Double ValuePlusFnOMargin; //Common For both RMS populates and Calculates and sends to the Gateway
        public Double ValuePlusFnOMarkToMarket; //Common For both RMS populates and Calculates and sends to the Gateway
        public Double ValuePlusFnOMarkToMarketProfit; //Common For both RMS populates and Calculates and sends to the Gateway
        public Double ValuePlusFnOMarkToMarketLoss; //Common For both RMS populates and Calculates and sends to the Gateway
        public Double ValuePlusFnOBPLProfit; //Common For both RMS populates and Calculates and sends to the Gateway
        public Double ValueplusFnOBPLLoss; //Common For both RMS populates and Calculates and sends to the Gateway
        public Char MarkedForVPlusEQSqOff; //Common For both RMS populates and Calculates and sends to the Gateway
        public Double NCDEXMarkToMarket;    //Common for both
        public Double NCDEXMarkToMarketLoss;    //Common for both
        public Double NCDEXMarkToMarketProfit;  //Common for both
        public Double NCDEXBPLLoss;             //Common for both
        public Double NCDEXBPLProfit;           //Common for both
        public Double EquityValuePluseLossPercent;          //Common for both
        public Double EPLUSFOMargin;            //Common for both
        public Double EPlusFOBPLProfit;         //Common for both
        public Double EPlusFOBPLLoss;           //Common for both
        public Double EPlusFOMarkToMarket;      //Common for both
        public Double EPlusFOMarkToMarketProfit;    //Common for both
        public Double EPlusFOMarkToMarketLoss;      //Common for both
        public Double EPLUSCurrMargin;              //Common for Both
        public Double EPLUSCurrBPLProfit;               //Common for both
        public Double EPLUSCurrBPLLoss;             //COmmon for both
        public Double EPLUSCurrMarkToMarket;            //Common for both
        public Double EPLUSCurrMarkToMarketProfit;      //Common for both
        public Double EPLUSCurrMarkToMarketLoss;        //Common for both
        public Double NetOptionPremiumFO; //Common For both RMS populates and Calculates and sends to the Gateway
        /// <summary>
        /// This is the last field. New fields must be appended after it to keep older offsets
        /// valid.
        /// </summary>
        public Double NetOptionPremiumCurrency; //Common For both RMS populates and Calculates and sends to the Gateway

    };
}
