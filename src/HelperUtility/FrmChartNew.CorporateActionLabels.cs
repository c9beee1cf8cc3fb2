/*
 * Draws corporate-action labels across the top of the first subgraph of a chart, and keeps
 * drawing-tool slots and numbers in step with the Lines list. Both label routines walk CorpActions
 * and skip type 'D'. For each action they find the first bar at or after its date with a linear
 * scan, and draw a label and a short vertical tick only when that bar is visible and its date
 * really matches. Intraday bars (FChartPeriod 'I') hold times in seconds, so dates move between
 * day numbers and seconds using the same 86400 and 28855 arithmetic in both directions.
 * RefreshToolLocation moves tools into earlier hidden slots and rewrites Lines' ToolArrLocation,
 * which RefreshToolId reads to copy tool numbers onto Lines.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace HelperUtility
{
    internal partial class FrmChartNew : DockContent
    {
        #region "Graphics Functions"
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void DrawCorpActLabelsByIndex(Graphics g)
        {
            // With no corporate actions the method returns before the pen style is set, so nothing
            // is drawn.
            int maxRecCnt = this.CorpActions.Length;
            if (maxRecCnt <= 0)
                return;
            int CADate;
            int xIndex;
            int tradeDate;
            // Holds the date of the last label drawn. A following action on the same date is drawn
            // lower (Top + 15 instead of Top + 2), so two labels on one bar don't overlap.
            int preDate = 0;
            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.CorpAct);
            for (int i = 0; i < maxRecCnt; i++)
            {
                CADate = CorpActions[i].CADate;
                if (CorpActions[i].CAType != 'D')
                {
                    // Returns the first bar at or after the action date, or -1 when none exists;
                    // the visibility range then filters it.
                    xIndex = FindBarIndexByDate(CADate);
                    if (xIndex >= FirstVisibleRecord && xIndex <= LastVisibleRecord)
                    {
                        // Check Trade date is there for this date for intraday and normal date for End of day data
                        if (FChartPeriod == 'I')
                            tradeDate = DataArray[xIndex].TradeDate / 86400 + 28855;
                        else
                            tradeDate = DataArray[xIndex].TradeDate;
                        // The scan can land on a later bar when no bar falls on the action date.
                        // This equality keeps labels only on an exact match. For example, an
                        // intraday TradeDate of 172800 gives 172800 / 86400 + 28855 = 28857, and
                        // integer division drops the time of day.
                        if (tradeDate == CADate)//found
                        {
                            //found corp act plot the same
                            int xPlottingPoint = GetBarXPosition(xIndex);

                            string CorpActTypeString;
                            // A quantity ratio is shown only when both quantities are non-zero.
                            // Type 'B' with NewQty 1 and OldQty 2 gives "B - 1 : 2", while either
                            // quantity being 0 gives just "B".
                            if (CorpActions[i].NewQty == 0 || CorpActions[i].OldQty == 0)
                                CorpActTypeString = CorpActions[i].CAType.ToString();
                            else
                                CorpActTypeString = CorpActions[i].CAType.ToString() + " - " + CorpActions[i].NewQty + " : " + CorpActions[i].OldQty;
                            if (CADate != preDate)
                                g.DrawString(CorpActTypeString, Constants.Font_ForeGround, ChartPen.Brush, xPlottingPoint + 2, subgraph[0].PlotArea.Top + 2);
                            else
                                g.DrawString(CorpActTypeString, Constants.Font_ForeGround, ChartPen.Brush, xPlottingPoint + 2, subgraph[0].PlotArea.Top + 15);
                            preDate = CADate;
                            // The tick starts at the plot top and reaches the measured text height
                            // plus 4 pixels, so it spans the label.
                            g.DrawLine(ChartPen, xPlottingPoint + 2, subgraph[0].PlotArea.Top, xPlottingPoint + 2, subgraph[0].PlotArea.Top + (System.Windows.Forms.TextRenderer.MeasureText(CorpActTypeString, Constants.Font_ForeGround).Height + 4));
                        }
                    }
                }
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void DrawCorpActLabelsByDate(Graphics g)
        {
            int maxRecCnt = this.CorpActions.Length;
            if (maxRecCnt <= 0) return;

            int xIndex;
            int preDateOpen = 0;

            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.CorpAct);

            for (int corpActIterInd = 0; corpActIterInd < maxRecCnt; corpActIterInd++)
            {
                // Each action is handled inside its own try, so a bad date or index is logged and
                // the loop moves on to the next action.
                try
                {
                    if (CorpActions[corpActIterInd].CAType == 'D')
                        continue;
                    // CADate is read as an OLE Automation day number. caTimeInSeconds, derived
                    // from it, serves only as the key for stacking labels.
                    DateTime CADateTime = DateTime.FromOADate(CorpActions[corpActIterInd].CADate);
                    int caTimeInSeconds = Convert.ToInt32(IntellectExtensions.ToTotalSeconds(CADateTime));
                    xIndex = FindBarIndexSafe(CorpActions[corpActIterInd].CADate);
                    if (xIndex < FirstVisibleRecord || xIndex > LastVisibleRecord)
                        continue;

                    // Check Trade date is there for this date for intraday and normal date for End of day data
                    int tradeDate;
                    if (FChartPeriod == 'I')
                        tradeDate = DataArray[xIndex].TradeDate / 86400 + 28855;
                    else
                        tradeDate = DataArray[xIndex].TradeDate;
                    DateTime tDateTime = IntellectExtensions.ToDateTime(tradeDate);
                    // Only the calendar day is compared, so the bar's time of day doesn't block a
                    // match.
                    if (tDateTime.Date != CADateTime.Date)
                        continue;

                    //found corp act plot the same
                    int xPlottingPoint = GetBarXPosition(xIndex);

                    string CorpActTypeString;
                    if (CorpActions[corpActIterInd].NewQty == 0 || CorpActions[corpActIterInd].OldQty == 0)
                        CorpActTypeString = CorpActions[corpActIterInd].CAType.ToString();
                    else
                        CorpActTypeString = CorpActions[corpActIterInd].CAType.ToString() + " - " + CorpActions[corpActIterInd].NewQty + " : " + CorpActions[corpActIterInd].OldQty;
                    // Same stacking rule as the by-index routine, keyed on seconds rather than the
                    // raw day number.
                    if (caTimeInSeconds != preDateOpen)
                        g.DrawString(CorpActTypeString, Constants.Font_ForeGround, ChartPen.Brush, xPlottingPoint + 2, subgraph[0].PlotArea.Top + 2);
                    else
                        g.DrawString(CorpActTypeString, Constants.Font_ForeGround, ChartPen.Brush, xPlottingPoint + 2, subgraph[0].PlotArea.Top + 15);
                    preDateOpen = caTimeInSeconds;
                    g.DrawLine(ChartPen, xPlottingPoint + 2, subgraph[0].PlotArea.Top, xPlottingPoint + 2, subgraph[0].PlotArea.Top + (System.Windows.Forms.TextRenderer.MeasureText(CorpActTypeString, Constants.Font_ForeGround).Height + 4));
                }
                catch (Exception ex)
                {
                    IntellectExtensions.Log(ex);
                }
            }

        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int FindBarIndexByDate(int tVal)
        {
            // Stays -1 when every scanned bar is earlier than the requested date.
            int getInd = -1;

            int TradeDateTime;
            // The inverse of the draw-time conversion: day 28857 becomes (28857 - 28855) * 86400 =
            // 172800 seconds.
            if (FChartPeriod == 'I')//TradeDate in seconds
                TradeDateTime = (tVal - 28855) * 86400;
            else
                TradeDateTime = tVal;
            int dataArrayLen;
            // For intraday data with IDayBarSize 0, the scan stops before FNextRHSBarTick - 1;
            // otherwise it covers DataBarCnt bars.
            if (FChartPeriod == 'I' && this.IDayBarSize == 0)
                dataArrayLen = FNextRHSBarTick - 1;
            else
                dataArrayLen = DataBarCnt;
            for (int i = 0; i < dataArrayLen; i++)
                if (DataArray[i].TradeDate >= TradeDateTime)
                {
                    getInd = i;
                    break;
                }

            return getInd;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int FindBarIndexSafe(int TradeDateTime)
        {
            int getInd = -1;


            // Unlike FindBarIndexByDate, a null or empty DataArray returns -1 before any
            // conversion or scan.
            if (DataArray == null)
                return -1;
            if (DataArray.Length == 0)
                return -1;

            int tDate;
            if (FChartPeriod == 'I')//TradeDate in seconds
                tDate = (TradeDateTime - 28855) * 86400;
            else
                tDate = TradeDateTime;

            int dataArrayLen;
            if (FChartPeriod == 'I' && IDayBarSize == 0)
                dataArrayLen = FNextRHSBarTick - 1;
            else
                dataArrayLen = DataBarCnt;

            for (int i = 0; i < dataArrayLen; i++)
                if (DataArray[i].TradeDate >= tDate)
                {
                    getInd = i;
                    break;
                }

            return getInd;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int ToOADateKey(int tVal)
        {
            int TradeDateTime;

            // Periods 'I' and '7' return the value unchanged. Other periods convert it to a
            // DateTime and keep the whole-day part of its OA date.
            if (FChartPeriod == 'I' || FChartPeriod == '7')
                return tVal;
            else
            {
                DateTime dTemp = IntellectExtensions.ToDateTime(tVal);
                int _tradeDate = Convert.ToInt32(Math.Floor(dTemp.ToOADate()));
                TradeDateTime = _tradeDate;
                return TradeDateTime;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int GetBarTimeSeconds(int xIndex)
        {
            // For periods 'I' and '7' TradeDate already holds seconds. An index past
            // FNextRHSBarTick is clamped to that bar.
            if (FChartPeriod == '7' || FChartPeriod == 'I')
            {
                if (FNextRHSBarTick < xIndex)
                    return DataArray[FNextRHSBarTick].TradeDate;
                else
                    return DataArray[xIndex].TradeDate;
            }
            else
            {
                // For other periods TradeDate is treated as an OA date and converted to total
                // seconds.
                return (int)IntellectExtensions.ToTotalSeconds(System.DateTime.FromOADate(DataArray[xIndex].TradeDate));
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void RefreshToolId()
        {
            // Numbers start at 0 and rise by one for each tool that counts, in array order.
            ushort toolNo = 0;

            for (int i = 0; i < ToolsArray.Length; i++)
            {
                if (ToolsArray[i].isVisible && ToolsArray[i].ScripCode == this.FCode)
                {
                    // A visible tool of the current scrip is numbered only while the mouse is down
                    // or when it is marked ToDraw; others keep their old ToolNo.
                    if (IsMouseDown || ToolsArray[i].ToDraw)
                    {
                        ToolsArray[i].ToolNo = toolNo;
                        toolNo++;
                    }
                }
            }

            // Each line takes the number of the tool at its ToolArrLocation, so locations must be
            // current before this runs.
            for (int i = 0; i < Lines.Count; i++)
                Lines[i].ToolNum = ToolsArray[Lines[i].ToolArrLocation].ToolNo;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void RefreshToolLocation()
        {
            // Tracks a slot that a later tool of the current scrip can move into. Each hidden slot
            // found overwrites it.
            int firstFreeLocation = -1;
            for (int i = 0; i < ToolsArray.Length; i++)
            {
                if (!ToolsArray[i].isVisible)
                    firstFreeLocation = (ushort)i;
                else if (firstFreeLocation >= 0 && ToolsArray[i].ScripCode == this.FCode)
                {
                    if (IsMouseDown || ToolsArray[i].ToDraw)
                    {
                        // The tool moves down and its old slot is reset to a fresh DrawingTools.
                        // For example, with slot 0 hidden and slot 1 holding tool A, A moves to 0
                        // and slot 1 becomes the new free slot.
                        ToolsArray[firstFreeLocation] = ToolsArray[i];
                        ToolsArray[i] = new DrawingTools();
                        for (int j = 0; j < Lines.Count; j++)
                        {
                            if (Lines[j].ToolArrLocation == i)
                            {
                                // Only the first line pointing at the old slot is redirected,
                                // because the inner loop breaks after one match.
                                Lines[j].ToolArrLocation = (ushort)firstFreeLocation;
                                break;
                            }

                        }
                        firstFreeLocation = i;
                    }
                }
            }
        }
        #endregion

    }
}
