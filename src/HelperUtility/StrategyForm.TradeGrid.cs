/*
 * Fills two grids on the strategy form from StudyRecords and keeps them current. strategyGrid gets
 * one row per instrument of each study, and DailyGrid gets one row per trade signal. Each
 * DailyGrid row stores the study, scrip and signal indices in columns 27, 28 and 29, and
 * FillTradeGridFromSignals uses them to refresh rows in place before LoadTradeSignals adds rows
 * for any signal whose key is not yet in ExportedKeys. Broadcast ticks update the price column of
 * open DailyGrid rows and the PriceLTP of Live rows in GridTable. A click on strategyGrid column 9
 * writes that study's bar data to a text file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.Runtime.InteropServices;
using System.IO;
using System.Collections;
using DevExpress.XtraEditors.Repository;
using System.Diagnostics;

namespace HelperUtility
{
    public partial class StrategyForm : DockContent
    {
        /// <summary>
        /// Rebuilds strategyGrid from scratch, using j as the running grid row while i walks the
        /// study records. Column 0 keeps the study index i so that a clicked row can be traced back
        /// to its record.
        /// </summary>
        private void LoadStrategyGrid()
        {
            int j = 0;
            // Clearing first means a reload never leaves rows from an earlier call behind.
            strategyGrid.RowCount = 0;
            for (int i = 0; i < StudyRecords.Length; i++)
            {
                // A Section 0 study gets a single row from its first scrip, with the export flag
                // (column 8) and bar count (column 10). Any other study gets one row per scrip and
                // leaves those columns unset. For example, a Section 0 study followed by a study
                // with three scrips gives four rows, j = 0 to 3.
                if (StudyRecords[i].Section == 0)
                {
                    // The row count is raised before the cells are written, because grid indexing
                    // needs the row to exist already.
                    strategyGrid.RowCount += 1;
                    strategyGrid[0, j].Value = i;
                    strategyGrid[1, j].Value = StudyRecords[i].StrategyType.GetStrategyName();
                    strategyGrid[2, j].Value = StudyRecords[i].ScripInfo[0].CurExch;
                    strategyGrid[3, j].Value = StudyRecords[i].ScripInfo[0].CurCode;
                    strategyGrid[4, j].Value = StudyRecords[i].ScripInfo[0].CurScName;
                    strategyGrid[7, j].Value = StudyRecords[i].Status.ToString();
                    strategyGrid[8, j].Value = false;
                    // A study with no loaded bars shows a count of 0 rather than failing on the
                    // null array.
                    if (StudyRecords[i].ScripInfo[0].DataArray == null)
                    {
                        strategyGrid[10, j].Value = 0;
                    }
                    else
                    {
                        strategyGrid[10, j].Value = StudyRecords[i].ScripInfo[0].DataArray.Length;
                    }
                    j++;
                }
                else
                {
                    // All rows for this study are added at once, and then k fills them in order
                    // starting at the current j.
                    strategyGrid.RowCount += StudyRecords[i].ScripInfo.Length;
                    for (int k = 0; k < StudyRecords[i].ScripInfo.Length; k++)
                    {
                        strategyGrid[0, j].Value = i;
                        strategyGrid[1, j].Value = StudyRecords[i].StrategyType.GetStrategyName();
                        strategyGrid[2, j].Value = StudyRecords[i].ScripInfo[k].CurExch;
                        strategyGrid[3, j].Value = StudyRecords[i].ScripInfo[k].CurCode;
                        strategyGrid[4, j].Value = StudyRecords[i].ScripInfo[k].CurScName;
                        strategyGrid[7, j].Value = StudyRecords[i].Status.ToString();
                        j++;
                    }
                }
            }
            // The label counts grid rows, which are instruments, not studies.
            StrategyCountLabel.Text = "# Instrument = " + strategyGrid.RowCount;
        }
        /// <summary>
        /// Update Live Signals On Strategy Live Future
        /// </summary>
        private void UpdateLtpInGrid(IBcastCompleteRec bcplRec)
        {
            // Scans every row and writes the tick's last traded price, formatted to two decimals,
            // into column 22 of each row that matches it. Any exception, such as a cell holding an
            // unexpected type for the casts, ends the scan silently.
            try
            {
                for (int i = 0; i < DailyGrid.Rows.Count; i++)
                {
                    // A null exit time in column 8 marks a trade that is still open. Only those
                    // rows follow the live price, so closed rows keep their exit rate.
                    if (DailyGrid[8, i].Value == null)
                    {
                        // Rows without exchange or code values are skipped so that the casts below
                        // are not applied to null.
                        if (DailyGrid[0, i].Value != null && DailyGrid[1, i].Value != null)
                        {
                            char exchch = (char)DailyGrid[0, i].Value;
                            int ScripCode = (int)DailyGrid[1, i].Value;
                            // A row matches only when both the exchange character (column 0) and
                            // the scrip code (column 1) equal those of the broadcast record.
                            if (exchch == bcplRec.ExchChar && ScripCode == bcplRec.ScripCode)
                            {
                                DailyGrid[22, i].Value = bcplRec.LTP.ToString("f2");
                            }
                        }
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Update CMP of live strategies in the strategy table
        /// </summary>
        private void UpdateLtpInTable(IBcastCompleteRec bcplRec)
        {
            try
            {
                // Unlike the grid update, a failure here is logged rather than ignored. It still
                // stops processing of the remaining rows.
                foreach (var item in GridTable.Rows)
                {
                    // Only rows whose state is "Live" follow the broadcast price, each live row
                    // of the exchange and code (one per strategy and entry).
                    if ((string)((DataRow)item)["PriceStat"] == "Live")
                    {
                        // The Section column holds the exchange character, which is compared
                        // against the broadcast ExchChar.
                        char exchch = (char)((DataRow)item)["Section"];
                        int ScripCode = (int)((DataRow)item)["ScripCode"];
                        if (exchch == bcplRec.ExchChar && ScripCode == bcplRec.ScripCode)
                        {
                            ((DataRow)item)["PriceLTP"] = bcplRec.LTP;
                            // The export grid is refreshed after each matched row, so a tick
                            // matching three live rows refreshes it three times.
                            ExportGrid.RefreshDataSource();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }
        /// <summary>
        /// Walks DailyGrid and, for each row, follows its stored indices (column 27 = study j, 28 =
        /// scrip k, 29 = signal l) back to the signal. It rewrites reason, stop, high or low,
        /// profit and, for closed trades, exit time and price. When DailyGrid is empty the outer
        /// loop does not run and the flag stays true, so the call falls through to LoadTradeSignals
        /// for the first fill.
        /// </summary>
        private void FillTradeGridFromSignals()
        {
            string strCrncy;
            float pl, HLprice;
            bool isupdated = true;

            string strPriceFormat = "f2";

            for (int i = 0; i < DailyGrid.RowCount; i++)
            {
                // The flag is set back to true at each nested step and cleared only right after a
                // row is refreshed.
                isupdated = true;
                for (int j = 0; j < StudyRecords.Length; j++)
                {
                    isupdated = true;
                    if ((int)DailyGrid[27, i].Value == j)
                    {
                        for (int k = 0; k < StudyRecords[j].ScripInfo.Length; k++)
                        {
                            isupdated = true;
                            if ((int)DailyGrid[28, i].Value == k)
                            {
                                if (StudyRecords[j].ScripInfo[k].SignalsData != null)
                                {
                                    for (int l = 0; l < StudyRecords[j].ScripInfo[k].SignalsData.Length; l++)
                                    {
                                        isupdated = true;
                                        if ((int)DailyGrid[29, i].Value == l)
                                        {

                                            // The reason text is built from the first ReasonLength
                                            // characters of the fixed char buffer and trimmed. The
                                            // value "Live" marks a trade that has not exited.
                                            strCrncy = new String(StudyRecords[j].ScripInfo[k].SignalsData[l].Reason, 0, (int)StudyRecords[j].ScripInfo[k].SignalsData[l].ReasonLength).Trim();
                                            // Exchange 'C' uses the converter's commodity price
                                            // format, and every other exchange uses two decimals.
                                            if (StudyRecords[j].ScripInfo[k].CurExch == 'C')
                                            {
                                                strPriceFormat = BroadCastConverterObj.ComPriceFormat;
                                            }
                                            else
                                            {
                                                strPriceFormat = "f2";
                                            }

                                            // TradeType 0 is a buy: profit is (exit − entry) × qty
                                            // and the tracked extreme is the trade high. For
                                            // example, entry 100, exit 110 and qty 5 give 50. A
                                            // sell reverses this to (100 − 110) × 5 = −50 and
                                            // tracks the trade low.
                                            if (StudyRecords[j].ScripInfo[k].SignalsData[l].TradeType == 0)
                                            {
                                                pl = (StudyRecords[j].ScripInfo[k].SignalsData[l].ExitRate - StudyRecords[j].ScripInfo[k].SignalsData[l].EntryRate) * StudyRecords[j].ScripInfo[k].SignalsData[l].Qty;
                                                HLprice = StudyRecords[j].ScripInfo[k].SignalsData[l].HighOfTrade;
                                            }
                                            else
                                            {
                                                pl = (StudyRecords[j].ScripInfo[k].SignalsData[l].EntryRate - StudyRecords[j].ScripInfo[k].SignalsData[l].ExitRate) * StudyRecords[j].ScripInfo[k].SignalsData[l].Qty;
                                                HLprice = StudyRecords[j].ScripInfo[k].SignalsData[l].LowOfTrade;
                                            }
                                            // Exit time and price are written only once the trade
                                            // is closed. For a live trade, column 22 keeps the
                                            // price fed by UpdateLtpInGrid.
                                            if (strCrncy != "Live")
                                            {
                                                DailyGrid[8, i].Value = StudyRecords[j].ScripInfo[k].SignalsData[l].ExitDate.ToBarDate(StudyRecords[j].ChartPeriod);
                                                DailyGrid[22, i].Value = StudyRecords[j].ScripInfo[k].SignalsData[l].ExitRate.ToString(strPriceFormat);
                                            }
                                            DailyGrid[10, i].Value = strCrncy;
                                            DailyGrid[20, i].Value = StudyRecords[j].ScripInfo[k].SignalsData[l].CurrStopLoss.ToString(strPriceFormat);
                                            DailyGrid[23, i].Value = HLprice.ToString(strPriceFormat);
                                            // Profit is stored here as a float, while
                                            // LoadTradeSignals writes the same column as a
                                            // formatted string.
                                            DailyGrid[11, i].Value = pl;
                                            isupdated = false;
                                            // The break leaves only the signal loop, because the
                                            // row's signal has been found.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (isupdated)
            {
                // LoadTradeSignals skips keys already in ExportedKeys, so calling it again adds
                // only new signals and does not duplicate rows.
                LoadTradeSignals();
            }
        }

        /// <summary>
        /// Inserts a DailyGrid row for each signal of each study's first scrip that passes the
        /// filter selected in FilterGroup and has not been added before. Rows are inserted at index
        /// 0, so later signals appear above earlier ones.
        /// </summary>
        private void LoadTradeSignals()
        {
            string strcrncy;
            char sscore;
            float pl, HLprice;
            int radioValue = FilterGroup.GetSelectedRadioButtonTag();
            DateTime entryDate;
            DateTime SelectDate = DatePicker.Value;
            DateTime exitDate;
            float CmpPrice;
            string strPriceFormat = "f2";
            for (int j = 0; j < StudyRecords.Length; j++)
            {
                // Only ScripInfo[0] is read, which is why the scrip index in the key and in column
                // 28 is always 0.
                if (StudyRecords[j].ScripInfo[0].SignalsData != null)
                {
                    for (int i = 0; i < StudyRecords[j].ScripInfo[0].SignalsData.Length; i++)
                    {
                        // Entry and exit dates are converted according to the study's chart period
                        // before they are filtered and displayed.
                        entryDate = StudyRecords[j].ScripInfo[0].SignalsData[i].EntryDate.ToBarDate(StudyRecords[j].ChartPeriod);
                        exitDate = StudyRecords[j].ScripInfo[0].SignalsData[i].ExitDate.ToBarDate(StudyRecords[j].ChartPeriod);
                        strcrncy = new String(StudyRecords[j].ScripInfo[0].SignalsData[i].Reason, 0, (int)StudyRecords[j].ScripInfo[0].SignalsData[i].ReasonLength).Trim();
                        if (StudyRecords[j].ScripInfo[0].CurExch == 'C')
                        {
                            strPriceFormat = BroadCastConverterObj.ComPriceFormat;
                        }
                        else
                        {
                            strPriceFormat = "f2";
                        }

                        // Filter 1 hides trades that exited before today unless they are still
                        // Live. Filter 2 keeps only trades entered on the picked date. Filter 3
                        // keeps trades entered on or after it. Any other tag shows all trades.
                        switch (radioValue)
                        {
                            case 1:
                                if (exitDate.Date < DateTime.Today.Date && strcrncy != "Live")
                                    continue;
                                break;
                            case 2:
                                if (entryDate.Date != SelectDate.Date)
                                    continue;
                                break;
                            case 3:
                                if (entryDate.Date < SelectDate.Date)
                                    continue;
                                break;
                        }
                        // The key has the form "study_scrip_signal", for example "3_0_7". Adding
                        // it before the row is built keeps a signal from being inserted twice
                        // across repeated loads.
                        if (!ExportedKeys.Contains(j + "_" + 0 + "_" + i))
                        {
                            ExportedKeys.Add(j + "_" + 0 + "_" + i);
                            if (StudyRecords[j].ScripInfo[0].SignalsData[i].TradeType == 0)
                            {
                                pl = (StudyRecords[j].ScripInfo[0].SignalsData[i].ExitRate - StudyRecords[j].ScripInfo[0].SignalsData[i].EntryRate) * StudyRecords[j].ScripInfo[0].SignalsData[i].Qty;
                                HLprice = StudyRecords[j].ScripInfo[0].SignalsData[i].HighOfTrade;
                                sscore = 'B';
                            }
                            else
                            {
                                pl = (StudyRecords[j].ScripInfo[0].SignalsData[i].EntryRate - StudyRecords[j].ScripInfo[0].SignalsData[i].ExitRate) * StudyRecords[j].ScripInfo[0].SignalsData[i].Qty;
                                HLprice = StudyRecords[j].ScripInfo[0].SignalsData[i].LowOfTrade;
                                sscore = 'S';

                            }

                            // With no positive current rate yet, the displayed current price falls
                            // back to the previous day's close that the broadcast converter holds
                            // at the scrip's exchange and scrip positions.
                            if (StudyRecords[j].ScripInfo[0].CurrentRate <= 0)
                                CmpPrice = broadcastConverter.ExchData[StudyRecords[j].ScripInfo[0].ExPos].ScripData[StudyRecords[j].ScripInfo[0].ScPos].PrevDayClose;
                            else
                                CmpPrice = StudyRecords[j].ScripInfo[0].CurrentRate;

                            string exitTime = null;
                            string exitPrice = null;
                            // For a closed trade, the exit rate replaces the market price, and the
                            // exit fields are filled. A Live trade leaves columns 8 and 9 null,
                            // which is what UpdateLtpInGrid uses to find open rows.
                            if (strcrncy != "Live")
                            {
                                exitTime = exitDate.ToString();
                                exitPrice = StudyRecords[j].ScripInfo[0].SignalsData[i].ExitRate.ToString(strPriceFormat);
                                CmpPrice = StudyRecords[j].ScripInfo[0].SignalsData[i].ExitRate;
                            }

                            DailyGrid.Rows.Insert(0, 1);
                            DailyGrid[0, 0].Value = StudyRecords[j].ScripInfo[0].CurExch;
                            DailyGrid[1, 0].Value = StudyRecords[j].ScripInfo[0].CurCode;
                            DailyGrid[2, 0].Value = StudyRecords[j].ScripInfo[0].CurScName;
                            DailyGrid[3, 0].Value = StudyRecords[j].ScripInfo[0].SignalsData[i].TradeNo;
                            DailyGrid[4, 0].Value = GetTradeTypeText(StudyRecords[j].ScripInfo[0].SignalsData[i].TradeType);
                            DailyGrid[5, 0].Value = StudyRecords[j].ScripInfo[0].SignalsData[i].Qty;
                            DailyGrid[6, 0].Value = entryDate;
                            DailyGrid[7, 0].Value = StudyRecords[j].ScripInfo[0].SignalsData[i].EntryRate.ToString(strPriceFormat);
                            DailyGrid[8, 0].Value = exitTime;
                            DailyGrid[9, 0].Value = exitPrice;
                            DailyGrid[10, 0].Value = strcrncy;
                            DailyGrid[11, 0].Value = pl.ToString(strPriceFormat);
                            // Column 15 is (high-or-low − entry) × qty and column 17 is (entry −
                            // low) × qty. With entry 100, high 112, low 96 and qty 5 on a buy,
                            // these give 60 and 20.
                            DailyGrid[15, 0].Value = (HLprice - StudyRecords[j].ScripInfo[0].SignalsData[i].EntryRate) * StudyRecords[j].ScripInfo[0].SignalsData[i].Qty;
                            DailyGrid[17, 0].Value = (StudyRecords[j].ScripInfo[0].SignalsData[i].EntryRate - StudyRecords[j].ScripInfo[0].SignalsData[i].LowOfTrade) * StudyRecords[j].ScripInfo[0].SignalsData[i].Qty;

                            DailyGrid[19, 0].Value = StudyRecords[j].StrategyType.GetStrategyName();
                            DailyGrid[20, 0].Value = StudyRecords[j].ScripInfo[0].SignalsData[i].CurrStopLoss.ToString(strPriceFormat);
                            // The stop percentage uses the stop at entry rather than the current
                            // stop, with 'B' or 'S' from the trade type.
                            DailyGrid[21, 0].Value = CalSLPercent(StudyRecords[j].ScripInfo[0].SignalsData[i].EntryStop,
                                                                StudyRecords[j].ScripInfo[0].SignalsData[i].EntryRate, sscore).ToString(strPriceFormat);
                            DailyGrid[22, 0].Value = CmpPrice.ToString(strPriceFormat);
                            DailyGrid[23, 0].Value = HLprice.ToString(strPriceFormat);
                            DailyGrid[12, 0].Value = 0.ToString(strPriceFormat);
                            DailyGrid[13, 0].Value = 0.ToString(strPriceFormat);
                            DailyGrid[14, 0].Value = 0.ToString(strPriceFormat);
                            DailyGrid[16, 0].Value = 0.ToString(strPriceFormat);
                            DailyGrid[18, 0].Value = 0.ToString(strPriceFormat);
                            DailyGrid[24, 0].Value = 0.ToString(strPriceFormat);
                            DailyGrid[25, 0].Value = 0.ToString(strPriceFormat);

                            // These three index cells are what FillTradeGridFromSignals matches on
                            // to refresh this row later.
                            DailyGrid[27, 0].Value = j;
                            DailyGrid[28, 0].Value = 0;
                            DailyGrid[29, 0].Value = i;
                        }
                    }
                }
            }
            // The label counts every row in DailyGrid, including rows added by earlier loads.
            TradeCountLabel.Text = "# Signals = " + DailyGrid.Rows.Count;
        }
        /// <summary>
        /// Returns the percent move from entry to the current price in the trade's favour. Any
        /// action other than 'B' is treated as a sell. For example, CMP 110 and entry 100 give 10
        /// for 'B' and −10 for a sell. A zero price or entry returns 0, which also avoids dividing
        /// by zero.
        /// </summary>
        internal float CalProfitPer(float CMP, float entryRate, char Action)
        {
            if (CMP == 0 || entryRate == 0)
            {
                return 0.0f;
            }
            float ProfitPer;
            if (Action == 'B')
            {
                ProfitPer = ((CMP - entryRate) / entryRate) * 100;
            }
            else
            {
                ProfitPer = ((entryRate - CMP) / entryRate) * 100;
            }
            return ProfitPer;
        }
        /// <summary>
        /// Same formula as CalProfitPer but applied to the best price reached. Peak 120 on a buy
        /// entered at 100 gives 20.
        /// </summary>
        internal float CalPeakProfitPer(float PeakPrice, float EntryRate, char Action)
        {
            if (PeakPrice == 0 || EntryRate == 0)
            {
                return 0.0f;
            }
            float ProfitPer=0.0f;
            if (Action == 'B')
            {
                ProfitPer = ((PeakPrice - EntryRate) / EntryRate) * 100;
            }
            else
            {
                ProfitPer = ((EntryRate - PeakPrice) / EntryRate) * 100;
            }
            return ProfitPer;
        }


        /// <summary>
        /// Returns how far the stop sits from entry, as a percent of entry, measured against the
        /// trade. Buy stop 95 and sell stop 105, both with entry 100, each give 5. A stop on the
        /// wrong side of entry gives a negative value.
        /// </summary>
        internal float CalSLPercent(float Stoploss, float EntryRate, char Action)
        {
            if (Stoploss == 0 || EntryRate == 0)
            {
                return 0.0f;
            }
            float StopLossPer;
            if (Action == 'B')
            {
                StopLossPer = ((EntryRate - Stoploss) / EntryRate) * 100;
            }
            else
            {
                StopLossPer = ((Stoploss - EntryRate) / EntryRate) * 100;
            }
            return StopLossPer;
        }
        /// <summary>
        /// Ratio of profit percent to stop percent. For example, 10 / 5 = 2. Either input being 0
        /// returns 0, which also covers the case of a missing stop.
        /// </summary>
        internal float CalRiskReward(float ProfitPer, float StopLossPer)
        {
            if (ProfitPer == 0 || StopLossPer == 0)
            {
                return 0.0f;
            }
            return (ProfitPer / StopLossPer);
        }
        /// <summary>
        /// Same as CalRiskReward but with the peak profit percent. For example, 20 / 5 = 4.
        /// </summary>
        internal float CalPeakRiskReward(float PeakProfitPer, float StopLossPer)
        {
            if (PeakProfitPer == 0 || StopLossPer == 0)
            {
                return 0.0f;
            }
            return (PeakProfitPer / StopLossPer);
        }
        #region Get Trade Type
        /// <summary>
        /// TradeType 0 is shown as the buy label, and every other value as the sell label.
        /// </summary>
        private string GetTradeTypeText(byte TradeType)
        {
            string TT;
            if (TradeType == 0)
            {
                TT = "Buy-EL";
            }
            else
            {
                TT = "Sell-ES";
            }
            return TT;
        }
        #endregion End Get Trade Type

        /// <summary>
        /// On a click in strategyGrid column 9, after confirmation, writes the clicked study's bars
        /// to a text file and offers to open it.
        /// </summary>
        private void OnGridCellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks have row index −1 and no study to export.
            if (e.RowIndex == -1)
            {
                return;
            }
            int rowIndex = e.RowIndex;
            // The study index is read from the clicked row through a column name that comes from
            // the string resources.
            int studyIndex = Convert.ToInt32(strategyGrid.Rows[rowIndex].Cells[StringResources.Strings.Get(124416)].Value);
            if (e.ColumnIndex != 9)
            {
                return;
            }
            if (MessageBox.Show(StringResources.Strings.Get(124424), StringResources.Strings.Get(48742), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            // The search always reaches the clicked row at the latest, because studyIndex came
            // from it. The loop stops at the first row of that study, so a multi-scrip study is
            // exported once.
            for (int i = 0; i < strategyGrid.Rows.Count; i++)
            {
                if (Convert.ToInt32(strategyGrid.Rows[i].Cells[StringResources.Strings.Get(124416)].Value) == studyIndex)
                {
                    // A study with no loaded bars writes nothing and ends the search.
                    if (StudyRecords[studyIndex].ScripInfo[0].DataArray == null)
                    {
                        break;
                    }
                    // The bars are split into parallel arrays, so index n in every array refers to
                    // the same bar.
                    IEnumerable<ChartRecord> records = StudyRecords[studyIndex].ScripInfo[0].DataArray;
                    float[] openRates = records.Select(r => r.Open).ToArray();
                    float[] highRates = records.Select(r => r.High).ToArray();
                    float[] lowRates = records.Select(r => r.Low).ToArray();
                    float[] closeRates = records.Select(r => r.Close).ToArray();
                    int[] times = records.Select(r => r.TradeDate).ToArray();
                    long[] volumes = records.Select(r => r.Qty).ToArray();

                    List<string> lines = new List<string>();
                    // The first line comes from the string resources, ahead of one line per bar.
                    lines.Add(StringResources.Strings.Get(124526));
                    // The radio button chooses how the integer TradeDate is turned into a date: as
                    // an OLE Automation date, or through the ToDateTime extension. Each path uses
                    // its own resource format string.
                    if (UseOaDatesRadio.Checked)
                    {
                        for (int n = 0; n < times.Length; n++)
                        {
                            // A bar whose date cannot be converted shows the exception in a
                            // message box and is left out, and the rest are still written.
                            try
                            {
                                lines.Add(DateTime.FromOADate(times[n]).ToString(StringResources.Strings.Get(43558))
                                    + "_" + openRates[n].ToString("f2")
                                    + "_" + highRates[n].ToString("f2")
                                    + "_" + lowRates[n].ToString("f2")
                                    + "_" + closeRates[n].ToString("f2")
                                    + "_" + volumes[n].ToString());
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.ToString());
                            }
                        }
                    }
                    else
                    {
                        for (int n = 0; n < times.Length; n++)
                        {
                            // Each line joins date, open, high, low, close and volume with
                            // underscores, with prices to two decimals.
                            lines.Add(times[n].ToDateTime().ToString(StringResources.Strings.Get(11836))
                                + "_" + openRates[n].ToString("f2")
                                + "_" + highRates[n].ToString("f2")
                                + "_" + lowRates[n].ToString("f2")
                                + "_" + closeRates[n].ToString("f2")
                                + "_" + volumes[n].ToString());
                        }
                    }
                    // The file name joins the export folder, the scrip name, resource text, the
                    // current time in a resource format and a resource suffix. The timestamp keeps
                    // repeated exports apart.
                    string filePath = BroadCastConverterObj.ExportFilePath
                        + StudyRecords[studyIndex].ScripInfo[0].CurScName
                        + StringResources.Strings.Get(6380)
                        + DateTime.Now.ToString(StringResources.Strings.Get(124586))
                        + StringResources.Strings.Get(124618);
                    // WriteAllLines creates the file, or replaces an existing file with the same
                    // path.
                    File.WriteAllLines(filePath, lines);
                    if (MessageBox.Show(StringResources.Strings.Get(115854), StringResources.Strings.Get(48742), MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // Process.Start with a file path opens it in the application registered
                        // for its type.
                        Process.Start(filePath);
                    }
                    break;
                }
            }
        }
    }
}
