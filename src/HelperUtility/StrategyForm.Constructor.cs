/*
 * Builds and wires the strategy window. The constructor seeds the form's lists, counters and lock,
 * applies one colour and font palette to its grids, tabs and buttons, fixes the daily grid's
 * column order, builds the export table, opens the optional database links, and subscribes to the
 * chart socket and broadcast events. OnDataIn appends incoming socket bytes to ReceiveBuffer, and
 * ProcessReplies cuts them into header-plus-body replies. A day-history reply is matched against
 * the legs in StudyRecords; each match updates its grid row and sets IDayHistoryRecvd. A user
 * close saves the export grid layout to LayoutFilePath and hides the form, and InitializeGridTable
 * restores that file when a new form builds the table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using CommonTypes;
using CommonTypes.EOD;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using HelperUtility;
using nsoftware.BribeNex;
using RestSharp;
using WeifenLuo.WinFormsUI.Docking;

namespace HelperUtility
{
    public partial class StrategyForm : DockContent
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StrategyForm(BroadCastConverterObj bcobj)
        {
            RetryCount = 4;
            ReconnectLimit = 5;
            ListenPort = 33300;
            PendingSymbols = new List<string>();
            Workers = new List<Threading>();
            SessionMap = new Hashtable();
            LogEntries = new ArrayList();
            ErrorEntries = new ArrayList();
            SymbolQueue = new List<string>();
            CorpActReplies = new TEODCorpActReplyRecord[0];
            IntradayPeriod = 4;
            CacheLock = new ReaderWriterLockSlim();
            FirstSectionKeys = new List<Tuple<char, int>>();
            SecondSectionKeys = new List<Tuple<char, int>>();
            // IsLoaded, IsRunning and IsEnabled all start true here, before any control or
            // connection exists.
            IsLoaded = true;
            IsRunning = true;
            // The settings path's stg folder holds the export grid layout; SaveLayoutAndHide
            // creates that same folder before it writes this file.
            LayoutFilePath = BroadCastConverterObj.SettingPath + @"stg\STAGridView.xml";
            LoadedStudies = new List<string>();
            IsEnabled = true;
            ExportedKeys = new List<string>();
            CompletedRequests = new List<string>();
            // Every access to a designer control below depends on InitializeComponent having run
            // first; moving a control access above this call would hit controls that are still
            // null.
            InitializeComponent();
            // Passes int.MaxValue as both working-set bounds for this process. Off Windows the
            // kernel32 export does not exist and the process keeps the system's bounds.
            try
            {
                SetProcessWorkingSetSize32(Process.GetCurrentProcess().Handle, int.MaxValue, int.MaxValue);
            }
            catch (EntryPointNotFoundException) { }
            catch (DllNotFoundException) { }
            // StudyRecords starts empty, so a day-history reply that arrives before studies are
            // loaded updates no study; ProcessReplies only consumes its bytes and calls
            // LoadIntradayHistory.
            StudyRecords = new StudyLoadDefRec[0];
            // Initial size of 1024 for the byte buffer that collects socket data between OnDataIn
            // calls.
            ReceiveBuffer = new IBuffer(1024);
            PeriodComboBox.SelectedIndex = 0;
            OptionsGroup.Visible = false;
            SelectedModeRadio.Checked = true;
            broadcastConverter = bcobj;
            // From this point, data arriving on the chart socket reaches OnDataIn, even though the
            // grids below are not styled yet.
            broadcastConverter.Connection.SockCharts.OnDataIn += new Ipport.OnDataInHandler(OnDataIn);
            broadcastConverter.StrategyForm_Instance = this;
            // LoadWorker's DoWork runs ExportTradeReport; as a BackgroundWorker event this runs
            // off the UI thread once the worker is started.
            this.LoadWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ExportTradeReport);
            // The four grids share one palette: alternating rows use the module background and the
            // other rows use the second background, so the rows show as stripes.
            strategyGrid.AlternatingRowsDefaultCellStyle.BackColor = Constants.MODULE_BACK_COLOR;
            strategyGrid.RowsDefaultCellStyle.BackColor = Constants.MODULE_BACK_2_COLOR;
            strategyGrid.RowsDefaultCellStyle.ForeColor = Constants.MODULE_FORE_COLOR;
            strategyGrid.Font = Constants.FONT_TYPE;
            strategyGrid.ColumnHeadersDefaultCellStyle.Font = Constants.FONT_TYPE_HEADER;
            strategyGrid.ColumnHeadersDefaultCellStyle.BackColor = Constants.MODULE_BACK_2_COLOR;
            strategyGrid.ColumnHeadersDefaultCellStyle.ForeColor = Constants.MODULE_FORE_COLOR;
            strategyGrid.DefaultCellStyle.SelectionForeColor = Constants.SELECTED_ITEM_COLOR;
            strategyGrid.DefaultCellStyle.SelectionBackColor = Constants.SELECTED_ITEM_BACKCOLOR;
            strategyGrid.BackgroundColor = Constants.MODULE_BACK_COLOR;
            strategyGrid.AllowUserToResizeRows = false;

            DailyGrid.AlternatingRowsDefaultCellStyle.BackColor = Constants.MODULE_BACK_COLOR;
            DailyGrid.RowsDefaultCellStyle.BackColor = Constants.MODULE_BACK_2_COLOR;
            DailyGrid.RowsDefaultCellStyle.ForeColor = Constants.MODULE_FORE_COLOR;
            DailyGrid.Font = Constants.FONT_TYPE;
            DailyGrid.ColumnHeadersDefaultCellStyle.Font = Constants.FONT_TYPE_HEADER;
            DailyGrid.ColumnHeadersDefaultCellStyle.BackColor = Constants.MODULE_BACK_2_COLOR;
            DailyGrid.ColumnHeadersDefaultCellStyle.ForeColor = Constants.MODULE_FORE_COLOR;
            DailyGrid.DefaultCellStyle.SelectionForeColor = Constants.SELECTED_ITEM_COLOR;
            DailyGrid.DefaultCellStyle.SelectionBackColor = Constants.SELECTED_ITEM_BACKCOLOR;
            DailyGrid.BackgroundColor = Constants.MODULE_BACK_COLOR;
            // Headers are centred and cells right-aligned in the daily grid, as in both results
            // grids below.
            DailyGrid.ColumnHeadersDefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            DailyGrid.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            DailyGrid.AllowUserToResizeRows = false;

            ResultsGrid.AlternatingRowsDefaultCellStyle.BackColor = Constants.MODULE_BACK_COLOR;
            ResultsGrid.RowsDefaultCellStyle.BackColor = Constants.MODULE_BACK_2_COLOR;
            ResultsGrid.RowsDefaultCellStyle.ForeColor = Constants.MODULE_FORE_COLOR;
            ResultsGrid.Font = Constants.FONT_TYPE;
            ResultsGrid.ColumnHeadersDefaultCellStyle.Font = Constants.FONT_TYPE_HEADER;
            ResultsGrid.ColumnHeadersDefaultCellStyle.BackColor = Constants.MODULE_BACK_2_COLOR;
            ResultsGrid.ColumnHeadersDefaultCellStyle.ForeColor = Constants.MODULE_FORE_COLOR;
            ResultsGrid.DefaultCellStyle.SelectionForeColor = Constants.SELECTED_ITEM_COLOR;
            ResultsGrid.DefaultCellStyle.SelectionBackColor = Constants.SELECTED_ITEM_BACKCOLOR;
            ResultsGrid.BackgroundColor = Constants.MODULE_BACK_COLOR;
            ResultsGrid.ColumnHeadersDefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            ResultsGrid.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            ResultsGrid.AllowUserToResizeRows = false;
            // Single selection keeps at most one results row selected at a time.
            ResultsGrid.MultiSelect = false;

            resultsGrid.AlternatingRowsDefaultCellStyle.BackColor = Constants.MODULE_BACK_COLOR;
            resultsGrid.RowsDefaultCellStyle.BackColor = Constants.MODULE_BACK_2_COLOR;
            resultsGrid.RowsDefaultCellStyle.ForeColor = Constants.MODULE_FORE_COLOR;
            resultsGrid.Font = Constants.FONT_TYPE;
            resultsGrid.ColumnHeadersDefaultCellStyle.Font = Constants.FONT_TYPE_HEADER;
            resultsGrid.ColumnHeadersDefaultCellStyle.BackColor = Constants.MODULE_BACK_2_COLOR;
            resultsGrid.ColumnHeadersDefaultCellStyle.ForeColor = Constants.MODULE_FORE_COLOR;
            resultsGrid.DefaultCellStyle.SelectionForeColor = Constants.SELECTED_ITEM_COLOR;
            resultsGrid.DefaultCellStyle.SelectionBackColor = Constants.SELECTED_ITEM_BACKCOLOR;
            resultsGrid.BackgroundColor = Constants.MODULE_BACK_COLOR;
            resultsGrid.ColumnHeadersDefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            resultsGrid.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            resultsGrid.AllowUserToResizeRows = false;
            resultsGrid.MultiSelect = false;

            this.BackColor = Constants.MODULE_BACK_COLOR;
            this.ForeColor = Constants.MODULE_FORE_COLOR;
            // Tab pages are addressed by index from 0 to 5, so mainTabs must hold at least six
            // pages or these lines throw ArgumentOutOfRangeException.
            this.mainTabs.TabPages[0].BackColor = Constants.MODULE_BACK_COLOR;
            this.mainTabs.TabPages[0].ForeColor = Constants.MODULE_FORE_COLOR;
            this.mainTabs.TabPages[1].BackColor = Constants.MODULE_BACK_COLOR;
            this.mainTabs.TabPages[1].ForeColor = Constants.MODULE_FORE_COLOR;


            this.mainTabs.TabPages[2].BackColor = Constants.MODULE_BACK_COLOR;
            this.mainTabs.TabPages[2].ForeColor = Constants.MODULE_FORE_COLOR;
            this.mainTabs.TabPages[3].BackColor = Constants.MODULE_BACK_COLOR;
            this.mainTabs.TabPages[3].ForeColor = Constants.MODULE_FORE_COLOR;
            this.mainTabs.TabPages[4].BackColor = Constants.MODULE_BACK_COLOR;
            this.mainTabs.TabPages[4].ForeColor = Constants.MODULE_FORE_COLOR;
            this.mainTabs.TabPages[5].BackColor = Constants.MODULE_BACK_COLOR;
            this.mainTabs.TabPages[5].ForeColor = Constants.MODULE_FORE_COLOR;
            this.LoadButton2.BackColor = Constants.MODULE_BACK_COLOR;
            this.LoadButton.BackColor = Constants.MODULE_BACK_COLOR;
            this.AddButton.BackColor = Constants.MODULE_BACK_COLOR;
            this.SaveButton.BackColor = Constants.MODULE_BACK_COLOR;
            this.ApplyButton.BackColor = Constants.MODULE_BACK_COLOR;
            this.StartButton.BackColor = Constants.MODULE_BACK_COLOR;
            this.StopButton.BackColor = Constants.MODULE_BACK_COLOR;
            this.loadStudiesButton.BackColor = Constants.MODULE_BACK_COLOR;
            this.RefreshButton.BackColor = Constants.MODULE_BACK_COLOR;
            this.ExportButton.BackColor = Constants.MODULE_BACK_COLOR;
            this.UncheckAllButton.BackColor = Constants.MODULE_BACK_COLOR;
            this.CheckAllButton.BackColor = Constants.MODULE_BACK_COLOR;
            this.publishButton.BackColor = Constants.MODULE_BACK_COLOR;
            this.MoveUpButton.BackColor = Constants.MODULE_BACK_COLOR;
            this.ExecuteButton.BackColor = Constants.MODULE_BACK_COLOR;
            this.ResetButton.BackColor = Constants.MODULE_BACK_COLOR;
            this.ConnectButton.BackColor = Constants.MODULE_BACK_COLOR;
            this.ImportButton.BackColor = Constants.MODULE_BACK_COLOR;
            this.DisconnectButton.BackColor = Constants.MODULE_BACK_COLOR;
            this.logListBox.BackColor = Constants.MODULE_BACK_COLOR;
            this.PreviewButton.BackColor = Constants.MODULE_BACK_COLOR;
            this.CloseButton.BackColor = Constants.MODULE_BACK_COLOR;
            this.DeleteButton.BackColor = Constants.MODULE_BACK_COLOR;

            // tblload runs before the reordering below, because that code indexes DailyGrid
            // columns up to 26, so at least 27 columns must exist once tblload returns.
            tblload();
            // Column 26 is hidden but still placed at display position 0. Each following
            // assignment puts one column at the next position, so the visible order starts with
            // columns 19, 2, 4, 7, 20 and so on; WinForms shifts the columns not named here to
            // make room.
            DailyGrid.Columns[26].Visible = false;
            DailyGrid.Columns[26].DisplayIndex = 0;
            DailyGrid.Columns[19].DisplayIndex = 1;
            DailyGrid.Columns[2].DisplayIndex = 2;
            DailyGrid.Columns[4].DisplayIndex = 3;
            DailyGrid.Columns[7].DisplayIndex = 4;
            DailyGrid.Columns[20].DisplayIndex = 5;
            DailyGrid.Columns[21].DisplayIndex = 6;
            DailyGrid.Columns[22].DisplayIndex = 7;
            DailyGrid.Columns[23].DisplayIndex = 8;
            DailyGrid.Columns[15].DisplayIndex = 9;
            DailyGrid.Columns[16].DisplayIndex = 10;
            DailyGrid.Columns[12].DisplayIndex = 11;
            DailyGrid.Columns[24].DisplayIndex = 12;
            DailyGrid.Columns[25].DisplayIndex = 13;
            DailyGrid.Columns[10].DisplayIndex = 14;
            DailyGrid.Columns[6].DisplayIndex = 15;
            DailyGrid.Columns[8].DisplayIndex = 16;
            DailyGrid.Columns[0].DisplayIndex = 17;
            DailyGrid.Columns[1].DisplayIndex = 18;

            // Builds GridTable, binds it to ExportGrid, and restores the saved layout from
            // LayoutFilePath.
            InitializeGridTable();
            // The suffix uses the .NET custom format yddd: the year modulo 100 with no padding,
            // followed by the abbreviated day name.
            LogFilePath = BroadCastConverterObj.BinPath + "\\Current_Screen\\Currscreen(L)" + "_" + DateTime.Now.ToString("yddd") + ".xls";
            ErrorLogPath = BroadCastConverterObj.BinPath + "\\Current_Screen\\Currscreen(S)" + "_" + DateTime.Now.ToString("yddd") + ".xls";
            // Both screen logs are kept in the Bin folder's Current_Screen folder.
            Directory.CreateDirectory(BroadCastConverterObj.BinPath + "Current_Screen");
            loadProgressBar.ForeColor = Constants.MODULE_FORE_COLOR;

            // Moves results column 7 to display position 3 after the styling above.
            ResultsGrid.Columns[7].DisplayIndex = 3;
            // The RTDB connection exists only when its settings file is present; otherwise
            // dbConnection keeps its default, and any later use has to allow for that.
            if (File.Exists(BroadCastConverterObj.StrategySettingPath + "RTDB.TXT"))
            {
                dbConnection = new DBConnection(BroadCastConverterObj.StrategySettingPath + "RTDB.TXT");
                dbConnection.DbResultAvailable += new DBConnection.DbResultAvailableDelegate(ExportIntradayHistory);
            }
            // StrategyDb follows the same rule: it is created from RTDBOption.TXT only when that
            // file exists, and its results go to OnDbResultAvailable.
            string dbFile = BroadCastConverterObj.StrategySettingPath + "RTDBOption.TXT";
            if (File.Exists(dbFile))
            {
                StrategyDb = new DBConnection(dbFile);
                StrategyDb.DbResultAvailable += new DBConnection.DbResultAvailableDelegate(OnDbResultAvailable);
            }
            MainWorker = new Threading(1);
            // Broadcast completion events from the converter are handled by
            // HandleBroadcastComplete from here on.
            bcobj.BMDataOut += new BMDataOutDelegate(HandleBroadcastComplete);
            LoadSettings();
            LoadReportSettings();
            StudiesLoadedTable = new DataTable();
            // One row per loaded study leg. The key of Section, Switch and ScripCode stops the
            // same leg from being added twice.
            StudiesLoadedTable.Columns.AddRange(new DataColumn[]{
            new DataColumn("Section", typeof(char)),
            new DataColumn("Switch", typeof(int)),
            new DataColumn("ScripCode", typeof(int)),
            new DataColumn("UnderlayingScrip", typeof(string)),
            new DataColumn("IsDataLoaded", typeof(bool))
            });
            StudiesLoadedTable.PrimaryKey = new DataColumn[]{ StudiesLoadedTable.Columns["Section"],
            StudiesLoadedTable.Columns["Switch"],
            StudiesLoadedTable.Columns["ScripCode"]};

            strategyGrid.SearchColumn = "ScripCode";


            DailyGrid.SearchColumn = "Ticker";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeGridTable()
        {
            GridTable = new DataTable();
            GridTable.Columns.Add("Section", typeof(char));
            GridTable.Columns.Add("Switch", typeof(int));
            GridTable.Columns.Add("ScripCode", typeof(int));
            GridTable.Columns.Add("ScripName", typeof(string));
            GridTable.Columns.Add("UnderlyingScrip", typeof(string));
            GridTable.Columns.Add("Expiry", typeof(string));
            GridTable.Columns.Add("Scale", typeof(double));
            GridTable.Columns.Add("GExPosn", typeof(double));
            GridTable.Columns.Add("BreakEven", typeof(double));
            GridTable.Columns.Add("Hedge", typeof(double));
            GridTable.Columns.Add("PriceLTP", typeof(double));
            GridTable.Columns.Add("PriceStat", typeof(string));
            GridTable.Columns.Add("FirstStudiedDateTime", typeof(DateTime));
            GridTable.Columns.Add("LastStudiedDateTime", typeof(DateTime));
            GridTable.Columns.Add("OpenQty", typeof(int));
            GridTable.Columns.Add("BuyUlyPos", typeof(int));
            GridTable.Columns.Add("SellUlyPos", typeof(int));
            // FirstStudiedDateTime is part of the key, so the same section, switch and scrip can
            // appear once for each first-study time. Adding a row whose four key values already
            // exist throws ConstraintException.
            GridTable.PrimaryKey = new DataColumn[]{ GridTable.Columns["Section"],
            GridTable.Columns["Switch"],
            GridTable.Columns["ScripCode"],
            GridTable.Columns["FirstStudiedDateTime"]};

            // Binding must happen before the GridView column lookups below, because those columns
            // are created from GridTable's schema.
            ExportGrid.DataSource = GridTable;
            GridView.VertScrollVisibility = ScrollVisibility.Always;

            GridView.OptionsView.ColumnAutoWidth = false;
            // StoreAllOptions makes the saved and restored layout carry the view options as well
            // as column placement.
            GridView.OptionsLayout.StoreAllOptions = true;
            GridView.Columns["Section"].Visible = false;
            GridView.Columns["ScripCode"].Visible = false;
            GridView.Columns["OpenQty"].Visible = false;
            GridView.Columns["BuyUlyPos"].Visible = false;
            GridView.Columns["SellUlyPos"].Visible = false;
            // With no saved layout, the defaults set above stay in force.
            if (File.Exists(LayoutFilePath))
            {
                GridView.RestoreLayoutFromXml(LayoutFilePath);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void CleanupThreads()
        {
            if (MainWorker != null)
            {
                MainWorker.Shutdown(false, false);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveLayoutAndHide(object sender, FormClosingEventArgs e)
        {
            // The layout is written on every close request, before the form is hidden, in the
            // settings path's stg folder.
            Directory.CreateDirectory(BroadCastConverterObj.SettingPath + "stg");
            GridView.SaveLayoutToXml(LayoutFilePath);
            // A user close is cancelled and the form is only hidden, so the instance, its grids and
            // its socket handler stay alive for reuse; any other close really closes it.
            if (e.CloseReason != CloseReason.UserClosing)
                return;
            e.Cancel = true;
            Hide();
            // Gives focus back to the owning window, if there is one, after hiding.
            if (this.Owner != null)
            {
                Owner.Select();
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnDataIn(object sender, IpportDataInEventArgs e)
        {
            ReceiveBuffer.WriteAndExtend(e.TextB, e.TextB.Length);
            ProcessReplies();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetIntradayRowCount(int row, TEODIntraDayReply[] d)
        {
            if (strategyGrid.RowCount > 0)
                strategyGrid[10, row].Value = d.Length;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetDailyRowCount(int row, TEODDataReplyRecord[] d)
        {
            if (strategyGrid.RowCount > 0)
                strategyGrid[10, row].Value = d.Length;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ProcessReplies()
        {
            TEODReplyHeaderRecord replyHeader = new TEODReplyHeaderRecord();
            byte[] b = new byte[ReceiveBuffer.BufUsed];

            while (ReceiveBuffer.BufUsed >= Marshal.SizeOf(replyHeader))
            {
                ReceiveBuffer.Peek(b, b.Length);
                // Only the leading header-sized bytes of the peeked data are used here; nothing is
                // removed from the buffer until the full reply is known to be present.
                replyHeader = b.ToStructure<TEODReplyHeaderRecord>();
                // The addition is done as long so that a large ReplyLen cannot overflow. For
                // example, with a 20-byte header and a ReplyLen of 100, replySize is 120, and a
                // buffer holding 90 bytes waits for more data.
                long replySize = (long)Marshal.SizeOf(replyHeader) + replyHeader.ReplyLen;
                // A negative length, or a total beyond int range, means the reply boundaries
                // cannot be trusted. The whole buffer is discarded, including any later replies
                // already in it.
                if (replyHeader.ReplyLen < 0 || replySize > int.MaxValue)
                {
                    ReceiveBuffer.Clear();
                    return;
                }
                if (ReceiveBuffer.BufUsed < replySize)
                    return;

                // Day-history replies update studies. Replies of any other type are read off and
                // dropped.
                if (replyHeader.ReplyType == TypeOfReply.RPLY_DAY_HIST_DATA)
                {
                    // Every study is checked, so several studies that watch the same exchange and
                    // scrip are all updated by one reply.
                    for (int k = 0; k < StudyRecords.Length; k++)
                    {
                        char exch; int code;
                        // A scalping study matches on its first leg only; other sections search
                        // all their legs.
                        if (StudyRecords[k].Section == StudySection.SCALPING)
                        {
                            // In roll-over mode the reply is matched against the roll-over
                            // exchange and code instead of the current ones.
                            if (StudyRecords[k].ScripInfo[0].RollOverModeOn)
                            {
                                exch = StudyRecords[k].ScripInfo[0].RollOverExch;
                                code = StudyRecords[k].ScripInfo[0].RollOverCode;
                            }
                            else
                            {
                                exch = StudyRecords[k].ScripInfo[0].CurExch;
                                code = StudyRecords[k].ScripInfo[0].CurCode;
                            }

                            if (exch == replyHeader.EODRplyHdr.Exch && code == replyHeader.EODRplyHdr.ScripCode)
                            {
                                // For the matching leg, the intraday data is read and passed
                                // through ChangeDailyPeriodicityForIntradayNew. The daily data is
                                // then read, the row count is shown, and the leg is marked as
                                // having received its history.
                                TEODIntraDayReply[] d = ReadIntradayFile(exch, code);
                                ChangeDailyPeriodicityForIntradayNew(k, 0, '7', d);
                                ReadDailyData(k, 0);
                                SetIntradayRowCount(k, d);
                                StudyRecords[k].ScripInfo[0].IDayHistoryRecvd = true;
                            }
                        }
                        else
                        {
                            for (int i = 0; i < StudyRecords[k].ScripInfo.Length; i++)
                            {
                                if (StudyRecords[k].ScripInfo[0].RollOverModeOn)
                                {
                                    exch = StudyRecords[k].ScripInfo[i].RollOverExch;
                                    code = StudyRecords[k].ScripInfo[i].RollOverCode;
                                }
                                else
                                {
                                    exch = StudyRecords[k].ScripInfo[i].CurExch;
                                    code = StudyRecords[k].ScripInfo[i].CurCode;
                                }
                                if (exch == replyHeader.EODRplyHdr.Exch && code == replyHeader.EODRplyHdr.ScripCode)
                                {
                                    TEODIntraDayReply[] d = ReadIntradayFile(exch, code);
                                    ChangeDailyPeriodicityForIntradayNew(k, i, '7', d);
                                    ReadDailyData(k, i);
                                    SetIntradayRowCount(k, d);
                                    StudyRecords[k].ScripInfo[i].IDayHistoryRecvd = true;
                                    // Only the first matching leg of this study is updated; the
                                    // outer loop then moves on to the next study.
                                    break;
                                }
                            }
                        }
                    }
                    // After a day-history reply only this reply is consumed, so any replies
                    // buffered behind it are handled on the next pass of the loop.
                    int histLen = (int)replySize;
                    // The bytes are read into a scratch array and discarded, because the data
                    // already came from ReadIntradayFile. LoadIntradayHistory then runs once per
                    // day-history reply.
                    ReceiveBuffer.Read(new byte[histLen], histLen);
                    LoadIntradayHistory();
                }
                else
                {
                    int len = (int)replySize;
                    // Skipping exactly replySize bytes keeps the buffer aligned on the next
                    // header.
                    ReceiveBuffer.Read(new byte[len], len);
                }

            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnDbResultAvailable(DataTable dt, params object[] state)
        {
        }

    }
}
