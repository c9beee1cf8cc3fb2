/*
 * Draws the chart's data window, a text column in the right margin that lists values for one bar:
 * its date, the price at the cursor, open/high/low/close, volume and each visible study's outputs.
 * The same partial class also holds some small UI event handlers, methods that zoom or scroll the
 * visible bar range, and linear searches that find a bar by date. The drawing code uses each
 * subgraph's LabelLength as a running vertical cursor, so every row it writes advances the cursor
 * of the subgraph that row belongs to. The range methods all update FirstVisibleRecord,
 * LastVisibleRecord and OldBarCount, and the resumable date search keeps its position in ZoomStep
 * and ZoomEnd between calls.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using WeifenLuo.WinFormsUI.Docking;



namespace HelperUtility
{
    internal partial class FrmChartNew : DockContent
    {

        #region " OnPaint  "

        /// <summary>
        /// Chooses one bar index i from the pixel point (x, y), then writes the rows from the top
        /// down. Rows for subgraph 0 are placed at LabelLength alone, while rows for any other
        /// subgraph are offset by that subgraph's PlotArea.Top. If any exception is thrown, drawing
        /// stops at that row and the rows after it are not written.
        /// </summary>
        private void WriteDataWindow(Graphics g, int x, int y)
        {
            int i;
            // StrategyRow starts at -1 so that its first increment gives 0. It is declared outside
            // the study loop, so it keeps counting across every output of every study with UID
            // 32002 in one call.
            int Is = -1;
            int StrategyRow = -1;
            DateTime Dt;
            Size Sz;
            string SDesc;
            bool Spl = false;
            StudyDefFixed StdFD = new StudyDefFixed();
            // Studies whose UID is in StdLng show only whether the current value is positive, with
            // no number.
            int[] StdLng = { 13011, 13012, 13003, 13004, 13005, 13006, 13013, 13014 };
            // Studies whose UID is in Strategy show their value as a signal name.
            int[] Strategy = { 28008, 28009 };
            try
            {
                // When the pointer is inside the plot area (the panel width minus RightSpace), the
                // bar under x is used. Otherwise the newest bar on screen is used.
                if (PointInPlotArea(x, y, 0, (panelMainForm.Width - RightSpace), 0, panelMainForm.Height))
                {
                    i = OffsetToRecordIndex(x);
                }
                else
                {
                    i = Math.Min(LastVisibleRecord, FNextRHSBarTick);
                }
                // Clamps i to the visible range and to FNextRHSBarTick, so an x that falls past
                // the last bar still maps to a real record.
                if (i < FirstVisibleRecord) i = FirstVisibleRecord;
                if (i > FNextRHSBarTick)
                {
                    i = Math.Min(LastVisibleRecord, FNextRHSBarTick);
                }
                // The text starts 50 pixels into the right margin. For example, a width of 800 and
                // RightSpace of 120 give 800 - 70 = 730, which is 50 pixels right of the plot edge
                // at 680.
                int LeftRowIndent = panelMainForm.Width - (RightSpace - 50);
                // Sz is measured once, and its height is the step used for most rows below.
                Sz = TextRenderer.MeasureText(StringResources.Strings.GetString(59366), Constants.Font_ForeGround);
                // Resets the main subgraph's cursor so that rows begin at y = 0 on each call.
                subgraph[0].LabelLength = 0;
                PenBrushSettings.SetPenStyle(ChartPen, PenTypes.DataWindow_CurrentBar);
                // First row: the 1-based bar number and the count of bars after it. For example,
                // with 100 records and i = 39, it shows 40 and 60.
                g.DrawString((i + 1).ToString() + StringResources.Strings.GetString(77644) + (DataArray.Length - i - 1).ToString() + StringResources.Strings.GetString(42262), Constants.Font_ForeGround, ChartPen.Brush, new PointF(LeftRowIndent, subgraph[0].LabelLength));
                subgraph[0].LabelLength += Sz.Height;
                // For periods 'I' and '7', TradeDate is converted with ToDateTime and three
                // date/time rows are written. For other periods it is read as an OLE Automation
                // date and two rows are written.
                if (FChartPeriod == 'I' || FChartPeriod == '7')
                {
                    // With no data, only the bar-number row is drawn.
                    if (DataArray == null || DataArray.Length == 0) return;

                    PenBrushSettings.SetPenStyle(ChartPen, PenTypes.DataWindow_CurrentBar);
                    Dt = DataArray[i].TradeDate.ToDateTime();
                    g.DrawString(Dt.ToString(StringResources.Strings.GetString(77652)), Constants.Font_ForeGround, ChartPen.Brush, new PointF(LeftRowIndent, subgraph[0].LabelLength));
                    subgraph[0].LabelLength += Sz.Height;
                    g.DrawString(Dt.ToString(StringResources.Strings.GetString(59366)), Constants.Font_ForeGround, ChartPen.Brush, new PointF(LeftRowIndent, subgraph[0].LabelLength));
                    subgraph[0].LabelLength += Sz.Height;
                    g.DrawString(Dt.ToString(StringResources.Strings.GetString(6434)), Constants.Font_ForeGround, ChartPen.Brush, new PointF(LeftRowIndent, subgraph[0].LabelLength));
                    subgraph[0].LabelLength += Sz.Height;
                }
                else
                {
                    PenBrushSettings.SetPenStyle(ChartPen, PenTypes.DataWindow_CurrentBar);
                    Dt = DateTime.FromOADate(DataArray[i].TradeDate);
                    g.DrawString(Dt.ToString(StringResources.Strings.GetString(77652)), Constants.Font_ForeGround, ChartPen.Brush, new PointF(LeftRowIndent, subgraph[0].LabelLength));
                    subgraph[0].LabelLength += Sz.Height;
                    g.DrawString(Dt.ToString(StringResources.Strings.GetString(59366)), Constants.Font_ForeGround, ChartPen.Brush, new PointF(LeftRowIndent, subgraph[0].LabelLength));
                    subgraph[0].LabelLength += Sz.Height;
                }

                PenBrushSettings.SetPenStyle(ChartPen, PenTypes.DataWindow_CurrentBar);
                // Price at the pointer's y on subgraph 0, not a bar value, formatted with the
                // exchange's Precision format string. From here on the row height is measured from
                // that Precision string rather than from Sz.
                g.DrawString(PixelToPrice(y, 0).ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, new PointF(LeftRowIndent, subgraph[0].LabelLength));
                subgraph[0].LabelLength += TextRenderer.MeasureText(exchangeData[FExchPos].Precision, Constants.Font_ForeGround).Height;
                // Open, high, low and close each get their own pen style, and each is preceded by
                // a resource label.
                PenBrushSettings.SetPenStyle(ChartPen, PenTypes.DataWindow_O);
                g.DrawString(StringResources.Strings.GetString(79936) + DataArray[i].Open.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, new PointF(LeftRowIndent, subgraph[0].LabelLength));
                subgraph[0].LabelLength += TextRenderer.MeasureText(exchangeData[FExchPos].Precision, Constants.Font_ForeGround).Height;
                PenBrushSettings.SetPenStyle(ChartPen, PenTypes.DataWindow_H);
                g.DrawString(StringResources.Strings.GetString(79944) + DataArray[i].High.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, new PointF(LeftRowIndent, subgraph[0].LabelLength));
                subgraph[0].LabelLength += TextRenderer.MeasureText(exchangeData[FExchPos].Precision, Constants.Font_ForeGround).Height;
                PenBrushSettings.SetPenStyle(ChartPen, PenTypes.DataWindow_L);
                g.DrawString(StringResources.Strings.GetString(79952) + DataArray[i].Low.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, new PointF(LeftRowIndent, subgraph[0].LabelLength));
                subgraph[0].LabelLength += TextRenderer.MeasureText(exchangeData[FExchPos].Precision, Constants.Font_ForeGround).Height;
                PenBrushSettings.SetPenStyle(ChartPen, PenTypes.DataWindow_C);
                g.DrawString(StringResources.Strings.GetString(79960) + DataArray[i].Close.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, new PointF(LeftRowIndent, subgraph[0].LabelLength));
                subgraph[0].LabelLength += TextRenderer.MeasureText(exchangeData[FExchPos].Precision, Constants.Font_ForeGround).Height;

                // Shows the scrip's average traded price, which does not depend on bar i.
                if (FChartPeriod == 'I' || FChartPeriod == '7')
                {
                    PenBrushSettings.SetPenStyle(ChartPen, PenTypes.DataWindow_Avg);
                    g.DrawString(StringResources.Strings.GetString(79968) + exchangeData[FExchPos].ScripData[FScripPos].AvgTradedPrice.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, new PointF(LeftRowIndent, subgraph[0].LabelLength));
                    subgraph[0].LabelLength += TextRenderer.MeasureText(exchangeData[FExchPos].Precision, Constants.Font_ForeGround).Height;
                }

                // Volume goes at the top of subgraph 1. LabelLength for subgraph 1 is assigned
                // here, not added to, so study rows in that subgraph start below the volume row.
                if (ShowVolumeBars && !CalledFrmTradeGuide)
                {
                    PenBrushSettings.SetPenStyle(ChartPen, PenTypes.DataWindow_Qty);
                    g.DrawString(StringResources.Strings.GetString(79976) + DataArray[i].Qty.ToString(), Constants.Font_ForeGround, ChartPen.Brush, new PointF(LeftRowIndent, subgraph[1].PlotArea.Top));
                    subgraph[1].LabelLength = TextRenderer.MeasureText(exchangeData[FExchPos].Precision, Constants.Font_ForeGround).Height;
                }

                if (CalledFrmTradeGuide)
                {
                    PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Down);
                    g.DrawString(StringResources.Strings.GetString(79986), Constants.Font_ForeGround, ChartPen.Brush, new PointF(LeftRowIndent, subgraph[0].PlotArea.Top + subgraph[0].LabelLength));
                    subgraph[0].LabelLength += Sz.Height;
                    g.DrawString(OpenPrices[i].ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, new PointF(LeftRowIndent, subgraph[0].PlotArea.Top + subgraph[0].LabelLength));
                    subgraph[0].LabelLength += Sz.Height;
                    subgraph[0].LabelLength += Sz.Height;
                    g.DrawString(StringResources.Strings.GetString(80008), Constants.Font_ForeGround, ChartPen.Brush, new PointF(LeftRowIndent, subgraph[0].PlotArea.Top + subgraph[0].LabelLength));
                    subgraph[0].LabelLength += Sz.Height;
                    g.DrawString(ReturnPercents[i].ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, new PointF(LeftRowIndent, subgraph[0].PlotArea.Top + subgraph[0].LabelLength));
                }
                // Studies start at index 2. A study is skipped when it is unassigned, hidden, or
                // has no output arrays.
                for (int tt = 2; tt < Studies.Length; ++tt)//For Studies(contd,.)
                {
                    if (!Studies[tt].isAssigned || !Studies[tt].isVisible || StudyArrRec[tt].StudyArr2 == null) continue;
                    Spl = false;
                    SDesc = MakeStudyDesc(tt);
                    // Looks up the definition by UID. Spl is set only when the definition's StdId
                    // equals that UID and the study is not a strategy; then a header row in white
                    // is drawn before the outputs.
                    StdFD = FStudyDefinition[Studies[tt].UID];
                    if (Studies[tt].UID == (int)StdFD.StdId && !Strategy.Contains(Studies[tt].UID))
                    {
                        Spl = true;
                        if (Studies[tt].SGNo == 0)
                        {
                            g.DrawString(SDesc, Constants.Font_ForeGround, PenBrushSettings.SetBrush(Color.White), new PointF(LeftRowIndent, subgraph[Studies[tt].SGNo].LabelLength));
                        }
                        else
                        {
                            g.DrawString(SDesc, Constants.Font_ForeGround, PenBrushSettings.SetBrush(Color.White), new PointF(LeftRowIndent, subgraph[Studies[tt].SGNo].PlotArea.Top + subgraph[Studies[tt].SGNo].LabelLength));
                        }
                        subgraph[Studies[tt].SGNo].LabelLength += TextRenderer.MeasureText(exchangeData[FExchPos].Precision, Constants.Font_ForeGround).Height;

                    }
                    // Writes one row per output series, reading each series at the same index i.
                    for (Is = 0; Is < StudyArrRec[tt].StudyArr2.Length; ++Is)
                    {
                        // A series is only written when EndPos is positive. A null Data array
                        // stops the remaining outputs of this study.
                        if (StudyArrRec[tt].EndPos > 0)
                        {
                            if (StudyArrRec[tt].StudyArr2[Is].Data == null) break;

                            // Writes the first two characters of the description plus one of two
                            // resource strings, chosen by whether Data[i] > 0. Both use UpColor. A
                            // description shorter than two characters throws and ends drawing.
                            if (StdLng.Contains(Studies[tt].UID))
                            {
                                if (StudyArrRec[tt].StudyArr2[Is].Data[i] > 0.0)
                                {
                                    g.DrawString(SDesc[0].ToString() + SDesc[1] + StringResources.Strings.GetString(80028), Constants.Font_ForeGround, PenBrushSettings.SetBrush(StudyArrRec[tt].StudyArr2[Is].UpColor), new PointF(LeftRowIndent, subgraph[Studies[tt].SGNo].PlotArea.Top + subgraph[Studies[tt].SGNo].LabelLength));
                                }
                                else
                                {
                                    g.DrawString(SDesc[0].ToString() + SDesc[1] + StringResources.Strings.GetString(80042), Constants.Font_ForeGround, PenBrushSettings.SetBrush(StudyArrRec[tt].StudyArr2[Is].UpColor), new PointF(LeftRowIndent, subgraph[Studies[tt].SGNo].PlotArea.Top + subgraph[Studies[tt].SGNo].LabelLength));
                                }
                            }
                            else if (Strategy.Contains(Studies[tt].UID))
                            {
                                string SigDesc;
                                // The value is converted with Convert.ToInt32, which rounds half
                                // to even (2.5 becomes 2, 3.5 becomes 4), and then checked against
                                // SignalCategories. An undefined code draws only the description.
                                if (!Enum.IsDefined(typeof(SignalCategories), Convert.ToInt32((StudyArrRec[tt].StudyArr2[Is].Data[i]))))
                                {
                                    SigDesc = StringResources.Strings.GetString(19368);
                                    if (Studies[tt].SGNo == 0)
                                    {
                                        g.DrawString(SDesc, Constants.Font_ForeGround, PenBrushSettings.SetBrush(StudyArrRec[tt].StudyArr2[Is].UpColor), new PointF(LeftRowIndent, subgraph[Studies[tt].SGNo].LabelLength));
                                    }
                                    else
                                    {
                                        g.DrawString(SDesc, Constants.Font_ForeGround, PenBrushSettings.SetBrush(StudyArrRec[tt].StudyArr2[Is].UpColor), new PointF(LeftRowIndent, subgraph[Studies[tt].SGNo].PlotArea.Top + subgraph[Studies[tt].SGNo].LabelLength));
                                    }
                                }
                                else
                                {
                                    SigDesc = GetSignalTextDescription(Convert.ToInt32((StudyArrRec[tt].StudyArr2[Is].Data[i])));
                                    if (Studies[tt].SGNo == 0)
                                    {
                                        g.DrawString(SDesc + StringResources.Strings.GetString(6374) + SigDesc, Constants.Font_ForeGround, PenBrushSettings.SetBrush(StudyArrRec[tt].StudyArr2[Is].UpColor), new PointF(LeftRowIndent, subgraph[Studies[tt].SGNo].LabelLength));
                                    }
                                    else
                                    {
                                        g.DrawString(SDesc + StringResources.Strings.GetString(6374) + SigDesc, Constants.Font_ForeGround, PenBrushSettings.SetBrush(StudyArrRec[tt].StudyArr2[Is].UpColor), new PointF(LeftRowIndent, subgraph[Studies[tt].SGNo].PlotArea.Top + subgraph[Studies[tt].SGNo].LabelLength));
                                    }
                                }
                            }
                            else if (Studies[tt].UID == 32002)
                            {
                                // Rows for UID 32002 are chosen by the running StrategyRow
                                // counter. Only positions 3, 4 and 6 draw anything, and each only
                                // when its checkbox on StrategyDisplayFrm is unchecked. Each draws
                                // a label row, advances the cursor, then draws the value.
                                StrategyRow = StrategyRow + 1;
                                switch (StrategyRow)
                                {
                                    case 0:
                                        break;
                                    case 1:
                                        break;
                                    case 2:
                                        break;
                                    case 3:
                                        if (!StrategyDisplayFrm.chkTargetValue.Checked)
                                        {
                                            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Up);
                                            g.DrawString(StringResources.Strings.GetString(59696), Constants.Font_ForeGround, ChartPen.Brush, new PointF(LeftRowIndent, subgraph[Studies[tt].SGNo].PlotArea.Top + subgraph[Studies[tt].SGNo].LabelLength));
                                            subgraph[Studies[tt].SGNo].LabelLength += Sz.Height;
                                            g.DrawString(StudyArrRec[tt].StudyArr2[Is].Data[i].ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, new PointF(LeftRowIndent, subgraph[Studies[tt].SGNo].PlotArea.Top + subgraph[Studies[tt].SGNo].LabelLength));
                                        }
                                        break;
                                    case 4:
                                        if (!StrategyDisplayFrm.chkCummProfit.Checked)
                                        {
                                            string ProfitStr;
                                            // ProfitType 1 selects one label; any other value
                                            // selects the other.
                                            if (Studies[tt].SRecord.ProfitType == 1)
                                            {
                                                ProfitStr = StringResources.Strings.GetString(77860);
                                            }
                                            else
                                            {
                                                ProfitStr = StringResources.Strings.GetString(77884);
                                            }
                                            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.DataWindow_Avg);
                                            g.DrawString(ProfitStr, Constants.Font_ForeGround, ChartPen.Brush, new PointF(LeftRowIndent, subgraph[Studies[tt].SGNo].PlotArea.Top + subgraph[Studies[tt].SGNo].LabelLength));
                                            subgraph[Studies[tt].SGNo].LabelLength += Sz.Height;
                                            g.DrawString(StudyArrRec[tt].StudyArr2[Is].Data[i].ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, new PointF(LeftRowIndent, subgraph[Studies[tt].SGNo].PlotArea.Top + subgraph[Studies[tt].SGNo].LabelLength));
                                        }
                                        break;
                                    case 5:
                                        break;
                                    case 6:
                                        if (!StrategyDisplayFrm.chkStopLoss.Checked)
                                        {
                                            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Down);
                                            g.DrawString(StringResources.Strings.GetString(79986), Constants.Font_ForeGround, ChartPen.Brush, new PointF(LeftRowIndent, subgraph[Studies[tt].SGNo].PlotArea.Top + subgraph[Studies[tt].SGNo].LabelLength));
                                            subgraph[Studies[tt].SGNo].LabelLength += Sz.Height;
                                            g.DrawString(StudyArrRec[tt].StudyArr2[Is].Data[i].ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, new PointF(LeftRowIndent, subgraph[Studies[tt].SGNo].PlotArea.Top + subgraph[Studies[tt].SGNo].LabelLength));
                                        }
                                        break;
                                    default:
                                        break;
                                }
                            }
                            else if (Spl)
                            {
                                // The row shows the output name from the definition's OutDesc at
                                // the same position, a separator, then the value, indented 5
                                // pixels.
                                string SS = StdFD.OutDesc[Is];
                                string Sp1 = StudyArrRec[tt].StudyArr2[Is].Data[i].ToString(exchangeData[FExchPos].Precision);
                                string Sp2 = SS + StringResources.Strings.GetString(77908) + Sp1;
                                if (Studies[tt].SGNo == 0)
                                {
                                    g.DrawString(Sp2, Constants.Font_ForeGround, PenBrushSettings.SetBrush(StudyArrRec[tt].StudyArr2[Is].UpColor), new PointF(LeftRowIndent + 5, subgraph[Studies[tt].SGNo].LabelLength));
                                }
                                else
                                {
                                    g.DrawString(Sp2, Constants.Font_ForeGround, PenBrushSettings.SetBrush(StudyArrRec[tt].StudyArr2[Is].UpColor), new PointF(LeftRowIndent + 5, subgraph[Studies[tt].SGNo].PlotArea.Top + subgraph[Studies[tt].SGNo].LabelLength));
                                }
                            }
                            else
                            {
                                // Default row: the first two characters of the description, a
                                // separator and the value.
                                g.DrawString(SDesc[0].ToString() + SDesc[1] + StringResources.Strings.GetString(6374) + StudyArrRec[tt].StudyArr2[Is].Data[i].ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, PenBrushSettings.SetBrush(StudyArrRec[tt].StudyArr2[Is].UpColor), new PointF(LeftRowIndent, subgraph[Studies[tt].SGNo].PlotArea.Top + subgraph[Studies[tt].SGNo].LabelLength));
                            }
                            // The cursor advances for every output that reaches this point,
                            // including the 32002 positions that draw nothing, so those leave
                            // blank rows.
                            subgraph[Studies[tt].SGNo].LabelLength += TextRenderer.MeasureText(exchangeData[FExchPos].Precision, Constants.Font_ForeGround).Height;
                        }
                    }
                }
            }
            catch (Exception) { }
        }
        #endregion

        #region " Event handlers "

        #region " User Events "

        /// <summary>
        /// Does nothing in trade-guide mode. Otherwise it sets bcObj.ChartInstance to this form,
        /// then shows IDBarSelect or brings it to the front if it is already visible. Exceptions
        /// are logged.
        /// </summary>
        private void ShowIdBarSelect(object sender, EventArgs e)
        {
            if (CalledFrmTradeGuide) return;
            try
            {
                bcObj.ChartInstance = this;
                if (!IDBarSelect.Visible)
                {
                    IDBarSelect.Show();
                }
                else
                {
                    IDBarSelect.BringToFront();
                }
            }
            catch (Exception ER)
            {
                IntellectExtensions.Log(ER);
            }
        }

        /// <summary>
        /// Places the label at the left edge, just below the main subgraph's plot area, then shows
        /// it.
        /// </summary>
        private void ShowNoDataLabel(object sender, EventArgs e)
        {
            if (CalledFrmTradeGuide) return;
            try
            {
                lbl_No_Data_Informer.Location = new Point(0, subgraph[0].PlotArea.Bottom);
                lbl_No_Data_Informer.Visible = true;
            }
            catch (Exception ER)
            {
                IntellectExtensions.Log(ER);
            }
        }

        /// <summary>
        /// Hides the no-data label. Like the other handlers here, it does nothing in trade-guide
        /// mode.
        /// </summary>
        private void HideNoDataLabel(object sender, EventArgs e)
        {
            if (CalledFrmTradeGuide) return;
            try
            {
                lbl_No_Data_Informer.Visible = false;
            }
            catch (Exception ER)
            {
                IntellectExtensions.Log(ER);
            }
        }

        #endregion

        /// <summary>
        /// Zooms in by keeping the last bar fixed and showing 80% of the current span. For example,
        /// First 100 and Last 300 give bvd 160, so First becomes 140 and OldBarCount becomes 161.
        /// </summary>
        public void DecreaseBars()
        {
            int bvd = Convert.ToInt32(Math.Truncate((LastVisibleRecord - FirstVisibleRecord) * 0.8));
            // A span under 20 bars stops the zoom: a span of 19 gives 15.2, truncated to 15, so
            // the method returns; a span of 20 gives 16 and continues.
            if (bvd <= 15) return;
            FirstVisibleRecord = Math.Max(0, LastVisibleRecord - bvd);
            OldBarCount = LastVisibleRecord - FirstVisibleRecord + 1;
        }
        /// <summary>
        /// Widens the view to the left by 45% of the span while keeping the last bar fixed. For
        /// example, First 100 and Last 300 give bvd 90, so First becomes 10 and OldBarCount becomes
        /// 291. It returns at once when already at record 0.
        /// </summary>
        void ScrollViewBack()
        {
            if (FirstVisibleRecord == 0) return;
            int bvd = Convert.ToInt32(Math.Truncate((LastVisibleRecord - FirstVisibleRecord) * 0.45));
            FirstVisibleRecord = Math.Max(0, FirstVisibleRecord - bvd);
            OldBarCount = LastVisibleRecord - FirstVisibleRecord + 1;
        }
        /// <summary>
        /// Shows the latest OldBarCount bars ending at DataBarCnt, then calls BasicsMinMax. For
        /// example, DataBarCnt 500 and OldBarCount 161 give First 339 and Last 500.
        /// </summary>
        void ResetVisibleRange()
        {
            LastVisibleRecord = DataBarCnt;
            FirstVisibleRecord = Math.Max(0, DataBarCnt - OldBarCount);

            BasicsMinMax();
        }
        /// <summary>
        /// Main Form Resize event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnChartResize(object sender, EventArgs e)
        {
            try
            {
                // Keeps the chart-type label 27 pixels from the right edge and PeriodDisplayHeight
                // above the bottom of the panel. It then calls RefreshSG and takes focus.
                labelChartType.Location = new Point(panelMainForm.Width - 27, panelMainForm.Bottom - PeriodDisplayHeight);
                RefreshSG();
                this.Focus();
                if (WindowState == FormWindowState.Normal)
                {
                    // IsHoverActive is only set to true here, when the window is in the normal
                    // state; it is never cleared in this handler.
                    IsHoverActive = true;
                }
            }
            catch (Exception ER)
            {
                IntellectExtensions.Log(ER);
            }
        }

        /// <summary>
        /// Empties the data and sets FNextRHSBarTick to -1 and LastVisibleRecord to 0, then calls
        /// ClearPanel.
        /// </summary>
        internal void clearDataIfNoTrades()
        {
            Array.Resize(ref DataArray, 0);
            FNextRHSBarTick = -1;
            LastVisibleRecord = 0;
            ClearPanel();
        }

        /// <summary>
        /// Toggles TopMost on and back off so the window comes above other windows without staying
        /// on top.
        /// </summary>
        public void ActivateWindow()
        {
            this.TopMost = true;
            this.Focus();
            this.BringToFront();
            this.TopMost = false;
        }

        #endregion

        #region " Get Index "

        /// <summary>
        /// Scans forward for the first bar whose TradeDate is at least d1. With dates 10, 20, 30:
        /// d1 = 25 gives 2, and d1 = 35 also gives 2, because a date past the end returns the last
        /// index scanned. It returns -1 only when there are no records to scan.
        /// </summary>
        private int FindBarIndexByDate2(int d1)
        {
            int ii, FMaxCnt;
            int i = -1;
            // For period 'I' with IDayBarSize 0, the scan covers FNextRHSBarTick + 1 records;
            // otherwise it covers DataBarCnt.
            if (FChartPeriod == 'I' && IDayBarSize == 0)
            {
                FMaxCnt = FNextRHSBarTick + 1;
            }
            else
            {
                FMaxCnt = DataBarCnt;
            }
            for (ii = 0; ii < FMaxCnt; ++ii)
            {
                i = ii;
                if (DataArray[ii].TradeDate >= d1) break;
            }
            return i;
        }
        /// <summary>
        /// Same search as FindBarIndexByDate2, but it resumes from ZoomStep when d1 is not earlier
        /// than the previous ZoomEnd. This makes rising dates cheap to look up in order.
        /// </summary>
        private int FindBarIndexFromLastSearch(int d1)
        {
            int ii, FMaxCnt;
            int i = -1;
            if (FChartPeriod == 'I' && IDayBarSize == 0)
            {
                FMaxCnt = FNextRHSBarTick + 1;
            }
            else
            {
                FMaxCnt = DataBarCnt;
            }

            // An earlier date, or a negative ZoomStep, restarts the scan at 0. If ZoomStep is at
            // or past the record count, the loop does not run and -1 is stored, so the next call
            // restarts.
            if (d1 < ZoomEnd || ZoomStep < 0) ZoomStep = 0;

            for (ii = ZoomStep; ii < FMaxCnt; ++ii)
            {
                i = ii;
                if (DataArray[ii].TradeDate >= d1) break;
            }
            // Stores this call's date and result; the next call reads them to decide where to
            // resume.
            ZoomEnd = d1;
            ZoomStep = i;
            return i;
        }

        #endregion

    }
}
