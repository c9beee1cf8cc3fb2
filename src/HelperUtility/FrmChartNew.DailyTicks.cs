/*
 * Keeps a chart's bar array (DataArray, with DataBarCnt as its count) current and tears the chart
 * down on close. Live ticks are merged into the last bar or start a new one, depending on whether
 * the tick falls in the same period key. Intraday bars are built from the scrip's stored history
 * trades and today's trade array. The seven-day intraday view is set up, and the last bar is
 * patched from the day's totals. Every method locates the scrip's data through
 * exchangeData[FExchPos].ScripData[FScripPos], so those two positions must be valid first. Most
 * mutating paths end with BasicsMinMax and ClearPanel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.Windows.Forms.DataVisualization.Charting;


namespace HelperUtility
{
    internal partial class FrmChartNew : DockContent
    {
        /// <summary>
        /// Folds one tick into a fixed-length window of bars. A tick in the same period as the last
        /// bar updates that bar in place. A tick in a new period drops the oldest bar, shifts the
        /// rest left and fills the freed last slot from the day's totals, so DataBarCnt never
        /// changes here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void NewTickForDaily(SH1Record D4)
        {
            Int32 i;
            Int32 xint, xint1;
            // With no bars there is nothing to compare against, and DataBarCnt - 1 would index -1.
            if (this.DataBarCnt == 0)
                return;

            // The explicit casts drop the time-of-day fraction of the OLE date, so 45000.75
            // becomes day 45000. Both keys use the same conversion, so only the period decides the
            // branch.
            xint1 = GetPeriodKey((UInt16)this.DataArray[this.DataBarCnt - 1].TradeDate, this.FChartPeriod);
            xint = GetPeriodKey((UInt16)IntellectExtensions.ToDateTime(D4.RecTime).ToOADate(), this.FChartPeriod);
            if (xint1 != xint)
            {
                // This copies six fields one slot toward the start. For bars [A,B,C] the result is
                // [B,C,C], and the last slot is then overwritten below. Any other fields of each
                // element are not moved.
                for (i = 1; i < this.DataBarCnt; i++)
                {
                    this.DataArray[i - 1].TradeDate = this.DataArray[i].TradeDate;
                    this.DataArray[i - 1].Open = this.DataArray[i].Open;
                    this.DataArray[i - 1].High = this.DataArray[i].High;
                    this.DataArray[i - 1].Low = this.DataArray[i].Low;
                    this.DataArray[i - 1].Close = this.DataArray[i].Close;
                    this.DataArray[i - 1].Qty = this.DataArray[i].Qty;
                }
                // The new bar takes its date from the tick but its OHLC and quantity from the
                // day's running totals, not from the tick's rate.
                this.DataArray[this.DataBarCnt - 1].TradeDate = (int)IntellectExtensions.ToDateTime(D4.RecTime).ToOADate();
                this.DataArray[this.DataBarCnt - 1].Open = (float)exchangeData[this.FExchPos].ScripData[this.FScripPos].Today.Open;
                this.DataArray[this.DataBarCnt - 1].High = (float)exchangeData[this.FExchPos].ScripData[this.FScripPos].Today.High;
                this.DataArray[this.DataBarCnt - 1].Low = (float)exchangeData[this.FExchPos].ScripData[this.FScripPos].Today.Low;
                this.DataArray[this.DataBarCnt - 1].Close = (float)exchangeData[this.FExchPos].ScripData[this.FScripPos].Today.Close;
                this.DataArray[this.DataBarCnt - 1].Qty = (uint)exchangeData[this.FExchPos].ScripData[this.FScripPos].Today.Qty;

            }
            else
            {

                // Same period: the close becomes the tick rate, and low and high only widen. The
                // (int) cast keeps just the whole day of the tick time.
                this.DataArray[this.DataBarCnt - 1].TradeDate = (int)IntellectExtensions.ToDateTime(D4.RecTime).ToOADate();
                this.DataArray[this.DataBarCnt - 1].Close = D4.Rate;
                if (D4.Rate < this.DataArray[this.DataBarCnt - 1].Low)
                    this.DataArray[this.DataBarCnt - 1].Low = D4.Rate;
                if (D4.Rate > this.DataArray[this.DataBarCnt - 1].High)
                    this.DataArray[this.DataBarCnt - 1].High = D4.Rate;
                // The tick's own quantity is added, so the bar's quantity grows with every tick
                // that lands in this period.
                this.DataArray[this.DataBarCnt - 1].Qty = this.DataArray[this.DataBarCnt - 1].Qty + D4.Qty;
            }
            // This runs after both branches, so every accepted tick refreshes the scale extremes
            // and the panel.
            this.BasicsMinMax();
            this.ClearPanel();
        }

        #region " Event Handlers "

        /// <summary>
        /// Same merge rule as the other overload, but a new period grows the array by one bar
        /// instead of rolling the window. It reads LTP and LTQ from the broadcast record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void NewTickForDaily(IBcastCompleteRec D4)
        {
            Int32 xint, xint1;
            if (this.DataBarCnt == 0)
                return;

            xint1 = GetPeriodKey((UInt16)this.DataArray[this.DataBarCnt - 1].TradeDate, this.FChartPeriod);
            xint = GetPeriodKey((UInt16)IntellectExtensions.ToDateTime(D4.Time).ToOADate(), this.FChartPeriod);
            if (xint1 != xint)
            {
                // The bar count and FNextRHSBarTick move together, so the next-bar marker keeps
                // pace with the real bars.
                this.DataBarCnt += 1;
                this.FNextRHSBarTick++;

                // The view follows only if it was showing the last bar. With 50 bars and
                // LastVisibleRecord 50, the count becomes 51, 51 - 50 = 1, so the view moves to
                // 51. If the view was at 40, 51 - 40 = 11 and it stays.
                if (this.DataBarCnt - this.LastVisibleRecord <= 1)                
                    this.LastVisibleRecord = this.DataBarCnt;

                // Array.Resize copies the existing bars into a new array one element longer, so
                // the new last element starts with default values and is filled right after.
                Array.Resize(ref DataArray, this.DataBarCnt);
                this.DataArray[this.DataBarCnt - 1].TradeDate = (int)IntellectExtensions.ToDateTime(D4.Time).ToOADate();
                this.DataArray[this.DataBarCnt - 1].Open = (float)exchangeData[this.FExchPos].ScripData[this.FScripPos].Today.Open;
                this.DataArray[this.DataBarCnt - 1].High = (float)exchangeData[this.FExchPos].ScripData[this.FScripPos].Today.High;
                this.DataArray[this.DataBarCnt - 1].Low = (float)exchangeData[this.FExchPos].ScripData[this.FScripPos].Today.Low;
                this.DataArray[this.DataBarCnt - 1].Close = (float)exchangeData[this.FExchPos].ScripData[this.FScripPos].Today.Close;
                this.DataArray[this.DataBarCnt - 1].Qty = (uint)exchangeData[this.FExchPos].ScripData[this.FScripPos].Today.Qty;

            }
            else
            {

                // Same period: update close, extend high or low, and add the last traded quantity
                // to the bar. A bar opened before the day's record came takes its open and low.
                if (this.DataArray[this.DataBarCnt - 1].Open == 0)
                    this.DataArray[this.DataBarCnt - 1].Open = (float)exchangeData[this.FExchPos].ScripData[this.FScripPos].Today.Open;
                // Without this, a Low of 0 would stay 0, because the LTP comparison below can only
                // lower the low, never raise it.
                if (this.DataArray[this.DataBarCnt - 1].Low == 0)
                    this.DataArray[this.DataBarCnt - 1].Low = (float)exchangeData[this.FExchPos].ScripData[this.FScripPos].Today.Low;
                this.DataArray[this.DataBarCnt - 1].TradeDate = (int)IntellectExtensions.ToDateTime(D4.Time).ToOADate();
                this.DataArray[this.DataBarCnt - 1].Close = D4.LTP;
                if (D4.LTP < this.DataArray[this.DataBarCnt - 1].Low)
                    this.DataArray[this.DataBarCnt - 1].Low = D4.LTP;
                if (D4.LTP > this.DataArray[this.DataBarCnt - 1].High)
                    this.DataArray[this.DataBarCnt - 1].High = D4.LTP;
                // LTQ is the last traded quantity, added per tick. In the new-period branch the
                // quantity instead starts from the day's total.
                this.DataArray[this.DataBarCnt - 1].Qty = this.DataArray[this.DataBarCnt - 1].Qty + D4.LTQ;
            }
            this.BasicsMinMax();
            this.ClearPanel();
        }



        /// <summary>
        /// Runs when the chart form closes. It stops the tick feed, releases the scrip subscription
        /// and resets any half-drawn tool. It then closes the helper dialogs, saves settings, the
        /// chart and its tools, empties the bars and removes this chart from the shared chart list.
        /// Any exception is logged and swallowed, and the handler never sets Cancel to true, so the
        /// close goes ahead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnChartFormClosing(object a, FormClosingEventArgs b)
        {
            try
            {
                // The handler is detached first so no tick can reach the merge methods while
                // DataArray is being emptied below.
                this.bcObj.BMDataOut -= OnBroadcastTick;                               
                // An exchange of '\0' or a code of 0 means no scrip was loaded, so there is
                // nothing to deselect.
                if (this.FExch != '\0' && this.FCode != 0)
                {
                    this.bcObj.SendScripCodeToIQSIfSelective(this.FExch, this.FCode, false);
                }
                this.UnsubscribeIndexCodes();
                // A CurrToolIndex other than -1 means a drawing tool is in progress. Its slot is
                // hidden and replaced by a fresh DrawingTools, its lines are cleared and the mouse
                // state is reset.
                if (this.CurrToolIndex != -1)
                {
                    currentTool = TnewToolsValues.None;
                    IsMouseDown = false;
                    snapToHigh = false;
                    IsPriceScaleAuto = false;
                    ToolsArray[CurrToolIndex].isVisible = false;
                    ToolsArray[CurrToolIndex] = new DrawingTools();
                    Lines.Clear();
                    CurrToolIndex = -1;
                    this.Cursor = Cursors.Default;
                }
                this.HoverToolTip.Hide(this);
                StudyManagerForm.Close();
                frmchartSettings.Close();

                IDBarSelect.Close();

                ToolBoxControl.Close();

                StudyListForm.Close();

                HotKeysForm.Close();

                ScripSelectionForm.Close();

                NotesSettings.Close();

                RemoveNotesForm.Close();
                // Settings are read back from the chart before Saveini writes them, so the saved
                // file reflects the chart's final state.
                frmchartSettings.GetSettingsfromChart();
                frmchartSettings.Saveini();            
                this.SaveChartOnExit();
                this.SaveToolsonExit();
                Array.Resize(ref DataArray, 0);

                if (bcObj.ChartList.Contains(this))
                {
                    bcObj.ChartList.Remove(this);
                }
                // Both branches restore ShowStudyParam when the chart was opened from the trade
                // guide. Only a non-owner close sets flFirstTime, reselects the owner and may hide
                // the tool window.
                if (b.CloseReason == CloseReason.FormOwnerClosing)
                {
                    if (this.CalledFrmTradeGuide)
                    {
                        ShowStudyParam = true;
                        this.CalledFrmTradeGuide = false;
                    }
                    b.Cancel = false;
                }
                else
                {
                    flFirstTime = true;
                    b.Cancel = false;
                    if (this.CalledFrmTradeGuide)
                    {
                        ShowStudyParam = true;
                        this.CalledFrmTradeGuide = false;
                    }
                    if (this.Owner != null)
                        this.Owner.Select();
                    // This test runs after this chart was removed from the list, so a count of
                    // zero means it was the last open chart.
                    if (bcObj.ChartList.Count <= 0)
                    {
                        bcObj.ChartTools.Hide();
                    }
                }
              
            }
            catch (Exception ex)
            {
                // Errors during teardown are only logged, so a failing step skips the remaining
                // steps but does not block the close.
                ex.Log();
            }
        }


        #endregion
        #region " Virtual Charting "

        /// <summary>
        /// Builds intraday bars by grouping trades into buckets of DtTm / IDayBarSize, appending
        /// after index FNextRHSBarTick. Stored history trades are read first, then today's trade
        /// array. It runs only once the history is complete, that is when HistoryRecCnt equals
        /// HistoryRcvdUptoCnt + 1. Trades outside market hours are skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void IntraDay()
        {
            Int32 xint;
            Int32 MaxPos = 0;
            Int32 Ps = -1;
            UInt32 lvol;
            cumulativeQty = 0;
                // Ps is incremented before each write, so the first new bar lands at
                // FNextRHSBarTick + 1.
                Ps = this.FNextRHSBarTick;
                // A bar size of zero would make the bucket division below throw, and a negative
                // one is rejected too.
                if (this.IDayBarSize <= 0)
                    return;
                if (exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryRecCnt > -1 && exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryRecCnt == exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryRcvdUptoCnt + 1)
                {
                    for (Int32 i = 0; i < exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryRecCnt; i++)
                    {
                        if (IsBeforeMarketOpen(exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].DtTm) || IsAfterMarketClose(exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].DtTm))
                            continue;
                        // With IDayBarSize 60, DtTm values 34230 and 34259 both give bucket 570
                        // and share a bar, while 34260 gives 571 and opens a new one.
                        xint = (Int32)exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].DtTm / this.IDayBarSize;
                        // MaxPos starts at 0, so the first in-hours trade opens a bar unless its
                        // bucket number is 0.
                        if (xint != MaxPos)
                        {
                            MaxPos = xint;
                            Ps += 1;
                            Array.Resize(ref DataArray, this.DataArray.Length + 1);
                            this.DataArray[Ps].TradeDate = exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].DtTm;
                            this.DataArray[Ps].Open = exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].Rate;
                            this.DataArray[Ps].High = exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].Rate;
                            this.DataArray[Ps].Low = exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].Rate;
                            this.DataArray[Ps].Close = exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].Rate;
                            this.DataArray[Ps].Qty = exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].Qty;
                            // lvol is set so that the cumulativeQty line below also counts a
                            // bar-opening trade's quantity.
                            lvol = (uint)this.DataArray[Ps].Qty;
                        }
                        else
                        {
                            this.DataArray[Ps].TradeDate = exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].DtTm;
                            if (this.DataArray[Ps].High < exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].Rate)
                                this.DataArray[Ps].High = exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].Rate;
                            if (this.DataArray[Ps].Low > exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].Rate)
                                this.DataArray[Ps].Low = exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].Rate;
                            this.DataArray[Ps].Close = exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].Rate;
                            lvol = exchangeData[this.FExchPos].ScripData[this.FScripPos].HistoryTrades[i].Qty;
                            this.DataArray[Ps].Qty = lvol + this.DataArray[Ps].Qty;
                        }
                        // cumulativeQty ends as the total history quantity, which is the baseline
                        // for turning the trade array's running totals into per-trade amounts.
                        cumulativeQty += lvol;
                    }
                    // TradeArrayUpto is the last filled index, hence the + 1 bound.
                    for (Int32 i = 0; i < (exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArrayUpto + 1); i++)
                    {
                        if (IsBeforeMarketOpen(exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[i].DtTm) || IsAfterMarketClose(exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[i].DtTm))
                            continue;
                        // MaxPos carries over from the history loop, so a first trade in the same
                        // bucket as the last history trade extends that bar rather than opening a
                        // new one.
                        xint = exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[i].DtTm / this.IDayBarSize;
                        if (xint != MaxPos)
                        {
                            MaxPos = xint;
                            Ps += 1;
                            Array.Resize(ref DataArray, this.DataArray.Length + 1);
                            this.DataArray[Ps].TradeDate = exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[i].DtTm;
                            this.DataArray[Ps].Open = exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[i].Rate;
                            this.DataArray[Ps].High = exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[i].Rate;
                            this.DataArray[Ps].Low = exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[i].Rate;
                            this.DataArray[Ps].Close = exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[i].Rate;
                            // The trade array's Qty is treated as a running total. After 1000 of
                            // history, a Qty of 1250 adds 250 to the bar, and cumulativeQty then
                            // becomes 1250.
                            lvol = exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[i].Qty - cumulativeQty;
                            this.DataArray[Ps].Qty = lvol;
                        }
                        else
                        {
                            this.DataArray[Ps].TradeDate = exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[i].DtTm;
                            if (this.DataArray[Ps].High < exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[i].Rate)
                                this.DataArray[Ps].High = exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[i].Rate;
                            if (this.DataArray[Ps].Low > exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[i].Rate)
                                this.DataArray[Ps].Low = exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[i].Rate;
                            this.DataArray[Ps].Close = exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[i].Rate;
                            lvol = exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[i].Qty - cumulativeQty;
                            this.DataArray[Ps].Qty = lvol + this.DataArray[Ps].Qty;
                        }
                        cumulativeQty = exchangeData[this.FExchPos].ScripData[this.FScripPos].TradeArray[i].Qty;
                    }
                    // Ps is the last real bar's index, and the count adds FMaxRHSBarTick slots on
                    // top of it. FNextRHSBarTick is stored so a later call continues after the
                    // last bar.
                    DataBarCnt = Ps + FMaxRHSBarTick;
                    this.FNextRHSBarTick = Ps;
                }
        }


        /// <summary>
        /// Points the chart at a scrip and sets up the seven-day intraday view. It stores the scrip
        /// identity and positions, loads intraday data, forces period '7' and resets the zoom. It
        /// then loads corporate actions, re-bins the data, makes subgraph 0 visible with Studies 0
        /// and 1 on subgraphs 0 and 1, and refreshes the display.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetScripFor7DID(char Exch, Int32 Code, string ScripName, char ChartPeriod, Int32 ExchPos, Int32 ScripPos)
        {
            flFirstTime = false;
            this.FExch = Exch;
            this.FCode = Code;
            this.FName = ScripName;
            FExchPos = ExchPos;
            FScripPos = ScripPos;
            LoadIntradayData(Exch, Code);
            this.FChartPeriod = '7';
            this.ZoomEnd = 0;
            this.ZoomStep = -1;
            // A missing or invalid bar size falls back to 60, so the later bucketing never divides
            // by zero.
            if (this.IDayBarSize <= 0)
                this.IDayBarSize = 60;
            // Both branches amount to copying bcObj.CalledFrmTradeGuide into this chart.
            if (bcObj.CalledFrmTradeGuide)
            {
                CalledFrmTradeGuide = bcObj.CalledFrmTradeGuide;
            }
            else
            {
                CalledFrmTradeGuide = false;
            }
            // For exchange position 1, corporate actions are looked up by the token returned for
            // the code rather than by the code itself.
            if (IntellectExtensions.GetExchPosOnCode(this.FExch, this.FCode) == 1)
            {
                int Atoken = exchangeData[1].GetULTokenForScCode(Code);
                LoadCorpActs(Exch, Atoken);
            }
            else
                LoadCorpActs(Exch, Code);
            this.ChangeDailyPeriodicityForIntraDayNew();
            // Subgraph 0 must report at least one study so the price study assigned below is
            // counted.
            if (this.subgraph[0].StudyCnt < 1)
                this.subgraph[0].StudyCnt = 1;
            this.subgraph[0].isVisible = true;
            this.Studies[0].isAssigned = true;
            this.Studies[0].isVisible = true;
            this.Studies[1].isAssigned = true;
            this.Studies[0].SGNo = 0;
            this.Studies[1].SGNo = 1;
            BasicsMinMax();
            ClearPanel();
        }

        /// <summary>
        /// Repeats the seven-day setup for the scrip already stored in FExch and FCode. It does not
        /// reload intraday data, change positions or touch the trade-guide flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetScripFor7DID()
        {
            flFirstTime = false;
            this.ZoomEnd = 0;
            this.ZoomStep = -1;
            this.FChartPeriod = '7';
            if (this.IDayBarSize <= 0)
                this.IDayBarSize = 60;
            if (IntellectExtensions.GetExchPosOnCode(this.FExch, this.FCode) == 1)
            {
                int Atoken = exchangeData[1].GetULTokenForScCode(this.FCode);
                LoadCorpActs(this.FExch, Atoken);
            }
            else
                LoadCorpActs(this.FExch, this.FCode);
            this.ChangeDailyPeriodicityForIntraDayNew();
            if (this.subgraph[0].StudyCnt < 1)
                this.subgraph[0].StudyCnt = 1;
            this.subgraph[0].isVisible = true;
            this.Studies[0].isAssigned = true;
            this.Studies[0].isVisible = true;
            this.Studies[1].isAssigned = true;
            this.Studies[0].SGNo = 0;
            this.Studies[1].SGNo = 1;
            BasicsMinMax();
            ClearPanel();
        }

        /// <summary>
        /// Applies the scrip's day totals to the last bar, either as a new bar or merged into the
        /// current one. Positions are resolved again from FExch and FCode first. It returns early
        /// if the scrip is unknown, if any day price is not positive, or if the last bar already
        /// carries the packet's date. DataBarCnt must be at least 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateLastBarFromToday()
        {
            this.FExchPos = IntellectExtensions.GetExchPosOnCode(FExch, FCode);
            if (this.FExchPos < 0)
                return;
            this.FScripPos = exchangeData[FExchPos].LocateScripByCode(this.FCode);
            if (this.FScripPos < 0)
                return;
            // Codes inside the exchange's index range skip the quantity test; any other code needs
            // a positive day quantity.
            if (this.FCode < exchangeData[this.FExchPos].IndexCodeStart || this.FCode > exchangeData[this.FExchPos].IndexCodeEnd)
                if (exchangeData[this.FExchPos].ScripData[this.FScripPos].Today.Qty <= 0)
                    return;
            
            if (exchangeData[FExchPos].ScripData[FScripPos].Today.Open <= 0 || exchangeData[FExchPos].ScripData[FScripPos].Today.High <= 0 || exchangeData[FExchPos].ScripData[FScripPos].Today.Low <= 0 || exchangeData[FExchPos].ScripData[FScripPos].Today.Close <= 0)
                return;
            Int32 xint, PktDate = (Int32)IntellectExtensions.ToDateTime(exchangeData[FExchPos].ScripData[FScripPos].LastRecTime).ToOADate();
            // A last bar already dated with the packet day means these totals were applied before,
            // so applying them again would double the quantity.
            if (DataArray[DataBarCnt - 1].TradeDate == PktDate)
                return;
            Int32 xint1 = GetPeriodKey((UInt16)DataArray[DataBarCnt - 1].TradeDate, this.FChartPeriod);
            xint = GetPeriodKey((UInt16)PktDate, this.FChartPeriod);
            if (xint1 != xint)
            {
                // The count grows without resizing, so DataArray must already have a slot past the
                // old count, such as the extra slots counted by IntraDay. Otherwise the write
                // below throws IndexOutOfRangeException.
                this.DataBarCnt += 1;
                DataArray[DataBarCnt - 1].TradeDate = PktDate;
                this.DataArray[this.DataBarCnt - 1].Open = (float)exchangeData[this.FExchPos].ScripData[this.FScripPos].Today.Open;
                this.DataArray[this.DataBarCnt - 1].High = (float)exchangeData[this.FExchPos].ScripData[this.FScripPos].Today.High;
                this.DataArray[this.DataBarCnt - 1].Low = (float)exchangeData[this.FExchPos].ScripData[this.FScripPos].Today.Low;
                this.DataArray[this.DataBarCnt - 1].Close = (float)exchangeData[this.FExchPos].ScripData[this.FScripPos].Today.Close;
                this.DataArray[this.DataBarCnt - 1].Qty = (uint)exchangeData[this.FExchPos].ScripData[this.FScripPos].Today.Qty;
            }
            else
            {
                DataArray[DataBarCnt - 1].TradeDate = PktDate;
                DataArray[DataBarCnt - 1].Close = (float)exchangeData[this.FExchPos].ScripData[this.FScripPos].Today.Close;
                if (exchangeData[this.FExchPos].ScripData[this.FScripPos].Today.Low < DataArray[DataBarCnt - 1].Low)
                    DataArray[DataBarCnt - 1].Low = (float)exchangeData[this.FExchPos].ScripData[this.FScripPos].Today.Low;
                if (exchangeData[this.FExchPos].ScripData[this.FScripPos].Today.High > DataArray[DataBarCnt - 1].High)
                    DataArray[DataBarCnt - 1].High = (float)exchangeData[this.FExchPos].ScripData[this.FScripPos].Today.High;
                // The day's total quantity is added to whatever the bar already holds.
                DataArray[DataBarCnt - 1].Qty = this.DataArray[DataBarCnt - 1].Qty + (uint)exchangeData[FExchPos].ScripData[FScripPos].Today.Qty;
            }
        }

        #endregion

    }
}
