/*
 * Computes one sub-study of a chart study definition and returns its output lines as float arrays.
 * ComputeSubStudy switches on the sub-study's UID and gathers each input line. An input either
 * comes from a recursive call for another sub-study or from ProjectSeriesValues, and some cases
 * also read open, high, low, close, volume or trade-date columns from the chart records.
 * Everything goes to the matching Studies calculation. A few cases cache their result in the
 * shared valueMatrix and track freshness with each sub-study's isComputed flag. The all-time cases
 * read end-of-day records once, guarded by the shared isActive field.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using CommonTypes.EOD;

namespace HelperUtility
{
    internal partial class ThreadingForOptimisation1
    {
        /// <summary>
        /// Returns the output lines of sub-study i of LoadDefRec for the symbol at
        /// ScripInfo[Index0], and sets OutputCount to how many lines hold results. The returned
        /// array can be longer than OutputCount: single-line cases write only slot 0, into the
        /// initial two-slot array or the array a recursive call returned. Sub-study references must
        /// form no cycle, because each reference starts a fresh recursive call with no record of
        /// calls in progress. A sub-study used by several inputs is computed once per use unless
        /// its case caches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private float[][] ComputeSubStudy(StudyLoadDefRec LoadDefRec, int i, int Index0, out int OutputCount)
        {
            // The stored UID is an integer; the cast to TNewStudies lets the switch pick a case,
            // and a UID with no matching case lands in the default branch at the end.
            TNewStudies sUID = (TNewStudies)LoadDefRec.SubStudies[i].SubStudy.UID;
            // Starts as two empty slots. Cases that never recurse write into this array. Once a
            // recursive call has run, OutputArray refers to the array that call returned, and
            // single-line cases then write their result into that array's slot 0.
            float[][] OutputArray = new float[2][];
            // Zero is what the caller sees from the default branch, which returns without setting
            // a count; every case with a calculation sets its own count before returning,
            // overwriting whatever a recursive call left here.
            OutputCount = 0;
            // Each case gathers its inputs, calls one Studies method and returns at once, so no
            // case falls through to another and nothing runs after the switch.
            switch (sUID)
            {
                // One input line is tested against settings. Gen.Price and Gen.Value2 go to
                // CalculateAboveLevel with the input line and a series from BuildOutputSeries
                // chosen by the sub-study's OutputType. The result is one line.
                case TNewStudies.Above_Level:
                    {
                        float[] inSeries;
                        float[] outSeries;
                        // This test is the input rule used throughout. An input value above
                        // idleLimit names another sub-study, whose index is the value minus
                        // waitStep, so waitStep + 3 computes sub-study 3, provided that sum
                        // exceeds idleLimit. Values at or below idleLimit are not references and
                        // go to ProjectSeriesValues instead.
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            // The child may return several lines; the matching SubInputRec entry
                            // picks one, so it must be a valid index into the array the child
                            // returned, or indexing throws. A slot the child never filled yields
                            // null here.
                            inSeries = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            // ProjectSeriesValues receives the current sub-study index i, not a
                            // child's, together with the raw input value, so the projection is
                            // made in the context of the sub-study being computed.
                            inSeries = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        // BuildOutputSeries is called for this same sub-study with its OutputType
                        // setting; the array it returns is handed to the calculation as the out
                        // series, after the input line.
                        outSeries = BuildOutputSeries(LoadDefRec, i, Index0, LoadDefRec.SubStudies[i].SubStudy.OutputType);
                        // Only one line is reported even if the array being returned has more
                        // slots filled, for example by a child that produced three lines.
                        OutputCount = 1;
                        // If a recursive call ran above, slot 0 of the child's returned array is
                        // replaced by this result. The child's other slots stay in the returned
                        // array, while OutputCount says only slot 0 is valid.
                        OutputArray[0] = Studies.CalculateAboveLevel(LoadDefRec.SubStudies[i].SubStudy.Gen.Price,
                        LoadDefRec.SubStudies[i].SubStudy.Gen.Value2,
                        inSeries, outSeries);
                        return OutputArray;
                    }
                // Mirror of Above_Level. It uses the same single input, the same BuildOutputSeries
                // call and the same Gen.Price and Gen.Value2 settings, passed to
                // CalculateBelowLevel in the same order. A change to how one of the two gathers
                // its input keeps them consistent only if made in both.
                case TNewStudies.Below_Level:
                    {
                        float[] inSeries;
                        float[] outSeries;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            inSeries = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            inSeries = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        outSeries = BuildOutputSeries(LoadDefRec, i, Index0, LoadDefRec.SubStudies[i].SubStudy.OutputType);
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateBelowLevel(LoadDefRec.SubStudies[i].SubStudy.Gen.Price,
                        LoadDefRec.SubStudies[i].SubStudy.Gen.Value2,
                        inSeries, outSeries);
                        return OutputArray;
                    }
                // Combines up to eight signal inputs into one two-line result. The inputs come from
                // the InputRec/SubInputRec pairs 1 to 8, in order.
                case TNewStudies.Anding_of_Signals:
                    {
                        // One slot per declared input, InputCount, eight at most: Input10 and
                        // Input9 are settings, not inputs: signalA3 chooses the line, and
                        // signalC3 goes to the calculation.
                        float[][] input3 = new float[Math.Min((int)LoadDefRec.SubStudies[i].SubStudy.InputCount, 8)][];
                        byte signalA3 = (byte)LoadDefRec.SubStudies[i].SubStudy.InputRec.Input10;
                        int signalC3 = LoadDefRec.SubStudies[i].SubStudy.InputRec.Input9;
                        // With InputCount 3, j takes 0, 1 and 2 and reads the first three input
                        // pairs. With InputCount 12, the cap above limits the slots to eight, so j
                        // stops at 7.
                        for (int j = 0; j < input3.Length; j++)
                        {
                            int Inpt3;
                            int SubInpt3;
                            // The else-if chain maps j to its InputRec and SubInputRec fields; the
                            // chain runs per iteration, so each slot reads exactly one pair.
                            if (j == 0)
                            {
                                Inpt3 = LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1;
                                SubInpt3 = (int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1;
                            }
                            else if (j == 1)
                            {
                                Inpt3 = LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2;
                                SubInpt3 = (int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input2;
                            }
                            else if (j == 2)
                            {
                                Inpt3 = LoadDefRec.SubStudies[i].SubStudy.InputRec.Input3;
                                SubInpt3 = (int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input3;
                            }
                            else if (j == 3)
                            {
                                Inpt3 = LoadDefRec.SubStudies[i].SubStudy.InputRec.Input4;
                                SubInpt3 = (int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input4;
                            }
                            else if (j == 4)
                            {
                                Inpt3 = LoadDefRec.SubStudies[i].SubStudy.InputRec.Input5;
                                SubInpt3 = (int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input5;
                            }
                            else if (j == 5)
                            {
                                Inpt3 = LoadDefRec.SubStudies[i].SubStudy.InputRec.Input6;
                                SubInpt3 = (int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input6;
                            }
                            else if (j == 6)
                            {
                                Inpt3 = LoadDefRec.SubStudies[i].SubStudy.InputRec.Input7;
                                SubInpt3 = (int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input7;
                            }
                            else if (j == 7)
                            {
                                Inpt3 = LoadDefRec.SubStudies[i].SubStudy.InputRec.Input8;
                                SubInpt3 = (int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input8;
                            }
                            else if (j == 8)
                            {
                                Inpt3 = LoadDefRec.SubStudies[i].SubStudy.InputRec.Input9;
                                SubInpt3 = (int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input9;
                            }
                            else if (j == 9)
                            {
                                Inpt3 = LoadDefRec.SubStudies[i].SubStudy.InputRec.Input10;
                                SubInpt3 = (int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input10;
                            }
                            else
                                break;

                            // A referenced sub-study is computed first; its reported OutputCount,
                            // read just below, decides whether signalA3 may override the line
                            // chosen by SubInpt3.
                            if (Inpt3 > idleLimit)
                            {
                                OutputArray = ComputeSubStudy(LoadDefRec, Inpt3 - waitStep,
                                 Index0, out OutputCount);
                                // SubInpt3 must index a line the child returned; this pick stands
                                // unless the override below applies.
                                input3[j] = OutputArray[SubInpt3];
                                if (OutputCount > 1)
                                {
                                    if (sUID == TNewStudies.Anding_of_Signals)
                                    {
                                        if (signalA3 == 1)
                                        {
                                            input3[j] = OutputArray[1];
                                        }
                                        if (signalA3 == 2)
                                        {
                                            input3[j] = OutputArray[0];
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A non-reference input comes from ProjectSeriesValues and is
                                // never subject to the signalA3 choice, since that applies only to
                                // multi-line children.
                                input3[j] = ProjectSeriesValues(LoadDefRec, i, Index0, Inpt3);
                            }

                            // Each input is reduced in place: values above zero become 1, while
                            // zero and negative values stay as they are, so [0, 2.5, -1] becomes
                            // [0, 1, -1]. The change is made to the array obtained above, not to a
                            // copy.
                            for (int n = 0; n < input3[j].Length; n++)
                            {
                                if (input3[j][n] > 0)
                                    input3[j][n] = 1;
                            }
                        }
                        // The combined result has two lines. The capped slot count input3.Length,
                        // not InputCount, is passed on with signalC3 and signalA3, and the
                        // returned array replaces OutputArray entirely.
                        OutputCount = 2;
                        OutputArray = Studies.CalculateAndingOfSignals(input3, input3.Length,
                        signalC3, signalA3);
                        return OutputArray;
                    }
                // Takes one signal from each of two referenced sub-studies and passes both, with
                // the raw Input1 and Input2 values, to CalculateSignalLast. Inputs here are only
                // recursive references: an input at or below idleLimit leaves its slot in signals
                // null and never goes to ProjectSeriesValues.
                case TNewStudies.Signal_Last:
                    {
                        // Slot 0 holds the first signal and slot 1 the second; each is filled only
                        // when its input names a sub-study.
                        float[][] signals = new float[2][];
                        // Input11 and Input12 are per-signal choices, not inputs; each is read
                        // once below, for the first and the second reference respectively.
                        int firstSignalType = LoadDefRec.SubStudies[i].SubStudy.InputRec.Input11;
                        int secondSignalType = LoadDefRec.SubStudies[i].SubStudy.InputRec.Input12;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            if (OutputCount >= 2 && firstSignalType == 0)
                                signals[0] = OutputArray[1];
                            else
                                signals[0] = OutputArray[0];
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 - waitStep,
                             Index0, out OutputCount);
                            // Same rule for the second reference, driven by secondSignalType and
                            // the second child's own OutputCount.
                            if (OutputCount >= 2 && secondSignalType == 0)
                                signals[1] = OutputArray[1];
                            else
                                signals[1] = OutputArray[0];
                        }
                        // The single result goes into slot 0 of the array last returned by a
                        // recursive call, or of the initial two-slot array if neither input
                        // recursed.
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateSignalLast(signals, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1,
                        LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2);
                        return OutputArray;
                    }
                // Compares two lines. The first and second inputs each follow the
                // reference-or-projection rule, and a BuildOutputSeries array is added. Gen.Price
                // and Gen.Value3 go to CalculateAboveLine, where Above_Level uses Value2 instead.
                case TNewStudies.Above_Line:
                    {
                        float[] inSeriesA4, outSeriesA4, OutputCurveA4;
                        inSeriesA4 = null;
                        outSeriesA4 = null;
                        OutputCurveA4 = null;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            inSeriesA4 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            inSeriesA4 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        // The first line is already held in inSeriesA4, so the second recursive
                        // call may replace OutputArray without losing it. Both children are
                        // computed separately, even when both inputs name the same sub-study.
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 - waitStep,
                             Index0, out OutputCount);
                            outSeriesA4 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input2];
                        }
                        else
                        {
                            outSeriesA4 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2);
                        }
                        // The output curve is built after both inputs, for this sub-study's
                        // OutputType, and is the last array passed to the calculation.
                        OutputCurveA4 = BuildOutputSeries(LoadDefRec, i, Index0, LoadDefRec.SubStudies[i].SubStudy.OutputType);
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateAboveLine(LoadDefRec.SubStudies[i].SubStudy.Gen.Price,
                        LoadDefRec.SubStudies[i].SubStudy.Gen.Value3,
                        inSeriesA4, outSeriesA4, OutputCurveA4);
                        return OutputArray;
                    }
                // Mirror of Above_Line, calling CalculateBelowLine with Gen.Price, Gen.Value3, two
                // input lines and one BuildOutputSeries array in the same order.
                case TNewStudies.Below_Line:
                    {
                        float[] inSeriesA5, outSeriesA5, OutputCurveA5;
                        inSeriesA5 = null;
                        outSeriesA5 = null;
                        OutputCurveA5 = null;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            inSeriesA5 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            inSeriesA5 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        // As in Above_Line, the first line survives in inSeriesA5 when this call
                        // reassigns OutputArray.
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 - waitStep,
                            Index0, out OutputCount);
                            outSeriesA5 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input2];
                        }
                        else
                        {
                            outSeriesA5 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2);
                        }
                        OutputCurveA5 = BuildOutputSeries(LoadDefRec, i, Index0, LoadDefRec.SubStudies[i].SubStudy.OutputType);
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateBelowLine(LoadDefRec.SubStudies[i].SubStudy.Gen.Price,
                        LoadDefRec.SubStudies[i].SubStudy.Gen.Value3,
                        inSeriesA5, outSeriesA5, OutputCurveA5);
                        return OutputArray;
                    }
                // The line input comes from Input2; Input1 is not read in this case. The volume
                // column of the chart records goes with it to CalculateVolumeAboveLine. Gen.Price,
                // Gen.Value3 and a BuildOutputSeries array are passed as well.
                case TNewStudies.Cummulative_Volume_Above_Line:
                    {
                        // One long per chart record, in record order, from each record's Vol. The
                        // array has as many entries as DataArray, matching bar for bar any other
                        // column built from the same records.
                        long[] VolumeArray = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => (long)cr.Vol).ToArray<long>();
                        float[] inSeriesA6, OutputCurveA6;
                        inSeriesA6 = null;
                        OutputCurveA6 = null;
                        // Input2 follows the usual reference-or-projection rule, with
                        // SubInputRec.Input2 choosing the child line.
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 - waitStep,
                             Index0, out OutputCount);
                            inSeriesA6 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input2];
                        }
                        else
                        {
                            inSeriesA6 = ProjectSeriesValues(LoadDefRec, i, Index0,
                           LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2);
                        }
                        OutputCurveA6 = BuildOutputSeries(LoadDefRec, i, Index0, LoadDefRec.SubStudies[i].SubStudy.OutputType);
                        OutputCount = 1;
                        // The argument order is price setting, Value3 setting, volumes, line,
                        // output curve; the volume array comes before the input line.
                        OutputArray[0] = Studies.CalculateVolumeAboveLine(LoadDefRec.SubStudies[i].SubStudy.Gen.Price,
                         LoadDefRec.SubStudies[i].SubStudy.Gen.Value3, VolumeArray, inSeriesA6, OutputCurveA6);
                        return OutputArray;
                    }
                // Same layout as the Above volume case. Input2 supplies the line and the volume
                // column is rebuilt from DataArray. CalculateVolumeBelowLine receives Gen.Price,
                // Gen.Value3, volume, line and output series in that order.
                case TNewStudies.Cummulative_Volume_Below_Line:
                    {
                        // A fresh volume array, one long per chart record, built in its own pass
                        // over DataArray.
                        long[] array = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => (long)cr.Vol).ToArray<long>();
                        float[] array2 = null;
                        float[] array4 = null;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 - waitStep,
                             Index0, out OutputCount);
                            array2 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input2];
                        }
                        else
                        {
                            array2 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2);
                        }
                        array4 = BuildOutputSeries(LoadDefRec, i, Index0, LoadDefRec.SubStudies[i].SubStudy.OutputType);
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateVolumeBelowLine(LoadDefRec.SubStudies[i].SubStudy.Gen.Price,
                            LoadDefRec.SubStudies[i].SubStudy.Gen.Value3, array, array2, array4);
                        return OutputArray;
                    }
                // One input line with a BuildOutputSeries array. CalculateBinaryOperations takes
                // Gen.Value2 before Gen.Price, the reverse of the level cases, so that order must
                // be kept when editing either side.
                case TNewStudies.Binary_Operations:
                    {
                        float[] inSeriesA7, outSeriesA7;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                               Index0, out OutputCount);
                            inSeriesA7 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            inSeriesA7 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        // The output series comes from the same BuildOutputSeries call the level
                        // cases use, for this sub-study's OutputType.
                        outSeriesA7 = BuildOutputSeries(LoadDefRec, i, Index0, LoadDefRec.SubStudies[i].SubStudy.OutputType);
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateBinaryOperations(
                        LoadDefRec.SubStudies[i].SubStudy.Gen.Value2, LoadDefRec.SubStudies[i].SubStudy.Gen.Price,
                        inSeriesA7,
                        outSeriesA7);
                        return OutputArray;
                    }
                // Takes one input line and no settings; CalculateCarryForRate receives only that
                // line and its result fills slot 0.
                case TNewStudies.Carry_For_Rate:
                    {
                        float[] inSeriesA8;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                              Index0, out OutputCount);
                            inSeriesA8 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            inSeriesA8 = ProjectSeriesValues(LoadDefRec, i, Index0,
                             LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateCarryForRate(inSeriesA8);
                        return OutputArray;
                    }
                // One input line, one BuildOutputSeries array and the level Per.OB2. The level
                // comes from the Per group here, not from Gen as in Above_Level.
                case TNewStudies.Cut_Level_Down:
                    {
                        float[] inSeriesA;
                        float[] outSeriesA;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            inSeriesA = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            inSeriesA = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        outSeriesA = BuildOutputSeries(LoadDefRec, i, Index0, LoadDefRec.SubStudies[i].SubStudy.OutputType);
                        OutputCount = 1;
                        // Per.OB2 is passed first, then the input line, then the output series.
                        OutputArray[0] = Studies.CalculateCutLevelDown(LoadDefRec.SubStudies[i].SubStudy.Per.OB2,
                          inSeriesA,
                          outSeriesA);
                        return OutputArray;
                    }
                // Same gathering as Cut_Level_Down. CalculateCutLevelUp gets Per.OB2, the input
                // line and the output series in that order, and returns one line.
                case TNewStudies.Cut_Level_Up:
                    {
                        float[] inSeriesA9; float[] outSeriesA9;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            inSeriesA9 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            inSeriesA9 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        outSeriesA9 = BuildOutputSeries(LoadDefRec, i, Index0, LoadDefRec.SubStudies[i].SubStudy.OutputType);
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateCutLevelUp(LoadDefRec.SubStudies[i].SubStudy.Per.OB2,
                          inSeriesA9,
                          outSeriesA9);
                        return OutputArray;
                    }
                // Two input lines and a BuildOutputSeries array, with no numeric setting.
                // CalculateCutLineDown receives the first input, the second input and the output
                // series in that order.
                case TNewStudies.Cut_Line_Down:
                    {
                        float[] inSeriesA10;
                        float[] inSeriesB10;
                        float[] outSeriesA10;
                        inSeriesA10 = null;
                        inSeriesB10 = null;
                        outSeriesA10 = null;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            inSeriesA10 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            inSeriesA10 = ProjectSeriesValues(LoadDefRec, i, Index0, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        // The second input is gathered independently of the first; inSeriesA10
                        // keeps the first line if this call reassigns OutputArray.
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 - waitStep,
                            Index0, out OutputCount);
                            inSeriesB10 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input2];
                        }
                        else
                        {
                            inSeriesB10 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2);
                        }
                        outSeriesA10 = BuildOutputSeries(LoadDefRec, i, Index0, LoadDefRec.SubStudies[i].SubStudy.OutputType);
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateCutLineDown(inSeriesA10,
                         inSeriesB10,
                         outSeriesA10);
                        return OutputArray;
                    }
                // Mirror of Cut_Line_Down, with CalculateCutLineUp receiving the first input, the
                // second input and a BuildOutputSeries array. Swapping Input1 and Input2 in the
                // definition swaps the first two arguments.
                case TNewStudies.Cut_Line_Up:
                    {
                        float[] inSeriesA11; float[] inSeriesB11; float[] outSeriesA11;
                        inSeriesA11 = null;
                        inSeriesB11 = null;
                        outSeriesA11 = null;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                            Index0, out OutputCount);
                            inSeriesA11 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            inSeriesA11 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 - waitStep,
                             Index0, out OutputCount);
                            inSeriesB11 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input2];
                        }
                        else
                        {
                            inSeriesB11 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2);
                        }
                        outSeriesA11 = BuildOutputSeries(LoadDefRec, i, Index0, LoadDefRec.SubStudies[i].SubStudy.OutputType);
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateCutLineUp(inSeriesA11,
                         inSeriesB11,
                         outSeriesA11);
                        return OutputArray;
                    }
                // Two input lines plus a BuildOutputSeries array go to CalculateEqualOfLines. Like
                // the cut-line cases it takes no numeric setting, and the result is one line.
                case TNewStudies.Equal_Of_Lines:
                    {
                        float[] inSeriesA12, inSeriesB12, outSeriesA12;
                        inSeriesA12 = null;
                        inSeriesB12 = null;
                        outSeriesA12 = null;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                            Index0, out OutputCount);
                            inSeriesA12 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            inSeriesA12 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 - waitStep,
                             Index0, out OutputCount);
                            inSeriesB12 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input2];
                        }
                        else
                        {
                            inSeriesB12 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2);
                        }
                        outSeriesA12 = BuildOutputSeries(LoadDefRec, i, Index0, LoadDefRec.SubStudies[i].SubStudy.OutputType);
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateEqualOfLines(inSeriesA12,
                             inSeriesB12,
                            outSeriesA12);
                        return OutputArray;
                    }
                // Two input lines with no output series and no settings. CalculateHighestOfLines
                // receives both lines and returns one line, which fills slot 0.
                case TNewStudies.Highest_Of_Lines:
                    {
                        float[] inSeriesA13;
                        float[] inSeriesB13;
                        inSeriesA13 = null;
                        inSeriesB13 = null;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                               Index0, out OutputCount);
                            inSeriesA13 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            inSeriesA13 = ProjectSeriesValues(LoadDefRec, i, Index0,
                             LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        // The second line is gathered after the first, which stays referenced by
                        // inSeriesA13 across this call.
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 - waitStep,
                           Index0, out OutputCount);
                            inSeriesB13 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input2];
                        }
                        else
                        {
                            inSeriesB13 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2);
                        }
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateHighestOfLines(inSeriesA13,
                        inSeriesB13);
                        return OutputArray;
                    }
                // Mirror of Highest_Of_Lines, passing the two gathered lines to
                // CalculateLowestOfLines with no output series or settings.
                case TNewStudies.Lowest_Of_Lines:
                    {
                        float[] inSeriesA14; float[] inSeriesB14;
                        inSeriesA14 = null;
                        inSeriesB14 = null;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            inSeriesA14 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            inSeriesA14 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 - waitStep,
                            Index0, out OutputCount);
                            inSeriesB14 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input2];
                        }
                        else
                        {
                            inSeriesB14 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2);
                        }
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateLowestOfLines(inSeriesA14,
                        inSeriesB14);
                        return OutputArray;
                    }
                // Two input lines, first then second, handed to CalculateDiffOfLines. Swapping
                // Input1 and Input2 in the definition swaps the argument order and so the result.
                case TNewStudies.Diff_Of_Lines:
                    {
                        float[] inSeriesA15; float[] inSeriesB15;
                        inSeriesA15 = null;
                        inSeriesB15 = null;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            inSeriesA15 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            inSeriesA15 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 - waitStep,
                             Index0, out OutputCount);
                            inSeriesB15 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input2];
                        }
                        else
                        {
                            inSeriesB15 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2);
                        }
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateDiffOfLines(inSeriesA15,
                        inSeriesB15);
                        return OutputArray;
                    }
                // One input line and the amount in Per.Value2. CalculateMoveDown takes the amount
                // before the line and returns one line.
                case TNewStudies.Function_Move_Down_By:
                    {
                        float[] inSeriesA16;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            inSeriesA16 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            inSeriesA16 = ProjectSeriesValues(LoadDefRec, i, Index0,
                             LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateMoveDown(LoadDefRec.SubStudies[i].SubStudy.Per.Value2,
                            inSeriesA16);
                        return OutputArray;
                    }
                // Mirror of Function_Move_Down_By. The amount comes from Per.Value2, passed before
                // the line to CalculateMoveUp.
                case TNewStudies.Function_Move_Up_By:
                    {
                        float[] inSeriesA17;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            inSeriesA17 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            inSeriesA17 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateMoveUp(LoadDefRec.SubStudies[i].SubStudy.Per.Value2,
                          inSeriesA17);
                        return OutputArray;
                    }
                // Two input lines go to CalculatePercentChangeOfLine, preceded by Per.Value4 and
                // then Per.Value2. The higher-numbered field comes first, so that order must be
                // kept.
                case TNewStudies.Change_Of_Line:
                    {
                        float[] inSeriesA18; float[] inSeriesB18;
                        inSeriesA18 = null;
                        inSeriesB18 = null;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                              Index0, out OutputCount);
                            inSeriesA18 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            inSeriesA18 = ProjectSeriesValues(LoadDefRec, i, Index0,
                             LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 - waitStep,
                             Index0, out OutputCount);
                            inSeriesB18 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input2];
                        }
                        else
                        {
                            inSeriesB18 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2);
                        }
                        OutputCount = 1;
                        // The first line is inSeriesA18 from Input1 and the second inSeriesB18
                        // from Input2, in that argument order.
                        OutputArray[0] = Studies.CalculatePercentChangeOfLine(
                            LoadDefRec.SubStudies[i].SubStudy.Per.Value4, LoadDefRec.SubStudies[i].SubStudy.Per.Value2,
                             inSeriesA18,
                             inSeriesB18);
                        return OutputArray;
                    }
                // Two input lines with no settings; CalculateRatioOfLines receives the Input1 line
                // first and the Input2 line second, so swapping the definition's inputs swaps the
                // operands.
                case TNewStudies.Ratio_Of_Lines:
                    {
                        float[] inSeriesA19; float[] inSeriesB19;
                        inSeriesA19 = null;
                        inSeriesB19 = null;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            inSeriesA19 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            inSeriesA19 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 - waitStep,
                           Index0, out OutputCount);
                            inSeriesB19 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input2];
                        }
                        else
                        {
                            inSeriesB19 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2);
                        }
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateRatioOfLines(inSeriesA19,
                         inSeriesB19);
                        return OutputArray;
                    }
                // One input line with two SMA settings, AvgPeriod and InputLine, passed in that
                // order ahead of the line to CalculateRangeHighest.
                case TNewStudies.Range_Highest:
                    {
                        float[] inSeriesA20;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            inSeriesA20 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            inSeriesA20 = ProjectSeriesValues(LoadDefRec, i, Index0,
                             LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateRangeHighest(LoadDefRec.SubStudies[i].SubStudy.SMA.AvgPeriod,
                        LoadDefRec.SubStudies[i].SubStudy.SMA.InputLine,
                        inSeriesA20);
                        return OutputArray;
                    }
                // Mirror of Range_Highest, calling CalculateRangeLowest with SMA.AvgPeriod,
                // SMA.InputLine and the input line.
                case TNewStudies.Range_Lowest:
                    {
                        float[] inSeriesA21;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                              Index0, out OutputCount);
                            inSeriesA21 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            inSeriesA21 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateRangeLowest(LoadDefRec.SubStudies[i].SubStudy.SMA.AvgPeriod,
                        LoadDefRec.SubStudies[i].SubStudy.SMA.InputLine,
                        inSeriesA21);
                        return OutputArray;
                    }
                // Works on the volume column directly and reads no InputRec entry, so it never
                // recurses. SMA.AvgPeriod and SMA.InputLine go with the volumes to
                // CalculateRangeHighestQty.
                case TNewStudies.Range_Highest_Qty:
                    {
                        // One long per chart record from Vol, in record order.
                        long[] Out2 = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => (long)cr.Vol).ToArray<long>();
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateRangeHighestQty(LoadDefRec.SubStudies[i].SubStudy.SMA.AvgPeriod,
                        LoadDefRec.SubStudies[i].SubStudy.SMA.InputLine,
                        Out2);
                        return OutputArray;
                    }
                // Mirror of Range_Highest_Qty over the volume column, with
                // CalculateRangeLowestQty; it never recurses.
                case TNewStudies.Range_Lowest_Qty:
                    {
                        long[] Out3 = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => (long)cr.Vol).ToArray<long>();
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateRangeLowestQty(LoadDefRec.SubStudies[i].SubStudy.SMA.AvgPeriod,
                        LoadDefRec.SubStudies[i].SubStudy.SMA.InputLine,
                        Out3);
                        return OutputArray;
                    }
                // One input line and SMA.AvgPeriod. Unlike Range_Highest, SMA.InputLine is not
                // passed; CalculateRangeUpCount gets the period and the line.
                case TNewStudies.Range_Up_Count:
                    {
                        float[] inSeriesA22;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            inSeriesA22 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            inSeriesA22 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateRangeUpCount(LoadDefRec.SubStudies[i].SubStudy.SMA.AvgPeriod,
                            inSeriesA22);
                        return OutputArray;
                    }
                // Mirror of Range_Up_Count: SMA.AvgPeriod and one input line go to
                // CalculateRangeDownCount.
                case TNewStudies.Range_Down_Count:
                    {
                        float[] inSeriesA23;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            inSeriesA23 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            inSeriesA23 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateRangeDownCount(LoadDefRec.SubStudies[i].SubStudy.SMA.AvgPeriod,
                         inSeriesA23);
                        return OutputArray;
                    }
                // One input line and SMA.AvgPeriod. The middle argument of
                // CalculateRangePrcntUpLow is the constant 0 rather than a setting, so no
                // definition field changes it.
                case TNewStudies.Range_Percent_Up_Low:
                    {
                        float[] inSeriesA24;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            inSeriesA24 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            inSeriesA24 = ProjectSeriesValues(LoadDefRec, i, Index0,
                           LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateRangePrcntUpLow(LoadDefRec.SubStudies[i].SubStudy.SMA.AvgPeriod,
                           0,
                           inSeriesA24);
                        return OutputArray;
                    }
                // Mirror of Range_Percent_Up_Low, with SMA.AvgPeriod, the constant 0 and the input
                // line passed to CalculateRangePrcntDownHigh.
                case TNewStudies.Range_Percent_Down_High:
                    {
                        float[] inSeriesA25;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            inSeriesA25 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            inSeriesA25 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateRangePrcntDownHigh(LoadDefRec.SubStudies[i].SubStudy.SMA.AvgPeriod,
                           0,
                           inSeriesA25);
                        return OutputArray;
                    }
                // One input line and SMA.AvgPeriod, with the constant 0 as the middle argument to
                // CalculatePeriodPercentRange, as in the two range-percent cases before it.
                case TNewStudies.Range_Percent:
                    {
                        float[] inSeriesA26;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            inSeriesA26 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            inSeriesA26 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculatePeriodPercentRange(LoadDefRec.SubStudies[i].SubStudy.SMA.AvgPeriod,
                       0,
                       inSeriesA26);
                        return OutputArray;
                    }
                // Compares two lines and returns two lines. Gen.Single1, the first and second
                // input lines and the count 2 go to CalculateSignalCrossover, whose result
                // replaces OutputArray entirely.
                case TNewStudies.Signal_Crossover:
                    {
                        float[] firstLine;
                        float[] secondLine;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            firstLine = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            firstLine = ProjectSeriesValues(LoadDefRec, i, Index0, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                            OutputArray[0] = firstLine;
                        }
                        // firstLine keeps its array when this call reassigns OutputArray, so both
                        // lines reach the calculation.
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 - waitStep,
                             Index0, out OutputCount);
                            secondLine = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input2];
                        }
                        else
                        {
                            secondLine = ProjectSeriesValues(LoadDefRec, i, Index0, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2);
                            OutputArray[0] = secondLine;
                        }
                        // The count is set before the call because the same value is passed in as
                        // the last argument.
                        OutputCount = 2;
                        OutputArray = Studies.CalculateSignalCrossover(LoadDefRec.SubStudies[i].SubStudy.Gen.Single1,
                        firstLine,
                        secondLine,
                        OutputCount);
                        return OutputArray;
                    }
                // Combines one input line with the high, low and close columns. The Stoch settings
                // DType, DPeriod, KPeriod and OB2 are passed in that order, then the three
                // columns, the input line and the line count 2.
                case TNewStudies.Average_True_Range_Band:
                    {
                        float[] inSeriesA27;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            inSeriesA27 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            inSeriesA27 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        // Each column is built in its own pass over DataArray, so all three have
                        // one entry per chart record in the same order.
                        float[] High = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.High).ToArray<float>();
                        float[] Low = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.Low).ToArray<float>();
                        float[] Close = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.Close).ToArray<float>();
                        // Set before the call because the count 2 is also an argument; the result
                        // replaces OutputArray.
                        OutputCount = 2;
                        OutputArray = Studies.CalculateATRBand(
                        LoadDefRec.SubStudies[i].SubStudy.Stoch.DType,
                         LoadDefRec.SubStudies[i].SubStudy.Stoch.DPeriod,
                         LoadDefRec.SubStudies[i].SubStudy.Stoch.KPeriod,
                         LoadDefRec.SubStudies[i].SubStudy.Stoch.OB2,
                        High, Low, Close,
                          inSeriesA27, OutputCount);
                        return OutputArray;
                    }
                // One input line and four Stoch settings: DType, DPeriod, KPeriod and KSlow.
                // CalculateAverageBand returns the two band lines, which replace OutputArray.
                case TNewStudies.Average_Band:
                    {
                        float[] inSeriesA28;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                           Index0, out OutputCount);
                            inSeriesA28 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            inSeriesA28 = ProjectSeriesValues(LoadDefRec, i, Index0,
                             LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        OutputCount = 2;
                        OutputArray = Studies.CalculateAverageBand(
                        LoadDefRec.SubStudies[i].SubStudy.Stoch.DType,
                        LoadDefRec.SubStudies[i].SubStudy.Stoch.DPeriod,
                        LoadDefRec.SubStudies[i].SubStudy.Stoch.KPeriod,
                        LoadDefRec.SubStudies[i].SubStudy.Stoch.KSlow,
                        inSeriesA28);
                        return OutputArray;
                    }
                // One input line with the BBand settings AvgPeriodType, AvgPeriod and StdDev. The
                // three-line result replaces OutputArray, so no slot from a child's array
                // survives.
                case TNewStudies.Bollinger_Band:
                    {
                        float[] series7;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                            Index0, out OutputCount);
                            series7 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            series7 = ProjectSeriesValues(LoadDefRec, i, Index0,
                             LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        OutputCount = 3;
                        OutputArray = Studies.CalculateBollingerBand(
                        LoadDefRec.SubStudies[i].SubStudy.BBand.AvgPeriodType,
                       LoadDefRec.SubStudies[i].SubStudy.BBand.AvgPeriod,
                       LoadDefRec.SubStudies[i].SubStudy.BBand.StdDev,
                        series7);
                        return OutputArray;
                    }
                // Same input and BBand settings as Bollinger_Band, but CalculateBandPercentage
                // returns a single line, stored in slot 0.
                case TNewStudies.Bollinger_Band_Percentage:
                    {
                        float[] series8;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            series8 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            series8 = ProjectSeriesValues(LoadDefRec, i, Index0,
                             LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateBandPercentage(
                        LoadDefRec.SubStudies[i].SubStudy.BBand.AvgPeriodType,
                        LoadDefRec.SubStudies[i].SubStudy.BBand.AvgPeriod,
                        LoadDefRec.SubStudies[i].SubStudy.BBand.StdDev,
                         series8);
                        return OutputArray;
                    }
                case TNewStudies.High_Low_Band:
                    {
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            float[] inSeriesA30 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            ProjectSeriesValues(LoadDefRec, i, Index0,
                             LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        // The band is built from the high and low columns of the chart records,
                        // one entry per record.
                        float[] high = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.High).ToArray<float>();
                        float[] low = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.Low).ToArray<float>();
                        OutputCount = 2;
                        // CalculateHighLowBand receives Gen.Value3 and the two columns and returns
                        // two lines, which replace OutputArray.
                        OutputArray = Studies.CalculateHighLowBand(
                       LoadDefRec.SubStudies[i].SubStudy.Gen.Value3,
                       high, low);
                        return OutputArray;
                    }
                // Three input lines, from Input1 to Input3, are gathered independently and passed
                // as bs, bc and bu. Gen.Period and Gen.Value1 to Value3 are passed ahead of them.
                // The result has three lines and replaces OutputArray.
                case TNewStudies.Keltner_Channel:
                    {
                        float[] bs, bc, bu;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            bs = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            bs = ProjectSeriesValues(LoadDefRec, i, Index0,
                             LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        // Each input is held in its own local, so the recursive calls for Input2
                        // and Input3 can reassign OutputArray without losing the earlier lines.
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 - waitStep,
                           Index0, out OutputCount);
                            bc = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input2];
                        }
                        else
                        {
                            bc = ProjectSeriesValues(LoadDefRec, i, Index0,
                             LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input3 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input3 - waitStep,
                             Index0, out OutputCount);
                            bu = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input3];
                        }
                        else
                        {
                            bu = ProjectSeriesValues(LoadDefRec, i, Index0,
                             LoadDefRec.SubStudies[i].SubStudy.InputRec.Input3);
                        }
                        OutputCount = 3;
                        OutputArray = Studies.CalculateKeltnerChannel(
                       LoadDefRec.SubStudies[i].SubStudy.Gen.Period,
                       LoadDefRec.SubStudies[i].SubStudy.Gen.Value1,
                       LoadDefRec.SubStudies[i].SubStudy.Gen.Value2,
                       LoadDefRec.SubStudies[i].SubStudy.Gen.Value3,
                        bs, bc, bu);
                        return OutputArray;
                    }
                // One input line. Only BBand.AvgPeriod and BBand.StdDev are passed; AvgPeriodType
                // is not used here. The three result lines replace OutputArray.
                case TNewStudies.Linear_Regression:
                    {
                        float[] regressionInput;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            regressionInput = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            regressionInput = ProjectSeriesValues(LoadDefRec, i, Index0,
                             LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        OutputCount = 3;
                        OutputArray = Studies.CalculateLinearRegression(LoadDefRec.SubStudies[i].SubStudy.BBand.AvgPeriod,
                        LoadDefRec.SubStudies[i].SubStudy.BBand.StdDev, regressionInput);
                        return OutputArray;
                    }
                // Three input lines, atr, clse and third, go to CalculateATRPercent after
                // Per.Value4. Each input follows the reference-or-projection rule on its own.
                case TNewStudies.ATR_Percent:
                    {
                        float[] atr = null; float[] clse = null; float[] third = null;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                          Index0, out OutputCount);
                            atr = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            atr = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 - waitStep, Index0, out OutputCount);
                            clse = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input2];
                        }
                        else
                        {
                            clse = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input3 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input3 - waitStep, Index0, out OutputCount);
                            third = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input3];
                        }
                        else
                        {
                            third = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input3);
                        }
                        // One line results; it goes into slot 0 of the array from the last
                        // recursive call, if any ran.
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateATRPercent(LoadDefRec.SubStudies[i].SubStudy.Per.Value4,
                        atr, clse, third);
                        return OutputArray;
                    }
                // One input line with the trade date of each chart record and the symbol's
                // DistinctTradeDate, with Gen.Value1 passed first. The dates are ints, one per
                // record, lined up with any column built from the same records.
                case TNewStudies.Days_High:
                    {
                        float[] inSeriesA31;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            inSeriesA31 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            inSeriesA31 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        // Dates are read after the input, in a fresh pass over DataArray.
                        int[] day = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.TradeDate).ToArray<int>();
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateDaysHigh(LoadDefRec.SubStudies[i].SubStudy.Gen.Value1,
                        inSeriesA31, day, LoadDefRec.ScripInfo[Index0].DistinctTradeDate);
                        return OutputArray;
                    }
                // Mirror of Days_High, calling CalculateDaysLow with Gen.Value1, the input line,
                // each record's TradeDate and DistinctTradeDate.
                case TNewStudies.Days_Low:
                    {
                        float[] inSeriesA32;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                           Index0, out OutputCount);
                            inSeriesA32 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            inSeriesA32 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        int[] day1 = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.TradeDate).ToArray<int>();
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateDaysLow(LoadDefRec.SubStudies[i].SubStudy.Gen.Value1,
                       inSeriesA32, day1, LoadDefRec.ScripInfo[Index0].DistinctTradeDate);
                        return OutputArray;
                    }
                // Cached case: the result is kept in valueMatrix[0] and reused while this
                // sub-study's isComputed flag is set. A fresh computation combines the chart highs
                // with end-of-day highs when ChartPeriod is '7', and with the chart highs
                // themselves otherwise.
                case TNewStudies.All_Time_High:
                    {
                        OutputCount = 1;
                        // A cache hit returns a new copy of valueMatrix[0]. A caller that changes
                        // the returned line in place, as the signal cases do, leaves the cache as
                        // it was.
                        if (LoadDefRec.SubStudies[i].isComputed)
                        {
                            OutputArray[0] = new float[valueMatrix[0].Length];
                            Array.Copy(valueMatrix[0], OutputArray[0], valueMatrix[0].Length);
                            OutputCount = 1;
                            return OutputArray;
                        }
                        if (LoadDefRec.ChartPeriod == '7')
                        {
                            // Starts empty and is filled only while isActive is set. A call that
                            // finds isActive cleared passes zero-length EOD arrays to the
                            // calculation.
                            TEODDataReplyRecord[] eo4key = new TEODDataReplyRecord[0];
                            if (isActive)
                            {
                                // ReadEodRecords is keyed by the symbol's CurExch and CurCode.
                                // isActive is cleared right after, and All_Time_Low tests the same
                                // field. Whichever of the two runs first on this path gets the EOD
                                // records; the other gets empty arrays until isActive is set
                                // again.
                                eo4key = ReadEodRecords(LoadDefRec.ScripInfo[Index0].CurExch, LoadDefRec.ScripInfo[Index0].CurCode);
                                isActive = false;
                            }
                            int EODlength = eo4key.Length;
                            float[] ATHPrice = new float[EODlength];
                            int[] ATHTime = new int[EODlength];
                            // Copies each EOD record's high and trade date into parallel arrays.
                            // With 250 records both have 250 entries; with none both are empty and
                            // the loop does nothing.
                            for (int cn = 0; cn < EODlength; cn++)
                            {
                                ATHPrice[cn] = eo4key[cn].High;
                                ATHTime[cn] = eo4key[cn].TradeDate;
                            }
                            // The chart's own highs and dates are built after the EOD arrays, one
                            // entry per chart record, and passed as the second pair.
                            float[] arrayHigh = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.High).ToArray<float>();
                            int[] arrayTD = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.TradeDate).ToArray<int>();
                            OutputArray[0] = Studies.CalculateAllTimeHigh(ATHPrice, ATHTime, arrayHigh, arrayTD);
                        }
                        else
                        {
                            float[] arrayHigh2 = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.High).ToArray<float>();
                            int[] arrayTD2 = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.TradeDate).ToArray<int>();
                            // Outside the '7' path, the chart's own highs and dates serve as both
                            // the long-term and the current pair.
                            OutputArray[0] = Studies.CalculateAllTimeHigh(arrayHigh2, arrayTD2, arrayHigh2, arrayTD2);
                        }
                        // The cache gets its own copy, so later in-place edits to the returned
                        // line do not reach it.
                        valueMatrix[0] = new float[OutputArray[0].Length];
                        Array.Copy(OutputArray[0], valueMatrix[0], OutputArray[0].Length);
                        LoadDefRec.SubStudies[i].isComputed = true;
                        // valueMatrix[0] is shared with the other cached cases, so every sub-study
                        // with a different UID is marked stale. Sub-studies with the same UID keep
                        // their flag and will read this result.
                        for (int n = 0; n < LoadDefRec.SubStudies.Length; n++)
                        {
                            if (LoadDefRec.SubStudies[n].SubStudy.UID != (int)TNewStudies.All_Time_High)
                            {
                                LoadDefRec.SubStudies[n].isComputed = false;
                            }
                        }
                        return OutputArray;
                    }
                // Same caching and EOD handling as All_Time_High, but over lows and with
                // CalculateAllTimeLow. It writes the same valueMatrix[0] slot, and each of the two
                // cases marks the other stale when it stores a result.
                case TNewStudies.All_Time_Low:
                    {
                        OutputCount = 1;
                        // A hit returns a new copy of the cached line and skips the EOD read
                        // entirely.
                        if (LoadDefRec.SubStudies[i].isComputed)
                        {
                            OutputArray[0] = new float[valueMatrix[0].Length];
                            Array.Copy(valueMatrix[0], OutputArray[0], valueMatrix[0].Length);
                            OutputCount = 1;
                            return OutputArray;
                        }
                        if (LoadDefRec.ChartPeriod == '7')
                        {
                            TEODDataReplyRecord[] eo4key = new TEODDataReplyRecord[0];
                            if (isActive)
                            {
                                // Shares isActive with All_Time_High, so on the '7' path only the
                                // first of the two to run reads the EOD records.
                                eo4key = ReadEodRecords(LoadDefRec.ScripInfo[Index0].CurExch, LoadDefRec.ScripInfo[Index0].CurCode);
                                isActive = false;
                            }
                            int EODlength = eo4key.Length;
                            float[] ATLPrice = new float[EODlength];
                            int[] ATLTime = new int[EODlength];
                            // Parallel arrays of each EOD record's low and trade date; empty when
                            // no records were read.
                            for (int cn = 0; cn < EODlength; cn++)
                            {
                                ATLPrice[cn] = eo4key[cn].Low;
                                ATLTime[cn] = eo4key[cn].TradeDate;
                            }
                            float[] arrayLow = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.Low).ToArray<float>();
                            int[] arrayTD = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.TradeDate).ToArray<int>();
                            OutputArray[0] = Studies.CalculateAllTimeLow(ATLPrice, ATLTime, arrayLow, arrayTD);
                        }
                        else
                        {
                            float[] arrayLow2 = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.Low).ToArray<float>();
                            int[] arrayTD2 = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.TradeDate).ToArray<int>();
                            // Without EOD data the chart's lows and dates are passed twice, as the
                            // long-term and the current pair.
                            OutputArray[0] = Studies.CalculateAllTimeLow(arrayLow2, arrayTD2, arrayLow2, arrayTD2);
                        }
                        valueMatrix[0] = new float[OutputArray[0].Length];
                        Array.Copy(OutputArray[0], valueMatrix[0], OutputArray[0].Length);
                        LoadDefRec.SubStudies[i].isComputed = true;
                        // Only All_Time_Low entries keep their flag after this store; all other
                        // cached cases must recompute before reading valueMatrix[0].
                        for (int n = 0; n < LoadDefRec.SubStudies.Length; n++)
                        {
                            if (LoadDefRec.SubStudies[n].SubStudy.UID != (int)TNewStudies.All_Time_Low)
                            {
                                LoadDefRec.SubStudies[n].isComputed = false;
                            }
                        }
                        return OutputArray;
                    }
                // Uses the volume and trade-date columns directly, with Gen.Value1 and
                // DistinctTradeDate. It reads no input, so it never recurses.
                case TNewStudies.Days_High_Volume:
                    {
                        long[] Volume2 = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => (long)cr.Vol).ToArray<long>();
                        int[] day2 = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.TradeDate).ToArray<int>();
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateDaysHighVolume(LoadDefRec.SubStudies[i].SubStudy.Gen.Value1,
                        Volume2, day2, LoadDefRec.ScripInfo[Index0].DistinctTradeDate);
                        return OutputArray;
                    }
                // Mirror of Days_High_Volume, calling CalculateDaysLowVolume with Gen.Value1, the
                // volume and date columns and DistinctTradeDate.
                case TNewStudies.Days_Low_Volume:
                    {
                        long[] Volume3 = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => (long)cr.Vol).ToArray<long>();
                        int[] day3 = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.TradeDate).ToArray<int>();
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateDaysLowVolume(LoadDefRec.SubStudies[i].SubStudy.Gen.Value1,
                        Volume3, day3, LoadDefRec.ScripInfo[Index0].DistinctTradeDate);
                        return OutputArray;
                    }
                // One input line filtered by time. Gen.Value1 and Gen.Value2 are passed first,
                // then the line, each record's TradeDate and DistinctTradeDate.
                case TNewStudies.Is_Valid_Time_Range:
                    {
                        float[] inSeriesA34;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            inSeriesA34 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            inSeriesA34 = ProjectSeriesValues(LoadDefRec, i, Index0,
                             LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        int[] time1 = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.TradeDate).ToArray<int>();
                        OutputCount = 1;
                        OutputArray[0] = Studies.IsValidTimeRange(LoadDefRec.SubStudies[i].SubStudy.Gen.Value1,
                        LoadDefRec.SubStudies[i].SubStudy.Gen.Value2,
                        inSeriesA34, time1, LoadDefRec.ScripInfo[Index0].DistinctTradeDate);
                        return OutputArray;
                    }
                // Same arguments as Is_Valid_Time_Range, in the same order, passed to
                // IgnoreValueBetween: Gen.Value1, Gen.Value2, the input line, trade dates and
                // DistinctTradeDate.
                case TNewStudies.Ignore_Value_Between:
                    {
                        float[] inSeriesA35;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            inSeriesA35 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            inSeriesA35 = ProjectSeriesValues(LoadDefRec, i, Index0,
                             LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        int[] time2 = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.TradeDate).ToArray<int>();
                        OutputCount = 1;
                        OutputArray[0] = Studies.IgnoreValueBetween(LoadDefRec.SubStudies[i].SubStudy.Gen.Value1,
                        LoadDefRec.SubStudies[i].SubStudy.Gen.Value2,
                        inSeriesA35, time2, LoadDefRec.ScripInfo[Index0].DistinctTradeDate);
                        return OutputArray;
                    }
                // Same call as Is_Valid_Time_Range, but with the long volume column in place of an
                // input line, so the IsValidTimeRange overload taking a long array is used. No
                // input is read, so it never recurses.
                case TNewStudies.Is_Valid_Time_Range_Volume:
                    {
                        long[] Volume4 = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => (long)cr.Vol).ToArray<long>();
                        int[] time3 = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.TradeDate).ToArray<int>();
                        OutputCount = 1;
                        OutputArray[0] = Studies.IsValidTimeRange(LoadDefRec.SubStudies[i].SubStudy.Gen.Value1,
                        LoadDefRec.SubStudies[i].SubStudy.Gen.Value2,
                        Volume4, time3, LoadDefRec.ScripInfo[Index0].DistinctTradeDate);
                        return OutputArray;
                    }
                // Volume counterpart of Ignore_Value_Between. The long volume column replaces the
                // input line, selecting the long-array overload of IgnoreValueBetween.
                case TNewStudies.Ignore_Value_Between_Volume:
                    {
                        long[] Volume5 = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => (long)cr.Vol).ToArray<long>();
                        int[] time4 = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.TradeDate).ToArray<int>();
                        OutputCount = 1;
                        OutputArray[0] = Studies.IgnoreValueBetween(LoadDefRec.SubStudies[i].SubStudy.Gen.Value1,
                        LoadDefRec.SubStudies[i].SubStudy.Gen.Value2,
                        Volume5, time4, LoadDefRec.ScripInfo[Index0].DistinctTradeDate);
                        return OutputArray;
                    }
                // One input line and the sub-study's ShiftBy value, a direct field of SubStudy
                // rather than one of its setting groups, passed first to CalculateShiftOfLine.
                case TNewStudies.Shift_Of_Line:
                    {
                        float[] inSeriesX70;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            inSeriesX70 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            inSeriesX70 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateShiftOfLine(LoadDefRec.SubStudies[i].SubStudy.ShiftBy,
                       inSeriesX70);
                        return OutputArray;
                    }
                // Cached in valueMatrix[0] like the all-time cases, but computed only from the
                // chart's high, low and close columns. BBand.AvgPeriod, StdDev and InputLine are
                // passed, and the constant 2 is the last argument.
                case TNewStudies.Super_Trend_For_MO:
                    {
                        // A hit returns a copy of the cached line, and the count is set here
                        // because this path returns before the general assignment further down.
                        if (LoadDefRec.SubStudies[i].isComputed)
                        {
                            OutputArray[0] = new float[valueMatrix[0].Length];
                            Array.Copy(valueMatrix[0], OutputArray[0], valueMatrix[0].Length);
                            OutputCount = 1;
                            return OutputArray;
                        }
                        float[] arrayHighY = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.High).ToArray<float>();
                        float[] arrayLowY = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.Low).ToArray<float>();
                        float[] arrayCloseY = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.Close).ToArray<float>();
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateSuperTrendForMO(LoadDefRec.SubStudies[i].SubStudy.BBand.AvgPeriod,
                        LoadDefRec.SubStudies[i].SubStudy.BBand.StdDev, LoadDefRec.SubStudies[i].SubStudy.BBand.InputLine,
                         arrayHighY, arrayLowY, arrayCloseY, 2);
                        // This overwrites the shared cache slot. Every other sub-study is marked
                        // stale below, since its settings may differ.
                        valueMatrix[0] = new float[OutputArray[0].Length];
                        Array.Copy(OutputArray[0], valueMatrix[0], OutputArray[0].Length);
                        LoadDefRec.SubStudies[i].isComputed = true;
                        for (int n = 0; n < LoadDefRec.SubStudies.Length; n++)
                        {
                            // Clearing is by index, not by UID, so even other Super_Trend_For_MO
                            // entries must recompute before they can use the cache.
                            if (n != i)
                            {
                                LoadDefRec.SubStudies[n].isComputed = false;
                            }
                        }
                        return OutputArray;
                    }
                // Cached in valueMatrix[0] and computed from the high, low, close, volume and
                // trade-date columns. CalculateAvgTradedPriceIDay takes high, low, close, volume,
                // dates, which differs from the order the columns are built.
                case TNewStudies.Average_Traded_Price:
                    {
                        // A hit returns a fresh copy of valueMatrix[0] without reading the chart
                        // records.
                        if (LoadDefRec.SubStudies[i].isComputed)
                        {
                            OutputArray[0] = new float[valueMatrix[0].Length];
                            Array.Copy(valueMatrix[0], OutputArray[0], valueMatrix[0].Length);
                            OutputCount = 1;
                            return OutputArray;
                        }
                        int[] arrayTD4 = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.TradeDate).ToArray<int>();
                        long[] arrayVol = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => (long)cr.Vol).ToArray<long>();
                        float[] arrayHigh3 = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.High).ToArray<float>();
                        float[] arrayLow3 = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.Low).ToArray<float>();
                        float[] arrayClose3 = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.Close).ToArray<float>();
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateAvgTradedPriceIDay(arrayHigh3, arrayLow3, arrayClose3, arrayVol, arrayTD4);
                        valueMatrix[0] = new float[OutputArray[0].Length];
                        Array.Copy(OutputArray[0], valueMatrix[0], OutputArray[0].Length);
                        LoadDefRec.SubStudies[i].isComputed = true;
                        // Stale marking is by UID, as in the all-time cases, so other
                        // Average_Traded_Price entries keep their flag and reuse this result.
                        for (int n = 0; n < LoadDefRec.SubStudies.Length; n++)
                        {
                            if (LoadDefRec.SubStudies[n].SubStudy.UID != (int)TNewStudies.Average_Traded_Price)
                            {
                                LoadDefRec.SubStudies[n].isComputed = false;
                            }
                        }
                        return OutputArray;
                    }
                // Same columns and cache handling as Average_Traded_Price, with
                // CalculateVWAPForIntraDay. The two cases clear each other's flag because both
                // write valueMatrix[0].
                case TNewStudies.VWAP_For_Intraday:
                    {
                        if (LoadDefRec.SubStudies[i].isComputed)
                        {
                            OutputArray[0] = new float[valueMatrix[0].Length];
                            Array.Copy(valueMatrix[0], OutputArray[0], valueMatrix[0].Length);
                            OutputCount = 1;
                            return OutputArray;
                        }
                        float[] arrayHigh2 = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.High).ToArray<float>();
                        float[] arrayLow2 = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.Low).ToArray<float>();
                        float[] arrayClose = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.Close).ToArray<float>();
                        long[] arrayVolume = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => (long)cr.Vol).ToArray<long>();
                        int[] arrayTD3 = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.TradeDate).ToArray<int>();
                        OutputCount = 1;
                        // Argument order is high, low, close, volume, dates; the result is one
                        // line, copied into the cache below.
                        OutputArray[0] = Studies.CalculateVWAPForIntraDay(arrayHigh2, arrayLow2, arrayClose, arrayVolume, arrayTD3);
                        valueMatrix[0] = new float[OutputArray[0].Length];
                        Array.Copy(OutputArray[0], valueMatrix[0], OutputArray[0].Length);
                        LoadDefRec.SubStudies[i].isComputed = true;
                        for (int n = 0; n < LoadDefRec.SubStudies.Length; n++)
                        {
                            if (LoadDefRec.SubStudies[n].SubStudy.UID != (int)TNewStudies.VWAP_For_Intraday)
                            {
                                LoadDefRec.SubStudies[n].isComputed = false;
                            }
                        }
                        return OutputArray;
                    }
                // The only cached case here with two lines, held in valueMatrix[0] and
                // valueMatrix[1]. Gen.Single1, Gen.Single2, Gen.Value2 and Gen.Value1 are passed
                // in that order, then the high, low and close columns and the count 2.
                case TNewStudies.Super_Trend_Bsell_Separate:
                    {
                        // A hit copies both lines into the initial two-slot array. valueMatrix[1]
                        // is read back with no check because every other cached case clears this
                        // flag when it writes, so a set flag means both slots hold this
                        // sub-study's lines.
                        if (LoadDefRec.SubStudies[i].isComputed)
                        {
                            OutputArray[0] = new float[valueMatrix[0].Length];
                            OutputArray[1] = new float[valueMatrix[1].Length];
                            Array.Copy(valueMatrix[0], OutputArray[0], valueMatrix[0].Length);
                            Array.Copy(valueMatrix[1], OutputArray[1], valueMatrix[1].Length);
                            OutputCount = 2;
                            return OutputArray;
                        }
                        float[] arrayHigh4 = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.High).ToArray<float>();
                        float[] arrayLow4 = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.Low).ToArray<float>();
                        float[] arrayClose2 = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.Close).ToArray<float>();
                        OutputCount = 2;
                        OutputArray = Studies.CalculateSuperTrendBuySell(LoadDefRec.SubStudies[i].SubStudy.Gen.Single1,
                        LoadDefRec.SubStudies[i].SubStudy.Gen.Single2, LoadDefRec.SubStudies[i].SubStudy.Gen.Value2,
                        LoadDefRec.SubStudies[i].SubStudy.Gen.Value1, arrayHigh4, arrayLow4, arrayClose2,
                       OutputCount);
                        // Both lines are copied into the cache, each into a fresh array of its own
                        // length.
                        valueMatrix[0] = new float[OutputArray[0].Length];
                        valueMatrix[1] = new float[OutputArray[1].Length];
                        Array.Copy(OutputArray[0], valueMatrix[0], OutputArray[0].Length);
                        Array.Copy(OutputArray[1], valueMatrix[1], OutputArray[1].Length);
                        LoadDefRec.SubStudies[i].isComputed = true;
                        // Like Super_Trend_For_MO, clearing is by index, so only this one
                        // sub-study keeps a set flag afterwards.
                        for (int n = 0; n < LoadDefRec.SubStudies.Length; n++)
                        {
                            if (n != i)
                            {
                                LoadDefRec.SubStudies[n].isComputed = false;
                            }
                        }
                        return OutputArray;
                    }
                // One input line with SMA.AvgPeriod as its only setting, passed first to
                // CalculateLineMultiple; the result is one line.
                case TNewStudies.Line_Multiple:
                    {
                        float[] series3;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            series3 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            series3 = ProjectSeriesValues(LoadDefRec, i, Index0,
                             LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateLineMultiple(LoadDefRec.SubStudies[i].SubStudy.SMA.AvgPeriod,
                        series3);
                        return OutputArray;
                    }
                // Works on the volume column directly, with SMA.AvgPeriod; no input is read, so it
                // never recurses.
                case TNewStudies.Line_Multiple_Qty:
                    {
                        long[] Volume7 = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => (long)cr.Vol).ToArray<long>();
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateLineMultipleQty(LoadDefRec.SubStudies[i].SubStudy.SMA.AvgPeriod,
                        Volume7);
                        return OutputArray;
                    }
                // The volume column is built first, then one input line is gathered.
                // CalculateVolumeAdjustedMovingAverage receives SMA.AvgPeriod, the volumes and the
                // line in that order.
                case TNewStudies.Volume_Adjusted_Moving_Average:
                    {
                        long[] Volume8 = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => (long)cr.Vol).ToArray<long>();
                        float[] series4;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            series4 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            series4 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateVolumeAdjustedMovingAverage(LoadDefRec.SubStudies[i].SubStudy.SMA.AvgPeriod,
                         Volume8, series4);
                        return OutputArray;
                    }
                // One input line and SMA.AvgPeriod, passed to CalculateLineDivision; the result
                // fills slot 0.
                case TNewStudies.Line_Division:
                    {
                        float[] series5;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            series5 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            series5 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateLineDivision(LoadDefRec.SubStudies[i].SubStudy.SMA.AvgPeriod,
                        series5);
                        return OutputArray;
                    }
                // One input line and no settings; CalculateLineAbsolute receives only the line.
                case TNewStudies.Line_Absolute:
                    {
                        float[] series6;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            series6 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            series6 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateLineAbsolute(series6);
                        return OutputArray;
                    }
                // One input line and SMA.AvgPeriod, passed to CalculateLineAddition in that order.
                case TNewStudies.Line_Addition:
                    {
                        float[] series7;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            series7 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            series7 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateLineAddition(
                       LoadDefRec.SubStudies[i].SubStudy.SMA.AvgPeriod,
                       series7);
                        return OutputArray;
                    }
                // One input line with two Per settings, Value1 then Value2, ahead of the line in
                // the call to CalculateLineRaiseTo.
                case TNewStudies.Line_Raise_To:
                    {
                        float[] series8;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            series8 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            series8 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateLineRaiseTo(LoadDefRec.SubStudies[i].SubStudy.Per.Value1,
                        LoadDefRec.SubStudies[i].SubStudy.Per.Value2, series8);
                        return OutputArray;
                    }
                // One input line and SMA.AvgPeriod, passed to CalculateLineSubtraction; the result
                // is one line.
                case TNewStudies.Line_Subtraction:
                    {
                        float[] series9;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            series9 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            series9 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateLineSubtraction(LoadDefRec.SubStudies[i].SubStudy.SMA.AvgPeriod,
                        series9);
                        return OutputArray;
                    }
                // Two input lines and no settings. CalculateMulOfTwoLines receives the Input1 line
                // and then the Input2 line.
                case TNewStudies.Mul_Of_Two_Lines:
                    {
                        float[] series10, series11;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            series10 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            series10 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        // series10 keeps the first line if this call reassigns OutputArray.
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 - waitStep,
                             Index0, out OutputCount);
                            series11 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input2];
                        }
                        else
                        {
                            series11 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2);
                        }
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateMulOfTwoLines(series10,
                         series11);
                        return OutputArray;
                    }
                // One input line with Stoch.KPeriod as the setting, passed first to
                // CalculateLinePerformance.
                case TNewStudies.Line_Performance:
                    {
                        float[] series12;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            series12 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            series12 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateLinePerformance(LoadDefRec.SubStudies[i].SubStudy.Stoch.KPeriod,
                         series12);
                        return OutputArray;
                    }
                // Two input lines, each paired with its own setting. The call interleaves them as
                // first line, Gen.Single1, second line, Gen.Single2, so each Single belongs to the
                // line before it.
                case TNewStudies.Composite_Line:
                    {
                        float[] series14, series15;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            series14 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            series14 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 - waitStep,
                                 Index0, out OutputCount);
                            series15 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input2];
                        }
                        else
                        {
                            series15 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2);
                        }
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateCompositeLine(series14,
                        LoadDefRec.SubStudies[i].SubStudy.Gen.Single1, series15,
                         LoadDefRec.SubStudies[i].SubStudy.Gen.Single2);
                        return OutputArray;
                    }
                // One input line and Per.Value2, passed to CalculatePrcntOfLine ahead of the line.
                case TNewStudies.Prcnt_Of_Line:
                    {
                        float[] series16;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            series16 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            series16 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculatePrcntOfLine(LoadDefRec.SubStudies[i].SubStudy.Per.Value2,
                       series16);
                        return OutputArray;
                    }
                // One input line and no settings; CalculateCummSumOfLine receives only the line
                // and its result fills slot 0.
                case TNewStudies.Cumm_Sum_Of_Line:
                    {
                        float[] series17;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            series17 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            series17 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateCummSumOfLine(series17);
                        return OutputArray;
                    }
                // One input line and no settings, passed to CalculateCummAvgOfLine; the result is
                // one line.
                case TNewStudies.Cumm_Avg_Of_Line:
                    {
                        float[] series18;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            series18 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            series18 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateCummAvgOfLine(series18);
                        return OutputArray;
                    }
                // Two input lines and no settings. CalculateSumOfLines receives the Input1 line
                // first and the Input2 line second.
                case TNewStudies.Sum_Of_Lines:
                    {
                        float[] series19, series20;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            series19 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            series19 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 - waitStep,
                             Index0, out OutputCount);
                            series20 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input2];
                        }
                        else
                        {
                            series20 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2);
                        }
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateSumOfLines(series19,
                         series20);
                        return OutputArray;
                    }
                // Two input lines, returned as two lines. CalculateTwoLines' result replaces
                // OutputArray, so no child slot survives.
                case TNewStudies.Two_Lines:
                    {
                        float[] series21, series22;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            series21 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            series21 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 - waitStep,
                             Index0, out OutputCount);
                            series22 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input2];
                        }
                        else
                        {
                            series22 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2);
                        }
                        OutputCount = 2;
                        OutputArray = Studies.CalculateTwoLines(series21,
                         series22);
                        return OutputArray;
                    }
                // Ten inputs, taken from Per.Value1 to Per.Value10 rather than InputRec, each with
                // its line chosen by the matching SubInputRec entry. CalculateSumof10 gets
                // Per.count and the input array and returns one line.
                case TNewStudies.Sum_Of_Ten_Lines:
                    {
                        // All ten are assigned below, so the array has at least ten slots even
                        // when Per.count is smaller.
                        float[][] inFsries2 = new float[Math.Max(LoadDefRec.SubStudies[i].SubStudy.Per.count, 10)][];
                        // Per.Value1 follows the same rule as an InputRec entry: above idleLimit
                        // it names the sub-study at Per.Value1 minus waitStep, otherwise it goes
                        // to ProjectSeriesValues.
                        if (LoadDefRec.SubStudies[i].SubStudy.Per.Value1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.Per.Value1 - waitStep,
                            Index0, out OutputCount);
                            // The child line is picked by SubInputRec.Input1, pairing the Per
                            // value with the SubInputRec entry of the same number.
                            inFsries2[0] = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            inFsries2[0] = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.Per.Value1);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.Per.Value2 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.Per.Value2 - waitStep,
                           Index0, out OutputCount);
                            inFsries2[1] = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input2];
                        }
                        else
                        {
                            inFsries2[1] = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.Per.Value2);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.Per.Value3 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.Per.Value3 - waitStep,
                           Index0, out OutputCount);
                            inFsries2[2] = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input3];
                        }
                        else
                        {
                            inFsries2[2] = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.Per.Value3);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.Per.Value4 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.Per.Value4 - waitStep,
                          Index0, out OutputCount);
                            inFsries2[3] = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input4];
                        }
                        else
                        {
                            inFsries2[3] = ProjectSeriesValues(LoadDefRec, i, Index0,
                             LoadDefRec.SubStudies[i].SubStudy.Per.Value4);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.Per.Value5 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.Per.Value5 - waitStep,
                          Index0, out OutputCount);
                            inFsries2[4] = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input5];
                        }
                        else
                        {
                            inFsries2[4] = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.Per.Value5);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.Per.Value6 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.Per.Value6 - waitStep,
                          Index0, out OutputCount);
                            inFsries2[5] = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input6];
                        }
                        else
                        {
                            inFsries2[5] = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.Per.Value6);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.Per.Value7 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.Per.Value7 - waitStep,
                          Index0, out OutputCount);
                            inFsries2[6] = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input7];
                        }
                        else
                        {
                            inFsries2[6] = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.Per.Value7);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.Per.Value8 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.Per.Value8 - waitStep,
                            Index0, out OutputCount);
                            inFsries2[7] = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input8];
                        }
                        else
                        {
                            inFsries2[7] = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.Per.Value8);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.Per.Value9 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.Per.Value9 - waitStep,
                           Index0, out OutputCount);
                            inFsries2[8] = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input9];
                        }
                        else
                        {
                            inFsries2[8] = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.Per.Value9);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.Per.Value10 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.Per.Value10 - waitStep,
                            Index0, out OutputCount);
                            inFsries2[9] = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input10];
                        }
                        else
                        {
                            inFsries2[9] = ProjectSeriesValues(LoadDefRec, i, Index0,
                             LoadDefRec.SubStudies[i].SubStudy.Per.Value10);
                        }
                        OutputCount = 1;
                        // With Per.count 4, the array still has ten filled slots and 4 is passed
                        // as the count. With Per.count 12 it has twelve slots, the last two left
                        // null.
                        OutputArray[0] = Studies.CalculateSumof10(LoadDefRec.SubStudies[i].SubStudy.Per.count,
                       inFsries2);
                        return OutputArray;
                    }
                // Draws fixed levels against the close column. Six values from Gen.Single1 to
                // Gen.Single6 and the line count Gen.Value1 go to CalculateLevelLines. OutputCount
                // is taken from Gen.Value1 rather than fixed, so a Value1 of 3 reports three
                // lines.
                case TNewStudies.Level_Lines:
                    {
                        float[] array9 = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.Close).ToArray<float>();
                        // Always six slots, whatever Gen.Value1 says; the count is passed
                        // separately.
                        float[] series44 = new float[6];
                        series44[0] = LoadDefRec.SubStudies[i].SubStudy.Gen.Single1;
                        series44[1] = LoadDefRec.SubStudies[i].SubStudy.Gen.Single2;
                        series44[2] = LoadDefRec.SubStudies[i].SubStudy.Gen.Single3;
                        series44[3] = LoadDefRec.SubStudies[i].SubStudy.Gen.Single4;
                        series44[4] = LoadDefRec.SubStudies[i].SubStudy.Gen.Single5;
                        series44[5] = LoadDefRec.SubStudies[i].SubStudy.Gen.Single6;
                        OutputCount = LoadDefRec.SubStudies[i].SubStudy.Gen.Value1;
                        OutputArray = Studies.CalculateLevelLines(LoadDefRec.SubStudies[i].SubStudy.Gen.Value1, series44,
                            array9);
                        return OutputArray;
                    }
                // Same input layout and array size as Sum_Of_Ten_Lines.
                case TNewStudies.Max_Of_Ten_Lines:
                    {
                        // Slots follow Per.Value1 to Per.Value10, with the matching SubInputRec
                        // entries picking lines from referenced sub-studies.
                        float[][] inFsries3 = new float[Math.Max(LoadDefRec.SubStudies[i].SubStudy.Per.count, 10)][];
                        if (LoadDefRec.SubStudies[i].SubStudy.Per.Value1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.Per.Value1 - waitStep,
                            Index0, out OutputCount);
                            inFsries3[0] = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            inFsries3[0] = ProjectSeriesValues(LoadDefRec, i, Index0, LoadDefRec.SubStudies[i].SubStudy.Per.Value1);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.Per.Value2 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.Per.Value2 - waitStep,
                           Index0, out OutputCount);
                            inFsries3[1] = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input2];
                        }
                        else
                        {
                            inFsries3[1] = ProjectSeriesValues(LoadDefRec, i, Index0, LoadDefRec.SubStudies[i].SubStudy.Per.Value2);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.Per.Value3 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.Per.Value3 - waitStep,
                           Index0, out OutputCount);
                            inFsries3[2] = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input3];
                        }
                        else
                        {
                            inFsries3[2] = ProjectSeriesValues(LoadDefRec, i, Index0, LoadDefRec.SubStudies[i].SubStudy.Per.Value3);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.Per.Value4 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.Per.Value4 - waitStep,
                          Index0, out OutputCount);
                            inFsries3[3] = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input4];
                        }
                        else
                        {
                            inFsries3[3] = ProjectSeriesValues(LoadDefRec, i, Index0, LoadDefRec.SubStudies[i].SubStudy.Per.Value4);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.Per.Value5 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.Per.Value5 - waitStep,
                          Index0, out OutputCount);
                            inFsries3[4] = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input5];
                        }
                        else
                        {
                            inFsries3[4] = ProjectSeriesValues(LoadDefRec, i, Index0, LoadDefRec.SubStudies[i].SubStudy.Per.Value5);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.Per.Value6 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.Per.Value6 - waitStep,
                          Index0, out OutputCount);
                            inFsries3[5] = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input6];
                        }
                        else
                        {
                            inFsries3[5] = ProjectSeriesValues(LoadDefRec, i, Index0, LoadDefRec.SubStudies[i].SubStudy.Per.Value6);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.Per.Value7 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.Per.Value7 - waitStep,
                          Index0, out OutputCount);
                            inFsries3[6] = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input7];
                        }
                        else
                        {
                            inFsries3[6] = ProjectSeriesValues(LoadDefRec, i, Index0, LoadDefRec.SubStudies[i].SubStudy.Per.Value7);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.Per.Value8 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.Per.Value8 - waitStep,
                           Index0, out OutputCount);
                            inFsries3[7] = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input8];
                        }
                        else
                        {
                            inFsries3[7] = ProjectSeriesValues(LoadDefRec, i, Index0, LoadDefRec.SubStudies[i].SubStudy.Per.Value8);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.Per.Value9 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.Per.Value9 - waitStep,
                           Index0, out OutputCount);
                            inFsries3[8] = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input9];
                        }
                        else
                        {
                            inFsries3[8] = ProjectSeriesValues(LoadDefRec, i, Index0, LoadDefRec.SubStudies[i].SubStudy.Per.Value9);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.Per.Value10 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.Per.Value10 - waitStep,
                          Index0, out OutputCount);
                            inFsries3[9] = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input10];
                        }
                        else
                        {
                            inFsries3[9] = ProjectSeriesValues(LoadDefRec, i, Index0, LoadDefRec.SubStudies[i].SubStudy.Per.Value10);
                        }
                        OutputCount = 1;
                        // Per.count and the filled array go to CalculateMaxof10, which returns one
                        // line.
                        OutputArray[0] = Studies.CalculateMaxof10(LoadDefRec.SubStudies[i].SubStudy.Per.count,
                                inFsries3);
                        return OutputArray;
                    }
                // Same input layout and array size as Sum_Of_Ten_Lines.
                case TNewStudies.Min_Of_Ten_Lines:
                    {
                        // Ten slots at least, as in the sum and max cases, each filled from the
                        // Per value of the same number.
                        float[][] inFsries = new float[Math.Max(LoadDefRec.SubStudies[i].SubStudy.Per.count, 10)][];
                        if (LoadDefRec.SubStudies[i].SubStudy.Per.Value1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.Per.Value1 - waitStep,
                            Index0, out OutputCount);
                            inFsries[0] = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            inFsries[0] = ProjectSeriesValues(LoadDefRec, i, Index0, LoadDefRec.SubStudies[i].SubStudy.Per.Value1);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.Per.Value2 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.Per.Value2 - waitStep,
                           Index0, out OutputCount);
                            inFsries[1] = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input2];
                        }
                        else
                        {
                            inFsries[1] = ProjectSeriesValues(LoadDefRec, i, Index0, LoadDefRec.SubStudies[i].SubStudy.Per.Value2);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.Per.Value3 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.Per.Value3 - waitStep,
                           Index0, out OutputCount);
                            inFsries[2] = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input3];
                        }
                        else
                        {
                            inFsries[2] = ProjectSeriesValues(LoadDefRec, i, Index0, LoadDefRec.SubStudies[i].SubStudy.Per.Value3);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.Per.Value4 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.Per.Value4 - waitStep,
                          Index0, out OutputCount);
                            inFsries[3] = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input4];
                        }
                        else
                        {
                            inFsries[3] = ProjectSeriesValues(LoadDefRec, i, Index0, LoadDefRec.SubStudies[i].SubStudy.Per.Value4);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.Per.Value5 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.Per.Value5 - waitStep,
                          Index0, out OutputCount);
                            inFsries[4] = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input5];
                        }
                        else
                        {
                            inFsries[4] = ProjectSeriesValues(LoadDefRec, i, Index0, LoadDefRec.SubStudies[i].SubStudy.Per.Value5);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.Per.Value6 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.Per.Value6 - waitStep,
                          Index0, out OutputCount);
                            inFsries[5] = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input6];
                        }
                        else
                        {
                            inFsries[5] = ProjectSeriesValues(LoadDefRec, i, Index0, LoadDefRec.SubStudies[i].SubStudy.Per.Value6);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.Per.Value7 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.Per.Value7 - waitStep,
                          Index0, out OutputCount);
                            inFsries[6] = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input7];
                        }
                        else
                        {
                            inFsries[6] = ProjectSeriesValues(LoadDefRec, i, Index0, LoadDefRec.SubStudies[i].SubStudy.Per.Value7);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.Per.Value8 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.Per.Value8 - waitStep,
                           Index0, out OutputCount);
                            inFsries[7] = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input8];
                        }
                        else
                        {
                            inFsries[7] = ProjectSeriesValues(LoadDefRec, i, Index0, LoadDefRec.SubStudies[i].SubStudy.Per.Value8);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.Per.Value9 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.Per.Value9 - waitStep,
                           Index0, out OutputCount);
                            inFsries[8] = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input9];
                        }
                        else
                        {
                            inFsries[8] = ProjectSeriesValues(LoadDefRec, i, Index0, LoadDefRec.SubStudies[i].SubStudy.Per.Value9);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.Per.Value10 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.Per.Value10 - waitStep,
                          Index0, out OutputCount);
                            inFsries[9] = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input10];
                        }
                        else
                        {
                            inFsries[9] = ProjectSeriesValues(LoadDefRec, i, Index0, LoadDefRec.SubStudies[i].SubStudy.Per.Value10);
                        }
                        OutputCount = 1;
                        // Per.count and the array go to CalculateMinof10; the result is one line
                        // in slot 0.
                        OutputArray[0] = Studies.CalculateMinof10(LoadDefRec.SubStudies[i].SubStudy.Per.count,
                                inFsries);
                        return OutputArray;
                    }
                // Three input lines from Input1 to Input3 with Per.Value4. CalculateADX returns
                // three lines, which replace OutputArray.
                case TNewStudies.Avg_Directional_Movement:
                    {
                        float[] series37, series38, series39;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            series37 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            series37 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        // Each line is gathered into its own local, so later recursive calls
                        // cannot displace earlier lines.
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 - waitStep,
                          Index0, out OutputCount);
                            series38 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input2];
                        }
                        else
                        {
                            series38 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input3 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input3 - waitStep,
                           Index0, out OutputCount);
                            series39 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input3];
                        }
                        else
                        {
                            series39 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input3);
                        }
                        OutputCount = 3;
                        OutputArray = Studies.CalculateADX(LoadDefRec.SubStudies[i].SubStudy.Per.Value4,
                        series37, series38, series39);
                        return OutputArray;
                    }
                // Same three inputs and Per.Value4 as Avg_Directional_Movement, but CalculateADXR
                // returns one line, stored in slot 0.
                case TNewStudies.Directional_Movement_Index_Rating:
                    {
                        float[] series40, series41, series42;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            series40 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            series40 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 - waitStep,
                           Index0, out OutputCount);
                            series41 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input2];
                        }
                        else
                        {
                            series41 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input3 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input3 - waitStep,
                          Index0, out OutputCount);
                            series42 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input3];
                        }
                        else
                        {
                            series42 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input3);
                        }
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateADXR(LoadDefRec.SubStudies[i].SubStudy.Per.Value4,
                        series40, series41, series42);
                        return OutputArray;
                    }
                // Three input lines, each gathered independently, with Per.Value4. CalculateCCI
                // returns one line.
                case TNewStudies.Commodity_Channel_Index:
                    {
                        float[] series43, series44, series45;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            series43 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            series43 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 - waitStep,
                           Index0, out OutputCount);
                            series44 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input2];
                        }
                        else
                        {
                            series44 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input3 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input3 - waitStep,
                          Index0, out OutputCount);
                            series45 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input3];
                        }
                        else
                        {
                            series45 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input3);
                        }
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateCCI(LoadDefRec.SubStudies[i].SubStudy.Per.Value4,
                        series43, series44, series45);
                        return OutputArray;
                    }
                // One input line and the volume column. CalculateMulOfLinesWithQty receives the
                // line first and the volumes second.
                case TNewStudies.Mul_Of_Line_With_Qty:
                    {
                        float[] series46;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            series46 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            series46 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        // Volumes are built after the input, one long per chart record.
                        long[] Volume = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => (long)cr.Vol).ToArray<long>();
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateMulOfLinesWithQty(series46,
                         Volume);
                        return OutputArray;
                    }
                // Three input lines from Input1 to Input3 with Per.Value4 in front.
                // CalculateWilliamR returns one line.
                case TNewStudies.William_PercentR:
                    {
                        float[] series47, series48, series49;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                            Index0, out OutputCount);
                            series47 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            series47 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 - waitStep,
                           Index0, out OutputCount);
                            series48 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input2];
                        }
                        else
                        {
                            series48 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input3 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input3 - waitStep,
                          Index0, out OutputCount);
                            series49 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input3];
                        }
                        else
                        {
                            series49 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input3);
                        }
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateWilliamR(LoadDefRec.SubStudies[i].SubStudy.Per.Value4,
                        series47, series48, series49);
                        return OutputArray;
                    }
                // One input line and no settings; CalculateDMI receives only the line and returns
                // one line.
                case TNewStudies.Dynamic_Momentum_Index:
                    {
                        float[] series50;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            series50 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            series50 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateDMI(series50);
                        return OutputArray;
                    }
                // Reads high, low and close straight from the chart records into a three-slot
                // array; no input is looked up. Stoch.KPeriod, KSlow and DPeriod are passed in
                // that order before the array.
                case TNewStudies.Directional_Trend_Index:
                    {
                        float[][] input = new float[3][];
                        input[0] = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.High).ToArray<float>();
                        input[1] = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.Low).ToArray<float>();
                        input[2] = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.Close).ToArray<float>();
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateDTI(LoadDefRec.SubStudies[i].SubStudy.Stoch.KPeriod,
                        LoadDefRec.SubStudies[i].SubStudy.Stoch.KSlow, LoadDefRec.SubStudies[i].SubStudy.Stoch.DPeriod, input);
                        return OutputArray;
                    }
                // Fills four slots with open, high, low and close, in that order, from the chart
                // records. CalculateHeikinAshi returns four lines that replace OutputArray.
                case TNewStudies.Heikin_Ashi:
                    {
                        float[][] array10 = new float[4][];
                        array10[0] = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.Open).ToArray<float>();
                        array10[1] = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.High).ToArray<float>();
                        array10[2] = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.Low).ToArray<float>();
                        array10[3] = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.Close).ToArray<float>();
                        OutputCount = 4;
                        OutputArray = Studies.CalculateHeikinAshi(array10);
                        return OutputArray;
                    }
                // The five-slot array gets high, low and close in its first three slots.
                // Gen.Value1 to Gen.Value4 follow it into CalculateIchimokuCloud, and five lines
                // are reported.
                case TNewStudies.Ichimoku_Cloud:
                    {
                        float[][] allarray = new float[5][];
                        allarray[0] = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.High).ToArray<float>();
                        allarray[1] = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.Low).ToArray<float>();
                        allarray[2] = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.Close).ToArray<float>();
                        OutputCount = 5;
                        OutputArray = Studies.CalculateIchimokuCloud(allarray,
                       LoadDefRec.SubStudies[i].SubStudy.Gen.Value1, LoadDefRec.SubStudies[i].SubStudy.Gen.Value2,
                      LoadDefRec.SubStudies[i].SubStudy.Gen.Value3,
                      LoadDefRec.SubStudies[i].SubStudy.Gen.Value4);
                        return OutputArray;
                    }
                // Built like Anding_of_Signals: up to eight inputs, with Input10 choosing the line
                // from multi-line children and Input9 passed on. Each input is reduced so values
                // above zero become 1. The combined inputs go to CalculateOringOfSignals, which
                // returns two lines.
                case TNewStudies.Oring_Signals:
                    {
                        // One slot per declared input, capped at eight, so with InputCount 5 the
                        // loop reads Input1 to Input5 and with InputCount 10 it stops after
                        // Input8.
                        float[][] input2 = new float[Math.Min((int)LoadDefRec.SubStudies[i].SubStudy.InputCount, 8)][];
                        // Input10 is a setting here, not an input: it picks the line from
                        // multi-line children and is passed to the calculation.
                        byte signalA2 = (byte)LoadDefRec.SubStudies[i].SubStudy.InputRec.Input10;
                        // Input9 is likewise a setting, passed straight to
                        // CalculateOringOfSignals.
                        int signalC2 = LoadDefRec.SubStudies[i].SubStudy.InputRec.Input9;
                        for (int j = 0; j < input2.Length; j++)
                        {
                            int Inpt2;
                            int SubInpt2;
                            if (j == 0)
                            {
                                Inpt2 = LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1;
                                SubInpt2 = (int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1;
                            }
                            else if (j == 1)
                            {
                                Inpt2 = LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2;
                                SubInpt2 = (int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input2;
                            }
                            else if (j == 2)
                            {
                                Inpt2 = LoadDefRec.SubStudies[i].SubStudy.InputRec.Input3;
                                SubInpt2 = (int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input3;
                            }
                            else if (j == 3)
                            {
                                Inpt2 = LoadDefRec.SubStudies[i].SubStudy.InputRec.Input4;
                                SubInpt2 = (int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input4;
                            }
                            else if (j == 4)
                            {
                                Inpt2 = LoadDefRec.SubStudies[i].SubStudy.InputRec.Input5;
                                SubInpt2 = (int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input5;
                            }
                            else if (j == 5)
                            {
                                Inpt2 = LoadDefRec.SubStudies[i].SubStudy.InputRec.Input6;
                                SubInpt2 = (int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input6;
                            }
                            else if (j == 6)
                            {
                                Inpt2 = LoadDefRec.SubStudies[i].SubStudy.InputRec.Input7;
                                SubInpt2 = (int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input7;
                            }
                            else if (j == 7)
                            {
                                Inpt2 = LoadDefRec.SubStudies[i].SubStudy.InputRec.Input8;
                                SubInpt2 = (int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input8;
                            }
                            else if (j == 8)
                            {
                                Inpt2 = LoadDefRec.SubStudies[i].SubStudy.InputRec.Input9;
                                SubInpt2 = (int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input9;
                            }
                            else if (j == 9)
                            {
                                Inpt2 = LoadDefRec.SubStudies[i].SubStudy.InputRec.Input10;
                                SubInpt2 = (int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input10;
                            }
                            else
                                break;

                            // A reference is computed recursively; its OutputCount is then checked
                            // before signalA2 may change the chosen line.
                            if (Inpt2 > idleLimit)
                            {
                                OutputArray = ComputeSubStudy(LoadDefRec, Inpt2 - waitStep,
                             Index0, out OutputCount);
                                input2[j] = OutputArray[SubInpt2];
                                if (OutputCount > 1)
                                {
                                    if (sUID == TNewStudies.Oring_Signals)
                                    {
                                        if (signalA2 == 1)
                                        {
                                            input2[j] = OutputArray[1];
                                        }
                                        if (signalA2 == 2)
                                        {
                                            input2[j] = OutputArray[0];
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A projected input is used as is, apart from the reduction below.
                                input2[j] = ProjectSeriesValues(LoadDefRec, i, Index0, Inpt2);
                            }

                            // The change is made in place on the obtained array: [3, 0, -2]
                            // becomes [1, 0, -2].
                            for (int n = 0; n < input2[j].Length; n++)
                            {
                                if (input2[j][n] > 0)
                                    input2[j][n] = 1;
                            }
                        }
                        // Two lines are reported. The capped slot count, Input9 and Input10 go
                        // with the inputs to the calculation, whose array replaces OutputArray.
                        OutputCount = 2;
                        OutputArray = Studies.CalculateOringOfSignals(input2, input2.Length,
                        signalC2, signalA2);
                        return OutputArray;
                    }
                // Builds a Bollinger band from one input line and the BBand settings. The band
                // lines and the same input line then go to CalculateBollFastSignal, whose result,
                // reported as two lines, replaces the band.
                case TNewStudies.Bollinger_Fast_Signal:
                    {
                        float[] price2;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            price2 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            price2 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        OutputCount = 2;
                        OutputArray = Studies.CalculateBollingerBand(
                        LoadDefRec.SubStudies[i].SubStudy.BBand.AvgPeriodType,
                        LoadDefRec.SubStudies[i].SubStudy.BBand.AvgPeriod,
                        LoadDefRec.SubStudies[i].SubStudy.BBand.StdDev,
                          price2);
                        // The band array returned just above is the first argument; price2 is
                        // passed again as the second.
                        OutputArray = Studies.CalculateBollFastSignal(OutputArray, price2);
                        return OutputArray;
                    }
                // Mirror of Bollinger_Fast_Signal, feeding the band and the same input line to
                // CalculateBollSlowSignal; two lines are reported.
                case TNewStudies.Bollinger_Slow_Signal:
                    {
                        float[] price3;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            price3 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            price3 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        OutputCount = 2;
                        OutputArray = Studies.CalculateBollingerBand(
                        LoadDefRec.SubStudies[i].SubStudy.BBand.AvgPeriodType,
                        LoadDefRec.SubStudies[i].SubStudy.BBand.AvgPeriod,
                        LoadDefRec.SubStudies[i].SubStudy.BBand.StdDev,
                         price3);
                        OutputArray = Studies.CalculateBollSlowSignal(OutputArray, price3);
                        return OutputArray;
                    }
                // Reads no input. Both arguments are separate arrays built from the chart highs,
                // one entry per record. The result has two lines.
                case TNewStudies.Island_Reversal:
                    {
                        float[] firstHigh = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.High).ToArray<float>();
                        float[] secondHigh = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.High).ToArray<float>();
                        OutputCount = 2;
                        OutputArray = Studies.CalculateIslandReversal(firstHigh,
                         secondHigh);
                        return OutputArray;
                    }
                // One input line with the MACD settings AvgPeriod, AvgPeriodType and Percent, in
                // that order. CalculateAverageCrossOver returns two lines.
                case TNewStudies.Average_Cross_Over:
                    {
                        float[] inSeriesA36;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            inSeriesA36 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            inSeriesA36 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        OutputCount = 2;
                        OutputArray = Studies.CalculateAverageCrossOver(LoadDefRec.SubStudies[i].SubStudy.MACD.AvgPeriod,
                        LoadDefRec.SubStudies[i].SubStudy.MACD.AvgPeriodType, LoadDefRec.SubStudies[i].SubStudy.MACD.Percent,
                        inSeriesA36);
                        return OutputArray;
                    }
                // Two input lines plus a four-slot array of open, high, low and close from the
                // chart records. Gen.Single1 and Gen.Single2 are passed first, and two lines
                // result.
                case TNewStudies.PSAR_Band:
                    {
                        float[][] allSeries2 = new float[4][];
                        float[] firstInput;
                        float[] secondInput;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            firstInput = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            firstInput = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 - waitStep,
                             Index0, out OutputCount);
                            secondInput = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input2];
                        }
                        else
                        {
                            secondInput = ProjectSeriesValues(LoadDefRec, i, Index0,
                                  LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2);
                        }
                        // The price columns are built after both inputs, each in its own pass over
                        // DataArray.
                        allSeries2[0] = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.Open).ToArray<float>();
                        allSeries2[1] = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.High).ToArray<float>();
                        allSeries2[2] = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.Low).ToArray<float>();
                        allSeries2[3] = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.Close).ToArray<float>();
                        OutputCount = 2;
                        OutputArray = Studies.CalculateSignalPSARCrossover(LoadDefRec.SubStudies[i].SubStudy.Gen.Single1,
                        LoadDefRec.SubStudies[i].SubStudy.Gen.Single2,
                         firstInput, secondInput, allSeries2);
                        return OutputArray;
                    }
                // One input line with ROC.ROCPeriod and the sub-study's own OB and OS fields.
                // CalculateSignalRSIOverBoughtSell returns two lines.
                case TNewStudies.Signal_RSI_Over_Bought_Sell:
                    {
                        float[] inSeriesA37;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            inSeriesA37 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            inSeriesA37 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        OutputCount = 2;
                        OutputArray = Studies.CalculateSignalRSIOverBoughtSell(LoadDefRec.SubStudies[i].SubStudy.ROC.ROCPeriod,
                        LoadDefRec.SubStudies[i].SubStudy.OB,
                        LoadDefRec.SubStudies[i].SubStudy.OS, inSeriesA37);
                        return OutputArray;
                    }
                // Three input lines with Gen.Value1, Gen.Single1 and Gen.Value2 in that order.
                // CalculateSignalSuperTrend returns two lines.
                case TNewStudies.Signal_Super_Trend:
                    {
                        float[] inSeriesA38, inSeriesB38, inSeriesC38;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            inSeriesA38 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            inSeriesA38 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 - waitStep,
                             Index0, out OutputCount);
                            inSeriesB38 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input2];
                        }
                        else
                        {
                            inSeriesB38 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input3 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input3 - waitStep,
                             Index0, out OutputCount);
                            inSeriesC38 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input3];
                        }
                        else
                        {
                            inSeriesC38 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input3);
                        }
                        OutputCount = 2;
                        OutputArray = Studies.CalculateSignalSuperTrend(LoadDefRec.SubStudies[i].SubStudy.Gen.Value1,
                        LoadDefRec.SubStudies[i].SubStudy.Gen.Single1, LoadDefRec.SubStudies[i].SubStudy.Gen.Value2,
                        inSeriesA38, inSeriesB38, inSeriesC38);
                        return OutputArray;
                    }
                // Three input lines, used as price, high and low, with Gen.Value1 and Gen.Single1.
                // CalculateSuperTrendBearish returns one line.
                case TNewStudies.Super_Trend_Bearish:
                    {
                        float[] price, HighY, LowY;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            price = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            price = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        // The high and low lines may come from any sub-study or projection, not
                        // necessarily the chart's high and low columns.
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 - waitStep,
                             Index0, out OutputCount);
                            HighY = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input2];
                        }
                        else
                        {
                            HighY = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input3 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input3 - waitStep,
                             Index0, out OutputCount);
                            LowY = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input3];
                        }
                        else
                        {
                            LowY = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input3);
                        }
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateSuperTrendBearish(LoadDefRec.SubStudies[i].SubStudy.Gen.Value1,
                        LoadDefRec.SubStudies[i].SubStudy.Gen.Single1,
                        price, HighY, LowY);
                        return OutputArray;
                    }
                // Mirror of Super_Trend_Bearish: price, high and low lines from Input1 to Input3,
                // Gen.Value1 and Gen.Single1, passed to CalculateSuperTrendBullish.
                case TNewStudies.Super_Trend_Bullish:
                    {
                        float[] inPrice, inHigh, inLow;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            inPrice = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            inPrice = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 - waitStep,
                             Index0, out OutputCount);
                            inHigh = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input2];
                        }
                        else
                        {
                            inHigh = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input3 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input3 - waitStep,
                             Index0, out OutputCount);
                            inLow = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input3];
                        }
                        else
                        {
                            inLow = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input3);
                        }
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateSuperTrendBullish(LoadDefRec.SubStudies[i].SubStudy.Gen.Value1,
                        LoadDefRec.SubStudies[i].SubStudy.Gen.Single1,
                        inPrice, inHigh, inLow);
                        return OutputArray;
                    }
                // Two input lines, used as open and close, with no settings.
                // CalculateSignalRunawayGap returns two lines.
                case TNewStudies.Signal_RunAway_Gap:
                    {
                        float[] open, close;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            open = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            open = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 - waitStep,
                             Index0, out OutputCount);
                            close = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input2];
                        }
                        else
                        {
                            close = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2);
                        }
                        OutputCount = 2;
                        OutputArray = Studies.CalculateSignalRunawayGap(open, close);
                        return OutputArray;
                    }
                // One input line, used as open, plus the chart's high and low columns.
                // CalculateSignalSwingReversal receives open, high and low in that order and
                // returns two lines.
                case TNewStudies.Signal_Swing_Reversal:
                    {
                        float[] open1, low, high1;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            open1 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            open1 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        high1 = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.High).ToArray<float>();
                        low = LoadDefRec.ScripInfo[Index0].DataArray.AsEnumerable<ChartRecord>().Select((ChartRecord cr) => cr.Low).ToArray<float>();
                        OutputCount = 2;
                        OutputArray = Studies.CalculateSignalSwingReversal(open1, high1, low);
                        return OutputArray;
                    }
                // Two input lines and Stoch.KSlow, passed first to CalculateRsquared; the result
                // is one line.
                case TNewStudies.RSquared:
                    {
                        float[] series2;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            series2 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            series2 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        float[] Series22;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 - waitStep,
                             Index0, out OutputCount);
                            Series22 = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input2];
                        }
                        else
                        {
                            Series22 = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2);
                        }
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateRsquared(LoadDefRec.SubStudies[i].SubStudy.Stoch.KSlow,
                           series2, Series22);
                        return OutputArray;
                    }
                // Three input lines from Input1 to Input3 with Per.Value4 first. CalculateATR
                // returns one line.
                case TNewStudies.ATR:
                    {
                        float[] inSeriesA, inSeriesB, inSeriesC;
                        inSeriesA = null;
                        inSeriesB = null;
                        inSeriesC = null;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            inSeriesA = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input1];
                        }
                        else
                        {
                            inSeriesA = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 - waitStep,
                             Index0, out OutputCount);
                            inSeriesB = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input2];
                        }
                        else
                        {
                            inSeriesB = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input3 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input3 - waitStep,
                             Index0, out OutputCount);
                            inSeriesC = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input3];
                        }
                        else
                        {
                            inSeriesC = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input3);
                        }
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateATR(LoadDefRec.SubStudies[i].SubStudy.Per.Value4, inSeriesA,
                        inSeriesB, inSeriesC);
                        return OutputArray;
                    }
                // Passes the whole output array of the Input1 sub-study, every line of it, rather
                // than one chosen line. A rate line from Input2 goes with it. Input11, Input5,
                // Gen.Value1 and Gen.Single1 are passed as settings. If Input1 is not a reference,
                // signalSeries stays null.
                case TNewStudies.Last_Signal_To_Rate:
                    {
                        float[][] signalSeries = null;
                        float[] rateSeries;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            signalSeries = OutputArray;
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 - waitStep,
                             Index0, out OutputCount);
                            rateSeries = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input2];
                        }
                        else
                        {
                            rateSeries = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2);
                        }
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateLastSignalToRate(LoadDefRec.SubStudies[i].SubStudy.InputRec.Input11,
                        signalSeries, rateSeries,
                        LoadDefRec.SubStudies[i].SubStudy.Gen.Value1, LoadDefRec.SubStudies[i].SubStudy.Gen.Single1,
                        LoadDefRec.SubStudies[i].SubStudy.InputRec.Input5);
                        return OutputArray;
                    }
                // Two signal references, Input1 and Input2, each reduced to a pair of lines, and a
                // rate line from Input4. Input11, Input12, Input6, Gen.Value1, Gen.Single1 and
                // Gen.Single2 are passed ahead of the arrays.
                case TNewStudies.Last_Two_Signal_To_Rate:
                    {
                        float[][] firstSignal = new float[2][];
                        float[][] secondSignal = new float[2][];
                        float[] rateSeries;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 - waitStep,
                             Index0, out OutputCount);
                            firstSignal[0] = OutputArray[0];
                            firstSignal[1] = OutputArray[0];
                            if (OutputCount > 1)
                                firstSignal[1] = OutputArray[1];
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 - waitStep,
                             Index0, out OutputCount);
                            // Same pairing for the Input2 reference, based on that child's own
                            // OutputCount.
                            secondSignal[0] = OutputArray[0];
                            secondSignal[1] = OutputArray[0];
                            if (OutputCount > 1)
                                secondSignal[1] = OutputArray[1];
                        }
                        // Input4 is the only input here that may also be a projected series.
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input4 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input4 - waitStep,
                             Index0, out OutputCount);
                            rateSeries = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input4];
                        }
                        else
                        {
                            rateSeries = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input4);
                        }
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateLastTwoSignalToRate(LoadDefRec.SubStudies[i].SubStudy.InputRec.Input11,
                        LoadDefRec.SubStudies[i].SubStudy.InputRec.Input12, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input6,
                        LoadDefRec.SubStudies[i].SubStudy.Gen.Value1, LoadDefRec.SubStudies[i].SubStudy.Gen.Single1,
                        LoadDefRec.SubStudies[i].SubStudy.Gen.Single2, firstSignal, rateSeries, secondSignal);
                        return OutputArray;
                    }
                // Signals come from Input2 and Input4, each reduced to a pair of lines as in
                // Last_Two_Signal_To_Rate, and the rate line from Input5. Input1 and Input3 are
                // settings, not inputs, and are passed first to CalculateHighRateBet2Sig.
                case TNewStudies.High_Rate_Between_Two_Signals:
                    {
                        float[][] firstSignal = new float[2][];
                        float[][] secondSignal = new float[2][];
                        float[] rateSeries;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 - waitStep,
                             Index0, out OutputCount);
                            firstSignal[0] = OutputArray[0];
                            firstSignal[1] = OutputArray[0];
                            if (OutputCount > 1)
                                firstSignal[1] = OutputArray[1];
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input4 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input4 - waitStep,
                             Index0, out OutputCount);
                            secondSignal[0] = OutputArray[0];
                            secondSignal[1] = OutputArray[0];
                            if (OutputCount > 1)
                                secondSignal[1] = OutputArray[1];
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input5 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input5 - waitStep,
                             Index0, out OutputCount);
                            rateSeries = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input5];
                        }
                        else
                        {
                            rateSeries = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input5);
                        }
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateHighRateBet2Sig(LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1,
                        LoadDefRec.SubStudies[i].SubStudy.InputRec.Input3, firstSignal, secondSignal, rateSeries);
                        return OutputArray;
                    }
                // Mirror of High_Rate_Between_Two_Signals: the same signal pairs from Input2 and
                // Input4, the rate from Input5, and Input1 and Input3 as leading settings, passed
                // to CalculateLowRateBet2Sig.
                case TNewStudies.Low_Rate_Between_Two_Signals:
                    {
                        float[][] firstSignal = new float[2][];
                        float[][] secondSignal = new float[2][];
                        float[] rateSeries;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 - waitStep,
                             Index0, out OutputCount);
                            firstSignal[0] = OutputArray[0];
                            firstSignal[1] = OutputArray[0];
                            if (OutputCount > 1)
                                firstSignal[1] = OutputArray[1];
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input4 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input4 - waitStep,
                             Index0, out OutputCount);
                            secondSignal[0] = OutputArray[0];
                            secondSignal[1] = OutputArray[0];
                            if (OutputCount > 1)
                                secondSignal[1] = OutputArray[1];
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input5 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input5 - waitStep,
                             Index0, out OutputCount);
                            rateSeries = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input5];
                        }
                        else
                        {
                            rateSeries = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input5);
                        }
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateLowRateBet2Sig(LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1,
                        LoadDefRec.SubStudies[i].SubStudy.InputRec.Input3, firstSignal, secondSignal, rateSeries);
                        return OutputArray;
                    }
                // Two level lines from Input5 and Input6 and two signal references from Input2 and
                // Input4. Input1 and Input3 choose how each signal line is taken. Gen.Single1 goes
                // to CalculateVolatilitySL ahead of the signals and levels.
                case TNewStudies.Volatility_Stop_Loss:
                    {
                        float[][] firstSignals = null;
                        float[][] secondSignals = null;
                        float[] firstLevel, secondLevel, firstSignal, secondSignal;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input5 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input5 - waitStep,
                             Index0, out OutputCount);
                            firstLevel = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input5];
                        }
                        else
                        {
                            firstLevel = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input5);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input6 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input6 - waitStep,
                             Index0, out OutputCount);
                            secondLevel = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input6];
                        }
                        else
                        {
                            secondLevel = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input6);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 - waitStep,
                             Index0, out OutputCount);
                            // Input2 must be a sub-study reference; otherwise firstSignals stays
                            // null and the selection just below throws when it indexes it.
                            firstSignals = OutputArray;
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 == 0)
                        {
                            firstSignal = firstSignals[1];
                        }
                        else if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 == 1)
                        {
                            firstSignal = firstSignals[0];
                        }
                        else
                        {
                            firstSignal = firstSignals[0];
                            // The reduction runs in place on the child's line, not on a copy.
                            for (int n = 0; n < firstSignal.Length; n++)
                            {
                                firstSignal[n] = firstSignal[n] != 0f ? 1f : 0f;
                            }
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input4 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input4 - waitStep,
                             Index0, out OutputCount);
                            // Input4 must likewise be a reference, or secondSignals is null when
                            // indexed below.
                            secondSignals = OutputArray;
                        }
                        // Same selection for the second signal, driven by Input3.
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input3 == 0)
                        {
                            secondSignal = secondSignals[1];
                        }
                        else if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input3 == 1)
                        {
                            secondSignal = secondSignals[0];
                        }
                        else
                        {
                            secondSignal = secondSignals[0];
                            for (int n = 0; n < secondSignal.Length; n++)
                            {
                                secondSignal[n] = secondSignal[n] != 0f ? 1f : 0f;
                            }
                        }
                        OutputCount = 1;
                        // Gen.Single1 comes first, then the two signals and then the two levels,
                        // in that order.
                        OutputArray[0] = Studies.CalculateVolatilitySL(LoadDefRec.SubStudies[i].SubStudy.Gen.Single1,
                        firstSignal, secondSignal, firstLevel, secondLevel);
                        return OutputArray;
                    }
                // Extends Volatility_Stop_Loss with four value lines from Input5 to Input8. They
                // follow the two signals into CalculateVolatilitySLPcnt in the order sixth,
                // seventh, eighth, fifth. The signal references and their selection by Input1 and
                // Input3 work as in Volatility_Stop_Loss.
                case TNewStudies.Volatility_Stop_Loss_Percent:
                    {
                        float[][] firstSignals = null;
                        float[][] secondSignals = null;
                        float[] sixthInput, seventhInput, eighthInput, fifthInput, firstSignal, secondSignal;
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input6 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input6 - waitStep,
                             Index0, out OutputCount);
                            sixthInput = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input6];
                        }
                        else
                        {
                            sixthInput = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input6);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input7 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input7 - waitStep,
                             Index0, out OutputCount);
                            seventhInput = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input7];
                        }
                        else
                        {
                            seventhInput = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input7);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input8 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input8 - waitStep,
                             Index0, out OutputCount);
                            eighthInput = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input8];
                        }
                        else
                        {
                            eighthInput = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input8);
                        }
                        // The fifth input is gathered last among the value lines but keeps its own
                        // local, so the order of the calls does not change which line it gets.
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input5 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input5 - waitStep,
                             Index0, out OutputCount);
                            fifthInput = OutputArray[(int)LoadDefRec.SubStudies[i].SubStudy.SubInputRec.Input5];
                        }
                        else
                        {
                            fifthInput = ProjectSeriesValues(LoadDefRec, i, Index0,
                            LoadDefRec.SubStudies[i].SubStudy.InputRec.Input5);
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input2 - waitStep,
                             Index0, out OutputCount);
                            firstSignals = OutputArray;
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 == 0)
                        {
                            firstSignal = firstSignals[1];
                        }
                        else if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input1 == 1)
                        {
                            firstSignal = firstSignals[0];
                        }
                        else
                        {
                            firstSignal = firstSignals[0];
                            for (int n = 0; n < firstSignal.Length; n++)
                            {
                                firstSignal[n] = firstSignal[n] != 0f ? 1f : 0f;
                            }
                        }
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input4 > idleLimit)
                        {
                            OutputArray = ComputeSubStudy(LoadDefRec, LoadDefRec.SubStudies[i].SubStudy.InputRec.Input4 - waitStep,
                             Index0, out OutputCount);
                            secondSignals = OutputArray;
                        }
                        // Input3 drives the second signal's selection by the same rule, over the
                        // Input4 child's lines.
                        if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input3 == 0)
                        {
                            secondSignal = secondSignals[1];
                        }
                        else if (LoadDefRec.SubStudies[i].SubStudy.InputRec.Input3 == 1)
                        {
                            secondSignal = secondSignals[0];
                        }
                        else
                        {
                            secondSignal = secondSignals[0];
                            for (int n = 0; n < secondSignal.Length; n++)
                            {
                                secondSignal[n] = secondSignal[n] != 0f ? 1f : 0f;
                            }
                        }
                        OutputCount = 1;
                        OutputArray[0] = Studies.CalculateVolatilitySLPcnt(LoadDefRec.SubStudies[i].SubStudy.Gen.Single1,
                        firstSignal, secondSignal, sixthInput, seventhInput, eighthInput, fifthInput);
                        return OutputArray;
                    }
                // Reached by any UID without a case. A nonzero UID is shown in a message box, by
                // enum name if the enum defines it and by number if not. MessageBox.Show is modal,
                // so the calling thread waits until the box is closed. A zero UID returns
                // silently. Either way the initial array comes back with both slots null and
                // OutputCount 0.
                default:
                    {
                        if (sUID != 0)
                        {
                            MessageBox.Show(sUID.ToString());
                        }
                        return OutputArray;
                    }
            }
        }
    }
}
