/*
 * Builds each interactive request record and hands it to InteractiveController.SendRequest. Every
 * method fills fixed-width char-array fields by trimming or upper-casing text and padding it with
 * spaces. It then asks CommonUtils.GetMessageHeaderForAPI for a header carrying the logged-in user
 * ID, the message number and the record. Most requests return without sending while the system is
 * locked; login, forgot password and logout do not check the lock, so they still go out. A single
 * lazily created instance serves all callers and keeps no state of its own.
 */
using OrionLiteApi;
using StructLayoutAttribute = System.Runtime.InteropServices.StructLayoutAttribute;
using APILibrary;

namespace OrionLiteApi.Interactive
{
    class RequestCollection
    {
        private static RequestCollection _RequestCollection;
        /// <summary>
        /// Created on first access and never replaced. The private constructor below keeps callers
        /// from making their own instance.
        /// </summary>
        internal static RequestCollection Instance
        {
            get
            {
                if (_RequestCollection == null)
                {
                    _RequestCollection = new RequestCollection();
                }
                return _RequestCollection;
            }
        }

        private RequestCollection() { }

        #region Request
        internal void RequestClientCodeMapping()
        {
            // Returns silently while locked, so the caller gets no sign that nothing was sent.
            if (InteractiveController.Instance.IsSystemLocked) return;
            TClientCodeReq oTClientCodeReq = new TClientCodeReq();
            oTClientCodeReq.MessageHeader = CommonUtils.GetMessageHeaderForAPI(InteractiveController.Instance.LoggedInUserInformation.UserId, (ushort)tyeMessageNumber.ClientCodeMapping, oTClientCodeReq);
            InteractiveController.Instance.SendRequest(oTClientCodeReq);
        }
        internal void RequestOrderBook()
        {
            if (InteractiveController.Instance.IsSystemLocked) return;
            TOrderDwnldReqRes oTOrderBookDwnldReqRes = new TOrderDwnldReqRes();
            // Member code is the logged-in user's ID, upper-cased and padded to 20. The overload
            // below sends another client's ID instead but keeps the logged-in user in the header.
            oTOrderBookDwnldReqRes.MemberCode = InteractiveController.Instance.LoggedInUserInformation.UserId.ToUpper().PadRight(20).ToCharArray();
            // Download type and record count are the same fixed values for order and trade book
            // downloads.
            oTOrderBookDwnldReqRes.DownloadType = 'M';
            oTOrderBookDwnldReqRes.NumberOfRecords = 10;
            oTOrderBookDwnldReqRes.MessageHeader = CommonUtils.GetMessageHeaderForAPI(InteractiveController.Instance.LoggedInUserInformation.UserId, (ushort)tyeMessageNumber.OrderBook, oTOrderBookDwnldReqRes);
            InteractiveController.Instance.SendRequest(oTOrderBookDwnldReqRes);
        }
        internal void RequestOrderBook(string clientId)
        {
            if (InteractiveController.Instance.IsSystemLocked) return;
            TOrderDwnldReqRes oTOrderBookDwnldReqRes = new TOrderDwnldReqRes();
            oTOrderBookDwnldReqRes.MemberCode = clientId.ToUpper().PadRight(20).ToCharArray();
            oTOrderBookDwnldReqRes.DownloadType = 'M';
            oTOrderBookDwnldReqRes.NumberOfRecords = 10;
            oTOrderBookDwnldReqRes.MessageHeader = CommonUtils.GetMessageHeaderForAPI(InteractiveController.Instance.LoggedInUserInformation.UserId, (ushort)tyeMessageNumber.OrderBook, oTOrderBookDwnldReqRes);
            InteractiveController.Instance.SendRequest(oTOrderBookDwnldReqRes);
        }
        internal void RequestTradeBook()
        {
            if (InteractiveController.Instance.IsSystemLocked) return;
            TOrderDwnldReqRes oTOrderBookDwnldReqRes = new TOrderDwnldReqRes();
            oTOrderBookDwnldReqRes.MemberCode = InteractiveController.Instance.LoggedInUserInformation.UserId.ToUpper().PadRight(20).ToCharArray();
            oTOrderBookDwnldReqRes.DownloadType = 'M';
            oTOrderBookDwnldReqRes.NumberOfRecords = 10;
            // Same record and field values as RequestOrderBook; only the message number in the
            // header differs.
            oTOrderBookDwnldReqRes.MessageHeader = CommonUtils.GetMessageHeaderForAPI(InteractiveController.Instance.LoggedInUserInformation.UserId, (ushort)tyeMessageNumber.TradeBook, oTOrderBookDwnldReqRes);
            InteractiveController.Instance.SendRequest(oTOrderBookDwnldReqRes);
        }
        internal void RequestTradeBook(string clientId)
        {
            if (InteractiveController.Instance.IsSystemLocked) return;
            TOrderDwnldReqRes oTOrderBookDwnldReqRes = new TOrderDwnldReqRes();
            oTOrderBookDwnldReqRes.MemberCode = clientId.ToUpper().PadRight(20).ToCharArray();
            oTOrderBookDwnldReqRes.DownloadType = 'M';
            oTOrderBookDwnldReqRes.NumberOfRecords = 10;
            oTOrderBookDwnldReqRes.MessageHeader = CommonUtils.GetMessageHeaderForAPI(InteractiveController.Instance.LoggedInUserInformation.UserId, (ushort)tyeMessageNumber.TradeBook, oTOrderBookDwnldReqRes);
            InteractiveController.Instance.SendRequest(oTOrderBookDwnldReqRes);
        }
        internal void RequestNetPosition()
        {
            if (InteractiveController.Instance.IsSystemLocked) return;
            TNetPositionRequestResponse oTPositionReq = new TNetPositionRequestResponse();
            // Dealers send a blank client code of 20 spaces. Any other role sends its current
            // client code, so "ab1" becomes "AB1" followed by 17 spaces.
            if (InteractiveController.Instance.LoggedInUserInformation.UserRole == tyeRoleType.Delear)
                oTPositionReq.ClientCode = "".ToUpper().PadRight(20).ToCharArray();
            else
                oTPositionReq.ClientCode = InteractiveController.Instance.LoggedInUserInformation.CurrentClientCode.ToUpper().PadRight(20).ToCharArray();

            oTPositionReq.MessageHeader = CommonUtils.GetMessageHeaderForAPI(InteractiveController.Instance.LoggedInUserInformation.UserId, (ushort)tyeMessageNumber.NetPosition, oTPositionReq);
            InteractiveController.Instance.SendRequest(oTPositionReq);
        }
        internal void RequestDayNetPosition()
        {
            if (InteractiveController.Instance.IsSystemLocked) return;
            TNetPositionRequestResponse oTPositionReq = new TNetPositionRequestResponse();
            if (InteractiveController.Instance.LoggedInUserInformation.UserRole == tyeRoleType.Delear)
                oTPositionReq.ClientCode = "".ToUpper().PadRight(20).ToCharArray();
            else
                oTPositionReq.ClientCode = InteractiveController.Instance.LoggedInUserInformation.CurrentClientCode.ToUpper().PadRight(20).ToCharArray();


            // Identical to RequestNetPosition apart from the DayNetPosition message number.
            oTPositionReq.MessageHeader = CommonUtils.GetMessageHeaderForAPI(InteractiveController.Instance.LoggedInUserInformation.UserId, (ushort)tyeMessageNumber.DayNetPosition, oTPositionReq);
            InteractiveController.Instance.SendRequest(oTPositionReq);
        }
        internal void RequestMarginSummary(string ClientCode, bool pIsEquity)
        {
            if (InteractiveController.Instance.IsSystemLocked) return;
            TMarginReportRequest oTMarginReportRequest = new TMarginReportRequest();
            oTMarginReportRequest.ClientCode = ClientCode.ToUpper().PadRight(20).ToCharArray();
            oTMarginReportRequest.IsEquity = pIsEquity;
            // Unlike the other requests, the header here receives the user ID upper-cased and
            // padded to 20 characters.
            oTMarginReportRequest.MessageHeader = CommonUtils.GetMessageHeaderForAPI(InteractiveController.Instance.LoggedInUserInformation.UserId.ToUpper().PadRight(20), (ushort)tyeMessageNumber.MarginReport, oTMarginReportRequest);
            InteractiveController.Instance.SendRequest(oTMarginReportRequest);
        }
        internal void RequestDPHolding(string strClient, string strIsinCode)
        {
            if (InteractiveController.Instance.IsSystemLocked) return;
            TDPHoldingReportReqRes pTReq = new TDPHoldingReportReqRes();
            pTReq.ClientCode = strClient.ToUpper().PadRight(20).ToCharArray();
            pTReq.ScripIsInNo = strIsinCode.ToUpper().PadRight(20).ToCharArray();
            pTReq.MessageHeader = CommonUtils.GetMessageHeaderForAPI(InteractiveController.Instance.LoggedInUserInformation.UserId, (ushort)tyeMessageNumber.DPHolding, pTReq);
            // NumberOfRecords is set after the header is built. The ISIN field is upper-cased and
            // padded to 20 like the client code.
            pTReq.NumberOfRecords = 10;

            InteractiveController.Instance.SendRequest(pTReq);
        }
        /// <summary>
        /// No lock check, so a login request is sent whatever the lock state.
        /// </summary>
        internal void RequestLogin(string pLoginId, string pPassword, string pPanDOB)
        {
            TLoginRequest oLoginReq = new TLoginRequest();
            // IP address is padded to 16 and MAC address to 20. As with every field here, PadRight
            // only adds spaces and never shortens longer text.
            oLoginReq.IPAddress = CommonUtils.MyIPAddress.PadRight(16).ToCharArray();
            oLoginReq.MacAddress = CommonUtils.GetMacAddress().PadRight(20).ToCharArray();
            // The PAN-or-DOB field is 13 characters and the password field 16; both values are
            // trimmed first.
            oLoginReq.PanOrDOB = pPanDOB.Trim().PadRight(13).ToCharArray();
            oLoginReq.Password = pPassword.Trim().PadRight(16).ToCharArray();
            oLoginReq.UserId = pLoginId.Trim().ToUpper().PadRight(20).ToCharArray();
            oLoginReq.VersionNo = 38;
            // The header is built with whatever user ID LoggedInUserInformation holds now. Source
            // is then set to 'I' and ClientId is overwritten with the login ID.
            oLoginReq.MessageHeader = CommonUtils.GetMessageHeaderForAPI(InteractiveController.Instance.LoggedInUserInformation.UserId, (ushort)tyeMessageNumber.Login, oLoginReq);
            oLoginReq.MessageHeader.Source = 'I';
            // ClientId keeps the ID's original case while the body's UserId is upper-cased, so "
            // ab12 " gives "ab12" and "AB12", each padded to 20.
            oLoginReq.MessageHeader.ClientId = pLoginId.Trim().PadRight(20).ToCharArray();
            InteractiveController.Instance.SendRequest(oLoginReq);
        }
        internal void RequestForgotPassword(string pLoginId, string pEmailIdOrMobile)
        {
            TForgotPwdRequestResponse oForgotReq = new TForgotPwdRequestResponse();
            // Email or mobile goes into a 100-character field. The header's ClientId is replaced
            // with the requested login ID, as in RequestLogin.
            oForgotReq.EmailOrMobile = pEmailIdOrMobile.Trim().PadRight(100).ToCharArray();
            oForgotReq.UserId = pLoginId.Trim().ToUpper().PadRight(20).ToCharArray();
            oForgotReq.MessageHeader = CommonUtils.GetMessageHeaderForAPI(InteractiveController.Instance.LoggedInUserInformation.UserId, (ushort)tyeMessageNumber.ForgotPassword, oForgotReq);
            oForgotReq.MessageHeader.ClientId = pLoginId.Trim().PadRight(20).ToCharArray();
            InteractiveController.Instance.SendRequest(oForgotReq);
        }
        internal void RequestChangePassword(string pLoginId, string pOldPassword, string pNewPassword)
        {
            if (InteractiveController.Instance.IsSystemLocked) return;
            TChangePwdRequest oChangePwdReq = new TChangePwdRequest();
            // The body names pLoginId while the header carries the logged-in user's ID. Both
            // passwords are trimmed and padded to 16.
            oChangePwdReq.UserId = pLoginId.Trim().ToUpper().PadRight(20).ToCharArray();
            oChangePwdReq.Password = pOldPassword.Trim().PadRight(16).ToCharArray();
            oChangePwdReq.NewPassword = pNewPassword.Trim().PadRight(16).ToCharArray();
            oChangePwdReq.MessageHeader = CommonUtils.GetMessageHeaderForAPI(InteractiveController.Instance.LoggedInUserInformation.UserId, (ushort)tyeMessageNumber.ChangePassword, oChangePwdReq);
            InteractiveController.Instance.SendRequest(oChangePwdReq);
        }
        internal void RequestLogOut()
        {
            // Logout is a bare header: a new TMessageHeader serves as the record, and that header
            // is what gets sent. There is no lock check, so it goes out even while locked.
            TMessageHeader oMessageHeader = CommonUtils.GetMessageHeaderForAPI(InteractiveController.Instance.LoggedInUserInformation.UserId, (ushort)tyeMessageNumber.Logout, new TMessageHeader());
            oMessageHeader.ClientId = InteractiveController.Instance.LoggedInUserInformation.UserId.Trim().PadRight(20).ToCharArray();
            InteractiveController.Instance.SendRequest(oMessageHeader);
        }
        internal void RequestOrderHistory(string pUniqueOrderId)
        {
            if (InteractiveController.Instance.IsSystemLocked) return;
            TOrderHistoryReqRes oTReq = new TOrderHistoryReqRes();
            oTReq.MessageHeader = CommonUtils.GetMessageHeaderForAPI(InteractiveController.Instance.LoggedInUserInformation.UserId, (ushort)tyeMessageNumber.OrderHistory, oTReq);
            // Order ID is trimmed and padded to 19, one character less than the other ID fields.
            oTReq.UniqueOrderId = pUniqueOrderId.Trim().PadRight(19).ToCharArray();
            oTReq.NumberOfRecords = 10;
            InteractiveController.Instance.SendRequest(oTReq);
        }
        internal void RequestParticipantCodeMapping()
        {
            if (InteractiveController.Instance.IsSystemLocked) return;
            // Carries only the header; no body field is filled.
            TParticipantCodeReq oTReq = new TParticipantCodeReq();
            oTReq.MessageHeader = CommonUtils.GetMessageHeaderForAPI(InteractiveController.Instance.LoggedInUserInformation.UserId, (ushort)tyeMessageNumber.ParticipantCodeMapping, oTReq);
            InteractiveController.Instance.SendRequest(oTReq);
        }
        #endregion
    }
}
