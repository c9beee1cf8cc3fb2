/*
 * Stores trade-signal records in an in-memory DataTable and queries them with DataTable filter
 * expressions. Callers add rows from IDataSetColumns objects, stamp exit times on matching rows
 * and select rows by filter. A second table with the same columns except the last is scratch space
 * for testing a filter against only the most recently added row. Before each Select, every '&' in
 * the filter becomes "and", and any filter containing an uppercase 'H' gets " or Action = 'buy'"
 * appended. ApplyFilterCount reads the last row, so PopulateData must have added at least one row
 * first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;


namespace HelperUtility
{
    class MyParser
    {
        /// <summary>
        /// Holds 28 columns. PopulateData passes 27 values, one per column up to CustomSLPer, so
        /// Reserved gets no value from it.
        /// </summary>
        internal DataTable MydataSet;
        /// <summary>
        /// Has the same columns as MydataSet without Reserved. ImportRow copies values by column
        /// name, so the rows stay compatible.
        /// </summary>
        internal DataTable newSignalTable;
        public MyParser()
        {
            MydataSet = new DataTable();
            MydataSet.Columns.AddRange(
            new DataColumn[] { 
             new DataColumn("Action", typeof(string)),
            new DataColumn("Name", typeof(string)),
            new DataColumn("EntryPrice", typeof(float)),
            new DataColumn("StopLoss", typeof(float)),
            new DataColumn("CMP", typeof(float)),
            new DataColumn("ExitPrice", typeof(float)),
            new DataColumn("PeakPrice", typeof(float)),
            new DataColumn("PeakProfitPer", typeof(float)),
            new DataColumn("ProfitPer", typeof(float)),
            new DataColumn("RiskReward", typeof(float)),
            new DataColumn("PeakRiskReward", typeof(float)),
            new DataColumn("Status", typeof(string)),
            new DataColumn("EntryTime", typeof(int)),
            new DataColumn("ExitTime", typeof(int)),
            new DataColumn("StopLossPer", typeof(float)),
            new DataColumn("ExchChar", typeof(char)),
            new DataColumn("ScripCode", typeof(int)),
            new DataColumn("Strategy", typeof(byte)),
            new DataColumn("StatusLength", typeof(byte)),
            new DataColumn("EntryStopLoss", typeof(float)),
            new DataColumn("SignalRate", typeof(float)),
            new DataColumn("High_Conviction", typeof(string)),
            new DataColumn("LowPrice", typeof(float)),
            new DataColumn("TargetEnter", typeof(float)),
            new DataColumn("StrikeRate", typeof(byte)),
            new DataColumn("CustomSL",typeof(float)),
            new DataColumn("CustomSLPer",typeof(float)),
            new DataColumn("Reserved",typeof(byte))});

            newSignalTable = new DataTable();
            newSignalTable.Columns.AddRange(
             new DataColumn[] { 
             new DataColumn("Action", typeof(string)),
            new DataColumn("Name", typeof(string)),
            new DataColumn("EntryPrice", typeof(float)),
            new DataColumn("StopLoss", typeof(float)),
            new DataColumn("CMP", typeof(float)),
            new DataColumn("ExitPrice", typeof(float)),
            new DataColumn("PeakPrice", typeof(float)),
            new DataColumn("PeakProfitPer", typeof(float)),
            new DataColumn("ProfitPer", typeof(float)),
            new DataColumn("RiskReward", typeof(float)),
            new DataColumn("PeakRiskReward", typeof(float)),
            new DataColumn("Status", typeof(string)),
            new DataColumn("EntryTime", typeof(int)),
            new DataColumn("ExitTime", typeof(int)),
            new DataColumn("StopLossPer", typeof(float)),
            new DataColumn("ExchChar", typeof(char)),
            new DataColumn("ScripCode", typeof(int)),
            new DataColumn("Strategy", typeof(byte)),
            new DataColumn("StatusLength", typeof(byte)),
            new DataColumn("EntryStopLoss", typeof(float)),
            new DataColumn("SignalRate", typeof(float)),
            new DataColumn("High_Conviction", typeof(string)),
            new DataColumn("LowPrice", typeof(float)),
            new DataColumn("TargetEnter", typeof(float)),
            new DataColumn("StrikeRate", typeof(byte)),
            new DataColumn("CustomSL",typeof(float)),
            new DataColumn("CustomSLPer",typeof(float))});
        }
        /// <summary>
        /// A null object adds nothing. Rows.Add maps values by position, so this array's order must
        /// match the column order above.
        /// </summary>
        internal void PopulateData(IDataSetColumns obj)
        {
            if (obj == null)
            {
                return;
            }
            MydataSet.Rows.Add(new object[] { obj.Action, obj.Name, obj.EntryPrice,obj.StopLoss,
            obj.CMP,obj.ExitPrice,obj.PeakPrice,obj.PeakProfitPer,obj.ProfitPer,obj.RiskReward,obj.PeakRiskReward,
            obj.Status, obj.EntryTime, obj.ExitTime, obj.StopLossPer, obj.ExchChar,obj.ScripCode,obj.Strategy,
            obj.StatusLength,obj.EntryStopLoss,obj.SignalRate,obj.High_Conviction,
            obj.LowPrice,obj.TargetEnter,obj.StrikeRate,obj.CustomSL,obj.CustomSLPer });
        }
        /// <summary>
        /// Matches rows by exchange character, strategy and scrip code, and overwrites only rows
        /// whose ExitTime is still 0. With two matches holding 0 and 915 and ExitTime 1000, only
        /// the first becomes 1000. Any exception is swallowed, which leaves the rows not yet
        /// reached unchanged.
        /// </summary>
        internal void UpdateExitTime(char Exch, int Strategy, int ScripCode, int ExitTime)
        {
            try
            {
                DataRow[] selectedRows = MydataSet.Select("ExchChar = " + "'" + Exch + "'" + " AND Strategy = " + "" + Strategy + "" +
                    " AND ScripCode = " + ScripCode);
                for (int i = 0; i < selectedRows.Length; i++)
                {
                    DataRow drow = selectedRows[i];
                    if (Convert.ToInt32(drow["ExitTime"]) == 0)
                        drow["ExitTime"] = ExitTime;
                }
                // Commits the edits, so every row's state returns to Unchanged.
                MydataSet.AcceptChanges();
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// Returns 0 or 1: whether the newest row in MydataSet matches the expression. On an empty
        /// table, Rows[Count - 1] throws.
        /// </summary>
        public int ApplyFilterCount(string Expression)
        {
            DataRow lastElement = MydataSet.Rows[MydataSet.Rows.Count - 1];
            // Clearing first keeps exactly one row in the scratch table, so earlier imports never
            // add to the count.
            newSignalTable.Clear();
            newSignalTable.ImportRow(lastElement);
            // Convert to Proper expression before Datatable select eg. & to and.
            if (Expression.Contains("&"))
            {
                Expression = Expression.Replace("&", "and");
            }

            // The check is case-sensitive and matches any 'H', including column names.
            // "High_Conviction = 'Y' & ProfitPer > 2" becomes "High_Conviction = 'Y' and ProfitPer
            // > 2 or Action = 'buy'". AND binds tighter than OR, so any buy row also matches.
            if (Expression.Contains("H"))
            {
                Expression = Expression + " or Action = 'buy'";
            }
            DataRow[] selectedSignal = newSignalTable.Select(Expression);
            if (selectedSignal == null)
                return 0;
            return selectedSignal.Length;

        }
        /// <summary>
        /// Applies the same rewrites as ApplyFilterCount, but over the whole table. The returned
        /// rows are the live rows of MydataSet.
        /// </summary>
        internal DataRow[] ApplyFilter(string Expression)
        {
            // Convert to Proper expression before Datatable select eg. & to and.
            if (Expression.Contains("&"))
            {
                Expression = Expression.Replace("&", "and");
            }

            if (Expression.Contains("H"))
            {
                Expression = Expression + " or Action = 'buy'";
            }

            DataRow[] selectedSignal = MydataSet.Select(Expression);
            return selectedSignal;
        }
        /// <summary>
        /// Removes all rows and keeps the columns. newSignalTable is not cleared here.
        /// </summary>
        internal void ClearDataSet()
        {
            MydataSet.Clear();
        }
    }
}
