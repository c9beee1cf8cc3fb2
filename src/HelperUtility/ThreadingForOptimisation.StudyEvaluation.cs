/*
 * Evaluates one sub-study of a StudyLoadDefRec against the bars in ScripInfo[c]. It dispatches on
 * the sub-study's UID to a Studies calculation and returns its output lines, with outLen saying
 * how many leading entries that case produced. Each input slot holding a value above batchLimit
 * names another sub-study at value minus retryLimit, which EvaluateStudy computes recursively; any
 * other value goes to BuildValueSeries. Nested evaluations write into the caller's tmp and outLen
 * through ref parameters, so every case sets outLen only after its inputs are resolved. Six UIDs
 * share one cache, valueBuffers plus each sub-study's isComputed flag, and CacheOutputs leaves the
 * flag set on only the sub-study that wrote last. End-of-day records are read at most once per
 * flag (acceptingItems or isActive), after which that flag is cleared.
 */
#region

using System;
using System.Linq;
using System.Windows.Forms;

#endregion

namespace HelperUtility
{
    internal partial class ThreadingForOptimisation
    {
        #region Methods

        /// <summary>
        /// NoInlining stops the JIT from inlining this method, which calls itself through
        /// ResolveInput, CollectSignalInputs, CollectTenLines, ResolveSignalPair and directly.
        /// srcIndex picks the entry in study.SubStudies to evaluate, and c picks the ScripInfo
        /// entry whose DataArray supplies the raw bars. The returned array can hold more entries
        /// than outLen, for example a leftover second line from a nested result, so callers should
        /// read only the first outLen entries.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal float[][] EvaluateStudy(StudyLoadDefRec study, int srcIndex, int c, out int outLen)
        {
            // Every parameter group used below (SMA, MACD, Stoch, Per, Gen, BBand, ROC, InputRec,
            // SubInputRec) is read from this one sub-study record.
            var sub = study.SubStudies[srcIndex].SubStudy;
            // The UID goes through TNewStudies and back to int: the switch matches on the int,
            // while the enum value is kept for the message shown by the default branch.
            TNewStudies studyType = (TNewStudies)sub.UID;
            int uid = (int)studyType;
            // Two empty slots are enough for every case that writes tmp[0], or tmp[0] and tmp[1],
            // into this array; cases that return several lines replace the array with the one
            // Studies returns.
            float[][] tmp = new float[2][];
            // Zero is what the caller gets for UID 0 or an unmatched UID, together with two null
            // entries in tmp.
            outLen = 0;

            // The cases are grouped by the leading digits of the UID, and each case resolves its
            // inputs before it assigns outLen.
            switch (uid)
            {
                case 10001:
                {
                    // ResolveInput may replace tmp with a nested sub-study's result and overwrite
                    // outLen, which is why outLen is set only afterwards; the needed line has
                    // already been pulled out into line.
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 1;
                    // The three Stoch fields are the period parameters here. Assigning tmp[0]
                    // swaps only the first entry of whatever array tmp now refers to, so a second
                    // line left by a nested evaluation stays in tmp[1], hidden by outLen = 1.
                    tmp[0] = Studies.CalculateKAMA(sub.Stoch.KPeriod, sub.Stoch.DPeriod, sub.Stoch.KSlow, line, 2);
                    break;
                }
                case 10002:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 1;
                    // Unlike most single-line cases this one also passes the sub-study's ShiftBy
                    // alongside the SMA period and period type.
                    tmp[0] = Studies.CalculateAvg(sub.SMA.AvgPeriod, sub.SMA.AvgPeriodType, sub.ShiftBy, line, 2);
                    break;
                }
                case 10003:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 1;
                    // A fixed 0 is passed as the second argument instead of a sub-study field.
                    tmp[0] = Studies.CalculateAvgVidya_New(sub.SMA.AvgPeriod, 0, line);
                    break;
                }
                case 10004:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 1;
                    // The period comes from the Per group's Value2 rather than from SMA.AvgPeriod.
                    tmp[0] = Studies.CalculateTriangularAvg(sub.Per.Value2, line, 2);
                    break;
                }
                case 10005:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 1;
                    // As in the Vidya case, the second argument is a fixed 0 and the period is
                    // Per.Value2.
                    tmp[0] = Studies.CalculateWildersSmoothAvg_New(sub.Per.Value2, 0, line);
                    break;
                }
                case 10007:
                {
                    // A set flag means valueBuffers still hold this sub-study's last output,
                    // because CacheOutputs clears the flag on every other sub-study whenever it
                    // overwrites the buffers.
                    if (study.SubStudies[srcIndex].isComputed)
                    {
                        // Restoring hands back fresh copies, so a caller that edits the lines in
                        // place, as SelectSignalLine does, leaves the buffers unchanged for the
                        // next hit.
                        RestoreCachedOutputs(tmp, 1);
                        outLen = 1;
                        return tmp;
                    }

                    // Five parallel arrays are projected from the same DataArray, so index i in
                    // each refers to the same bar. This case reads bars only and resolves no input
                    // slot.
                    int[] dates = study.ScripInfo[c].DataArray.Select(r => r.TradeDate).ToArray();
                    long[] quantities = study.ScripInfo[c].DataArray.Select(r => r.Qty).ToArray();
                    float[] highs = study.ScripInfo[c].DataArray.Select(r => r.High).ToArray();
                    float[] lows = study.ScripInfo[c].DataArray.Select(r => r.Low).ToArray();
                    float[] closes = study.ScripInfo[c].DataArray.Select(r => r.Close).ToArray();
                    outLen = 1;
                    tmp[0] = Studies.CalculateAvgTradedPriceIDay(highs, lows, closes, quantities, dates);
                    // Copies the single output into valueBuffers and makes this sub-study the only
                    // one marked as computed.
                    CacheOutputs(study, srcIndex, tmp, 1, uid);
                    break;
                }
                case 11001:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 2;
                    // The Studies result replaces tmp outright, dropping any array left by the
                    // nested input evaluation, and outLen = 2 says both returned lines are
                    // meaningful.
                    tmp = Studies.CalculateTwoAverages(sub.MACD.ShortPeriod, sub.MACD.ShortPeriodType,
                        sub.MACD.LongPeriod, sub.MACD.LongPeriodType, line);
                    break;
                }
                case 11002:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 3;
                    // Short, long and signal-average periods with their period types all come from
                    // the MACD group, and three lines are reported.
                    tmp = Studies.CalculateThreeAverages(sub.MACD.ShortPeriod, sub.MACD.ShortPeriodType,
                        sub.MACD.LongPeriod, sub.MACD.LongPeriodType, sub.MACD.AvgPeriod, sub.MACD.AvgPeriodType,
                        line);
                    break;
                }
                case 11003:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 1;
                    // Only the SMA average period is passed, with no period type.
                    tmp[0] = Studies.CalculateDEMA(sub.SMA.AvgPeriod, line);
                    break;
                }
                case 12001:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    // Highs, lows and closes come straight from the bars no matter what the input
                    // slot referenced, so the band mixes a resolved line with raw prices.
                    float[] highs = study.ScripInfo[c].DataArray.Select(r => r.High).ToArray();
                    float[] lows = study.ScripInfo[c].DataArray.Select(r => r.Low).ToArray();
                    float[] closes = study.ScripInfo[c].DataArray.Select(r => r.Close).ToArray();
                    outLen = 2;
                    // DType, DPeriod, KPeriod and OB2 from the Stoch group are reused as the
                    // band's parameters.
                    tmp = Studies.CalculateATRBand(sub.Stoch.DType, sub.Stoch.DPeriod, sub.Stoch.KPeriod,
                        sub.Stoch.OB2, highs, lows, closes, line, 2);
                    break;
                }
                case 12002:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 2;
                    // This band takes the same first three Stoch parameters as the ATR band, but
                    // KSlow instead of OB2, and no raw prices.
                    tmp = Studies.CalculateAverageBand(sub.Stoch.DType, sub.Stoch.DPeriod, sub.Stoch.KPeriod,
                        sub.Stoch.KSlow, line);
                    break;
                }
                case 12003:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 3;
                    // The BBand group supplies period type, period and deviation, and three lines
                    // come back.
                    tmp = Studies.CalculateBollingerBand(sub.BBand.AvgPeriodType, sub.BBand.AvgPeriod,
                        sub.BBand.StdDev, line);
                    break;
                }
                case 12004:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 1;
                    // Takes the same BBand parameters as the Bollinger case but reports a single
                    // line.
                    tmp[0] = Studies.CalculateBandPercentage(sub.BBand.AvgPeriodType, sub.BBand.AvgPeriod,
                        sub.BBand.StdDev, line);
                    break;
                }
                case 12005:
                {
                    // The returned line is discarded; the call still evaluates any referenced
                    // sub-study, which can refresh the shared cache, and it overwrites tmp and
                    // outLen before both are replaced below.
                    ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    float[] highs = study.ScripInfo[c].DataArray.Select(r => r.High).ToArray();
                    float[] lows = study.ScripInfo[c].DataArray.Select(r => r.Low).ToArray();
                    outLen = 2;
                    // Only Gen.Value3 and the raw highs and lows are passed.
                    tmp = Studies.CalculateHighLowBand(sub.Gen.Value3, highs, lows);
                    break;
                }
                case 12006:
                {
                    // Slots 1, 2 and 3 are resolved in that order; each nested evaluation
                    // overwrites tmp and outLen, so only the last one's values remain until tmp is
                    // replaced.
                    float[] line1 = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    float[] line2 = ResolveInput(study, srcIndex, c, 2, ref tmp, ref outLen);
                    float[] line3 = ResolveInput(study, srcIndex, c, 3, ref tmp, ref outLen);
                    outLen = 3;
                    tmp = Studies.CalculateKeltnerChannel(sub.Gen.Period, sub.Gen.Value1, sub.Gen.Value2,
                        sub.Gen.Value3, line1, line2, line3);
                    break;
                }
                case 12007:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 3;
                    // Reuses BBand.AvgPeriod and BBand.StdDev as the regression parameters and
                    // returns three lines.
                    tmp = Studies.CalculateLinearRegression(sub.BBand.AvgPeriod, sub.BBand.StdDev, line);
                    break;
                }
                case 12009:
                {
                    // As in the high-low band case, the resolved line is dropped and only the raw
                    // highs and lows reach the calculation.
                    ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    float[] highs = study.ScripInfo[c].DataArray.Select(r => r.High).ToArray();
                    float[] lows = study.ScripInfo[c].DataArray.Select(r => r.Low).ToArray();
                    outLen = 2;
                    // No sub-study parameters are passed; the result depends on the bars alone.
                    tmp = Studies.CalculateMelnonexPeakTroughBand(highs, lows);
                    break;
                }
                case 13001:
                {
                    float[] line1 = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    float[] line2 = ResolveInput(study, srcIndex, c, 2, ref tmp, ref outLen);
                    // The extra series comes from BuildValueSeriesAlt, chosen by the sub-study's
                    // OutputType, and is passed as the last argument of every comparison case in
                    // this group.
                    float[] output = BuildValueSeriesAlt(study, srcIndex, c, sub.OutputType);
                    outLen = 1;
                    // Two resolved lines plus the OutputType series go in, and one line comes out.
                    tmp[0] = Studies.CalculateEqualOfLines(line1, line2, output);
                    break;
                }
                case 13002:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    float[] output = BuildValueSeriesAlt(study, srcIndex, c, sub.OutputType);
                    outLen = 1;
                    // Gen.Value2 and Gen.Price go in with a single resolved line.
                    tmp[0] = Studies.CalculateBinaryOperations(sub.Gen.Value2, sub.Gen.Price, line, output);
                    break;
                }
                case 13003:
                {
                    float[] line1 = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    float[] line2 = ResolveInput(study, srcIndex, c, 2, ref tmp, ref outLen);
                    float[] output = BuildValueSeriesAlt(study, srcIndex, c, sub.OutputType);
                    outLen = 1;
                    // Gen.Price and Gen.Value3 are passed with two lines, the same arguments the
                    // below-line case uses.
                    tmp[0] = Studies.CalculateAboveLine(sub.Gen.Price, sub.Gen.Value3, line1, line2, output);
                    break;
                }
                case 13004:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    float[] output = BuildValueSeriesAlt(study, srcIndex, c, sub.OutputType);
                    outLen = 1;
                    // Compares one resolved line against a level, using Gen.Price and Gen.Value2,
                    // the same pair the below-level case uses.
                    tmp[0] = Studies.CalculateAboveLevel(sub.Gen.Price, sub.Gen.Value2, line, output);
                    break;
                }
                case 13005:
                {
                    float[] line1 = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    float[] line2 = ResolveInput(study, srcIndex, c, 2, ref tmp, ref outLen);
                    float[] output = BuildValueSeriesAlt(study, srcIndex, c, sub.OutputType);
                    outLen = 1;
                    // Mirrors the above-line case with identical arguments, handing them to the
                    // below variant.
                    tmp[0] = Studies.CalculateBelowLine(sub.Gen.Price, sub.Gen.Value3, line1, line2, output);
                    break;
                }
                case 13006:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    float[] output = BuildValueSeriesAlt(study, srcIndex, c, sub.OutputType);
                    outLen = 1;
                    // Mirrors the above-level case with identical arguments.
                    tmp[0] = Studies.CalculateBelowLevel(sub.Gen.Price, sub.Gen.Value2, line, output);
                    break;
                }
                case 13007:
                {
                    float[] line1 = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    float[] line2 = ResolveInput(study, srcIndex, c, 2, ref tmp, ref outLen);
                    float[] output = BuildValueSeriesAlt(study, srcIndex, c, sub.OutputType);
                    outLen = 1;
                    // Takes only the two lines and the OutputType series, with no numeric
                    // parameter.
                    tmp[0] = Studies.CalculateCutLineUp(line1, line2, output);
                    break;
                }
                case 13008:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    float[] output = BuildValueSeriesAlt(study, srcIndex, c, sub.OutputType);
                    outLen = 1;
                    // The level is Per.OB2, unlike the above and below level cases, which use the
                    // Gen group.
                    tmp[0] = Studies.CalculateCutLevelUp(sub.Per.OB2, line, output);
                    break;
                }
                case 13009:
                {
                    float[] line1 = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    float[] line2 = ResolveInput(study, srcIndex, c, 2, ref tmp, ref outLen);
                    float[] output = BuildValueSeriesAlt(study, srcIndex, c, sub.OutputType);
                    outLen = 1;
                    // Same inputs as the upward line cut, handed to the downward variant.
                    tmp[0] = Studies.CalculateCutLineDown(line1, line2, output);
                    break;
                }
                case 13010:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    float[] output = BuildValueSeriesAlt(study, srcIndex, c, sub.OutputType);
                    outLen = 1;
                    // Same Per.OB2 level as the upward level cut.
                    tmp[0] = Studies.CalculateCutLevelDown(sub.Per.OB2, line, output);
                    break;
                }
                case 13011:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 1;
                    // Per.Value2 is the only parameter, and no OutputType series is built.
                    tmp[0] = Studies.CalculateMoveUp(sub.Per.Value2, line);
                    break;
                }
                case 13012:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 1;
                    // Mirrors the upward move with the same Per.Value2 parameter.
                    tmp[0] = Studies.CalculateMoveDown(sub.Per.Value2, line);
                    break;
                }
                case 13013:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    // Trade dates are projected from the same DataArray as the bars behind the
                    // input, so they line up index for index when the input is raw price data.
                    int[] dates = study.ScripInfo[c].DataArray.Select(r => r.TradeDate).ToArray();
                    outLen = 1;
                    // Gen.Value1 is passed together with ScripInfo's DistinctTradeDate, which is
                    // read directly from the ScripInfo entry rather than derived here.
                    tmp[0] = Studies.CalculateDaysHigh(sub.Gen.Value1, line, dates,
                        study.ScripInfo[c].DistinctTradeDate);
                    break;
                }
                case 13014:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    int[] dates = study.ScripInfo[c].DataArray.Select(r => r.TradeDate).ToArray();
                    outLen = 1;
                    // Same argument layout as the days-high case.
                    tmp[0] = Studies.CalculateDaysLow(sub.Gen.Value1, line, dates,
                        study.ScripInfo[c].DistinctTradeDate);
                    break;
                }
                case 13015:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    int[] dates = study.ScripInfo[c].DataArray.Select(r => r.TradeDate).ToArray();
                    outLen = 1;
                    // Gen.Value1 and Gen.Value2 are passed as the two range bounds along with the
                    // line and the dates.
                    tmp[0] = Studies.IsValidTimeRange(sub.Gen.Value1, sub.Gen.Value2, line, dates,
                        study.ScripInfo[c].DistinctTradeDate);
                    break;
                }
                case 13016:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    int[] dates = study.ScripInfo[c].DataArray.Select(r => r.TradeDate).ToArray();
                    outLen = 1;
                    // Takes the same arguments as IsValidTimeRange, handed to IgnoreValueBetween.
                    tmp[0] = Studies.IgnoreValueBetween(sub.Gen.Value1, sub.Gen.Value2, line, dates,
                        study.ScripInfo[c].DistinctTradeDate);
                    break;
                }
                case 13017:
                {
                    // No input slot is resolved; raw quantities take the place of the line, so
                    // this goes to the IsValidTimeRange overload that takes a long array.
                    long[] quantities = study.ScripInfo[c].DataArray.Select(r => r.Qty).ToArray();
                    int[] dates = study.ScripInfo[c].DataArray.Select(r => r.TradeDate).ToArray();
                    outLen = 1;
                    // Same Gen.Value1 and Gen.Value2 bounds as the line-based range case.
                    tmp[0] = Studies.IsValidTimeRange(sub.Gen.Value1, sub.Gen.Value2, quantities, dates,
                        study.ScripInfo[c].DistinctTradeDate);
                    break;
                }
                case 13018:
                {
                    long[] quantities = study.ScripInfo[c].DataArray.Select(r => r.Qty).ToArray();
                    int[] dates = study.ScripInfo[c].DataArray.Select(r => r.TradeDate).ToArray();
                    outLen = 1;
                    // The quantity-based counterpart of the line-based ignore-between case.
                    tmp[0] = Studies.IgnoreValueBetween(sub.Gen.Value1, sub.Gen.Value2, quantities, dates,
                        study.ScripInfo[c].DistinctTradeDate);
                    break;
                }
                case 13019:
                {
                    long[] quantities = study.ScripInfo[c].DataArray.Select(r => r.Qty).ToArray();
                    // The line comes from slot 2, not slot 1; slot 1 is not read in this case, and
                    // quantities take the first series position.
                    float[] line = ResolveInput(study, srcIndex, c, 2, ref tmp, ref outLen);
                    float[] output = BuildValueSeriesAlt(study, srcIndex, c, sub.OutputType);
                    outLen = 1;
                    // Gen.Price and Gen.Value3 are the same arguments the price-based above-line
                    // case uses.
                    tmp[0] = Studies.CalculateVolumeAboveLine(sub.Gen.Price, sub.Gen.Value3, quantities, line,
                        output);
                    break;
                }
                case 13020:
                {
                    long[] quantities = study.ScripInfo[c].DataArray.Select(r => r.Qty).ToArray();
                    // Also reads slot 2, matching the above-line volume case.
                    float[] line = ResolveInput(study, srcIndex, c, 2, ref tmp, ref outLen);
                    float[] output = BuildValueSeriesAlt(study, srcIndex, c, sub.OutputType);
                    outLen = 1;
                    tmp[0] = Studies.CalculateVolumeBelowLine(sub.Gen.Price, sub.Gen.Value3, quantities, line,
                        output);
                    break;
                }
                case 13021:
                {
                    long[] quantities = study.ScripInfo[c].DataArray.Select(r => r.Qty).ToArray();
                    int[] dates = study.ScripInfo[c].DataArray.Select(r => r.TradeDate).ToArray();
                    outLen = 1;
                    // Quantities and trade dates take the place of a line; Gen.Value1 is the
                    // parameter.
                    tmp[0] = Studies.CalculateDaysHighVolume(sub.Gen.Value1, quantities, dates,
                        study.ScripInfo[c].DistinctTradeDate);
                    break;
                }
                case 13022:
                {
                    long[] quantities = study.ScripInfo[c].DataArray.Select(r => r.Qty).ToArray();
                    int[] dates = study.ScripInfo[c].DataArray.Select(r => r.TradeDate).ToArray();
                    outLen = 1;
                    // Mirrors the days-high volume case.
                    tmp[0] = Studies.CalculateDaysLowVolume(sub.Gen.Value1, quantities, dates,
                        study.ScripInfo[c].DistinctTradeDate);
                    break;
                }
                case 13023:
                {
                    // Shares the single cache described at the first cached case; a hit returns
                    // copies of the one stored line.
                    if (study.SubStudies[srcIndex].isComputed)
                    {
                        RestoreCachedOutputs(tmp, 1);
                        outLen = 1;
                        return tmp;
                    }

                    // Only when ChartPeriod is the character '7' are end-of-day records merged in;
                    // every other period works from the loaded bars alone.
                    if (study.ChartPeriod == '7')
                    {
                        // TakeEodRecords reads records only while acceptingItems is set and then
                        // clears it, so after the first read this gets a zero-length array and the
                        // EOD arrays below are empty.
                        CommonTypes.EOD.TEODDataReplyRecord[] eodRecords = TakeEodRecords(study, c);
                        float[] eodHighs = new float[eodRecords.Length];
                        int[] eodDates = new int[eodRecords.Length];
                        // Copies each record's High and TradeDate into parallel arrays so the
                        // history can be passed the same way as the bar arrays.
                        for (int i = 0; i < eodRecords.Length; i++)
                        {
                            eodHighs[i] = eodRecords[i].High;
                            eodDates[i] = eodRecords[i].TradeDate;
                        }

                        float[] highs = study.ScripInfo[c].DataArray.Select(r => r.High).ToArray();
                        int[] dates = study.ScripInfo[c].DataArray.Select(r => r.TradeDate).ToArray();
                        outLen = 1;
                        // The EOD history is passed first and the current bars second.
                        tmp[0] = Studies.CalculateAllTimeHigh(eodHighs, eodDates, highs, dates);
                    }
                    else
                    {
                        float[] highs = study.ScripInfo[c].DataArray.Select(r => r.High).ToArray();
                        int[] dates = study.ScripInfo[c].DataArray.Select(r => r.TradeDate).ToArray();
                        outLen = 1;
                        // Without EOD data the same bar arrays fill both the history and the
                        // current positions.
                        tmp[0] = Studies.CalculateAllTimeHigh(highs, dates, highs, dates);
                    }

                    // Whichever branch ran, the single line is cached under this sub-study.
                    CacheOutputs(study, srcIndex, tmp, 1, uid);
                    break;
                }
                case 13024:
                {
                    // Same cache rule as the all-time-high case.
                    if (study.SubStudies[srcIndex].isComputed)
                    {
                        RestoreCachedOutputs(tmp, 1);
                        outLen = 1;
                        return tmp;
                    }

                    if (study.ChartPeriod == '7')
                    {
                        // Shares acceptingItems with the all-time-high case, so whichever of the
                        // two reads first takes the records and the other gets an empty array.
                        CommonTypes.EOD.TEODDataReplyRecord[] eodRecords = TakeEodRecords(study, c);
                        float[] eodLows = new float[eodRecords.Length];
                        int[] eodDates = new int[eodRecords.Length];
                        for (int i = 0; i < eodRecords.Length; i++)
                        {
                            // Lows replace the highs that the all-time-high case copies; dates are
                            // copied the same way.
                            eodLows[i] = eodRecords[i].Low;
                            eodDates[i] = eodRecords[i].TradeDate;
                        }

                        float[] lows = study.ScripInfo[c].DataArray.Select(r => r.Low).ToArray();
                        int[] dates = study.ScripInfo[c].DataArray.Select(r => r.TradeDate).ToArray();
                        outLen = 1;
                        // The EOD lows go first and the current lows second.
                        tmp[0] = Studies.CalculateAllTimeLow(eodLows, eodDates, lows, dates);
                    }
                    else
                    {
                        float[] lows = study.ScripInfo[c].DataArray.Select(r => r.Low).ToArray();
                        int[] dates = study.ScripInfo[c].DataArray.Select(r => r.TradeDate).ToArray();
                        outLen = 1;
                        // Same fallback as the all-time-high case: the bars stand in for the
                        // history.
                        tmp[0] = Studies.CalculateAllTimeLow(lows, dates, lows, dates);
                    }

                    // Caching here also clears the isComputed flag on the all-time-high sub-study,
                    // if there is one.
                    CacheOutputs(study, srcIndex, tmp, 1, uid);
                    break;
                }
                case 14002:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 1;
                    // Takes the resolved line only, with no parameter.
                    tmp[0] = Studies.CalculateCummAvgOfLine(line);
                    break;
                }
                case 14003:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 1;
                    // Takes the resolved line only, with no parameter.
                    tmp[0] = Studies.CalculateCummSumOfLine(line);
                    break;
                }
                case 14004:
                {
                    float[] line1 = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    float[] line2 = ResolveInput(study, srcIndex, c, 2, ref tmp, ref outLen);
                    outLen = 1;
                    // The two lines are passed in slot order, so swapping the inputs in the
                    // definition changes which line comes first.
                    tmp[0] = Studies.CalculateDiffOfLines(line1, line2);
                    break;
                }
                case 14005:
                {
                    float[] line1 = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    float[] line2 = ResolveInput(study, srcIndex, c, 2, ref tmp, ref outLen);
                    outLen = 1;
                    // Takes the two lines with no parameter.
                    tmp[0] = Studies.CalculateHighestOfLines(line1, line2);
                    break;
                }
                case 14006:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 1;
                    // Takes a single line with no parameter.
                    tmp[0] = Studies.CalculateLineAbsolute(line);
                    break;
                }
                case 14007:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 1;
                    // SMA.AvgPeriod is reused as the operand for this and the division, multiple
                    // and subtraction cases.
                    tmp[0] = Studies.CalculateLineAddition(sub.SMA.AvgPeriod, line);
                    break;
                }
                case 14008:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 1;
                    // Same SMA.AvgPeriod operand as the addition case.
                    tmp[0] = Studies.CalculateLineDivision(sub.SMA.AvgPeriod, line);
                    break;
                }
                case 14009:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 1;
                    // Same SMA.AvgPeriod operand as the addition case.
                    tmp[0] = Studies.CalculateLineMultiple(sub.SMA.AvgPeriod, line);
                    break;
                }
                case 14010:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 1;
                    // Two Per fields, Value1 and Value2, are passed, unlike the other arithmetic
                    // cases.
                    tmp[0] = Studies.CalculateLineRaiseTo(sub.Per.Value1, sub.Per.Value2, line);
                    break;
                }
                case 14011:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 1;
                    // Same SMA.AvgPeriod operand as the addition case.
                    tmp[0] = Studies.CalculateLineSubtraction(sub.SMA.AvgPeriod, line);
                    break;
                }
                case 14012:
                {
                    float[] line1 = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    float[] line2 = ResolveInput(study, srcIndex, c, 2, ref tmp, ref outLen);
                    outLen = 1;
                    // Takes the two lines with no parameter.
                    tmp[0] = Studies.CalculateLowestOfLines(line1, line2);
                    break;
                }
                case 14013:
                {
                    float[] line1 = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    float[] line2 = ResolveInput(study, srcIndex, c, 2, ref tmp, ref outLen);
                    outLen = 1;
                    // Takes the two lines with no parameter.
                    tmp[0] = Studies.CalculateMulOfTwoLines(line1, line2);
                    break;
                }
                case 14014:
                {
                    float[] line1 = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    float[] line2 = ResolveInput(study, srcIndex, c, 2, ref tmp, ref outLen);
                    outLen = 1;
                    // Per.Value4 and Per.Value2 are passed in that order ahead of the two lines.
                    tmp[0] = Studies.CalculatePercentChangeOfLine(sub.Per.Value4, sub.Per.Value2, line1, line2);
                    break;
                }
                case 14015:
                {
                    float[] line1 = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    float[] line2 = ResolveInput(study, srcIndex, c, 2, ref tmp, ref outLen);
                    outLen = 1;
                    // The two lines are passed in slot order.
                    tmp[0] = Studies.CalculateRatioOfLines(line1, line2);
                    break;
                }
                case 14016:
                {
                    float[] line1 = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    float[] line2 = ResolveInput(study, srcIndex, c, 2, ref tmp, ref outLen);
                    outLen = 1;
                    // The two lines are passed in slot order.
                    tmp[0] = Studies.CalculateSumOfLines(line1, line2);
                    break;
                }
                case 14017:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 1;
                    // Takes a single line with no parameter.
                    tmp[0] = Studies.CalculateCarryForRate(line);
                    break;
                }
                case 14018:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 1;
                    // Takes a single line with no parameter.
                    tmp[0] = Studies.CalculateCarryBackRate(line);
                    break;
                }
                case 14019:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 1;
                    // The period is Stoch.KPeriod.
                    tmp[0] = Studies.CalculateLinePerformance(sub.Stoch.KPeriod, line);
                    break;
                }
                case 14020:
                {
                    float[] line1 = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    float[] line2 = ResolveInput(study, srcIndex, c, 2, ref tmp, ref outLen);
                    outLen = 1;
                    // Each line is paired with its own Gen single value: Single1 goes with the
                    // first line and Single2 with the second.
                    tmp[0] = Studies.CalculateCompositeLine(line1, sub.Gen.Single1, line2, sub.Gen.Single2);
                    break;
                }
                case 14021:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 1;
                    // Per.Value2 is the only parameter.
                    tmp[0] = Studies.CalculatePrcntOfLine(sub.Per.Value2, line);
                    break;
                }
                case 14022:
                {
                    float[] line1 = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    float[] line2 = ResolveInput(study, srcIndex, c, 2, ref tmp, ref outLen);
                    outLen = 2;
                    // Both lines come back as the result, so tmp is replaced and outLen is 2.
                    tmp = Studies.CalculateTwoLines(line1, line2);
                    break;
                }
                case 14023:
                {
                    // CollectTenLines walks Per.Value1 through Per.Value10, which may evaluate up
                    // to ten nested sub-studies, each overwriting tmp and outLen.
                    float[][] lines = CollectTenLines(study, srcIndex, c, ref tmp, ref outLen);
                    outLen = 1;
                    // Per.count goes in separately, because the lines array always has at least
                    // ten entries whatever the count.
                    tmp[0] = Studies.CalculateSumof10(sub.Per.count, lines);
                    break;
                }
                case 14024:
                {
                    // Only closes are read; no input slot is resolved.
                    float[] closes = study.ScripInfo[c].DataArray.Select(r => r.Close).ToArray();
                    // All six Gen single values are supplied, whatever count Gen.Value1 holds.
                    float[] levels = new float[]
                    {
                        sub.Gen.Single1,
                        sub.Gen.Single2,
                        sub.Gen.Single3,
                        sub.Gen.Single4,
                        sub.Gen.Single5,
                        sub.Gen.Single6
                    };
                    // The reported count follows Gen.Value1; for Value1 = 3 the caller reads the
                    // first three returned lines.
                    outLen = sub.Gen.Value1;
                    tmp = Studies.CalculateLevelLines(sub.Gen.Value1, levels, closes);
                    break;
                }
                case 14025:
                {
                    float[][] lines = CollectTenLines(study, srcIndex, c, ref tmp, ref outLen);
                    outLen = 1;
                    // Uses the same ten-line collection and Per.count as the sum case.
                    tmp[0] = Studies.CalculateMaxof10(sub.Per.count, lines);
                    break;
                }
                case 14026:
                {
                    float[][] lines = CollectTenLines(study, srcIndex, c, ref tmp, ref outLen);
                    outLen = 1;
                    // Uses the same ten-line collection and Per.count as the sum case.
                    tmp[0] = Studies.CalculateMinof10(sub.Per.count, lines);
                    break;
                }
                case 14027:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 1;
                    // ShiftBy is the only parameter.
                    tmp[0] = Studies.CalculateShiftOfLine(sub.ShiftBy, line);
                    break;
                }
                case 14028:
                {
                    // Raw quantities are used directly; no input slot is resolved.
                    long[] quantities = study.ScripInfo[c].DataArray.Select(r => r.Qty).ToArray();
                    outLen = 1;
                    // SMA.AvgPeriod is the multiplier parameter, as in the line-based multiple
                    // case.
                    tmp[0] = Studies.CalculateLineMultipleQty(sub.SMA.AvgPeriod, quantities);
                    break;
                }
                case 14029:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    long[] quantities = study.ScripInfo[c].DataArray.Select(r => r.Qty).ToArray();
                    outLen = 1;
                    // The resolved line and the raw quantities are combined element by element in
                    // bar order.
                    tmp[0] = Studies.CalculateMulOfLinesWithQty(line, quantities);
                    break;
                }
                case 15001:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 1;
                    // SMA.InputLine is passed in addition to the period and the line.
                    tmp[0] = Studies.CalculateRangeHighest(sub.SMA.AvgPeriod, sub.SMA.InputLine, line);
                    break;
                }
                case 15002:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 1;
                    // Same arguments as the range-highest case.
                    tmp[0] = Studies.CalculateRangeLowest(sub.SMA.AvgPeriod, sub.SMA.InputLine, line);
                    break;
                }
                case 15003:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 1;
                    // SMA.AvgPeriod is the only parameter.
                    tmp[0] = Studies.CalculateRangeUpCount(sub.SMA.AvgPeriod, line);
                    break;
                }
                case 15004:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 1;
                    // SMA.AvgPeriod is the only parameter.
                    tmp[0] = Studies.CalculateRangeDownCount(sub.SMA.AvgPeriod, line);
                    break;
                }
                case 15005:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 1;
                    // A fixed 0 goes in as the second argument.
                    tmp[0] = Studies.CalculateRangePrcntUpLow(sub.SMA.AvgPeriod, 0, line);
                    break;
                }
                case 15006:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 1;
                    // A fixed 0 goes in as the second argument, as in the percent-up case.
                    tmp[0] = Studies.CalculateRangePrcntDownHigh(sub.SMA.AvgPeriod, 0, line);
                    break;
                }
                case 15007:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 1;
                    // A fixed 0 goes in as the second argument.
                    tmp[0] = Studies.CalculatePeriodPercentRange(sub.SMA.AvgPeriod, 0, line);
                    break;
                }
                case 15011:
                {
                    long[] quantities = study.ScripInfo[c].DataArray.Select(r => r.Qty).ToArray();
                    outLen = 1;
                    // Works on raw quantities with the same SMA parameters as the line-based
                    // range-highest case.
                    tmp[0] = Studies.CalculateRangeHighestQty(sub.SMA.AvgPeriod, sub.SMA.InputLine, quantities);
                    break;
                }
                case 15012:
                {
                    long[] quantities = study.ScripInfo[c].DataArray.Select(r => r.Qty).ToArray();
                    outLen = 1;
                    // Works on raw quantities with the same SMA parameters as the line-based
                    // range-lowest case.
                    tmp[0] = Studies.CalculateRangeLowestQty(sub.SMA.AvgPeriod, sub.SMA.InputLine, quantities);
                    break;
                }
                case 16001:
                {
                    float[] line1 = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    float[] line2 = ResolveInput(study, srcIndex, c, 2, ref tmp, ref outLen);
                    // Three resolved lines feed the calculation; the nested evaluations run in
                    // slot order.
                    float[] line3 = ResolveInput(study, srcIndex, c, 3, ref tmp, ref outLen);
                    outLen = 3;
                    // Per.Value4 is the period, and three lines come back.
                    tmp = Studies.CalculateADX(sub.Per.Value4, line1, line2, line3);
                    break;
                }
                case 16002:
                {
                    float[] line1 = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    float[] line2 = ResolveInput(study, srcIndex, c, 2, ref tmp, ref outLen);
                    float[] line3 = ResolveInput(study, srcIndex, c, 3, ref tmp, ref outLen);
                    outLen = 1;
                    // Same inputs as the three-line ADX case but one output line.
                    tmp[0] = Studies.CalculateADXR(sub.Per.Value4, line1, line2, line3);
                    break;
                }
                case 16003:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 1;
                    tmp[0] = Studies.CalculateRavi(sub.MACD.ShortPeriod, sub.MACD.ShortPeriodType,
                        sub.MACD.LongPeriod, sub.MACD.LongPeriodType, line);
                    break;
                }
                case 20001:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 2;
                    // Note the argument order: the line comes before the period here.
                    tmp[0] = Studies.CalculateCMO(line, sub.ROC.ROCPeriod);
                    // The second line is an average of the first, so tmp[0] must be filled before
                    // this runs; shift is fixed at 0.
                    tmp[1] = Studies.CalculateAvg(sub.ROC.AvgPeriod, sub.ROC.AvgPeriodType, 0, tmp[0], 2);
                    break;
                }
                case 20002:
                {
                    float[] line1 = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    float[] line2 = ResolveInput(study, srcIndex, c, 2, ref tmp, ref outLen);
                    float[] line3 = ResolveInput(study, srcIndex, c, 3, ref tmp, ref outLen);
                    outLen = 1;
                    // Per.Value4 is the period for the three resolved lines.
                    tmp[0] = Studies.CalculateCCI(sub.Per.Value4, line1, line2, line3);
                    break;
                }
                case 20003:
                {
                    // A separate two-entry array collects the lines, because tmp may be replaced
                    // by either nested evaluation.
                    float[][] lines = new float[2][];
                    lines[0] = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    lines[1] = ResolveInput(study, srcIndex, c, 2, ref tmp, ref outLen);
                    outLen = 2;
                    // Only the long and signal-average periods from the MACD group are used.
                    tmp = Studies.CalculateQStick(sub.MACD.LongPeriod, sub.MACD.LongPeriodType,
                        sub.MACD.AvgPeriod, sub.MACD.AvgPeriodType, lines);
                    break;
                }
                case 20004:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 2;
                    // The character argument '1' is the only difference from the next case, which
                    // passes '%'.
                    tmp[0] = Studies.CalculateROC(sub.ROC.ROCPeriod, line, '1', 2);
                    // Averages the first line into the second, the same pattern as the CMO case.
                    tmp[1] = Studies.CalculateAvg(sub.ROC.AvgPeriod, sub.ROC.AvgPeriodType, 0, tmp[0], 2);
                    break;
                }
                case 20005:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 2;
                    // Identical to the previous case apart from the '%' character argument.
                    tmp[0] = Studies.CalculateROC(sub.ROC.ROCPeriod, line, '%', 2);
                    tmp[1] = Studies.CalculateAvg(sub.ROC.AvgPeriod, sub.ROC.AvgPeriodType, 0, tmp[0], 2);
                    break;
                }
                case 20006:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 2;
                    // MACD.LongPeriod is the period for the first line.
                    tmp[0] = Studies.CalculateTrix(sub.MACD.LongPeriod, line);
                    // The signal line uses CalculateSMAOptimised with MACD.AvgPeriod and a fixed
                    // 0, not CalculateAvg with a period type.
                    tmp[1] = Studies.CalculateSMAOptimised(sub.MACD.AvgPeriod, 0, tmp[0]);
                    break;
                }
                case 21001:
                {
                    float[] line1 = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    float[] line2 = ResolveInput(study, srcIndex, c, 2, ref tmp, ref outLen);
                    float[] line3 = ResolveInput(study, srcIndex, c, 3, ref tmp, ref outLen);
                    outLen = 1;
                    // Per.Value4 is the period for the three resolved lines.
                    tmp[0] = Studies.CalculateWilliamR(sub.Per.Value4, line1, line2, line3);
                    break;
                }
                case 21002:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 2;
                    // ROCPeriod sets the first line, and the ROC average settings then build the
                    // second from it.
                    tmp[0] = Studies.CalculateRSI(sub.ROC.ROCPeriod, line);
                    tmp[1] = Studies.CalculateAvg(sub.ROC.AvgPeriod, sub.ROC.AvgPeriodType, 0, tmp[0], 2);
                    break;
                }
                case 21003:
                {
                    // The matrix order is high, low, close; the Studies call receives the rows in
                    // that order.
                    float[][] prices = new float[3][];
                    prices[0] = study.ScripInfo[c].DataArray.Select(r => r.High).ToArray();
                    prices[1] = study.ScripInfo[c].DataArray.Select(r => r.Low).ToArray();
                    prices[2] = study.ScripInfo[c].DataArray.Select(r => r.Close).ToArray();
                    outLen = 2;
                    // KPeriod and KSlow build the first line.
                    tmp[0] = Studies.CalculateStoch(sub.Stoch.KPeriod, sub.Stoch.KSlow, prices);
                    // The second line averages the first using DPeriod and DType.
                    tmp[1] = Studies.CalculateAvg(sub.Stoch.DPeriod, sub.Stoch.DType, 0, tmp[0], 2);
                    break;
                }
                case 21004:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 2;
                    // Both ROCPeriod and RSIPeriod are passed.
                    tmp[0] = Studies.CalculateRMI(sub.ROC.ROCPeriod, sub.ROC.RSIPeriod, line);
                    tmp[1] = Studies.CalculateAvg(sub.ROC.AvgPeriod, sub.ROC.AvgPeriodType, 0, tmp[0], 2);
                    break;
                }
                case 21005:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 2;
                    // Same two-line pattern as RSI: the first line comes from ROCPeriod, the
                    // second is its average.
                    tmp[0] = Studies.CalculateRSICutler(sub.ROC.ROCPeriod, line);
                    tmp[1] = Studies.CalculateAvg(sub.ROC.AvgPeriod, sub.ROC.AvgPeriodType, 0, tmp[0], 2);
                    break;
                }
                case 21006:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 2;
                    // Both returned lines replace tmp, so no separate average is added.
                    tmp = Studies.CalculateRSIUpDown(sub.ROC.ROCPeriod, line);
                    break;
                }
                case 21007:
                {
                    // Four resolved lines are gathered in slot order 1 to 4 before the call.
                    float[][] lines = new float[4][];
                    lines[0] = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    lines[1] = ResolveInput(study, srcIndex, c, 2, ref tmp, ref outLen);
                    lines[2] = ResolveInput(study, srcIndex, c, 3, ref tmp, ref outLen);
                    lines[3] = ResolveInput(study, srcIndex, c, 4, ref tmp, ref outLen);
                    outLen = 1;
                    // Per.Value5 is the period.
                    tmp[0] = Studies.CalculateMFI(sub.Per.Value5, lines);
                    break;
                }
                case 21008:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 1;
                    // Takes a single line with no parameter.
                    tmp[0] = Studies.CalculateDMI(line);
                    break;
                }
                case 21009:
                {
                    // Same high, low, close order as the Stoch case.
                    float[][] prices = new float[3][];
                    prices[0] = study.ScripInfo[c].DataArray.Select(r => r.High).ToArray();
                    prices[1] = study.ScripInfo[c].DataArray.Select(r => r.Low).ToArray();
                    prices[2] = study.ScripInfo[c].DataArray.Select(r => r.Close).ToArray();
                    outLen = 1;
                    // Stoch KPeriod, KSlow and DPeriod are passed in that order.
                    tmp[0] = Studies.CalculateDTI(sub.Stoch.KPeriod, sub.Stoch.KSlow, sub.Stoch.DPeriod, prices);
                    break;
                }
                case 23001:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 1;
                    // The long period and type come before the short ones here, unlike the two-
                    // and three-average cases.
                    tmp[0] = Studies.CalculateMACDHistogram(sub.MACD.LongPeriod, sub.MACD.LongPeriodType,
                        sub.MACD.ShortPeriod, sub.MACD.ShortPeriodType, sub.MACD.AvgPeriod, sub.MACD.AvgPeriodType,
                        line);
                    break;
                }
                case 23002:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 2;
                    // Long before short again, as in the histogram case.
                    tmp[0] = Studies.CalculateMACD(sub.MACD.LongPeriod, sub.MACD.LongPeriodType,
                        sub.MACD.ShortPeriod, sub.MACD.ShortPeriodType, line);
                    // The signal line averages the MACD line with the MACD average settings.
                    tmp[1] = Studies.CalculateAvg(sub.MACD.AvgPeriod, sub.MACD.AvgPeriodType, 0, tmp[0], 2);
                    break;
                }
                case 23003:
                {
                    float[] line1 = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    float[] line2 = ResolveInput(study, srcIndex, c, 2, ref tmp, ref outLen);
                    outLen = 1;
                    // Gen.Value3 is the period for the two lines.
                    tmp[0] = Studies.CalculateAroonOscillator(sub.Gen.Value3, line1, line2);
                    break;
                }
                case 23004:
                {
                    float[] line1 = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    float[] line2 = ResolveInput(study, srcIndex, c, 2, ref tmp, ref outLen);
                    outLen = 2;
                    // Same arguments as the oscillator case, but both returned lines are kept.
                    tmp = Studies.CalculateAroon(sub.Gen.Value3, line1, line2);
                    break;
                }
                case 23005:
                {
                    float[] line1 = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    float[] line2 = ResolveInput(study, srcIndex, c, 2, ref tmp, ref outLen);
                    outLen = 1;
                    // The two lines come first here, followed by the MACD long and short periods
                    // and AvgPeriodType.
                    tmp[0] = Studies.CalculateAwesomeOscillator(line1, line2, sub.MACD.LongPeriod,
                        sub.MACD.ShortPeriod, sub.MACD.AvgPeriodType);
                    break;
                }
                case 24001:
                {
                    // Same single-line cache rule as the other cached cases.
                    if (study.SubStudies[srcIndex].isComputed)
                    {
                        RestoreCachedOutputs(tmp, 1);
                        outLen = 1;
                        return tmp;
                    }

                    float[] highs = study.ScripInfo[c].DataArray.Select(r => r.High).ToArray();
                    float[] lows = study.ScripInfo[c].DataArray.Select(r => r.Low).ToArray();
                    float[] closes = study.ScripInfo[c].DataArray.Select(r => r.Close).ToArray();
                    outLen = 1;
                    // Three BBand fields are passed ahead of the raw prices: AvgPeriod, StdDev and
                    // InputLine.
                    tmp[0] = Studies.CalculateSuperTrendForMO(sub.BBand.AvgPeriod, sub.BBand.StdDev,
                        sub.BBand.InputLine, highs, lows, closes, 2);
                    // Caches the one line and unmarks every other sub-study.
                    CacheOutputs(study, srcIndex, tmp, 1, uid);
                    break;
                }
                case 24002:
                {
                    // Rows are open, high, low, close in that order, and four lines come back.
                    float[][] prices = new float[4][];
                    prices[0] = study.ScripInfo[c].DataArray.Select(r => r.Open).ToArray();
                    prices[1] = study.ScripInfo[c].DataArray.Select(r => r.High).ToArray();
                    prices[2] = study.ScripInfo[c].DataArray.Select(r => r.Low).ToArray();
                    prices[3] = study.ScripInfo[c].DataArray.Select(r => r.Close).ToArray();
                    outLen = 4;
                    tmp = Studies.CalculateHeikinAshi(prices);
                    break;
                }
                case 24003:
                {
                    // Same single-line cache rule as the other cached cases.
                    if (study.SubStudies[srcIndex].isComputed)
                    {
                        RestoreCachedOutputs(tmp, 1);
                        outLen = 1;
                        return tmp;
                    }

                    float[] highs = study.ScripInfo[c].DataArray.Select(r => r.High).ToArray();
                    float[] lows = study.ScripInfo[c].DataArray.Select(r => r.Low).ToArray();
                    float[] closes = study.ScripInfo[c].DataArray.Select(r => r.Close).ToArray();
                    long[] quantities = study.ScripInfo[c].DataArray.Select(r => r.Qty).ToArray();
                    int[] dates = study.ScripInfo[c].DataArray.Select(r => r.TradeDate).ToArray();
                    outLen = 1;
                    // Same five raw arrays as the intraday average-price case, passed in the same
                    // order.
                    tmp[0] = Studies.CalculateVWAPForIntraDay(highs, lows, closes, quantities, dates);
                    // Caches the one line and unmarks every other sub-study.
                    CacheOutputs(study, srcIndex, tmp, 1, uid);
                    break;
                }
                case 24004:
                {
                    outLen = 1;
                    // No input slot is resolved. The whole DataArray goes in together with the
                    // chart period, IDayBarSize and Gen.Price converted to int.
                    tmp[0] = Studies.CalculateAnotherPeriodDataPoint(sub.Gen.Value2, study.ChartPeriod,
                        study.IDayBarSize, Convert.ToInt32(sub.Gen.Price), study.ScripInfo[c].DataArray,
                        sub.Gen.Value1);
                    break;
                }
                case 24005:
                {
                    // This is the one cached case with two outputs, so two buffers are restored.
                    if (study.SubStudies[srcIndex].isComputed)
                    {
                        RestoreCachedOutputs(tmp, 2);
                        outLen = 2;
                        return tmp;
                    }

                    float[] highs = study.ScripInfo[c].DataArray.Select(r => r.High).ToArray();
                    float[] lows = study.ScripInfo[c].DataArray.Select(r => r.Low).ToArray();
                    float[] closes = study.ScripInfo[c].DataArray.Select(r => r.Close).ToArray();
                    outLen = 2;
                    // Gen.Single1, Gen.Single2, Gen.Value2 and Gen.Value1 are passed in that
                    // order.
                    tmp = Studies.CalculateSuperTrendBuySell(sub.Gen.Single1, sub.Gen.Single2, sub.Gen.Value2,
                        sub.Gen.Value1, highs, lows, closes, 2);
                    // Both lines are stored, filling valueBuffers[0] and valueBuffers[1].
                    CacheOutputs(study, srcIndex, tmp, 2, uid);
                    break;
                }
                case 24006:
                {
                    // outLen is set before the branch because neither branch resolves an input
                    // that could overwrite it.
                    outLen = 1;
                    if (study.ChartPeriod == '7')
                    {
                        // Defaults to no records, so the arrays below are empty unless this call
                        // is the one that reads.
                        CommonTypes.EOD.TEODDataReplyRecord[] eodRecords =
                            new CommonTypes.EOD.TEODDataReplyRecord[0];
                        // isActive is a one-shot flag separate from acceptingItems: the first
                        // '7'-period evaluation of this case reads the records and clears it.
                        if (isActive)
                        {
                            eodRecords = ReadEODRecords(study.ScripInfo[c].CurExch, study.ScripInfo[c].CurCode);
                            isActive = false;
                        }

                        float[] eodValues = new float[eodRecords.Length];
                        int[] eodDates = new int[eodRecords.Length];
                        for (int i = 0; i < eodRecords.Length; i++)
                        {
                            // Gen.Value2 picks the EOD field: 1 close, 2 open, 3 high, 4 low, and
                            // any other value falls back to close.
                            switch (sub.Gen.Value2)
                            {
                                case 1:
                                    eodValues[i] = eodRecords[i].Close;
                                    break;
                                case 2:
                                    eodValues[i] = eodRecords[i].Open;
                                    break;
                                case 3:
                                    eodValues[i] = eodRecords[i].High;
                                    break;
                                case 4:
                                    eodValues[i] = eodRecords[i].Low;
                                    break;
                                default:
                                    eodValues[i] = eodRecords[i].Close;
                                    break;
                            }

                            eodDates[i] = eodRecords[i].TradeDate;
                        }

                        float[] closes = study.ScripInfo[c].DataArray.Select(r => r.Close).ToArray();
                        int[] dates = study.ScripInfo[c].DataArray.Select(r => r.TradeDate).ToArray();
                        outLen = 1;
                        // The selected EOD values and dates go first, followed by the current
                        // closes and dates, with Gen.Price last.
                        tmp[0] = Studies.CalculateAnotherPeriodEMA(eodValues, eodDates, closes, dates,
                            sub.Gen.Price);
                        // Leaves the case here so the fallback below runs only for other chart
                        // periods.
                        break;
                    }

                    // Outside the '7' period the highs are used, and Gen.Value2 plays no part.
                    float[] values = study.ScripInfo[c].DataArray.Select(r => r.High).ToArray();
                    int[] valueDates = study.ScripInfo[c].DataArray.Select(r => r.TradeDate).ToArray();
                    outLen = 1;
                    // The same high and date arrays fill both the history and the current
                    // positions.
                    tmp[0] = Studies.CalculateAnotherPeriodEMA(values, valueDates, values, valueDates,
                        sub.Gen.Price);
                    break;
                }
                case 24008:
                {
                    long[] quantities = study.ScripInfo[c].DataArray.Select(r => r.Qty).ToArray();
                    // Reading quantities first has no effect on the line, since projecting
                    // DataArray does not touch tmp or outLen.
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 1;
                    tmp[0] = Studies.CalculateVolumeAdjustedMovingAverage(sub.SMA.AvgPeriod, quantities, line);
                    break;
                }
                case 25001:
                {
                    float[][] prices = new float[3][];
                    prices[0] = study.ScripInfo[c].DataArray.Select(r => r.High).ToArray();
                    prices[1] = study.ScripInfo[c].DataArray.Select(r => r.Low).ToArray();
                    prices[2] = study.ScripInfo[c].DataArray.Select(r => r.Close).ToArray();
                    outLen = 5;
                    // Gen.Value1 through Value4 are the four periods, and five lines come back.
                    tmp = Studies.CalculateIchimokuCloud(prices, sub.Gen.Value1, sub.Gen.Value2, sub.Gen.Value3,
                        sub.Gen.Value4);
                    break;
                }
                case 27001:
                {
                    float[] line1 = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    float[] line2 = ResolveInput(study, srcIndex, c, 2, ref tmp, ref outLen);
                    outLen = 1;
                    // Gen.Single1 goes in with two resolved lines.
                    tmp[0] = Studies.CalculateZigZag1(sub.Gen.Single1, line1, line2);
                    break;
                }
                case 27002:
                {
                    float[] line1 = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    float[] line2 = ResolveInput(study, srcIndex, c, 2, ref tmp, ref outLen);
                    float[] highs = study.ScripInfo[c].DataArray.Select(r => r.High).ToArray();
                    outLen = 1;
                    // Same as the first zigzag case, plus raw highs.
                    tmp[0] = Studies.CalculateGannSwing(sub.Gen.Single1, line1, line2, highs);
                    break;
                }
                case 27003:
                {
                    float[] line1 = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    float[] line2 = ResolveInput(study, srcIndex, c, 2, ref tmp, ref outLen);
                    outLen = 1;
                    // Same arguments as the first zigzag case.
                    tmp[0] = Studies.CalculateSwing_Gann(sub.Gen.Single1, line1, line2);
                    break;
                }
                case 27006:
                {
                    float[] line1 = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    float[] line2 = ResolveInput(study, srcIndex, c, 2, ref tmp, ref outLen);
                    float[] highs = study.ScripInfo[c].DataArray.Select(r => r.High).ToArray();
                    float[] lows = study.ScripInfo[c].DataArray.Select(r => r.Low).ToArray();
                    outLen = 1;
                    // Gen.Single1 and Gen.Single2 are passed with two lines and the raw highs and
                    // lows.
                    tmp[0] = Studies.CalculatePSAR(sub.Gen.Single1, sub.Gen.Single2, line1, line2, highs, lows);
                    break;
                }
                case 28001:
                {
                    // Slot 10 holds the output mode and slot 9 the combine mode, which is why
                    // CollectSignalInputs stops at eight lines.
                    byte outputMode = (byte)sub.InputRec.Input10;
                    int combineMode = sub.InputRec.Input9;
                    float[][] signals = CollectSignalInputs(study, srcIndex, c, outputMode, ref tmp, ref outLen);
                    outLen = 2;
                    // signals.Length, at most eight, is passed as the count of lines to combine.
                    tmp = Studies.CalculateAndingOfSignals(signals, signals.Length, combineMode, outputMode);
                    break;
                }
                case 28002:
                {
                    byte outputMode = (byte)sub.InputRec.Input10;
                    int combineMode = sub.InputRec.Input9;
                    float[][] signals = CollectSignalInputs(study, srcIndex, c, outputMode, ref tmp, ref outLen);
                    outLen = 2;
                    // Same collection and modes as the AND case, handed to the OR calculation.
                    tmp = Studies.CalculateOringOfSignals(signals, signals.Length, combineMode, outputMode);
                    break;
                }
                case 28003:
                {
                    float[] line1 = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    float[] line2 = ResolveInput(study, srcIndex, c, 2, ref tmp, ref outLen);
                    outLen = 2;
                    // Gen.Single1 is the parameter for the crossover of the two lines.
                    tmp = Studies.CalculateSignalCrossover(sub.Gen.Single1, line1, line2, 2);
                    break;
                }
                case 28004:
                {
                    // Both entries stay null unless their input names another sub-study.
                    float[][] signals = new float[2][];
                    int firstMode = sub.InputRec.Input11;
                    int secondMode = sub.InputRec.Input12;
                    // Only Input1 and Input2 are checked here, not slots through ResolveInput, so
                    // the matching SubInputRec entries are ignored.
                    if (sub.InputRec.Input1 > batchLimit)
                    {
                        tmp = EvaluateStudy(study, sub.InputRec.Input1 - retryLimit, c, out outLen);
                        // Mode 0 on a two-line result takes the second line and anything else
                        // takes the first; a one-line result gives tmp[0] for every mode.
                        signals[0] = outLen >= 2 && firstMode == 0 ? tmp[1] : tmp[0];
                    }

                    if (sub.InputRec.Input2 > batchLimit)
                    {
                        // A second nested call replaces tmp and outLen again; signals[0] still
                        // holds the earlier line.
                        tmp = EvaluateStudy(study, sub.InputRec.Input2 - retryLimit, c, out outLen);
                        signals[1] = outLen >= 2 && secondMode == 0 ? tmp[1] : tmp[0];
                    }

                    outLen = 1;
                    // The raw Input1 and Input2 values are passed along with the lines.
                    tmp[0] = Studies.CalculateSignalLast(signals, sub.InputRec.Input1, sub.InputRec.Input2);
                    break;
                }
                case 28006:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 2;
                    // Per.Value1 and Per.Value2 are paired with InputRec.Input2 and Input3 as the
                    // two level settings.
                    tmp = Studies.CalculateSignalOBOS(sub.Per.Value1, sub.InputRec.Input2, sub.Per.Value2,
                        sub.InputRec.Input3, line);
                    break;
                }
                case 28008:
                {
                    // The line is discarded; the call only evaluates any referenced sub-study
                    // before tmp is replaced.
                    ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    long[] quantities = study.ScripInfo[c].DataArray.Select(r => r.Qty).ToArray();
                    outLen = 1;
                    // Unlike other one-line cases, tmp is replaced by the returned array instead
                    // of having tmp[0] set.
                    tmp = Studies.CalculateMelnonexVolume(quantities);
                    break;
                }
                case 28009:
                {
                    float[] highs = study.ScripInfo[c].DataArray.Select(r => r.High).ToArray();
                    float[] lows = study.ScripInfo[c].DataArray.Select(r => r.Low).ToArray();
                    int[] dates = study.ScripInfo[c].DataArray.Select(r => r.TradeDate).ToArray();
                    outLen = 2;
                    // The chart period character goes in with the raw highs, lows and dates.
                    tmp = Studies.CalculateMelnonexHLV(highs, lows, dates, study.ChartPeriod);
                    break;
                }
                case 29001:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 2;
                    // The Bollinger result becomes the input to the fast-signal step, so this
                    // ordering is required.
                    tmp = Studies.CalculateBollingerBand(sub.BBand.AvgPeriodType, sub.BBand.AvgPeriod,
                        sub.BBand.StdDev, line);
                    // Passes the three band lines and the original line, and reports two lines.
                    tmp = Studies.CalculateBollFastSignal(tmp, line);
                    break;
                }
                case 29002:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 2;
                    tmp = Studies.CalculateBollingerBand(sub.BBand.AvgPeriodType, sub.BBand.AvgPeriod,
                        sub.BBand.StdDev, line);
                    // Same band setup as the fast signal, handed to the slow-signal step.
                    tmp = Studies.CalculateBollSlowSignal(tmp, line);
                    break;
                }
                case 29003:
                {
                    float[] highs = study.ScripInfo[c].DataArray.Select(r => r.High).ToArray();
                    float[] lows = study.ScripInfo[c].DataArray.Select(r => r.Low).ToArray();
                    outLen = 2;
                    // Uses raw highs and lows only, and returns two lines.
                    tmp = Studies.CalculateIslandReversal(highs, lows);
                    break;
                }
                case 29004:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 2;
                    // MACD.AvgPeriod, AvgPeriodType and Percent are the parameters.
                    tmp = Studies.CalculateAverageCrossOver(sub.MACD.AvgPeriod, sub.MACD.AvgPeriodType,
                        sub.MACD.Percent, line);
                    break;
                }
                case 29005:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 2;
                    // All six MACD period fields plus Percent are passed.
                    tmp = Studies.CalculateMACDCrossingAVG(sub.MACD.ShortPeriod, sub.MACD.ShortPeriodType,
                        sub.MACD.LongPeriod, sub.MACD.LongPeriodType, sub.MACD.AvgPeriod, sub.MACD.AvgPeriodType,
                        sub.MACD.Percent, line);
                    break;
                }
                case 29006:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 2;
                    // Long settings come before short ones, with no Percent.
                    tmp = Studies.CalculateMACDCrossingZeroLine(sub.MACD.LongPeriod, sub.MACD.LongPeriodType,
                        sub.MACD.ShortPeriod, sub.MACD.ShortPeriodType, line);
                    break;
                }
                case 29007:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 2;
                    // The long period type is not passed; Percent is.
                    tmp = Studies.CalculateSignalTwoAvgCrossover(sub.MACD.ShortPeriod, sub.MACD.ShortPeriodType,
                        sub.MACD.LongPeriod, sub.MACD.Percent, line);
                    break;
                }
                case 29008:
                {
                    float[] closes = study.ScripInfo[c].DataArray.Select(r => r.Close).ToArray();
                    float[] highs = study.ScripInfo[c].DataArray.Select(r => r.High).ToArray();
                    float[] lows = study.ScripInfo[c].DataArray.Select(r => r.Low).ToArray();
                    outLen = 2;
                    // Rows go in as closes, highs, lows, an order that differs from the Stoch
                    // price matrix.
                    tmp = Studies.CalculateSignalKeyReversal(closes, highs, lows);
                    break;
                }
                case 29009:
                {
                    float[] closes = study.ScripInfo[c].DataArray.Select(r => r.Close).ToArray();
                    float[] highs = study.ScripInfo[c].DataArray.Select(r => r.High).ToArray();
                    float[] lows = study.ScripInfo[c].DataArray.Select(r => r.Low).ToArray();
                    outLen = 2;
                    // SMA.AvgPeriod is the period in front of the same three arrays.
                    tmp = Studies.CalculateSignalKeyReversalMajor(sub.SMA.AvgPeriod, closes, highs, lows);
                    break;
                }
                case 29010:
                {
                    float[][] prices = new float[4][];
                    // Two lines are resolved first and then the four raw price rows in open, high,
                    // low, close order.
                    float[] line1 = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    float[] line2 = ResolveInput(study, srcIndex, c, 2, ref tmp, ref outLen);
                    prices[0] = study.ScripInfo[c].DataArray.Select(r => r.Open).ToArray();
                    prices[1] = study.ScripInfo[c].DataArray.Select(r => r.High).ToArray();
                    prices[2] = study.ScripInfo[c].DataArray.Select(r => r.Low).ToArray();
                    prices[3] = study.ScripInfo[c].DataArray.Select(r => r.Close).ToArray();
                    outLen = 2;
                    // Gen.Single1 and Gen.Single2 are passed as in the PSAR case.
                    tmp = Studies.CalculateSignalPSARCrossover(sub.Gen.Single1, sub.Gen.Single2, line1, line2,
                        prices);
                    break;
                }
                case 29011:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 2;
                    // SMA.AvgPeriod is the range period.
                    tmp = Studies.CalculateSignalRangeCrossover(sub.SMA.AvgPeriod, line);
                    break;
                }
                case 29012:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 2;
                    // All ROC fields are used except ROCPeriod's RSIPeriod counterpart.
                    tmp = Studies.CalculateSignalRSICuttingAvg(sub.ROC.ROCPeriod, sub.ROC.AvgPeriod,
                        sub.ROC.AvgPeriodType, sub.ROC.Percent, line);
                    break;
                }
                case 29013:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 2;
                    // Overbought and oversold levels come from the sub-study itself, not from a
                    // parameter group.
                    tmp = Studies.CalculateSignalRSIOverBoughtSell(sub.ROC.ROCPeriod, sub.OverboughtLevel, sub.OversoldLevel, line);
                    break;
                }
                case 29014:
                {
                    float[] line1 = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    float[] line2 = ResolveInput(study, srcIndex, c, 2, ref tmp, ref outLen);
                    float[] line3 = ResolveInput(study, srcIndex, c, 3, ref tmp, ref outLen);
                    outLen = 2;
                    // Gen.Value1, Gen.Single1 and Gen.Value2 are passed with three lines.
                    tmp = Studies.CalculateSignalSuperTrend(sub.Gen.Value1, sub.Gen.Single1, sub.Gen.Value2,
                        line1, line2, line3);
                    break;
                }
                case 29015:
                {
                    float[] line1 = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    float[] line2 = ResolveInput(study, srcIndex, c, 2, ref tmp, ref outLen);
                    float[] line3 = ResolveInput(study, srcIndex, c, 3, ref tmp, ref outLen);
                    outLen = 1;
                    // Gen.Value1 and Gen.Single1 are passed, but no Value2, unlike the signal
                    // case.
                    tmp[0] = Studies.CalculateSuperTrendBearish(sub.Gen.Value1, sub.Gen.Single1, line1, line2,
                        line3);
                    break;
                }
                case 29016:
                {
                    float[] line1 = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    float[] line2 = ResolveInput(study, srcIndex, c, 2, ref tmp, ref outLen);
                    float[] line3 = ResolveInput(study, srcIndex, c, 3, ref tmp, ref outLen);
                    outLen = 1;
                    // Same arguments as the bearish case.
                    tmp[0] = Studies.CalculateSuperTrendBullish(sub.Gen.Value1, sub.Gen.Single1, line1, line2,
                        line3);
                    break;
                }
                case 29018:
                {
                    float[] line1 = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    float[] line2 = ResolveInput(study, srcIndex, c, 2, ref tmp, ref outLen);
                    outLen = 2;
                    // Takes the two lines with no parameter.
                    tmp = Studies.CalculateSignalRunawayGap(line1, line2);
                    break;
                }
                case 29021:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    float[] highs = study.ScripInfo[c].DataArray.Select(r => r.High).ToArray();
                    float[] lows = study.ScripInfo[c].DataArray.Select(r => r.Low).ToArray();
                    outLen = 2;
                    // A resolved line goes in together with raw highs and lows.
                    tmp = Studies.CalculateSignalSwingReversal(line, highs, lows);
                    break;
                }
                case 30001:
                {
                    float[] line1 = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    float[] line2 = ResolveInput(study, srcIndex, c, 2, ref tmp, ref outLen);
                    outLen = 1;
                    // Stoch.KSlow is the period for the two lines.
                    tmp[0] = Studies.CalculateRsquared(sub.Stoch.KSlow, line1, line2);
                    break;
                }
                case 30002:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 1;
                    // BBand.StdDev is reused as the parameter.
                    tmp[0] = Studies.CalculateNoisePcnt(sub.BBand.StdDev, line);
                    break;
                }
                case 31001:
                {
                    // Stays null unless Input1 names another sub-study.
                    float[][] signalLines = null;
                    if (sub.InputRec.Input1 > batchLimit)
                    {
                        // The whole nested result is kept, because CalculateLastSignalToRate
                        // receives every line of it.
                        tmp = EvaluateStudy(study, sub.InputRec.Input1 - retryLimit, c, out outLen);
                        signalLines = tmp;
                    }

                    // Slot 2 is resolved after signalLines has captured the nested array, so
                    // replacing tmp here does not lose it.
                    float[] rateLine = ResolveInput(study, srcIndex, c, 2, ref tmp, ref outLen);
                    outLen = 1;
                    // The result is written only after the call returns, so even when tmp still
                    // points at signalLines its first entry has already been read.
                    tmp[0] = Studies.CalculateLastSignalToRate(sub.InputRec.Input11, signalLines, rateLine,
                        sub.Gen.Value1, sub.Gen.Single1, sub.InputRec.Input5);
                    break;
                }
                case 31002:
                {
                    // Input1 and Input2 are passed as raw sub-study references, and each pair gets
                    // two lines from a two-line study or the same line twice.
                    float[][] firstSignal = ResolveSignalPair(study, c, sub.InputRec.Input1, ref tmp, ref outLen);
                    float[][] secondSignal = ResolveSignalPair(study, c, sub.InputRec.Input2, ref tmp, ref outLen);
                    // The rate line comes from slot 4.
                    float[] rateLine = ResolveInput(study, srcIndex, c, 4, ref tmp, ref outLen);
                    outLen = 1;
                    tmp[0] = Studies.CalculateLastTwoSignalToRate(sub.InputRec.Input11, sub.InputRec.Input12,
                        sub.InputRec.Input6, sub.Gen.Value1, sub.Gen.Single1, sub.Gen.Single2, firstSignal,
                        rateLine, secondSignal);
                    break;
                }
                case 31003:
                {
                    // These cases read the references from Input2 and Input4; Input1 and Input3
                    // are passed on below as modes.
                    float[][] firstSignal = ResolveSignalPair(study, c, sub.InputRec.Input2, ref tmp, ref outLen);
                    float[][] secondSignal = ResolveSignalPair(study, c, sub.InputRec.Input4, ref tmp, ref outLen);
                    // The rate line comes from slot 5.
                    float[] rateLine = ResolveInput(study, srcIndex, c, 5, ref tmp, ref outLen);
                    outLen = 1;
                    tmp[0] = Studies.CalculateHighRateBet2Sig(sub.InputRec.Input1, sub.InputRec.Input3,
                        firstSignal, secondSignal, rateLine);
                    break;
                }
                case 31004:
                {
                    float[][] firstSignal = ResolveSignalPair(study, c, sub.InputRec.Input2, ref tmp, ref outLen);
                    float[][] secondSignal = ResolveSignalPair(study, c, sub.InputRec.Input4, ref tmp, ref outLen);
                    float[] rateLine = ResolveInput(study, srcIndex, c, 5, ref tmp, ref outLen);
                    outLen = 1;
                    // Same layout as the high-rate case.
                    tmp[0] = Studies.CalculateLowRateBet2Sig(sub.InputRec.Input1, sub.InputRec.Input3,
                        firstSignal, secondSignal, rateLine);
                    break;
                }
                case 31005:
                {
                    // Slots 5 and 6 are resolved before the two signal references are evaluated.
                    float[] line5 = ResolveInput(study, srcIndex, c, 5, ref tmp, ref outLen);
                    float[] line6 = ResolveInput(study, srcIndex, c, 6, ref tmp, ref outLen);
                    float[][] firstLines = null;
                    if (sub.InputRec.Input2 > batchLimit)
                    {
                        tmp = EvaluateStudy(study, sub.InputRec.Input2 - retryLimit, c, out outLen);
                        firstLines = tmp;
                    }

                    // Input1 is the mode for the first signal; see SelectSignalLine for how 0, 1
                    // and other values choose a line.
                    float[] firstSignal = SelectSignalLine(firstLines, sub.InputRec.Input1);
                    float[][] secondLines = null;
                    if (sub.InputRec.Input4 > batchLimit)
                    {
                        tmp = EvaluateStudy(study, sub.InputRec.Input4 - retryLimit, c, out outLen);
                        secondLines = tmp;
                    }

                    // Input3 is the mode for the second signal.
                    float[] secondSignal = SelectSignalLine(secondLines, sub.InputRec.Input3);
                    outLen = 1;
                    // Gen.Single1 is passed with both signals and the two slot lines.
                    tmp[0] = Studies.CalculateVolatilitySL(sub.Gen.Single1, firstSignal, secondSignal, line5,
                        line6);
                    break;
                }
                case 31006:
                {
                    // Slots are resolved in the order 6, 7, 8, 5; each may overwrite tmp and
                    // outLen before the signal references do.
                    float[] line6 = ResolveInput(study, srcIndex, c, 6, ref tmp, ref outLen);
                    float[] line7 = ResolveInput(study, srcIndex, c, 7, ref tmp, ref outLen);
                    float[] line8 = ResolveInput(study, srcIndex, c, 8, ref tmp, ref outLen);
                    float[] line5 = ResolveInput(study, srcIndex, c, 5, ref tmp, ref outLen);
                    float[][] firstLines = null;
                    if (sub.InputRec.Input2 > batchLimit)
                    {
                        tmp = EvaluateStudy(study, sub.InputRec.Input2 - retryLimit, c, out outLen);
                        firstLines = tmp;
                    }

                    float[] firstSignal = SelectSignalLine(firstLines, sub.InputRec.Input1);
                    float[][] secondLines = null;
                    if (sub.InputRec.Input4 > batchLimit)
                    {
                        tmp = EvaluateStudy(study, sub.InputRec.Input4 - retryLimit, c, out outLen);
                        secondLines = tmp;
                    }

                    float[] secondSignal = SelectSignalLine(secondLines, sub.InputRec.Input3);
                    outLen = 1;
                    // The slot lines are passed in the order 6, 7, 8, 5, matching the order of
                    // resolution.
                    tmp[0] = Studies.CalculateVolatilitySLPcnt(sub.Gen.Single1, firstSignal, secondSignal, line6,
                        line7, line8, line5);
                    break;
                }
                case 33001:
                {
                    float[] line1 = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    float[] line2 = ResolveInput(study, srcIndex, c, 2, ref tmp, ref outLen);
                    float[] line3 = ResolveInput(study, srcIndex, c, 3, ref tmp, ref outLen);
                    outLen = 1;
                    // Per.Value4 is the period for the three resolved lines.
                    tmp[0] = Studies.CalculateATR(sub.Per.Value4, line1, line2, line3);
                    break;
                }
                case 33002:
                {
                    float[] line1 = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    float[] line2 = ResolveInput(study, srcIndex, c, 2, ref tmp, ref outLen);
                    float[] line3 = ResolveInput(study, srcIndex, c, 3, ref tmp, ref outLen);
                    outLen = 1;
                    // Same arguments as the ATR case.
                    tmp[0] = Studies.CalculateATRPercent(sub.Per.Value4, line1, line2, line3);
                    break;
                }
                case 33003:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    outLen = 1;
                    // SMA.AvgPeriod is the period.
                    tmp[0] = Studies.CalculateHistoricalVolatility(sub.SMA.AvgPeriod, line);
                    break;
                }
                case 34002:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    long[] quantities = study.ScripInfo[c].DataArray.Select(r => r.Qty).ToArray();
                    outLen = 1;
                    // Quantities come first, then the resolved line.
                    tmp[0] = Studies.CalculateValueTraded(quantities, line);
                    break;
                }
                case 34003:
                {
                    float[] closes = study.ScripInfo[c].DataArray.Select(r => r.Close).ToArray();
                    long[] quantities = study.ScripInfo[c].DataArray.Select(r => r.Qty).ToArray();
                    outLen = 1;
                    // Works on raw quantities and closes only; no slot is resolved.
                    tmp[0] = Studies.CalculateOnBalVol(quantities, closes);
                    break;
                }
                case 34004:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    long[] quantities = study.ScripInfo[c].DataArray.Select(r => r.Qty).ToArray();
                    outLen = 1;
                    // Quantities and the resolved line are passed in that order.
                    tmp[0] = Studies.CalculateNegativeVolumeIndex(quantities, line);
                    break;
                }
                case 34005:
                {
                    float[] line = ResolveInput(study, srcIndex, c, 1, ref tmp, ref outLen);
                    long[] quantities = study.ScripInfo[c].DataArray.Select(r => r.Qty).ToArray();
                    outLen = 1;
                    // Same arguments as the negative index case.
                    tmp[0] = Studies.CalculatePositiveVolumeIndex(quantities, line);
                    break;
                }
                default:
                    // UID 0 returns quietly with outLen 0 and null entries.
                    if (uid != 0)
                    {
                        // MessageBox.Show is modal and blocks the evaluating thread until
                        // dismissed. An enum value with no defined name prints as its number.
                        MessageBox.Show(studyType.ToString());
                    }

                    break;
            }

            // Cases without an early return end here, with outLen set by the case.
            return tmp;
        }

        /// <summary>
        /// Resolves one numbered input slot to a line. A reference (input above batchLimit)
        /// evaluates the sub-study at input minus retryLimit and returns its output at the slot's
        /// SubInputRec index; for example input = retryLimit + 3 with subInput 1 returns the second
        /// line of sub-study 3. Any other value is turned into a series by BuildValueSeries. The
        /// nested result and its count are written back through result and outLen, so the caller's
        /// tmp and outLen change as well.
        /// </summary>
        private float[] ResolveInput(StudyLoadDefRec study, int srcIndex, int c, int slot, ref float[][] result,
            ref int outLen)
        {
            int input, subInput;
            // The boolean from GetInputPair is ignored; a slot outside 1–10 yields input 0 and
            // goes to BuildValueSeries.
            GetInputPair(study, srcIndex, slot, out input, out subInput);
            if (input > batchLimit)
            {
                // Assigning result replaces the caller's tmp array, not only a local copy.
                result = EvaluateStudy(study, input - retryLimit, c, out outLen);
                // subInput must be below the length of the nested result array.
                return result[subInput];
            }

            // result and outLen are left untouched on this path.
            return BuildValueSeries(study, srcIndex, c, input);
        }

        /// <summary>
        /// Maps slot numbers 1 to 10 onto the matching InputRec and SubInputRec fields, so slot n
        /// always pairs InputN with SubInputRec.InputN.
        /// </summary>
        private static bool GetInputPair(StudyLoadDefRec study, int srcIndex, int slot, out int input,
            out int subInput)
        {
            var sub = study.SubStudies[srcIndex].SubStudy;
            switch (slot)
            {
                case 1:
                    input = sub.InputRec.Input1;
                    subInput = sub.SubInputRec.Input1;
                    return true;
                case 2:
                    input = sub.InputRec.Input2;
                    subInput = sub.SubInputRec.Input2;
                    return true;
                case 3:
                    input = sub.InputRec.Input3;
                    subInput = sub.SubInputRec.Input3;
                    return true;
                case 4:
                    input = sub.InputRec.Input4;
                    subInput = sub.SubInputRec.Input4;
                    return true;
                case 5:
                    input = sub.InputRec.Input5;
                    subInput = sub.SubInputRec.Input5;
                    return true;
                case 6:
                    input = sub.InputRec.Input6;
                    subInput = sub.SubInputRec.Input6;
                    return true;
                case 7:
                    input = sub.InputRec.Input7;
                    subInput = sub.SubInputRec.Input7;
                    return true;
                case 8:
                    input = sub.InputRec.Input8;
                    subInput = sub.SubInputRec.Input8;
                    return true;
                case 9:
                    input = sub.InputRec.Input9;
                    subInput = sub.SubInputRec.Input9;
                    return true;
                case 10:
                    input = sub.InputRec.Input10;
                    subInput = sub.SubInputRec.Input10;
                    return true;
                // Any slot outside 1–10 yields zero for both and returns false, the only way this
                // method can report failure.
                default:
                    input = 0;
                    subInput = 0;
                    return false;
            }
        }

        /// <summary>
        /// Gathers up to eight signal lines from input slots 1 onward. Nested sub-studies are
        /// evaluated and chosen by subInput or outputMode, raw values go through BuildValueSeries,
        /// and every line is then clamped. As in ResolveInput, each nested call overwrites result
        /// and outLen.
        /// </summary>
        private float[][] CollectSignalInputs(StudyLoadDefRec study, int srcIndex, int c, byte outputMode,
            ref float[][] result, ref int outLen)
        {
            var sub = study.SubStudies[srcIndex].SubStudy;
            // Slots 9 and 10 hold modes, not inputs, so at most eight lines are collected.
            float[][] signals = new float[Math.Min((int)sub.InputCount, 8)][];
            // An InputCount of zero gives an empty array and skips the loop.
            for (int i = 0; i < signals.Length; i++)
            {
                int input, subInput;
                if (!GetInputPair(study, srcIndex, i + 1, out input, out subInput))
                {
                    break;
                }

                // Same reference rule as ResolveInput: above batchLimit, the sub-study index is
                // input minus retryLimit.
                if (input > batchLimit)
                {
                    result = EvaluateStudy(study, input - retryLimit, c, out outLen);
                    signals[i] = result[subInput];
                    // For multi-line results outputMode overrides subInput: mode 1 takes the
                    // second line, mode 2 the first, and any other mode keeps result[subInput].
                    if (outLen > 1)
                    {
                        if (outputMode == 1) signals[i] = result[1];
                        if (outputMode == 2) signals[i] = result[0];
                    }
                }
                else
                {
                    signals[i] = BuildValueSeries(study, srcIndex, c, input);
                }

                // Positive values become 1 while zero and negatives stay as they are; for example
                // [0, 2.5, -1] becomes [0, 1, -1]. The change is made in place on the array just
                // obtained.
                for (int j = 0; j < signals[i].Length; j++)
                {
                    if (signals[i][j] > 0f)
                    {
                        signals[i][j] = 1f;
                    }
                }
            }

            return signals;
        }

        /// <summary>
        /// Fills exactly ten entries. The array has at least ten slots, even when Per.count is
        /// smaller.
        /// </summary>
        private float[][] CollectTenLines(StudyLoadDefRec study, int srcIndex, int c, ref float[][] result,
            ref int outLen)
        {
            var sub = study.SubStudies[srcIndex].SubStudy;
            float[][] lines = new float[Math.Max(sub.Per.count, 10)][];
            // Each slot tests and reads the same Per value.
            lines[0] = ResolvePerLine(study, srcIndex, c, sub.Per.Value1, sub.Per.Value1, ref result, ref outLen);
            lines[1] = ResolvePerLine(study, srcIndex, c, sub.Per.Value2, sub.Per.Value2, ref result,
                ref outLen);
            lines[2] = ResolvePerLine(study, srcIndex, c, sub.Per.Value3, sub.Per.Value3, ref result, ref outLen);
            lines[3] = ResolvePerLine(study, srcIndex, c, sub.Per.Value4, sub.Per.Value4, ref result, ref outLen);
            lines[4] = ResolvePerLine(study, srcIndex, c, sub.Per.Value5, sub.Per.Value5, ref result, ref outLen);
            lines[5] = ResolvePerLine(study, srcIndex, c, sub.Per.Value6, sub.Per.Value6, ref result, ref outLen);
            lines[6] = ResolvePerLine(study, srcIndex, c, sub.Per.Value7, sub.Per.Value7, ref result, ref outLen);
            lines[7] = ResolvePerLine(study, srcIndex, c, sub.Per.Value8, sub.Per.Value8, ref result, ref outLen);
            lines[8] = ResolvePerLine(study, srcIndex, c, sub.Per.Value9, sub.Per.Value9, ref result, ref outLen);
            lines[9] = ResolvePerLine(study, srcIndex, c, sub.Per.Value10, sub.Per.Value10, ref result,
                ref outLen);
            // When Per.count exceeds ten, entries from index 10 onward stay null.
            return lines;
        }

        /// <summary>
        /// condition decides whether value is a study reference. value is then used for the
        /// study index (value - retryLimit), and the first output is returned.
        /// </summary>
        private float[] ResolvePerLine(StudyLoadDefRec study, int srcIndex, int c, int condition, int value,
            ref float[][] result, ref int outLen)
        {
            // The test only checks whether the value is above batchLimit; the nested sub-study
            // index still comes from value.
            if (condition > batchLimit)
            {
                // result and outLen are overwritten for the caller, as in ResolveInput.
                result = EvaluateStudy(study, value - retryLimit, c, out outLen);
                return result[0];
            }

            // Non-reference values become series through BuildValueSeries.
            return BuildValueSeries(study, srcIndex, c, value);
        }

        /// <summary>
        /// Returns two lines from a referenced sub-study: both outputs of a multi-line result, or
        /// its first line twice when outLen is 1. A value at or below batchLimit gives two null
        /// entries, and no BuildValueSeries fallback exists here.
        /// </summary>
        private float[][] ResolveSignalPair(StudyLoadDefRec study, int c, int input, ref float[][] result,
            ref int outLen)
        {
            float[][] pair = new float[2][];
            if (input > batchLimit)
            {
                result = EvaluateStudy(study, input - retryLimit, c, out outLen);
                pair[0] = result[0];
                // For example, a nested outLen of 1 gives pair[0] and pair[1] the same array
                // object.
                pair[1] = outLen > 1 ? result[1] : result[0];
            }

            return pair;
        }

        /// <summary>
        /// Picks one line from a multi-line result. Mode 0 returns the second line, mode 1 the
        /// first, and any other mode turns the first line into 0/1 flags in place. lines must be
        /// non-null and, for mode 0, hold at least two entries.
        /// </summary>
        private static float[] SelectSignalLine(float[][] lines, int mode)
        {
            if (mode == 0)
            {
                return lines[1];
            }

            if (mode == 1)
            {
                return lines[0];
            }

            // Every nonzero value becomes 1 and zero stays 0, so [0, -2, 0.5] becomes [0, 1, 1];
            // negatives count as set here, unlike in CollectSignalInputs.
            float[] line = lines[0];
            for (int i = 0; i < line.Length; i++)
            {
                line[i] = line[i] != 0f ? 1f : 0f;
            }

            return line;
        }

        /// <summary>
        /// Reads end-of-day records for ScripInfo[c]'s CurExch and CurCode only while
        /// acceptingItems is true, then clears the flag. Every later call returns a zero-length
        /// array until something else sets acceptingItems again.
        /// </summary>
        private CommonTypes.EOD.TEODDataReplyRecord[] TakeEodRecords(StudyLoadDefRec study, int c)
        {
            CommonTypes.EOD.TEODDataReplyRecord[] records = new CommonTypes.EOD.TEODDataReplyRecord[0];
            if (acceptingItems)
            {
                records = ReadEODRecords(study.ScripInfo[c].CurExch, study.ScripInfo[c].CurCode);
                acceptingItems = false;
            }

            return records;
        }

        /// <summary>
        /// Copies the first count cached buffers into fresh arrays in result. result needs at least
        /// count slots, and the buffers must have been filled by a CacheOutputs call with the same
        /// or a larger count.
        /// </summary>
        private void RestoreCachedOutputs(float[][] result, int count)
        {
            for (int i = 0; i < count; i++)
            {
                // A fresh array per slot keeps in-place edits by callers from reaching
                // valueBuffers.
                result[i] = new float[valueBuffers[i].Length];
                Array.Copy(valueBuffers[i], result[i], valueBuffers[i].Length);
            }
        }

        /// <summary>
        /// Stores copies of the first count outputs in the shared buffers and marks this sub-study
        /// as computed. Every other sub-study is unmarked because its cached values were just
        /// overwritten.
        /// </summary>
        private void CacheOutputs(StudyLoadDefRec study, int srcIndex, float[][] result, int count, int keepUid)
        {
            // Stores copies, not the arrays themselves, so later in-place changes to the returned
            // lines, such as SelectSignalLine's 0/1 conversion, cannot alter the cache. With count
            // 1, valueBuffers[1] keeps older data that no restore of this sub-study reads.
            for (int i = 0; i < count; i++)
            {
                valueBuffers[i] = new float[result[i].Length];
                Array.Copy(result[i], valueBuffers[i], result[i].Length);
            }

            // Setting this flag before the loop is harmless, because the loop skips srcIndex.
            study.SubStudies[srcIndex].isComputed = true;
            // Only this sub-study keeps its flag, since the buffers now hold its outputs alone.
            for (int i = 0; i < study.SubStudies.Length; i++)
            {
                if (i != srcIndex)
                {
                    study.SubStudies[i].isComputed = false;
                }
            }
        }

        #endregion
    }
}
