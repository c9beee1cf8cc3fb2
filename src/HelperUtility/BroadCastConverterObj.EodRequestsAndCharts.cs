/*
 * Builds and sends history and chart-data requests to the market-data connections and manages the
 * chart windows that show the replies. Intraday open-interest history is requested one scrip per
 * exchange at a time: the exchange's OI_ReceivingHistoryDataFor and OI_HistoryRepeatClickCnt
 * fields decide whether a new request may replace an unfinished one. SendRequestToEODServer is the
 * single place that wraps a request body in a header and chooses the charts server, the strategy
 * server or both, based on the request type. OpenChartWindow creates or reuses a FrmChartNew and
 * then follows one of three paths: intraday, seven-day intraday or end-of-day. The end-of-day and
 * signal-scanner paths first read the last record of the scrip's local file and only ask the
 * server for the dates after it.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Net.Sockets;
using System.ComponentModel;
using System.Security.Cryptography;
using Fensatix.QuickClient.Services;
using Newtonsoft.Json.Linq;
using RestSharp;
using Newtonsoft.Json;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using Microsoft.VisualBasic;

namespace HelperUtility
{
    public partial class BroadCastConverterObj : INotifyPropertyChanged, QuickEvent
    {
        /// <summary>
        /// Returns a scrip's trade history to the "nothing requested" state: -1 counts and a null
        /// array. It also frees the exchange's single receiving slot, whichever scrip held it. The
        /// Exch and Code arguments are not read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ClearRequestIDayTbtHistory(char Exch, int Code, int ExchPos, int ScripPos)
        {
            this.ExchData[ExchPos].ScripData[ScripPos].HistoryTrades = null;
            this.ExchData[ExchPos].ScripData[ScripPos].HistoryRecCnt = -1;
            this.ExchData[ExchPos].ScripData[ScripPos].HistoryRcvdUptoCnt = -1;
            this.ExchData[ExchPos].ReceivingHistoryDataFor = -1;
            this.ExchData[ExchPos].HistoryRepeatClickCnt = 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void RequestForIdayTbtHistoryOI(char Exch, int Code, int ExchPos, int ScripPos)
        {
            // Both positions are recomputed from Exch and Code, so whatever the caller passed in
            // ExchPos and ScripPos is replaced.
            ExchPos = IntellectExtensions.GetExchPosOnCode(Exch, Code);
            ScripPos = this.ExchData[ExchPos].LocateScripByCode(Code);
            if (ScripPos < 0)
            {
                return;
            }
            // OI_ReceivingHistoryDataFor holds the scrip position whose OI history is being
            // received on this exchange, or -1 when none is. Only one download per exchange is
            // tracked.
            bool flag = this.ExchData[ExchPos].OI_ReceivingHistoryDataFor > -1;
            if (flag)
            {
                // A second request made while a download is in progress only raises the click
                // count (see below). A later request finds the count above zero and abandons that
                // download, so it can be replaced. Trace: a download has OIRecCnt 5, the first
                // request sets the count to 1 and returns, and the next request resets the
                // download and continues.
                bool flag2 = this.ExchData[ExchPos].OI_HistoryRepeatClickCnt > 0;
                if (flag2)
                {
                    this.ExchData[ExchPos].ScripData[this.ExchData[ExchPos].OI_ReceivingHistoryDataFor].HistoryOpenIntrests = null;
                    this.ExchData[ExchPos].ScripData[this.ExchData[ExchPos].OI_ReceivingHistoryDataFor].OIRecCnt = -1;
                    this.ExchData[ExchPos].ScripData[this.ExchData[ExchPos].OI_ReceivingHistoryDataFor].OIRcvdUptoCnt = -1;
                    this.ExchData[ExchPos].OI_ReceivingHistoryDataFor = -1;
                    this.ExchData[ExchPos].OI_HistoryRepeatClickCnt = 0;
                }
                else
                {
                    // Both counts still at -1 means the pending request got no reply at all, so
                    // the slot is freed at once and this call goes on to send.
                    bool flag3 = this.ExchData[ExchPos].ScripData[this.ExchData[ExchPos].OI_ReceivingHistoryDataFor].OIRcvdUptoCnt == -1 && this.ExchData[ExchPos].ScripData[this.ExchData[ExchPos].OI_ReceivingHistoryDataFor].OIRecCnt == -1;
                    if (flag3)
                    {
                        this.ExchData[ExchPos].ScripData[this.ExchData[ExchPos].OI_ReceivingHistoryDataFor].HistoryOpenIntrests = null;
                        this.ExchData[ExchPos].ScripData[this.ExchData[ExchPos].OI_ReceivingHistoryDataFor].OIRecCnt = -1;
                        this.ExchData[ExchPos].ScripData[this.ExchData[ExchPos].OI_ReceivingHistoryDataFor].OIRcvdUptoCnt = -1;
                        this.ExchData[ExchPos].OI_ReceivingHistoryDataFor = -1;
                        this.ExchData[ExchPos].OI_HistoryRepeatClickCnt = 0;
                    }
                    else
                    {
                        // Data has started to arrive for the pending scrip, so this call only
                        // records the repeat and leaves the download in place. Counts outside the
                        // tested ranges skip every reset and fall through to the send below.
                        bool flag4 = this.ExchData[ExchPos].ScripData[this.ExchData[ExchPos].OI_ReceivingHistoryDataFor].OIRcvdUptoCnt >= -1 && this.ExchData[ExchPos].ScripData[this.ExchData[ExchPos].OI_ReceivingHistoryDataFor].OIRecCnt >= 0;
                        if (flag4)
                        {
                            ExchDataForIQS exchInfo = this.ExchData[ExchPos];
                            exchInfo.OI_HistoryRepeatClickCnt += 1;
                            return;
                        }
                    }
                }
            }
            TReqScripIntraDayHistoryVolRecord tReqScripIntraDayHistoryVolRecord = default(TReqScripIntraDayHistoryVolRecord);
            // A request goes out only when this scrip has no OI history yet. A scrip that already
            // holds history sends nothing, even if another scrip's download was just abandoned.
            bool flag5 = this.ExchData[ExchPos].ScripData[ScripPos].OIRecCnt == -1;
            if (flag5)
            {
                // The upper time bound defaults to the exchange's last data time. When live OI has
                // been received (CurrOIUpto not -1), the time of the first live OI record is used
                // instead, so the history stops where live data begins.
                int num = this.ExchData[ExchPos].LastDataRecTime;
                bool flag6 = this.ExchData[ExchPos].ScripData[ScripPos].CurrOIUpto != -1;
                if (flag6)
                {
                    num = this.ExchData[ExchPos].ScripData[ScripPos].CurrentOpenIntrests[0].DtTm;
                }
                tReqScripIntraDayHistoryVolRecord.Header.MsgType = 'o';
                // MsgLen counts only the body. For example, a 20-byte record with a 4-byte header
                // gives MsgLen 16.
                tReqScripIntraDayHistoryVolRecord.Header.MsgLen = (ushort)(Marshal.SizeOf(typeof(TReqScripIntraDayHistoryVolRecord)) - Marshal.SizeOf(typeof(THeaderRecord)));
                tReqScripIntraDayHistoryVolRecord.Exch = Exch;
                tReqScripIntraDayHistoryVolRecord.UptoTime = num;
                tReqScripIntraDayHistoryVolRecord.Code = Code;
                // When the connection is down nothing is sent, but the slot below is still
                // claimed. The next call then sees counts of -1 and -1, frees the slot and tries
                // again.
                bool isIQSConnected = this.Connection.isIQSConnected;
                if (isIQSConnected)
                {
                    this.Connection.SendToIqs(IntellectExtensions.ToByteArray(tReqScripIntraDayHistoryVolRecord));
                }
                this.ExchData[ExchPos].OI_ReceivingHistoryDataFor = ScripPos;
                this.ExchData[ExchPos].OI_HistoryRepeatClickCnt = 0;
            }
        }

        /// <summary>
        /// Returns one string per open chart in ChartList order, in the form
        /// exchange-code-name-period. For example, exchange 'N', code 22, name ABC and period 'D'
        /// give "N-22-ABC-D". An empty list gives an empty array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string[] GetOpenChartsInfo()
        {
            string[] array = new string[this.ChartList.Count];
            int num = 0;
            while (num < this.ChartList.Count)
            {
                string[] parts = new string[7];
                char fExch = this.ChartList[num].FExch;
                parts[0] = fExch.ToString();
                parts[1] = "-";
                int fCode = this.ChartList[num].FCode;
                parts[2] = fCode.ToString();
                parts[3] = "-";
                parts[4] = this.ChartList[num].FName;
                parts[5] = "-";
                fExch = this.ChartList[num].FChartPeriod;
                parts[6] = fExch.ToString();
                array[num] = string.Concat(parts);
                num++;
            }
            return array;
        }

        /// <summary>
        /// quoteBuffer is cleared before connecting, so bytes held from an earlier connection are
        /// not joined to the new stream.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ConnectToStrategyServer(string IP, int Port, BytesOutDelegate DOut)
        {
            this.quoteBuffer.Clear();
            this.Connection.ConnectToStrategyServer(IP, Port, DOut);
        }

        /// <summary>
        /// Same pattern for the charts connection: chartsBuffer is emptied before the connection is
        /// opened.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ConnectToStrategyServerForCharts(string IP, int Port, BytesOutDelegate DOut)
        {
            this.chartsBuffer.Clear();
            this.Connection.ConnectToStrategyServerForCharts(IP, Port, DOut);
        }

        /// <summary>
        /// Sends the client code under request type 80. The routing in SendRequestToEODServer sends
        /// this type to the strategy server.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void RequestForTGSClientStockSelection(string ClientCode)
        {
            CommonTypes.EOD.RequestTGSClientStockSelectionOrFeedback requestTGSClientStockSelectionOrFeedback = default(CommonTypes.EOD.RequestTGSClientStockSelectionOrFeedback);
            // The code is right-padded with spaces to at least 20 characters, and its real length
            // travels in ClientCodeLen. A null ClientCode throws from PadRight.
            requestTGSClientStockSelectionOrFeedback.ClientCode = ClientCode.PadRight(20).ToCharArray();
            requestTGSClientStockSelectionOrFeedback.ClientCodeLen = (byte)ClientCode.Length;
            this.SendRequestToEODServer(80, IntellectExtensions.ToByteArray(requestTGSClientStockSelectionOrFeedback), "0", 0);
        }

        /// <summary>
        /// Same record and padding as the stock-selection request, sent under request type 154,
        /// which also routes to the strategy server.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void RequestForTGSClientFeedback(string ClientCode)
        {
            CommonTypes.EOD.RequestTGSClientStockSelectionOrFeedback requestTGSClientStockSelectionOrFeedback = default(CommonTypes.EOD.RequestTGSClientStockSelectionOrFeedback);
            requestTGSClientStockSelectionOrFeedback.ClientCode = ClientCode.PadRight(20).ToCharArray();
            requestTGSClientStockSelectionOrFeedback.ClientCodeLen = (byte)ClientCode.Length;
            this.SendRequestToEODServer(154, IntellectExtensions.ToByteArray(requestTGSClientStockSelectionOrFeedback), "0", 0);
        }

        /// <summary>
        /// The three ratings are copied as given, with no range check, and sent under request type
        /// 155 to the strategy server.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SentTGSClientFeedback(string ClientCode, short TrainingRating, short TrainerRating, short ContentRating)
        {
            CommonTypes.EOD.TEODClientFeedbackRecord tEODClientFeedbackRecord = default(CommonTypes.EOD.TEODClientFeedbackRecord);
            tEODClientFeedbackRecord.ClientCode = ClientCode.PadRight(20).ToCharArray();
            tEODClientFeedbackRecord.ClientCodeLen = (byte)ClientCode.Length;
            tEODClientFeedbackRecord.TrainingRating = TrainingRating;
            tEODClientFeedbackRecord.TrainerRating = TrainerRating;
            tEODClientFeedbackRecord.ContentRating = ContentRating;
            this.SendRequestToEODServer(155, IntellectExtensions.ToByteArray(tEODClientFeedbackRecord), "0", 0);
        }

        /// <summary>
        /// Prefixes Body with a TEODRequestHeaderRecord and routes the bytes by ReqType. Chart
        /// types go to the charts server, the listed types go to the strategy server, and type 20
        /// goes to both. Any other type is built but never sent. A send happens only when the
        /// target connection is up; otherwise the request is dropped without error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SendRequestToEODServer(byte ReqType, byte[] Body, string ConnId = "0", byte AccType = 0)
        {
            List<byte> list = new List<byte>();
            CommonTypes.EOD.TEODRequestHeaderRecord tEODRequestHeaderRecord = default(CommonTypes.EOD.TEODRequestHeaderRecord);
            tEODRequestHeaderRecord.AccountType = AccType;
            // The connection id is padded to at least 20 characters. The user id and its length
            // are copied from LoginRequest, so a login must have filled them first. RequestLen is
            // the body length alone.
            tEODRequestHeaderRecord.ConnectionId = ConnId.PadRight(20).ToCharArray();
            tEODRequestHeaderRecord.FELength = this.LoginRequest.FEUserIDLength;
            tEODRequestHeaderRecord.FEUserID = this.LoginRequest.FEUserID;
            tEODRequestHeaderRecord.RequestLen = Body.Length;
            tEODRequestHeaderRecord.RequestType = ReqType;
            list.AddRange(IntellectExtensions.ToByteArray(tEODRequestHeaderRecord));
            list.AddRange(Body);
            // Request types 1, 2, 3, 5, 78 and 79 go only to the charts connection. This test runs
            // first, and none of these types appear in the strategy list below.
            bool isChartsRequest = ReqType == 1 || ReqType == 5 || ReqType == 3 || ReqType == 2 || ReqType == 78 || ReqType == 79;
            if (isChartsRequest)
            {
                bool isServerForChartsConnected = this.Connection.isServerForChartsConnected;
                if (isServerForChartsConnected)
                {
                    this.Connection.SendToServerForCharts(list.ToArray());
                }
                return;
            }
            bool isStrategyRequest;
            // Each case in this list, plus the news-URL enum value checked in default, goes only
            // to the strategy connection.
            switch (ReqType)
            {
                case 153:
                case 63:
                case 64:
                case 65:
                case 66:
                case 67:
                case 70:
                case 80:
                case 75:
                case 74:
                case 68:
                case 69:
                case 102:
                case 151:
                case 81:
                case 103:
                case 104:
                case 12:
                case 154:
                case 155:
                case 156:
                    isStrategyRequest = true;
                    break;
                default:
                    // The enum member is converted through Int16 to a byte before comparing, so
                    // its numeric value must fit in a byte for the match to work.
                    isStrategyRequest = ReqType == (byte)Convert.ToInt16(CommonTypes.EOD.TEODServerRequest.esrGetStockNewsURl);
                    break;
            }
            if (isStrategyRequest)
            {
                bool isStrategyServerConnected = this.Connection.isStrategyServerConnected;
                if (isStrategyServerConnected)
                {
                    this.Connection.SendToStrategyServer(list.ToArray());
                }
                return;
            }
            // Type 20 is sent to every connected server. The matching handshake timestamp is
            // refreshed only when that server's send actually happens.
            if (ReqType == 20)
            {
                bool isServerForChartsConnected2 = this.Connection.isServerForChartsConnected;
                if (isServerForChartsConnected2)
                {
                    this.LastHandshakeRecTime_Charts = DateTime.Now;
                    this.Connection.SendToServerForCharts(list.ToArray());
                }
                bool isStrategyServerConnected3 = this.Connection.isStrategyServerConnected;
                if (isStrategyServerConnected3)
                {
                    this.LastHandshakeRecTime = DateTime.Now;
                    this.Connection.SendToStrategyServer(list.ToArray());
                }
            }
        }

        /// <summary>
        /// Either opens a new chart window or repoints the current one to the calling scrip. It
        /// resets the window's data, positions and shows it if hidden, then loads data by chart
        /// period and sets the Buy/Sell buttons. ChartInstance ends up pointing at the window used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenChartWindow(char CallingExch, int CallingScripCode, string CallingScripName, char CallingChartPeriod, int CallingMode, int CallingExchPos, int CallingScripPos, BroadCastConverterObj BCastObj, WeifenLuo.WinFormsUI.Docking.DockState dockState)
        {
            FrmChartNew frmChartNew = null;
            int num = 0;
            bool flag = false;
            // A new window is created when no chart exists, or when CallingMode is -2 and fewer
            // than six charts are open. Otherwise the current ChartInstance is reused.
            bool flag2 = this.ChartList.Count <= 0 || (CallingMode == -2 && this.ChartList.Count < 6);
            if (flag2)
            {
                // Period 'Z' means "no period chosen". A new window then defaults to 'I', while a
                // reused window keeps its current period.
                bool flag3 = CallingChartPeriod == 'Z';
                if (flag3)
                {
                    CallingChartPeriod = 'I';
                }
                frmChartNew = new FrmChartNew(CallingChartPeriod, BCastObj);
                num = this.ChartList.Count;
                this.ChartList.Add(frmChartNew);
                flag = true;
            }
            else
            {
                // With charts open but no current instance, nothing happens.
                bool flag4 = this.ChartInstance == null;
                if (flag4)
                {
                    return;
                }
                // If the current instance has been removed from ChartList, the most recently added
                // chart becomes the instance instead.
                bool flag5 = this.ChartList.IndexOf(this.ChartInstance) < 0;
                if (flag5)
                {
                    bool flag6 = this.ChartList.Count > 0;
                    if (flag6)
                    {
                        this.ChartInstance = this.ChartList[this.ChartList.Count - 1];
                    }
                    else
                    {
                        return;
                    }
                }
                frmChartNew = this.ChartInstance;
                // This runs with the window's previous exchange and code, before they are
                // overwritten below.
                this.SendScripCodeToIQSIfSelective(frmChartNew.FExch, frmChartNew.FCode, false);
                bool flag7 = CallingChartPeriod == 'Z';
                if (flag7)
                {
                    CallingChartPeriod = frmChartNew.FChartPeriod;
                }
            }
            // For exchange type "F" the title comes from the scrip's Name; for other types it
            // comes from Desc. The CallingScripName argument is always replaced.
            bool flag8 = this.ExchData[CallingExchPos].ExchType == "F";
            if (flag8)
            {
                CallingScripName = new string(this.ExchData[CallingExchPos].ScripData[CallingScripPos].Name, 0, (int)this.ExchData[CallingExchPos].ScripData[CallingScripPos].NameLength);
            }
            else
            {
                CallingScripName = new string(this.ExchData[CallingExchPos].ScripData[CallingScripPos].Desc, 0, (int)this.ExchData[CallingExchPos].ScripData[CallingScripPos].DescLength);
            }
            // Clearing every data array and the bar count makes sure nothing from the previous
            // scrip or period is drawn before the new data arrives.
            frmChartNew.FNextRHSBarTick = -1;
            frmChartNew.DailyData = new CommonTypes.EOD.TEODDataReplyRecord[0];
            frmChartNew.DailyDataIntra = new CommonTypes.EOD.TEODIntraDayReply[0];
            frmChartNew.DataArray = new ChartRecord[0];
            frmChartNew.DataBarCnt = 0;
            frmChartNew.FChartPeriod = CallingChartPeriod;
            frmChartNew.Text = CallingScripName;
            frmChartNew.NodataAvailable = false;
            bool flag9 = !frmChartNew.Visible;
            if (flag9)
            {
                frmChartNew.StartPosition = FormStartPosition.Manual;

                // A Left of 0 marks an unsaved slot, which gets the fixed default size and place.
                // num is the new window's index in ChartList; a reused window leaves num at 0 and
                // so takes slot 0's bounds.
                if (this.chartBounds[num].Left == 0)
                {
                    frmChartNew.Top = 400;
                    frmChartNew.Left = 391;
                    frmChartNew.Width = 325;
                    frmChartNew.Height = 200;
                }
                else
                {

                    frmChartNew.Top = this.chartBounds[num].Top;
                    frmChartNew.Left = this.chartBounds[num].Left;
                    frmChartNew.Width = this.chartBounds[num].Width;
                    frmChartNew.Height = this.chartBounds[num].Height;
                    
                }
                // MdiParent is set before Show, so the window opens as an MDI child.
                if (this.ChartIsMdi)
                {
                    frmChartNew.MdiParent = (Form) this.MdiParent;
                }
                if (this.dockPanel != null)
                {
                    // With a dock panel present, DockState.Unknown means the caller gave no
                    // preference, and the chart opens as a document tab.
                    if (dockState == WeifenLuo.WinFormsUI.Docking.DockState.Unknown)
                    {
                        frmChartNew.Show(this.dockPanel, WeifenLuo.WinFormsUI.Docking.DockState.Document);
                    }
                    else
                    {
                        frmChartNew.Show(this.dockPanel, dockState);
                    }
                }
                else
                {
                    if (frmChartNew.Visible)
                    {
                        frmChartNew.BringToFront();
                    }
                    else
                    {
                        if (frmChartNew.Owner != null)
                        {
                            frmChartNew.Show(frmChartNew.Owner);
                        }
                        else
                        {
                            // An MDI child has no owner: it shows inside MdiParent.
                            bool flag10 = this.MdiParent != null && !this.ChartIsMdi;
                            if (flag10)
                            {
                                frmChartNew.Show(this.MdiParent);
                            }
                            else
                            {
                                frmChartNew.Show();
                            }
                        }
                    }
                }
            }

            // Recorded before data is loaded, so the next call that reuses a window finds this
            // one.
            this.ChartInstance = frmChartNew;
            // Intraday ('I') charts start with IDayBarSize 0 and a right-hand margin of 10 ticks.
            bool flag11 = CallingChartPeriod == 'I';
            if (flag11)
            {
                frmChartNew.IDayBarSize = 0;
                frmChartNew.FMaxRHSBarTick = 10;
                // The history request is skipped when IsBcastFensatix is set. SetScrip runs in
                // both cases.
                bool flag12 = !IsBcastFensatix;
                if (flag12)
                {
                    this.RequestForIdayTbtHistory(CallingExch, CallingScripCode, CallingExchPos, CallingScripPos);
                }
                frmChartNew.SetScrip(CallingExch, CallingScripCode, CallingScripName, CallingChartPeriod, CallingExchPos, CallingScripPos);
                // Saved studies, tools and notes are loaded only into a window created by this
                // call, and only when CallLimitedIntraProperty is set. A reused window keeps what
                // it already has.
                bool flag13 = flag && BCastObj.CallLimitedIntraProperty;
                if (flag13)
                {
                    frmChartNew.LoadStudiesOnLoading();
                    frmChartNew.LoadToolsonLoading();
                    frmChartNew.LoadNotes();
                }

                // One bar or none counts as no data: the period label is hidden and
                // NodataAvailable is set.
                if (frmChartNew.DataBarCnt <= 1)
                {
                    frmChartNew.labelChartType.Visible = false;
                    frmChartNew.NodataAvailable = true;
                }
                else
                {
                    frmChartNew.labelChartType.Visible = true;
                    frmChartNew.NodataAvailable = false;
                }
            }
            else
            {
                // For period '7' the bar size is set only when the call comes from the trade
                // guide: 120 for strategy ids 63 and 64, otherwise 60. Calls from elsewhere keep
                // the window's previous IDayBarSize.
                bool flag14 = CallingChartPeriod == '7';
                if (flag14)
                {
                    // On this path the tick history is requested regardless of IsBcastFensatix,
                    // unlike the 'I' path.
                    bool flag15 = this.CalledFrmTradeGuide;
                    if (flag15)
                    {
                        bool flag16 = this.TradeGuideStratName == 63 || this.TradeGuideStratName == 64;
                        if (flag16)
                        {
                            frmChartNew.IDayBarSize = 120;
                        }
                        else
                        {
                            frmChartNew.IDayBarSize = 60;
                        }
                    }
                    frmChartNew.FMaxRHSBarTick = 10;
                    frmChartNew.FCode = CallingScripCode;
                    frmChartNew.FExch = CallingExch;
                    frmChartNew.FName = CallingScripName;
                    this.RequestForIdayTbtHistory(CallingExch, CallingScripCode, CallingExchPos, CallingScripPos);
                    this.Show7DIntraday(CallingExch, CallingScripCode, CallingScripName);
                    bool flag17 = flag && BCastObj.CallLimitedIntraProperty;
                    if (flag17)
                    {
                        frmChartNew.LoadStudiesOnLoading();
                        frmChartNew.LoadToolsonLoading();
                        frmChartNew.LoadNotes();
                    }
                }
                else
                {
                    // Every other period takes the end-of-day path with no right-hand margin.
                    // FCode, FExch and FName are set before ShowEODChart2, because
                    // RefreshEodCharts finds windows by FCode.
                    frmChartNew.FMaxRHSBarTick = 0;
                    frmChartNew.FCode = CallingScripCode;
                    frmChartNew.FExch = CallingExch;
                    frmChartNew.FName = CallingScripName;
                    this.ShowEODChart2(CallingExch, CallingScripCode, CallingScripName, CallingChartPeriod);
                    bool flag20 = flag && BCastObj.CallLimitedIntraProperty;
                    if (flag20)
                    {
                        frmChartNew.LoadStudiesOnLoading();
                        frmChartNew.LoadToolsonLoading();
                        frmChartNew.LoadNotes();
                    }
                }
            }
            bool visible = frmChartNew.Visible;
            if (visible)
            {
                frmChartNew.BringToFront();
            }
            // Scrips with a GrpId above 0 never show Buy/Sell.
            bool flag23 = this.ExchData[CallingExchPos].ScripData[CallingScripPos].GrpId > 0;
            if (flag23)
            {
                frmChartNew.btnBuy.Visible = false;
                frmChartNew.btnSell.Visible = false;
            }
            else
            {
                // Buy/Sell also stay hidden for exchanges 'X', 'Y' and 'S', for the BSEFO exchange
                // position, and for scrips whose CPType equals the index of "XX" in ArrayCPType.
                // If "XX" is missing from that array, the index is -1 and only a CPType of -1
                // hides the buttons.
                bool flag24 = frmChartNew.FExch != 'X' && frmChartNew.FExch != 'Y' && CallingExchPos != TNewExchangesMO.BSEFO.GetHashCode() && frmChartNew.FExch != 'S' && this.ExchData[CallingExchPos].ScripData[CallingScripPos].CPType != Array.IndexOf<string>(Constants.ArrayCPType, "XX");
                if (flag24)
                {
                    frmChartNew.btnBuy.Visible = true;
                    frmChartNew.btnSell.Visible = true;
                }
                else
                {
                    frmChartNew.btnBuy.Visible = false;
                    frmChartNew.btnSell.Visible = false;
                }
                            
            }

            frmChartNew.ClearPanel();
        }

        /// <summary>
        /// Loads end-of-day data for a scrip. When the charts server is down, or the local file
        /// already reaches EODLastDataDate, the open charts are redrawn from disk. Otherwise only
        /// the missing dates are requested, and the redraw is left to whatever handles the reply.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
            internal void ShowEODChart2(char Exch, int ScCode, string ScripName, char ChartPeriod)
            {
                byte[] buffer = new byte[Marshal.SizeOf(typeof(CommonTypes.EOD.TEODDataReplyRecord))];
                bool flag = this.Connection.isServerForChartsConnected;
                if (!flag)
                {
                    this.RefreshEodCharts(Exch, ScCode, ScripName);
                    return;
                }
                // A repeat call for the same exchange and code while a request is pending does
                // nothing, so the same range is not requested twice.
                bool flag2 =  this.lastExchange == Exch &&  this.lastScripCode == ScCode &&  this.eodRequestPending;
                if (flag2)
                {
                    return;
                }
                string text = IntellectExtensions.MakeEODFileName(Exch, ScCode);
                // Both branches create the file when it is absent. An empty file leaves the last
                // date at 0.
                FileStream fileStream = (File.Exists(text) ? new FileStream(text, FileMode.OpenOrCreate) : new FileStream(text, FileMode.CreateNew));
                ushort num = 0;
                // The record count is the file length divided by the record size, so any trailing
                // partial record is ignored. For example, 1000 bytes of 40-byte records gives 25
                // records, and the last one is read at offset 960.
                int num2 = Convert.ToInt32(fileStream.Length / Marshal.SizeOf(typeof(CommonTypes.EOD.TEODDataReplyRecord)));
                bool flag3 = num2 > 0;
                if (flag3)
                {
                    fileStream.Position = (long)((num2 - 1) * Marshal.SizeOf(typeof(CommonTypes.EOD.TEODDataReplyRecord)));
                    fileStream.Read(buffer, 0, buffer.Length);
                    CommonTypes.EOD.TEODDataReplyRecord structure = IntellectExtensions.ToStructure<CommonTypes.EOD.TEODDataReplyRecord>(buffer);
                    num = structure.TradeDate;
                }
                fileStream.Close();

                // The file is current when its last trade date equals EODLastDataDate.
                bool flag4 = num == this.EODLastDataDate;
                if (flag4)
                {
                    this.RefreshEodCharts(Exch, ScCode, ScripName);
                    return;
                }
                this.lastExchange = Exch;
                this.lastScripCode = ScCode;
                this.lastScripName = ScripName;
                this.EODRequestFromDate = num;
                CommonTypes.EOD.TEODDataRequestRecord tEODDataRequestRecord = default(CommonTypes.EOD.TEODDataRequestRecord);
                tEODDataRequestRecord.Exch = Exch;
                tEODDataRequestRecord.ScripCode = ScCode;
                // The request starts the day after the last stored date. Convert.ToUInt16 throws
                // OverflowException if that date is 65535.
                tEODDataRequestRecord.FromDate = Convert.ToUInt16((long)num + 1);
                tEODDataRequestRecord.ToDate = this.EODLastDataDate;
                byte[] body = IntellectExtensions.ToByteArray(tEODDataRequestRecord);
                this.SendRequestToEODServer(1, body, "0", 0);
                // Set only after sending. The check above relies on it, together with lastExchange
                // and lastScripCode, to block repeat requests.
                this.eodRequestPending = true;
            }

            /// <summary>
            /// Rewrites the title and period label of every end-of-day chart showing this code,
            /// reloads it through SetScripForEOD and updates its no-data state. It returns without
            /// change when the code is not found on its exchange.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void RefreshEodCharts(char Exch, int ScCode, string ScripName)
            {
                int exchPosOnCode = IntellectExtensions.GetExchPosOnCode(Exch, ScCode);
                int num = this.ExchData[exchPosOnCode].LocateScripByCode(ScCode);
                bool flag = num < 0;
                if (!flag)
                {
                    // This switches off WinForms cross-thread checks for the whole process, so the
                    // control updates below do not throw when this runs on a non-UI thread.
                    Control.CheckForIllegalCrossThreadCalls = false;
                    for (int i = 0; i < this.ChartList.Count; i++)
                    {
                        // Charts are matched by FCode alone; FExch is not compared.
                        bool flag2 = this.ChartList[i].FCode == ScCode;
                        if (flag2)
                        {
                            // Only periods D, W, M, Q, Y and H are handled here. Intraday charts
                            // ('I', '7') with the same code are left alone.
                            bool flag3 = (this.ChartList[i].FChartPeriod == 'D' || this.ChartList[i].FChartPeriod == 'W' || this.ChartList[i].FChartPeriod == 'M') || this.ChartList[i].FChartPeriod == 'Q' || this.ChartList[i].FChartPeriod == 'Y' || this.ChartList[i].FChartPeriod == 'H';
                            if (flag3)
                            {
                                FrmChartNew frmChartNew = this.ChartList[i];
                                bool flag4 = frmChartNew.FChartPeriod == 'D';
                                if (flag4)
                                {
                                    frmChartNew.Text = string.Concat(new string[] {"Daily - ", ScripName, ", ", Exch.ToString(), ":", ScCode.ToString(), " (10D)"});
                                }
                                bool flag5 = frmChartNew.FChartPeriod == 'W';
                                if (flag5)
                                {
                                    frmChartNew.Text = string.Concat(new string[] {"Weekly - ", ScripName, ", ", Exch.ToString(), ":", ScCode.ToString(), " (10W)"});
                                }
                                bool flag6 = frmChartNew.FChartPeriod == 'M';
                                if (flag6)
                                {
                                    frmChartNew.Text = string.Concat(new string[] {"Monthly - ", ScripName, ", ", Exch.ToString(), ":", ScCode.ToString(), " (10M)"});
                                }
                                bool flag7 = frmChartNew.FChartPeriod == 'Q';
                                if (flag7)
                                {
                                    frmChartNew.Text = string.Concat(new string[] {"Quarterly - ", ScripName, ", ", Exch.ToString(), ":", ScCode.ToString(), " (10Q)"});
                                }
                                bool flag8 = frmChartNew.FChartPeriod == 'Y';
                                if (flag8)
                                {
                                    frmChartNew.Text = string.Concat(new string[] {"Yearly - ", ScripName, ", ", Exch.ToString(), ":", ScCode.ToString(), " (10Y)"});
                                }
                                bool flag9 = frmChartNew.FChartPeriod == 'H';
                                if (flag9)
                                {
                                    frmChartNew.Text = string.Concat(new string[] {"Hourly - ", ScripName, ", ", Exch.ToString(), ":", ScCode.ToString(), " (10)"});
                                }
                                // Any period without a label in GetChartPeriodLabel gets an empty
                                // string.
                                frmChartNew.labelChartType.Text = this.GetChartPeriodLabel(frmChartNew.FChartPeriod);
                                frmChartNew.SetScripForEOD(Exch, ScCode, ScripName, frmChartNew.FChartPeriod);
                                int dataBarCnt = frmChartNew.DataBarCnt;
                                // Same rule as in OpenChartWindow: one bar or none means no data.
                                bool flag10 = dataBarCnt <= 1;
                                if (flag10)
                                {
                                    frmChartNew.labelChartType.Visible = false;
                                    frmChartNew.NodataAvailable = true;
                                }
                                else
                                {
                                    frmChartNew.labelChartType.Visible = true;
                                    frmChartNew.NodataAvailable = false;
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Maps end-of-day period letters to label text. Every other character, including 'I'
            /// and '7', gives an empty string.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private string GetChartPeriodLabel(char ChartPeriod)
            {
                string result = "";
                switch (ChartPeriod)
                {
                    case 'D':
                    {
                        result = "Daily";
                        break;
                    }
                    case 'H':
                    {
                        result = "Hours";
                        break;
                    }
                    case 'M':
                    {
                        result = "Monthly";
                        break;
                    }
                    case 'Q':
                    {
                        result = "Quarterly";
                        break;
                    }
                    case 'W':
                    {
                        result = "Weekly";
                        break;
                    }
                    case 'Y':
                    {
                        result = "Yearly";
                        break;
                    }
                }
                return result;
            }
        /// <summary>
        /// Returns true when the scrip's local intraday file already reaches EODLastDataDate.
        /// Otherwise it returns false and, if the charts server is connected, requests intraday
        /// data starting at the file's last trade date. NoDaysDwnld is not read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool Show7DIntradayForSignalScanner(char Exch, int ScCode, int NoDaysDwnld)
        {
            int dateTime1;
            // OpenOrCreate leaves an empty file for a new scrip, and the from-date then stays 0.
            // The last record is read from the end of the file.
            using (FileStream fileStream = new FileStream(IntellectExtensions.MakeIntradayFileName(Exch, ScCode), FileMode.OpenOrCreate))
            {
                dateTime1 = 0;
                bool flag = fileStream.Length > 0L;
                if (flag)
                {
                    byte[] buffer = new byte[Marshal.SizeOf(typeof(CommonTypes.EOD.TEODIntraDayReply))];
                    fileStream.Position = fileStream.Length - (long)Marshal.SizeOf(typeof(CommonTypes.EOD.TEODIntraDayReply));
                    fileStream.Read(buffer, 0, buffer.Length);
                    dateTime1 = IntellectExtensions.ToStructure<CommonTypes.EOD.TEODIntraDayReply>(buffer).TradeDate;
                }
            }
            // The stored trade date goes through a DateTime to a whole OLE Automation day number,
            // so it can be compared with EODLastDataDate.
            DateTime dateTime2 = IntellectExtensions.ToDateTime(dateTime1);
            int num = Convert.ToInt32(Math.Truncate(dateTime2.ToOADate()));
            // The file also counts as current when it has a positive day number but
            // EODLastDataDate is not yet set (zero or less).
            bool flag2 = (num == this.EODLastDataDate || ((num > 0) && (this.EODLastDataDate <= 0)));
            bool result;
            if (flag2)
            {
                result = true;
            }
            else
            {
                this.lastExchange = Exch;
                this.lastScripCode = ScCode;
                CommonTypes.EOD.TEODIntraRequestRecord tEODIntraRequestRecord = default(CommonTypes.EOD.TEODIntraRequestRecord);
                tEODIntraRequestRecord.Exch = Exch;
                tEODIntraRequestRecord.ScripCode = ScCode;
                tEODIntraRequestRecord.FromDate = dateTime1;
                // The two modes differ in this request only by ToDate: 0 when
                // CallLimitedIntraProperty is set, -1 otherwise.
                if(this.CallLimitedIntraProperty){
                    tEODIntraRequestRecord.ToDate = 0;
                }
                else{
                    tEODIntraRequestRecord.ToDate = -1;
                }
                // When disconnected, nothing is sent and intraRequestSent is left as it was, but
                // the method still returns false.
                bool isServerForChartsConnected = this.Connection.isServerForChartsConnected;
                bool flag3 = isServerForChartsConnected;
                if (flag3)
                {
                    this.SendRequestToEODServer(5, IntellectExtensions.ToByteArray(tEODIntraRequestRecord), "0", 0);
                    this.intraRequestSent = true;
                }
                result = false;
            }
            return result;
        }

        /// <summary>
        /// A signal-scanner version of the ShowEODChart2 file check. It returns true when the local
        /// file is current. It has no pending-request guard and no redraw, and it sends the request
        /// only while the charts server is connected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool ShowEODChartForSignalScanner(char Exch, int ScCode)
        {
            string text = IntellectExtensions.MakeEODFileName(Exch, ScCode);
            FileStream fileStream = new FileStream(text, FileMode.OpenOrCreate);
            ushort num = 0;
            // Same count-and-read of the last whole record as in ShowEODChart2. An empty or new
            // file gives a last date of 0.
            int num2 = Convert.ToInt32(fileStream.Length / Marshal.SizeOf(typeof(CommonTypes.EOD.TEODDataReplyRecord)));
            bool flag = num2 > 0;
            byte[] buffer = new byte[Marshal.SizeOf(typeof(CommonTypes.EOD.TEODDataReplyRecord))];
            if (flag)
            {
                fileStream.Position = (long)((num2 - 1) * Marshal.SizeOf(typeof(CommonTypes.EOD.TEODDataReplyRecord)));
                fileStream.Read(buffer, 0, buffer.Length);
                CommonTypes.EOD.TEODDataReplyRecord structure = IntellectExtensions.ToStructure<CommonTypes.EOD.TEODDataReplyRecord>(buffer);
                num = structure.TradeDate;
            }
            fileStream.Close();
            // When EODLastDataDate is 0 and the file is empty, this test is also true, and no
            // request is made.
            bool flag2 = (num == this.EODLastDataDate) ;
            bool result;
            if (flag2)
            {
                result = true;
            }
            else
            {
                this.lastExchange = Exch;
                this.lastScripCode = ScCode;
                this.EODRequestFromDate = num;
                CommonTypes.EOD.TEODDataRequestRecord tEODDataRequestRecord = default(CommonTypes.EOD.TEODDataRequestRecord);
                tEODDataRequestRecord.Exch = Exch;
                tEODDataRequestRecord.ScripCode = ScCode;
                tEODDataRequestRecord.FromDate = Convert.ToUInt16((int)num + 1);
                tEODDataRequestRecord.ToDate = this.EODLastDataDate;
                byte[] body = IntellectExtensions.ToByteArray(tEODDataRequestRecord);
                // eodRequestPending is set only when the request actually goes out. The method
                // returns false either way.
                bool isServerForChartsConnected = this.Connection.isServerForChartsConnected;
                if (isServerForChartsConnected)
                {
                    this.SendRequestToEODServer(1, body, "0", 0);
                    this.eodRequestPending = true;
                }
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Returns false when the code is not found on its exchange. Otherwise it returns the
        /// result of RequestForIdayTbtHistory for the located positions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool ShowChartForSignalScanner(char Exch, int Code)
        {   
            int exchPosOnCode = IntellectExtensions.GetExchPosOnCode(Exch, Code);
            int num = this.ExchData[exchPosOnCode].LocateScripByCode(Code);
            if (num < 0)
            {
                return false;
            }
            return this.RequestForIdayTbtHistory(Exch, Code, exchPosOnCode, num);
        }
    }
}
