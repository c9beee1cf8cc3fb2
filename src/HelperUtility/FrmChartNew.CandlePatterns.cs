/*
 * Draws overlays for a docked price chart and handles its order buttons and its load step.
 * DrawPeriodSeparators puts vertical lines where the calendar period changes between visible bars.
 * DrawCandlePatterns outlines one-, two- and three-bar price patterns, and DrawPatternBox draws
 * its two-bar boxes. Both drawing methods read the shared visible range (FirstVisibleRecord,
 * LastVisibleRecord, FNextRHSBarTick) and DataArray, and each restyles the shared ChartPen just
 * before drawing, so the pen style in effect is whatever the last step set. The buy and sell
 * handlers send a semicolon-separated exchange;name;code string through bcObj, and the load
 * handler fills the category combo box and then the study list.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.ServiceModel;
using WeifenLuo.WinFormsUI.Docking;
using RestSharp;


namespace HelperUtility
{
    internal partial class FrmChartNew :DockContent
    {
        #region (methods-private)
        /// <summary>
        /// Draws vertical separators between periods over the visible bars, one unit coarser than
        /// the chart period. D bars split by week, W by month, M by quarter, Q by half-year and H
        /// by year, while the '7' period splits by day and labels each split. A line goes at the
        /// first bar of each new unit, found by comparing each bar with the unit of the bar before
        /// it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DrawPeriodSeparators(System.Drawing.Graphics graphics)
        {
            int top, bottom;
            // These are the first and last visible subgraphs, found in one pass, so the separators
            // span from the top of the highest visible plot area down to the bottom of the lowest
            // one.
            int firstVisibleGraph = -1;
            int lastVisibleGraph = -1;
            // This vertical-line style stays on the pen for every branch except '7', which
            // restyles the pen for each separator it draws.
            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.VerticalLines);
            for (int graphIndex = 0; graphIndex < subgraph.Length; graphIndex++)
            {
                if (firstVisibleGraph == -1 && subgraph[graphIndex].isVisible)
                {
                    firstVisibleGraph = graphIndex;
                }
                if (subgraph[graphIndex].isVisible)
                {
                    lastVisibleGraph = graphIndex;
                }
            }
            top = subgraph[firstVisibleGraph].PlotArea.Top;
            bottom = subgraph[lastVisibleGraph].PlotArea.Bottom;
            int currentPeriod, x;
            DateTime date;
            // This is the day number of the last visible bar, taken as TradeDate divided by 86400
            // and truncated: a TradeDate of 172800 gives day 2. Seeding lastDay with it means the
            // first bar in the loop that lies on a different day already gets a separator.
            int day = (int)System.Math.Truncate(DataArray[LastVisibleRecord - 1].TradeDate / 86400f);
            int lastDay = day;
            if (FChartPeriod == '7')
            {
                // This loop stops two bars before LastVisibleRecord, so the last visible bar is
                // never given a day separator.
                for (int index = FirstVisibleRecord + 1; index < LastVisibleRecord - 1; index++)
                {
                    day = (int)System.Math.Truncate(DataArray[index].TradeDate / 86400f);
                    if (day != lastDay)
                    {
                        lastDay = day;
                        x = GetBarXPosition(index);
                        PenBrushSettings.SetPenStyle(ChartPen, PenTypes.DaySeparation);
                        // Day lines run from the top of the plot area of the first study's
                        // subgraph down to the panel height minus the period display strip, not
                        // between top and bottom.
                        graphics.DrawLine(ChartPen, x, subgraph[(int)this.Studies[0].SGNo].PlotArea.Top, x, panelMainForm.Height - PeriodDisplayHeight);
                        PenBrushSettings.SetPenStyle(ChartPen, PenTypes.DaySeparation_Fore);
                        // The pen is switched to the foreground style for the label, and the date
                        // text sits CaptionHeight pixels above that plot area and one pixel right
                        // of the line.
                        graphics.DrawString(IntellectExtensions.ToDateTime(DataArray[index].TradeDate).ToString(Constants.Format102), Constants.Font_ForeGround, ChartPen.Brush, x + 1, subgraph[(int)this.Studies[0].SGNo].PlotArea.Top - CaptionHeight);
                    }
                }
                return;
            }
            if (FChartPeriod == 'D')
            {
                // When the next right-hand bar tick lies before the first visible bar, nothing is
                // drawn. Every calendar branch below makes the same check.
                if (FNextRHSBarTick < FirstVisibleRecord)
                {
                    return;
                }
                date = System.DateTime.FromOADate(DataArray[FirstVisibleRecord].TradeDate);
                // The week number is compared on its own, so a line is drawn whenever the week
                // number differs from the previous bar's.
                currentPeriod = Constants.GetWeekNumber(date);
                for (int index = FirstVisibleRecord + 1; index < LastVisibleRecord; index++)
                {
                    date = System.DateTime.FromOADate(DataArray[index].TradeDate);
                    if (Constants.GetWeekNumber(date) != currentPeriod)
                    {
                        currentPeriod = Constants.GetWeekNumber(date);
                        x = GetBarXPosition(index);
                        graphics.DrawLine(ChartPen, x, top, x, bottom);
                    }
                }
                return;
            }
            if (FChartPeriod == 'W')
            {
                if (FNextRHSBarTick < FirstVisibleRecord)
                {
                    return;
                }
                date = System.DateTime.FromOADate(DataArray[FirstVisibleRecord].TradeDate);
                currentPeriod = date.Month;
                for (int index = FirstVisibleRecord + 1; index < LastVisibleRecord; index++)
                {
                    date = System.DateTime.FromOADate(DataArray[index].TradeDate);
                    if (date.Month != currentPeriod)
                    {
                        currentPeriod = date.Month;
                        x = GetBarXPosition(index);
                        graphics.DrawLine(ChartPen, x, top, x, bottom);
                    }
                }
                return;
            }
            if (FChartPeriod == 'M')
            {
                if (FNextRHSBarTick < FirstVisibleRecord)
                {
                    return;
                }
                date = System.DateTime.FromOADate(DataArray[FirstVisibleRecord].TradeDate);
                // Months map to quarters through (Month - 1) / 3 + 1: May gives 4 / 3 + 1 = 2, and
                // December gives 11 / 3 + 1 = 4.
                currentPeriod = (date.Month - 1) / 3 + 1;
                int quarter;
                for (int index = FirstVisibleRecord + 1; index < LastVisibleRecord; index++)
                {
                    date = System.DateTime.FromOADate(DataArray[index].TradeDate);
                    quarter = (date.Month - 1) / 3 + 1;
                    if (quarter != currentPeriod)
                    {
                        currentPeriod = quarter;
                        x = GetBarXPosition(index);
                        graphics.DrawLine(ChartPen, x, top, x, bottom);
                    }
                }
                return;
            }
            if (FChartPeriod == 'Q')
            {
                if (FNextRHSBarTick < FirstVisibleRecord)
                {
                    return;
                }
                date = System.DateTime.FromOADate(DataArray[FirstVisibleRecord].TradeDate);
                // Months map to half-years through (Month - 1) / 6 + 1: June gives 5 / 6 + 1 = 1,
                // and July gives 6 / 6 + 1 = 2.
                currentPeriod = (date.Month - 1) / 6 + 1;
                int halfYear;
                for (int index = FirstVisibleRecord + 1; index < LastVisibleRecord; index++)
                {
                    date = System.DateTime.FromOADate(DataArray[index].TradeDate);
                    halfYear = (date.Month - 1) / 6 + 1;
                    if (halfYear != currentPeriod)
                    {
                        currentPeriod = halfYear;
                        x = GetBarXPosition(index);
                        graphics.DrawLine(ChartPen, x, top, x, bottom);
                    }
                }
                return;
            }
            if (FChartPeriod == 'H')
            {
                if (FNextRHSBarTick < FirstVisibleRecord)
                {
                    return;
                }
                date = System.DateTime.FromOADate(DataArray[FirstVisibleRecord].TradeDate);
                currentPeriod = date.Year;
                for (int index = FirstVisibleRecord + 1; index < LastVisibleRecord; index++)
                {
                    date = System.DateTime.FromOADate(DataArray[index].TradeDate);
                    if (date.Year != currentPeriod)
                    {
                        currentPeriod = date.Year;
                        x = GetBarXPosition(index);
                        graphics.DrawLine(ChartPen, x, top, x, bottom);
                    }
                }
            }
        }

        /// <summary>
        /// Compares each visible bar with the bar before it, and for three-bar checks with the bar
        /// after it, then outlines every match. The checks are independent, so one bar can get
        /// several overlapping boxes. Boxes show their caption when the mouse lies inside them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DrawCandlePatterns(System.Drawing.Graphics graphics)
        {
            // The horizontal padding around boxes is 30% of the bar spacing, truncated: an XSpace
            // of 10 gives a margin of 3.
            float margin = (float)System.Math.Truncate(0.3 * XSpace);
            int highIndex = 0;
            float highValue = 0f;
            // Starting one bar after the first visible bar keeps index - 1 inside the array for
            // every comparison.
            for (int index = FirstVisibleRecord + 1; index < LastVisibleRecord; index++)
            {
                // Bars after the next right-hand bar tick are not examined.
                if (index > FNextRHSBarTick)
                {
                    break;
                }
                if (DataArray[index - 1].High == DataArray[index].High)
                {
                    DrawPatternBox(System.Drawing.Color.Blue, index, margin, graphics, "equal to H");
                }
                if (DataArray[index - 1].Low == DataArray[index].Low)
                {
                    DrawPatternBox(System.Drawing.Color.Blue, index, margin, graphics, "equal to L");
                }
                // This is a box when the previous bar's low is above the current open or close and
                // the previous high is below the current open or close, so the current body
                // reaches past both ends of the previous bar's range.
                if (DataArray[index - 1].Low > DataArray[index].Open || DataArray[index - 1].Low > DataArray[index].Close)
                {
                    if (DataArray[index - 1].High < DataArray[index].Open || DataArray[index - 1].High < DataArray[index].Close)
                    {
                        DrawPatternBox(System.Drawing.Color.Yellow, index, margin, graphics, "M-Engulfing");
                    }
                }
                // This is the reverse case: the previous bar's open or close is below the current
                // low, and its open or close is above the current high.
                if (DataArray[index - 1].Open < DataArray[index].Low || DataArray[index - 1].Close < DataArray[index].Low)
                {
                    if (DataArray[index - 1].Open > DataArray[index].High || DataArray[index - 1].Close > DataArray[index].High)
                    {
                        DrawPatternBox(System.Drawing.Color.LightBlue, index, margin, graphics, "W-Engulfing");
                    }
                }
                // The previous bar is up and the current bar is down, the current bar opens above
                // the previous high, and it closes at or below the midpoint of the previous body.
                // With a previous open of 100, close of 110 and high of 111, a current open of 112
                // and close of 104 matches, because 104 <= 105.
                if (DataArray[index - 1].Open < DataArray[index - 1].Close && DataArray[index].Open > DataArray[index].Close && DataArray[index - 1].High < DataArray[index].Open && (DataArray[index - 1].Close + DataArray[index - 1].Open) / 2f >= DataArray[index].Close)
                {
                    DrawPatternBox(System.Drawing.Color.White, index, margin, graphics, "Dark Cloud Cover");
                }
                // A bar whose open and close differ by no more than 0.1 counts as a Doji.
                if (System.Math.Abs(DataArray[index].Open - DataArray[index].Close) <= 0.1f)
                {
                    DrawPatternBox(System.Drawing.Color.DeepPink, index, margin, graphics, "Doji");
                }
                // The index check keeps index + 1 inside the visible range. The first bar is up,
                // the middle bar gaps above the first bar's high, and the third bar is down and
                // closes at or below the midpoint of the first body.
                if (index != LastVisibleRecord - 1 && DataArray[index - 1].Open < DataArray[index - 1].Close && DataArray[index - 1].High < DataArray[index].Low && DataArray[index + 1].Open > DataArray[index + 1].Close && (DataArray[index - 1].Close + DataArray[index - 1].Open) / 2f >= DataArray[index + 1].Close)
                {
                    System.Drawing.Point[] bullishBox = new System.Drawing.Point[4];
                    // The three-bar box runs from the first bar's x minus the margin to the third
                    // bar's x plus the margin. Vertically it covers the highest high and the
                    // lowest low of the three bars.
                    bullishBox[0].X = (int)(GetBarXPosition(index - 1) - margin);
                    bullishBox[0].Y = ValueToPixelY(System.Math.Max(DataArray[index - 1].High, System.Math.Max(DataArray[index].High, DataArray[index + 1].High)), 0);
                    bullishBox[1].X = bullishBox[0].X;
                    bullishBox[1].Y = ValueToPixelY(System.Math.Min(DataArray[index - 1].Low, System.Math.Min(DataArray[index].Low, DataArray[index + 1].Low)), 0);
                    bullishBox[2].X = (int)(GetBarXPosition(index + 1) + margin);
                    bullishBox[2].Y = ValueToPixelY(System.Math.Min(DataArray[index - 1].Low, System.Math.Min(DataArray[index].Low, DataArray[index + 1].Low)), 0);
                    bullishBox[3].X = bullishBox[2].X;
                    bullishBox[3].Y = ValueToPixelY(System.Math.Max(DataArray[index - 1].High, System.Math.Max(DataArray[index].High, DataArray[index + 1].High)), 0);
                    PenBrushSettings.SetCustomPen(ChartPen, System.Drawing.Color.Green, System.Drawing.Color.White);
                    graphics.DrawPolygon(ChartPen, bullishBox);
                    // The hover test is given the left and right x of the box and the y of its
                    // high edge and its low edge, taken from corners 0 and 2.
                    if (PointInPlotArea(mouseLocation.X, mouseLocation.Y, bullishBox[0].X, bullishBox[2].X, bullishBox[0].Y, bullishBox[2].Y))
                    {
                        graphics.DrawString("Bull Ish EngulfingCandlestick Pattern", Constants.Font_ForeGround, ChartPen.Brush, mouseLocation.X + 10, mouseLocation.Y + 10);
                    }
                }
                // This mirrors the three-bar check above. The first bar is down, the middle bar
                // gaps below the first bar's low, and the third bar is up and closes at or above
                // the midpoint of the first body. It uses the same green pen.
                if (index != LastVisibleRecord - 1 && DataArray[index - 1].Close < DataArray[index - 1].Open && DataArray[index - 1].Low > DataArray[index].High && DataArray[index + 1].Open < DataArray[index + 1].Close && (DataArray[index - 1].Close + DataArray[index - 1].Open) / 2f <= DataArray[index + 1].Close)
                {
                    System.Drawing.Point[] bearishBox = new System.Drawing.Point[4];
                    bearishBox[0].X = (int)(GetBarXPosition(index - 1) - margin);
                    bearishBox[0].Y = ValueToPixelY(System.Math.Max(DataArray[index - 1].High, System.Math.Max(DataArray[index].High, DataArray[index + 1].High)), 0);
                    bearishBox[1].X = bearishBox[0].X;
                    bearishBox[1].Y = ValueToPixelY(System.Math.Min(DataArray[index - 1].Low, System.Math.Min(DataArray[index].Low, DataArray[index + 1].Low)), 0);
                    bearishBox[2].X = (int)(GetBarXPosition(index + 1) + margin);
                    bearishBox[2].Y = ValueToPixelY(System.Math.Min(DataArray[index - 1].Low, System.Math.Min(DataArray[index].Low, DataArray[index + 1].Low)), 0);
                    bearishBox[3].X = bearishBox[2].X;
                    bearishBox[3].Y = ValueToPixelY(System.Math.Max(DataArray[index - 1].High, System.Math.Max(DataArray[index].High, DataArray[index + 1].High)), 0);
                    PenBrushSettings.SetCustomPen(ChartPen, System.Drawing.Color.Green, System.Drawing.Color.White);
                    graphics.DrawPolygon(ChartPen, bearishBox);
                    if (PointInPlotArea(mouseLocation.X, mouseLocation.Y, bearishBox[0].X, bearishBox[2].X, bearishBox[0].Y, bearishBox[2].Y))
                    {
                        graphics.DrawString("Bear Ish EngulfingCandlestick Pattern", Constants.Font_ForeGround, ChartPen.Brush, mouseLocation.X + 10, mouseLocation.Y + 10);
                    }
                }
                // This is a gap up with no lower shadow, because the low equals the open or the
                // close. It is boxed when open + 2 × (open − close) is at least the low. With an
                // open of 52, a close of 50 and a low of 50, 52 + 4 = 56 >= 50 matches.
                if (DataArray[index - 1].High < DataArray[index].Low)
                {
                    if (DataArray[index].Low == DataArray[index].Open || DataArray[index].Low == DataArray[index].Close)
                    {
                        if (DataArray[index].Open + (DataArray[index].Open - DataArray[index].Close) * 2f >= DataArray[index].Low)
                        {
                            DrawPatternBox(System.Drawing.Color.Chocolate, index, margin, graphics, "UPWARD GAP");
                        }
                    }
                }
                // This is a gap down whose high equals the open or the close. body is negative for
                // a rising bar, and then the close is the base, while a falling bar uses the open.
                // Twice the body size is added to the base and compared with the low, and the
                // color is purple for a rising bar and white for a falling one.
                if (DataArray[index - 1].Low > DataArray[index].High)
                {
                    if (DataArray[index].High == DataArray[index].Open || DataArray[index].High == DataArray[index].Close)
                    {
                        float body = DataArray[index].Open - DataArray[index].Close;
                        if (body < 0f)
                        {
                            if (DataArray[index].Close + System.Math.Abs(body) * 2f > DataArray[index].Low)
                            {
                                DrawPatternBox(System.Drawing.Color.Purple, index, margin, graphics, "DOWN WARD GAP");
                            }
                        }
                        else if (DataArray[index].Open + System.Math.Abs(body) * 2f > DataArray[index].Low)
                        {
                            DrawPatternBox(System.Drawing.Color.White, index, margin, graphics, "DOWN WARD GAP");
                        }
                    }
                }
                // This is a gap down whose low equals the open or the close. Twice the body size
                // is added to the close (for a rising bar) or to the open, and the box is drawn
                // when the result stays below the bar's high.
                if (DataArray[index - 1].Low > DataArray[index].High)
                {
                    if (DataArray[index].Low == DataArray[index].Open || DataArray[index].Low == DataArray[index].Close)
                    {
                        float body = DataArray[index].Open - DataArray[index].Close;
                        if (body < 0f)
                        {
                            if (DataArray[index].Close + System.Math.Abs(body) * 2f < DataArray[index].High)
                            {
                                DrawPatternBox(System.Drawing.Color.Purple, index, margin, graphics, "DOWN WARD GAP");
                            }
                        }
                        else if (DataArray[index].Open + System.Math.Abs(body) * 2f < DataArray[index].High)
                        {
                            DrawPatternBox(System.Drawing.Color.White, index, margin, graphics, "DOWN WARD GAP");
                        }
                    }
                }
                // This is a gap up whose low equals the open or the close, with the same test
                // against the high. With an open of 10, a close of 12, a high of 20 and a low of
                // 10, body is −2, and 12 + 4 = 16 < 20 matches, drawn in purple.
                if (DataArray[index - 1].High < DataArray[index].Low)
                {
                    if (DataArray[index].Low == DataArray[index].Open || DataArray[index].Low == DataArray[index].Close)
                    {
                        float body = DataArray[index].Open - DataArray[index].Close;
                        if (body < 0f)
                        {
                            if (DataArray[index].Close + System.Math.Abs(body) * 2f < DataArray[index].High)
                            {
                                DrawPatternBox(System.Drawing.Color.Purple, index, margin, graphics, "UPWARD GAP");
                            }
                        }
                        else if (DataArray[index].Open + System.Math.Abs(body) * 2f < DataArray[index].High)
                        {
                            DrawPatternBox(System.Drawing.Color.Purple, index, margin, graphics, "UPWARD GAP");
                        }
                    }
                }
                // The running high is tracked through highValue and highIndex, where 0 means
                // tracking is not active and the current bar starts it. Given highs of 10, 12, 11,
                // 12 and 9, tracking moves to the first 12. The second 12 equals it and the next
                // high of 9 is lower, so a silver box joins the two 12 bars.
                if (highValue == 0.0d)
                {
                    highValue = DataArray[index].High;
                    highIndex = index;
                }
                else if (highValue < DataArray[index].High)
                {
                    highValue = DataArray[index].High;
                    highIndex = index;
                }
                else if (index != LastVisibleRecord - 1 && highValue == DataArray[index].High && DataArray[index + 1].High < highValue)
                {
                    // This box spans from the bar holding the tracked high to the current bar,
                    // covering their higher high and lower low.
                    System.Drawing.Point[] sameHighBox = new System.Drawing.Point[4];
                    sameHighBox[0].X = (int)(GetBarXPosition(highIndex) - margin);
                    sameHighBox[0].Y = ValueToPixelY(System.Math.Max(DataArray[highIndex].High, DataArray[index].High), 0);
                    sameHighBox[1].X = sameHighBox[0].X;
                    sameHighBox[1].Y = ValueToPixelY(System.Math.Min(DataArray[highIndex].Low, DataArray[index].Low), 0);
                    sameHighBox[2].X = (int)(GetBarXPosition(index) + margin);
                    sameHighBox[2].Y = ValueToPixelY(System.Math.Min(DataArray[highIndex].Low, DataArray[index].Low), 0);
                    sameHighBox[3].X = sameHighBox[2].X;
                    sameHighBox[3].Y = ValueToPixelY(System.Math.Max(DataArray[highIndex].High, DataArray[index].High), 0);
                    PenBrushSettings.SetCustomPen(ChartPen, System.Drawing.Color.Silver, System.Drawing.Color.White);
                    graphics.DrawPolygon(ChartPen, sameHighBox);
                    if (PointInPlotArea(mouseLocation.X, mouseLocation.Y, sameHighBox[0].X, sameHighBox[2].X, sameHighBox[0].Y, sameHighBox[2].Y))
                    {
                        graphics.DrawString("SAME HIGH CANDLE STICK", Constants.Font_ForeGround, ChartPen.Brush, mouseLocation.X + 10, mouseLocation.Y + 10);
                    }
                    // Resetting to 0 makes the next bar restart tracking, so one high is never
                    // boxed twice.
                    highValue = 0f;
                }
            }
        }

        /// <summary>
        /// Outlines a pair of bars, index - 1 and index, in the given color, from their higher high
        /// down to their lower low. It captions the box at the mouse when the mouse is inside. The
        /// caller must keep index - 1 valid.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DrawPatternBox(System.Drawing.Color color, int index, float margin, System.Drawing.Graphics graphics, string caption)
        {
            System.Drawing.Point[] points = new System.Drawing.Point[4];
            OffsetToRecordIndex(mouseLocation.X);
            PixelToPrice(mouseLocation.Y, 0);
            PenBrushSettings.SetCustomPen(ChartPen, color, System.Drawing.Color.White);
            // Each side is pushed out by 1.5 margins and truncated to int, which makes two-bar
            // boxes wider than the three-bar and same-high boxes: a margin of 3 moves each edge
            // out by 4.5 pixels.
            points[0].X = (int)(GetBarXPosition(index - 1) - margin - margin / 2f);
            points[0].Y = ValueToPixelY(System.Math.Max(DataArray[index].High, DataArray[index - 1].High), 0);
            points[1].X = points[0].X;
            points[1].Y = ValueToPixelY(System.Math.Min(DataArray[index].Low, DataArray[index - 1].Low), 0);
            points[2].X = (int)(GetBarXPosition(index) + margin + margin / 2f);
            points[2].Y = ValueToPixelY(System.Math.Min(DataArray[index].Low, DataArray[index - 1].Low), 0);
            points[3].X = points[2].X;
            points[3].Y = ValueToPixelY(System.Math.Max(DataArray[index].High, DataArray[index - 1].High), 0);
            graphics.DrawPolygon(ChartPen, points);
            if (PointInPlotArea(mouseLocation.X, mouseLocation.Y, points[0].X, points[2].X, points[0].Y, points[2].Y))
            {
                // The caption is drawn with the brush of the pen just set, offset 10 pixels right
                // of and below the mouse.
                graphics.DrawString(caption, Constants.Font_ForeGround, ChartPen.Brush, mouseLocation.X + 10, mouseLocation.Y + 10);
            }
        }
        /// <summary>
        /// Sends a BUY message through bcObj for the current instrument, with BuildOrderMessage as
        /// the payload.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnBuyClick(object sender, System.EventArgs e)
        {
            this.bcObj.RaiseOutMsgEventForTWS(TNewMsgTypeOut.BUY, BuildOrderMessage());
        }
        /// <summary>
        /// Sends a SELL message through bcObj with the same payload as the buy handler.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSellClick(object sender, System.EventArgs e)
        {
            this.bcObj.RaiseOutMsgEventForTWS(TNewMsgTypeOut.SELL, BuildOrderMessage());
        }
        /// <summary>
        /// Builds "exchange;name;code" for the chart's instrument: an exchange value of 2, a name
        /// of ABC and a code of 1234 give "2;ABC;1234".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string BuildOrderMessage()
        {
            int exchangePos;
            int position = 0;
            // Codes from 26000 to 26099 inclusive are replaced by the code of the future contract
            // at offset 0 held in exchangeData[1]. The exchange position is then worked out from
            // FExch and that contract code, and not taken from FExchPos.
            if (FCode >= 26000 && FCode <= 26099)
            {
                position = this.exchangeData[1].GetFutureContracts(FCode, 0).Code;
                exchangePos = IntellectExtensions.GetExchPosOnCode(FExch, position);
            
            }
            else
            {
                exchangePos = FExchPos;
                position = FCode;
            }
            // The scrip name is looked up in the exchange data at the position chosen above, so
            // that position must index exchangeData.
            string scripName = this.exchangeData[exchangePos].GetScripNameByCode(position).ToString();
            TNewExchangesMO exch = IntellectExtensions.ToMOExchange((TNewExchangesIntellect)exchangePos);
            // GetHashCode on an enum returns the hash of its underlying value, which for an
            // int-based enum is the number itself, so the converted exchange is sent as a number.
            exchangePos = exch.GetHashCode();
            return exchangePos + ";" + scripName + ";" + position;
        }

        /// <summary>
        /// Sets up the form: it stores the focus callback, fills the combo box with "Universe"
        /// followed by each category that is not call-limited, selects the first entry, fills the
        /// study list and subscribes index codes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFormLoad(object sender, System.EventArgs e)
        {
            this.CurrentViewState = new FocusCallback(getFocus);
            this.LeftPanel.ForeColor = Constants.Frgrnd;
            // Adding "Universe" first is what makes SelectedIndex 0 select it further down.
            this.PeriodComboBox.Items.Add("Universe");
            foreach (var category in System.Enum.GetValues(typeof(TNewStudiesCategories)))
            {
                if (!IsCallLimitedCategory((TNewStudiesCategories)category))
                {
                    // The MIRORIA part of a category name is shown as ORYX.
                    this.PeriodComboBox.Items.Add(category.ToString().Replace('_', ' ').Replace("MIRORIA", "ORYX").Trim());
                }
            }
            this.PeriodComboBox.SelectedIndex = 0;
            PopulateStudyList();
            SubscribeIndexCodes();
            // When bcObj is null the trade guide menu item keeps its current visibility. Otherwise
            // the item is hidden whenever the call-limited intra property is true.
            if (bcObj != null)
            {
                TradeGuideMenuItem.Visible = !bcObj.CallLimitedIntraProperty;
            }
        }
		#endregion
    }
}
