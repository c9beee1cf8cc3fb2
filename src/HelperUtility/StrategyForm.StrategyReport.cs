/*
 * Builds a detailed strategy report from an optimisation results file by re-running each of its
 * parameter rows. BuildStrategyReport reads the file named by the record and writes one header
 * line to a new .txt path. For every data row it then copies the study record, writes that row's
 * values into the sub-study fields named by the header columns, and queues the row on a Threading
 * worker. Each queued delegate passes the prepared study, the row text and the output file name to
 * OutOfSampleReportRow. The header is written before any row is queued, and all rows share one
 * counter, the file name and the month keys through closure capture.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Messaging;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Management;
using System.Runtime.CompilerServices;
using System.IO;

using System.IO.Pipes;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Threading;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using WeifenLuo.WinFormsUI.Docking;
using DevExpress.Data;


namespace HelperUtility
{
    public partial class StrategyForm : DockContent
    {
        #region Generate Detailed Batch

        /// <summary>
        /// NoInlining keeps the JIT from inlining this method. The result file's first line names
        /// the parameter columns as pipe-separated headers, and each later line is one parameter
        /// combination. The method returns as soon as the last row is queued and does not wait for
        /// t1 to finish, so rows may still be pending in the worker when the caller gets the list
        /// back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<string> BuildStrategyReport(TOptimisationRecord Rec1)
        {

            DateTime startDate1 = DateTime.Now;
            DateTime EndDate = DateTime.Now;
            // Captured by every queued delegate and passed to OutOfSampleReportRow as the row
            // number. It rises only inside the delegates, so the value each row sees depends on
            // the order in which t1 runs them, not on j1.
            long pQueueCount_Output = 0;

            // One worker is created per call and sized from Environment.ProcessorCount. Every row
            // of this report goes through this instance.
            Threading t1 = new Threading(Environment.ProcessorCount);

            // Adds the worker to the form's Workers collection so other code on the form can reach
            // it after this method returns.
            Workers.Add(t1);

            List<string> OutOfSamplingResultInputs = new List<string>();
            string strStrategyName = IntellectExtensions.GetStrategyName(StudyRecords[Rec1.StudyPos].StrategyType);

            // The report range runs from the first to the last bar of the first scrip's DataArray,
            // each converted with ToBarDate for the study's chart period. ScripInfo and DataArray
            // must hold at least one element, or the indexing throws before anything is written.
            startDate1 = StudyRecords[Rec1.StudyPos].ScripInfo[0].DataArray[0].TradeDate.ToBarDate(StudyRecords[Rec1.StudyPos].ChartPeriod);
            EndDate = StudyRecords[Rec1.StudyPos].ScripInfo[0].DataArray[StudyRecords[Rec1.StudyPos].ScripInfo[0].DataArray.Length - 1].TradeDate.ToBarDate(StudyRecords[Rec1.StudyPos].ChartPeriod);
            string MonthsList = "";
            List<string> MonthlyResult1 = new List<string>();
            List<int> MonthlyCount = new List<int>();
            if (reportSettings.FlagShowMonthlyStrikeRate)
            {
                MonthlyResult1 = GetMonthStartLabels(startDate1, EndDate);
                // These keys cover the same start-to-end range as the labels and are handed
                // unchanged to every queued row for its monthly figures.
                MonthlyCount = GetMonthKeys(startDate1, EndDate);
                for (int i1 = 0; i1 < MonthlyResult1.Count(); i1++)
                {
                    if (i1 == 0)
                    {
                        MonthsList = MonthlyResult1[i1];
                    }
                    else
                    {
                        MonthsList = MonthsList + "," + MonthlyResult1[i1];
                    }
                }
                MonthsList = MonthsList + ",Years,";
            }

            string Fname = Rec1.FName.Substring(Rec1.FName.LastIndexOf(@"\") + 1);
            // Cuts the name just before ".finop", so run1.finop.csv becomes run1. If ".finop" is
            // absent the length is 0, the name becomes empty, and the prefix is left out of the
            // output name.
            Fname = Fname.Substring(0, (Fname.IndexOf(".finop") != -1 ? Fname.IndexOf(".finop") : 0));
            if (Fname.Length > 0)
            {
                Fname = Fname + ".finop";
            }
            Fname = BroadCastConverterObj.ExportFilePath + Fname + strStrategyName + "," + StudyRecords[Rec1.StudyPos].ScripInfo[0].CurScName + "," + DateTime.Now.ToString("yyyy_MMM_dd_hh_mm_ss.tt") + "," + startDate1.ToString("yyyy_MM_dd") + "," + EndDate.ToString("yyyy_MM_dd") + ".txt";

            string[] lines = File.ReadAllLines(Rec1.FName);
            // Data rows are every line after the header, so a file of 51 lines gives 50
            // iterations. This count is passed to every queued row.
            Rec1.Iterations = lines.Length - 1;

            string headerLineStudies = lines[0];
            string[] headerLine = headerLineStudies.Split(',');

            // Each text box's current text becomes a header cell of its own, placed after its
            // label. If maxPositionTextBox holds 5, the cells read "In Sample Profit", "5", "In
            // Sample Loss", and so on. The leading and trailing commas add empty cells where this
            // string is joined to the others.
            string originalString = ",In Sample Profit," + maxPositionTextBox.Text + ",In Sample Loss," + peak2ThresholdBox.Text + ",In Sample Score," + peak3ThresholdBox.Text + ",";
            string finalString = headerLineStudies + "," + originalString;
            if (reportSettings.FlagShowMonthlyStrikeRate)
            {
                // Adds the month labels and the Years cell after the in-sample columns.
                finalString += "," + MonthsList;
            }
            if (reportSettings.FlagShowCombinedReport)
            {
                // The combined report repeats the in-sample labels and the month list a second
                // time. MonthsList is empty here unless the monthly flag is also set.
                finalString = finalString + "," + originalString + "," + MonthsList;
            }
            // The optional trailing columns are added in a fixed order: concatenated parameters,
            // scrip symbol, scrip code, optimisation date. Each one is present only when its flag
            // is on.
            if (reportSettings.FlagShowConcatenatedParameters)
            {
                finalString += ",Concatenated Parameters";
            }
            if (reportSettings.FlagShowScripSymbol)
            {
                finalString += ",Scrip Symbol";
            }
            if (reportSettings.FlagShowScripCode)
            {
                finalString += ",Scrip Code";
            }
            if (reportSettings.FlagShowOptimizationDate)
            {
                finalString += ",Optimization_Date";
            }
            // The header is written synchronously before any row is queued, so it comes ahead of
            // every row written through the worker.
            WriteToFileThreadSafe(finalString, Fname);

            // Starts at 1 to skip the header. Every data row gets its own study record, with its
            // values applied, and is queued once.
            for (int j1 = 1; j1 < lines.Length; j1++)
            {
                // These locals are declared inside the loop body, so each queued delegate captures
                // the variables of its own iteration rather than the last row's.
                StudyLoadDefRec lclStudiesLoaded = new StudyLoadDefRec();
                lclStudiesLoaded = StudyRecords[Rec1.StudyPos];
                // Gives this row its own ScripInfo array with the same length and elements as the
                // stored study, so the replacements below go into this row's array.
                lclStudiesLoaded.ScripInfo = new ScripInfoRec[StudyRecords[Rec1.StudyPos].ScripInfo.Length];
                Array.Copy(StudyRecords[Rec1.StudyPos].ScripInfo, lclStudiesLoaded.ScripInfo, StudyRecords[Rec1.StudyPos].ScripInfo.Length);
                // Empties the computed indicator, signal and result arrays of the first scrip
                // before the row is processed. Two-element jagged arrays are created for STBS and
                // SGCX with null inner arrays.
                lclStudiesLoaded.ScripInfo[0].ST = new float[0];
                lclStudiesLoaded.ScripInfo[0].STBS = new float[2][];
                lclStudiesLoaded.ScripInfo[0].SGCX = new float[2][];
                lclStudiesLoaded.ScripInfo[0].ATRBand = new float[0];
                lclStudiesLoaded.ScripInfo[0].ATP = new float[0];
                lclStudiesLoaded.ScripInfo[0].VWAP = new float[0];
                lclStudiesLoaded.ScripInfo[0].BuyResults = new float[0];
                lclStudiesLoaded.ScripInfo[0].SellResults = new float[0];
                lclStudiesLoaded.ScripInfo[0].StopLosses = new float[0];
                lclStudiesLoaded.ScripInfo[0].Profitability = new float[0];
                lclStudiesLoaded.ScripInfo[0].SignalsData = new StrategySignalRecords[0];
                // Gives the row its own SubStudies array. The parameter writes in the switch below
                // go into the elements of this array, found by the UID from each header cell.
                lclStudiesLoaded.SubStudies = new TSubStudyDefinitionRecord[StudyRecords[Rec1.StudyPos].SubStudies.Length];
                Array.Copy(StudyRecords[Rec1.StudyPos].SubStudies, lclStudiesLoaded.SubStudies, StudyRecords[Rec1.StudyPos].SubStudies.Length);
                lclStudiesLoaded.ScripInfo[0].AllTimeHigh = new float[0];
                lclStudiesLoaded.ScripInfo[0].AllTimeLow = new float[0];

                string Params = lines[j1];
                // The row is split on commas with no quoting, so a value cannot contain a comma.
                // The unsplit line is also passed to the worker as Params.
                string[] Parameters = Params.Split(',');

                // Index into this row's values. It moves forward only when a header cell consumes
                // a value, so values line up with the consuming headers in header order.
                int pos = 0;

                // Visits every header cell in order for this row. A cell whose study or parameter
                // index matches no assignment leaves pos unchanged, and the next cell reads that
                // same value. If more values are consumed than the row holds, Parameters[pos]
                // throws.
                for (int i = 0; i < headerLine.Length; i++)
                {
                    // A header cell has the form name|UID|parameterIndex. The UID at position 1
                    // indexes SubStudies. The index at position 2 is read only by studies with
                    // more than one tunable field, and the name at position 0 only by
                    // Strategy_Pro.
                    string[] colHeaders = headerLine[i].Split('|');
                    int UID = Convert.ToInt32(colHeaders[1]);
                    // The case is chosen by the type stored in the sub-study, not by the header
                    // name. A study type with no case here consumes no value.
                    switch ((TNewStudies)lclStudiesLoaded.SubStudies[UID].SubStudy.UID)
                    {
                        #region bb stc
                        case (TNewStudies.Bollinger_Bands):
                        case (TNewStudies.Bollinger_Bands_Modified):
                            // Index 1 sets the average period as an integer and index 2 sets the
                            // standard-deviation multiplier as a float. For example, cell BB|3|2
                            // with value 2.5 sets StdDev of SubStudies[3] to 2.5. Any other index
                            // consumes nothing.
                            int parameterIndex0 = Convert.ToInt32(colHeaders[2]);
                            if (parameterIndex0 == 1)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.BBand.AvgPeriod = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            else if (parameterIndex0 == 2)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.BBand.StdDev = Convert.ToSingle(Parameters[pos]);
                                pos++;
                            }
                            break;
                        #endregion
                        #region options studies
                        // These study types take no value from the row, so pos stays where it is
                        // for the next header cell.
                        case (TNewStudies.Pivot_Point):
                        case (TNewStudies.Fibonacci_Retracement):
                        case (TNewStudies.Camarilla):
                        case (TNewStudies.Floor_Trader):
                        case (TNewStudies.CPR):
                            break;
                        #endregion
                        #region ATR studies
                        // These types also consume nothing here, even if they appear in the
                        // header.
                        case (TNewStudies.ATR_Range):
                        case (TNewStudies.Trend_Lines):
                        case (TNewStudies.Linear_Regression_Median_Deviation):
                        case (TNewStudies.On_Balance_Volume):
                        case (TNewStudies.Linear_Regression_Slopes):
                        case (TNewStudies.Forecast_Oscillator):
                            break;
                        #endregion
                        #region ST
                        // A single float value is stored in Gen.Price.
                        case (TNewStudies.Supertrend_Signal):
                            lclStudiesLoaded.SubStudies[UID].SubStudy.Gen.Price = Convert.ToSingle(Parameters[pos]);
                            pos++;
                            break;
                        #endregion
                        #region Adxr
                        // A single integer value is stored in Per.Value4. Convert.ToInt32 throws
                        // on text such as 2.5.
                        case (TNewStudies.Average_Directional_Movement_Rating):
                            lclStudiesLoaded.SubStudies[UID].SubStudy.Per.Value4 = Convert.ToInt32(Parameters[pos]);
                            pos++;
                            break;
                        #endregion
                        #region ATR Over
                        // Both overextension variants store one float in Per.OB2.
                        case (TNewStudies.ATR_Overextension_Percentage):
                        case (TNewStudies.ATR_Overextension):
                            lclStudiesLoaded.SubStudies[UID].SubStudy.Per.OB2 = Convert.ToSingle(Parameters[pos]);
                            pos++;
                            break;
                        #endregion
                        #region SMA
                        // One integer value becomes the SMA average period.
                        case (TNewStudies.Simple_Moving_Average):
                            lclStudiesLoaded.SubStudies[UID].SubStudy.SMA.AvgPeriod = Convert.ToInt32(Parameters[pos]);
                            pos++;
                            break;
                        #endregion
                        #region Stochastic
                        // Index 1 goes to Per.Value1 and index 2 to Per.Value2, both integers.
                        case (TNewStudies.Stochastic_w_sma):
                        case (TNewStudies.Stochastic):
                            int parameterIndex = Convert.ToInt32(colHeaders[2]);
                            if (parameterIndex == 1)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.Per.Value1 = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            else if (parameterIndex == 2)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.Per.Value2 = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            break;
                        #endregion
                        #region Composite Line
                        // Index 1 goes to Gen.Single1 and index 2 to Gen.Single2, both floats.
                        case (TNewStudies.Composite_Line):
                            int parameterIndex2 = Convert.ToInt32(colHeaders[2]);
                            if (parameterIndex2 == 1)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.Gen.Single1 = Convert.ToSingle(Parameters[pos]);
                                pos++;
                            }
                            else if (parameterIndex2 == 2)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.Gen.Single2 = Convert.ToSingle(Parameters[pos]);
                                pos++;
                            }
                            break;
                        #endregion
                        #region Percent of line
                        // One integer value is stored in Per.Value2.
                        case (TNewStudies.Percentage_of_Line):
                            lclStudiesLoaded.SubStudies[UID].SubStudy.Per.Value2 = Convert.ToInt32(Parameters[pos]);
                            pos++;
                            break;
                        #endregion
                        #region Line Multiple
                        // Each of these filters and averages takes a single integer period, stored
                        // in SMA.AvgPeriod.
                        case (TNewStudies.Line_Multiple_Qty):
                        case (TNewStudies.EMA_Modified):
                        case (TNewStudies.Weighted_Moving_Average):
                        case (TNewStudies.High_Pass_Filter):
                        case (TNewStudies.Endpoint_Moving_Average):
                        case (TNewStudies.Two_Pole_SuperSmoother_Filter):
                        case (TNewStudies.Three_Pole_SuperSmoother_Filter):
                        case (TNewStudies.Two_Pole_Butterworth_Filter):
                        case (TNewStudies.Three_Pole_Butterworth_Filter):
                        case (TNewStudies.ROC_2):
                            lclStudiesLoaded.SubStudies[UID].SubStudy.SMA.AvgPeriod = Convert.ToInt32(Parameters[pos]);
                            pos++;
                            break;
                        #endregion
                        #region Noise Percent Free Rate
                        // One float value is stored in Gen.Single1 for both types.
                        case (TNewStudies.Noise_Percent_Free):
                        case (TNewStudies.Difference_Filter):
                            lclStudiesLoaded.SubStudies[UID].SubStudy.Gen.Single1 = Convert.ToSingle(Parameters[pos]);
                            pos++;
                            break;
                        #endregion
                        #region SMA Crossover
                        // Index 1 is parsed as a float into Gen.Price, and index 2 as an integer
                        // into Gen.Value2.
                        case (TNewStudies.SMA_Crossover):
                            int parameterIndex3 = Convert.ToInt32(colHeaders[2]);
                            if (parameterIndex3 == 1)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.Gen.Price = Convert.ToSingle(Parameters[pos]);
                                pos++;
                            }
                            else if (parameterIndex3 == 2)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.Gen.Value2 = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }

                            break;
                        #endregion
                        #region BB Crossover
                        // Same mapping as the Bollinger cases: index 1 is the integer average
                        // period and index 2 is the float StdDev.
                        case (TNewStudies.BB_Crossover):
                            int parameterIndex4 = Convert.ToInt32(colHeaders[2]);
                            if (parameterIndex4 == 1)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.BBand.AvgPeriod = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            else if (parameterIndex4 == 2)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.BBand.StdDev = Convert.ToSingle(Parameters[pos]);
                                pos++;
                            }
                            break;
                        #endregion
                        #region BB Absolute
                        // Three indices: 1 sets the integer Gen.Value1, and 2 and 3 set the floats
                        // Gen.Single1 and Gen.Single2.
                        case (TNewStudies.BB_Absolute):
                            int parameterIndex5 = Convert.ToInt32(colHeaders[2]);
                            if (parameterIndex5 == 1)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.Gen.Value1 = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            else if (parameterIndex5 == 2)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.Gen.Single1 = Convert.ToSingle(Parameters[pos]);
                                pos++;
                            }
                            else if (parameterIndex5 == 3)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.Gen.Single2 = Convert.ToSingle(Parameters[pos]);
                                pos++;
                            }
                            break;
                        #endregion
                        #region DMSD
                        // Index 1 sets DPeriod, 2 sets KPeriod and 3 sets the float OB2. D comes
                        // before K here, unlike Slow_Stochastic_K below.
                        case (TNewStudies.DMSD):
                            int parameterIndex6 = Convert.ToInt32(colHeaders[2]);
                            if (parameterIndex6 == 1)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.Stoch.DPeriod = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            else if (parameterIndex6 == 2)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.Stoch.KPeriod = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            else if (parameterIndex6 == 3)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.Stoch.OB2 = Convert.ToSingle(Parameters[pos]);
                                pos++;
                            }
                            break;
                        #endregion
                        #region bb dev stc
                        // Index 1 sets DPeriod, 2 sets KPeriod and 3 sets KSlow, all integers.
                        case (TNewStudies.BB_DevStc_Modified):
                            int parameterIndex7 = Convert.ToInt32(colHeaders[2]);
                            if (parameterIndex7 == 1)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.Stoch.DPeriod = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            else if (parameterIndex7 == 2)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.Stoch.KPeriod = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            else if (parameterIndex7 == 3)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.Stoch.KSlow = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            break;
                        #endregion
                        #region bb dev stc 2
                        // Only the Bollinger fields are set here: integer average period at index
                        // 1 and float StdDev at index 2.
                        case (TNewStudies.BB_DevStc_Modified_2):
                            int parameterIndex71 = Convert.ToInt32(colHeaders[2]);
                            if (parameterIndex71 == 1)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.BBand.AvgPeriod = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            else if (parameterIndex71 == 2)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.BBand.StdDev = Convert.ToSingle(Parameters[pos]);
                                pos++;
                            }
                            break;
                        #endregion
                        #region Linear regression
                        // One integer value is stored in Gen.Value3.
                        case (TNewStudies.Linear_Regression):
                            lclStudiesLoaded.SubStudies[UID].SubStudy.Gen.Value3 = Convert.ToInt32(Parameters[pos]);
                            pos++;
                            break;
                        #endregion
                        #region Last_Two_Singals_To_Rate
                        // One float value is stored in Gen.Single2. Gen.Single1 is left as it was
                        // in the stored study.
                        case (TNewStudies.Last_Two_Singals_To_Rate):
                            lclStudiesLoaded.SubStudies[UID].SubStudy.Gen.Single2 = Convert.ToSingle(Parameters[pos]);
                            pos++;
                            break;
                        #endregion
                        #region SMA_Offset
                        // Index 1 is the average period and index 2 the integer ShiftBy on the
                        // sub-study itself.
                        case (TNewStudies.SMA_Offset):
                            int parameterIndex21 = Convert.ToInt32(colHeaders[2]);
                            if (parameterIndex21 == 1)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.SMA.AvgPeriod = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            else if (parameterIndex21 == 2)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.ShiftBy = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            break;
                        #endregion
                        #region SlowK
                        // Order here is KPeriod, DPeriod, KSlow for indices 1 to 3, all integers.
                        case (TNewStudies.Slow_Stochastic_K):
                            int parameterIndex11 = Convert.ToInt32(colHeaders[2]);
                            if (parameterIndex11 == 1)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.Stoch.KPeriod = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            else if (parameterIndex11 == 2)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.Stoch.DPeriod = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            else if (parameterIndex11 == 3)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.Stoch.KSlow = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            break;
                        #endregion
                        #region Chaikin_Money_Flow
                        // All three types store one integer in Per.Value2.
                        case (TNewStudies.Chaikin_Money_Flow):
                        case (TNewStudies.Chaikin_Money_Flow_Modified):
                        case (TNewStudies.Slow_Stochastic_D):
                            lclStudiesLoaded.SubStudies[UID].SubStudy.Per.Value2 = Convert.ToInt32(Parameters[pos]);
                            pos++;
                            break;
                        #endregion
                        #region MACD
                        // Index 1 sets ShortPeriod and index 2 sets LongPeriod. The signal average
                        // is not set, so it keeps the stored study's value.
                        case (TNewStudies.MACD_Histogram):
                        case (TNewStudies.MACD):
                        case (TNewStudies.MACD_Modified):
                        case (TNewStudies.MACD_Modified_2):
                        case (TNewStudies.Chande_Range_Action_Verification_Index):
                            int parameterIndex33 = Convert.ToInt32(colHeaders[2]);
                            if (parameterIndex33 == 1)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.MACD.ShortPeriod = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            else if (parameterIndex33 == 2)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.MACD.LongPeriod = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            break;
                        #endregion
                        #region MACD_1

                        // Like the MACD group, plus index 3 for the integer average period.
                        case (TNewStudies.MACD_1):
                        case (TNewStudies.MACD_1_Modified):

                            int parameterIndex332 = Convert.ToInt32(colHeaders[2]);
                            if (parameterIndex332 == 1)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.MACD.ShortPeriod = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            else if (parameterIndex332 == 2)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.MACD.LongPeriod = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            else if (parameterIndex332 == 3)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.MACD.AvgPeriod = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            break;

                        #endregion
                        #region ROC
                        // Index 1 is the rate-of-change period and index 2 the average period.
                        case (TNewStudies.ROC):
                            int parameterIndex22 = Convert.ToInt32(colHeaders[2]);
                            if (parameterIndex22 == 1)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.ROC.ROCPeriod = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            else if (parameterIndex22 == 2)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.ROC.AvgPeriod = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            break;
                        #endregion
                        #region MACD_2
                        // Index 1 here sets LongPeriod, not ShortPeriod, and index 2 sets
                        // AvgPeriod, so the short period keeps its stored value.
                        case (TNewStudies.MACD_2):
                        case (TNewStudies.MACD_Modified_2_Modified):
                            int parameterIndex331 = Convert.ToInt32(colHeaders[2]);
                            if (parameterIndex331 == 1)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.MACD.LongPeriod = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            else if (parameterIndex331 == 2)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.MACD.AvgPeriod = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            break;
                        #endregion
                        #region Roc 1
                        // Same mapping as ROC: period at index 1 and average at index 2.
                        case (TNewStudies.ROC_1):
                            int parameterIndex24 = Convert.ToInt32(colHeaders[2]);
                            if (parameterIndex24 == 1)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.ROC.ROCPeriod = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            else if (parameterIndex24 == 2)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.ROC.AvgPeriod = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            break;
                        #endregion
                        #region MACD_3

                        // Index 3 is parsed as an integer into MACD.Percent, so a fractional
                        // percent in the row makes Convert.ToInt32 throw.
                        case (TNewStudies.MACD_3):
                            int parameterIndex332F = Convert.ToInt32(colHeaders[2]);
                            if (parameterIndex332F == 1)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.MACD.ShortPeriod = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            else if (parameterIndex332F == 2)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.MACD.LongPeriod = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            else if (parameterIndex332F == 3)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.MACD.Percent = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            break;

                        #endregion
                        #region Stochastic_RSI
                        // Order here is KPeriod, KSlow, DPeriod for indices 1 to 3.
                        case (TNewStudies.Stochastic_RSI):
                            int parameterIndex41 = Convert.ToInt32(colHeaders[2]);
                            if (parameterIndex41 == 1)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.Stoch.KPeriod = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            else if (parameterIndex41 == 2)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.Stoch.KSlow = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            else if (parameterIndex41 == 3)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.Stoch.DPeriod = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            break;
                        #endregion
                        #region Relative_Strength_Index_Average_Methond
                        // Index 1 is ROCPeriod, 2 is RSIPeriod and 3 is AvgPeriod, all integers.
                        case (TNewStudies.Relative_Strength_Index_Average_Methond):
                            int parameterIndex43 = Convert.ToInt32(colHeaders[2]);
                            if (parameterIndex43 == 1)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.ROC.ROCPeriod = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            else if (parameterIndex43 == 2)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.ROC.RSIPeriod = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            else if (parameterIndex43 == 3)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.ROC.AvgPeriod = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            break;
                        #endregion
                        #region Chaikin_Money_Flow_Absolute_Zero_Filter
                        // These three types store one integer in ROC.ROCPeriod.
                        case (TNewStudies.Chaikin_Money_Flow_Absolute_Zero_Filter):
                        case (TNewStudies.Relative_Strength_Index_Average_Methond_Modified):
                        case (TNewStudies.Forecast_Oscillator_1):
                            lclStudiesLoaded.SubStudies[UID].SubStudy.ROC.ROCPeriod = Convert.ToInt32(Parameters[pos]);
                            pos++;
                            break;
                        #endregion
                        #region Parabolic SAR-1A
                        // One integer value is stored in Per.Value5.
                        case (TNewStudies.Parabolic_SAR_1A):
                            lclStudiesLoaded.SubStudies[UID].SubStudy.Per.Value5 = Convert.ToInt32(Parameters[pos]);
                            pos++;
                            break;
                        #endregion
                        #region Signal_Lines
                        // One integer value is stored in Gen.Value3, the same field
                        // Linear_Regression uses.
                        case (TNewStudies.Signal_Lines):
                            lclStudiesLoaded.SubStudies[UID].SubStudy.Gen.Value3 = Convert.ToInt32(Parameters[pos]);
                            pos++;
                            break;
                        #endregion
                        #region BB_MIDDLE_Action
                        // Indices 1 and 2 are integers into Gen.Value1 and Gen.Value2, and index 3
                        // is a float into Gen.Price.
                        case (TNewStudies.BB_MIDDLE_Action):
                            int parameterIndex55 = Convert.ToInt32(colHeaders[2]);
                            if (parameterIndex55 == 1)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.Gen.Value1 = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            else if (parameterIndex55 == 2)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.Gen.Value2 = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            else if (parameterIndex55 == 3)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.Gen.Price = Convert.ToSingle(Parameters[pos]);
                                pos++;
                            }
                            break;
                        #endregion
                        #region Parabolic_SAR
                        // Both values are floats: index 1 into Gen.Single1 and index 2 into
                        // Gen.Single2.
                        case (TNewStudies.Parabolic_SAR):
                            int parameterIndex53 = Convert.ToInt32(colHeaders[2]);
                            if (parameterIndex53 == 1)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.Gen.Single1 = Convert.ToSingle(Parameters[pos]);
                                pos++;
                            }
                            else if (parameterIndex53 == 2)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.Gen.Single2 = Convert.ToSingle(Parameters[pos]);
                                pos++;
                            }
                            break;
                        #endregion
                        #region Signal_Overbought_Sold
                        // Index 1 goes to Per.Value1 and index 2 to Per.Value2, as in the
                        // Stochastic cases.
                        case (TNewStudies.Signal_Overbought_Sold):
                            int parameterIndex94 = Convert.ToInt32(colHeaders[2]);
                            if (parameterIndex94 == 1)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.Per.Value1 = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            else if (parameterIndex94 == 2)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.Per.Value2 = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            break;
                        #endregion
                        #region Volatility_Index_Stop
                        // Reuses the MACD fields: index 1 is AvgPeriod and index 2 the integer
                        // Percent.
                        case (TNewStudies.Volatility_Index_Stop):
                            int parameterIndex72 = Convert.ToInt32(colHeaders[2]);
                            if (parameterIndex72 == 1)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.MACD.AvgPeriod = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            else if (parameterIndex72 == 2)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.MACD.Percent = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            break;
                        #endregion
                        #region acceleartion_deceleration
                        // Index 1 is ShortPeriod, 2 is LongPeriod and 3 is the integer Percent.
                        case (TNewStudies.acceleartion_deceleration):
                            int parameterIndex73 = Convert.ToInt32(colHeaders[2]);
                            if (parameterIndex73 == 1)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.MACD.ShortPeriod = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            else if (parameterIndex73 == 2)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.MACD.LongPeriod = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            else if (parameterIndex73 == 3)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.MACD.Percent = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            break;
                        #endregion
                        #region Chande_Momentum_Oscillator
                        // Index 1 is the integer period, and indices 2 and 3 are the float OB and
                        // OS levels stored directly on the sub-study.
                        case (TNewStudies.Chande_Momentum_Oscillator):
                            int parameterIndex53331 = Convert.ToInt32(colHeaders[2]);
                            if (parameterIndex53331 == 1)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.ROC.ROCPeriod = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            else if (parameterIndex53331 == 2)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.OB = Convert.ToSingle(Parameters[pos]);
                                pos++;
                            }
                            else if (parameterIndex53331 == 3)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.OS = Convert.ToSingle(Parameters[pos]);
                                pos++;
                            }
                            break;
                         #endregion
                        #region Stochastic_RSI_Absolute
                        // Index 1 is the integer Gen.Value1, 2 the float Gen.Single1 and 3 the
                        // integer Gen.Value2.
                        case (TNewStudies.Stochastic_RSI_Absolute):
                            int parameterIndex9418811 = Convert.ToInt32(colHeaders[2]);
                            if (parameterIndex9418811 == 1)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.Gen.Value1 = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            else if (parameterIndex9418811 == 2)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.Gen.Single1 = Convert.ToSingle(Parameters[pos]);
                                pos++;
                            }
                            else if (parameterIndex9418811 == 3)
                            {
                                lclStudiesLoaded.SubStudies[UID].SubStudy.Gen.Value2 = Convert.ToInt32(Parameters[pos]);
                                pos++;
                            }
                            break;
                        #endregion
                        #region Noise Percent Free
                        // One float value is stored in BBand.StdDev.
                        case (TNewStudies.Noise_Percent_Free_Rate):
                            lclStudiesLoaded.SubStudies[UID].SubStudy.BBand.StdDev = Convert.ToSingle(Parameters[pos]);
                            pos++;
                            break;
                        #endregion
                        #region Historical Volatility
                        // One integer value becomes the SMA average period.
                        case (TNewStudies.Historical_Volatility):
                            lclStudiesLoaded.SubStudies[UID].SubStudy.SMA.AvgPeriod = Convert.ToInt32(Parameters[pos]);
                            pos++;
                            break;
                       #endregion
                        #region Strategy Pro
                        // Strategy_Pro cells are told apart by their trimmed name instead of a
                        // parameter index. All values are floats stored in SRecord.
                        case (TNewStudies.Strategy_Pro):
                            string mStratocols = colHeaders[0].Trim();
                            switch (mStratocols)
                            {
                                // EnReStop maps to EntryStop and TriggerBE to TrailTrigger. The
                                // other names match their fields. An unknown name consumes no
                                // value.
                                case "EnReStop":

                                    lclStudiesLoaded.SubStudies[UID].SubStudy.SRecord.EntryStop = Convert.ToSingle(Parameters[pos]);
                                    pos++;
                                    break;
                                case "TrailStopBE":

                                    lclStudiesLoaded.SubStudies[UID].SubStudy.SRecord.TrailStopBE = Convert.ToSingle(Parameters[pos]);
                                    pos++;
                                    break;
                                case "TriggerBE":
                                    lclStudiesLoaded.SubStudies[UID].SubStudy.SRecord.TrailTrigger = Convert.ToSingle(Parameters[pos]);
                                    pos++;
                                    break;
                                case "TrailStop":
                                    lclStudiesLoaded.SubStudies[UID].SubStudy.SRecord.TrailStop = Convert.ToSingle(Parameters[pos]);
                                    pos++;
                                    break;
                                case "BreakEvenTrigger":
                                    lclStudiesLoaded.SubStudies[UID].SubStudy.SRecord.BreakEvenTrigger = Convert.ToSingle(Parameters[pos]);
                                    pos++;
                                    break;
                                case "BreakEvenStop":
                                    lclStudiesLoaded.SubStudies[UID].SubStudy.SRecord.BreakEvenStop = Convert.ToSingle(Parameters[pos]);
                                    pos++;
                                    break;
                                case "Target":
                                    lclStudiesLoaded.SubStudies[UID].SubStudy.SRecord.Target = Convert.ToSingle(Parameters[pos]);
                                    pos++;
                                    break;

                            }
                            break;
                        #endregion
                    }
                }
                // Queues the prepared row on t1. Fname, MonthlyCount and the counter are shared by
                // every delegate, while lclStudiesLoaded and Params belong to this iteration.
                t1.EnqueueItem(delegate()
                { 
                // An operation type of 6 sends the row through AppendRow; every other value
                // uses AppendStrategyRow. Both receive the same arguments.
                if (Rec1.OpTypeIndex == 6)
                    {
                        // A new report-row object is made for each row, with this form as its
                        // Owner.
                        OutOfSampleReportRow cl = new OutOfSampleReportRow { Owner = this };
                        cl.AppendRow(pQueueCount_Output, lclStudiesLoaded, Params, Rec1.Iterations, Fname, MonthlyCount);
                        // Incremented after the append returns, so the next delegate to run sees
                        // the following number.
                        pQueueCount_Output++;
                    }
                    else
                    {
                        OutOfSampleReportRow cl = new OutOfSampleReportRow { Owner = this };
                        cl.AppendStrategyRow(pQueueCount_Output, lclStudiesLoaded, Params, Rec1.Iterations, Fname, MonthlyCount);
                        pQueueCount_Output++;
                    }
                });
                // Every 300 rows, with j1 at 300, 600 and so on, the loop checks the worker's
                // backlog before queuing more.
                if ((j1 % 300) == 0)
                {
                    // Waits in 100 ms steps until at most 100 items are queued. Without this, a
                    // large file would queue all of its prepared rows at once.
                    while (t1.GetQueueCount() > 100) { Thread.Sleep(100); }
                }
                

            }

            return OutOfSamplingResultInputs;


        }
        #endregion
    }
}
