/*
 * Draws the price subgraph of a chart form and lays out its stacked subgraphs. AddStockChart
 * renders the visible records as OHLC bars, candlesticks or a close-price line, with optional
 * volume bars. DrawPivotLevels overlays pivot, resistance and support levels, and DrawScale draws
 * the right-hand value axis. All of these map values to pixels through ValueToPixelY, which reads
 * each subgraph's PlotArea and vertical scale. LayoutSubgraphs assigns those PlotAreas and zeroes
 * the scales, so it must run before any drawing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace HelperUtility
{
    internal partial class FrmChartNew : DockContent
    {
        #region Chart

        /// <summary>
        /// Draws records FirstVisibleRecord up to, but not including, LastVisibleRecord into
        /// SubgraphNo using the style from ChartStylebyEnum. Nothing is drawn if study 0 is hidden,
        /// there is no data, or the visible range is empty or out of bounds. PriceBarColor carries
        /// the previous bar's colour key across iterations, so a bar with no change keeps the
        /// colour of the bar before it. Any exception is logged and ends the pass, leaving the bars
        /// already drawn on screen.
        /// </summary>
        public void AddStockChart(Graphics g, int SubgraphNo)
        {
            int i;
            PointF[] CP = new PointF[4];
            // The origin is reset on every call because the line style joins each close to the
            // previous point held here.
            ChartOrigin.X = 0;
            ChartOrigin.Y = 0;
            int XPixel, HLOCTopPixel, HLOCBottomPixel, HLOCCloseYOffset, HLOCOpenYOffset;
            string PriceBarColor = "";
            if (!(Studies[0].isVisible)) return;
            if (DataArray == null) return;
            if (DataArray.Length == 0) return;
            if (FirstVisibleRecord < 0) return;
            if (FirstVisibleRecord >= DataArray.Length) return;
            if (FirstVisibleRecord > LastVisibleRecord) return;
            if ((LastVisibleRecord - 1) < 0) return;
            // Half-width of the open/close ticks and candle bodies, e.g. an XSpace of 10 gives 3
            // px on each side of the bar centre.
            float XOffset = (float) Math.Truncate(0.30*XSpace);
            chartTypes ChartStyle = ChartStylebyEnum(ChartType);
            VolumeStylebyEnum(VolumeType);
            int RHSDate =
                (int) Math.Truncate(DataArray[LastVisibleRecord - 1].TradeDate/86400f);
            try
            {
                // The upper bound is exclusive, which is why the guard above requires
                // LastVisibleRecord - 1 to be at least 0.
                for (i = FirstVisibleRecord; i < LastVisibleRecord; i++)
                {
                    // Records with a zero TradeDate are skipped, and the loop stops once it passes
                    // FNextRHSBarTick; neither check applies when LastVisibleRecord is 10.
                    if ((DataArray[i].TradeDate == 0) && LastVisibleRecord != 10) continue;

                    if (i > FNextRHSBarTick && LastVisibleRecord != 10)
                        break;

                    XPixel = GetBarXPosition(i);

                    // Converts the record's open, high, low and close into y pixels of this
                    // subgraph: the high/low pixels bound the vertical line, and the open/close
                    // offsets place the ticks or body.
                    ComputeOhlcPixels(DataArray[i], out HLOCOpenYOffset, out HLOCTopPixel, out HLOCBottomPixel,
                        out HLOCCloseYOffset, SubgraphNo);

                    if (ChartStyle == chartTypes.OHLC)
                    {
                        // Checking i == 0 first keeps the first record from reading DataArray[-1];
                        // that record is always drawn as an up bar.
                        if ((i == 0) || (DataArray[i - 1].Close < DataArray[i].Close))
                        {
                            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.OHLC_UP);
                            g.DrawLine(ChartPen, XPixel, HLOCTopPixel, XPixel, HLOCBottomPixel);
                            // The open tick points left of the bar and the close tick points
                            // right.
                            g.DrawLine(ChartPen, XPixel, HLOCOpenYOffset, XPixel - XOffset, HLOCOpenYOffset);
                            g.DrawLine(ChartPen, XPixel, HLOCCloseYOffset, XPixel + XOffset, HLOCCloseYOffset);
                            PriceBarColor = StringResources.Strings.GetString(78378);
                        }
                        else if (DataArray[i - 1].Close > DataArray[i].Close)
                        {
                            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.OHLC_DOWN);
                            g.DrawLine(ChartPen, XPixel, HLOCTopPixel, XPixel, HLOCBottomPixel);
                            g.DrawLine(ChartPen, XPixel, HLOCOpenYOffset, XPixel - XOffset, HLOCOpenYOffset);
                            g.DrawLine(ChartPen, XPixel, HLOCCloseYOffset, XPixel + XOffset, HLOCCloseYOffset);
                            PriceBarColor = StringResources.Strings.GetString(78386);
                        }
                        else if (DataArray[i - 1].Close == DataArray[i].Close)
                        {
                            // When the close is unchanged, the bar repeats the previous colour:
                            // down if the last key was the down key, otherwise up.
                            if (PriceBarColor == StringResources.Strings.GetString(78386))
                            {
                                PenBrushSettings.SetPenStyle(ChartPen, PenTypes.OHLC_DOWN);
                                g.DrawLine(ChartPen, XPixel, HLOCTopPixel, XPixel, HLOCBottomPixel);
                                g.DrawLine(ChartPen, XPixel, HLOCOpenYOffset, XPixel - XOffset, HLOCOpenYOffset);
                                g.DrawLine(ChartPen, XPixel, HLOCCloseYOffset, XPixel + XOffset, HLOCCloseYOffset);
                            }
                            else
                            {
                                PenBrushSettings.SetPenStyle(ChartPen, PenTypes.OHLC_UP);
                                g.DrawLine(ChartPen, XPixel, HLOCTopPixel, XPixel, HLOCBottomPixel);
                                g.DrawLine(ChartPen, XPixel, HLOCOpenYOffset, XPixel - XOffset, HLOCOpenYOffset);
                                g.DrawLine(ChartPen, XPixel, HLOCCloseYOffset, XPixel + XOffset, HLOCCloseYOffset);
                            }
                        }
                    }
                    else if (ChartStyle == chartTypes.CandleStick)
                    {
                        // The four corners form the body rectangle between the open and close y
                        // pixels, 2 * XOffset wide and centred on XPixel.
                        CP[0].X = XPixel - XOffset;
                        CP[0].Y = HLOCOpenYOffset;
                        CP[1].X = XPixel + XOffset;
                        CP[1].Y = HLOCOpenYOffset;
                        CP[2].X = XPixel + XOffset;
                        CP[2].Y = HLOCCloseYOffset;
                        CP[3].X = XPixel - XOffset;
                        CP[3].Y = HLOCCloseYOffset;

                        // Candle colour depends on the record's own open versus close, not on the
                        // previous record, e.g. open 105 and close 100 gives a down candle.
                        if (DataArray[i].Open > DataArray[i].Close)
                        {
                            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.CANDLE_DOWN);
                            // Filling before outlining lets the wick and border draw over the body
                            // fill in the same pen.
                            g.FillPolygon(ChartPen.Brush, CP);
                            g.DrawLine(ChartPen, XPixel, HLOCTopPixel, XPixel, HLOCBottomPixel);
                            g.DrawPolygon(ChartPen, CP);
                            PriceBarColor = StringResources.Strings.GetString(19978);
                        }
                        else if (DataArray[i].Open < DataArray[i].Close)
                        {
                            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.CANDLE_UP);
                            g.FillPolygon(ChartPen.Brush, CP);
                            g.DrawLine(ChartPen, XPixel, HLOCTopPixel, XPixel, HLOCBottomPixel);
                            g.DrawPolygon(ChartPen, CP);
                            PriceBarColor = StringResources.Strings.GetString(20048);
                        }
                        else if (PriceBarColor == StringResources.Strings.GetString(19978))
                        {
                            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.CANDLE_DOWN);
                            g.FillPolygon(ChartPen.Brush, CP);
                            g.DrawLine(ChartPen, XPixel, HLOCTopPixel, XPixel, HLOCBottomPixel);
                            g.DrawPolygon(ChartPen, CP);
                        }
                        else
                        {
                            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.CANDLE_UP);
                            g.FillPolygon(ChartPen.Brush, CP);
                            g.DrawLine(ChartPen, XPixel, HLOCTopPixel, XPixel, HLOCBottomPixel);
                            g.DrawPolygon(ChartPen, CP);
                        }
                    }
                    else if (ChartStyle == chartTypes.LineChart || ChartStyle == chartTypes.Kagi)
                    {
                        // The first visible record only seeds the starting point; segments begin
                        // with the second record.
                        if (i == FirstVisibleRecord)
                        {
                            ChartOrigin.X = XPixel;
                            ChartOrigin.Y = HLOCCloseYOffset;
                        }
                        else if (DataArray[i].Close < DataArray[i - 1].Close)
                        {
                            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.LINE_DOWN);
                            g.DrawLine(ChartPen, ChartOrigin.X, ChartOrigin.Y, XPixel, HLOCCloseYOffset);
                            PriceBarColor = StringResources.Strings.GetString(19978);
                        }
                        else if (DataArray[i].Close > DataArray[i - 1].Close)
                        {
                            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.LINE_UP);
                            g.DrawLine(ChartPen, ChartOrigin.X, ChartOrigin.Y, XPixel, HLOCCloseYOffset);
                            PriceBarColor = StringResources.Strings.GetString(20048);
                        }
                        else
                        {
                            // An unchanged close is drawn with the up pen, so a flat segment is
                            // treated as up.
                            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.LINE_UP);
                            g.DrawLine(ChartPen, ChartOrigin.X, ChartOrigin.Y, XPixel, HLOCCloseYOffset);
                            PriceBarColor = StringResources.Strings.GetString(20048);
                        }
                        // Every visible record advances the origin, so the next segment starts
                        // from this close.
                        ChartOrigin.X = XPixel;
                        ChartOrigin.Y = HLOCCloseYOffset;
                    }

                    // Volume bars go into the subgraph of study 1 and run from that subgraph's
                    // pixel for 0 to the pixel for the record's Qty.
                    if (ShowVolumeBars)
                    {
                        PenBrushSettings.SetPenStyle(ChartPen, PenTypes.VolumeBars);
                        XPixel = GetBarXPosition(i);
                        HLOCTopPixel = ValueToPixelY(0, Studies[1].SGNo);
                        HLOCBottomPixel = ValueToPixelY(DataArray[i].Qty, Studies[1].SGNo);
                        g.DrawLine(ChartPen, XPixel, HLOCTopPixel, XPixel, HLOCBottomPixel);
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// Computes floor-trader pivot levels from a prior period's low, high and close and draws
        /// each enabled level as a horizontal line with a value label in subgraph 0. Errors are
        /// logged rather than thrown, so a failure here does not stop the rest of the chart from
        /// painting.
        /// </summary>
        private void DrawPivotLevels(Graphics g)
        {
            int LabelX;
            float StartX = 0;
            try
            {
                float PrevLow, LastClose, Pivot, R1, R2, R3, R4, S1, S2, S3, S4;
                int DayStartIndex;
                int j;
                int k;
                // For these period codes the inputs come from the second-to-last record, so
                // DataArray needs at least two records, and the lines start at the last visible
                // bar.
                if (FChartPeriod == 'D' || FChartPeriod == 'W' || FChartPeriod == 'Q' || FChartPeriod == 'M' ||
                    FChartPeriod == 'H' || FChartPeriod == 'Y')
                {
                    // The local names do not match their sources: PrevLow takes Low, LastClose
                    // takes High and Pivot takes Close until the pivot is computed.
                    PrevLow = DataArray[(DataArray.Length - 2)].Low;
                    LastClose = DataArray[(DataArray.Length - 2)].High;
                    Pivot = DataArray[(DataArray.Length - 2)].Close;
                    StartX = GetBarXPosition(LastVisibleRecord - 1);
                }
                else
                {
                    // Other periods use the scrip's previous-day low, high and close from
                    // exchangeData.
                    PrevLow = exchangeData[FExchPos].ScripData[FScripPos].PrevdayLow;
                    LastClose = exchangeData[FExchPos].ScripData[FScripPos].PrevdayHigh;
                    Pivot = exchangeData[FExchPos].ScripData[FScripPos].PrevDayClose;
                    DayStartIndex = 0;
                    // TradeDate / 86400 with integer division gives a day number, so records on
                    // the same day share j.
                    j = DataArray[FNextRHSBarTick].TradeDate/86400;
                    // Scans back from FNextRHSBarTick to the first record on an earlier day;
                    // DayStartIndex then points at the last bar of the previous day, and the lines
                    // start one bar later.
                    for (k = FNextRHSBarTick - 1; k >= 0; k--)
                    {
                        if (DataArray[k].TradeDate/86400 != j)
                        {
                            DayStartIndex = k;
                            break;
                        }
                    }
                    // If no earlier day is found, or the boundary is at index 0, the lines start
                    // at the first visible bar instead.
                    if (DayStartIndex <= 0)
                        StartX = GetBarXPosition(FirstVisibleRecord);
                    else
                        StartX = GetBarXPosition(DayStartIndex + 1);
                }
                // A missing or non-positive input would give meaningless levels, so nothing is
                // drawn.
                if (PrevLow <= 0 || LastClose <= 0 || Pivot <= 0)
                    return;
                // Worked example: low 90, high 110, close 100 gives a pivot of 100, R1 110, S1 90,
                // R2 120, S2 80, R3 140, S3 60, R4 180 and S4 20, each band twice as wide as the
                // one before it.
                Pivot = (PrevLow + LastClose + Pivot)/3;
                R1 = 2*Pivot - PrevLow;
                S1 = 2*Pivot - LastClose;
                R2 = Pivot + (R1 - S1);
                S2 = Pivot - (R1 - S1);
                R3 = Pivot + (R2 - S2);
                S3 = Pivot - (R2 - S2);
                R4 = Pivot + (R3 - S3);
                S4 = Pivot - (R3 - S3);
                float PlotWidth = subgraph[0].PlotArea.Width;
                // Every label is placed at the same x, right-aligned using the width of the pivot
                // label text, so longer labels can extend past the plot's right edge.
                SizeF LabelSize = g.MeasureString(StringResources.Strings.GetString(78398) + Pivot.ToString(exchangeData[FExchPos].Precision),
                    Constants.Font_ForeGround);
                LabelX = Convert.ToInt32(PlotWidth - LabelSize.Width);
                #region Pivot

                // Each level is drawn only if it lies within subgraph 0's current scale and its
                // Show flag is set. LastClose is reused to hold the level's y pixel.
                if (IsInScaleRange(Pivot, 0) && ShowPivot)
                {
                    PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Pivot);
                    LastClose = ValueToPixelY(Pivot, 0);
                    // The line runs from StartX to the x of LastVisibleRecord and is skipped when
                    // StartX is not to the left of that point, but the label is still drawn.
                    if (StartX < GetBarXPosition(LastVisibleRecord))
                    {
                        g.DrawLine(ChartPen, StartX, LastClose, GetBarXPosition(LastVisibleRecord), LastClose);
                    }
                    g.DrawString(StringResources.Strings.GetString(78398) + Pivot.ToString(exchangeData[FExchPos].Precision),
                        Constants.Font_ForeGround, ChartPen.Brush, LabelX, LastClose);
                }

                #endregion

                #region R1

                if (IsInScaleRange(R1, 0) && ShowR1)
                {
                    PenBrushSettings.SetPenStyle(ChartPen, PenTypes.R1);
                    LastClose = ValueToPixelY(R1, 0);
                    if (StartX < GetBarXPosition(LastVisibleRecord))
                    {
                        g.DrawLine(ChartPen, StartX, LastClose, GetBarXPosition(LastVisibleRecord), LastClose);
                    }
                    g.DrawString(StringResources.Strings.GetString(78408) + R1.ToString(exchangeData[FExchPos].Precision),
                        Constants.Font_ForeGround, ChartPen.Brush, LabelX, LastClose);
                }

                #endregion

                #region S1

                if (IsInScaleRange(S1, 0) && ShowS1)
                {
                    PenBrushSettings.SetPenStyle(ChartPen, PenTypes.S1);
                    LastClose = ValueToPixelY(S1, 0);
                    if (StartX < GetBarXPosition(LastVisibleRecord))
                    {
                        g.DrawLine(ChartPen, StartX, LastClose, GetBarXPosition(LastVisibleRecord), LastClose);
                    }
                    g.DrawString(StringResources.Strings.GetString(78418) + S1.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround,
                        ChartPen.Brush, LabelX, LastClose);
                }

                #endregion

                #region R2

                if (IsInScaleRange(R2, 0) && ShowR2)
                {
                    PenBrushSettings.SetPenStyle(ChartPen, PenTypes.R2);
                    LastClose = ValueToPixelY(R2, 0);
                    if (StartX < GetBarXPosition(LastVisibleRecord))
                    {
                        g.DrawLine(ChartPen, StartX, LastClose, GetBarXPosition(LastVisibleRecord), LastClose);
                    }
                    g.DrawString(StringResources.Strings.GetString(78428) + R2.ToString(exchangeData[FExchPos].Precision),
                        Constants.Font_ForeGround, ChartPen.Brush, LabelX, LastClose);
                }

                #endregion

                #region S2

                if (IsInScaleRange(S2, 0) && ShowS2)
                {
                    PenBrushSettings.SetPenStyle(ChartPen, PenTypes.S2);
                    LastClose = ValueToPixelY(S2, 0);
                    if (StartX < GetBarXPosition(LastVisibleRecord))
                    {
                        g.DrawLine(ChartPen, StartX, LastClose, GetBarXPosition(LastVisibleRecord), LastClose);
                    }
                    g.DrawString(StringResources.Strings.GetString(78438) + S2.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround,
                        ChartPen.Brush, LabelX, LastClose);
                }

                #endregion

                #region R3

                if (IsInScaleRange(R3, 0) && ShowR3)
                {
                    PenBrushSettings.SetPenStyle(ChartPen, PenTypes.R3);
                    LastClose = ValueToPixelY(R3, 0);
                    if (StartX < GetBarXPosition(LastVisibleRecord))
                    {
                        g.DrawLine(ChartPen, StartX, LastClose, GetBarXPosition(LastVisibleRecord), LastClose);
                    }
                    g.DrawString(StringResources.Strings.GetString(78448) + R3.ToString(exchangeData[FExchPos].Precision),
                        Constants.Font_ForeGround, ChartPen.Brush, LabelX, LastClose);
                }

                #endregion

                #region S3

                if (IsInScaleRange(S3, 0) && ShowS3)
                {
                    PenBrushSettings.SetPenStyle(ChartPen, PenTypes.S3);
                    LastClose = ValueToPixelY(S3, 0);
                    if (StartX < GetBarXPosition(LastVisibleRecord))
                    {
                        g.DrawLine(ChartPen, StartX, LastClose, GetBarXPosition(LastVisibleRecord), LastClose);
                    }
                    g.DrawString(StringResources.Strings.GetString(78458) + S3.ToString(exchangeData[FExchPos].Precision),
                        Constants.Font_ForeGround, ChartPen.Brush, LabelX, LastClose);
                }

                #endregion

                #region R4

                if (IsInScaleRange(R4, 0) && ShowR4)
                {
                    PenBrushSettings.SetPenStyle(ChartPen, PenTypes.R4);
                    LastClose = ValueToPixelY(R4, 0);
                    if (StartX < GetBarXPosition(LastVisibleRecord))
                    {
                        g.DrawLine(ChartPen, StartX, LastClose, GetBarXPosition(LastVisibleRecord), LastClose);
                    }
                    g.DrawString(StringResources.Strings.GetString(78468) + R4.ToString(exchangeData[FExchPos].Precision),
                        Constants.Font_ForeGround, ChartPen.Brush, LabelX, LastClose);
                }

                #endregion

                #region S4

                if (IsInScaleRange(S4, 0) && ShowS4)
                {
                    PenBrushSettings.SetPenStyle(ChartPen, PenTypes.S4);
                    LastClose = ValueToPixelY(S4, 0);
                    if (StartX < GetBarXPosition(LastVisibleRecord))
                    {
                        g.DrawLine(ChartPen, StartX, LastClose, GetBarXPosition(LastVisibleRecord), LastClose);
                    }
                    g.DrawString(StringResources.Strings.GetString(78478) + S4.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround,
                        ChartPen.Brush, LabelX, LastClose);
                }

                #endregion
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// Inclusive on both ends: a value exactly at VerticalScaleTop or VerticalScaleBottom
        /// counts as in range.
        /// </summary>
        private bool IsInScaleRange(float VolArr, int SGNo)
        {
            if (VolArr <= subgraph[SGNo].VerticalScaleTop && VolArr >= subgraph[SGNo].VerticalScaleBottom)
                return true;
            else return false;
        }

        /// <summary>
        /// Draws the tick marks and labels on the right-hand axis of subgraph SGNum, stepping by
        /// ScaleDivision from the bottom of the scale up to its top. For subgraph 0 it also draws
        /// the scale-type caption and stores its box in LogScaleRect.
        /// </summary>
        private void DrawScale(Graphics g, int SGNum)
        {
            // Snaps the starting value down to a multiple of the division, e.g. a bottom of 103.7
            // with a division of 5 gives trunc(20.74) * 5 = 100.
            float ScaleValue = Convert.ToSingle(
                Math.Truncate((subgraph[SGNum].VerticalScaleBottom/subgraph[SGNum].ScaleDivision))*
                subgraph[SGNum].ScaleDivision);
            if (SGNum == 0)
            {
                ChartSize = TextRenderer.MeasureText(StringResources.Strings.GetString(78488), Constants.Font_ForeGround);
                PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Scale_Fore);
                LogScaleRect = new Rectangle(subgraph[0].PlotArea.Right, subgraph[0].PlotArea.Top - 25, ChartSize.Width,
                    ChartSize.Height);
                // FScaleType 'L' selects the log-scale caption, and ValueToPixelY applies the same
                // flag when mapping values.
                if (FScaleType == 'L')
                {
                    g.DrawString(StringResources.Strings.GetString(78488), Constants.Font_ForeGround, ChartPen.Brush, LogScaleRect.Left,
                        LogScaleRect.Top);
                }
                else
                {
                    g.DrawString(StringResources.Strings.GetString(78498), Constants.Font_ForeGround, ChartPen.Brush, LogScaleRect.Left,
                        LogScaleRect.Top);
                }
            }
            // A do-while loop, so at least one value is tried even when the start already exceeds
            // the top.
            do
            {
                int YPixel = ValueToPixelY(ScaleValue, SGNum);
                // Values whose pixel falls above the caption band or within 2 px of the plot
                // bottom are stepped over without drawing. The continue still reaches the loop
                // condition.
                if (YPixel < subgraph[SGNum].PlotArea.Top - CaptionHeight ||
                    YPixel > subgraph[SGNum].PlotArea.Bottom - 2)
                {
                    ScaleValue = ScaleValue + subgraph[SGNum].ScaleDivision;
                    continue;
                }
                // Horizontal gridlines are drawn only in the price subgraph and span the full plot
                // width.
                if (SGNum == 0 && ShowHorizontalGridlines)
                {
                    PenBrushSettings.SetPenStyle(ChartPen, PenTypes.VerticalLines);
                    g.DrawLine(ChartPen, 0, YPixel, subgraph[SGNum].PlotArea.Width, YPixel);
                }
                PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Scale_Fore);
                float DisplayValue;
                // Large divisions are shown scaled down with a unit caption at the plot's top
                // right, e.g. a division of 200000 shows 500000 as 5 with the 100000-unit caption.
                if (subgraph[SGNum].ScaleDivision > 10000000.0F)
                {
                    DisplayValue = ScaleValue/10000000.0F;
                    g.DrawString(StringResources.Strings.GetString(78508), Constants.Font_ForeGround, ChartPen.Brush,
                        subgraph[SGNum].PlotArea.Width - 20, subgraph[SGNum].PlotArea.Top);
                }
                else if (subgraph[SGNum].ScaleDivision > 100000.0F)
                {
                    DisplayValue = ScaleValue/100000.0F;
                    g.DrawString(StringResources.Strings.GetString(78516), Constants.Font_ForeGround, ChartPen.Brush,
                        subgraph[SGNum].PlotArea.Width - 20, subgraph[SGNum].PlotArea.Top);
                }
                else
                {
                    DisplayValue = ScaleValue;
                }
                PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Scale);
                // Draws a 4 px tick centred on the boundary between the plot and the right margin;
                // the label is drawn just right of it and raised 10 px.
                g.DrawLine(ChartPen, ClientRectangle.Width - RightSpace - 2, YPixel,
                    ClientRectangle.Width - RightSpace + 2,
                    YPixel);
                PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Scale_Fore);
                if (DisplayValue < 100.0F)
                {
                    g.DrawString(DisplayValue.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush,
                        ClientRectangle.Width - RightSpace, YPixel - 10);
                }
                else
                {
                    g.DrawString(DisplayValue.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush,
                        ClientRectangle.Width - RightSpace, YPixel - 10);
                }

                ScaleValue = ScaleValue + subgraph[SGNum].ScaleDivision;
            } while (ScaleValue <= subgraph[SGNum].VerticalScaleTop);
        }


        /// <summary>
        /// Maps a value to a y pixel in subgraph SGNo, with the scale top at PlotArea.Top and
        /// larger values placed higher. It returns 0 for a zero-height scale, for a top that
        /// formats as the resource string checked here, and for NaN or infinite values.
        /// </summary>
        private int ValueToPixelY(float Value, int SGNo)
        {
            if (subgraph[SGNo].VerticalScaleTop - subgraph[SGNo].VerticalScaleBottom == 0 ||
                subgraph[SGNo].VerticalScaleTop.ToString() == StringResources.Strings.GetString(78524))
                return 0;
            if (Single.IsNaN(Value)) return 0;
            if (Single.IsInfinity(Value)) return 0;
            // Only the price subgraph uses the log mapping; a value of 0 falls through to the
            // linear mapping because its logarithm is undefined.
            if (SGNo == 0 && FScaleType == 'L' && Value != 0)
            {
                return LogValueToPixelY(Value, SGNo);
            }
            // Example: a plot from y 10 to 210 with a scale of 0 to 100 gives 2 px per unit, so
            // the value 25 maps to 10 + trunc(75 * 2) = 160.
            float PixelsPerUnit =
                (subgraph[SGNo].PlotArea.Bottom - subgraph[SGNo].PlotArea.Top)/
                (subgraph[SGNo].VerticalScaleTop - subgraph[SGNo].VerticalScaleBottom);
            int PixelY = Convert.ToInt32(subgraph[SGNo].PlotArea.Top +
                                             Math.Truncate((subgraph[SGNo].VerticalScaleTop - Value)*PixelsPerUnit));
            // Indicator subgraphs are clamped at their bottom edge, while the price subgraph may
            // return pixels below its plot.
            if (PixelY > subgraph[SGNo].PlotArea.Bottom && SGNo != 0)
                PixelY = subgraph[SGNo].PlotArea.Bottom;
            return PixelY;
        }

        /// <summary>
        /// Log10 version of the linear mapping. For example, a scale of 10 to 1000 over 200 px
        /// gives 100 px per decade, so the value 100 maps to Top + (3 - 2) * 100.
        /// </summary>
        private int LogValueToPixelY(float Value, int SGNo)
        {
            float PixelsPerDecade;
            int PixelY = 0;
            PixelsPerDecade = (float) ((subgraph[SGNo].PlotArea.Bottom - subgraph[SGNo].PlotArea.Top)/
                                  (Math.Log10(subgraph[SGNo].VerticalScaleTop) -
                                   Math.Log10(subgraph[SGNo].VerticalScaleBottom)));
            // A NaN slope, for example from a non-positive scale bound, returns 0 rather than a
            // bogus pixel.
            if (!Single.IsNaN(PixelsPerDecade))
                PixelY = Convert.ToInt32(
                    subgraph[SGNo].PlotArea.Top +
                    Math.Truncate((Math.Log10(subgraph[SGNo].VerticalScaleTop) - Math.Log10(Value))*
                                  PixelsPerDecade));
            return PixelY;
        }

        /// <summary>
        /// Stacks the visible subgraphs top to bottom and sizes them. The first visible subgraph
        /// gets PriceSGSize shares of the height, each compact subgraph gets a fixed 45 px, and the
        /// rest get one share each. When IsDraggingSplitter is set, the splitter drag is then
        /// applied to the two subgraphs on either side of it. It also resets each visible
        /// subgraph's vertical scale to 0..0, so ValueToPixelY returns 0 until the scales are
        /// filled again.
        /// </summary>
        private void LayoutSubgraphs()
        {
            int CurrentTop;

            int CompactHeight = 45;
            bool PriceGraphSized = false;
            int VisibleCount = 0, HeightArea, GraphHeight;

            // SGCount ends as the number of visible subgraphs minus one, so -1 means none.
            SGCount = -1;

            List<int> CompactGraphs = new List<int>();
            // Collects the subgraph numbers of visible, assigned studies with one of these UIDs.
            // Study 0 is excluded, and each subgraph is counted once even if several such studies
            // share it.
            for (int i = 0; i < Studies.Length; i++)
            {
                if (i > 0 && Studies[i].isAssigned && Studies[i].isVisible)
                {
                    if (Studies[i].UID == 28009 || Studies[i].UID == 23002 || Studies[i].UID == 28008)
                    {
                        if (!CompactGraphs.Contains(Studies[i].SGNo))
                            CompactGraphs.Add(Studies[i].SGNo);
                    }
                }
            }

            // Only visible subgraphs that hold at least one study count toward the shares used for
            // the height split.
            for (int i = 0; i < SGCnt; i++)
            {
                if (subgraph[i].isVisible)
                {
                    if (subgraph[i].StudyCnt > 0)
                    {
                        VisibleCount = VisibleCount + 1;
                    }
                }
            }

            // Example: panel height 600, caption 20, period display 20, three visible subgraphs,
            // separators of 5, one compact subgraph, no extra header and PriceSGSize 3. That gives
            // (600 - 20 - 20 - 10 - 45) / (3 + 2 - 1) = 126, so the price subgraph is 378 px, a
            // normal subgraph is 126 px and the compact one is 45 px.
            HeightArea =
                (panelMainForm.Height - CaptionHeight - PeriodDisplayHeight - (VisibleCount - 1)*SGSeparatorHeight -
                 CompactGraphs.Count*CompactHeight - IntradayExtraHeader)/
                ((VisibleCount) + (PriceSGSize - 1) - CompactGraphs.Count);

            GraphHeight = CaptionHeight;
            CurrentTop = CaptionHeight + IntradayExtraHeader;
            for (int j = 0; j < SGCnt; j++)
            {
                if (subgraph[j].isVisible)
                {
                    SGCount = SGCount + 1;
                    subgraph[j].VerticalScaleBottom = 0;
                    subgraph[j].VerticalScaleTop = 0;
                    subgraph[j].LabelLength = 0;
                    // The first visible subgraph reached, or subgraph 0, receives the price
                    // height.
                    if (!PriceGraphSized || j == 0)
                    {
                        GraphHeight = (HeightArea)*PriceSGSize;
                        PriceGraphSized = true;
                    }
                    else if (!(CompactGraphs.Contains(j)))
                    {
                        GraphHeight = HeightArea;
                    }
                    else
                    {
                        GraphHeight = CompactHeight;
                    }
                    // Only subgraphs not yet assigned get a fresh PlotArea, and they are added to
                    // SelectedStudyIds. Subgraphs that already have a PlotArea keep it, including
                    // any size set by a splitter drag.
                    if (!(subgraph[j].isAssigned))
                    {
                        subgraph[j].PlotArea = new Rectangle(0, CurrentTop + CaptionHeight, panelMainForm.Width - RightSpace,
                            GraphHeight - CaptionHeight);
                        subgraph[j].isAssigned = true;
                        SelectedStudyIds.Add(j);
                    }
                    if (j == 0)
                    {
                        if (ShowIndexRateOnIntraCharts)
                        {
                            subgraph[j].Top = CurrentTop;
                        }
                        else
                        {
                            subgraph[j].Top = CurrentTop - CaptionHeight;
                        }
                    }
                    else
                    {
                        subgraph[j].Top = CurrentTop;
                    }
                    // The next subgraph starts below this subgraph's actual plot bottom, so any
                    // resized plot pushes later ones down or pulls them up.
                    CurrentTop = subgraph[j].PlotArea.Bottom + SGSeparatorHeight + 1;
                }
            }

            if (IsDraggingSplitter)
            {
                activeLine = SGLines[DraggedLineIndex];
                // Finds the position in SelectedStudyIds of the subgraph the dragged line belongs
                // to. Index - 1 below is the subgraph above it, so the line must not belong to the
                // first entry.
                for (int i = 0; i < SelectedStudyIds.Count; i++)
                {
                    if (activeLine.ToolNum == SelectedStudyIds[i])
                    {
                        DraggedSubgraphIndex = i;
                    }
                }
                if (activeLine.Toolid == 118)
                {
                    // Delta is how far the pointer sits above the upper plot's bottom: the upper
                    // plot shrinks by Delta and the lower plot moves up and grows by the same
                    // amount, keeping their total height.
                    int Delta = subgraph[SelectedStudyIds[DraggedSubgraphIndex - 1]].PlotArea.Bottom - (int) CrosshairPoint.Y;
                    // The resize is applied only while both plots are at least 30 px tall.
                    if (subgraph[SelectedStudyIds[DraggedSubgraphIndex - 1]].PlotArea.Height >= 30 &&
                        subgraph[SelectedStudyIds[DraggedSubgraphIndex]].PlotArea.Height >= 30)
                    {
                        subgraph[SelectedStudyIds[DraggedSubgraphIndex - 1]].PlotArea = new Rectangle(0,
                            subgraph[SelectedStudyIds[DraggedSubgraphIndex - 1]].PlotArea.Y, panelMainForm.Width - RightSpace,
                            subgraph[SelectedStudyIds[DraggedSubgraphIndex - 1]].PlotArea.Height - Delta);
                        subgraph[SelectedStudyIds[DraggedSubgraphIndex]].PlotArea = new Rectangle(0,
                            subgraph[SelectedStudyIds[DraggedSubgraphIndex]].PlotArea.Y - Delta, panelMainForm.Width - RightSpace,
                            subgraph[SelectedStudyIds[DraggedSubgraphIndex]].PlotArea.Height + Delta);
                        SGLines[DraggedLineIndex] = new GraphLine(0, subgraph[SelectedStudyIds[DraggedSubgraphIndex - 1]].PlotArea.Y,
                            panelMainForm.Width - RightSpace, subgraph[SelectedStudyIds[DraggedSubgraphIndex - 1]].PlotArea.Y,
                            SelectedStudyIds[DraggedSubgraphIndex], 118, DraggedLineIndex, EnumRemarks.SubGraph);
                    }
                    else
                    {
                        // Once a plot falls below 30 px, the drag ends and both plots are pushed
                        // back 31 px the other way. For example, a positive Delta becomes -31,
                        // which grows the upper plot and shrinks the lower one by 31.
                        IsDraggingSplitter = false;
                        if (Delta > 0)
                        {
                            Delta = -31;
                        }
                        else if (Delta < 0)
                        {
                            Delta = 31;
                        }
                        subgraph[SelectedStudyIds[DraggedSubgraphIndex - 1]].PlotArea = new Rectangle(0,
                            subgraph[SelectedStudyIds[DraggedSubgraphIndex - 1]].PlotArea.Y, panelMainForm.Width - RightSpace,
                            subgraph[SelectedStudyIds[DraggedSubgraphIndex - 1]].PlotArea.Height - Delta);
                        subgraph[SelectedStudyIds[DraggedSubgraphIndex]].PlotArea = new Rectangle(0,
                            subgraph[SelectedStudyIds[DraggedSubgraphIndex]].PlotArea.Y - Delta, panelMainForm.Width - RightSpace,
                            subgraph[SelectedStudyIds[DraggedSubgraphIndex]].PlotArea.Height + Delta);
                        SGLines[DraggedLineIndex] = new GraphLine(0, subgraph[SelectedStudyIds[DraggedSubgraphIndex - 1]].PlotArea.Y,
                            panelMainForm.Width - RightSpace, subgraph[SelectedStudyIds[DraggedSubgraphIndex - 1]].PlotArea.Y,
                            SelectedStudyIds[DraggedSubgraphIndex], 118, DraggedLineIndex, EnumRemarks.SubGraph);
                        DraggedLineIndex = -1;
                    }
                }
            }
            else
            {
                // LastDragIndex holds the last plot width; a value of -1 is seeded with the
                // current width so the first pass does not count as a width change.
                if (LastDragIndex == -1)
                    LastDragIndex = panelMainForm.Width - RightSpace;
                for (int i = 0; i < SelectedStudyIds.Count; i++)
                {
                    // Outside a drag, every plot is kept at least 30 px tall and is re-widened
                    // when the panel width has changed since the last layout.
                    if (subgraph[SelectedStudyIds[i]].PlotArea.Height < 30)
                    {
                        subgraph[SelectedStudyIds[i]].PlotArea = new Rectangle(0, subgraph[SelectedStudyIds[i]].PlotArea.Y, panelMainForm.Width - RightSpace, 30);
                    }
                    if (LastDragIndex != (panelMainForm.Width - RightSpace))
                    {
                        subgraph[SelectedStudyIds[i]].PlotArea = new Rectangle(0, subgraph[SelectedStudyIds[i]].PlotArea.Y, panelMainForm.Width - RightSpace,
                            subgraph[SelectedStudyIds[i]].PlotArea.Height);
                    }
                }
                LastDragIndex = panelMainForm.Width - RightSpace;
            }
        }
        #endregion
    }
}
