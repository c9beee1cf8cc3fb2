/*
 * Draws the price chart's overlays and candles and does the arithmetic that turns record indices
 * and prices into pixels. UpdateBarSpacing sets XSpace from the panel width and the visible range
 * FirstVisibleRecord..LastVisibleRecord. GetBarXPosition, DrawDateAxis2 and
 * AddStockChartForStrategy all place bars by that XSpace, so it must be current before they run.
 * ComputeOhlcPixels, and ComputeLogOhlcPixels for log scale, map prices to Y inside a subgraph's
 * PlotArea. All drawing shares the single ChartPen, which PenBrushSettings.SetPenStyle
 * reconfigures before each line, fill or text.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace HelperUtility
{
    partial class FrmChartNew : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        #region Private Methods

        /// <summary>
        /// Paints horizontal reference lines for previous-day levels and average traded price on
        /// subgraph 0. It then sets the window title from the latest tick. Last, it lays a row of
        /// header boxes along the top edge: bid, offer, today's high, today's low and percent
        /// change.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawPriceOverlay(System.Drawing.Graphics graphics)
        {
            // Every reference line starts from the Scale style; later blocks replace it with their
            // own colour and then force a dotted dash.
            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Scale);
            int point;
            if (ShowPrevCloseLine)
            {
                ChartPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                point = this.ValueToPixelY(exchangeData[FExchPos].ScripData[FScripPos].PrevDayClose, 0);
                // A Y of 0 from ValueToPixelY is treated as no line. Otherwise the line is drawn
                // only when it falls strictly inside the plot area, so a level on the top or
                // bottom edge is not drawn.
                if (point != 0 && point < subgraph[0].PlotArea.Bottom && point > subgraph[0].PlotArea.Top)
                {
                    graphics.DrawLine(ChartPen, 0, point, subgraph[0].PlotArea.Width, point);
                }
            }
            if (ShowPrevLowLine)
            {
                // Each previous-day line takes its colour from the matching DataWindow pen (L, H,
                // O), so low, high and open can be told apart.
                PenBrushSettings.SetPenStyle(ChartPen, PenTypes.DataWindow_L);
                ChartPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                point = this.ValueToPixelY(exchangeData[FExchPos].ScripData[FScripPos].PrevdayLow, 0);
                if (point != 0 && point < subgraph[0].PlotArea.Bottom && point > subgraph[0].PlotArea.Top)
                {
                    graphics.DrawLine(ChartPen, 0, point, subgraph[0].PlotArea.Width, point);
                }
            }
            if (ShowPrevHighLine)
            {
                PenBrushSettings.SetPenStyle(ChartPen, PenTypes.DataWindow_H);
                ChartPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                point = this.ValueToPixelY(exchangeData[FExchPos].ScripData[FScripPos].PrevdayHigh, 0);
                if (point != 0 && point < subgraph[0].PlotArea.Bottom && point > subgraph[0].PlotArea.Top)
                {
                    graphics.DrawLine(ChartPen, 0, point, subgraph[0].PlotArea.Width, point);
                }
            }
            if (ShowPrevOpenLine)
            {
                PenBrushSettings.SetPenStyle(ChartPen, PenTypes.DataWindow_O);
                ChartPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                point = this.ValueToPixelY(exchangeData[FExchPos].ScripData[FScripPos].PrevdayOpen, 0);
                if (point != 0 && point < subgraph[0].PlotArea.Bottom && point > subgraph[0].PlotArea.Top)
                {
                    graphics.DrawLine(ChartPen, 0, point, subgraph[0].PlotArea.Width, point);
                }
            }
            // Resets to Scale because the previous-day blocks may have left a DataWindow colour on
            // the pen. The average line uses dash-dot to differ from the dotted previous-day
            // lines.
            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Scale);
            if (ShowAvgLine)
            {
                ChartPen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
                point = this.ValueToPixelY(exchangeData[FExchPos].ScripData[FScripPos].AvgTradedPrice, 0);
                if (point != 0 && point < subgraph[0].PlotArea.Bottom && point > subgraph[0].PlotArea.Top)
                {
                    graphics.DrawLine(ChartPen, 0, point, subgraph[0].PlotArea.Width, point);
                }
            }
            // The title is rebuilt on every call as exchange-name-last tick quantity-last tick
            // rate-receive time, so it follows the latest tick while the chart repaints.
            this.Text = Convert.ToString(FExch) + "-"
                      + FName + "-"
                      + exchangeData[FExchPos].ScripData[FScripPos].LastTickQty.ToString() + "-"
                      + exchangeData[FExchPos].ScripData[FScripPos].LastTickRate.ToString() + "-"
                      + exchangeData[FExchPos].ScripData[FScripPos].LastRecTime.ToDateTime().ToString("dd/MMM/yyyy HH:mm:ss");
            // One four-point array is reused as each header box. Points 0 and 3 form one vertical
            // edge and points 1 and 2 the other. Each new box moves only the far edge, so boxes
            // sit side by side.
            PointF[] point1Array = new PointF[4];
            String txt = "Bid:" + exchangeData[FExchPos].ScripData[FScripPos].MBPArray[0].BidQty.ToString() + "\r\n" + exchangeData[FExchPos].ScripData[FScripPos].MBPArray[0].BidRate.ToString(exchangeData[FExchPos].Precision);
            SizeF sF = graphics.MeasureString(txt, Constants.Font_ForeGround);
            // Corners of the bid box run clockwise from the origin: top-left, top-right,
            // bottom-right, bottom-left, sized to the two-line bid text.
            point1Array[0].X = 0;
            point1Array[0].Y = 0;
            point1Array[1].X = sF.Width;
            point1Array[1].Y = 0;
            point1Array[2].X = sF.Width;
            point1Array[2].Y = sF.Height;
            point1Array[3].X = 0;
            point1Array[3].Y = sF.Height;
            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Header_H);
            // Every box follows the same order: fill with a header colour, write the text in
            // Header_FORECOLOR, then outline with Header_Border. The fill colour alternates
            // Header_H and Header_L from box to box.
            graphics.FillPolygon(ChartPen.Brush, point1Array);
            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Header_FORECOLOR);
            graphics.DrawString(txt, Constants.Font_ForeGround, ChartPen.Brush, point1Array[0].X, point1Array[0].Y);
            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Header_Border);
            graphics.DrawRectangle(ChartPen, point1Array[0].X, point1Array[0].Y, sF.Width, sF.Height);
            // The offer box's text reads rate, quantity, then the word Offer, the reverse of the
            // bid box, so the two read outward from their shared edge.
            txt = exchangeData[FExchPos].ScripData[FScripPos].MBPArray[0].OfferRate.ToString(exchangeData[FExchPos].Precision) + "\r\n" + exchangeData[FExchPos].ScripData[FScripPos].MBPArray[0].OfferQty.ToString() + "\r\nOffer";
            sF = graphics.MeasureString(txt, Constants.Font_ForeGround);
            // Points 1 and 2 still hold the bid box's right edge and become this box's left edge;
            // points 0 and 3 jump to the new right edge. With a 60 px bid box and a 70 px offer
            // text, this box spans 60 to 130.
            point1Array[0].X = point1Array[1].X + sF.Width;
            point1Array[0].Y = point1Array[1].Y;
            // The bottom Y is copied from point 2, so the fill keeps the bid box's height for
            // every later box. The border rectangle, by contrast, uses each text's own measured
            // height.
            point1Array[3].X = point1Array[2].X + sF.Width;
            point1Array[3].Y = point1Array[2].Y;
            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Header_L);
            graphics.FillPolygon(ChartPen.Brush, point1Array);
            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Header_FORECOLOR);
            // Text and border start at point 1 because, after the swap, point 1 is this box's left
            // edge.
            graphics.DrawString(txt, Constants.Font_ForeGround, ChartPen.Brush, point1Array[1].X, point1Array[1].Y);
            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Header_Border);
            graphics.DrawRectangle(ChartPen, point1Array[1].X, point1Array[1].Y, sF.Width, sF.Height);
            txt = "High:" + exchangeData[FExchPos].ScripData[FScripPos].Today.High.ToString(exchangeData[FExchPos].Precision);
            sF = graphics.MeasureString(txt, Constants.Font_ForeGround);
            // The roles swap back: points 0 and 3 now hold the left edge and points 1 and 2 move
            // right by the high text's width.
            point1Array[1].X = point1Array[0].X + sF.Width;
            point1Array[1].Y = point1Array[0].Y;
            point1Array[2].X = point1Array[3].X + sF.Width;
            point1Array[2].Y = point1Array[3].Y;
            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Header_H);
            graphics.FillPolygon(ChartPen.Brush, point1Array);
            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Header_FORECOLOR);
            graphics.DrawString(txt, Constants.Font_ForeGround, ChartPen.Brush, point1Array[0].X, point1Array[0].Y);
            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Header_Border);
            graphics.DrawRectangle(ChartPen, point1Array[0].X, point1Array[0].Y, sF.Width, sF.Height);
            txt = "Low:" + exchangeData[FExchPos].ScripData[FScripPos].Today.Low.ToString(exchangeData[FExchPos].Precision);
            sF = graphics.MeasureString(txt, Constants.Font_ForeGround);
            // Same swap as the offer box: the previous right edge in points 1 and 2 becomes this
            // box's left edge.
            point1Array[0].X = point1Array[1].X + sF.Width;
            point1Array[0].Y = point1Array[1].Y;
            point1Array[3].X = point1Array[2].X + sF.Width;
            point1Array[3].Y = point1Array[2].Y;
            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Header_L);
            graphics.FillPolygon(ChartPen.Brush, point1Array);
            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Header_FORECOLOR);
            graphics.DrawString(txt, Constants.Font_ForeGround, ChartPen.Brush, point1Array[1].X, point1Array[1].Y);
            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Header_Border);
            graphics.DrawRectangle(ChartPen, point1Array[1].X, point1Array[1].Y, sF.Width, sF.Height);
            txt = exchangeData[FExchPos].ScripData[FScripPos].PercentChange.ToString(exchangeData[FExchPos].Precision) + "%";
            sF = graphics.MeasureString(txt, Constants.Font_ForeGround);
            // The percent change is formatted with the exchange's Precision format, as the prices
            // are.
            point1Array[1].X = point1Array[0].X + sF.Width;
            point1Array[1].Y = point1Array[0].Y;
            point1Array[2].X = point1Array[3].X + sF.Width;
            point1Array[2].Y = point1Array[3].Y;
            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Header_H);
            graphics.FillPolygon(ChartPen.Brush, point1Array);
            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Header_FORECOLOR);
            graphics.DrawString(txt, Constants.Font_ForeGround, ChartPen.Brush, point1Array[0].X, point1Array[0].Y);
            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Header_Border);
            graphics.DrawRectangle(ChartPen, point1Array[0].X, point1Array[0].Y, sF.Width, sF.Height);
        }

        /// <summary>
        /// HoverIndex is used here as the drawable width, the panel width less RightSpace. XSpace
        /// is that width shared evenly over the visible records, inclusive of both ends.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateBarSpacing()
        {
            this.HoverIndex = this.panelMainForm.Width - RightSpace;
            // For example, an 850 px panel with RightSpace 50 gives 800 px; records 0 to 99 are
            // 100 bars, so XSpace is 8 px per bar.
            this.XSpace = (float)((double)this.HoverIndex / (double)(this.LastVisibleRecord - this.FirstVisibleRecord + 1));
        }

        /// <summary>
        /// Add the timescale at the bottom of the chart
        /// </summary>
        /// <param name="graphics">The GDI+ graphics surface</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawDateAxis2(Graphics graphics)
        {
            // Nothing is drawn unless there is data and FirstVisibleRecord indexes into it, since
            // the first label is read from that record.
            if (this.DataArray == null)
            {
                return;
            }
            if (this.DataArray.Length == 0)
            {
                return;
            }
            if (this.FirstVisibleRecord < 0)
            {
                return;
            }
            if (this.FirstVisibleRecord >= this.DataArray.Length)
            {
                return;
            }
            DateTime startDate = this.DataArray[this.FirstVisibleRecord].TradeDate.ToDateTime();
            DateTime currentDate;
            DateTime previousDate = startDate;
            int previousMonth = startDate.Month;
            int x;
            int y;
            int previousHour = startDate.Hour;
            int previousMinute = startDate.Minute;
            // The first visible bar always gets a short tick and a full label, whatever the
            // spacing rules below would say.
            x = this.GetBarXPosition(this.FirstVisibleRecord);
            y = this.panelMainForm.Height - this.PeriodDisplayHeight;
            String dateText = startDate.ToString("dd/MM/yyyy");
            String txt;
            SizeF size;
            // The first label reads day-month, a slash, then the full day/month/year.
            String dayMonthText = startDate.ToString("dd-MM") + "/" + dateText;
            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Scale);
            graphics.DrawLine(ChartPen, x, y, x, y + 3);
            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Scale_Fore);
            graphics.DrawString(dayMonthText, Constants.Font_ForeGround, ChartPen.Brush, (float)x, (float)y);
            size = graphics.MeasureString(dayMonthText, Constants.Font_ForeGround);
            // size.Width serves as the X threshold for the next label. It starts at the first
            // label's width plus 20, and a bar must then lie at or beyond that plus another 20.
            size.Width += 20.0f;
            for (int i = FirstVisibleRecord + 1; i <= this.FNextRHSBarTick; i++)
            {
                if (i > this.FNextRHSBarTick)
                {
                    break;
                }
                // Records with a zero TradeDate are skipped and do not update the previous date
                // used for comparisons.
                if (this.DataArray[i].TradeDate == 0)
                {
                    continue;
                }
                x = this.GetBarXPosition(i);
                // After a label drawn at x = 100 with 50 px of text, size.Width becomes 170, so
                // the next label needs x of at least 190. Bars before that are skipped without
                // updating the previous values.
                if(x < size.Width + 20.0f)
                {
                    continue;
                }
                // Labels stop at the right edge of subgraph 0's plot area, even if FNextRHSBarTick
                // lies further on.
                if (x > subgraph[0].PlotArea.Width)
                {
                    break;
                }
                currentDate = this.DataArray[i].TradeDate.ToDateTime();
                // The first matching change picks the label. A year increase gives day-month only;
                // a month increase gives the long day-month/full date; a day increase gives the
                // full date; an hour or minute increase gives time only. With no change, nothing
                // is drawn.
                if (currentDate.Year > previousDate.Year)
                {
                    txt = currentDate.ToString("dd-MM");
                    PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Scale);
                    graphics.DrawLine(ChartPen, x, y, x, y + 3);
                    PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Scale_Fore);
                    graphics.DrawString(txt, Constants.Font_ForeGround, ChartPen.Brush, (float)x, (float)y);
                    size = graphics.MeasureString(txt, Constants.Font_ForeGround);
                    size.Width += (x + 20.0f);
                }
                else if (currentDate.Month > previousMonth)
                {
                    txt = currentDate.ToString("dd/MM/yyyy");
                    dayMonthText = currentDate.ToString("dd-MM");
                    PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Scale);
                    graphics.DrawLine(ChartPen, x, y, x, y + 3);
                    PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Scale_Fore);
                    graphics.DrawString(dayMonthText + "/" + txt, Constants.Font_ForeGround, ChartPen.Brush, (float)x, (float)y);
                    size = graphics.MeasureString(dayMonthText + "/" + txt, Constants.Font_ForeGround);
                    size.Width += (x + 20.0f);
                }
                else if (currentDate.Day > previousDate.Day)
                {
                    txt = currentDate.ToString("dd/MM/yyyy");
                    PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Scale);
                    graphics.DrawLine(ChartPen, x, y, x, y + 3);
                    PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Scale_Fore);
                    graphics.DrawString(txt, Constants.Font_ForeGround, ChartPen.Brush, (float)x, (float)y);
                    size = graphics.MeasureString(txt, Constants.Font_ForeGround);
                    size.Width += (x + 20.0f);
                }
                else if (currentDate.Hour > previousHour || currentDate.Minute > previousMinute)
                {
                    // The time-only label draws no tick mark. It writes with the brush still set
                    // from the last Scale_Fore call, which every earlier branch and the first
                    // label leave in place.
                    txt = currentDate.ToString("HH:mm");
                    graphics.DrawString(txt, Constants.Font_ForeGround, ChartPen.Brush, (float)x, (float)y);
                    size = graphics.MeasureString(txt, Constants.Font_ForeGround);
                    size.Width += (x + 20.0f);
                }
                // The previous date, month, hour and minute are updated for every bar that passed
                // the checks above, labelled or not. So each comparison is against the last
                // checked bar, not the last labelled one.
                previousMonth = currentDate.Month;
                previousDate = currentDate;
                previousHour = currentDate.Hour;
                previousMinute = currentDate.Minute;
            }
        }

        /// <summary>
        /// Returns the screen co-ordinate corresponding to the array number
        /// </summary>
        /// <param name="recordIndex">Record number</param>
        /// <returns>Screen co-ordinates</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int GetBarXPosition(int recordIndex)
        {
            // This gives the centre of the bar's slot. With FirstVisibleRecord 10, XSpace 8 and
            // record 13: (3 × 8) + 4 = 28. Records before FirstVisibleRecord yield negative
            // positions.
            return Convert.ToInt32(Math.Truncate(((recordIndex - this.FirstVisibleRecord) * this.XSpace + this.XSpace / 2d)));
        }

        /// <summary>
        /// Picks a plot-area edge by which side of the origin the bar's centre falls: a negative
        /// centre (a record before FirstVisibleRecord) gives the left edge; any other gives the
        /// right edge.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int GetBarEdgeX(int recordIndex)
        {
            if (Convert.ToInt32(Math.Truncate(((recordIndex - this.FirstVisibleRecord) * this.XSpace + this.XSpace / 2d))) < 0)
            {
                return subgraph[0].PlotArea.Left;
            }
            return subgraph[0].PlotArea.Right;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private int GetPlotXPosition(int recordIndex)
        {
            // Unlike GetBarXPosition, this uses integer arithmetic with LastVisibleRecord −
            // FirstVisibleRecord as the divisor and is offset by PlotArea.X. With X 0, width 800
            // and records 0 to 100, record 50 maps to 400; the multiply before the divide keeps
            // the truncation small.
            return (subgraph[0].PlotArea.X + (recordIndex - this.FirstVisibleRecord) * subgraph[0].PlotArea.Width / (this.LastVisibleRecord - this.FirstVisibleRecord));
        }
        #endregion
        #region Public Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddBars(System.Drawing.Graphics g)
        {
            // Nothing is done when Studies[1] is hidden.
            if (this.Studies[1].isVisible == false)
            {
                return;
            }

            for (int i = FirstVisibleRecord; i < LastVisibleRecord; i++)
            {
                if (this.DataArray[i].TradeDate == 0 && LastVisibleRecord != 10)
                    continue;
                if (i > this.FNextRHSBarTick && LastVisibleRecord != 10) break;
            }
        }

        /// <summary>
        /// Output co-ordinate corresponding to the input data co-ordinates.
        /// </summary>
        /// <param name="pt">Data point coordinated</param>
        /// <returns>Screen co-ordinate point</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PointF Point2DY2(PointF pt)
        {
            PointF pointF = new PointF();
            // X uses the same linear mapping as GetPlotXPosition but in floating point on subgraph
            // 1's plot area, and pt.X is a record index.
            pointF.X = (subgraph[1].PlotArea.X + (pt.X - this.FirstVisibleRecord) * subgraph[1].PlotArea.Width / (this.LastVisibleRecord - this.FirstVisibleRecord));
            // Y maps Y2LimMin to the bottom and Y2LimMax to the top. With bottom 300, height 100
            // and limits 0 to 50, a value of 25 gives 250.
            pointF.Y = subgraph[1].PlotArea.Bottom - (pt.Y - this.Y2LimMin) * subgraph[1].PlotArea.Height / (this.Y2LimMax - this.Y2LimMin);

            // Values below Y2LimMin would fall under the plot. They are pinned 2 px above the
            // bottom edge so they stay visible. Values above Y2LimMax are not limited.
            if (pointF.Y > subgraph[1].PlotArea.Bottom)
            {
                pointF.Y = subgraph[1].PlotArea.Bottom - 2;
            }
            return pointF;
        }

        /// <summary>
        /// Converts data coordinates to screen coordinates
        /// </summary>
        /// <param name="record">Record</param>
        /// <param name="openY">Screen co-ordinate of the open value</param>
        /// <param name="highY">Screen co-ordinate of the high value</param>
        /// <param name="lowY">Screen co-ordinate of the low value</param>
        /// <param name="closeY">Screen co-ordinate of the close value</param>
        /// <param name="SubgraphNo">The subgraph Number</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ComputeOhlcPixels(ChartRecord record, out int openY, out int highY, out int lowY, out int closeY, int SubgraphNo)
        {
            // Outputs start at 0, and 0 is what callers get when the scale is flat or any price is
            // NaN.
            openY = 0;
            highY = 0;
            lowY = 0;
            closeY = 0;

            // This will happen only if all OHLC values in the chart are the same
            if (subgraph[SubgraphNo].VerticalScaleTop - subgraph[SubgraphNo].VerticalScaleBottom == 0)
            {
                return;
            }
            // A NaN in any of the four prices leaves all four outputs at 0.
            if (float.IsNaN(record.High) || float.IsNaN(record.Low) || float.IsNaN(record.Close) || float.IsNaN(record.Open))
            {
                return;
            }
            // The log mapping applies only to subgraph 0, only when FScaleType is 'L', and only
            // when at least one price is non-zero. A record with all zeros falls through to the
            // linear mapping.
            if (SubgraphNo == 0 && FScaleType == 'L')
            {
                if (record.Close != 0 || record.High != 0 || record.Low != 0 || record.Open != 0)
                {
                    ComputeLogOhlcPixels(record, SubgraphNo, out openY, out highY, out lowY, out closeY);
                    return;
                }
            }
            float pixelsPerUnit;
            // Pixels per price unit: with the plot from Top 10 to Bottom 210 and a scale of 100 to
            // 120, this is 200 / 20 = 10. An open of 115 then maps to 10 + (120 − 115) × 10 = 60.
            pixelsPerUnit = (subgraph[SubgraphNo].PlotArea.Bottom - subgraph[SubgraphNo].PlotArea.Top) / (subgraph[SubgraphNo].VerticalScaleTop - subgraph[SubgraphNo].VerticalScaleBottom);

            openY = Convert.ToInt32(subgraph[SubgraphNo].PlotArea.Top + Math.Truncate((double)((subgraph[SubgraphNo].VerticalScaleTop - record.Open) * pixelsPerUnit)));
            highY = Convert.ToInt32(subgraph[SubgraphNo].PlotArea.Top + Math.Truncate((double)((subgraph[SubgraphNo].VerticalScaleTop - record.High) * pixelsPerUnit)));
            lowY = Convert.ToInt32(subgraph[SubgraphNo].PlotArea.Top + Math.Truncate((double)((subgraph[SubgraphNo].VerticalScaleTop - record.Low) * pixelsPerUnit)));
            closeY = Convert.ToInt32(subgraph[SubgraphNo].PlotArea.Top + Math.Truncate((double)((subgraph[SubgraphNo].VerticalScaleTop - record.Close) * pixelsPerUnit)));

            // Only the bottom edge is clamped, so prices below the scale sit on the bottom. Prices
            // above VerticalScaleTop give Y values above PlotArea.Top.
            if (openY > subgraph[SubgraphNo].PlotArea.Bottom)
                openY = subgraph[SubgraphNo].PlotArea.Bottom;
            if (highY > subgraph[SubgraphNo].PlotArea.Bottom)
                highY = subgraph[SubgraphNo].PlotArea.Bottom;
            if (lowY > subgraph[SubgraphNo].PlotArea.Bottom)
                lowY = subgraph[SubgraphNo].PlotArea.Bottom;
            if (closeY > subgraph[SubgraphNo].PlotArea.Bottom)
                closeY = subgraph[SubgraphNo].PlotArea.Bottom;
        }


        /// <summary>
        /// Maps prices on a base-10 log scale, so equal ratios take equal pixel distances. It has
        /// no clamping, unlike the linear path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ComputeLogOhlcPixels(ChartRecord record, int SubgraphNo, out int openY, out int highY, out int lowY, out int closeY)
        {
            openY = 0;
            highY = 0;
            lowY = 0;
            closeY = 0;
            float pixelsPerUnit = 0;
            // With the plot from Top 10 to Bottom 210 and a scale of 10 to 1000, the log span is
            // 2, giving 100 px per decade. A close of 100 maps to 10 + (3 − 2) × 100 = 110.
            pixelsPerUnit = (float)((subgraph[SubgraphNo].PlotArea.Bottom - subgraph[SubgraphNo].PlotArea.Top) / (Math.Log10(subgraph[SubgraphNo].VerticalScaleTop) - Math.Log10(subgraph[SubgraphNo].VerticalScaleBottom)));
            // If the scale bounds make the log ratio undefined, all four outputs stay 0.
            if (float.IsNaN(pixelsPerUnit))
            {
                return;
            }
            openY = Convert.ToInt32(subgraph[SubgraphNo].PlotArea.Top + Math.Truncate((Math.Log10(subgraph[SubgraphNo].VerticalScaleTop) - Math.Log10(record.Open)) * pixelsPerUnit));
            highY = Convert.ToInt32(subgraph[SubgraphNo].PlotArea.Top + Math.Truncate((Math.Log10(subgraph[SubgraphNo].VerticalScaleTop) - Math.Log10(record.High)) * pixelsPerUnit));
            lowY = Convert.ToInt32(subgraph[SubgraphNo].PlotArea.Top + Math.Truncate((Math.Log10(subgraph[SubgraphNo].VerticalScaleTop) - Math.Log10(record.Low)) * pixelsPerUnit));
            closeY = Convert.ToInt32(subgraph[SubgraphNo].PlotArea.Top + Math.Truncate((Math.Log10(subgraph[SubgraphNo].VerticalScaleTop) - Math.Log10(record.Close)) * pixelsPerUnit));
        }

        /// <summary>
        /// Represent the ohlc data as a stock chart. 
        /// </summary>
        /// <param name="g">The Graphics GDI+ container to draw the panel on</param>
        /// <param name="SubgraphNo">The subgraph Number</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddStockChartForStrategy(System.Drawing.Graphics g, int SubgraphNo)
        {
            // Draws candles for the visible bars of the current scrip under the strategy named by
            // bcObj.TradeGuideStratName. Colours follow a trend carried from bar to bar, driven by
            // the OpenPrices, ClosePrices and EntryFlags arrays indexed by bar.
            int i;
            PointF[] point = new PointF[4];
            ChartOrigin.X = 0;
            ChartOrigin.Y = 0;
            int x, y, y1, y2, yOpen;
            int strategyIndex = -1;
            int scripIndex = -1;
            string trend = "";
            // Each guard returns before anything is drawn: a hidden Studies[0], no data, a
            // FirstVisibleRecord out of range, an inverted range, or a LastVisibleRecord below 1.
            if (this.Studies[0].isVisible == false)
            {
                return;
            }
            if (this.DataArray == null)
            {
                return;
            }
            if (this.DataArray.Length == 0)
            {
                return;
            }
            if (this.FirstVisibleRecord < 0)
            {
                return;
            }
            if (this.FirstVisibleRecord >= this.DataArray.Length)
            {
                return;
            }
            if (this.FirstVisibleRecord > this.LastVisibleRecord)
            {
                return;
            }
            if ((this.LastVisibleRecord - 1) < 0)
            {
                return;
            }

            // The candle body spans 72 % of the slot, truncated. With XSpace 10, halfWidth is 3,
            // so the body is 6 px wide around the bar centre.
            float halfWidth = (float)Math.Truncate((0.36 * this.XSpace));
            try
            {
                // The first signal set whose StrategyType equals the configured name is used;
                // without one, nothing is drawn.
                for (int f = 0; f < bcObj.SignalsData.Length; f++)
                {
                    if (bcObj.SignalsData[f].StrategyType == bcObj.TradeGuideStratName)
                    {
                        strategyIndex = f;
                        break;
                    }
                }
                if (strategyIndex < 0) return;
                // The scrip must match both this chart's exchange and its code; the first match is
                // used.
                for (int q = 0; q < bcObj.SignalsData[strategyIndex].ScripsSignal.Length; q++)
                {
                    if (bcObj.SignalsData[strategyIndex].ScripsSignal[q].CurExch == this.FExch && bcObj.SignalsData[strategyIndex].ScripsSignal[q].CurCode == this.FCode)
                    {
                        scripIndex = q;
                        break;
                    }
                }
                if (scripIndex < 0) return;
                
                // LastVisibleRecord itself is excluded, so bars run from FirstVisibleRecord to
                // LastVisibleRecord − 1.
                for (i = this.FirstVisibleRecord; i < this.LastVisibleRecord; i++)
                {
                    // Bar 0 is skipped, which keeps the ClosePrices[i − 1] read below in range.
                    if (i == 0)
                        continue;

                    x = GetBarXPosition(i);

                    // The outputs land as open → yOpen, high → y, low → y2, close → y1. The body
                    // uses open and close; the wick uses high and low.
                    ComputeOhlcPixels(this.DataArray[i], out yOpen, out y, out y2, out y1, SubgraphNo);

                    #region Drawing Candlestick chart object
                    // The body rectangle runs from the open's Y to the close's Y, halfWidth either
                    // side of the bar centre.
                    point[0].X = (x - halfWidth);
                    point[0].Y = (yOpen);
                    point[1].X = (x + halfWidth);
                    point[1].Y = (yOpen);
                    point[2].X = (x + halfWidth);
                    point[2].Y = (y1);
                    point[3].X = (x - halfWidth);
                    point[3].Y = (y1);
                    #endregion
                    // An entry flag on this bar, together with a ClosePrices flag on this bar or
                    // the previous one, clears the trend so the next comparison may pick a new
                    // colour.
                    if ((this.EntryFlags[i] == 1 && this.ClosePrices[i] == 1) || (this.EntryFlags[i] == 1 && this.ClosePrices[i - 1] == 1))
                    {
                        trend = "";
                    }
                    // A non-positive OpenPrices value marks a bar out of trade: it is drawn with
                    // the ExitTradeLine pen and the trend is cleared.
                    if (this.OpenPrices[i] <= 0)
                    {
                        this.PenBrushSettings.SetPenStyle(this.ChartPen, PenTypes.ExitTradeLine);
                        trend = "";
                    }
                    else if (this.DataArray[i].Close < this.OpenPrices[i])
                    {
                        // The pen changes only when the trend is Down or unset. Inside an Up run,
                        // a falling bar keeps the previous pen, so colour follows the run, not the
                        // single bar.
                        if (trend == "Down" || trend == "")
                        {
                            this.PenBrushSettings.SetPenStyle(this.ChartPen, PenTypes.Down_ColorfulChart);
                            trend = "Down";
                        }
                    }
                    else if (this.DataArray[i].Close > this.OpenPrices[i])
                    {
                        // Symmetric for rising bars. A close equal to OpenPrices[i] leaves both
                        // pen and trend as they were.
                        if (trend == "Up" || trend == "")
                        {
                            this.PenBrushSettings.SetPenStyle(this.ChartPen, PenTypes.Up_ColorfulChart);
                            trend = "Up";
                        }
                    }
                    // Body fill, wick and outline all use the pen chosen above, so a bar in the
                    // same trend as its neighbour keeps its colour.
                    g.FillPolygon(this.ChartPen.Brush, point);
                    g.DrawLine(this.ChartPen, x, (int)y, x, (int)y2);
                    g.DrawPolygon(this.ChartPen, point);
                }
            }
            catch (Exception ex)
            {
                // Any exception in lookup or drawing is logged, ending the pass; bars already
                // drawn remain.
                ex.Log();
            }
        }

        /// <summary>
        /// Sets the pen for the bar according to the completed stop-loss records of the signal.
        /// </summary>
        /// <param name="signalIndex">The signal index</param>
        /// <param name="scripIndex">The scrip signal index</param>
        /// <param name="barIndex">The bar index</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetCompleteRecordPen(int signalIndex, int scripIndex, int barIndex)
        {
            // Each completed stop-loss record is tested in order. The first whose bar range holds
            // barIndex sets Up or Down and returns. A record whose range misses sets
            // ExitTradeLine, and a later record can still override it. If no record has an end
            // index above 0, the pen is left unchanged.
            for (int i = 0; i < bcObj.SignalsData[signalIndex].ScripsSignal[scripIndex].SLCompleteRec.Length; i++)
            {
                // The range runs from the bar of the record's first SlRevData entry to the bar of
                // its last, both found by FindBarIndexFromLastSearch.
                int lastIndex = bcObj.SignalsData[signalIndex].ScripsSignal[scripIndex].SLCompleteRec[i].SlRevData.Length - 1;
                int startIndex = this.FindBarIndexFromLastSearch(bcObj.SignalsData[signalIndex].ScripsSignal[scripIndex].SLCompleteRec[i].SlRevData[0].DtM);
                int endIndex = this.FindBarIndexFromLastSearch(bcObj.SignalsData[signalIndex].ScripsSignal[scripIndex].SLCompleteRec[i].SlRevData[lastIndex].DtM);
                // Records whose end bar index is 0 or below are ignored entirely.
                if (endIndex > 0)
                {
                    // When start and end fall on the same bar, the end is moved to barIndex. Any
                    // bar at or after the start then counts as inside the range.
                    if (startIndex == endIndex)
                    {
                        endIndex = barIndex;
                    }
                    if (barIndex >= startIndex && barIndex <= endIndex)
                    {
                        // Down is chosen when the first reversal rate is above the close of the
                        // start bar; otherwise Up, including when they are equal.
                        if (bcObj.SignalsData[signalIndex].ScripsSignal[scripIndex].SLCompleteRec[i].SlRevData[0].Rate > this.DataArray[startIndex].Close)
                        {
                            this.PenBrushSettings.SetPenStyle(this.ChartPen, PenTypes.Down);
                            return;
                        }
                        else
                        {
                            this.PenBrushSettings.SetPenStyle(this.ChartPen, PenTypes.Up);
                            return;
                        }
                    }
                    else
                    {
                        // An out-of-range record does not return, so the loop goes on to the later
                        // records.
                        this.PenBrushSettings.SetPenStyle(this.ChartPen, PenTypes.ExitTradeLine);
                    }
                }
            }
        }
        #endregion
    }
}
