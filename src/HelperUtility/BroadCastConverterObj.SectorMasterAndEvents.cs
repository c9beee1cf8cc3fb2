/*
 * Links Windows Forms chart and study code to an EOD request channel and a Fensatix connection.
 * Outgoing requests are fixed-layout records serialized with ToByteArray and passed to
 * SendRequestToEODServer with a numeric request code. Incoming single packets go from
 * OnPacketArrived through ConvertPacket into HandleBroadcastRecords, which raises the error event
 * and then forwards selected records through the Raise helpers. State shared across these members
 * includes ExchData, ChartList, ExchStatus, LastDataTime and the TGSSecSectorMaster table.
 * OnConnect must run before OnError can safely notify, because OnError invokes the
 * ConnectionChanged delegate that OnConnect creates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using CommonTypes.EOD;
using Fensatix.QuickClient.Data;
using Fensatix.QuickClient.Services;

namespace HelperUtility
{
    public partial class BroadCastConverterObj: INotifyPropertyChanged, QuickEvent
    {
        /// <summary>
        /// Returns false for study codes that are accepted and true for every other code, so
        /// callers skip a study when this is true. CallLimitedIntraProperty selects between two
        /// whitelists, and the limited one is narrower. For example, 13005 is accepted when the
        /// flag is false but ignored when it is true, because no 13xxx code is in the second list.
        /// Likewise, 12004 passes only in the unlimited mode.
        /// </summary>
        internal bool ToIgnoreStudy(TNewStudies Study)
        {
            // Casting to int lets contiguous blocks of enum values be tested as numeric ranges,
            // while a few single members are compared by name.
            int StudyCode = (int)Study;
            if (CallLimitedIntraProperty == false)
            {
                // Only the unlimited list accepts code 0. It also accepts whole blocks that the
                // limited list either drops or keeps only in part, such as 13001-13024 and
                // 29001-29021 without 29018's neighbour 29017.
                if (StudyCode == 0
                    || (StudyCode >= 10001 && StudyCode <= 10005)
                    || Study == TNewStudies.Average_Traded_Price
                    || (StudyCode >= 11001 && StudyCode <= 11003)
                    || (StudyCode >= 12001 && StudyCode <= 12009)
                    || (StudyCode >= 13001 && StudyCode <= 13024)
                    || (StudyCode >= 14001 && StudyCode <= 14029)
                    || (StudyCode >= 15001 && StudyCode <= 15012)
                    || (StudyCode >= 16001 && StudyCode <= 16003)
                    || (StudyCode >= 20001 && StudyCode <= 20006)
                    || (StudyCode >= 21001 && StudyCode <= 21009)
                    || (StudyCode >= 23001 && StudyCode <= 23005)
                    || (StudyCode >= 24001 && StudyCode <= 24008)
                    || Study == TNewStudies.Ichimoku_Cloud
                    || (StudyCode >= 27001 && StudyCode <= 27006)
                    || (StudyCode >= 28001 && StudyCode <= 28009)
                    || (StudyCode >= 29001 && StudyCode <= 29016)
                    || (StudyCode >= 29018 && StudyCode <= 29021)
                    || (StudyCode >= 30001 && StudyCode <= 30002)
                    || (StudyCode >= 31001 && StudyCode <= 31006)
                    || (StudyCode >= 32001 && StudyCode <= 32002)
                    || (StudyCode >= 33001 && StudyCode <= 33003)
                    || (StudyCode >= 34002 && StudyCode <= 34005))
                    return false;
                return true;
            }
            else
            {
                // The limited list keeps picked members out of blocks. For example, 24xxx keeps
                // only 24001-24003, 24005 and 24007.
                if ((StudyCode >= 10001 && StudyCode <= 10005)
                    || Study == TNewStudies.Average_Traded_Price
                    || (StudyCode >= 11001 && StudyCode <= 11003)
                    || (StudyCode >= 12001 && StudyCode <= 12003)
                    || StudyCode == 12005 || StudyCode == 12006 || StudyCode == 12009
                    || (StudyCode >= 16001 && StudyCode <= 16003)
                    || (StudyCode >= 20001 && StudyCode <= 20006)
                    || (StudyCode >= 21001 && StudyCode <= 21009)
                    || (StudyCode >= 23001 && StudyCode <= 23002)
                    || (StudyCode >= 23004 && StudyCode <= 23005)
                    || (StudyCode >= 24001 && StudyCode <= 24003)
                    || StudyCode == 24005 || StudyCode == 24007
                    || Study == TNewStudies.Ichimoku_Cloud
                    || Study == TNewStudies.Swing
                    || Study == TNewStudies.Parabolic_SAR
                    || StudyCode == 28003 || StudyCode == 28006 || StudyCode == 28008 || StudyCode == 28009
                    || Study == TNewStudies.Signal_MACD_Crossing_Zero
                    || Study == TNewStudies.Noise_Percent_Free_Rate
                    || (StudyCode >= 33001 && StudyCode <= 33002)
                    || (StudyCode >= 34002 && StudyCode <= 34005))
                    return false;
                return true;
            }
        }

        /// <summary>
        /// Lets the user pick one or more TSF files and passes each selected path, in selection
        /// order, to LoadStudiesOnLoading_New.
        /// </summary>
        public void ConvertTSFile()
        {
            string InitialPath = StudyPath;
            OpenFileDialog OpenDlg = new OpenFileDialog();
            OpenDlg.DefaultExt = "TSF";
            // The dialog opens in StudyPath. The FileName value "*.TSF" pre-fills the name box
            // with the wildcard that matches the filter.
            OpenDlg.InitialDirectory = InitialPath;
            OpenDlg.Multiselect = true;
            OpenDlg.FileName = "*.TSF";
            OpenDlg.Title = "Select IDS File";
            OpenDlg.Filter = "TD  Files (*.TSF)|*.TSF";
            OpenDlg.FilterIndex = 1;
            InitialPath = OpenDlg.InitialDirectory;
            // When the user cancels, nothing is loaded.
            if (OpenDlg.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }


            var FileNames = OpenDlg.FileNames;
            foreach (var FileName in FileNames)
            {
                if (File.Exists(FileName) == false)
                {
                    return;
                }
                // Files are loaded one at a time in this loop, so study loading for one file
                // finishes before the next file starts.
                LoadStudiesOnLoading_New(FileName);

            }

        }

        /// <summary>
        /// Sends request code 102 with an empty payload, so this request carries no record body.
        /// </summary>
        private void RequestEodStatus()
        {
            SendRequestToEODServer(102, new byte[0], "", 0);
        }
        /// <summary>
        /// Sends a corporate-actions request with every field zeroed, or a space for Exch, so no
        /// exchange, scrip, date range or ID filter is given.
        /// </summary>
        private void RequestCorpActions()
        {
            // Every field of the local struct is assigned before ToByteArray, which C# requires
            // before the struct value can be passed on.
            TEODCorpActRequestRecord Rec;
            Rec.Exch = ' ';
            Rec.ScripCode = 0;
            Rec.FromDate = 0;
            Rec.ToDate = 0;
            Rec.IDNum = 0;
            SendRequestToEODServer(2, Rec.ToByteArray(), "", 0);
        }
        private void RequestTgsContacts()
        {
            // Junk is filled with 'A' only so the struct is fully assigned. The record carries no
            // other data.
            CommonTypes.EOD.TEODTGSContactRequestRec Rec;
            Rec.Junk = 'A';
            SendRequestToEODServer(81, Rec.ToByteArray(), "", 0);
        }
        private void RequestStockNews()
        {
            CommonTypes.EOD.TEODTGSStockNewsRequestRec Rec;
            Rec.Junk = 'A';
            // This request takes its code from the TEODServerRequest enum member rather than a
            // literal, cast to byte.
            SendRequestToEODServer((byte)CommonTypes.EOD.TEODServerRequest.esrGetStockNewsURl, Rec.ToByteArray(), "", 0);
        }

        /// <summary>
        /// ClientCode is space-padded to 20 characters for the fixed char field, and its unpadded
        /// length is stored separately so the receiver can recover the exact code. For example,
        /// "AB12" is sent as "AB12" plus 16 spaces with length 4. A null ClientCode throws at
        /// PadRight.
        /// </summary>
        internal void SendTGSPickRequest(string ClientCode)
        {
            TEODTGSPickRequest Rec;
            Rec.ClientCode = ClientCode.PadRight(20).ToCharArray();
            Rec.ClientCodeLen = (byte)ClientCode.Length;
            SendRequestToEODServer(103, Rec.ToByteArray(), "", 0);
        }
        /// <summary>
        /// Appends one dated row per SignalsData entry to ExportFilePath + StrategyType + ".csv". A
        /// header is written only when the file does not yet exist. Each run adds a new row, so
        /// running twice on one day gives two rows for that date.
        /// </summary>
        public void GenerateTrendicatorHistoryRpt()
        {
            int BuyCount;
            int BuyDrawup;
            int BuyDrawdown;
            int BuyNet;
            int SellCount;
            int SellDrawup;
            int SellDrawdown;
            int SellNet;
            string FilePathName;



            string Line;
            var SignalList = new List<SignalDataRec>();
            int DtToday = (int)DateTime.Today.ToTotalSeconds();

            // One CSV per strategy entry. SignalList is reused and cleared for each strategy, so
            // counts never carry over between strategies.
            for (int i = 0; i < SignalsData.Length; i++)
            {
                FilePathName = ExportFilePath + SignalsData[i].StrategyType + ".csv";
                if (File.Exists(FilePathName) == false)
                {
                    Line = "Date,IntradayPnL,BuyCount,BuyDrawup,BuyDrawdown,BuyNet,SellCount,SellDrawup,SellDrawdown,SellNet";
                    File.AppendAllText(FilePathName, Line + Environment.NewLine);
                    Line = "";
                }
                SignalList.Clear();
                for (int j = 0; j < SignalsData[i].ScripsSignal.Length; j++)
                {
                    // Only scrips whose CurExch is 'N' contribute signals to the report.
                    if (SignalsData[i].ScripsSignal[j].CurExch == 'N')
                        SignalList.AddRange(SignalsData[i].ScripsSignal[j].SignalsData);
                }

                // The same merged list is analysed twice, once with 'B' and once with 'S' as the
                // primary action, giving separate buy and sell figures.
                CountSignalsByAction(SignalList, 'B', DtToday, out BuyCount, out BuyDrawup, out BuyDrawdown, out BuyNet);
                CountSignalsByAction(SignalList, 'S', DtToday, out SellCount, out SellDrawup, out SellDrawdown, out SellNet);


                // The IntradayPnL column is written as the sum of the buy and sell drawup values.
                Line = DateTime.Today.ToString("dd/MM/yyyy") + "," + (BuyDrawup + SellDrawup) + "," + BuyCount + "," + BuyDrawup + "," + BuyDrawdown + "," + BuyNet + "," + SellCount + "," + SellDrawup + "," + SellDrawdown + "," + SellNet;
                File.AppendAllText(FilePathName, Line + Environment.NewLine);
            }
        }

        /// <summary>
        /// Counts the signals with the given action and then replays a time-ordered merge of those
        /// and all other signals. A status of "U" (after trimming) adds one and any other status
        /// subtracts one, while the running minimum and maximum are tracked. Example: two matching
        /// signals start every figure at 2. The statuses U, X, X then take the total to 3, 2, 1,
        /// which gives drawup 3, drawdown 1 and net 1.
        /// </summary>
        private void CountSignalsByAction(List<SignalDataRec> SignalList, char Action, int DtToday, out int ActionCount, out int IntradayDrawup, out int Intradaydrawdwn, out int CumulativePnL)
        {
            ActionCount = SignalList.AsEnumerable().Where(x => x.SignalAction == Action).Count();
            CumulativePnL = Intradaydrawdwn = IntradayDrawup = ActionCount;

            // Signals for the action are ordered by entry time and the rest by exit time. These
            // are the keys InterwineSignalList merges on.
            var SignalListIn = SignalList.AsEnumerable().Where(x => x.SignalAction == Action).OrderBy(x => x.SignalEntryTime).ToArray();
            var SignalListOut = SignalList.AsEnumerable().Where(x => x.SignalAction != Action).OrderBy(x => x.SignalExitTime).ToArray();

            var MergedList = InterwineSignalList(SignalListIn, SignalListOut);
            for (int i = 0; i < MergedList.Count; i++)
            {
                if (new string(MergedList[i].Status, 0, MergedList[i].StatusLength).Trim() != "U")
                    CumulativePnL -= 1;
                else
                    CumulativePnL += 1;
                // The else-if means one step updates at most one bound. That is enough, because
                // the total moves by exactly one per step from a start equal to both bounds.
                if (CumulativePnL < Intradaydrawdwn)
                    Intradaydrawdwn = CumulativePnL;
                else if (CumulativePnL > IntradayDrawup)
                    IntradayDrawup =  CumulativePnL;
            }
        }

        /// <summary>
        /// Merges two already-sorted arrays into one list in O(n+m). In-records are keyed by
        /// SignalEntryTime and out-records by SignalExitTime. Example: entries at 1 and 5 with an
        /// exit at 3 give in(1), out(3), in(5). Either array may be empty, in which case the other
        /// is copied as is.
        /// </summary>
        private List<SignalDataRec> InterwineSignalList(SignalDataRec[] SignalListIn, SignalDataRec[] SignalListOut)
        {
            var Rslt = new List<SignalDataRec>();
            int insIn = 0;
            int insOut = 0;
            while (insIn < SignalListIn.Length && insOut < SignalListOut.Length)
            {
                // On equal times the in-record goes first, because the test is <=.
                if (SignalListIn[insIn].SignalEntryTime <= SignalListOut[insOut].SignalExitTime)
                {
                    Rslt.Add(SignalListIn[insIn]);
                    insIn = insIn + 1;
                }
                else
                {
                    Rslt.Add(SignalListOut[insOut]);
                    insOut = insOut + 1;
                }
            }
            // When the main loop ends, at most one array has leftovers. Those records are already
            // in order, so they are appended unchanged.
            if (insIn != SignalListIn.Length)
            {
                for (int k = insIn; k < SignalListIn.Length; k++)
                {
                    Rslt.Add(SignalListIn[k]);
                }
            }
            else if (insOut != SignalListOut.Length)
            {
                for (int k = insOut; k < SignalListOut.Length; k++)
                {
                    Rslt.Add(SignalListOut[k]);
                }
            }

            return Rslt;
        }
        internal void SendTGSMonthlyExpiryRequest()
        {
            // Junk is set only so the struct is fully assigned before serialization.
            TEODTGSMontlyExpiryRequest rec;
            rec.Junk = 'A';
            SendRequestToEODServer(12, rec.ToByteArray(), "", 0);
        }

        #region Sector Master

        /// <summary>
        /// Requests the full sector master with code 104. RequestSectorMasterUpdate sends the same
        /// record type with code 156.
        /// </summary>
        private void RequestSectorMaster()
        {
            CommonTypes.EOD.TEODTGSSectorMasterRequest Rec;
            Rec.Junk = 'A';
            SendRequestToEODServer(104, Rec.ToByteArray(), "", 0);
        }

        private void RequestSectorMasterUpdate()
        {
            CommonTypes.EOD.TEODTGSSectorMasterRequest Rec;
            Rec.Junk = 'A';
            SendRequestToEODServer(156, Rec.ToByteArray(), "", 0);
        }

        /// <summary>
        /// Splits a reply buffer into ReplyLen / ReplyRecSize fixed-size records, maps each one to
        /// a secondary sector record and adds it to TGSSecSectorMaster. Integer division drops a
        /// trailing partial record. For example, ReplyLen 250 with size 100 reads two records.
        /// </summary>
        private void ProcessTGSSectorMsterSecondry(TEODReplyHeaderRecord Eodreply, byte[] Buff)
        {
            byte[] ReplyRecord = new byte[Eodreply.ReplyRecSize];

            var RecCount = Eodreply.ReplyLen / Eodreply.ReplyRecSize;

            // Bytes are copied into a growable buffer, so each Read call below advances through
            // consecutive records.
            IBuffer LinesBuf = new IBuffer(1);


            LinesBuf.WriteAndExtend(Buff, Eodreply.ReplyLen);

            for (int i = 0; i < RecCount; i++)
            {

                LinesBuf.Read(ReplyRecord, Eodreply.ReplyRecSize);
                CommonTypes.EOD.TEODTGSSecondrySectorMasterRecord Rec = ReplyRecord.ToStructure<CommonTypes.EOD.TEODTGSSecondrySectorMasterRecord>();

                // Find uses the table's primary key, which must be Exch plus ScripCode;
                // DataRowCollection.Find throws if the table has no primary key. Rows already
                // present are kept, so the first record for a key wins and later duplicates are
                // dropped.
                if (TGSSecSectorMaster.Rows.Find(new object[] { Rec.Exch, Rec.ScripCode }) == null)
                {
                    // Each char array holds a fixed-width field with a separate length, so only
                    // the first Len characters are used.
                    string Symbol = new string(Rec.Symbol, 0, Rec.SymbolLen);
                    string Valuation = new string(Rec.Valuation, 0, Rec.ValuationLength);
                    string Quality = new string(Rec.Quality, 0, Rec.QualityLength);
                    string FinTrend = new string(Rec.FinTrend, 0, Rec.FinTrendLength);
                    string IndexName = new string(Rec.IndexName, 0, Rec.IndexNameLength);
                    TGSSecSectorMaster.Rows.Add(Rec.Exch, Rec.ScripCode, Symbol, Rec.DMA50, Rec.DMA100, Rec.DMA200, Valuation, Quality, FinTrend, IndexName);
                }
            }
        }

        /// <summary>
        /// The error event is raised first for every batch, even a null one or one with an error.
        /// Records are examined only when Error is zero and the array is not null.
        /// </summary>
        private void HandleBroadcastRecords(IBcastCompleteRec[] Recs, TNewErrors Error)
        {
            RaiseErrorEvent(Recs, Error);
            if (Error != 0)
            {
                return;
            }
            if (Recs == null)
            {
                return;
            }
            for (int i = 0; i < Recs.Length; i++)
            {
                // Records that carry their own ErrorMessage are skipped entirely.
                if (Recs[i].ErrorMessage == 0)
                {
                    // ZJunk3 value 89 updates the ExchStatus entry for that exchange. The stored
                    // status name is the enum member name with its first three characters removed.
                    // Listeners are then notified through RaiseExchStatuschangeEvent.
                    if (Recs[i].ZJunk3 == 89)
                    {
                        string StatusName = Enum.GetName(typeof(TNewExchangeStatus), Recs[i].Exchstatus);
                        ExchStatus[Recs[i].Exch.ToString()] = new ExchangeStatusMsg(Recs[i].Exch.ToString(), StatusName.Substring(3), Recs[i].Time);
                        IntellectExtensions.RaiseExchStatuschangeEvent();
                    }
                    // Only ZJunk3 values 66, 65, 72 and 71 are forwarded to broadcast subscribers.
                    // LastDataTime moves only forward, and only for 65 or 72.
                    if (Recs[i].ZJunk3 == 66 || Recs[i].ZJunk3 == 65 || Recs[i].ZJunk3 == 72 || Recs[i].ZJunk3 == 71)
                    {
                        if (LastDataTime < Recs[i].Time)
                        {
                            if (Recs[i].ZJunk3 == 65 || Recs[i].ZJunk3 == 72)
                                LastDataTime = Recs[i].Time;
                        }
                        RaiseBroadcastEvent(Recs[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Each Raise helper invokes its subscriber only if one is attached, and swallows any
        /// exception from it. A failing subscriber therefore never stops packet handling in the
        /// caller.
        /// </summary>
        private void RaiseReplyEvent(TEODReplyHeaderRecord EodReply, AllReplyNewRecord[] Data)
        {
            try
            {
                if (ReplyOut != null)
                {
                    ReplyOut(EodReply, Data);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Rather than invoking the handler directly, this helper passes the record to
        /// BroadcastOut.RaiseEventOnUIThread.
        /// </summary>
        private void RaiseBroadcastEvent(IBcastCompleteRec Rec)
        {
            try
            {
                if (BroadcastOut != null)
                {
                    BroadcastOut.RaiseEventOnUIThread(Rec);
                }
            }
            catch
            {
            }
        }


        private void RaiseErrorEvent(IBcastCompleteRec[] Rec, TNewErrors Error)
        {
            try
            {
                if (dataOutHandler != null)
                {
                    dataOutHandler(Rec, Error);
                }
            }
            catch
            {
            }
        }


        internal void RaiseOutMsgEventForTWS(TNewMsgTypeOut MsgType, object RepData)
        {
            try
            {
                if (MsgOut != null)
                {
                    MsgOut(MsgType, RepData);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Uses RaiseEventOnUIThread2 on SignalOut, unlike the direct delegate calls used for
        /// ReplyOut, dataOutHandler and MsgOut.
        /// </summary>
        internal void RaiseOutSignalEventForHelper(TradeGuideSignalRecord Rec)
        {
            try
            {
                if (SignalOut != null)
                {
                    SignalOut.RaiseEventOnUIThread2(Rec);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies the scrip and/or period of RefChartInstance onto each chart in ChartList, as the
        /// ChartSyncSettings flags allow. Charts that change have their data cleared and reloaded.
        /// The reference chart is cleared and brought to the front whether or not any sync setting
        /// is on.
        /// </summary>
        internal void SyncCharts(FrmChartNew RefChartInstance)
        {
            if (Constants.ChartSyncSettings.SyncScrip || Constants.ChartSyncSettings.SyncPeriod)
            {
                var Changed = false;
                for (int i = 0; i < ChartList.Count; i++)
                {
                    var Chart = ChartList[i];
                    if (Constants.ChartSyncSettings.SyncScrip && RefChartInstance.FCode != Chart.FCode)
                    {
                        Chart.FCode = RefChartInstance.FCode;
                        Changed = true;
                    }                    
                    if (Constants.ChartSyncSettings.SyncPeriod)
                    {
                        // A period match requires both FChartPeriod and IDayBarSize to match, so a
                        // different bar size alone also triggers a reload.
                        if (RefChartInstance.FChartPeriod != Chart.FChartPeriod || RefChartInstance.IDayBarSize != Chart.IDayBarSize)
                        {
                            Chart.FChartPeriod = RefChartInstance.FChartPeriod;
                            Chart.IDayBarSize = RefChartInstance.IDayBarSize;
                            Changed = true;
                        }                        
                    }
                    if (Changed)
                    {
                        // All cached bars are discarded before reloading. Otherwise the new scrip
                        // or period would be drawn over the old data.
                        Chart.FNextRHSBarTick = -1;
                        Chart.DailyData = new TEODDataReplyRecord[0];
                        Chart.DailyDataIntra = new TEODIntraDayReply[0];
                        Chart.DataArray = new ChartRecord[0];
                        Chart.DataBarCnt = 0;
                        Chart.FChartPeriod = RefChartInstance.FChartPeriod;
                        Chart.NodataAvailable = false;
                        // For period 'I', the bar size is reset to 0 and history is requested
                        // before SetScrip. DataBarCnt is then checked: one bar or fewer hides
                        // labelChartType and marks the chart as having no data.
                        if (Chart.FChartPeriod == 'I')
                        {
                            Chart.IDayBarSize = 0;   
                            Chart.FMaxRHSBarTick = 10;
                            RequestForIdayTbtHistory(Chart.FExch, Chart.FCode, Chart.FExchPos, Chart.FScripPos);                                                    
                            Chart.SetScrip(Chart.FExch, Chart.FCode, Chart.FName, Chart.FChartPeriod, Chart.FExchPos, Chart.FScripPos);
                            if (Chart.DataBarCnt <= 1)
                            {
                                Chart.labelChartType.Visible = false;
                                Chart.NodataAvailable = true;
                                
                            }
                            else
                            {
                                Chart.labelChartType.Visible = true;
                                Chart.NodataAvailable = false;
                            }
                             
                        }
                        else if (Chart.FChartPeriod == '7')
                        {

                            // Outside TradeGuide, IDayBarSize stays at the value copied from the
                            // reference chart. Inside it, strategy 63 or 64 forces 120 and any
                            // other strategy forces 60.
                            if (CalledFrmTradeGuide)
                            {
                                if (TradeGuideStratName == 63 || TradeGuideStratName == 64)
                                    Chart.IDayBarSize = 120;

                                else
                                    Chart.IDayBarSize = 60;

                            }

                            Chart.FMaxRHSBarTick = 10;
                            RequestForIdayTbtHistory(Chart.FExch, Chart.FCode, Chart.FExchPos, Chart.FScripPos);
                            Show7DIntraday(Chart.FExch, Chart.FCode, Chart.FName);
                        }
                        else
                        {
                            // Any other period loads EOD data through ShowEODChart2 and sets
                            // FMaxRHSBarTick to 0 instead of 10.
                            Chart.FMaxRHSBarTick = 0;
                            ShowEODChart2(Chart.FExch, Chart.FCode,  Chart.FName, Chart.FChartPeriod);
                        }
                        Chart.ClearPanel();
                        if (Chart.Visible)
                            Chart.BringToFront();
                    }                   
                }
            }
            RefChartInstance.ClearPanel();
            if (RefChartInstance.Visible)
                RefChartInstance.BringToFront();

        }

        /// <summary>
        /// Searches exchange slots 0-11 in order and returns the first slot whose LocateScripByCode
        /// finds the code. If no slot finds it, AExchPos stays -1 and AScripPos is left at the last
        /// negative lookup result.
        /// </summary>
        internal void GetExchAndScripPosByScripCode(int AScripCode, out int AExchPos, out int AScripPos)
        {
            AExchPos = -1;
            AScripPos = -1;
            for (int ExchPos = 0; ExchPos < 12; ExchPos++)
            {
                AScripPos = ExchData[ExchPos].LocateScripByCode(AScripCode);
                if (AScripPos > -1)
                {
                    AExchPos = ExchPos;
                    break;
                }
            }
        }

        #endregion

        /// <summary>
        /// Marks the connection as up, passes the login details, requests indices, and then creates
        /// ConnectionChanged and invokes it with true. The add and delete scrip processors are
        /// started only if not already running, so repeated connects do not start them twice.
        /// </summary>
        public void OnConnect()
        {
            IsFensatixConnected = true;
            Connection.assignLogindetail(this.LoginRequest);
            SendRequestForIndices();

            // A new delegate is created on each connect. OnError calls this same field, so it
            // relies on OnConnect having run first.
            ConnectionChanged = new IQSConnectedDisconnected(OnConnectionStateChanged);
            ConnectionChanged(true, IsAutoReconnect);
            if (!AddScripProcessor.IsStarted)
                AddScripProcessor.StartProcessing();
            if (!DeleteScripProcessor.IsStarted)
                DeleteScripProcessor.StartProcessing();



        }

        public void OnDisconnect(EventDetails details)
        {
            IntellectExtensions.Log("FensatixConnection disconnected. Details : Code : " + details.Code + " Detail  : " + details.Description);
            // Only codes 101, 201 and 301 clear IsFensatixConnected. Unlike OnError, no
            // ConnectionChanged notification is sent here.
            if (details.Code == 101|| details.Code == 201 || details.Code == 301)
                IsFensatixConnected = false;
        }

        public void OnError(EventDetails details)
        {
            IntellectExtensions.Log( "Error from Fensatix Connection ");
            if (details.Code == 101 || details.Code == 201 || details.Code == 301)
            {
                IsFensatixConnected = false;
                ConnectionChanged(false, IsAutoReconnect);
            }
        }

        /// <summary>
        /// Array overload: each packet is converted in turn, and the results and errors are
        /// discarded, so nothing is forwarded to HandleBroadcastRecords.
        /// </summary>
        public void OnPacketArrived(Packet[] packet)
        {
            foreach (var packets in packet)
            {
                TNewErrors Error;
                ConvertPacket(out Error, packets);
            }          
        }

        public void OnPacketArrived(Packet packet)
        {
            PacketCount++;
            TNewErrors Error;
            // An empty result skips HandleBroadcastRecords, so no error event is raised for such a
            // packet.
            IBcastCompleteRec[] Recs = ConvertPacket(out Error, packet);
            if (Recs.Length != 0)
                HandleBroadcastRecords(Recs, Error);
        }




        /// <summary>
        /// Picks a divisor by exchange slot: 10000000 for slot 3, 10000 for slot 11, and 100 for
        /// all others. Example: slot 0 returns 100, and slot 11 returns 10000.
        /// </summary>
        private float GetPriceDivisor(int exchPos)
        {
            float Factor;
            if (exchPos == 3)
            {
                Factor = 10000000;
            }
            else if (exchPos == 11)
            {
                Factor = 10000;
            }
            else
            {
                Factor = 100;
            }
            return Factor;
        }
        /// <summary>
        /// Linear search of the exchange's GroupWiseMS for a matching GroupIndexCode, returning
        /// that entry's GroupID. When nothing matches it returns 0, which cannot be told apart from
        /// a real GroupID of 0.
        /// </summary>
        private int GetGroupId(int exchPos, int groupcode)
        {
            int GroupPos = 0;
            for (int groupIndex = 0; groupIndex < ExchData[exchPos].GroupWiseMS.Length; groupIndex++)
            {
                if (ExchData[exchPos].GroupWiseMS[groupIndex].GroupIndexCode == groupcode)
                {
                    var T = ExchData[exchPos].GroupWiseMS[groupIndex].GroupID;
                    GroupPos = T;
                    return T;
                }
            }
            return GroupPos;
        }


    }
}
