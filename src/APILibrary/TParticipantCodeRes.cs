/*
 * Request, per-record and response shapes for participant codes. The request is a bare message
 * header, and the response adds a 16-bit record count from 0 to 65535. Each TParticipantCodeData
 * record pairs a 20-char client code and a 12-char participant ID with an exchange byte.
 */
using System;
using System.Runtime.InteropServices;

namespace APILibrary
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TParticipantCodeReq
    {
        public TMessageHeader MessageHeader;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TParticipantCodeData
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] ClientCode;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public char[] ParticipantID;

        public byte ExchangeCode;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TParticipantCodeRes
    {
        public TMessageHeader MessageHeader;
        public UInt16 NumberOfRecords;
    }
}
