/*
 * Builds and live-updates the intraday price bars behind the chart and maps their values to
 * pixels. SetScrip and ResetScripDisplay call LoadIntraDay, which fills DataArray either with one
 * bar per trade (LoadTickBars, when IDayBarSize is 0) or with time buckets of IDayBarSize seconds
 * (LoadTradeBars), reading the scrip's history trades and then its live trade array. Live ticks
 * arriving through NewTick or OnBroadcastTick either extend the bar at FNextRHSBarTick or open the
 * next one, growing DataArray in small steps. cumulativeQty is shared by every builder and tick
 * handler as the running traded-quantity baseline, so each bar's Qty is the rise in cumulative
 * quantity since the previous update. ComputeVerticalScales, SetVerticalLimits and Point2D then
 * turn the value ranges into gridline steps and screen points.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace HelperUtility
{
    internal partial class FrmChartNew : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        /// <summary>
        /// Selects a scrip for display and loads its intraday bars; the chart period is set to 'I'
        /// whatever ChartPeriod holds. ExchPos must index exchangeData and MarketTimings, since
        /// both are read with it here and during loading.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetScrip(char Exch, int Code, string Name, char ChartPeriod, int ExchPos, int ScripPos)
        {
            this.FExch = Exch;
            this.FCode = Code;
            this.FName = Name;
            this.FChartPeriod = 'I';
            this.FExchPos = ExchPos;
            this.FScripPos = ScripPos;
            this.FExchType = this.exchangeData[ExchPos].ExchType;
            // The price subgraph is given at least one study and made visible before loading, so
            // there is a panel to draw the bars in.
            if (this.subgraph[0].StudyCnt < 1)
            {
                this.subgraph[0].StudyCnt = 1;
            }
            this.subgraph[0].isVisible = true;
            this.Studies[0].isAssigned = true;
            this.Studies[0].isVisible = true;
            this.Studies[1].isAssigned = true;
            // Study 0 takes its up and down colours from the RGB components of LimeGreen and Red.
            this.Studies[0].UpColorR = Color.LimeGreen.R;
            this.Studies[0].UpColorG = Color.LimeGreen.G;
            this.Studies[0].UpColorB = Color.LimeGreen.B;
            this.Studies[0].DownColorR = Color.Red.R;
            this.Studies[0].DownColorG = Color.Red.G;
            this.Studies[0].DownColorB = Color.Red.B;
            this.Studies[0].SGNo = 0;
            this.Studies[1].SGNo = 1;
            this.Studies[0].CName = 80;
            this.Studies[1].CName = 76;
            // A failed load is only logged, so the range reset, resize and repaint below still run
            // with whatever DataBarCnt the loaders left.
            try
            {
                this.LoadIntraDay();
            }
            catch (Exception exception)
            {
                IntellectExtensions.Log(exception);
            }
            this.ResetVisibleRange();
            // Trims the 400000-record load buffer down to DataBarCnt, which includes spare slots
            // on the right for live bars. Example: 250 bars (last index 249) and FMaxRHSBarTick 30
            // give DataBarCnt 279, so 29 empty slots follow the last bar.
            Array.Resize<ChartRecord>(ref this.DataArray, this.DataBarCnt);
            this.ClearPanel();
        }

        /// <summary>
        /// Every call replaces DataArray with a fresh 400000-record buffer, discarding previously
        /// built bars, then picks the builder by IDayBarSize: zero means one bar per trade, any
        /// other value means time buckets. The builder's result is also kept in intraDayBarsLoaded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool LoadIntraDay()
        {
            this.DataArray = new ChartRecord[0];
            Array.Resize<ChartRecord>(ref this.DataArray, 400000);
            if (this.IDayBarSize == 0)
            {
                this.intraDayBarsLoaded = this.LoadTickBars();
            }
            else
            {
                this.intraDayBarsLoaded = this.LoadTradeBars();
            }
            return this.intraDayBarsLoaded;
        }

        /// <summary>
        /// With the static ApplyMarketTimings switch off, no time counts as pre-open. Otherwise the
        /// seconds-of-day part of the time is compared with the exchange's StartTime; the test is
        /// strict, so a trade exactly at StartTime is inside hours. Example: 1000000 % 86400 =
        /// 49600 seconds into the day.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsBeforeMarketOpen(int time)
        {
            if (FrmChartNew.ApplyMarketTimings)
            {
                return time % 86400 < this.MarketTimings[this.FExchPos].StartTime;
            }
            return false;
        }

        /// <summary>
        /// Mirror of IsBeforeMarketOpen using EndTime; the strict comparison keeps a trade exactly
        /// at EndTime inside hours, and the switch being off lets every time through.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsAfterMarketClose(int time)
        {
            if (FrmChartNew.ApplyMarketTimings)
            {
                return time % 86400 > this.MarketTimings[this.FExchPos].EndTime;
            }
            return false;
        }

        /// <summary>
        /// Groups in-hours trades into time buckets keyed by DtTm / IDayBarSize; consecutive trades
        /// with the same key merge into one bar. Example with IDayBarSize 60: DtTm 3600 and 3659
        /// both give key 60 and share a bar, while 3660 gives key 61 and opens a new one. TradeDate
        /// ends up holding the latest trade time in the bar, not the bucket start.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool LoadTradeBars()
        {
            int barKey;
            uint qty;
            // lastBarKey 0 and barIndex -1 describe the state before any bar has been opened.
            int lastBarKey = 0;
            int barIndex = -1;
            this.cumulativeQty = (uint)0;
            // Bars are built only when the history is fully received, that is, when HistoryRecCnt
            // equals HistoryRcvdUptoCnt + 1. Otherwise both loops are skipped and barIndex stays
            // -1.
            if (this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryRecCnt > -1 && this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryRecCnt == this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryRcvdUptoCnt + 1)
            {
                // History entries are handled as individual trade quantities: each one is added to
                // its bar's Qty and to cumulativeQty.
                for (int i = 0; i < this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryRecCnt; i++)
                {
                    if (!this.IsBeforeMarketOpen(this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].DtTm) && !this.IsAfterMarketClose(this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].DtTm))
                    {
                        barKey = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].DtTm / this.IDayBarSize;
                        if (barKey != lastBarKey)
                        {
                            lastBarKey = barKey;
                            barIndex++;
                            this.DataArray[barIndex].TradeDate = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].DtTm;
                            this.DataArray[barIndex].Open = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].Rate;
                            this.DataArray[barIndex].High = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].Rate;
                            this.DataArray[barIndex].Low = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].Rate;
                            this.DataArray[barIndex].Close = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].Rate;
                            this.DataArray[barIndex].Qty = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].Qty;
                            qty = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].Qty;
                        }
                        else
                        {
                            this.DataArray[barIndex].TradeDate = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].DtTm;
                            if (this.DataArray[barIndex].High < this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].Rate)
                            {
                                this.DataArray[barIndex].High = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].Rate;
                            }
                            if (this.DataArray[barIndex].Low > this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].Rate)
                            {
                                this.DataArray[barIndex].Low = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].Rate;
                            }
                            this.DataArray[barIndex].Close = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].Rate;
                            qty = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].Qty;
                            this.DataArray[barIndex].Qty = qty + this.DataArray[barIndex].Qty;
                        }
                        // After this loop cumulativeQty is the sum of in-hours history quantities,
                        // the baseline that the live trade array's cumulative figures are measured
                        // against.
                        this.cumulativeQty += qty;
                    }
                }
                // TradeArray quantities are treated as running cumulative totals, so a bar gains
                // only the rise above cumulativeQty. Example: baseline 5000 and an entry of 5300
                // add 300; a following entry of 5300 adds 0.
                for (int j = 0; j < this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArrayUpto; j++)
                {
                    if (!this.IsBeforeMarketOpen(this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[j].DtTm) && !this.IsAfterMarketClose(this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[j].DtTm))
                    {
                        barKey = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[j].DtTm / this.IDayBarSize;
                        if (barKey != lastBarKey)
                        {
                            lastBarKey = barKey;
                            barIndex++;
                            this.DataArray[barIndex].TradeDate = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[j].DtTm;
                            this.DataArray[barIndex].Open = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[j].Rate;
                            this.DataArray[barIndex].High = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[j].Rate;
                            this.DataArray[barIndex].Low = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[j].Rate;
                            this.DataArray[barIndex].Close = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[j].Rate;
                            // Entries not above the baseline count as zero volume, which keeps the
                            // unsigned subtraction from wrapping.
                            if (this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[j].Qty <= this.cumulativeQty)
                            {
                                qty = 0;
                            }
                            else
                            {
                                qty = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[j].Qty - this.cumulativeQty;
                            }
                            this.DataArray[barIndex].Qty = qty;
                        }
                        else
                        {
                            this.DataArray[barIndex].TradeDate = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[j].DtTm;
                            if (this.DataArray[barIndex].High < this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[j].Rate)
                            {
                                this.DataArray[barIndex].High = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[j].Rate;
                            }
                            if (this.DataArray[barIndex].Low > this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[j].Rate)
                            {
                                this.DataArray[barIndex].Low = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[j].Rate;
                            }
                            this.DataArray[barIndex].Close = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[j].Rate;
                            if (this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[j].Qty <= this.cumulativeQty)
                            {
                                qty = 0;
                            }
                            else
                            {
                                qty = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[j].Qty - this.cumulativeQty;
                            }
                            this.DataArray[barIndex].Qty = qty + this.DataArray[barIndex].Qty;
                        }
                        // The baseline moves to this entry's cumulative quantity whether or not
                        // the entry added volume.
                        this.cumulativeQty = (uint)this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[j].Qty;
                    }
                }
            }
            // LastVisibleRecord becomes the number of bars built, 0 when there are none.
            this.LastVisibleRecord = barIndex + 1;
            this.Studies[0].SName = 80;
            this.Studies[1].SName = 86;
            this.Studies[0].CName = 80;
            this.Studies[1].CName = 76;
            // For bucketed bars the current static ChartType is passed through ChartStylebyEnum;
            // with no bar size the bar chart style is used.
            if (this.IDayBarSize != 0)
            {
                FrmChartNew.ChartType = this.ChartStylebyEnum(FrmChartNew.ChartType);
            }
            else
            {
                FrmChartNew.ChartType = FrmChartNew.chartTypes.BarChart;
            }
            // DataBarCnt reserves FMaxRHSBarTick slots beyond the last bar; with no bars it is
            // FMaxRHSBarTick - 1.
            this.DataBarCnt = barIndex + this.FMaxRHSBarTick;
            // FNextRHSBarTick is the index of the last filled bar, where live ticks land, or -1
            // when nothing was built.
            this.FNextRHSBarTick = (barIndex <= -1 ? -1 : barIndex);
            return true;
        }

        /// <summary>
        /// Builds one bar per in-hours trade, with open, high, low and close all equal to the trade
        /// rate. Pre-open trades make no bars but feed the quantity baseline, so later volumes
        /// exclude them. Unlike LoadTradeBars, the live trade array is read even when the history
        /// is incomplete.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool LoadTickBars()
        {
            int barIndex = -1;
            this.cumulativeQty = (uint)0;
            if (this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryRecCnt > -1 && this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryRecCnt == this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryRcvdUptoCnt + 1)
            {
                for (int i = 0; i < this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryRecCnt; i++)
                {
                    if (this.IsBeforeMarketOpen(this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].DtTm))
                    {
                        // Pre-open history quantities are added to the baseline when the
                        // IndexCodeStart/IndexCodeEnd test passes.
                        if (this.FCode >= this.exchangeData[this.FExchPos].IndexCodeStart || this.FCode <= this.exchangeData[this.FExchPos].IndexCodeEnd)
                        {
                            this.cumulativeQty += (uint)this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].Qty;
                        }
                    }
                    else if (!this.IsAfterMarketClose(this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].DtTm))
                    {
                        barIndex++;
                        this.DataArray[barIndex].TradeDate = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].DtTm;
                        this.DataArray[barIndex].Open = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].Rate;
                        this.DataArray[barIndex].High = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].Rate;
                        this.DataArray[barIndex].Low = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].Rate;
                        this.DataArray[barIndex].Close = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].Rate;
                        this.DataArray[barIndex].Qty = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].Qty;
                        // History quantities are per-trade, so the baseline grows by each trade's
                        // Qty.
                        this.cumulativeQty += (uint)this.exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].Qty;
                    }
                }
            }
            // This loop runs up to and including the entry at TradeArrayUpto.
            for (int j = 0; j <= this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArrayUpto; j++)
            {
                if (this.IsBeforeMarketOpen(this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[j].DtTm))
                {
                    if (this.FCode >= this.exchangeData[this.FExchPos].IndexCodeStart || this.FCode <= this.exchangeData[this.FExchPos].IndexCodeEnd)
                    {
                        // Live quantities are cumulative, so a pre-open entry replaces the
                        // baseline rather than adding to it.
                        this.cumulativeQty = (uint)this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[j].Qty;
                    }
                }
                else if (!this.IsAfterMarketClose(this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[j].DtTm) && this.cumulativeQty <= (long)this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[j].Qty)
                {
                    // Only entries whose cumulative quantity is at least the baseline become bars,
                    // so the subtraction below never wraps. Example: baseline 1000 and an entry of
                    // 1250 give a bar Qty of 250 and a new baseline of 1250.
                    barIndex++;
                    this.DataArray[barIndex].TradeDate = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[j].DtTm;
                    this.DataArray[barIndex].Open = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[j].Rate;
                    this.DataArray[barIndex].High = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[j].Rate;
                    this.DataArray[barIndex].Low = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[j].Rate;
                    this.DataArray[barIndex].Close = this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[j].Rate;
                    this.DataArray[barIndex].Qty = (uint)this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[j].Qty - this.cumulativeQty;
                    this.cumulativeQty = (uint)this.exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[j].Qty;
                }
            }
            // When no bar was built, the studies, LastVisibleRecord, ChartType, DataBarCnt and
            // FNextRHSBarTick keep their previous values, unlike LoadTradeBars, which always sets
            // them.
            if (barIndex != -1)
            {
                this.Studies[0].SName = 80;
                this.Studies[1].SName = 86;
                this.Studies[0].CName = 80;
                this.Studies[1].CName = 76;
                this.LastVisibleRecord = barIndex + 1;
                if (this.IDayBarSize != 0)
                {
                    FrmChartNew.ChartType = this.ChartStylebyEnum(FrmChartNew.ChartType);
                }
                else
                {
                    // Per-trade bars are drawn as a line chart.
                    FrmChartNew.ChartType = FrmChartNew.chartTypes.LineChart;
                }
                this.DataBarCnt = barIndex + this.FMaxRHSBarTick;
                this.FNextRHSBarTick = barIndex;
            }
            return true;
        }

        /// <summary>
        /// Rebuilds the chart for the current scrip. For intraday it reloads, trims DataArray to
        /// DataBarCnt and sets NodataAvailable when DataBarCnt is 1 or less; period '7' goes
        /// through SetScripFor7DID; other periods only get the range reset and repaint.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ResetScripDisplay()
        {
            if (this.FChartPeriod == 'I')
            {
                this.LoadIntraDay();
                Array.Resize<ChartRecord>(ref this.DataArray, this.DataBarCnt);
                if (this.DataBarCnt > 1)
                {
                    this.labelChartType.Visible = true;
                    this.NodataAvailable = false;
                }
                else
                {
                    this.labelChartType.Visible = false;
                    this.NodataAvailable = true;
                }
            }
            else if (this.FChartPeriod == '7')
            {
                this.SetScripFor7DID();
            }
            this.ResetVisibleRange();
            this.ClearPanel();
        }

        /// <summary>
        /// For each visible subgraph, picks a gridline step and pixels-per-unit scale. The number
        /// of divisions is the plot height over 1.5 times the text height of "500.00". The step is
        /// the first AxisScaleSteps entry, times a power of ten, that is at least the value span
        /// per division; if none reaches it, the last product tried is kept. Example: span 120,
        /// plot height 300 and text height 15 give trunc(300 / 22.5) = 13 divisions, 120 / 13 ≈
        /// 9.23 per division and a magnitude of 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ComputeVerticalScales()
        {
            double divisionCount;
            double magnitude;
            double step = 0;
            for (int i = 0; i < this.SGCnt; i++)
            {
                if (this.subgraph[i].isVisible)
                {
                    // Only the price and volume subgraphs get their limits refreshed here; the
                    // others keep their existing VerticalScaleTop and VerticalScaleBottom.
                    if (i == 0 || i == 1)
                    {
                        this.SetVerticalLimits(i);
                    }
                    // A flat range would divide by zero when YSpace is computed, so the top is
                    // raised by 1 and the bottom lowered by 1 unless that would make it exactly
                    // zero. Example: 50/50 becomes 51/49, while 1/1 becomes 2/1.
                    if (this.subgraph[i].VerticalScaleTop == this.subgraph[i].VerticalScaleBottom)
                    {
                        Subgraph subgraph = this.subgraph[i];
                        subgraph.VerticalScaleTop = subgraph.VerticalScaleTop + 1f;
                        if (this.subgraph[i].VerticalScaleBottom - 1f != 0f)
                        {
                            Subgraph subgraph1 = this.subgraph[i];
                            subgraph1.VerticalScaleBottom = subgraph1.VerticalScaleBottom - 1f;
                        }
                    }
                    // TotalPix holds the value span of the subgraph, in price or quantity units.
                    this.TotalPix = this.subgraph[i].VerticalScaleTop - this.subgraph[i].VerticalScaleBottom;
                    SizeF sizeF = (SizeF)TextRenderer.MeasureText("500.00", Constants.Font_ForeGround);
                    divisionCount = Math.Truncate((this.subgraph[i].PlotArea.Bottom - this.subgraph[i].PlotArea.Top) / (1.5 * (double)sizeF.Height));
                    // Keeps at least one division, so a very short plot area still yields a finite
                    // value per division.
                    divisionCount = Math.Max(1, divisionCount);
                    this.PixPerDiv = Convert.ToSingle((double)this.TotalPix / divisionCount);
                    // Power of ten at the integer part of log10. Truncate rounds toward zero, so
                    // for 9.23 it gives 1 and for 0.05 (log -1.3) it gives 0.1.
                    magnitude = Math.Pow(10, Math.Truncate(Math.Log10((double)this.PixPerDiv)));
                    for (int j = 0; j < this.AxisScaleSteps.Length; j++)
                    {
                        step = magnitude * (double)this.AxisScaleSteps[j];
                        if (step >= (double)this.PixPerDiv)
                        {
                            break;
                        }
                    }
                    this.subgraph[i].ScaleDivision = Convert.ToSingle(step);
                    // A step wider than the whole span is halved so that at least part of a
                    // division fits.
                    if (this.subgraph[i].ScaleDivision > this.TotalPix)
                    {
                        this.subgraph[i].ScaleDivision = this.subgraph[i].ScaleDivision / 2f;
                    }
                    // The price subgraph gets one division of headroom above; the bottom is
                    // lowered only when it exceeds one division, so it stays above zero, which
                    // matters for the log scale.
                    if (i == 0)
                    {
                        Subgraph subgraph2 = this.subgraph[i];
                        subgraph2.VerticalScaleTop = subgraph2.VerticalScaleTop + this.subgraph[i].ScaleDivision;
                        if (this.subgraph[i].VerticalScaleBottom > this.subgraph[i].ScaleDivision)
                        {
                            Subgraph verticalScaleBottom = this.subgraph[i];
                            verticalScaleBottom.VerticalScaleBottom = verticalScaleBottom.VerticalScaleBottom - this.subgraph[i].ScaleDivision;
                        }
                    }
                    // YSpace is pixels per unit of value, using the padded limits.
                    this.subgraph[i].YSpace = (this.subgraph[i].PlotArea.Bottom - this.subgraph[i].PlotArea.Top) / (this.subgraph[i].VerticalScaleTop - this.subgraph[i].VerticalScaleBottom);
                }
            }
        }

        /// <summary>
        /// Subgraph 1 takes the Y2 (quantity) limits and every other subgraph takes yMin/yMax. When
        /// Y2LimMin equals Y2LimMax, the bottom is set to 0 so the volume panel still has a
        /// non-zero range.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetVerticalLimits(int subGraphNo)
        {
            if (subGraphNo != 1)
            {
                this.subgraph[subGraphNo].VerticalScaleTop = this.yMax;
                this.subgraph[subGraphNo].VerticalScaleBottom = this.yMin;
                return;
            }
            this.subgraph[subGraphNo].VerticalScaleTop = this.Y2LimMax;
            if (this.Y2LimMin == this.Y2LimMax)
            {
                this.subgraph[subGraphNo].VerticalScaleBottom = 0f;
                return;
            }
            this.subgraph[subGraphNo].VerticalScaleBottom = this.Y2LimMin;
        }

        /// <summary>
        /// Converts a point given as (record index, value) into pixels for a subgraph. Y is linear,
        /// or log10 for subgraph 0 when FScaleType is 'L', in which case the value and both limits
        /// must be positive. X places FirstVisibleRecord - 1 at the left edge and LastVisibleRecord
        /// at the full width. Example: First 1, Last 100, width 500 and X 50 give PlotArea.X + 50 *
        /// 500 / 100 = PlotArea.X + 250.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PointF Point2D(PointF ptf, int SubGraphNo)
        {
            PointF pointF = new PointF();
            if (SubGraphNo != 0 || FrmChartNew.FScaleType != 'L')
            {
                pointF.Y = subgraph[SubGraphNo].PlotArea.Bottom -
                           (ptf.Y - subgraph[SubGraphNo].VerticalScaleBottom) *
                           subgraph[SubGraphNo].PlotArea.Height /
                           (subgraph[SubGraphNo].VerticalScaleTop - subgraph[SubGraphNo].VerticalScaleBottom);
            }
            else
            {
                pointF.Y = (float)(subgraph[SubGraphNo].PlotArea.Bottom - ((Math.Log10(ptf.Y) - Math.Log10(subgraph[SubGraphNo].VerticalScaleBottom)) * subgraph[SubGraphNo].PlotArea.Height / (Math.Log10(subgraph[SubGraphNo].VerticalScaleTop) - Math.Log10(subgraph[SubGraphNo].VerticalScaleBottom))));
            }
            pointF.X = subgraph[SubGraphNo].PlotArea.X +
                       (ptf.X - (FirstVisibleRecord - 1)) * subgraph[SubGraphNo].PlotArea.Width /
                       (LastVisibleRecord - (FirstVisibleRecord - 1));
            // Points above or below the plot area, or left of it, come back as NaN in both
            // coordinates.
            if (pointF.Y < subgraph[SubGraphNo].PlotArea.Top)
            {
                pointF.X = float.NaN;
                pointF.Y = float.NaN;
            }
            else if (pointF.Y > subgraph[SubGraphNo].PlotArea.Bottom)
            {
                pointF.X = float.NaN;
                pointF.Y = float.NaN;
            }
            if (pointF.X < subgraph[SubGraphNo].PlotArea.Left)
            {
                pointF.X = float.NaN;
                pointF.Y = float.NaN;
            }
            // X beyond the width is clamped to the width rather than rejected; NaN input is caught
            // by the last branch because comparisons with NaN are false.
            if (pointF.X > subgraph[SubGraphNo].PlotArea.Width)
            {
                pointF.X = (float)subgraph[SubGraphNo].PlotArea.Width;
            }
            else if (float.IsNaN(ptf.X) || float.IsNaN(ptf.Y))
            {
                pointF.X = float.NaN;
                pointF.Y = float.NaN;
            }
            return pointF;
        }

        /// <summary>
        /// Applies one SH1 record to the chart. An intraday RecType 66 only repaints; intraday and
        /// '7' charts update bars; other periods go to NewTickForDaily. Any exception is swallowed,
        /// leaving the bars as far as they got.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void NewTick(SH1Record SH1)
        {
            try
            {
                if (SH1.RecType == 66 && this.FChartPeriod == 'I')
                {
                    this.ClearPanel();
                }
                else if (this.FChartPeriod == 'I' || this.FChartPeriod == '7')
                {
                    // Before market open a RecType 72 record uses its IndexValue as the rate.
                    if (SH1.RecTime % 86400 < this.MarketTimings[this.FExchPos].StartTime && SH1.RecType == 72)
                    {
                        SH1.Rate = SH1.IndexValue;
                    }
                    // Nothing is updated until a load has produced at least one bar.
                    if (this.FNextRHSBarTick != -1)
                    {
                        // When the last slot is in use and there is room below MaxDataRecords -
                        // 10, ten slots are added and the view is stretched to the new end.
                        // Example: DataBarCnt 279 with FNextRHSBarTick 278 becomes 289, and the
                        // array grows to 290 records.
                        if (this.FNextRHSBarTick == this.DataBarCnt - 1 && this.DataBarCnt < this.MaxDataRecords - 10)
                        {
                            this.DataBarCnt += 10;
                            this.LastVisibleRecord = this.DataBarCnt;
                            Array.Resize<ChartRecord>(ref this.DataArray, this.LastVisibleRecord + 1);
                        }
                        int tradeDate = 0;
                        int recTime = 0;
                        // A bar size of 0 or less compares raw times, so only a record with the
                        // same time extends the bar; otherwise both times are reduced to bucket
                        // numbers.
                        if (this.IDayBarSize <= 0)
                        {
                            tradeDate = this.DataArray[this.FNextRHSBarTick].TradeDate;
                            recTime = SH1.RecTime;
                        }
                        else
                        {
                            tradeDate = this.DataArray[this.FNextRHSBarTick].TradeDate / this.IDayBarSize;
                            recTime = SH1.RecTime / this.IDayBarSize;
                        }
                        if (this.FNextRHSBarTick < this.DataBarCnt)
                        {
                            if (tradeDate == recTime)
                            {
                                int barIndex = this.FNextRHSBarTick;
                                this.DataArray[barIndex].TradeDate = SH1.RecTime;
                                if (this.DataArray[barIndex].High < SH1.Rate)
                                {
                                    this.DataArray[barIndex].High = SH1.Rate;
                                }
                                if (this.DataArray[barIndex].Low > SH1.Rate)
                                {
                                    this.DataArray[barIndex].Low = SH1.Rate;
                                }
                                this.DataArray[barIndex].Close = SH1.Rate;
                                // The bar's volume grows by the rise of SH1.CumQty over the
                                // baseline, which then moves to SH1.CumQty.
                                uint cumQty = (uint)SH1.CumQty - this.cumulativeQty;
                                this.DataArray[barIndex].Qty = this.DataArray[barIndex].Qty + cumQty;
                                this.cumulativeQty = (uint)SH1.CumQty;
                            }
                            else
                            {
                                // A different bucket opens the next bar, seeded entirely from this
                                // record.
                                this.FNextRHSBarTick = this.FNextRHSBarTick + 1;
                                int fNextRHSBarTick = this.FNextRHSBarTick;
                                this.DataArray[fNextRHSBarTick].TradeDate = SH1.RecTime;
                                this.DataArray[fNextRHSBarTick].Open = SH1.Rate;
                                this.DataArray[fNextRHSBarTick].High = SH1.Rate;
                                this.DataArray[fNextRHSBarTick].Low = SH1.Rate;
                                this.DataArray[fNextRHSBarTick].Close = SH1.Rate;
                                uint cumQty1 = (uint)SH1.CumQty - this.cumulativeQty;
                                this.DataArray[fNextRHSBarTick].Qty = cumQty1;
                                this.cumulativeQty = (uint)SH1.CumQty;
                            }
                            // Called after every bar change, whether it extended or opened a bar.
                            this.BasicsMinMax();
                        }
                    }
                }
                else
                {
                    this.NewTickForDaily(SH1);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Handles a broadcast tick for this chart's scrip. Ticks from another exchange or code
        /// return before the try, so they cause no repaint; every later return is inside the try
        /// and still repaints through the finally block. Only record types 65 and 72 are used, and
        /// not at all when CalledFrmTradeGuide is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnBroadcastTick(IBcastCompleteRec tick)
        {
            if (this.FExch != tick.ExchChar)
            {
                return;
            }
            if (this.FCode != tick.ScripCode)
            {
                return;
            }
            try
            {
                if (this.CalledFrmTradeGuide)
                {
                    return;
                }
                if (tick.ZJunk3 == 66 && this.FChartPeriod == 'I')
                {
                    return;
                }
                if (tick.ZJunk3 != 65 && tick.ZJunk3 != 72)
                {
                    return;
                }
                // The market-hours filter is applied only when IsBcastFensatix is set.
                if (BroadCastConverterObj.IsBcastFensatix)
                {
                    if (this.IsBeforeMarketOpen(tick.Time))
                    {
                        return;
                    }
                    if (this.IsAfterMarketClose(tick.Time))
                    {
                        return;
                    }
                }
                // Daily and other non-intraday periods are routed to NewTickForDaily and the
                // listing is notified without a new bar.
                if (this.FChartPeriod != 'I' && this.FChartPeriod != '7')
                {
                    this.NewTickForDaily(tick);
                    this.DataListing.NewTick(false);
                    return;
                }
                // FExchPos is recomputed from the tick, so later MarketTimings and exchangeData
                // lookups use the tick's exchange.
                this.FExchPos = IntellectExtensions.GetExchPosOnCode(tick.ExchChar, tick.ScripCode);
                // A pre-open type 72 tick for an INDEX_Delivery_cA_NSE exchange takes its
                // IndexValue as the last traded price.
                if (tick.Time % 86400 < this.MarketTimings[this.FExchPos].StartTime && this.exchangeData[this.FExchPos].ExchType == Constants.INDEX_Delivery_cA_NSE && tick.ZJunk3 == 72)
                {
                    tick.LTP = tick.IndexValue;
                }
                // With no bars yet, an intraday chart rebuilds from the stored trades; a '7' chart
                // drops the tick.
                if (this.FNextRHSBarTick == -1)
                {
                    if (this.FChartPeriod != 'I' || tick.ZJunk3 != 65 && tick.ZJunk3 != 72)
                    {
                        return;
                    }
                    this.LoadIntraDay();
                }
                // Growth when the last slot is in use: intraday adds ten slots and '7' adds one.
                // LastVisibleRecord follows the new end only when the view was already within that
                // many slots of it, so a user scrolled back is not moved.
                if (this.FNextRHSBarTick == this.DataBarCnt - 1 && this.DataBarCnt < this.MaxDataRecords - 10)
                {
                    switch (this.FChartPeriod)
                    {
                        case 'I':
                        {
                            this.DataBarCnt += 10;
                            if (this.DataBarCnt - this.LastVisibleRecord <= 10)
                            {
                                this.LastVisibleRecord = this.DataBarCnt;
                            }
                            break;
                        }
                        case '7':
                        {
                            this.DataBarCnt++;
                            if (this.DataBarCnt - this.LastVisibleRecord <= 1)
                            {
                                this.LastVisibleRecord = this.DataBarCnt;
                            }
                            break;
                        }
                    }
                    Array.Resize<ChartRecord>(ref this.DataArray, this.DataBarCnt);
                }
                // Guards against writing past the array when no resize was possible.
                if (this.FNextRHSBarTick >= (int)this.DataArray.Length)
                {
                    return;
                }
                // The last bar's time and the tick's time are compared through GetBarIndex to
                // decide whether the tick belongs to the same bar.
                int intervalPosition = this.GetBarIndex(this.DataArray[this.FNextRHSBarTick].TradeDate);
                int position = this.GetBarIndex(tick.Time);
                if (this.FNextRHSBarTick < this.DataBarCnt)
                {
                    if (intervalPosition == position)
                    {
                        int barIndex = this.FNextRHSBarTick;
                        if (this.DataArray[barIndex].High < tick.LTP)
                        {
                            this.DataArray[barIndex].High = tick.LTP;
                        }
                        if (this.DataArray[barIndex].Low > tick.LTP)
                        {
                            this.DataArray[barIndex].Low = tick.LTP;
                        }
                        this.DataArray[barIndex].Close = tick.LTP;
                        this.DataArray[barIndex].TradeDate = tick.Time;
                        uint cumQty = (uint)tick.CumQty - this.cumulativeQty;
                        // With IsBcastFensatix set, a tick whose cumulative quantity is not above
                        // the baseline still counts as 1. Example: baseline 1000 and CumQty 1000
                        // give 1, while CumQty 1200 gives 200.
                        if (BroadCastConverterObj.IsBcastFensatix)
                        {
                            cumQty = (tick.CumQty <= this.cumulativeQty ? (uint)((ushort)1) : (uint)(tick.CumQty - this.cumulativeQty));
                        }
                        this.DataArray[barIndex].Qty = this.DataArray[barIndex].Qty + cumQty;
                        this.cumulativeQty = (uint)tick.CumQty;
                    }
                    else
                    {
                        this.FNextRHSBarTick = this.FNextRHSBarTick + 1;
                        int fNextRHSBarTick = this.FNextRHSBarTick;
                        this.DataArray[fNextRHSBarTick].TradeDate = tick.Time;
                        this.DataArray[fNextRHSBarTick].Open = tick.LTP;
                        this.DataArray[fNextRHSBarTick].High = tick.LTP;
                        this.DataArray[fNextRHSBarTick].Low = tick.LTP;
                        this.DataArray[fNextRHSBarTick].Close = tick.LTP;
                        uint cumQty1 = (uint)tick.CumQty - this.cumulativeQty;
                        if (BroadCastConverterObj.IsBcastFensatix)
                        {
                            cumQty1 = (tick.CumQty <= this.cumulativeQty ? (uint)((ushort)1) : (uint)(tick.CumQty - this.cumulativeQty));
                        }
                        this.DataArray[fNextRHSBarTick].Qty = cumQty1;
                        this.cumulativeQty = (uint)tick.CumQty;
                        // The listing is told a new bar was opened; the extend path tells it false
                        // instead.
                        this.DataListing.NewTick(true);
                        return;
                    }
                }
                this.DataListing.NewTick(false);
            }
            catch (Exception exception)
            {
                IntellectExtensions.Log(exception);
            }
            finally
            {
                // Repaints after every tick that got past the exchange and code checks, including
                // failed and early-returned ones.
                this.ClearPanel();
            }
        }

        /// <summary>
        /// Widens the price limits to include a bar's high and low and raises Y2LimMax to cover its
        /// quantity; Y2LimMin is always reset to 0. Limits only ever widen here, never narrow.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExpandLimits(float high, float low, long qty)
        {
            if (this.yMin > low)
            {
                this.yMin = low;
            }
            if (this.yMax < high)
            {
                this.yMax = high;
            }
            this.Y2LimMin = 0f;
            if (this.Y2LimMax < (long)qty)
            {
                this.Y2LimMax = (float)qty;
            }
            if (this.Y2LimMin < 0f)
            {
                this.Y2LimMin = 0f;
            }
        }
    }
}
