/*
 * A single packed struct serves as both request and reply for a client's scrip quantity with a
 * from-product and a to-product byte. Qty is a signed 64-bit count.
 */
using System;
using System.Runtime.InteropServices;

namespace APILibrary
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TProductConversionRequestResponse
    {
        public TMessageHeader MessageHeader;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] ClientCode;

        public Int32 ScripCode;
        public byte ExchangeCode;
        public byte FromProduct;
        public byte ToProduct;
        public Int64 Qty;
    }
}
