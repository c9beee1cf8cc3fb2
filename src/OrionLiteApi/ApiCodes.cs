using System.Runtime.InteropServices;
using APILibrary;

namespace OrionLiteApi
{
    /// <summary>
    /// Raised for every reply of the interactive server and for the local validation failures:
    /// the message code, the error code (0, the server's, or 100087 for a local failure) and the
    /// payload (text, a report array or a public structure).
    /// </summary>
    public delegate void MessageSenderfromDll(ushort ApiCodes, int ErrorCode, object OptionalMessage);

    /// <summary>
    /// Raised for every broadcast record (116, 0, BcastRecord) and connection change (116, -1, bool).
    /// </summary>
    public delegate void BroadcastMessageSenderfromDll(ushort ApiCodes, int ErrorCode, object OptionalMessage);

    /// <summary>
    /// Codes of the requests sent to the interactive server (APILibrary.APICodes).
    /// </summary>
    internal enum tyeMessageNumber : ushort
    {
        Login = APICodes.LoginRequest,
        ForgotPassword = APICodes.ForgotPassword,
        ChangePassword = APICodes.ChangePassword,
        TradeBook = APICodes.TradeDwnldRequest,
        OrderHistory = APICodes.OrderHistoryRequest,
        ClientCodeMapping = APICodes.ClientCodeRequest,
        OrderBook = APICodes.OrderDwnldRequest,
        MarginReport = APICodes.MarginReportRequest,
        NetPosition = APICodes.NetPositionRequest,
        DPHolding = APICodes.DPHoldingReportRequest,
        ParticipantCodeMapping = APICodes.PartcipantCodeRequest,
        DayNetPosition = APICodes.DayNetPositionRequest,
        Logout = APICodes.LogoutRequest
    }

    /// <summary>
    /// Codes of the replies of the interactive server (APILibrary.APICodes). A download comes as
    /// a start code, data codes and an end code; the names are the handler's.
    /// </summary>
    internal enum tyeMessageCode : ushort
    {
        TLoginResponse = APICodes.LoginRequest,
        TLoginRequest = APICodes.LoginResponse,
        TForgotPwdRequest = APICodes.ForgotPasswordResponse,
        TChangePwdRequest = APICodes.ChangePasswordResponse,
        TLogout = APICodes.LogoutRequest,
        TApiInfo = APICodes.APIResponseCode,
        TExtraLoginInfo = APICodes.ExtraInfo,
        TParticipantCodeMappingRequest = APICodes.PartcipantCodeResponseStart,
        TParticipantCodeResponse = APICodes.PartcipantCodeResponse,
        TParticipantCodeMappingResponse = APICodes.PartcipantCodeResponseEnd,
        TClientCodeMappingResponse = APICodes.ClientCodeResponseStart,
        TClientCodeResponse = APICodes.ClientCodeResponse,
        TOrderBookDownload = APICodes.ClientCodeResponseEnd,
        TOrderBookDownloadRequest = APICodes.OrderDwnldResponseStart,
        TOrderBookDownloadRequestResponse = APICodes.OrderDwnldResponse,
        TOrderBookDownloadConfirmation = APICodes.OrderDwnldResponseEnd,
        TTradeBookRequest = APICodes.TradeDwnldResponseStart,
        TTradeBookRequestResponse = APICodes.TradeDwnldResponse,
        TTradeBookDownloadConfirmation = APICodes.TradeDwnldResponseEnd,
        TMarginRequest = APICodes.MarginReportResponse,
        TNewOrderConfirmation = APICodes.NewOrderConfirm,
        TModifyOrderConfirmation = APICodes.ModifyOrderConfirm,
        TCancelOrderConfirmation = APICodes.CancelOrderConfirm,
        TSpecialOrderRejection = APICodes.OrderError,
        TNewOrderAMORejection = APICodes.NewOrderReject,
        TModifyOrderRejection = APICodes.ModifyOrderReject,
        TCancelOrderRejection = APICodes.CancelOrderReject,
        TNewTradeConfirmation = APICodes.TradeConfirmation,
        TStopLossTriggered = APICodes.StopLossTriggeredNotification,
        TBseStopLossTriggered = APICodes.BSEStopLossTriggeredNotification,
        TSpreadAddOrderConfirmation = APICodes.SpreadNewOrderConfirm,
        TSpreadModifyOrderConfirmation = APICodes.SpreadModifyOrderConfirm,
        TSpreadCancelOrderConfirmation = APICodes.SpreadCancelOrderConfirm,
        TSpreadTriggerOrderConfirmation = APICodes.SpreadOrderError,
        TSpreadAddOrderRejection = APICodes.SpreadNewOrderReject,
        TSpreadModifyOrderRejection = APICodes.SpreadModifyOrderReject,
        TSpreadCancelOrderRejection = APICodes.SpreadCancelOrderReject,
        TNetPositionRequest = APICodes.NetPositionResponseStart,
        TNetPositionRequestResponse = APICodes.NetPositionResponseData,
        TNetPositionConfirmation = APICodes.NetPositionResponseEnd,
        TDPHoldingReportReq = APICodes.DPHoldingReportResponseStart,
        TDPHoldingReportRes = APICodes.DPHoldingReportResponseData,
        TDPHoldingReportCnf = APICodes.DPHoldingReportResponseEnd,
        TOrderHistoryReqStart = APICodes.OrderHistDwnldResponseStart,
        TOrderHistoryReqResponse = APICodes.OrderHistDwnldResponse,
        TOrderHistoryReqEnd = APICodes.OrderHistDwnldResponseEnd
    }

    /// <summary>
    /// Header codes of the spread (multi-leg) order requests.
    /// </summary>
    internal enum TMessageHeaderType : ushort
    {
        mtTMultiLegOrderMessage = APICodes.SpreadNewOrderRequest,
        mtTMultiLegModifyMessage = APICodes.SpreadModifyOrderRequest,
        mtTMultiLegCancelMessage = APICodes.SpreadCancelOrderRequest
    }

    /// <summary>
    /// Event codes of the requests that fail locally (error code 100087).
    /// </summary>
    internal enum MSGCodes : ushort
    {
        ModifyOrder = APICodes.ModifyOrderRequest,
        CancelOrder = APICodes.CancelOrderRequest,
        ModifyAmoOrder = APICodes.ModifyAMOOrderRequest,
        CancelAMOOrder = APICodes.CancelAMOOrder,
        ModifySpreadOrderEntry = APICodes.SpreadModifyOrderRequest,
        RequestMarginSummary = APICodes.MarginReportRequest,
        RequestKeepPool = APICodes.HeartBeatRequest
    }

    /// <summary>
    /// Broadcast event code of a touchline request refused locally (error code 100087).
    /// </summary>
    internal enum BroadcastMessageCodes : ushort
    {
        RequestTouchlineMaxScrip = APICodes.BroadcastResponse
    }

    /// <summary>
    /// A spread order that cannot be built or validated is reported like a normal one: (16, 100087).
    /// </summary>
    internal enum EventCategories : ushort
    {
        ORDER_REQUEST_SEND_FAILED = APICodes.OrderError
    }

    internal enum EvleriaOrderMessageCode
    {
        O_SEND_FAILED = 100087
    }

    /// <summary>
    /// Order life letters the spread validation compares with.
    /// </summary>
    internal enum tyeOrderType
    {
        D = 'D',
        I = 'I'
    }

    internal enum CurrentLoginPanel
    {
        Login,
        ForgotPassword,
        ChangePassword
    }

    /// <summary>
    /// Option type of the scrip master rows that are traded as spreads: the modify and cancel of
    /// such an order go to SpreadOrderExecution, which takes only spread scrips of option type CE
    /// (SetScripItemByExchScripCode).
    /// </summary>
    internal static class tyeOptionTypeString
    {
        internal const string OPTION_TYPE_OPT = "CE";
    }

    internal static class APIDataTypes
    {
        /// <summary>
        /// Where the broadcast replies come from, kept in CalmetraBcastIdentification.
        /// </summary>
        internal static class TApp_Setting
        {
            internal const string ModeFensatix = "FENSATIX";
            internal const string ModePortal = "PORTAL";
        }
    }

    internal static class Constants
    {
        internal const string DATE_FORMAT = "dd-MMM-yyyy HH:mm:ss";
        internal const string DATE_FORMAT_SAVE = "ddMMyyyy";
    }

    /// <summary>
    /// Texts of the local validation and login events.
    /// </summary>
    internal static class ControlsNew
    {
        internal const string PLEASE_ENTER_USER_NAME = "Please enter user name.";
        internal const string PLEASE_ENTER_YOUR_PASSWORD = "Please enter your password.";
        internal const string PLEASE_ENTER_USER_EMAIL_OR_MOBILE = "Please enter email id or mobile number.";
        internal const string PLEASE_ENTER_CLIENTCODE = "Please enter a valid client code.";
        internal const string OLD_PASSWORD_CANT_BLANK = "Old password can not be blank.";
        internal const string NEW_PASSWORD_CANT_BLANK = "New password can not be blank.";
        internal const string MSG_CONFIRM_PASSWORD_FAILD = "New password and confirm password do not match.";
        internal const string NEW_AND_CURRENT_PASSWORD_VALIDATION = "New password must differ from the current password.";
        internal const string PASSWORD_CHANGE_ERROR_FIRSTTIME = "First login: please change your password.";
        internal const string PASSWORD_EXPIRED = "Password expired: please change your password.";
        internal const string PASSWORD_CHANGE_ERROR_CHANGEPWD = "Please change your password.";
        internal const string PASSWORD_CHANGE_RETRY_LATER = "Password change failed, please retry later.";
        internal const string TRY_AFTERSOMETIME = "Server busy, try after some time.";
        internal const string SUCCESSFULLY_LOGIN = "SUCCESSFULLY LOGIN";
        internal const string SERVERNOTRESPONDING = "Server not responding.";
        internal const string INVALID_UNIQUEORDERID = "Invalid unique order id.";
        internal const string ERROMSG_MODIFY_AMO_ORDER = "This order can not be modified.";
        internal const string ERROMSG_CANCEL_AMO_ORDER = "This order can not be cancelled.";
        /// <summary>
        /// Marker in the remarks of orders placed from the conditional pending screen (upper case,
        /// as the remarks are upper-cased before the search).
        /// </summary>
        internal const string FROM_CONDITIONALPENDINGSCREEN = "FROM CONDITIONAL PENDING SCREEN";
    }
}
