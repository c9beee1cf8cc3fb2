/*
 * Runs a bulk parameter sweep of one loaded study. The first ParamData line is a header of column
 * descriptors, and each later line is one set of parameter values. For each set, the study at
 * StudyPos is copied and the result arrays of its scrip 0 are emptied. Each value in the row is
 * then written into the sub-study field picked by its descriptor's sub-study index and slot
 * number. The copy, an optional output file name and one BulkRunContext shared by every row are
 * packed into a StudyRunContext, whose RunStudy is queued on MainWorker. Queued studies run after
 * this method has moved on, and the producer pauses every 300 rows until the queue drains to 100
 * items.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using System.Collections.Concurrent;

namespace HelperUtility
{
    public partial class StrategyForm : DockContent
    {
        /// <summary>
        /// NoInlining stops the JIT from folding this method into its callers, so it keeps its own
        /// frame. The method only prepares and queues work: it returns once every row has been
        /// enqueued, not when the studies finish. StudyPos must be a valid index into StudyRecords.
        /// ParamData must hold at least the header line, or reading split1[0] throws before
        /// anything is queued.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunBulkProfitabilityStudy(TBulkProfitabilityRecord TBulkProfitabilityRecord)
        {
            // One BulkRunContext is built per call, and the same instance is handed to every row's
            // StudyRunContext. Any state RunStudy keeps in it (the counter C and the profit,
            // brokerage, return and close-price totals start at zero here) is therefore shared
            // across all rows of this record.
            var bulkContext = new BulkRunContext
            {
                Owner = this,
                Rec1 = TBulkProfitabilityRecord,
                C = 0,
                Profit_Loss = 0.0,
                Lot_Value = 0.0,
                Brokerage = 0.0,
                ROC_Cash = 0.0,
                ROC_Fut = 0.0,
                Cash_ClosePrice = 0.0,
                Future_ClosePrice = 0.0
            };

            TNewStudies StudyType;

            // s is looked up once and passed, unchanged, with each row's file name to
            // WriteToFileThreadSafe.
            var s = StringResources.Strings.GetString(134898);
            IntellectExtensions.GetStrategyName(
                StudyRecords[TBulkProfitabilityRecord.StudyPos].StrategyType);
            // Reading the first and last DataArray entries needs scrip 0 to have at least one bar.
            // An empty DataArray throws here, before the folder is created or any row is read.
            IntellectExtensions.ToDateTime(
                StudyRecords[TBulkProfitabilityRecord.StudyPos].ScripInfo[
                        0].DataArray[0].TradeDate);
            IntellectExtensions.ToDateTime(
                StudyRecords[TBulkProfitabilityRecord.StudyPos].ScripInfo[0].DataArray[
                    StudyRecords[
                            TBulkProfitabilityRecord.StudyPos].ScripInfo[
                            0].DataArray.Length - 1]
                    .TradeDate);

            var split1 = TBulkProfitabilityRecord.ParamData;
            var DataSplit = split1[0].Split(',');

            // All rows of one call write into a single folder named after scrip 0's CurScName,
            // under BroadCastConverterObj.BulkProfitabilityPath, with resource 2300 placed before
            // and after the name.
            var Path1 = BroadCastConverterObj.BulkProfitabilityPath + StringResources.Strings.GetString(2300) +
                        StudyRecords[TBulkProfitabilityRecord.StudyPos].ScripInfo[
                            0].CurScName +
                        StringResources.Strings.GetString(2300);
            // Directory.CreateDirectory also builds any missing parent folders. It would not fail
            // on an existing folder either, so the check only skips a redundant call.
            if (!Directory.Exists(Path1))
            {
                Directory.CreateDirectory(Path1);
            }

            for (var i = 1; i < split1.Length; i++)
            {
                #region Create a New Study File

                //Make a new copy of the study
                var lclStudiesLoaded = new StudyLoadDefRec();
                // The new instance is replaced at once by the stored study, so the fields that
                // follow are what decide which arrays the working record uses.
                lclStudiesLoaded = StudyRecords[TBulkProfitabilityRecord.StudyPos];

                // The working record gets a fresh ScripInfo array of the same length, filled with
                // the source entries by Array.Copy. The resets below then act on this array's
                // entry 0.
                lclStudiesLoaded.ScripInfo = new ScripInfoRec[StudyRecords[
                        TBulkProfitabilityRecord.StudyPos].ScripInfo
                    .Length];
                Array.Copy(
                    StudyRecords[
                            TBulkProfitabilityRecord.StudyPos].ScripInfo,
                    lclStudiesLoaded.ScripInfo,
                    StudyRecords[
                        TBulkProfitabilityRecord.StudyPos].ScripInfo.Length);
                // Every derived and result array of scrip 0 is replaced with an empty one, so each
                // queued run starts with no indicator values, signals or profitability from the
                // study it was copied from.
                lclStudiesLoaded.ScripInfo[0].ST = new float[0];
                // STBS and SGCX are jagged arrays with two outer slots whose inner arrays are left
                // null, unlike the other results, which become zero-length arrays.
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

                // Every parameter write below goes through this new SubStudies array, indexed by
                // the descriptor's sub-study number. Its length is the source study's sub-study
                // count, and that bounds the valid indexes in the header.
                lclStudiesLoaded.SubStudies = new TSubStudyDefinitionRecord[StudyRecords[
                        TBulkProfitabilityRecord.StudyPos].SubStudies
                    .Length];
                Array.Copy(
                    StudyRecords[
                            TBulkProfitabilityRecord.StudyPos].SubStudies,
                    lclStudiesLoaded.SubStudies,
                    StudyRecords[
                        TBulkProfitabilityRecord.StudyPos].SubStudies.Length);

                // AllTimeHigh and AllTimeLow are cleared with the other scrip-0 results. They sit
                // after the SubStudies copy, but their order relative to it does not matter.
                lclStudiesLoaded.ScripInfo[0].AllTimeHigh = new float[0];
                lclStudiesLoaded.ScripInfo[0].AllTimeLow = new float[0];
                #endregion

                // x is kept whole because it is reused below, through RemoveMarkerText, to build
                // this row's output file name.
                var x = split1[i];

                // A row shorter than the header makes splitSubValue[Index] throw
                // IndexOutOfRangeException inside the switch. That ends the whole method, and the
                // rows after it are not queued. Extra trailing values are ignored.
                var splitSubValue = x.Split(',');

                var Index = 0;
                // The descriptors are walked in header order, and each reads the row's value in
                // its own column: the header and the row are the same columns of the file, so a
                // descriptor whose study type or slot has no case (the scrip code and strategy
                // columns) passes its value by. For example, with a header of
                // "Code|0|0,Period|4|1" and a row of "2885,20", sub-study 4 gets 20.
                for (var j = 0; j < DataSplit.Length; j++)
                {
                    // Index is set from j at the top of each pass, so the Index++ inside the cases
                    // never carries over to the next descriptor. Descriptor j always reads column
                    // j.
                    Index = j;
                    // A descriptor has the form name|sub-study index|slot. The name is only read
                    // by Strategy_Pro. The slot picks which field of a multi-parameter study gets
                    // the value. For example, "Fast|2|1" with a MACD sub-study at index 2 sets
                    // that sub-study's MACD.ShortPeriod.
                    var splitsubDataValue = DataSplit[j].Split('|');
                    // Convert.ToInt32 throws FormatException on non-numeric text. An index outside
                    // SubStudies throws on the next line, so the header must name existing
                    // sub-studies, including for columns no case handles.
                    var ParamIndex = Convert.ToInt32(splitsubDataValue[1]);

                    // The sub-study's stored UID, cast to TNewStudies, chooses the case. A UID
                    // with no matching case leaves the value unused and moves on to the next
                    // descriptor.
                    StudyType = ((TNewStudies)lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.UID);

                    // All numbers are parsed with Convert, which follows the current culture's
                    // number format. Integer fields need whole numbers ("20"), and a value such as
                    // "20.5" throws FormatException. Float fields take decimals.
                    switch (StudyType)
                    {                      
                        #region SMA/EMA/MOM/WMA/STD

                        // Single-parameter cases like this one never look at the slot field. Any
                        // descriptor that points at such a sub-study writes its column into
                        // AvgPeriod, even one with slot 0.
                        case TNewStudies.SMA:
                        case TNewStudies.SMA_Cross:
                        case TNewStudies.EMA:
                        case TNewStudies.EMA_Cross:
                        case TNewStudies.MOM:
                        case TNewStudies.Historical_Volatility:
                        case TNewStudies.WMA:                        
                            lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.SMA.AvgPeriod =
                                Convert.ToInt32(splitSubValue[Index]); Index++;
                            break;

                        #endregion

                        #region Stochastic

                        // For Stoch_Slow, slot 1 is KPeriod, slot 2 DPeriod and slot 3 KSlow. Any
                        // other slot number is passed over.
                        case TNewStudies.Stoch_Slow:
                            switch (Convert.ToInt32(splitsubDataValue[2]))
                            {
                                case 1:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.Stoch.KPeriod =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case 2:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.Stoch.DPeriod =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case 3:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.Stoch.KSlow =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                            }

                            break;

                        // Stoch_Fast swaps the first two slots compared with Stoch_Slow: slot 1 is
                        // DPeriod and slot 2 KPeriod. The header's slot numbers must follow this
                        // order.
                        case TNewStudies.Stoch_Fast:
                            switch (Convert.ToInt32(splitsubDataValue[2]))
                            {
                                case 1:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.Stoch.DPeriod =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case 2:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.Stoch.KPeriod =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case 3:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.Stoch.KSlow =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                            }

                            break;

                        // Stochastic uses the Stoch_Fast order for slots 1 and 2. Slot 3 is a
                        // float level stored in OB2 rather than KSlow.
                        case TNewStudies.Stochastic:
                            switch (Convert.ToInt32(splitsubDataValue[2]))
                            {
                                case 1:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.Stoch.DPeriod =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case 2:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.Stoch.KPeriod =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case 3:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.Stoch.OB2 =
                                        Convert.ToSingle(splitSubValue[Index]);
                                    Index++;
                                    break;
                            }

                            break;


                        #endregion

                        #region BBand/Bollinger_Percent_b

                        // BBand slot 1 is the integer AvgPeriod and slot 2 the float StdDev, so
                        // "2.5" is valid only in slot 2.
                        case TNewStudies.BBand:
                            switch (Convert.ToInt32(splitsubDataValue[2]))
                            {
                                case 1:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.BBand.AvgPeriod =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case 2:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.BBand.StdDev =
                                        Convert.ToSingle(splitSubValue[Index]);
                                    Index++;
                                    break;
                            }

                            break;
                        // Bollinger_Percent_b writes the same BBand fields with the same slot
                        // numbers as BBand.
                        case TNewStudies.Bollinger_Percent_b:
                            switch (Convert.ToInt32(splitsubDataValue[2]))
                            {
                                case 1:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.BBand.AvgPeriod =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case 2:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.BBand.StdDev =
                                        Convert.ToSingle(splitSubValue[Index]);
                                    Index++;
                                    break;
                            }

                            break;

                        #endregion

                        #region Moving_Ave_Con/Disp/Disp_Percentage

                        // Moving_Average_Convergence takes an integer in slot 1 (Gen.Value1) and
                        // floats in slots 2 and 3 (Gen.Single1, Gen.Single2).
                        case TNewStudies.Moving_Average_Convergence:
                            switch (Convert.ToInt32(splitsubDataValue[2]))
                            {
                                case 1:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.Gen.Value1 =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case 2:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.Gen.Single1 =
                                        Convert.ToSingle(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case 3:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.Gen.Single2 =
                                        Convert.ToSingle(splitSubValue[Index]);
                                    Index++;
                                    break;
                            }

                            break;

                        // Disparity stores its one value as the float Gen.Price, while
                        // Disparity_Index below stores an integer in Per.Value4.
                        case TNewStudies.Disparity:
                            lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.Gen.Price =
                                Convert.ToSingle(splitSubValue[Index]);
                            Index++;
                            break;

                        case TNewStudies.Disparity_Index:
                            lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.Per.Value4 =
                                Convert.ToInt32(splitSubValue[Index]);
                            Index++;
                            break;

                        #endregion

                        #region ULTOS

                        // ULTOS has a single integer parameter, Per.Value2. The slot field is not
                        // read.
                        case TNewStudies.ULTOS:
                            lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.Per.Value2 =
                                Convert.ToInt32(splitSubValue[Index]);
                            Index++;
                            break;

                        #endregion

                        #region ROC/RSI

                        // ROC and RSI share Per.Value4, the same field that Disparity_Index and
                        // TEnvelope use.
                        case TNewStudies.ROC:
                        case TNewStudies.RSI:
                            lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.Per.Value4 =
                                Convert.ToInt32(splitSubValue[Index]);
                            Index++;
                            break;

                        #endregion

                        #region TurtoTN_Trdr_Act_Anal/Price_Osc/

                        // TWiggle_Trader_Act_Anal takes one float, stored in Gen.Single1.
                        case TNewStudies.TWiggle_Trader_Act_Anal:
                            lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.Gen.Single1 =
                                Convert.ToSingle(splitSubValue[Index]);
                            Index++;
                            break;

                        #endregion

                        #region Zero_Line_Absolute/Percentage_of_Line

                        // Both line studies take one integer, stored in Per.Value2 whatever the
                        // slot.
                        case TNewStudies.Zero_Line_Absolute:
                        case TNewStudies.Percentage_of_Line:
                            lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.Per.Value2 =
                                Convert.ToInt32(splitSubValue[Index]);
                            Index++;
                            break;

                        #endregion

                        #region Envelope

                        // TEnvelope takes one integer period in Per.Value4.
                        case TNewStudies.TEnvelope:
                            lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.Per.Value4 =
                                Convert.ToInt32(splitSubValue[Index]);
                            Index++;
                            break;

                        #endregion

                        #region ROC_MOVAVE

                        // ROC_Moving_Average slot 1 is ROCPeriod and slot 2 AvgPeriod.
                        // McGinley_Dyn and Percent_Change_2 below use the same mapping.
                        case TNewStudies.ROC_Moving_Average:
                            switch (Convert.ToInt32(splitsubDataValue[2]))
                            {

                                case 1:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.ROC.ROCPeriod =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case 2:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.ROC.AvgPeriod =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                            }
                            break;

                        #endregion

                        #region DisMovAve/ShwMovAve/LeadMovAve/Vol_Osc

                        // These four studies take a single AvgPeriod, whatever the descriptor's
                        // slot.
                        case TNewStudies.Displaced_MA:
                        case TNewStudies.Lead_MA:
                        case TNewStudies.Shifted_MA:
                        case TNewStudies.Vol_Oscillator:
                            lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.SMA.AvgPeriod =
                                Convert.ToInt32(splitSubValue[Index]);
                            Index++;
                            break;

                        #endregion

                        #region Double Smoothed PSM/HPSM

                        // The MACD group maps slot 1 to ShortPeriod, slot 2 to LongPeriod and slot
                        // 3 to the signal AvgPeriod.
                        case TNewStudies.Double_Smoothed_PSM:
                        case TNewStudies.Double_Smoothed_PSM_Momentum:
                        case TNewStudies.MACD:
                        case TNewStudies.MACD_Indicator:
                            switch (Convert.ToInt32(splitsubDataValue[2]))
                            {
                                case 1:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.MACD.ShortPeriod =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case 2:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.MACD.LongPeriod =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case 3:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.MACD.AvgPeriod =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                            }

                            break;

                        #endregion

                        #region Mov_Ave_Crosses/Percent_Change/Percent_Change_12

                        // These crossover studies accept only slots 1 and 2 (ShortPeriod,
                        // LongPeriod). A slot-3 descriptor here leaves MACD.AvgPeriod as copied
                        // from the source study.
                        case TNewStudies.Price_RVI_Cross:
                        case TNewStudies.Moving_Average_Cross:
                        case TNewStudies.MACD_Crossover:
                        case TNewStudies.Chande_Range_Action_Verification_Index:
                            switch (Convert.ToInt32(splitsubDataValue[2]))
                            {
                                case 1:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.MACD.ShortPeriod =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case 2:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.MACD.LongPeriod =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                            }

                            break;

                        #endregion

                        #region McGinley_Dyn/Percent_Change_2

                        // Same ROCPeriod/AvgPeriod slot mapping as ROC_Moving_Average.
                        case TNewStudies.McGinley_Dyn:
                        case TNewStudies.Percent_Change_2:
                            switch (Convert.ToInt32(splitsubDataValue[2]))
                            {
                                case 1:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.ROC.ROCPeriod =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case 2:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.ROC.AvgPeriod =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                            }

                            break;

                        #endregion

                        #region Chande_Range/Percent_Change_4

                        // Chande_Range and Percent_Change_4 start at LongPeriod: slot 1 is
                        // LongPeriod and slot 2 AvgPeriod. ShortPeriod is never set from the row.
                        case TNewStudies.Chande_Range:
                        case TNewStudies.Percent_Change_4:
                            switch (Convert.ToInt32(splitsubDataValue[2]))
                            {
                                case 1:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.MACD.LongPeriod =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case 2:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.MACD.AvgPeriod =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                            }

                            break;

                        #endregion

                        #region Psy_Line

                        // Psy_Line has one integer parameter, ROC.ROCPeriod.
                        case TNewStudies.Psy_Line:
                            lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.ROC.ROCPeriod =
                                Convert.ToInt32(splitSubValue[Index]);
                            Index++;
                            break;

                        #endregion

                        #region RVI/RVI_Signal/r14_SMA_Percent_R

                        // For RVI, RVI_Signal and r14_SMA_Percent_R, slot 2 is KSlow and slot 3
                        // DPeriod, the reverse of the Stoch_Slow order for those two fields.
                        case TNewStudies.RVI:
                        case TNewStudies.RVI_Signal:
                        case TNewStudies.r14_SMA_Percent_R:
                            switch (Convert.ToInt32(splitsubDataValue[2]))
                            {
                                case 1:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.Stoch.KPeriod =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case 2:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.Stoch.KSlow =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case 3:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.Stoch.DPeriod =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                            }

                            break;

                        #endregion

                        #region Williams_ABR

                        // TWilliams_ABR uses three ROC fields. Slot 2 is RSIPeriod, a field no
                        // other case here writes.
                        case TNewStudies.TWilliams_ABR:
                            switch (Convert.ToInt32(splitsubDataValue[2]))
                            {
                                case 1:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.ROC.ROCPeriod =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case 2:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.ROC.RSIPeriod =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case 3:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.ROC.AvgPeriod =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                            }

                            break;

                        #endregion

                        #region Zero_Crossover/Mom_Oscil_PD

                        // Both studies take one integer, ROC.ROCPeriod.
                        case TNewStudies.Zero_Crossover:
                        case TNewStudies.Mom_Oscil_PD:
                            lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.ROC.ROCPeriod =
                                Convert.ToInt32(splitSubValue[Index]);
                            Index++;
                            break;

                        #endregion

                        #region Hurst_Exponent

                        // Hurst_Exponent is the only case that writes Per.Value5.
                        case TNewStudies.Hurst_Exponent:
                            lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.Per.Value5 =
                                Convert.ToInt32(splitSubValue[Index]);
                            Index++;
                            break;

                        #endregion

                        #region Accelerator_Osc

                        // Accelerator_Osc is the only case that writes Gen.Value3.
                        case TNewStudies.Accelerator_Osc:
                            lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.Gen.Value3 =
                                Convert.ToInt32(splitSubValue[Index]);
                            Index++;
                            break;

                        #endregion

                        #region PVO/Chaikin_AD

                        // Percentage_Volume_Oscillator slots 1 and 2 are integers (Gen.Value1,
                        // Gen.Value2), and slot 3 is the float Gen.Price.
                        case TNewStudies.Percentage_Volume_Oscillator:
                            switch (Convert.ToInt32(splitsubDataValue[2]))
                            {
                                case 1:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.Gen.Value1 =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case 2:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.Gen.Value2 =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case 3:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.Gen.Price =
                                        Convert.ToSingle(splitSubValue[Index]);
                                    Index++;
                                    break;
                            }
                            break;

                        #endregion

                        #region SAR_Previous/Net_Percent_Change

                        // Net_Percent_Change takes one float, stored in Gen.Single1.
                        case TNewStudies.Net_Percent_Change:
                            lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.Gen.Single1 =
                                Convert.ToSingle(splitSubValue[Index]);
                            Index++;
                            break;

                        #endregion

                        #region Parabolic_SAR/Composite_Line

                        // Parabolic_SAR and Composite_Line take two floats, slot 1 in Gen.Single1
                        // and slot 2 in Gen.Single2.
                        case TNewStudies.Composite_Line:
                        case TNewStudies.Parabolic_SAR:
                            switch (Convert.ToInt32(splitsubDataValue[2]))
                            {
                                case 1:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.Gen.Single1 =
                                        Convert.ToSingle(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case 2:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.Gen.Single2 =
                                        Convert.ToSingle(splitSubValue[Index]);
                                    Index++;
                                    break;
                            }

                            break;

                        #endregion

                        #region Signal_Overbought_Sold

                        // Signal_Overbought_Sold maps slot 1 to Per.Value1 and slot 2 to
                        // Per.Value2, both integers.
                        case TNewStudies.Signal_Overbought_Sold:
                            switch (Convert.ToInt32(splitsubDataValue[2]))
                            {
                                case 1:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.Per.Value1 =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case 2:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.Per.Value2 =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                            }

                            break;

                        #endregion

                        #region Ichimoku_Cloud

                        // Ichimoku_Cloud uses slot 1 for MACD.AvgPeriod and slot 2 for
                        // MACD.Percent. ShortPeriod and LongPeriod keep the source study's values.
                        case TNewStudies.Ichimoku_Cloud:
                            switch (Convert.ToInt32(splitsubDataValue[2]))
                            {
                                case 1:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.MACD.AvgPeriod =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case 2:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.MACD.Percent =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                            }

                            break;

                        #endregion

                        #region LBBand_Oscillator

                        // LBBand_Oscillator slots are ShortPeriod, LongPeriod and Percent.
                        // AvgPeriod is not taken from the row.
                        case TNewStudies.LBBand_Oscillator:
                             switch (Convert.ToInt32(splitsubDataValue[2]))
                             {
                                case 1:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.MACD.ShortPeriod =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case 2:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.MACD.LongPeriod =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case 3:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.MACD.Percent =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                             }

                            break;

                        #endregion

                        #region SMA-50-100-150-200-Cr

                        // SMA_50_100_150_200_Cross takes one AvgPeriod, whatever the slot.
                        case TNewStudies.SMA_50_100_150_200_Cross:
                            lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.SMA.AvgPeriod =
                                Convert.ToInt32(splitSubValue[Index]);
                            Index++;
                            break;

                        #endregion

                        #region MACD_H

                        // MACD_Histogram is the only study with four slots: the three MACD periods
                        // plus Percent in slot 4.
                        case TNewStudies.MACD_Histogram:
                            switch (Convert.ToInt32(splitsubDataValue[2]))
                            {
                                case 1:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.MACD.ShortPeriod =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case 2:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.MACD.LongPeriod =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case 3:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.MACD.AvgPeriod =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case 4:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.MACD.Percent =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                            }
                            break;

                        #endregion

                        #region PR_CHANNEL_HANDICAP

                        // Slot 2 is stored in the float Gen.Single1, but it is parsed with
                        // Convert.ToInt32, so the row value must be a whole number.
                        case TNewStudies.Price_RVI_Chanel_Handicap:
                            switch (Convert.ToInt32(splitsubDataValue[2]))
                            {
                                case 1:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.Gen.Value1 =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case 2:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.Gen.Single1 =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case 3:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.Gen.Value2 =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                            }
                            break;

                        #endregion

                        #region Noise_Percent_Free_Rate

                        // Noise_Percent_Free_Rate takes one float, kept in BBand.StdDev.
                        case TNewStudies.Noise_Percent_Free_Rate:
                            lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.BBand.StdDev =
                                Convert.ToSingle(splitSubValue[Index]);
                            Index++;
                            break;

                        #endregion

                        #region Last_Two_Singals_To_Rate

                        // Last_Two_Singals_To_Rate takes one float, kept in Gen.Single2.
                        case TNewStudies.Last_Two_Singals_To_Rate:
                            lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.Gen.Single2 =
                                Convert.ToSingle(splitSubValue[Index]);
                            Index++;
                            break;

                        #endregion

                        #region Chand/Con/ExpMovAve/PI/PVT/STX_MA_PCT_T

                        // All seven studies here take one integer AvgPeriod, whatever the
                        // descriptor's slot.
                        case TNewStudies.Change_RVI_Area:
                        case TNewStudies.Convergence:
                        case TNewStudies.Exponential_Moving_Average:
                        case TNewStudies.PI:
                        case TNewStudies.PVT:
                        case TNewStudies.Stix_MA_Pct_T:
                        case TNewStudies.Line_Multiple_Qty:
                            lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.SMA.AvgPeriod =
                                Convert.ToInt32(splitSubValue[Index]);
                            Index++;
                            break;

                        #endregion

                        #region EXP_ENVELOPE

                        // Slot 2 writes ShiftBy directly on the sub-study record, not inside one
                        // of its nested parameter groups.
                        case TNewStudies.Exponential_Moving_Average_Envelope:
                           switch (Convert.ToInt32(splitsubDataValue[2]))
                            {
                                case 1:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.SMA.AvgPeriod =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case 2:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.ShiftBy =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                            }
                            break;

                        #endregion                      

                        #region volatility_ratio

                        // Volatility_Ratio slots are ROCPeriod, AvgPeriod and Percent, all parsed
                        // as integers.
                        case TNewStudies.Volatility_Ratio:                        
                             switch (Convert.ToInt32(splitsubDataValue[2]))
                             {
                                case 1:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.ROC.ROCPeriod =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case 2:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.ROC.AvgPeriod =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case 3:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.ROC.Percent =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                            }
                            break;

                        #endregion

                        #region vortex_indicator

                        // Vortex slot 1 is ROCPeriod. Slots 2 and 3 are float OB and OS levels
                        // stored directly on the sub-study record.
                        case TNewStudies.Vortex_Indicator:                            
                            switch (Convert.ToInt32(splitsubDataValue[2]))
                            {
                                case 1:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.ROC.ROCPeriod =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case 2:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.OB =
                                        Convert.ToSingle(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case 3:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.OS =
                                        Convert.ToSingle(splitSubValue[Index]);
                                    Index++;
                                    break;
                            }
                            break;

                        #endregion

                        #region FOSCRK

                        // Same mapping as Price_RVI_Chanel_Handicap: slot 2 goes to the float
                        // Gen.Single1 but must parse as a whole number.
                        case TNewStudies.Fast_Optimal_Signals_Crossover:
                            switch (Convert.ToInt32(splitsubDataValue[2]))
                            {
                                case 1:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.Gen.Value1 =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case 2:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.Gen.Single1 =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case 3:
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.Gen.Value2 =
                                        Convert.ToInt32(splitSubValue[Index]);
                                    Index++;
                                    break;
                            }
                            break;

                        #endregion

                        #region Strategy_Pro

                        // Strategy_Pro picks its field by the descriptor's trimmed name instead of
                        // its slot. Matching is exact and case-sensitive, so "stop loss" or
                        // "Stop-Loss" sets nothing. All seven fields take floats.
                        case TNewStudies.Strategy_Pro:
                            var subVal = splitsubDataValue[0].Trim();
                            switch (subVal)
                            {
                                case "Stop Loss":
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.SRecord.EntryStop =
                                        Convert.ToSingle(splitSubValue[Index]);
                                    Index++;
                                    break; 
                                case "Trail Stop to Breakeven":
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.SRecord.TrailStopBE =
                                        Convert.ToSingle(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case "Trailing Trigger":
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.SRecord.TrailTrigger =
                                        Convert.ToSingle(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case "Trailing Stop":
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.SRecord.TrailStop =
                                        Convert.ToSingle(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case "Breakeven Trigger":
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.SRecord.BreakEvenTrigger =
                                        Convert.ToSingle(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case "Breakeven Stop":
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.SRecord.BreakEvenStop =
                                        Convert.ToSingle(splitSubValue[Index]);
                                    Index++;
                                    break;
                                case "Target":
                                    lclStudiesLoaded.SubStudies[ParamIndex].SubStudy.SRecord.Target =
                                        Convert.ToSingle(splitSubValue[Index]);
                                    Index++;
                                    break;
                            }                            
                            break;

                        #endregion
                    }
                }

                // Fname is given a value only when gridWrapCheck is checked, and whatever it holds
                // is passed to the queued study.
                var Fname = "";                

                // The check box is read once per row, so changing it during a long run changes the
                // behaviour of the rows after the change.
                if (gridWrapCheck.Checked == true)
                {
                    // The name is the scrip folder, then the current time in format resource
                    // 122750, resource 135714, the row text after RemoveMarkerText, and resource
                    // 109308. Rows that differ only in values removed by RemoveMarkerText can
                    // share a name if the time text matches.
                    Fname = Path1 + DateTime.Now.ToString(StringResources.Strings.GetString(122750)) +
                            StringResources.Strings.GetString(135714) + RemoveMarkerText(x) +
                            StringResources.Strings.GetString(109308);
                    // The file is written on the calling thread, before this row's study is
                    // enqueued.
                    WriteToFileThreadSafe(s, Fname);
                }

                // A new StudyRunContext per row gives each queued action its own study copy and
                // file name, while all of them point at the one shared bulkContext.
                var studyContext = new StudyRunContext
                {
                    BulkContext = bulkContext,
                    lclStudiesLoaded = lclStudiesLoaded,
                    Fname = Fname
                };
                // RunStudy is bound as a delegate and queued. It runs later on MainWorker, so
                // lclStudiesLoaded must not be changed after this point. A new one is created on
                // the next pass.
                MainWorker.EnqueueItem(new Action(studyContext.RunStudy));

                // Throttling runs only on rows 300, 600, 900 and so on. With 1000 rows, the queue
                // is checked three times and can grow by up to 299 items between checks.
                if (i % 300 == 0)
                {
                    // The calling thread is blocked here, polling every 100 ms, until the queue
                    // holds 100 items or fewer. The poll never ends if the worker stops taking
                    // items.
                    while (MainWorker.GetQueueCount() > 100)
                    {
                        Thread.Sleep(100);
                    }
                }
            }
        }
    }
}
