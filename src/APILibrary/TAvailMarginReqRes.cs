/*
 * Carries a client code and its available margin, plus a Boolean that marshals as a 4-byte BOOL by
 * default.
 */
using System;
using System.Runtime.InteropServices;

namespace APILibrary
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TAvailMarginReqRes
    {
        public TMessageHeader MessageHeader;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public Char[] ClientCode;   // Same As MemberCode

        public Double AvailableMargin;

        public Boolean IsForMFIPO;
    };
}
