/*
 * Turns back-test results into outbound data in two ways. The first sends each trade record to the
 * end-of-day server as one or two signal messages and appends a log entry for each send. The
 * second runs as a background-worker handler: for every running study it rebuilds each scrip's
 * price columns from DataArray, gets signal rows from ComputeStrategySignals and derives lot size,
 * investment, profit and cost figures. It then writes everything to a timestamped CSV and asks on
 * the window's thread whether to open it. Both methods read the shared StudyRecords and
 * broadcastConverter state, and the export also writes LotSize and the price arrays back into it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.IO;
using System.Diagnostics;
using System.ComponentModel;
using CommonTypes;
using CommonTypes.EOD;

namespace HelperUtility
{
    public partial class StrategyForm : DockContent
    {
        /// <summary>
        /// Builds a single TradeGuideSignalRecord for scrip j of study Strategy and reuses it for
        /// every message. Exch and Code are set once, and each send overwrites action, prices,
        /// time, rate, status and stops from the current record before serialising. Each element of
        /// sRecords produces one or two sends, each followed by one log append; an empty array
        /// sends nothing.
        /// </summary>
        private void WriteSignalLogs(int Strategy, int j, StrategySignalRecords[] sRecords)
        {
            // The same instance carries every message, so ToByteArray at each send serialises
            // whatever the fields hold at that moment.
            TradeGuideSignalRecord oSignal = new TradeGuideSignalRecord();
            // CurExch is a char, so Convert.ToByte stores its character code, for example 'N'
            // becomes 78, and a character above 255 throws OverflowException.
            oSignal.Exch = Convert.ToByte(StudyRecords[Strategy].ScripInfo[j].CurExch);
            oSignal.Code = StudyRecords[Strategy].ScripInfo[j].CurCode;

            int DateInMiliSeconds = Convert.ToInt32(DateTime.Today.ToTotalSeconds());

            for (int i = 0; i < sRecords.Length; i++)
            {

                // A closed trade is sent twice, first at its entry and then at its exit. A trade
                // still open (no reason, or "Live" as the back-test marks it) sends only the entry
                // leg, so the server sees that trade as an open position.
                if (new String(sRecords[i].Reason, 0, sRecords[i].ReasonLength) != "" && new String(sRecords[i].Reason, 0, sRecords[i].ReasonLength) != "Live")
                {
                    // TradeType 0 is treated as a buy; any other value is a sell, for which
                    // PeakPrice takes the trade's low and LowPrice its high.
                    if (sRecords[i].TradeType == 0)
                    {
                        oSignal.Action = 'B';
                        oSignal.PeakPrice = sRecords[i].HighOfTrade;
                        oSignal.LowPrice = sRecords[i].LowOfTrade;
                    }
                    else
                    {
                        oSignal.Action = 'S';
                        oSignal.PeakPrice = sRecords[i].LowOfTrade;
                        oSignal.LowPrice = sRecords[i].HighOfTrade;
                    }

                    // Entry leg: the message carries the entry date and entry rate.
                    oSignal.SignalTime = sRecords[i].EntryDate;
                    oSignal.SignalRate = sRecords[i].EntryRate;
                    oSignal.StatusLength = sRecords[i].ReasonLength;
                    // Status takes the whole Reason array padded to at least 20 characters, while
                    // StatusLength carries only the used length; a Reason longer than 20 stays
                    // longer.
                    oSignal.Status = new String(sRecords[i].Reason).PadRight(20).ToCharArray();
                    oSignal.StopLoss = sRecords[i].CurrStopLoss;
                    oSignal.EntryStopLoss = sRecords[i].EntryStop;

                    // The request code enum is cast to short and passed as its decimal text,
                    // together with the study's StrategyType and the serialised record.
                    broadcastConverter.SendRequestToEODServer(StudyRecords[Strategy].StrategyType, oSignal.ToByteArray(), ((short)BUSINESS_REQ_CODE.EOD_ADD_TRADEGUIDE_SIGNAL).ToString(), 0);
                    // Exch prints as its byte value, so an entry reads like "TIME 02:15:30-78-SENT
                    // TO SERVER-code-B-rate-bardate"; "hh" is a 12-hour clock with no AM/PM
                    // marker.
                    File.AppendAllText(LogFilePath, "TIME " + DateTime.Now.ToString("hh:mm:ss") + "-" + oSignal.Exch.ToString() + "-SENT TO SERVER-" + oSignal.Code.ToString() + "-" + oSignal.Action.ToString() + "-" + oSignal.SignalRate.ToString() + "-" + oSignal.SignalTime.ToBarDate(StudyRecords[Strategy].ChartPeriod).ToString());


                    // The action and price extremes are set again from the same record, so they
                    // match the entry leg.
                    if (sRecords[i].TradeType == 0)
                    {
                        oSignal.Action = 'B';
                        oSignal.PeakPrice = sRecords[i].HighOfTrade;
                        oSignal.LowPrice = sRecords[i].LowOfTrade;
                    }
                    else
                    {
                        oSignal.Action = 'S';
                        oSignal.PeakPrice = sRecords[i].LowOfTrade;
                        oSignal.LowPrice = sRecords[i].HighOfTrade;
                    }

                    // Exit leg: only time and rate differ from the entry message, now taken from
                    // the exit date and exit rate.
                    oSignal.SignalTime = sRecords[i].ExitDate;
                    oSignal.SignalRate = sRecords[i].ExitRate;
                    oSignal.StatusLength = sRecords[i].ReasonLength;
                    oSignal.Status = new String(sRecords[i].Reason).PadRight(20).ToCharArray();
                    oSignal.StopLoss = sRecords[i].CurrStopLoss;
                    oSignal.EntryStopLoss = sRecords[i].EntryStop;
                    // Same request code as the entry leg, so the server receives two separate
                    // signals for the one closed trade.
                    broadcastConverter.SendRequestToEODServer(StudyRecords[Strategy].StrategyType, oSignal.ToByteArray(), ((short)BUSINESS_REQ_CODE.EOD_ADD_TRADEGUIDE_SIGNAL).ToString(), 0);

                    File.AppendAllText(LogFilePath, "TIME " + DateTime.Now.ToString("hh:mm:ss") + "-" + oSignal.Exch.ToString() + "-SENT TO SERVER-" + oSignal.Code.ToString() + "-" + oSignal.Action.ToString() + "-" + oSignal.SignalRate.ToString() + "-" + oSignal.SignalTime.ToBarDate(StudyRecords[Strategy].ChartPeriod).ToString());
                }
                else
                {
                    // Open trade: the record is filled from its entry values exactly as for a
                    // closed trade's first leg.
                    if (sRecords[i].TradeType == 0)
                    {
                        oSignal.Action = 'B';
                        oSignal.PeakPrice = sRecords[i].HighOfTrade;
                        oSignal.LowPrice = sRecords[i].LowOfTrade;
                    }
                    else
                    {
                        oSignal.Action = 'S';
                        oSignal.PeakPrice = sRecords[i].LowOfTrade;
                        oSignal.LowPrice = sRecords[i].HighOfTrade;
                    }

                    oSignal.SignalTime = sRecords[i].EntryDate;
                    oSignal.SignalRate = sRecords[i].EntryRate;
                    oSignal.StatusLength = sRecords[i].ReasonLength;
                    oSignal.Status = new String(sRecords[i].Reason).PadRight(20).ToCharArray();
                    oSignal.StopLoss = sRecords[i].CurrStopLoss;
                    oSignal.EntryStopLoss = sRecords[i].EntryStop;


                    // The only message sent for this record; no exit leg follows.
                    broadcastConverter.SendRequestToEODServer(StudyRecords[Strategy].StrategyType, oSignal.ToByteArray(), ((short)BUSINESS_REQ_CODE.EOD_ADD_TRADEGUIDE_SIGNAL).ToString(), 0);

                    File.AppendAllText(LogFilePath, "TIME " + DateTime.Now.ToString("hh:mm:ss") + "-" + oSignal.Exch.ToString() + "-SENT TO SERVER-" + oSignal.Code.ToString() + "-" + oSignal.Action.ToString() + "-" + oSignal.SignalRate.ToString() + "-" + oSignal.SignalTime.ToBarDate(StudyRecords[Strategy].ChartPeriod).ToString());

                }
            }
        }


        /// <summary>
        /// Runs on a background worker thread. It walks every study and scrip; only studies whose
        /// Status is RUNNING are processed, and rows are added only while ReturnSignalsCheck is
        /// checked. The price arrays are rebuilt and ComputeStrategySignals is called for each
        /// running scrip whether or not the box is checked.
        /// </summary>
        private void ExportTradeReport(object sender, DoWorkEventArgs e)
        {
            double Profit;
            double Transcost;
            double TotalInvestment;
            double NetProfitBacktest;
            double PerProfitBacktest;
            double BeginingPrice;
            double EndPrice;

            // The header is added before any rows, so the count test at the end always passes and
            // a file is written even when no trade rows follow. Row fields below are emitted in
            // this header's column order.
            List<string> lStr = new List<string>();
            lStr.Add("Code,Symbol,StrategyType,TradeNo,TransactionType,Qty,EntryDt,EntryRt,ExitDt,ExitRt,Reason,Profit,ProfitPcnta,NetProfit,Days,PeakProfit,PeakProfitPcnt,Drawdown,DrawdownPcnt,TransCost,StudyDt,Exch,EntrySL,EntrySLPcnt,StopLoss,Risk,PeakRisk,LotSize,CompanyCashProfit,Investment,TransCostBackTest,ProfitBackTest,PercProfitBackTest,StartLength,NoOfDays,BeginingPrice,EndPrice,Close,FixedPcnt,Low,LowPcnt");
            for (int i = 0; i < StudyRecords.Length; i++)
            {
                for (int j = 0; j < StudyRecords[i].ScripInfo.Length; j++)
                {

                    // Status is tested inside the scrip loop, so a study that is not running skips
                    // all its scrips one by one.
                    if (StudyRecords[i].Status == TNewRunningStatus.RUNNING)
                    {


                        // TradeDate is each bar's date as an int; DistinctTradeDate drops zeros
                        // and repeats while keeping first-seen order, e.g. {5, 0, 5, 7} becomes
                        // {5, 7}.
                        StudyRecords[i].ScripInfo[j].TradeDate = StudyRecords[i].ScripInfo[j].DataArray.AsEnumerable().Select(a => Convert.ToInt32(a.TradeDate)).ToArray();
                        StudyRecords[i].ScripInfo[j].DistinctTradeDate = StudyRecords[i].ScripInfo[j].TradeDate.AsEnumerable().Where(a => a != 0).Select(a => a).Distinct().ToArray();
                        // Each column array is projected from DataArray, so all arrays share its
                        // length and index order.
                        StudyRecords[i].ScripInfo[j].Open = StudyRecords[i].ScripInfo[j].DataArray.AsEnumerable().Select(a => a.Open).ToArray();
                        StudyRecords[i].ScripInfo[j].Low = StudyRecords[i].ScripInfo[j].DataArray.AsEnumerable().Select(a => a.Low).ToArray();
                        StudyRecords[i].ScripInfo[j].High = StudyRecords[i].ScripInfo[j].DataArray.AsEnumerable().Select(a => a.High).ToArray();
                        StudyRecords[i].ScripInfo[j].Close = StudyRecords[i].ScripInfo[j].DataArray.AsEnumerable().Select(a => a.Close).ToArray();
                        StudyRecords[i].ScripInfo[j].Qty = StudyRecords[i].ScripInfo[j].DataArray.AsEnumerable().Select(a => a.Qty).ToArray();


                        // Called only after the arrays above are rebuilt, so it sees columns
                        // matching the current DataArray.
                        ProSignalWiseRec[] oProSignalWiseRec = ComputeStrategySignals(i, j);


                        if (ReturnSignalsCheck.Checked)
                        {
                            for (int k = 0; k < oProSignalWiseRec.Length; k++)
                            {

                                // Per-row totals start at zero; BeginingPrice is not reset here,
                                // but every exchange branch below assigns it.
                                Profit = 0;
                                Transcost = 0;
                                TotalInvestment = 0;
                                NetProfitBacktest = 0;
                                PerProfitBacktest = 0;
                                EndPrice = 0;
                                double Price = 0;

                                // 'N' scrips take lot size from the first expiry: lot 50 with
                                // multiplier 1 gives 50, and a scrip close of 200 gives
                                // TotalInvestment 50 × 200 = 10000.
                                if (StudyRecords[i].ScripInfo[j].CurExch == 'N')
                                {
                                    StudyRecords[i].ScripInfo[j].LotSize = StudyRecords[i].ScripInfo[j].Expiry[0].MinimumLotQuantity * StudyRecords[i].ScripInfo[j].Expiry[0].Multiplier;
                                    BeginingPrice = broadcastConverter.ExchData[StudyRecords[i].ScripInfo[j].ExPos].ScripData[StudyRecords[i].ScripInfo[j].ScPos].Today.Close;
                                    EndPrice = StudyRecords[i].ScripInfo[j].Expiry[0].Today.Close;
                                    TotalInvestment = StudyRecords[i].ScripInfo[j].LotSize * broadcastConverter.ExchData[StudyRecords[i].ScripInfo[j].ExPos].ScripData[StudyRecords[i].ScripInfo[j].ScPos].Today.Close;
                                }



                                else if (StudyRecords[i].ScripInfo[j].CurExch == 'M')
                                {
                                    // 'M' scrips use the row's own Qty as the lot size instead of
                                    // a contract lot.
                                    StudyRecords[i].ScripInfo[j].LotSize = Convert.ToInt32(oProSignalWiseRec[k].Qty);
                                    BeginingPrice = 0;
                                    Price = StudyRecords[i].ScripInfo[j].Low[0];
                                    EndPrice = broadcastConverter.ExchData[StudyRecords[i].ScripInfo[j].ExPos].ScripData[StudyRecords[i].ScripInfo[j].ScPos].Today.Close;
                                    TotalInvestment = StudyRecords[i].ScripInfo[j].LotSize * broadcastConverter.ExchData[StudyRecords[i].ScripInfo[j].ExPos].ScripData[StudyRecords[i].ScripInfo[j].ScPos].Today.Close;


                                }
                                else
                                {
                                    // Any other exchange uses the scrip's own minimum lot times
                                    // multiplier; investment is again lot size times today's
                                    // close.
                                    StudyRecords[i].ScripInfo[j].LotSize = broadcastConverter.ExchData[StudyRecords[i].ScripInfo[j].ExPos].ScripData[StudyRecords[i].ScripInfo[j].ScPos].MinimumLotQuantity * broadcastConverter.ExchData[StudyRecords[i].ScripInfo[j].ExPos].ScripData[StudyRecords[i].ScripInfo[j].ScPos].Multiplier;
                                    BeginingPrice = 0;
                                    Price = StudyRecords[i].ScripInfo[j].Low[0];
                                    EndPrice = broadcastConverter.ExchData[StudyRecords[i].ScripInfo[j].ExPos].ScripData[StudyRecords[i].ScripInfo[j].ScPos].Today.Close;
                                    TotalInvestment = StudyRecords[i].ScripInfo[j].LotSize * broadcastConverter.ExchData[StudyRecords[i].ScripInfo[j].ExPos].ScripData[StudyRecords[i].ScripInfo[j].ScPos].Today.Close;

                                }

                                // Begin and end prices survive only on a row whose reason is
                                // "final close", compared trimmed and case-insensitively; every
                                // other row reports them as zero.
                                if (oProSignalWiseRec[k].Reason.Trim().ToLower() != "final close")
                                {
                                    BeginingPrice = 0;
                                    EndPrice = 0;
                                }


                                // Buy profit is lot × (exit − entry): lot 50, entry 100, exit 110
                                // gives 500. A sell reverses the difference; any other trade type
                                // leaves Profit at 0.
                                if (oProSignalWiseRec[k].TradeType.Trim().ToLower() == "buy")
                                {
                                    Profit = StudyRecords[i].ScripInfo[j].LotSize * (oProSignalWiseRec[k].ExitRate - oProSignalWiseRec[k].EntryRate);
                                }
                                else if (oProSignalWiseRec[k].TradeType.Trim().ToLower() == "sell")
                                {
                                    Profit = StudyRecords[i].ScripInfo[j].LotSize * (oProSignalWiseRec[k].EntryRate - oProSignalWiseRec[k].ExitRate);
                                }


                                // Cost is 0.06 percent of the investment: 10000 gives 6.
                                Transcost = (TotalInvestment * 0.0600 / 100);


                                // Dividing by 100000 then multiplying by 100 is NetProfit / 1000,
                                // so 2500 becomes 2.5.
                                NetProfitBacktest = oProSignalWiseRec[k].NetProfit / 100000.0 * 100;


                                // The zero guard keeps a missing investment from dividing by zero:
                                // 500 on 10000 gives 5, and an investment of 0 gives 0.
                                PerProfitBacktest = TotalInvestment > 0 ? (Profit / TotalInvestment) * 100 : 0;



                                // Days is inclusive of both ends, so entry on the 1st and exit on
                                // the 3rd gives 3. The Close column is the scrip's current close,
                                // and FixedPcnt is always the literal text "0.50%".
                                lStr.Add(StudyRecords[i].ScripInfo[j].CurCode + "," +
                                    oProSignalWiseRec[k].Stock + "," +
                                    StudyRecords[i].StrategyType + "," +
                                    oProSignalWiseRec[k].TradeNo + "," +
                                    oProSignalWiseRec[k].TradeType + "," +
                                    oProSignalWiseRec[k].Qty + "," +
                                    oProSignalWiseRec[k].EntryDate.ToString("dd/MM/yyyy") + "," +
                                    oProSignalWiseRec[k].EntryRate.ToString("f") + "," +
                                    oProSignalWiseRec[k].ExitDate.ToString("dd/MM/yyyy") + "," +
                                    oProSignalWiseRec[k].ExitRate.ToString("f") + "," +
                                    oProSignalWiseRec[k].Reason + "," +
                                    oProSignalWiseRec[k].Profit.ToString("f") + "," +
                                    oProSignalWiseRec[k].ProfitPcnt.ToString("f") + "," +
                                    oProSignalWiseRec[k].NetProfit.ToString("f") + "," +
                                    oProSignalWiseRec[k].Days.ToString() + "," +
                                    oProSignalWiseRec[k].PeakProfit.ToString("f") + "," +
                                    oProSignalWiseRec[k].PeakProfitPercent.ToString("f") + "," +
                                    oProSignalWiseRec[k].DrawDown.ToString("f") + "," +
                                    oProSignalWiseRec[k].DrawDownPercent.ToString("f") + "," +
                                    oProSignalWiseRec[k].TransCost.ToString("f") + "," +
                                    oProSignalWiseRec[k].ChtDate.ToString("dd/MM/yyyy") + "," +
                                    StudyRecords[i].ScripInfo[j].CurExch.ToString() + "," +
                                    oProSignalWiseRec[k].EntrySl.ToString("f") + "," +
                                    oProSignalWiseRec[k].EntrySlPcnt.ToString("f") + "," +
                                    oProSignalWiseRec[k].Stoploss.ToString("f") + "," +
                                    oProSignalWiseRec[k].RiskReward.ToString("f") + "," +
                                     oProSignalWiseRec[k].PeakRiskReawrd.ToString("f") + "," +
                                     StudyRecords[i].ScripInfo[j].LotSize.ToString() + "," +
                                     Profit.ToString("f") + "," +
                                     TotalInvestment.ToString("f") + "," +
                                     Transcost.ToString("f") + "," +
                                     NetProfitBacktest.ToString("f") + "," +
                                     PerProfitBacktest.ToString("f") + "," +
                                     StudyRecords[i].ScripInfo[j].StartLength.ToString() + "," +
                                     (Convert.ToInt32((oProSignalWiseRec[k].ExitDate.Date - oProSignalWiseRec[k].EntryDate.Date).TotalDays) + 1).ToString() + "," +
                                     BeginingPrice.ToString("f") + "," +
                                     EndPrice.ToString("f") + "," +
                                    broadcastConverter.ExchData[StudyRecords[i].ScripInfo[j].ExPos].ScripData[StudyRecords[i].ScripInfo[j].ScPos].Today.Close.ToString("f") + "," + "0.50%" + "," +
                                    oProSignalWiseRec[k].Low.ToString("f") + "," +
                                    oProSignalWiseRec[k].LowPcnt.ToString("f"));

                            }

                        }

                    }


                }
            }


            if (lStr.Count > 0)
            {
                // The name is the export path joined directly to a "dd-MM-yyyy_hh-mm" stamp and
                // "Report.csv", so the path must end with a separator. WriteAllLines overwrites,
                // so two exports with the same stamp keep only the later file.
                string CsvFile = BroadCastConverterObj.ExportFilePath + DateTime.Now.ToString("dd-MM-yyyy_hh-mm") + "Report.csv";
                File.WriteAllLines(CsvFile, lStr);


                // Asked on the window's thread: a box shown from this worker's thread disables and
                // repaints that thread's windows from here (Mono), racing it in GDI+.
                if ((DialogResult)Invoke(new Func<DialogResult>(() => MessageBox.Show("Backtest Report created successfully.Do you want to view ?", "CAnDroid", MessageBoxButtons.YesNo))) == DialogResult.Yes)
                {


                    // Runs only when the user answers Yes, passing the CSV path just written.
                    Process.Start(CsvFile);

                }

            }





        }
    }

}
