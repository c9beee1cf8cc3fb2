// The trade-guide signal tracker's own names that no file of the first commit declares: the codes
// its records and requests carry, the small helper objects its handlers create, and the handlers
// its grid wiring names. Each value is read from the code that uses it (see the comments).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace HelperUtility
{
    public partial class TradeGuideSignalTracker
    {
        /// <summary>The marker that joins the fields of an order message.</summary>
        internal static class TradeGuideConstants
        {
            internal const string C_SEPERATOR = "|";
        }

        /// <summary>
        /// SaveTGSClientStockSelection.ExecutionType: 0 sends nothing (FindEligibleSelections
        /// skips it), 1 is the direct order, 2 the one that waits for the strategy list.
        /// </summary>
        internal enum TNewExecTypes : byte
        {
            Execution_Type_None = 0,
            Execution_Type_Direct = 1,
            Execution_Type_Approved = 2
        }

        /// <summary>The same execution types under the names the cash and futures legs use.</summary>
        internal enum eExecType : byte
        {
            TWSExecution = TNewExecTypes.Execution_Type_Direct,
            IWellExecution = TNewExecTypes.Execution_Type_Approved
        }

        /// <summary>SaveTGSClientStockSelection.CashType, in the order of cashTypeLabels.</summary>
        internal enum TNewCashType : byte
        {
            CashValue = 0,
            RiskAmount = 1,
            FreeQty = 2
        }

        /// <summary>
        /// The request type SaveTPToServer sends: 0 saves every row, 3 clears them, 4 the rows
        /// zeroed on load; a target hit and a custom stop-loss hit take the two codes between.
        /// </summary>
        internal enum TNewTPSL_Types : byte
        {
            Target = 1,
            SL_Only = 2
        }

        /// <summary>SaveTGSClientStockSelection.OrderWindow, in the order of exclusionList.</summary>
        internal enum TGS_WindowType : byte
        {
            BuyWindow = 0,
            SellWindow = 1,
            MIXWindow = 2,
            Custom = 3,
            Both = 4
        }

        /// <summary>The four texts ResolveOrderAction gives: a closed or an open ("Show") buy or sell.</summary>
        internal static class TGSSigStatus
        {
            internal const string BuySignal = "B";
            internal const string SellSignal = "S";
            internal const string MB = "BShow";
            internal const string MS = "SShow";
        }

        /// <summary>BroadCastConverterObj.TWSClientType: 0 serves every client.</summary>
        internal enum TWSClientType
        {
            AllClients = 0
        }

        /// <summary>
        /// The same client type, compared with the int field as it stands: None is the hub's value
        /// until the broker API gives it a role (BroadCastConverterObj sets -1).
        /// </summary>
        internal static class ClientTypeConnectedTo
        {
            internal const int None = -1;
        }

        /// <summary>
        /// The sell strategies that may open a position without lots. Their codes are not in the
        /// sources; none of them is one of the five strategy codes 63 to 67.
        /// </summary>
        internal enum ActiveStrategyID
        {
            EXPIRY_SELL,
            EXPIRY_SELL_MINIFUT,
            POSITIONAL_SELL,
            POSITIONAL_SELL_MINIFUT
        }

        /// <summary>The EOD server requests the tracker sends under a name (replies 80 and 78 answer them).</summary>
        internal enum TCustomReqType : byte
        {
            TGS_LoadStockSelection = 80
        }

        internal enum RequestResponseType : byte
        {
            TradePlannerSaveReq = 78
        }

        /// <summary>The segment names the trading planner summary counts lots by.</summary>
        internal enum SegmentType
        {
            INDICES,
            CURRENCY,
            COMMODITY
        }

        /// <summary>
        /// The markers a numeric cell's text starts with when it shows an overbought or oversold
        /// state, and the filter a click on such a cell sets ({0} the field, {1} the value). The
        /// markers' texts are not in the sources: each holds its own name.
        /// </summary>
        internal static class MyGlobals
        {
            internal const string OVER_SOLD = "OVER_SOLD";
            internal const string OVER_BOUGHT = "OVER_BOUGHT";
            internal const string OVER_SOLD_NEG = "OVER_SOLD_NEG";
            internal const string OVER_BOUGHT_NEG = "OVER_BOUGHT_NEG";
            internal const string OVER_BOUGHT_NO = "OVER_BOUGHT_NO";
            internal const string SET_FILTER = "[{0}] = '{1}'";
        }

        /// <summary>The actions the filter editor offers for DisplayAction.</summary>
        private List<string> Strategy = new List<string> { TGSHelper.SignalStatus.BUY, TGSHelper.SignalStatus.SELL, TGSHelper.SignalStatus.EXIT };

        /// <summary>A combo entry: the key shown, the value kept.</summary>
        internal sealed class KeyValueItem<TKey, TValue>
        {
            public KeyValueItem(TKey key, TValue value)
            {
                Key = key;
                Value = value;
            }

            public TKey Key { get; }

            public TValue Value { get; }
        }

        /// <summary>The underlying tokens of the MCX and NSE currency selections, and the future contracts that match them.</summary>
        private sealed class ExchangeTokens
        {
            public HashSet<int> McxULTokens;
            public HashSet<int> NseCdULTokens;

            internal bool MatchesFutureRecord(ScripData_Record r)
            {
                return IsFuture(r) && McxULTokens.Contains(r.ULToken);
            }

            internal bool MatchesCurrencyRecord(ScripData_Record r)
            {
                return IsFuture(r) && NseCdULTokens.Contains(r.ULToken);
            }

            // A future is a derivative record (the OFIS types ExchDataForIQS ranks contracts by)
            // that is neither call nor put.
            private static bool IsFuture(ScripData_Record r)
            {
                return (r.OFISType == 1 || r.OFISType == 3 || r.OFISType == 6 || r.OFISType == 8) && r.CPType <= 0;
            }
        }

        /// <summary>The scrip names of the stock selection, offered as the search box's completion.</summary>
        private sealed class SearchSuggestions
        {
            public TradeGuideSignalTracker SearchTracker;
            public List<string> SearchField;

            internal void ApplySearchSuggestions()
            {
                AutoCompleteStringCollection source = new AutoCompleteStringCollection();
                source.AddRange(SearchField.ToArray());
                SearchTracker.searchBox.AutoCompleteCustomSource = source;
            }
        }

        /// <summary>Asks the client for the ratings of a training and sends them to the EOD server.</summary>
        private sealed class FeedbackSubmitter
        {
            public string clientCode;
            public string dateOfTraining;
            public string timeofTraining;
            public string trainerName;
            public TradeGuideSignalTracker FeedbackTracker;

            internal void ShowFeedbackDialog()
            {
                using (frmFeedback feedback = new frmFeedback(clientCode, dateOfTraining, timeofTraining, trainerName))
                {
                    feedback.ShowDialog(FeedbackTracker);
                    FeedbackTracker.broadCastConverter.SentTGSClientFeedback(clientCode, (short)feedback.TrainingRate, (short)feedback.TrainerRate, (short)feedback.FeedbackRate);
                }
            }
        }

        /// <summary>
        /// The row values RefreshSignalGrid has worked out for the client, shared by every
        /// GridRowWriter of one refresh; Count is the index of the next row.
        /// </summary>
        private sealed class GridRowData
        {
            public TradeGuideSignalTracker Tracker;
            public string GetClientCode;
            public string GetOrderWindow;
            public string GetCashType;
            public double GetCashAmt;
            public string GetExpiry;
            public int GetFutureLots;
            public string GetExitMethod;
            public double GetExitMethodValue;
            public string DisplayFormat;
            public double GetTarget;
            public double SL;
            public string GetExecutionType;
            public string GetTargetString;
            public int Count;
        }

        private sealed partial class GridRowWriter
        {
            public GridRowData RowData;
            public TGSHelper.StockSelection item;
            public string signal;
        }

        /// <summary>The writer of one signal grid row, with the values worked out for it.</summary>
        private static GridRowWriter NewRowWriter(GridRowData rowData, TGSHelper.StockSelection item, string signal, string orderWindow, string cashType, double cashAmt, string expiry, int futureLots, string exitMethod, double exitMethodValue, string displayFormat, double target, double sl, string executionType, string targetString)
        {
            rowData.GetOrderWindow = orderWindow;
            rowData.GetCashType = cashType;
            rowData.GetCashAmt = cashAmt;
            rowData.GetExpiry = expiry;
            rowData.GetFutureLots = futureLots;
            rowData.GetExitMethod = exitMethod;
            rowData.GetExitMethodValue = exitMethodValue;
            rowData.DisplayFormat = displayFormat;
            rowData.GetTarget = target;
            rowData.SL = sl;
            rowData.GetExecutionType = executionType;
            rowData.GetTargetString = targetString;
            return new GridRowWriter { RowData = rowData, item = item, signal = signal };
        }

        /// <summary>The 27 positional fields of the signal posted to the web service.</summary>
        internal sealed class SignalPayload<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23, T24, T25, T26, T27>
        {
            public SignalPayload(T1 item1, T2 item2, T3 item3, T4 item4, T5 item5, T6 item6, T7 item7, T8 item8, T9 item9, T10 item10, T11 item11, T12 item12, T13 item13, T14 item14, T15 item15, T16 item16, T17 item17, T18 item18, T19 item19, T20 item20, T21 item21, T22 item22, T23 item23, T24 item24, T25 item25, T26 item26, T27 item27)
            {
                Item1 = item1; Item2 = item2; Item3 = item3; Item4 = item4; Item5 = item5; Item6 = item6; Item7 = item7; Item8 = item8; Item9 = item9;
                Item10 = item10; Item11 = item11; Item12 = item12; Item13 = item13; Item14 = item14; Item15 = item15; Item16 = item16; Item17 = item17; Item18 = item18;
                Item19 = item19; Item20 = item20; Item21 = item21; Item22 = item22; Item23 = item23; Item24 = item24; Item25 = item25; Item26 = item26; Item27 = item27;
            }

            public T1 Item1 { get; } public T2 Item2 { get; } public T3 Item3 { get; } public T4 Item4 { get; } public T5 Item5 { get; } public T6 Item6 { get; }
            public T7 Item7 { get; } public T8 Item8 { get; } public T9 Item9 { get; } public T10 Item10 { get; } public T11 Item11 { get; } public T12 Item12 { get; }
            public T13 Item13 { get; } public T14 Item14 { get; } public T15 Item15 { get; } public T16 Item16 { get; } public T17 Item17 { get; } public T18 Item18 { get; }
            public T19 Item19 { get; } public T20 Item20 { get; } public T21 Item21 { get; } public T22 Item22 { get; } public T23 Item23 { get; } public T24 Item24 { get; }
            public T25 Item25 { get; } public T26 Item26 { get; } public T27 Item27 { get; }
        }

        /// <summary>
        /// Registers the five signal panels (their Tag is their place, as LoadSettings reads it)
        /// and the splitters between them, which ArrangeProducts lays out.
        /// </summary>
        private void InitializePanels()
        {
            Panel[] panels = { chartHost, bottomPanel, panelTwo, fourthPanel, alertPanel };
            for (int i = 0; i < panels.Length; i++)
            {
                panels[i].Tag = i;
                prdList[panels[i].Name] = panels[i];
            }
            splitters.AddRange(new[] { chartControls, sideSplitter, panelTwoControls, headerBar });
        }

        /// <summary>Whether the panel of the product at this place (FrmSetting's list) is shown.</summary>
        internal bool IsProductShown(int index)
        {
            return prdList.Values.ElementAt(index).Visible;
        }

        /// <summary>Shows or hides the panel of the product at this place.</summary>
        internal void ShowProduct(int index, bool show)
        {
            Panel panel = prdList.Values.ElementAt(index);
            if (panel.Visible != show)
                ShowHideProductWithSplitter(panel, show);
        }

        /// <summary>
        /// The buy or sell message of a signal for the host: the MO exchange, the scrip name, the
        /// rate and the code, as BuildSignalMessage writes it for a signal record.
        /// </summary>
        private string GetMessageOutQueueString(TGSSignalBase signal)
        {
            int code = signal.ScripCode;
            if (code >= 26000 && code <= 26099)
                code = exchangeData[1].GetFutureContracts(code, 0).Code;
            int pos = signal.Exch.GetExchPosOnCode(code);
            string scname = exchangeData[pos].GetScripNameByCode(code).ToString();
            int moPos = (int)((TNewExchangesIntellect)pos).ToMOExchange();
            return moPos.ToString() + TradeGuideConstants.C_SEPERATOR + scname + TradeGuideConstants.C_SEPERATOR + signal.EntryPrice.ToString() + TradeGuideConstants.C_SEPERATOR + code.ToString();
        }

        /// <summary>A right click focuses the row under the mouse, so the menu acts on it.</summary>
        private void OnGridMouseDown(object sender, MouseEventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null || e.Button != MouseButtons.Right)
                return;
            GridHitInfo hitInfo = view.CalcHitInfo(e.Location);
            if (hitInfo.InRow)
            {
                // The row's menu opens only while a row is pending (OnGridMenuOpening).
                view.FocusedRowHandle = hitInfo.RowHandle;
                pendingMenuIndex = hitInfo.RowHandle;
            }
        }

        /// <summary>The filter editor of a view offers the tracker's own value editors.</summary>
        private void OnFilterEditorCreated(object sender, FilterControlEventArgs e)
        {
            e.FilterControl.ShowValueEditor += ShowFilterValueEditor;
        }

        /// <summary>
        /// Files saved before the version marker hold bare records of a shorter layout; the
        /// record size that divides the file tells which. Each record is widened to the current
        /// layout and the file is written again behind the marker, the stream left at its first
        /// record.
        /// </summary>
        private void OldVersion(ref FileStream fs, int version)
        {
            long length = fs.Length;
            Type[] layouts = { typeof(SaveTGSClientStockSelection_ver190), typeof(SaveTGSClientStockSelection_ver180), typeof(SaveTGSClientStockSelection_1_8_0) };
            Type layout = layouts.FirstOrDefault(t => length % Marshal.SizeOf(t) == 0) ?? layouts[0];
            int size = Marshal.SizeOf(layout);
            byte[] buffer = new byte[size];
            List<SaveTGSClientStockSelection> records = new List<SaveTGSClientStockSelection>();
            fs.Position = 0;
            while (fs.Read(buffer, 0, size) == size)
            {
                SaveTGSClientStockSelection rec = default(SaveTGSClientStockSelection);
                rec.TargetHitFlag = 'N';
                if (layout == typeof(SaveTGSClientStockSelection_ver190))
                {
                    var old = buffer.ToStructure<SaveTGSClientStockSelection_ver190>();
                    rec.Exch = old.Exch; rec.ScripCode = old.ScripCode; rec.ClientCodeLen = old.ClientCodeLen; rec.ClientCode = old.ClientCode;
                    rec.SegmentLen = old.SegmentLen; rec.Segment = old.Segment; rec.StrategyType = old.StrategyType; rec.OrderWindow = old.OrderWindow;
                    rec.CashType = old.CashType; rec.CashAmt = old.CashAmt; rec.Expiry = old.Expiry; rec.FutureLots = old.FutureLots; rec.ExitMethod = old.ExitMethod;
                    rec.ExitMethodValue = old.ExitMethodValue; rec.ExecutionType = old.ExecutionType; rec.Target = old.Target; rec.TargetHitFlag = old.TargetHitFlag;
                    rec.TargetSignalTime = old.TargetSignalTime;
                }
                else if (layout == typeof(SaveTGSClientStockSelection_ver180))
                {
                    var old = buffer.ToStructure<SaveTGSClientStockSelection_ver180>();
                    rec.Exch = old.Exch; rec.ScripCode = old.ScripCode; rec.ClientCodeLen = old.ClientCodeLen; rec.ClientCode = old.ClientCode;
                    rec.SegmentLen = old.SegmentLen; rec.Segment = old.Segment; rec.StrategyType = old.StrategyType; rec.OrderWindow = old.OrderWindow;
                    rec.CashType = old.CashType; rec.CashAmt = old.CashAmt; rec.Expiry = old.Expiry; rec.FutureLots = old.FutureLots; rec.ExitMethod = old.ExitMethod;
                    rec.ExitMethodValue = old.ExitMethodValue; rec.ExecutionType = old.ExecutionType; rec.Target = old.Target; rec.TargetHitFlag = old.TargetHitFlag;
                }
                else
                {
                    var old = buffer.ToStructure<SaveTGSClientStockSelection_1_8_0>();
                    rec.Exch = old.Exch; rec.ScripCode = old.ScripCode; rec.ClientCodeLen = old.ClientCodeLen; rec.ClientCode = old.ClientCode;
                    rec.SegmentLen = old.SegmentLen; rec.Segment = old.Segment; rec.StrategyType = old.StrategyType; rec.OrderWindow = old.OrderWindow;
                    rec.CashType = old.CashType; rec.CashAmt = old.CashAmt; rec.Expiry = old.Expiry; rec.FutureLots = old.FutureLots; rec.ExitMethod = old.ExitMethod;
                    rec.ExitMethodValue = old.ExitMethodValue; rec.ExecutionType = old.ExecutionType; rec.Target = old.Target;
                }
                records.Add(rec);
            }
            fs.SetLength(0);
            fs.Write(BitConverter.GetBytes(version), 0, Marshal.SizeOf(typeof(int)));
            foreach (SaveTGSClientStockSelection rec in records)
                fs.Write(rec.ToByteArray(), 0, Marshal.SizeOf(typeof(SaveTGSClientStockSelection)));
            fs.Flush();
            fs.Position = Marshal.SizeOf(typeof(int));
        }
    }

    /// <summary>The corporate actions of the focused signal's scrip, in a table.</summary>
    internal class FormCorporateAction : Form
    {
        private readonly DataGridView actionsGrid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, Name = "actionsGrid" };

        public FormCorporateAction()
        {
            Controls.Add(actionsGrid);
            ClientSize = new System.Drawing.Size(480, 240);
            StartPosition = FormStartPosition.CenterParent;
        }

        internal void DisplayCorpActionDetails(DataTable corpActions, string scripName)
        {
            actionsGrid.DataSource = corpActions;
            Text = scripName;
        }
    }

    /// <summary>
    /// Copies a report to the network drive that Constants.networkCredentials names
    /// (\\ServerIP\file); false when no drive is set or the copy fails.
    /// </summary>
    internal static class NetworkFileUploader
    {
        internal static bool FileUpload(string filePath)
        {
            try
            {
                string server = Constants.networkCredentials.ServerIP;
                if (string.IsNullOrEmpty(server) || !File.Exists(filePath))
                    return false;
                File.Copy(filePath, @"\\" + server + @"\" + Path.GetFileName(filePath), true);
                return true;
            }
            catch (Exception ex)
            {
                ex.Log();
                return false;
            }
        }
    }
}
