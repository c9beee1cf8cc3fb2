/*
 * Carries a one-char API-allowed flag and an Int32 available version after the message header.
 */
using System;
using System.Runtime.InteropServices;

namespace APILibrary
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TApiInfo
    {
        public TMessageHeader MessageHeader;
        public Char IsApiAllowed;
        public Int32 AvailableVersion;
    };
}
