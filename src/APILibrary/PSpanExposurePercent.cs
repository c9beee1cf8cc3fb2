using System;
using System.Runtime.InteropServices;

namespace APILibrary
{
    // SPAN Exposure Exchange and Scrip File
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PSpanExposurePercent
    {
        /// <summary>
        /// SPAN exposure record. Commodities have no scrip code, so they are keyed by Symbol.
        /// </summary>
        public TMessageHeader MessageHeader;
        public Byte ExchangeCode;

        public Int32 ScripCode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public Char[] Symbol;				// Required For COmmodity  because no Scrip Code
        /// <summary>
        /// Widened to Int64. Peers must read 8 bytes here.
        /// </summary>
        public Int64 MarketLot;     // Bug - This has been made from Int32 to Int64
        public Double ExpMarginPercent;
        public Double SpanMarginPerLot;     // This has been added for Occ Test                
        public Double ExpMarginPerLot;      // This has been added for Occ Test
        public Double ClosePrice;           // This has been added for Occ Test
        public UInt32 ExpiryDate;           // This as been added for Occ Test
    };
}
