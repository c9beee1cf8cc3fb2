/*
 * Runs a bar-by-bar trade simulation for one strategy. It first settles which signal,
 * confirmation, exit, end-of-reentry and indicator-stop inputs are present, turns inputs whose
 * position index is above 1 into 0/1 flags in place, and allocates the seven output lines. The
 * main loop walks from a start bar derived from StartLength and SRecord.StartBar to an end bar
 * derived from SRecord.EndBar, running a long block and then a short block on each bar. Each block
 * latches its signal, closes an open opposite position, opens a new position or manages the open
 * one (break-even, trailing stop, target, fixed and indicator stops, exit signal, max hold), then
 * books any exit. Entries and several filters end a bar early with continue, and some short exits
 * ask for the same bar to be run again. Settings come from SRecord and exit reasons from the
 * class's label and setting-key strings; any exception inside the loop is logged and the partly
 * filled result returned.
 */
using System;
using System.Runtime.CompilerServices;

namespace HelperUtility
{
	internal partial class Studies
	{
		/// <summary>
		/// Simulates long and short trades bar by bar and returns seven per-bar lines (exit, entry,
		/// stop, target, profit, quantity, effective stop loss), each as long as EntryExitLine[0].
		/// Trade records come back through StrategyTradeRec, which grows by one element per entry.
		/// The method writes into its inputs: signal arrays may be rewritten to 0/1 flags, and
		/// SRecord.AddBreakEven can be cleared. Callers that reuse these arrays or the record see the changed values. Long and
		/// short share one set of trade-state variables, so only one side can be managed at a time.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static float[][] CalculateStrategyProUltimateOptimization(float[][] LongSignal, float[][] LongConfirm, float[][] LongExit, float[][] LongEndReentry, float[][] ShortSignal, float[][] ShortConfirm, float[][] ShortExit, float[][] ShortEndReentry, float[][] Stop, float[][] EntryExitLine, float[] HighArr, float[] LowArr, float[] Close, float[] High, float[] Low, int[] TradeDate, StrategiesRecord SRecord, char FChartPeriod, int LongSignalPos, int LongConfPos, int LongExitPos, int LongEndReentryPos, int ShortSignalPos, int ShortConfPos, int ShortExitPos, int ShortEndReentryPos, int StartLength, int MinLotQty, int Dcml, out StrategySignalRecords[] StrategyTradeRec, bool FlagTargetCheck = false)
		{
			// The reentry and signal bar indexes use -1 for none. longSignalBar and shortSignalBar
			// are the reference bars for reentry: a fresh signal sets them, a successful reentry
			// moves them forward, and an end-of-reentry hit or certain exits reset them to -1.
			// tradeIndex points at the last record in StrategyTradeRec and stays -1 until the
			// first entry.
			int longReentryBar = -1;
			int shortReentryBar = -1;
			int longSignalBar = -1;
			int shortSignalBar = -1;
			int tradeIndex = -1;
			// Each no* flag is true when its input is absent, and the reads of that input below
			// are placed behind it, so an absent input never fires.
			bool noLongSignal;
			bool noLongExit;
			bool noLongConfirm;
			bool noLongStop;
			bool noShortSignal;
			bool noShortExit;
			bool noShortConfirm;
			bool noShortStop;
			// longSignal and shortSignal are latched: a signal bar sets them and they stay set
			// across bars until an entry of the other side or an exit clears them. longEntered
			// gates the entry test, while longOpen and shortOpen tell each block whether a
			// position of the other side has to be closed; each pair is set together on entry and
			// cleared together on exit.
			bool longSignal = false;
			bool longEntered = false;
			bool longExitHit = false;
			// These flags carry no long or short prefix and serve whichever side is open. Hit
			// flags such as stopHit, targetHit and maxHoldReached are raised while a bar is
			// managed and acted on later in the same bar; breakEvenReached and trailTriggered are
			// raised on one bar and applied to the stop at the start of the next managed bar.
			bool trailTriggered = false;
			bool stopHit = false;
			bool longIndicatorStopHit = false;
			bool breakEvenReached = false;
			bool breakEvenApplied = false;
			bool targetHit = false;
			bool checkLongIndicatorStop = false;
			bool checkTrail = false;
			bool maxHoldReached = false;
			bool shortSignal = false;
			bool shortEntered = false;
			bool shortExitHit = false;
			bool shortIndicatorStopHit = false;
			bool checkShortIndicatorStop = false;
			bool longReentry = false;
			bool shortReentry = false;
			bool shortSignalBlocked = false;
			bool longSignalBlocked = false;
			// repeatBar asks the loop to run the current bar again. Only the short target, stop
			// and indicator-stop exits set it, and only when RemAndApplyOppSignal is on and a long
			// signal was blocked.
			bool repeatBar = false;
			// resetShortSignal and resetLongSignal are raised when a signal of the other side is
			// blocked by StopOppSignal; the next exit of the matching side then drops its own
			// reentry reference bar.
			bool resetShortSignal = false;
			bool resetLongSignal = false;
			// entryBar is where an entry is priced and drawn, which can lie EntryDelay bars after
			// the signal bar. exitBar is where exit lines are drawn; an exit signal or CloseAllPos
			// sets it ExitDelay bars ahead. It keeps its last value after a trade, and the
			// StopOppSignal same-bar test reads that value.
			int entryBar = -1;
			int exitBar = -1;
			int quantity = 0;
			// lossCount counts consecutive entries made while the running totalProfit is below
			// zero and drops to 0 on an entry made with totalProfit at or above zero; nothing else
			// changes it.
			int lossCount = 0;
			// barsHeld counts the managed bars of the open position for the MaxHoldBars exit.
			int barsHeld = 0;
			// Price state of the open trade, shared by both sides. No exit resets stopPrice, so
			// the next entry overwrites it only when EntryStop is nonzero; targetPrice is set back
			// to 0 by the exits.
			float stopPrice = 0f;
			float trailPrice = 0f;
			float targetPrice = 0f;
			float breakEvenPrice = 0f;
			// positionValue is the quantity times the entry price, plus totalProfit when AddPL is
			// 1, and it divides every profitPercent. totalProfit is the running money result of
			// closed trades and changes only when ProfitType is not 1. tradeCost is RoundTripCost
			// percent of positionValue. Example: 100 units at 50 give 5000, and RoundTripCost 0.2
			// gives a tradeCost of 10. With quantity 0 and AddPL off, profit and positionValue are
			// both 0 and profitPercent is NaN.
			float positionValue = 0f;
			float entryPrice = 0f;
			float profit = 0f;
			float totalProfit = 0f;
			float profitPercent = 0f;
			float slippage = 0f;
			float exitPrice = 0f;
			float tradeCost = 0f;
			// Starts empty and grows by one element per entry through Array.Resize, so the out
			// array also holds a trade that is still open at the last bar.
			StrategyTradeRec = new StrategySignalRecords[0];
			float barHigh;
			float barLow;
			float riskAmount = 0f;
			float breakEvenBase = 0f;
			bool shortOpen = false;
			bool longOpen = false;
			// tradeState receives a resource string on each exit. Its only reader is the
			// Target_Trend profit carry at the end of the bar, which compares it with the string
			// that the target exits assign.
			string tradeState = "";
			// indicatorStop is the ratcheted indicator stop of the open trade. A value of 0 means
			// it is not yet seeded, and exits set it back to 0, except that a Target_Trend target
			// exit keeps it.
			float indicatorStop = 0f;
			// longAfterShort and shortAfterLong record that a signal of one side appeared while
			// the other side was open. While they are false, the matching blocked flag is cleared
			// on each pass of its side's block.
			bool longAfterShort = false;
			bool shortAfterLong = false;
			// trailBase anchors the risk-unit trail trigger. It starts at the entry price and
			// moves to the EntryExitLine[0] price of each bar where the trail triggers, so the
			// next trigger is measured from there.
			float trailBase = 0f;
			DateTime barTime;
			// trailAtBreakEven ends trailing under TrailTillBe once the previous bar's stop has
			// reached the entry bar's EntryExitLine[0] price. inIgnoredTime marks bars inside the
			// IgnorebetweenTime window, and opposite-signal closes are skipped while it is set.
			bool trailAtBreakEven = false;
			bool inIgnoredTime = false;
			bool breakEvenDone = false;
			// hasLongEndReentry and hasShortEndReentry tell whether an end-of-reentry input is
			// present. endReentryByPrice is one flag for both sides: a position above 2 on either
			// input makes both sides compare Close with a price level.
			bool hasLongEndReentry = false;
			bool hasShortEndReentry = false;
			bool endReentryByPrice = false;
			// The target-trend flags keep a position open after its target is reached when
			// Target_Trend is 1. The record flags default to true and are cleared when such a run
			// is ended by a stop or an exit, so that this exit books no price, profit or record;
			// the stop, indicator-stop and exit-signal exits set them back to true.
			bool longTargetTrend = false;
			bool shortTargetTrend = false;
			bool recordLongExit = true;
			bool recordShortExit = true;
			// result holds seven lines indexed by the constants set after normalization, and every
			// cell that is not written stays 0.
			float[][] result = new float[7][];
			bool normalizeLongEndReentry = false;
			bool normalizeShortEndReentry = false;
			bool normalizeLongSignal = false;
			// An input counts as absent when the outer array or its element 0 is null. A position
			// index above 1 is replaced by 0 and marks that array for normalization, so element 0
			// is read and rewritten to 0/1 flags. Example: LongSignalPos 4 with LongSignal[0][i] =
			// 2.5 leaves LongSignal[0][i] = 1. Positions 0 and 1 are used as given, so their
			// values must already be exactly 1 to fire, since the tests below compare with 1f.
			if (LongSignal == null || LongSignal[0] == null)
			{
				noLongSignal = true;
			}
			else
			{
				noLongSignal = false;
				if (LongSignalPos > 1)
				{
					LongSignalPos = 0;
					normalizeLongSignal = true;
				}
			}
			bool normalizeLongConfirm = false;
			if (LongConfirm == null || LongConfirm[0] == null)
			{
				noLongConfirm = true;
			}
			else
			{
				noLongConfirm = false;
				if (LongConfPos > 1)
				{
					LongConfPos = 0;
					normalizeLongConfirm = true;
				}
			}
			bool normalizeLongExit = false;
			if (LongExit == null || LongExit[0] == null)
			{
				noLongExit = true;
			}
			else
			{
				noLongExit = false;
				if (LongExitPos > 1)
				{
					LongExitPos = 0;
					normalizeLongExit = true;
				}
			}
			// Stop[0] is the long indicator stop and Stop[1] the short one. A null element turns
			// that side's indicator-stop logic off and leaves EntryStop as its only price stop.
			if (Stop[0] == null)
			{
				noLongStop = true;
			}
			else
			{
				noLongStop = false;
			}
			bool normalizeShortSignal = false;
			if (ShortSignal == null || ShortSignal[0] == null)
			{
				noShortSignal = true;
			}
			else
			{
				noShortSignal = false;
				if (ShortSignalPos > 1)
				{
					ShortSignalPos = 0;
					normalizeShortSignal = true;
				}
			}
			bool normalizeShortConfirm = false;
			if (ShortConfirm == null || ShortConfirm[0] == null)
			{
				noShortConfirm = true;
			}
			else
			{
				noShortConfirm = false;
				if (ShortConfPos > 1)
				{
					ShortConfPos = 0;
					normalizeShortConfirm = true;
				}
			}
			bool normalizeShortExit = false;
			if (ShortExit == null || ShortExit[0] == null)
			{
				noShortExit = true;
			}
			else
			{
				noShortExit = false;
				if (ShortExitPos > 1)
				{
					ShortExitPos = 0;
					normalizeShortExit = true;
				}
			}
			// End-of-reentry inputs need both elements 0 and 1 to be non-null. Position 2 reads
			// element 0 as a flag array and normalizes it; any position above 2 reads element 0 as
			// a price level and sets endReentryByPrice; positions 0 and 1 are used as given.
			if (LongEndReentry[0] == null || LongEndReentry[1] == null)
			{
				hasLongEndReentry = false;
			}
			else
			{
				hasLongEndReentry = true;
				if (LongEndReentryPos > 1)
				{
					if (LongEndReentryPos > 2)
					{
						LongEndReentryPos = 0;
						endReentryByPrice = true;
					}
					else
					{
						LongEndReentryPos = 0;
						normalizeLongEndReentry = true;
					}
				}
			}
			if (ShortEndReentry[0] == null || ShortEndReentry[1] == null)
			{
				hasShortEndReentry = false;
			}
			else
			{
				hasShortEndReentry = true;
				if (ShortEndReentryPos > 1)
				{
					if (ShortEndReentryPos > 2)
					{
						ShortEndReentryPos = 0;
						endReentryByPrice = true;
					}
					else
					{
						ShortEndReentryPos = 0;
						normalizeShortEndReentry = true;
					}
				}
			}
			if (Stop[1] == null)
			{
				noShortStop = true;
			}
			else
			{
				noShortStop = false;
			}
			// The normalization pass runs once over every index of Close before the simulation and
			// writes into the caller's arrays. Each normalized array must therefore be at least
			// Close.Length long, and it keeps its 0/1 values after the call.
			for (int i = 0; i < Close.Length; i++)
			{
				if (normalizeLongSignal && LongSignal[LongSignalPos][i] != 0f)
				{
					LongSignal[LongSignalPos][i] = 1f;
				}
				if (normalizeLongConfirm && LongConfirm[LongConfPos][i] != 0f)
				{
					LongConfirm[LongConfPos][i] = 1f;
				}
				if (normalizeLongExit && LongExit[LongExitPos][i] != 0f)
				{
					LongExit[LongExitPos][i] = 1f;
				}
				if (normalizeShortSignal && ShortSignal[ShortSignalPos][i] != 0f)
				{
					ShortSignal[ShortSignalPos][i] = 1f;
				}
				if (normalizeShortConfirm && ShortConfirm[ShortConfPos][i] != 0f)
				{
					ShortConfirm[ShortConfPos][i] = 1f;
				}
				if (normalizeShortExit && ShortExit[ShortExitPos][i] != 0f)
				{
					ShortExit[ShortExitPos][i] = 1f;
				}
				if (normalizeLongEndReentry && LongEndReentry[LongEndReentryPos][i] != 0f)
				{
					LongEndReentry[LongEndReentryPos][i] = 1f;
				}
				if (normalizeShortEndReentry && ShortEndReentry[ShortEndReentryPos][i] != 0f)
				{
					ShortEndReentry[ShortEndReentryPos][i] = 1f;
				}
			}
			// Indexes of the seven output lines. Every line is sized to EntryExitLine[0].Length,
			// not to Close.Length.
			int exitLine = 0;
			int entryLine = 1;
			int stopLine = 2;
			int targetLine = 3;
			int profitLine = 4;
			int qtyLine = 5;
			int stopLossLine = 6;
			result[exitLine] = new float[EntryExitLine[0].Length];
			result[entryLine] = new float[EntryExitLine[0].Length];
			result[stopLine] = new float[EntryExitLine[0].Length];
			result[targetLine] = new float[EntryExitLine[0].Length];
			result[profitLine] = new float[EntryExitLine[0].Length];
			result[qtyLine] = new float[EntryExitLine[0].Length];
			result[stopLossLine] = new float[EntryExitLine[0].Length];
			// The bar range is startBar = StartLength + SRecord.StartBar + 1 through endBar =
			// |Close.Length - SRecord.EndBar - 1|, both inclusive. Example: 500 closes,
			// StartLength 20, StartBar 0 and EndBar 10 give bars 21 to 489. A negative start is
			// raised to 1. When startBar or endBar exceeds EntryExitLine[0].Length, the all-zero
			// lines are returned and StrategyTradeRec stays empty.
			int startBar = StartLength + SRecord.StartBar + 1;
			int endBar = Math.Abs(Close.Length - SRecord.EndBar - 1);
			if (startBar < 0)
			{
				startBar = 1;
			}
			if (endBar < 0)
			{
				return result;
			}
			if (startBar > EntryExitLine[0].Length)
			{
				return result;
			}
			if (endBar > EntryExitLine[0].Length)
			{
				return result;
			}
			// Any exception raised in the loop lands in the catch below. This includes index
			// errors from delays that reach past the data, a NearQty of 0, or a quantity that does
			// not fit an int. The caller then receives the lines and trade records built up to the
			// failing bar.
			try
			{
				// Each pass runs the end-of-reentry checks, the reentry checks and the day and
				// time filters, then the long block, the short block and the profit carry. Several
				// paths end the bar early with continue, which also skips the profit carry for
				// that bar.
				for (int bar = startBar; bar <= endBar; bar++)
				{
					// A bar is skipped entirely when its high, low or close is not positive, or
					// when a present indicator stop on either side is exactly 0. Such a bar gets
					// no exits and no stop updates, and nothing is written for it on this pass.
					if (High[bar] <= 0f || Low[bar] <= 0f || Close[bar] <= 0f)
					{
						continue;
					}
					if (!noLongStop && Stop[0][bar] == 0f)
					{
						continue;
					}
					if (!noShortStop && Stop[1][bar] == 0f)
					{
						continue;
					}
					// An end-of-reentry hit drops the reentry reference bar, so no reentry can
					// fire until a new signal sets it again. In price mode a long reference is
					// dropped when Close falls below a nonzero level: with a level of 100, a close
					// of 98 drops it and a close of 101 keeps it. In flag mode a value of exactly
					// 1 drops it.
					if (hasLongEndReentry)
					{
						if (endReentryByPrice)
						{
							if (LongEndReentry[LongEndReentryPos][bar] != 0f && Close[bar] < LongEndReentry[LongEndReentryPos][bar])
							{
								longSignalBar = -1;
							}
						}
						else if (LongEndReentry[LongEndReentryPos][bar] == 1f)
						{
							longSignalBar = -1;
						}
					}
					// For shorts, price mode drops the reference when Close rises above the
					// nonzero level.
					if (hasShortEndReentry)
					{
						if (endReentryByPrice)
						{
							if (ShortEndReentry[ShortEndReentryPos][bar] != 0f && Close[bar] > ShortEndReentry[ShortEndReentryPos][bar])
							{
								shortSignalBar = -1;
							}
						}
						else if (ShortEndReentry[ShortEndReentryPos][bar] == 1f)
						{
							shortSignalBar = -1;
						}
					}
					// Long reentry requires reentry to be on and a reference bar to be set. The
					// line price must then rise past the reference price by ReentryRate points
					// when RsReentry is 1, or by ReentryRate percent otherwise. Example: a
					// reference of 200 at 2 percent needs more than 204; a line price of 205 moves
					// the reference to this bar, so the next reentry needs more than 209.1. A
					// reference price of 0 always qualifies. The reference moves even while a
					// position is open, but the signal is raised only when flat.
					if (SRecord.reentry == 1 && !longExitHit && longSignalBar >= 0)
					{
						float reentryBase = EntryExitLine[0][longSignalBar];
						longReentryBar = longSignalBar;
						if (SRecord.RsReentry == 1)
						{
							if (EntryExitLine[0][bar] > reentryBase + SRecord.ReentryRate || reentryBase == 0f)
							{
								longReentryBar = bar;
								longSignalBar = longReentryBar;
								if (!longOpen && !shortOpen)
								{
									longSignal = true;
									longReentry = true;
								}
							}
						}
						else if (EntryExitLine[0][bar] > reentryBase + SRecord.ReentryRate * reentryBase / 100f || reentryBase == 0f)
						{
							longReentryBar = bar;
							longSignalBar = longReentryBar;
							if (!longOpen && !shortOpen)
							{
								longSignal = true;
								longReentry = true;
							}
						}
					}
					// Short reentry follows the long one with the line price falling below the
					// reference, so a reference of 200 at 2 percent needs less than 196. Here a
					// reference price of 0 does not qualify on its own.
					if (SRecord.reentry == 1 && !shortExitHit && shortSignalBar >= 0)
					{
						float shortReentryBase = EntryExitLine[0][shortSignalBar];
						shortReentryBar = shortSignalBar;
						if (SRecord.RsReentry == 1)
						{
							if (EntryExitLine[0][bar] < shortReentryBase - SRecord.ReentryRate)
							{
								shortReentryBar = bar;
								shortSignalBar = shortReentryBar;
								if (!longOpen && !shortOpen)
								{
									shortSignal = true;
									shortReentry = true;
								}
							}
						}
						else if (EntryExitLine[0][bar] < shortReentryBase - SRecord.ReentryRate * shortReentryBase / 100f)
						{
							shortReentryBar = bar;
							shortSignalBar = shortReentryBar;
							if (!longOpen && !shortOpen)
							{
								shortSignal = true;
								shortReentry = true;
							}
						}
					}
					// With IgnoreSat on, TradeDate is read as an OLE Automation date for the D, W,
					// Q, M, H and Y periods and through ToDateTime for any other period. A
					// Saturday bar is skipped entirely, so an open position gets no exit on it.
					if (SRecord.IgnoreSat == 1)
					{
						DateTime barDate;
						switch (FChartPeriod)
						{
						case 'D':
						case 'W':
						case 'Q':
						case 'M':
						case 'H':
						case 'Y':
							barDate = DateTime.FromOADate(TradeDate[bar]);
							break;
						default:
							barDate = TradeDate[bar].ToDateTime();
							break;
						}
						if (barDate.DayOfWeek == DayOfWeek.Saturday)
						{
							continue;
						}
					}
					// Once lossCount equals StopAfterLossTradesVal, every later bar is skipped,
					// because lossCount changes only on entries. No further trade opens and an
					// open position is no longer managed. A value of 0 skips every bar from the
					// start, since lossCount starts at 0.
					if (SRecord.StopAfterLossTrades == 1 && lossCount == SRecord.StopAfterLossTradesVal)
					{
						continue;
					}
					// The ignore window is evaluated only for period '7' and compares times of
					// day, inclusive at both ends: a window of 12:00 to 13:00 includes a 12:30 bar
					// and a 13:00 bar. A window whose start is later than its end never matches.
					// With IgnorebetweenTime 1 on any other period, the flag is never set and
					// stays false.
					if (SRecord.IgnorebetweenTime == 1 && FChartPeriod == '7')
					{
						barTime = TradeDate[bar].ToDateTime();
						DateTime ignoreFrom = SRecord.IgnorebetweenfromTime.ToDateTime();
						DateTime ignoreTo = SRecord.IgnorebetweentoTime.ToDateTime();
						if (barTime.TimeOfDay >= ignoreFrom.TimeOfDay && barTime.TimeOfDay <= ignoreTo.TimeOfDay)
						{
							inIgnoredTime = true;
						}
						else
						{
							inIgnoredTime = false;
						}
					}
					else if (SRecord.IgnorebetweenTime == 0)
					{
						inIgnoredTime = false;
					}
					// The long block runs whenever the long signal input exists, even while a
					// short is open. It can close that short on a long signal, open a long, and
					// manage and exit an open long.
					if (!noLongSignal)
					{
						// The signal latches here and is not cleared when later bars carry 0.
						if (LongSignal[LongSignalPos][bar] == 1f)
						{
							longSignal = true;
							longSignalBar = bar;
						}
						// These flags feed the blocked-signal handling: a long signal during an
						// open short sets longAfterShort, and a long signal during an open long
						// clears shortAfterLong.
						if (longOpen && longSignal)
						{
							shortAfterLong = false;
						}
						if (shortOpen && longSignal)
						{
							longAfterShort = true;
						}
						// With StopOppSignal on, a long signal is suppressed when it falls on the
						// bar of the last recorded exit or while a short is open. It is remembered
						// as blocked, and resetShortSignal asks the short's next exit to drop its
						// reentry reference.
						if (exitBar > -1 && SRecord.StopOppSignal == 1 && longSignal && exitBar == bar)
						{
							longSignal = false;
							longSignalBlocked = true;
							resetShortSignal = true;
							resetLongSignal = false;
						}
						if (longSignal && shortOpen && SRecord.StopOppSignal == 1)
						{
							longSignal = false;
							longSignalBlocked = true;
							resetShortSignal = true;
							resetLongSignal = false;
						}
						// A blocked long is kept only while longAfterShort is true.
						if (!longAfterShort)
						{
							longSignalBlocked = false;
						}
						// With RemAndApplyOppSignal on, a blocked long signal is restored once no
						// short is open, which can happen on the pass repeated after a short exit.
						if (!shortOpen && SRecord.RemAndApplyOppSignal == 1 && longSignalBlocked)
						{
							longSignal = true;
							longSignalBlocked = false;
						}
						// A long signal closes an open short at once when the short exit input
						// also fires on this bar and the bar is outside the ignored window. The
						// exit is at EntryExitLine[1] with no slippage: 100 units, an entry of 50
						// and an exit of 48 give a profit of 200, which is 4 percent of 5000.
						// Percent mode writes the percentage less RoundTripCost and leaves
						// totalProfit alone; money mode adds the profit less tradeCost to
						// totalProfit and writes the new total.
						if (!noShortExit && longSignal && shortOpen && ShortExit[ShortExitPos][bar] == 1f && !inIgnoredTime)
						{
							exitBar = bar;
							result[exitLine][exitBar] = EntryExitLine[1][exitBar];
							profit = quantity * (entryPrice - EntryExitLine[1][exitBar]);
							profitPercent = profit / positionValue * 100f;
							if (SRecord.ProfitType == 1)
							{
								result[profitLine][bar] = profitPercent - SRecord.RoundTripCost;
							}
							else
							{
								result[profitLine][bar] = profit + totalProfit - tradeCost;
								totalProfit = profit + totalProfit - tradeCost;
							}
							// The record's stop loss takes this bar's stop-loss line; when the
							// record's CurrStopLoss reads 0, the stop loss is rebuilt from the
							// previous bar's value.
							StrategyTradeRec[tradeIndex].ExitDate = TradeDate[bar];
							StrategyTradeRec[tradeIndex].ExitRate = Close[bar];
							StrategyTradeRec[tradeIndex].Reason = FirstLabel.ToCharArray();
							StrategyTradeRec[tradeIndex].ReasonLength = (byte)FirstLabel.Length;
							StrategyTradeRec[tradeIndex].EndBarofTrade = bar;
							StrategyTradeRec[tradeIndex].StopLoss = new StopLossRevisedRec(bar, TradeDate[bar], result[stopLossLine][bar]);
							if (StrategyTradeRec[tradeIndex].CurrStopLoss == 0.0)
							{
								StrategyTradeRec[tradeIndex].StopLoss = new StopLossRevisedRec(bar, TradeDate[bar], result[stopLossLine][bar - 1]);
							}
							barHigh = High[bar];
							barLow = Low[bar];
							// The trade's high and low are widened by this bar, and a LowOfTrade
							// at or below 0 counts as unset.
							if (StrategyTradeRec[tradeIndex].HighOfTrade < barHigh)
							{
								StrategyTradeRec[tradeIndex].HighOfTrade = High[bar];
							}
							if (StrategyTradeRec[tradeIndex].LowOfTrade > barLow || StrategyTradeRec[tradeIndex].LowOfTrade <= 0.0)
							{
								StrategyTradeRec[tradeIndex].LowOfTrade = Low[bar];
							}
							// Resets the shared trade state so that a long entry on this bar
							// starts from scratch. longSignal stays set, which is what lets that
							// entry happen on the same bar.
							targetPrice = 0f;
							indicatorStop = 0f;
							shortOpen = false;
							tradeState = StringResources.Strings.Get(78110);
							shortSignal = false;
							shortEntered = false;
							targetHit = false;
							breakEvenApplied = false;
							breakEvenReached = false;
							stopHit = false;
							trailTriggered = false;
							maxHoldReached = false;
							barsHeld = 0;
							riskAmount = 0f;
							breakEvenDone = false;
							trailAtBreakEven = false;
							trailBase = 0f;
						}
						// If the long signal still stands while a short is open, the short is
						// closed on this bar unless the bar lies in the ignored window. The
						// comparison of Stop[0] with the close and the check for a missing long
						// stop only choose between branches that run the same close as above, at
						// EntryExitLine[1] with no slippage.
						if (longSignal && shortOpen)
						{
							if (!noLongStop)
							{
								if (Stop[0][bar] < Close[bar])
								{
									if (!inIgnoredTime)
									{
										exitBar = bar;
										result[exitLine][exitBar] = EntryExitLine[1][exitBar];
										profit = quantity * (entryPrice - EntryExitLine[1][exitBar]);
										profitPercent = profit / positionValue * 100f;
										if (SRecord.ProfitType == 1)
										{
											result[profitLine][bar] = profitPercent - SRecord.RoundTripCost;
										}
										else
										{
											result[profitLine][bar] = profit + totalProfit - tradeCost;
											totalProfit = profit + totalProfit - tradeCost;
										}
										StrategyTradeRec[tradeIndex].ExitDate = TradeDate[bar];
										StrategyTradeRec[tradeIndex].ExitRate = Close[bar];
										StrategyTradeRec[tradeIndex].Reason = FirstLabel.ToCharArray();
										StrategyTradeRec[tradeIndex].ReasonLength = (byte)FirstLabel.Length;
										StrategyTradeRec[tradeIndex].EndBarofTrade = bar;
										StrategyTradeRec[tradeIndex].StopLoss = new StopLossRevisedRec(bar, TradeDate[bar], result[stopLossLine][bar]);
										if (StrategyTradeRec[tradeIndex].CurrStopLoss == 0.0)
										{
											StrategyTradeRec[tradeIndex].StopLoss = new StopLossRevisedRec(bar, TradeDate[bar], result[stopLossLine][bar - 1]);
										}
										barHigh = High[bar];
										barLow = Low[bar];
										if (StrategyTradeRec[tradeIndex].HighOfTrade < barHigh)
										{
											StrategyTradeRec[tradeIndex].HighOfTrade = High[bar];
										}
										if (StrategyTradeRec[tradeIndex].LowOfTrade > barLow || StrategyTradeRec[tradeIndex].LowOfTrade <= 0.0)
										{
											StrategyTradeRec[tradeIndex].LowOfTrade = Low[bar];
										}
										targetPrice = 0f;
										indicatorStop = 0f;
										shortOpen = false;
										tradeState = StringResources.Strings.Get(78110);
										shortSignal = false;
										shortEntered = false;
										targetHit = false;
										breakEvenApplied = false;
										breakEvenReached = false;
										stopHit = false;
										trailTriggered = false;
										maxHoldReached = false;
										barsHeld = 0;
										riskAmount = 0f;
										breakEvenDone = false;
										trailAtBreakEven = false;
										trailBase = 0f;
									}
								}
								else if (!inIgnoredTime)
								{
									exitBar = bar;
									result[exitLine][exitBar] = EntryExitLine[1][exitBar];
									profit = quantity * (entryPrice - EntryExitLine[1][exitBar]);
									profitPercent = profit / positionValue * 100f;
									if (SRecord.ProfitType == 1)
									{
										result[profitLine][bar] = profitPercent - SRecord.RoundTripCost;
									}
									else
									{
										result[profitLine][bar] = profit + totalProfit - tradeCost;
										totalProfit = profit + totalProfit - tradeCost;
									}
									StrategyTradeRec[tradeIndex].ExitDate = TradeDate[bar];
									StrategyTradeRec[tradeIndex].ExitRate = Close[bar];
									StrategyTradeRec[tradeIndex].Reason = FirstLabel.ToCharArray();
									StrategyTradeRec[tradeIndex].ReasonLength = (byte)FirstLabel.Length;
									StrategyTradeRec[tradeIndex].EndBarofTrade = bar;
									StrategyTradeRec[tradeIndex].StopLoss = new StopLossRevisedRec(bar, TradeDate[bar], result[stopLossLine][bar]);
									if (StrategyTradeRec[tradeIndex].CurrStopLoss == 0.0)
									{
										StrategyTradeRec[tradeIndex].StopLoss = new StopLossRevisedRec(bar, TradeDate[bar], result[stopLossLine][bar - 1]);
									}
									barHigh = High[bar];
									barLow = Low[bar];
									if (StrategyTradeRec[tradeIndex].HighOfTrade < barHigh)
									{
										StrategyTradeRec[tradeIndex].HighOfTrade = High[bar];
									}
									if (StrategyTradeRec[tradeIndex].LowOfTrade > barLow || StrategyTradeRec[tradeIndex].LowOfTrade <= 0.0)
									{
										StrategyTradeRec[tradeIndex].LowOfTrade = Low[bar];
									}
									targetPrice = 0f;
									indicatorStop = 0f;
									shortOpen = false;
									tradeState = StringResources.Strings.Get(78110);
									shortSignal = false;
									shortEntered = false;
									targetHit = false;
									breakEvenApplied = false;
									breakEvenReached = false;
									stopHit = false;
									trailTriggered = false;
									maxHoldReached = false;
									barsHeld = 0;
									riskAmount = 0f;
									breakEvenDone = false;
									trailAtBreakEven = false;
									trailBase = 0f;
								}
							}
							else if (!inIgnoredTime)
							{
								exitBar = bar;
								result[exitLine][exitBar] = EntryExitLine[1][exitBar];
								profit = quantity * (entryPrice - EntryExitLine[1][exitBar]);
								profitPercent = profit / positionValue * 100f;
								if (SRecord.ProfitType == 1)
								{
									result[profitLine][bar] = profitPercent - SRecord.RoundTripCost;
								}
								else
								{
									result[profitLine][bar] = profit + totalProfit - tradeCost;
									totalProfit = profit + totalProfit - tradeCost;
								}
								StrategyTradeRec[tradeIndex].ExitDate = TradeDate[bar];
								StrategyTradeRec[tradeIndex].ExitRate = Close[bar];
								StrategyTradeRec[tradeIndex].Reason = FirstLabel.ToCharArray();
								StrategyTradeRec[tradeIndex].ReasonLength = (byte)FirstLabel.Length;
								StrategyTradeRec[tradeIndex].EndBarofTrade = bar;
								StrategyTradeRec[tradeIndex].StopLoss = new StopLossRevisedRec(bar, TradeDate[bar], result[stopLossLine][bar]);
								if (StrategyTradeRec[tradeIndex].CurrStopLoss == 0.0)
								{
									StrategyTradeRec[tradeIndex].StopLoss = new StopLossRevisedRec(bar, TradeDate[bar], result[stopLossLine][bar - 1]);
								}
								barHigh = High[bar];
								barLow = Low[bar];
								if (StrategyTradeRec[tradeIndex].HighOfTrade < barHigh)
								{
									StrategyTradeRec[tradeIndex].HighOfTrade = High[bar];
								}
								if (StrategyTradeRec[tradeIndex].LowOfTrade > barLow || StrategyTradeRec[tradeIndex].LowOfTrade <= 0.0)
								{
									StrategyTradeRec[tradeIndex].LowOfTrade = Low[bar];
								}
								targetPrice = 0f;
								indicatorStop = 0f;
								shortOpen = false;
								tradeState = StringResources.Strings.Get(78110);
								shortSignal = false;
								shortEntered = false;
								targetHit = false;
								breakEvenApplied = false;
								breakEvenReached = false;
								stopHit = false;
								trailTriggered = false;
								maxHoldReached = false;
								barsHeld = 0;
								riskAmount = 0f;
								breakEvenDone = false;
								trailAtBreakEven = false;
								trailBase = 0f;
							}
						}
						// enterLong needs a latched long signal, no long already entered, and a
						// confirmation that is either absent or exactly 1 on this bar. A reentry
						// bypasses both the entered test and the confirmation test.
						bool enterLong = longSignal && !longEntered && (noLongConfirm || LongConfirm[LongConfPos][bar] == 1f);
						if (enterLong || longReentry)
						{
							longReentry = false;
							// When IgnoreIndicatorStop is 0, a long is refused if LowArr is
							// already under the long indicator stop. The profit cell is written as
							// totalProfit - tradeCost and the signal is dropped, and continue
							// skips the short block and the profit carry for this bar.
							if (!noLongStop && SRecord.IgnoreIndicatorStop == 0 && LowArr[bar] < Stop[0][bar])
							{
								result[profitLine][bar] = totalProfit - tradeCost;
								longSignal = false;
								continue;
							}
							// On period '7', an entry is refused while flat at or before
							// NoNewPosBfrTime or at or after NoNewPosAftrTime, and any entry
							// inside the ignore window is refused too. A refusal drops the signal,
							// copies the previous bar's profit cell forward and skips the rest of
							// the bar. Example: with NoNewPosBfrTime 09:30, a 09:30 bar is refused
							// and a 09:31 bar may enter.
							if (SRecord.NoNewPosBfr == 1 && FChartPeriod == '7' && !shortOpen && !longOpen)
							{
								barTime = TradeDate[bar].ToDateTime();
								DateTime noEntryBefore = SRecord.NoNewPosBfrTime.ToDateTime();
								if (barTime.TimeOfDay <= noEntryBefore.TimeOfDay)
								{
									result[profitLine][bar] = result[profitLine][bar - 1];
									longSignal = false;
									continue;
								}
							}
							if (SRecord.NoNewPosAftr == 1 && FChartPeriod == '7' && !shortOpen && !longOpen)
							{
								barTime = TradeDate[bar].ToDateTime();
								DateTime noEntryAfter = SRecord.NoNewPosAftrTime.ToDateTime();
								if (barTime.TimeOfDay >= noEntryAfter.TimeOfDay)
								{
									result[profitLine][bar] = result[profitLine][bar - 1];
									longSignal = false;
									continue;
								}
							}
							if (SRecord.IgnorebetweenTime == 1 && FChartPeriod == '7')
							{
								barTime = TradeDate[bar].ToDateTime();
								DateTime ignoreFrom = SRecord.IgnorebetweenfromTime.ToDateTime();
								DateTime ignoreTo = SRecord.IgnorebetweentoTime.ToDateTime();
								if (barTime.TimeOfDay >= ignoreFrom.TimeOfDay && barTime.TimeOfDay <= ignoreTo.TimeOfDay)
								{
									result[profitLine][bar] = result[profitLine][bar - 1];
									longSignal = false;
									continue;
								}
							}
							longEntered = true;
							longOpen = true;
							// The entry is priced on a later bar when EntryDelay is above 0, but
							// never past the last bar of the series.
							entryBar = Math.Min(bar + SRecord.EntryDelay, Close.Length - 1);
							// EntryRate 1 buys at the EntryExitLine[0] price plus Slippage
							// percent, capped at the entry bar's high: a line price of 100 with
							// Slippage 0.5 gives 100.5, or 100.3 if the high is 100.3. Any other
							// EntryRate buys at the entry bar's close with no slippage.
							if (SRecord.EntryRate == 1)
							{
								entryPrice = EntryExitLine[0][entryBar];
								slippage = entryPrice * SRecord.Slippage / 100f;
								entryPrice += slippage;
								if (entryPrice > High[entryBar])
								{
									entryPrice = High[entryBar];
								}
							}
							else
							{
								entryPrice = Close[entryBar];
							}
							trailBase = entryPrice;
							// StopType 0 reads EntryStop, StopIncr and Target as price points; any
							// other StopType reads them as percentages of the entry price.
							// Example: an entry of 100 with EntryStop 5, StopIncr 0.5 and Target
							// 10 gives a stop of 95.5 and a target of 110 under StopType 0;
							// EntryStop 2 and Target 4 read as percentages give 98 and 104. A zero
							// EntryStop or Target leaves stopPrice or targetPrice as it was.
							if (SRecord.StopType == 0)
							{
								if (SRecord.EntryStop != 0f)
								{
									stopPrice = entryPrice - SRecord.EntryStop + SRecord.StopIncr;
								}
								if (SRecord.Target != 0f)
								{
									targetPrice = entryPrice + SRecord.Target;
								}
							}
							else
							{
								if (SRecord.EntryStop != 0f)
								{
									stopPrice = entryPrice - SRecord.EntryStop * entryPrice / 100f + SRecord.StopIncr * entryPrice / 100f;
								}
								if (SRecord.Target != 0f)
								{
									targetPrice = entryPrice + SRecord.Target * entryPrice / 100f;
								}
							}
							// RiskPos 1 divides LongPosRisk by the stop distance; FixdQty 1 uses
							// Qty lots of MinLotQty; otherwise LongAmount is divided by the entry
							// price. Fractions are truncated, and unless NearQty is 1 the result
							// is cut down to a multiple of NearQty. Example: a risk of 1000 and a
							// 3 point stop give 333, which NearQty 25 cuts to 325. A NearQty of 0,
							// or a zero EntryStop under RiskPos, throws and ends the run through
							// the catch.
							if (SRecord.RiskPos == 1)
							{
								if (SRecord.StopType == 0)
								{
									quantity = Convert.ToInt32(Math.Truncate((double)(SRecord.LongPosRisk / SRecord.EntryStop)));
									if (SRecord.NearQty != 1)
									{
										quantity -= quantity % SRecord.NearQty;
									}
								}
								else
								{
									quantity = Convert.ToInt32(Math.Truncate((double)(SRecord.LongPosRisk / (SRecord.EntryStop * entryPrice / 100f))));
									if (SRecord.NearQty != 1)
									{
										quantity -= quantity % SRecord.NearQty;
									}
								}
							}
							else if (SRecord.FixdQty == 1)
							{
								quantity = SRecord.Qty * MinLotQty;
							}
							else
							{
								quantity = Convert.ToInt32(Math.Truncate((double)(SRecord.LongAmount / entryPrice)));
								if (SRecord.NearQty != 1)
								{
									quantity -= quantity % SRecord.NearQty;
								}
							}
							// positionValue adds totalProfit when AddPL is 1. Only the long entry
							// copies it into DefaultOffset.
							positionValue = quantity * entryPrice;
							if (SRecord.AddPL == 1)
							{
								positionValue += totalProfit;
							}
							DefaultOffset = positionValue;
							// tradeCost belongs to one trade. It shows in the entry profit cell
							// and again in the closing profit, but totalProfit is reduced by it
							// only once, at the exit.
							tradeCost = positionValue * SRecord.RoundTripCost / 100f;
							// Entry values are written at entryBar, which lies ahead of the
							// current bar when EntryDelay is above 0.
							result[entryLine][entryBar] = entryPrice;
							result[stopLine][entryBar] = stopPrice;
							result[targetLine][entryBar] = targetPrice;
							result[qtyLine][entryBar] = quantity;
							result[profitLine][entryBar] = totalProfit - tradeCost;
							// lossCount looks at totalProfit as it stood before this trade, so it
							// counts entries made in a row while the running result was negative.
							if (totalProfit < 0f)
							{
								lossCount++;
							}
							else
							{
								lossCount = 0;
							}
							// A new record is appended and filled. TradeType is 0 here and 1 on
							// short entries, and TradeNo counts from 1.
							tradeIndex++;
							Array.Resize<StrategySignalRecords>(ref StrategyTradeRec, tradeIndex + 1);
							StrategyTradeRec[tradeIndex].TradeNo = tradeIndex + 1;
							StrategyTradeRec[tradeIndex].TradeType = 0;
							StrategyTradeRec[tradeIndex].Qty = quantity;
							StrategyTradeRec[tradeIndex].EntryRate = entryPrice;
							StrategyTradeRec[tradeIndex].EntryDate = TradeDate[bar];
							StrategyTradeRec[tradeIndex].HighOfTrade = entryPrice;
							StrategyTradeRec[tradeIndex].LowOfTrade = entryPrice;
							// When both an indicator stop and EntryStop exist, the initial long
							// stop loss is the higher of stopPrice and Stop[0] at entryBar, so a
							// stop of 95.5 against an indicator of 96 gives 96. Without an
							// indicator stop it is stopPrice, and with EntryStop 0 it is the
							// indicator stop. IgnoreIndicatorStop 1 then replaces it with
							// stopPrice, written at the signal bar.
							if (!noLongStop && SRecord.EntryStop != 0f)
							{
								if (stopPrice > Stop[0][entryBar])
								{
									result[stopLossLine][entryBar] = stopPrice;
									StrategyTradeRec[tradeIndex].EntryStop = stopPrice;
									StrategyTradeRec[tradeIndex].StopLoss = new StopLossRevisedRec(bar, TradeDate[bar], stopPrice);
								}
								else
								{
									result[stopLossLine][entryBar] = Stop[0][entryBar];
									StrategyTradeRec[tradeIndex].EntryStop = Stop[0][entryBar];
									StrategyTradeRec[tradeIndex].StopLoss = new StopLossRevisedRec(bar, TradeDate[bar], Stop[0][entryBar]);
								}
							}
							else if (noLongStop)
							{
								result[stopLossLine][entryBar] = stopPrice;
								StrategyTradeRec[tradeIndex].EntryStop = stopPrice;
								StrategyTradeRec[tradeIndex].StopLoss = new StopLossRevisedRec(bar, TradeDate[bar], stopPrice);
							}
							else if (SRecord.EntryStop == 0f)
							{
								result[stopLossLine][entryBar] = Stop[0][entryBar];
								StrategyTradeRec[tradeIndex].EntryStop = Stop[0][entryBar];
								StrategyTradeRec[tradeIndex].StopLoss = new StopLossRevisedRec(bar, TradeDate[bar], Stop[0][entryBar]);
							}
							if (SRecord.IgnoreIndicatorStop == 1)
							{
								result[stopLossLine][bar] = stopPrice;
								StrategyTradeRec[tradeIndex].EntryStop = stopPrice;
								StrategyTradeRec[tradeIndex].StopLoss = new StopLossRevisedRec(bar, TradeDate[bar], stopPrice);
							}
							// Reason is set to SettingKeyTen to mark the record as the open trade.
							// Later bars update the running profit, high, low and provisional exit
							// only while Reason still holds that value, and each exit overwrites
							// it. ExitDate and ExitRate start out as this bar's date and close.
							StrategyTradeRec[tradeIndex].ExitDate = TradeDate[bar];
							StrategyTradeRec[tradeIndex].ExitRate = Close[bar];
							StrategyTradeRec[tradeIndex].Reason = SettingKeyTen.ToCharArray();
							StrategyTradeRec[tradeIndex].ReasonLength = (byte)SettingKeyTen.Length;
							StrategyTradeRec[tradeIndex].StartBarofTrade = bar;
							// Opening a long drops any latched short signal, and continue ends the
							// bar, so the entry bar gets no stop checks and no short processing.
							shortSignal = false;
							shortEntered = false;
							continue;
						}
						// Managing an open long runs in a fixed order. First a break-even or trail
						// detected on an earlier bar is applied. Then target, stop, indicator stop
						// and exit signal are tested against the current stop. After that, new
						// break-even and trail triggers are detected, the stop is stepped and the
						// lines are written. A trigger found on this bar therefore moves the stop
						// only on the next managed bar.
						if (longSignal && longEntered)
						{
							if (!breakEvenDone && breakEvenReached)
							{
								// Break-even stop = breakEvenBase + riskAmount * BreakEvenStop,
								// applied once per trade: a base of 97, a risk of 3 and
								// BreakEvenStop 1 give 100.
								stopPrice = breakEvenBase + riskAmount * SRecord.BreakEvenStop;
								breakEvenApplied = true;
								breakEvenReached = false;
								breakEvenDone = true;
							}
							// A pending trail lifts the stop, never lowers it, and never takes it
							// below the previous bar's stop line. StopType 0 trails TrailStop
							// points below trailPrice, so a high of 112 with TrailStop 4 gives
							// 108; StopType 1 trails TrailStop percent. Other StopTypes measure in
							// units of EntryStop percent of the entry price: an entry of 100 with
							// EntryStop 2 makes a unit of 2, so TrailStop 1.5 trails 3 below.
							// Under TrailTillBe, trailing ends once the previous stop reaches the
							// entry line price; otherwise TrailStopBE units take over from that
							// point.
							if (SRecord.TrailStop != 0f && trailTriggered)
							{
								if (SRecord.StopType == 0)
								{
									if (stopPrice < trailPrice - SRecord.TrailStop)
									{
										stopPrice = trailPrice - SRecord.TrailStop;
									}
									if (stopPrice < result[stopLine][bar - 1])
									{
										stopPrice = result[stopLine][bar - 1];
									}
								}
								else if (SRecord.StopType == 1)
								{
									if (stopPrice < trailPrice - SRecord.TrailStop * trailPrice / 100f)
									{
										stopPrice = trailPrice - SRecord.TrailStop * trailPrice / 100f;
									}
									if (stopPrice < result[stopLine][bar - 1])
									{
										stopPrice = result[stopLine][bar - 1];
									}
								}
								else if (SRecord.TrailTillBe == 1)
								{
									if (!trailAtBreakEven)
									{
										if (stopPrice < trailPrice - SRecord.TrailStop * (SRecord.EntryStop * entryPrice / 100f))
										{
											stopPrice = trailPrice - SRecord.TrailStop * (SRecord.EntryStop * entryPrice / 100f);
										}
										if (stopPrice < result[stopLine][bar - 1])
										{
											stopPrice = result[stopLine][bar - 1];
										}
										if (result[stopLine][bar - 1] >= EntryExitLine[0][entryBar])
										{
											trailAtBreakEven = true;
										}
									}
								}
								else if (result[stopLine][bar - 1] >= EntryExitLine[0][entryBar])
								{
									if (stopPrice < trailPrice - SRecord.TrailStopBE * (SRecord.EntryStop * entryPrice / 100f))
									{
										stopPrice = trailPrice - SRecord.TrailStopBE * (SRecord.EntryStop * entryPrice / 100f);
									}
									if (stopPrice < result[stopLine][bar - 1])
									{
										stopPrice = result[stopLine][bar - 1];
									}
								}
								else
								{
									if (stopPrice < trailPrice - SRecord.TrailStop * (SRecord.EntryStop * entryPrice / 100f))
									{
										stopPrice = trailPrice - SRecord.TrailStop * (SRecord.EntryStop * entryPrice / 100f);
									}
									if (stopPrice < result[stopLine][bar - 1])
									{
										stopPrice = result[stopLine][bar - 1];
									}
								}
								trailTriggered = false;
							}
							// Targets are tested only when FlagTargetCheck is true, against
							// HighArr, and not while a Target_Trend run is active.
							if (SRecord.Target != 0f && FlagTargetCheck && HighArr[bar] >= targetPrice && !longTargetTrend)
							{
								exitBar = bar;
								targetHit = true;
							}
							// The fixed stop is tested against LowArr before this bar's StopIncr
							// step, and a LowArr of 0 never triggers it.
							if (SRecord.EntryStop != 0f && LowArr[bar] <= stopPrice && LowArr[bar] != 0f)
							{
								exitBar = bar;
								stopHit = true;
							}
							// With AddBreakEven and IgnoreIndicatorStop both on, the indicator
							// stop is watched only after break-even has been applied; in every
							// other case it is watched from the first managed bar.
							if (SRecord.AddBreakEven == 1)
							{
								checkLongIndicatorStop = true;
								if (SRecord.IgnoreIndicatorStop == 1)
								{
									checkLongIndicatorStop = false;
									if (breakEvenApplied)
									{
										checkLongIndicatorStop = true;
									}
								}
							}
							else
							{
								checkLongIndicatorStop = true;
							}
							if (checkLongIndicatorStop && !noLongStop)
							{
								// The indicator stop is seeded with the higher of this bar's and
								// the previous bar's Stop[0], and afterwards it only rises with
								// Stop[0]. Example: a previous value of 95 and a current value of
								// 94 seed it at 95; a later 96 raises it to 96, and a 95 after
								// that leaves it at 96.
								if (indicatorStop == 0f)
								{
									if (Stop[0][bar] < Stop[0][bar - 1])
									{
										indicatorStop = Stop[0][bar - 1];
									}
									else
									{
										indicatorStop = Stop[0][bar];
									}
								}
								else if (indicatorStop < Stop[0][bar])
								{
									indicatorStop = Stop[0][bar];
								}
								if (LowArr[bar] <= indicatorStop && LowArr[bar] != 0f)
								{
									exitBar = bar;
									longIndicatorStopHit = true;
								}
							}
							// An exit signal sets exitBar ExitDelay bars ahead. The exit is booked
							// on this bar but drawn and priced at exitBar, so a delay that reaches
							// past the data throws.
							if (!noLongExit && LongExit[LongExitPos][bar] == 1f)
							{
								exitBar = bar + SRecord.ExitDelay;
								longExitHit = true;
							}
							// riskAmount is the initial risk in price terms. With an indicator
							// stop that is not ignored, it is the smaller of the gap from the
							// entry line to Stop[0] and the EntryStop distance: a line price of
							// 100, an indicator of 97 and EntryStop 5 points give 3. With the
							// indicator ignored or absent it is the EntryStop distance, and with
							// EntryStop 0 it is the line price minus the indicator stop.
							if (!noLongStop && SRecord.EntryStop != 0f)
							{
								if (SRecord.IgnoreIndicatorStop == 0)
								{
									if (SRecord.StopType == 0)
									{
										riskAmount = Math.Min(Math.Abs(EntryExitLine[0][entryBar] - Stop[0][entryBar]), SRecord.EntryStop);
									}
									else
									{
										riskAmount = Math.Min(Math.Abs(EntryExitLine[0][entryBar] - Stop[0][entryBar]), SRecord.EntryStop * EntryExitLine[0][entryBar] / 100f);
									}
								}
								else if (SRecord.StopType == 0)
								{
									riskAmount = SRecord.EntryStop;
								}
								else
								{
									riskAmount = SRecord.EntryStop * EntryExitLine[0][entryBar] / 100f;
								}
							}
							else if (noLongStop)
							{
								if (SRecord.StopType == 0)
								{
									riskAmount = SRecord.EntryStop;
								}
								else
								{
									riskAmount = SRecord.EntryStop * EntryExitLine[0][entryBar] / 100f;
								}
							}
							else if (SRecord.EntryStop == 0f)
							{
								riskAmount = EntryExitLine[0][entryBar] - Stop[0][entryBar];
							}
							else
							{
								SRecord.AddBreakEven = 0;
							}
							// The break-even trigger sits BreakEvenTrigger risks above the entry
							// line price, rounded to Dcml decimals: 100 + 3 * 1.5 = 104.5. When
							// HighArr reaches it, the base becomes the higher of the entry bar's
							// stop line and indicator stop. It is the stop line alone when the
							// indicator is ignored or absent, and the indicator alone when
							// EntryStop is 0. The stop itself moves on the next bar. A Dcml
							// outside 0 to 15 makes Math.Round throw.
							if (SRecord.AddBreakEven == 1 && !breakEvenDone)
							{
								breakEvenPrice = EntryExitLine[0][entryBar] + riskAmount * SRecord.BreakEvenTrigger;
								breakEvenPrice = (float)Math.Round((double)breakEvenPrice, Dcml);
								if (HighArr[bar] >= breakEvenPrice)
								{
									breakEvenPrice = HighArr[bar];
									breakEvenReached = true;
									if (!noLongStop && SRecord.EntryStop != 0f)
									{
										if (SRecord.IgnoreIndicatorStop == 0)
										{
											breakEvenBase = Math.Max(result[stopLine][entryBar], Stop[0][entryBar]);
										}
										else
										{
											breakEvenBase = result[stopLine][entryBar];
										}
									}
									else if (noLongStop)
									{
										breakEvenBase = result[stopLine][entryBar];
									}
									else if (SRecord.EntryStop == 0f)
									{
										breakEvenBase = Stop[0][entryBar];
									}
								}
							}
							// With AddBreakEven and AddTrialStopAfterBreakeven both on, trailing
							// waits until break-even has been applied.
							if (SRecord.AddBreakEven == 1)
							{
								checkTrail = true;
								if (SRecord.AddTrialStopAfterBreakeven == 1)
								{
									checkTrail = false;
									if (breakEvenApplied)
									{
										checkTrail = true;
									}
								}
							}
							else
							{
								checkTrail = true;
							}
							// Under StopType 0 and 1, the trail trigger is TrailTrigger points or
							// percent above the entry line price. It stays fixed and fires on
							// every bar whose high reaches it. Other StopTypes measure
							// TrailTrigger risk units from trailBase, which moves to the line
							// price of each triggering bar, so the trigger steps up. Example:
							// trailBase 100, a unit of 2 and TrailTrigger 1 give 102, and a high
							// of 102.4 then sets trailPrice to 102.4.
							if (checkTrail && SRecord.TrailTrigger != 0f)
							{
								if (SRecord.StopType == 0)
								{
									trailPrice = EntryExitLine[0][entryBar] + SRecord.TrailTrigger;
								}
								else if (SRecord.StopType == 1)
								{
									trailPrice = EntryExitLine[0][entryBar] + SRecord.TrailTrigger * EntryExitLine[0][entryBar] / 100f;
								}
								else if (SRecord.TrailTillBe == 1)
								{
									if (!trailAtBreakEven)
									{
										trailPrice = trailBase + SRecord.TrailTrigger * (SRecord.EntryStop * entryPrice / 100f);
									}
								}
								else
								{
									trailPrice = trailBase + SRecord.TrailTrigger * (SRecord.EntryStop * entryPrice / 100f);
								}
								// The trail trigger is rounded to Dcml decimals before the
								// comparison, as the break-even trigger is.
								trailPrice = (float)Math.Round((double)trailPrice, Dcml);
								if (HighArr[bar] >= trailPrice)
								{
									trailPrice = HighArr[bar];
									trailBase = EntryExitLine[0][bar];
									trailTriggered = true;
								}
							}
							// When a Target_Trend run ends by a stop, an indicator stop or an exit
							// signal, it closes without booking: the exit branches below skip
							// their price, profit and record writes.
							if (SRecord.Target_Trend == 1 && longOpen && (stopHit || longIndicatorStopHit || longExitHit) && longTargetTrend)
							{
								longTargetTrend = false;
								recordLongExit = false;
							}
							// Running profit of the open long is marked at LowArr: 100 units
							// bought at 100 with a low of 97 show -300.
							profit = quantity * (LowArr[bar] - entryPrice);
							profitPercent = profit / positionValue * 100f;
							// StopIncr raises the long stop on every managed bar, and the stop is
							// then held at or above the previous bar's stop line: 95.5 with
							// StopIncr 0.5 becomes 96.
							stopPrice += SRecord.StopIncr;
							if (stopPrice < result[stopLine][bar - 1])
							{
								stopPrice = result[stopLine][bar - 1];
							}
							result[stopLine][bar] = stopPrice;
							result[targetLine][bar] = targetPrice;
							result[qtyLine][bar] = quantity;
							// The running profit cell is written only while the record still holds
							// the open-trade reason.
							if (new string(StrategyTradeRec[tradeIndex].Reason, 0, StrategyTradeRec[tradeIndex].ReasonLength) == SettingKeyTen)
							{
								if (SRecord.ProfitType == 1)
								{
									result[profitLine][bar] = profitPercent - SRecord.RoundTripCost;
								}
								else
								{
									result[profitLine][bar] = profit + totalProfit - tradeCost;
								}
							}
							// barsHeld starts counting on the first bar after the entry bar.
							// MaxHoldBars 5 forces an exit on the fifth managed bar, and
							// MaxHoldBars 0 or 1 forces one on the first.
							barsHeld++;
							if (barsHeld >= SRecord.MaxHoldBars)
							{
								maxHoldReached = true;
								exitBar = bar;
							}
							// The stop-loss line shows the higher of stopPrice and indicatorStop
							// when both exist, and otherwise whichever one is in use.
							if (!noLongStop && SRecord.EntryStop != 0f)
							{
								if (stopPrice > indicatorStop)
								{
									result[stopLossLine][bar] = stopPrice;
								}
								else
								{
									result[stopLossLine][bar] = indicatorStop;
								}
							}
							else if (noLongStop)
							{
								result[stopLossLine][bar] = stopPrice;
							}
							else if (SRecord.EntryStop == 0f)
							{
								result[stopLossLine][bar] = indicatorStop;
							}
							// On period '7', a bar at or after CloseAtTime acts like an exit
							// signal, with the same ExitDelay.
							if (SRecord.CloseAllPos == 1 && FChartPeriod == '7')
							{
								barTime = TradeDate[bar].ToDateTime();
								DateTime closeAt = SRecord.CloseAtTime.ToDateTime();
								if (barTime.TimeOfDay >= closeAt.TimeOfDay)
								{
									exitBar = bar + SRecord.ExitDelay;
									longExitHit = true;
								}
							}
							// Widens the open trade's high and low with this bar while its record
							// is still marked open.
							if (tradeIndex > -1)
							{
								barHigh = High[bar];
								barLow = Low[bar];
								if (new string(StrategyTradeRec[tradeIndex].Reason, 0, StrategyTradeRec[tradeIndex].ReasonLength) == SettingKeyTen)
								{
									if (StrategyTradeRec[tradeIndex].HighOfTrade < barHigh)
									{
										StrategyTradeRec[tradeIndex].HighOfTrade = High[bar];
									}
									if (StrategyTradeRec[tradeIndex].LowOfTrade > barLow || StrategyTradeRec[tradeIndex].LowOfTrade <= 0.0)
									{
										StrategyTradeRec[tradeIndex].LowOfTrade = Low[bar];
									}
								}
							}
							// Inside the ignore window, the target, stop, indicator-stop and
							// exit-signal hits found on this bar are cancelled, so the position
							// rides through the window. A max-hold hit is not cancelled.
							if (SRecord.IgnorebetweenTime == 1 && FChartPeriod == '7')
							{
								barTime = TradeDate[bar].ToDateTime();
								DateTime ignoreFrom = SRecord.IgnorebetweenfromTime.ToDateTime();
								DateTime ignoreTo = SRecord.IgnorebetweentoTime.ToDateTime();
								if (barTime.TimeOfDay >= ignoreFrom.TimeOfDay && barTime.TimeOfDay <= ignoreTo.TimeOfDay)
								{
									targetHit = false;
									stopHit = false;
									longIndicatorStopHit = false;
									longExitHit = false;
								}
							}
						}
						// While the record is still marked open, its provisional exit date, rate,
						// stop loss and end bar are refreshed on every bar, so a trade still open
						// at endBar carries that bar's values. This step runs whichever side is
						// open, and a zero date or close falls back to the previous bar.
						if (bar <= EntryExitLine[0].Length && tradeIndex != -1 && new string(StrategyTradeRec[tradeIndex].Reason, 0, StrategyTradeRec[tradeIndex].ReasonLength) == SettingKeyTen)
						{
							StrategyTradeRec[tradeIndex].ExitDate = TradeDate[bar];
							StrategyTradeRec[tradeIndex].ExitRate = Close[bar];
							StrategyTradeRec[tradeIndex].StopLoss = new StopLossRevisedRec(bar, TradeDate[bar], result[stopLossLine][bar]);
							StrategyTradeRec[tradeIndex].EndBarofTrade = bar;
							if (TradeDate[bar] == 0)
							{
								StrategyTradeRec[tradeIndex].ExitDate = TradeDate[bar - 1];
							}
							if (Close[bar] == 0f)
							{
								StrategyTradeRec[tradeIndex].ExitRate = Close[bar - 1];
							}
						}
						// The exit branches run in a fixed order, and each one clears the later
						// hit flags, so only one applies per bar: target first, then fixed stop,
						// indicator stop, exit signal and max hold. A target exit books at the
						// close when SettingsHigh_Combo is 2 and otherwise at targetPrice, so 100
						// units bought at 100 with a target of 110 give 1000.
						if (targetHit)
						{
							if (SRecord.Target_Trend == 1)
							{
								longTargetTrend = true;
							}
							if (SRecord.SettingsHigh_Combo == 2)
							{
								result[exitLine][exitBar] = Close[exitBar];
								profit = quantity * (Close[exitBar] - entryPrice);
								profitPercent = profit / positionValue * 100f;
								if (SRecord.ProfitType == 1)
								{
									result[profitLine][bar] = profitPercent - SRecord.RoundTripCost;
								}
								else
								{
									result[profitLine][bar] = profit + totalProfit - tradeCost;
									totalProfit = profit + totalProfit - tradeCost;
								}
								StrategyTradeRec[tradeIndex].ExitDate = TradeDate[bar];
								StrategyTradeRec[tradeIndex].ExitRate = Close[exitBar];
								StrategyTradeRec[tradeIndex].StopLoss = new StopLossRevisedRec(bar, TradeDate[bar], result[stopLossLine][bar]);
							}
							else
							{
								result[exitLine][exitBar] = targetPrice;
								profit = quantity * (targetPrice - entryPrice);
								profitPercent = profit / positionValue * 100f;
								if (SRecord.ProfitType == 1)
								{
									result[profitLine][bar] = profitPercent - SRecord.RoundTripCost;
								}
								else
								{
									result[profitLine][bar] = profit + totalProfit - tradeCost;
									totalProfit = profit + totalProfit - tradeCost;
								}
								StrategyTradeRec[tradeIndex].ExitDate = TradeDate[bar];
								StrategyTradeRec[tradeIndex].ExitRate = targetPrice;
							}
							// SettingKeyThree replaces the open-trade reason, which ends the
							// running updates for this record even when Target_Trend keeps the
							// position open.
							StrategyTradeRec[tradeIndex].Reason = SettingKeyThree.ToCharArray();
							StrategyTradeRec[tradeIndex].ReasonLength = (byte)SettingKeyThree.Length;
							StrategyTradeRec[tradeIndex].EndBarofTrade = bar;
							StrategyTradeRec[tradeIndex].StopLoss = new StopLossRevisedRec(bar, TradeDate[bar], result[stopLossLine][bar]);
							targetPrice = 0f;
							longSignal = false;
							longEntered = false;
							targetHit = false;
							stopHit = false;
							longIndicatorStopHit = false;
							longExitHit = false;
							// Under a Target_Trend run, the break-even, trail and indicator-stop
							// state is kept for the position that continues.
							if (!longTargetTrend)
							{
								breakEvenApplied = false;
								breakEvenReached = false;
								breakEvenDone = false;
								trailTriggered = false;
								trailAtBreakEven = false;
								indicatorStop = 0f;
								trailBase = 0f;
								riskAmount = 0f;
							}
							shortSignal = false;
							shortEntered = false;
							maxHoldReached = false;
							barsHeld = 0;
							longOpen = false;
							tradeState = StringResources.Strings.Get(78134);
							// Without Target_Trend the reentry reference is always dropped; with
							// it, the reference is dropped only when an opposite signal was
							// blocked.
							if (SRecord.Target_Trend == 1)
							{
								if (resetLongSignal)
								{
									longSignalBar = -1;
								}
							}
							else
							{
								longSignalBar = -1;
							}
							resetLongSignal = false;
							// A Target_Trend run reopens the long flags at once, so management
							// continues on the next bar with the same quantity, entry price and
							// stop, but targets are no longer tested.
							if (longTargetTrend)
							{
								longSignal = true;
								longEntered = true;
								longOpen = true;
							}
						}
						// A fixed-stop exit books at the close when SettingsLow_Combo is 2 and
						// otherwise at stopPrice. Example: 100 units bought at 100 and stopped at
						// 96 give -400, and money mode then takes the tradeCost of 10 off as well,
						// reducing totalProfit by 410.
						if (stopHit)
						{
							if (recordLongExit)
							{
								if (SRecord.SettingsLow_Combo == 2)
								{
									result[exitLine][exitBar] = Close[exitBar];
									profit = quantity * (Close[exitBar] - entryPrice);
									profitPercent = profit / positionValue * 100f;
									if (SRecord.ProfitType == 1)
									{
										result[profitLine][bar] = profitPercent - SRecord.RoundTripCost;
									}
									else
									{
										result[profitLine][bar] = profit + totalProfit - tradeCost;
										totalProfit = profit + totalProfit - tradeCost;
									}
									StrategyTradeRec[tradeIndex].ExitDate = TradeDate[bar];
									StrategyTradeRec[tradeIndex].ExitRate = Close[exitBar];
									StrategyTradeRec[tradeIndex].EndBarofTrade = bar;
									StrategyTradeRec[tradeIndex].StopLoss = new StopLossRevisedRec(bar, TradeDate[bar], result[stopLossLine][bar]);
								}
								else
								{
									result[exitLine][exitBar] = stopPrice;
									profit = quantity * (stopPrice - entryPrice);
									profitPercent = profit / positionValue * 100f;
									if (SRecord.ProfitType == 1)
									{
										result[profitLine][bar] = profitPercent - SRecord.RoundTripCost;
									}
									else
									{
										result[profitLine][bar] = profit + totalProfit - tradeCost;
										totalProfit = profit + totalProfit - tradeCost;
									}
									StrategyTradeRec[tradeIndex].ExitDate = TradeDate[bar];
									StrategyTradeRec[tradeIndex].ExitRate = stopPrice;
									StrategyTradeRec[tradeIndex].EndBarofTrade = bar;
									StrategyTradeRec[tradeIndex].StopLoss = new StopLossRevisedRec(bar, TradeDate[bar], result[stopLossLine][bar]);
								}
								// If the trail triggered on this same bar, the record shows
								// HighArr as its exit rate with FourthLabel; otherwise it keeps
								// the booked price with FifthLabel. The result lines keep the
								// booked price either way.
								if (trailTriggered)
								{
									StrategyTradeRec[tradeIndex].ExitDate = TradeDate[bar];
									StrategyTradeRec[tradeIndex].ExitRate = HighArr[bar];
									StrategyTradeRec[tradeIndex].Reason = FourthLabel.ToCharArray();
									StrategyTradeRec[tradeIndex].ReasonLength = (byte)FourthLabel.Length;
									StrategyTradeRec[tradeIndex].EndBarofTrade = bar;
									StrategyTradeRec[tradeIndex].StopLoss = new StopLossRevisedRec(bar, TradeDate[bar], result[stopLossLine][bar]);
								}
								else
								{
									StrategyTradeRec[tradeIndex].Reason = FifthLabel.ToCharArray();
									StrategyTradeRec[tradeIndex].ReasonLength = (byte)FifthLabel.Length;
									StrategyTradeRec[tradeIndex].EndBarofTrade = bar;
									StrategyTradeRec[tradeIndex].StopLoss = new StopLossRevisedRec(bar, TradeDate[bar], result[stopLossLine][bar]);
								}
							}
							// Full reset after a stop exit, which also covers the Target_Trend and
							// record flags.
							targetPrice = 0f;
							indicatorStop = 0f;
							targetHit = false;
							longSignal = false;
							longEntered = false;
							stopHit = false;
							longIndicatorStopHit = false;
							longExitHit = false;
							breakEvenApplied = false;
							breakEvenReached = false;
							trailTriggered = false;
							shortSignal = false;
							shortEntered = false;
							maxHoldReached = false;
							barsHeld = 0;
							longOpen = false;
							tradeState = StringResources.Strings.Get(78158);
							riskAmount = 0f;
							breakEvenDone = false;
							trailBase = 0f;
							trailAtBreakEven = false;
							longTargetTrend = false;
							recordLongExit = true;
							if (resetLongSignal)
							{
								longSignalBar = -1;
							}
							resetLongSignal = false;
						}
						// An indicator-stop exit books at the close when SettingsLow_Combo is 2
						// and otherwise at Stop[0]. The exit line and the record read Stop[0] at
						// exitBar, while the profit reads it at the current bar; the two agree
						// when exitBar is this bar.
						if (longIndicatorStopHit)
						{
							if (recordLongExit)
							{
								if (SRecord.SettingsLow_Combo == 2)
								{
									result[exitLine][exitBar] = Close[exitBar];
									profit = quantity * (Close[exitBar] - entryPrice);
									profitPercent = profit / positionValue * 100f;
									if (SRecord.ProfitType == 1)
									{
										result[profitLine][bar] = profitPercent - SRecord.RoundTripCost;
									}
									else
									{
										result[profitLine][bar] = profit + totalProfit - tradeCost;
										totalProfit = profit + totalProfit - tradeCost;
									}
									StrategyTradeRec[tradeIndex].ExitDate = TradeDate[bar];
									StrategyTradeRec[tradeIndex].ExitRate = Close[exitBar];
								}
								else
								{
									result[exitLine][exitBar] = Stop[0][exitBar];
									profit = quantity * (Stop[0][bar] - entryPrice);
									profitPercent = profit / positionValue * 100f;
									if (SRecord.ProfitType == 1)
									{
										result[profitLine][bar] = profitPercent - SRecord.RoundTripCost;
									}
									else
									{
										result[profitLine][bar] = profit + totalProfit - tradeCost;
										totalProfit = profit + totalProfit - tradeCost;
									}
									StrategyTradeRec[tradeIndex].ExitDate = TradeDate[bar];
									StrategyTradeRec[tradeIndex].ExitRate = Stop[0][exitBar];
								}
								StrategyTradeRec[tradeIndex].Reason = SettingKeySix.ToCharArray();
								StrategyTradeRec[tradeIndex].ReasonLength = (byte)SettingKeySix.Length;
								StrategyTradeRec[tradeIndex].EndBarofTrade = bar;
								StrategyTradeRec[tradeIndex].StopLoss = new StopLossRevisedRec(bar, TradeDate[bar], result[stopLossLine][bar]);
							}
							targetPrice = 0f;
							indicatorStop = 0f;
							targetHit = false;
							stopHit = false;
							longSignal = false;
							longEntered = false;
							longIndicatorStopHit = false;
							longExitHit = false;
							breakEvenApplied = false;
							breakEvenReached = false;
							trailTriggered = false;
							shortSignal = false;
							shortEntered = false;
							maxHoldReached = false;
							barsHeld = 0;
							longOpen = false;
							tradeState = StringResources.Strings.Get(78170);
							riskAmount = 0f;
							breakEvenDone = false;
							trailBase = 0f;
							trailAtBreakEven = false;
							longTargetTrend = false;
							recordLongExit = true;
							if (resetLongSignal)
							{
								longSignalBar = -1;
							}
							resetLongSignal = false;
						}
						if (longExitHit)
						{
							if (recordLongExit)
							{
								// The exit line keeps the price before slippage, while profit uses
								// the price lowered by slippage (a sale fills lower), floored at
								// the low. EntryExitLine[1] keeps its value.
								result[exitLine][exitBar] = EntryExitLine[1][exitBar];
								slippage = EntryExitLine[1][exitBar] * SRecord.Slippage / 100f;
								exitPrice = EntryExitLine[1][exitBar] - slippage;
								if (exitPrice < Low[exitBar])
								{
									exitPrice = Low[exitBar];
								}
								profit = quantity * (exitPrice - entryPrice);
								profitPercent = profit / positionValue * 100f;
								if (SRecord.ProfitType == 1)
								{
									result[profitLine][bar] = profitPercent - SRecord.RoundTripCost;
								}
								else
								{
									result[profitLine][bar] = profit + totalProfit - tradeCost;
									totalProfit = profit + totalProfit - tradeCost;
								}
								// The record stores this bar's close as ExitRate, not the slipped
								// exit price used for the profit.
								StrategyTradeRec[tradeIndex].ExitDate = TradeDate[bar];
								StrategyTradeRec[tradeIndex].ExitRate = Close[bar];
								StrategyTradeRec[tradeIndex].Reason = SecondLabel.ToCharArray();
								StrategyTradeRec[tradeIndex].ReasonLength = (byte)SecondLabel.Length;
								StrategyTradeRec[tradeIndex].EndBarofTrade = bar;
								StrategyTradeRec[tradeIndex].StopLoss = new StopLossRevisedRec(bar, TradeDate[bar], result[stopLossLine][bar]);
							}
							targetPrice = 0f;
							indicatorStop = 0f;
							targetHit = false;
							stopHit = false;
							longSignal = false;
							longEntered = false;
							longExitHit = false;
							longIndicatorStopHit = false;
							breakEvenApplied = false;
							breakEvenReached = false;
							trailTriggered = false;
							shortSignal = false;
							shortEntered = false;
							maxHoldReached = false;
							barsHeld = 0;
							longOpen = false;
							tradeState = StringResources.Strings.Get(78192);
							riskAmount = 0f;
							breakEvenDone = false;
							trailBase = 0f;
							trailAtBreakEven = false;
							longTargetTrend = false;
							recordLongExit = true;
							if (resetLongSignal)
							{
								longSignalBar = -1;
							}
							resetLongSignal = false;
						}
						// A max-hold exit is priced at the current bar.
						if (maxHoldReached)
						{
							// Priced like the exit-signal path: sell slippage is taken off
							// EntryExitLine[1] and floored at the low, the record's exit rate is
							// the close, and its reason is NinthLabel.
							result[exitLine][exitBar] = EntryExitLine[1][exitBar];
							slippage = EntryExitLine[1][exitBar] * SRecord.Slippage / 100f;
							exitPrice = EntryExitLine[1][exitBar] - slippage;
							if (exitPrice < Low[exitBar])
							{
								exitPrice = Low[exitBar];
							}
							profit = quantity * (exitPrice - entryPrice);
							profitPercent = profit / positionValue * 100f;
							if (SRecord.ProfitType == 1)
							{
								result[profitLine][bar] = profitPercent - SRecord.RoundTripCost;
							}
							else
							{
								result[profitLine][bar] = profit + totalProfit - tradeCost;
								totalProfit = profit + totalProfit - tradeCost;
							}
							StrategyTradeRec[tradeIndex].ExitDate = TradeDate[bar];
							StrategyTradeRec[tradeIndex].ExitRate = Close[bar];
							StrategyTradeRec[tradeIndex].Reason = NinthLabel.ToCharArray();
							StrategyTradeRec[tradeIndex].ReasonLength = (byte)NinthLabel.Length;
							StrategyTradeRec[tradeIndex].EndBarofTrade = bar;
							StrategyTradeRec[tradeIndex].StopLoss = new StopLossRevisedRec(bar, TradeDate[bar], result[stopLossLine][bar]);
							targetPrice = 0f;
							indicatorStop = 0f;
							targetHit = false;
							stopHit = false;
							longSignal = false;
							longEntered = false;
							longExitHit = false;
							longIndicatorStopHit = false;
							breakEvenApplied = false;
							breakEvenReached = false;
							trailTriggered = false;
							shortSignal = false;
							shortEntered = false;
							maxHoldReached = false;
							barsHeld = 0;
							longOpen = false;
							tradeState = StringResources.Strings.Get(78234);
							riskAmount = 0f;
							breakEvenDone = false;
							trailBase = 0f;
							trailAtBreakEven = false;
						}
					}
					// The short block runs after the long block unless that block ended the bar
					// early. It follows the long logic with prices inverted, and the differences
					// are noted below.
					if (!noShortSignal)
					{
						if (ShortSignal[ShortSignalPos][bar] == 1f)
						{
							shortSignal = true;
							shortSignalBar = bar;
						}
						// A short signal during an open long sets shortAfterLong, and one during
						// an open short clears longAfterShort.
						if (longOpen && shortSignal)
						{
							shortAfterLong = true;
						}
						if (shortOpen && shortSignal)
						{
							longAfterShort = false;
						}
						// StopOppSignal suppresses a short signal on the bar of the last exit or
						// while a long is open. resetLongSignal then asks the long's next exit to
						// drop its reentry reference.
						if (exitBar > -1 && SRecord.StopOppSignal == 1 && shortSignal && exitBar == bar)
						{
							shortSignal = false;
							shortSignalBlocked = true;
							resetLongSignal = true;
							resetShortSignal = false;
						}
						if (shortSignal && longOpen && SRecord.StopOppSignal == 1)
						{
							shortSignal = false;
							shortSignalBlocked = true;
							resetLongSignal = true;
							resetShortSignal = false;
						}
						if (!shortAfterLong)
						{
							shortSignalBlocked = false;
						}
						if (!longOpen && SRecord.RemAndApplyOppSignal == 1 && shortSignalBlocked)
						{
							shortSignal = true;
							shortSignalBlocked = false;
						}
						// When the long exit input fires on this bar, a short signal closes the
						// open long at EntryExitLine[1], with no slippage and SecondLabel as the
						// reason.
						if (!noLongExit && shortSignal && longOpen && LongExit[LongExitPos][bar] == 1f && !inIgnoredTime)
						{
							exitBar = bar;
							result[exitLine][exitBar] = EntryExitLine[1][exitBar];
							profit = quantity * (EntryExitLine[1][exitBar] - entryPrice);
							profitPercent = profit / positionValue * 100f;
							if (SRecord.ProfitType == 1)
							{
								result[profitLine][bar] = profitPercent - SRecord.RoundTripCost;
							}
							else
							{
								result[profitLine][bar] = profit + totalProfit - tradeCost;
								totalProfit = profit + totalProfit - tradeCost;
							}
							StrategyTradeRec[tradeIndex].ExitDate = TradeDate[bar];
							StrategyTradeRec[tradeIndex].ExitRate = Close[bar];
							StrategyTradeRec[tradeIndex].Reason = SecondLabel.ToCharArray();
							StrategyTradeRec[tradeIndex].ReasonLength = (byte)SecondLabel.Length;
							StrategyTradeRec[tradeIndex].EndBarofTrade = bar;
							StrategyTradeRec[tradeIndex].StopLoss = new StopLossRevisedRec(bar, TradeDate[bar], result[stopLossLine][bar]);
							if (StrategyTradeRec[tradeIndex].CurrStopLoss == 0.0)
							{
								StrategyTradeRec[tradeIndex].StopLoss = new StopLossRevisedRec(bar, TradeDate[bar], result[stopLossLine][bar - 1]);
							}
							barHigh = High[bar];
							barLow = Low[bar];
							if (StrategyTradeRec[tradeIndex].HighOfTrade < barHigh)
							{
								StrategyTradeRec[tradeIndex].HighOfTrade = High[bar];
							}
							if (StrategyTradeRec[tradeIndex].LowOfTrade > barLow || StrategyTradeRec[tradeIndex].LowOfTrade <= 0.0)
							{
								StrategyTradeRec[tradeIndex].LowOfTrade = Low[bar];
							}
							targetPrice = 0f;
							indicatorStop = 0f;
							longOpen = false;
							longSignal = false;
							longEntered = false;
							tradeState = StringResources.Strings.Get(78192);
							targetHit = false;
							breakEvenApplied = false;
							breakEvenReached = false;
							stopHit = false;
							trailTriggered = false;
							riskAmount = 0f;
							maxHoldReached = false;
							barsHeld = 0;
							breakEvenDone = false;
							trailBase = 0f;
							trailAtBreakEven = false;
						}
						// Otherwise a standing short signal closes the open long outside the
						// ignored window; every branch runs the same close.
						if (shortSignal && longOpen)
						{
							if (!noShortStop)
							{
								if (Stop[1][bar] > Close[bar])
								{
									if (!inIgnoredTime)
									{
										exitBar = bar;
										result[exitLine][exitBar] = EntryExitLine[1][exitBar];
										profit = quantity * (EntryExitLine[1][exitBar] - entryPrice);
										profitPercent = profit / positionValue * 100f;
										if (SRecord.ProfitType == 1)
										{
											result[profitLine][bar] = profitPercent - SRecord.RoundTripCost;
										}
										else
										{
											result[profitLine][bar] = profit + totalProfit - tradeCost;
											totalProfit = profit + totalProfit - tradeCost;
										}
										StrategyTradeRec[tradeIndex].ExitDate = TradeDate[bar];
										StrategyTradeRec[tradeIndex].ExitRate = Close[bar];
										StrategyTradeRec[tradeIndex].Reason = SecondLabel.ToCharArray();
										StrategyTradeRec[tradeIndex].ReasonLength = (byte)SecondLabel.Length;
										StrategyTradeRec[tradeIndex].EndBarofTrade = bar;
										StrategyTradeRec[tradeIndex].StopLoss = new StopLossRevisedRec(bar, TradeDate[bar], result[stopLossLine][bar]);
										if (StrategyTradeRec[tradeIndex].CurrStopLoss == 0.0)
										{
											StrategyTradeRec[tradeIndex].StopLoss = new StopLossRevisedRec(bar, TradeDate[bar], result[stopLossLine][bar - 1]);
										}
										barHigh = High[bar];
										barLow = Low[bar];
										if (StrategyTradeRec[tradeIndex].HighOfTrade < barHigh)
										{
											StrategyTradeRec[tradeIndex].HighOfTrade = High[bar];
										}
										if (StrategyTradeRec[tradeIndex].LowOfTrade > barLow || StrategyTradeRec[tradeIndex].LowOfTrade <= 0.0)
										{
											StrategyTradeRec[tradeIndex].LowOfTrade = Low[bar];
										}
										targetPrice = 0f;
										indicatorStop = 0f;
										longOpen = false;
										tradeState = StringResources.Strings.Get(78192);
										longSignal = false;
										longEntered = false;
										targetHit = false;
										breakEvenApplied = false;
										breakEvenReached = false;
										stopHit = false;
										trailTriggered = false;
										riskAmount = 0f;
										maxHoldReached = false;
										barsHeld = 0;
										breakEvenDone = false;
										trailBase = 0f;
										trailAtBreakEven = false;
									}
								}
								else if (!inIgnoredTime)
								{
									exitBar = bar;
									result[exitLine][exitBar] = EntryExitLine[1][exitBar];
									profit = quantity * (EntryExitLine[1][exitBar] - entryPrice);
									profitPercent = profit / positionValue * 100f;
									if (SRecord.ProfitType == 1)
									{
										result[profitLine][bar] = profitPercent - SRecord.RoundTripCost;
									}
									else
									{
										result[profitLine][bar] = profit + totalProfit - tradeCost;
										totalProfit = profit + totalProfit - tradeCost;
									}
									StrategyTradeRec[tradeIndex].ExitDate = TradeDate[bar];
									StrategyTradeRec[tradeIndex].ExitRate = Close[bar];
									StrategyTradeRec[tradeIndex].Reason = SecondLabel.ToCharArray();
									StrategyTradeRec[tradeIndex].ReasonLength = (byte)SecondLabel.Length;
									StrategyTradeRec[tradeIndex].EndBarofTrade = bar;
									StrategyTradeRec[tradeIndex].StopLoss = new StopLossRevisedRec(bar, TradeDate[bar], result[stopLossLine][bar]);
									if (StrategyTradeRec[tradeIndex].CurrStopLoss == 0.0)
									{
										StrategyTradeRec[tradeIndex].StopLoss = new StopLossRevisedRec(bar, TradeDate[bar], result[stopLossLine][bar - 1]);
									}
									barHigh = High[bar];
									barLow = Low[bar];
									if (StrategyTradeRec[tradeIndex].HighOfTrade < barHigh)
									{
										StrategyTradeRec[tradeIndex].HighOfTrade = High[bar];
									}
									if (StrategyTradeRec[tradeIndex].LowOfTrade > barLow || StrategyTradeRec[tradeIndex].LowOfTrade <= 0.0)
									{
										StrategyTradeRec[tradeIndex].LowOfTrade = Low[bar];
									}
									targetPrice = 0f;
									indicatorStop = 0f;
									longOpen = false;
									tradeState = StringResources.Strings.Get(78192);
									longSignal = false;
									longEntered = false;
									targetHit = false;
									breakEvenApplied = false;
									breakEvenReached = false;
									stopHit = false;
									trailTriggered = false;
									riskAmount = 0f;
									maxHoldReached = false;
									barsHeld = 0;
									breakEvenDone = false;
									trailBase = 0f;
									trailAtBreakEven = false;
								}
							}
							else if (!inIgnoredTime)
							{
								exitBar = bar;
								result[exitLine][exitBar] = EntryExitLine[1][exitBar];
								profit = quantity * (EntryExitLine[1][exitBar] - entryPrice);
								profitPercent = profit / positionValue * 100f;
								if (SRecord.ProfitType == 1)
								{
									result[profitLine][bar] = profitPercent - SRecord.RoundTripCost;
								}
								else
								{
									result[profitLine][bar] = profit + totalProfit - tradeCost;
									totalProfit = profit + totalProfit - tradeCost;
								}
								StrategyTradeRec[tradeIndex].ExitDate = TradeDate[bar];
								StrategyTradeRec[tradeIndex].ExitRate = Close[bar];
								StrategyTradeRec[tradeIndex].Reason = SecondLabel.ToCharArray();
								StrategyTradeRec[tradeIndex].ReasonLength = (byte)SecondLabel.Length;
								StrategyTradeRec[tradeIndex].EndBarofTrade = bar;
								StrategyTradeRec[tradeIndex].StopLoss = new StopLossRevisedRec(bar, TradeDate[bar], result[stopLossLine][bar]);
								if (StrategyTradeRec[tradeIndex].CurrStopLoss == 0.0)
								{
									StrategyTradeRec[tradeIndex].StopLoss = new StopLossRevisedRec(bar, TradeDate[bar], result[stopLossLine][bar - 1]);
								}
								barHigh = High[bar];
								barLow = Low[bar];
								if (StrategyTradeRec[tradeIndex].HighOfTrade < barHigh)
								{
									StrategyTradeRec[tradeIndex].HighOfTrade = High[bar];
								}
								if (StrategyTradeRec[tradeIndex].LowOfTrade > barLow || StrategyTradeRec[tradeIndex].LowOfTrade <= 0.0)
								{
									StrategyTradeRec[tradeIndex].LowOfTrade = Low[bar];
								}
								targetPrice = 0f;
								indicatorStop = 0f;
								longOpen = false;
								tradeState = StringResources.Strings.Get(78192);
								longSignal = false;
								longEntered = false;
								targetHit = false;
								breakEvenApplied = false;
								breakEvenReached = false;
								stopHit = false;
								trailTriggered = false;
								riskAmount = 0f;
								maxHoldReached = false;
								barsHeld = 0;
								breakEvenDone = false;
								trailAtBreakEven = false;
								trailBase = 0f;
							}
						}
						// The short entry test has the same form as the long one, and a reentry
						// again bypasses it.
						bool enterShort = shortSignal && !shortEntered && (noShortConfirm || ShortConfirm[ShortConfPos][bar] == 1f);
						if (enterShort || shortReentry)
						{
							shortReentry = false;
							// The short entry skip compares the bar's high against the short
							// indicator stop.
							if (!noShortStop && SRecord.IgnoreIndicatorStop == 0 && HighArr[bar] > Stop[1][bar])
							{
								result[profitLine][bar] = totalProfit - tradeCost;
								shortSignal = false;
								continue;
							}
							// The same time-of-day entry filters apply as for longs.
							if (SRecord.NoNewPosBfr == 1 && FChartPeriod == '7' && !shortOpen && !longOpen)
							{
								barTime = TradeDate[bar].ToDateTime();
								DateTime noEntryBefore = SRecord.NoNewPosBfrTime.ToDateTime();
								if (barTime.TimeOfDay <= noEntryBefore.TimeOfDay)
								{
									result[profitLine][bar] = result[profitLine][bar - 1];
									shortSignal = false;
									continue;
								}
							}
							if (SRecord.NoNewPosAftr == 1 && FChartPeriod == '7' && !shortOpen && !longOpen)
							{
								barTime = TradeDate[bar].ToDateTime();
								DateTime noEntryAfter = SRecord.NoNewPosAftrTime.ToDateTime();
								if (barTime.TimeOfDay >= noEntryAfter.TimeOfDay)
								{
									result[profitLine][bar] = result[profitLine][bar - 1];
									shortSignal = false;
									continue;
								}
							}
							if (SRecord.IgnorebetweenTime == 1 && FChartPeriod == '7')
							{
								barTime = TradeDate[bar].ToDateTime();
								DateTime ignoreFrom = SRecord.IgnorebetweenfromTime.ToDateTime();
								DateTime ignoreTo = SRecord.IgnorebetweentoTime.ToDateTime();
								if (barTime.TimeOfDay >= ignoreFrom.TimeOfDay && barTime.TimeOfDay <= ignoreTo.TimeOfDay)
								{
									result[profitLine][bar] = result[profitLine][bar - 1];
									shortSignal = false;
									continue;
								}
							}
							shortEntered = true;
							shortOpen = true;
							entryBar = Math.Min(bar + SRecord.EntryDelay, Close.Length - 1);
							// EntryRate 1 sells at the line price less Slippage percent, floored
							// at the low: a line price of 100 with 0.5 percent gives 99.5, or 99.7
							// if the low is 99.7.
							if (SRecord.EntryRate == 1)
							{
								entryPrice = EntryExitLine[0][entryBar];
								slippage = entryPrice * SRecord.Slippage / 100f;
								entryPrice -= slippage;
								if (entryPrice < Low[entryBar])
								{
									entryPrice = Low[entryBar];
								}
							}
							else
							{
								entryPrice = Close[entryBar];
							}
							trailBase = entryPrice;
							// The short stop sits above the entry and the target below it, and the
							// target is set only when FlagTargetCheck is true. Example: an entry
							// of 100 with EntryStop 5 and StopIncr 0.5 gives a stop of 105.5 under
							// StopType 0.
							if (SRecord.StopType == 0)
							{
								if (SRecord.EntryStop != 0f)
								{
									stopPrice = entryPrice + SRecord.EntryStop + SRecord.StopIncr;
								}
								if (SRecord.Target != 0f && FlagTargetCheck)
								{
									targetPrice = entryPrice - SRecord.Target;
								}
							}
							else
							{
								if (SRecord.EntryStop != 0f)
								{
									stopPrice = entryPrice + SRecord.EntryStop * entryPrice / 100f + SRecord.StopIncr * entryPrice / 100f;
								}
								if (SRecord.Target != 0f && FlagTargetCheck)
								{
									targetPrice = entryPrice - SRecord.Target * entryPrice / 100f;
								}
							}
							// The same sizing rules apply as for longs, reading ShortPosRisk and
							// ShortAmount instead.
							if (SRecord.RiskPos == 1)
							{
								if (SRecord.StopType == 0)
								{
									quantity = Convert.ToInt32(Math.Truncate((double)(SRecord.ShortPosRisk / SRecord.EntryStop)));
									if (SRecord.NearQty != 1)
									{
										quantity -= quantity % SRecord.NearQty;
									}
								}
								else
								{
									quantity = Convert.ToInt32(Math.Truncate((double)(SRecord.ShortPosRisk / (SRecord.EntryStop * entryPrice / 100f))));
									if (SRecord.NearQty != 1)
									{
										quantity -= quantity % SRecord.NearQty;
									}
								}
							}
							else if (SRecord.FixdQty == 1)
							{
								quantity = SRecord.Qty * MinLotQty;
							}
							else
							{
								quantity = Convert.ToInt32(Math.Truncate((double)(SRecord.ShortAmount / entryPrice)));
								if (SRecord.NearQty != 1)
								{
									quantity -= quantity % SRecord.NearQty;
								}
							}
							// On this side positionValue is not copied into DefaultOffset.
							positionValue = quantity * entryPrice;
							if (SRecord.AddPL == 1)
							{
								positionValue += totalProfit;
							}
							tradeCost = positionValue * SRecord.RoundTripCost / 100f;
							result[entryLine][entryBar] = entryPrice;
							// The stop and target lines at entryBar are written only when a stop
							// or target exists, whereas the long entry writes them
							// unconditionally.
							if (SRecord.EntryStop != 0f)
							{
								result[stopLine][entryBar] = stopPrice;
							}
							if (SRecord.Target != 0f && FlagTargetCheck)
							{
								result[targetLine][entryBar] = targetPrice;
							}
							// The quantity line is positive at entryBar and negative on the
							// managed bars after it.
							result[qtyLine][entryBar] = quantity;
							result[profitLine][entryBar] = totalProfit - tradeCost;
							if (totalProfit < 0f)
							{
								lossCount++;
							}
							else
							{
								lossCount = 0;
							}
							tradeIndex++;
							Array.Resize<StrategySignalRecords>(ref StrategyTradeRec, tradeIndex + 1);
							StrategyTradeRec[tradeIndex].TradeNo = tradeIndex + 1;
							StrategyTradeRec[tradeIndex].TradeType = 1;
							StrategyTradeRec[tradeIndex].Qty = quantity;
							StrategyTradeRec[tradeIndex].EntryRate = entryPrice;
							StrategyTradeRec[tradeIndex].EntryDate = TradeDate[bar];
							StrategyTradeRec[tradeIndex].HighOfTrade = entryPrice;
							StrategyTradeRec[tradeIndex].LowOfTrade = entryPrice;
							// When both an indicator stop and EntryStop exist, the initial short
							// stop loss is the lower of stopPrice and Stop[1] at entryBar, so
							// 105.5 against 104 gives 104. Otherwise it is whichever one exists,
							// and it is written at the signal bar.
							if (!noShortStop && SRecord.EntryStop != 0f)
							{
								if (stopPrice < Stop[1][entryBar])
								{
									result[stopLossLine][bar] = stopPrice;
									StrategyTradeRec[tradeIndex].EntryStop = stopPrice;
									StrategyTradeRec[tradeIndex].StopLoss = new StopLossRevisedRec(bar, TradeDate[bar], stopPrice);
								}
								else
								{
									result[stopLossLine][bar] = Stop[1][entryBar];
									StrategyTradeRec[tradeIndex].EntryStop = Stop[1][entryBar];
									StrategyTradeRec[tradeIndex].StopLoss = new StopLossRevisedRec(bar, TradeDate[bar], Stop[1][entryBar]);
								}
							}
							else if (noShortStop)
							{
								result[stopLossLine][bar] = stopPrice;
								StrategyTradeRec[tradeIndex].EntryStop = stopPrice;
								StrategyTradeRec[tradeIndex].StopLoss = new StopLossRevisedRec(bar, TradeDate[bar], stopPrice);
							}
							else if (SRecord.EntryStop == 0f)
							{
								result[stopLossLine][bar] = Stop[1][entryBar];
								StrategyTradeRec[tradeIndex].EntryStop = Stop[1][entryBar];
								StrategyTradeRec[tradeIndex].StopLoss = new StopLossRevisedRec(bar, TradeDate[bar], Stop[1][entryBar]);
							}
							if (SRecord.IgnoreIndicatorStop == 1)
							{
								result[stopLossLine][bar] = stopPrice;
								StrategyTradeRec[tradeIndex].EntryStop = stopPrice;
								StrategyTradeRec[tradeIndex].StopLoss = new StopLossRevisedRec(bar, TradeDate[bar], stopPrice);
							}
							StrategyTradeRec[tradeIndex].ExitDate = TradeDate[bar];
							StrategyTradeRec[tradeIndex].ExitRate = Close[bar];
							StrategyTradeRec[tradeIndex].Reason = SettingKeyTen.ToCharArray();
							StrategyTradeRec[tradeIndex].ReasonLength = (byte)SettingKeyTen.Length;
							StrategyTradeRec[tradeIndex].StartBarofTrade = bar;
							// Opening a short clears every long flag, including longOpen.
							longSignal = false;
							longEntered = false;
							longOpen = false;
							continue;
						}
						// Managing the open short follows the same order as the long side, with
						// stops moving down.
						if (shortSignal && shortEntered)
						{
							if (!breakEvenDone && breakEvenReached)
							{
								// Break-even stop = breakEvenBase - riskAmount * BreakEvenStop: a
								// base of 103, a risk of 3 and BreakEvenStop 1 give 100.
								stopPrice = breakEvenBase - riskAmount * SRecord.BreakEvenStop;
								breakEvenApplied = true;
								breakEvenReached = false;
								breakEvenDone = true;
							}
							// A pending trail lowers the stop, never raises it, and never takes it
							// above the previous bar's stop line: a trailPrice of 88 with
							// TrailStop 4 points gives 92.
							if (SRecord.TrailStop != 0f && trailTriggered)
							{
								if (SRecord.StopType == 0)
								{
									if (stopPrice > trailPrice + SRecord.TrailStop)
									{
										stopPrice = trailPrice + SRecord.TrailStop;
									}
									if (stopPrice > result[stopLine][bar - 1])
									{
										stopPrice = result[stopLine][bar - 1];
									}
								}
								else if (SRecord.StopType == 1)
								{
									if (stopPrice > trailPrice + SRecord.TrailStop * trailPrice / 100f)
									{
										stopPrice = trailPrice + SRecord.TrailStop * trailPrice / 100f;
									}
									if (stopPrice > result[stopLine][bar - 1])
									{
										stopPrice = result[stopLine][bar - 1];
									}
								}
								else if (SRecord.TrailTillBe == 1)
								{
									if (!trailAtBreakEven)
									{
										if (stopPrice > trailPrice + SRecord.TrailStop * (SRecord.EntryStop * entryPrice / 100f))
										{
											stopPrice = trailPrice + SRecord.TrailStop * (SRecord.EntryStop * entryPrice / 100f);
										}
										if (stopPrice > result[stopLine][bar - 1])
										{
											stopPrice = result[stopLine][bar - 1];
										}
										if (result[stopLine][bar - 1] <= EntryExitLine[0][entryBar])
										{
											trailAtBreakEven = true;
										}
									}
								}
								else if (result[stopLine][bar - 1] <= EntryExitLine[0][entryBar])
								{
									if (stopPrice > trailPrice + SRecord.TrailStopBE * (SRecord.EntryStop * entryPrice / 100f))
									{
										stopPrice = trailPrice + SRecord.TrailStopBE * (SRecord.EntryStop * entryPrice / 100f);
									}
									if (stopPrice > result[stopLine][bar - 1])
									{
										stopPrice = result[stopLine][bar - 1];
									}
								}
								else
								{
									if (stopPrice > trailPrice + SRecord.TrailStop * (SRecord.EntryStop * entryPrice / 100f))
									{
										stopPrice = trailPrice + SRecord.TrailStop * (SRecord.EntryStop * entryPrice / 100f);
									}
									if (stopPrice > result[stopLine][bar - 1])
									{
										stopPrice = result[stopLine][bar - 1];
									}
								}
								trailTriggered = false;
							}
							// The short target is tested against LowArr and the fixed stop against
							// HighArr.
							if (SRecord.Target != 0f && FlagTargetCheck && LowArr[bar] <= targetPrice && !shortTargetTrend)
							{
								exitBar = bar;
								targetHit = true;
							}
							if (SRecord.EntryStop != 0f && HighArr[bar] >= stopPrice)
							{
								exitBar = bar;
								stopHit = true;
							}
							if (SRecord.AddBreakEven == 1)
							{
								checkShortIndicatorStop = true;
								if (SRecord.IgnoreIndicatorStop == 1)
								{
									checkShortIndicatorStop = false;
									if (breakEvenApplied)
									{
										checkShortIndicatorStop = true;
									}
								}
							}
							else
							{
								checkShortIndicatorStop = true;
							}
							// The short indicator stop is seeded with the lower of this bar's and
							// the previous bar's Stop[1] and afterwards only falls. A HighArr at
							// or above it triggers the exit.
							if (checkShortIndicatorStop && !noShortStop)
							{
								if (indicatorStop == 0f)
								{
									if (Stop[1][bar] > Stop[1][bar - 1])
									{
										indicatorStop = Stop[1][bar - 1];
									}
									else
									{
										indicatorStop = Stop[1][bar];
									}
								}
								else if (indicatorStop > Stop[1][bar])
								{
									indicatorStop = Stop[1][bar];
								}
								if (HighArr[bar] >= indicatorStop)
								{
									exitBar = bar;
									shortIndicatorStopHit = true;
								}
							}
							// Exit signal and ExitDelay work as they do for longs.
							if (!noShortExit && ShortExit[ShortExitPos][bar] == 1f)
							{
								exitBar = bar + SRecord.ExitDelay;
								shortExitHit = true;
							}
							// Short risk is computed as on the long side; with EntryStop 0 it is
							// Stop[1] minus the entry line price.
							if (!noShortStop && SRecord.EntryStop != 0f)
							{
								if (SRecord.IgnoreIndicatorStop == 0)
								{
									if (SRecord.StopType == 0)
									{
										riskAmount = Math.Min(Math.Abs(EntryExitLine[0][entryBar] - Stop[1][entryBar]), SRecord.EntryStop);
									}
									else
									{
										riskAmount = Math.Min(Math.Abs(EntryExitLine[0][entryBar] - Stop[1][entryBar]), SRecord.EntryStop * EntryExitLine[0][entryBar] / 100f);
									}
								}
								else if (SRecord.StopType == 0)
								{
									riskAmount = SRecord.EntryStop;
								}
								else
								{
									riskAmount = SRecord.EntryStop * EntryExitLine[0][entryBar] / 100f;
								}
							}
							else if (noShortStop)
							{
								if (SRecord.StopType == 0)
								{
									riskAmount = SRecord.EntryStop;
								}
								else
								{
									riskAmount = SRecord.EntryStop * EntryExitLine[0][entryBar] / 100f;
								}
							}
							else if (SRecord.EntryStop == 0f)
							{
								riskAmount = Stop[1][entryBar] - EntryExitLine[0][entryBar];
							}
							else
							{
								SRecord.AddBreakEven = 0;
							}
							// The short break-even trigger sits below the entry line: 100 - 3 *
							// 1.5 = 95.5, reached when LowArr falls to it. The base is the lower
							// of the entry stop line and the indicator stop, or whichever of them
							// applies.
							if (SRecord.AddBreakEven == 1 && !breakEvenDone)
							{
								breakEvenPrice = EntryExitLine[0][entryBar] - riskAmount * SRecord.BreakEvenTrigger;
								breakEvenPrice = (float)Math.Round((double)breakEvenPrice, Dcml);
								if (LowArr[bar] <= breakEvenPrice)
								{
									breakEvenPrice = LowArr[bar];
									breakEvenReached = true;
									if (!noShortStop && SRecord.EntryStop != 0f)
									{
										if (SRecord.IgnoreIndicatorStop == 0)
										{
											breakEvenBase = Math.Min(result[stopLine][entryBar], Stop[1][entryBar]);
										}
										else
										{
											breakEvenBase = result[stopLine][entryBar];
										}
									}
									else if (noShortStop)
									{
										breakEvenBase = result[stopLine][entryBar];
									}
									else if (SRecord.EntryStop == 0f)
									{
										breakEvenBase = Stop[1][entryBar];
									}
								}
							}
							if (SRecord.AddBreakEven == 1)
							{
								checkTrail = true;
								if (SRecord.AddTrialStopAfterBreakeven == 1)
								{
									checkTrail = false;
									if (breakEvenApplied)
									{
										checkTrail = true;
									}
								}
							}
							else
							{
								checkTrail = true;
							}
							// The short trail trigger lies below the entry line or trailBase and
							// fires when LowArr reaches it, which sets trailPrice to that low.
							if (checkTrail && SRecord.TrailTrigger != 0f)
							{
								if (SRecord.StopType == 0)
								{
									trailPrice = EntryExitLine[0][entryBar] - SRecord.TrailTrigger;
								}
								else if (SRecord.StopType == 1)
								{
									trailPrice = EntryExitLine[0][entryBar] - SRecord.TrailTrigger * EntryExitLine[0][entryBar] / 100f;
								}
								else if (SRecord.TrailTillBe == 1)
								{
									if (!trailAtBreakEven)
									{
										trailPrice = trailBase - SRecord.TrailTrigger * (SRecord.EntryStop * entryPrice / 100f);
									}
								}
								else
								{
									trailPrice = trailBase - SRecord.TrailTrigger * (SRecord.EntryStop * entryPrice / 100f);
								}
								trailPrice = (float)Math.Round((double)trailPrice, Dcml);
								if (LowArr[bar] <= trailPrice)
								{
									trailPrice = LowArr[bar];
									trailBase = EntryExitLine[0][bar];
									trailTriggered = true;
								}
							}
							if (SRecord.Target_Trend == 1 && shortOpen && (stopHit || shortIndicatorStopHit || shortExitHit) && shortTargetTrend)
							{
								shortTargetTrend = false;
								recordShortExit = false;
							}
							// Running profit of the short is marked at HighArr: 100 units sold at
							// 100 with a high of 103 show -300.
							profit = quantity * (entryPrice - HighArr[bar]);
							profitPercent = profit / positionValue * 100f;
							// StopIncr is taken off for shorts, which lowers the stop. The clamp
							// below holds it no higher than the previous bar's stop once that bar
							// is the entry bar or later (with an entry delay the bars before it
							// hold no stop of this trade).
							stopPrice -= SRecord.StopIncr;
							if (bar > entryBar && stopPrice > result[stopLine][bar - 1])
							{
								stopPrice = result[stopLine][bar - 1];
							}
							result[stopLine][bar] = stopPrice;
							result[targetLine][bar] = targetPrice;
							result[qtyLine][bar] = -quantity;
							if (new string(StrategyTradeRec[tradeIndex].Reason, 0, StrategyTradeRec[tradeIndex].ReasonLength) == SettingKeyTen)
							{
								if (SRecord.ProfitType == 1)
								{
									result[profitLine][bar] = profitPercent - SRecord.RoundTripCost;
								}
								else
								{
									result[profitLine][bar] = profit + totalProfit - tradeCost;
								}
							}
							barsHeld++;
							if (barsHeld >= SRecord.MaxHoldBars)
							{
								maxHoldReached = true;
								exitBar = bar;
							}
							// The short stop-loss line takes the lower of stopPrice and
							// indicatorStop, and an indicatorStop of 0 counts as unset.
							if (!noShortStop && SRecord.EntryStop != 0f)
							{
								if (stopPrice < indicatorStop || indicatorStop == 0f)
								{
									result[stopLossLine][bar] = stopPrice;
								}
								else
								{
									result[stopLossLine][bar] = indicatorStop;
								}
							}
							else if (noShortStop)
							{
								result[stopLossLine][bar] = stopPrice;
							}
							else if (SRecord.EntryStop == 0f)
							{
								result[stopLossLine][bar] = indicatorStop;
							}
							if (SRecord.CloseAllPos == 1 && FChartPeriod == '7')
							{
								barTime = TradeDate[bar].ToDateTime();
								DateTime closeAt = SRecord.CloseAtTime.ToDateTime();
								if (barTime.TimeOfDay >= closeAt.TimeOfDay)
								{
									exitBar = bar + SRecord.ExitDelay;
									shortExitHit = true;
								}
							}
							if (tradeIndex > -1)
							{
								barHigh = High[bar];
								barLow = Low[bar];
								if (new string(StrategyTradeRec[tradeIndex].Reason, 0, StrategyTradeRec[tradeIndex].ReasonLength) == SettingKeyTen)
								{
									if (StrategyTradeRec[tradeIndex].HighOfTrade < barHigh)
									{
										StrategyTradeRec[tradeIndex].HighOfTrade = High[bar];
									}
									if (StrategyTradeRec[tradeIndex].LowOfTrade > barLow || StrategyTradeRec[tradeIndex].LowOfTrade <= 0.0)
									{
										StrategyTradeRec[tradeIndex].LowOfTrade = Low[bar];
									}
								}
							}
							// The ignore window cancels this bar's short exit hits, as it does for
							// longs.
							if (SRecord.IgnorebetweenTime == 1 && FChartPeriod == '7')
							{
								barTime = TradeDate[bar].ToDateTime();
								DateTime ignoreFrom = SRecord.IgnorebetweenfromTime.ToDateTime();
								DateTime ignoreTo = SRecord.IgnorebetweentoTime.ToDateTime();
								if (barTime.TimeOfDay >= ignoreFrom.TimeOfDay && barTime.TimeOfDay <= ignoreTo.TimeOfDay)
								{
									targetHit = false;
									stopHit = false;
									shortIndicatorStopHit = false;
									shortExitHit = false;
								}
							}
						}
						// The same provisional-exit refresh as after the long block runs again
						// here, with the same values when the long block also ran.
						if (bar <= EntryExitLine[0].Length && tradeIndex != -1 && new string(StrategyTradeRec[tradeIndex].Reason, 0, StrategyTradeRec[tradeIndex].ReasonLength) == SettingKeyTen)
						{
							StrategyTradeRec[tradeIndex].ExitDate = TradeDate[bar];
							StrategyTradeRec[tradeIndex].ExitRate = Close[bar];
							StrategyTradeRec[tradeIndex].StopLoss = new StopLossRevisedRec(bar, TradeDate[bar], result[stopLossLine][bar]);
							StrategyTradeRec[tradeIndex].EndBarofTrade = bar;
							if (TradeDate[bar] == 0)
							{
								StrategyTradeRec[tradeIndex].ExitDate = TradeDate[bar - 1];
							}
							if (Close[bar] == 0f)
							{
								StrategyTradeRec[tradeIndex].ExitRate = Close[bar - 1];
							}
						}
						// Short exits read the combo settings the other way round from longs. A
						// short target books at the close when SettingsLow_Combo is 2, and the
						// short stop and indicator-stop exits do so when SettingsHigh_Combo is 2.
						// Otherwise the target books at targetPrice: 100 units sold at 100 with a
						// target of 95 give 500.
						if (targetHit)
						{
							if (SRecord.Target_Trend == 1)
							{
								shortTargetTrend = true;
							}
							if (SRecord.SettingsLow_Combo == 2)
							{
								result[exitLine][exitBar] = Close[exitBar];
								profit = quantity * (entryPrice - Close[exitBar]);
								profitPercent = profit / positionValue * 100f;
								if (SRecord.ProfitType == 1)
								{
									result[profitLine][bar] = profitPercent - SRecord.RoundTripCost;
								}
								else
								{
									result[profitLine][bar] = profit + totalProfit - tradeCost;
									totalProfit = profit + totalProfit - tradeCost;
								}
								StrategyTradeRec[tradeIndex].ExitDate = TradeDate[bar];
								StrategyTradeRec[tradeIndex].ExitRate = Close[exitBar];
							}
							else
							{
								result[exitLine][exitBar] = targetPrice;
								profit = quantity * (entryPrice - targetPrice);
								profitPercent = profit / positionValue * 100f;
								if (SRecord.ProfitType == 1)
								{
									result[profitLine][bar] = profitPercent - SRecord.RoundTripCost;
								}
								else
								{
									result[profitLine][bar] = profit + totalProfit - tradeCost;
									totalProfit = profit + totalProfit - tradeCost;
								}
								StrategyTradeRec[tradeIndex].ExitDate = TradeDate[bar];
								StrategyTradeRec[tradeIndex].ExitRate = targetPrice;
							}
							StrategyTradeRec[tradeIndex].Reason = SettingKeyThree.ToCharArray();
							StrategyTradeRec[tradeIndex].ReasonLength = (byte)SettingKeyThree.Length;
							StrategyTradeRec[tradeIndex].EndBarofTrade = bar;
							StrategyTradeRec[tradeIndex].StopLoss = new StopLossRevisedRec(bar, TradeDate[bar], result[stopLossLine][bar]);
							targetPrice = 0f;
							shortSignal = false;
							shortEntered = false;
							targetHit = false;
							stopHit = false;
							shortIndicatorStopHit = false;
							shortExitHit = false;
							if (!shortTargetTrend)
							{
								breakEvenApplied = false;
								breakEvenReached = false;
								breakEvenDone = false;
								trailTriggered = false;
								trailAtBreakEven = false;
								indicatorStop = 0f;
								trailBase = 0f;
								riskAmount = 0f;
							}
							longSignal = false;
							longEntered = false;
							maxHoldReached = false;
							barsHeld = 0;
							shortOpen = false;
							tradeState = StringResources.Strings.Get(78134);
							if (SRecord.Target_Trend == 1)
							{
								if (resetShortSignal)
								{
									shortSignalBar = -1;
								}
							}
							else
							{
								shortSignalBar = -1;
							}
							resetShortSignal = false;
							// After a short target, stop or indicator-stop exit, a long blocked by
							// StopOppSignal asks for this bar to be run again, so the restored
							// long can enter on it.
							if (!shortOpen && SRecord.RemAndApplyOppSignal == 1 && longSignalBlocked)
							{
								repeatBar = true;
							}
							if (shortTargetTrend)
							{
								shortSignal = true;
								shortEntered = true;
								shortOpen = true;
							}
						}
						// Short fixed-stop exit: 100 units sold at 100 and stopped at 104 give
						// -400.
						if (stopHit)
						{
							if (recordShortExit)
							{
								if (SRecord.SettingsHigh_Combo == 2)
								{
									result[exitLine][exitBar] = Close[exitBar];
									profit = quantity * (entryPrice - Close[exitBar]);
									profitPercent = profit / positionValue * 100f;
									if (SRecord.ProfitType == 1)
									{
										result[profitLine][bar] = profitPercent - SRecord.RoundTripCost;
									}
									else
									{
										result[profitLine][bar] = profit + totalProfit - tradeCost;
										totalProfit = profit + totalProfit - tradeCost;
									}
									StrategyTradeRec[tradeIndex].ExitDate = TradeDate[bar];
									StrategyTradeRec[tradeIndex].ExitRate = Close[exitBar];
								}
								else
								{
									result[exitLine][exitBar] = stopPrice;
									profit = quantity * (entryPrice - stopPrice);
									profitPercent = profit / positionValue * 100f;
									if (SRecord.ProfitType == 1)
									{
										result[profitLine][bar] = profitPercent - SRecord.RoundTripCost;
									}
									else
									{
										result[profitLine][bar] = profit + totalProfit - tradeCost;
										totalProfit = profit + totalProfit - tradeCost;
									}
									StrategyTradeRec[tradeIndex].ExitDate = TradeDate[bar];
									StrategyTradeRec[tradeIndex].ExitRate = stopPrice;
								}
								// A trail that triggered on this bar makes the record show LowArr
								// as its exit rate with FourthLabel; otherwise the reason is
								// FifthLabel.
								if (trailTriggered)
								{
									StrategyTradeRec[tradeIndex].ExitDate = TradeDate[bar];
									StrategyTradeRec[tradeIndex].ExitRate = LowArr[bar];
									StrategyTradeRec[tradeIndex].Reason = FourthLabel.ToCharArray();
									StrategyTradeRec[tradeIndex].ReasonLength = (byte)FourthLabel.Length;
								}
								else
								{
									StrategyTradeRec[tradeIndex].Reason = FifthLabel.ToCharArray();
									StrategyTradeRec[tradeIndex].ReasonLength = (byte)FifthLabel.Length;
								}
								StrategyTradeRec[tradeIndex].EndBarofTrade = bar;
								StrategyTradeRec[tradeIndex].StopLoss = new StopLossRevisedRec(bar, TradeDate[bar], result[stopLossLine][bar]);
							}
							targetPrice = 0f;
							targetHit = false;
							indicatorStop = 0f;
							stopHit = false;
							shortSignal = false;
							shortEntered = false;
							shortIndicatorStopHit = false;
							shortExitHit = false;
							breakEvenApplied = false;
							breakEvenReached = false;
							trailTriggered = false;
							longSignal = false;
							longEntered = false;
							maxHoldReached = false;
							barsHeld = 0;
							shortOpen = false;
							tradeState = StringResources.Strings.Get(78158);
							riskAmount = 0f;
							breakEvenDone = false;
							trailBase = 0f;
							trailAtBreakEven = false;
							shortTargetTrend = false;
							recordShortExit = true;
							if (resetShortSignal)
							{
								shortSignalBar = -1;
							}
							resetShortSignal = false;
							if (!shortOpen && SRecord.RemAndApplyOppSignal == 1 && longSignalBlocked)
							{
								repeatBar = true;
							}
						}
						// The short indicator-stop exit reads Stop[1] at exitBar for both the line
						// and the profit. Its reason is SettingKeySeven, where longs use
						// SettingKeySix.
						if (shortIndicatorStopHit)
						{
							if (recordShortExit)
							{
								if (SRecord.SettingsHigh_Combo == 2)
								{
									result[exitLine][exitBar] = Close[exitBar];
									profit = quantity * (entryPrice - Close[exitBar]);
									profitPercent = profit / positionValue * 100f;
									if (SRecord.ProfitType == 1)
									{
										result[profitLine][bar] = profitPercent - SRecord.RoundTripCost;
									}
									else
									{
										result[profitLine][bar] = profit + totalProfit - tradeCost;
										totalProfit = profit + totalProfit - tradeCost;
									}
									StrategyTradeRec[tradeIndex].ExitDate = TradeDate[bar];
									StrategyTradeRec[tradeIndex].ExitRate = Close[exitBar];
								}
								else
								{
									result[exitLine][exitBar] = Stop[1][exitBar];
									profit = quantity * (entryPrice - Stop[1][exitBar]);
									profitPercent = profit / positionValue * 100f;
									if (SRecord.ProfitType == 1)
									{
										result[profitLine][bar] = profitPercent - SRecord.RoundTripCost;
									}
									else
									{
										result[profitLine][bar] = profit + totalProfit - tradeCost;
										totalProfit = profit + totalProfit - tradeCost;
									}
									StrategyTradeRec[tradeIndex].ExitDate = TradeDate[bar];
									StrategyTradeRec[tradeIndex].ExitRate = Stop[1][exitBar];
								}
								StrategyTradeRec[tradeIndex].Reason = SettingKeySeven.ToCharArray();
								StrategyTradeRec[tradeIndex].ReasonLength = (byte)SettingKeySeven.Length;
								StrategyTradeRec[tradeIndex].EndBarofTrade = bar;
								StrategyTradeRec[tradeIndex].StopLoss = new StopLossRevisedRec(bar, TradeDate[bar], result[stopLossLine][bar]);
							}
							targetPrice = 0f;
							indicatorStop = 0f;
							targetHit = false;
							stopHit = false;
							shortSignal = false;
							shortEntered = false;
							shortIndicatorStopHit = false;
							shortExitHit = false;
							breakEvenApplied = false;
							breakEvenReached = false;
							trailTriggered = false;
							longSignal = false;
							longEntered = false;
							maxHoldReached = false;
							barsHeld = 0;
							shortOpen = false;
							tradeState = StringResources.Strings.Get(78254);
							riskAmount = 0f;
							breakEvenDone = false;
							trailBase = 0f;
							trailAtBreakEven = false;
							shortTargetTrend = false;
							recordShortExit = true;
							if (resetShortSignal)
							{
								shortSignalBar = -1;
							}
							resetShortSignal = false;
							if (!shortOpen && SRecord.RemAndApplyOppSignal == 1 && longSignalBlocked)
							{
								repeatBar = true;
							}
						}
						// This short exit-signal path does not request a bar repeat, unlike the
						// short exits above.
						if (shortExitHit)
						{
							if (recordShortExit)
							{
								// Short exit slippage raises the exit price (a buy fills higher),
								// capped at the high, and EntryExitLine[1] keeps its value as on
								// the long side.
								result[exitLine][exitBar] = EntryExitLine[1][exitBar];
								slippage = EntryExitLine[1][exitBar] * SRecord.Slippage / 100f;
								exitPrice = EntryExitLine[1][exitBar] + slippage;
								if (exitPrice > High[exitBar])
								{
									exitPrice = High[exitBar];
								}
								profit = quantity * (entryPrice - exitPrice);
								profitPercent = profit / positionValue * 100f;
								if (SRecord.ProfitType == 1)
								{
									result[profitLine][bar] = profitPercent - SRecord.RoundTripCost;
								}
								else
								{
									result[profitLine][bar] = profit + totalProfit - tradeCost;
									totalProfit = profit + totalProfit - tradeCost;
								}
								StrategyTradeRec[tradeIndex].ExitDate = TradeDate[bar];
								// As on the long side, the record stores the close rather than the
								// slipped price.
								StrategyTradeRec[tradeIndex].ExitRate = Close[bar];
								StrategyTradeRec[tradeIndex].Reason = FirstLabel.ToCharArray();
								StrategyTradeRec[tradeIndex].ReasonLength = (byte)FirstLabel.Length;
								StrategyTradeRec[tradeIndex].EndBarofTrade = bar;
								StrategyTradeRec[tradeIndex].StopLoss = new StopLossRevisedRec(bar, TradeDate[bar], result[stopLossLine][bar]);
							}
							targetPrice = 0f;
							indicatorStop = 0f;
							targetHit = false;
							stopHit = false;
							shortSignal = false;
							shortEntered = false;
							shortExitHit = false;
							shortIndicatorStopHit = false;
							breakEvenApplied = false;
							breakEvenReached = false;
							trailTriggered = false;
							longSignal = false;
							longEntered = false;
							maxHoldReached = false;
							barsHeld = 0;
							shortOpen = false;
							tradeState = StringResources.Strings.Get(78110);
							riskAmount = 0f;
							breakEvenDone = false;
							trailBase = 0f;
							trailAtBreakEven = false;
							shortTargetTrend = false;
							recordShortExit = true;
							if (resetShortSignal)
							{
								shortSignalBar = -1;
							}
							resetShortSignal = false;
						}
						if (maxHoldReached)
						{
							// Max hold for shorts adds buy slippage, capped at the high.
							result[exitLine][exitBar] = EntryExitLine[1][exitBar];
							slippage = EntryExitLine[1][exitBar] * SRecord.Slippage / 100f;
							exitPrice = EntryExitLine[1][exitBar] + slippage;
							if (exitPrice > High[exitBar])
							{
								exitPrice = High[exitBar];
							}
							profit = quantity * (entryPrice - exitPrice);
							profitPercent = profit / positionValue * 100f;
							if (SRecord.ProfitType == 1)
							{
								result[profitLine][bar] = profitPercent - SRecord.RoundTripCost;
							}
							else
							{
								result[profitLine][bar] = profit + totalProfit - tradeCost;
								totalProfit = profit + totalProfit - tradeCost;
							}
							StrategyTradeRec[tradeIndex].ExitDate = TradeDate[bar];
							StrategyTradeRec[tradeIndex].ExitRate = Close[bar];
							StrategyTradeRec[tradeIndex].Reason = NinthLabel.ToCharArray();
							StrategyTradeRec[tradeIndex].ReasonLength = (byte)NinthLabel.Length;
							StrategyTradeRec[tradeIndex].EndBarofTrade = bar;
							StrategyTradeRec[tradeIndex].StopLoss = new StopLossRevisedRec(bar, TradeDate[bar], result[stopLossLine][bar]);
							targetPrice = 0f;
							indicatorStop = 0f;
							targetHit = false;
							stopHit = false;
							shortSignal = false;
							shortEntered = false;
							shortExitHit = false;
							shortIndicatorStopHit = false;
							breakEvenApplied = false;
							breakEvenReached = false;
							trailTriggered = false;
							longSignal = false;
							longEntered = false;
							maxHoldReached = false;
							barsHeld = 0;
							shortOpen = false;
							tradeState = StringResources.Strings.Get(78234);
							riskAmount = 0f;
							breakEvenDone = false;
							trailBase = 0f;
							trailAtBreakEven = false;
						}
					}
					// Profit carry: while no signal is latched, the profit cell shows 0 in percent
					// mode or the running totalProfit in money mode. Target, stop, indicator-stop,
					// exit-signal and max-hold exits clear both signals. In money mode the carry
					// therefore repeats the total such an exit just wrote, and in percent mode it
					// replaces that exit's percentage with 0.
					if (!longSignal && !shortSignal)
					{
						if (SRecord.ProfitType == 1)
						{
							result[profitLine][bar] = 0f;
						}
						else
						{
							result[profitLine][bar] = totalProfit;
						}
					}
					else if (SRecord.Target_Trend == 1 && tradeState == StringResources.Strings.Get(78134) && (recordLongExit || recordShortExit))
					{
						if (SRecord.ProfitType == 1)
						{
							result[profitLine][bar] = 0f;
						}
						else
						{
							result[profitLine][bar] = totalProfit;
						}
					}
					// The decrement cancels the loop's increment, so the next pass works on the
					// same bar. Restoring the blocked long clears longSignalBlocked, so the repeat
					// does not recur for that signal.
					if (repeatBar)
					{
						bar--;
						repeatBar = false;
					}
				}
			}
			catch (Exception ex)
			{
				// The exception is not rethrown, and the lines as filled so far are returned
				// below.
				ex.Log();
			}
			// Returns the seven arrays allocated above, just as the early returns do.
			return result;
		}
	}
}
