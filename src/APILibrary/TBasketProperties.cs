/*
 * A shorter basket record: basket name, exchange and scrip, with intraday and MTF margin percents
 * and a one-char update type.
 */
using System;
using System.Runtime.InteropServices;

namespace APILibrary
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TBasketProperties
    {
        public TMessageHeader MessageHeader;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public Char[] BasketName;

        public Byte ExchangeCode;

        public Int32 ScripCode;

        public Double IntraMarginPercent;

        public Double MtfMarginPercent;

        // Added For Updation
        public Char UpdateType;

    };
}
