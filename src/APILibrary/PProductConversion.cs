using System;
using System.Runtime.InteropServices;

namespace APILibrary
{
    /// <summary>
    /// Product conversion record. RMS fills the from and to product codes before it is passed on.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PProductConversion
    {
        public TMessageHeader MessageHeader;
        public Byte ExchangeCode;
        public Int32 ScripCode;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public Char[] MemberCode;
        // Rms populates this before passing it to apigtw 
        public Int32 FromProductCode;
        public Int32 ToProductCode;
        public Int64 Qty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string TerminalID;
        public char BuySell;
        public Int32 RecordDate;
        /// <summary>
        /// Not needed when the record is inserted as an error.
        /// </summary>
        public Int32 ErrorCode;			//  For error insertion it is not required
    }
}
