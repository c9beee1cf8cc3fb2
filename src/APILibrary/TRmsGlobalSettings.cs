/*
 * A single packed message carrying global risk settings after its header: percentages and limits
 * as doubles, per-segment maximum order quantity and value pairs, one-char switches and a 30-char
 * basket name. Because Pack = 1 leaves no padding, both ends must agree on this exact field order
 * and width for each value to land where it is read.
 */
using System;
using System.Runtime.InteropServices;

namespace APILibrary
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TRmsGlobalSettings
    {
        public TMessageHeader MessageHeader;

        public Int32  BidOfferUpdateSeconds;
        public Double BidOfferUpdatePercent;
        public Double LossPercentInCapital;
        public Double ProfitPercentInCapital;

        /// <summary>
        /// The Cash and FO groups mirror each other field for field, with five one-char flags each,
        /// and each flag marshals as a single byte under the default Ansi character set.
        /// </summary>
        public char CashNettBookedProfit;
        public char CashNettBookedLoss;
        public char CashNettM2MProfit;
        public char CashNettM2MLoss;
        public char CashValidateM2MwithNett;

        public char FONettBookedProfit;
        public char FONettBookedLoss;
        public char FONettM2MProfit;
        public char FONettM2MLoss;
        public char FOValidateM2MwithNett;

        public Double MinPercMPlusForStopLoss;
        public Double MinPercEPlusForStopLoss;

        /// <summary>
        /// Order limits come in quantity/value pairs for the base, FO, commodity and currency
        /// groups, with 64-bit quantities and double values.
        /// </summary>
        public Int64  MaxOrderQty;
        public Double MaxOrderValue;

        public Int64 FOMaxOrderQty;
        public Double FOMaxOrderValue;

        public Int64 CommodityMaxOrderQty;
        public Double CommodityMaxOrderValue;

        public Int64 CurrencyMaxOrderQty;
        public Double CurrencyMaxOrderValue;

        public UInt16 AllowedSegments;

        public Double ExposurePercent;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public char[] BasketName;
        public Double CDExposurePercent;
        public Double CommExposurePercent;
        public char StopSpreadExposureBenefit;
        public Int32 MaxOrderStaffTransactions;
        public Int32 ExpiryPlusMultiplierCheck;
        public char StopSpreadExposureBenefitNcdex;
        public char StopCloudRMSMargin;
        public Double PerLotBrokerage;
        public Double  MarginPlusOptionBuyPercent;

        public char AllowMemberCumulativeLimit;


        public UInt16 AllowCustomGTD;
        public Double BTSTCFSVarPercent;
        public Int32 TradePrice_M2M_Check_Seconds;

        public int OptionMinMargin;
        public int OptionBufferPcnt;
    }
}
