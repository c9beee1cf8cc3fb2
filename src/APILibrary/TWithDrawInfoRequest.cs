/*
 * Packed shapes for withdrawal information: a request carrying a 20-char client code, a response
 * with a 16-bit record count and a flag, and a per-record TWithDrawInfo.
 */
using System;
using System.Runtime.InteropServices;

namespace APILibrary
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TWithDrawInfo
    {
        public UInt32 SRNo;
        public UInt32 ID;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] ClientId;

        /// <summary>
        /// RequestedTime is only 16 bits wide (0 to 65535) and Amount is an unsigned 32-bit whole
        /// number, so neither can hold a negative value.
        /// </summary>
        public UInt16 RequestedTime;
        public UInt32 Amount;
        public Char   Status;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TWithDrawInfoRequest
    {
        public TMessageHeader MessageHeader;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] ClientCode;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TWithDrawInfoResponse
    {
        public TMessageHeader MessageHeader;

        public UInt16 NumberOfRecords;

        public char Flag;
    }
}
