/*
 * Tracks strategy signals for scrips in two keyed tables shown in a dockable form: a real-time
 * table of entry state and an EOD table that pairs that entry with an exit state. Both tables
 * share the key exchange, token and Reserved2, and the code uses Reserved2 as the strategy record
 * type. Server replies that arrive through SSDataOut after Load fill the real-time table, while
 * signals raised by SignalDataOut fill the EOD table. Each path then calls
 * UpdatedEODSignalTableStatus, which copies entry fields into the matching EOD row, sets its
 * Invert flag and writes a log line to a daily file and the Log tab. A user close hides the form
 * rather than closing it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using CommonTypes.EOD;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using WeifenLuo.WinFormsUI.Docking;
using System.Drawing;
using System.ComponentModel;
using DevExpress.XtraGrid.Columns;

namespace HelperUtility
{
    /// <summary>
    /// Shifting Tracker form
    /// </summary>
    public partial class FormShiftingTracker : DockContent
    {
        /// <summary>
        /// Shared broadcast object that supplies both signal events, the server request call and
        /// the studies-loaded table. The constructor also registers this form on it as
        /// ShiftingTracker.
        /// </summary>
        private BroadCastConverterObj _myBroadCast;
        /// <summary>
        /// Per-exchange scrip data taken from the broadcast object once. It is indexed by
        /// GetExchPosOnCode and searched with LocateScripByCode to get a scrip's name, last tick
        /// rate and precision.
        /// </summary>
        private ExchDataForIQS[] _qInfoData;
        /// <summary>
        /// dtRealtyTrack holds entry state per key and is bound to gridControl1 on the Real Time
        /// tab. dtEodTrack pairs entry with exit state and is bound to gridControl2 on the Shifting
        /// Tracker tab.
        /// </summary>
        private DataTable dtRealtyTrack, dtEodTrack;
        /// <summary>
        /// This and the next field hold the saved XML layouts for gridView1 and gridView2, which
        /// are written on every close and restored on load when the files exist.
        /// </summary>
        string gridLayoutFilPath;
        string gridLayoutFilPathChild;
        /// <summary>
        /// Status codes that count as a signal state. A status outside this list removes an
        /// existing EOD row and never creates one, and Invert becomes RD only when both entry and
        /// exit are in it. Matching is exact and case-sensitive against the trimmed status.
        /// </summary>
        List<string> lstEodSignalEntryChg = new List<string> {
          "E",//Long Entry
         "S",//short Entry
          "I_E",//Invert LE
          "I_S",//Inver SE
        "SL_L",//Short Long
        "SL_S"//Long short
        };

        /// <summary>
        /// Daily log file under BinPath. Its date is fixed when the constructor runs, so every
        /// entry of this instance goes to that one file.
        /// </summary>
        private string FilePath;

        /// <summary>
        /// Designer-created controls. The DevExpress grids carry the data, while the two
        /// DataGridViews only receive header captions in UpdateFormColumnsText.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DataGridView dataGridView1;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private DataGridView dataGridView2;
        private Splitter splitter1;
        private TabPage tabPage2;
        private ListBox listBox1;
        private TabPage tabPage3;
        private GridControl gridControl1;
        private GridView gridView1;
        private GridControl gridControl2;
        private GridView gridView2;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStripMenuItem1;
        private SaveFileDialog saveFileDialog1;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="BCast"></param>
        public FormShiftingTracker(BroadCastConverterObj BCast)
        {
            InitializeComponent();

            // Both layout files sit in the shared settings folder, so every instance of this form
            // reads and writes the same two files.
            gridLayoutFilPath = BroadCastConverterObj.SettingPath + "GridParentLayout.xml";
            gridLayoutFilPathChild = BroadCastConverterObj.SettingPath + "GridChildLayout.xml";

            _myBroadCast = BCast;
            _qInfoData = BCast.ExchData;
            _myBroadCast.ShiftingTracker = this;

            // Signals are handled from this point on; the SSDataOut server-reply handler is
            // attached only in Load.
            _myBroadCast.SignalDataOut += ShiftingTracker_SignalDataOut;
            InitializeShiftingTrackerDataTable(
            );
            FilePath = BroadCastConverterObj.BinPath + "\\ShiftingDiffLog_" + DateTime.Now.ToString("dd_MM_yyyy") + ".log";

            // Both views share one handler, which shows the single export menu over whichever grid
            // was clicked.
            gridView1.PopupMenuShowing += gridView_PopupMenuShowing;
            gridView2.PopupMenuShowing += gridView_PopupMenuShowing;
        }

        /// <summary>
        /// popup menu on grid right click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void gridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            try
            {
                var theView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
                DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = e.HitInfo;
                // Only data rows open the menu. Clicks on headers or empty space, and rows with
                // negative handles such as the auto-filter row, do nothing.
                if (info.InRow && info.RowHandle >= 0)
                {
                    theView.FocusedRowHandle = info.RowHandle;
                    // Showing the menu over theView.GridControl makes that grid the strip's
                    // SourceControl, which toolStripMenuItem1_Click casts back to find the grid to
                    // export.
                    contextMenuStrip1.Show(theView.GridControl, e.Point);
                }
            }
            catch (Exception Err)
            {
                Err.Log();
            }
        }

        /// <summary>
        /// Initialize shifting tracker datatables
        /// </summary>
        private void InitializeShiftingTrackerDataTable()
        {
            //Parent grid datatable
            dtRealtyTrack = new DataTable("ShiftingTrackerRealTime");
            // Columns are added in this order and ShiftingTrackerEODSignalProcessing adds rows by
            // position, so a column moved or inserted here must be matched there.
            dtRealtyTrack.Columns.Add("Exchange", Type.GetType("System.Char"));
            dtRealtyTrack.Columns.Add("Reserved2", Type.GetType("System.Int32"));
            dtRealtyTrack.Columns.Add("StrategyName", Type.GetType("System.String"));
            dtRealtyTrack.Columns.Add("Token", Type.GetType("System.Int32"));
            dtRealtyTrack.Columns.Add("Symbol", Type.GetType("System.String"));
            dtRealtyTrack.Columns.Add("Status", Type.GetType("System.String"));
            dtRealtyTrack.Columns.Add("Diff", Type.GetType("System.Single"));
            dtRealtyTrack.Columns.Add("StrikeRateEntry", Type.GetType("System.Single"));
            dtRealtyTrack.Columns["Status"].Caption = "Entry";

            //Set primary key column.
            dtRealtyTrack.PrimaryKey = new DataColumn[]
				{ dtRealtyTrack.Columns["Exchange"], dtRealtyTrack.Columns["Token"], dtRealtyTrack.Columns["Reserved2"]};

            //Child grid datatable
            dtEodTrack = new DataTable("ShiftingTrackerEODSignal");
            // Rows of this table are filled by column name in ShiftingTrackerEODSignal, so order
            // here is free.
            dtEodTrack.Columns.Add("Exchange", Type.GetType("System.Char"));
            dtEodTrack.Columns.Add("Reserved2", Type.GetType("System.Int32"));
            dtEodTrack.Columns.Add("StrategyName", Type.GetType("System.String"));
            dtEodTrack.Columns.Add("Token", Type.GetType("System.Int32"));
            dtEodTrack.Columns.Add("Symbol", Type.GetType("System.String"));
            dtEodTrack.Columns.Add("Status", Type.GetType("System.String"));
            dtEodTrack.Columns.Add("StatusSS", Type.GetType("System.String"));
            dtEodTrack.Columns.Add("Diff", Type.GetType("System.Single"));
            dtEodTrack.Columns.Add("ProfitLoss", Type.GetType("System.Single"));
            dtEodTrack.Columns.Add("Invert", Type.GetType("System.String"));
            dtEodTrack.Columns.Add("StrikeRateEntry", Type.GetType("System.Single"));
            dtEodTrack.Columns.Add("StrikeRateExit", Type.GetType("System.Single"));
            dtEodTrack.Columns["Status"].Caption = "Entry";
            dtEodTrack.Columns["StatusSS"].Caption = "Exit";
            dtEodTrack.Columns["Diff"].Caption = "Entry Diff %";
            dtEodTrack.Columns["ProfitLoss"].Caption = "Exit Diff %";
            dtEodTrack.Columns["Invert"].Caption = "Invert";
            dtEodTrack.Columns["StrikeRateEntry"].Caption = "Entry Rate";
            dtEodTrack.Columns["StrikeRateExit"].Caption = "Exit Rate";

            //Set primary key column.
            dtEodTrack.PrimaryKey = new DataColumn[]
				{ dtEodTrack.Columns["Exchange"], dtEodTrack.Columns["Token"], dtEodTrack.Columns["Reserved2"]};

        }

        /// <summary>
        /// Update the grid columns text
        /// </summary>
        private void UpdateFormColumnsText()
        {
            //Set parent grid columns header text
            foreach (DataGridViewColumn column in dataGridView1.Columns)
            {
                // A DataGridView column whose Name has no matching table column makes the lookup
                // return null, and reading Caption then throws.
                column.HeaderText = dtRealtyTrack.Columns[column.Name].Caption;
            }

            //Set child grid columns header text
            foreach (DataGridViewColumn column in dataGridView2.Columns)
            {
                column.HeaderText = dtEodTrack.Columns[column.Name].Caption;
            }

        }

        /// <summary>
        /// On form load shifting traking EOD signal will be loaded into data table.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void FormShiftingTracker_Load(object sender, EventArgs e)
        {
            // The tables already exist from the constructor, so binding here shows any rows added
            // before load.
            gridControl1.DataSource = dtRealtyTrack;
            gridControl2.DataSource = dtEodTrack;

            UpdateFormColumnsText();

            // Replies are handled only from here on, so the type 68 request that follows must come
            // after this subscription.
            _myBroadCast.SSDataOut += PopulateEODSignalToDataTable;

            //Request trade guide signal form SS Server
            _myBroadCast.SendRequestToEODServer(68, new byte[0], "", 0);
            // Sorting sits in a try because a missing Symbol column throws; the layouts in finally
            // are restored even then.
            try
            {
                gridView1.ClearSorting();
                gridView1.Columns["Symbol"].SortOrder = ColumnSortOrder.Ascending;
                gridView2.ClearSorting();
                gridView2.Columns["Symbol"].SortOrder = ColumnSortOrder.Ascending;
            }
            catch (Exception ex)
            {
                ex.Log();
            }
            finally
            {
                // Layouts are restored after the sort, and because they store all options, a saved
                // layout replaces the default Symbol sort.
                if (File.Exists(gridLayoutFilPathChild))
                    gridView2.RestoreLayoutFromXml(gridLayoutFilPathChild);

                if (File.Exists(gridLayoutFilPath))
                    gridView1.RestoreLayoutFromXml(gridLayoutFilPath);
            }
        }

        /// <summary>
        /// Populate trade guide signal data upto recived from SS Server into shifting track data grid  
        /// </summary>
        /// <param name="Header"></param>
        /// <param name="Records"></param>
        private void PopulateEODSignalToDataTable(TEODReplyHeaderRecord Header, AllReplyNewRecord[] Records)
        {
            // Reply types 63 to 67 each carry signals of one record type. Type 68 answers the
            // request sent in Load and mixes types, so each of its records is re-wrapped under its
            // own type. Any other type is ignored.
            switch (Header.ReplyType)
            {
                case 63:
                case 64:
                case 65:
                case 66:
                case 67:
                    // ReplyCnt, not Records.Length, bounds the loop, so the array must hold at
                    // least that many records.
                    for (int index = 0; index < Header.ReplyCnt; index++)
                    {
                        // Shifting mode passes only records whose study row exists and is not yet
                        // marked loaded.
                        if (IsCurrentStrategyToBeLoaded(Convert.ToChar(Records[index].TradeGuideSignalRec.Exch), Records[index].TradeGuideSignalRec.Code, Header.ReplyType, StudyCheckMode.Shifting))
                            ShiftingTrackerEODSignalProcessing(Header.ReplyType, Records[index].TradeGuideSignalRec);
                    }
                    break;
                case 68:
                    for (int index = 0; index < Header.ReplyCnt; index++)
                    {
                        // Example: a 68 reply with three records whose Reserved2 values are 63, 65
                        // and 70 yields three one-record calls. The first two go through the 63-67
                        // branch, and 70 matches no case and is dropped.
                        var TGHeader = new TEODReplyHeaderRecord
                        {
                            ReplyType = Records[index].TradeGuideSignalRec.Reserved2,
                            ReplyCnt = 1,
                            ReplyLen = ((ushort)(Header.ReplyRecSize * (ushort)Header.ReplyCnt))
                        };
                        var allReplyNewRecords = new AllReplyNewRecord[1];
                        allReplyNewRecords[0].TradeGuideSignalRec = Records[index].TradeGuideSignalRec;
                        PopulateEODSignalToDataTable(TGHeader, allReplyNewRecords);
                    }
                    break;
            }
        }

        /// <summary>
        /// Calculation profit % or loss % 
        /// Profit / Loss % = [ ( Current Mkt Price ) - ( Strike Rate ) / ( Strike Rate ) ]  * 100
        /// </summary>
        /// <param name="CMP"></param>
        /// <param name="entryRate"></param>
        /// <param name="Action"></param>
        /// <returns>Profit / Loss</returns>
        internal float CalProfitPer(float CMP, float entryRate, char Action)
        {
            // If either rate is zero the method returns 0, which also avoids dividing by a zero
            // entry rate.
            if (CMP == 0 || entryRate == 0)
                return 0;
            float profitLoss;
            // Example: CMP 110 and entryRate 100 give 10 for Action 'B' and -10 for any other
            // action, so a rise counts as a gain only for B.
            if (Action == 'B')
                profitLoss = ((CMP - entryRate) / entryRate) * 100;
            else
                profitLoss = ((entryRate - CMP) / entryRate) * 100;

            return profitLoss;
        }

        void Update_FileDiffLog(string msg)
        {
            try
            {
                // The newline goes before the text, so each entry starts on a new line and the
                // file begins with a blank one. If the append throws, the list box entry is
                // skipped too.
                File.AppendAllText(FilePath, System.Environment.NewLine + msg.ToUpper());
                listBox1.Items.Add(msg.ToUpper());
            }
            catch (Exception e)
            {
                e.Log();
            }
        }

        /// <summary>
        /// Convert the ball By ball record to data record and perform operation more UI functionality.
        /// </summary>
        /// <param name="recType"></param>
        /// <param name="sigRec"></param>
        private void ShiftingTrackerEODSignalProcessing(byte recType, CommonTypes.EOD.TradeGuideSignalRecord sigRec)
        {
            try
            {
                char exchange = (char)sigRec.Exch;
                int token = sigRec.Code;
                // GetExchPosOnCode picks the exchange slot in _qInfoData from the exchange char
                // and code.
                int exchIndex = IntellectExtensions.GetExchPosOnCode(exchange, token);

                int iPos = _qInfoData[exchIndex].LocateScripByCode(token);

                // A token unknown to the scrip data is dropped without adding a row or a log line.
                if (iPos < 0) return;

                string Symbol = new string(_qInfoData[exchIndex].ScripData[iPos].Name, 0,
                                    _qInfoData[exchIndex].ScripData[iPos].NameLength);

                // Status arrives as a char buffer; trimming removes padding so the stored text can
                // match the listed codes.
                string newStaus = new string(sigRec.Status).Trim();

                // An existing row keeps its Symbol and StrategyName; only Status, Diff and the
                // entry rate change.
                DataRow drV = dtRealtyTrack.Rows.Find(new object[] { exchange, token, recType });
                if (drV != null)
                {
                    drV["Status"] = newStaus;
                    var diff = CalProfitPer(_qInfoData[exchIndex].ScripData[iPos].LastTickRate, sigRec.SignalRate, sigRec.Action);
                    drV["Diff"] = diff.ToString(_qInfoData[exchIndex].Precision);
                    drV["StrikeRateEntry"] = sigRec.StrikeRate.ToRoundFloat(0);
                }
                else
                {
                    var diff = CalProfitPer(_qInfoData[exchIndex].ScripData[iPos].LastTickRate, sigRec.SignalRate, sigRec.Action);
                    // Values follow the table's column order: Exchange, Reserved2, StrategyName,
                    // Token, Symbol, Status, Diff, StrikeRateEntry.
                    dtRealtyTrack.Rows.Add(exchange, recType, IntellectExtensions.GetStrategyName(recType), token, Symbol, newStaus, diff.ToString(_qInfoData[exchIndex].Precision), sigRec.StrikeRate.ToRoundFloat(0));
                }
                gridControl1.RefreshDataSource();

                // This runs after the real-time row is written so that the EOD row copies the new
                // values.
                UpdatedEODSignalTableStatus(exchange, token, recType);

            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// Check is new row required to added
        /// </summary>
        /// <param name="Exchange"></param>
        /// <param name="Token"></param>
        /// <param name="Status"></param>
        /// <returns></returns>
        private bool IsGetNewEODSignalRow(char Exchange, int Token, byte Status)
        {
            bool IsNewRow = true;
            if (dtRealtyTrack.Rows.Find(new object[] { Exchange, Token, Status }) != null)
            {
                IsNewRow = true;
            }
            return IsNewRow;
        }

        /// <summary>
        /// Following required operation at particular state to be occured
        /// </summary>
        /// <param name="Status"></param>
        /// <returns></returns>
        private bool checkSignalForEODState(string Status)
        {
            return lstEodSignalEntryChg.Contains(Status);
        }

        private string GetUpdatedEntryStatus(string Status1, string Status2)
        {
            bool result1 = false, result2 = false;

            result1 = checkSignalForEODState(Status1);
            result2 = checkSignalForEODState(Status2);

            // Both statuses must be listed codes. For example, E and S give RD, while E paired
            // with any unlisted status gives an empty string.
            if (result1 & result2)
            {
                return "RD";
            }
            return "";
        }

        /// <summary>
        /// On Entry or Exit Signal receive update entry symbol token mentioned HighLow status on updated
        /// </summary>
        /// <param name="Exchange"></param>
        /// <param name="Token"></param>
        /// <param name="Status"></param>
        private void UpdatedEODSignalTableStatus(char Exchange, int Token, int Status)
        {
            // Both tables are looked up with the same key. Nothing happens, including the log
            // line, unless both rows exist.
            DataRow drvEodSignalRTTrack = dtRealtyTrack.Rows.Find(new object[] { Exchange, Token, Status });
            DataRow drEodSignalTrack = dtEodTrack.Rows.Find(new object[] { Exchange, Token, Status });

            if (drvEodSignalRTTrack != null && drEodSignalTrack != null)
            {
                drEodSignalTrack["Status"] = drvEodSignalRTTrack.Field<string>("Status");
                drEodSignalTrack["Diff"] = drvEodSignalRTTrack.Field<float>("Diff");
                // Invert pairs the new entry status with the exit status already stored on the EOD
                // row.
                string status = GetUpdatedEntryStatus(drvEodSignalRTTrack.Field<string>("Status"), drEodSignalTrack.Field<string>("StatusSS"));
                drEodSignalTrack["Invert"] = status;
                drEodSignalTrack["StrikeRateEntry"] = drvEodSignalRTTrack.Field<float>("StrikeRateEntry");

                // Update_FileDiffLog uppercases the whole line. The log gets one line per sync,
                // whether or not any value changed.
                Update_FileDiffLog(string.Concat(DateTime.Now.ToString("MM/dd/yyyy  -  HH:mm:ss.sss"),
                                        " :: ", status.ToUpper(), " :: ", Exchange, " :: ", Token, " :: ",
                                        IntellectExtensions.GetStrategyName((byte)Status),
                                        " :: Symbol = ", drEodSignalTrack.Field<string>("Symbol"),
                                        " :: Entry = ", drvEodSignalRTTrack.Field<string>("Status"),
                                        " :: Entry Diff = ", drvEodSignalRTTrack.Field<float>("Diff").ToString(),
                                        " :: Exit = ", drEodSignalTrack.Field<string>("StatusSS"),
                                        " :: Exit Diff = ", drEodSignalTrack.Field<float>("ProfitLoss").ToString(),
                                        " :: Entry Rate = ", drvEodSignalRTTrack.Field<float>("StrikeRateEntry").ToString(),
                                        " :: Exit Rate = ", drEodSignalTrack.Field<float>("StrikeRateExit").ToString()));
                gridControl2.RefreshDataSource();
            }
        }

        /// <summary>
        /// Check the token and entry or exit state is available in data table then new entry or existing will be updated
        /// </summary>
        /// <param name="recType"></param>
        /// <param name="sigRec"></param>
        private void ShiftingTrackerEODSignal(byte recType, CommonTypes.EOD.TradeGuideSignalRecord sigRec)
        {
            try
            {
                char exchange = (char)sigRec.Exch;
                int token = sigRec.Code;
                int exchIndex = IntellectExtensions.GetExchPosOnCode(exchange, token);

                int iPos = _qInfoData[exchIndex].LocateScripByCode(token);
                if (iPos < 0) return;

                string Symbol = new string(_qInfoData[exchIndex].ScripData[iPos].Name, 0,
                                    _qInfoData[exchIndex].ScripData[iPos].NameLength);
                string status = new string(sigRec.Status).Trim();

                // There are three outcomes. An existing row with a listed status is updated, an
                // existing row with an unlisted status is removed, and a missing row is created
                // only for a listed status.
                DataRow drs = dtEodTrack.Rows.Find(new object[] { exchange, token, recType });
                if (drs != null)
                {
                    if (checkSignalForEODState(status))
                    {
                        drs["StatusSS"] = status;
                        drs["Invert"] = GetUpdatedEntryStatus(drs.Field<string>("Status"), status);
                        var diff = CalProfitPer(_qInfoData[exchIndex].ScripData[iPos].LastTickRate, sigRec.SignalRate, sigRec.Action);
                        // Exit Diff uses the same CalProfitPer formula as the entry Diff, against
                        // this signal's rate and the current last tick rate.
                        drs["ProfitLoss"] = diff.ToString(_qInfoData[exchIndex].Precision);
                        drs["StrikeRateExit"] = sigRec.StrikeRate.ToRoundFloat(0);
                        UpdatedEODSignalTableStatus(exchange, token, recType);
                    }
                    else
                    {
                        dtEodTrack.Rows.Remove(drs);
                        // AcceptChanges commits every pending change in the table, not only this
                        // removal.
                        dtEodTrack.AcceptChanges();
                    }
                }
                else if (checkSignalForEODState(status) && IsGetNewEODSignalRow(exchange, token, recType))
                {
                    // New rows start with placeholder entry values: Status E, Diff 0, entry rate 0
                    // and Invert RD. The sync call below replaces Status, Diff, entry rate and
                    // Invert when a real-time row with this key exists.
                    DataRow drNew = dtEodTrack.NewRow();

                    drNew["Exchange"] = exchange;
                    drNew["Reserved2"] = recType;
                    drNew["StrategyName"] = IntellectExtensions.GetStrategyName(recType);
                    drNew["Token"] = token;
                    drNew["Symbol"] = Symbol;
                    drNew["Status"] = "E";
                    drNew["StatusSS"] = status;
                    drNew["Diff"] = 0;
                    var diff = CalProfitPer(_qInfoData[exchIndex].ScripData[iPos].LastTickRate, sigRec.SignalRate, sigRec.Action);
                    drNew["ProfitLoss"] = diff.ToString(_qInfoData[exchIndex].Precision);
                    drNew["Invert"] = "RD";
                    drNew["StrikeRateEntry"] = 0;
                    drNew["StrikeRateExit"] = sigRec.StrikeRate.ToRoundFloat(0);
                    dtEodTrack.Rows.Add(drNew);

                    UpdatedEODSignalTableStatus(exchange, token, recType);
                }
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// Shifting tracker is data coming in MessageQ then invoke this method
        /// </summary>
        /// <param name="sigRec"></param>
        void ShiftingTracker_SignalDataOut(CommonTypes.EOD.TradeGuideSignalRecord sigRec)
        {
            // EOD mode only requires that the study row exists, whatever its loaded flag.
            if (!IsCurrentStrategyToBeLoaded(Convert.ToChar(sigRec.Exch), sigRec.Code, sigRec.Reserved2, StudyCheckMode.EOD))
                return;

            ShiftingTrackerEODSignal(sigRec.Reserved2, sigRec);
        }

        /// <summary>
        /// check EODSignal history contain Exchange, Token, Reserved2
        /// </summary>
        /// <param name="exch"></param>
        /// <param name="token"></param>
        /// <param name="reserved2"></param>
        /// <param name="GetIST"></param>
        /// <returns></returns>
        bool IsCurrentStrategyToBeLoaded(char exch, int token, int reserved2, StudyCheckMode GetIST)
        {
            // Both modes look up StudiesLoadedTable on the strategy form by the same three-value
            // key.
            switch (GetIST)
            {
                case StudyCheckMode.Shifting:
                    var drShifting = _myBroadCast.StrategyForm_Instance.StudiesLoadedTable.Rows.Find(new object[] { exch, token, reserved2 });
                    // Shifting mode returns true only while IsDataLoaded is false, so server
                    // replies stop being applied once the study is marked loaded.
                    if (drShifting != null)
                        return !drShifting.Field<bool>("IsDataLoaded"); //IsDataLoaded - False, LOAD NOT COMPLETE

                    return false;

                case StudyCheckMode.EOD:
                    var drEOD = _myBroadCast.StrategyForm_Instance.StudiesLoadedTable.Rows.Find(new object[] { exch, token, reserved2 });
                    return drEOD != null; // Data IS PRESENT IN LIST OF STUDIES TO BE LOADED

            }
            // Any other mode loads nothing.
            return false;
        }


        /// <summary>
        /// Form closing event for make close button work to Undock adn then Hide the form instead of closing.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void FormShiftingTracker_FormClosing(object sender, FormClosingEventArgs e)
        {
            gridView2.SaveLayoutToXml(gridLayoutFilPathChild);
            gridView1.SaveLayoutToXml(gridLayoutFilPath);
            // A user close is cancelled and the form hidden, so the tables, event handlers and this
            // instance stay alive; any other close really closes it. Layouts are saved on each close.
            if (e.CloseReason != CloseReason.UserClosing) return;
            e.Cancel = true;
            Hide();
            // After hiding, focus goes back to the owner form, if there is one.
            if (Owner != null) Owner.Select();
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Walks from the clicked item to its menu strip and then to SourceControl, which is
            // the grid passed to Show in gridView_PopupMenuShowing.
            GridControl gridControl = (GridControl)((ContextMenuStrip)((ToolStripMenuItem)sender).GetCurrentParent()).SourceControl;
            saveFileDialog1.InitialDirectory = BroadCastConverterObj.ExportFilePath;
            saveFileDialog1.Filter = "CSV Files(*.CSV)|*.CSV";
            saveFileDialog1.DefaultExt = ".CSV";
            // A cancelled dialog exports nothing.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                ((GridView)gridControl.MainView).ExportToCsv(saveFileDialog1.FileName);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only designer components are disposed here; the DataTables and the event
            // subscriptions on the broadcast object are left as they are.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds three tabs: Shifting Tracker with gridControl2 over a DataGridView, Log with the
        /// list box, and Real Time with gridControl1 over a DataGridView. It also wires the export
        /// menu item, FormClosing and Load. Both grid views are read-only, show an auto-filter row,
        /// and store all options and appearance in their saved layouts.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            dataGridView1 = new DataGridView();
            tabControl1 = new TabControl();
            tabPage1 = new TabPage();
            gridControl2 = new GridControl();
            gridView2 = new GridView();
            dataGridView2 = new DataGridView();
            tabPage2 = new TabPage();
            listBox1 = new ListBox();
            tabPage3 = new TabPage();
            gridControl1 = new GridControl();
            gridView1 = new GridView();
            splitter1 = new Splitter();
            contextMenuStrip1 = new ContextMenuStrip(components);
            toolStripMenuItem1 = new ToolStripMenuItem();
            saveFileDialog1 = new SaveFileDialog();
            ((ISupportInitialize)dataGridView1).BeginInit();
            tabControl1.SuspendLayout();
            tabPage1.SuspendLayout();
            ((ISupportInitialize)gridControl2).BeginInit();
            ((ISupportInitialize)gridView2).BeginInit();
            ((ISupportInitialize)dataGridView2).BeginInit();
            tabPage2.SuspendLayout();
            tabPage3.SuspendLayout();
            ((ISupportInitialize)gridControl1).BeginInit();
            ((ISupportInitialize)gridView1).BeginInit();
            contextMenuStrip1.SuspendLayout();
            SuspendLayout();
            //
            // dataGridView1
            //
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.AllowUserToOrderColumns = true;
            dataGridView1.AllowUserToResizeColumns = false;
            dataGridView1.AllowUserToResizeRows = false;
            dataGridView1.BackgroundColor = Color.Black;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dataGridView1.ColumnHeadersHeight = 42;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.Black;
            dataGridViewCellStyle2.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = Color.White;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = Color.White;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            dataGridView1.GridColor = Color.Black;
            dataGridView1.Location = new Point(3, 6);
            dataGridView1.MultiSelect = false;
            dataGridView1.Name = "dataGridView1";
            dataGridView1.ReadOnly = true;
            dataGridViewCellStyle3.BackColor = Color.Black;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle3.ForeColor = Color.White;
            dataGridViewCellStyle3.SelectionForeColor = Color.White;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.RowTemplate.DefaultCellStyle.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridView1.ScrollBars = ScrollBars.Vertical;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dataGridView1.Size = new Size(360, 404);
            dataGridView1.TabIndex = 0;
            //
            // tabControl1
            //
            tabControl1.Controls.Add(tabPage1);
            tabControl1.Controls.Add(tabPage2);
            tabControl1.Controls.Add(tabPage3);
            tabControl1.Dock = DockStyle.Fill;
            tabControl1.Location = new Point(0, 0);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(917, 439);
            tabControl1.TabIndex = 1;
            //
            // tabPage1
            //
            tabPage1.Controls.Add(gridControl2);
            tabPage1.Controls.Add(dataGridView2);
            tabPage1.Location = new Point(4, 22);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new Padding(3);
            tabPage1.Size = new Size(909, 413);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "Shifting Tracker";
            tabPage1.UseVisualStyleBackColor = true;
            //
            // gridControl2
            //
            gridControl2.Dock = DockStyle.Fill;
            gridControl2.Location = new Point(3, 3);
            gridControl2.LookAndFeel.SkinName = "Black";
            gridControl2.LookAndFeel.UseDefaultLookAndFeel = false;
            gridControl2.MainView = gridView2;
            gridControl2.Name = "gridControl2";
            gridControl2.Size = new Size(903, 407);
            gridControl2.TabIndex = 4;
            gridControl2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView2 });
            //
            // gridView2
            //
            gridView2.GridControl = gridControl2;
            gridView2.Name = "gridView2";
            gridView2.OptionsBehavior.AllowIncrementalSearch = true;
            gridView2.OptionsBehavior.Editable = false;
            gridView2.OptionsLayout.StoreAllOptions = true;
            gridView2.OptionsLayout.StoreAppearance = true;
            gridView2.OptionsView.ColumnAutoWidth = false;
            gridView2.OptionsView.ShowAutoFilterRow = true;
            gridView2.OptionsView.ShowGroupPanel = false;
            gridView2.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            gridView2.OptionsView.ShowPreviewRowLines = DevExpress.Utils.DefaultBoolean.True;
            //
            // dataGridView2
            //
            dataGridView2.AllowUserToAddRows = false;
            dataGridView2.AllowUserToDeleteRows = false;
            dataGridView2.AllowUserToOrderColumns = true;
            dataGridView2.AllowUserToResizeColumns = false;
            dataGridView2.AllowUserToResizeRows = false;
            dataGridView2.BackgroundColor = Color.Black;
            dataGridViewCellStyle4.BackColor = SystemColors.Control;
            dataGridViewCellStyle4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle4.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            dataGridView2.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            dataGridView2.ColumnHeadersHeight = 42;
            dataGridView2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = Color.Black;
            dataGridViewCellStyle5.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle5.ForeColor = Color.White;
            dataGridViewCellStyle5.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = Color.White;
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.False;
            dataGridView2.DefaultCellStyle = dataGridViewCellStyle5;
            dataGridView2.GridColor = Color.Black;
            dataGridView2.Location = new Point(3, 268);
            dataGridView2.MultiSelect = false;
            dataGridView2.Name = "dataGridView2";
            dataGridView2.ReadOnly = true;
            dataGridViewCellStyle6.BackColor = Color.Black;
            dataGridViewCellStyle6.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle6.ForeColor = Color.White;
            dataGridViewCellStyle6.SelectionForeColor = Color.White;
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.True;
            dataGridView2.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            dataGridView2.RowHeadersVisible = false;
            dataGridView2.RowTemplate.DefaultCellStyle.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridView2.ScrollBars = ScrollBars.Vertical;
            dataGridView2.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dataGridView2.Size = new Size(294, 142);
            dataGridView2.TabIndex = 1;
            //
            // tabPage2
            //
            tabPage2.Controls.Add(listBox1);
            tabPage2.Location = new Point(4, 22);
            tabPage2.Name = "tabPage2";
            tabPage2.Padding = new Padding(3);
            tabPage2.Size = new Size(909, 413);
            tabPage2.TabIndex = 1;
            tabPage2.Text = "Log";
            tabPage2.UseVisualStyleBackColor = true;
            //
            // listBox1
            //
            listBox1.BackColor = Color.Black;
            listBox1.Dock = DockStyle.Fill;
            listBox1.ForeColor = Color.Lime;
            listBox1.FormattingEnabled = true;
            listBox1.Location = new Point(3, 3);
            listBox1.Name = "listBox1";
            listBox1.Size = new Size(903, 407);
            listBox1.TabIndex = 0;
            //
            // tabPage3
            //
            tabPage3.Controls.Add(gridControl1);
            tabPage3.Controls.Add(dataGridView1);
            tabPage3.Location = new Point(4, 22);
            tabPage3.Name = "tabPage3";
            tabPage3.Padding = new Padding(3);
            tabPage3.Size = new Size(909, 413);
            tabPage3.TabIndex = 2;
            tabPage3.Text = "Real Time";
            tabPage3.UseVisualStyleBackColor = true;
            //
            // gridControl1
            //
            gridControl1.Dock = DockStyle.Fill;
            gridControl1.Location = new Point(3, 3);
            gridControl1.LookAndFeel.SkinName = "Black";
            gridControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            gridControl1.MainView = gridView1;
            gridControl1.Name = "gridControl1";
            gridControl1.Size = new Size(903, 407);
            gridControl1.TabIndex = 3;
            gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView1 });
            //
            // gridView1
            //
            gridView1.GridControl = gridControl1;
            gridView1.Name = "gridView1";
            gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            gridView1.OptionsBehavior.Editable = false;
            gridView1.OptionsLayout.StoreAllOptions = true;
            gridView1.OptionsLayout.StoreAppearance = true;
            gridView1.OptionsView.ColumnAutoWidth = false;
            gridView1.OptionsView.ShowAutoFilterRow = true;
            gridView1.OptionsView.ShowGroupPanel = false;
            gridView1.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            gridView1.OptionsView.ShowPreviewRowLines = DevExpress.Utils.DefaultBoolean.True;
            //
            // splitter1
            //
            splitter1.Location = new Point(0, 0);
            splitter1.Name = "splitter1";
            splitter1.Size = new Size(3, 439);
            splitter1.TabIndex = 2;
            splitter1.TabStop = false;
            //
            // contextMenuStrip1
            //
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { toolStripMenuItem1 });
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new Size(108, 26);
            //
            // toolStripMenuItem1
            //
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new Size(107, 22);
            toolStripMenuItem1.Text = "Export to CSV";
            toolStripMenuItem1.Click += toolStripMenuItem1_Click;
            //
            // FormShiftingTracker
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Black;
            ClientSize = new Size(917, 439);
            Controls.Add(splitter1);
            Controls.Add(tabControl1);
            Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Name = "FormShiftingTracker";
            Text = "Shifting Tracker";
            FormClosing += FormShiftingTracker_FormClosing;
            Load += FormShiftingTracker_Load;
            ((ISupportInitialize)dataGridView1).EndInit();
            tabControl1.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            ((ISupportInitialize)gridControl2).EndInit();
            ((ISupportInitialize)gridView2).EndInit();
            ((ISupportInitialize)dataGridView2).EndInit();
            tabPage2.ResumeLayout(false);
            tabPage3.ResumeLayout(false);
            ((ISupportInitialize)gridControl1).EndInit();
            ((ISupportInitialize)gridView1).EndInit();
            contextMenuStrip1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
