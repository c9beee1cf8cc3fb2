/*
 * Assigns a fixed 16-bit number to each message kind in the API: login and logout, order entry
 * with its confirm and reject replies, downloads of orders, trades, positions and holdings,
 * risk-limit updates and heartbeats. Every value in the class is distinct, so a UInt16 code field
 * such as PMessageHeader.MessageCode maps back to exactly one name, and a switch over these
 * constants compiles without duplicate case labels. Values run from 1 to 152 with gaps: 17, 18,
 * 119, 122 to 124, 128 and 136 to 140 are not assigned. Because these are const fields, C# copies
 * each value into every referencing assembly at compile time, so renumbering one means rebuilding
 * those callers too.
 */
using System;

namespace APILibrary
{
    public static class APICodes
    {
        /// <summary>
        /// Names that pair as request and reply are not always neighbours: LoginRequest 1 is
        /// followed by LoginResponse 2, but ForgotPassword 3 pairs by name with
        /// ForgotPasswordResponse 50 and ChangePassword 4 with ChangePasswordResponse 51.
        /// </summary>
        public const UInt16 LoginRequest = 1;
        public const UInt16 LoginResponse = 2;
        public const UInt16 ForgotPassword = 3;
        public const UInt16 ChangePassword = 4;
        public const UInt16 TradeDwnldRequest = 5;
        public const UInt16 OrderHistoryRequest = 6;
        public const UInt16 ClientCodeRequest = 7;
        public const UInt16 WithDrawInfoRequest = 8;
        public const UInt16 OrderDwnldRequest = 9;
         /// <summary>
         /// New, modify and cancel requests take 10, 11 and 12, and their confirms 13, 14 and 15
         /// keep the same order, so each confirm code is its request code plus 3.
         /// </summary>
         public const UInt16 NewOrderRequest = 10;
         public const UInt16 ModifyOrderRequest = 11;
         public const UInt16 CancelOrderRequest = 12;
        public const UInt16 NewOrderConfirm = 13;
        public const UInt16 ModifyOrderConfirm = 14;
        public const UInt16 CancelOrderConfirm = 15;
        public const UInt16 OrderError = 16;  // not used
        /// <summary>
        /// The rejects 19, 20 and 21 keep the same new, modify, cancel order, each its request code
        /// plus 9, because 17 and 18 are skipped.
        /// </summary>
        public const UInt16 NewOrderReject = 19;
        public const UInt16 ModifyOrderReject = 20;
        public const UInt16 CancelOrderReject = 21;
        /// <summary>
        /// After-market codes come in threes per action, as request, confirm and reject: new 22 to
        /// 24, modify 25 to 27 and cancel 28 to 30.
        /// </summary>
        public const UInt16 NewAMOOrderRequest = 22;
        public const UInt16 NewAMOOrderConfirm = 23;
        public const UInt16 NewAMOOrderReject = 24;
        public const UInt16 ModifyAMOOrderRequest = 25;
        public const UInt16 ModifyAMOOrderConfirm = 26;
        public const UInt16 ModifyAMOOrderReject = 27;
        public const UInt16 CancelAMOOrder = 28;
        public const UInt16 CancelAMOOrderConfirm = 29;
        public const UInt16 CancelAMOOrderReject = 30;
        public const UInt16 NewMarginPlusOrder = 31;
        /// <summary>
        /// OrderDwnldResponse is 32 while its Start and End codes are 45 and 46, and
        /// TradeDwnldResponse 33 goes with Start 47 and End 48, so these download groups do not
        /// form one contiguous range.
        /// </summary>
        public const UInt16 OrderDwnldResponse = 32;		   
        public const UInt16 TradeDwnldResponse = 33;
        public const UInt16 TradeConfirmation = 34;
        public const UInt16 MarginReportRequest = 35;
        public const UInt16 MarginReportResponse = 36;
        public const UInt16 NetPositionRequest = 37;
        /// <summary>
        /// Net positions, DP holdings and day net positions each use three consecutive codes in
        /// Start, Data, End order, for example 38, 39 and 40 here.
        /// </summary>
        public const UInt16 NetPositionResponseStart = 38;
        public const UInt16 NetPositionResponseData = 39;
        public const UInt16 NetPositionResponseEnd = 40;
        public const UInt16 DPHoldingReportRequest = 41;
        public const UInt16 DPHoldingReportResponseStart = 42;
        public const UInt16 DPHoldingReportResponseData = 43;
        public const UInt16 DPHoldingReportResponseEnd = 44;
        public const UInt16 OrderDwnldResponseStart = 45;
        public const UInt16 OrderDwnldResponseEnd = 46;
        public const UInt16 TradeDwnldResponseStart = 47;
        public const UInt16 TradeDwnldResponseEnd = 48;
        public const UInt16 MarketOrderPriceConfirm = 49;
        public const UInt16 ForgotPasswordResponse = 50; 
        public const UInt16 ChangePasswordResponse = 51; 
        public const UInt16 ClientCodeResponse = 52; 
        public const UInt16 ClientCodeResponseStart = 53; 
        public const UInt16 ClientCodeResponseEnd = 54; 
        /// <summary>
        /// Order history runs Start 55, rows 56, End 57, with the row code between its bounds,
        /// whereas ClientCodeResponse 52 comes before its Start 53 and End 54.
        /// </summary>
        public const UInt16 OrderHistDwnldResponseStart = 55; 
        public const UInt16 OrderHistDwnldResponse = 56; 
        public const UInt16 OrderHistDwnldResponseEnd = 57; 
        public const UInt16 PartcipantCodeRequest = 58;
        public const UInt16 PartcipantCodeResponse = 59;
        public const UInt16 PartcipantCodeResponseStart = 60;
        public const UInt16 PartcipantCodeResponseEnd = 61;
        public const UInt16 StopLossTriggeredNotification = 62;  
        public const UInt16 BSEStopLossTriggeredNotification = 63;
        public const UInt16 RMS_MemberUpdate = 64;
        public const UInt16 RMS_MemberDPUpdate = 65;
        public const UInt16 RMS_InstrumentUpdate = 66;
        public const UInt16 RMS_BasketUpdate = 67;
        public const UInt16 RMS_ClientDealerMappingUpdate = 68;
        public const UInt16 RMS_AutoLimitUpdate = 69;
        public const UInt16 ProductConversionRequest = 70;
        public const UInt16 ProductConversionResponse = 71;
        /// <summary>
        /// Spread orders repeat the plain order pattern on a higher base: requests 72 to 74,
        /// confirms 75 to 77 in the same order, SpreadOrderError 78, then rejects 79 to 81.
        /// </summary>
        public const UInt16 SpreadNewOrderRequest = 72;
        public const UInt16 SpreadModifyOrderRequest = 73;
        public const UInt16 SpreadCancelOrderRequest = 74;
        public const UInt16 SpreadNewOrderConfirm = 75;
        public const UInt16 SpreadModifyOrderConfirm = 76;
        public const UInt16 SpreadCancelOrderConfirm = 77;
        public const UInt16 SpreadOrderError  = 78;
        public const UInt16 SpreadNewOrderReject = 79;
        public const UInt16 SpreadModifyOrderReject = 80;
        public const UInt16 SpreadCancelOrderReject = 81;
        public const UInt16 LoginDisconnect = 82;
        public const UInt16 RMS_ClientInstrumentUpdate = 83;
        public const UInt16 RMS_ClientSuspendUpdate = 84;
        public const UInt16 DayNetPositionRequest = 85;
        public const UInt16 DayNetPositionResponseStart = 86;
        public const UInt16 DayNetPositionResponseData = 87;
        public const UInt16 DayNetPositionResponseEnd = 88;
        public const UInt16 RMS_MarginExceptionUpdate = 89;
        public const UInt16 RMS_GlobalSettings = 90;
        public const UInt16 RMS_AutoClientInstrumentLimit = 91;
        public const UInt16 RMS_AutoInstrumentUpdate = 92;
        public const UInt16 RMS_ClientSuspensionRule = 93;
        public const UInt16 RMS_MemberDpUpdatePoaOnly = 94;
        public const UInt16 RMS_AutoClientUpdate = 95;
        public const UInt16 LogoutRequest = 96;
        public const UInt16 NewExpiryPlusOrder = 97;
        public const UInt16 RMS_AutoM2Mmessage = 98;
        /// <summary>
        /// Multi-leg orders have a new request 99 with confirm 100, a cancel confirm 101, an error
        /// 102 and a new reject 103, but this class has no multi-leg modify or cancel request code.
        /// </summary>
        public const UInt16 MultiLegNewOrderRequest = 99;
        public const UInt16 MultiLegNewOrderConfirm = 100;
        public const UInt16 MultiLegCancelOrderConfirm = 101;
        public const UInt16 MultiLegOrderError = 102;
        public const UInt16 MultiLegNewOrderReject = 103;
        public const UInt16 RMS_AutoDpUpdate = 104;
        public const UInt16 ExtraInfo = 105; // not used on the server    
        public const UInt16 NonFE_TradePacketCode = 106;// from the server
        public const UInt16 NonFE_OrderPacketCode = 107;    // from the server
        public const UInt16 NonFE_DPHoldingPacketCode = 108;    // from the server
        public const UInt16 NonFE_SpanExposurePacketCode = 109;//from the server    
        public const UInt16 NonFE_InstrumentPacketCode = 110;//from the server    
        public const UInt16 NonFE_MemberSymbolPacketCode = 111;//from the server    
        public const UInt16 NonFE_ProductConversionPacketCode = 112;    // from the server
        public const UInt16 NonFE_OrderMasterPacketCode = 113;//from the server    
        public const UInt16 NonFE_MemberInstrumentPacketCode = 114;//from the server    
        public const UInt16 NonFE_MemberPacketCode = 115;//from the server    
        public const UInt16 BroadcastResponse = 116;    // from the server
        public const UInt16 ScripFileResponse = 117;    // from the server
        public const UInt16 APIResponseCode = 118; //APIResponse
        /// <summary>
        /// 119 is not assigned, and 122 to 124 are skipped before the user-setting pair 125 and
        /// 126.
        /// </summary>
        public const UInt16 MaxSqOffClientRequest = 120;
        public const UInt16 MaxSqOffClientResponse = 121;
        public const UInt16 BwPayloadUserSettingRequest = 125;
        public const UInt16 BwPayloadUserSettingResponse = 126;
        public const UInt16 RMS_AutoDpBuyBackUpdate = 127;
        public const UInt16 HeartBeatRequest = 129;
        public const UInt16 HeartBeatResponse = 130;
        public const UInt16 RMS_AutoBasketProperties = 131;
        public const UInt16 ExpiryPlusSettingRequest = 132;
        public const UInt16 ExpiryPlusSettingResponse = 133;
        public const UInt16 UdpInstrumentUpdate = 134;
        public const UInt16 UdpMembersUpdate = 135;
        /// <summary>
        /// The OTP-based codes take 141 to 144, after 136 to 140 are left unassigned.
        /// </summary>
        public const UInt16 OTPBasedClientCodeRequest = 141;  //Logs in quietly as client using OTP
        public const UInt16 OTPBasedTradingStart = 142; //Gateway would send response, if OTP based client code request is success or not. If success starts sending data else OrderDwnldResponse with 0 size.
        public const UInt16 OTPBasedTrading = 143; //Each packet pertaing to order/Trade
        public const UInt16 OTPBasedTradingEnd = 144; //End of response indication
        public const UInt16 RMS_AutoDpHedgeUpdate = 145;
        public const UInt16 RMS_AutoAdditionalLimitUpdate = 146;
        public const UInt16 RMS_AutoBuyBackAndCollatralUpdate = 147;
        public const UInt16 MultiSpanReCalculate = 148;
        public const UInt16 RMS_IsNormalShortSellSquareOffException = 149;
        public const UInt16 RMS_AutoDPBTSTPledgeQtyUpdate = 150;
        public const UInt16 RMS_AutoDPPledgeOSQtyUpdate = 151;
        /// <summary>
        /// ExposureReCalculate 152 is the highest code, well below the UInt16 ceiling of 65535.
        /// </summary>
        public const UInt16 ExposureReCalculate = 152;
    }
}
