/*
 * Turns a scrip's received trades into intraday OHLC bars and picks price series for studies.
 * BuildBars continues the bar array of one study and scrip from its last bar. It folds in the
 * completed history trades first and then the live trade array, merging trades that GetBarIndex
 * puts in the same bar. It reads broadcastConverter's per-exchange scrip data and writes
 * StudyRecords' DataArray and CumQty1. The two selectors map numeric codes to one of the record's
 * Open, High, Low or Close arrays, and IsNumeric tests whether a string parses as a float.
 */
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace HelperUtility
{
    public partial class StrategyForm : DockContent
    {
        /// <summary>
        /// totBars is the current bar count on entry and the new count on exit, and it must be at
        /// least 1 because bars continue from DataArray[totBars - 1]. Bars are added only once the
        /// history is complete; otherwise the method only resets CumQty1 to zero and leaves totBars
        /// unchanged.
        /// </summary>
        private void BuildBars(int indx, int scripInd, ref int totBars)
        {
            int i, j;
            int ExPos = StudyRecords[indx].ScripInfo[scripInd].ExPos;
            int ScPos = StudyRecords[indx].ScripInfo[scripInd].ScPos;

            StudyRecords[indx].ScripInfo[scripInd].CumQty1 = 0;
            j = totBars - 1;
            // Seeding tt with the last existing bar's index lets a first trade in that same bar
            // extend it instead of opening a duplicate bar.
            int tt = GetBarIndex(StudyRecords[indx].ScripInfo[scripInd].DataArray[j].TradeDate, StudyRecords[indx].IDayBarSize, StudyRecords[indx].ScripInfo[scripInd].CurExch);
            uint qty;
            // History counts as complete when HistoryRecCnt is one more than HistoryRcvdUptoCnt,
            // for example 50 records against a received-up-to value of 49. A count of -1 skips all
            // bar building.
            if (broadcastConverter.ExchData[ExPos].ScripData[ScPos].HistoryRecCnt > -1 && broadcastConverter.ExchData[ExPos].ScripData[ScPos].HistoryRecCnt == broadcastConverter.ExchData[ExPos].ScripData[ScPos].HistoryRcvdUptoCnt + 1)
            {
                for (i = 0; i < broadcastConverter.ExchData[ExPos].ScripData[ScPos].HistoryRecCnt; i++)
                {
                    // For the BSE CM secondary exchange type, trades are filtered by seconds of
                    // the day (DtTm % 86400, so 90061 gives 3661). Trades before bestRank only add
                    // their quantity to CumQty1 and make no bar, and trades after currentStep are
                    // dropped.
                    if (broadcastConverter.ExchData[ExPos].ExchType == BDEF_EXCH_BSECM_SECONDARY)
                    {
                        if (broadcastConverter.ExchData[ExPos].ScripData[ScPos].HistoryTrades[i].DtTm % 86400 < bestRank)
                        {
                            StudyRecords[indx].ScripInfo[scripInd].CumQty1 += broadcastConverter.ExchData[ExPos].ScripData[ScPos].HistoryTrades[i].Qty;
                            continue;
                        }
                        else if (broadcastConverter.ExchData[ExPos].ScripData[ScPos].HistoryTrades[i].DtTm % 86400 > currentStep)
                            continue;
                    }

                    int tt1;
                    tt1 = GetBarIndex(broadcastConverter.ExchData[ExPos].ScripData[ScPos].HistoryTrades[i].DtTm, StudyRecords[indx].IDayBarSize, StudyRecords[indx].ScripInfo[scripInd].CurExch);

                    // A change of bar index opens the next bar, with the trade's rate as open,
                    // high, low and close and its quantity as the bar quantity. Because j moves
                    // past the old end, DataArray must have room for every new bar.
                    if (tt1 != tt)
                    {
                        tt = tt1;
                        j++;
                        StudyRecords[indx].ScripInfo[scripInd].DataArray[j].TradeDate = broadcastConverter.ExchData[ExPos].ScripData[ScPos].HistoryTrades[i].DtTm;
                        StudyRecords[indx].ScripInfo[scripInd].DataArray[j].Open = broadcastConverter.ExchData[ExPos].ScripData[ScPos].HistoryTrades[i].Rate;
                        StudyRecords[indx].ScripInfo[scripInd].DataArray[j].High = broadcastConverter.ExchData[ExPos].ScripData[ScPos].HistoryTrades[i].Rate;
                        StudyRecords[indx].ScripInfo[scripInd].DataArray[j].Low = broadcastConverter.ExchData[ExPos].ScripData[ScPos].HistoryTrades[i].Rate;
                        StudyRecords[indx].ScripInfo[scripInd].DataArray[j].Close = broadcastConverter.ExchData[ExPos].ScripData[ScPos].HistoryTrades[i].Rate;
                        StudyRecords[indx].ScripInfo[scripInd].DataArray[j].Qty = broadcastConverter.ExchData[ExPos].ScripData[ScPos].HistoryTrades[i].Qty;
                        qty = broadcastConverter.ExchData[ExPos].ScripData[ScPos].HistoryTrades[i].Qty;
                    }
                    else
                    {
                        // For a trade in the current bar, TradeDate moves to this trade, high and
                        // low widen to include the rate, close becomes the rate, and the quantity
                        // is added.
                        StudyRecords[indx].ScripInfo[scripInd].DataArray[j].TradeDate = broadcastConverter.ExchData[ExPos].ScripData[ScPos].HistoryTrades[i].DtTm;
                        if (StudyRecords[indx].ScripInfo[scripInd].DataArray[j].High < broadcastConverter.ExchData[ExPos].ScripData[ScPos].HistoryTrades[i].Rate)
                            StudyRecords[indx].ScripInfo[scripInd].DataArray[j].High = broadcastConverter.ExchData[ExPos].ScripData[ScPos].HistoryTrades[i].Rate;
                        if (StudyRecords[indx].ScripInfo[scripInd].DataArray[j].Low > broadcastConverter.ExchData[ExPos].ScripData[ScPos].HistoryTrades[i].Rate)
                            StudyRecords[indx].ScripInfo[scripInd].DataArray[j].Low = broadcastConverter.ExchData[ExPos].ScripData[ScPos].HistoryTrades[i].Rate;
                        StudyRecords[indx].ScripInfo[scripInd].DataArray[j].Close = broadcastConverter.ExchData[ExPos].ScripData[ScPos].HistoryTrades[i].Rate;
                        qty = broadcastConverter.ExchData[ExPos].ScripData[ScPos].HistoryTrades[i].Qty;
                        StudyRecords[indx].ScripInfo[scripInd].DataArray[j].Qty = qty + StudyRecords[indx].ScripInfo[scripInd].DataArray[j].Qty;
                    }

                    // In the history loop CumQty1 is a running sum of the history trade
                    // quantities.
                    StudyRecords[indx].ScripInfo[scripInd].CumQty1 += qty;
                }

                // The flag is raised while the live trade array is being read and lowered after
                // the loop.
                broadcastConverter.flWaitForChartProcessing = true;
                // The bound is inclusive, so TradeArrayUpto is the index of the last live trade,
                // not a count.
                for (int k = 0; k <= broadcastConverter.ExchData[ExPos].ScripData[ScPos].TradeArrayUpto; k++)
                {
                    if (broadcastConverter.ExchData[ExPos].ExchType == BDEF_EXCH_BSECM_SECONDARY)
                    {
                        if (broadcastConverter.ExchData[ExPos].ScripData[ScPos].TradeArray[k].DtTm % 86400 < bestRank)
                        {
                            // Here CumQty1 is assigned rather than added to, because live Qty
                            // values are used as running totals whose differences give the traded
                            // quantity.
                            StudyRecords[indx].ScripInfo[scripInd].CumQty1 = broadcastConverter.ExchData[ExPos].ScripData[ScPos].TradeArray[k].Qty;
                            continue;
                        }
                        else if (broadcastConverter.ExchData[ExPos].ScripData[ScPos].TradeArray[k].DtTm % 86400 > currentStep)
                            continue;
                    }

                    int tt1;
                    tt1 = GetBarIndex(broadcastConverter.ExchData[ExPos].ScripData[ScPos].TradeArray[k].DtTm, StudyRecords[indx].IDayBarSize, StudyRecords[indx].ScripInfo[scripInd].CurExch);

                    if (tt1 != tt)
                    {
                        tt = tt1;
                        j++;
                        StudyRecords[indx].ScripInfo[scripInd].DataArray[j].TradeDate = broadcastConverter.ExchData[ExPos].ScripData[ScPos].TradeArray[k].DtTm;
                        StudyRecords[indx].ScripInfo[scripInd].DataArray[j].Open = broadcastConverter.ExchData[ExPos].ScripData[ScPos].TradeArray[k].Rate;
                        StudyRecords[indx].ScripInfo[scripInd].DataArray[j].High = broadcastConverter.ExchData[ExPos].ScripData[ScPos].TradeArray[k].Rate;
                        StudyRecords[indx].ScripInfo[scripInd].DataArray[j].Low = broadcastConverter.ExchData[ExPos].ScripData[ScPos].TradeArray[k].Rate;
                        StudyRecords[indx].ScripInfo[scripInd].DataArray[j].Close = broadcastConverter.ExchData[ExPos].ScripData[ScPos].TradeArray[k].Rate;
                        // The bar's quantity is this trade's Qty minus the previous total. For
                        // example, a previous CumQty1 of 1200 and a Qty of 1500 gives 300.
                        qty = (uint)(broadcastConverter.ExchData[ExPos].ScripData[ScPos].TradeArray[k].Qty - StudyRecords[indx].ScripInfo[scripInd].CumQty1);
                        StudyRecords[indx].ScripInfo[scripInd].DataArray[j].Qty = qty;
                    }
                    else
                    {
                        StudyRecords[indx].ScripInfo[scripInd].DataArray[j].TradeDate = broadcastConverter.ExchData[ExPos].ScripData[ScPos].TradeArray[k].DtTm;
                        if (StudyRecords[indx].ScripInfo[scripInd].DataArray[j].High < broadcastConverter.ExchData[ExPos].ScripData[ScPos].TradeArray[k].Rate)
                            StudyRecords[indx].ScripInfo[scripInd].DataArray[j].High = broadcastConverter.ExchData[ExPos].ScripData[ScPos].TradeArray[k].Rate;
                        if (StudyRecords[indx].ScripInfo[scripInd].DataArray[j].Low > broadcastConverter.ExchData[ExPos].ScripData[ScPos].TradeArray[k].Rate)
                            StudyRecords[indx].ScripInfo[scripInd].DataArray[j].Low = broadcastConverter.ExchData[ExPos].ScripData[ScPos].TradeArray[k].Rate;
                        StudyRecords[indx].ScripInfo[scripInd].DataArray[j].Close = broadcastConverter.ExchData[ExPos].ScripData[ScPos].TradeArray[k].Rate;
                        // The difference is taken the same way as for a new bar and then added to
                        // the bar's existing quantity.
                        qty = (uint)(broadcastConverter.ExchData[ExPos].ScripData[ScPos].TradeArray[k].Qty - StudyRecords[indx].ScripInfo[scripInd].CumQty1);
                        StudyRecords[indx].ScripInfo[scripInd].DataArray[j].Qty = (uint)(qty + StudyRecords[indx].ScripInfo[scripInd].DataArray[j].Qty);
                    }
                    // Storing this trade's total makes the next trade's difference measure only
                    // what came after it.
                    StudyRecords[indx].ScripInfo[scripInd].CumQty1 = broadcastConverter.ExchData[ExPos].ScripData[ScPos].TradeArray[k].Qty;
                }
                // j is the index of the last bar written, so the count is one more than j.
                totBars = j + 1;
                broadcastConverter.flWaitForChartProcessing = false;
            }
        }

        /// <summary>
        /// Maps code 1 to Close, 2 to Open, 3 to High and 4 to Low, and any other value falls back
        /// to Close. The returned array is the record's own array, so writing to it changes the
        /// record's series.
        /// </summary>
        private float[] SelectPriceSeries(int indx, int high_low, int scripInd, int openCloseHiLo)
        {
            float[] openPrice;
            switch (openCloseHiLo)
            {
                case 1:
                    openPrice = StudyRecords[indx].ScripInfo[scripInd].Close;
                    break;
                case 2:
                    openPrice = StudyRecords[indx].ScripInfo[scripInd].Open;
                    break;
                case 3:
                    openPrice = StudyRecords[indx].ScripInfo[scripInd].High;
                    break;
                case 4:
                    openPrice = StudyRecords[indx].ScripInfo[scripInd].Low;
                    break;
                default:
                    openPrice = StudyRecords[indx].ScripInfo[scripInd].Close;
                    break;
            }
            return openPrice;
        }

        /// <summary>
        /// Codes 1–4 and 5–8 map the same way, giving High, Low, Close and Open, and any other code
        /// gives High. The returned array is the same one the record holds.
        /// </summary>
        private float[] SelectOhlcSeries(int indx, int high_low, int scripInd, int op)
        {
            float[] openPrice;
            switch (op)
            {
                case 1:
                case 5:
                    openPrice = StudyRecords[indx].ScripInfo[scripInd].High;
                    break;
                case 2:
                case 6:
                    openPrice = StudyRecords[indx].ScripInfo[scripInd].Low;
                    break;
                case 3:
                case 7:
                    openPrice = StudyRecords[indx].ScripInfo[scripInd].Close;
                    break;
                case 4:
                case 8:
                    openPrice = StudyRecords[indx].ScripInfo[scripInd].Open;
                    break;
                default:
                    openPrice = StudyRecords[indx].ScripInfo[scripInd].High;
                    break;
            }
            return openPrice;
        }

        /// <summary>
        /// Uses float.TryParse with the current culture, so "12.5" gives true and "abc" or null
        /// give false. Whether "12,5" parses depends on the culture's decimal separator.
        /// </summary>
        static bool IsNumeric(string input)
        {
            float res;
            var test = float.TryParse(input, out res);
            return test;
        }
    }
}
