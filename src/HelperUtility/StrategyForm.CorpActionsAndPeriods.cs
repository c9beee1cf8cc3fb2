/*
 * Reads fixed-size records from end-of-day binary files, collects one scrip's history and live
 * trades from broadcastConverter, and rescales prices and quantities by the entries held in the
 * shared CorpActReplies array. GetCorpAct fills CorpActReplies, so it has to run before
 * ApplyCorpActions or ApplyCorpActionsToEod; those two read whatever it last loaded.
 * ChangeDailyPeriodicityForIntradayNew is the main path. It loads the entries, folds
 * DailyDataIntra backwards into StudyRecords bars using GetBarIndex, then has
 * AggregateTradesIntoBars append broadcast trades to the same DataArray. GetPeriodIndex turns a
 * day number into a key that is the same for every day in one week, month, quarter, half or year.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Runtime.CompilerServices;
using CommonTypes.EOD;
using System.Runtime.InteropServices;
using WeifenLuo.WinFormsUI.Docking;

namespace HelperUtility
{
    public partial class StrategyForm : DockContent
    {
        /// <summary>
        /// Returns every whole record in the scrip's EOD file, each adjusted by the current
        /// CorpActReplies, or null when the file does not exist. Callers must handle null, not just
        /// an empty array.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private TEODDataReplyRecord[] LoadEodRecords(char ExchCode, int ScripCode)
        {
            // Blocks the calling thread for 500 ms on every call, before the file is even checked.
            Thread.Sleep(500);
            string strFileName = IntellectExtensions.MakeEODFileName(ExchCode, ScripCode);

            if (!File.Exists(strFileName))
                return null;
            TEODDataReplyRecord sttTemp = new TEODDataReplyRecord();
            // The file is a flat run of records whose size is the marshaled size of
            // TEODDataReplyRecord, so the struct layout decides how the bytes are cut.
            var lenArray = Marshal.SizeOf(sttTemp);
            var bArr = new byte[lenArray];
            // Opened read/write with the default FileShare.Read, so other writers are blocked
            // until both Close calls below; only reads are done.
            FileStream fsData = new FileStream(strFileName, FileMode.OpenOrCreate, FileAccess.ReadWrite);
            var brData = new BinaryReader(fsData);
            // Integer division drops a trailing partial record: a file holding 10.5 records' worth
            // of bytes yields 10 records.
            int RecCnt = (int)(fsData.Length / bArr.Length);
            TEODDataReplyRecord[] sttArr = new TEODDataReplyRecord[RecCnt];
            TEODDataReplyRecord sttTemp1;

            for (int i = 0; i < RecCnt; i++)
            {
                // RecCnt comes from the file length, so each read has a full record's bytes
                // available.
                brData.Read(bArr, 0, bArr.Length);
                sttTemp1 = bArr.ToStructure<TEODDataReplyRecord>();
                // Adjusts with whatever GetCorpAct last loaded; if it was loaded for another
                // scrip, those entries are applied here.
                ApplyCorpActionsToEod(ref sttTemp1);
                sttArr[i] = sttTemp1;
            }
            brData.Close();

            fsData.Close();

            return sttArr;
        }

        /// <summary>
        /// Appends one reply per qualifying history trade and live trade after the entries already
        /// in MinDataIntra; each reply has Open = High = Low = Close = trade rate. Returns false
        /// without touching the array when the scrip has no history records.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private bool BuildIntradayReplies(int Pos, int ScPosInScInfo, ref TEODIntraDayReply[] MinDataIntra)
        {
            int i, j;
            // n starts at the last existing index, so new replies go after what the caller already
            // has.
            int n = MinDataIntra.Length - 1;
            long CumQty1 = 0;
            int ExPos = StudyRecords[Pos].ScripInfo[ScPosInScInfo].ExPos;
            int ScPos = StudyRecords[Pos].ScripInfo[ScPosInScInfo].ScPos;

            if (broadcastConverter.ExchData[ExPos].ScripData[ScPos].HistoryRecCnt <= 0)
                return false;

            // Upper bound of entries so the loop never needs to grow the array. It is trimmed to
            // the real count at the end.
            int TotalRecCnt = MinDataIntra.Length + broadcastConverter.ExchData[ExPos].ScripData[ScPos].HistoryRecCnt + broadcastConverter.ExchData[ExPos].ScripData[ScPos].TradeArrayUpto;
            Array.Resize(ref MinDataIntra, TotalRecCnt + 1);

            // History trades are merged only once HistoryRecCnt equals HistoryRcvdUptoCnt + 1;
            // otherwise only the live TradeArray is used.
            if (broadcastConverter.ExchData[ExPos].ScripData[ScPos].HistoryRecCnt > -1 && broadcastConverter.ExchData[ExPos].ScripData[ScPos].HistoryRecCnt == broadcastConverter.ExchData[ExPos].ScripData[ScPos].HistoryRcvdUptoCnt + 1)
            {
                for (i = 0; i < broadcastConverter.ExchData[ExPos].ScripData[ScPos].HistoryRecCnt; i++)
                {
                    // DtTm % 86400 is seconds since midnight; only trades at or after ListenPort
                    // seconds into the day are kept.
                    if (broadcastConverter.ExchData[ExPos].ScripData[ScPos].HistoryTrades[i].DtTm % 86400 >= ListenPort)
                    {
                        n = n + 1;
                        try
                        {
                            MinDataIntra[n].TradeDate = broadcastConverter.ExchData[ExPos].ScripData[ScPos].HistoryTrades[i].DtTm;
                            MinDataIntra[n].Open = broadcastConverter.ExchData[ExPos].ScripData[ScPos].HistoryTrades[i].Rate;
                            MinDataIntra[n].High = broadcastConverter.ExchData[ExPos].ScripData[ScPos].HistoryTrades[i].Rate;
                            MinDataIntra[n].Low = broadcastConverter.ExchData[ExPos].ScripData[ScPos].HistoryTrades[i].Rate;
                            MinDataIntra[n].Close = broadcastConverter.ExchData[ExPos].ScripData[ScPos].HistoryTrades[i].Rate;
                            MinDataIntra[n].Qty = (int)broadcastConverter.ExchData[ExPos].ScripData[ScPos].HistoryTrades[i].Qty;
                            // History quantities are per trade; their sum becomes the baseline for
                            // the cumulative quantities in TradeArray below.
                            CumQty1 = CumQty1 + broadcastConverter.ExchData[ExPos].ScripData[ScPos].HistoryTrades[i].Qty;
                        }
                        catch (Exception ex)
                        {
                            ex.Log();
                        }
                    }
                }
            }

            // Example: history trades of 100 and 50 leave CumQty1 = 150; a live trade with Qty 180
            // gives a reply Qty of 30, and a following one with 200 gives 20.
            for (j = 0; j < broadcastConverter.ExchData[ExPos].ScripData[ScPos].TradeArrayUpto; j++)
            {
                if (broadcastConverter.ExchData[ExPos].ScripData[ScPos].TradeArray[j].DtTm % 86400 >= ListenPort)
                {
                    n = n + 1;
                    MinDataIntra[n].TradeDate = broadcastConverter.ExchData[ExPos].ScripData[ScPos].TradeArray[j].DtTm;
                    MinDataIntra[n].Open = broadcastConverter.ExchData[ExPos].ScripData[ScPos].TradeArray[j].Rate;
                    MinDataIntra[n].High = broadcastConverter.ExchData[ExPos].ScripData[ScPos].TradeArray[j].Rate;
                    MinDataIntra[n].Low = broadcastConverter.ExchData[ExPos].ScripData[ScPos].TradeArray[j].Rate;
                    MinDataIntra[n].Close = broadcastConverter.ExchData[ExPos].ScripData[ScPos].TradeArray[j].Rate;
                    // TradeArray Qty is a running total, so the reply gets the increment over the
                    // previous total.
                    MinDataIntra[n].Qty = (int)(broadcastConverter.ExchData[ExPos].ScripData[ScPos].TradeArray[j].Qty - CumQty1);
                    CumQty1 = broadcastConverter.ExchData[ExPos].ScripData[ScPos].TradeArray[j].Qty;
                }
            }

            // Drops the unused tail so Length - 1 is the last filled reply.
            Array.Resize(ref MinDataIntra, n + 1);
            return true;
        }

        /// <summary>
        /// Loads the entries for one exchange and scrip into CorpActReplies, leaving an empty
        /// array, never null, when there are none.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void GetCorpAct(char ExchCode, int ScripCode)
        {

            // ShortListCorpAct fills broadcastConverter.CorpActSel, which is read immediately
            // after.
            broadcastConverter.ShortListCorpAct(ExchCode, ScripCode);
            // Resets first so entries from a previous scrip cannot survive when this one has none.
            CorpActReplies = new TEODCorpActReplyRecord[0];
            int CorpActArrCnt = broadcastConverter.CorpActSel.Length;
            if (CorpActArrCnt == 0)
            {
                return;
            }
            // Copies into a fresh array, so a later replacement of CorpActSel does not change
            // CorpActReplies.
            CorpActReplies = new TEODCorpActReplyRecord[CorpActArrCnt];
            for (int i = 0; i < CorpActArrCnt; i++)
                CorpActReplies[i] = broadcastConverter.CorpActSel[i];
        }


        /// <summary>
        /// Rescales one intraday reply in place for every non-'R' entry whose date is after the
        /// reply's TradeDate (seconds). Factors compound, so two matching entries of 0.5 multiply
        /// prices by 0.25.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyCorpActions(ref TEODIntraDayReply a)
        {
            int corpSize = CorpActReplies.Length;
            float cfactor = 0;
            if (corpSize == 0)
            {
                return;
            }
            // Quick exit when the TradeDate is not before the last entry's date; then no entry in
            // the loop is tested.
            if (!IsBeforeCorpAction(corpSize - 1, a.TradeDate))
            {
                return;
            }
            for (int index = 0; index < corpSize; index++)
            {
                // Entries of type 'R' never change prices or quantities.
                if (CorpActReplies[index].CAType != 'R')
                {
                    if (IsBeforeCorpAction(index, a.TradeDate))
                    {
                        switch (CorpActReplies[index].CAType)
                        {
                            case 'B':
                                // Type 'B' with OldQty 1 and NewQty 1 gives 1 / 2 = 0.5, so a
                                // price of 200 becomes 100.
                                cfactor = Convert.ToSingle(CorpActReplies[index].OldQty) / (CorpActReplies[index].OldQty + CorpActReplies[index].NewQty);
                                break;
                            case 'S':
                                // Type 'S' uses OldQty / NewQty: OldQty 1 and NewQty 5 gives 0.2.
                                cfactor = Convert.ToSingle(CorpActReplies[index].OldQty) / CorpActReplies[index].NewQty;
                                break;
                            case 'M':
                                cfactor = Convert.ToSingle(CorpActReplies[index].OldQty) / (CorpActReplies[index].OldQty + CorpActReplies[index].NewQty);
                                break;
                            case 'D':
                                cfactor = CorpActReplies[index].Factor;
                                break;
                        }

                        // NaN arises from 0 / 0 when both quantities are zero; the stored Factor
                        // is used instead.
                        if (float.IsNaN(cfactor))
                        {
                            cfactor = CorpActReplies[index].Factor;
                        }

                        a.Open *= cfactor;
                        a.High *= cfactor;
                        a.Low *= cfactor;
                        a.Close *= cfactor;
                        // Quantity moves the opposite way to price and is truncated: 10 at factor
                        // 0.5 becomes 20, and 7 at factor 0.3 gives 23.33, stored as 23.
                        a.Qty = Convert.ToInt32(Math.Truncate((a.Qty / cfactor)));
                    }
                }
            }
        }

        /// <summary>
        /// Rescales an EOD record with the same factor rules as ApplyCorpActions. TradeDate is
        /// compared directly with CADate, and there is no early exit on the last entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyCorpActionsToEod(ref TEODDataReplyRecord a)
        {
            try
            {
                int corpSize = CorpActReplies.Length;
                float cfactor = 0;
                if (corpSize == 0)
                {
                    return;
                }
                for (int index = 0; index < corpSize; index++)
                {
                    if (CorpActReplies[index].CAType != 'R')
                    {
                        // Unlike the intraday version, both values are compared in their stored
                        // units, with no conversion to seconds.
                        if (a.TradeDate < CorpActReplies[index].CADate)
                        {
                            if (CorpActReplies[index].CAType == 'B')
                            {
                                cfactor = Convert.ToSingle(CorpActReplies[index].OldQty) / (CorpActReplies[index].OldQty + CorpActReplies[index].NewQty);
                            }
                            else if (CorpActReplies[index].CAType == 'S')
                            {
                                cfactor = Convert.ToSingle(CorpActReplies[index].OldQty) / CorpActReplies[index].NewQty;
                            }
                            else if (CorpActReplies[index].CAType == 'M')
                            {
                                cfactor = Convert.ToSingle(CorpActReplies[index].OldQty) / (CorpActReplies[index].OldQty + CorpActReplies[index].NewQty);
                            }
                            else if (CorpActReplies[index].CAType == 'D')
                            {
                                cfactor = CorpActReplies[index].Factor;
                            }
                            if (float.IsNaN(cfactor))
                            {
                                cfactor = CorpActReplies[index].Factor;
                            }
                            a.Open *= cfactor;
                            a.High *= cfactor;
                            a.Low *= cfactor;
                            a.Close *= cfactor;
                            a.Qty = Convert.ToInt32(Math.Truncate((a.Qty / cfactor)));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// True when doe, in seconds, is strictly before the entry's CADate, read as an OLE
        /// Automation date and converted through ToTotalSeconds; equal times count as not before.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsBeforeCorpAction(int index, int doe)
        {

            if (doe >= Convert.ToInt32(System.DateTime.FromOADate(CorpActReplies[index].CADate).ToTotalSeconds()))
                return false;
            return true;
        }

        /// <summary>
        /// Maps a timestamp in seconds to a bar slot within its day: seconds since midnight, minus
        /// a start offset chosen by exchange code, divided by bar length b. When b is not positive,
        /// a is returned unchanged.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private int GetBarIndex(int a, int b, char ExCode)
        {
            if (b > 0)
            {
                // Offset order: closeOffset for 'C', dailyOffset for 'D' or 'M', and bestRank for
                // any other code.
                int margin = bestRank;
                if (ExCode == 'C')
                {
                    margin = closeOffset;
                }
                else if (ExCode == 'D' || ExCode == 'M')
                {
                    margin = dailyOffset;
                }
                // Example: 36000 s into the day, an offset of 33300 and b = 300 gives 2700 / 300 =
                // slot 9. Integer division truncates toward zero, so anything from 299 s before to
                // 299 s after the offset falls in slot 0.
                a = a % 86400 - margin;
                a = a / b;
            }
            return a;
        }

        /// <summary>
        /// Turns day number a, read as an OLE Automation date, into a key that is equal for all
        /// days in the same period chosen by b. Keys increase with time within each period kind.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private int GetPeriodIndex(ushort a, char b)
        {
            int result = 0;
            if (b == 'D')
            {
                result = a;
            }
            else if (b == 'W')
            {
                // Plain 7-day buckets counted from day 0: days 14 to 20 all give 2.
                result = a / 7;
            }
            else if (b == 'M')
            {
                System.DateTime ndatetime = System.DateTime.FromOADate(a);
                // Example: month 5 of year Y gives Y*12 + 5, so adjacent months differ by one even
                // across a year end.
                result = ndatetime.Year * 12 + ndatetime.Month;
            }
            else if (b == 'Q')
            {
                System.DateTime ndatetime;
                ndatetime = System.DateTime.FromOADate(a);
                // Month 5 gives (5 - 1) / 3 = 1.33, truncated to 1, so the key is Y*4 + 1.
                result = ndatetime.Year * 4 + (int)Math.Truncate(((ndatetime.Month - 1) / 3f));
            }
            else if (b == 'H')
            {
                System.DateTime ndatetime;
                ndatetime = System.DateTime.FromOADate(a);
                // Months 1 to 6 give Y*2 and months 7 to 12 give Y*2 + 1.
                result = ndatetime.Year * 2 + (int)Math.Truncate(((ndatetime.Month - 1) / 6f));
            }
            else if (b == 'Y')
            {
                System.DateTime ndatetime;
                ndatetime = System.DateTime.FromOADate(a);
                result = ndatetime.Year;
            }
            // Any other code leaves 0, so every day shares one key.
            return result;
        }

        /// <summary>
        /// Builds DataArray for one scrip from DailyDataIntra: adjacent records with the same
        /// GetBarIndex slot become one bar. It walks from newest to oldest and fills the array from
        /// its last slot downward. The bars are then moved to the front, live trades are appended,
        /// and the array is trimmed.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal void ChangeDailyPeriodicityForIntradayNew(int Pos, int ScPosInScInfo, char Period, TEODIntraDayReply[] DailyDataIntra)
        {
            // Fixed capacity of the work array, which is also the most bars one call can produce
            // before trimming.
            int nMaxBar = 1000000;
            int j, k, PivotPos, Pos22, CpyChartArrayUpto, Cnt;
            // The scrip's FileDate, used to decide when the first day boundary is counted.
            System.DateTime lastDateTime = StudyRecords[Pos].ScripInfo[ScPosInScInfo].FileDate;
            if (DailyDataIntra == null || DailyDataIntra.Length == 0)
            {
                return;
            }
            // Must precede ApplyCorpActions below, which reads the CorpActReplies loaded here.
            GetCorpAct(StudyRecords[Pos].ScripInfo[ScPosInScInfo].CurExch, StudyRecords[Pos].ScripInfo[ScPosInScInfo].CurCode);
            int cArraySize = DailyDataIntra.Length;
            // Only when broadcastConverter reports none of these connections and
            // CallLimitedIntraProperty is off does a pivot-date settings file cut off later
            // records.
            if (!broadcastConverter.CallLimitedIntraProperty && !broadcastConverter.Connection.isIQSConnected && !broadcastConverter.Connection.isServerForChartsConnected && !broadcastConverter.Connection.isStrategyServerConnected
                && File.Exists(BroadCastConverterObj.SettingPath + EodConstants.PivotDailyFileName))
            {
                var lines = File.ReadAllLines(BroadCastConverterObj.SettingPath + EodConstants.PivotDailyFileName);
                if (lines.Length != 0)
                {
                    // The first line is read as year-month-day; with fewer than three parts the
                    // cut is skipped, and non-numeric parts throw.
                    var data = lines[0].Split('-');
                    if (data.Length >= 3)
                    {
                        var year = Convert.ToInt32(data[0]);
                        var month = Convert.ToInt32(data[1]);
                        var day = Convert.ToInt32(data[2]);
                        var pivotDate = new DateTime(year, month, day);
                        var validPosCount = 0;
                        // Counts leading records dated before the pivot date, which relies on
                        // ascending order; later records are then ignored through cArraySize.
                        for (int i2 = 0; i2 < cArraySize; i2++)
                        {
                            if (IntellectExtensions.ToDateTime(DailyDataIntra[i2].TradeDate) >= pivotDate)
                                break;
                            validPosCount++;
                        }
                        cArraySize = validPosCount;
                    }
                }
            }
            // Parsed from the text box with no check, so non-numeric text throws before any bar is
            // built.
            var TotalBars = System.Convert.ToInt32(TitleTextBox.Text);
            Cnt = 1;
            StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray = new ChartRecord[nMaxBar];
            Pos22 = cArraySize - 1;
            PivotPos = nMaxBar - 1;
            j = nMaxBar - 1;
            for (k = j; k >= 0; k--)
            {
                // Stops when Cnt passes TotalBars, which bounds the number of counted boundaries,
                // not slots written.
                if (k >= StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray.Length || Cnt > TotalBars)
                {
                    break;
                }
                try
                {
                    if (Pos22 < 0)
                    {
                        break;
                    }
                    // PivotPos ends as the lowest slot written, marking where the filled tail
                    // starts.
                    PivotPos = k;
                    TEODIntraDayReply rec = DailyDataIntra[Pos22];
                    int Hpos1 = GetBarIndex(rec.TradeDate, StudyRecords[Pos].IDayBarSize, StudyRecords[Pos].ScripInfo[ScPosInScInfo].CurExch);
                    int Hpos2 = Hpos1;
                    // TradeDate, Close, High and Low start from the newest record of the group,
                    // after adjustment.
                    ApplyCorpActions(ref rec);
                    StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray[k].TradeDate = rec.TradeDate;
                    StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray[k].Close = rec.Close;
                    StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray[k].High = rec.High;
                    StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray[k].Low = rec.Low;
                    StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray[k].Qty = 0;
                    // Walks backwards through records sharing the slot. Open is overwritten each
                    // pass, so it ends as the oldest record's open, while High, Low and the summed
                    // Qty cover the whole group.
                    do
                    {
                        rec = DailyDataIntra[Pos22];
                        ApplyCorpActions(ref rec);
                        StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray[k].Open = rec.Open;
                        if (rec.High > StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray[k].High)
                        {
                            StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray[k].High = rec.High;
                        }
                        if (rec.Low < StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray[k].Low)
                        {
                            StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray[k].Low = rec.Low;
                        }
                        StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray[k].Qty = StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray[k].Qty + rec.Qty;
                        Pos22--;
                        if (Pos22 >= 0)
                        {
                            // Peeks at the next older record's slot so the loop can stop at a slot
                            // change.
                            Hpos2 = GetBarIndex(DailyDataIntra[Pos22].TradeDate, StudyRecords[Pos].IDayBarSize, StudyRecords[Pos].ScripInfo[ScPosInScInfo].CurExch);
                        }
                    }
                    while (!((Pos22 < 0 || Hpos2 != Hpos1)));
                    // After the oldest record the loop exits, and the bar just filled stays
                    // included.
                    if (Pos22 < 0)
                    {
                        break;
                    }
                    // With records in ascending order, a lower slot on the same date is an
                    // ordinary step within one day; continue skips the count, so Cnt grows mainly
                    // at day changes.
                    if (Hpos2 < Hpos1)
                    {
                        if (rec.TradeDate.ToDateTime().Date <= DailyDataIntra[Pos22].TradeDate.ToDateTime().Date)
                        {
                            continue;
                        }
                    }
                    if (Cnt <= 1)
                    {
                        // Before anything is counted, groups dated on or after FileDate do not
                        // increment Cnt.
                        if (lastDateTime.Date <= rec.TradeDate.ToDateTime().Date)
                        {
                            continue;
                        }
                    }
                    Cnt = Cnt + 1;
                }
                catch (Exception ex)
                {
                    ex.Log();
                }
            }
            // Number of filled slots, from PivotPos through nMaxBar - 1.
            CpyChartArrayUpto = nMaxBar - PivotPos;
            if (PivotPos != 0)
            {
                // Moves the filled tail to the start so bars occupy indices 0 to CpyChartArrayUpto
                // - 1 in time order.
                for (j = PivotPos; j < nMaxBar; j++)
                {
                    StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray[j - PivotPos] = StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray[j];
                }
            }

            // Takes the bar count, appends live trades as further bars and returns the new count
            // through the ref argument.
            AggregateTradesIntoBars(Pos, ScPosInScInfo, ref CpyChartArrayUpto);

            Array.Resize(ref StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray, CpyChartArrayUpto);
        }

        /// <summary>
        /// Replaces EODData with the adjusted records from the scrip's file. It ends up null when
        /// the file is missing.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal void ReadDailyData(int Pos, int ScPosInScInfo)
        {
            StudyRecords[Pos].ScripInfo[ScPosInScInfo].EODData = new TEODDataReplyRecord[0];
            StudyRecords[Pos].ScripInfo[ScPosInScInfo].EODData = LoadEodRecords(StudyRecords[Pos].ScripInfo[ScPosInScInfo].CurExch, StudyRecords[Pos].ScripInfo[ScPosInScInfo].CurCode);
        }

        /// <summary>
        /// Appends trades from broadcastConverter to DataArray after its first CpyChartArrayUpto
        /// bars. Each trade joins the last bar while its GetBarIndex slot matches; otherwise it
        /// starts a new bar. Expects at least one bar already present, since it starts from the
        /// last existing one.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void AggregateTradesIntoBars(int Pos, int ScPosInScInfo, ref int CpyChartArrayUpto)
        {
            uint CumQty1;
            int ExPos, Pos2, Hpos1, Hpos2, i, j;
            ExPos = StudyRecords[Pos].ScripInfo[ScPosInScInfo].ExPos;
            Pos2 = StudyRecords[Pos].ScripInfo[ScPosInScInfo].ScPos;
            StudyRecords[Pos].ScripInfo[ScPosInScInfo].CumQty1 = 0;
            // Turned into the index of the last bar; the final line turns it back into a count.
            CpyChartArrayUpto = CpyChartArrayUpto - 1;
            Hpos1 = GetBarIndex(StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray[CpyChartArrayUpto].TradeDate, StudyRecords[Pos].IDayBarSize, StudyRecords[Pos].ScripInfo[ScPosInScInfo].CurExch);

            // Nothing is appended unless history has fully arrived, the same test
            // BuildIntradayReplies uses; then the count comes back unchanged.
            if (broadcastConverter.ExchData[ExPos].ScripData[Pos2].HistoryRecCnt > -1 && broadcastConverter.ExchData[ExPos].ScripData[Pos2].HistoryRecCnt == broadcastConverter.ExchData[ExPos].ScripData[Pos2].HistoryRcvdUptoCnt + 1)
            {
                for (i = 0; i < broadcastConverter.ExchData[ExPos].ScripData[Pos2].HistoryRecCnt; i++)
                {
                    // For exchange type "N", trades before bestRank seconds into the day only add
                    // their quantity to the running CumQty1 and create no bar.
                    if (broadcastConverter.ExchData[ExPos].ExchType == "N" && (broadcastConverter.ExchData[ExPos].ScripData[Pos2].HistoryTrades[i].DtTm % 86400) < bestRank)
                    {
                        StudyRecords[Pos].ScripInfo[ScPosInScInfo].CumQty1 += broadcastConverter.ExchData[ExPos].ScripData[Pos2].HistoryTrades[i].Qty;
                        continue;
                    }
                    else if (broadcastConverter.ExchData[ExPos].ExchType == "N" && (broadcastConverter.ExchData[ExPos].ScripData[Pos2].HistoryTrades[i].DtTm % 86400) > currentStep)
                    {
                        continue;
                    }
                    Hpos2 = GetBarIndex(broadcastConverter.ExchData[ExPos].ScripData[Pos2].HistoryTrades[i].DtTm, StudyRecords[Pos].IDayBarSize, StudyRecords[Pos].ScripInfo[ScPosInScInfo].CurExch);
                    // A slot change opens a new bar; a trade in the same slot as the last existing
                    // bar merges into it and moves its TradeDate forward.
                    if (Hpos2 != Hpos1)
                    {
                        Hpos1 = Hpos2;
                        CpyChartArrayUpto = CpyChartArrayUpto + 1;
                        StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray[CpyChartArrayUpto].TradeDate = broadcastConverter.ExchData[ExPos].ScripData[Pos2].HistoryTrades[i].DtTm;
                        StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray[CpyChartArrayUpto].Open = broadcastConverter.ExchData[ExPos].ScripData[Pos2].HistoryTrades[i].Rate;
                        StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray[CpyChartArrayUpto].High = broadcastConverter.ExchData[ExPos].ScripData[Pos2].HistoryTrades[i].Rate;
                        StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray[CpyChartArrayUpto].Low = broadcastConverter.ExchData[ExPos].ScripData[Pos2].HistoryTrades[i].Rate;
                        StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray[CpyChartArrayUpto].Close = broadcastConverter.ExchData[ExPos].ScripData[Pos2].HistoryTrades[i].Rate;
                        // History quantities are per trade, so they are used as they stand.
                        CumQty1 = broadcastConverter.ExchData[ExPos].ScripData[Pos2].HistoryTrades[i].Qty;
                        StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray[CpyChartArrayUpto].Qty = CumQty1;
                    }
                    else
                    {
                        StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray[CpyChartArrayUpto].TradeDate = broadcastConverter.ExchData[ExPos].ScripData[Pos2].HistoryTrades[i].DtTm;
                        if (StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray[CpyChartArrayUpto].High < broadcastConverter.ExchData[ExPos].ScripData[Pos2].HistoryTrades[i].Rate)
                        {
                            StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray[CpyChartArrayUpto].High = broadcastConverter.ExchData[ExPos].ScripData[Pos2].HistoryTrades[i].Rate;
                        }
                        if (StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray[CpyChartArrayUpto].Low > broadcastConverter.ExchData[ExPos].ScripData[Pos2].HistoryTrades[i].Rate)
                        {
                            StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray[CpyChartArrayUpto].Low = broadcastConverter.ExchData[ExPos].ScripData[Pos2].HistoryTrades[i].Rate;
                        }
                        StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray[CpyChartArrayUpto].Close = broadcastConverter.ExchData[ExPos].ScripData[Pos2].HistoryTrades[i].Rate;
                        CumQty1 = broadcastConverter.ExchData[ExPos].ScripData[Pos2].HistoryTrades[i].Qty;
                        StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray[CpyChartArrayUpto].Qty = CumQty1 + StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray[CpyChartArrayUpto].Qty;
                    }
                    // Keeps ScripInfo.CumQty1 as the total of history quantities seen, the
                    // baseline for the running totals in TradeArray.
                    StudyRecords[Pos].ScripInfo[ScPosInScInfo].CumQty1 = StudyRecords[Pos].ScripInfo[ScPosInScInfo].CumQty1 + CumQty1;
                }
                // The flag stays raised while the live array is read and is cleared right after
                // the loop.
                broadcastConverter.flWaitForChartProcessing = true;
                // Runs through index TradeArrayUpto inclusive, one entry more than the loop in
                // BuildIntradayReplies.
                for (j = 0; j < broadcastConverter.ExchData[ExPos].ScripData[Pos2].TradeArrayUpto + 1; j++)
                {
                    if (broadcastConverter.ExchData[ExPos].ExchType == "N" && (broadcastConverter.ExchData[ExPos].ScripData[Pos2].TradeArray[j].DtTm % 86400) < bestRank)
                    {
                        // An early "N" trade resets the baseline to its running total instead of
                        // adding to it.
                        StudyRecords[Pos].ScripInfo[ScPosInScInfo].CumQty1 = broadcastConverter.ExchData[ExPos].ScripData[Pos2].TradeArray[j].Qty;
                        continue;
                    }
                    else if (broadcastConverter.ExchData[ExPos].ExchType == "N" && (broadcastConverter.ExchData[ExPos].ScripData[Pos2].TradeArray[j].DtTm % 86400) > currentStep)
                    {
                        continue;
                    }
                    Hpos2 = GetBarIndex(broadcastConverter.ExchData[ExPos].ScripData[Pos2].TradeArray[j].DtTm, StudyRecords[Pos].IDayBarSize, StudyRecords[Pos].ScripInfo[ScPosInScInfo].CurExch);

                    if (Hpos2 != Hpos1)
                    {
                        Hpos1 = Hpos2;
                        CpyChartArrayUpto = CpyChartArrayUpto + 1;
                        StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray[CpyChartArrayUpto].TradeDate = broadcastConverter.ExchData[ExPos].ScripData[Pos2].TradeArray[j].DtTm;
                        StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray[CpyChartArrayUpto].Open = broadcastConverter.ExchData[ExPos].ScripData[Pos2].TradeArray[j].Rate;
                        StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray[CpyChartArrayUpto].High = broadcastConverter.ExchData[ExPos].ScripData[Pos2].TradeArray[j].Rate;
                        StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray[CpyChartArrayUpto].Low = broadcastConverter.ExchData[ExPos].ScripData[Pos2].TradeArray[j].Rate;
                        StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray[CpyChartArrayUpto].Close = broadcastConverter.ExchData[ExPos].ScripData[Pos2].TradeArray[j].Rate;
                        // Example: baseline 150 and a running total of 180 gives a trade quantity
                        // of 30, and the baseline then becomes 180. The result is cast to uint.
                        CumQty1 = (uint)(broadcastConverter.ExchData[ExPos].ScripData[Pos2].TradeArray[j].Qty - StudyRecords[Pos].ScripInfo[ScPosInScInfo].CumQty1);
                        StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray[CpyChartArrayUpto].Qty = CumQty1;
                    }
                    else
                    {
                        StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray[CpyChartArrayUpto].TradeDate = broadcastConverter.ExchData[ExPos].ScripData[Pos2].TradeArray[j].DtTm;
                        if (StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray[CpyChartArrayUpto].High < broadcastConverter.ExchData[ExPos].ScripData[Pos2].TradeArray[j].Rate)
                        {
                            StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray[CpyChartArrayUpto].High = broadcastConverter.ExchData[ExPos].ScripData[Pos2].TradeArray[j].Rate;
                        }
                        if (StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray[CpyChartArrayUpto].Low > broadcastConverter.ExchData[ExPos].ScripData[Pos2].TradeArray[j].Rate)
                        {
                            StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray[CpyChartArrayUpto].Low = broadcastConverter.ExchData[ExPos].ScripData[Pos2].TradeArray[j].Rate;
                        }
                        StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray[CpyChartArrayUpto].Close = broadcastConverter.ExchData[ExPos].ScripData[Pos2].TradeArray[j].Rate;
                        CumQty1 = (uint)(broadcastConverter.ExchData[ExPos].ScripData[Pos2].TradeArray[j].Qty - StudyRecords[Pos].ScripInfo[ScPosInScInfo].CumQty1);
                        StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray[CpyChartArrayUpto].Qty = CumQty1 + StudyRecords[Pos].ScripInfo[ScPosInScInfo].DataArray[CpyChartArrayUpto].Qty;
                    }
                    // Stores this entry's running total so the next entry's difference is measured
                    // from it.
                    StudyRecords[Pos].ScripInfo[ScPosInScInfo].CumQty1 = broadcastConverter.ExchData[ExPos].ScripData[Pos2].TradeArray[j].Qty;
                }
                broadcastConverter.flWaitForChartProcessing = false;
            }
            // Converts the last used index back into a bar count for the caller's resize.
            CpyChartArrayUpto = CpyChartArrayUpto + 1;
        }

    }
}
