/*
 * Turns one market broadcast record into zero or more alert rows in the events grid. Only records
 * whose ZJunk3 is 71 or 65 are processed. Each record is mapped to an exchange slot and scrip
 * index in ED, then passed through scrip, button, checkbox, price and turnover gates that end
 * processing early. After that, derived values (percent value, VWAP on type 65, pivot and three
 * resistance and support levels) are computed on the shared scrip record. Every ticked alert
 * checkbox whose condition holds calls AppendTradeRow, and some alerts set flags on the scrip
 * record so they appear once.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.Runtime.CompilerServices;
using System.Data.OleDb;
namespace HelperUtility
{
    public partial class EventsTracker : DockContent
    {
		/// <summary>
		/// NoInlining keeps this method as its own frame, so the logged exception trace names it
		/// instead of a caller it was folded into.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ProcessBroadcast(IBcastCompleteRec LastMarketmsg)
		{
            // Every exception here is caught and logged below, so a bad record or a bad text box
            // value never reaches the caller that delivers broadcasts.
            try
            {
                // Records of any other type are ignored outright. The two accepted types share the
                // gating below, but many alerts further down also test for one type.
                if (LastMarketmsg.ZJunk3 == 71 || LastMarketmsg.ZJunk3 == 65)
                {
                    // The exchange slot comes from the exchange character together with the scrip
                    // code, and ED is indexed by that slot for every later lookup.
                    int ExchPos = HelperUtility.IntellectExtensions.GetExchPosOnCode(LastMarketmsg.ExchChar, LastMarketmsg.ScripCode);
                    // A negative index means the scrip is not known in that exchange's table, so
                    // nothing can be evaluated for it.
                    int LocateIndex = ED[ExchPos].LocateScripByCode(LastMarketmsg.ScripCode);
                    if (LocateIndex < 0)
                        return;
                    // Exchange slots for which the 252-day high and low alerts are allowed. The
                    // nested yearly checks test ExchPos against this set.
                    int[] foIndices = new int[3] { 0, 2, 7 };
                    // With the filter ticked and the selection not dirty, the scrip must be in
                    // selectedIndexes and the record's exchange must equal selectedExchChar. Both
                    // must hold, so the same index on another exchange is skipped.
                    if (ScripFilterCheck.Checked && (!isDirty) && (!(selectedIndexes.Contains(LocateIndex) && selectedExchChar == LastMarketmsg.ExchChar))) return; //View only Tickers from scrip params to alert
                    // In the dirty case the match uses selectedNames keys, built as the exchange
                    // slot, the separator character from vtkSpamMask, and the scrip index. The key
                    // must be built the same way wherever selectedNames is filled.
                    if (ScripFilterCheck.Checked && (isDirty) && (!(selectedNames.Contains(ExchPos.ToString() + (char)IntellectConstants.vtkSpamMask + LocateIndex.ToString()))))
                        return; //View only Tickers from scrip params to alert and from grid add selection popup
                    // A disabled scan button halts all alert generation, including the gap flags
                    // that would otherwise be marked as shown.
                    if (ScanButton.Enabled == false) return;
                    // Returns when none of the listed alert checkboxes is ticked. A new alert
                    // checkbox has to be added to this list, or it will never fire while it is the
                    // only one ticked.
                    if (!CheckBoxAtHighOfDay.Checked && !CheckBoxAtLowOfDay.Checked && !FilledGapUpCheck.Checked && !FilledGapDownCheck.Checked && !AboveVwapCheck.Checked && !BelowVwapCheck.Checked && !FilterOptionCheckBox10.Checked && !FilterOptionCheckBox9.Checked && !FilterOptionCheckBox8.Checked && !FilterOptionCheckBox7.Checked && !AbovePivotCheck.Checked && !CBBelowPivot.Checked && !BreakResist1Check.Checked && !BreakSupport1Check.Checked && !BreakResist2Check.Checked && !BreakSupport2Check.Checked && !CheckboxLargeBid.Checked && !FilterOptionCheckBox19.Checked && !FilterOptionCheckBox20.Checked && !FilterOptionCheckBox22.Checked && !FilterOptionCheckBox24.Checked && !cbLowPrevLow.Checked && !FilterOptionCheckBox14.Checked && !FilterOptionCheckBox13.Checked && !FilterOptionCheckBox2.Checked && !FilterOptionCheckBox1.Checked && !BreakResist3Check.Checked && !BreakSupport3Check.Checked)
                        return;  //Exit proc if there is no filter option
                    // Scrip codes inside the exchange's index code range, both ends inclusive, are
                    // skipped.
                    if (LastMarketmsg.ScripCode >= ED[ExchPos].IndexCodeStart && LastMarketmsg.ScripCode <= ED[ExchPos].IndexCodeEnd) //Exit if Index ticker
                        return;

                    // The price range is read again from the text boxes on each record, so edits
                    // take effect on the next broadcast.
                    if (CheckboxPriceForFilter.Checked) //user supplied price parameter (alert if previous close of ticker is within the price range specified)
                    {
                        // Convert.ToSingle uses the current culture. Empty or non-numeric text
                        // throws, and the catch below logs it, so no alerts are raised for this
                        // record.
                        minRange = Convert.ToSingle(RangeLowBox.Text);
                        maxRange = Convert.ToSingle(RangeHighBox.Text);
                        // Equal bounds are rejected as well as reversed ones. The warning box is
                        // shown and this record produces no alerts.
                        if (maxRange <= minRange)
                        {
                            MessageBox.Show("Upper bound value must exceed lower bound value", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // The lower bound is exclusive and the upper bound inclusive. With range
                        // 100 to 200, a previous close of 100 is skipped and one of 200 passes.
                        if (!(minRange < ED[ExchPos].ScripData[LocateIndex].PrevDayClose) || !(maxRange >= ED[ExchPos].ScripData[LocateIndex].PrevDayClose))
                        {
                            return;
                        }

                    }
                    if (TurnoverFilterCheck.Checked) //user supplied Notional Value
                    {
                        // The text box value is the minimum turnover. It is compared against the
                        // previous day's turnover, scaled down by ten million and rounded to two
                        // decimals.
                        exitValue = Convert.ToSingle(TurnoverBox.Text);
                        // Example: previous day volume 2,000,000 at close 150 gives 300,000,000 /
                        // 10,000,000 = 30.00.
                        stepSize = Convert.ToSingle(System.Math.Round(ED[ExchPos].ScripData[LocateIndex].PrevdayCumVol * ED[ExchPos].ScripData[LocateIndex].PrevDayClose / 10000000f, 2));
                        // Continuing the example, a box value of 25 passes because 25 < 30. A
                        // value of 30 or more returns, so equality also blocks.
                        if (!(exitValue < stepSize))
                        {
                            return;
                        }
                    }
                    // Passed by ref, so the callee works on the stored element in ED directly
                    // rather than on a detached value.
                    atLowOfDay = determinePercentVal(ref ED[ExchPos].ScripData[LocateIndex]);
                    if (LastMarketmsg.ZJunk3 == 65)
                        CalculateVWAP(ref ED[ExchPos].ScripData[LocateIndex]);
                    double pivot;
                    // The pivot is left at 0 when any previous-day value is not positive. Every
                    // pivot, support and resistance alert tests pivot != 0d, so this turns them
                    // all off for the scrip.
                    if (ED[ExchPos].ScripData[LocateIndex].PrevdayHigh <= 0f || ED[ExchPos].ScripData[LocateIndex].PrevdayLow <= 0f || ED[ExchPos].ScripData[LocateIndex].PrevDayClose <= 0f)
                        pivot = 0d;
                    else
                        pivot = System.Math.Round((ED[ExchPos].ScripData[LocateIndex].PrevdayHigh + ED[ExchPos].ScripData[LocateIndex].PrevdayLow + ED[ExchPos].ScripData[LocateIndex].PrevDayClose) / 3f, 2);
                    string PopMsg;

                    // High of day fires when today's high exceeds PrevHigh and the last tick is
                    // not at today's low, on type 71 records only. There is no once-only flag, so
                    // it can repeat on later records.
                    if (CheckBoxAtHighOfDay.Checked && ED[ExchPos].ScripData[LocateIndex].Today.High > ED[ExchPos].ScripData[LocateIndex].PrevHigh && ED[ExchPos].ScripData[LocateIndex].LastTickRate != ED[ExchPos].ScripData[LocateIndex].Today.Low && ED[ExchPos].ScripData[LocateIndex].PrevHigh != 0 && LastMarketmsg.ZJunk3 == 71)
                    {
                        
                        PopMsg = "HiDay - " + ED[ExchPos].ScripData[LocateIndex].Today.High.ToString();
                        // The first argument is true for the upward alert kinds in this method and
                        // false for the downward ones.
                        AppendTradeRow(true, PopMsg, ExchPos, LocateIndex, AlertKind.High_of_Day);
                        // The 252-day high is checked only inside a raised high-of-day alert. It
                        // also needs an exchange slot in foIndices and a record that IsIndexRec
                        // does not flag.
                        if (FilterOptionCheckBox8.Checked && ED[ExchPos].ScripData[LocateIndex].Today.High >= ED[ExchPos].ScripData[LocateIndex].YearlyHigh && ED[ExchPos].ScripData[LocateIndex].LastTickRate != ED[ExchPos].ScripData[LocateIndex].Today.Low && ED[ExchPos].ScripData[LocateIndex].PrevHigh != 0 && foIndices.Contains(ExchPos) && (!IsIndexRec(LastMarketmsg)) && LastMarketmsg.ZJunk3 == 71)
                        {
                            PopMsg = "252 High - " + ED[ExchPos].ScripData[LocateIndex].YearlyHigh.ToString() + " Prev LTP - " + ED[ExchPos].ScripData[LocateIndex].PrevTickRate.ToString();
                            AppendTradeRow(true, PopMsg, ExchPos, LocateIndex, AlertKind.Yearly_High);
                        }
                    }

                    // Mirror of high of day: today's low must be under PrevLow, and the last tick
                    // must not equal today's high.
                    if (CheckBoxAtLowOfDay.Checked && ED[ExchPos].ScripData[LocateIndex].Today.Low < ED[ExchPos].ScripData[LocateIndex].PrevLow && ED[ExchPos].ScripData[LocateIndex].LastTickRate != ED[ExchPos].ScripData[LocateIndex].Today.High && ED[ExchPos].ScripData[LocateIndex].PrevLow != 0 && LastMarketmsg.ZJunk3 == 71)
                    {
                        PopMsg = "LoDay - " + ED[ExchPos].ScripData[LocateIndex].Today.Low.ToString();
                        AppendTradeRow(false, PopMsg, ExchPos, LocateIndex, AlertKind.Low_of_Day);
                        // The yearly low test uses <=, so touching the stored yearly low is
                        // enough. It requires YearlyLow to be nonzero, while the yearly high
                        // branch tests PrevHigh.
                        if (FilterOptionCheckBox7.Checked && ED[ExchPos].ScripData[LocateIndex].Today.Low <= ED[ExchPos].ScripData[LocateIndex].YearlyLow && ED[ExchPos].ScripData[LocateIndex].LastTickRate != ED[ExchPos].ScripData[LocateIndex].Today.High && ED[ExchPos].ScripData[LocateIndex].YearlyLow != 0 && foIndices.Contains(ExchPos) && (!IsIndexRec(LastMarketmsg)) && LastMarketmsg.ZJunk3 == 71)
                        {
                            PopMsg = "252 Low - " + ED[ExchPos].ScripData[LocateIndex].YearlyLow.ToString() + " Prev LTP - " + ED[ExchPos].ScripData[LocateIndex].PrevTickRate.ToString();
                            AppendTradeRow(false, PopMsg, ExchPos, LocateIndex, AlertKind.Yearly_Low);
                        }
                    }

                    // isGapUp is read as already set on the record. Setting isGapUpShown after the
                    // row is added limits this alert to once while that flag stays true.
                    if (FilterOptionCheckBox14.Checked && ED[ExchPos].ScripData[LocateIndex].isGapUp && !ED[ExchPos].ScripData[LocateIndex].isGapUpShown)
                    {
                        PopMsg = "GapUp - " + ED[ExchPos].ScripData[LocateIndex].PrevdayHigh.ToString();
                        AppendTradeRow(true, PopMsg, ExchPos, LocateIndex, AlertKind.Gap_Up);
                        ED[ExchPos].ScripData[LocateIndex].isGapUpShown = true;
                    }

                    // Same once-only pattern as gap up, using isGapDownShown.
                    if (FilterOptionCheckBox13.Checked && ED[ExchPos].ScripData[LocateIndex].isGapDown && !ED[ExchPos].ScripData[LocateIndex].isGapDownShown)
                    {
                        PopMsg = "GapDown - " + ED[ExchPos].ScripData[LocateIndex].PrevdayLow.ToString();
                        AppendTradeRow(false, PopMsg, ExchPos, LocateIndex, AlertKind.Gap_Down);
                        ED[ExchPos].ScripData[LocateIndex].isGapDownShown = true;
                    }

                    // A filled gap needs a crossing between two ticks: the previous tick above the
                    // previous day's high and the current one below it. A price that simply sits
                    // below the high raises nothing. This check, and the VWAP, pivot, support and
                    // resistance checks below, take trade messages (type 65) only.
                    if (FilledGapUpCheck.Checked && ED[ExchPos].ScripData[LocateIndex].isGapUp && !ED[ExchPos].ScripData[LocateIndex].isFGapUpShown && ED[ExchPos].ScripData[LocateIndex].PrevTickRate > ED[ExchPos].ScripData[LocateIndex].PrevdayHigh && ED[ExchPos].ScripData[LocateIndex].LastTickRate < ED[ExchPos].ScripData[LocateIndex].PrevdayHigh && LastMarketmsg.ZJunk3 == 65)
                    {
                        PopMsg = "Filled GapUp - " + ED[ExchPos].ScripData[LocateIndex].PrevdayHigh.ToString() + " PrevLDPrice - " + ED[ExchPos].ScripData[LocateIndex].PrevTickRate.ToString();
                        AppendTradeRow(true, PopMsg, ExchPos, LocateIndex, AlertKind.Filled_Gap_Up);
                        ED[ExchPos].ScripData[LocateIndex].isFGapUpShown = true;
                    }
                    // Mirror of the filled gap up check. The previous tick is below the previous
                    // day's low and the current tick is above it, and the alert shows once through
                    // isFGapDownShown.
                    if (FilledGapDownCheck.Checked && ED[ExchPos].ScripData[LocateIndex].isGapDown && !ED[ExchPos].ScripData[LocateIndex].isFGapDownShown && ED[ExchPos].ScripData[LocateIndex].PrevTickRate < ED[ExchPos].ScripData[LocateIndex].PrevdayLow && ED[ExchPos].ScripData[LocateIndex].LastTickRate > ED[ExchPos].ScripData[LocateIndex].PrevdayLow && LastMarketmsg.ZJunk3 == 65)
                    {

                        PopMsg = "Filled Gap Down - " + ED[ExchPos].ScripData[LocateIndex].PrevdayLow.ToString() + " PrevLDPrice - " + ED[ExchPos].ScripData[LocateIndex].PrevTickRate.ToString();
                        AppendTradeRow(false, PopMsg, ExchPos, LocateIndex, AlertKind.Filled_Gap_Down);
                        ED[ExchPos].ScripData[LocateIndex].isFGapDownShown = true;
                    }

                    // Fires on every record where open interest is above its previous value.
                    // PrevOpenInterest of 0 is treated as not yet known and suppresses the alert.
                    if (FilterOptionCheckBox2.Checked && ED[ExchPos].ScripData[LocateIndex].OpenInterest > ED[ExchPos].ScripData[LocateIndex].PrevOpenInterest && ED[ExchPos].ScripData[LocateIndex].PrevOpenInterest != 0)
                    {
                        PopMsg = "OI " + ED[ExchPos].ScripData[LocateIndex].OpenInterest.ToString() + " LOI " + ED[ExchPos].ScripData[LocateIndex].PrevOpenInterest.ToString();
                        AppendTradeRow(true, PopMsg, ExchPos, LocateIndex, AlertKind.Open_Int_Inc);
                    }

                    // Decrease counterpart of the open interest check, with the same zero guard
                    // and no once-only flag.
                    if (FilterOptionCheckBox1.Checked && ED[ExchPos].ScripData[LocateIndex].OpenInterest < ED[ExchPos].ScripData[LocateIndex].PrevOpenInterest && ED[ExchPos].ScripData[LocateIndex].PrevOpenInterest != 0)
                    {
                        PopMsg = "OI " + ED[ExchPos].ScripData[LocateIndex].OpenInterest.ToString() + " LOI " + ED[ExchPos].ScripData[LocateIndex].PrevOpenInterest.ToString();
                        AppendTradeRow(false, PopMsg, ExchPos, LocateIndex, AlertKind.Open_Int_Dec);
                    }

                    // Upward VWAP cross: the previous tick was under the previous VWAP and the
                    // last tick is above the current VWAP. A PrevVWAP of 0 means there is no
                    // earlier VWAP to compare.
                    if (AboveVwapCheck.Checked && ED[ExchPos].ScripData[LocateIndex].PrevVWAP != 0d && ED[ExchPos].ScripData[LocateIndex].PrevVWAP > ED[ExchPos].ScripData[LocateIndex].PrevTickRate && ED[ExchPos].ScripData[LocateIndex].LastTickRate > ED[ExchPos].ScripData[LocateIndex].VWAP && LastMarketmsg.ZJunk3 == 65)
                    {
                        PopMsg = "VWAP " + ED[ExchPos].ScripData[LocateIndex].VWAP.ToString();
                        AppendTradeRow(true, PopMsg, ExchPos, LocateIndex, AlertKind.Above_VWAP);
                    }

                    // Downward VWAP cross: the previous tick was above the previous VWAP and the
                    // last tick is below the current VWAP.
                    if (BelowVwapCheck.Checked && ED[ExchPos].ScripData[LocateIndex].PrevVWAP != 0d && ED[ExchPos].ScripData[LocateIndex].PrevTickRate > ED[ExchPos].ScripData[LocateIndex].PrevVWAP && ED[ExchPos].ScripData[LocateIndex].VWAP > ED[ExchPos].ScripData[LocateIndex].LastTickRate && LastMarketmsg.ZJunk3 == 65)
                    {
                        PopMsg = "VWAP " + ED[ExchPos].ScripData[LocateIndex].VWAP.ToString();
                        AppendTradeRow(false, PopMsg, ExchPos, LocateIndex, AlertKind.Below_VWAP);
                    }


                    // Upward pivot cross, where the previous tick is below the pivot and the last
                    // tick is above it. Ticks exactly at the pivot do not count, so a move from 99
                    // to 100 with pivot 100 raises nothing.
                    if (AbovePivotCheck.Checked && ED[ExchPos].ScripData[LocateIndex].PrevTickRate != 0d && pivot != 0d && pivot > ED[ExchPos].ScripData[LocateIndex].PrevTickRate && pivot < ED[ExchPos].ScripData[LocateIndex].LastTickRate && LastMarketmsg.ZJunk3 == 65)
                    {
                        PopMsg = "Pivot - " + pivot.ToString() + " Prev LTP - " + ED[ExchPos].ScripData[LocateIndex].PrevTickRate.ToString();
                        AppendTradeRow(true, PopMsg, ExchPos, LocateIndex, AlertKind.Above_Pivot);
                    }

                    // Downward pivot cross with the same strict comparisons. A zero previous tick
                    // means no earlier trade to compare.
                    if (CBBelowPivot.Checked && ED[ExchPos].ScripData[LocateIndex].PrevTickRate != 0d && pivot != 0d && pivot < ED[ExchPos].ScripData[LocateIndex].PrevTickRate && pivot > ED[ExchPos].ScripData[LocateIndex].LastTickRate && LastMarketmsg.ZJunk3 == 65)
                    {
                        PopMsg = "Pivot - " + pivot.ToString() + " Prev LTP - " + ED[ExchPos].ScripData[LocateIndex].PrevTickRate.ToString();
                        AppendTradeRow(false, PopMsg, ExchPos, LocateIndex, AlertKind.Below_Pivot);
                    }

                    // First resistance is 2 × pivot − previous low. In the pivot example that
                    // gives 200 − 90 = 110.
                    firstLevel = (((double)2 * pivot) - ED[ExchPos].ScripData[LocateIndex].PrevdayLow);
                    // The level is rounded to two decimals before the crossing test, so it matches
                    // the value printed in the alert text.
                    if (BreakResist1Check.Checked && ED[ExchPos].ScripData[LocateIndex].PrevTickRate != 0d && pivot != 0d && System.Math.Round(firstLevel, 2) > ED[ExchPos].ScripData[LocateIndex].PrevTickRate && System.Math.Round(firstLevel, 2) < ED[ExchPos].ScripData[LocateIndex].LastTickRate && LastMarketmsg.ZJunk3 == 65)
                    {
                        PopMsg = "FirstResistance - " + System.Math.Round(firstLevel, 2) + " Prev LTP - " + ED[ExchPos].ScripData[LocateIndex].PrevTickRate.ToString();
                        AppendTradeRow(true, PopMsg, ExchPos, LocateIndex, AlertKind.Break_Resist_1);
                    }

                    // First support is 2 × pivot − previous high. In the pivot example that gives
                    // 200 − 110 = 90.
                    secondLevel = (((double)2 * pivot) - ED[ExchPos].ScripData[LocateIndex].PrevdayHigh);
                    if (BreakSupport1Check.Checked && ED[ExchPos].ScripData[LocateIndex].PrevTickRate != 0d && pivot != 0d && System.Math.Round(secondLevel, 2) < ED[ExchPos].ScripData[LocateIndex].PrevTickRate && System.Math.Round(secondLevel, 2) > ED[ExchPos].ScripData[LocateIndex].LastTickRate && LastMarketmsg.ZJunk3 == 65)
                    {

                        PopMsg = "FirstSupport - " + System.Math.Round(secondLevel, 2) + " Prev LTP - " + ED[ExchPos].ScripData[LocateIndex].PrevTickRate.ToString();
                        AppendTradeRow(false, PopMsg, ExchPos, LocateIndex, AlertKind.Break_Support_1);
                    }

                    // Second resistance is the pivot plus the R1−S1 spread: 100 + (110 − 90) =
                    // 120. Unlike the first level, it is compared without rounding.
                    resistance2 = (pivot + (firstLevel - secondLevel));
                    if (BreakResist2Check.Checked && ED[ExchPos].ScripData[LocateIndex].PrevTickRate != 0d && pivot != 0d && resistance2 < ED[ExchPos].ScripData[LocateIndex].LastTickRate && resistance2 > ED[ExchPos].ScripData[LocateIndex].PrevTickRate && LastMarketmsg.ZJunk3 == 65)
                    {
                        PopMsg = "SecondResistance - " + System.Math.Round(resistance2, 2) + " Prev LTP - " + ED[ExchPos].ScripData[LocateIndex].PrevTickRate.ToString();
                        AppendTradeRow(true, PopMsg, ExchPos, LocateIndex, AlertKind.Break_Resist_2);
                    }

                    // Second support is the pivot minus the same spread: 100 − 20 = 80.
                    s2alert = (pivot - (firstLevel - secondLevel));
                    if (BreakSupport2Check.Checked && ED[ExchPos].ScripData[LocateIndex].PrevTickRate != 0d && pivot != 0d && s2alert > ED[ExchPos].ScripData[LocateIndex].LastTickRate && s2alert < ED[ExchPos].ScripData[LocateIndex].PrevTickRate && LastMarketmsg.ZJunk3 == 65)
                    {
                        PopMsg = "SecondSupport - " + System.Math.Round(s2alert, 2) + " Prev LTP - " + ED[ExchPos].ScripData[LocateIndex].PrevTickRate.ToString();
                        AppendTradeRow(false, PopMsg, ExchPos, LocateIndex, AlertKind.Break_Support_2);
                    }

                    // Third resistance is the previous high + 2 × (pivot − previous low): 110 + 2
                    // × 10 = 130.
                    fifthLevel = ED[ExchPos].ScripData[LocateIndex].PrevdayHigh + ((double)2 * (pivot - ED[ExchPos].ScripData[LocateIndex].PrevdayLow));
                    if (BreakResist3Check.Checked && ED[ExchPos].ScripData[LocateIndex].PrevTickRate != 0d && pivot != 0d && fifthLevel < ED[ExchPos].ScripData[LocateIndex].LastTickRate && fifthLevel > ED[ExchPos].ScripData[LocateIndex].PrevTickRate && LastMarketmsg.ZJunk3 == 65)
                    {
                        PopMsg = "ThirdResistance - " + System.Math.Round(fifthLevel, 2) + " Prev LTP - " + ED[ExchPos].ScripData[LocateIndex].PrevTickRate.ToString();
                        AppendTradeRow(true, PopMsg, ExchPos, LocateIndex, AlertKind.Break_Resist_3);
                    }

                    // Third support is the previous low − 2 × (previous high − pivot): 90 − 2 × 10
                    // = 70.
                    s3alert = ED[ExchPos].ScripData[LocateIndex].PrevdayLow - ((double)2 * (ED[ExchPos].ScripData[LocateIndex].PrevdayHigh - pivot));
                    if (BreakSupport3Check.Checked && ED[ExchPos].ScripData[LocateIndex].PrevTickRate != 0d && pivot != 0d && s3alert > ED[ExchPos].ScripData[LocateIndex].LastTickRate && s3alert < ED[ExchPos].ScripData[LocateIndex].PrevTickRate && LastMarketmsg.ZJunk3 == 65)
                    {
                        PopMsg = "ThirdSupport - " + System.Math.Round(s3alert, 2) + " Prev LTP - " + ED[ExchPos].ScripData[LocateIndex].PrevTickRate.ToString();
                        AppendTradeRow(false, PopMsg, ExchPos, LocateIndex, AlertKind.Break_Support_3);
                    }

                    // The best bid quantity must exceed the larger of 500 and 5% of today's
                    // volume. At 20,000 traded the limit is 1,000, and at 4,000 traded the 500
                    // floor applies.
                    if (CheckboxLargeBid.Checked && ED[ExchPos].ScripData[LocateIndex].MBPArray[0].BidQty > System.Math.Max(500d, 0.05d * ED[ExchPos].ScripData[LocateIndex].Today.Qty))
                    {
                        PopMsg = " Bid Qty " + ED[ExchPos].ScripData[LocateIndex].MBPArray[0].BidQty.ToString();
                        AppendTradeRow(true, PopMsg, ExchPos, LocateIndex, AlertKind.Large_Bid);
                    }

                    // Offer counterpart of the large bid check, with the same max(500, 5% of
                    // today's volume) limit on the best offer quantity.
                    if (FilterOptionCheckBox19.Checked && ED[ExchPos].ScripData[LocateIndex].MBPArray[0].OfferQty > System.Math.Max(500d, 0.05d * ED[ExchPos].ScripData[LocateIndex].Today.Qty))
                    {
                        PopMsg = " Ask Qty " + ED[ExchPos].ScripData[LocateIndex].MBPArray[0].OfferQty.ToString();
                        AppendTradeRow(false, PopMsg, ExchPos, LocateIndex, AlertKind.Large_Offer);
                    }

                    // The large trade limit is 2% of today's volume with the same 500 floor. At
                    // 50,000 traded, a single trade needs more than 1,000.
                    if (FilterOptionCheckBox20.Checked && ED[ExchPos].ScripData[LocateIndex].LastTickQty > System.Math.Max(500d, 0.02d * ED[ExchPos].ScripData[LocateIndex].Today.Qty))
                    {
                        PopMsg = "Trade Qty " + ED[ExchPos].ScripData[LocateIndex].LastTickQty.ToString();
                        AppendTradeRow(true, PopMsg, ExchPos, LocateIndex, AlertKind.Large_Trade);
                    }

                    // Fires once when today's volume passes the full previous-day volume.
                    // isVolShown blocks repeats, and a previous volume of 0 disables the check.
                    if (FilterOptionCheckBox22.Checked && !ED[ExchPos].ScripData[LocateIndex].isVolShown && ED[ExchPos].ScripData[LocateIndex].Today.Qty > ED[ExchPos].ScripData[LocateIndex].PrevdayCumVol && ED[ExchPos].ScripData[LocateIndex].PrevdayCumVol != 0d)
                    {
                        // The previous volume is converted to Int64 so the text shows a whole
                        // number.
                        PopMsg = "Vol > PrevVol " + System.Convert.ToInt64(ED[ExchPos].ScripData[LocateIndex].PrevdayCumVol).ToString();
                        AppendTradeRow(true, PopMsg, ExchPos, LocateIndex, AlertKind.Vol_Greater_Prev_Vol);
                        ED[ExchPos].ScripData[LocateIndex].isVolShown = true;
                    }

                    // Upward cross of the previous day's high between the previous and last trade
                    // prices, on trade records only.
                    if (FilterOptionCheckBox24.Checked && ED[ExchPos].ScripData[LocateIndex].PrevTickRate != 0d && ED[ExchPos].ScripData[LocateIndex].LastTickRate > ED[ExchPos].ScripData[LocateIndex].PrevdayHigh && ED[ExchPos].ScripData[LocateIndex].PrevTickRate < ED[ExchPos].ScripData[LocateIndex].PrevdayHigh && LastMarketmsg.ZJunk3 == 65)
                    {
                        PopMsg = "PrevHigh -" + ED[ExchPos].ScripData[LocateIndex].PrevdayHigh.ToString() + " PrevLDPrice -" + ED[ExchPos].ScripData[LocateIndex].PrevTickRate.ToString();
                        AppendTradeRow(true, PopMsg, ExchPos, LocateIndex, AlertKind.High_Greater_Prev_High);

                    }

                    // Downward cross of the previous day's low, the mirror of the previous-high
                    // check.
                    if (cbLowPrevLow.Checked && ED[ExchPos].ScripData[LocateIndex].PrevTickRate != 0d && ED[ExchPos].ScripData[LocateIndex].LastTickRate < ED[ExchPos].ScripData[LocateIndex].PrevdayLow && ED[ExchPos].ScripData[LocateIndex].PrevTickRate > ED[ExchPos].ScripData[LocateIndex].PrevdayLow && LastMarketmsg.ZJunk3 == 65)
                    {
                        PopMsg = "PrevLow - " + ED[ExchPos].ScripData[LocateIndex].PrevdayLow.ToString() + " Prev LTP - " + ED[ExchPos].ScripData[LocateIndex].PrevTickRate.ToString();
                        AppendTradeRow(false, PopMsg, ExchPos, LocateIndex, AlertKind.Low_Lesser_Prev_Low);

                    }

                    // A best bid rate of 0 is read as no buyer. The check applies only while the
                    // exchange status is open, so closed-market records with empty depth do not
                    // alert.
                    if (FilterOptionCheckBox10.Checked && ED[ExchPos].ScripData[LocateIndex].MBPArray[0].BidRate == 0f && ED[ExchPos].ExchangeStatus == TNewExchangeStatus.nesOpen)
                    {
                        PopMsg = "NoBestBuyer";
                        AppendTradeRow(false, PopMsg, ExchPos, LocateIndex, AlertKind.No_Buyer);
                    }

                    // Same test on the best offer rate, for no seller.
                    if (FilterOptionCheckBox9.Checked && ED[ExchPos].ScripData[LocateIndex].MBPArray[0].OfferRate == 0f && ED[ExchPos].ExchangeStatus == TNewExchangeStatus.nesOpen)
                    {

                        PopMsg = "NoBestSeller";
                        AppendTradeRow(true, PopMsg, ExchPos, LocateIndex, AlertKind.No_Seller);
                    }
                    // These alignments are set again on every record that reaches this point. The
                    // grid must have at least seven columns, or the indexer throws and the catch
                    // logs it.
                    columnGrid.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                columnGrid.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                columnGrid.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                columnGrid.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                columnGrid.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;


                }
            }
            catch (Exception exc)
            {
                // The exception is logged and the method returns normally. Alerts added before the
                // failure stay in the grid.
                HelperUtility.IntellectExtensions.Log(exc);
            }
		}
    }
}
