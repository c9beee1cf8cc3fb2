/*
 * Handles the connection lifecycle and the replies coming back from the EOD and broadcast servers
 * for the shared BroadCastConverterObj state. OnConnectionStateChanged reacts to drops and
 * reconnects by replaying subscriptions, reconnecting the strategy ports, starting reconnectTimer
 * and notifying listeners. ProcessReplyBuffer drains framed replies from a shared IBuffer,
 * decompresses compressed frames in place, and dispatches each payload by ReplyType to an
 * Apply/Handle method. Several reply handlers chain the next request, so the order in which
 * replies arrive drives the startup sequence. ExchData, ChartList, the TGS tables and the instance
 * counters are read and written across these methods.
 */
using System.ComponentModel;
using System;
using System.Linq;


using System.Collections.Generic;

using System.Net.Sockets;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using CommonTypes.EOD;
using System.Windows.Forms;
using Fensatix.QuickClient.Services;

namespace HelperUtility
{
    public partial class BroadCastConverterObj : INotifyPropertyChanged, QuickEvent
    {
        /// <summary>
        /// Decides whether seven-day intraday data must be fetched or can be shown from the local
        /// file. It reads the TradeDate of the last fixed-size TEODIntraDayReply record in the
        /// scrip's intraday file. If that whole day equals EODLastDataDate, the file is current and
        /// the charts are shown without a request. Otherwise a type 5 request is sent starting from
        /// that TradeDate.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Show7DIntraday(char Exch, Int32 ScripCode, string Name)
        {
            // Without the charts connection no request can be sent, so whatever is already held is
            // shown.
            if (Connection.isServerForChartsConnected == false)
            {
                Show7DIntraday_1(Exch, ScripCode, Name);
                return;
            }
            // A repeat call for the same exchange and scrip, once a request is out, returns
            // without sending a second one.
            if (lastExchange == Exch && lastScripCode == ScripCode && intraRequestSent)
                return;
            // OpenOrCreate gives a scrip with no file an empty one, so Length is 0 and TradeDate
            // stays 0.
            System.IO.FileStream fs = new System.IO.FileStream(IntellectExtensions.MakeIntradayFileName(Exch, ScripCode), System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite);
            int TradeDate = 0;
            if (fs.Length > 0)
            {
                byte[] Tbuf = new byte[System.Runtime.InteropServices.Marshal.SizeOf(typeof(TEODIntraDayReply))];
                // Seeks to the start of the final record: with record size S and a file of 10*S
                // bytes, reading starts at 9*S.
                fs.Position = fs.Length - System.Runtime.InteropServices.Marshal.SizeOf(typeof(TEODIntraDayReply));
                fs.Read(Tbuf, 0, Tbuf.Length);
                TradeDate = IntellectExtensions.ToStructure<TEODIntraDayReply>(Tbuf).TradeDate;
            }
            fs.Close();
            // Only the truncated OLE automation date is compared, so any time of day on the same
            // calendar day counts as a match with EODLastDataDate.
            if (Convert.ToInt32(Math.Truncate(IntellectExtensions.ToDateTime(TradeDate).ToOADate())) == EODLastDataDate)
            {
                Show7DIntraday_1(Exch, ScripCode, Name);
                return;
            }
            // Stored before sending so the duplicate guard above can recognise the next call for
            // this scrip.
            lastExchange = Exch; lastScripCode = ScripCode; lastScripName = Name;
            TEODIntraRequestRecord TSwRec;
            TSwRec.Exch = Exch;
            TSwRec.ScripCode = ScripCode;
            TSwRec.FromDate = TradeDate;
            // FromDate continues from the last stored trade date, or 0 when the file was empty;
            // ToDate is 0 or -1 depending on CallLimitedIntraProperty.
            if (CallLimitedIntraProperty)
                TSwRec.ToDate = 0;
            else
                TSwRec.ToDate = -1;
            // intraRequestSent is set only after the send returns, so an exception from
            // SendRequestToEODServer leaves the guard open and the next call tries again.
            SendRequestToEODServer(5, IntellectExtensions.ToByteArray(TSwRec), StringResources.Strings.Get(2556), 0);
            intraRequestSent = true;
        }

        /// <summary>
        /// Pushes the scrip into every open chart that shows exchange a, code b in the 7-day
        /// period. The code is first resolved to exchange and scrip positions, and an unknown code
        /// returns before any chart is touched. Each matching chart gets SetScripFor7DID with those
        /// positions and is then flagged according to how many bars it holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Show7DIntraday_1(char a, Int32 b, string c)
        {
            int exchpos = IntellectExtensions.GetExchPosOnCode(a, b);
            int scrippos = ExchData[exchpos].LocateScripByCode(b);
            if (scrippos < 0) //invalid scrip.
                return;

            Control.CheckForIllegalCrossThreadCalls = false;

            FrmChartNew frm;
            // There is no break, so every matching chart is updated, not just the first.
            for (int i = 0; i < ChartList.Count; i++)
            {
                if (ChartList[i].FExch == a && ChartList[i].FCode == b && ChartList[i].FChartPeriod == TIQSChartPeriods.cp7D)
                {
                    frm = ChartList[i];
                    frm.SetScripFor7DID(a, b, c, frm.FChartPeriod, exchpos, scrippos);

                    // A single bar counts as no data: a DataBarCnt of 0 or 1 hides the label and
                    // sets NodataAvailable, while 2 or more shows the label.
                    if (frm.DataBarCnt <= 1)
                    {
                        frm.labelChartType.Visible = false;
                        frm.NodataAvailable = true;
                    }
                    else
                    {
                        frm.labelChartType.Visible = true;
                        frm.NodataAvailable = false;
                    }
                
                }
            }
        }

        #region GetConnectionEvent

        /// <summary>
        /// Runs on each connection state change from the feed. Drops and reconnects are reported
        /// through NotifyReconnect first. A connect may replay subscriptions, show the
        /// limited-intraday notice, join the multicast feed and open the strategy ports. In every
        /// case the method ends by making sure reconnectTimer runs and by sending
        /// BCast_Connection_StatusChanged to dataOutHandler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnConnectionStateChanged(bool Connected, bool Reconnected)
        {
            // A plain first connect (Connected true, Reconnected false) is not reported to
            // reconnectCallback; only drops and reconnects are.
            if (Reconnected || Connected == false)
            {
                NotifyReconnect(Connected, Reconnected);
            }
            if (Connected)
            {
                // Becomes true on the first successful connect and is never set back here; the
                // disconnected branch below reads it.
                if (IsFirstTimeConnection == false)
                {
                    IsFirstTimeConnection = true;
                }
                if (Reconnected)
                {
                    IntellectExtensions.Log("IQS Reconnected to: " + IQSIP + "-" + IQSReConnectAttempt.ToString());
                    // Subscriptions are replayed here only when auto reconnect is off; when it is
                    // on, McastConnectToIQS below runs on every connect.
                    if (autoReconnectEnabled == false)
                    {
                        ResendSubscriptions();
                    }
                    // At most one message box is shown, and only when CallLimitedIntraProperty is
                    // set: the loop stops at the first visible intraday or 7-day chart. The box is
                    // modal, so the rest of this method waits for it.
                    for (int i = 0; i < ChartList.Count; i++)
                    {
                        if (ChartList[i].Visible)
                        {
                            if ((ChartList[i].FChartPeriod == TIQSChartPeriods.cpIntraday || ChartList[i].FChartPeriod == TIQSChartPeriods.cp7D) && CallLimitedIntraProperty == true)
                            {
                                MessageBox.Show(ChartList[i], StringResources.Strings.Get(42652), StringResources.Strings.Get(42916), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;
                            }
                        }
                    }
                }
                if (autoReconnectEnabled)
                {
                    McastConnectToIQS();
                }
                // Passing user name in bcast mode
                LoggedinUser = new string(LoginRequest.FEUserID).Trim();
                // LoggedinUser, taken just above, is later sent by the type 104 reply case. Each
                // strategy port is opened only when its flag shows it down. Exceptions are
                // swallowed so that one failing port does not stop the other or the timer and
                // status steps below.
                if (Connection.isStrategyServerConnected == false)
                {
                    try
                    {
                        ConnectToStrategyServer(StratServerIP, StratServerPort1, HandleStratPort1Data);
                    }
                    catch { }
                }
                if (Connection.isServerForChartsConnected == false)
                {
                    try
                    {
                        ConnectToStrategyServerForCharts(StratServerIP, StratServerPort2, HandleStratPort2Data);
                    }
                    catch { }
                }
            }
            else
            {
                // A disconnect before any connect has succeeded replays the subscription lists
                // through ResendSubscriptions.
                if (IsFirstTimeConnection == false)
                {
                    ResendSubscriptions();
                }
            }

            // The timer is started in every state change, but Start is called only when it is not
            // already running.
            if (!reconnectTimer.Enabled)
            {
                reconnectTimer.Start();
            }

            // The status notice passes null data and only the code; handler exceptions are
            // swallowed so they cannot break connection handling.
            if (dataOutHandler != null)
            {
                try
                {
                    this.dataOutHandler(null, TNewErrors.BCast_Connection_StatusChanged);
                }
                catch { }
            }
        }

        /// <summary>
        /// Clears the history and trade buffers of each scrip with an outstanding data request in
        /// exchange slots 0 to 11, then of the scrip behind every chart. Counts are set to 0, the
        /// HistoryRecCnt and TradeArrayUpto markers to -1, and the arrays to null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ResetScripHistory()
        {
            // ExchData is indexed 0 to 11 directly, so it must hold at least 12 entries.
            for (int i = 0; i < 12; i++)
            {
                for (int j = 0; j < ExchData[i].ReqDataForScripCnt; j++)
                {
                    int spos = ExchData[i].LocateScripByCode(ExchData[i].ReqDataForScrip[j]);
                    // Requested codes that LocateScripByCode no longer finds (negative position)
                    // are skipped.
                    if (spos >= 0)
                    {
                        ExchData[i].ScripData[spos].HistoryRcvdUptoCnt = 0;
                        ExchData[i].ScripData[spos].HistoryTrades = null;
                        ExchData[i].ScripData[spos].HistoryRecCnt = -1;
                        ExchData[i].ScripData[spos].TradeArrayUpto = -1;
                        ExchData[i].ScripData[spos].TradeArray = null;
                        ExchData[i].ScripData[spos].TradeReceivedCount = 0;
                    }
                }
            }

            // History from Connection.
            for (int i = 0; i < ChartList.Count; i++)
            {
                // Unlike the loop above, chart positions are used without a lookup, so every
                // chart's FExchPos and FScripPos must still index valid entries.
                Int32 exc = ChartList[i].FExchPos;
                Int32 scrp = ChartList[i].FScripPos;
                ExchData[exc].ScripData[scrp].HistoryRcvdUptoCnt = 0;
                ExchData[exc].ScripData[scrp].HistoryTrades = null;
                ExchData[exc].ScripData[scrp].HistoryRecCnt = -1;
                ExchData[exc].ScripData[scrp].TradeArrayUpto = -1;
                ExchData[exc].ScripData[scrp].TradeArray = null;
                ExchData[exc].ScripData[scrp].TradeReceivedCount = 0;

            }
        }

        /// <summary>
        /// Replays every feed subscription. For each of the 12 exchange slots the request list is
        /// set aside and emptied before its codes are sent again. Then the market depth keys and
        /// the two custom bid/offer slots are requested again. Errors in the market depth part are
        /// logged without stopping the bid/offer slots.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ResendSubscriptions()
        {
            #region Re-subscription for IQS Data
            int[][] ArrReqdatascripList = new int[12][];
            //Array for Requested Scrip Codes - Intra and Closing Data

            for (int i = 0; i < 12; i++)
            {
                // Only the reference is kept; ReqDataForScrip is then replaced with a new empty
                // array, not cleared, so the saved codes survive the reset.
                ArrReqdatascripList[i] = ExchData[i].ReqDataForScrip;

                ExchData[i].ReqDataForScripCnt = 0;
                ExchData[i].ReqDataForScrip = new int[0];
                for (int j = 0; j < ArrReqdatascripList[i].Length; j++)
                {
                    SendScripCodeToIQSIfSelective(ExchData[i].Exch, ArrReqdatascripList[i][j], true);
                }
            }

            #region OptionStrike BidOffer and added List
            try
            {
                // Each key has the form "exchange|code" with integer parts; for example "3|500"
                // re-requests bid/offer for exchange value 3 and code 500. Keys with other than
                // two parts are skipped. A part that is not an integer throws, and the catch then
                // ends the whole loop, so the later keys are not resent.
                foreach (string optionBcastKeys in marketDepthScrips)
                {
                    var arrKeyParts = Array.ConvertAll(optionBcastKeys.Split('|'), int.Parse);
                    if (arrKeyParts.Length == 2)
                    {
                        RequestForBidOffer((TNewExchangesMO)arrKeyParts[0], arrKeyParts[1], false);
                    }
                }
            }
            catch (Exception ex) { IntellectExtensions.Log(ex); }
            #endregion

            #region Market Movement BidOffer
            // The two custom slots are copied aside and replaced with empty ones, and
            // bidOfferIndex goes back to 0. Only slots with a positive code are requested again;
            // the old array must hold at least two entries.
            TReqScripRecord[] TempScripRecords = MyCustomScripArr;
            MyCustomScripArr = new TReqScripRecord[2];
            bidOfferIndex = 0;
            for (int i = 0; i < 2; i++)
            {
                if (TempScripRecords[i].Code > 0)
                    RequestForBidOffer(TempScripRecords[i].Exch, TempScripRecords[i].Code);
            }
            #endregion

            #endregion

        }

        /// <summary>
        /// Redraws each visible chart in intraday or 7-day period through its own bcObj, passing
        /// the chart's exchange, code, name, period and dock state with -1. Hidden charts and other
        /// periods are left as they are.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void RefreshOpenCharts()
        {
            for (int i = 0; i < ChartList.Count; i++)
            {
                if (ChartList[i].Visible)
                {
                    if (ChartList[i].FChartPeriod == TIQSChartPeriods.cpIntraday || ChartList[i].FChartPeriod == TIQSChartPeriods.cp7D)
                    {
                        ChartList[i].bcObj.ShowChartFor(ChartList[i].FExch, ChartList[i].FCode, ChartList[i].FName, ChartList[i].FChartPeriod, -1, ChartList[i].DockState);
                    }
                }
            }
        }

        /// <summary>
        /// Redraws one chart the same way as RefreshOpenCharts, whatever its visibility or period.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void RefreshChart2(FrmChartNew frm)
        {
            frm.bcObj.ShowChartFor(frm.FExch, frm.FCode, frm.FName, frm.FChartPeriod, -1, frm.DockState);
        }
        #endregion GetConnectionEvent

        #region BroadCastDataOut
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessBroadcastBytes(byte[] data)
        {   // Please note
            // It is a Good Practice to make this function very tiny
            // and get it's functionality written in the Base class
            // in a Function i.e. defined in Base class and Called in
            // this function, as in this function there is no way to
            // detect any IO or Processing Delay hence;
            // this function will be blocked or delayed if any processing or
            // IO is performed in this function.
            BCastByteCnt += data.Length;
            // The byte and packet counters are shared with ProcessCompressedBroadcast. Records are
            // split by GetMasterCompleteRecs with loginBuffer as its buffer, and its error code
            // goes with them to HandleBroadcastRecords.
            PacketCount++;
            TNewErrors ne;
            IBcastCompleteRec[] Data = GetMasterCompleteRecs(data, data.Length, loginBuffer, out ne);
            HandleBroadcastRecords(Data, ne);
        }

        /// <summary>
        /// Forwards an error code and message to errorCallback when one is set; exceptions from the
        /// callback are swallowed, so the caller always continues.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void RaiseError(int Err, string Msg)
        {
            try
            {
                if (errorCallback != null)
                {
                    errorCallback(Err, Msg);
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Reports a state change to reconnectCallback with an attempt distance. The attempt count
        /// is capped at 30, then its absolute difference from lastReconnectAttempt is taken. For
        /// example, IQSReConnectAttempt 45 and lastReconnectAttempt 12 give |30 - 12| = 18, while 7
        /// and 12 give 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void NotifyReconnect(bool connected, bool reConnected)
        {
            try
            {
                if (reconnectCallback != null)
                {
                    int Att = IQSReConnectAttempt < 30 ? IQSReConnectAttempt : 30;
                    int n = Math.Abs(Att - lastReconnectAttempt);
                    reconnectCallback(connected, n, reConnected);
                }
            }
            catch
            {
            }
        }
        #endregion BroadCastDataOut

        #region Market/OI MOVEMENT SetScrip On IQS Data

        /// <summary>
        /// Updates the open OI market movement window only when it shows exchange a and code b; c
        /// is not used. Invoke runs SetScrip on the window's thread and blocks until it returns,
        /// and exceptions from it are swallowed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdateOIMarketScrip(char a, int b, int c)
        {
            if (OIMarketMovement_Instance != null)
            {
                if (OIMarketMovement_Instance.FExch != a)
                    return;
                if (OIMarketMovement_Instance.FCode != b)
                    return;
                try
                {
                    OIMarketMovement_Instance.Invoke(new Action<char, int>(OIMarketMovement_Instance.SetScrip), new object[] { a, b });
                }
                catch { }
            }
        }

       
        /// <summary>
        /// Passes one scrip update to every view that uses it. Charts on that exchange and code
        /// queue ResetScripDisplay without waiting. The strategy form always receives the update.
        /// The market movement window is updated only when it shows the same scrip. c is not used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ProcessScripUpdate(char a, int b, int c)
        {

            for (int i = 0; i < ChartList.Count; i++)
            {
                if (ChartList[i].FExch == a && ChartList[i].FCode == b)
                {
                    // On the chart's thread: this runs on the feed's (see HandleEodData).
                    ChartList[i].BeginInvoke(new Action(ChartList[i].ResetScripDisplay));
                }
            }
            if (StrategyForm_Instance != null)
            {
                StrategyForm_Instance.ProcessIQSData(a, b);
            }
            // These early returns only skip the window update, since it is the last step of the
            // method.
            if (MarketMovement_Instance != null)
            {
                if (MarketMovement_Instance.FExch != a)
                    return;
                if (MarketMovement_Instance.FCode != b)
                    return;
                try
                {
                    // Unlike the charts' BeginInvoke above, Invoke waits for SetScrip to finish on
                    // the window's thread.
                    MarketMovement_Instance.Invoke(new Action<char, int>(MarketMovement_Instance.SetScrip), new object[] { a, b });
                }
                catch { }
            }
        }

       
        #endregion Market/OI MOVEMENT SetScrip On IQS Data

        #region BroadCast DataReceived & Reply Parsing

        /// <summary>
        /// Mirrors ProcessBroadcastBytes for a QuickLZ-compressed frame. BCastByteCnt grows by the
        /// compressed size, not the decompressed one. Records are split using
        /// compressedReceiveBuffer, a separate buffer from the uncompressed path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ProcessCompressedBroadcast(byte[] data_compressed)
        {
            BCastByteCnt += data_compressed.Length;
            PacketCount++;
            TNewErrors ne;
            byte[] data_decompressed = data_compressed.QuickLZDeCompress();
            IBcastCompleteRec[] Data = GetMasterCompleteRecs(data_decompressed, data_decompressed.Length, compressedReceiveBuffer, out ne);
            HandleBroadcastRecords(Data, ne);
        }

        /// <summary>
        /// Drains framed replies from buffer, where each frame is a TEODReplyHeaderRecord followed
        /// by ReplyLen payload bytes. The header is only peeked until the whole frame is present,
        /// so a partial frame stays buffered for the next call. On an exception the method logs,
        /// dumps the buffer to a file and re-enables the trade guide tracker's refresh.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ProcessReplyBuffer(IBuffer buffer)
        {
            string str = "";
            try
            {
                // Loops while at least one full header is buffered.
                while (buffer.BufUsed >= Marshal.SizeOf(typeof(TEODReplyHeaderRecord)))
                {
                    byte[] HBuffer = new byte[Marshal.SizeOf(typeof(TEODReplyHeaderRecord))];
                    buffer.Peek(HBuffer, Marshal.SizeOf(typeof(TEODReplyHeaderRecord)));
                    TEODReplyHeaderRecord pHdr = IntellectExtensions.ToStructure<TEODReplyHeaderRecord>(HBuffer);
                    // A negative length cannot be framed, so all buffered bytes are discarded.
                    if (pHdr.ReplyLen < 0)
                    {
                        buffer.Clear();
                        break;
                    }
                    // With header size H and ReplyLen 100, the frame needs H+100 bytes; with
                    // fewer, the loop stops and the unread header waits. The long casts keep the
                    // sum from overflowing int.
                    if ((long)buffer.BufUsed < (long)Marshal.SizeOf(pHdr) + pHdr.ReplyLen)
                        break;
                    buffer.Read(HBuffer, Marshal.SizeOf(pHdr));
                    // str keeps the reply type for the error log. DecompressReply rewrites the
                    // buffer with this frame expanded ahead of the remaining bytes, so the next
                    // pass reads it uncompressed.
                    if (pHdr.EODRplyHdr.Compressed == 1)
                    {
                        str = pHdr.ReplyType.ToString();
                        DecompressReply(pHdr, buffer);
                        continue;
                    }
                    byte[] data = new byte[pHdr.ReplyLen];
                    buffer.Read(data, pHdr.ReplyLen);
                    // Several cases chain requests, so startup order depends on arrival order.
                    // Type 3 leads to RequestCorpActions. Type 2 leads to contacts and news, plus
                    // chart data when AwaitingChartsConnection is set. Type 81 leads to the sector
                    // master, and type 104 leads to picks and the sector master update.
                    switch (pHdr.ReplyType)
                    {
                        case 1:
                            HandleEodData(pHdr, data);
                            continue;

                        case 2:
                            HandleCorpActions(pHdr, data);
                            RequestTgsContacts();
                            RequestStockNews();
                            if (AwaitingChartsConnection)
                                RequestChartData();
                            continue;

                        case 3:
                            HandleEodLastDate(pHdr, data);
                            RequestCorpActions();
                            continue;

                        case 5:
                            HandleIntradayReply(pHdr, data);
                            continue;

                        case 12:
                            ApplyMonthlyExpiry(pHdr, data);
                            continue;

                        // The payload has already been read out, so type 20 is consumed and
                        // dropped.
                        case 20:
                            continue;

                        case 62:
                            HandleChatSignalAndLog(pHdr, data);
                            continue;

                        case 63:
                        case 64:
                        case 65:
                        case 66:
                        case 67:
                            HandleTradeGuideSignalsByType(pHdr, data);
                            continue;

                        case 68:
                            HandleTradeGuideSignals(pHdr, data);
                            continue;

                        case 69:
                            HandleColourfulCharts(pHdr, data);
                            continue;

                        case 74:
                            HandleChattingMessages(pHdr, data);
                            continue;

                        case 75:
                            HandleSh1Records(pHdr, data);
                            continue;

                        case 78:
                            HandleEmptyReply(pHdr, data);
                            continue;

                        case 79:
                            ApplyTradePlanner(pHdr, data);
                            continue;

                        case 80:
                            HandleClientStockSelections(pHdr, data);
                            continue;

                        case 81:
                            HandleTgsContacts(pHdr, data);
                            RequestSectorMaster();
                            // The monthly expiry request is sent only for TWSClientType 0.
                            if (TWSClientType == 0)
                                SendTGSMonthlyExpiryRequest();
                            continue;

                        case 82:
                            HandleTgsNews(pHdr, data);
                            continue;

                        case 101:
                            ApplyLoginReply(pHdr, data);
                            continue;

                        case 102:
                            ApplyAccessRights(pHdr, data);
                            continue;

                        case 103:
                            ApplyTGSPicks(pHdr, data);
                            continue;

                        case 104:
                            ApplyTGSSectorMaster(pHdr, data);
                            SendTGSPickRequest(LoggedinUser);
                            RequestSectorMasterUpdate();
                            continue;

                        case 150:
                        case 151:
                            HandleGeneratedOrders(pHdr, data);
                            continue;

                        case 153:
                            HandleChatSignal(pHdr, data);
                            continue;

                        case 154:
                            HandleClientFeedback(pHdr, data);
                            continue;

                        case 156:
                            ProcessTGSSectorMsterSecondry(pHdr, data);
                            continue;

                        // An unknown type clears the whole buffer; break only leaves the switch,
                        // and the while condition then fails with nothing buffered.
                        default:
                            buffer.Clear();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                IntellectExtensions.Log(ex);
                // str is still empty unless a compressed frame was seen before the failure.
                IntellectExtensions.Log(string.Format(StringResources.Strings.Get(42956), str));
                try
                {
                    string path = SettingPath + StringResources.Strings.Get(43006);
                    // TotalBuffSize bytes are peeked, not consumed, and written under SettingPath
                    // with a name from a string resource; WriteAllBytes replaces any earlier dump.
                    byte[] bArray = new byte[buffer.TotalBuffSize];
                    buffer.Peek(bArray, bArray.Length);
                    System.IO.File.WriteAllBytes(path, bArray);
                }
                catch (Exception ex1)
                {
                    IntellectExtensions.Log(ex1);
                }

                if (TradeGuideSignalTracker_Instance != null && !TradeGuideSignalTracker_Instance.IsDisposed)
                {
                    TradeGuideSignalTracker_Instance.EnableTradeGuideSignalForRefesh();
                }
            }
        }

        #region ProcessReply for TGS Data

        /// <summary>
        /// Adds fixed-size sector master records to TGSSectorMaster, skipping any (Exch, ScripCode)
        /// already present so that repeated replies add no duplicates. Price fields arrive scaled.
        /// For one segment string they are divided by 10^4 and rounded to 4 places, for two others
        /// by 10^2 and rounded to 2. For example, 123456 becomes 12.3456 or 1234.56. Any other
        /// segment is stored unscaled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ApplyTGSSectorMaster(TEODReplyHeaderRecord pHdr, byte[] data)
        {
            // A record size of 0 would make the division below throw, so sizes of 0 or less drop
            // the reply.
            if (pHdr.ReplyRecSize <= 0)
                return;
            byte[] rdata = new byte[pHdr.ReplyRecSize];
            // Trailing bytes that do not fill a record are ignored: ReplyLen 250 with record size
            // 100 gives 2 records.
            int RecordCount = pHdr.ReplyLen / pHdr.ReplyRecSize;
            TEODTGSSectorMasterRecord[] recData = new TEODTGSSectorMasterRecord[RecordCount];

            // Copies the payload into a growable IBuffer so that records can be read off in order.
            IBuffer mbuffer = new IBuffer(1);
            mbuffer.WriteAndExtend(data, pHdr.ReplyLen);

            for (int index = 0; index < RecordCount; index++)
            {
                mbuffer.Read(rdata, pHdr.ReplyRecSize);
                recData[index] = IntellectExtensions.ToStructure<TEODTGSSectorMasterRecord>(rdata);

                // DataRowCollection.Find needs the table's primary key to be these two columns in
                // this order.
                if (TGSSectorMaster.Rows.Find(new object[] { recData[index].Exch, recData[index].ScripCode }) == null)
                {
                    //Getting Segment wise the Decimal Point Value
                    string strSector = new string(recData[index].Sector, 0, recData[index].SectorLen);
                    // Built from each char array and its length field; a length larger than the
                    // array throws and ends the reply.
                    string strSegment = new string(recData[index].Segment, 0, recData[index].SegmentLen);

                    //For Nse CM and BSE CM
                    if (strSegment == StringResources.Strings.Get(43068))
                    {                        recData[index].High52Week = Math.Round(Convert.ToDouble((double)recData[index].High52Week / Math.Pow(10, 4)), 4);
                        recData[index].Low52Week = Math.Round(Convert.ToDouble((double)recData[index].Low52Week / Math.Pow(10, 4)), 4);
                        recData[index].HighAllTime = Math.Round(Convert.ToDouble((double)recData[index].HighAllTime / Math.Pow(10, 4)), 4);
                        recData[index].LowAllTime = Math.Round(Convert.ToDouble((double)recData[index].LowAllTime / Math.Pow(10, 4)), 4);
                    }
                    //For NSe FO -- NF
                    if (strSegment == StringResources.Strings.Get(43088) || strSegment == StringResources.Strings.Get(43106))
                    {                        recData[index].High52Week = Math.Round(Convert.ToDouble((double)recData[index].High52Week / Math.Pow(10, 2)), 2);
                        recData[index].Low52Week = Math.Round(Convert.ToDouble((double)recData[index].Low52Week / Math.Pow(10, 2)), 2);
                        recData[index].HighAllTime = Math.Round(Convert.ToDouble((double)recData[index].HighAllTime / Math.Pow(10, 2)), 2);
                        recData[index].LowAllTime = Math.Round(Convert.ToDouble((double)recData[index].LowAllTime / Math.Pow(10, 2)), 2);
                    }


                    // The values must follow the table's column order.
                    TGSSectorMaster.Rows.Add(new object[]{
                                                            recData[index].Exch,  recData[index].ScripCode, strSector, strSegment,
                                                            recData[index].High52Week, recData[index].Low52Week, 
                                                            recData[index].HighAllTime, recData[index].LowAllTime, 
                                                            recData[index].High52WeekDate, recData[index].Low52WeekDate, 
                                                            recData[index].HighAllTimeDate,recData[index].LowAllTimeDate
                                              });
                }
            }
        }

        /// <summary>
        /// Appends each monthly expiry record to CurrMonthExpDataList when that list exists.
        /// Nothing is cleared first, so repeated replies accumulate. Errors on a record are
        /// swallowed, so that record is skipped and the rest still load.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ApplyMonthlyExpiry(TEODReplyHeaderRecord pHdr, byte[] data)
        {
            if (pHdr.ReplyRecSize <= 0)
                return;
            byte[] rdata = new byte[pHdr.ReplyRecSize];
            int RecordCount = pHdr.ReplyLen / pHdr.ReplyRecSize;

            IBuffer mbuffer = new IBuffer(1);
            mbuffer.WriteAndExtend(data, pHdr.ReplyLen);

            for (int index = 0; index < RecordCount; index++)
            {
                try
                {
                    mbuffer.Read(rdata, pHdr.ReplyRecSize);
                    TTGSGetMonthlyExpiry TGSMonthlyExpiryData = IntellectExtensions.ToStructure<TTGSGetMonthlyExpiry>(rdata);

                    string trdSymbol = new string(TGSMonthlyExpiryData.Symbol, 0, TGSMonthlyExpiryData.symbolLen);

                    if (CurrMonthExpDataList != null)
                    {
                        CurrMonthExpDataList.Add(TGSMonthlyExpiryData);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Replaces the strategy pick flags with the contents of this reply. recData is only filled
        /// and is not raised as an event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ApplyTGSPicks(TEODReplyHeaderRecord pHdr, byte[] data)
        {
            if (pHdr.ReplyRecSize <= 0)
                return;
            byte[] rdata = new byte[pHdr.ReplyRecSize];
            int RecordCount = pHdr.ReplyLen / pHdr.ReplyRecSize;
            AllReplyNewRecord[] recData = new AllReplyNewRecord[RecordCount];

            IBuffer mbuffer = new IBuffer(1);
            mbuffer.WriteAndExtend(data, pHdr.ReplyLen);
            // Clearing before the loop means any strategy absent from this reply ends with all
            // flags false.
            ResetTGSPicks();
            for (int index = 0; index < RecordCount; index++)
            {
                mbuffer.Read(rdata, pHdr.ReplyRecSize);
                recData[index].TGSPickRec = IntellectExtensions.ToStructure<TEODTGSPickRecord>(rdata);

                SetStrategyPickFlags((byte)recData[index].TGSPickRec.StrategyType, recData[index].TGSPickRec);
            }
        }

        /// <summary>
        /// Array.Resize creates the array when it is null and keeps existing entries up to five.
        /// The loop then clears every flag in all five slots.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ResetTGSPicks()
        {
            Array.Resize<TTGSPickRecord>(ref TGSPickRecord, 5);
            for (int i = 0; i < TGSPickRecord.Length; i++)
            {
                TGSPickRecord[i].IsBestBuy = false;
                TGSPickRecord[i].IsBestSell = false;
                TGSPickRecord[i].IsTGS20 = false;
                TGSPickRecord[i].IsTC = false;
                TGSPickRecord[i].IsAMC = false;
                TGSPickRecord[i].IsATH = false;
            }
        }

        /// <summary>
        /// Maps the strategy type to a slot with GetStrategyPosOnType; a position outside 0 to 4
        /// throws. A flag is true only for 'Y' or 'y', and any other char gives false. A later
        /// record for the same slot overwrites the earlier one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetStrategyPickFlags(byte Strategy, TEODTGSPickRecord TGSPickRecord_)
        {
            int TGSPickPos = IntellectExtensions.GetStrategyPosOnType(Strategy);
            TGSPickRecord[TGSPickPos].IsBestBuy = TGSPickRecord_.IsBestBuy == 'Y' || TGSPickRecord_.IsBestBuy == 'y';
            TGSPickRecord[TGSPickPos].IsBestSell = TGSPickRecord_.IsBestSell == 'Y' || TGSPickRecord_.IsBestSell == 'y';
            TGSPickRecord[TGSPickPos].IsTGS20 = TGSPickRecord_.IsTGS20 == 'Y' || TGSPickRecord_.IsTGS20 == 'y';
            TGSPickRecord[TGSPickPos].IsTC = TGSPickRecord_.IsTC == 'Y' || TGSPickRecord_.IsTC == 'y';
            TGSPickRecord[TGSPickPos].IsAMC = TGSPickRecord_.IsAMC == 'Y' || TGSPickRecord_.IsAMC == 'y';
            TGSPickRecord[TGSPickPos].IsATH = TGSPickRecord_.IsATH == 'Y' || TGSPickRecord_.IsATH == 'y';
        }

        /// <summary>
        /// Parses every trade planner record and raises them together through RaiseReplyEvent. A
        /// payload shorter than one record still raises, with an empty array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ApplyTradePlanner(TEODReplyHeaderRecord pHdr, byte[] data)
        {
            if (pHdr.ReplyRecSize <= 0)
                return;
            byte[] rdata = new byte[pHdr.ReplyRecSize];
            int RecordCount = pHdr.ReplyLen / pHdr.ReplyRecSize;
            AllReplyNewRecord[] recData = new AllReplyNewRecord[RecordCount];

            IBuffer mbuffer = new IBuffer(1);
            mbuffer.WriteAndExtend(data, pHdr.ReplyLen);

            for (int index = 0; index < RecordCount; index++)
            {
                mbuffer.Read(rdata, pHdr.ReplyRecSize);
                recData[index].TGSTradingPlannerRec = IntellectExtensions.ToStructure<TEODTradePlannerSaveRecord>(rdata);
            }
            RaiseReplyEvent(pHdr, recData);
        }

        #endregion ProcessReply for TGS Data

        #region Process Reply _Compressed

        /// <summary>
        /// Called after the header has been read out of buffer. Reads the compressed payload and
        /// saves any bytes behind it. It then writes back a header with Compressed cleared and
        /// ReplyLen set to the expanded size, then the payload, then the saved bytes. For example,
        /// 40 bytes expanding to 300 with 20 bytes following leave header+300+20, with the later
        /// frame unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void DecompressReply(TEODReplyHeaderRecord pHdr, IBuffer buffer)
        {
            byte[] data_compressed = new byte[pHdr.ReplyLen];
            buffer.Read(data_compressed, pHdr.ReplyLen);
            // rest takes everything left, so the buffer is empty before the rewrite and the
            // expanded frame lands first.
            byte[] rest = new byte[buffer.BufUsed];
            if (rest.Length > 0)
                buffer.Read(rest, rest.Length);
            byte[] data = IntellectExtensions.QuickLZDeCompress(data_compressed);
            // Clearing Compressed keeps the next pass from decompressing the frame again.
            pHdr.EODRplyHdr.Compressed = (byte)0;
            pHdr.ReplyLen = data.Length;
            buffer.WriteAndExtend(IntellectExtensions.ToByteArray(pHdr), Marshal.SizeOf(pHdr));
            buffer.WriteAndExtend(data, data.Length);
            if (rest.Length > 0)
                buffer.WriteAndExtend(rest, rest.Length);
        }

        #endregion Process Reply _Compressed

        #region ProcessReply for NonTGS Data

        #region ProcessUserLogin and UserData Reply
        /// <summary>
        /// Reads one LoginReplyRecord from the payload without checking ReplyRecSize.
        /// RECONNECTION_COUNT_FREQ is taken from HandShake, and connectionFlagOk is true only for
        /// ConnectionFlag 0. The instance counts are reset to 1 as defaults that ApplyAccessRights
        /// replaces per id. Reserved1 of 1 sets HasSBCertificate, 2 sets HasCCCertificate, and any
        /// other value sets neither.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ApplyLoginReply(TEODReplyHeaderRecord pHdr, byte[] data)
        {
            AllReplyNewRecord[] recData = new AllReplyNewRecord[1];
            recData[0].LoginReply = IntellectExtensions.ToStructure<LoginReplyRecord>(data);

            Constants.RECONNECTION_COUNT_FREQ = recData[0].LoginReply.HandShake;
            if (recData[0].LoginReply.ConnectionFlag == 0)
            {
                connectionFlagOk = true;
            }
            else
            {
                connectionFlagOk = false;
            }

            SetGroup = 1; ;
            ETDBInstances = 1;
            CTDBInstances = 1;
            SWDBInstances = 1;
            TSDBInstances = 1;
            OIDBInstances = 1;
            SSDBInstances = 1;

            SubscriptionStatus.HasSBCertificate = false;
            SubscriptionStatus.HasCCCertificate = false;
            if (recData[0].LoginReply.Reserved1 == 1) //subscription level= 1 ; Stock Scan (SB)
            {
                SubscriptionStatus.HasSBCertificate = true; //Stock Scan
            }
            //subscription level= 2 ; Currency Cockpit (CC)
            if (recData[0].LoginReply.Reserved1 == 2)
            {
                SubscriptionStatus.HasCCCertificate = true; //Currency Cockpit
            }

            RaiseReplyEvent(pHdr, recData);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ApplyAccessRights(TEODReplyHeaderRecord pHdr, byte[] data)
        {
            if (pHdr.ReplyRecSize <= 0)
                return;
            byte[] rdata = new byte[pHdr.ReplyRecSize];
            // Takes the smaller of ReplyCnt and the number of whole records in ReplyLen, but never
            // below 0. ReplyCnt 5 with room for 3 gives 3, and a negative ReplyCnt gives 0.
            int RecordCount = Math.Max(0, Math.Min(pHdr.ReplyCnt, pHdr.ReplyLen / pHdr.ReplyRecSize));
            AllReplyNewRecord[] recData = new AllReplyNewRecord[RecordCount];

            IBuffer mbuffer = new IBuffer(1);
            mbuffer.WriteAndExtend(data, pHdr.ReplyLen);

            for (int index = 0; index < RecordCount; index++)
            {
                mbuffer.Read(rdata, pHdr.ReplyRecSize);
                recData[index].AccessRights = IntellectExtensions.ToStructure<AccessArray>(rdata);

                // Ids 100 to 106 each set one instance count, and for a repeated id the last
                // record wins. Other ids stay in recData but change nothing.
                switch (recData[index].AccessRights.Id)
                {
                    case 100: { SetGroup = recData[index].AccessRights.Instances; break; }
                    case 101: { ETDBInstances = recData[index].AccessRights.Instances; break; }
                    case 102: { CTDBInstances = recData[index].AccessRights.Instances; break; }
                    case 103: { SWDBInstances = recData[index].AccessRights.Instances; break; }
                    case 104: { OIDBInstances = recData[index].AccessRights.Instances; break; }
                    case 105: { SSDBInstances = recData[index].AccessRights.Instances; break; }

                    case 106:
                        {
                            TSDBInstances = recData[index].AccessRights.Instances;
                            break;
                        }
                }
            }

            // Listeners receive every parsed record, including those with ids not handled above.
            RaiseReplyEvent(pHdr, recData);
        }

        #endregion ProcessUserLogin and UserData Reply

        #endregion ProcessReply for NonTGS Data

        #endregion BroadCast DataReceived & Reply Parsing
    }

}
