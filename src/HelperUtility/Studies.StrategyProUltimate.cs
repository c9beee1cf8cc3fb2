/*
 * Runs a bar-by-bar backtest of a long and short strategy over price arrays. It turns signal,
 * confirmation, exit and stop indicator series into seven output lines and a growing array of
 * trade records. Setup first finds which inputs are present and, for signal rows chosen by an
 * index above 1, switches to row 0 and turns its nonzero values into 1. The main loop walks
 * FirstBar to LastBar, running end-of-signal and re-entry checks, then the long side, then the
 * short side; each side can enter, move stops, hit targets and exit. Both sides share one set of
 * local trade-state variables, and an exception inside the loop is logged before the lines built
 * so far are returned.
 */
using System;
using System.Runtime.CompilerServices;

namespace HelperUtility
{
    internal partial class Studies
    {
        #region CalculateStrategy
        /// <summary>
        /// This runs the whole backtest in one pass over the bars. It returns seven lines indexed
        /// as set below and fills StrategyTradeRec with one record per entry. The signal arrays
        /// and SRecord may be changed in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static internal float[][] CalculateStrategyProUltimate(float[][] LongSignal, float[][] LongConfirm, float[][] LongExit, float[][] LongEndReentry,
                                                           float[][] ShortSignal, float[][] ShortConfirm, float[][] ShortExit, float[][] ShortEndReentry, float[][] Stop,
                                                           float[][] EntryExitLine, float[] HighArr, float[] LowArr, float[] Close, float[] High, float[] Low, int[] TradeDate, StrategiesRecord SRecord, char FChartPeriod,
                                                           int LongSignalPos, int LongConfPos, int LongExitPos, int LongEndReentryPos, int ShortSignalPos, int ShortConfPos,
                                                           int ShortExitPos, int ShortEndReentryPos, int StartLength, int MinLotQty, int Dcml, out StrategySignalRecords[] StrategyTradeRec)
        {
            // Row selectors into LineArray, set once to 0 through 6 in the Define Lines region.
            // They pick the exit price, entry price, exit stop, target, P&L, quantity and entry
            // stop lines.
            int LineExitPrice;
            int LineEntryPrice;
            int LineExitStop;
            int LineTarget;
            int LinePL;
            int LineQty;
            int LineEntryStop;
            // Inclusive bar range of the main loop. Both are computed after signal normalization
            // and checked against the length of EntryExitLine[0] before any bar is walked.
            int FirstBar;
            int LastBar;

            // LongPosition and ShortPosition hold the bar of the latest long or short signal or
            // re-entry, or -1 when there is none. The re-entry check prices against
            // EntryExitLine[0] at that bar. End-of-signal checks and several exits reset it to -1.
            // The XPosition pair is a working copy the re-entry check updates alongside it.
            int XPosition_LongFlip = -1;
            int XPosition_ShortFlip = -1;
            int LongPosition = -1;
            int ShortPosition = -1;
            // Index of the newest trade record, -1 before the first entry. Each entry increments
            // it and then resizes StrategyTradeRec to EntryHash + 1, so TradeNo (EntryHash + 1)
            // equals the number of records.
            int EntryHash = -1;

            // Each flag is true when its input is missing: a null outer array or a null first row.
            // Later code tests these flags before indexing the matching input.
            bool NoBuySig;
            bool NoBuyExit;
            bool NoBuyConf;
            bool NoRevStop;
            bool NoSelSig;
            bool NoSellExit;
            bool NoSellConf;
            bool NoRevExit;
            // LongConfirmation means a long signal is pending or a long trade is being held.
            // LongConfirmation2 becomes true once the entry is actually taken, so both true
            // selects the management block. The short pair works the same way for shorts.
            bool LongConfirmation = false;
            bool LongConfirmation2 = false;
            // Set by a 1 on the long exit row or by the CloseAtTime rule. The long exit-signal
            // block consumes it on the same bar, and the long re-entry check also requires it to
            // be false.
            bool ExitNow = false;
            // Set on a bar whose high (low for a short) reaches the trail trigger. On the next
            // managed bar the stop is pulled toward TrailMaxHigh, and then the flag is cleared, so
            // each trailing step needs a new trigger hit.
            bool TrailOnClose = false;
            // StopHit, TargetHit and MaxHoldBarsHit are shared by both sides. Whichever side is
            // managing a trade sets them, and that side's exit blocks clear them in the same bar.
            bool StopHit = false;
            // Set when the low touches the long indicator stop held in InitialStopLoss.
            // RevStopHitShort is the short-side twin.
            bool RevStopHitLong = false;
            // Marks that the break-even trigger price was reached. On the following managed bar
            // the stop moves to BreakEvenBase, and BreakEvenHit and BreakEvenSet are raised so the
            // move happens once per trade.
            bool BreakEvenPremium = false;
            bool BreakEvenHit = false;
            bool TargetHit = false;
            // Recomputed on each managed bar from AddBreakEven and IgnoreIndicatorStop. It decides
            // whether the Stop indicator may end the trade.
            bool UseIndicatorStop = false;
            // Recomputed each managed bar. It decides whether the trail trigger is evaluated,
            // which can wait for break-even when AddTrialStopAfterBreakeven is 1.
            bool TrailCondition = false;
            // Set when numberOfBarsInTrade reaches SRecord.MaxHoldBars; the maximum-hold exit
            // block consumes it.
            bool MaxHoldBarsHit = false;
            bool ShortConfirmation = false;
            bool ShortConfirmation2 = false;
            bool ShortExitNow = false;
            bool RevStopHitShort = false;
            bool UseIndicatorStopShort = false;
            // Set by the re-entry check to force an entry at that side's entry test without a
            // fresh signal or confirmation. The entry test clears it as soon as it is used.
            bool LongFlip = false;
            bool ShortFlip = false;
            // Remembers that an opposite signal was suppressed under StopOppSignal. With
            // RemAndApplyOppSignal it can then be applied once the opposing trade has gone.
            bool RemoveOppApplyShort = false;
            bool RemoveOppApply = false;
            // When set, the end of the bar steps x back by one, so the same bar is processed again
            // after a short exit.
            bool RepeatBar = false;
            // Asks the next exit block of that side to also reset ShortPosition or LongPosition.
            // This stops re-entry from firing off a signal bar whose opposite signal was
            // suppressed.
            bool ClearShortPosition = false;
            bool ClearLongPosition = false;
            // EntryBar is the fill bar of the current trade. ExitBar is the bar whose prices an
            // exit uses; it is -1 until the first trigger sets it.
            int EntryBar = -1;
            int ExitBar = -1;
            // Position size of the current trade, kept unsigned. The short side writes it negated
            // to the quantity line.
            int r_Qty = 0;
            // Counts consecutive entries made while RealizedPL is negative, and any entry made
            // with RealizedPL at or above zero resets it. Only entries change it, so once it
            // equals StopAfterLossTradesVal with StopAfterLossTrades 1, the trading section stays
            // skipped for every later bar.
            int StopOutBar = 0;
            int numberOfBarsInTrade = 0;
            // Protective stop price of the open trade, shared by both sides. It is written to the
            // exit stop line on every managed bar.
            float StopLevel = 0;
            // Trail trigger price. Once a bar's high (low for a short) reaches it, it becomes that
            // extreme and serves as the anchor the stop trails from.
            float TrailMaxHigh = 0;
            float TargetPrice = 0;
            // Break-even trigger price, rounded to Dcml decimals before it is compared with the
            // bar's high or low.
            float GlobalTrailMaxHigh = 0;
            // Capital base for percent returns: r_Qty times EntryPrice, plus RealizedPL when AddPL
            // is 1.
            float DollarsInvested = 0;
            float EntryPrice = 0;
            // Money P&L of the open or closing trade before costs. LinePLieAmount is the same
            // amount as a percent of DollarsInvested.
            float temp_PLR_Amt = 0;
            // Running money result across closed trades. It is updated only when ProfitType is not
            // 1, and each update subtracts that trade's AmountInvested.
            float RealizedPL = 0;
            float LinePLieAmount = 0;
            // Slippage in price units, reused for long and short entries and exits.
            float EntryRash = 0;
            float ExitPrice = 0;
            // Round-trip cost in money: DollarsInvested times RoundTripCost percent. It is
            // subtracted from money-mode P&L.
            float AmountInvested = 0;
            // Starts empty, so an early return or a logged exception still hands back a usable
            // zero-length array.
            StrategyTradeRec = new StrategySignalRecords[0];
            // Risk distance from entry to initial stop, recomputed each managed bar. The
            // break-even trigger and break-even stop are multiples of it.
            float StoredStopLevel = 0;
            // Stop the break-even move starts from. It is captured when the break-even trigger is
            // hit.
            float BreakEvenBase = 0;
            // SRevInTrade is true while a short trade is open, and InTrade while a long trade is
            // open.
            bool SRevInTrade = false;
            bool InTrade = false;
            // Text set by the exits. Only the value Sig_Reverse is ever compared, in the
            // end-of-bar P&L step.
            string LongReason = "";
            // Indicator stop level of the open trade, 0 when not yet set. It only moves toward
            // price: up for a long, down for a short.
            float InitialStopLoss = 0;
            // Tracks whether a long signal arrived while short, and the converse. These decide
            // whether a suppressed opposite signal survives to be applied later.
            bool LongSignalWhileShort = false;
            bool ShortSignalWhileLong = false;
            // Starts at the entry price and moves to the entry line at each bar that hits the
            // trail trigger. For StopType values other than 0 and 1, the next trail trigger is
            // measured from it.
            float EntryPremium = 0;
            DateTime SessionTime;
            // With TrailTillBe 1, becomes true once the previous bar's stop reaches the entry line
            // price at EntryBar. After that, trailing stops moving the stop.
            bool TrailPremiumSet = false;
            // True when the bar's time lies inside the Ignorebetween window. While it is set,
            // exits caused by an opposite signal are skipped.
            bool connection = false;
            bool BreakEvenSet = false;
            // No_LBER is true only when rows 0 and 1 of LongEndReentry are both present, and
            // No_SSER does the same for ShortEndReentry. Each one enables that side's
            // end-of-signal check.
            bool No_LBER = false;
            bool No_SSER = false;
            // Set when either end-reentry index is above 2. It switches both sides' end-of-signal
            // checks from a 0/1 flag test to comparing the row's value with Close.
            bool RevsFlags = false;
            // Target_Trend state for longs. After a target exit with Target_Trend 1 it is set, the
            // trade is restored, and further target tests are skipped until a stop or exit signal
            // ends it. The short flag mirrors this.
            bool Trendlongclosecontrol = false;
            bool Trendshortclosecontrol = false;
            // Cleared when a Target_Trend continuation is stopped or exits. While it is false, the
            // next exit block skips the price, P&L and record writes and only resets state; that
            // block then sets it true again.
            bool TrendlongcloseBool = true;
            bool TrendshortcloseBool = true;
            #region Define Arrays,Variables
            // The seven result lines, allocated once the lengths are known. Every slot the loop
            // does not write stays 0.
            float[][] LineArray = new float[7][];
            // No_LBS asks the normalization loop to rewrite the long signal row. It is set only
            // when LongSignalPos was above 1; that index is then replaced by 0.
            bool No_LBS = false;
            // The signal, confirmation and exit inputs all follow this pattern: a missing input
            // sets its No flag, and an index above 1 becomes 0 with that row normalized. Example:
            // LongSignalPos 3 reads row 0, and a value of 2.5 there becomes 1.
            if (LongSignal == null || LongSignal[0] == null)
            {
                NoBuySig = true;
            }
            else
            {
                NoBuySig = false;
                if (LongSignalPos > 1)
                {
                    LongSignalPos = 0;
                    No_LBS = true;
                }
            }

            bool No_LBC = false;
            if (LongConfirm == null || LongConfirm[0] == null)
            {
                NoBuyConf = true;
            }
            else
            {
                NoBuyConf = false;
                if (LongConfPos > 1)
                {
                    LongConfPos = 0;
                    No_LBC = true;
                }
            }

            bool No_LBE = false;
            if (LongExit == null || LongExit[0] == null)
            {
                NoBuyExit = true;
            }
            else
            {
                NoBuyExit = false;
                if (LongExitPos > 1)
                {
                    LongExitPos = 0;
                    No_LBE = true;
                }
            }

            // Stop is not null-checked itself, only its rows. Stop[0] is the long-side indicator
            // stop and Stop[1] the short-side one, and a missing row turns that stop off.
            if (Stop[0] == null)
            {
                NoRevStop = true;
            }
            else
            {
                NoRevStop = false;
            }

            bool No_SSS = false;
            if (ShortSignal == null || ShortSignal[0] == null)
            {
                NoSelSig = true;
            }
            else
            {
                NoSelSig = false;
                if (ShortSignalPos > 1)
                {
                    ShortSignalPos = 0;
                    No_SSS = true;
                }
            }

            bool No_SSC = false;
            if (ShortConfirm == null || ShortConfirm[0] == null)
            {
                NoSellConf = true;
            }
            else
            {
                NoSellConf = false;
                if (ShortConfPos > 1)
                {
                    ShortConfPos = 0;
                    No_SSC = true;
                }
            }

            bool No_SSE = false;
            if (ShortExit == null || ShortExit[0] == null)
            {
                NoSellExit = true;
            }
            else
            {
                NoSellExit = false;
                if (ShortExitPos > 1)
                {
                    ShortExitPos = 0;
                    No_SSE = true;
                }
            }

            // Selects the end-of-signal mode for longs. Index 0 or 1 tests that row for exactly 1.
            // Index 2 tests row 0 after it is normalized to 0/1. Above 2, row 0 is compared with
            // Close and RevsFlags is set for both sides.
            bool Norm_LBER = false;
            if (LongEndReentry[0] == null || LongEndReentry[1] == null)
            {
                No_LBER = false;
            }
            else
            {
                No_LBER = true;
                if (LongEndReentryPos > 1)
                {
                    if (LongEndReentryPos > 2)
                    {
                        LongEndReentryPos = 0;
                        RevsFlags = true;
                    }
                    else
                    {
                        LongEndReentryPos = 0;
                        Norm_LBER = true;
                    }
                }
            }

            // Same mode selection for the short end-of-signal input. Its RevsFlags setting also
            // affects the long check.
            bool Norm_SSER = false;
            if (ShortEndReentry[0] == null || ShortEndReentry[1] == null)
            {
                No_SSER = false;
            }
            else
            {
                No_SSER = true;
                if (ShortEndReentryPos > 1)
                {
                    if (ShortEndReentryPos > 2)
                    {
                        ShortEndReentryPos = 0;
                        RevsFlags = true;
                    }
                    else
                    {
                        ShortEndReentryPos = 0;
                        Norm_SSER = true;
                    }
                }
            }

            // Presence of the short-side indicator stop row. It gates the short stop filters the
            // same way NoRevStop gates the long ones.
            if (Stop[1] == null)
            {
                NoRevExit = true;
            }
            else
            {
                NoRevExit = false;
            }
            #endregion
            #region Modify Signal Arrays
            // The normalization pass walks every bar of Close, not the FirstBar to LastBar range.
            int cnt = Close.Length;

            // Each flagged row is touched only while j is inside its length. Reaching a shorter
            // row moves straight on to the next j.
            for (int j = 0; j < cnt; j++)
            {
                if (No_LBS == true)
                {
                    if (j >= LongSignal[LongSignalPos].Length)
                        continue;
                    // Any nonzero value, negative or positive, becomes exactly 1, because the
                    // entry and exit tests compare with 1.
                    if (LongSignal[LongSignalPos][j] != 0)
                        LongSignal[LongSignalPos][j] = 1;
                }

                if (No_LBC == true)
                {
                    if (j >= LongConfirm[LongConfPos].Length)
                        continue;
                    if (LongConfirm[LongConfPos][j] != 0)
                        LongConfirm[LongConfPos][j] = 1;
                }

                if (No_LBE == true)
                {
                    if (j >= LongExit[LongExitPos].Length)
                        continue;
                    if (LongExit[LongExitPos][j] != 0)
                        LongExit[LongExitPos][j] = 1;
                }

                if (No_SSS == true)
                {
                    if (j >= ShortSignal[ShortSignalPos].Length)
                        continue;
                    if (ShortSignal[ShortSignalPos][j] != 0)
                        ShortSignal[ShortSignalPos][j] = 1;
                }

                if (No_SSC == true)
                {
                    if (j >= ShortConfirm[ShortConfPos].Length)
                        continue;
                    if (ShortConfirm[ShortConfPos][j] != 0)
                        ShortConfirm[ShortConfPos][j] = 1;
                }

                if (No_SSE == true)
                {
                    if (j >= ShortExit[ShortExitPos].Length)
                        continue;
                    if (ShortExit[ShortExitPos][j] != 0)
                        ShortExit[ShortExitPos][j] = 1;
                }

                // Norm_LBER and Norm_SSER are set only for end-reentry index 2. In RevsFlags mode
                // the row keeps its raw prices for the Close comparison.
                if (Norm_LBER == true)
                {
                    if (j >= LongEndReentry[LongEndReentryPos].Length)
                        continue;
                    if (LongEndReentry[LongEndReentryPos][j] != 0)
                        LongEndReentry[LongEndReentryPos][j] = 1;
                }

                if (Norm_SSER == true)
                {
                    if (j >= ShortEndReentry[ShortEndReentryPos].Length)
                        continue;
                    if (ShortEndReentry[ShortEndReentryPos][j] != 0)
                        ShortEndReentry[ShortEndReentryPos][j] = 1;
                }
            }
            #endregion
            #region Define Lines
            LineExitPrice = 0;
            LineEntryPrice = 1;
            LineExitStop = 2;
            LineTarget = 3;
            LinePL = 4;
            LineQty = 5;
            LineEntryStop = 6;
            // Every output line is sized from EntryExitLine[0], not Close. Row 0 of EntryExitLine
            // gives entry prices and row 1 gives exit prices.
            LineArray[LineExitPrice] = new float[EntryExitLine[0].Length];
            LineArray[LineEntryPrice] = new float[EntryExitLine[0].Length];
            LineArray[LineExitStop] = new float[EntryExitLine[0].Length];
            LineArray[LineTarget] = new float[EntryExitLine[0].Length];
            LineArray[LinePL] = new float[EntryExitLine[0].Length];
            LineArray[LineQty] = new float[EntryExitLine[0].Length];
            LineArray[LineEntryStop] = new float[EntryExitLine[0].Length];
            // Example: StartLength 20 and StartBar 5 give FirstBar 26. When both are non-negative,
            // FirstBar is at least 1, which keeps the x - 1 lookups below inside the arrays.
            FirstBar = StartLength + SRecord.StartBar + 1;
            // EndBar counts bars back from the end: with 500 bars, EndBar 0 gives 499 and EndBar
            // 10 gives 489. Math.Abs makes the difference non-negative, so EndBar 600 gives 101.
            LastBar = Math.Abs(Close.Length - SRecord.EndBar - 1);
            #endregion
            #region Check For Correct First Bar And Last Bar Value
            // A negative start is raised to bar 1 rather than 0, because the loop reads the
            // previous bar.
            if (FirstBar < 0)
            {
                FirstBar = 1;
            }

            // Each early return gives back seven zero-filled lines and leaves StrategyTradeRec
            // empty.
            if (LastBar < 0)
            {
                return LineArray;
            }

            // A range starting or ending past the output length is not walked at all.
            if (FirstBar > EntryExitLine[0].Length)
            {
                return LineArray;
            }

            if (LastBar > EntryExitLine[0].Length)
            {
                return LineArray;
            }
            #endregion
            // The whole bar walk is inside one try block. An exception stops the walk and is
            // passed to IntellectExtensions.Log, and the lines and records built so far are
            // returned.
            try
            {
                #region XLOOP Starts
                // Per bar: data filters, end-of-signal and re-entry checks, then the long side,
                // then the short side. A continue anywhere skips the rest of the bar, including
                // the end-of-bar P&L line and the RepeatBar step.
                for (int x = FirstBar; x <= LastBar; x++)
                {
                    #region Check High,low,close
                    // A bar with a non-positive high, low or close is skipped whole: no entry, no
                    // management and no exit, and its P&L slot stays 0.
                    if (High[x] <= 0 || Low[x] <= 0 || Close[x] <= 0)
                    {
                        continue;
                    }
                    #endregion
                    #region No Stop Reversal Check
                    // When a long indicator stop exists, a bar past its length or with a zero
                    // value is skipped. Any open trade is frozen for that bar.
                    if (NoRevStop == false && x >= Stop[0].Length)
                    {
                        continue;
                    }
                    if (NoRevStop == false && Stop[0][x] == 0)
                    {
                        continue;
                    }
                    #endregion
                    #region No Stop Exit Check
                    // Same skip rule for the short indicator stop row.
                    if (NoRevExit == false && x >= Stop[1].Length)
                    {
                        continue;
                    }
                    if (NoRevExit == false && Stop[1][x] == 0)
                    {
                        continue;
                    }
                    #endregion

                    #region No Buy Remove End_of_Signal And Apply Buy ReEntry Check
                    // Long end-of-signal: resetting LongPosition stops re-entry from using the
                    // stored signal bar.
                    if (No_LBER == true)
                    {
                        if (RevsFlags == true)
                        {
                            // RevsFlags mode: a nonzero level above Close ends the signal.
                            // Example: level 101.5 with Close 100 resets LongPosition.
                            if (LongEndReentry[LongEndReentryPos][x] != 0 && Close[x] < LongEndReentry[LongEndReentryPos][x])
                            {
                                LongPosition = -1;
                            }
                        }
                        else
                        {
                            // Flag mode: exactly 1 ends the signal, which is why index 2
                            // normalizes the row first.
                            if (LongEndReentry[LongEndReentryPos][x] == 1)
                            {
                                LongPosition = -1;
                            }
                        }
                    }
                    #endregion
                    #region No Sell Remove End_of_Signal And Apply Sell ReEntry Check
                    // Short end-of-signal mirror: in RevsFlags mode a nonzero level below Close
                    // resets ShortPosition. Example: level 98 with Close 100.
                    if (No_SSER == true)
                    {
                        if (RevsFlags == true)
                        {
                            if (ShortEndReentry[ShortEndReentryPos][x] != 0 && Close[x] > ShortEndReentry[ShortEndReentryPos][x])
                            {
                                ShortPosition = -1;
                            }
                        }
                        else
                        {
                            if (ShortEndReentry[ShortEndReentryPos][x] == 1)
                            {
                                ShortPosition = -1;
                            }
                        }
                    }
                    #endregion
                    #region Reentry Check
                    // Long re-entry needs a stored signal bar and no pending exit signal. The
                    // entry line at the stored bar is the reference price.
                    if (SRecord.reentry == 1 && !ExitNow && LongPosition >= 0)
                    {
                        float SRvtemEntryPrice = EntryExitLine[0][LongPosition];

                        XPosition_LongFlip = LongPosition;
                        if (SRecord.RsReentry == 1)
                        {
                            // RsReentry 1 treats ReentryRate as a price distance, otherwise as a
                            // percent. Example: reference 50 and rate 2 need above 52 in points or
                            // above 51 in percent. A zero reference always qualifies. On a
                            // qualifying bar the stored bar moves to x, and an entry is forced
                            // only when flat on both sides.
                            if (EntryExitLine[0][x] > (SRvtemEntryPrice + SRecord.ReentryRate) || SRvtemEntryPrice == 0)
                            {
                                XPosition_LongFlip = x;
                                LongPosition = XPosition_LongFlip;
                                if (!InTrade && !SRevInTrade)
                                {
                                    LongConfirmation = true;
                                    LongFlip = true;
                                }
                            }
                        }
                        else if (EntryExitLine[0][x] > (SRvtemEntryPrice + (SRecord.ReentryRate * SRvtemEntryPrice / 100)) || SRvtemEntryPrice == 0)
                        {
                            XPosition_LongFlip = x;
                            LongPosition = XPosition_LongFlip;
                            if (!InTrade && !SRevInTrade)
                            {
                                LongConfirmation = true;
                                LongFlip = true;
                            }
                        }
                    }

                    // Short re-entry mirror: the entry line must fall below the reference minus
                    // ReentryRate in points, or minus that percent. Example: reference 50 and rate
                    // 2 need below 48 or below 49. Here a zero reference does not qualify by
                    // itself.
                    if (SRecord.reentry == 1 && !ShortExitNow && ShortPosition >= 0)
                    {
                        float SRvtempEntryPrice = EntryExitLine[0][ShortPosition];

                        XPosition_ShortFlip = ShortPosition;
                        if (SRecord.RsReentry == 1)
                        {
                            if (EntryExitLine[0][x] < (SRvtempEntryPrice - SRecord.ReentryRate))
                            {
                                XPosition_ShortFlip = x;
                                ShortPosition = XPosition_ShortFlip;
                                if (!InTrade && !SRevInTrade)
                                {
                                    ShortConfirmation = true;
                                    ShortFlip = true;
                                }
                            }
                        }
                        else if (EntryExitLine[0][x] < (SRvtempEntryPrice - (SRecord.ReentryRate * SRvtempEntryPrice / 100)))
                        {
                            XPosition_ShortFlip = x;
                            ShortPosition = XPosition_ShortFlip;
                            if (!InTrade && !SRevInTrade)
                            {
                                ShortConfirmation = true;
                                ShortFlip = true;
                            }
                        }
                    }
                    #endregion
                    #region IgnoreSaturday Check
                    // With IgnoreSat 1, Saturday bars are skipped entirely, open trades included.
                    if (SRecord.IgnoreSat == 1)
                    {
                        DateTime TradeDay;
                        if (FChartPeriod == 'D' || FChartPeriod == 'W' || FChartPeriod == 'Q' || FChartPeriod == 'M' || FChartPeriod == 'H' || FChartPeriod == 'Y')
                        {
                            // For period codes D, W, Q, M, H and Y, TradeDate holds an OLE
                            // Automation day number. Other codes are converted by
                            // IntellectExtensions.ToDateTime.
                            TradeDay = DateTime.FromOADate((double)TradeDate[x]);
                        }
                        else
                        {
                            TradeDay = IntellectExtensions.ToDateTime(TradeDate[x]);
                        }
                        if (TradeDay.DayOfWeek == DayOfWeek.Saturday)
                        {
                            continue;
                        }
                    }
                    #endregion
                    #region Entry
                    // Entries, management and exits on both sides run unless StopAfterLossTrades
                    // is 1 and StopOutBar equals StopAfterLossTradesVal exactly.
                    if (SRecord.StopAfterLossTrades != 1 || StopOutBar != SRecord.StopAfterLossTradesVal)
                    {
                        // connection is recomputed only when IgnorebetweenTime is 1 and
                        // FChartPeriod is '7', and forced false when IgnorebetweenTime is 0. Any
                        // other combination keeps the value from an earlier bar.
                        if (SRecord.IgnorebetweenTime == 1 && FChartPeriod == '7')
                        {
                            SessionTime = IntellectExtensions.ToDateTime(TradeDate[x]);
                            var Start_SessionTime3 = IntellectExtensions.ToDateTime(SRecord.IgnorebetweenfromTime);
                            var End_SessionTime3 = IntellectExtensions.ToDateTime(SRecord.IgnorebetweentoTime);
                            // Only TimeOfDay is compared, so the window repeats daily and includes
                            // both ends. Example: window 12:00 to 13:00 sets it for a 12:00 or
                            // 12:30 bar, and a 13:01 bar clears it.
                            if (SessionTime.TimeOfDay >= Start_SessionTime3.TimeOfDay && SessionTime.TimeOfDay <= End_SessionTime3.TimeOfDay)
                            {
                                connection = true;
                            }
                            else
                            {
                                connection = false;
                            }
                        }
                        else if (SRecord.IgnorebetweenTime == 0)
                        {
                            connection = false;
                        }

                        // The long side runs before the short side. The short block reads InTrade
                        // and can close the long it has just managed.
                        if (!NoBuySig)
                        {
                            // A bar past the long signal row skips the rest of the bar, including
                            // the short side.
                            if (x >= LongSignal[LongSignalPos].Length)
                                continue;
                            // A signal sets LongConfirmation, which stays set on later bars until
                            // an exit or the short side clears it. This lets the confirmation row
                            // fire after the signal.
                            if (LongSignal[LongSignalPos][x] == 1)
                            {
                                LongConfirmation = true;
                                LongPosition = x;
                            }
                            // A long confirmation while long clears ShortSignalWhileLong. While
                            // short, it sets LongSignalWhileShort, which keeps RemoveOppApply
                            // alive below.
                            if (InTrade && LongConfirmation)
                            {
                                ShortSignalWhileLong = false;
                            }
                            if (SRevInTrade && LongConfirmation)
                            {
                                LongSignalWhileShort = true;
                            }
                            // With StopOppSignal 1, a long signal on the bar of an exit is
                            // suppressed and remembered in RemoveOppApply. ClearShortPosition asks
                            // the short exit blocks to drop ShortPosition.
                            if (ExitBar > -1 && SRecord.StopOppSignal == 1 && LongConfirmation && ExitBar == x)
                            {
                                LongConfirmation = false;
                                RemoveOppApply = true;
                                ClearShortPosition = true;
                                ClearLongPosition = false;
                            }
                            // StopOppSignal also suppresses a long signal for as long as a short
                            // is open.
                            if (LongConfirmation && SRevInTrade && SRecord.StopOppSignal == 1)
                            {
                                LongConfirmation = false;
                                RemoveOppApply = true;
                                ClearShortPosition = true;
                                ClearLongPosition = false;
                            }
                            // A suppressed long signal survives only if a long signal was seen
                            // while short.
                            if (!LongSignalWhileShort)
                            {
                                RemoveOppApply = false;
                            }
                            // With RemAndApplyOppSignal 1, the suppressed long signal is restored
                            // once no short is open, so it can enter on this bar.
                            if (!SRevInTrade && SRecord.RemAndApplyOppSignal == 1 && RemoveOppApply)
                            {
                                LongConfirmation = true;
                                RemoveOppApply = false;
                            }
                            // A pending long signal plus a 1 on the short exit row closes the
                            // short at EntryExitLine[1] on this bar, unless the bar is inside the
                            // Ignorebetween window.
                            if (NoSellExit == false && LongConfirmation == true && SRevInTrade == true && ShortExit[ShortExitPos][x] == 1 && connection != true)
                            {
                                ExitBar = x;
                                LineArray[LineExitPrice][ExitBar] = EntryExitLine[1][ExitBar];
                                // Short P&L is r_Qty times EntryPrice minus the exit. Example: 100
                                // units shorted at 50 and closed at 48 give 200, which is 4% of a
                                // DollarsInvested of 5000.
                                temp_PLR_Amt = r_Qty * (EntryPrice - EntryExitLine[1][ExitBar]);
                                LinePLieAmount = ((temp_PLR_Amt / DollarsInvested) * 100);
                                // ProfitType 1 writes this trade's percent less RoundTripCost.
                                // Otherwise the money value is cumulative and net of cost and also
                                // becomes RealizedPL. Example: 200 + RealizedPL 50 -
                                // AmountInvested 10 gives 240.
                                if (SRecord.ProfitType == 1)
                                {
                                    LineArray[LinePL][x] = LinePLieAmount - SRecord.RoundTripCost;
                                }
                                else
                                {
                                    LineArray[LinePL][x] = temp_PLR_Amt + RealizedPL - AmountInvested;
                                    RealizedPL = temp_PLR_Amt + RealizedPL - AmountInvested;
                                }
                                // The exit reason is stored as a char array with its length. Later
                                // code rebuilds the string from both to test whether the record
                                // still shows the entry reason.
                                StrategyTradeRec[EntryHash].ExitDate = TradeDate[x];
                                StrategyTradeRec[EntryHash].ExitRate = Close[x];
                                StrategyTradeRec[EntryHash].Reason = FirstLabel.ToCharArray();
                                StrategyTradeRec[EntryHash].ReasonLength = (byte)FirstLabel.Length;
                                StrategyTradeRec[EntryHash].EndBarofTrade = x;
                                // The revised stop is read from this bar's entry stop line. If the
                                // record then reports CurrStopLoss 0, the previous bar's line
                                // value is used instead.
                                StrategyTradeRec[EntryHash].StopLoss = new StopLossRevisedRec(x, TradeDate[x], LineArray[LineEntryStop][x]);
                                if (StrategyTradeRec[EntryHash].CurrStopLoss == 0)
                                {
                                    StrategyTradeRec[EntryHash].StopLoss = new StopLossRevisedRec(x, TradeDate[x], LineArray[LineEntryStop][x - 1]);
                                }
                                // The record's high and low widen to include this bar. A
                                // LowOfTrade of 0 or less counts as unset.
                                var highOfTrade = High[x];
                                var lowOfTrade = Low[x];
                                if (StrategyTradeRec[EntryHash].HighOfTrade < highOfTrade)
                                {
                                    StrategyTradeRec[EntryHash].HighOfTrade = High[x];
                                }
                                if (StrategyTradeRec[EntryHash].LowOfTrade > lowOfTrade || StrategyTradeRec[EntryHash].LowOfTrade <= 0)
                                {
                                    StrategyTradeRec[EntryHash].LowOfTrade = Low[x];
                                }
                                // Only short state is reset. LongConfirmation stays set, so the
                                // long entry test further down can enter on this same bar.
                                TargetPrice = 0;
                                InitialStopLoss = 0;
                                SRevInTrade = false;
                                LongReason = "300BarExit";
                                ShortConfirmation = false;
                                ShortConfirmation2 = false;
                                TargetHit = false;
                                BreakEvenHit = false;
                                BreakEvenPremium = false;
                                StopHit = false;
                                TrailOnClose = false;
                                MaxHoldBarsHit = false;
                                numberOfBarsInTrade = 0;
                                StoredStopLevel = 0;
                                BreakEvenSet = false;
                                TrailPremiumSet = false;
                                EntryPremium = 0;
                            }
                            // In each branch below, a pending long signal while a short is open
                            // closes the short at EntryExitLine[1], unless connection is true.
                            if (LongConfirmation == true && SRevInTrade == true)
                            {
                                if (NoRevStop == false)
                                {
                                    // The comparison of Stop[0] with Close chooses the branch; the
                                    // money, record and reset steps in both branches match the
                                    // opposite-signal exit above.
                                    if (Stop[0][x] < Close[x])
                                    {
                                        if (connection != true)
                                        {
                                            // Closes the short when the long stop level is below
                                            // Close.
                                            ExitBar = x;
                                            LineArray[LineExitPrice][ExitBar] = EntryExitLine[1][ExitBar];
                                            temp_PLR_Amt = r_Qty * (EntryPrice - EntryExitLine[1][ExitBar]);
                                            LinePLieAmount = ((temp_PLR_Amt / DollarsInvested) * 100);
                                            if (SRecord.ProfitType == 1)
                                            {
                                                LineArray[LinePL][x] = LinePLieAmount - SRecord.RoundTripCost;
                                            }
                                            else
                                            {
                                                LineArray[LinePL][x] = temp_PLR_Amt + RealizedPL - AmountInvested;
                                                RealizedPL = temp_PLR_Amt + RealizedPL - AmountInvested;
                                            }
                                            StrategyTradeRec[EntryHash].ExitDate = TradeDate[x];
                                            StrategyTradeRec[EntryHash].ExitRate = Close[x];
                                            StrategyTradeRec[EntryHash].Reason = FirstLabel.ToCharArray();
                                            StrategyTradeRec[EntryHash].ReasonLength = (byte)FirstLabel.Length;
                                            StrategyTradeRec[EntryHash].EndBarofTrade = x;
                                            StrategyTradeRec[EntryHash].StopLoss = new StopLossRevisedRec(x, TradeDate[x], LineArray[LineEntryStop][x]);
                                            if (StrategyTradeRec[EntryHash].CurrStopLoss == 0)
                                            {
                                                StrategyTradeRec[EntryHash].StopLoss = new StopLossRevisedRec(x, TradeDate[x], LineArray[LineEntryStop][x - 1]);
                                            }
                                            var highOfTrade = High[x];
                                            var lowOfTrade = Low[x];
                                            if (StrategyTradeRec[EntryHash].HighOfTrade < highOfTrade)
                                            {
                                                StrategyTradeRec[EntryHash].HighOfTrade = High[x];
                                            }
                                            if (StrategyTradeRec[EntryHash].LowOfTrade > lowOfTrade || StrategyTradeRec[EntryHash].LowOfTrade <= 0)
                                            {
                                                StrategyTradeRec[EntryHash].LowOfTrade = Low[x];
                                            }
                                            TargetPrice = 0;
                                            InitialStopLoss = 0;
                                            SRevInTrade = false;
                                            LongReason = "300BarExit";
                                            ShortConfirmation = false;
                                            ShortConfirmation2 = false;
                                            TargetHit = false;
                                            BreakEvenHit = false;
                                            BreakEvenPremium = false;
                                            StopHit = false;
                                            TrailOnClose = false;
                                            MaxHoldBarsHit = false;
                                            numberOfBarsInTrade = 0;
                                            StoredStopLevel = 0;
                                            BreakEvenSet = false;
                                            TrailPremiumSet = false;
                                            EntryPremium = 0;
                                        }
                                    }
                                    else
                                    {
                                        // Closes the short when the long stop level is at or above
                                        // Close.
                                        if (connection != true)
                                        {
                                            ExitBar = x;
                                            LineArray[LineExitPrice][ExitBar] = EntryExitLine[1][ExitBar];
                                            temp_PLR_Amt = r_Qty * (EntryPrice - EntryExitLine[1][ExitBar]);
                                            LinePLieAmount = ((temp_PLR_Amt / DollarsInvested) * 100);
                                            if (SRecord.ProfitType == 1)
                                            {
                                                LineArray[LinePL][x] = LinePLieAmount - SRecord.RoundTripCost;
                                            }
                                            else
                                            {
                                                LineArray[LinePL][x] = temp_PLR_Amt + RealizedPL - AmountInvested;
                                                RealizedPL = temp_PLR_Amt + RealizedPL - AmountInvested;
                                            }
                                            StrategyTradeRec[EntryHash].ExitDate = TradeDate[x];
                                            StrategyTradeRec[EntryHash].ExitRate = Close[x];
                                            StrategyTradeRec[EntryHash].Reason = FirstLabel.ToCharArray();
                                            StrategyTradeRec[EntryHash].ReasonLength = (byte)FirstLabel.Length;
                                            StrategyTradeRec[EntryHash].EndBarofTrade = x;
                                            StrategyTradeRec[EntryHash].StopLoss = new StopLossRevisedRec(x, TradeDate[x], LineArray[LineEntryStop][x]);
                                            if (StrategyTradeRec[EntryHash].CurrStopLoss == 0)
                                            {
                                                StrategyTradeRec[EntryHash].StopLoss = new StopLossRevisedRec(x, TradeDate[x], LineArray[LineEntryStop][x - 1]);
                                            }
                                            var highOfTrade = High[x];
                                            var lowOfTrade = Low[x];
                                            if (StrategyTradeRec[EntryHash].HighOfTrade < highOfTrade)
                                            {
                                                StrategyTradeRec[EntryHash].HighOfTrade = High[x];
                                            }
                                            if (StrategyTradeRec[EntryHash].LowOfTrade > lowOfTrade || StrategyTradeRec[EntryHash].LowOfTrade <= 0)
                                            {
                                                StrategyTradeRec[EntryHash].LowOfTrade = Low[x];
                                            }
                                            TargetPrice = 0;
                                            InitialStopLoss = 0;
                                            SRevInTrade = false;
                                            LongReason = "300BarExit";
                                            ShortConfirmation = false;
                                            ShortConfirmation2 = false;
                                            TargetHit = false;
                                            BreakEvenHit = false;
                                            BreakEvenPremium = false;
                                            StopHit = false;
                                            TrailOnClose = false;
                                            MaxHoldBarsHit = false;
                                            numberOfBarsInTrade = 0;
                                            StoredStopLevel = 0;
                                            BreakEvenSet = false;
                                            TrailPremiumSet = false;
                                            EntryPremium = 0;
                                        }
                                    }
                                }
                                else
                                {
                                    // Without a long indicator stop, the pending long signal
                                    // closes the short outside the Ignorebetween window.
                                    if (connection != true)
                                    {
                                        ExitBar = x;
                                        LineArray[LineExitPrice][ExitBar] = EntryExitLine[1][ExitBar];
                                        temp_PLR_Amt = r_Qty * (EntryPrice - EntryExitLine[1][ExitBar]);
                                        LinePLieAmount = ((temp_PLR_Amt / DollarsInvested) * 100);
                                        if (SRecord.ProfitType == 1)
                                        {
                                            LineArray[LinePL][x] = LinePLieAmount - SRecord.RoundTripCost;
                                        }
                                        else
                                        {
                                            LineArray[LinePL][x] = temp_PLR_Amt + RealizedPL - AmountInvested;
                                            RealizedPL = temp_PLR_Amt + RealizedPL - AmountInvested;
                                        }
                                        StrategyTradeRec[EntryHash].ExitDate = TradeDate[x];
                                        StrategyTradeRec[EntryHash].ExitRate = Close[x];
                                        StrategyTradeRec[EntryHash].Reason = FirstLabel.ToCharArray();
                                        StrategyTradeRec[EntryHash].ReasonLength = (byte)FirstLabel.Length;
                                        StrategyTradeRec[EntryHash].EndBarofTrade = x;
                                        StrategyTradeRec[EntryHash].StopLoss = new StopLossRevisedRec(x, TradeDate[x], LineArray[LineEntryStop][x]);
                                        if (StrategyTradeRec[EntryHash].CurrStopLoss == 0)
                                        {
                                            StrategyTradeRec[EntryHash].StopLoss = new StopLossRevisedRec(x, TradeDate[x], LineArray[LineEntryStop][x - 1]);
                                        }
                                        var highOfTrade = High[x];
                                        var lowOfTrade = Low[x];
                                        if (StrategyTradeRec[EntryHash].HighOfTrade < highOfTrade)
                                        {
                                            StrategyTradeRec[EntryHash].HighOfTrade = High[x];
                                        }
                                        if (StrategyTradeRec[EntryHash].LowOfTrade > lowOfTrade || StrategyTradeRec[EntryHash].LowOfTrade <= 0)
                                        {
                                            StrategyTradeRec[EntryHash].LowOfTrade = Low[x];
                                        }
                                        TargetPrice = 0;
                                        InitialStopLoss = 0;
                                        SRevInTrade = false;
                                        LongReason = "300BarExit";
                                        ShortConfirmation = false;
                                        ShortConfirmation2 = false;
                                        TargetHit = false;
                                        BreakEvenHit = false;
                                        BreakEvenPremium = false;
                                        StopHit = false;
                                        TrailOnClose = false;
                                        MaxHoldBarsHit = false;
                                        numberOfBarsInTrade = 0;
                                        StoredStopLevel = 0;
                                        BreakEvenSet = false;
                                        TrailPremiumSet = false;
                                        EntryPremium = 0;
                                    }
                                }
                            }
                            // Long entry fires for a pending signal not yet entered, confirmed by
                            // a 1 on the confirmation row (or unconfirmed when that input is
                            // missing), or for a forced re-entry. Example: signal at bar 10 and
                            // confirmation at bar 12 enter at bar 12.
                            if ((LongConfirmation && !LongConfirmation2 && ((!NoBuyConf && LongConfirm[LongConfPos][x] == 1) || NoBuyConf)) || LongFlip)
                            {
                                LongFlip = false;
                                // Entry is refused when LowArr is already under the long indicator
                                // stop. The P&L line carries RealizedPL less the last cost and the
                                // signal is dropped, so a new one is needed.
                                if (NoRevStop == false && SRecord.IgnoreIndicatorStop == 0 && LowArr[x] < Stop[0][x])
                                {
                                    LineArray[LinePL][x] = RealizedPL - AmountInvested;
                                    LongConfirmation = false;
                                    continue;
                                }
                                #region Check For NoNewPosBfr
                                // Applies only to FChartPeriod '7' and only when flat. A bar at or
                                // before NoNewPosBfrTime cannot open a trade; the P&L line repeats
                                // the previous bar and the signal is dropped.
                                if (SRecord.NoNewPosBfr == 1 && FChartPeriod == '7' && SRevInTrade == false && InTrade == false)
                                {
                                    SessionTime = IntellectExtensions.ToDateTime(TradeDate[x]);
                                    var End_SessionTime3 = IntellectExtensions.ToDateTime(SRecord.NoNewPosBfrTime);
                                    if (SessionTime.TimeOfDay <= End_SessionTime3.TimeOfDay)
                                    {
                                        LineArray[LinePL][x] = LineArray[LinePL][x - 1];
                                        LongConfirmation = false;
                                        continue;
                                    }
                                }
                                #endregion
                                #region Check For NoNewPosAftr
                                // Mirror rule: a bar at or after NoNewPosAftrTime cannot open a
                                // trade when flat.
                                if (SRecord.NoNewPosAftr == 1 && FChartPeriod == '7' && SRevInTrade == false && InTrade == false)
                                {
                                    SessionTime = IntellectExtensions.ToDateTime(TradeDate[x]);
                                    var End_SessionTime3 = IntellectExtensions.ToDateTime(SRecord.NoNewPosAftrTime);
                                    if (SessionTime.TimeOfDay >= End_SessionTime3.TimeOfDay)
                                    {
                                        LineArray[LinePL][x] = LineArray[LinePL][x - 1];
                                        LongConfirmation = false;
                                        continue;
                                    }
                                }
                                #endregion
                                #region Check For Ignore Between
                                // Entries inside the Ignorebetween window are refused; unlike the
                                // two time checks above, this one does not require being flat.
                                if (SRecord.IgnorebetweenTime == 1 && FChartPeriod == '7')
                                {
                                    SessionTime = IntellectExtensions.ToDateTime(TradeDate[x]);
                                    var Start_SessionTime3 = IntellectExtensions.ToDateTime(SRecord.IgnorebetweenfromTime);
                                    var End_SessionTime3 = IntellectExtensions.ToDateTime(SRecord.IgnorebetweentoTime);
                                    if (SessionTime.TimeOfDay >= Start_SessionTime3.TimeOfDay && SessionTime.TimeOfDay <= End_SessionTime3.TimeOfDay)
                                    {
                                        LineArray[LinePL][x] = LineArray[LinePL][x - 1];
                                        LongConfirmation = false;
                                        continue;
                                    }
                                }
                                #endregion
                                // The long is taken here. LongConfirmation2 keeps this block from
                                // running again, and management starts on the next bar because
                                // this block ends with continue.
                                LongConfirmation2 = true;
                                InTrade = true;
                                // EntryBar can lie EntryDelay bars past x, but never past the
                                // last bar of the series. The trade record still stores x as its
                                // start bar and entry date.
                                EntryBar = Math.Min(x + SRecord.EntryDelay, Close.Length - 1);
                                if (SRecord.EntryRate == 1)
                                {
                                    EntryPrice = EntryExitLine[0][EntryBar];
                                    EntryRash = (EntryPrice * SRecord.Slippage) / 100;
                                    EntryPrice = EntryPrice + EntryRash;
                                    if (EntryPrice > High[EntryBar])
                                    {
                                        EntryPrice = High[EntryBar];
                                    }
                                }
                                else
                                {
                                    EntryPrice = Close[EntryBar];
                                }

                                // EntryPremium starts at the fill price; trail hits later move it.
                                EntryPremium = EntryPrice;

                                // StopType 0 reads EntryStop, StopIncr and Target as price
                                // distances, and any other value reads them as percents of
                                // EntryPrice. A zero EntryStop or Target leaves StopLevel or
                                // TargetPrice unchanged. Example in points: entry 100, EntryStop
                                // 2, StopIncr 0.1 and Target 5 give stop 98.1 and target 105.
                                if (SRecord.StopType == 0)
                                {
                                    if (SRecord.EntryStop != 0)
                                    {
                                        StopLevel = EntryPrice - SRecord.EntryStop + SRecord.StopIncr;
                                    }

                                    if (SRecord.Target != 0)
                                    {
                                        TargetPrice = EntryPrice + SRecord.Target;
                                    }
                                }
                                else
                                {
                                    if (SRecord.EntryStop != 0)
                                    {
                                        // Percent example: entry 200, EntryStop 2 and StopIncr 0.1
                                        // give 200 - 4 + 0.2 = 196.2, and Target 5 gives 210.
                                        StopLevel = EntryPrice - (SRecord.EntryStop * EntryPrice / 100) + (SRecord.StopIncr * EntryPrice / 100);
                                    }

                                    if (SRecord.Target != 0)
                                    {
                                        TargetPrice = EntryPrice + (SRecord.Target * EntryPrice / 100);
                                    }
                                }

                                // RiskPos 1 sizes by risk: LongPosRisk divided by the stop
                                // distance, truncated. Example: risk 1000 with EntryStop 2 points
                                // gives 500; in percent mode at entry 200, it gives 1000 / 4 =
                                // 250.
                                if (SRecord.RiskPos == 1)
                                {
                                    if (SRecord.StopType == 0)
                                    {
                                        r_Qty = Convert.ToInt32(Math.Truncate((double)(SRecord.LongPosRisk / SRecord.EntryStop)));
                                        if (SRecord.NearQty != 1)
                                        {
                                            // Quantity is rounded down to a multiple of NearQty
                                            // unless NearQty is 1. Example: 250 with NearQty 100
                                            // gives 200.
                                            r_Qty = r_Qty - (r_Qty % SRecord.NearQty);
                                        }
                                    }
                                    else
                                    {
                                        r_Qty = Convert.ToInt32(Math.Truncate((double)(SRecord.LongPosRisk / (SRecord.EntryStop * EntryPrice / 100))));
                                        if (SRecord.NearQty != 1)
                                        {
                                            r_Qty = r_Qty - (r_Qty % SRecord.NearQty);
                                        }
                                    }
                                }
                                else
                                {
                                    // FixdQty 1 buys Qty lots of MinLotQty. Otherwise LongAmount
                                    // is divided by the entry price.
                                    if (SRecord.FixdQty == 1)
                                    {
                                        r_Qty = SRecord.Qty * MinLotQty;
                                    }
                                    else
                                    {
                                        // Example: LongAmount 10000 at 33 gives 303, and NearQty
                                        // 50 then gives 300.
                                        r_Qty = Convert.ToInt32(Math.Truncate((double)(SRecord.LongAmount / EntryPrice)));
                                        if (SRecord.NearQty != 1)
                                        {
                                            r_Qty = r_Qty - (r_Qty % SRecord.NearQty);
                                        }
                                    }
                                }

                                // Example: 300 units at 33 give 9900.
                                DollarsInvested = r_Qty * EntryPrice;

                                // With AddPL 1, realized money results are added to the capital
                                // base that percent returns are measured against.
                                if (SRecord.AddPL == 1)
                                {
                                    DollarsInvested = DollarsInvested + RealizedPL;
                                }

                                // DefaultOffset is a member outside this method, so the long
                                // entry's capital base outlives this call; the short entry does
                                // not set it.
                                DefaultOffset = DollarsInvested;
                                // Example: 9900 with RoundTripCost 0.2 gives a cost of 19.8.
                                AmountInvested = DollarsInvested * SRecord.RoundTripCost / 100;

                                // Entry values go to EntryBar, which may lie EntryDelay bars after
                                // x.
                                LineArray[LineEntryPrice][EntryBar] = EntryPrice;
                                LineArray[LineExitStop][EntryBar] = StopLevel;
                                LineArray[LineTarget][EntryBar] = TargetPrice;
                                LineArray[LineQty][EntryBar] = r_Qty;
                                LineArray[LinePL][EntryBar] = RealizedPL - AmountInvested;
                                // The streak is measured at entry time against cumulative
                                // RealizedPL, not per trade result.
                                if (RealizedPL < 0)
                                {
                                    StopOutBar = StopOutBar + 1;
                                }
                                else
                                {
                                    StopOutBar = 0;
                                }

                                // Each entry grows the record array by one, copying it.
                                EntryHash++;
                                Array.Resize(ref StrategyTradeRec, EntryHash + 1);
                                // TradeType is 0 on this long path and 1 on the short path.
                                StrategyTradeRec[EntryHash].TradeNo = EntryHash + 1;
                                StrategyTradeRec[EntryHash].TradeType = 0;
                                StrategyTradeRec[EntryHash].Qty = r_Qty;
                                StrategyTradeRec[EntryHash].EntryRate = EntryPrice;
                                StrategyTradeRec[EntryHash].EntryDate = TradeDate[x];
                                // High and low of the trade start at the fill price and widen on
                                // each managed bar.
                                StrategyTradeRec[EntryHash].HighOfTrade = EntryPrice;
                                StrategyTradeRec[EntryHash].LowOfTrade = EntryPrice;
                                // The entry stop shown is the higher of StopLevel and Stop[0] at
                                // EntryBar when both exist. It is StopLevel alone without the
                                // indicator, and the indicator alone when EntryStop is 0. Example:
                                // StopLevel 98 and Stop[0] 97.5 give 98.
                                if (NoRevStop == false && SRecord.EntryStop != 0)
                                {
                                    if (StopLevel > Stop[0][EntryBar])
                                    {
                                        LineArray[LineEntryStop][EntryBar] = StopLevel;
                                        StrategyTradeRec[EntryHash].EntryStop = StopLevel;
                                        StrategyTradeRec[EntryHash].StopLoss = new StopLossRevisedRec(x, TradeDate[x], StopLevel);
                                    }
                                    else
                                    {
                                        LineArray[LineEntryStop][EntryBar] = Stop[0][EntryBar];
                                        StrategyTradeRec[EntryHash].EntryStop = Stop[0][EntryBar];
                                        StrategyTradeRec[EntryHash].StopLoss = new StopLossRevisedRec(x, TradeDate[x], Stop[0][EntryBar]);
                                    }
                                }
                                else if (NoRevStop)
                                {
                                    LineArray[LineEntryStop][EntryBar] = StopLevel;
                                    StrategyTradeRec[EntryHash].EntryStop = StopLevel;
                                    StrategyTradeRec[EntryHash].StopLoss = new StopLossRevisedRec(x, TradeDate[x], StopLevel);
                                }
                                else if (SRecord.EntryStop == 0)
                                {
                                    LineArray[LineEntryStop][EntryBar] = Stop[0][EntryBar];
                                    StrategyTradeRec[EntryHash].EntryStop = Stop[0][EntryBar];
                                    StrategyTradeRec[EntryHash].StopLoss = new StopLossRevisedRec(x, TradeDate[x], Stop[0][EntryBar]);
                                }
                                // IgnoreIndicatorStop 1 overrides the choice with StopLevel,
                                // written at x instead of EntryBar.
                                if (SRecord.IgnoreIndicatorStop == 1)
                                {
                                    LineArray[LineEntryStop][x] = StopLevel;
                                    StrategyTradeRec[EntryHash].EntryStop = StopLevel;
                                    StrategyTradeRec[EntryHash].StopLoss = new StopLossRevisedRec(x, TradeDate[x], StopLevel);
                                }
                                // Exit date and rate start at this bar and follow each later bar
                                // while the trade stays open. The SettingKeyTen reason marks the
                                // record as still running.
                                StrategyTradeRec[EntryHash].ExitDate = TradeDate[x];
                                StrategyTradeRec[EntryHash].ExitRate = Close[x];
                                StrategyTradeRec[EntryHash].Reason = SettingKeyTen.ToCharArray();
                                StrategyTradeRec[EntryHash].ReasonLength = (byte)SettingKeyTen.Length;
                                StrategyTradeRec[EntryHash].StartBarofTrade = x;
                                ShortConfirmation = false;
                                ShortConfirmation2 = false;
                                // Ends the bar, so the short side does not run and no management
                                // happens on the entry bar.
                                continue;
                            }
                            // Long management on each bar after entry. Order: apply a pending
                            // break-even, apply a pending trail, test target, stop, indicator stop
                            // and exit row, then work out break-even and trail triggers for the
                            // next bar.
                            if (LongConfirmation == true && LongConfirmation2 == true)
                            {
                                // A break-even reached on an earlier bar sets the stop to
                                // BreakEvenBase plus BreakEvenStop risk multiples. Example: base
                                // 98, risk 2 and BreakEvenStop 1 give 100.
                                if (!BreakEvenSet && BreakEvenPremium == true)
                                {
                                    StopLevel = BreakEvenBase + (StoredStopLevel * SRecord.BreakEvenStop);
                                    BreakEvenHit = true;
                                    BreakEvenPremium = false;
                                    BreakEvenSet = true;
                                }
                                // StopType 0 trails TrailStop points under the anchor, and
                                // StopType 1 trails TrailStop percent of the anchor. Example:
                                // anchor 110 with TrailStop 3 points gives 107.
                                if (SRecord.TrailStop != 0 && TrailOnClose == true)
                                {
                                    if (SRecord.StopType == 0)
                                    {
                                        if (StopLevel < (TrailMaxHigh - SRecord.TrailStop))
                                        {
                                            StopLevel = TrailMaxHigh - SRecord.TrailStop;
                                        }
                                        // The previous bar's stop is a floor, so trailing never
                                        // lowers the stop.
                                        if (StopLevel < LineArray[LineExitStop][x - 1])
                                        {
                                            StopLevel = LineArray[LineExitStop][x - 1];
                                        }
                                    }
                                    else if (SRecord.StopType == 1)
                                    {
                                        if (StopLevel < (TrailMaxHigh - (SRecord.TrailStop * TrailMaxHigh / 100)))
                                        {
                                            StopLevel = TrailMaxHigh - (SRecord.TrailStop * TrailMaxHigh / 100);
                                        }
                                        if (StopLevel < LineArray[LineExitStop][x - 1])
                                        {
                                            StopLevel = LineArray[LineExitStop][x - 1];
                                        }
                                    }
                                    else if (SRecord.TrailTillBe == 1)
                                    {
                                        if (TrailPremiumSet == false)
                                        {
                                            if (StopLevel < (TrailMaxHigh - SRecord.TrailStop * (SRecord.EntryStop * EntryPrice / 100)))
                                            {
                                                StopLevel = TrailMaxHigh - (SRecord.TrailStop * (SRecord.EntryStop * EntryPrice / 100));
                                            }
                                            if (StopLevel < LineArray[LineExitStop][x - 1])
                                            {
                                                StopLevel = LineArray[LineExitStop][x - 1];
                                            }
                                            // Trailing stops once the previous stop is at or above
                                            // the entry line price.
                                            if (LineArray[LineExitStop][x - 1] >= EntryExitLine[0][EntryBar])
                                            {
                                                TrailPremiumSet = true;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (LineArray[LineExitStop][x - 1] >= EntryExitLine[0][EntryBar])
                                        {
                                            if (StopLevel < (TrailMaxHigh - SRecord.TrailStopBE * (SRecord.EntryStop * EntryPrice / 100)))
                                            {
                                                StopLevel = TrailMaxHigh - (SRecord.TrailStopBE * (SRecord.EntryStop * EntryPrice / 100));
                                            }
                                            if (StopLevel < LineArray[LineExitStop][x - 1])
                                            {
                                                StopLevel = LineArray[LineExitStop][x - 1];
                                            }
                                        }
                                        else
                                        {
                                            if (StopLevel < (TrailMaxHigh - SRecord.TrailStop * (SRecord.EntryStop * EntryPrice / 100)))
                                            {
                                                StopLevel = TrailMaxHigh - (SRecord.TrailStop * (SRecord.EntryStop * EntryPrice / 100));
                                            }
                                            if (StopLevel < LineArray[LineExitStop][x - 1])
                                            {
                                                StopLevel = LineArray[LineExitStop][x - 1];
                                            }
                                        }
                                    }
                                    // Cleared so the next step waits for another trigger hit.
                                    TrailOnClose = false;
                                }
                                // LowArr and HighArr give the touch prices for stops and targets.
                                // The target is hit when HighArr reaches TargetPrice, unless a
                                // Target_Trend continuation is running.
                                if (SRecord.Target != 0 && HighArr[x] >= TargetPrice && !Trendlongclosecontrol)
                                {
                                    ExitBar = x;
                                    TargetHit = true;
                                }

                                // The stop is hit when LowArr is at or under StopLevel; a zero
                                // LowArr is ignored. The stop tested already includes any
                                // break-even or trail move made on this bar.
                                if (SRecord.EntryStop != 0 && LowArr[x] <= StopLevel && LowArr[x] != 0)
                                {
                                    ExitBar = x;
                                    StopHit = true;
                                }
                                #region Indicator Stop Check
                                // Without AddBreakEven the indicator stop always applies. With
                                // AddBreakEven and IgnoreIndicatorStop 1 it applies only after
                                // break-even was hit.
                                if (SRecord.AddBreakEven == 1)
                                {
                                    UseIndicatorStop = true;
                                    if (SRecord.IgnoreIndicatorStop == 1)
                                    {
                                        UseIndicatorStop = false;
                                        if (BreakEvenHit == true)
                                        {
                                            UseIndicatorStop = true;
                                        }
                                    }
                                }
                                else
                                {
                                    UseIndicatorStop = true;
                                }
                                // Works out the indicator stop level the long is held to on this
                                // bar.
                                if (UseIndicatorStop == true && NoRevStop == false)
                                {
                                    // The first managed bar starts from the higher of this bar's
                                    // and the previous bar's Stop[0]; later bars only raise it.
                                    // Example: previous 97 and current 96.5 give 97; a later 97.2
                                    // gives 97.2.
                                    if (InitialStopLoss == 0)
                                    {
                                        if (Stop[0][x] < Stop[0][x - 1])
                                        {
                                            InitialStopLoss = Stop[0][x - 1];
                                        }
                                        else
                                        {
                                            InitialStopLoss = Stop[0][x];
                                        }
                                    }
                                    else if (InitialStopLoss < Stop[0][x])
                                    {
                                        InitialStopLoss = Stop[0][x];
                                    }
                                    // A zero LowArr never triggers the indicator stop.
                                    if (LowArr[x] <= InitialStopLoss && LowArr[x] != 0)
                                    {
                                        ExitBar = x;
                                        RevStopHitLong = true;
                                    }
                                }
                                #endregion
                                // A 1 on the long exit row books the exit on this bar, but the
                                // fill is priced at ExitBar, ExitDelay bars ahead.
                                if (!NoBuyExit && LongExit[LongExitPos][x] == 1)
                                {
                                    ExitBar = x + SRecord.ExitDelay;
                                    ExitNow = true;
                                }
                                #region Set Indicator Stop
                                if (NoRevStop == false && SRecord.EntryStop != 0)
                                {
                                    if (SRecord.IgnoreIndicatorStop == 0)
                                    {
                                        if (SRecord.StopType == 0)
                                        {
                                            StoredStopLevel = Math.Min(Math.Abs(EntryExitLine[0][EntryBar] - Stop[0][EntryBar]), SRecord.EntryStop);
                                        }
                                        else
                                        {
                                            StoredStopLevel = Math.Min(Math.Abs(EntryExitLine[0][EntryBar] - Stop[0][EntryBar]), (SRecord.EntryStop * EntryExitLine[0][EntryBar] / 100));
                                        }
                                    }
                                    else
                                    {
                                        if (SRecord.StopType == 0)
                                        {
                                            StoredStopLevel = SRecord.EntryStop;
                                        }
                                        else
                                        {
                                            StoredStopLevel = SRecord.EntryStop * EntryExitLine[0][EntryBar] / 100;
                                        }
                                    }
                                }
                                else if (NoRevStop)
                                {
                                    if (SRecord.StopType == 0)
                                    {
                                        StoredStopLevel = SRecord.EntryStop;
                                    }
                                    else
                                    {
                                        StoredStopLevel = SRecord.EntryStop * EntryExitLine[0][EntryBar] / 100;
                                    }
                                }
                                else if (SRecord.EntryStop == 0)
                                {
                                    StoredStopLevel = EntryExitLine[0][EntryBar] - Stop[0][EntryBar];
                                }
                                else
                                {
                                    SRecord.AddBreakEven = 0;
                                }
                                #endregion
                                #region Calculate BreakEven
                                // Evaluated until break-even is set. The trigger is the entry line
                                // plus BreakEvenTrigger risk multiples.
                                if (SRecord.AddBreakEven == 1 && BreakEvenSet == false)
                                {
                                    GlobalTrailMaxHigh = EntryExitLine[0][EntryBar] + (StoredStopLevel * SRecord.BreakEvenTrigger);
                                    // Example: 100 + 2 × 1.5 gives 103, rounded to Dcml decimals.
                                    GlobalTrailMaxHigh = (float)Math.Round((double)GlobalTrailMaxHigh, Dcml);
                                    // On a hit, BreakEvenBase is taken from the starting stop,
                                    // using the higher of the line stop and Stop[0] when both
                                    // apply. The stop itself moves on the next managed bar.
                                    if (HighArr[x] >= GlobalTrailMaxHigh)
                                    {
                                        GlobalTrailMaxHigh = HighArr[x];
                                        BreakEvenPremium = true;
                                        if (NoRevStop == false && SRecord.EntryStop != 0)
                                        {
                                            if (SRecord.IgnoreIndicatorStop == 0)
                                            {
                                                BreakEvenBase = Math.Max(LineArray[LineExitStop][EntryBar], Stop[0][EntryBar]);
                                            }
                                            else
                                            {
                                                BreakEvenBase = LineArray[LineExitStop][EntryBar];
                                            }
                                        }
                                        else if (NoRevStop)
                                        {
                                            BreakEvenBase = LineArray[LineExitStop][EntryBar];
                                        }
                                        else if (SRecord.EntryStop == 0)
                                        {
                                            BreakEvenBase = Stop[0][EntryBar];
                                        }
                                    }
                                }
                                #endregion
                                // With AddBreakEven and AddTrialStopAfterBreakeven both 1,
                                // trailing waits for break-even.
                                if (SRecord.AddBreakEven == 1)
                                {
                                    TrailCondition = true;
                                    if (SRecord.AddTrialStopAfterBreakeven == 1)
                                    {
                                        TrailCondition = false;
                                        if (BreakEvenHit == true)
                                        {
                                            TrailCondition = true;
                                        }
                                    }
                                }
                                else
                                {
                                    TrailCondition = true;
                                }
                                if (TrailCondition == true && SRecord.TrailTrigger != 0)
                                {
                                    if (SRecord.StopType == 0)
                                    {
                                        TrailMaxHigh = EntryExitLine[0][EntryBar] + SRecord.TrailTrigger;
                                    }
                                    else if (SRecord.StopType == 1)
                                    {
                                        TrailMaxHigh = EntryExitLine[0][EntryBar] + (SRecord.TrailTrigger * EntryExitLine[0][EntryBar] / 100);
                                    }
                                    else if (SRecord.TrailTillBe == 1)
                                    {
                                        // Once TrailPremiumSet is true, the trigger keeps its last
                                        // value.
                                        if (TrailPremiumSet == false)
                                        {
                                            TrailMaxHigh = EntryPremium + (SRecord.TrailTrigger * (SRecord.EntryStop * EntryPrice / 100));
                                        }
                                    }
                                    else
                                    {
                                        TrailMaxHigh = EntryPremium + (SRecord.TrailTrigger * (SRecord.EntryStop * EntryPrice / 100));
                                    }

                                    // Rounded to Dcml decimals before being compared with the
                                    // high.
                                    TrailMaxHigh = (float)Math.Round((double)TrailMaxHigh, Dcml);
                                    // On a hit the anchor becomes this bar's high, the premium
                                    // moves to this bar's entry line, and the stop is pulled up on
                                    // the next bar.
                                    if (HighArr[x] >= TrailMaxHigh)
                                    {
                                        TrailMaxHigh = HighArr[x];
                                        EntryPremium = EntryExitLine[0][x];
                                        TrailOnClose = true;
                                    }
                                }
                                // A Target_Trend continuation that is stopped or exits clears both
                                // flags. TrendlongcloseBool false makes the exit blocks below book
                                // nothing more and only reset state.
                                if (SRecord.Target_Trend == 1 && InTrade == true && (StopHit || RevStopHitLong || ExitNow) && Trendlongclosecontrol == true)
                                {
                                    Trendlongclosecontrol = false;
                                    TrendlongcloseBool = false;
                                }
                                // Open P&L of the long is marked at the bar's low. Example: 300
                                // units from 33 with a low of 32 give -300.
                                temp_PLR_Amt = (r_Qty * (LowArr[x] - EntryPrice));
                                LinePLieAmount = ((temp_PLR_Amt / DollarsInvested) * 100);
                                // StopIncr is added on every managed bar, and the previous bar's
                                // stop is a floor, so the long stop never moves down. Example:
                                // 98.1 with StopIncr 0.1 gives 98.2.
                                StopLevel = StopLevel + SRecord.StopIncr;
                                if (StopLevel < LineArray[LineExitStop][x - 1])
                                {
                                    StopLevel = LineArray[LineExitStop][x - 1];
                                }
                                LineArray[LineExitStop][x] = StopLevel;
                                LineArray[LineTarget][x] = TargetPrice;
                                LineArray[LineQty][x] = r_Qty;

                                // Running P&L is written only while the record still shows the
                                // entry reason.
                                if (new string(StrategyTradeRec[EntryHash].Reason, 0, StrategyTradeRec[EntryHash].ReasonLength) == SettingKeyTen)
                                {
                                    if (SRecord.ProfitType == 1)
                                    {
                                        LineArray[LinePL][x] = LinePLieAmount - SRecord.RoundTripCost;
                                    }
                                    else
                                    {
                                        LineArray[LinePL][x] = temp_PLR_Amt + RealizedPL - AmountInvested;
                                    }
                                }
                                // Counted from the first managed bar, so MaxHoldBars 0 or 1 ends a
                                // trade on its first managed bar.
                                numberOfBarsInTrade = numberOfBarsInTrade + 1;
                                if (numberOfBarsInTrade >= SRecord.MaxHoldBars)
                                {
                                    MaxHoldBarsHit = true;
                                    ExitBar = x;
                                }

                                // The entry stop line shows the higher of StopLevel and the
                                // indicator stop when both exist.
                                if (NoRevStop == false && SRecord.EntryStop != 0)
                                {
                                    if (StopLevel > InitialStopLoss)
                                    {
                                        LineArray[LineEntryStop][x] = StopLevel;
                                    }
                                    else
                                    {
                                        LineArray[LineEntryStop][x] = InitialStopLoss;
                                    }
                                }
                                else if (NoRevStop)
                                {
                                    LineArray[LineEntryStop][x] = StopLevel;
                                }
                                else if (SRecord.EntryStop == 0)
                                {
                                    LineArray[LineEntryStop][x] = InitialStopLoss;
                                }

                                // From CloseAtTime onward each day, an exit is forced like an exit
                                // signal, with ExitDelay.
                                if (SRecord.CloseAllPos == 1 && FChartPeriod == '7')
                                {
                                    SessionTime = IntellectExtensions.ToDateTime(TradeDate[x]);
                                    var End_SessionTime2 = IntellectExtensions.ToDateTime(SRecord.CloseAtTime);
                                    if (SessionTime.TimeOfDay >= End_SessionTime2.TimeOfDay)
                                    {
                                        ExitBar = x + SRecord.ExitDelay;
                                        ExitNow = true;
                                    }
                                }
                                // Widens the open record's high and low with this bar.
                                if (EntryHash > -1)
                                {
                                    var highOfTrade = High[x];
                                    var lowOfTrade = Low[x];
                                    if (new string(StrategyTradeRec[EntryHash].Reason, 0, StrategyTradeRec[EntryHash].ReasonLength) == SettingKeyTen)
                                    {
                                        if (StrategyTradeRec[EntryHash].HighOfTrade < highOfTrade)
                                        {
                                            StrategyTradeRec[EntryHash].HighOfTrade = High[x];
                                        }
                                        if (StrategyTradeRec[EntryHash].LowOfTrade > lowOfTrade || StrategyTradeRec[EntryHash].LowOfTrade <= 0)
                                        {
                                            StrategyTradeRec[EntryHash].LowOfTrade = Low[x];
                                        }
                                    }
                                }

                                // Inside the Ignorebetween window, this bar's target, stop,
                                // indicator stop and exit triggers are discarded; MaxHoldBarsHit
                                // is not.
                                if (SRecord.IgnorebetweenTime == 1 && FChartPeriod == '7')
                                {
                                    SessionTime = IntellectExtensions.ToDateTime(TradeDate[x]);
                                    var Start_SessionTime3 = IntellectExtensions.ToDateTime(SRecord.IgnorebetweenfromTime);
                                    var End_SessionTime3 = IntellectExtensions.ToDateTime(SRecord.IgnorebetweentoTime);
                                    if (SessionTime.TimeOfDay >= Start_SessionTime3.TimeOfDay && SessionTime.TimeOfDay <= End_SessionTime3.TimeOfDay)
                                    {
                                        TargetHit = false;
                                        StopHit = false;
                                        RevStopHitLong = false;
                                        ExitNow = false;
                                    }
                                }
                            }
                            // Any record still showing the entry reason has its exit fields moved
                            // to this bar. A trade left open at the end therefore shows the last
                            // processed bar.
                            if (x <= EntryExitLine[0].Length && EntryHash != -1 && new string(StrategyTradeRec[EntryHash].Reason, 0, StrategyTradeRec[EntryHash].ReasonLength) == SettingKeyTen)
                            {
                                StrategyTradeRec[EntryHash].ExitDate = TradeDate[x];
                                StrategyTradeRec[EntryHash].ExitRate = Close[x];
                                StrategyTradeRec[EntryHash].StopLoss = new StopLossRevisedRec(x, TradeDate[x], LineArray[LineEntryStop][x]);
                                StrategyTradeRec[EntryHash].EndBarofTrade = x;
                                // A zero date or close falls back to the previous bar.
                                if (TradeDate[x] == 0)
                                {
                                    StrategyTradeRec[EntryHash].ExitDate = TradeDate[x - 1];
                                }
                                if (Close[x] == 0)
                                {
                                    StrategyTradeRec[EntryHash].ExitRate = Close[x - 1];
                                }
                            }
                            // Each exit block clears all triggers, so when several fire on one bar
                            // the first one below wins: target, stop, indicator stop, exit signal,
                            // maximum hold.
                            if (TargetHit)
                            {
                                // With Target_Trend 1 the target exit is booked, but the trade is
                                // restored further down. Break-even and trail state are kept and
                                // target tests are skipped until a stop or exit signal.
                                if (SRecord.Target_Trend == 1)
                                {
                                    Trendlongclosecontrol = true;
                                }
                                // SettingsHigh_Combo 2 fills a long target at ExitBar's close.
                                if (SRecord.SettingsHigh_Combo == 2)
                                {
                                    LineArray[LineExitPrice][ExitBar] = Close[ExitBar];
                                    temp_PLR_Amt = (r_Qty * (Close[ExitBar] - EntryPrice));
                                    LinePLieAmount = ((temp_PLR_Amt / DollarsInvested) * 100);
                                    if (SRecord.ProfitType == 1)
                                    {
                                        LineArray[LinePL][x] = LinePLieAmount - SRecord.RoundTripCost;
                                    }
                                    else
                                    {
                                        LineArray[LinePL][x] = temp_PLR_Amt + RealizedPL - AmountInvested;
                                        RealizedPL = temp_PLR_Amt + RealizedPL - AmountInvested;
                                    }
                                    StrategyTradeRec[EntryHash].ExitDate = TradeDate[x];
                                    StrategyTradeRec[EntryHash].ExitRate = Close[ExitBar];
                                    StrategyTradeRec[EntryHash].StopLoss = new StopLossRevisedRec(x, TradeDate[x], LineArray[LineEntryStop][x]);
                                }
                                else
                                {
                                    // Otherwise the fill is TargetPrice. Example: 300 units from
                                    // 33 with target 35 give 600.
                                    LineArray[LineExitPrice][ExitBar] = TargetPrice;
                                    temp_PLR_Amt = (r_Qty * (TargetPrice - EntryPrice));
                                    LinePLieAmount = ((temp_PLR_Amt / DollarsInvested) * 100);
                                    if (SRecord.ProfitType == 1)
                                    {
                                        LineArray[LinePL][x] = LinePLieAmount - SRecord.RoundTripCost;
                                    }
                                    else
                                    {
                                        LineArray[LinePL][x] = temp_PLR_Amt + RealizedPL - AmountInvested;
                                        RealizedPL = temp_PLR_Amt + RealizedPL - AmountInvested;
                                    }
                                    StrategyTradeRec[EntryHash].ExitDate = TradeDate[x];
                                    StrategyTradeRec[EntryHash].ExitRate = TargetPrice;
                                }
                                // The reason leaves SettingKeyTen, which stops running P&L and
                                // record updates.
                                StrategyTradeRec[EntryHash].Reason = SettingKeyThree.ToCharArray();
                                StrategyTradeRec[EntryHash].ReasonLength = (byte)SettingKeyThree.Length;
                                StrategyTradeRec[EntryHash].EndBarofTrade = x;
                                StrategyTradeRec[EntryHash].StopLoss = new StopLossRevisedRec(x, TradeDate[x], LineArray[LineEntryStop][x]);
                                TargetPrice = 0;
                                LongConfirmation = false;
                                LongConfirmation2 = false;
                                TargetHit = false;
                                StopHit = false;
                                RevStopHitLong = false;
                                ExitNow = false;
                                // Break-even and trail state survive only for a Target_Trend
                                // continuation.
                                if (Trendlongclosecontrol != true)
                                {
                                    BreakEvenHit = false;
                                    BreakEvenPremium = false;
                                    BreakEvenSet = false;
                                    TrailOnClose = false;
                                    TrailPremiumSet = false;
                                    InitialStopLoss = 0;
                                    EntryPremium = 0;
                                    StoredStopLevel = 0;
                                }
                                ShortConfirmation = false;
                                ShortConfirmation2 = false;
                                MaxHoldBarsHit = false;
                                numberOfBarsInTrade = 0;
                                InTrade = false;
                                LongReason = "Sig_Reverse";
                                // LongPosition is kept under Target_Trend unless ClearLongPosition
                                // asks for a reset; otherwise it is reset.
                                if (SRecord.Target_Trend == 1)
                                {
                                    if (ClearLongPosition)
                                    {
                                        LongPosition = -1;
                                    }
                                }
                                else
                                {
                                    LongPosition = -1;
                                }
                                ClearLongPosition = false;
                                // Restores the long for a Target_Trend continuation, keeping
                                // EntryPrice and r_Qty.
                                if (Trendlongclosecontrol == true)
                                {
                                    LongConfirmation = true;
                                    LongConfirmation2 = true;
                                    InTrade = true;
                                }
                            }
                            // Stop exit of the long.
                            if (StopHit)
                            {
                                // Books the stop exit unless a Target_Trend continuation ended on
                                // this bar.
                                if (TrendlongcloseBool)
                                {
                                    // SettingsLow_Combo 2 fills the stop exit at ExitBar's close.
                                    if (SRecord.SettingsLow_Combo == 2)
                                    {
                                        LineArray[LineExitPrice][ExitBar] = Close[ExitBar];
                                        temp_PLR_Amt = (r_Qty * (Close[ExitBar] - EntryPrice));
                                        LinePLieAmount = ((temp_PLR_Amt / DollarsInvested) * 100);
                                        if (SRecord.ProfitType == 1)
                                        {
                                            LineArray[LinePL][x] = LinePLieAmount - SRecord.RoundTripCost;
                                        }
                                        else
                                        {
                                            LineArray[LinePL][x] = temp_PLR_Amt + RealizedPL - AmountInvested;
                                            RealizedPL = temp_PLR_Amt + RealizedPL - AmountInvested;
                                        }
                                        StrategyTradeRec[EntryHash].ExitDate = TradeDate[x];
                                        StrategyTradeRec[EntryHash].ExitRate = Close[ExitBar];
                                        StrategyTradeRec[EntryHash].EndBarofTrade = x;
                                        StrategyTradeRec[EntryHash].StopLoss = new StopLossRevisedRec(x, TradeDate[x], LineArray[LineEntryStop][x]);
                                    }
                                    else
                                    {
                                        // Otherwise the fill is StopLevel. Example: 300 units from
                                        // 33 stopped at 32.5 give -150.
                                        LineArray[LineExitPrice][ExitBar] = StopLevel;
                                        temp_PLR_Amt = (r_Qty * (StopLevel - EntryPrice));
                                        LinePLieAmount = ((temp_PLR_Amt / DollarsInvested) * 100);
                                        if (SRecord.ProfitType == 1)
                                        {
                                            LineArray[LinePL][x] = LinePLieAmount - SRecord.RoundTripCost;
                                        }
                                        else
                                        {
                                            LineArray[LinePL][x] = temp_PLR_Amt + RealizedPL - AmountInvested;
                                            RealizedPL = temp_PLR_Amt + RealizedPL - AmountInvested;
                                        }
                                        StrategyTradeRec[EntryHash].ExitDate = TradeDate[x];
                                        StrategyTradeRec[EntryHash].ExitRate = StopLevel;
                                        StrategyTradeRec[EntryHash].EndBarofTrade = x;
                                        StrategyTradeRec[EntryHash].StopLoss = new StopLossRevisedRec(x, TradeDate[x], LineArray[LineEntryStop][x]);
                                    }
                                    // If a trail hit happened on this bar, the record gets HighArr
                                    // as exit rate and FourthLabel as reason; otherwise the reason
                                    // is FifthLabel.
                                    if (TrailOnClose == true)
                                    {
                                        StrategyTradeRec[EntryHash].ExitDate = TradeDate[x];
                                        StrategyTradeRec[EntryHash].ExitRate = HighArr[x];
                                        StrategyTradeRec[EntryHash].Reason = FourthLabel.ToCharArray();
                                        StrategyTradeRec[EntryHash].ReasonLength = (byte)FourthLabel.Length;
                                        StrategyTradeRec[EntryHash].EndBarofTrade = x;
                                        StrategyTradeRec[EntryHash].StopLoss = new StopLossRevisedRec(x, TradeDate[x], LineArray[LineEntryStop][x]);
                                    }
                                    else
                                    {
                                        StrategyTradeRec[EntryHash].Reason = FifthLabel.ToCharArray();
                                        StrategyTradeRec[EntryHash].ReasonLength = (byte)FifthLabel.Length;
                                        StrategyTradeRec[EntryHash].EndBarofTrade = x;
                                        StrategyTradeRec[EntryHash].StopLoss = new StopLossRevisedRec(x, TradeDate[x], LineArray[LineEntryStop][x]);
                                    }
                                }
                                // Full long reset. Clearing ShortConfirmation also drops a short
                                // signal pending from earlier bars.
                                TargetPrice = 0;
                                InitialStopLoss = 0;
                                TargetHit = false;
                                LongConfirmation = false;
                                LongConfirmation2 = false;
                                StopHit = false;
                                RevStopHitLong = false;
                                ExitNow = false;
                                BreakEvenHit = false;
                                BreakEvenPremium = false;
                                TrailOnClose = false;
                                ShortConfirmation = false;
                                ShortConfirmation2 = false;
                                MaxHoldBarsHit = false;
                                numberOfBarsInTrade = 0;
                                InTrade = false;
                                LongReason = "Stopped";
                                StoredStopLevel = 0;
                                BreakEvenSet = false;
                                EntryPremium = 0;
                                TrailPremiumSet = false;
                                Trendlongclosecontrol = false;
                                TrendlongcloseBool = true;
                                // Drops LongPosition only when a suppressed short signal asked for
                                // it.
                                if (ClearLongPosition)
                                {
                                    LongPosition = -1;
                                }
                                ClearLongPosition = false;
                            }
                            #region RevStopHit
                            // Indicator stop exit of the long.
                            if (RevStopHitLong)
                            {
                                if (TrendlongcloseBool)
                                {
                                    if (SRecord.SettingsLow_Combo == 2)
                                    {
                                        LineArray[LineExitPrice][ExitBar] = Close[ExitBar];
                                        temp_PLR_Amt = (r_Qty * (Close[ExitBar] - EntryPrice));
                                        LinePLieAmount = ((temp_PLR_Amt / DollarsInvested) * 100);
                                        if (SRecord.ProfitType == 1)
                                        {
                                            LineArray[LinePL][x] = LinePLieAmount - SRecord.RoundTripCost;
                                        }
                                        else
                                        {
                                            LineArray[LinePL][x] = temp_PLR_Amt + RealizedPL - AmountInvested;
                                            RealizedPL = temp_PLR_Amt + RealizedPL - AmountInvested;
                                        }
                                        StrategyTradeRec[EntryHash].ExitDate = TradeDate[x];
                                        StrategyTradeRec[EntryHash].ExitRate = Close[ExitBar];
                                    }
                                    else
                                    {
                                        // Without SettingsLow_Combo 2 the fill is the long
                                        // indicator stop, read at ExitBar for the exit line and at
                                        // x for the P&L.
                                        LineArray[LineExitPrice][ExitBar] = Stop[0][ExitBar];
                                        temp_PLR_Amt = (r_Qty * (Stop[0][x] - EntryPrice));
                                        LinePLieAmount = ((temp_PLR_Amt / DollarsInvested) * 100);
                                        if (SRecord.ProfitType == 1)
                                        {
                                            LineArray[LinePL][x] = LinePLieAmount - SRecord.RoundTripCost;
                                        }
                                        else
                                        {
                                            LineArray[LinePL][x] = temp_PLR_Amt + RealizedPL - AmountInvested;
                                            RealizedPL = temp_PLR_Amt + RealizedPL - AmountInvested;
                                        }
                                        StrategyTradeRec[EntryHash].ExitDate = TradeDate[x];
                                        StrategyTradeRec[EntryHash].ExitRate = Stop[0][ExitBar];
                                    }
                                    // Records the indicator stop exit under SettingKeySix.
                                    StrategyTradeRec[EntryHash].Reason = SettingKeySix.ToCharArray();
                                    StrategyTradeRec[EntryHash].ReasonLength = (byte)SettingKeySix.Length;
                                    StrategyTradeRec[EntryHash].EndBarofTrade = x;
                                    StrategyTradeRec[EntryHash].StopLoss = new StopLossRevisedRec(x, TradeDate[x], LineArray[LineEntryStop][x]);
                                }
                                TargetPrice = 0;
                                InitialStopLoss = 0;
                                TargetHit = false;
                                StopHit = false;
                                LongConfirmation = false;
                                LongConfirmation2 = false;
                                RevStopHitLong = false;
                                ExitNow = false;
                                BreakEvenHit = false;
                                BreakEvenPremium = false;
                                TrailOnClose = false;
                                ShortConfirmation = false;
                                ShortConfirmation2 = false;
                                MaxHoldBarsHit = false;
                                numberOfBarsInTrade = 0;
                                InTrade = false;
                                LongReason = "Stopped";
                                StoredStopLevel = 0;
                                BreakEvenSet = false;
                                EntryPremium = 0;
                                TrailPremiumSet = false;
                                Trendlongclosecontrol = false;
                                TrendlongcloseBool = true;
                                if (ClearLongPosition)
                                {
                                    LongPosition = -1;
                                }
                                ClearLongPosition = false;
                            }
                            #endregion
                            // Exit from the long exit row or the CloseAtTime rule.
                            if (ExitNow)
                            {
                                if (TrendlongcloseBool)
                                {
                                    // Exit fills use the exit line lowered by slippage (a sale
                                    // fills lower) and floored at the bar low. EntryExitLine[1]
                                    // keeps its value.
                                    LineArray[LineExitPrice][ExitBar] = EntryExitLine[1][ExitBar];
                                    EntryRash = EntryExitLine[1][ExitBar] * SRecord.Slippage / 100;
                                    ExitPrice = EntryExitLine[1][ExitBar] - EntryRash;
                                    if (ExitPrice < Low[ExitBar])
                                    {
                                        ExitPrice = Low[ExitBar];
                                    }
                                    temp_PLR_Amt = (r_Qty * (ExitPrice - EntryPrice));
                                    LinePLieAmount = ((temp_PLR_Amt / DollarsInvested) * 100);
                                    if (SRecord.ProfitType == 1)
                                    {
                                        LineArray[LinePL][x] = LinePLieAmount - SRecord.RoundTripCost;
                                    }
                                    else
                                    {
                                        LineArray[LinePL][x] = temp_PLR_Amt + RealizedPL - AmountInvested;
                                        RealizedPL = temp_PLR_Amt + RealizedPL - AmountInvested;
                                    }
                                    StrategyTradeRec[EntryHash].ExitDate = TradeDate[x];
                                    StrategyTradeRec[EntryHash].ExitRate = Close[x];
                                    StrategyTradeRec[EntryHash].Reason = SecondLabel.ToCharArray();
                                    StrategyTradeRec[EntryHash].ReasonLength = (byte)SecondLabel.Length;
                                    StrategyTradeRec[EntryHash].EndBarofTrade = x;
                                    StrategyTradeRec[EntryHash].StopLoss = new StopLossRevisedRec(x, TradeDate[x], LineArray[LineEntryStop][x]);
                                }
                                TargetPrice = 0;
                                InitialStopLoss = 0;
                                TargetHit = false;
                                StopHit = false;
                                LongConfirmation = false;
                                LongConfirmation2 = false;
                                ExitNow = false;
                                RevStopHitLong = false;
                                BreakEvenHit = false;
                                BreakEvenPremium = false;
                                TrailOnClose = false;
                                ShortConfirmation = false;
                                ShortConfirmation2 = false;
                                MaxHoldBarsHit = false;
                                numberOfBarsInTrade = 0;
                                InTrade = false;
                                LongReason = "Stopped";
                                StoredStopLevel = 0;
                                BreakEvenSet = false;
                                EntryPremium = 0;
                                TrailPremiumSet = false;
                                Trendlongclosecontrol = false;
                                TrendlongcloseBool = true;
                                if (ClearLongPosition)
                                {
                                    LongPosition = -1;
                                }
                                ClearLongPosition = false;
                            }
                            // The maximum-hold exit is priced like an exit signal. It does not
                            // reset the Target_Trend flags or LongPosition.
                            if (MaxHoldBarsHit)
                            {
                                LineArray[LineExitPrice][ExitBar] = EntryExitLine[1][ExitBar];
                                EntryRash = EntryExitLine[1][ExitBar] * SRecord.Slippage / 100;
                                ExitPrice = EntryExitLine[1][ExitBar] - EntryRash;
                                if (ExitPrice < Low[ExitBar])
                                {
                                    ExitPrice = Low[ExitBar];
                                }
                                temp_PLR_Amt = (r_Qty * (ExitPrice - EntryPrice));
                                LinePLieAmount = ((temp_PLR_Amt / DollarsInvested) * 100);
                                if (SRecord.ProfitType == 1)
                                {
                                    LineArray[LinePL][x] = LinePLieAmount - SRecord.RoundTripCost;
                                }
                                else
                                {
                                    LineArray[LinePL][x] = temp_PLR_Amt + RealizedPL - AmountInvested;
                                    RealizedPL = temp_PLR_Amt + RealizedPL - AmountInvested;
                                }
                                StrategyTradeRec[EntryHash].ExitDate = TradeDate[x];
                                StrategyTradeRec[EntryHash].ExitRate = Close[x];
                                StrategyTradeRec[EntryHash].Reason = NinthLabel.ToCharArray();
                                StrategyTradeRec[EntryHash].ReasonLength = (byte)NinthLabel.Length;
                                StrategyTradeRec[EntryHash].EndBarofTrade = x;
                                StrategyTradeRec[EntryHash].StopLoss = new StopLossRevisedRec(x, TradeDate[x], LineArray[LineEntryStop][x]);
                                TargetPrice = 0;
                                InitialStopLoss = 0;
                                TargetHit = false;
                                StopHit = false;
                                LongConfirmation = false;
                                LongConfirmation2 = false;
                                ExitNow = false;
                                RevStopHitLong = false;
                                BreakEvenHit = false;
                                BreakEvenPremium = false;
                                TrailOnClose = false;
                                ShortConfirmation = false;
                                ShortConfirmation2 = false;
                                MaxHoldBarsHit = false;
                                numberOfBarsInTrade = 0;
                                InTrade = false;
                                LongReason = "Stopped";
                                StoredStopLevel = 0;
                                BreakEvenSet = false;
                                EntryPremium = 0;
                                TrailPremiumSet = false;
                            }
                        }
                        // Short side, the long side mirrored with prices and comparisons flipped.
                        // It runs on any bar the long side did not end with continue, so it can
                        // act after a long exit on the same bar.
                        if (!NoSelSig)
                        {
                            // A 1 on the short signal row sets a pending short signal and stores
                            // this bar.
                            if (ShortSignal[ShortSignalPos][x] == 1)
                            {
                                ShortConfirmation = true;
                                ShortPosition = x;
                            }
                            // A short signal while long is remembered so it can be applied once
                            // the long ends.
                            if (InTrade && ShortConfirmation)
                            {
                                ShortSignalWhileLong = true;
                            }
                            if (SRevInTrade && ShortConfirmation)
                            {
                                LongSignalWhileShort = false;
                            }
                            // With StopOppSignal 1, a short signal on an exit bar is suppressed.
                            // ClearLongPosition asks the long exits to drop LongPosition.
                            if (ExitBar > -1 && SRecord.StopOppSignal == 1 && ShortConfirmation && ExitBar == x)
                            {
                                ShortConfirmation = false;
                                RemoveOppApplyShort = true;
                                ClearLongPosition = true;
                                ClearShortPosition = false;
                            }
                            // StopOppSignal also suppresses a short signal for as long as a long
                            // is open.
                            if (ShortConfirmation && InTrade && SRecord.StopOppSignal == 1)
                            {
                                ShortConfirmation = false;
                                RemoveOppApplyShort = true;
                                ClearLongPosition = true;
                                ClearShortPosition = false;
                            }
                            if (!ShortSignalWhileLong)
                            {
                                RemoveOppApplyShort = false;
                            }
                            // With RemAndApplyOppSignal 1, the suppressed short signal is restored
                            // once no long is open.
                            if (!InTrade && SRecord.RemAndApplyOppSignal == 1 && RemoveOppApplyShort)
                            {
                                ShortConfirmation = true;
                                RemoveOppApplyShort = false;
                            }

                            // A pending short signal plus a 1 on the long exit row closes the long
                            // at EntryExitLine[1] outside the Ignorebetween window.
                            if (NoBuyExit == false && ShortConfirmation == true && InTrade == true && LongExit[LongExitPos][x] == 1 && connection != true)
                            {
                                ExitBar = x;
                                LineArray[LineExitPrice][ExitBar] = EntryExitLine[1][ExitBar];
                                // Long P&L is r_Qty times the exit minus EntryPrice. Example: 300
                                // units from 33 closed at 34 give 300.
                                temp_PLR_Amt = (r_Qty * (EntryExitLine[1][ExitBar] - EntryPrice));
                                LinePLieAmount = ((temp_PLR_Amt / DollarsInvested) * 100);
                                if (SRecord.ProfitType == 1)
                                {
                                    LineArray[LinePL][x] = LinePLieAmount - SRecord.RoundTripCost;
                                }
                                else
                                {
                                    LineArray[LinePL][x] = temp_PLR_Amt + RealizedPL - AmountInvested;
                                    RealizedPL = temp_PLR_Amt + RealizedPL - AmountInvested;
                                }
                                StrategyTradeRec[EntryHash].ExitDate = TradeDate[x];
                                StrategyTradeRec[EntryHash].ExitRate = Close[x];
                                StrategyTradeRec[EntryHash].Reason = SecondLabel.ToCharArray();
                                StrategyTradeRec[EntryHash].ReasonLength = (byte)SecondLabel.Length;
                                StrategyTradeRec[EntryHash].EndBarofTrade = x;
                                StrategyTradeRec[EntryHash].StopLoss = new StopLossRevisedRec(x, TradeDate[x], LineArray[LineEntryStop][x]);
                                if (StrategyTradeRec[EntryHash].CurrStopLoss == 0)
                                {
                                    StrategyTradeRec[EntryHash].StopLoss = new StopLossRevisedRec(x, TradeDate[x], LineArray[LineEntryStop][x - 1]);
                                }
                                var highOfTrade = High[x];
                                var lowOfTrade = Low[x];
                                if (StrategyTradeRec[EntryHash].HighOfTrade < highOfTrade)
                                {
                                    StrategyTradeRec[EntryHash].HighOfTrade = High[x];
                                }
                                if (StrategyTradeRec[EntryHash].LowOfTrade > lowOfTrade || StrategyTradeRec[EntryHash].LowOfTrade <= 0)
                                {
                                    StrategyTradeRec[EntryHash].LowOfTrade = Low[x];
                                }
                                TargetPrice = 0;
                                InitialStopLoss = 0;
                                InTrade = false;
                                LongConfirmation = false;
                                LongConfirmation2 = false;
                                LongReason = "Stopped";
                                TargetHit = false;
                                BreakEvenHit = false;
                                BreakEvenPremium = false;
                                StopHit = false;
                                TrailOnClose = false;
                                StoredStopLevel = 0;
                                MaxHoldBarsHit = false;
                                numberOfBarsInTrade = 0;
                                BreakEvenSet = false;
                                EntryPremium = 0;
                                TrailPremiumSet = false;
                            }
                            // In each branch below, a pending short signal while a long is open
                            // closes the long unless connection is true.
                            if (ShortConfirmation == true && InTrade == true)
                            {
                                // With a short indicator stop present, the Stop[1] versus Close
                                // comparison picks between two branches with the same steps.
                                if (NoRevExit == false)
                                {
                                    // Closes the long when the short stop level is above Close.
                                    if (Stop[1][x] > Close[x])
                                    {
                                        if (connection != true)
                                        {
                                            ExitBar = x;
                                            LineArray[LineExitPrice][ExitBar] = EntryExitLine[1][ExitBar];
                                            temp_PLR_Amt = (r_Qty * (EntryExitLine[1][ExitBar] - EntryPrice));
                                            LinePLieAmount = ((temp_PLR_Amt / DollarsInvested) * 100);
                                            if (SRecord.ProfitType == 1)
                                            {
                                                LineArray[LinePL][x] = LinePLieAmount - SRecord.RoundTripCost;
                                            }
                                            else
                                            {
                                                LineArray[LinePL][x] = temp_PLR_Amt + RealizedPL - AmountInvested;
                                                RealizedPL = temp_PLR_Amt + RealizedPL - AmountInvested;
                                            }
                                            StrategyTradeRec[EntryHash].ExitDate = TradeDate[x];
                                            StrategyTradeRec[EntryHash].ExitRate = Close[x];
                                            StrategyTradeRec[EntryHash].Reason = SecondLabel.ToCharArray();
                                            StrategyTradeRec[EntryHash].ReasonLength = (byte)SecondLabel.Length;
                                            StrategyTradeRec[EntryHash].EndBarofTrade = x;
                                            StrategyTradeRec[EntryHash].StopLoss = new StopLossRevisedRec(x, TradeDate[x], LineArray[LineEntryStop][x]);
                                            if (StrategyTradeRec[EntryHash].CurrStopLoss == 0)
                                            {
                                                StrategyTradeRec[EntryHash].StopLoss = new StopLossRevisedRec(x, TradeDate[x], LineArray[LineEntryStop][x - 1]);
                                            }
                                            var highOfTrade = High[x];
                                            var lowOfTrade = Low[x];
                                            if (StrategyTradeRec[EntryHash].HighOfTrade < highOfTrade)
                                            {
                                                StrategyTradeRec[EntryHash].HighOfTrade = High[x];
                                            }
                                            if (StrategyTradeRec[EntryHash].LowOfTrade > lowOfTrade || StrategyTradeRec[EntryHash].LowOfTrade <= 0)
                                            {
                                                StrategyTradeRec[EntryHash].LowOfTrade = Low[x];
                                            }
                                            TargetPrice = 0;
                                            InitialStopLoss = 0;
                                            InTrade = false;
                                            LongReason = "Stopped";
                                            LongConfirmation = false;
                                            LongConfirmation2 = false;
                                            TargetHit = false;
                                            BreakEvenHit = false;
                                            BreakEvenPremium = false;
                                            StopHit = false;
                                            TrailOnClose = false;
                                            StoredStopLevel = 0;
                                            MaxHoldBarsHit = false;
                                            numberOfBarsInTrade = 0;
                                            BreakEvenSet = false;
                                            EntryPremium = 0;
                                            TrailPremiumSet = false;
                                        }
                                    }
                                    else
                                    {
                                        if (connection != true)
                                        {
                                            ExitBar = x;
                                            LineArray[LineExitPrice][ExitBar] = EntryExitLine[1][ExitBar];
                                            temp_PLR_Amt = (r_Qty * (EntryExitLine[1][ExitBar] - EntryPrice));
                                            LinePLieAmount = ((temp_PLR_Amt / DollarsInvested) * 100);
                                            if (SRecord.ProfitType == 1)
                                            {
                                                LineArray[LinePL][x] = LinePLieAmount - SRecord.RoundTripCost;
                                            }
                                            else
                                            {
                                                LineArray[LinePL][x] = temp_PLR_Amt + RealizedPL - AmountInvested;
                                                RealizedPL = temp_PLR_Amt + RealizedPL - AmountInvested;
                                            }
                                            StrategyTradeRec[EntryHash].ExitDate = TradeDate[x];
                                            StrategyTradeRec[EntryHash].ExitRate = Close[x];
                                            StrategyTradeRec[EntryHash].Reason = SecondLabel.ToCharArray();
                                            StrategyTradeRec[EntryHash].ReasonLength = (byte)SecondLabel.Length;
                                            StrategyTradeRec[EntryHash].EndBarofTrade = x;
                                            StrategyTradeRec[EntryHash].StopLoss = new StopLossRevisedRec(x, TradeDate[x], LineArray[LineEntryStop][x]);
                                            if (StrategyTradeRec[EntryHash].CurrStopLoss == 0)
                                            {
                                                StrategyTradeRec[EntryHash].StopLoss = new StopLossRevisedRec(x, TradeDate[x], LineArray[LineEntryStop][x - 1]);
                                            }
                                            var highOfTrade = High[x];
                                            var lowOfTrade = Low[x];
                                            if (StrategyTradeRec[EntryHash].HighOfTrade < highOfTrade)
                                            {
                                                StrategyTradeRec[EntryHash].HighOfTrade = High[x];
                                            }
                                            if (StrategyTradeRec[EntryHash].LowOfTrade > lowOfTrade || StrategyTradeRec[EntryHash].LowOfTrade <= 0)
                                            {
                                                StrategyTradeRec[EntryHash].LowOfTrade = Low[x];
                                            }
                                            TargetPrice = 0;
                                            InitialStopLoss = 0;
                                            InTrade = false;
                                            LongReason = "Stopped";
                                            LongConfirmation = false;
                                            LongConfirmation2 = false;
                                            TargetHit = false;
                                            BreakEvenHit = false;
                                            BreakEvenPremium = false;
                                            StopHit = false;
                                            TrailOnClose = false;
                                            StoredStopLevel = 0;
                                            MaxHoldBarsHit = false;
                                            numberOfBarsInTrade = 0;
                                            BreakEvenSet = false;
                                            EntryPremium = 0;
                                            TrailPremiumSet = false;
                                        }
                                    }
                                }
                                else
                                {
                                    // Without a short indicator stop, the pending short signal
                                    // closes the long outside the Ignorebetween window.
                                    if (connection != true)
                                    {
                                        ExitBar = x;
                                        LineArray[LineExitPrice][ExitBar] = EntryExitLine[1][ExitBar];
                                        temp_PLR_Amt = (r_Qty * (EntryExitLine[1][ExitBar] - EntryPrice));
                                        LinePLieAmount = ((temp_PLR_Amt / DollarsInvested) * 100);
                                        if (SRecord.ProfitType == 1)
                                        {
                                            LineArray[LinePL][x] = LinePLieAmount - SRecord.RoundTripCost;
                                        }
                                        else
                                        {
                                            LineArray[LinePL][x] = temp_PLR_Amt + RealizedPL - AmountInvested;
                                            RealizedPL = temp_PLR_Amt + RealizedPL - AmountInvested;
                                        }
                                        StrategyTradeRec[EntryHash].ExitDate = TradeDate[x];
                                        StrategyTradeRec[EntryHash].ExitRate = Close[x];
                                        StrategyTradeRec[EntryHash].Reason = SecondLabel.ToCharArray();
                                        StrategyTradeRec[EntryHash].ReasonLength = (byte)SecondLabel.Length;
                                        StrategyTradeRec[EntryHash].EndBarofTrade = x;
                                        StrategyTradeRec[EntryHash].StopLoss = new StopLossRevisedRec(x, TradeDate[x], LineArray[LineEntryStop][x]);
                                        if (StrategyTradeRec[EntryHash].CurrStopLoss == 0)
                                        {
                                            StrategyTradeRec[EntryHash].StopLoss = new StopLossRevisedRec(x, TradeDate[x], LineArray[LineEntryStop][x - 1]);
                                        }
                                        var highOfTrade = High[x];
                                        var lowOfTrade = Low[x];
                                        if (StrategyTradeRec[EntryHash].HighOfTrade < highOfTrade)
                                        {
                                            StrategyTradeRec[EntryHash].HighOfTrade = High[x];
                                        }
                                        if (StrategyTradeRec[EntryHash].LowOfTrade > lowOfTrade || StrategyTradeRec[EntryHash].LowOfTrade <= 0)
                                        {
                                            StrategyTradeRec[EntryHash].LowOfTrade = Low[x];
                                        }
                                        TargetPrice = 0;
                                        InitialStopLoss = 0;
                                        InTrade = false;
                                        LongReason = "Stopped";
                                        LongConfirmation = false;
                                        LongConfirmation2 = false;
                                        TargetHit = false;
                                        BreakEvenHit = false;
                                        BreakEvenPremium = false;
                                        StopHit = false;
                                        TrailOnClose = false;
                                        StoredStopLevel = 0;
                                        MaxHoldBarsHit = false;
                                        numberOfBarsInTrade = 0;
                                        BreakEvenSet = false;
                                        TrailPremiumSet = false;
                                        EntryPremium = 0;
                                    }
                                }
                            }
                            // Short entry fires for a pending short signal confirmed by the
                            // confirmation row (or unconfirmed when that input is missing), or for
                            // a forced re-entry.
                            if ((ShortConfirmation && !ShortConfirmation2 && ((!NoSellConf && ShortConfirm[ShortConfPos][x] == 1) || NoSellConf)) || ShortFlip)
                            {
                                ShortFlip = false;
                                // Entry is refused when HighArr is already above the short
                                // indicator stop.
                                if (NoRevExit == false && SRecord.IgnoreIndicatorStop == 0 && HighArr[x] > Stop[1][x])
                                {
                                    LineArray[LinePL][x] = RealizedPL - AmountInvested;
                                    ShortConfirmation = false;
                                    continue;
                                }
                                #region Check For NoNewPosBfr
                                // With FChartPeriod '7' and flat, a bar at or before
                                // NoNewPosBfrTime cannot open a short.
                                if (SRecord.NoNewPosBfr == 1 && FChartPeriod == '7' && SRevInTrade == false && InTrade == false)
                                {
                                    SessionTime = IntellectExtensions.ToDateTime(TradeDate[x]);
                                    var End_SessionTime5 = IntellectExtensions.ToDateTime(SRecord.NoNewPosBfrTime);
                                    if (SessionTime.TimeOfDay <= End_SessionTime5.TimeOfDay)
                                    {
                                        LineArray[LinePL][x] = LineArray[LinePL][x - 1];
                                        ShortConfirmation = false;
                                        continue;
                                    }
                                }
                                #endregion
                                #region Check For NoNewPosAftr
                                // A bar at or after NoNewPosAftrTime cannot open a short when
                                // flat.
                                if (SRecord.NoNewPosAftr == 1 && FChartPeriod == '7' && SRevInTrade == false && InTrade == false)
                                {
                                    SessionTime = IntellectExtensions.ToDateTime(TradeDate[x]);
                                    var End_SessionTime5 = IntellectExtensions.ToDateTime(SRecord.NoNewPosAftrTime);
                                    if (SessionTime.TimeOfDay >= End_SessionTime5.TimeOfDay)
                                    {
                                        LineArray[LinePL][x] = LineArray[LinePL][x - 1];
                                        ShortConfirmation = false;
                                        continue;
                                    }
                                }
                                #endregion
                                #region Check For Ignore Between
                                // Short entries inside the Ignorebetween window are refused.
                                if (SRecord.IgnorebetweenTime == 1 && FChartPeriod == '7')
                                {
                                    SessionTime = IntellectExtensions.ToDateTime(TradeDate[x]);
                                    var Start_SessionTime3 = IntellectExtensions.ToDateTime(SRecord.IgnorebetweenfromTime);
                                    var End_SessionTime3 = IntellectExtensions.ToDateTime(SRecord.IgnorebetweentoTime);
                                    if (SessionTime.TimeOfDay >= Start_SessionTime3.TimeOfDay && SessionTime.TimeOfDay <= End_SessionTime3.TimeOfDay)
                                    {
                                        LineArray[LinePL][x] = LineArray[LinePL][x - 1];
                                        ShortConfirmation = false;
                                        continue;
                                    }
                                }
                                #endregion
                                // The short is taken; management starts on the next bar because
                                // this block ends with continue.
                                ShortConfirmation2 = true;
                                SRevInTrade = true;
                                // EntryBar is capped at the last bar of the series, just as on the
                                // long side.
                                EntryBar = Math.Min(x + SRecord.EntryDelay, Close.Length - 1);
                                // EntryRate 1 lowers the entry line by Slippage percent, floored
                                // at the fill bar's low. Example: 50 at 0.4% gives 49.8, floored
                                // at a low of 49.9.
                                if (SRecord.EntryRate == 1)
                                {
                                    EntryPrice = EntryExitLine[0][EntryBar];
                                    EntryRash = (EntryPrice * SRecord.Slippage) / 100;
                                    EntryPrice = EntryPrice - EntryRash;
                                    if (EntryPrice < Low[EntryBar])
                                    {
                                        EntryPrice = Low[EntryBar];
                                    }
                                }
                                else
                                {
                                    EntryPrice = Close[EntryBar];
                                }

                                EntryPremium = EntryPrice;

                                // A short's stop sits above entry and its target below. Example in
                                // points: entry 50, EntryStop 1, StopIncr 0 and Target 2 give stop
                                // 51 and target 48.
                                if (SRecord.StopType == 0)
                                {
                                    if (SRecord.EntryStop != 0)
                                    {
                                        StopLevel = EntryPrice + SRecord.EntryStop + SRecord.StopIncr;
                                    }

                                    if (SRecord.Target != 0)
                                    {
                                        TargetPrice = EntryPrice - SRecord.Target;
                                    }
                                }
                                else
                                {
                                    if (SRecord.EntryStop != 0)
                                    {
                                        // Percent example: entry 200 with EntryStop 2 gives stop
                                        // 204, and Target 5 gives 190.
                                        StopLevel = EntryPrice + (SRecord.EntryStop * EntryPrice / 100) + (SRecord.StopIncr * EntryPrice / 100);
                                    }

                                    if (SRecord.Target != 0)
                                    {
                                        TargetPrice = EntryPrice - (SRecord.Target * EntryPrice / 100);
                                    }
                                }

                                // Risk sizing uses ShortPosRisk with the same NearQty rounding as
                                // longs.
                                if (SRecord.RiskPos == 1)
                                {
                                    if (SRecord.StopType == 0)
                                    {
                                        r_Qty = Convert.ToInt32(Math.Truncate((double)(SRecord.ShortPosRisk / SRecord.EntryStop)));
                                        if (SRecord.NearQty != 1)
                                        {
                                            r_Qty = r_Qty - (r_Qty % SRecord.NearQty);
                                        }
                                    }
                                    else
                                    {
                                        r_Qty = Convert.ToInt32(Math.Truncate((double)(SRecord.ShortPosRisk / (SRecord.EntryStop * EntryPrice / 100))));
                                        if (SRecord.NearQty != 1)
                                        {
                                            r_Qty = r_Qty - (r_Qty % SRecord.NearQty);
                                        }
                                    }
                                }
                                else
                                {
                                    if (SRecord.FixdQty == 1)
                                    {
                                        r_Qty = SRecord.Qty * MinLotQty;
                                    }
                                    else
                                    {
                                        // Amount sizing uses ShortAmount; with FixdQty 1 the long
                                        // and short sizes match.
                                        r_Qty = Convert.ToInt32(Math.Truncate((double)(SRecord.ShortAmount / EntryPrice)));
                                        if (SRecord.NearQty != 1)
                                        {
                                            r_Qty = r_Qty - (r_Qty % SRecord.NearQty);
                                        }
                                    }
                                }
                                // The capital base is computed as for longs; DefaultOffset is not
                                // set here.
                                DollarsInvested = r_Qty * EntryPrice;

                                if (SRecord.AddPL == 1)
                                {
                                    DollarsInvested = DollarsInvested + RealizedPL;
                                }

                                AmountInvested = DollarsInvested * SRecord.RoundTripCost / 100;

                                // Unlike the long entry, the stop and target lines are written
                                // only when EntryStop or Target is nonzero.
                                LineArray[LineEntryPrice][EntryBar] = EntryPrice;

                                if (SRecord.EntryStop != 0)
                                {
                                    LineArray[LineExitStop][EntryBar] = StopLevel;
                                }

                                if (SRecord.Target != 0)
                                {
                                    LineArray[LineTarget][EntryBar] = TargetPrice;
                                }

                                LineArray[LineQty][EntryBar] = r_Qty;
                                LineArray[LinePL][EntryBar] = RealizedPL - AmountInvested;
                                // The loss streak counter is updated as on a long entry.
                                if (RealizedPL < 0)
                                {
                                    StopOutBar = StopOutBar + 1;
                                }
                                else
                                {
                                    StopOutBar = 0;
                                }

                                // Appends the short trade's record.
                                EntryHash++;
                                Array.Resize(ref StrategyTradeRec, EntryHash + 1);
                                StrategyTradeRec[EntryHash].TradeNo = EntryHash + 1;
                                StrategyTradeRec[EntryHash].TradeType = 1;
                                StrategyTradeRec[EntryHash].Qty = r_Qty;
                                StrategyTradeRec[EntryHash].EntryRate = EntryPrice;
                                StrategyTradeRec[EntryHash].EntryDate = TradeDate[x];
                                StrategyTradeRec[EntryHash].HighOfTrade = EntryPrice;
                                StrategyTradeRec[EntryHash].LowOfTrade = EntryPrice;
                                // The entry stop shown is the lower of StopLevel and Stop[1] at
                                // EntryBar when both exist, written at x. Example: StopLevel 51
                                // and Stop[1] 51.4 give 51.
                                if (NoRevExit == false && SRecord.EntryStop != 0)
                                {
                                    if (StopLevel < Stop[1][EntryBar])
                                    {
                                        LineArray[LineEntryStop][x] = StopLevel;
                                        StrategyTradeRec[EntryHash].EntryStop = StopLevel;
                                        StrategyTradeRec[EntryHash].StopLoss = new StopLossRevisedRec(x, TradeDate[x], StopLevel);
                                    }
                                    else
                                    {
                                        LineArray[LineEntryStop][x] = Stop[1][EntryBar];
                                        StrategyTradeRec[EntryHash].EntryStop = Stop[1][EntryBar];
                                        StrategyTradeRec[EntryHash].StopLoss = new StopLossRevisedRec(x, TradeDate[x], Stop[1][EntryBar]);
                                    }
                                }
                                else if (NoRevExit)
                                {
                                    LineArray[LineEntryStop][x] = StopLevel;
                                    StrategyTradeRec[EntryHash].EntryStop = StopLevel;
                                    StrategyTradeRec[EntryHash].StopLoss = new StopLossRevisedRec(x, TradeDate[x], StopLevel);
                                }
                                else if (SRecord.EntryStop == 0)
                                {
                                    LineArray[LineEntryStop][x] = Stop[1][EntryBar];
                                    StrategyTradeRec[EntryHash].EntryStop = Stop[1][EntryBar];
                                    StrategyTradeRec[EntryHash].StopLoss = new StopLossRevisedRec(x, TradeDate[x], Stop[1][EntryBar]);
                                }
                                // IgnoreIndicatorStop 1 overrides the choice with StopLevel.
                                if (SRecord.IgnoreIndicatorStop == 1)
                                {
                                    LineArray[LineEntryStop][x] = StopLevel;
                                    StrategyTradeRec[EntryHash].EntryStop = StopLevel;
                                    StrategyTradeRec[EntryHash].StopLoss = new StopLossRevisedRec(x, TradeDate[x], StopLevel);
                                }
                                // The exit fields track open bars while the reason stays
                                // SettingKeyTen.
                                StrategyTradeRec[EntryHash].ExitDate = TradeDate[x];
                                StrategyTradeRec[EntryHash].ExitRate = Close[x];
                                StrategyTradeRec[EntryHash].Reason = SettingKeyTen.ToCharArray();
                                StrategyTradeRec[EntryHash].ReasonLength = (byte)SettingKeyTen.Length;
                                StrategyTradeRec[EntryHash].StartBarofTrade = x;
                                // Entering a short clears the long flags and InTrade.
                                LongConfirmation = false;
                                LongConfirmation2 = false;
                                InTrade = false;
                                continue;
                            }
                            // Short management, in the same order as for longs.
                            if (ShortConfirmation == true && ShortConfirmation2 == true)
                            {
                                // Break-even lowers the stop to BreakEvenBase minus BreakEvenStop
                                // risk multiples. Example: base 51, risk 1 and BreakEvenStop 1
                                // give 50.
                                if (!BreakEvenSet && BreakEvenPremium == true)
                                {
                                    StopLevel = BreakEvenBase - (StoredStopLevel * SRecord.BreakEvenStop);
                                    BreakEvenHit = true;
                                    BreakEvenPremium = false;
                                    BreakEvenSet = true;
                                }

                                // Trailing lowers the stop to the anchor plus the trail distance,
                                // and the previous bar's stop is a ceiling. Example: anchor 44
                                // with TrailStop 2 points gives 46.
                                if (SRecord.TrailStop != 0 && TrailOnClose == true)
                                {
                                    if (SRecord.StopType == 0)
                                    {
                                        if (StopLevel > (TrailMaxHigh + SRecord.TrailStop))
                                        {
                                            StopLevel = TrailMaxHigh + SRecord.TrailStop;
                                        }
                                        if (StopLevel > LineArray[LineExitStop][x - 1])
                                        {
                                            StopLevel = LineArray[LineExitStop][x - 1];
                                        }
                                    }
                                    else if (SRecord.StopType == 1)
                                    {
                                        if (StopLevel > (TrailMaxHigh + (SRecord.TrailStop * TrailMaxHigh / 100)))
                                        {
                                            StopLevel = TrailMaxHigh + (SRecord.TrailStop * TrailMaxHigh / 100);
                                        }
                                        if (StopLevel > LineArray[LineExitStop][x - 1])
                                        {
                                            StopLevel = LineArray[LineExitStop][x - 1];
                                        }
                                    }
                                    else if (SRecord.TrailTillBe == 1)
                                    {
                                        // With TrailTillBe 1, trailing stops once the previous
                                        // stop is at or below the entry line.
                                        if (TrailPremiumSet == false)
                                        {
                                            if (StopLevel > (TrailMaxHigh + (SRecord.TrailStop * (SRecord.EntryStop * EntryPrice / 100))))
                                            {
                                                StopLevel = TrailMaxHigh + (SRecord.TrailStop * (SRecord.EntryStop * EntryPrice / 100));
                                            }
                                            if (StopLevel > LineArray[LineExitStop][x - 1])
                                            {
                                                StopLevel = LineArray[LineExitStop][x - 1];
                                            }
                                            if (LineArray[LineExitStop][x - 1] <= EntryExitLine[0][EntryBar])
                                            {
                                                TrailPremiumSet = true;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // The distance switches to TrailStopBE risk multiples once
                                        // the previous stop reaches the entry line.
                                        if (LineArray[LineExitStop][x - 1] <= EntryExitLine[0][EntryBar])
                                        {
                                            if (StopLevel > (TrailMaxHigh + (SRecord.TrailStopBE * (SRecord.EntryStop * EntryPrice / 100))))
                                            {
                                                StopLevel = TrailMaxHigh + (SRecord.TrailStopBE * (SRecord.EntryStop * EntryPrice / 100));
                                            }
                                            if (StopLevel > LineArray[LineExitStop][x - 1])
                                            {
                                                StopLevel = LineArray[LineExitStop][x - 1];
                                            }
                                        }
                                        else
                                        {
                                            if (StopLevel > (TrailMaxHigh + (SRecord.TrailStop * (SRecord.EntryStop * EntryPrice / 100))))
                                            {
                                                StopLevel = TrailMaxHigh + (SRecord.TrailStop * (SRecord.EntryStop * EntryPrice / 100));
                                            }
                                            if (StopLevel > LineArray[LineExitStop][x - 1])
                                            {
                                                StopLevel = LineArray[LineExitStop][x - 1];
                                            }
                                        }
                                    }
                                    // Each trailing step needs a new trigger hit.
                                    TrailOnClose = false;
                                }
                                // The target is hit when LowArr reaches TargetPrice, unless a
                                // Target_Trend continuation is running.
                                if (SRecord.Target != 0 && LowArr[x] <= TargetPrice && !Trendshortclosecontrol)
                                {
                                    ExitBar = x;
                                    TargetHit = true;
                                }
                                // The stop is hit when HighArr reaches StopLevel.
                                if (SRecord.EntryStop != 0 && HighArr[x] >= StopLevel)
                                {
                                    ExitBar = x;
                                    StopHit = true;
                                }
                                #region Indicator Stop Check
                                // Same rules as the long side for whether the short indicator stop
                                // applies.
                                if (SRecord.AddBreakEven == 1)
                                {
                                    UseIndicatorStopShort = true;
                                    if (SRecord.IgnoreIndicatorStop == 1)
                                    {
                                        UseIndicatorStopShort = false;
                                        if (BreakEvenHit == true)
                                        {
                                            UseIndicatorStopShort = true;
                                        }
                                    }
                                }
                                else
                                {
                                    UseIndicatorStopShort = true;
                                }
                                // Works out the short indicator stop level for this bar.
                                if (UseIndicatorStopShort == true && NoRevExit == false)
                                {
                                    // Starts from the lower of this bar's and the previous bar's
                                    // Stop[1], then only lowers. Example: previous 52 and current
                                    // 52.4 give 52.
                                    if (InitialStopLoss == 0)
                                    {
                                        if (Stop[1][x] > Stop[1][x - 1])
                                        {
                                            InitialStopLoss = Stop[1][x - 1];
                                        }
                                        else
                                        {
                                            InitialStopLoss = Stop[1][x];
                                        }
                                    }
                                    else if (InitialStopLoss > Stop[1][x])
                                    {
                                        InitialStopLoss = Stop[1][x];
                                    }

                                    // A high at or above the level triggers the short indicator
                                    // stop exit.
                                    if (HighArr[x] >= InitialStopLoss)
                                    {
                                        ExitBar = x;
                                        RevStopHitShort = true;
                                    }
                                }
                                #endregion
                                // A 1 on the short exit row books the exit now, priced at ExitBar,
                                // ExitDelay bars ahead.
                                if (!NoSellExit && ShortExit[ShortExitPos][x] == 1)
                                {
                                    ExitBar = x + SRecord.ExitDelay;
                                    ShortExitNow = true;
                                }
                                #region Set Indicator Stop
                                // Short risk distance, chosen the same way as the long one but
                                // from Stop[1].
                                if (NoRevExit == false && SRecord.EntryStop != 0)
                                {
                                    if (SRecord.IgnoreIndicatorStop == 0)
                                    {
                                        if (SRecord.StopType == 0)
                                        {
                                            StoredStopLevel = Math.Min(Math.Abs(EntryExitLine[0][EntryBar] - Stop[1][EntryBar]), SRecord.EntryStop);
                                        }
                                        else
                                        {
                                            StoredStopLevel = Math.Min(Math.Abs(EntryExitLine[0][EntryBar] - Stop[1][EntryBar]), (SRecord.EntryStop * EntryExitLine[0][EntryBar] / 100));
                                        }
                                    }
                                    else
                                    {
                                        if (SRecord.StopType == 0)
                                        {
                                            StoredStopLevel = SRecord.EntryStop;
                                        }
                                        else
                                        {
                                            StoredStopLevel = SRecord.EntryStop * EntryExitLine[0][EntryBar] / 100;
                                        }
                                    }
                                }
                                else if (NoRevExit)
                                {
                                    if (SRecord.StopType == 0)
                                    {
                                        StoredStopLevel = SRecord.EntryStop;
                                    }
                                    else
                                    {
                                        StoredStopLevel = SRecord.EntryStop * EntryExitLine[0][EntryBar] / 100;
                                    }
                                }
                                else if (SRecord.EntryStop == 0)
                                {
                                    // Without EntryStop, the risk is the indicator's distance
                                    // above the entry line.
                                    StoredStopLevel = Stop[1][EntryBar] - EntryExitLine[0][EntryBar];
                                }
                                else
                                {
                                    SRecord.AddBreakEven = 0;
                                }
                                #endregion
                                #region Calculate BreakEven
                                // Break-even for a short triggers below the entry line. Example:
                                // 50 - 1 × 1.5 gives 48.5.
                                if (SRecord.AddBreakEven == 1 && BreakEvenSet == false)
                                {
                                    GlobalTrailMaxHigh = EntryExitLine[0][EntryBar] - (StoredStopLevel * SRecord.BreakEvenTrigger);
                                    GlobalTrailMaxHigh = (float)Math.Round((double)GlobalTrailMaxHigh, Dcml);
                                    // On a hit, the base is the lower of the line stop and Stop[1]
                                    // when both apply.
                                    if (LowArr[x] <= GlobalTrailMaxHigh)
                                    {
                                        GlobalTrailMaxHigh = LowArr[x];
                                        BreakEvenPremium = true;
                                        if (NoRevExit == false && SRecord.EntryStop != 0)
                                        {
                                            if (SRecord.IgnoreIndicatorStop == 0)
                                            {
                                                BreakEvenBase = Math.Min(LineArray[LineExitStop][EntryBar], Stop[1][EntryBar]);
                                            }
                                            else
                                            {
                                                BreakEvenBase = LineArray[LineExitStop][EntryBar];
                                            }
                                        }
                                        else if (NoRevExit)
                                        {
                                            BreakEvenBase = LineArray[LineExitStop][EntryBar];
                                        }
                                        else if (SRecord.EntryStop == 0)
                                        {
                                            BreakEvenBase = Stop[1][EntryBar];
                                        }
                                    }
                                }
                                #endregion
                                // Trailing may wait for break-even, just as on the long side.
                                if (SRecord.AddBreakEven == 1)
                                {
                                    TrailCondition = true;
                                    if (SRecord.AddTrialStopAfterBreakeven == 1)
                                    {
                                        TrailCondition = false;
                                        if (BreakEvenHit == true)
                                        {
                                            TrailCondition = true;
                                        }
                                    }
                                }
                                else
                                {
                                    TrailCondition = true;
                                }
                                // The short trail trigger lies below the entry line. Example: 50
                                // with 3 points gives 47.
                                if (TrailCondition == true && SRecord.TrailTrigger != 0)
                                {
                                    if (SRecord.StopType == 0)
                                    {
                                        TrailMaxHigh = EntryExitLine[0][EntryBar] - SRecord.TrailTrigger;
                                    }
                                    else if (SRecord.StopType == 1)
                                    {
                                        TrailMaxHigh = EntryExitLine[0][EntryBar] - (SRecord.TrailTrigger * EntryExitLine[0][EntryBar] / 100);
                                    }
                                    else if (SRecord.TrailTillBe == 1)
                                    {
                                        if (TrailPremiumSet == false)
                                        {
                                            TrailMaxHigh = EntryPremium - (SRecord.TrailTrigger * (SRecord.EntryStop * EntryPrice / 100));
                                        }
                                    }
                                    else
                                    {
                                        TrailMaxHigh = EntryPremium - (SRecord.TrailTrigger * (SRecord.EntryStop * EntryPrice / 100));
                                    }

                                    TrailMaxHigh = (float)Math.Round((double)TrailMaxHigh, Dcml);
                                    // On a hit the anchor becomes this bar's low.
                                    if (LowArr[x] <= TrailMaxHigh)
                                    {
                                        TrailMaxHigh = LowArr[x];
                                        EntryPremium = EntryExitLine[0][x];
                                        TrailOnClose = true;
                                    }
                                }
                                // Ends a short Target_Trend continuation when it is stopped or
                                // exits.
                                if (SRecord.Target_Trend == 1 && SRevInTrade == true && (StopHit || RevStopHitShort || ShortExitNow) && Trendshortclosecontrol == true)
                                {
                                    Trendshortclosecontrol = false;
                                    TrendshortcloseBool = false;
                                }
                                // Open P&L of the short is marked at the bar's high. Example: 100
                                // units from 50 with a high of 51 give -100.
                                temp_PLR_Amt = (r_Qty * (EntryPrice - HighArr[x]));
                                LinePLieAmount = ((temp_PLR_Amt / DollarsInvested) * 100);
                                // The stop is capped at the previous bar's stop once that bar is
                                // the entry bar or later (with an entry delay the bars before it
                                // hold no stop of this trade).
                                StopLevel = StopLevel - SRecord.StopIncr;
                                if (x > EntryBar && StopLevel > LineArray[LineExitStop][x - 1])
                                {
                                    StopLevel = LineArray[LineExitStop][x - 1];
                                }
                                LineArray[LineExitStop][x] = StopLevel;
                                LineArray[LineTarget][x] = TargetPrice;
                                // A negative quantity marks the line as short.
                                LineArray[LineQty][x] = -r_Qty;

                                // Running short P&L is written only while the record shows the
                                // entry reason.
                                if (new string(StrategyTradeRec[EntryHash].Reason, 0, StrategyTradeRec[EntryHash].ReasonLength) == SettingKeyTen)
                                {
                                    if (SRecord.ProfitType == 1)
                                    {
                                        LineArray[LinePL][x] = LinePLieAmount - SRecord.RoundTripCost;
                                    }
                                    else
                                    {
                                        LineArray[LinePL][x] = temp_PLR_Amt + RealizedPL - AmountInvested;
                                    }
                                }
                                // Same maximum-hold count as for longs.
                                numberOfBarsInTrade = numberOfBarsInTrade + 1;
                                if (numberOfBarsInTrade >= SRecord.MaxHoldBars)
                                {
                                    MaxHoldBarsHit = true;
                                    ExitBar = x;
                                }

                                // The line shows the lower of StopLevel and the indicator stop, or
                                // StopLevel while InitialStopLoss is 0.
                                if (NoRevExit == false && SRecord.EntryStop != 0)
                                {
                                    if (StopLevel < InitialStopLoss || InitialStopLoss == 0)
                                    {
                                        LineArray[LineEntryStop][x] = StopLevel;
                                    }
                                    else
                                    {
                                        LineArray[LineEntryStop][x] = InitialStopLoss;
                                    }
                                }
                                else if (NoRevExit)
                                {
                                    LineArray[LineEntryStop][x] = StopLevel;
                                }
                                else if (SRecord.EntryStop == 0)
                                {
                                    LineArray[LineEntryStop][x] = InitialStopLoss;
                                }

                                // CloseAtTime forces a short exit with ExitDelay.
                                if (SRecord.CloseAllPos == 1 && FChartPeriod == '7')
                                {
                                    SessionTime = IntellectExtensions.ToDateTime(TradeDate[x]);
                                    var End_SessionTime6 = IntellectExtensions.ToDateTime(SRecord.CloseAtTime);
                                    if (SessionTime.TimeOfDay >= End_SessionTime6.TimeOfDay)
                                    {
                                        ExitBar = x + SRecord.ExitDelay;
                                        ShortExitNow = true;
                                    }
                                }

                                // Widens the short record's high and low.
                                if (EntryHash > -1)
                                {
                                    var highOfTrade = High[x];
                                    var lowOfTrade = Low[x];
                                    if (new string(StrategyTradeRec[EntryHash].Reason, 0, StrategyTradeRec[EntryHash].ReasonLength) == SettingKeyTen)
                                    {
                                        if (StrategyTradeRec[EntryHash].HighOfTrade < highOfTrade)
                                        {
                                            StrategyTradeRec[EntryHash].HighOfTrade = High[x];
                                        }
                                        if (StrategyTradeRec[EntryHash].LowOfTrade > lowOfTrade || StrategyTradeRec[EntryHash].LowOfTrade <= 0)
                                        {
                                            StrategyTradeRec[EntryHash].LowOfTrade = Low[x];
                                        }
                                    }
                                }

                                // Inside the Ignorebetween window, the short triggers are
                                // discarded.
                                if (SRecord.IgnorebetweenTime == 1 && FChartPeriod == '7')
                                {
                                    SessionTime = IntellectExtensions.ToDateTime(TradeDate[x]);
                                    var Start_SessionTime3 = IntellectExtensions.ToDateTime(SRecord.IgnorebetweenfromTime);
                                    var End_SessionTime3 = IntellectExtensions.ToDateTime(SRecord.IgnorebetweentoTime);
                                    if (SessionTime.TimeOfDay >= Start_SessionTime3.TimeOfDay && SessionTime.TimeOfDay <= End_SessionTime3.TimeOfDay)
                                    {
                                        TargetHit = false;
                                        StopHit = false;
                                        RevStopHitShort = false;
                                        ShortExitNow = false;
                                    }
                                }
                            }
                            // Moves an open record's exit fields to this bar.
                            if (x <= EntryExitLine[0].Length && EntryHash != -1 && new string(StrategyTradeRec[EntryHash].Reason, 0, StrategyTradeRec[EntryHash].ReasonLength) == SettingKeyTen)
                            {
                                StrategyTradeRec[EntryHash].ExitDate = TradeDate[x];
                                StrategyTradeRec[EntryHash].ExitRate = Close[x];
                                StrategyTradeRec[EntryHash].StopLoss = new StopLossRevisedRec(x, TradeDate[x], LineArray[LineEntryStop][x]);
                                StrategyTradeRec[EntryHash].EndBarofTrade = x;
                                if (TradeDate[x] == 0)
                                {
                                    StrategyTradeRec[EntryHash].ExitDate = TradeDate[x - 1];
                                }
                                if (Close[x] == 0)
                                {
                                    StrategyTradeRec[EntryHash].ExitRate = Close[x - 1];
                                }
                            }
                            // Short target exit; the first triggered block wins, as on the long
                            // side.
                            if (TargetHit)
                            {
                                if (SRecord.Target_Trend == 1)
                                {
                                    Trendshortclosecontrol = true;
                                }
                                // The short target uses SettingsLow_Combo for a close fill, and
                                // the short stop exits use SettingsHigh_Combo.
                                if (SRecord.SettingsLow_Combo == 2)
                                {
                                    LineArray[LineExitPrice][ExitBar] = Close[ExitBar];
                                    temp_PLR_Amt = (r_Qty * (EntryPrice - Close[ExitBar]));
                                    LinePLieAmount = ((temp_PLR_Amt / DollarsInvested) * 100);
                                    if (SRecord.ProfitType == 1)
                                    {
                                        LineArray[LinePL][x] = LinePLieAmount - SRecord.RoundTripCost;
                                    }
                                    else
                                    {
                                        LineArray[LinePL][x] = temp_PLR_Amt + RealizedPL - AmountInvested;
                                        RealizedPL = temp_PLR_Amt + RealizedPL - AmountInvested;
                                    }
                                    StrategyTradeRec[EntryHash].ExitDate = TradeDate[x];
                                    StrategyTradeRec[EntryHash].ExitRate = Close[ExitBar];
                                }
                                else
                                {
                                    LineArray[LineExitPrice][ExitBar] = TargetPrice;
                                    temp_PLR_Amt = (r_Qty * (EntryPrice - TargetPrice));
                                    LinePLieAmount = ((temp_PLR_Amt / DollarsInvested) * 100);
                                    if (SRecord.ProfitType == 1)
                                    {
                                        LineArray[LinePL][x] = LinePLieAmount - SRecord.RoundTripCost;
                                    }
                                    else
                                    {
                                        LineArray[LinePL][x] = temp_PLR_Amt + RealizedPL - AmountInvested;
                                        RealizedPL = temp_PLR_Amt + RealizedPL - AmountInvested;
                                    }
                                    StrategyTradeRec[EntryHash].ExitDate = TradeDate[x];
                                    StrategyTradeRec[EntryHash].ExitRate = TargetPrice;
                                }
                                StrategyTradeRec[EntryHash].Reason = SettingKeyThree.ToCharArray();
                                StrategyTradeRec[EntryHash].ReasonLength = (byte)SettingKeyThree.Length;
                                StrategyTradeRec[EntryHash].EndBarofTrade = x;
                                StrategyTradeRec[EntryHash].StopLoss = new StopLossRevisedRec(x, TradeDate[x], LineArray[LineEntryStop][x]);
                                TargetPrice = 0;
                                ShortConfirmation = false;
                                ShortConfirmation2 = false;
                                TargetHit = false;
                                StopHit = false;
                                RevStopHitShort = false;
                                ShortExitNow = false;
                                // Break-even and trail state survive only for a Target_Trend
                                // continuation.
                                if (Trendshortclosecontrol != true)
                                {
                                    BreakEvenHit = false;
                                    BreakEvenPremium = false;
                                    BreakEvenSet = false;
                                    TrailOnClose = false;
                                    TrailPremiumSet = false;
                                    InitialStopLoss = 0;
                                    EntryPremium = 0;
                                    StoredStopLevel = 0;
                                }
                                LongConfirmation = false;
                                LongConfirmation2 = false;
                                MaxHoldBarsHit = false;
                                numberOfBarsInTrade = 0;
                                SRevInTrade = false;
                                LongReason = "Sig_Reverse";
                                // ShortPosition is kept under Target_Trend unless
                                // ClearShortPosition asks for a reset; otherwise it is reset.
                                if (SRecord.Target_Trend == 1)
                                {
                                    if (ClearShortPosition)
                                    {
                                        ShortPosition = -1;
                                    }
                                }
                                else
                                {
                                    ShortPosition = -1;
                                }
                                ClearShortPosition = false;
                                // With RemAndApplyOppSignal 1 and a long signal suppressed on this
                                // bar, the bar is replayed. The long side then runs again with the
                                // short closed and can apply it.
                                if (!SRevInTrade && SRecord.RemAndApplyOppSignal == 1 && RemoveOppApply)
                                {
                                    RepeatBar = true;
                                }
                                // Restores the short for a Target_Trend continuation.
                                if (Trendshortclosecontrol == true)
                                {
                                    ShortConfirmation = true;
                                    ShortConfirmation2 = true;
                                    SRevInTrade = true;
                                }
                            }
                            // Stop exit of the short.
                            if (StopHit)
                            {
                                if (TrendshortcloseBool)
                                {
                                    // SettingsHigh_Combo 2 fills at ExitBar's close; otherwise the
                                    // fill is StopLevel. Example: 100 units from 50 stopped at 51
                                    // give -100.
                                    if (SRecord.SettingsHigh_Combo == 2)
                                    {
                                        LineArray[LineExitPrice][ExitBar] = Close[ExitBar];
                                        temp_PLR_Amt = (r_Qty * (EntryPrice - Close[ExitBar]));
                                        LinePLieAmount = ((temp_PLR_Amt / DollarsInvested) * 100);
                                        if (SRecord.ProfitType == 1)
                                        {
                                            LineArray[LinePL][x] = LinePLieAmount - SRecord.RoundTripCost;
                                        }
                                        else
                                        {
                                            LineArray[LinePL][x] = temp_PLR_Amt + RealizedPL - AmountInvested;
                                            RealizedPL = temp_PLR_Amt + RealizedPL - AmountInvested;
                                        }
                                        StrategyTradeRec[EntryHash].ExitDate = TradeDate[x];
                                        StrategyTradeRec[EntryHash].ExitRate = Close[ExitBar];
                                    }
                                    else
                                    {
                                        LineArray[LineExitPrice][ExitBar] = StopLevel;
                                        temp_PLR_Amt = (r_Qty * (EntryPrice - StopLevel));
                                        LinePLieAmount = ((temp_PLR_Amt / DollarsInvested) * 100);
                                        if (SRecord.ProfitType == 1)
                                        {
                                            LineArray[LinePL][x] = LinePLieAmount - SRecord.RoundTripCost;
                                        }
                                        else
                                        {
                                            LineArray[LinePL][x] = temp_PLR_Amt + RealizedPL - AmountInvested;
                                            RealizedPL = temp_PLR_Amt + RealizedPL - AmountInvested;
                                        }
                                        StrategyTradeRec[EntryHash].ExitDate = TradeDate[x];
                                        StrategyTradeRec[EntryHash].ExitRate = StopLevel;
                                    }
                                    // If a trail hit happened on this bar, the record gets LowArr
                                    // and FourthLabel; otherwise the reason is FifthLabel.
                                    if (TrailOnClose == true)
                                    {
                                        StrategyTradeRec[EntryHash].ExitDate = TradeDate[x];
                                        StrategyTradeRec[EntryHash].ExitRate = LowArr[x];
                                        StrategyTradeRec[EntryHash].Reason = FourthLabel.ToCharArray();
                                        StrategyTradeRec[EntryHash].ReasonLength = (byte)FourthLabel.Length;
                                    }
                                    else
                                    {
                                        StrategyTradeRec[EntryHash].Reason = FifthLabel.ToCharArray();
                                        StrategyTradeRec[EntryHash].ReasonLength = (byte)FifthLabel.Length;
                                    }
                                    StrategyTradeRec[EntryHash].EndBarofTrade = x;
                                    StrategyTradeRec[EntryHash].StopLoss = new StopLossRevisedRec(x, TradeDate[x], LineArray[LineEntryStop][x]);
                                }
                                // Full short reset. Clearing LongConfirmation drops a long signal
                                // pending from earlier bars.
                                TargetPrice = 0;
                                TargetHit = false;
                                InitialStopLoss = 0;
                                StopHit = false;
                                ShortConfirmation = false;
                                ShortConfirmation2 = false;
                                RevStopHitShort = false;
                                ShortExitNow = false;
                                BreakEvenHit = false;
                                BreakEvenPremium = false;
                                TrailOnClose = false;
                                LongConfirmation = false;
                                LongConfirmation2 = false;
                                MaxHoldBarsHit = false;
                                numberOfBarsInTrade = 0;
                                SRevInTrade = false;
                                LongReason = "Stopped";
                                StoredStopLevel = 0;
                                BreakEvenSet = false;
                                EntryPremium = 0;
                                TrailPremiumSet = false;
                                Trendshortclosecontrol = false;
                                TrendshortcloseBool = true;
                                if (ClearShortPosition)
                                {
                                    ShortPosition = -1;
                                }
                                ClearShortPosition = false;
                                // Replays the bar so a suppressed long signal can enter after this
                                // stop.
                                if (!SRevInTrade && SRecord.RemAndApplyOppSignal == 1 && RemoveOppApply)
                                {
                                    RepeatBar = true;
                                }
                            }
                            #region RevStopHit
                            // Indicator stop exit of the short.
                            if (RevStopHitShort)
                            {
                                if (TrendshortcloseBool)
                                {
                                    // Fills at the close or at Stop[1] on ExitBar.
                                    if (SRecord.SettingsHigh_Combo == 2)
                                    {
                                        LineArray[LineExitPrice][ExitBar] = Close[ExitBar];
                                        temp_PLR_Amt = (r_Qty * (EntryPrice - Close[ExitBar]));
                                        LinePLieAmount = ((temp_PLR_Amt / DollarsInvested) * 100);
                                        if (SRecord.ProfitType == 1)
                                        {
                                            LineArray[LinePL][x] = LinePLieAmount - SRecord.RoundTripCost;
                                        }
                                        else
                                        {
                                            LineArray[LinePL][x] = temp_PLR_Amt + RealizedPL - AmountInvested;
                                            RealizedPL = temp_PLR_Amt + RealizedPL - AmountInvested;
                                        }
                                        StrategyTradeRec[EntryHash].ExitDate = TradeDate[x];
                                        StrategyTradeRec[EntryHash].ExitRate = Close[ExitBar];
                                    }
                                    else
                                    {
                                        LineArray[LineExitPrice][ExitBar] = Stop[1][ExitBar];
                                        temp_PLR_Amt = (r_Qty * (EntryPrice - Stop[1][ExitBar]));
                                        LinePLieAmount = ((temp_PLR_Amt / DollarsInvested) * 100);
                                        if (SRecord.ProfitType == 1)
                                        {
                                            LineArray[LinePL][x] = LinePLieAmount - SRecord.RoundTripCost;
                                        }
                                        else
                                        {
                                            LineArray[LinePL][x] = temp_PLR_Amt + RealizedPL - AmountInvested;
                                            RealizedPL = temp_PLR_Amt + RealizedPL - AmountInvested;
                                        }
                                        StrategyTradeRec[EntryHash].ExitDate = TradeDate[x];
                                        StrategyTradeRec[EntryHash].ExitRate = Stop[1][ExitBar];
                                    }
                                    // Records the short indicator stop exit under SettingKeySeven.
                                    StrategyTradeRec[EntryHash].Reason = SettingKeySeven.ToCharArray();
                                    StrategyTradeRec[EntryHash].ReasonLength = (byte)SettingKeySeven.Length;
                                    StrategyTradeRec[EntryHash].EndBarofTrade = x;
                                    StrategyTradeRec[EntryHash].StopLoss = new StopLossRevisedRec(x, TradeDate[x], LineArray[LineEntryStop][x]);
                                }
                                TargetPrice = 0;
                                InitialStopLoss = 0;
                                TargetHit = false;
                                StopHit = false;
                                ShortConfirmation = false;
                                ShortConfirmation2 = false;
                                RevStopHitShort = false;
                                ShortExitNow = false;
                                BreakEvenHit = false;
                                BreakEvenPremium = false;
                                TrailOnClose = false;
                                LongConfirmation = false;
                                LongConfirmation2 = false;
                                MaxHoldBarsHit = false;
                                numberOfBarsInTrade = 0;
                                SRevInTrade = false;
                                LongReason = "Stopped";
                                StoredStopLevel = 0;
                                BreakEvenSet = false;
                                EntryPremium = 0;
                                TrailPremiumSet = false;
                                Trendshortclosecontrol = false;
                                TrendshortcloseBool = true;
                                if (ClearShortPosition)
                                {
                                    ShortPosition = -1;
                                }
                                ClearShortPosition = false;
                                // Replays the bar for a suppressed long signal.
                                if (!SRevInTrade && SRecord.RemAndApplyOppSignal == 1 && RemoveOppApply)
                                {
                                    RepeatBar = true;
                                }
                            }
                            #endregion
                            // Exit from the short exit row or the CloseAtTime rule.
                            if (ShortExitNow)
                            {
                                if (TrendshortcloseBool)
                                {
                                    // For a short exit, slippage raises the exit line price (a
                                    // buy fills higher), capped at the bar high. The array keeps
                                    // its value.
                                    LineArray[LineExitPrice][ExitBar] = EntryExitLine[1][ExitBar];
                                    EntryRash = EntryExitLine[1][ExitBar] * SRecord.Slippage / 100;
                                    ExitPrice = EntryExitLine[1][ExitBar] + EntryRash;
                                    if (ExitPrice > High[ExitBar])
                                    {
                                        ExitPrice = High[ExitBar];
                                    }
                                    temp_PLR_Amt = (r_Qty * (EntryPrice - ExitPrice));
                                    LinePLieAmount = ((temp_PLR_Amt / DollarsInvested) * 100);
                                    if (SRecord.ProfitType == 1)
                                    {
                                        LineArray[LinePL][x] = LinePLieAmount - SRecord.RoundTripCost;
                                    }
                                    else
                                    {
                                        LineArray[LinePL][x] = temp_PLR_Amt + RealizedPL - AmountInvested;
                                        RealizedPL = temp_PLR_Amt + RealizedPL - AmountInvested;
                                    }
                                    StrategyTradeRec[EntryHash].ExitDate = TradeDate[x];
                                    StrategyTradeRec[EntryHash].ExitRate = Close[x];
                                    // The short exit-signal record is labelled FirstLabel.
                                    StrategyTradeRec[EntryHash].Reason = FirstLabel.ToCharArray();
                                    StrategyTradeRec[EntryHash].ReasonLength = (byte)FirstLabel.Length;
                                    StrategyTradeRec[EntryHash].EndBarofTrade = x;
                                    StrategyTradeRec[EntryHash].StopLoss = new StopLossRevisedRec(x, TradeDate[x], LineArray[LineEntryStop][x]);
                                }
                                TargetPrice = 0;
                                InitialStopLoss = 0;
                                TargetHit = false;
                                StopHit = false;
                                ShortConfirmation = false;
                                ShortConfirmation2 = false;
                                ShortExitNow = false;
                                RevStopHitShort = false;
                                BreakEvenHit = false;
                                BreakEvenPremium = false;
                                TrailOnClose = false;
                                LongConfirmation = false;
                                LongConfirmation2 = false;
                                MaxHoldBarsHit = false;
                                numberOfBarsInTrade = 0;
                                SRevInTrade = false;
                                LongReason = "300BarExit";
                                StoredStopLevel = 0;
                                BreakEvenSet = false;
                                EntryPremium = 0;
                                TrailPremiumSet = false;
                                Trendshortclosecontrol = false;
                                TrendshortcloseBool = true;
                                if (ClearShortPosition)
                                {
                                    ShortPosition = -1;
                                }
                                ClearShortPosition = false;
                            }
                            // The short maximum-hold exit is priced like a short exit signal.
                            if (MaxHoldBarsHit)
                            {
                                LineArray[LineExitPrice][ExitBar] = EntryExitLine[1][ExitBar];
                                EntryRash = EntryExitLine[1][ExitBar] * SRecord.Slippage / 100;
                                ExitPrice = EntryExitLine[1][ExitBar] + EntryRash;
                                if (ExitPrice > High[ExitBar])
                                {
                                    ExitPrice = High[ExitBar];
                                }
                                temp_PLR_Amt = (r_Qty * (EntryPrice - ExitPrice));
                                LinePLieAmount = ((temp_PLR_Amt / DollarsInvested) * 100);
                                if (SRecord.ProfitType == 1)
                                {
                                    LineArray[LinePL][x] = LinePLieAmount - SRecord.RoundTripCost;
                                }
                                else
                                {
                                    LineArray[LinePL][x] = temp_PLR_Amt + RealizedPL - AmountInvested;
                                    RealizedPL = temp_PLR_Amt + RealizedPL - AmountInvested;
                                }
                                StrategyTradeRec[EntryHash].ExitDate = TradeDate[x];
                                StrategyTradeRec[EntryHash].ExitRate = Close[x];
                                StrategyTradeRec[EntryHash].Reason = NinthLabel.ToCharArray();
                                StrategyTradeRec[EntryHash].ReasonLength = (byte)NinthLabel.Length;
                                StrategyTradeRec[EntryHash].EndBarofTrade = x;
                                StrategyTradeRec[EntryHash].StopLoss = new StopLossRevisedRec(x, TradeDate[x], LineArray[LineEntryStop][x]);
                                TargetPrice = 0;
                                InitialStopLoss = 0;
                                TargetHit = false;
                                StopHit = false;
                                ShortConfirmation = false;
                                ShortConfirmation2 = false;
                                ShortExitNow = false;
                                RevStopHitShort = false;
                                BreakEvenHit = false;
                                BreakEvenPremium = false;
                                TrailOnClose = false;
                                LongConfirmation = false;
                                LongConfirmation2 = false;
                                MaxHoldBarsHit = false;
                                numberOfBarsInTrade = 0;
                                SRevInTrade = false;
                                LongReason = "Stopped";
                                StoredStopLevel = 0;
                                BreakEvenSet = false;
                                EntryPremium = 0;
                                TrailPremiumSet = false;
                            }
                        }

                        // When no signal is pending on either side, the P&L line is 0 in percent
                        // mode or RealizedPL in money mode. On a money-mode exit bar this equals
                        // the value the exit wrote.
                        if (!LongConfirmation && !ShortConfirmation)
                        {
                            if (SRecord.ProfitType == 1)
                            {
                                LineArray[LinePL][x] = 0;
                            }
                            else
                            {
                                LineArray[LinePL][x] = RealizedPL;
                            }
                        }
                        else if (SRecord.Target_Trend == 1 && LongReason == "Sig_Reverse" && (TrendlongcloseBool || TrendshortcloseBool))
                        {
                            if (SRecord.ProfitType == 1)
                            {
                                LineArray[LinePL][x] = 0;
                            }
                            else
                            {
                                LineArray[LinePL][x] = RealizedPL;
                            }
                        }
                        // Stepping x back makes the for loop's increment land on the same bar
                        // again.
                        if (RepeatBar == true)
                        {
                            x = x - 1;
                            RepeatBar = false;
                        }
                    }
                    #endregion
                }
                #endregion
            }

            catch (Exception ex)
            {
                // Logged so the partial lines can still be returned.
                IntellectExtensions.Log(ex);
            }

            // Returns the seven lines; StrategyTradeRec holds one record per entry made.
            return LineArray;
        }
        #endregion
    }
}
