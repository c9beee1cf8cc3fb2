/*
 * Describes one scrip's settings within a named basket on an exchange: intraday and delivery
 * margin percents, haircut percents in several categories for each segment, a margin-plus percent,
 * single-char flags and an MTF margin percent. Because the layout is packed and sequential, each
 * Double's offset depends on every field before it.
 */
using System;
using System.Runtime.InteropServices;

namespace APILibrary
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TBasketInstrument
    {
        public TMessageHeader MessageHeader;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public Char[] BasketName;

        public Byte ExchangeCode;

        public Int32 ScripCode;

        public Double IntraMarginPercent;

        public Double DelMarginPc;

        public Double HairCutIntradayPOA;

        public Double HairCutIntradayDebit;

        public Double HairCutIntradayOS;

        public Double HairCutIntradayCollateral;

        public Double HairCutIntradayNBFC;

        public Double HairCutDeliveryPOA;

        public Double HairCutDeliveryDebit;

        public Double HairCutDeliveryOS;

        public Double HairCutDeliveryCollateral;

        public Double HairCutDeliveryNBFC;

        public Double HairCutFOPOA;

        public Double HairCutFODebit;

        public Double HairCutFOOS;

        public Double HairCutFOCollateral;

        public Double HairCutFONBFC;

        public Double HairCutCurrencyPOA;

        public Double HairCutCurrencyDebit;

        public Double HairCutCurrencyOS;

        public Double HairCutCurrencyCollateral;

        public Double HairCutCurrencyNBFC;

        /// <summary>
        /// The CFS haircuts break the POA, Debit, OS, Collateral, NBFC order used by the other
        /// segments: they run POA, OS, Coll, Debit, then two MTF values and BTST before NBFC. Code
        /// that copies them must therefore map fields by name, not by position.
        /// </summary>
        public Double HairCutCFSPOA;

        public Double HairCutCFSOS;

        public Double HairCutCFSColl;

        public Double HairCutCFSDebit;

        public Double HairCutCFSMTFDebit;

        public Double HairCutCFSMTFOS;

        public Double HairCutCFSBTST;

        public Double HairCutCFSNBFC;
        public Double HairCutMTFPOA;

        public Double HairCutMTFDebit;

        public Double HairCutMTFOS;

        public Double HairCutMTFCollateral;

        public Double HairCutMTFNBFC;

        public Double MarginPlusPercent;  // MSDC I

        public Char CashCarry;              // MSDC I

        public Char ExcludeAddCapital;      // MSDC I

        /// <summary>
        /// MTFMarginPercent follows Status as the last field, so its offset depends on all the
        /// preceding fields, including the three single-char flags.
        /// </summary>
        public Char Status;

        // Gateway Rule - This should come for cash Segment with Scripcode=0. 
        public Double MTFMarginPercent;
    };
}
