/*
 * Declares fixed-layout structs that mirror a binary message format: request, response and
 * broadcast payloads, plus detail records that carry no header of their own. With Pack = 1 no
 * padding is inserted, and under the default ANSI character set each char and char-array element
 * marshals to one byte. Each struct's marshalled size is therefore the plain sum of its field
 * widths. Most request and response structs begin with an embedded 45-byte TMessageHeader, while
 * broadcast packets begin with TBCastMessageHeader. Field order and types are the wire layout, so
 * reordering, widening or inserting a field shifts every later offset.
 */
using System;
using System.Runtime.InteropServices;

namespace APILibrary
{
    /// <summary>
    /// Marshals to 45 + 20 + 20 + 8 + 8 = 101 bytes, and both quantities are 64-bit.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TBuyBackAndCollatralUpdate
    {
        /// <summary>
        /// The header is embedded by value, so its 45 bytes come first and ScripIsInNo starts at
        /// offset 45.
        /// </summary>
        public TMessageHeader MessageHeader;

        /// <summary>
        /// ByValArray copies exactly SizeConst elements inline. A managed array shorter than 20
        /// makes Marshal.StructureToPtr throw, so the array must be allocated at full length before
        /// sending.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] ScripIsInNo;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] MemberCode;

        public long BuyBackQty;

        public long CollatralQty;
    }

    /// <summary>
    /// Consists of the header alone, 45 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TBwPayloadUserSettingRequest
    {
        public TMessageHeader MessageHeader;
    }

    /// <summary>
    /// Marshals to 45 + 20 + 4 + 4 + 1 + 6 × 4 = 98 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TBwPayloadUserSettingResponse
    {
        public TMessageHeader MessageHeader;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] ClientCode;

        public int ExchStartTimeStamp;

        public int ExchStopTimeStamp;

        /// <summary>
        /// This one-byte flag sits at offset 73, so LatencyThreshold starts at 74. Only Pack = 1
        /// allows that unaligned int without padding.
        /// </summary>
        public char IsGlobalSwitchOn;

        public int LatencyThreshold;

        public int ServerTimeStamp;

        public int DBSyncInterval;

        public int BWCnfrmTimeInterval;

        public int BWCnfrmDiaVisibilityCount;

        public int BWCnfrmStickyDismissTime;
    }

    /// <summary>
    /// Marshals to 45 + 20 + 16 + 16 = 97 bytes. The password fields are 16 bytes, narrower than
    /// the 20-byte UserId.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TChangePwdRequest
    {
        public TMessageHeader MessageHeader;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] UserId;              //20   

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] Password;            //16

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] NewPassword;         //16
    }

    /// <summary>
    /// Marshals to 45 + 2 = 47 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TChangePwdResponse
    {
        public TMessageHeader MessageHeader;

        public short PwdValidityDays;      //2
    }

    /// <summary>
    /// This detail record has no header and marshals to 20 + 30 + 1 + 1 = 52 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TClientCodeData
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] ClientCode;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public char[] ClientName;

        public char Isfavourite;

        public char IsNonPOA;
    }

    /// <summary>
    /// Header only, 45 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TClientCodeReq
    {
        public TMessageHeader MessageHeader;
    }

    /// <summary>
    /// Marshals to 45 + 2 = 47 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TClientCodeRes
    {
        public TMessageHeader MessageHeader;

        /// <summary>
        /// A ushort caps the count at 65,535, unlike the int record counts in the other update
        /// structs.
        /// </summary>
        public ushort NumberOfRecords;
    }

    /// <summary>
    /// This detail record has no header and marshals to 20 + 20 + 1 = 41 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TClientDealerMapDetail
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] ClientCode;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] DelearCode;

        public char Status;
    }

    /// <summary>
    /// Marshals to 45 + 4 = 49 bytes, the same shape as the other header-plus-NoOfRecords structs.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TClientDelearMapping
    {
        public TMessageHeader MessageHeader;

        public int NoOfRecords;
    }

    /// <summary>
    /// Marshals to 45 + 20 + 20 + 10 × 8 = 165 bytes. Every quantity is a 64-bit long, including
    /// the four fields that have no width comment.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TClientInstrumentDP
    {
        public TMessageHeader MessageHeader;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] ScripIsInNo;    //20

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] MemberCode;    //20

        public long TotalQty;    //8

        public long POAQty;    //8

        public long OutstandingQty;    //8

        public long DebitQty;    //8

        public long CollateralQty;    //8

        public long NonPoaQty;    //8

        public long MTFOutstandingQty;

        public long MTFDebitQty;

        public long BTSTQty;

        public long NBFCQty;
    }

    /// <summary>
    /// Marshals to 135 bytes: 45 + 20 + 1 + 4, then six 8-byte limit fields, then 1 + 8 + 8. Amount
    /// limits are doubles and quantity limits are longs here, whereas TInstrument carries its
    /// limits as 32-bit ints.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TClientInstrumentLimit
    {
        public TMessageHeader MessageHeader;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] MemberCode;       //MaxSize=20

        /// <summary>
        /// A single byte, so exchange codes above 255 cannot be represented in this struct.
        /// </summary>
        public byte ExchangeCode;       //MaxSize=1

        public int ScripCode;           //MaxSize=4

        public double LimitNetAmount;   //MaxSize=8

        public long LimitNetQty;

        public double LimitBuyAmount;   //MaxSize=8

        public long LimitBuyQty;

        public double LimitSellAmount;  //MaxSize=8

        public long LimitSellQty;
        
        public char Status;

        public double PerClientAmount;

        public long PerClientQty;
    };

    /// <summary>
    /// This detail record has no header and marshals to 20 + 4 = 24 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TClientNormalShortSellSquareOffException
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] ClientCode;

        public int NormalShortSellSquareOffException;
    }

    /// <summary>
    /// This detail record has no header and marshals to 20 + 1 = 21 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TClientSuspendDetail
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] ClientCode;

        public char IsSuspended;
    }

    /// <summary>
    /// Marshals to 49 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TClientSuspendUpdate
    {
        public TMessageHeader MessageHeader;

        public int NoOfRecords;
    };

    /// <summary>
    /// This detail record has no header and marshals to 20 + 4 = 24 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TClientSuspensionRuleDetial
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] ClientCode;

        public int SuspensionRule;
    }

    /// <summary>
    /// Marshals to 49 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TClientSuspensionRuleUpdate
    {
        public TMessageHeader MessageHeader;

        public int NoOfRecords;
    };

    /// <summary>
    /// Marshals to 45 + 20 + 20 + 8 + 1 = 94 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TDPBTSTPledgeQtyUpdate
    {
        public TMessageHeader MessageHeader;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] ScripIsInNo;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] MemberCode;

        public long BTSTPledgeQty;

        /// <summary>
        /// Operation is a single one-byte char at the end, so it sits at offset 93.
        /// </summary>
        public char Operation;
    }

    /// <summary>
    /// Marshals to 45 + 20 + 20 + 8 + 1 + 1 = 95 bytes. It is the same shape as
    /// TDPBTSTPledgeQtyUpdate plus a trailing RecordType byte.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TDPBuyBackUpdate
    {
        public TMessageHeader MessageHeader;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] ScripIsInNo;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] MemberCode;

        public long BuyBackQty;

        public char Operation;

        public char RecordType;
    }

    /// <summary>
    /// This detail record has no header. It marshals to 298 bytes: 40 bytes of codes, three longs,
    /// a 40-byte name, then twenty-four 8-byte numeric fields and a 2-byte ExchangeCode.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TDPHoldingData
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] ClientCode;       

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] ScripIsInNo;       

        public long DPQty;                  //8

        public long BlockedQty;             //8

        public long TradedQty;

        /// <summary>
        /// ScripName is the widest text field in this record, 40 one-byte chars, at offset 64.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public char[] ScripName;

        public double HairCut;              //8

        public double LTP;                  //8

        public double ValueAtLTP;           //8

        public double BuyAvgPrice;          //8

        public long POAQty;                 //8

        public long CollateralQty;                 //8

        public long OutStandingQty;                 //8

        public long DebitStockQty;                 //8
      
        public long NonPoaQty;
       
        public long RmsSellingQty;

        public long CommodtyQty;

        public double ClosePrice;

        public double DPValueAHC;

        public long MTFDebitQty;

        public long MTFOutStandingQty;

        public double CFSReceived;

        public long BTSTQty;

        public long BTSTTradedQty;

        public long BTSTBlockedQty;

        public long BuyBackQty;

        public long TPinQty;

        public long SlbmQty;

        public long NbfcQty;

        public long BTSTPledgeQty;

        /// <summary>
        /// ExchangeCode is a 2-byte short here, while most other structs use a 1-byte byte. Copying
        /// it between struct types needs an explicit conversion, not a raw byte copy.
        /// </summary>
        public short ExchangeCode;
    }

    /// <summary>
    /// Marshals to 45 + 20 + 20 + 4 = 89 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TDPHoldingReportReqRes
    {
        public TMessageHeader MessageHeader;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] ClientCode;    //20

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] ScripIsInNo;    //20

        public int NumberOfRecords;  //4
    }

    /// <summary>
    /// Marshals to 45 + 20 + 20 + 8 = 93 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TDPPoaUpdate
    {
        public TMessageHeader MessageHeader; 

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] ScripIsInNo;    

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] MemberCode;   

        public long NonPoaQty;      
    }

    /// <summary>
    /// Marshals to 49 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TDPPoaUpdateCount
    {
        public TMessageHeader MessageHeader;
        public int NoOfRecords;
    }

    /// <summary>
    /// Unlike its neighbours, this struct has no StructLayout attribute. It takes the default
    /// sequential layout of a C# struct and holds only the header.
    /// </summary>
    public struct TExpiryPlusSettingRequest
    {
        public TMessageHeader MessageHeader;
    }

    /// <summary>
    /// Marshals to 45 + 13 × 4 = 97 bytes. Every setting is a 32-bit int.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TExpiryPlusSettingResponse
    {
        public TMessageHeader MessageHeader;

        public int MaxSellPriceExpiryDay;

        public int MaxSellPriceNonExpiryDay;

        public int MaxTriggerPriceNifty;

        public int MaxTriggerPriceBankNifty;

        public int MaxSquareoffTimes;

        public int MaxTriggerPriceBuyNifty;

        public int MaxTriggerPriceBuyBankNifty;

        public int FirstTriggerPriceBuyNifty;

        public int FirstTriggerPriceBuyBankNifty;

        public int SecondTriggerPriceBuyNifty;

        public int SecondTriggerPriceBuyBankNifty;

        public int MaxTriggerPricePercentBuyNifty;

        public int MaxTriggerPricePercentBuyBankNifty;
    }

    /// <summary>
    /// Header only, 45 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TExposureRecalculate
    {
        public TMessageHeader MessageHeader;
    }

    /// <summary>
    /// Marshals to 45 + 4 + 4 + 4 × 1 + 5 × 8 = 97 bytes. The doubles start at offset 57.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TExtraloginInfo
    {
        public TMessageHeader MessageHeader;       

        public int NSEFOExpDate;

        public int NSECDExpDate;

        public char IsDristhi;

        public char IsAlgo;

        public char IsAverageFlag;

        public char NonPOAClient;

        public double LmtOrdMktProtectionIndex;

        public double LmtOrdMktProtectionStock;

        public double LmtOrdMktProtectionComm;

        public double LmtOrdMktProtectionCurr;

        public double LmtOrdMktProtectionCash;
    }

    /// <summary>
    /// Marshals to 45 + 20 + 100 = 165 bytes. EmailOrMobile is the largest text field among the
    /// request structs.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TForgotPwdRequestResponse
    {
        public TMessageHeader MessageHeader;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] UserId;              //20

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public char[] EmailOrMobile;

    }

    /// <summary>
    /// This broadcast body has no header and marshals to 1 + 2 + 5 + 2 + 240 = 250 bytes. BranchNo
    /// starts at the unaligned offset 1.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TGeneralMessageInfo
    {
        public byte ExchangeCode;
        public short BranchNo;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public char[] BrokerNo;
        public short ActionType;                //MaxSize=2
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 240)]
        public char[] BMessage;
    }

    /// <summary>
    /// It starts with TBCastMessageHeader rather than TMessageHeader, and the 250-byte info block
    /// follows with no padding.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TGeneralMessagePacket
    {
        public TBCastMessageHeader BCastMessageHeader;

        public TGeneralMessageInfo GeneralMessageInfo;

    }

    /// <summary>
    /// Marshals to 178 bytes. Many one-byte char flags are interleaved with ints and doubles, so
    /// nearly every numeric field after offset 51 is unaligned, which Pack = 1 permits.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TInstrument
    {
        public TMessageHeader MessageHeader;

        public byte ExchangeCode;              //1

        public int ScripCode;                  //4

        public char IsSuspended;               //1  

        public int LimitBuyQty;                //4

        public int LimitSellQty;               //4

        public int LimitNettQty;               //4

        /// <summary>
        /// The amount limits here are 32-bit ints, not doubles, so they hold only whole values up
        /// to 2,147,483,647.
        /// </summary>
        public int LimitBuyAmt;                //4

        public int LimitSellAmt;               //4

        public int LimitNettAmt;               //4

        public char AllowSquareoff;            //1

        public double FOExposurePercent;       //8

        public double FOMarginPlusPercent;     //8

        public double FOValuePlusPercent;      //8

        /// <summary>
        /// An unsigned 4-byte value, ranging from 0 to 4,294,967,295.
        /// </summary>
        public uint MaxQtyPerOrder;            //4

        public char IsBanScrip;                //1

        public char OrderTypeFlag;             //1

        /// <summary>
        /// Sno is a 2-byte ushort at offset 106.
        /// </summary>
        public ushort Sno;                     //2

        public char IsIlLiquidScrip;           //1

        public char CashAndCarry;              //1

        public char ExcludeAddCapital;         //1

        public double AdditionalLongMargin;

        public double AdditionalShortMargin;

        public double SpecialLongMargin;

        public double SpecialShortMargin;

        public char IsOnlyLimitOrderAllowed;   //1

        public double PerClientAmnt;

        public int PerClientQty;               //4;

        public char IsExpiry;                  //1

        public char StaggeredPeriodScrip;      //1

        public char MPVPAllowSqOff;            //1

        public double PerClientAmntHNI;

        public int PerClientQtyHNI;            //4;

        public char IsCustomGTD;               //1

        public int ValuePlusAmt;               //4;

        public char IsCashEquivalentScrip;     //1

        public char IsCCApprovedScrip;         //1
    }

    /// <summary>
    /// This broadcast record has no header and marshals to 1 + 1 + 4 + 4 = 10 bytes. It shares its
    /// first six bytes (Type, ExchangeCode, ScripCode) with the other two broadcast records below.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TInstrumentLTPBCast
    {
        public char Type;

        public byte ExchangeCode;

        public int ScripCode;

        /// <summary>
        /// A 4-byte float keeps about seven significant decimal digits, so a price such as
        /// 12345.675 may not round-trip exactly.
        /// </summary>
        public float LTP;
    }

    /// <summary>
    /// Marshals to 1 + 1 + 4 + 4 + 4 = 14 bytes, with Type at offset 0 as in the LTP record.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TInstrumentLimitBCast
    {
        public char Type;

        public byte ExchangeCode;

        public int ScripCode;

        public float LCL;

        public float UCL;
    }

    /// <summary>
    /// Marshals to 14 bytes, the same size and leading layout as TInstrumentLimitBCast, with two
    /// float bounds after ScripCode.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TInstrumentTradeExecutionRangeRecord
    {
        public char Type;

        public byte ExchangeCode;

        public int ScripCode;

        public float TERHighRange;

        public float TERLowRange;
    }

    /// <summary>
    /// Marshals to 150 bytes. GlobalIPAddress is inserted after IPAddress, so MacAddress moves from
    /// offset 97 (in TLoginRequest) to 113. VersionNo and PanOrDOB shift by 16 bytes as well.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TLoginRequestModified
    {
        public TMessageHeader MessageHeader;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] UserId; //20

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] Password;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] IPAddress;   //16

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] GlobalIPAddress; //16

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] MacAddress;   //20

        public int VersionNo;      //4

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
        public char[] PanOrDOB; //13

    }

    /// <summary>
    /// Marshals to 45 + 20 + 16 + 16 + 20 + 4 + 13 = 134 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TLoginRequest
    {
        public TMessageHeader MessageHeader;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] UserId; //20

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] Password;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] IPAddress;   //16

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] MacAddress;   //20

        public int VersionNo;      //4

        /// <summary>
        /// PanOrDOB is 13 bytes, which leaves the struct at an odd total length. That is fine under
        /// Pack = 1.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
        public char[] PanOrDOB; //13

    }

    /// <summary>
    /// Marshals to 96 bytes. The two char flags at offsets 73 and 74 make SessionNo start unaligned
    /// at 75.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TLoginResponse
    {
        public TMessageHeader MessageHeader;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] UserId;             //20

        public short UserType;                   //2

        public short PwdValidityDays;             //2

        public int LastLogonDateTime;           //4

        public char FirstTimeLogin;            //1

        public char PwdExpired;                //1

        public int SessionNo;                  //4

        public int ExchangeRights;

        public int MaxScripCount;

        public int SleepBetweenOrders;

        public int AvailableVersion;

        public char IsBCastFensatix;
    }

    /// <summary>
    /// Marshals to 45 + 12 + 1 + 4 = 62 bytes. MemberCode here is 12 bytes rather than the 20 used
    /// in other structs, and msgLength is the last declared field.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TM2Mmessage
    {
        public TMessageHeader MessageHeader;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public char[] MemberCode;

        public char PopupAllowed;

        public int msgLength;

    }

    /// <summary>
    /// Marshals to 45 + 20 + 1 + 4 + 3 × 8 + 1 = 95 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TMarginExceptionInstrument
    {
        public TMessageHeader MessageHeader;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] MemberCode;    //20

        public byte ExchangeCode;    //1

        public int ScripCode; //4

        public double IntraMarginPercent;

        public double DelMarginPc;

        public double MarginPlusPercent;

        public char Status;

    }

    /// <summary>
    /// Marshals to 45 + 20 + 4 = 69 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TMarginReportRequest
    {
        public TMessageHeader MessageHeader;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] ClientCode;

        /// <summary>
        /// A bool without MarshalAs marshals as a 4-byte Win32 BOOL, not one byte. IsEquity
        /// therefore occupies 4 bytes.
        /// </summary>
        public bool IsEquity;
    }

    /// <summary>
    /// Marshals to 45 + 4 + 20 + 66 × 8 = 597 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TMarginReportResponse
    {
        public TMessageHeader MessageHeader;

        /// <summary>
        /// IsEquity precedes ClientCode here but follows it in the request. It is also a 4-byte
        /// BOOL, so ClientCode starts at offset 49.
        /// </summary>
        public bool IsEquity;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] ClientCode;            //20

        public double LedgerBalance;             //8

        public double InstrumentCapital;             //8

        public double InitialMarginPaid;             //8

        public double StockCapital;                  //8

        public double AdditionalCapital;             //8

        public double EquityMarginUsed;              //8

        public double EquityM2MLoss;                 //8

        public double EquityBPL;             //8

        public double DerivativeSpanMargin;          //8

        public double DerivativeExposureMargin;      //8

        public double DerivativeM2MLoss;            //8

        public double DerivativeBPL;         //8

        public double OptionSegment;

        public double WithDrawnAmount;

        public double MaxWithDrawalAmt;

        public double FundTransferAmount;

        public double MFIPOAmount;

        public double AvailableFundsForMFIPO;

        public double AvailableFundsforWithDraw;

        public double AvailableFundsforCash;

        public double AvailableFundsforFO;

        public double AvailableFundsforCurrency;

        public double AdditionalCapitalFO;

        public double AdditionalCapitalCurrency;

        public double StockCapitalFO;

        public double StockCapitalCurrency;

        public double StockCapitalDelivery;

        public double CreditLimit;

        public double CurrencySpanMargin;

        public double CurrencyExposureMargin;

        public double CurrencyM2MLoss;

        public double CurrencyBPL;

        public double UnRealisedAmount;

        public double MaxUnrealisedAmount;

        public double MFEquityAmount;

        public double NetOptionPremiumFO;

        public double NetOptionPremiumCurrency;

        public double CreditOptionAmountFO;

        public double CreditOptionAmountCurrency;

        public double DerivativeSpecialMargin;

        public double DerivativeAdditionalMargin;

        public double CurrencySpecialMargin;

        public double CurrencyAdditionalMargin;

        public double AvailableFundsforCommodity;

        public double StockCapitalCommodity;

        public double AdditionalCapitalCommodity;

        public double CommoditySpanMargin;

        public double CommodityExposureMargin;

        public double CommoditySpecialMargin;

        public double CommodityAdditionalMargin;

        public double CommodityM2MLoss;

        public double CommodityBPL;

        public double NetOptionPremiumCommodity;

        public double CreditOptionAmountCommodity;

        public double SLBMMarginUsed;

        public double SLBMBPL;

        public double SLBMM2MLoss;

        public double MtfMargin;

        public double MtfLoss;

        public double Brokerage;

        public double AvailableFundsforShortage;

        public double StockCapitalCash;

        public double StockCapitalApproved;

        public double ScripCapitalCash;

        public double MFEquityAmountCash;

        public double MFEquityAmountApproved;
    }

    /// <summary>
    /// This depth level has no header and marshals to 4 × 4 + 2 + 2 = 20 bytes. Rates are stored as
    /// ints, like the touchline fields.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TMarketDepthData
    {
        public int BuyRate;

        public int BuyQty;

        public int SellRate;

        public int SellQty;

        public short BuyNoOfOrders;

        public short SellNoOfOrders;
    }

    /// <summary>
    /// Header only, 45 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TMaxSqOffClientRequest
    {
        public TMessageHeader MessageHeader;
    }

    /// <summary>
    /// Marshals to 45 + 4 + 8 + 8 = 65 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TMaxSqOffClientResponse
    {
        public TMessageHeader MessageHeader;

        public int MaxSqOffClient;

        public Double CurrencyM2MciruitFilter;

        public Double CapitalM2McircuitFilter;
    }

    /// <summary>
    /// Marshals to 45 bytes, with no padding between fields. Offsets: MessageCode 0, MessageLength
    /// 2, ChannelId 6, ClientId 7, TimeStamp 27, ErrorCode 31, ErrorMessageLength 35,
    /// NumberOfDecimals 39, Source 40, ClientDispatcherID 41.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TMessageHeader
    {
        public ushort MessageCode;       //2

        public int MessageLength;       //4

        public byte ChannelId;          //1

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] ClientId;  //20

        public int TimeStamp;           //4

        public int ErrorCode;           //4

        public int ErrorMessageLength;  //4

        public byte NumberOfDecimals;   //1

        public char Source;             //1

        /// <summary>
        /// This field has no width comment, but it adds 4 bytes and brings the header from 41 to
        /// 45.
        /// </summary>
        public int ClientDispatcherID;
    }

    /// <summary>
    /// Three TOrder values are embedded by value back to back, so the size is 45 plus three times
    /// TOrder's marshalled size.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TMultiLegOrderMessage
    {
        public TMessageHeader MessageHeader;

        public TOrder Order1;

        public TOrder Order2;

        public TOrder Order3;
    }

    /// <summary>
    /// Header only, 45 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TMultiSpanRecalculate
    {
        public TMessageHeader MessageHeader;
    }

    /// <summary>
    /// This index record has no header and marshals to 1 + 15 + 7 × 4 = 44 bytes. All index values
    /// are unsigned 32-bit.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TNSEBSEIndexInfo
    {
        public byte ExchangeCode;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
        public char[] IndexType;

        public uint OpenIndex;

        public uint HighIndex;

        public uint LowIndex;

        public uint CloseIndex;

        public uint CurrIndex;

        public uint XWeekHigh;

        public uint XWeekLow;
    }

    /// <summary>
    /// After the broadcast header come 1 + 6 × 44 = 265 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TNSEBSEIndexUpdateMsg
    {
        public TBCastMessageHeader BCastMessageHeader;

        public byte NumberOfRecords;

        /// <summary>
        /// The array is always marshalled as six 44-byte slots (264 bytes), whatever
        /// NumberOfRecords says. A managed array shorter than six makes marshalling to native
        /// memory throw.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public TNSEBSEIndexInfo[] NSEBSEIndexInfo;
    }

    /// <summary>
    /// Marshals to a 50-byte touchline plus five 20-byte depth levels, 150 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TNSEMarketData
    {
        public TNSETouchLineData NSETouchlineData;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public TMarketDepthData[] MarketDepthInfo;
    }

    /// <summary>
    /// After the broadcast header come 1 + 2 × 150 = 301 bytes. The array is always sized at two
    /// slots, independent of numberOfRecords.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TNSEMarketUpdateMsg
    {
        public TBCastMessageHeader BCastMessageHeader;

        public byte numberOfRecords;       //1

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public TNSEMarketData[] NSEMarketInfo;
    }

    /// <summary>
    /// Marshals to 1 + 4 + 1 + 11 × 4 = 50 bytes. InstrumentCode starts unaligned at offset 1 and
    /// LastTradedRate at offset 6.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TNSETouchLineData
    {
        public byte ExchangeCode;         //1

        public int InstrumentCode;         //4

        public byte MarketType;           //1

        public int LastTradedRate;         //4

        public int LastTradedQty;          //4

        public int HighRate;               //4

        public int LowRate;                //4

        public int OpenRate;               //4

        public int CloseRate;              //4

        public int TradedVolume;           //4

        public int TotalBuyQty;            //4

        public int TotalSellQty;           //4

        public int AverageRate;            //4

        public int LastTradedTime;         //4
    }

    /// <summary>
    /// Marshals to 45 + 20 + 1 + 4 + 4 = 74 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TNetPositionRequestResponse
    {
        public TMessageHeader MessageHeader;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] ClientCode;  //20

        public byte ExchangeCode;    //1

        public int ScripCode;

        public int NumberOfRecords;
    }

    /// <summary>
    /// Marshals to 49 bytes, matching the other NoOfRecords update structs.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TNormalShortSellSquareOffExceptionUpdate
    {
        public TMessageHeader MessageHeader;

        public int NoOfRecords;
    };

    /// <summary>
    /// Marshals to 45 + 20 + 1 = 66 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TOTPBasedDataRes
    {
        public TMessageHeader MessageHeader;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] ClientCode;

        public char IsOTP;
    }
}
