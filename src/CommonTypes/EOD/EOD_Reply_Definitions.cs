/*
 * Defines fixed binary layouts for end-of-day data, login, handshake, corporate action, chart,
 * chat and feedback records, for interop marshaling to and from raw bytes. Every struct uses
 * sequential layout with Pack = 1, so fields sit back to back with no padding. With the default
 * ANSI character set, each char and each ByValArray char element takes one byte. Text is held in
 * fixed-width char arrays, often preceded by a one-byte length field.
 */
using System;
using System.Runtime.InteropServices;

namespace CommonTypes.EOD
{
    /// <summary>
    /// Marshals to 42 bytes: 20 + 1 + 1 + 15 + 1 + 4. FELength is the one-byte length stored just
    /// before the 15-character FEUserID.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TEODRequestHeaderRecord
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] ConnectionId;
        public byte AccountType;
        public byte FELength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
        public char[] FEUserID;
        public byte RequestType;
        public Int32 RequestLen;
    }

    /// <summary>
    /// Marshals to 76 bytes, ending with the 6-byte nested EODReplyHeaderRecord. ErrorString is a
    /// 20-byte ByValTStr, which keeps room for a terminating null, so at most 19 characters
    /// survive. Its length byte comes after it rather than before.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TEODReplyHeaderRecord
    {
        public byte ReplyType;
        public byte AccountType;
        public char ChatUserType;
        public UInt16 ErrorCode;
        public UInt16 ReplyRecSize;
        public UInt16 ReplyCnt;
        public Int32 ReplyLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] ConnectionId;
        public byte FEUserIDLength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
        public char[] FEUserID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string ErrorString;

        public byte ErrorStringLength;
        public EODReplyHeaderRecord EODRplyHdr;
    }

    /// <summary>
    /// 6 bytes when marshaled: a one-byte Exch, a four-byte ScripCode and a one-byte Compressed.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct EODReplyHeaderRecord
    {
        public char Exch;
        public Int32 ScripCode;
        public byte Compressed;
    }


    public enum TEODServerRequest : int
    {
        esrGetStockNewsURl = 82
    };

    /// <summary>
    /// 8 bytes per detail entry: an int DtM and a float Rate.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ColorFulChartsDetailRec
    {
        public int DtM;
        public float Rate;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ColorfulChartsCompleteRecord
    {
        public byte StrategyType;
        public char Exch;
        public Int32 Code;
        public UInt16 Count;
    }

    /// <summary>
    /// The detail array has no MarshalAs size, unlike the fixed char arrays, so its length is not
    /// fixed by the layout. Count in the header record is a UInt16, at most 65535.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ColourfulChartsReplyRec
    {
        public ColorfulChartsCompleteRecord ColourfulChartCompleteRec;
        public ColorFulChartsDetailRec[] ColourfulChartDetailRec;
    }


    /// <summary>
    /// Marshals to 51 bytes. The user id (15), version (10) and client IP (15) are each a length
    /// byte followed by a fixed buffer, with two Int32 fields between version and IP.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct LoginRequestRecord
    {
        public byte FEIDLength;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
        public char[] FEUserID;
        public byte VersionLength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public char[] Version;
        public Int32 Dummy1;
        public Int32 Dummy2;
        public byte ClientIPLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
        public char[] ClientIP;
    }
    
    /// <summary>
    /// 40 bytes; FEUserName has 20 characters but, unlike FEUserID, no length byte before it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct LoginReplyRecord
    {
        public byte FEUserIDLength;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
        public char[] FEUserID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] FEUserName;
        public short Reserved1;
        public byte HandShake;
        public byte ConnectionFlag;
    }

    /// <summary>
    /// 58 bytes; matches TEODRequestHeaderRecord except that a length-prefixed 16-character Account
    /// takes the place of the single AccountType byte.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TEODMsgRecord
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] ConnectionId;
        public byte FELength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
        public char[] FEUserID;
        public byte AccountLength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] Account;
        public byte RequestType;
        public int RequestLen;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TEODHandshakeRecord
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public char[] HandShakeRply;
    }

    /// <summary>
    /// 4 bytes; ExchDate is a 16-bit unsigned value, 0 to 65535.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TEODLastDateRecord
    {
        public char Exch;
        public char ExchType;
        public UInt16 ExchDate;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct TEODLastDateRequestRec
    {
        public char Junk;
    }

    /// <summary>
    /// 9 bytes with 16-bit dates, whereas TEODIntraRequestRecord uses 32-bit dates and takes 13
    /// bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TEODDataRequestRecord
    {
        public char Exch;
        public Int32 ScripCode;
        public UInt16 FromDate;
        public UInt16 ToDate;
    }

    /// <summary>
    /// 13 bytes: the data request layout plus an Int32 IDNum.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TEODCorpActRequestRecord
    {
        public char Exch;
        public Int32 ScripCode;
        public UInt16 FromDate;
        public UInt16 ToDate;
        public Int32 IDNum;
    }

    /// <summary>
    /// 22 bytes: 1 + 4 + 2 + 1 + 2 + 2 + 2 + 4 + 4.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TEODCorpActReplyRecord
    {
        public char Exch;
        public Int32 ScripCode;
        public UInt16 CADate;
        public char CAType;
        public UInt16 NewQty;
        public UInt16 OldQty;
        public UInt16 Premium;
        public float Factor;
        public Int32 IDNum;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 22)]
    public struct TEODDataReplyRecord
    {
        public UInt16 TradeDate;
        public float Open;
        public float High;
        public float Low;
        public float Close;
        public Int64 Qty;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TEODIntraRequestRecord
    {
        public char Exch;
        public Int32 ScripCode;
        public Int32 FromDate;
        public Int32 ToDate;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 22)]
    public struct TEODIntraDayReply
    {
        public Int32 TradeDate;
        public float Open;
        public float High;
        public float Low;
        public float Close;
        public Int32 Qty;
    }

    /// <summary>
    /// Symbol is a String with no MarshalAs attribute, so unlike the char arrays it is not laid out
    /// as an inline fixed-length buffer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TEODGetMonthlyExpiry
    {
        public String Symbol;
        public Int32 Token;
        public Int64 Expiry;
    }

    /// <summary>
    /// 119 bytes; every text field is fixed-width with no length byte.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TEODOpportunityGeneratedOrder
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] ClientCode;
        public byte ExchangeCode;
        public Int32 ScripCode;
        public char BuyOrSell;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 26)]
        public char[] OrderNo;
        public Int32 OrderQty;
        public float Price;
        public float SuggestedPrice;
        public Int32 CallType;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
        public char[] UniqueOrderId;
        public Int32 LastModifiedTime;
        public Int32 DiscQty;
        public Int32 ProductType;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] TerminalId;
    }
    
    /// <summary>
    /// 328 bytes. Each text is a length byte plus a fixed buffer, and the message buffer holds 250
    /// characters. Exch is a byte here while other records use char; both take one byte.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ChatSignalMessageRecord
    {
        public byte Exch;
        public Int32 Code;
        public float Rate;
        public byte Reserved;
        public byte SignalLength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] Signal;
        public byte SenderLength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] Sender;
        public byte ReceiverLength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] Receiver;
        public byte MsgStringLength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 250)]
        public char[] MsgString;
        public Int32 Msgtime;
    }

    /// <summary>
    /// 334 bytes: the ChatSignalMessageRecord layout with MsgType and TGSignaltype in front and
    /// SLRate after Rate.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ChatTradeGuideSignalRecord
    {
        public char MsgType; 
        public byte TGSignaltype;
        public char Exch;
        public int Code;
        public float Rate;
        public float SLRate;
        public byte Reserved;
        public byte SignalLength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] Signal;
        public byte SenderLength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] Sender;
        public byte ReceiverLength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] Receiver;
        public byte MsgStringLength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 250)]
        public char[] MsgString;
        public Int32 Msgtime;
    }


    /// <summary>
    /// 6 bytes with Pack = 1; default packing would pad after the UInt16 to 8 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct AccessArray
    {
        public Int32 Id;
        public UInt16 Instances;
    }

    /// <summary>
    /// 21 bytes: a length byte and a 20-character client code; TEODClientFeedbackRecord adds three
    /// shorts for 27.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RequestTGSClientStockSelectionOrFeedback
    {
        public byte ClientCodeLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] ClientCode;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TEODClientFeedbackRecord
    {
        public byte ClientCodeLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] ClientCode;
        public short TrainingRating;
        public short TrainerRating;
        public short ContentRating;
    }

    /// <summary>
    /// 5 bytes; its fields are internal, so code outside this assembly cannot set them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ChatMessage
    {
         internal Int32 sendTime;
         internal byte MsgLen;
    }
}
