/*
 * Reads a comma-separated file from under AlertsPath and copies its numbers into the parameters of
 * matching sub-studies held in StudyRecords. The first line is a header; each of its columns from
 * the fourth on names a sub-study index and, for studies with several inputs, a parameter ordinal.
 * Every later line names an instrument by exchange character and integer code. For each line the
 * matching study record is found, and each header column is resolved against that sub-study's own
 * UID to pick which parameter field receives the next unread value. A message box reports
 * completion once all lines are done.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace HelperUtility
{
    public partial class StrategyForm : DockContent
    {
        /// <summary>
        /// Runs as an event handler; sender and e are not read. NoInlining stops the JIT from
        /// inlining this method into its callers. Nothing here catches exceptions. A malformed file
        /// therefore stops the import part way: rows and columns already written stay in place, and
        /// the closing message box is not shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ImportStudySettings(object sender, EventArgs e)
        {
            // The cache button is disabled before the file check, so it stays disabled even when
            // the method returns early because no file exists.
            clearCacheButton.Enabled = false;
            // Holds the study kind of the sub-study being filled. It is reassigned for every
            // header column before the switch, so this default value never drives a case.
            TNewStudies studyType = default(TNewStudies);
            string[] fields = null;
            // Index into StudyRecords of the record the current line updates; -1 marks that no
            // record matched.
            int studyIndex = -1;
            // The path is built by plain concatenation with a string-table entry. No separator is
            // inserted here, so any separator must come from AlertsPath or from the entry itself.
            string path = BroadCastConverterObj.AlertsPath + StringResources.Strings.Get(132276);
            // A missing file ends the handler silently, with no highlight and no message, while
            // the cache button stays disabled.
            if (!File.Exists(path))
            {
                return;
            }
            // Apply is highlighted as soon as the file is found and before any line is parsed, so
            // it stays highlighted even if parsing later throws.
            HighlightButton(applyButton);
            // Reads all lines at once. A final line break does not add an empty entry. An empty
            // file gives a zero-length array, so lines[0] below throws IndexOutOfRangeException.
            string[] lines = File.ReadAllLines(path);
            // Header columns 0 to 2 line up with the instrument fields and are never read. Each
            // column from index 3 is a descriptor such as P|2|1, split on '|' below into a name, a
            // sub-study index and a parameter ordinal.
            string[] header = lines[0].Split(',');
            for (int i = 1; i < lines.Length; i++)
            {
                // Split on ',' does no quoting or escaping, so a value cannot contain a comma.
                // fields[0] is the exchange character, fields[1] the instrument code and fields[2]
                // is never read; values start at fields[3].
                fields = lines[i].Split(',');
                // column is the next unread value in fields. It starts at 3, matching the first
                // descriptor column, but it advances only when a value is actually written, not
                // once per header column. A descriptor that matches no case or ordinal leaves
                // column where it is, and the next written value is read from that same field.
                int column = 3;
                // Reset for each line, so a line whose instrument is not found is skipped instead
                // of writing into the previous line's record.
                studyIndex = -1;
                // Linear search over all records using each record's first ScripInfo entry. The
                // first match wins, so if two records share an exchange and code, only the earlier
                // one is updated. With no records at all, every line is skipped.
                for (int j = 0; j < StudyRecords.Length; j++)
                {
                    // Convert.ToChar needs fields[0] to be exactly one character and otherwise
                    // throws FormatException; both conversions are repeated for every record
                    // tried. Because && short-circuits, fields[1] is converted only when the
                    // exchange matches, and it must then parse as a 32-bit integer. Example: a
                    // line starting N,1001 matches a record whose ScripInfo[0] has CurExch 'N' and
                    // CurCode 1001.
                    if (StudyRecords[j].ScripInfo[0].CurExch == Convert.ToChar(fields[0]) && StudyRecords[j].ScripInfo[0].CurCode == Convert.ToInt32(fields[1]))
                    {
                        // Keeps the match and leaves the search at once, so later records with the
                        // same instrument are never considered.
                        studyIndex = j;
                        break;
                    }
                }
                // Lines for instruments with no study record are skipped without reading their
                // value fields and without any notice.
                if (studyIndex < 0)
                {
                    continue;
                }
                // Walks the header descriptors, not the line's fields. A line with fewer fields
                // than the descriptors that write values throws IndexOutOfRangeException at
                // fields[column]. Extra trailing fields are ignored.
                for (int k = 3; k < header.Length; k++)
                {
                    // An empty header cell is skipped without consuming a field, so the value
                    // under it is read by the next descriptor that writes. Only an exactly empty
                    // string is skipped; a cell of spaces goes on to be split.
                    if (!(header[k] == ""))
                    {
                        // A non-empty descriptor must contain at least one '|' followed by an
                        // integer, or reading columnInfo[1] fails. Cases with several parameters
                        // also read columnInfo[2]. Only Strategy_Pro reads the name in
                        // columnInfo[0].
                        string[] columnInfo = header[k].Split('|');
                        // Picks which sub-study of the matched record this column targets; it must
                        // be a valid index into that record's SubStudies.
                        int subIndex = Convert.ToInt32(columnInfo[1]);
                        // The study kind comes from the UID stored on the sub-study, not from the
                        // header. The same descriptor column can therefore set different fields on
                        // different lines, depending on what each record holds at that index.
                        studyType = (TNewStudies)StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.UID;
                        // Each case writes the next value into the slot that study kind uses.
                        // Integer slots go through Convert.ToInt32 and real ones through
                        // Convert.ToSingle; both use the current culture's number format and throw
                        // FormatException on an empty or non-numeric field. Convert.ToInt32 also
                        // throws OverflowException outside the Int32 range. A kind with no case
                        // here writes nothing and leaves column unchanged.
                        switch (studyType)
                        {
                            // Overbought and oversold levels share one real slot, Per.OB2, and
                            // take a single value, so columnInfo[2] is not read.
                            case TNewStudies.Overbought_Level:
                            case TNewStudies.Oversold_Level:
                                StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Per.OB2 = Convert.ToSingle(fields[column]);
                                column++;
                                break;
                            // A single real value goes to Gen.Price.
                            case TNewStudies.First_Action_Signal:
                                StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Gen.Price = Convert.ToSingle(fields[column]);
                                column++;
                                break;
                            // These two kinds store one integer in Per.Value4, the same slot the
                            // JurikIndicatorIndex group below uses.
                            case TNewStudies.I_VIXFIX:
                            case TNewStudies.TICK_Index:
                                StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Per.Value4 = Convert.ToInt32(fields[column]);
                                column++;
                                break;
                            // All of these kinds take one integer period in SMA.AvgPeriod. The
                            // descriptor's ordinal is ignored, so a second descriptor for the same
                            // sub-study simply overwrites the period with its later value.
                            case TNewStudies.Moving_Average:
                            case TNewStudies.Exponential_Moving_Average:
                            case TNewStudies.Cumulative_Moving_Average:
                            case TNewStudies.Variable_Moving_Average:
                            case TNewStudies.Triangle_Moving_Average:
                            case TNewStudies.Weighted_Moving_Average:
                            case TNewStudies.Volume_Weighted_Average_Price:
                            case TNewStudies.Sine_Weighted:
                            case TNewStudies.Cosine_Weighted:
                            case TNewStudies.Standard_Deviation:
                            case TNewStudies.Triple_Exponential_Moving_Average:
                            case TNewStudies.Time_Weighted_Average_Price:
                            case TNewStudies.Zero_Lag_Exponential_Moving_Average:
                            case TNewStudies.Line_Multiple_Qty:
                            case TNewStudies.Moving_Mean_Absolute_Deviation:
                            case TNewStudies.HighestLowestFunction:
                            case TNewStudies.Renko_Moving_Average:
                                StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.SMA.AvgPeriod = Convert.ToInt32(fields[column]);
                                column++;
                                break;
                            case TNewStudies.RSI_Relative_Strenght_Index:
                                {
                                    // RSI has two integer inputs, chosen by the descriptor's third
                                    // piece. Example: descriptors P|0|1 and P|0|2 over values 14
                                    // and 9 give Per.Value1 14 and Per.Value2 9, and column moves
                                    // from 3 to 5. Any other ordinal writes nothing and leaves
                                    // column where it was.
                                    int paramIndex = Convert.ToInt32(columnInfo[2]);
                                    if (paramIndex == 1)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Per.Value1 = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 2)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Per.Value2 = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    // The braces scope paramIndex to this case, so each
                                    // multi-parameter case can declare its own.
                                    break;
                                }
                            // Two reals: ordinal 1 goes to Gen.Single1 and ordinal 2 to
                            // Gen.Single2.
                            case TNewStudies.Composite_Line:
                                {
                                    int paramIndex = Convert.ToInt32(columnInfo[2]);
                                    if (paramIndex == 1)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Gen.Single1 = Convert.ToSingle(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 2)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Gen.Single2 = Convert.ToSingle(fields[column]);
                                        column++;
                                    }
                                    break;
                                }
                            // Takes a single integer in Per.Value2, the slot RSI reaches only
                            // through ordinal 2.
                            case TNewStudies.Percentage_of_Line:
                                StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Per.Value2 = Convert.ToInt32(fields[column]);
                                column++;
                                break;
                            // Rate_Of_Change here and Rate_of_Change further down are separate
                            // enum members that differ only in letter case. This one stores a
                            // single integer in Per.Value4; the other takes three ordinals.
                            case TNewStudies.JurikIndicatorIndex:
                            case TNewStudies.Chande_Momentum_Oscillator:
                            case TNewStudies.Trin_Index:
                            case TNewStudies.Rate_Of_Change:
                                StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Per.Value4 = Convert.ToInt32(fields[column]);
                                column++;
                                break;
                            // Both change kinds store one real in Gen.Single1.
                            case TNewStudies.Percent_Change:
                            case TNewStudies.Absolute_Change:
                                StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Gen.Single1 = Convert.ToSingle(fields[column]);
                                column++;
                                break;
                            case TNewStudies.Normalized_Average_True_Range:
                            case TNewStudies.Mass_Index:
                                {
                                    // Ordinal 1 is a real in Gen.Price and ordinal 2 an integer in
                                    // Gen.Value2, so the pair parses differently. In a culture
                                    // using '.' as the decimal mark, 1.5 is accepted for ordinal 1
                                    // but throws FormatException for ordinal 2.
                                    int paramIndex = Convert.ToInt32(columnInfo[2]);
                                    if (paramIndex == 1)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Gen.Price = Convert.ToSingle(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 2)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Gen.Value2 = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    break;
                                }
                            case TNewStudies.BollingerBand:
                                {
                                    // Ordinal 1 is the integer period BBand.AvgPeriod and ordinal
                                    // 2 the real BBand.StdDev.
                                    int paramIndex = Convert.ToInt32(columnInfo[2]);
                                    if (paramIndex == 1)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.BBand.AvgPeriod = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 2)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.BBand.StdDev = Convert.ToSingle(fields[column]);
                                        column++;
                                    }
                                    break;
                                }
                            case TNewStudies.Psychological_Line:
                                {
                                    // Three parameters: integer Gen.Value1 for ordinal 1, then
                                    // reals Gen.Single1 and Gen.Single2 for ordinals 2 and 3.
                                    int paramIndex = Convert.ToInt32(columnInfo[2]);
                                    if (paramIndex == 1)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Gen.Value1 = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 2)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Gen.Single1 = Convert.ToSingle(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 3)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Gen.Single2 = Convert.ToSingle(fields[column]);
                                        column++;
                                    }
                                    break;
                                }
                            case TNewStudies.Stochastic_Momentum_Index:
                                {
                                    // Ordinal 1 is the integer DPeriod and ordinal 2 the integer
                                    // KPeriod; ordinal 3 is the real level Stoch.OB2.
                                    int paramIndex = Convert.ToInt32(columnInfo[2]);
                                    if (paramIndex == 1)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Stoch.DPeriod = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 2)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Stoch.KPeriod = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 3)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Stoch.OB2 = Convert.ToSingle(fields[column]);
                                        column++;
                                    }
                                    break;
                                }
                            case TNewStudies.Stochastics:
                                {
                                    // Same DPeriod-then-KPeriod order as above, but ordinal 3 is
                                    // the integer KSlow. Stochastics_Fast_Slow below swaps
                                    // ordinals 1 and 2, so an ordinal's meaning depends on the
                                    // study kind.
                                    int paramIndex = Convert.ToInt32(columnInfo[2]);
                                    if (paramIndex == 1)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Stoch.DPeriod = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 2)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Stoch.KPeriod = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 3)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Stoch.KSlow = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    break;
                                }
                            // These four band-style kinds reuse the BollingerBand mapping: integer
                            // AvgPeriod for ordinal 1, real StdDev for ordinal 2.
                            case TNewStudies.Keltner_Channel:
                            case TNewStudies.Moving_Average_Envelope:
                            case TNewStudies.Bollinger_Band_Width:
                            case TNewStudies.Bollinger_Percent_B:
                                {
                                    int paramIndex = Convert.ToInt32(columnInfo[2]);
                                    if (paramIndex == 1)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.BBand.AvgPeriod = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 2)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.BBand.StdDev = Convert.ToSingle(fields[column]);
                                        column++;
                                    }
                                    break;
                                }
                            // The CRAVI member takes one integer in Gen.Value3, while
                            // Chande_Range_Action_Verification_Index further down uses the MACD
                            // short and long periods.
                            case TNewStudies.Chande_Range_Action_Verification_Index_CRAVI:
                                StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Gen.Value3 = Convert.ToInt32(fields[column]);
                                column++;
                                break;
                            case TNewStudies.Vortex:
                                {
                                    // Vortex fills three integers, Gen.Value1 to Gen.Value3, for
                                    // ordinals 1 to 3.
                                    int paramIndex = Convert.ToInt32(columnInfo[2]);
                                    if (paramIndex == 1)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Gen.Value1 = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 2)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Gen.Value2 = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 3)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Gen.Value3 = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    break;
                                }
                            // One real in Gen.Single2 only; Gen.Single1 keeps its earlier value.
                            case TNewStudies.Last_Two_Singals_To_Rate:
                                StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Gen.Single2 = Convert.ToSingle(fields[column]);
                                column++;
                                break;
                            case TNewStudies.sequence_low:
                                {
                                    // Ordinal 1 is the period SMA.AvgPeriod. Ordinal 2 sets
                                    // ShiftBy directly on the sub-study rather than inside a
                                    // parameter block.
                                    int paramIndex = Convert.ToInt32(columnInfo[2]);
                                    if (paramIndex == 1)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.SMA.AvgPeriod = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 2)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.ShiftBy = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    break;
                                }
                            case TNewStudies.Stochastics_Fast_Slow:
                                {
                                    // Here ordinal 1 is KPeriod and 2 is DPeriod, the reverse of
                                    // Stochastics above; ordinal 3 is again KSlow.
                                    int paramIndex = Convert.ToInt32(columnInfo[2]);
                                    if (paramIndex == 1)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Stoch.KPeriod = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 2)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Stoch.DPeriod = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 3)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Stoch.KSlow = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    break;
                                }
                            // Momentum and ATR take one integer in Per.Value2.
                            case TNewStudies.Momentum:
                            case TNewStudies.ATR:
                                StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Per.Value2 = Convert.ToInt32(fields[column]);
                                column++;
                                break;
                            case TNewStudies.Moving_Average_Convergence_Divergence:
                            case TNewStudies.Chande_Range_Action_Verification_Index:
                                {
                                    // Two integers: ordinal 1 to MACD.ShortPeriod and 2 to
                                    // MACD.LongPeriod. For these kinds an ordinal 3 descriptor
                                    // writes nothing, unlike the histogram group below.
                                    int paramIndex = Convert.ToInt32(columnInfo[2]);
                                    if (paramIndex == 1)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.MACD.ShortPeriod = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 2)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.MACD.LongPeriod = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    break;
                                }
                            case TNewStudies.Moving_Average_Convergence_Divergence_Histogram:
                            case TNewStudies.Moving_Average_Convergence_Divergence_Percentage_Hist:
                            case TNewStudies.Percentage_Price_Oscillator:
                            case TNewStudies.Price_Oscillator:
                                {
                                    // Three integers: short period, long period, then the
                                    // averaging period MACD.AvgPeriod for ordinal 3.
                                    int paramIndex = Convert.ToInt32(columnInfo[2]);
                                    if (paramIndex == 1)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.MACD.ShortPeriod = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 2)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.MACD.LongPeriod = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 3)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.MACD.AvgPeriod = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    break;
                                }
                            case TNewStudies.Rate_of_Change_MA:
                                {
                                    // Ordinal 1 is ROC.ROCPeriod and 2 is ROC.AvgPeriod. The
                                    // ATR_Percent and Total_Directional_Movement_Index groups
                                    // below use the same mapping.
                                    int paramIndex = Convert.ToInt32(columnInfo[2]);
                                    if (paramIndex == 1)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.ROC.ROCPeriod = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 2)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.ROC.AvgPeriod = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    break;
                                }
                            case TNewStudies.Trend_Detection_Index:
                                {
                                    // Starts at MACD.LongPeriod, not ShortPeriod: ordinal 1 is the
                                    // long period and 2 the averaging period. TrendDetectionIndex
                                    // further down is a different member, mapped to AvgPeriod and
                                    // Percent.
                                    int paramIndex = Convert.ToInt32(columnInfo[2]);
                                    if (paramIndex == 1)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.MACD.LongPeriod = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 2)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.MACD.AvgPeriod = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    break;
                                }
                            case TNewStudies.ATR_Percent:
                            case TNewStudies.Relative_Volatility_Index:
                                {
                                    // Same ROCPeriod-then-AvgPeriod mapping as Rate_of_Change_MA.
                                    int paramIndex = Convert.ToInt32(columnInfo[2]);
                                    if (paramIndex == 1)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.ROC.ROCPeriod = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 2)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.ROC.AvgPeriod = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    break;
                                }
                            case TNewStudies.Schaff_Trend_Cycle:
                                {
                                    // Matches Trend_Detection_Index: long period for ordinal 1,
                                    // then averaging period.
                                    int paramIndex = Convert.ToInt32(columnInfo[2]);
                                    if (paramIndex == 1)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.MACD.LongPeriod = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 2)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.MACD.AvgPeriod = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    break;
                                }
                            case TNewStudies.Total_Directional_Movement_Index:
                            case TNewStudies.Variable_Index_Dynamic_Average_VIDYA:
                                {
                                    // Again ROCPeriod for ordinal 1 and AvgPeriod for ordinal 2.
                                    int paramIndex = Convert.ToInt32(columnInfo[2]);
                                    if (paramIndex == 1)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.ROC.ROCPeriod = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 2)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.ROC.AvgPeriod = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    break;
                                }
                            case TNewStudies.Stochastic_RSI:
                                {
                                    // The ordinals run KPeriod, KSlow, DPeriod, an order that
                                    // differs from both other stochastic cases.
                                    int paramIndex = Convert.ToInt32(columnInfo[2]);
                                    if (paramIndex == 1)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Stoch.KPeriod = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 2)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Stoch.KSlow = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 3)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Stoch.DPeriod = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    break;
                                }
                            case TNewStudies.ATR_Ladder_Stop:
                                {
                                    // Three integers in the ROC block: ROCPeriod, then RSIPeriod,
                                    // then AvgPeriod for ordinal 3.
                                    int paramIndex = Convert.ToInt32(columnInfo[2]);
                                    if (paramIndex == 1)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.ROC.ROCPeriod = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 2)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.ROC.RSIPeriod = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 3)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.ROC.AvgPeriod = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    break;
                                }
                            // A single integer in ROC.ROCPeriod.
                            case TNewStudies.Awesome_Indicator:
                                StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.ROC.ROCPeriod = Convert.ToInt32(fields[column]);
                                column++;
                                break;
                            // A single integer in Per.Value5.
                            case TNewStudies.Extreme_Zone_Index:
                                StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Per.Value5 = Convert.ToInt32(fields[column]);
                                column++;
                                break;
                            // Both extreme-value kinds take one integer in Gen.Value3.
                            case TNewStudies.Highest_High_Value:
                            case TNewStudies.Lowest_Low_Value:
                                StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Gen.Value3 = Convert.ToInt32(fields[column]);
                                column++;
                                break;
                            case TNewStudies.Signal:
                            case TNewStudies.Signal_Cross:
                                {
                                    // Ordinals 1 and 2 are integers in Gen.Value1 and Gen.Value2;
                                    // ordinal 3 is the real Gen.Price.
                                    int paramIndex = Convert.ToInt32(columnInfo[2]);
                                    if (paramIndex == 1)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Gen.Value1 = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 2)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Gen.Value2 = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 3)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Gen.Price = Convert.ToSingle(fields[column]);
                                        column++;
                                    }
                                    break;
                                }
                            // These five kinds take one real in Gen.Single1.
                            case TNewStudies.Percentage_Rate_of_Change:
                            case TNewStudies.Spread:
                            case TNewStudies.Average_Directional_Movement_Index:
                            case TNewStudies.I_ADX:
                            case TNewStudies.Trange:
                                StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Gen.Single1 = Convert.ToSingle(fields[column]);
                                column++;
                                break;
                            case TNewStudies.Parabolic_SAR:
                                {
                                    // Two reals, Gen.Single1 and Gen.Single2, chosen by ordinal.
                                    int paramIndex = Convert.ToInt32(columnInfo[2]);
                                    if (paramIndex == 1)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Gen.Single1 = Convert.ToSingle(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 2)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Gen.Single2 = Convert.ToSingle(fields[column]);
                                        column++;
                                    }
                                    break;
                                }
                            case TNewStudies.Signal_Overbought_Sold:
                                {
                                    // Two integers in Per.Value1 and Per.Value2, the same slots
                                    // RSI uses.
                                    int paramIndex = Convert.ToInt32(columnInfo[2]);
                                    if (paramIndex == 1)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Per.Value1 = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 2)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Per.Value2 = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    break;
                                }
                            case TNewStudies.TrendDetectionIndex:
                                {
                                    // Ordinal 1 is MACD.AvgPeriod and 2 is MACD.Percent. Percent
                                    // is filled through Convert.ToInt32, so a fractional value
                                    // such as 2.5 throws FormatException.
                                    int paramIndex = Convert.ToInt32(columnInfo[2]);
                                    if (paramIndex == 1)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.MACD.AvgPeriod = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 2)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.MACD.Percent = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    break;
                                }
                            case TNewStudies.Percent_GAP:
                                {
                                    // The only case with four ordinals: short, long and averaging
                                    // periods, then MACD.Percent.
                                    int paramIndex = Convert.ToInt32(columnInfo[2]);
                                    if (paramIndex == 1)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.MACD.ShortPeriod = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 2)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.MACD.LongPeriod = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 3)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.MACD.AvgPeriod = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 4)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.MACD.Percent = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    break;
                                }
                            case TNewStudies.Percentage_Gap:
                                {
                                    // Percentage_Gap is a separate member from Percent_GAP and has
                                    // no averaging period. Its ordinal 3 writes MACD.Percent,
                                    // which Percent_GAP reaches only with ordinal 4.
                                    int paramIndex = Convert.ToInt32(columnInfo[2]);
                                    if (paramIndex == 1)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.MACD.ShortPeriod = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 2)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.MACD.LongPeriod = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 3)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.MACD.Percent = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    break;
                                }
                            // One integer period in SMA.AvgPeriod.
                            case TNewStudies.Oscillator:
                            case TNewStudies.Typical_PRice:
                                StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.SMA.AvgPeriod = Convert.ToInt32(fields[column]);
                                column++;
                                break;
                            case TNewStudies.Rhythm:
                                {
                                    // Two reals, Gen.Single1 and Gen.Single2.
                                    int paramIndex = Convert.ToInt32(columnInfo[2]);
                                    if (paramIndex == 1)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Gen.Single1 = Convert.ToSingle(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 2)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Gen.Single2 = Convert.ToSingle(fields[column]);
                                        column++;
                                    }
                                    break;
                                }
                            case TNewStudies.Rate_of_Change:
                                {
                                    // Three integers in the ROC block: ROCPeriod, AvgPeriod, then
                                    // ROC.Percent.
                                    int paramIndex = Convert.ToInt32(columnInfo[2]);
                                    if (paramIndex == 1)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.ROC.ROCPeriod = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 2)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.ROC.AvgPeriod = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 3)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.ROC.Percent = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    break;
                                }
                            case TNewStudies.Volatility:
                                {
                                    // Ordinal 1 is the integer ROCPeriod. Ordinals 2 and 3 are
                                    // reals written to OB and OS on the sub-study itself, not
                                    // inside Per or Stoch.
                                    int paramIndex = Convert.ToInt32(columnInfo[2]);
                                    if (paramIndex == 1)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.ROC.ROCPeriod = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 2)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.OB = Convert.ToSingle(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 3)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.OS = Convert.ToSingle(fields[column]);
                                        column++;
                                    }
                                    break;
                                }
                            // The three day-flag kinds share one mapping: integer Gen.Value1, real
                            // Gen.Single1, then integer Gen.Value2 for ordinals 1 to 3.
                            case TNewStudies.Mid_Day_Flag:
                            case TNewStudies.Starting_Day_Flag:
                            case TNewStudies.Ending_Day_Flag:
                                {
                                    int paramIndex = Convert.ToInt32(columnInfo[2]);
                                    if (paramIndex == 1)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Gen.Value1 = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 2)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Gen.Single1 = Convert.ToSingle(fields[column]);
                                        column++;
                                    }
                                    else if (paramIndex == 3)
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.Gen.Value2 = Convert.ToInt32(fields[column]);
                                        column++;
                                    }
                                    break;
                                }
                            // One real in BBand.StdDev; the band period is left unchanged.
                            case TNewStudies.Noise_Percent_Free_Rate:
                                StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.BBand.StdDev = Convert.ToSingle(fields[column]);
                                column++;
                                break;
                            // One integer period in SMA.AvgPeriod, as in the average group above.
                            case TNewStudies.Historical_Volatility:
                                StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.SMA.AvgPeriod = Convert.ToInt32(fields[column]);
                                column++;
                                break;
                            case TNewStudies.Strategy_Pro:
                                {
                                    // Strategy_Pro parameters are chosen by the descriptor's name
                                    // rather than by an ordinal. The name is trimmed of
                                    // surrounding whitespace and must match one of seven
                                    // string-table entries to write one of the SRecord fields,
                                    // each filled through Convert.ToSingle. Any other name writes
                                    // nothing and consumes no value.
                                    string paramName = columnInfo[0].Trim();
                                    // Hashing the name first means it is compared as a string only
                                    // against the one candidate with that hash. The tests below
                                    // form a small decision tree on the hash: values up to the
                                    // first bound go to a three-way switch, values up to the
                                    // second bound to one two-way test, and larger values to
                                    // another.
                                    uint nameHash = HashHelper.ComputeStringHash(paramName);
                                    // Lower range of the tree: its three candidates write Target,
                                    // TrailStop or TrailTrigger.
                                    if (nameHash <= 2684223213u)
                                    {
                                        switch (nameHash)
                                        {
                                            case 84195434u:
                                                {
                                                    // A matching hash is not enough. The trimmed name
                                                    // must also equal the entry exactly under
                                                    // case-sensitive ordinal comparison, so a different
                                                    // name that shares the hash writes nothing.
                                                    if (!(paramName == StringResources.Strings.Get(126294)))
                                                    {
                                                        // Leaves only the inner switch. Control then reaches
                                                        // the Strategy_Pro case's own break with column
                                                        // unchanged.
                                                        break;
                                                    }
                                                    StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.SRecord.Target = Convert.ToSingle(fields[column]);
                                                    column++;
                                                    break;
                                                }
                                            // A confirmed match here writes SRecord.TrailStop.
                                            case 1562792299u:
                                                {
                                                    if (!(paramName == StringResources.Strings.Get(126172)))
                                                    {
                                                        break;
                                                    }
                                                    StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.SRecord.TrailStop = Convert.ToSingle(fields[column]);
                                                    column++;
                                                    break;
                                                }
                                            // This hash equals the first bound, so it falls inside
                                            // the switch; a confirmed match writes
                                            // SRecord.TrailTrigger.
                                            case 2684223213u:
                                                {
                                                    if (!(paramName == StringResources.Strings.Get(126112)))
                                                    {
                                                        break;
                                                    }
                                                    StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.SRecord.TrailTrigger = Convert.ToSingle(fields[column]);
                                                    column++;
                                                    break;
                                                }
                                        }
                                    }
                                    else if (nameHash <= 3422268888u)
                                    {
                                        // Middle range: its two candidates write BreakEvenStop or
                                        // BreakEvenTrigger, and any other hash in this range
                                        // writes nothing.
                                        if (nameHash != 3071198076u)
                                        {
                                            // Hash and name are tested in one condition, so a hash
                                            // equal to the bound that carries a different name
                                            // writes nothing.
                                            if (nameHash == 3422268888u && paramName == StringResources.Strings.Get(64040))
                                            {
                                                StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.SRecord.BreakEvenTrigger = Convert.ToSingle(fields[column]);
                                                column++;
                                            }
                                        }
                                        else if (paramName == StringResources.Strings.Get(64076))
                                        {
                                            StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.SRecord.BreakEvenStop = Convert.ToSingle(fields[column]);
                                            column++;
                                        }
                                    }
                                    else if (nameHash != 3518962075u)
                                    {
                                        // Upper range: one candidate writes TrailStopBE, and the
                                        // other, reached through the else below, writes EntryStop.
                                        if (nameHash == 4146949165u && paramName == StringResources.Strings.Get(126054))
                                        {
                                            StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.SRecord.TrailStopBE = Convert.ToSingle(fields[column]);
                                            column++;
                                        }
                                    }
                                    else if (paramName == StringResources.Strings.Get(126006))
                                    {
                                        StudyRecords[studyIndex].SubStudies[subIndex].SubStudy.SRecord.EntryStop = Convert.ToSingle(fields[column]);
                                        column++;
                                    }
                                    // Reached for every Strategy_Pro descriptor, matched or not;
                                    // column has advanced by one only when a field was written.
                                    break;
                                }
                        }
                    }
                }
            }
            // Shown once after all data lines are processed, however many matched or wrote values;
            // a line that matched nothing gets no separate notice. Both the text and the caption
            // come from the string table.
            MessageBox.Show(StringResources.Strings.Get(132350), StringResources.Strings.Get(131070));
        }
    }
}
