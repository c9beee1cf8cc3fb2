/*
 * Writes one delimited text file of study settings: for each study record it builds a row from the
 * first scrip's exchange, code and name, followed by the parameter values of every sub-study. The
 * header is built in step with the rows, and each recognised sub-study type adds column names and
 * values through AppendStudyColumns. Both the header text and the row text are passed by reference
 * and grow with each call. All separators, column-name fragments, the file name and the message
 * texts are looked up in StringResources.Strings by integer key. The lines are written to
 * BroadCastConverterObj.AlertsPath before a message box is shown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using WeifenLuo.WinFormsUI.Docking;
using RestSharp;
using Newtonsoft.Json;
using System.Data.SqlClient;
using HelperUtility;
using System.Messaging;

namespace HelperUtility
{
    public partial class StrategyForm : DockContent
    {
        /// <summary>
        /// Both constants are keys into StringResources.Strings, not literal characters; the actual
        /// separator text comes from GetString at run time.
        /// </summary>
        private const int NameSeparatorKey = 9092;
        private const int FieldSeparatorKey = 1280;

        /// <summary>
        /// Keeps the handler from being inlined into its callers. Its (object, EventArgs) signature
        /// matches an event handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportStudySettings(object a, EventArgs b)
        {
            // Disables the button and leaves it disabled. Nothing in this method turns it back on,
            // even after the export finishes.
            flushCacheButton.Enabled = false;
            // Collects the output lines in order: the header first, then one row per study record.
            List<string> list = new List<string>();
            // The header starts from the text stored under key 131092. It names the three fixed
            // columns only through that resource text, and later steps append one column name per
            // exported parameter.
            string str = StringResources.Strings.GetString(131092);
            string item = "";
            HighlightButton(clearCacheButton);
            // An empty StudyRecords array leaves the list empty, so WriteAllLines still creates or
            // overwrites the file with no content.
            for (int index = 0; index < StudyRecords.Length; ++index)
            {
                item = "";
                // Only ScripInfo[0] is read, so each record needs at least one scrip entry or this
                // line throws. Every field, including the last, is followed by the field
                // separator. Each row therefore ends with a separator, and the header does the
                // same.
                item = item + StudyRecords[index].ScripInfo[0].CurExch.ToString() + StringResources.Strings.GetString(FieldSeparatorKey) + StudyRecords[index].ScripInfo[0].CurCode.ToString() + StringResources.Strings.GetString(FieldSeparatorKey) + StudyRecords[index].ScripInfo[0].CurScName + StringResources.Strings.GetString(FieldSeparatorKey);
                // Sub-studies are visited in array order. The header columns and row values both
                // follow that order, so a value's position matches its column's position only
                // while records share the same sub-study layout.
                for (int subStudiesIndex = 0; subStudiesIndex < StudyRecords[index].SubStudies.Length; ++subStudiesIndex)
                {
                    var subStudy = StudyRecords[index].SubStudies[subStudiesIndex].SubStudy;
                    // The raw UID is cast to TNewStudies so it can be passed on for naming. The
                    // switch below compares its integer value against literal numbers and named
                    // members alike.
                    TNewStudies uid = (TNewStudies) subStudy.UID;
                    // Only the first CodeNameLength characters of Codename are used. If that
                    // length is longer than the array, the string constructor throws
                    // ArgumentOutOfRangeException.
                    string str2 = new string(subStudy.Codename, 0, (int) subStudy.CodeNameLength);
                    // Each group of cases picks which fields of the sub-study union to export and
                    // which name keys label them. A UID that matches no case adds nothing to
                    // either the header or the row, so that sub-study is skipped silently.
                    switch ((int) uid)
                    {
                        case 24001:
                            // Every AppendStudyColumns call in this switch passes as many name
                            // keys as values. The header and the row therefore gain the same
                            // number of fields, for example two here.
                            AppendStudyColumns(ref str, ref item, uid, str2, subStudiesIndex, new[] { 131134, 131166 }, subStudy.BBand.AvgPeriod, subStudy.BBand.StdDev);
                            break;
                        case 33001:
                        case 33002:
                        case 16001:
                        case 16002:
                        case 20002:
                        case 21001:
                            // Passing NameSeparatorKey as the name key makes the name fragment the
                            // separator text itself. This only takes effect when the code name is
                            // empty.
                            AppendStudyColumns(ref str, ref item, uid, str2, subStudiesIndex, new[] { NameSeparatorKey }, subStudy.Per.Value4);
                            break;
                        case 15001:
                        case 15002:
                        case 15003:
                        case 15004:
                        case 15005:
                        case 15006:
                        case 15007:
                        case 10003:
                        case 11003:
                        case 14007:
                        case 14008:
                        case 14009:
                        case 14011:
                        case (int) TNewStudies.Line_Multiple_Qty:
                        case 15011:
                        case 15012:
                        case 24008:
                        case (int) TNewStudies.Historical_Volatility:
                            AppendStudyColumns(ref str, ref item, uid, str2, subStudiesIndex, new[] { NameSeparatorKey }, subStudy.SMA.AvgPeriod);
                            break;
                        case 14010:
                            AppendStudyColumns(ref str, ref item, uid, str2, subStudiesIndex, new[] { 131198, 131224 }, subStudy.Per.Value1, subStudy.Per.Value2);
                            break;
                        case (int) TNewStudies.Composite_Line:
                            AppendStudyColumns(ref str, ref item, uid, str2, subStudiesIndex, new[] { 131198, 131224 }, subStudy.Gen.Single1, subStudy.Gen.Single2);
                            break;
                        case (int) TNewStudies.Percentage_of_Line:
                        case 10004:
                        case 10005:
                            AppendStudyColumns(ref str, ref item, uid, str2, subStudiesIndex, new[] { NameSeparatorKey }, subStudy.Per.Value2);
                            break;
                        case 31005:
                        case 31006:
                        case 27001:
                        case 27002:
                        case 27003:
                        case 27004:
                        case 27005:
                            AppendStudyColumns(ref str, ref item, uid, str2, subStudiesIndex, new[] { NameSeparatorKey }, subStudy.Gen.Single1);
                            break;
                        case 24005:
                            AppendStudyColumns(ref str, ref item, uid, str2, subStudiesIndex, new[] { 131250, 131282, 131322 }, subStudy.Gen.Value1, subStudy.Gen.Single1, subStudy.Gen.Single2);
                            break;
                        case 12001:
                            AppendStudyColumns(ref str, ref item, uid, str2, subStudiesIndex, new[] { 131364, 131396, 131424 }, subStudy.Stoch.DPeriod, subStudy.Stoch.KPeriod, subStudy.Stoch.OB2);
                            break;
                        case 12002:
                            AppendStudyColumns(ref str, ref item, uid, str2, subStudiesIndex, new[] { 131364, 131456, 131486 }, subStudy.Stoch.DPeriod, subStudy.Stoch.KPeriod, subStudy.Stoch.KSlow);
                            break;
                        case 12003:
                        case 12004:
                        case 29001:
                        case 29002:
                            AppendStudyColumns(ref str, ref item, uid, str2, subStudiesIndex, new[] { 131364, 131508 }, subStudy.BBand.AvgPeriod, subStudy.BBand.StdDev);
                            break;
                        case 12005:
                        case 23003:
                        case 23004:
                            AppendStudyColumns(ref str, ref item, uid, str2, subStudiesIndex, new[] { NameSeparatorKey }, subStudy.Gen.Value3);
                            break;
                        case 12006:
                            AppendStudyColumns(ref str, ref item, uid, str2, subStudiesIndex, new[] { 131534, 131566, 131594 }, subStudy.Gen.Value1, subStudy.Gen.Value2, subStudy.Gen.Value3);
                            break;
                        case 12007:
                            AppendStudyColumns(ref str, ref item, uid, str2, subStudiesIndex, new[] { 131534, 131166 }, subStudy.BBand.AvgPeriod, subStudy.BBand.StdDev);
                            break;
                        case 13002:
                        case 24004:
                        case 24006:
                            AppendStudyColumns(ref str, ref item, uid, str2, subStudiesIndex, new[] { NameSeparatorKey }, subStudy.Gen.Price);
                            break;
                        case 13004:
                        case 13006:
                            AppendStudyColumns(ref str, ref item, uid, str2, subStudiesIndex, new[] { 131618, 131640 }, subStudy.Gen.Price, subStudy.Gen.Value2);
                            break;
                        case (int) TNewStudies.Last_Two_Singals_To_Rate:
                            AppendStudyColumns(ref str, ref item, uid, str2, subStudiesIndex, new[] { NameSeparatorKey }, subStudy.Gen.Single2);
                            break;
                        case 10002:
                            AppendStudyColumns(ref str, ref item, uid, str2, subStudiesIndex, new[] { 131660, 131684 }, subStudy.SMA.AvgPeriod, subStudy.ShiftBy);
                            break;
                        case 10001:
                            AppendStudyColumns(ref str, ref item, uid, str2, subStudiesIndex, new[] { 131712, 131742, 131774 }, subStudy.Stoch.KPeriod, subStudy.Stoch.DPeriod, subStudy.Stoch.KSlow);
                            break;
                        case 11001:
                        case (int) TNewStudies.Chande_Range_Action_Verification_Index:
                        case 29006:
                            // The same key is repeated so that each value gets its own column. The
                            // columns are told apart by the position suffix 1, 2, and so on that
                            // AppendStudyColumns adds.
                            AppendStudyColumns(ref str, ref item, uid, str2, subStudiesIndex, new[] { NameSeparatorKey, NameSeparatorKey }, subStudy.MACD.ShortPeriod, subStudy.MACD.LongPeriod);
                            break;
                        case 11002:
                        case 23001:
                        case 23002:
                            AppendStudyColumns(ref str, ref item, uid, str2, subStudiesIndex, new[] { NameSeparatorKey, NameSeparatorKey, NameSeparatorKey }, subStudy.MACD.ShortPeriod, subStudy.MACD.LongPeriod, subStudy.MACD.AvgPeriod);
                            break;
                        case 20001:
                        case 20004:
                        case 20005:
                        case 21002:
                        case 21005:
                            AppendStudyColumns(ref str, ref item, uid, str2, subStudiesIndex, new[] { NameSeparatorKey, NameSeparatorKey }, subStudy.ROC.ROCPeriod, subStudy.ROC.AvgPeriod);
                            break;
                        case 20003:
                            AppendStudyColumns(ref str, ref item, uid, str2, subStudiesIndex, new[] { NameSeparatorKey, NameSeparatorKey }, subStudy.MACD.LongPeriod, subStudy.MACD.AvgPeriod);
                            break;
                        case 20006:
                            AppendStudyColumns(ref str, ref item, uid, str2, subStudiesIndex, new[] { 131806, 131838 }, subStudy.MACD.LongPeriod, subStudy.MACD.AvgPeriod);
                            break;
                        case 21003:
                            AppendStudyColumns(ref str, ref item, uid, str2, subStudiesIndex, new[] { NameSeparatorKey, NameSeparatorKey, NameSeparatorKey }, subStudy.Stoch.KPeriod, subStudy.Stoch.KSlow, subStudy.Stoch.DPeriod);
                            break;
                        case 21004:
                            AppendStudyColumns(ref str, ref item, uid, str2, subStudiesIndex, new[] { NameSeparatorKey, NameSeparatorKey, NameSeparatorKey }, subStudy.ROC.ROCPeriod, subStudy.ROC.RSIPeriod, subStudy.ROC.AvgPeriod);
                            break;
                        case 21006:
                            AppendStudyColumns(ref str, ref item, uid, str2, subStudiesIndex, new[] { NameSeparatorKey }, subStudy.ROC.ROCPeriod);
                            break;
                        case 21007:
                            AppendStudyColumns(ref str, ref item, uid, str2, subStudiesIndex, new[] { NameSeparatorKey }, subStudy.Per.Value5);
                            break;
                        case (int) TNewStudies.Parabolic_SAR:
                        case 29010:
                            AppendStudyColumns(ref str, ref item, uid, str2, subStudiesIndex, new[] { NameSeparatorKey, NameSeparatorKey }, subStudy.Gen.Single1, subStudy.Gen.Single2);
                            break;
                        case (int) TNewStudies.Signal_Overbought_Sold:
                            AppendStudyColumns(ref str, ref item, uid, str2, subStudiesIndex, new[] { NameSeparatorKey, NameSeparatorKey }, subStudy.Per.Value1, subStudy.Per.Value2);
                            break;
                        case 29004:
                            AppendStudyColumns(ref str, ref item, uid, str2, subStudiesIndex, new[] { 131364, 131868 }, subStudy.MACD.AvgPeriod, subStudy.MACD.Percent);
                            break;
                        case 29005:
                            AppendStudyColumns(ref str, ref item, uid, str2, subStudiesIndex, new[] { NameSeparatorKey, NameSeparatorKey, NameSeparatorKey, NameSeparatorKey }, subStudy.MACD.ShortPeriod, subStudy.MACD.LongPeriod, subStudy.MACD.AvgPeriod, subStudy.MACD.Percent);
                            break;
                        case 29007:
                            AppendStudyColumns(ref str, ref item, uid, str2, subStudiesIndex, new[] { NameSeparatorKey, NameSeparatorKey, NameSeparatorKey }, subStudy.MACD.ShortPeriod, subStudy.MACD.LongPeriod, subStudy.MACD.Percent);
                            break;
                        case 29009:
                        case 29011:
                            AppendStudyColumns(ref str, ref item, uid, str2, subStudiesIndex, new[] { 131660 }, subStudy.SMA.AvgPeriod);
                            break;
                        case 29012:
                            AppendStudyColumns(ref str, ref item, uid, str2, subStudiesIndex, new[] { NameSeparatorKey, NameSeparatorKey, NameSeparatorKey }, subStudy.ROC.ROCPeriod, subStudy.ROC.AvgPeriod, subStudy.ROC.Percent);
                            break;
                        case 29013:
                            AppendStudyColumns(ref str, ref item, uid, str2, subStudiesIndex, new[] { 131900, 131930, 131958 }, subStudy.ROC.ROCPeriod, subStudy.OB, subStudy.OS);
                            break;
                        case 29014:
                            AppendStudyColumns(ref str, ref item, uid, str2, subStudiesIndex, new[] { 131988, 132018, 132046 }, subStudy.Gen.Value1, subStudy.Gen.Single1, subStudy.Gen.Value2);
                            break;
                        case 29015:
                        case 29016:
                            AppendStudyColumns(ref str, ref item, uid, str2, subStudiesIndex, new[] { 131988, 132018 }, subStudy.Gen.Value1, subStudy.Gen.Single1);
                            break;
                        case (int) TNewStudies.Noise_Percent_Free_Rate:
                            AppendStudyColumns(ref str, ref item, uid, str2, subStudiesIndex, new[] { NameSeparatorKey }, subStudy.BBand.StdDev);
                            break;
                        // Strategy_Pro builds its seven columns inline instead of calling
                        // AppendStudyColumns. Its column names always come from nameKeys,
                        // subStudiesIndex and the position, and never use the code name.
                        case (int) TNewStudies.Strategy_Pro:
                        {
                            // nameKeys and values are matched by index. Adding a field means
                            // adding to both arrays at the same position, or the loop will
                            // mislabel values or go past the end of values.
                            int[] nameKeys = { 132072, 132096, 132122, 132152, 132176, 132214, 132246 };
                            object[] values =
                            {
                                subStudy.SRecord.EntryStop,
                                subStudy.SRecord.TrailStopBE,
                                subStudy.SRecord.TrailTrigger,
                                subStudy.SRecord.TrailStop,
                                subStudy.SRecord.BreakEvenTrigger,
                                subStudy.SRecord.BreakEvenStop,
                                subStudy.SRecord.Target
                            };
                            for (int position = 0; position < nameKeys.Length; ++position)
                            {
                                // For sub-study 3, the third field gives text(132122) + "3" +
                                // separator + "3", followed by the field separator.
                                str = str + StringResources.Strings.GetString(nameKeys[position]) + subStudiesIndex + StringResources.Strings.GetString(NameSeparatorKey) + (position + 1) + StringResources.Strings.GetString(FieldSeparatorKey);
                                // The boxed value is turned into text by string concatenation, so
                                // floating-point fields are formatted with the current culture.
                                item = item + values[position] + StringResources.Strings.GetString(FieldSeparatorKey);
                            }
                            break;
                        }
                    }
                }
                // str grows for every record, but only its state after record 0 is added, which is
                // before record 0's row. Later records' column names are built and then dropped,
                // so the header describes only the first record's sub-studies.
                if (index <= 0)
                    list.Add(str);
                list.Add(item);
            }
            // WriteAllLines creates the file or overwrites it completely, and adds a line break
            // after each line. The path is built by plain concatenation, so AlertsPath must
            // already end with whatever the key 132276 text expects before it.
            File.WriteAllLines(BroadCastConverterObj.AlertsPath + StringResources.Strings.GetString(132276), list);
            // Reached only if the write succeeds. An I/O exception from the line above propagates
            // out of the handler before this confirmation appears.
            MessageBox.Show(StringResources.Strings.GetString(132314), StringResources.Strings.GetString(131070));
        }

        /// <summary>
        /// Adds one column name per entry in nameKeys to header, and one value per entry in values
        /// to row. Each is followed by the field separator. The two counts are not checked against
        /// each other, so callers keep them equal to keep the header and rows aligned.
        /// </summary>
        private static void AppendStudyColumns(ref string header, ref string row, TNewStudies uid, string codeName, int subStudiesIndex, int[] nameKeys, params object[] values)
        {
            // The separators are looked up once per call rather than on every loop pass.
            string nameSeparator = StringResources.Strings.GetString(NameSeparatorKey);
            string fieldSeparator = StringResources.Strings.GetString(FieldSeparatorKey);
            for (int position = 0; position < nameKeys.Length; ++position)
            {
                string columnName;
                // An empty code name falls back to the enum's ToString(), which is the member
                // name, or the number if the UID has no defined member. That is followed by the
                // resource text for this position. A non-empty code name replaces both with the
                // code name and ignores nameKeys apart from their count.
                if (codeName == "")
                    columnName = uid.ToString() + StringResources.Strings.GetString(nameKeys[position]) + subStudiesIndex + nameSeparator + (position + 1);
                else
                    columnName = codeName + nameSeparator + subStudiesIndex + nameSeparator + (position + 1);
                header = header + columnName + fieldSeparator;
            }
            // Values are appended in argument order. Each uses its ToString(), and a null value
            // adds nothing but its trailing field separator.
            foreach (object value in values)
                row = row + value + fieldSeparator;
        }
    }
}
