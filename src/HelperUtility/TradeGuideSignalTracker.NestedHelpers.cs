/*
 * Helpers nested in TradeGuideSignalTracker for filling signalGrid and picking contracts.
 * GridRowWriter.WriteRow and RowWriteContext.AddRow each append one signal row. Each then makes
 * two pairs of columns read-only when the row's upper-cased segment is in historyItems or
 * pendingNames, and advances a Count that serves as the index of the next row. The five forwarder
 * classes keep an owner and a sender and pass the sender to PlaceOrderFromMenu. ContractMatcher
 * tests scrip records for a symbol, a CP type and an unexpired OFIS type 2 or 4, and measures how
 * far a strike lies from its parameter value.
 */
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace HelperUtility
{
    public partial class TradeGuideSignalTracker : DockContent
    {
        private sealed partial class GridRowWriter
        {
            /// <summary>
            /// Any exception is swallowed; if it occurs before the last step, Count is not
            /// advanced.
            /// </summary>
            internal void WriteRow()
            {
                try
                {
                    // The row is filled before it is added, as Rows.Add(values) does on .NET: Mono
                    // raises RowsAdded (PopulateRowComboBox reads the row) before it fills the cells.
                    DataGridViewRow row = new DataGridViewRow();
                    // Values are given in the grid's column order, with ScripCode converted to an
                    // int.
                    row.CreateCells(RowData.Tracker.signalGrid, RowData.GetClientCode, item.StockName, item.Sector, item.Exch, item.Segment, RowData.GetOrderWindow, RowData.GetCashType, RowData.GetCashAmt, RowData.GetExpiry, RowData.GetFutureLots, RowData.GetExitMethod, RowData.GetExitMethodValue.ToString(RowData.DisplayFormat), RowData.GetTarget.ToString(RowData.DisplayFormat), RowData.SL.ToString(RowData.DisplayFormat), RowData.GetExecutionType, Convert.ToInt32(item.ScripCode), RowData.GetTargetString, signal);
                    RowData.Tracker.signalGrid.Rows.Add(row);
                    // RowData.Count is used as the new row's index, so it has to equal the row
                    // count the grid had before this add.
                    if (RowData.Tracker.historyItems.Contains(item.Segment.ToUpper()))
                    {
                        RowData.Tracker.signalGrid[StringResources.Strings.GetString(163974), RowData.Count].ReadOnly = true;
                        RowData.Tracker.signalGrid[StringResources.Strings.GetString(163934), RowData.Count].ReadOnly = true;
                    }
                    // The same check against pendingNames locks a different pair of columns.
                    if (RowData.Tracker.pendingNames.Contains(item.Segment.ToString().ToUpper()))
                    {
                        RowData.Tracker.signalGrid[StringResources.Strings.GetString(163832), RowData.Count].ReadOnly = true;
                        RowData.Tracker.signalGrid[StringResources.Strings.GetString(163890), RowData.Count].ReadOnly = true;
                    }
                    // Count advances only after the row and its read-only flags are set.
                    RowData.Count++;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Captures the values for one row write; the cells that vary per client come from the
        /// clientSelections record at rowIndex.
        /// </summary>
        private sealed class RowWriteContext
        {
            public TradeGuideSignalTracker owner;
            public string StockName;
            public string StockSector;
            public string GetOrderWindow;
            public string GetCashType;
            public string GetExpiry;
            public string GetExitMethod;
            public double GetTarget;
            public string FormatToDisplay;
            public double SLPcnt;
            public string GetExecutionType;
            public string GetTargetString;
            public string signal;
            public int Count;
            public int rowIndex;
            public MethodInvoker AddRowInvoker;
            public MethodInvoker AddRowAltInvoker;

            internal void AddRow()
            {
                var record = owner.clientSelections[rowIndex];
                // Record strings are char buffers with an explicit length; segment is built once
                // and used both for the cell and for the two lookups.
                string segment = new string(record.Segment, 0, (int)record.SegmentLen);
                // ExitMethodValue uses "#.00", so 2.5 shows as 2.50 and 0.5 as .50, with no
                // leading zero.
                owner.signalGrid.Rows.Add(new object[]
                {
                    new string(record.ClientCode, 0, (int)record.ClientCodeLen),
                    StockName,
                    StockSector,
                    record.Exch,
                    segment,
                    GetOrderWindow,
                    GetCashType,
                    record.CashAmt,
                    GetExpiry,
                    record.FutureLots,
                    GetExitMethod,
                    record.ExitMethodValue.ToString("#.00"),
                    GetTarget.ToString(FormatToDisplay),
                    SLPcnt.ToString(FormatToDisplay),
                    GetExecutionType,
                    record.ScripCode,
                    GetTargetString,
                    signal
                });
                // As in WriteRow, Count stands for the new row's index.
                if (owner.historyItems.Contains(segment.ToUpper()))
                {
                    owner.signalGrid[StringResources.Strings.GetString(163974), Count].ReadOnly = true;
                    owner.signalGrid[StringResources.Strings.GetString(163934), Count].ReadOnly = true;
                }
                if (owner.pendingNames.Contains(segment.ToUpper()))
                {
                    owner.signalGrid[StringResources.Strings.GetString(163832), Count].ReadOnly = true;
                    owner.signalGrid[StringResources.Strings.GetString(163890), Count].ReadOnly = true;
                }
                Count++;
            }

            /// <summary>
            /// Behaves exactly like AddRow.
            /// </summary>
            internal void AddRowCopy()
            {
                AddRow();
            }
        }

        /// <summary>
        /// Keeps the sender for a later call into PlaceOrderFromMenu; the four classes below do the
        /// same.
        /// </summary>
        private sealed class SenderForwarderA
        {
            public TradeGuideSignalTracker owner;
            public object sender;

            internal void Forward()
            {
                owner.PlaceOrderFromMenu(sender);
            }
        }

        private sealed class RowRefreshContext
        {
            public TradeGuideSignalTracker owner;
            public object sender;

            internal void Forward()
            {
                owner.PlaceOrderFromMenu(sender);
            }
        }

        private sealed class SenderForwarderC
        {
            public TradeGuideSignalTracker owner;
            public object sender;

            internal void Forward()
            {
                owner.PlaceOrderFromMenu(sender);
            }
        }

        private sealed class GridRefreshContext
        {
            public TradeGuideSignalTracker owner;
            public object sender;

            internal void Forward()
            {
                owner.PlaceOrderFromMenu(sender);
            }
        }

        private sealed class ColumnRefreshContext
        {
            public TradeGuideSignalTracker owner;
            public object sender;

            internal void Forward()
            {
                owner.PlaceOrderFromMenu(sender);
            }
        }

        private sealed class ContractMatcher
        {
            public string Symbol;
            public int CpType;
            public float parameter;

            internal bool IsMatch(ScripData_Record item)
            {
                // The name match is exact and case-sensitive over the first NameLength characters.
                if (new string(item.Name, 0, (int)item.NameLength) == Symbol && item.CPType == CpType)
                {
                    // Only OFIS types 2 and 4 can match; every other type returns false.
                    if (item.OFISType == 2 || item.OFISType == 4)
                    {
                        // Only dates are compared, so a contract expiring today still matches.
                        return IntellectExtensions.ToDateTime(item.ExpiryDate).Date >= DateTime.Now.Date;
                    }
                }
                return false;
            }

            internal float StrikeDistance(ScripData_Record item)
            {
                // Absolute gap, e.g. strike 18050 against 18000 gives 50.
                return Math.Abs(item.StrikePrice - parameter);
            }
        }
    }
}
