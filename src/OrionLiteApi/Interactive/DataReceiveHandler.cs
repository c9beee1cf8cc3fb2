/*
 * Runs a loop that drains a shared queue of raw server packets, reads each packet's header and
 * dispatches on its message code to update the shared controller state and raise events through
 * ApiBaseClass. Bulk data arrives in three steps: a start packet clears a list, response packets
 * append fixed-size records, and a confirmation packet publishes the list. Several of these steps
 * also send the next request, chaining participant codes, client codes, order book and trade book.
 * Live order and trade messages patch the order book, and each trade feeds GetDayPositionDetails,
 * which keeps two day-position aggregates.
 */
namespace OrionLiteApi.Interactive
{
    using APILibrary;
    using ApplicationModel;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;

    /// <summary>
    /// Consumes packets that other code puts into the queue given to the constructor. Apart from
    /// construction, all work happens in the DoProcess override. DoProcess has no normal return; it
    /// only leaves through the cancellation exception.
    /// </summary>
    internal class DataReceiveHandler : AbstractCoreProcessor
    {
        #region Public and Private Variables
        /// <summary>
        /// Win32 Beep import, taking a tone frequency in hertz and a duration in milliseconds; it
        /// returns false when the tone cannot be played.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern bool Beep(int freq, int dur);

        /// <summary>
        /// Static, so each constructor call replaces the queue for every instance, and DoProcess
        /// always reads from whichever queue was assigned last.
        /// </summary>
        private static ConcurrentQueue<byte[]> pDataToReceive;
        /// <summary>
        /// Holds the participant code records seen for the first time since the last participant
        /// mapping start. It is published and then set to null when TParticipantCodeMappingResponse
        /// arrives, and is re-created lazily if a response packet finds it null.
        /// </summary>
        private List<TParticipantCodeData> m_tParticipantCodeDataList;
        /// <summary>
        /// Holds the trimmed client codes first seen since TClientCodeMappingResponse. They are
        /// published as an array on TOrderBookDownload, after which the field is set back to null.
        /// </summary>
        private List<string> m_tClientCodeDataList;
        /// <summary>
        /// Holds the unique order id of the history download in progress. TOrderHistoryReqResponse
        /// sets it so the later TOrderHistoryReqEnd packet, which is decoded with no id of its own,
        /// can find the same order; it is emptied after publishing.
        /// </summary>
        string unique_Id_Order_Hst;


        #endregion

        /// <summary>
        /// Stores the queue in the static field and starts with no order history in progress; the
        /// ref modifier only gives access to the caller's variable, and the queue object is what
        /// gets shared.
        /// </summary>
        public DataReceiveHandler(ref ConcurrentQueue<byte[]> pDataToReceive)
        {

            this.unique_Id_Order_Hst = "";
            DataReceiveHandler.pDataToReceive = pDataToReceive;
        }

        /// <summary>
        /// Loops forever, emptying the queue on each pass. Each packet is decoded and handled
        /// according to its message code, and every packet is removed from the queue before it is
        /// handled. An exception from one packet is logged, and the rest of the queue is handled on
        /// the next pass. The loop exits only by throwing OperationCanceledException once the token
        /// is cancelled.
        /// </summary>
        protected override void DoProcess(CancellationToken piclCancellationToken)
        {
            byte[] messagePacket;
            TMessageHeader messageHeader;
            // Each pass empties the queue, logs any failure, sleeps briefly if the queue is empty,
            // then checks cancellation before starting again.
            while (true)
            {
                try
                {
                    // TryDequeue removes the packet before it is handled, so a packet whose
                    // handling throws is not retried; the loop only stops when the queue is empty
                    // at the moment of the check.
                    while (pDataToReceive.TryDequeue(out messagePacket))
                    {
                        // Only the leading header is read here to pick the case. Each case below
                        // decodes the whole packet again from offset 0 into its own struct.
                        messageHeader = Utils.ByteToStructure<TMessageHeader>(messagePacket);
                        int messageOffset = 0;
                        // Packets whose header reports a MessageLength of zero or less are skipped
                        // entirely, with no state change and no event.
                        if (messageHeader.MessageLength > 0)
                        {
                            // errorMessage stays empty unless the header reports error text. Only
                            // the rejection and new-trade events pass it on; messageBody is never
                            // filled in this method.
                            string errorMessage = string.Empty;
                            string messageBody = string.Empty;
                            if (messageHeader.ErrorMessageLength > 0)
                            {
                                // The error text sits at the end of the message. With
                                // MessageLength 300 and ErrorMessageLength 40, the 40 bytes
                                // starting at index 260 are decoded with the platform default
                                // encoding.
                                errorMessage = System.Text.Encoding.Default.GetString(messagePacket, messageHeader.MessageLength - messageHeader.ErrorMessageLength, messageHeader.ErrorMessageLength);
                            }
                            // Codes without a case fall through the switch and are dropped without
                            // an event.
                            switch (messageHeader.MessageCode)
                            {
                                case (ushort)tyeMessageCode.TLoginResponse://1
                                    // The error code is stored before the event is raised, so
                                    // handlers that read LoginErrorCode see the value from this
                                    // packet.
                                    InteractiveController.Instance.LoginErrorCode = messageHeader.ErrorCode;
                                    ApiBaseClass.Instance.CallEventHandler(messageHeader.MessageCode, messageHeader.ErrorCode, Utils.GetErrortext(255, messageHeader.ErrorCode));
                                    break;
                                case (ushort)tyeMessageCode.TExtraLoginInfo:
                                    // Copies the two expiry dates and the error code. It then
                                    // starts the participant-mapping chain unless the role is
                                    // CallNTrade.
                                    TExtraloginInfo tloginInfoEvent = Utils.ByteToStructure<TExtraloginInfo>(messagePacket);
                                    InteractiveController.Instance.ExtraInfo.NSECDExpdate = tloginInfoEvent.NSECDExpDate;
                                    InteractiveController.Instance.ExtraInfo.NSEFOExpdate = tloginInfoEvent.NSEFOExpDate;
                                    InteractiveController.Instance.LoginErrorCode = messageHeader.ErrorCode;
                                    // UserRole is filled in by the TLoginRequest case below, so
                                    // this role check relies on that packet having been handled
                                    // earlier.
                                    if (InteractiveController.Instance.LoggedInUserInformation.UserRole != tyeRoleType.CallNTrade)
                                    {
                                        InteractiveController.RequestCollection.RequestParticipantCodeMapping();
                                    }
                                    break;
                                case (ushort)tyeMessageCode.TApiInfo:
                                    // Stores the API permission flag and the available version.
                                    // Both are checked when the later TLoginRequest packet is
                                    // handled, so this packet has to be processed before that one.
                                    TApiInfo tApiInfo = Utils.ByteToStructure<TApiInfo>(messagePacket);
                                    InteractiveController.Instance.LoginAPICODE = tApiInfo.IsApiAllowed;
                                    InteractiveController.Instance.APIversion = tApiInfo.AvailableVersion;
                                    break;
                                case (ushort)tyeMessageCode.TLoginRequest://2
                                    // A non-zero error code skips all the state updates and raises
                                    // an event with the error text instead.
                                    if (messageHeader.ErrorCode == 0)
                                    {
                                    // Accepts the login only when the earlier TApiInfo packet set
                                    // LoginAPICODE to 'Y' and APIversion to 38. Otherwise nothing
                                    // is stored and no event is raised for this packet.
                                    if (InteractiveController.Instance.LoginAPICODE == 'Y' && InteractiveController.Instance.APIversion == 38)
                                    {
                                    InteractiveController.Instance.LoginErrorCode = messageHeader.ErrorCode;
                                    // Computed before LastLogonDateTime is overwritten a few lines
                                    // below, so the one-time setup further down runs only while
                                    // the stored last-logon text was still null or empty when this
                                    // packet arrived.
                                    bool isFirstLoginAttempt = string.IsNullOrEmpty(InteractiveController.Instance.LoggedInUserInformation.LastLogonDateTime);
                                    TLoginResponse tloginResponse = Utils.ByteToStructure<TLoginResponse>(messagePacket);
                                    // A UserType of 0 makes the logged-in user id the current
                                    // client code; any other user type leaves the client code
                                    // empty.
                                    InteractiveController.Instance.LoggedInUserInformation.CurrentClientCode = (tloginResponse.UserType == 0) ? Utils.SanitizeString(tloginResponse.UserId) : string.Empty;
                                    InteractiveController.Instance.LoggedInUserInformation.ExchangeRights = tloginResponse.ExchangeRights;
                                    // The response carries the FirstTimeLogin and PwdExpired flags
                                    // as characters, and only 'Y' counts as true.
                                    InteractiveController.Instance.LoggedInUserInformation.FirstTimeLogin = tloginResponse.FirstTimeLogin.Equals('Y');
                                    InteractiveController.Instance.LoggedInUserInformation.IPAddress = CommonUtils.MyIPAddress;
                                    InteractiveController.Instance.LoggedInUserInformation.LastLogonDateTime = CommonUtils.SecondsToDateTimeString(tloginResponse.LastLogonDateTime);
                                    InteractiveController.Instance.LoggedInUserInformation.MacAddress = CommonUtils.GetMacAddress();
                                    InteractiveController.Instance.LoggedInUserInformation.PwdExpired = tloginResponse.PwdExpired.Equals('Y');
                                    InteractiveController.Instance.LoggedInUserInformation.PwdValidityDays = tloginResponse.PwdValidityDays;
                                    InteractiveController.Instance.LoggedInUserInformation.UserId = Utils.SanitizeString(tloginResponse.UserId);
                                    InteractiveController.Instance.LoggedInUserInformation.UserRole = (tyeRoleType)tloginResponse.UserType;
                                    InteractiveController.Instance.LoggedInUserInformation.SessionNo = tloginResponse.SessionNo;
                                    InteractiveController.Instance.LoggedInUserInformation.MaxScripCount = tloginResponse.MaxScripCount;
                                    InteractiveController.Instance.LoggedInUserInformation.SleepBetweenOrders = tloginResponse.SleepBetweenOrders;
                                    InteractiveController.Instance.LoggedInUserInformation.ServerAvailableVersion = tloginResponse.AvailableVersion;
                                    // The TGS flag comes from the Source character of the
                                    // response's own header, and the broadcast flag from
                                    // IsBCastFensatix; for both, only 'Y' means true.
                                    InteractiveController.Instance.LoggedInUserInformation.IsTGSValid = (tloginResponse.MessageHeader.Source == 'Y') ? true : false;
                                    InteractiveController.Instance.LoggedInUserInformation.IsBCastFensatix = (tloginResponse.IsBCastFensatix == 'Y') ? true : false;//Fensatix
                                    // The delay between orders is also copied to ApiBaseClass, so
                                    // both objects read the same server value.
                                    ApiBaseClass.Instance.SleepBetweenOrders = tloginResponse.SleepBetweenOrders;
                                    // The Fensatix broadcast mode and its history endpoint apply
                                    // only when ConnectionType is 'I'. Any other connection type
                                    // forces the flag off in both places and selects ModePortal.
                                    if (InteractiveController.Instance.ConfigLoginFormSetings.ConnectionType == 'I')
                                    {
                                        HelperUtility.BroadCastConverterObj.IsBcastFensatix = InteractiveController.Instance.LoggedInUserInformation.IsBCastFensatix;//Fensatix
                                        if (HelperUtility.BroadCastConverterObj.IsBcastFensatix)
                                        {
                                            InteractiveController.Instance.CalmetraBcastIdentification = APIDataTypes.TApp_Setting.ModeFensatix; //Broadcast reply from fensatix is different.
                                            // Parses the history URL into an IP address and port
                                            // on the broadcast converter; see
                                            // FensatixIp_IntraHist_URLConvertor.
                                            FensatixIp_IntraHist_URLConvertor(HelperUtility.BroadCastConverterObj.Fensatix_IntraHistURL); //Fensatix
                                        }

                                    }
                                    else
                                    {
                                        // Both copies of the flag are cleared so the converter and
                                        // the user information agree even if the server sent 'Y'.
                                        HelperUtility.BroadCastConverterObj.IsBcastFensatix = false;
                                        InteractiveController.Instance.LoggedInUserInformation.IsBCastFensatix = false;
                                        InteractiveController.Instance.CalmetraBcastIdentification = APIDataTypes.TApp_Setting.ModePortal;
                                    }
                                    // The converter's exchange rule is taken from the rights the
                                    // server just sent, for both connection types.
                                    HelperUtility.BroadCastConverterObj.BCExchangeRule = InteractiveController.Instance.LoggedInUserInformation.ExchangeRights;
                                    // Setup that runs once: it builds the scrip master list,
                                    // downloads the confirmation file, starts participant mapping
                                    // for roles other than CallNTrade, sends the client info,
                                    // loads the message scrips, and, in Fensatix mode, requests
                                    // all indices.
                                    if (isFirstLoginAttempt)
                                    {
                                        InteractiveController.Instance.CreateScripMasterList();
                                        InteractiveController.Instance.DownloadConfirmationFile();
                                        if (InteractiveController.Instance.LoggedInUserInformation.UserRole != tyeRoleType.CallNTrade)
                                        {
                                            InteractiveController.RequestCollection.RequestParticipantCodeMapping();
                                        }
                                        BroadCastController.RequestCollection.SendClientInfoToIQS(InteractiveController.Instance.LoggedInUserInformation.UserId);
                                        InteractiveController.Instance.ReadAwacsMessageScripsIntoList();
                                        if (InteractiveController.Instance.LoggedInUserInformation.IsBCastFensatix)//Fensatix
                                            BroadCastController.RequestCollection.sendRequestForAllIndicesOnceAtStart();//Fensatix
                                    }
                                    }
                                    }
                                    else 
                                    {
                                        // The failed login is reported to subscribers with text
                                        // from Utils.GetErrortext for the server's error code.
                                        ApiBaseClass.Instance.CallEventHandler(messageHeader.MessageCode, messageHeader.ErrorCode, Utils.GetErrortext(255, messageHeader.ErrorCode));
                                    }
                                    break;
                                case (ushort)tyeMessageCode.TForgotPwdRequest:
                                    // Stores the sanitised, trimmed email or mobile from the
                                    // response and reports it in the event text, whatever the
                                    // error code.
                                    InteractiveController.Instance.LoginErrorCode = messageHeader.ErrorCode;
                                    var tForgotPwdResponse = Utils.ByteToStructure<TForgotPwdRequestResponse>(messagePacket);
                                    InteractiveController.Instance.LoggedInUserInformation.EmailIdOrMobile = Utils.SanitizeString(tForgotPwdResponse.EmailOrMobile).Trim();
                                    ApiBaseClass.Instance.CallEventHandler(messageHeader.MessageCode, messageHeader.ErrorCode, "SESSION KEY HAS BEEN SENT TO :-" + InteractiveController.Instance.LoggedInUserInformation.EmailIdOrMobile);
                                    break;
                                case (ushort)tyeMessageCode.TChangePwdRequest:
                                    InteractiveController.Instance.LoginErrorCode = messageHeader.ErrorCode;
                                    // messageBody is always empty at this point, so
                                    // change-password and logout subscribers receive only the code
                                    // and the error code.
                                    ApiBaseClass.Instance.CallEventHandler(messageHeader.MessageCode, messageHeader.ErrorCode, messageBody);
                                    break;
                                case (ushort)tyeMessageCode.TLogout:
                                    InteractiveController.Instance.LoginErrorCode = messageHeader.ErrorCode;
                                    ApiBaseClass.Instance.CallEventHandler(messageHeader.MessageCode, messageHeader.ErrorCode, messageBody);
                                    break;
                                case (ushort)tyeMessageCode.TParticipantCodeResponse:
                                    // Each packet starts with a count header, followed by
                                    // NumberOfRecords fixed-size participant records laid out back
                                    // to back.
                                    TParticipantCodeRes tParticipantCodeList = Utils.ByteToStructure<TParticipantCodeRes>(messagePacket);
                                    // The first record starts right after the header struct. If
                                    // the header marshals to 40 bytes and each record to 100,
                                    // three records sit at offsets 40, 140 and 240.
                                    messageOffset = Marshal.SizeOf(tParticipantCodeList);
                                    // The list is re-created here if it is null, so records are
                                    // still collected when a response arrives without a preceding
                                    // mapping start.
                                    if (m_tParticipantCodeDataList == null)
                                    {
                                        m_tParticipantCodeDataList = new List<TParticipantCodeData>();
                                    }
                                        for (int i = 0; i < tParticipantCodeList.NumberOfRecords; i++)
                                        {
                                            TParticipantCodeData currentCode = Utils.SubByteArrayToStructure<TParticipantCodeData>(messagePacket, messageOffset);
                                            // The lookup key is the exchange code's string form
                                            // followed by the sanitised, trimmed, upper-cased
                                            // client code, so " ab12" and "AB12" on the same
                                            // exchange share one key.
                                            if (!InteractiveController.Instance.ParticipantCodeByClCode.ContainsKey(currentCode.ExchangeCode.ToString() + Utils.SanitizeString(currentCode.ClientCode).Trim().ToUpper()))
                                            {
                                                List<string> dList = new List<string>();
                                                dList.Add(Utils.SanitizeString(currentCode.ParticipantID).Trim());
                                                InteractiveController.Instance.ParticipantCodeByClCode.Add(currentCode.ExchangeCode.ToString()
                                                    + Utils.SanitizeString(currentCode.ClientCode).Trim().ToUpper(), dList);
                                            // Only a record whose key is new is added to the list
                                            // that is later published. Later records with the same
                                            // key only extend that key's participant id list.
                                            m_tParticipantCodeDataList.Add(currentCode);
                                            }
                                            else
                                            {
                                                // For a repeated key, the participant id is appended
                                                // to the existing list value, so one client code can
                                                // map to several participant ids.
                                                KeyValuePair<string, List<string>> item = InteractiveController.Instance.ParticipantCodeByClCode.FirstOrDefault(data => data.Key == currentCode.ExchangeCode.ToString() + Utils.SanitizeString(currentCode.ClientCode).Trim().ToUpper());
                                                item.Value.Add(Utils.SanitizeString(currentCode.ParticipantID).Trim());
                                            }
                                        // Advances by the marshalled record size so the next
                                        // record is read from the correct offset.
                                        messageOffset += Marshal.SizeOf(typeof(TParticipantCodeData));
                                        }
                                    break;
                                case (ushort)tyeMessageCode.TParticipantCodeMappingRequest:
                                    // Start of a participant mapping download: the shared map and
                                    // the local list are both reset before any response packets
                                    // arrive.
                                    InteractiveController.Instance.ParticipantCodeByClCode.Clear();
                                    m_tParticipantCodeDataList = new List<TParticipantCodeData>();
                                    break;
                                case (ushort)tyeMessageCode.TParticipantCodeMappingResponse:
                                    // The client-code request is sent before the participant event
                                    // is raised. The participant event fires only when at least
                                    // one new record was collected.
                                    InteractiveController.RequestCollection.RequestClientCodeMapping();
                                    if (m_tParticipantCodeDataList.Count > 0)
                                    {
                                        ApiBaseClass.Instance.CallEventHandler(messageHeader.MessageCode, messageHeader.ErrorCode, m_tParticipantCodeDataList);
                                    }
                                    // Nulling the list ends this download; a later response packet
                                    // will create a new list.
                                    m_tParticipantCodeDataList = null;
                                    break;
                                case (ushort)tyeMessageCode.TClientCodeMappingResponse:
                                    // This code acts as the start of a client-code download: it
                                    // empties the shared client code mapping and starts a new list
                                    // of codes.
                                    InteractiveController.Instance.ClientCodeMapping.Clear();
                                    m_tClientCodeDataList = new List<string>();
                                    break;
                                case (ushort)tyeMessageCode.TClientCodeResponse:
                                    // Same layout as the participant response: a count header,
                                    // then NumberOfRecords fixed-size client records starting at
                                    // the header's marshalled size.
                                    TClientCodeRes tClientCodeList = Utils.ByteToStructure<TClientCodeRes>(messagePacket);
                                    messageOffset = Marshal.SizeOf(tClientCodeList);
                                    if (m_tClientCodeDataList == null)
                                    {
                                        m_tClientCodeDataList = new List<string>();
                                    }
                                        for (int i = 0; i < tClientCodeList.NumberOfRecords; i++)
                                        {
                                            TClientCodeData currentCode = Utils.SubByteArrayToStructure<TClientCodeData>(messagePacket, messageOffset);
                                            // Codes are de-duplicated on their sanitised, trimmed
                                            // text; a repeated code keeps the first record and
                                            // does not go into the list again.
                                            if (!InteractiveController.Instance.ClientCodeMapping.ContainsKey(Utils.SanitizeString(currentCode.ClientCode).Trim()))
                                            {
                                                InteractiveController.Instance.ClientCodeMapping.Add(Utils.SanitizeString(currentCode.ClientCode).Trim(), currentCode);
                                            m_tClientCodeDataList.Add(Utils.SanitizeString(currentCode.ClientCode).Trim());
                                        }
                                            messageOffset += Marshal.SizeOf(typeof(TClientCodeData));
                                        }
                                    // Runs after every client-code response packet, not only the
                                    // last one: it sends the role and user to the broadcast side
                                    // and exposes the mapping through ApiBaseClass.
                                    BroadCastController.RequestCollection.SetClientRole(InteractiveController.Instance.LoggedInUserInformation.UserRole, InteractiveController.Instance.LoggedInUserInformation.UserId);
                                    ApiBaseClass.Instance.ClientDealermapping = InteractiveController.Instance.ClientCodeMapping;
                                    break;
                                case (ushort)tyeMessageCode.TOrderBookDownload:
                                    // Sends the order book request first, then publishes the
                                    // collected client codes and clears the list for the next
                                    // download.
                                    InteractiveController.RequestCollection.RequestOrderBook();
                                    ApiBaseClass.Instance.CallEventHandler(messageHeader.MessageCode, messageHeader.ErrorCode, m_tClientCodeDataList.ToArray());
                                    m_tClientCodeDataList = null;
                                    break;
                                case (ushort)tyeMessageCode.TOrderBookDownloadRequest:
                                    // Start of an order book download: the shared order book is
                                    // emptied so the response packets rebuild it.
                                    InteractiveController.Instance.OrderBookList.Clear();
                                    break;
                                case (ushort)tyeMessageCode.TOrderBookDownloadRequestResponse:
                                    TOrderDwnldReqRes tOrderDwnldReqRes = Utils.ByteToStructure<TOrderDwnldReqRes>(messagePacket);
                                    messageOffset = Marshal.SizeOf(tOrderDwnldReqRes);
                                        for (int i = 0; i < tOrderDwnldReqRes.NumberOfRecords; i++)
                                        {
                                            // A record is skipped only when its exchange is
                                            // invalid and ExchangeRightsExclude is on. Even then
                                            // the offset still advances, so the records after it
                                            // stay aligned.
                                            if (!CommonUtils.IsValidExchange((byte)new OrderBook(Utils.SubByteArrayToStructure<TOrderMessage>(messagePacket, messageOffset), true).ExchangeCode) && (InteractiveController.Instance.ConfigLoginFormSetings.ExchangeRightsExclude))
                                            {
                                                messageOffset += Marshal.SizeOf(typeof(TOrderMessage));
                                                continue;
                                            }
                                            else
                                            {
                                                var orderBookItem = new OrderBook(Utils.SubByteArrayToStructure<TOrderMessage>(messagePacket, messageOffset), true);
                                            InteractiveController.Instance.OrderBookList.Add(orderBookItem);

                                            messageOffset += Marshal.SizeOf(typeof(TOrderMessage));
                                        }
                                        }
                                    break;
                                case (ushort)tyeMessageCode.TOrderBookDownloadConfirmation:
                                    // Exposes the rebuilt order book through ApiBaseClass, sends
                                    // the trade book request, then raises the event with the order
                                    // book converted to an array.
                                    ApiBaseClass.Instance.OrderBookOut = InteractiveController.Instance.OrderBookList;
                                    InteractiveController.RequestCollection.RequestTradeBook();
                                    ApiBaseClass.Instance.CallEventHandler(messageHeader.MessageCode, messageHeader.ErrorCode, PublicStructures.ToTOrder(InteractiveController.Instance.OrderBookList, "", false).ToArray());
                                    break;
                                case (ushort)tyeMessageCode.TTradeBookRequest:
                                    // The trade book and both day-position lists are cleared
                                    // together, because the trade response packets that follow
                                    // rebuild the positions trade by trade.
                                    InteractiveController.Instance.TradeBookList.Clear();
                                    InteractiveController.Instance.DayNetPositionRptList.Clear();
                                    InteractiveController.Instance.DayNetAllPositionRptList.Clear();
                                    break;
                                case (ushort)tyeMessageCode.TTradeBookRequestResponse:
                                    TOrderDwnldReqRes tTradeDwnldReqRes = Utils.ByteToStructure<TOrderDwnldReqRes>(messagePacket);
                                    messageOffset = Marshal.SizeOf(tTradeDwnldReqRes);
                                        for (int i = 0; i < tTradeDwnldReqRes.NumberOfRecords; i++)
                                        {
                                            var tradePacket = Utils.SubByteArrayToStructure<TTradeMessage>(messagePacket, messageOffset);
                                            // Same exchange filter as the order book: a skipped
                                            // record still advances the offset by one trade
                                            // record.
                                            if (!CommonUtils.IsValidExchange(tradePacket.Trade.ExchangeCode) && (InteractiveController.Instance.ConfigLoginFormSetings.ExchangeRightsExclude))
                                            {
                                                messageOffset += Marshal.SizeOf(typeof(TTradeMessage));
                                                continue;
                                            }
                                            else
                                            {
                                            // Each accepted trade is added to the trade book and
                                            // also folded into the day positions, so position
                                            // totals always follow the trade list.
                                            var tradeItem = new TradeBook(tradePacket, true);
                                            InteractiveController.Instance.TradeBookList.Add(tradeItem);

                                            /*
                                             * Update position report based on the order 
                                             */
                                            GetDayPositionDetails(tradePacket);

                                            messageOffset += Marshal.SizeOf(typeof(TTradeMessage));
                                        }
                                        }
                                    break;
                                case (ushort)tyeMessageCode.TTradeBookDownloadConfirmation:
                                    ApiBaseClass.Instance.TradeBookOut = InteractiveController.Instance.TradeBookList;
                                    ApiBaseClass.Instance.CallEventHandler(messageHeader.MessageCode, messageHeader.ErrorCode, PublicStructures.ToTTrade(InteractiveController.Instance.TradeBookList, "").ToArray());
                                    break;
                                case (ushort)tyeMessageCode.TMarginRequest:
                                    // The margin packet is decoded into its newer struct and
                                    // converted by PublicStructures.ToMargin before the event is
                                    // raised.
                                    TMarginReportResponse marginReport = PublicStructures.ToMargin(Utils.ByteToStructure<TMarginReportResponseNew>(messagePacket));
                                    ApiBaseClass.Instance.CallEventHandler(messageHeader.MessageCode, messageHeader.ErrorCode, marginReport);
                                    break;
                                case (ushort)tyeMessageCode.TNewOrderConfirmation:
                                    TOrderMessage msgNewOrder = Utils.ByteToStructure<TOrderMessage>(messagePacket);
                                    // Each single-order and trade case starts with this exchange
                                    // filter. A message on an invalid exchange is dropped without
                                    // an event when ExchangeRightsExclude is on.
                                    if (!CommonUtils.IsValidExchange(msgNewOrder.Order.ExchangeCode) && (InteractiveController.Instance.ConfigLoginFormSetings.ExchangeRightsExclude))
                                    {
                                        break;
                                    }
                                    // For AMO orders, the existing entry with the same unique
                                    // order id is removed first, so the confirmation replaces it
                                    // rather than duplicating it. If none matches, FirstOrDefault
                                    // gives null and Remove finds nothing to remove.
                                    if (msgNewOrder.Order.AMOOrder == 'Y')
                                    {
                                        InteractiveController.Instance.OrderBookList.Remove(InteractiveController.Instance.OrderBookList.FirstOrDefault(orderItem => orderItem.UniqueOrderId.Trim() == Utils.SanitizeString(msgNewOrder.Order.UniqueOrderId).Trim()));
                                        // The validation flag is set to 'C' on the packet copy
                                        // before the order book entry is built from it.
                                        msgNewOrder.Order.AMOOrderValidated = 'C';
                                    }
                                    OrderBook orderBookItemNew = new OrderBook(msgNewOrder, true);
                                    InteractiveController.Instance.OrderBookList.Add(orderBookItemNew);
                                    ApiBaseClass.Instance.CallEventHandler(messageHeader.MessageCode, messageHeader.ErrorCode, PublicStructures.ToTOrder(orderBookItemNew, "", false));
                                    break;
                                case (ushort)tyeMessageCode.TNewOrderAMORejection:
                                    TOrderMessage msgNewOrderRejection = Utils.ByteToStructure<TOrderMessage>(messagePacket);
                                    if (!CommonUtils.IsValidExchange(msgNewOrderRejection.Order.ExchangeCode) && (InteractiveController.Instance.ConfigLoginFormSetings.ExchangeRightsExclude))
                                    {
                                        break;
                                    }
                                    OrderBook orderBookItemNewRejection = new OrderBook(msgNewOrderRejection, true);
                                    ApiBaseClass.Instance.CallEventHandler(messageHeader.MessageCode, messageHeader.ErrorCode, PublicStructures.ToTOrder(orderBookItemNewRejection, errorMessage, false));
                                    break;
                                case (ushort)tyeMessageCode.TModifyOrderConfirmation:
                                    TOrderMessage msgModifyOrder = Utils.ByteToStructure<TOrderMessage>(messagePacket);
                                    if (!CommonUtils.IsValidExchange(msgModifyOrder.Order.ExchangeCode) && (InteractiveController.Instance.ConfigLoginFormSetings.ExchangeRightsExclude))
                                    {
                                        break;
                                    }
                                    // ToList forces the Select lambda to run, which updates every
                                    // order whose trimmed unique id matches in place. If nothing
                                    // matches, the list is left unchanged but the event below is
                                    // still raised.
                                    InteractiveController.Instance.OrderBookList.Where(order => order.UniqueOrderId.Trim() == Utils.SanitizeString(msgModifyOrder.Order.UniqueOrderId).Trim()).Select(order =>
                                    {
                                        order.DisclosedQty = msgModifyOrder.Order.DisclosedQty;
                                        order.GoodTillDate = CommonUtils.SecondsToDateTimeString(msgModifyOrder.Order.GoodTillDate);
                                        order.LastModifiedTime = CommonUtils.SecondsToDateTimeString(msgModifyOrder.Order.LastModifiedTime);
                                        order.OrderLife = msgModifyOrder.Order.OrderLife;
                                        order.OrderQty = msgModifyOrder.Order.OrderQty;
                                        order.OrderType = msgModifyOrder.Order.OrderType;
                                        order.BookType = msgModifyOrder.Order.BookType;
                                        // Prices arrive as scaled integers: a Price of 12345 with
                                        // NumberOfDecimals 2 gives 123.45, and the trigger price
                                        // uses the same scale.
                                        order.Price = msgModifyOrder.Order.Price / Math.Pow(10, msgModifyOrder.MessageHeader.NumberOfDecimals);
                                        order.TriggerPrice = msgModifyOrder.Order.TriggerPrice / Math.Pow(10, msgModifyOrder.MessageHeader.NumberOfDecimals);
                                        order.TotalQtyRemaining = msgModifyOrder.Order.TotalQtyRemaining;
                                        ScripMaster orderScripmaster = CommonUtils.GetScripItemFromScripMasterByCode(CommonUtils.ScripMasterKey((byte)order.ExchangeCode, order.ScripCode));
                                        // The amount is taken from the scrip master multiplier of
                                        // the order's exchange and scrip code. For example, 10
                                        // remaining at 123.45 with multiplier 1 gives 1234.5.
                                        order.TotalAmount = order.TotalQtyRemaining * order.Price * orderScripmaster.Multiplier;
                                        order.SetOrderStatus(msgModifyOrder);
                                        return order;
                                    }).ToList();

                                    // ResetBindings notifies any bound views of the in-place
                                    // changes, since editing items does not raise list change
                                    // events by itself.
                                    InteractiveController.Instance.OrderBookList.ResetBindings();
                                    // The event carries a new OrderBook built from the packet, not
                                    // the list entry that was just updated.
                                    ApiBaseClass.Instance.CallEventHandler(messageHeader.MessageCode, messageHeader.ErrorCode, PublicStructures.ToTOrder(new OrderBook(msgModifyOrder, true), "", false));
                                    break;
                                case (ushort)tyeMessageCode.TCancelOrderConfirmation:
                                    TOrderMessage msgCancelOrder = Utils.ByteToStructure<TOrderMessage>(messagePacket);
                                    if (!CommonUtils.IsValidExchange(msgCancelOrder.Order.ExchangeCode) && (InteractiveController.Instance.ConfigLoginFormSetings.ExchangeRightsExclude))
                                    {
                                        break;
                                    }
                                    int pOrderQyt = 0;
                                    // A cancel only updates the matching entries' modification
                                    // time, status and remarks; quantities and prices stay as they
                                    // were.
                                    InteractiveController.Instance.OrderBookList.Where(order => order.UniqueOrderId.Trim() == Utils.SanitizeString(msgCancelOrder.Order.UniqueOrderId).Trim()).Select(order =>
                                    {
                                        order.LastModifiedTime = CommonUtils.SecondsToDateTimeString(msgCancelOrder.Order.LastModifiedTime);
                                        pOrderQyt = order.TotalQtyRemaining;
                                        order.SetOrderStatus(msgCancelOrder);
                                        order.Remarks = Utils.SanitizeString(msgCancelOrder.Order.Remarks).ToString().Trim();
                                        return order;
                                    }).ToList();

                                    InteractiveController.Instance.OrderBookList.ResetBindings();
                                    ApiBaseClass.Instance.CallEventHandler(messageHeader.MessageCode, messageHeader.ErrorCode, PublicStructures.ToTOrder(new OrderBook(msgCancelOrder, true), "", false));
                                    break;
                                case (ushort)tyeMessageCode.TCancelOrderRejection:
                                    TOrderMessage msgCancelOrderReject = Utils.ByteToStructure<TOrderMessage>(messagePacket);
                                    if (!CommonUtils.IsValidExchange(msgCancelOrderReject.Order.ExchangeCode) && (InteractiveController.Instance.ConfigLoginFormSetings.ExchangeRightsExclude))
                                    {
                                        break;
                                    }
                                    OrderBook orderBookItemCancelOrderReject = new OrderBook(msgCancelOrderReject, true);
                                    // Rejections leave the order book unchanged and report the
                                    // packet's order together with the error text taken from the
                                    // end of the packet.
                                    ApiBaseClass.Instance.CallEventHandler(messageHeader.MessageCode, messageHeader.ErrorCode, PublicStructures.ToTOrder(orderBookItemCancelOrderReject, errorMessage, false));
                                    break;
                                case (ushort)tyeMessageCode.TModifyOrderRejection:
                                    TOrderMessage msgModifyOrderReject = Utils.ByteToStructure<TOrderMessage>(messagePacket);
                                    if (!CommonUtils.IsValidExchange(msgModifyOrderReject.Order.ExchangeCode) && (InteractiveController.Instance.ConfigLoginFormSetings.ExchangeRightsExclude))
                                    {
                                        break;
                                    }
                                    ApiBaseClass.Instance.CallEventHandler(messageHeader.MessageCode, messageHeader.ErrorCode, PublicStructures.ToTOrder(new OrderBook(msgModifyOrderReject, true), errorMessage, false));
                                    break;
                                case (ushort)tyeMessageCode.TSpecialOrderRejection:
                                    TOrderMessage msgModifyOrderSpecialReject = Utils.ByteToStructure<TOrderMessage>(messagePacket);
                                    if (!CommonUtils.IsValidExchange(msgModifyOrderSpecialReject.Order.ExchangeCode) && (InteractiveController.Instance.ConfigLoginFormSetings.ExchangeRightsExclude))
                                    {
                                        break;
                                    }
                                    ApiBaseClass.Instance.CallEventHandler(messageHeader.MessageCode, messageHeader.ErrorCode, PublicStructures.ToTOrder(new OrderBook(msgModifyOrderSpecialReject, true), errorMessage, false));
                                    break;
                                case (ushort)tyeMessageCode.TNewTradeConfirmation:
                                    TTradeMessage msgNewTrade = Utils.ByteToStructure<TTradeMessage>(messagePacket);
                                    if (!CommonUtils.IsValidExchange(msgNewTrade.Trade.ExchangeCode) && (InteractiveController.Instance.ConfigLoginFormSetings.ExchangeRightsExclude))
                                    {
                                        break;
                                    }
                                    // A trade is matched on exchange code, trimmed order number
                                    // and trimmed trade number. A repeat of a known trade is
                                    // ignored with no event and no position change.
                                    TradeBook tradeBook = InteractiveController.Instance.TradeBookList.FirstOrDefault(tradeItem => (byte)tradeItem.ExchangeCode == msgNewTrade.Trade.ExchangeCode
                                        && tradeItem.OrderNo == Utils.SanitizeString(msgNewTrade.Trade.OrderNo).Trim() && tradeItem.TradeNo == Utils.SanitizeString(msgNewTrade.Trade.TradeNo).Trim());
                                    if (tradeBook == null)
                                    {
                                        TradeBook tradeBookItemNew = new TradeBook(msgNewTrade, false);
                                        InteractiveController.Instance.TradeBookList.Add(tradeBookItemNew);
                                        GetDayPositionDetails(msgNewTrade);
                                        // After a new trade is recorded and the positions are
                                        // updated, the order book bindings are refreshed and the
                                        // trade event carries the error text.
                                        InteractiveController.Instance.OrderBookList.ResetBindings();
                                        ApiBaseClass.Instance.CallEventHandler(messageHeader.MessageCode, messageHeader.ErrorCode, PublicStructures.ToTTrade(tradeBookItemNew, errorMessage));
                                    }
                                    break;
                                case (ushort)tyeMessageCode.TSpreadAddOrderConfirmation:
                                    TMultiLegOrderMessage msgSpreadAddOrderConfirm = Utils.ByteToStructure<TMultiLegOrderMessage>(messagePacket);
                                    // Spread messages carry two legs. The exchange filter looks at
                                    // Order1, while everything that follows uses Order2.
                                    if (!CommonUtils.IsValidExchange(msgSpreadAddOrderConfirm.Order1.ExchangeCode) && (InteractiveController.Instance.ConfigLoginFormSetings.ExchangeRightsExclude))
                                    {
                                        break;
                                    }
                                    // The spread leg is converted into a single-order message
                                    // built from the spread header and Order2, so the existing
                                    // OrderBook and ToTOrder code can handle it.
                                    TOrderMessage OrderPacketAddConfirm = new TOrderMessage();

                                    OrderPacketAddConfirm.MessageHeader = msgSpreadAddOrderConfirm.MessageHeader;
                                    OrderPacketAddConfirm.Order = msgSpreadAddOrderConfirm.Order2;

                                    // The leg's scrip code is replaced with the number parsed from
                                    // Order2's remarks. Text that does not parse throws, and the
                                    // loop's catch logs it, so no event is raised.
                                    ScripCodeFromRemarks(ref msgSpreadAddOrderConfirm, ref OrderPacketAddConfirm);

                                    // Confirmed spread legs get the series "EQ" before they enter
                                    // the order book; the rejection cases leave the series from
                                    // Order2.
                                    OrderPacketAddConfirm.Order.Series = "EQ".ToCharArray();
                                    InteractiveController.Instance.OrderBookList.Add(new OrderBook(OrderPacketAddConfirm, true));
                                    ApiBaseClass.Instance.CallEventHandler(messageHeader.MessageCode, messageHeader.ErrorCode, PublicStructures.ToTOrder(new OrderBook(OrderPacketAddConfirm, true), "", false));
                                    break;
                                case (ushort)tyeMessageCode.TSpreadAddOrderRejection:
                                    TMultiLegOrderMessage msgSpreadAddOrderReject = Utils.ByteToStructure<TMultiLegOrderMessage>(messagePacket);
                                    if (!CommonUtils.IsValidExchange(msgSpreadAddOrderReject.Order1.ExchangeCode) && (InteractiveController.Instance.ConfigLoginFormSetings.ExchangeRightsExclude))
                                    {
                                        break;
                                    }
                                    TOrderMessage OrderPacketAddReject = new TOrderMessage();

                                    OrderPacketAddReject.MessageHeader = msgSpreadAddOrderReject.MessageHeader;
                                    OrderPacketAddReject.Order = msgSpreadAddOrderReject.Order2;
                                    ScripCodeFromRemarks(ref msgSpreadAddOrderReject, ref OrderPacketAddReject);
                                    ApiBaseClass.Instance.CallEventHandler(messageHeader.MessageCode, messageHeader.ErrorCode, PublicStructures.ToTOrder(new OrderBook(OrderPacketAddReject, true), errorMessage, false));
                                    break;
                                case (ushort)tyeMessageCode.TSpreadModifyOrderConfirmation:
                                    TMultiLegOrderMessage msgModifyMultiLegOrder = Utils.ByteToStructure<TMultiLegOrderMessage>(messagePacket);
                                    if (!CommonUtils.IsValidExchange(msgModifyMultiLegOrder.Order1.ExchangeCode) && (InteractiveController.Instance.ConfigLoginFormSetings.ExchangeRightsExclude))
                                    {
                                        break;
                                    }
                                    TOrderMessage OrderPacketModifyConfirm = new TOrderMessage();
                                    OrderPacketModifyConfirm.MessageHeader = msgModifyMultiLegOrder.MessageHeader;
                                    OrderPacketModifyConfirm.Order = msgModifyMultiLegOrder.Order2;

                                    ScripCodeFromRemarks(ref msgModifyMultiLegOrder, ref OrderPacketModifyConfirm);

                                    OrderPacketModifyConfirm.Order.Series = "EQ".ToCharArray();

                                    // Updates the matching order book entries from Order2. The
                                    // status is set from the rebuilt single-order packet, because
                                    // SetOrderStatus takes a TOrderMessage.
                                    InteractiveController.Instance.OrderBookList.Where(order => order.UniqueOrderId.Trim() == Utils.SanitizeString(msgModifyMultiLegOrder.Order2.UniqueOrderId).Trim()).Select(order =>
                                        {
                                            order.LastModifiedTime = CommonUtils.SecondsToDateTimeString(msgModifyMultiLegOrder.Order2.LastModifiedTime);
                                            order.OrderQty = msgModifyMultiLegOrder.Order2.OrderQty;
                                            order.BookType = msgModifyMultiLegOrder.Order2.BookType;
                                            // Uses the same price scaling as single orders,
                                            // dividing by 10 to the power of the header's
                                            // NumberOfDecimals.
                                            order.Price = msgModifyMultiLegOrder.Order2.Price / Math.Pow(10, msgModifyMultiLegOrder.MessageHeader.NumberOfDecimals);
                                            order.TotalQtyRemaining = msgModifyMultiLegOrder.Order2.TotalQtyRemaining;
                                            ScripMaster orderScripmaster = CommonUtils.GetScripItemFromScripMasterByCode(CommonUtils.ScripMasterKey((byte)order.ExchangeCode, order.ScripCode));
                                            order.TotalAmount = order.TotalQtyRemaining * order.Price * orderScripmaster.Multiplier;
                                            order.SetOrderStatus(OrderPacketModifyConfirm);
                                            return order;
                                        }).ToList();

                                    InteractiveController.Instance.OrderBookList.ResetBindings();
                                    ApiBaseClass.Instance.CallEventHandler(messageHeader.MessageCode, messageHeader.ErrorCode, PublicStructures.ToTOrder(new OrderBook(OrderPacketModifyConfirm, true), "", false));
                                    break;
                                case (ushort)tyeMessageCode.TSpreadModifyOrderRejection:
                                    TMultiLegOrderMessage msgModifyMultiLegOrderReject = Utils.ByteToStructure<TMultiLegOrderMessage>(messagePacket);
                                    if (!CommonUtils.IsValidExchange(msgModifyMultiLegOrderReject.Order1.ExchangeCode) && (InteractiveController.Instance.ConfigLoginFormSetings.ExchangeRightsExclude))
                                    {
                                        break;
                                    }
                                    TOrderMessage OrderPacketModifyReject = new TOrderMessage();
                                    OrderPacketModifyReject.MessageHeader = msgModifyMultiLegOrderReject.MessageHeader;
                                    OrderPacketModifyReject.Order = msgModifyMultiLegOrderReject.Order2;
                                    ScripCodeFromRemarks(ref msgModifyMultiLegOrderReject, ref OrderPacketModifyReject);

                                    ApiBaseClass.Instance.CallEventHandler(messageHeader.MessageCode, messageHeader.ErrorCode, PublicStructures.ToTOrder(new OrderBook(OrderPacketModifyReject, true), errorMessage, false));
                                    break;
                                case (ushort)tyeMessageCode.TSpreadCancelOrderConfirmation:
                                    TMultiLegOrderMessage msgSpreadCancelOrderConfirm = Utils.ByteToStructure<TMultiLegOrderMessage>(messagePacket);
                                    if (!CommonUtils.IsValidExchange(msgSpreadCancelOrderConfirm.Order1.ExchangeCode) && (InteractiveController.Instance.ConfigLoginFormSetings.ExchangeRightsExclude))
                                    {
                                        break;
                                    }
                                    TOrderMessage OrderPacketCancelConfirm = new TOrderMessage();

                                    OrderPacketCancelConfirm.MessageHeader = msgSpreadCancelOrderConfirm.MessageHeader;
                                    OrderPacketCancelConfirm.Order = msgSpreadCancelOrderConfirm.Order2;

                                    ScripCodeFromRemarks(ref msgSpreadCancelOrderConfirm, ref OrderPacketCancelConfirm);

                                    // A spread cancel updates only time, status and remarks of the
                                    // matching entry, as the single-order cancel does.
                                    OrderPacketCancelConfirm.Order.Series = "EQ".ToCharArray();
                                    int pSpreadOrderQyt = 0;
                                    InteractiveController.Instance.OrderBookList.Where(order => order.UniqueOrderId.Trim() == Utils.SanitizeString(msgSpreadCancelOrderConfirm.Order2.UniqueOrderId).Trim()).Select(order =>
                                        {
                                            order.LastModifiedTime = CommonUtils.SecondsToDateTimeString(msgSpreadCancelOrderConfirm.Order2.LastModifiedTime);
                                            pSpreadOrderQyt = order.TotalQtyRemaining;
                                            order.SetOrderStatus(OrderPacketCancelConfirm);
                                            order.Remarks = Utils.SanitizeString(msgSpreadCancelOrderConfirm.Order2.Remarks).ToString().Trim();
                                            return order;
                                        }).ToList();

                                    InteractiveController.Instance.OrderBookList.ResetBindings();
                                    ApiBaseClass.Instance.CallEventHandler(messageHeader.MessageCode, messageHeader.ErrorCode, PublicStructures.ToTOrder(new OrderBook(OrderPacketCancelConfirm, true), "", false));
                                    break;
                                case (ushort)tyeMessageCode.TSpreadCancelOrderRejection:
                                    TMultiLegOrderMessage msgCancelMultiLegOrderReject = Utils.ByteToStructure<TMultiLegOrderMessage>(messagePacket);
                                    if (!CommonUtils.IsValidExchange(msgCancelMultiLegOrderReject.Order1.ExchangeCode) && (InteractiveController.Instance.ConfigLoginFormSetings.ExchangeRightsExclude))
                                    {
                                        break;
                                    }
                                    TOrderMessage OrderPacketCancelReject = new TOrderMessage();
                                    OrderPacketCancelReject.MessageHeader = msgCancelMultiLegOrderReject.MessageHeader;
                                    OrderPacketCancelReject.Order = msgCancelMultiLegOrderReject.Order2;
                                    ScripCodeFromRemarks(ref msgCancelMultiLegOrderReject, ref OrderPacketCancelReject);

                                    ApiBaseClass.Instance.CallEventHandler(messageHeader.MessageCode, messageHeader.ErrorCode, PublicStructures.ToTOrder(new OrderBook(OrderPacketCancelReject, true), errorMessage, false));
                                    break;
                                case (ushort)tyeMessageCode.TSpreadTriggerOrderConfirmation:
                                    // Handled like the spread rejections: the triggered leg is
                                    // reported with the error text, and the order book is not
                                    // updated.
                                    TMultiLegOrderMessage msgTriggerMultiLegOrderReject = Utils.ByteToStructure<TMultiLegOrderMessage>(messagePacket);
                                    if (!CommonUtils.IsValidExchange(msgTriggerMultiLegOrderReject.Order1.ExchangeCode) && (InteractiveController.Instance.ConfigLoginFormSetings.ExchangeRightsExclude))
                                    {
                                        break;
                                    }
                                    TOrderMessage OrderPacketTriggerReject = new TOrderMessage();
                                    OrderPacketTriggerReject.MessageHeader = msgTriggerMultiLegOrderReject.MessageHeader;
                                    OrderPacketTriggerReject.Order = msgTriggerMultiLegOrderReject.Order2;
                                    ScripCodeFromRemarks(ref msgTriggerMultiLegOrderReject, ref OrderPacketTriggerReject);

                                    ApiBaseClass.Instance.CallEventHandler(messageHeader.MessageCode, messageHeader.ErrorCode, PublicStructures.ToTOrder(new OrderBook(OrderPacketTriggerReject, true), errorMessage, false));

                                    break;
                                case (ushort)tyeMessageCode.TNetPositionRequest:
                                    // Start of a net position download: the list is emptied so the
                                    // response packets rebuild it.
                                    InteractiveController.Instance.NetPositionRptList.Clear();
                                    break;
                                case (ushort)tyeMessageCode.TNetPositionRequestResponse:
                                    int i0 = 0;
                                    TNetPositionRequestResponse tNetPositionRequestResponse = Utils.ByteToStructure<TNetPositionRequestResponse>(messagePacket);
                                    messageOffset = Marshal.SizeOf(tNetPositionRequestResponse);
                                        for (int i = 0; i < tNetPositionRequestResponse.NumberOfRecords; i++)
                                        {
                                            if (!CommonUtils.IsValidExchange((byte)new NetPositionRpt(Utils.SubByteArrayToStructure<TPositionData>(messagePacket, messageOffset)).ExchangeCode) && (InteractiveController.Instance.ConfigLoginFormSetings.ExchangeRightsExclude))
                                            {
                                                messageOffset += Marshal.SizeOf(typeof(TPositionData));
                                                continue;
                                            }
                                            else
                                            {
                                            var netPositionItem = new NetPositionRpt(Utils.SubByteArrayToStructure<TPositionData>(messagePacket, messageOffset));

                                            InteractiveController.Instance.NetPositionRptList.Add(netPositionItem);
                                            // The item just added is the last one in the list, so
                                            // its index is Count minus 1. MarkToMarket is then
                                            // passed through CommonUtils.TruncateDouble with 2
                                            // decimals.
                                            i0 = InteractiveController.Instance.NetPositionRptList.Count - 1;
                                            InteractiveController.Instance.NetPositionRptList[i0].MarkToMarket = CommonUtils.TruncateDouble(InteractiveController.Instance.NetPositionRptList[i0].MarkToMarket, 2);

                                            messageOffset += Marshal.SizeOf(typeof(TPositionData));
                                        }
                                        }
                                    break;
                                case (ushort)tyeMessageCode.TNetPositionConfirmation:
                                    ApiBaseClass.Instance.CallEventHandler(messageHeader.MessageCode, messageHeader.ErrorCode, InteractiveController.Instance.NetPositionRptList.ToArray());
                                    break;
                                case (ushort)tyeMessageCode.TDPHoldingReportReq:
                                    InteractiveController.Instance.DPHoldingRptList.Clear();
                                    break;
                                case (ushort)tyeMessageCode.TDPHoldingReportRes:
                                    int i1 = 0;
                                    TDPHoldingReportReqRes tDPHoldingReportReqRes = Utils.ByteToStructure<TDPHoldingReportReqRes>(messagePacket);
                                    messageOffset = Marshal.SizeOf(tDPHoldingReportReqRes);
                                    // Holdings records are not put through the exchange filter.
                                    // LTP, value at LTP and average buy price each go through
                                    // TruncateDouble with 2 decimals.
                                    for (int i = 0; i < tDPHoldingReportReqRes.NumberOfRecords; i++)
                                    {

                                        var DPHoldingItem = new DPHoldingRpt(Utils.SubByteArrayToStructure<TDPHoldingData>(messagePacket, messageOffset));

                                        InteractiveController.Instance.DPHoldingRptList.Add(DPHoldingItem);
                                        i1 = InteractiveController.Instance.DPHoldingRptList.Count - 1;
                                        InteractiveController.Instance.DPHoldingRptList[i1].LTP = CommonUtils.TruncateDouble(InteractiveController.Instance.DPHoldingRptList[i1].LTP, 2);
                                        InteractiveController.Instance.DPHoldingRptList[i1].ValueAtLTP = CommonUtils.TruncateDouble(InteractiveController.Instance.DPHoldingRptList[i1].ValueAtLTP, 2);
                                        InteractiveController.Instance.DPHoldingRptList[i1].BuyAvgPrice = CommonUtils.TruncateDouble(InteractiveController.Instance.DPHoldingRptList[i1].BuyAvgPrice, 2);

                                        messageOffset += Marshal.SizeOf(typeof(TDPHoldingData));
                                    }
                                    break;
                                case (ushort)tyeMessageCode.TDPHoldingReportCnf:
                                    ApiBaseClass.Instance.CallEventHandler(messageHeader.MessageCode, messageHeader.ErrorCode, InteractiveController.Instance.DPHoldingRptList.ToArray());
                                    break;
                                case (ushort)tyeMessageCode.TOrderHistoryReqStart:
                                    TOrderHistoryReqRes msgOrderHstStart = Utils.ByteToStructure<TOrderHistoryReqRes>(messagePacket);

                                    // Start of an order history download: the history of the order
                                    // with the matching trimmed unique id is cleared.
                                    InteractiveController.Instance.OrderBookList.Where(order => order.UniqueOrderId.Trim().Equals(Utils.SanitizeString(msgOrderHstStart.UniqueOrderId).Trim())).FirstOrDefault().OrderHistory.Clear();
                                    break;
                                case (ushort)tyeMessageCode.TOrderHistoryReqResponse:
                                    TOrderHistoryReqRes msgOrderHst = Utils.ByteToStructure<TOrderHistoryReqRes>(messagePacket);
                                    messageOffset = Marshal.SizeOf(msgOrderHst);
                                    // The id is kept in the field so the end packet, which does
                                    // not read an id, can find the same order.
                                    this.unique_Id_Order_Hst = Utils.SanitizeString(msgOrderHst.UniqueOrderId).Trim();
                                    for (int i = 0; i < msgOrderHst.NumberOfRecords; i++)
                                        {
                                            if (!CommonUtils.IsValidExchange((byte)new OrderBook(Utils.SubByteArrayToStructure<TOrderMessage>(messagePacket, messageOffset), false).ExchangeCode) && (InteractiveController.Instance.ConfigLoginFormSetings.ExchangeRightsExclude))
                                            {
                                                messageOffset += Marshal.SizeOf(typeof(TOrderMessage));
                                                continue;
                                            }
                                            else
                                            {
                                            // Each accepted record is added to the history of the
                                            // order whose unique id comes from this packet.
                                            InteractiveController.Instance.OrderBookList.Where(order => order.UniqueOrderId.Trim() == Utils.SanitizeString(msgOrderHst.UniqueOrderId).Trim()).FirstOrDefault().OrderHistory.Add(new OrderBook(Utils.SubByteArrayToStructure<TOrderMessage>(messagePacket, messageOffset), false));

                                            messageOffset += Marshal.SizeOf(typeof(TOrderMessage));
                                        }
                                        }
                                    break;
                                case (ushort)tyeMessageCode.TOrderHistoryReqEnd:
                                    BindingList<OrderBook> OrderHistory = new BindingList<OrderBook>();
                                    // The history of the order stored earlier is published, after
                                    // which the field is reset to empty, meaning no history
                                    // download is in progress.
                                    OrderHistory = InteractiveController.Instance.OrderBookList.Where(order => order.UniqueOrderId.Trim() == this.unique_Id_Order_Hst.Trim()).FirstOrDefault().OrderHistory;
                                    ApiBaseClass.Instance.CallEventHandler(messageHeader.MessageCode, messageHeader.ErrorCode, PublicStructures.ToTOrder(OrderHistory, "",false).ToArray());
                                    this.unique_Id_Order_Hst = "";
                                    break;
                                case (ushort)tyeMessageCode.TStopLossTriggered:
                                    TTradeMessage msgStopLossTrigger = Utils.ByteToStructure<TTradeMessage>(messagePacket);
                                    if (!CommonUtils.IsValidExchange(msgStopLossTrigger.Trade.ExchangeCode) && (InteractiveController.Instance.ConfigLoginFormSetings.ExchangeRightsExclude))
                                    {
                                        break;
                                    }
                                    // A stop-loss trigger arrives as a trade message. The matching
                                    // order is found by its trimmed unique id, and when no order
                                    // matches, nothing is raised.
                                    OrderBook orderBookStopLossTrigger = InteractiveController.Instance.OrderBookList.Where(orderBookItem => orderBookItem.UniqueOrderId.Trim().Equals(Utils.SanitizeString(msgStopLossTrigger.Trade.UniqueOrderId).Trim())).FirstOrDefault();
                                    if (orderBookStopLossTrigger != null)
                                    {
                                        string[] dataArray = { orderBookStopLossTrigger.TriggerPrice.ToString() };
                                        _ = CommonUtils.GetMaxNumberOfDecimals(dataArray);
                                        orderBookStopLossTrigger.LastModifiedTime = CommonUtils.SecondsToDateTimeString(msgStopLossTrigger.Trade.TradeDateTime);
                                        // Once triggered, the order is shown as a plain limit
                                        // order: trigger price 0.0 and BookType 'L', the first
                                        // letter of tyeBookType.Limit's name.
                                        orderBookStopLossTrigger.TriggerPrice = 0.0;
                                        orderBookStopLossTrigger.BookType = tyeBookType.Limit.ToString()[0];
                                        ApiBaseClass.Instance.CallEventHandler(messageHeader.MessageCode, messageHeader.ErrorCode, PublicStructures.ToTOrder(orderBookStopLossTrigger, "", false));
                                    }
                                    break;
                                case (ushort)tyeMessageCode.TBseStopLossTriggered:
                                    TOrderMessage msgBseStopLossTrigger = Utils.ByteToStructure<TOrderMessage>(messagePacket);
                                    if (!CommonUtils.IsValidExchange(msgBseStopLossTrigger.Order.ExchangeCode) && (InteractiveController.Instance.ConfigLoginFormSetings.ExchangeRightsExclude))
                                    {
                                        break;
                                    }
                                    // The exchange variant arrives as an order message and takes
                                    // its time from LastModifiedTime instead of TradeDateTime; the
                                    // rest matches the case above.
                                    OrderBook orderBookStopLossTriggered = InteractiveController.Instance.OrderBookList.Where(orderBookItem => orderBookItem.UniqueOrderId.Trim().Equals(Utils.SanitizeString(msgBseStopLossTrigger.Order.UniqueOrderId).Trim())).FirstOrDefault();
                                    if (orderBookStopLossTriggered != null)
                                    {
                                        string[] dataArray = { orderBookStopLossTriggered.TriggerPrice.ToString() };
                                        _ = CommonUtils.GetMaxNumberOfDecimals(dataArray);
                                        orderBookStopLossTriggered.LastModifiedTime = CommonUtils.SecondsToDateTimeString(msgBseStopLossTrigger.Order.LastModifiedTime);
                                        orderBookStopLossTriggered.TriggerPrice = 0.0;
                                        orderBookStopLossTriggered.BookType = tyeBookType.Limit.ToString()[0];
                                        ApiBaseClass.Instance.CallEventHandler(messageHeader.MessageCode, messageHeader.ErrorCode, PublicStructures.ToTOrder(orderBookStopLossTriggered, "", false));
                                    }

                                    break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged with the full exception text. The dequeued packet that
                    // caused the error is not retried.
                    CommonUtils.WriteErrorLog(ex, ex.ToString() + "::" + ex.Message);
                }
                finally
                {
                    // Sleeps 1 ms only when the queue looks empty, so a steady stream of packets
                    // is handled without pauses.
                    if (pDataToReceive.Count <= 0)
                        Thread.Sleep(1);
                }
                // Cancellation is checked once per pass, after the queue has been drained, so
                // packets already queued are handled before the exception ends the loop.
                if (piclCancellationToken.IsCancellationRequested)
                    piclCancellationToken.ThrowIfCancellationRequested();
            }
        }

        #region Private Methods
        private void FensatixIp_IntraHist_URLConvertor(string input)
        {
            int startchar = (HelperUtility.BroadCastConverterObj.Fensatix_IntraHistURL.IndexOf('/', HelperUtility.BroadCastConverterObj.Fensatix_IntraHistURL.IndexOf('/') + 2));
            string before_end_fensatix = HelperUtility.BroadCastConverterObj.Fensatix_IntraHistURL.Substring(0, startchar);
            int start_string_to_remove = before_end_fensatix.IndexOf(':', before_end_fensatix.IndexOf(':') + 1);
            int end_str_to_remove = (before_end_fensatix.IndexOf('/', before_end_fensatix.IndexOf('/') + 1)) + 1;
            HelperUtility.BroadCastConverterObj.Fensatix_IntraHistIp = before_end_fensatix.Substring(end_str_to_remove, start_string_to_remove - end_str_to_remove);
            HelperUtility.BroadCastConverterObj.Fensatix_IntraHistPort = Convert.ToInt32(before_end_fensatix.Substring(start_string_to_remove + 1));
        }


        /// <summary>
        /// Copies the number held in the second leg's remarks into the single-order packet's scrip
        /// code; both are passed by ref, so the caller's struct is changed.
        /// </summary>
        private void ScripCodeFromRemarks(ref TMultiLegOrderMessage tMultiLegOrderMessage_input, ref TOrderMessage tOrderMessage_input)
        {
            tOrderMessage_input.Order.ScripCode = int.Parse(Utils.SanitizeString(tMultiLegOrderMessage_input.Order2.Remarks));
        }

        /// <summary>
        /// Folds one trade into two day-position lists. The first is keyed by exchange, scrip,
        /// client and product; the second ignores the product and marks its entries as ALL. A new
        /// key adds an entry built from the trade, and an existing key has its totals and rates
        /// recalculated.
        /// </summary>
        private void GetDayPositionDetails(TTradeMessage TradePacket)
        {
            // The client code is compared after sanitising and trimming, so padded codes from the
            // packet match the stored member codes.
            DayNetPositionRpt dayPositionItem = InteractiveController.Instance.DayNetPositionRptList.FirstOrDefault(Item => (byte)Item.ExchangeCode == TradePacket.Trade.ExchangeCode && Item.ScripCode == TradePacket.Trade.ScripCode &&
            Item.MemberCode == Utils.SanitizeString(TradePacket.Trade.ClientCode).Trim() && (int)Item.ProductCode == TradePacket.Trade.ProductCode);

            if (dayPositionItem == null)
            {
                // A new entry is built entirely by the DayNetPositionRpt constructor; the
                // arithmetic below runs only for keys already in the list.
                dayPositionItem = new DayNetPositionRpt(TradePacket);
                InteractiveController.Instance.DayNetPositionRptList.Add(dayPositionItem);
            }
            else
            {
                // If the scrip master has no entry for this exchange and scrip, the existing
                // position is left unchanged, because every amount below needs the multiplier.
                ScripMaster scrMaster = CommonUtils.GetScripItemFromScripMasterByCode(CommonUtils.ScripMasterKey(TradePacket.Trade.ExchangeCode, TradePacket.Trade.ScripCode));
                if (scrMaster != null)
                {
                    // Only 'B' counts as a buy; any other BuyOrSell value is added to the sold
                    // side.
                    if (TradePacket.Trade.BuyOrSell == 'B')
                    {
                        dayPositionItem.DayBotQty += TradePacket.Trade.TradeQty;
                        // The amount uses the scaled price. A quantity of 4 at raw price 10500
                        // with 2 decimals and multiplier 1 adds 4 * 105.00 * 1 = 420.
                        dayPositionItem.DayBotAmount += TradePacket.Trade.TradeQty * (TradePacket.Trade.TradePrice / Math.Pow(10, TradePacket.MessageHeader.NumberOfDecimals)) * scrMaster.Multiplier;
                    }
                    else
                    {
                        dayPositionItem.DaySoldQty += TradePacket.Trade.TradeQty;
                        dayPositionItem.DaySoldAmount += TradePacket.Trade.TradeQty * (TradePacket.Trade.TradePrice / Math.Pow(10, TradePacket.MessageHeader.NumberOfDecimals)) * scrMaster.Multiplier;
                    }
                    dayPositionItem.DayNetQty = dayPositionItem.DayBotQty - dayPositionItem.DaySoldQty;
                    // Average rates divide the amount by quantity and multiplier, and are 0 while
                    // the amount is 0. Bought 10 for 1000 gives 100, and sold 4 for 420 gives 105.
                    dayPositionItem.DayBotRate = dayPositionItem.DayBotAmount != 0 ? (dayPositionItem.DayBotAmount / dayPositionItem.DayBotQty) / scrMaster.Multiplier : 0;
                    dayPositionItem.DaySoldRate = dayPositionItem.DaySoldAmount != 0 ? (dayPositionItem.DaySoldAmount / dayPositionItem.DaySoldQty) / scrMaster.Multiplier : 0;
                    // A positive net quantity takes the buy rate; a zero or negative one takes the
                    // sell rate. Net 6 at rate 100 gives a net value of 600.
                    dayPositionItem.DayNetRate = dayPositionItem.DayNetQty > 0 ? dayPositionItem.DayBotRate : dayPositionItem.DaySoldRate;
                    dayPositionItem.DayNetValue = dayPositionItem.DayNetQty * dayPositionItem.DayNetRate * scrMaster.Multiplier;
                    dayPositionItem.DayBPL = dayPositionItem.calcDayBPL();
                    // The adjusted rate spreads the cash difference over the open quantity and is
                    // 0 when flat, which avoids a division by zero. (1000 - 420) / 6 gives about
                    // 96.67, so the adjusted value is about 580.
                    dayPositionItem.DayAdjNetRate = dayPositionItem.DayNetQty == 0 ? 0 : ((dayPositionItem.DayBotAmount - dayPositionItem.DaySoldAmount) / dayPositionItem.DayNetQty) / scrMaster.Multiplier;
                    dayPositionItem.DayAdjNetValue = dayPositionItem.DayNetQty * dayPositionItem.DayAdjNetRate * scrMaster.Multiplier;
                }
            }

            // Logic for DayNetPosition tab
            DayNetPositionRpt dayNetPositionItem = InteractiveController.Instance.DayNetAllPositionRptList.FirstOrDefault(Item => (byte)Item.ExchangeCode == TradePacket.Trade.ExchangeCode && Item.ScripCode == TradePacket.Trade.ScripCode
                                                                                && Item.MemberCode == Utils.SanitizeString(TradePacket.Trade.ClientCode).Trim());

            // Same calculation for the all-products list; a new entry's product is set to ALL so
            // it is not mistaken for a single-product row.
            if (dayNetPositionItem == null)
            {
                dayNetPositionItem = new DayNetPositionRpt(TradePacket);
                dayNetPositionItem.ProductCode = tyeProductType.ALL;
                InteractiveController.Instance.DayNetAllPositionRptList.Add(dayNetPositionItem);
            }
            else
            {
                // The same scrip master lookup and null rule apply, so the all-products totals
                // change only for scrips found in the master.
                ScripMaster scripMaster = CommonUtils.GetScripItemFromScripMasterByCode(CommonUtils.ScripMasterKey(TradePacket.Trade.ExchangeCode, TradePacket.Trade.ScripCode));
                if (scripMaster != null)
                {
                    if (TradePacket.Trade.BuyOrSell == 'B')
                    {
                        dayNetPositionItem.DayBotQty += TradePacket.Trade.TradeQty;
                        dayNetPositionItem.DayBotAmount += TradePacket.Trade.TradeQty * (TradePacket.Trade.TradePrice / Math.Pow(10, TradePacket.MessageHeader.NumberOfDecimals)) * scripMaster.Multiplier;
                    }
                    else
                    {
                        dayNetPositionItem.DaySoldQty += TradePacket.Trade.TradeQty;
                        dayNetPositionItem.DaySoldAmount += TradePacket.Trade.TradeQty * (TradePacket.Trade.TradePrice / Math.Pow(10, TradePacket.MessageHeader.NumberOfDecimals)) * scripMaster.Multiplier;
                    }
                    dayNetPositionItem.DayNetQty = dayNetPositionItem.DayBotQty - dayNetPositionItem.DaySoldQty;
                    dayNetPositionItem.DayBotRate = dayNetPositionItem.DayBotAmount != 0 ? (dayNetPositionItem.DayBotAmount / dayNetPositionItem.DayBotQty) / scripMaster.Multiplier : 0;
                    dayNetPositionItem.DaySoldRate = dayNetPositionItem.DaySoldAmount != 0 ? (dayNetPositionItem.DaySoldAmount / dayNetPositionItem.DaySoldQty) / scripMaster.Multiplier : 0;
                    dayNetPositionItem.DayNetRate = dayNetPositionItem.DayNetQty > 0 ? dayNetPositionItem.DayBotRate : dayNetPositionItem.DaySoldRate;
                    dayNetPositionItem.DayNetValue = dayNetPositionItem.DayNetQty * dayNetPositionItem.DayNetRate * scripMaster.Multiplier;
                    dayNetPositionItem.DayBPL = dayNetPositionItem.calcDayBPL();
                    dayNetPositionItem.DayAdjNetRate = dayNetPositionItem.DayNetQty == 0 ? 0 : ((dayNetPositionItem.DayBotAmount - dayNetPositionItem.DaySoldAmount) / dayNetPositionItem.DayNetQty) / scripMaster.Multiplier;
                    dayNetPositionItem.DayAdjNetValue = dayNetPositionItem.DayNetQty * dayNetPositionItem.DayAdjNetRate * scripMaster.Multiplier;
                }
            }

            // The all-product list has its bindings reset when that setting is on; otherwise the
            // per-product list is reset.
            if (InteractiveController.Instance.ConfigOrderFormSetings != null && InteractiveController.Instance.ConfigOrderFormSetings.boolDayNetPositionAll)
            {
                InteractiveController.Instance.DayNetAllPositionRptList.ResetBindings();
            }
            else
            {
                InteractiveController.Instance.DayNetPositionRptList.ResetBindings();
            }
        }

        #endregion
    }
}
