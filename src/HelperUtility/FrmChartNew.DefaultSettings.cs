/*
 * Sets up the defaults for a dockable chart window: exchange session times, default index slots,
 * look-and-feel settings, and small handlers for focus and the tooltip timer. InitExchangeSessions
 * writes DateTime sessions into the shared Constants.ExchStartEndTime table and then calls
 * ValidateSessionTimes, which converts them into MarketTimings seconds and calls
 * InitExchangeSessions again if a checked slot comes out as 0. LoadDefaultIndices fills
 * Constants.IndicesSetiings through SetDefaultIndex, and DrawIndexRates later reads those slots to
 * paint the latest rates. Most chart flags are static fields, seeded once by the static
 * constructor and overwritten by ApplyDefaultChartSettings, so every window of this class shares
 * them. A nested singleton holds selector methods that read prices, quantity and trade date from a
 * ChartRecord.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace HelperUtility
{
    internal partial class FrmChartNew : DockContent
    {
        /// <summary>
        /// Rebuilds the shared session table in two passes. It first marks every slot as skipped,
        /// then gives each listed exchange a display name and sets its skip flag. Only after that
        /// does it write each exchange's start and end time.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void InitExchangeSessions()
        {
            // Marks every slot as skipped up front, so any EXCH value that is not named below
            // stays skipped.
            for (int i = 0; i < Constants.ExchStartEndTime.Length; i++)
            {
                Constants.ExchStartEndTime[i].SkipExch = true;
            }
            // NSE gets a literal display name; every other listed exchange takes its name from
            // EXCH_NAMES at the same enum index.
            Constants.ExchStartEndTime[(int)Constants.EXCH.NSE].DisplayExch = "NSE";
            Constants.ExchStartEndTime[(int)Constants.EXCH.NSE].SkipExch = false;
            Constants.ExchStartEndTime[(int)Constants.EXCH.NSECUR].DisplayExch = Constants.EXCH_NAMES[(int)Constants.EXCH.NSECUR];
            Constants.ExchStartEndTime[(int)Constants.EXCH.NSECUR].SkipExch = false;
            Constants.ExchStartEndTime[(int)Constants.EXCH.BSE].DisplayExch = Constants.EXCH_NAMES[(int)Constants.EXCH.BSE];
            Constants.ExchStartEndTime[(int)Constants.EXCH.BSE].SkipExch = false;
            Constants.ExchStartEndTime[(int)Constants.EXCH.BSECUR].DisplayExch = Constants.EXCH_NAMES[(int)Constants.EXCH.BSECUR];
            Constants.ExchStartEndTime[(int)Constants.EXCH.BSECUR].SkipExch = false;
            Constants.ExchStartEndTime[(int)Constants.EXCH.MCX].DisplayExch = Constants.EXCH_NAMES[(int)Constants.EXCH.MCX];
            Constants.ExchStartEndTime[(int)Constants.EXCH.MCX].SkipExch = false;
            Constants.ExchStartEndTime[(int)Constants.EXCH.DGCX].DisplayExch = Constants.EXCH_NAMES[(int)Constants.EXCH.DGCX];
            Constants.ExchStartEndTime[(int)Constants.EXCH.DGCX].SkipExch = false;
            Constants.ExchStartEndTime[(int)Constants.EXCH.MCD].DisplayExch = Constants.EXCH_NAMES[(int)Constants.EXCH.MCD];
            // MCD is given a name and session times but stays skipped. MCE below is handled the
            // same way.
            Constants.ExchStartEndTime[(int)Constants.EXCH.MCD].SkipExch = true;
            Constants.ExchStartEndTime[(int)Constants.EXCH.NCX].DisplayExch = Constants.EXCH_NAMES[(int)Constants.EXCH.NCX];
            Constants.ExchStartEndTime[(int)Constants.EXCH.NCX].SkipExch = false;
            Constants.ExchStartEndTime[(int)Constants.EXCH.NCDX].DisplayExch = Constants.EXCH_NAMES[(int)Constants.EXCH.NCDX];
            Constants.ExchStartEndTime[(int)Constants.EXCH.NCDX].SkipExch = false;
            Constants.ExchStartEndTime[(int)Constants.EXCH.MCE].DisplayExch = Constants.EXCH_NAMES[(int)Constants.EXCH.MCE];
            Constants.ExchStartEndTime[(int)Constants.EXCH.MCE].SkipExch = true;
            Constants.ExchStartEndTime[(int)Constants.EXCH.INDICES_EXCHCODE].DisplayExch = Constants.EXCH_NAMES[(int)Constants.EXCH.INDICES_EXCHCODE];
            Constants.ExchStartEndTime[(int)Constants.EXCH.INDICES_EXCHCODE].SkipExch = false;
            Constants.ExchStartEndTime[(int)Constants.EXCH.NSEFO].DisplayExch = Constants.EXCH_NAMES[(int)Constants.EXCH.NSEFO];
            Constants.ExchStartEndTime[(int)Constants.EXCH.NSEFO].SkipExch = false;
            // Every entry uses the same calendar day, so only the time of day differs between
            // exchanges. For example, NSE runs 9:15 to 15:30, which is 6 h 15 min, or 22,500
            // seconds.
            Constants.ExchStartEndTime[(int)Constants.EXCH.NSE].StartTime = new DateTime(2019, 3, 22, 9, 15, 0);
            Constants.ExchStartEndTime[(int)Constants.EXCH.NSE].EndTime = new DateTime(2019, 3, 22, 15, 30, 0);
            Constants.ExchStartEndTime[(int)Constants.EXCH.NSECUR].StartTime = new DateTime(2019, 3, 22, 9, 15, 0);
            Constants.ExchStartEndTime[(int)Constants.EXCH.NSECUR].EndTime = new DateTime(2019, 3, 22, 15, 30, 0);
            Constants.ExchStartEndTime[(int)Constants.EXCH.BSE].StartTime = new DateTime(2019, 3, 22, 9, 15, 0);
            Constants.ExchStartEndTime[(int)Constants.EXCH.BSE].EndTime = new DateTime(2019, 3, 22, 15, 30, 0);
            Constants.ExchStartEndTime[(int)Constants.EXCH.BSECUR].StartTime = new DateTime(2019, 3, 22, 9, 0, 0);
            Constants.ExchStartEndTime[(int)Constants.EXCH.BSECUR].EndTime = new DateTime(2019, 3, 22, 17, 0, 0);
            Constants.ExchStartEndTime[(int)Constants.EXCH.MCX].StartTime = new DateTime(2019, 3, 22, 10, 0, 0);
            // Ending at 23:55 keeps the end on the same day as the 10:00 start, so the end still
            // comes after the start.
            Constants.ExchStartEndTime[(int)Constants.EXCH.MCX].EndTime = new DateTime(2019, 3, 22, 23, 55, 0);
            Constants.ExchStartEndTime[(int)Constants.EXCH.DGCX].StartTime = new DateTime(2019, 3, 22, 9, 0, 0);
            Constants.ExchStartEndTime[(int)Constants.EXCH.DGCX].EndTime = new DateTime(2019, 3, 22, 23, 55, 0);
            Constants.ExchStartEndTime[(int)Constants.EXCH.MCD].StartTime = new DateTime(2019, 3, 22, 9, 0, 0);
            Constants.ExchStartEndTime[(int)Constants.EXCH.MCD].EndTime = new DateTime(2019, 3, 22, 23, 55, 0);
            Constants.ExchStartEndTime[(int)Constants.EXCH.NCX].StartTime = new DateTime(2019, 3, 22, 9, 0, 0);
            Constants.ExchStartEndTime[(int)Constants.EXCH.NCX].EndTime = new DateTime(2019, 3, 22, 23, 55, 0);
            Constants.ExchStartEndTime[(int)Constants.EXCH.NCDX].StartTime = new DateTime(2019, 3, 22, 9, 0, 0);
            Constants.ExchStartEndTime[(int)Constants.EXCH.NCDX].EndTime = new DateTime(2019, 3, 22, 23, 55, 0);
            Constants.ExchStartEndTime[(int)Constants.EXCH.MCE].StartTime = new DateTime(2019, 3, 22, 9, 0, 0);
            Constants.ExchStartEndTime[(int)Constants.EXCH.MCE].EndTime = new DateTime(2019, 3, 22, 17, 0, 0);
            Constants.ExchStartEndTime[(int)Constants.EXCH.INDICES_EXCHCODE].StartTime = new DateTime(2019, 3, 22, 9, 15, 0);
            Constants.ExchStartEndTime[(int)Constants.EXCH.INDICES_EXCHCODE].EndTime = new DateTime(2019, 3, 22, 15, 30, 0);
            Constants.ExchStartEndTime[(int)Constants.EXCH.NSEFO].StartTime = new DateTime(2019, 3, 22, 9, 0, 0);
            Constants.ExchStartEndTime[(int)Constants.EXCH.NSEFO].EndTime = new DateTime(2019, 3, 22, 17, 0, 0);
            // Must run after all the assignments above, because ValidateSessionTimes reads the
            // values just written.
            ValidateSessionTimes();
        }
        /// <summary>
        /// Mirrors the DateTime sessions into MarketTimings as seconds and checks the result. MCD
        /// and MCE are neither converted nor checked, so their MarketTimings slots keep whatever
        /// they already held.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void ValidateSessionTimes()
        {
            // Copies every exchange session except MCD and MCE into MarketTimings as seconds,
            // because the chart maths works in seconds. The slot index is the EXCH enum value, the
            // same index used for ExchStartEndTime.
            MarketTimings[(int)(Constants.EXCH.NSE)].StartTime = IntellectExtensions.ToExchTimeInSeconds(Constants.ExchStartEndTime[(int)(Constants.EXCH.NSE)].StartTime);
            MarketTimings[(int)(Constants.EXCH.NSE)].EndTime = IntellectExtensions.ToExchTimeInSeconds(Constants.ExchStartEndTime[(int)(Constants.EXCH.NSE)].EndTime);
            MarketTimings[(int)(Constants.EXCH.NSECUR)].StartTime = IntellectExtensions.ToExchTimeInSeconds(Constants.ExchStartEndTime[(int)(Constants.EXCH.NSECUR)].StartTime);
            MarketTimings[(int)(Constants.EXCH.NSECUR)].EndTime = IntellectExtensions.ToExchTimeInSeconds(Constants.ExchStartEndTime[(int)(Constants.EXCH.NSECUR)].EndTime);
            MarketTimings[(int)(Constants.EXCH.BSE)].StartTime = IntellectExtensions.ToExchTimeInSeconds(Constants.ExchStartEndTime[(int)(Constants.EXCH.BSE)].StartTime);
            MarketTimings[(int)(Constants.EXCH.BSE)].EndTime = IntellectExtensions.ToExchTimeInSeconds(Constants.ExchStartEndTime[(int)(Constants.EXCH.BSE)].EndTime);
            MarketTimings[(int)(Constants.EXCH.BSECUR)].StartTime = IntellectExtensions.ToExchTimeInSeconds(Constants.ExchStartEndTime[(int)(Constants.EXCH.BSECUR)].StartTime);
            MarketTimings[(int)(Constants.EXCH.BSECUR)].EndTime = IntellectExtensions.ToExchTimeInSeconds(Constants.ExchStartEndTime[(int)(Constants.EXCH.BSECUR)].EndTime);
            MarketTimings[(int)(Constants.EXCH.MCX)].StartTime = IntellectExtensions.ToExchTimeInSeconds(Constants.ExchStartEndTime[(int)(Constants.EXCH.MCX)].StartTime);
            MarketTimings[(int)(Constants.EXCH.MCX)].EndTime = IntellectExtensions.ToExchTimeInSeconds(Constants.ExchStartEndTime[(int)(Constants.EXCH.MCX)].EndTime);
            MarketTimings[(int)(Constants.EXCH.DGCX)].StartTime = IntellectExtensions.ToExchTimeInSeconds(Constants.ExchStartEndTime[(int)(Constants.EXCH.DGCX)].StartTime);
            MarketTimings[(int)(Constants.EXCH.DGCX)].EndTime = IntellectExtensions.ToExchTimeInSeconds(Constants.ExchStartEndTime[(int)(Constants.EXCH.DGCX)].EndTime);
            MarketTimings[(int)(Constants.EXCH.NCX)].StartTime = IntellectExtensions.ToExchTimeInSeconds(Constants.ExchStartEndTime[(int)(Constants.EXCH.NCX)].StartTime);
            MarketTimings[(int)(Constants.EXCH.NCX)].EndTime = IntellectExtensions.ToExchTimeInSeconds(Constants.ExchStartEndTime[(int)(Constants.EXCH.NCX)].EndTime);
            MarketTimings[(int)(Constants.EXCH.NCDX)].StartTime = IntellectExtensions.ToExchTimeInSeconds(Constants.ExchStartEndTime[(int)(Constants.EXCH.NCDX)].StartTime);
            MarketTimings[(int)(Constants.EXCH.NCDX)].EndTime = IntellectExtensions.ToExchTimeInSeconds(Constants.ExchStartEndTime[(int)(Constants.EXCH.NCDX)].EndTime);
            MarketTimings[(int)(Constants.EXCH.INDICES_EXCHCODE)].StartTime = IntellectExtensions.ToExchTimeInSeconds(Constants.ExchStartEndTime[(int)(Constants.EXCH.INDICES_EXCHCODE)].StartTime);
            MarketTimings[(int)(Constants.EXCH.INDICES_EXCHCODE)].EndTime = IntellectExtensions.ToExchTimeInSeconds(Constants.ExchStartEndTime[(int)(Constants.EXCH.INDICES_EXCHCODE)].EndTime);
            MarketTimings[(int)(Constants.EXCH.NSEFO)].StartTime = IntellectExtensions.ToExchTimeInSeconds(Constants.ExchStartEndTime[(int)(Constants.EXCH.NSEFO)].StartTime);
            MarketTimings[(int)(Constants.EXCH.NSEFO)].EndTime = IntellectExtensions.ToExchTimeInSeconds(Constants.ExchStartEndTime[(int)(Constants.EXCH.NSEFO)].EndTime);
            // Checks the same ten exchanges converted above. A single 0 start or end re-runs
            // InitExchangeSessions, which rewrites the DateTime defaults and then calls back into
            // this method.
            if (MarketTimings[(int)(Constants.EXCH.NSE)].StartTime == 0 ||
                MarketTimings[(int)(Constants.EXCH.NSE)].EndTime == 0 ||
                MarketTimings[(int)(Constants.EXCH.NSECUR)].StartTime == 0 ||
                MarketTimings[(int)(Constants.EXCH.NSECUR)].EndTime == 0 ||
                MarketTimings[(int)(Constants.EXCH.MCX)].StartTime == 0 ||
                MarketTimings[(int)(Constants.EXCH.MCX)].EndTime == 0 ||
                MarketTimings[(int)(Constants.EXCH.DGCX)].StartTime == 0 ||
                MarketTimings[(int)(Constants.EXCH.DGCX)].EndTime == 0 ||
                MarketTimings[(int)(Constants.EXCH.INDICES_EXCHCODE)].StartTime == 0 ||
                MarketTimings[(int)(Constants.EXCH.INDICES_EXCHCODE)].EndTime == 0 ||
                MarketTimings[(int)(Constants.EXCH.NSEFO)].StartTime == 0 ||
                MarketTimings[(int)(Constants.EXCH.NSEFO)].EndTime == 0 ||
                MarketTimings[(int)(Constants.EXCH.BSE)].StartTime == 0 ||
                MarketTimings[(int)(Constants.EXCH.BSE)].EndTime == 0 ||
                MarketTimings[(int)(Constants.EXCH.BSECUR)].StartTime == 0 ||
                MarketTimings[(int)(Constants.EXCH.BSECUR)].EndTime == 0 ||
                MarketTimings[(int)(Constants.EXCH.NCX)].StartTime == 0 ||
                MarketTimings[(int)(Constants.EXCH.NCX)].EndTime == 0 ||
                MarketTimings[(int)(Constants.EXCH.NCDX)].StartTime == 0 ||
                MarketTimings[(int)(Constants.EXCH.NCDX)].EndTime == 0)
            {
                InitExchangeSessions();
            }
        }
        /// <summary>
        /// Accepts period codes 1 through 13 inclusive. For example, 13 returns true, while 0, 14
        /// and any negative value return false.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private bool IsValidPeriodCode(int periodCode)
        {
            if (
                periodCode == 1 ||
                periodCode == 2 ||
                periodCode == 3 ||
                periodCode == 4 ||
                periodCode == 5 ||
                periodCode == 6 ||
                periodCode == 7 ||
                periodCode == 8 ||
                periodCode == 9 ||
                periodCode == 10 ||
                periodCode == 11 ||
                periodCode == 12 ||
                periodCode == 13)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Fills one index slot from a scrip record. The slot number selects the IndicesSetiings
        /// entry, exchPos is the exchange index, and scripPos is the scrip's position within that
        /// exchange.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void SetDefaultIndex(int indexSlot, int exchPos, int scripPos, ScripData_Record scripRecord)
        {
            Constants.IndicesSetiings[indexSlot].DefaultIndexCode = scripRecord.Code;
            // Builds the name from the first DescLength characters of the Desc char array. A
            // DescLength larger than the array makes the string constructor throw
            // ArgumentOutOfRangeException.
            Constants.IndicesSetiings[indexSlot].DefaultIndexName = new string(scripRecord.Desc, 0, scripRecord.DescLength);
            Constants.IndicesSetiings[indexSlot].DefaultExchPos = exchPos;
            Constants.IndicesSetiings[indexSlot].DefaultScripPos = scripPos;
            Constants.IndicesSetiings[indexSlot].DefaultInstType = scripRecord.OFISType;
            Constants.IndicesSetiings[indexSlot].DefaultULToken = scripRecord.ULToken;
            // The current fields are set to the same values as the Default fields, so a freshly
            // loaded slot starts out equal to its default.
            Constants.IndicesSetiings[indexSlot].IndexCode = scripRecord.Code;
            Constants.IndicesSetiings[indexSlot].IndexName = new string(scripRecord.Desc, 0, scripRecord.DescLength);
            Constants.IndicesSetiings[indexSlot].ExchPos = exchPos;
            Constants.IndicesSetiings[indexSlot].ScripPos = scripPos;
            Constants.IndicesSetiings[indexSlot].InstType = scripRecord.OFISType;
            Constants.IndicesSetiings[indexSlot].ULToken = scripRecord.ULToken;
            // ExpiryDate is stored only as a current value; it has no Default counterpart here.
            Constants.IndicesSetiings[indexSlot].ExpiryDate = scripRecord.ExpiryDate;
            // Turning this on makes DrawIndexRates include the slot when index rates are shown.
            Constants.IndicesSetiings[indexSlot].ShowIndexOnChart = true;
        }
        /// <summary>
        /// Looks up six symbols and stores them in IndicesSetiings slots 0 to 5. Slots 0 and 1 take
        /// an empty instrument type, slots 2 and 3 use FUTIDX, and slots 4 and 5 use FUTCOM. The
        /// exchPos stored for each slot is the ExchData index used for its lookup.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void LoadDefaultIndices()
        {
            int pos;
            // One record is reused for every lookup; each out argument overwrites it.
            ScripData_Record rec = new ScripData_Record();
            // The && short-circuits, so the record is fetched only when the symbol lookup has
            // found a code. If either step fails, the slot keeps its previous settings.
            if (bcObj.ExchData[0].GetIndexCodeOrFutureCodeBySymbolAndInstType("NIFTY", "", out pos) &&
                bcObj.ExchData[0].GetScripDataByCode(pos, out rec))
            {
                // Converts the scrip code into its position in that exchange's scrip list.
                // DrawIndexRates later uses this position as ScripPos.
                int indPos = bcObj.ExchData[0].LocateScripByCode(pos);
                SetDefaultIndex(0, 0, indPos, rec);
            }
            // The second lookup uses ExchData[2] and writes slot 1 with exchPos 2. The slot number
            // does not have to match the exchange index.
            if (bcObj.ExchData[2].GetIndexCodeOrFutureCodeBySymbolAndInstType("SENSEX", "", out pos) &&
                bcObj.ExchData[2].GetScripDataByCode(pos, out rec))
            {
                int indPos = bcObj.ExchData[2].LocateScripByCode(pos);
                SetDefaultIndex(1, 2, indPos, rec);
            }
            // Slots 2 and 3 both come from ExchData[1] and are looked up with the FUTIDX
            // instrument type.
            if (bcObj.ExchData[1].GetIndexCodeOrFutureCodeBySymbolAndInstType("NIFTY", "FUTIDX", out pos) &&
                bcObj.ExchData[1].GetScripDataByCode(pos, out rec))
            {
                int indPos = bcObj.ExchData[1].LocateScripByCode(pos);
                SetDefaultIndex(2, 1, indPos, rec);
            }
            if (bcObj.ExchData[1].GetIndexCodeOrFutureCodeBySymbolAndInstType("BANKNIFTY", "FUTIDX", out pos) &&
                bcObj.ExchData[1].GetScripDataByCode(pos, out rec))
            {
                int indPos = bcObj.ExchData[1].LocateScripByCode(pos);
                SetDefaultIndex(3, 1, indPos, rec);
            }
            // Slot 4 comes from ExchData[3] and slot 5 from ExchData[5]. ExchData[4] is not
            // consulted.
            if (bcObj.ExchData[3].GetIndexCodeOrFutureCodeBySymbolAndInstType("CRUDEOIL", "FUTCOM", out pos) &&
                bcObj.ExchData[3].GetScripDataByCode(pos, out rec))
            {
                int indPos = bcObj.ExchData[3].LocateScripByCode(pos);
                SetDefaultIndex(4, 3, indPos, rec);
            }
            if (bcObj.ExchData[5].GetIndexCodeOrFutureCodeBySymbolAndInstType("SOYBEAN", "FUTCOM", out pos) &&
                bcObj.ExchData[5].GetScripDataByCode(pos, out rec))
            {
                int indPos = bcObj.ExchData[5].LocateScripByCode(pos);
                SetDefaultIndex(5, 5, indPos, rec);
            }
        }
        /// <summary>
        /// Resets the chart to its factory look and behaviour. Because most targets are static, the
        /// reset reaches every chart window, not just this one.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal void ApplyDefaultChartSettings()
        {
            try
            {
                // Uses a line chart only for intraday period 'I' with a bar size of 0. For
                // example, 'I' with IDayBarSize 5, or any non-'I' period, gets candlesticks.
                if (IDayBarSize == 0 && FChartPeriod == 'I')
                {
                    ChartType = chartTypes.LineChart;
                }
                else
                {
                    ChartType = chartTypes.CandleStick;
                }
                // USER_CHART_DAY_COUNT is a shared constant, so the 30-day default applies to all
                // charts.
                Constants.USER_CHART_DAY_COUNT = 30;
                FScaleType = 'A';
                ShowGaps = false;
                ShowStudyParam = false;
                DaySep = false;
                ShowHorizontalGridlines = false;
                ShowVerticalGridlines = false;
                ShowPivot = false;
                ShowPrevCloseLine = false;
                ShowAvgLine = false;
                ShowVolumeBars = false;
                isDataWindow = true;
                // Widens the right margin and the data window to 110, up from the 50 set by the
                // static constructor.
                RightSpace = 110;
                DataWindowWidth = 110;
                isDataWindow = true;
                PricePoint = false;
                floatingDataWindow = false;
                Constants.UpColor = Color.Lime;
                Constants.DownColor = Color.Red;
                Constants.Bckgrnd = Color.Black;
                // Reads Bckgrnd only after it has been assigned just above, so the form picks up
                // the new black background.
                this.BackColor = Constants.Bckgrnd;
                Constants.Frgrnd = Color.Silver;
                // DrawIndexRates uses this font to measure and draw its rate boxes.
                Constants.Font_ForeGround = new Font("Arial", 10, FontStyle.Regular);
                // Resets only the first five pivot colours. The static constructor creates nine,
                // so entries 5 to 8 keep their current colours.
                PivotColor[0] = Color.Yellow;
                PivotColor[1] = Color.Green;
                PivotColor[2] = Color.Blue;
                PivotColor[3] = Color.Red;
                PivotColor[4] = Color.Blue;
                frmchartSettings.initDefaultTool();
                Constants.ChartSyncSettings.SyncPeriod = false;
                // Resets the exchange sessions as part of the defaults. This also rewrites the
                // MarketTimings seconds through ValidateSessionTimes.
                InitExchangeSessions();
                ShowPrevLowLine = false;
                ShowPrevHighLine = false;
                ShowPrevOpenLine = false;
                ShowR1 = false;
                ShowS1 = false;
                ShowR2 = false;
                ShowS2 = false;
                ShowR3 = false;
                ShowS3 = false;
                ShowR4 = false;
                ShowS4 = false;
            }
            catch (Exception e)
            {
                IntellectExtensions.Log(e);
            }
        }
        /// <summary>
        /// Shows or hides the volume pane, which sits at index 1 in both subgraph and Studies.
        /// Before LoadingStarted is set, the call returns without changing anything.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void UpdateVolumeSubgraph()
        {
            if (!LoadingStarted)
            {
                return;
            }
            // StudyCnt acts as a usage count. Each call that shows the pane adds one, and each
            // call that hides it removes one, never going below 0. With ShowVolumeBars off, the
            // pane stays visible only while other studies still count on it.
            if (ShowVolumeBars == true)
            {
                subgraph[1].isVisible = true;
                subgraph[1].StudyCnt++;
                Studies[1].isVisible = true;
            }
            else
            {
                // The count is decremented only while it is above 0. For example, a count of 2
                // drops to 1 and the pane stays visible; a count of 1 drops to 0 and the pane
                // hides.
                subgraph[1].StudyCnt = (subgraph[1].StudyCnt > 0) ? --subgraph[1].StudyCnt : 0;
                subgraph[1].isVisible = subgraph[1].StudyCnt > 0;
                Studies[1].isVisible = false;
            }
        }
        /// <summary>
        /// Each time the form is activated, the study list is rebuilt and focus is taken off any
        /// child control.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void OnFormActivatedResetFocus(object sender, EventArgs e)
        {
            PopulateStudyList();
            // With no active control, key input is not held by a child. Together with KeyPreview,
            // this routes keys to the form's handlers.
            ActiveControl = null;
        }
        /// <summary>
        /// With KeyPreview on, the form's key events fire before those of the focused control.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void OnLoadEnableKeyPreview(object sender, EventArgs e)
        {
            KeyPreview = true;
        }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void OnEnterClearActiveControl(object sender, EventArgs e)
        {
            ActiveControl = null;
        }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void OnStopRefreshTimer(object sender, EventArgs e)
        {
            TooltipRefreshTimer.Enabled = false;
        }
        /// <summary>
        /// Moves keyboard focus to ToolButton01 on the UI thread.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void getFocus()
        {
            if (this.InvokeRequired)
            {
                // Control.Invoke blocks until the UI thread has run the CurrentViewState delegate.
                // On this path the method returns without setting ActiveControl itself.
                this.Invoke(CurrentViewState);
                return;
            }
            ActiveControl = ToolButton01;
        }
        /// <summary>
        /// Runs the tooltip refresh timer with a 100 ms interval, about ten ticks a second.
        /// OnStopRefreshTimer turns it off again.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void OnStartRefreshTimer(object sender, EventArgs e)
        {
            TooltipRefreshTimer.Enabled = true;
            TooltipRefreshTimer.Interval = 100;
            TooltipRefreshTimer.Start();
        }
        /// <summary>
        /// Requests the same exchange, code, name and period letter with the new numeric period,
        /// keeping the current DockState. The panel is cleared only after the new chart has been
        /// requested.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void ReloadChartForPeriod(int period)
        {
            bcObj.SendScripCodeToIQSIfSelective(FExch, FCode, true);
            bcObj.ShowChartFor(FExch, FCode, FName, FChartPeriod, period, DockState);
            ClearPanel();
        }
        /// <summary>
        /// Draws one box per IndicesSetiings slot whose ShowIndexOnChart is true, placed side by
        /// side from the left. It does nothing unless ShowIndexRateOnIntraCharts is set.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void DrawIndexRates(Graphics g)
        {
            if (ShowIndexRateOnIntraCharts == true)
            {
                // The four points are the box's corners in the order top-left, top-right,
                // bottom-right, bottom-left, which is the order FillPolygon needs for a rectangle.
                PointF[] rem = new PointF[4];
                for (int i = 0; i < 4; i++)
                {
                    rem[i].X = 0;
                    rem[i].Y = 0;
                }
                // Example: a first box 40 wide and 15 high gives corners (0,15), (40,15), (40,30)
                // and (0,30), and the left edge then moves to 40. A second box 50 wide then spans
                // x from 40 to 90 on the same row.
                for (int i = 0; i < Constants.IndicesSetiings.Length; i++)
                {
                    if (Constants.IndicesSetiings[i].ShowIndexOnChart == true)
                    {
                        // The last tick rate is formatted with the precision of the chart's own
                        // exchange (FExchPos), not that of the index's exchange.
                        string ext = exchangeData[Constants.IndicesSetiings[i].ExchPos].ScripData[Constants.IndicesSetiings[i].ScripPos].LastTickRate.ToString(exchangeData[FExchPos].Precision);
                        SizeF size = g.MeasureString(ext, Constants.Font_ForeGround);
                        rem[0].Y = size.Height;
                        rem[1].X += size.Width;
                        rem[1].Y = size.Height;
                        rem[2].X = rem[1].X;
                        rem[2].Y = rem[1].Y + size.Height;
                        rem[3].X = rem[0].X;
                        rem[3].Y = rem[0].Y + size.Height;
                        // The pen is restyled three times: the fill is drawn first, the text on
                        // top of it, and the border last.
                        PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Header_H);
                        g.FillPolygon(ChartPen.Brush, rem);
                        PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Header_FORECOLOR);
                        g.DrawString(ext, Constants.Font_ForeGround, ChartPen.Brush, rem[0].X, rem[0].Y);
                        PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Header_Border);
                        g.DrawRectangle(ChartPen, rem[0].X, rem[0].Y, size.Width, size.Height);
                        // Moves the left edge past this box so the next box starts where this one
                        // ended.
                        rem[0].X += size.Width;
                        rem[0].Y = rem[0].Y;
                        rem[1].Y = rem[1].Y;
                    }
                }
            }
        }
        /// <summary>
        /// Maps a status code to a colour. Codes 6 to 11 also depend on whether EMA1 is rising, and
        /// any other code returns the caller's colour cc.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private Color GetStatusColor(int status, bool isEMA1IsUp, Color cc)
        {
            switch (status)
            {
                case 1:
                    {
                        return Color.Green;
                    }
                case 2:
                case 3:
                    {
                        return Color.Orange;
                    }
                case 4:
                case 5:
                    {
                        return Color.Red;
                    }
                case 6:
                case 7:
                case 8:
                    {
                        // Example: status 7 gives Green when rising and Orange otherwise. Status
                        // 10 gives Blue when rising and Red otherwise.
                        if (isEMA1IsUp == true)
                        {
                            return Color.Green;
                        }
                        else
                        {
                            return Color.Orange;
                        }
                    }
                case 9:
                case 10:
                case 11:
                    {
                        if (isEMA1IsUp == true)
                        {
                            return Color.Blue;
                        }
                        else
                        {
                            return Color.Red;
                        }
                    }
                // Codes outside 1 to 11, such as 0 or 12, fall through to the colour the caller
                // passed in.
                default:
                    {
                        return cc;
                    }
            }
        }
        /// <summary>
        /// Disposes Components only on an explicit dispose. The base class is disposed in both
        /// cases.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (Components != null)
                    Components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Runs once per process, before the class is first used. A static constructor can reach
        /// only static members, so every field set here is shared by all chart windows.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static FrmChartNew()
        {
            IsSessionActive = false;
            FScaleType = 'A';
            ChartType = chartTypes.LineChart;
            VolumeType = volumeTypes.LineChart;
            DaySep = false;
            ShowHorizontalGridlines = false;
            ShowVerticalGridlines = false;
            ShowPivot = false;
            ShowPrevCloseLine = false;
            ShowAvgLine = false;
            ShowVolumeBars = false;
            floatingDataWindow = false;
            ShowStudyDescOnTooltip = false;
            ShowIndexRateOnIntraCharts = false;
            ApplyMarketTimings = false;
            AlwaysShowCrossHair = false;
            ShowPrevLowLine = false;
            ShowPrevHighLine = false;
            ShowPrevOpenLine = false;
            ShowR1 = false;
            ShowS1 = false;
            ShowR2 = false;
            ShowS2 = false;
            ShowR3 = false;
            ShowS3 = false;
            ShowR4 = false;
            ShowS4 = false;
            // These widths stay at 50 until ApplyDefaultChartSettings raises them to 110.
            RightSpace = 50;
            DataWindowWidth = 50;
            // Holds nine pivot colours; ApplyDefaultChartSettings resets only the first five of
            // them.
            PivotColor = new Color[] { Color.Yellow, Color.Green, Color.Blue, Color.Red, Color.Blue, Color.GreenYellow, Color.LightCyan, Color.ForestGreen, Color.Orange };
            RectofWindow = new Rectangle(60, 60, 150, 100);
            // Each label is fetched once by its resource id and kept for the life of the process.
            CachedTextOne = StringResources.Strings.Get(78110);
            CachedTextTwo = StringResources.Strings.Get(78192);
            CachedTextThree = StringResources.Strings.Get(78134);
            CachedTextFour = StringResources.Strings.Get(90274);
            CachedTextFive = StringResources.Strings.Get(78158);
            CachedTextSix = StringResources.Strings.Get(78170);
            CachedTextSeven = StringResources.Strings.Get(78254);
            CachedTextEight = StringResources.Strings.Get(78214);
            CachedTextNine = StringResources.Strings.Get(78234);
            CachedTextTen = StringResources.Strings.Get(43914);
            // ToolsArray starts with a single slot. The 200 given to NotesListing is only an
            // initial capacity, not a limit.
            ToolsArray = new DrawingTools[1];
            NotesListing = new List<NotesText>(200);
            Lines = new List<GraphLine>();
        }

        [Serializable]
        private sealed partial class PriceSelectors
        {
            /// <summary>
            /// Set once in the static constructor and never replaced, since the field is readonly.
            /// </summary>
            public static readonly PriceSelectors Instance;
            /// <summary>
            /// Each delegate field has the same shape as one of the Select methods below. For
            /// example, OpenSelector and SelectOpen both map a ChartRecord to a float.
            /// </summary>
            public static Func<ChartRecord, float> OpenSelector;
            public static Func<ChartRecord, float> HighSelector;
            public static Func<ChartRecord, float> LowSelector;
            public static Func<ChartRecord, float> CloseSelector;
            public static Func<ChartRecord, long> VolumeSelector;
            public static Func<ChartRecord, int> TradeDateSelector;
            public static Func<ChartRecord, bool> TradeDateFilter;
            public static Func<ChartRecord, int> TradeDaySelector;
            public static Func<ChartRecord, long> QuantitySelector;
            public static Func<ChartRecord, float> HighPriceSelector;
            public static Func<ChartRecord, float> LowPriceSelector;
            public static Func<ChartRecord, float> ClosePriceSelector;
            /// <summary>
            /// The Predicate&lt;float&gt; fields and the Func&lt;float, bool&gt; fields have the
            /// same signature; they differ only in delegate type, and the two kinds cannot be
            /// assigned to each other.
            /// </summary>
            public static Predicate<float> PositivePriceTest;
            public static Predicate<float> NonZeroPriceTest;
            public static Func<ChartRecord, float> PriceSelector;
            public static Func<float, bool> PriceIsValid;
            public static Func<float, bool> PriceIsPositive;
            public static Predicate<float> PriceInRangeTest;
            public static Predicate<float> PriceBelowLimitTest;
            public static Predicate<float> PriceAboveLimitTest;
            public static Predicate<float> PriceEqualsTest;
            public static Predicate<float> PriceNonNegativeTest;
            public static Func<ChartRecord, float> OpenValueSelector;
            public static Func<ChartRecord, float> HighValueSelector;
            public static Func<ChartRecord, float> LowValueSelector;
            public static Func<ChartRecord, float> CloseValueSelector;
            public static Func<ChartRecord, float> OpenRateSelector;
            public static Func<ChartRecord, float> HighRateSelector;
            public static Func<ChartRecord, float> LowRateSelector;
            public static Func<ChartRecord, float> CloseRateSelector;
            public static Func<float, bool> RateIsValid;
            public static Predicate<float> RateIsPositive;
            public static Predicate<float> RateInRangeTest;
            public static Predicate<float> RateNonZeroTest;

            /// <summary>
            /// Runs once, so only one PriceSelectors object is ever created through this path.
            /// </summary>
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            static PriceSelectors()
            {
                Instance = new PriceSelectors();
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            internal float SelectOpen(ChartRecord record)
            {
                return record.Open;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            internal float SelectHigh(ChartRecord record)
            {
                return record.High;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            internal float SelectLow(ChartRecord record)
            {
                return record.Low;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            internal float SelectClose(ChartRecord record)
            {
                return record.Close;
            }
            /// <summary>
            /// Returns the same value as SelectQuantity below; both read Qty.
            /// </summary>
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            internal long SelectQty(ChartRecord record)
            {
                return record.Qty;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            internal int SelectTradeDate(ChartRecord record)
            {
                return record.TradeDate;
            }
            /// <summary>
            /// Only a strictly positive TradeDate counts as present, so 0 and negative values
            /// return false.
            /// </summary>
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            internal bool HasTradeDate(ChartRecord record)
            {
                return record.TradeDate > 0;
            }
            /// <summary>
            /// Integer division by 86,400, the number of seconds in a day, turns TradeDate into a
            /// whole day number. For example, 172,800 gives 2 and 90,000 gives 1; values below
            /// 86,400, including negative ones down to -86,399, give 0.
            /// </summary>
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            internal int SelectTradeDay(ChartRecord record)
            {
                return record.TradeDate / 86400;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            internal long SelectQuantity(ChartRecord record)
            {
                return record.Qty;
            }
            /// <summary>
            /// Returns the same field as SelectHigh. SelectLowValue and SelectCloseValue likewise
            /// repeat SelectLow and SelectClose.
            /// </summary>
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            internal float SelectHighValue(ChartRecord record)
            {
                return record.High;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            internal float SelectLowValue(ChartRecord record)
            {
                return record.Low;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            internal float SelectCloseValue(ChartRecord record)
            {
                return record.Close;
            }
        }
    }
}
