/*
 * Exposes a single process-wide facade through which a client application logs in, manages
 * passwords, requests books, positions, holdings and margin, subscribes to market data, and
 * places, modifies or cancels orders. Most public methods forward to
 * InteractiveController.RequestCollection or BroadCastController.RequestCollection, and results
 * come back to the caller through the ResponseMessages and BroadcastMessages events. Login and
 * password calls block the caller, polling InteractiveController.Instance.LoginErrorCode every 500
 * ms until it leaves -1 or a tick limit is hit. Creating the instance first syncs the local scrip
 * master CSV against its HTTP source. After a successful login, a keep-alive timer polls the
 * server and starts the background order workers.
 */
using APILibrary;
using CoreFrameworkLibrary;
using CoreFrameworkLibrary.Interfaces;
using OrionLiteApi.OrderManagement;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Timers;

namespace OrionLiteApi
{
    /// <summary>
    /// Sealed with a private constructor, so the only instance is the one handed out by Instance;
    /// callers subscribe to its events and call its methods rather than creating their own.
    /// </summary>
    public sealed class ApiBaseClass
    {
        #region Private Member
        /// <summary>
        /// Ticks every 10 ms once enabled after login; KeepAliveTimer_Elapsed uses those ticks both
        /// to pace server polling and to start queued order work.
        /// </summary>
        private System.Timers.Timer keepAliveTimer;
        /*Increase/Decrease as per no. of orders in a second*/
        public int SleepBetweenOrders;

        /// <summary>
        /// Lazy&lt;T&gt; with the default thread-safety mode runs the constructor at most once, on
        /// the first read of Instance, even if several threads read it together.
        /// </summary>
        private static readonly Lazy<ApiBaseClass> LazyInstance = new Lazy<ApiBaseClass>(() => new ApiBaseClass());
        #endregion

        #region Public Member
        public List<ScripMaster> ScripMasterList; //scripcode and scripname
        /// <summary>
        /// Touchline subscriptions as (exchange, scrip code, snapshot flag); RequestTouchline uses
        /// it to skip duplicate registrations and to cap the count at the user's MaxScripCount.
        /// </summary>
        public List<System.Tuple<byte, int, bool>> BroadcastScrips;
        /// <summary>
        /// Keyed by client code; created empty by the constructor and not filled by any code in
        /// this class.
        /// </summary>
        public Dictionary<string, TClientCodeData> ClientDealermapping; //clientcode and dealertype 

        public BindingList<OrderBook> OrderBookOut; //for changed orders
        public BindingList<TradeBook> TradeBookOut; //for all return orders
        /// <summary>
        /// The constructor does not create this list or the next three, so they stay null unless
        /// assigned from outside.
        /// </summary>
        public BindingList<NetPositionRpt> NetPositionOut;
        public BindingList<DayNetPositionRpt> DayNetPositionOut;
        public BindingList<DayNetPositionRpt> DayNetAllPositionOut;
        public BindingList<DPHoldingRpt> DPHoldingOut;

        /// <summary>
        /// Counts timer ticks since the last successful server poll; reset to zero only when
        /// pooling() succeeds.
        /// </summary>
        private int keepAliveCounter;

        /// <summary>
        /// Resolved on each access, so logging always goes to whatever CoreFramework.DefaultLogger
        /// currently is.
        /// </summary>
        private static ILogger Logger { get { return CoreFramework.DefaultLogger; } }
        #endregion

        #region Event & Delegates
        /// <summary>
        /// Handle all msgs from server
        /// </summary>
        public event MessageSenderfromDll ResponseMessages;
        /// <summary>
        /// Handle Tickeing Records
        /// </summary>
        public event BroadcastMessageSenderfromDll BroadcastMessages;
        #endregion

        /// <summary>
        /// First access runs the constructor, which includes the blocking scrip-file check and
        /// possible download.
        /// </summary>
        public static ApiBaseClass Instance
        {
            get { return LazyInstance.Value; }
        }

        /// <summary>
        /// Private so that Instance is the only way to obtain the object.
        /// </summary>
        private ApiBaseClass()
        {
            ScripMasterList = new List<ScripMaster>();
            BroadcastScrips = new List<Tuple<byte, int, bool>>();
            ClientDealermapping = new Dictionary<string, TClientCodeData>();
            OrderBookOut = new BindingList<OrderBook>();
            TradeBookOut = new BindingList<TradeBook>();
            // Runs synchronously, so the first caller of Instance waits for the HEAD request and
            // any CSV download before getting the object.
            Scripfiledownload();
            //To satisfy timer PING requirement in Server
            keepAliveTimer = new System.Timers.Timer(10);
            // The timer is only created and wired here; it stays disabled until RequestLogin
            // reaches a success code.
            keepAliveTimer.Elapsed += KeepAliveTimer_Elapsed;
        }

        #region Login, Chage Password, Forgot Paasword
        /// <summary>
        /// RequestLogin - FormInfo, PlatformInfo, and Security informations
        /// </summary>
        public void RequestLogin(string pLoginId, string pPassword, string pPanDOB, string NewPassword = "", string ConfirmNewPassword = "")
        {
            // Reset to -1 up front; the poll loop below treats -1 as still waiting, 0 as success
            // and any positive value as a server error code.
            InteractiveController.Instance.LoginErrorCode = -1;
            string ErrorMsg = "";
            // On validation failure the login request is never sent and the caller gets a code-1
            // message carrying the last error found by ValidateInputs.
            if (!ValidateInputs(CurrentLoginPanel.Login, ref ErrorMsg, pLoginId, pPassword))
            {
                CallEventHandler(1, 100087, ErrorMsg);
                return;
            }
            int timeOut = 0;
            // New, confirm and actual passwords are kept trimmed on the controller so that a
            // first-time or expired login can go straight on to a password change inside the poll
            // loop.
            InteractiveController.Instance.InteractivePasswordChange = NewPassword.Trim();
            InteractiveController.Instance.InteractivePasswordChangeConfirm = ConfirmNewPassword.Trim();
            InteractiveController.Instance.InteractiveActualPassword = pPassword.Trim();
            // The untrimmed password is what is sent here; only the stored copies above are
            // trimmed.
            InteractiveController.RequestCollection.RequestLogin(pLoginId,pPassword,pPanDOB);
            // Blocks the calling thread: each pass sleeps 500 ms, and 20 passes give about 10
            // seconds before the not-responding message is raised.
            while (InteractiveController.Instance.LoginErrorCode == -1)
            {
                Thread.Sleep(500);
                if (InteractiveController.Instance.LoginErrorCode == 0)
                {
                    // A successful login still needs a password change when the account is
                    // first-time or expired; a plain success raises code 2 with the success text.
                    if (InteractiveController.Instance.LoggedInUserInformation.FirstTimeLogin || InteractiveController.Instance.LoggedInUserInformation.PwdExpired)
                    {
                        // Throw event in between of Login and ChangePassword process to handle in Application side.
                        if (InteractiveController.Instance.InteractivePasswordChange.Trim() != string.Empty)
                        {
                            // Runs the change synchronously with its own poll loop, which resets
                            // LoginErrorCode to -1 and waits on it again; the outer loop then
                            // breaks after this branch.
                            ApiBaseClass.Instance.Changepassword(InteractiveController.Instance.LoggedInUserInformation.UserId, InteractiveController.Instance.InteractiveActualPassword, InteractiveController.Instance.InteractivePasswordChange, InteractiveController.Instance.InteractivePasswordChangeConfirm);
                        }
                        else
                        {
                            // With no new password supplied, the caller is told why the login
                            // cannot continue; the first-time message takes precedence over the
                            // expired one.
                            if (InteractiveController.Instance.LoggedInUserInformation.FirstTimeLogin)
                                ApiBaseClass.Instance.CallEventHandler(1, 100087, ControlsNew.PASSWORD_CHANGE_ERROR_FIRSTTIME);
                            else if (InteractiveController.Instance.LoggedInUserInformation.PwdExpired)
                                ApiBaseClass.Instance.CallEventHandler(1, 100087, ControlsNew.PASSWORD_EXPIRED);
                            else
                                ApiBaseClass.Instance.CallEventHandler(1, 100087, ControlsNew.PASSWORD_CHANGE_ERROR_CHANGEPWD);

                            // Logs out and disposes the broadcast controller because the session
                            // cannot go further until the password is changed.
                            ApiBaseClass.Instance.LogOut();
                            BroadCastController.Instance.Dispose();
                        }
                    }
                    else { ApiBaseClass.Instance.CallEventHandler(2, 0, ControlsNew.SUCCESSFULLY_LOGIN); }
                    //carry on further process

                    keepAliveTimer.Enabled = true;
                    // Exits once a success code has been handled, after the keep-alive timer has
                    // been switched on.
                    break;
                }
                else if (InteractiveController.Instance.LoginErrorCode > 0)
                {
                    // Error text is looked up from the positive LoginErrorCode; the raised event
                    // still uses the fixed code passed on the next line, not the server's code.
                    ErrorMsg = APILibrary.Utils.GetErrortext(255, InteractiveController.Instance.LoginErrorCode);
                    CallEventHandler(1, 100087, ErrorMsg);
                    break;
                }
                timeOut++;
                // Example: 20 passes × 500 ms sleep ≈ 10 s of waiting before the server is
                // reported as not responding.
                if (timeOut >= 20)
                {
                    CallEventHandler(1, 100087, ControlsNew.SERVERNOTRESPONDING);
                    break;
                }
            }
        }

        /// <summary>
        /// Open OTP Login Screen
        /// </summary>
        /// <param name="pLoginId"></param>
        /// <param name="pPassword"></param>
        /// <param name="EmailMobile"></param>
        public void ForgotPassword(string pLoginId, string pPassword, string EmailMobile)
        {
            string ErrorMsg = "";
            // Unlike RequestLogin, validation runs before LoginErrorCode is reset, so a rejected
            // call leaves the previous code in place.
            if (!ValidateInputs(CurrentLoginPanel.ForgotPassword, ref ErrorMsg, pLoginId, pPassword, EmailMobile))
            {
                CallEventHandler(3, 100087, ErrorMsg);
                return;
            }
            InteractiveController.Instance.LoginErrorCode = -1;
            // Only the login id is upper-cased; the email or mobile value is sent as given.
            InteractiveController.RequestCollection.RequestForgotPassword(pLoginId.ToUpper(),EmailMobile);
            int timeOut = 0;
            // Same polling scheme as login but with an 80-pass limit, about 40 seconds; success
            // raises no event here, and failures are raised under code 3 with the server's error
            // code.
            while (InteractiveController.Instance.LoginErrorCode == -1)
            {
                Thread.Sleep(500);
                if (InteractiveController.Instance.LoginErrorCode == 0)
                {
                    break;
                }
                else if (InteractiveController.Instance.LoginErrorCode > 0)
                {
                    ErrorMsg = APILibrary.Utils.GetErrortext(255, InteractiveController.Instance.LoginErrorCode);
                    CallEventHandler(3, InteractiveController.Instance.LoginErrorCode, ErrorMsg);
                    break;
                }
                timeOut++;
                if (timeOut >= 80)
                {
                    ErrorMsg = ControlsNew.TRY_AFTERSOMETIME + Environment.NewLine + ControlsNew.PASSWORD_CHANGE_RETRY_LATER;
                    CallEventHandler(3, 100087, ErrorMsg);
                    break;
                }
            }
        }

        /// <summary>
        /// Changepassword
        /// </summary>
        /// <param name="pLoginId"></param>
        /// <param name="pPassword"></param>
        /// <param name="NewPassword"></param>
        /// <param name="ConfirmPassword"></param>
        public void Changepassword(string pLoginId, string pPassword, string NewPassword, string ConfirmPassword)
        {
            // Reset here and again after validation; the second reset covers a change started from
            // RequestLogin's loop, where the code has just become 0.
            InteractiveController.Instance.LoginErrorCode = -1;
            string ErrorMsg = "";
            if (!ValidateInputs(CurrentLoginPanel.ChangePassword, ref ErrorMsg, pLoginId, pPassword, "", NewPassword, ConfirmPassword))
            {
                CallEventHandler(4, 100087, ErrorMsg);
                return;
            }
            InteractiveController.Instance.LoginErrorCode = -1;
            // The login id is upper-cased and the old and new passwords are sent unchanged; the
            // confirm value is only used for validation.
            InteractiveController.RequestCollection.RequestChangePassword(pLoginId.ToUpper(), pPassword, NewPassword);
            int timeOut = 0;
            // Polls up to 80 × 500 ms ≈ 40 s; on success it returns silently, on error it raises
            // code 4 with the server's code and text.
            while (InteractiveController.Instance.LoginErrorCode == -1)
            {
                Thread.Sleep(500);
                if (InteractiveController.Instance.LoginErrorCode == 0)
                {
                    break;
                }
                else if (InteractiveController.Instance.LoginErrorCode > 0)
                {
                    ErrorMsg = APILibrary.Utils.GetErrortext(255, InteractiveController.Instance.LoginErrorCode);
                    CallEventHandler(4, InteractiveController.Instance.LoginErrorCode, ErrorMsg);
                    break;
                }
                timeOut++;
                if (timeOut >= 80)
                {
                    ErrorMsg = ControlsNew.TRY_AFTERSOMETIME + Environment.NewLine + ControlsNew.PASSWORD_CHANGE_RETRY_LATER;
                    CallEventHandler(4, InteractiveController.Instance.LoginErrorCode, ErrorMsg);
                    break;
                }
            }
        }
        #endregion

        #region LogOut
        /// <summary>
        /// Private and reached only from the first-time or expired-password branch of RequestLogin.
        /// </summary>
        private void LogOut()
        {
            InteractiveController.RequestCollection.RequestLogOut();
        }
        #endregion

        #region Validation
        /// <summary>
        /// Validate all textbox inputs - Errorhandling
        /// </summary>
        /// <param name="ErrorMsg"></param>
        /// <returns></returns>
        private bool ValidateInputs(CurrentLoginPanel instance, ref string ErrorMsg, string txtLoginId, string txtPassword, string txtValue = "", string txtNewPassword="", string txtConfirmPassword="")
        {
            // Every check runs and each failure overwrites ErrorMsg, so the caller sees the
            // message of the last failed check; for example, a blank user name and a blank
            // password report the password message.
            bool IsValid = true;
            //UserName
            switch (instance)
            {
                // Login needs a non-empty id and password; whitespace-only values pass because
                // only null or empty is tested.
                case CurrentLoginPanel.Login:
                    if (string.IsNullOrEmpty(txtLoginId))
                    {
                        ErrorMsg = ControlsNew.PLEASE_ENTER_USER_NAME;
                        IsValid = false;
                    }
                    //Password
                    if (string.IsNullOrEmpty(txtPassword))
                    {
                        ErrorMsg = ControlsNew.PLEASE_ENTER_YOUR_PASSWORD;
                        IsValid = false;
                    }
                    break;
                // Forgot password checks the id and the email-or-mobile value passed in txtValue;
                // the password argument is not checked here.
                case CurrentLoginPanel.ForgotPassword:
                    //UserId
                    if (string.IsNullOrEmpty(txtLoginId))
                    {
                        ErrorMsg = ControlsNew.PLEASE_ENTER_USER_NAME;
                        IsValid = false;
                    }
                    //Email or Mobile
                    if (string.IsNullOrEmpty(txtValue))
                    {
                        ErrorMsg = ControlsNew.PLEASE_ENTER_USER_EMAIL_OR_MOBILE;
                        IsValid = false;
                    }
                    break;
                // Change password checks id, old and new password, then that confirm equals new
                // and that new differs from old, both compared with the current culture, so the
                // last two messages win over the blank checks.
                case CurrentLoginPanel.ChangePassword:
                    //UserName
                    if (string.IsNullOrEmpty(txtLoginId))
                    {
                        ErrorMsg = ControlsNew.PLEASE_ENTER_USER_NAME;
                        IsValid = false;
                    }
                    //Password
                    if (string.IsNullOrEmpty(txtPassword))
                    {
                        ErrorMsg = ControlsNew.OLD_PASSWORD_CANT_BLANK;
                        IsValid = false;
                    }
                    //New Password
                    if (string.IsNullOrEmpty(txtNewPassword))
                    {
                        ErrorMsg = ControlsNew.NEW_PASSWORD_CANT_BLANK;
                        IsValid = false;
                    }
                    //Confirm Password
                    if (!string.Equals(txtNewPassword, txtConfirmPassword, StringComparison.CurrentCulture))
                    {
                        ErrorMsg = ControlsNew.MSG_CONFIRM_PASSWORD_FAILD;
                        IsValid = false;
                    }
                    //Matching New and old password
                    if (string.Equals(txtNewPassword, txtPassword, StringComparison.CurrentCulture))
                    {
                        ErrorMsg = ControlsNew.NEW_AND_CURRENT_PASSWORD_VALIDATION;
                        IsValid = false;
                    }
                    break;
            }
            // True only if no check failed in the branch chosen by the panel value.
            return IsValid;
        }
        #endregion

        #region Interactive requests
        /// <summary>
        /// GetOrderBook
        /// </summary>
        public void GetOrderBook()
        {
            // This and the following request methods send the request and return at once; any data
            // comes back through the controller's response handling rather than a return value.
            InteractiveController.RequestCollection.RequestOrderBook();
        }

        /// <summary>
        /// GetOrderBookClientWise
        /// </summary>
        public void GetOrderBookClientWise(string ClientId)
        {
            InteractiveController.RequestCollection.RequestOrderBook(ClientId);
        }

        /// <summary>
        /// GetTradeBook
        /// </summary>
        public void GetTradeBook()
        {
            InteractiveController.RequestCollection.RequestTradeBook();
        }

        /// <summary>
        /// GetTradeBookClientWise
        /// </summary>
        public void GetTradeBookClientWise(string ClientId)
        {
            InteractiveController.RequestCollection.RequestTradeBook(ClientId);
        }

        /// <summary>
        /// GetNetPosition
        /// </summary>
        /// 
        public void GetNetPosition()
        {
            InteractiveController.RequestCollection.RequestNetPosition();
        }

        /// <summary>
        /// GetOrderbookHistory By Uniqueorderid
        /// </summary>
        public void GetOrderhistory(string UniqueorderId)
        {
            InteractiveController.RequestCollection.RequestOrderHistory(UniqueorderId);
        }

        /// <summary>
        /// RequestDPHold
        /// </summary>
        public void GetDPHoldings(string Clientcode)
        {
            // The second argument is always sent as an empty string from this method.
            InteractiveController.RequestCollection.RequestDPHolding(Clientcode, "");
        }

        /// <summary>
        /// Request MarginSummary
        /// </summary>
        public void GetMarginSummary(string ClientCode, bool IsEquity)
        {
            string OutErrorMsg = string.Empty;
            // The code is trimmed and upper-cased before both the validity check and the request,
            // so " ab12 " is sent as "AB12".
            if (InteractiveController.Instance.IsValidClient(ClientCode.Trim().ToUpper(), out OutErrorMsg))
            {
                InteractiveController.RequestCollection.RequestMarginSummary(ClientCode.Trim().ToUpper(), IsEquity);
            }
            else
            {
                // An invalid client raises the margin-summary message code with the
                // enter-client-code text instead of sending a request.
                CallEventHandler((ushort)MSGCodes.RequestMarginSummary, 100087, ControlsNew.PLEASE_ENTER_CLIENTCODE);
            }
        }
        public void GetMarginSummaryClientWise(string ClientCode, bool IsEquity)
        {
            // Same request as GetMarginSummary but with no IsValidClient check.
            InteractiveController.RequestCollection.RequestMarginSummary(ClientCode.Trim().ToUpper(), IsEquity);
        }

        #endregion

        #region TouchlineBidOffer
        /// <summary>
        /// RequestTouchline - Lite TouchLine/Full TouchLine
        /// </summary>
        /// <param name="Exchange"></param>
        /// <param name="Scripcode"></param>
        /// <param name="RegisterDeregister"></param>
        /// <param name="Snapshot"></param>
        public void RequestTouchline(byte Exchange, int Scripcode, bool RegisterDeregister, bool Snapshot = false)
        {
            // Looks up an existing subscription by exchange and scrip code; -1 means the scrip is
            // not in BroadcastScrips.
            int Index = BroadcastScrips.FindIndex(f => f.Item1 == Exchange && f.Item2 == Scripcode);
            if (RegisterDeregister)
            {
                // Registering a scrip that is already in the list does nothing, so duplicate
                // registrations send no request.
                if (Index < 0)
                {
                    if (!Snapshot)
                    {
                        // Example: with MaxScripCount 50 and 50 scrips held, the 51st is refused
                        // with a broadcast message until one is deregistered.
                        if (BroadcastScrips.Count < InteractiveController.Instance.LoggedInUserInformation.MaxScripCount)
                        {
                            BroadcastScrips.Add(new Tuple<byte, int, bool>(Exchange, Scripcode, Snapshot));
                            BroadCastController.RequestCollection.RequestAddRemoveScrip(Exchange, Scripcode, RegisterDeregister);
                        }
                        else
                        {
                            ApiBaseClass.Instance.CallBroadcastEventHandler((ushort)BroadcastMessageCodes.RequestTouchlineMaxScrip,
                                100087, "Max Scrip Count : " + InteractiveController.Instance.LoggedInUserInformation.MaxScripCount + ". Please Deregister exisitng scrip to add more scrip on Touchline");
                        }
                    }
                    else
                    {
                        // A snapshot subscribes and immediately unsubscribes, without being
                        // recorded in BroadcastScrips, so it neither counts toward nor is blocked
                        // by the scrip limit.
                        BroadCastController.RequestCollection.RequestAddRemoveScrip(Exchange, Scripcode, true);
                        BroadCastController.RequestCollection.RequestAddRemoveScrip(Exchange, Scripcode, false);
                    }
                }
            }
            else
            {
                // Deregistration drops the entry when it exists and sends the remove request
                // whether or not the scrip was tracked.
                if (Index >= 0)
                    BroadcastScrips.RemoveAt(Index);
                BroadCastController.RequestCollection.RequestAddRemoveScrip(Exchange, Scripcode, RegisterDeregister);
            }
        }

        public void RequestMarketDepth(byte Exchange, int Scripcode)
        {
            // Sends the bid/offer request for one scrip; nothing is added to BroadcastScrips.
            BroadCastController.RequestCollection.RequestBidOffer(Exchange, Scripcode);
        }
        #endregion

        #region GetMarketSummary
        public void GetMarketSummary(byte ExchCode, byte TopBestWorst, byte IndicesGroupId)
        {
            BroadCastController.RequestCollection.RequestMarketSummary(ExchCode, TopBestWorst, IndicesGroupId);
        }
        #endregion

        #region Normal Order Place
        /// <summary>
        /// PlaceOrder
        /// </summary>
        /// <param name="BuySellDP"></param>
        /// <param name="ExchCode"></param>
        /// <param name="ScripCode"></param>
        /// <param name="OrderType"></param>
        /// <param name="Quantity"></param>
        /// <param name="Lot"></param>
        /// <param name="Price"></param>
        /// <param name="ClientCode"></param>
        /// <param name="OrderLife"></param>
        /// <param name="TriggerPrice"></param>
        /// <param name="GoodTillDate"></param>
        /// <param name="DiscloseQuantity"></param>
        /// <param name="remarks"></param>
        /// <param name="IsAmoOrder"></param>
        /// <param name="ProductCode"></param>
        /// <param name="ParticipantCode"></param>
        /// <param name="AlgoCategory"></param>
        /// <param name="AlgoId"></param>
        public void PlaceOrder(char BuySellDP, int ExchCode, int ScripCode, char OrderType, int Quantity, int Lot, double Price, string ClientCode, char OrderLife,
            int ProductCode, uint AlgoId, ushort AlgoCategory
            , string PanNumber = "", DateTime? GoodTillDate = null, int DiscloseQuantity = 0, float TriggerPrice = 0, char IsAmoOrder = 'N', string ParticipantCode = "", string remarks = "")
        {
            try
            {
                // Any BuySellDP other than 'B', 'S' or 'D' keeps this NormalSell default.
                OrionLiteApi.OrderManagement.OrderType ordertype = OrderManagement.OrderType.NormalSell;
                if (BuySellDP == 'B')
                {
                    ordertype = OrionLiteApi.OrderManagement.OrderType.NormalBuy;
                }
                else if (BuySellDP == 'S')
                {
                    ordertype = OrionLiteApi.OrderManagement.OrderType.NormalSell;
                }
                else if (BuySellDP == 'D')
                {
                    ordertype = OrionLiteApi.OrderManagement.OrderType.NormalDelivery;
                }
                // Constructing the execution object is the whole submit step here; the instance is
                // not stored.
                new OrderManagement.NormalOrderExecution(ordertype, BuySellDP, ExchCode, ScripCode, OrderType, Quantity, Lot, Price, ClientCode, OrderLife,
                    ProductCode, AlgoId, AlgoCategory, PanNumber, GoodTillDate, DiscloseQuantity, TriggerPrice, IsAmoOrder, ParticipantCode, remarks);

                // Builds a one-line log record of the order fields plus the local time, written
                // only after the execution object was created without throwing.
                string data = ".............NormalOrderTime: " + "OrderType:" + BuySellDP + " - " + ExchCode + " - " + ScripCode + " - " + Quantity + " - " + Lot + " - " +
                    Price + " - " + ClientCode + " - " + OrderLife + " - " + remarks + DateTime.Now.ToString("dd-MM-yyy HH:mm:ss");

                Logger.WriteLog(data, LogType.General);
            }
            catch (Exception ex)
            {
                // Any exception from building or submitting the order is only logged, so the
                // caller gets no event from this method for that failure.
                Logger.WriteLog(ToString() + ".............PlaceOrder failed." + ex.ToString(), LogType.Exception);
            }
        }
        #endregion

        #region Bracket/Cover order place
        public void PlaceOrder(char BuySellDP, int ExchCode, int ScripCode, char OrderType, int Quantity, int Lot, double Price, char OrderLife, int ProductCode, string ClientCode, uint AlgoId, ushort AlgoCategory, string PanNumber = "",
        char IsAmoOrder = 'N')
        {
            try
            {
                // This bracket/cover overload treats every value other than 'B' as a sell.
                OrionLiteApi.OrderManagement.OrderType ordertype = OrionLiteApi.OrderManagement.OrderType.NormalBuy;
                if (BuySellDP == 'B')
                {
                    ordertype = OrionLiteApi.OrderManagement.OrderType.NormalBuy;
                }
                else
                {
                    ordertype = OrionLiteApi.OrderManagement.OrderType.NormalSell;
                }
                // Passes the order to SpreadOrderExecution; failures are logged just as in the
                // normal PlaceOrder.
                new OrionLiteApi.OrderManagement.SpreadOrderExecution(ordertype, BuySellDP, ExchCode, ScripCode, OrderType, Quantity, Lot, Price, OrderLife, ProductCode, ClientCode, AlgoId, AlgoCategory, PanNumber, IsAmoOrder);
            }
            catch (Exception ex)
            {
                Logger.WriteLog(ToString() + ".............PlaceOrder failed." + ex.ToString(), LogType.Exception);
            }
        }
        #endregion

        #region Modify Order
        /// <summary>
        /// ModifyOrder - BO/CO
        /// </summary>
        /// <param name="UniqueOrderId"></param>
        /// <param name="NewOrderType"></param>
        /// <param name="NewOrderLife"></param>
        /// <param name="NewQuantity"></param>
        /// <param name="NewLot"></param>
        /// <param name="NewDiscQuantity"></param>
        /// <param name="NewPrice"></param>
        /// <param name="NewTriggerPrice"></param>
        /// <param name="LastmodifiedTime"></param>
        /// <param name="remarks"></param>
        public void ModifyOrder(string UniqueOrderId, char NewOrderType, char NewOrderLife, int NewQuantity, int NewLot, int NewDiscQuantity, double NewPrice,
            double NewTriggerPrice, string LastmodifiedTime, int ProductCode, DateTime? NewGoodTillDate = null, string remarks = "")
        {
            OrionLiteApi.OrderManagement.OrderType ordertype = OrionLiteApi.OrderManagement.OrderType.SpreadBuy;
            ScripMaster scripmsterdata;
            // Modification works from the cached InteractiveController order book; an id not found
            // there is rejected with the invalid-id message.
            var orderData = InteractiveController.Instance.OrderBookList.Where(f => f.UniqueOrderId == UniqueOrderId).FirstOrDefault();
            if (orderData == null)
            {
                Instance.CallEventHandler((ushort)MSGCodes.ModifyOrder,
                   100087, ControlsNew.INVALID_UNIQUEORDERID);
                return;
            }
            // Looks up the scrip master entry by a key made from the exchange (converted to a
            // byte) and the scrip code.
            scripmsterdata = CommonUtils.GetScripItemFromScripMasterByCode(CommonUtils.ScripMasterKey(Convert.ToByte(orderData.ExchangeCode), orderData.ScripCode));
            // Confirmed orders whose remarks contain the conditional-pending marker, and
            // MarginPlus orders with product flag 'M', are rejected as if the id were invalid.
            if ((orderData.OrderStatus.Equals(tyeOrderStatus.Confirm) && orderData.Remarks.ToUpper().Contains(ControlsNew.FROM_CONDITIONALPENDINGSCREEN)) || (orderData.ProductCode.Equals(tyeProductType.MarginPlus) && orderData.ProductFlag.Equals('M')))
            {
                Instance.CallEventHandler((ushort)MSGCodes.ModifyOrder,
                   100087, ControlsNew.INVALID_UNIQUEORDERID);
                return;
            }

            // BuyOrSell is compared via its string form, so only 'B' selects the buy side and
            // every other value selects sell.
            if (orderData.BuyOrSell.ToString().Equals("B"))
            {
                ordertype = OrionLiteApi.OrderManagement.OrderType.SpreadBuy;
            }
            else
            {
                ordertype = OrionLiteApi.OrderManagement.OrderType.SpreadSell;
            }

            // In this overload, a scrip whose trimmed, upper-cased option type equals
            // OPTION_TYPE_OPT is refused with the AMO-modify message and nothing is sent.
            if (scripmsterdata.OptionType.ToUpper().Trim() == tyeOptionTypeString.OPTION_TYPE_OPT)
            {
                Instance.CallEventHandler((ushort)MSGCodes.ModifyAmoOrder, 100087, ControlsNew.ERROMSG_MODIFY_AMO_ORDER);
                return;
            }

            // The original order's algo id, algo category and PAN are carried over; only the new
            // order fields come from the caller.
            new OrionLiteApi.OrderManagement.NormalOrderExecution(ordertype, orderData, NewOrderType, NewOrderLife, NewQuantity, NewLot,
                NewDiscQuantity, NewPrice, NewTriggerPrice, LastmodifiedTime, ProductCode, orderData.AlgoId, orderData.AlgoCategory, orderData.PanNumber, NewGoodTillDate, remarks);
        }


        /// <summary>
        /// CoverORder/Bracket ModifyOrder
        /// </summary>
        /// <param name="UniqueOrderId"></param>
        /// <param name="NewOrderType"></param>
        /// <param name="NewQuantity"></param>
        /// <param name="NewLot"></param>
        /// <param name="NewPrice"></param>
        public void ModifyOrder(string UniqueOrderId, char NewOrderType, int NewQuantity, int NewLot, float NewPrice)
        {
            OrionLiteApi.OrderManagement.OrderType ordertype = OrionLiteApi.OrderManagement.OrderType.SpreadBuy;
            ScripMaster scripmsterdata;
            var orderData = InteractiveController.Instance.OrderBookList.Where(f => f.UniqueOrderId == UniqueOrderId).FirstOrDefault();
            if (orderData == null)
            {
                Instance.CallEventHandler((ushort)MSGCodes.ModifySpreadOrderEntry,
                   100087, ControlsNew.INVALID_UNIQUEORDERID);
                return;
            }
            scripmsterdata = CommonUtils.GetScripItemFromScripMasterByCode(CommonUtils.ScripMasterKey(Convert.ToByte(orderData.ExchangeCode), orderData.ScripCode));
            // Applies the same conditional-pending and MarginPlus rejections as the other
            // overload, under the spread-modify message code.
            if ((orderData.OrderStatus.Equals(tyeOrderStatus.Confirm) && orderData.Remarks.ToUpper().Contains(ControlsNew.FROM_CONDITIONALPENDINGSCREEN)) || (orderData.ProductCode.Equals(tyeProductType.MarginPlus) && orderData.ProductFlag.Equals('M')))
            {
                Instance.CallEventHandler((ushort)MSGCodes.ModifySpreadOrderEntry,
                   100087, ControlsNew.INVALID_UNIQUEORDERID);
                return;
            }


            if (orderData.BuyOrSell.ToString().Equals("B"))
            {
                ordertype = OrionLiteApi.OrderManagement.OrderType.SpreadBuy;
            }
            else
            {
                ordertype = OrionLiteApi.OrderManagement.OrderType.SpreadSell;
            }
            // In this overload only OPTION_TYPE_OPT scrips go on to SpreadOrderExecution; all
            // others get the AMO-modify message.
            if (scripmsterdata.OptionType.ToUpper().Trim() == tyeOptionTypeString.OPTION_TYPE_OPT)
            {
                new OrionLiteApi.OrderManagement.SpreadOrderExecution(ordertype, orderData, NewOrderType, NewQuantity, NewLot, NewPrice);
            }
            else
            {
                Instance.CallEventHandler((ushort)MSGCodes.ModifyAmoOrder,
                   100087, ControlsNew.ERROMSG_MODIFY_AMO_ORDER);
            }
        }
        #endregion

        #region Cancel Order
        /// <summary>
        /// CancelOrder from Pending/Confirme orderbook
        /// </summary>
        /// <param name="UniqueOrderId"></param>
        /// <param name="remarks"></param>
        public void CancelOrder(string UniqueOrderId, string remarks = "")
        {
            ScripMaster scripmsterdata;
            OrionLiteApi.OrderManagement.OrderType ordertype = OrionLiteApi.OrderManagement.OrderType.NormalCancel;
            // Cancellation also starts from the cached order book entry for the given unique order
            // id.
            var orderData = InteractiveController.Instance.OrderBookList.Where(f => f.UniqueOrderId == UniqueOrderId).FirstOrDefault();
            if (orderData == null)
            {
                Instance.CallEventHandler((ushort)MSGCodes.CancelOrder,
                   100087, ControlsNew.INVALID_UNIQUEORDERID);

                return;
            }
            // The caller's remarks (empty by default) replace the order's Remarks before the
            // checks, even when the cancel is then refused.
            orderData.Remarks = remarks;
            scripmsterdata = CommonUtils.GetScripItemFromScripMasterByCode(CommonUtils.ScripMasterKey(Convert.ToByte(orderData.ExchangeCode), orderData.ScripCode));
            // Only confirmed or partially filled orders can be cancelled here, and only when the
            // product flag is neither 'M' nor 'S'.
            if (orderData.OrderStatus == tyeOrderStatus.Confirm || orderData.OrderStatus == tyeOrderStatus.Partial)
            {
                if (!orderData.ProductFlag.Equals('M') && !orderData.ProductFlag.Equals('S'))
                {
                    if (orderData.BuyOrSell.ToString().Equals("B"))
                    {
                        ordertype = OrionLiteApi.OrderManagement.OrderType.NormalBuyCancel;
                    }
                    else
                    {
                        ordertype = OrionLiteApi.OrderManagement.OrderType.NormalSellCancel;
                    }
                    // OPTION_TYPE_OPT scrips are cancelled through SpreadOrderExecution and all
                    // others through NormalOrderExecution, each with the buy- or sell-cancel type
                    // chosen above.
                    if (scripmsterdata.OptionType.ToUpper().Trim() == tyeOptionTypeString.OPTION_TYPE_OPT)
                    {
                        new OrderManagement.SpreadOrderExecution(ordertype, orderData);
                    }
                    else
                    {
                        new OrderManagement.NormalOrderExecution(ordertype, orderData);
                    }
                    return;
                }
            }
            // Orders that fail the status or flag checks get the AMO-cancel message for OPT scrips
            // and the invalid-id message otherwise.
            if (scripmsterdata.OptionType.ToUpper().Trim() == tyeOptionTypeString.OPTION_TYPE_OPT)
            {
                Instance.CallEventHandler((ushort)MSGCodes.CancelAMOOrder, 100087, ControlsNew.ERROMSG_CANCEL_AMO_ORDER);
                return;
            }
            Instance.CallEventHandler((ushort)MSGCodes.CancelOrder,
                   100087, ControlsNew.INVALID_UNIQUEORDERID);
            return;
        }

        /// <summary>
        /// CancelOrderSingle- When Cancel order is Success from API side.
        /// </summary>
        /// <param name="ExchCode"></param>
        /// <param name="ErrorCode"></param>
        /// <param name="ScripCode"></param>
        /// <param name="ScripName"></param>
        /// <param name="OrderNo"></param>
        /// <param name="ClientCode"></param>
        /// <param name="BuyOrSell"></param>
        /// <param name="DisclosedQty"></param>
        /// <param name="TotalQtyRemaining"></param>
        /// <param name="OrderQty"></param>
        /// <param name="QtyTradedToday"></param>
        /// <param name="Price"></param>
        /// <param name="TriggerPrice"></param>
        /// <param name="GoodTillDate"></param>
        /// <param name="EntryDateTime"></param>
        /// <param name="MinFillQty"></param>
        /// <param name="LastModifiedTime"></param>
        /// <param name="Remarks"></param>
        /// <param name="OrderTypes"></param>
        /// <param name="BookType"></param>
        /// <param name="OrderLife"></param>
        /// <param name="ExchangeDispatcherID"></param>
        /// <param name="ProductCode"></param>
        /// <param name="ProductFlag"></param>
        /// <param name="TerminalID"></param>
        /// <param name="UniqueOrderId"></param>
        /// <param name="BunchSeqNo"></param>
        /// <param name="AMOOrder"></param>
        /// <param name="AMOOrderValidated"></param>
        /// <param name="ParticipantType"></param>
        /// <param name="OrderInitiatorID"></param>
        /// <param name="OrderStatus"></param>
        /// <param name="ParticipantCode"></param>
        /// <param name="TotalAmount"></param>
        public void CancelOrderSingle(int ExchCode, int ErrorCode, int ScripCode, string ScripName, string OrderNo,
            string ClientCode, char BuyOrSell, int DisclosedQty, int TotalQtyRemaining, int OrderQty, int QtyTradedToday,
            double Price, double TriggerPrice, string GoodTillDate, string EntryDateTime, int MinFillQty, string LastModifiedTime,
            string Remarks, char OrderTypes, char BookType, char OrderLife, ushort ExchangeDispatcherID,
            int ProductCode, char ProductFlag, string TerminalID, string UniqueOrderId, ushort BunchSeqNo,
            char AMOOrder, char AMOOrderValidated, char ParticipantType, string OrderInitiatorID, int OrderStatus, string ParticipantCode, double TotalAmount)
        {
            OrionLiteApi.OrderManagement.OrderType ordertype = OrionLiteApi.OrderManagement.OrderType.NormalCancel;

            // Builds the order from the caller's values instead of the cached order book, so any
            // order can be cancelled without having been loaded first.
            OrderBook orderData = new OrderBook(false);
            orderData.Remarks = Remarks;

            // Exchange, product type and status arrive as ints and are cast straight to their
            // enums; the routing below depends on these casts.
            orderData.ExchangeCode = (tyeExchange)ExchCode;
            orderData.ErrorCode = ErrorCode;
            orderData.ScripCode = ScripCode;
            orderData.ScripName = ScripName;
            orderData.OrderNo = OrderNo;
            orderData.ClientCode = ClientCode;
            orderData.BuyOrSell = BuyOrSell;
            orderData.DisclosedQty = DisclosedQty;
            orderData.TotalQtyRemaining = TotalQtyRemaining;
            orderData.OrderQty = OrderQty;
            orderData.QtyTradedToday = QtyTradedToday;
            orderData.Price = Price;
            orderData.TriggerPrice = TriggerPrice;
            orderData.GoodTillDate = GoodTillDate;
            orderData.EntryDateTime = EntryDateTime;
            orderData.MinFillQty = MinFillQty;
            orderData.LastModifiedTime = LastModifiedTime;
            orderData.OrderType = OrderTypes;
            orderData.BookType = BookType;
            orderData.OrderLife = OrderLife;
            orderData.ExchangeDispatcherID = ExchangeDispatcherID;
            orderData.ProductCode = (tyeProductType)ProductCode;
            orderData.ProductFlag = ProductFlag;
            orderData.TerminalID = TerminalID;
            orderData.UniqueOrderId = UniqueOrderId;
            orderData.BunchSeqNo = BunchSeqNo;
            orderData.AMOOrder = AMOOrder;
            orderData.AMOOrderValidated = AMOOrderValidated;
            orderData.ParticipantType = ParticipantType;
            orderData.OrderInitiatorID = OrderInitiatorID;
            orderData.OrderStatus = (tyeOrderStatus)OrderStatus;
            orderData.ParticipantCode = ParticipantCode;
            orderData.TotalAmount = TotalAmount;

            if (orderData == null)
            {
                Instance.CallEventHandler((ushort)MSGCodes.CancelOrder,
                   100087, ControlsNew.INVALID_UNIQUEORDERID);
                return;
            }

            // The scrip master lookup uses the supplied exchange and scrip code.
            ScripMaster scripmsterdata = CommonUtils.GetScripItemFromScripMasterByCode(CommonUtils.ScripMasterKey(Convert.ToByte(orderData.ExchangeCode), orderData.ScripCode));

            // From here on the rules match CancelOrder: status, product flag, side and option type
            // decide which execution class runs or which message is raised.
            if (orderData.OrderStatus == tyeOrderStatus.Confirm || orderData.OrderStatus == tyeOrderStatus.Partial)
            {
                if (!orderData.ProductFlag.Equals('M') && !orderData.ProductFlag.Equals('S'))
                {

                    if (orderData.BuyOrSell.ToString().Equals("B"))
                    {
                        ordertype = OrionLiteApi.OrderManagement.OrderType.NormalBuyCancel;
                    }
                    else
                    {
                        ordertype = OrionLiteApi.OrderManagement.OrderType.NormalSellCancel;
                    }
                    if (scripmsterdata.OptionType.ToUpper().Trim() == tyeOptionTypeString.OPTION_TYPE_OPT)
                    {
                        new OrderManagement.SpreadOrderExecution(ordertype, orderData);
                    }
                    else
                    {
                        new OrderManagement.NormalOrderExecution(ordertype, orderData);
                    }
                    return;
                }
            }

            if (scripmsterdata.OptionType.ToUpper().Trim() == tyeOptionTypeString.OPTION_TYPE_OPT)
            {
                Instance.CallEventHandler((ushort)MSGCodes.CancelAMOOrder, 100087, ControlsNew.ERROMSG_CANCEL_AMO_ORDER);
                return;
            }
            Instance.CallEventHandler((ushort)MSGCodes.CancelOrder,
                   100087, ControlsNew.INVALID_UNIQUEORDERID);
            return;
        }

        #endregion

        #region ScripFile Download
        internal void Scripfiledownload()
        {
            // The source URL of the scrip master comes from the login-form configuration on
            // InteractiveController.
            string file = InteractiveController.Instance.ConfigLoginFormSetings.ScripFilePath;
            Scripfiledownload(file);
        }

        /// <summary>
        /// Scripfile download.
        /// </summary>
        /// <param name="file"></param>
        private void Scripfiledownload(string file)
        {
            // The source's Last-Modified time is fetched first; if that HEAD request fails the
            // method logs and returns, leaving any local file untouched.
            DateTime newfiletime = DateTime.Now;
            //Scripfile last modified date time
            try
            {
                newfiletime = LastModifiedTime(file);
            }
            catch (Exception ex)
            {
                Logger.WriteLog(ToString() + ".............GetLastModifiedTime failed." + ex.ToString(), LogType.Exception);
                return;
            }

            // The local copy always lives at ScripFile.csv under the application config path.
            string scripfile = FrameworkUtils.ApplicationConfigPath + "ScripFile.csv";
            if (File.Exists(scripfile))
            {
                try
                {
                    // The local file's write time is compared with the server's Last-Modified; an
                    // older local file triggers a download, an equal or newer one is kept.
                    DateTime lastupdated = Convert.ToDateTime(File.GetLastWriteTime(scripfile));
                    //Download only if file is modified
                    if (lastupdated < newfiletime)
                    {
                        // Downloads to a time-stamped temp file first, so ScripFile.csv is only
                        // touched once the full file has been written.
                        scripfile = FrameworkUtils.ApplicationConfigPath + "ScripFile_Temp" + DateTime.Now.ToString("_dd-MM-yyy HH-mm-ss") + ".csv";
                        DownloadNewScripMaster(file, scripfile, newfiletime);
                        // File.Replace moves the temp file onto ScripFile.csv and keeps the
                        // previous contents as a backup named after the old write time.
                        File.Replace(scripfile, FrameworkUtils.ApplicationConfigPath + "ScripFile.csv", FrameworkUtils.ApplicationConfigPath + "ScripFile_" + lastupdated.ToString("_dd-MM-yyy HH-mm-ss") + ".csv");
                        // Removes every ScripFile_*.csv in the config folder, which includes the
                        // backup just made by File.Replace.
                        string[] delfilelastupdated = System.IO.Directory.GetFiles(FrameworkUtils.ApplicationConfigPath, "ScripFile_*.csv");
                        foreach (string filetodelete in delfilelastupdated)
                            File.Delete(filetodelete);
                    }
                }
                catch (Exception ex)
                {
                    Logger.WriteLog(ToString() + ".............GetLastModifiedTime failed." + ex.ToString(), LogType.Exception);
                }
            }
            else
            {
                try
                {
                    // With no local file, the download writes ScripFile.csv directly.
                    DownloadNewScripMaster(file, scripfile, newfiletime);
                }
                catch (Exception)
                {
                    Logger.WriteLog(ToString() + ".............DownloadNewScripMaster failed.", LogType.Exception);
                }
            }
        }

        private void DownloadNewScripMaster(string file, string scripfile, DateTime newfiletime)
        {
            // Uses the same proxy rule as the HEAD request in LastModifiedTime.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(file);
            SetProxy(request);
            using (WebResponse response = request.GetResponse())
            using (Stream stream = response.GetResponseStream())
            {
                int respLength = (int)response.ContentLength;
                long currLength = 0;
                //Read 4096 bytes at time            
                using (FileStream OutStr = new FileStream(scripfile, FileMode.Create))
                {
                    // Copies the response in 4096-byte chunks until Read returns 0, the end of the
                    // stream.
                    byte[] ReadBuffer = new byte[4096];
                    int bytesRead = ReadBuffer.Length;
                    while ((bytesRead = stream.Read(ReadBuffer, 0, ReadBuffer.Length)) > 0)
                    {
                        currLength += bytesRead;
                        OutStr.Write(ReadBuffer, 0, bytesRead);
                    }
                }
                response.Close();
                request.Abort();

                // Runs after the output FileStream has been closed, so the write time is stamped
                // with the server's Last-Modified and is not changed by closing; the next
                // comparison then finds the file up to date until the server copy changes.
                File.SetLastWriteTime(scripfile, newfiletime);
            }
        }

        /// <summary>
        /// GetLastModifiedTime - To Download only if file is modified
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        private DateTime LastModifiedTime(string file)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(file);
            // HEAD fetches only the headers, enough to read Last-Modified without downloading the
            // file.
            request.Method = "HEAD";
            SetProxy(request);
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            {
                DateTime LastModifiedDateTime = response.LastModified;
                return LastModifiedDateTime;
            }
        }
        private void SetProxy(HttpWebRequest request)
        {
            // A proxy is set only when address, user id and password are all non-empty; otherwise
            // the request keeps its default proxy settings.
            if (!string.IsNullOrEmpty(InteractiveController.Instance.ProxyAddress) && !string.IsNullOrEmpty(InteractiveController.Instance.ProxyPwd) &&
                !string.IsNullOrEmpty(InteractiveController.Instance.ProxyUsId))
            {
                var proxy = new WebProxy();
                proxy.Address = new Uri(InteractiveController.Instance.ProxyAddress);
                proxy.Credentials = new NetworkCredential(InteractiveController.Instance.ProxyUsId, InteractiveController.Instance.ProxyPwd);
                request.Proxy = proxy;
            }
        }

        #endregion

        #region Keep Alive Timer
        /// <summary>
        /// Keep Alive Ping
        /// </summary>
        private void KeepAliveTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Counts ticks between server polls; at a 10 ms interval this is roughly 100 ticks per
            // second.
            keepAliveCounter++;
            // Example: more than 500 ticks × 10 ms ≈ 5 s between calls to pooling().
            if (keepAliveCounter > 500)
            {
                // A failed poll raises a disconnect message and disables the timer, which also
                // stops the order workers from being started by these ticks.
                if (!InteractiveController.Instance.pooling())
                {
                    CallEventHandler((ushort)MSGCodes.RequestKeepPool, 100087, "Disconnected From Server");
                    keepAliveTimer.Enabled = false;
                    return;
                }
                else
                    keepAliveCounter = 0;
            }

            // Each tick starts the background order workers when their queues have work.
            if (ThreadExecution.Instance != null && ThreadExecution.Instance.NewOrderQueue != null)
            {
                // Checking IsBusy first matters because BackgroundWorker.RunWorkerAsync throws if
                // the worker is already running.
                if (!ThreadExecution.Instance.bgNewOrder.IsBusy && ThreadExecution.Instance.NewOrderQueue.Count > 0)
                    ThreadExecution.Instance.bgNewOrder.RunWorkerAsync();

                // Modify and cancel requests have their own queue and worker, so they are not held
                // up behind new orders.
                if (!ThreadExecution.Instance.bgModifyCancel.IsBusy && ThreadExecution.Instance.ModifyCancelOrderQueue.Count > 0)
                    ThreadExecution.Instance.bgModifyCancel.RunWorkerAsync();
            }
        }
        #endregion

        #region Call Event Handler
        internal void CallEventHandler(ushort ApiCodes, int ErrorCode, object OptionalMessage)
        {
            // With no subscriber the message is dropped and nothing is raised.
            if (ResponseMessages != null)
            {
                ResponseMessages(ApiCodes, ErrorCode, OptionalMessage);
            }
        }
        internal void CallBroadcastEventHandler(ushort ApiCodes, int ErrorCode, object OptionalMessage)
        {
            // Same null check for the broadcast event; touchline limit messages go through here.
            if (BroadcastMessages != null)
            {
                BroadcastMessages(ApiCodes, ErrorCode, OptionalMessage);
            }
        }
        #endregion
    }
}
