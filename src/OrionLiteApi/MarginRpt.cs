/*
 * Holds one client's latest margin report in a single shared object that any part of the program
 * can read. Callers reach that object through Instance, which creates it on first use.
 * FillReportData copies each value from an APILibrary.TMarginReportResponse into it, rounding
 * every amount to two decimals, and ClearData resets some of those fields to zero. Both methods
 * write to the shared instance, so a refill or reset is seen by every reader of the public fields.
 */
using System;

namespace OrionLiteApi
{
    class MarginRpt
    {
        /// <summary>
        /// A private constructor means the object returned by Instance is the only way code outside
        /// this class can get a MarginRpt.
        /// </summary>
        private MarginRpt() {}

        #region Properties
        /// <summary>
        /// Stays null until Instance is first read.
        /// </summary>
        private static MarginRpt _instance = null;
        public static MarginRpt Instance
        {
            get
            {
                // The object is created on the first read only, and every later read returns it. A
                // report filled in one place is therefore what all other readers see.
                if (_instance == null)
                {
                    _instance = new MarginRpt();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Copied straight from the report with no rounding. ClearData does not change it, so it
        /// keeps its last value after a reset.
        /// </summary>
        public bool IsEquity;
        /// <summary>
        /// Empty after ClearData. It holds the sanitized and trimmed client code after
        /// FillReportData.
        /// </summary>
        public string ClientCode;
        /// <summary>
        /// Like every double below, this is 0 until the first FillReportData call. After that it
        /// holds the report value rounded to two decimal places.
        /// </summary>
        public double AvailableFundsforCash;
        public double AvailableFundsforFO;
        public double AvailableFundsForMFIPO;
        public double LedgerBalance;
        public double FundTransferAmount;
        public double InstrumentCapital;
        public double StockCapital;
        public double AdditionalCapital;
        public double DerivativeSpanMargin;
        public double DerivativeExposureMargin;
        public double InitialMarginPaid;
        public double EquityMarginUsed;
        public double MFIPOAmount;
        public double DerivativeM2MLoss;
        public double DerivativeBPL;
        public double EquityM2MLoss;
        public double EquityBPL;
        public double WithDrawnAmount;
        public double MaxWithDrawalAmt;
        public double OptionSegment;
        public double AvailableFundsforWithDraw;

        // added for currency
        public double AvailableFundsforCurrency;
        /// <summary>
        /// The currency fields from here to CurrencySpecialMargin are set by FillReportData.
        /// ClearData never resets them, so they keep the previous report's values until the next
        /// fill.
        /// </summary>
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
        public double DerivativeAdditionalMargin;
        public double DerivativeSpecialMargin;
        public double CurrencyAdditionalMargin;
        public double CurrencySpecialMargin;

        //added for Commodity
        public double AvailableFundsforCommodity;
        /// <summary>
        /// The commodity fields are filled with the same two-decimal rounding and are also left
        /// unchanged by ClearData.
        /// </summary>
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

        //added for SLBM
        public double SLBMMarginUsed;
        /// <summary>
        /// Like the MTF pair below, the SLBM values are set only by FillReportData and survive
        /// ClearData.
        /// </summary>
        public double SLBMM2MLoss;
        public double SLBMBPL;

        //MTF
        public double MtfMargin;
        public double MtfLoss;

        #endregion

        #region Functions

        /// <summary>
        /// Copies every field of the response into the shared instance, whichever MarginRpt this is
        /// called on. Each numeric value is formatted and parsed back, so all stored amounts carry
        /// at most two decimals. Any value not present in pMarginRpt cannot be filled here.
        /// </summary>
        public void FillReportData(APILibrary.TMarginReportResponse pMarginRpt)
        {
            // The flag is assigned directly because it is not a number that needs rounding.
            Instance.IsEquity = pMarginRpt.IsEquity;
            // The code is first passed through APILibrary.Utils.SanitizeString. The result is then
            // trimmed of leading and trailing white space before it is stored.
            Instance.ClientCode = APILibrary.Utils.SanitizeString(pMarginRpt.ClientCode).Trim();
            // The "N2" format rounds to two decimals and adds the current culture's group
            // separators. double.Parse with the same culture reads them back. For example,
            // 1234.567 becomes "1,234.57" and is stored as 1234.57. Every amount below uses this
            // same round-trip.
            Instance.LedgerBalance = double.Parse(pMarginRpt.LedgerBalance.ToString("N2"));
            Instance.InstrumentCapital = double.Parse(pMarginRpt.InstrumentCapital.ToString("N2"));
            Instance.InitialMarginPaid = double.Parse(pMarginRpt.InitialMarginPaid.ToString("N2"));
            Instance.StockCapital = double.Parse(pMarginRpt.StockCapital.ToString("N2"));
            Instance.AdditionalCapital = double.Parse(pMarginRpt.AdditionalCapital.ToString("N2"));
            Instance.EquityMarginUsed = double.Parse(pMarginRpt.EquityMarginUsed.ToString("N2"));
            Instance.EquityM2MLoss = double.Parse(pMarginRpt.EquityM2MLoss.ToString("N2"));
            Instance.EquityBPL = double.Parse(pMarginRpt.EquityBPL.ToString("N2"));
            Instance.DerivativeSpanMargin = double.Parse(pMarginRpt.DerivativeSpanMargin.ToString("N2"));
            Instance.DerivativeExposureMargin = double.Parse(pMarginRpt.DerivativeExposureMargin.ToString("N2"));
            Instance.DerivativeM2MLoss = double.Parse(pMarginRpt.DerivativeM2MLoss.ToString("N2"));
            Instance.DerivativeBPL = double.Parse(pMarginRpt.DerivativeBPL.ToString("N2"));
            Instance.OptionSegment = double.Parse(pMarginRpt.OptionSegment.ToString("N2"));
            Instance.WithDrawnAmount = double.Parse(pMarginRpt.WithDrawnAmount.ToString("N2"));
            Instance.MaxWithDrawalAmt = double.Parse(pMarginRpt.MaxWithDrawalAmt.ToString("N2"));
            Instance.FundTransferAmount = double.Parse(pMarginRpt.FundTransferAmount.ToString("N2"));
            Instance.MFIPOAmount = double.Parse(pMarginRpt.MFIPOAmount.ToString("N2"));
            // Same two-decimal round-trip as the lines around it.
            Instance.AvailableFundsForMFIPO=double.Parse(pMarginRpt.AvailableFundsForMFIPO.ToString("N2"));    
            Instance.AvailableFundsforWithDraw = double.Parse(pMarginRpt.AvailableFundsforWithDraw.ToString("N2"));
            Instance.AvailableFundsforCash = double.Parse(pMarginRpt.AvailableFundsforCash.ToString("N2"));
            Instance.AvailableFundsforFO = double.Parse(pMarginRpt.AvailableFundsforFO.ToString("N2"));



            // added for currency
            Instance.AvailableFundsforCurrency = double.Parse(pMarginRpt.AvailableFundsforCurrency.ToString("N2"));
            // The currency values are filled after the base amounts. The order has no effect,
            // because each field is read from pMarginRpt independently.
            Instance.AdditionalCapitalFO = double.Parse(pMarginRpt.AdditionalCapitalFO.ToString("N2"));
            Instance.AdditionalCapitalCurrency = double.Parse(pMarginRpt.AdditionalCapitalCurrency.ToString("N2"));
            Instance.StockCapitalFO = double.Parse(pMarginRpt.StockCapitalFO.ToString("N2"));
            Instance.StockCapitalCurrency = double.Parse(pMarginRpt.StockCapitalCurrency.ToString("N2"));
            Instance.StockCapitalDelivery = double.Parse(pMarginRpt.StockCapitalDelivery.ToString("N2"));
            Instance.CreditLimit = double.Parse(pMarginRpt.CreditLimit.ToString("N2"));

            // Span, exposure, loss and BPL amounts for the currency segment are stored with the
            // same rounding.
            Instance.CurrencySpanMargin = double.Parse(pMarginRpt.CurrencySpanMargin.ToString("N2"));
            Instance.CurrencyExposureMargin = double.Parse(pMarginRpt.CurrencyExposureMargin.ToString("N2"));
            Instance.CurrencyM2MLoss = double.Parse(pMarginRpt.CurrencyM2MLoss.ToString("N2"));
            Instance.CurrencyBPL = double.Parse(pMarginRpt.CurrencyBPL.ToString("N2"));
            Instance.UnRealisedAmount = double.Parse(pMarginRpt.UnRealisedAmount.ToString("N2"));
            Instance.MaxUnrealisedAmount = double.Parse(pMarginRpt.MaxUnrealisedAmount.ToString("N2"));
            Instance.MFEquityAmount = double.Parse(pMarginRpt.MFEquityAmount.ToString("N2"));
            Instance.NetOptionPremiumFO = double.Parse(pMarginRpt.NetOptionPremiumFO.ToString("N2"));
            Instance.NetOptionPremiumCurrency = double.Parse(pMarginRpt.NetOptionPremiumCurrency.ToString("N2"));
            Instance.CreditOptionAmountFO = double.Parse(pMarginRpt.CreditOptionAmountFO.ToString("N2"));
            Instance.CreditOptionAmountCurrency = double.Parse(pMarginRpt.CreditOptionAmountCurrency.ToString("N2"));

            // The additional and special margins for derivatives and currency are grouped here and
            // rounded like the rest.
            Instance.DerivativeAdditionalMargin = double.Parse(pMarginRpt.DerivativeAdditionalMargin.ToString("N2"));
            Instance.DerivativeSpecialMargin = double.Parse(pMarginRpt.DerivativeSpecialMargin.ToString("N2"));
            Instance.CurrencyAdditionalMargin = double.Parse(pMarginRpt.CurrencyAdditionalMargin.ToString("N2"));
            Instance.CurrencySpecialMargin = double.Parse(pMarginRpt.CurrencySpecialMargin.ToString("N2"));

            // added for Commodity
            Instance.AvailableFundsforCommodity = double.Parse(pMarginRpt.AvailableFundsforCommodity.ToString("N2"));
            // Commodity capital, margins, losses and option amounts are each rounded to two
            // decimals.
            Instance.StockCapitalCommodity = double.Parse(pMarginRpt.StockCapitalCommodity.ToString("N2"));
            Instance.AdditionalCapitalCommodity = double.Parse(pMarginRpt.AdditionalCapitalCommodity.ToString("N2"));
            Instance.CommoditySpanMargin = double.Parse(pMarginRpt.CommoditySpanMargin.ToString("N2"));
            Instance.CommodityExposureMargin = double.Parse(pMarginRpt.CommodityExposureMargin.ToString("N2"));
            Instance.CommoditySpecialMargin = double.Parse(pMarginRpt.CommoditySpecialMargin.ToString("N2"));
            Instance.CommodityAdditionalMargin = double.Parse(pMarginRpt.CommodityAdditionalMargin.ToString("N2"));
            Instance.CommodityM2MLoss = double.Parse(pMarginRpt.CommodityM2MLoss.ToString("N2"));
            Instance.CommodityBPL = double.Parse(pMarginRpt.CommodityBPL.ToString("N2"));
            Instance.NetOptionPremiumCommodity = double.Parse(pMarginRpt.NetOptionPremiumCommodity.ToString("N2"));
            Instance.CreditOptionAmountCommodity = double.Parse(pMarginRpt.CreditOptionAmountCommodity.ToString("N2"));

            //added for SLBM
            Instance.SLBMMarginUsed = double.Parse(pMarginRpt.SLBMMarginUsed.ToString("N2"));
            Instance.SLBMM2MLoss = double.Parse(pMarginRpt.SLBMM2MLoss.ToString("N2"));
            Instance.SLBMBPL = double.Parse(pMarginRpt.SLBMBPL.ToString("N2"));
            //added for MTF
            Instance.MtfMargin = double.Parse(pMarginRpt.MtfMargin.ToString("N2"));
            Instance.MtfLoss = double.Parse(pMarginRpt.MtfLoss.ToString("N2"));
        }

        /// <summary>
        /// Resets the shared instance's client code and the fields from LedgerBalance through
        /// AvailableFundsforFO. It leaves IsEquity and the currency, commodity, SLBM and MTF fields
        /// unchanged. After a call, those fields still show the last report's values until
        /// FillReportData runs again.
        /// </summary>
        public void ClearData()
        {
            // The code is set to an empty string, not null, so callers can still call string
            // methods on it after a reset.
            Instance.ClientCode = string.Empty;
            Instance.LedgerBalance = 0.00;
            Instance.InstrumentCapital = 0.00;
            Instance.InitialMarginPaid = 0.00;
            Instance.StockCapital = 0.00;
            Instance.AdditionalCapital = 0.00;
            Instance.EquityMarginUsed = 0.00;
            Instance.EquityM2MLoss = 0.00;
            Instance.EquityBPL = 0.00;
            Instance.DerivativeSpanMargin = 0.00;
            Instance.DerivativeExposureMargin = 0.00;
            Instance.DerivativeM2MLoss = 0.00;
            Instance.DerivativeBPL = 0.00;
            Instance.OptionSegment = 0.00;
            Instance.WithDrawnAmount = 0.00;
            Instance.MaxWithDrawalAmt = 0.00;
            Instance.FundTransferAmount = 0.00;
            Instance.MFIPOAmount = 0.00;
            // Assigning the integer literal 0 gives the same double value as 0.00 used on the
            // other lines.
            Instance.AvailableFundsForMFIPO = 0;
            Instance.AvailableFundsforWithDraw = 0.00;
            Instance.AvailableFundsforCash = 0.00;
            Instance.AvailableFundsforFO = 0.00;
        }
        #endregion
    }
}
