/*
 * Turns a click on a row of ResultsGrid into a parameter-editing window for the indicator group
 * that row points at. HandleParamCellClick finds or creates a StrategyParamSettings form in
 * SessionMap, keyed by the group index read from the row's first cell, and shows it. Only when the
 * form is newly created does it walk every sub-study of that group in StudyRecords. For each
 * sub-study, a switch on its UID picks which fields of the sub-study record become editable
 * parameters, and AddStudyRows or AddParamRow append one row per parameter to the form's
 * dataGridView2. A single count variable passes through these helpers by reference, numbering rows
 * across the whole group, while Str resolves every label, suffix, type and key fragment from
 * numeric ids.
 */
#region U名
using System;
using System.Runtime;
using System.Windows.Forms;
using System.Messaging;

using WeifenLuo.WinFormsUI.Docking;
using System.Runtime.CompilerServices;
#endregion

namespace HelperUtility
{
    public partial class StrategyForm : DockContent
    {
        #region 策略参数区

        #region 点击dgv中的相应栏位，显示相应的指标设置窗口
        /// <summary>
        /// Handler for a cell click in the results grid. Column 0 of the clicked row must hold a
        /// value Convert.ToInt32 can turn into the group index, and column 1 a non-null caption,
        /// since its ToString is called directly.
        /// </summary>
        private void HandleParamCellClick(object sender, DataGridViewCellEventArgs e)
        {
            //如果是Header，则不是响应
            if (e.RowIndex < 0)
                return;

            //指标组索引值
            int nStudyGroupIndex = -1;
            // Switches the main tab control to the page at index 3 before the settings window
            // opens; this happens on every non-header click, whether the window is new or reused.
            mainTabs.SelectedIndex = 3;
            // Records whether this click created the form; only a fresh form gets its parameter
            // rows filled below.
            bool bIsNewAddStudies = false;

            // Example: a row whose first cell holds 2 selects StudyRecords[2] and the SessionMap
            // entry with key 2.
            nStudyGroupIndex = Convert.ToInt32(ResultsGrid[0, e.RowIndex].Value);
            // The as cast gives null when the lookup returns null or something other than a
            // StrategyParamSettings, which is the cue to build a new form.
            StrategyParamSettings f = SessionMap[nStudyGroupIndex] as StrategyParamSettings;
            if (f == null)
            {
                f = new StrategyParamSettings();
                // Cached so that later clicks on any row with the same group index reopen this
                // same form, with whatever its grid now holds, instead of rebuilding it.
                SessionMap.Add(nStudyGroupIndex, f);  //用指标组ID顺序索引做为Key                
                bIsNewAddStudies = true;
            }
            // RowPos remembers which results-grid row opened the form; it is rewritten on every
            // click, so a reused form follows the row last clicked for its group.
            f.RowPos = e.RowIndex;
            f.Text = ResultsGrid[1, e.RowIndex].Value.ToString();
            // thisText keeps its own copy of the caption taken from column 1.
            f.thisText = f.Text;
            // Shown with this form as owner; StudiesLoaded and ResultGrid are then assigned on
            // every click, for new and reused forms alike.
            f.Show(this);
            f.StudiesLoaded = StudyRecords;
            f.ResultGrid = ResultsGrid;
            // An existing form already holds its rows; filling it again would append a second set,
            // because AddParamRow only ever adds rows.
            if (bIsNewAddStudies == false)
                return;

            // Shared row counter passed by ref through every helper call for every sub-study, so
            // numbering runs 1..N across the whole group rather than restarting per sub-study.
            int count = 0;
            // Visits the group's sub-studies in array order, which fixes the order of rows in the
            // parameter grid.
            for (int i = 0; i < StudyRecords[nStudyGroupIndex].SubStudies.Length; i++)
            {
                // The UID is cast to TNewStudies so it can drive the switch and also name
                // parameters through ToString, which gives the member name for a defined value and
                // the plain number otherwise.
                TNewStudies nStudyUID = (TNewStudies)StudyRecords[nStudyGroupIndex].SubStudies[i].SubStudy.UID;

                // The code name is stored as a char array with an explicit length, and only the
                // first CodeNameLength chars are used. A length of 0 gives an empty string, which
                // makes AddStudyRows fall back to UID-plus-suffix names.
                string nSubStudyCode = new string(StudyRecords[nStudyGroupIndex].SubStudies[i].SubStudy.Codename, 
                                                  0, 
                              (int)StudyRecords[nStudyGroupIndex].SubStudies[i].SubStudy.CodeNameLength);               

                // Short alias for the sub-study record; each case reads its parameter values from
                // it and places them in the rows unconverted.
                var oSub = StudyRecords[nStudyGroupIndex].SubStudies[i].SubStudy;

                //按指标类型把各参数加入参数表
                switch ((int)nStudyUID)
                {
                    // Each case pairs a suffix list with a value list of the same length, and the
                    // values choose which field group of the record (Stoch, BBand, MACD, ROC, Gen,
                    // Per or SMA) is read for that UID. A UID that matches no case adds no rows
                    // and leaves count unchanged. Example: UID 10001 with an empty code name adds
                    // three rows named with the UID text plus each suffix, with keys ending in 1,
                    // 2 and 3.
                    case 10001:
                        AddStudyRows(f, nStudyGroupIndex, i, ref count, nStudyUID, nSubStudyCode,
                            new string[] { Str(125442), Str(125470), Str(125500) },
                            new object[] { oSub.Stoch.KPeriod, oSub.Stoch.DPeriod, oSub.Stoch.KSlow });
                        break;
                    case 10002:
                        AddStudyRows(f, nStudyGroupIndex, i, ref count, nStudyUID, nSubStudyCode,
                            new string[] { Str(125394), Str(125416) },
                            new object[] { oSub.BBand.AvgPeriod, oSub.BBand.StdDev });
                        break;
                    // All UIDs sharing this case read only SMA.AvgPeriod with an empty suffix, so
                    // without a code name the row name is just the UID text.
                    case 10003:
                    case 11003:
                    case 14007:
                    case 14008:
                    case 14009:
                    case 14011:
                    case 15001:
                    case 15002:
                    case 15003:
                    case 15004:
                    case 15005:
                    case 15006:
                    case 15007:
                    case 15011:
                    case 15012:
                    case (int)TNewStudies.Line_Multiple_Qty:
                    case (int)TNewStudies.Volume_Adjusted_Moving_Average:
                        AddStudyRows(f, nStudyGroupIndex, i, ref count, nStudyUID, nSubStudyCode,
                            new string[] { "" },
                            new object[] { oSub.SMA.AvgPeriod });
                        break;
                    case 10004:
                    case 10005:
                    case (int)TNewStudies.Percentage_of_Line:
                        AddStudyRows(f, nStudyGroupIndex, i, ref count, nStudyUID, nSubStudyCode,
                            new string[] { "" },
                            new object[] { oSub.Per.Value2 });
                        break;
                    case 11001:
                    case 29006:
                    case (int)TNewStudies.Chande_Range_Action_Verification_Index:
                        AddStudyRows(f, nStudyGroupIndex, i, ref count, nStudyUID, nSubStudyCode,
                            new string[] { Str(125530), Str(125562) },
                            new object[] { oSub.MACD.ShortPeriod, oSub.MACD.LongPeriod });
                        break;
                    case 11002:
                    case 23001:
                    case 23002:
                        AddStudyRows(f, nStudyGroupIndex, i, ref count, nStudyUID, nSubStudyCode,
                            new string[] { Str(125530), Str(125562), Str(125442) },
                            new object[] { oSub.MACD.ShortPeriod, oSub.MACD.LongPeriod, oSub.MACD.AvgPeriod });
                        break;
                    case 12001:
                        AddStudyRows(f, nStudyGroupIndex, i, ref count, nStudyUID, nSubStudyCode,
                            new string[] { Str(125176), Str(125206), Str(125232) },
                            new object[] { oSub.Stoch.DPeriod, oSub.Stoch.KPeriod, oSub.Stoch.OB2 });
                        break;
                    case 12002:
                        AddStudyRows(f, nStudyGroupIndex, i, ref count, nStudyUID, nSubStudyCode,
                            new string[] { Str(125176), Str(125262), Str(125290) },
                            new object[] { oSub.Stoch.DPeriod, oSub.Stoch.KPeriod, oSub.Stoch.KSlow });
                        break;
                    case 12003:
                    case 12004:
                    case 29001:
                    case 29002:
                        AddStudyRows(f, nStudyGroupIndex, i, ref count, nStudyUID, nSubStudyCode,
                            new string[] { Str(125176), Str(125310) },
                            new object[] { oSub.BBand.AvgPeriod, oSub.BBand.StdDev });
                        break;
                    case 12005:
                        AddStudyRows(f, nStudyGroupIndex, i, ref count, nStudyUID, nSubStudyCode,
                            new string[] { "" },
                            new object[] { oSub.Gen.Value3 });
                        break;
                    case 12006:
                        AddStudyRows(f, nStudyGroupIndex, i, ref count, nStudyUID, nSubStudyCode,
                            new string[] { Str(125176), Str(125206), Str(125334) },
                            new object[] { oSub.Gen.Value1, oSub.Gen.Value2, oSub.Gen.Value3 });
                        break;
                    case 12007:
                        AddStudyRows(f, nStudyGroupIndex, i, ref count, nStudyUID, nSubStudyCode,
                            new string[] { Str(125176), Str(125020) },
                            new object[] { oSub.BBand.AvgPeriod, oSub.BBand.StdDev });
                        break;
                    case 13002:
                        AddStudyRows(f, nStudyGroupIndex, i, ref count, nStudyUID, nSubStudyCode,
                            new string[] { "" },
                            new object[] { oSub.Gen.Price });
                        break;
                    case 13004:
                    case 13006:
                        // Unlike the other cases, these rows are named code name plus a fixed
                        // suffix even when the code name is empty, and go straight to AddParamRow
                        // with keys ending in 1 and 2.
                        AddParamRow(f, nStudyGroupIndex, i, ref count, nSubStudyCode + Str(125356), oSub.Gen.Price,
                            Str(19428), nStudyUID.ToString() + Str(19368) + "1");
                        AddParamRow(f, nStudyGroupIndex, i, ref count, nSubStudyCode + Str(125376), oSub.Gen.Value2,
                            Str(19428), nStudyUID.ToString() + Str(19368) + "2");
                        break;
                    case 14010:
                        AddStudyRows(f, nStudyGroupIndex, i, ref count, nStudyUID, nSubStudyCode,
                            new string[] { Str(125050), Str(125074) },
                            new object[] { oSub.Per.Value1, oSub.Per.Value2 });
                        break;
                    // Same suffixes as case 14010, but the values come from Gen.Single1 and
                    // Gen.Single2 instead of Per.Value1 and Per.Value2.
                    case (int)TNewStudies.Composite_Line:
                        AddStudyRows(f, nStudyGroupIndex, i, ref count, nStudyUID, nSubStudyCode,
                            new string[] { Str(125050), Str(125074) },
                            new object[] { oSub.Gen.Single1, oSub.Gen.Single2 });
                        break;
                    case 16001:
                    case 16002:
                    case 20002:
                    case 21001:
                    case 33001:
                    case 33002:
                        AddStudyRows(f, nStudyGroupIndex, i, ref count, nStudyUID, nSubStudyCode,
                            new string[] { "" },
                            new object[] { oSub.Per.Value4 });
                        break;
                    case 20001:
                    case 20004:
                    case 20005:
                    case 21002:
                    case 21005:
                        AddStudyRows(f, nStudyGroupIndex, i, ref count, nStudyUID, nSubStudyCode,
                            new string[] { Str(125592), Str(125442) },
                            new object[] { oSub.ROC.ROCPeriod, oSub.ROC.AvgPeriod });
                        break;
                    case 20003:
                    case 20006:
                        AddStudyRows(f, nStudyGroupIndex, i, ref count, nStudyUID, nSubStudyCode,
                            new string[] { Str(125562), Str(125442) },
                            new object[] { oSub.MACD.LongPeriod, oSub.MACD.AvgPeriod });
                        break;
                    case 21003:
                        AddStudyRows(f, nStudyGroupIndex, i, ref count, nStudyUID, nSubStudyCode,
                            new string[] { Str(125620), Str(125644), Str(125664) },
                            new object[] { oSub.Stoch.KPeriod, oSub.Stoch.KSlow, oSub.Stoch.DPeriod });
                        break;
                    case 21004:
                        AddStudyRows(f, nStudyGroupIndex, i, ref count, nStudyUID, nSubStudyCode,
                            new string[] { Str(125592), Str(125688), Str(125442) },
                            new object[] { oSub.ROC.ROCPeriod, oSub.ROC.RSIPeriod, oSub.ROC.AvgPeriod });
                        break;
                    case 21006:
                        AddStudyRows(f, nStudyGroupIndex, i, ref count, nStudyUID, nSubStudyCode,
                            new string[] { Str(125592) },
                            new object[] { oSub.ROC.ROCPeriod });
                        break;
                    case 21007:
                        AddStudyRows(f, nStudyGroupIndex, i, ref count, nStudyUID, nSubStudyCode,
                            new string[] { Str(125376) },
                            new object[] { oSub.Per.Value5 });
                        break;
                    case 23003:
                    case 23004:
                        AddStudyRows(f, nStudyGroupIndex, i, ref count, nStudyUID, nSubStudyCode,
                            new string[] { Str(125376) },
                            new object[] { oSub.Gen.Value3 });
                        break;
                    // Reads the same BBand pair as case 10002 but labels it with different suffix
                    // ids.
                    case (int)TNewStudies.Super_Trend:
                        AddStudyRows(f, nStudyGroupIndex, i, ref count, nStudyUID, nSubStudyCode,
                            new string[] { Str(124990), Str(125020) },
                            new object[] { oSub.BBand.AvgPeriod, oSub.BBand.StdDev });
                        break;
                    case (int)TNewStudies.Super_Trend_Buy_Sell_Lines:
                        AddStudyRows(f, nStudyGroupIndex, i, ref count, nStudyUID, nSubStudyCode,
                            new string[] { Str(124990), Str(125098), Str(125136) },
                            new object[] { oSub.Gen.Value1, oSub.Gen.Single1, oSub.Gen.Single2 });
                        break;
                    case 27001:
                    case 27002:
                    case 27003:
                    case 27004:
                    case 27005:
                        AddStudyRows(f, nStudyGroupIndex, i, ref count, nStudyUID, nSubStudyCode,
                            new string[] { Str(125716) },
                            new object[] { oSub.Gen.Single1 });
                        break;
                    case 29010:
                    case (int)TNewStudies.Parabolic_SAR:
                        AddStudyRows(f, nStudyGroupIndex, i, ref count, nStudyUID, nSubStudyCode,
                            new string[] { Str(125740), Str(125760) },
                            new object[] { oSub.Gen.Single1, oSub.Gen.Single2 });
                        break;
                    case (int)TNewStudies.Signal_Overbought_Sold:
                        AddStudyRows(f, nStudyGroupIndex, i, ref count, nStudyUID, nSubStudyCode,
                            new string[] { Str(125786), Str(125814) },
                            new object[] { oSub.Per.Value1, oSub.Per.Value2 });
                        break;
                    case 29004:
                        AddStudyRows(f, nStudyGroupIndex, i, ref count, nStudyUID, nSubStudyCode,
                            new string[] { Str(125176), Str(125844) },
                            new object[] { oSub.MACD.AvgPeriod, oSub.MACD.Percent });
                        break;
                    case 29005:
                        AddStudyRows(f, nStudyGroupIndex, i, ref count, nStudyUID, nSubStudyCode,
                            new string[] { Str(125530), Str(125562), Str(125442), Str(125874) },
                            new object[] { oSub.MACD.ShortPeriod, oSub.MACD.LongPeriod, oSub.MACD.AvgPeriod, oSub.MACD.Percent });
                        break;
                    case 29007:
                        AddStudyRows(f, nStudyGroupIndex, i, ref count, nStudyUID, nSubStudyCode,
                            new string[] { Str(125530), Str(125562), Str(125874) },
                            new object[] { oSub.MACD.ShortPeriod, oSub.MACD.LongPeriod, oSub.MACD.Percent });
                        break;
                    case 29009:
                    case 29011:
                        AddStudyRows(f, nStudyGroupIndex, i, ref count, nStudyUID, nSubStudyCode,
                            new string[] { Str(125394) },
                            new object[] { oSub.SMA.AvgPeriod });
                        break;
                    case 29012:
                        AddStudyRows(f, nStudyGroupIndex, i, ref count, nStudyUID, nSubStudyCode,
                            new string[] { Str(125592), Str(125442), Str(125874) },
                            new object[] { oSub.ROC.ROCPeriod, oSub.ROC.AvgPeriod, oSub.ROC.Percent });
                        break;
                    case 29013:
                        AddStudyRows(f, nStudyGroupIndex, i, ref count, nStudyUID, nSubStudyCode,
                            new string[] { Str(125592), Str(125898), Str(125924) },
                            new object[] { oSub.ROC.ROCPeriod, oSub.OB, oSub.OS });
                        break;
                    case 29014:
                        AddStudyRows(f, nStudyGroupIndex, i, ref count, nStudyUID, nSubStudyCode,
                            new string[] { Str(125952), Str(125980), Str(125874) },
                            new object[] { oSub.Gen.Value1, oSub.Gen.Single1, oSub.Gen.Value2 });
                        break;
                    case 29015:
                    case 29016:
                        AddStudyRows(f, nStudyGroupIndex, i, ref count, nStudyUID, nSubStudyCode,
                            new string[] { Str(125952), Str(125980) },
                            new object[] { oSub.Gen.Value1, oSub.Gen.Single1 });
                        break;
                    case (int)TNewStudies.Noise_Percent_Free_Rate:
                        AddStudyRows(f, nStudyGroupIndex, i, ref count, nStudyUID, nSubStudyCode,
                            new string[] { Str(125176) },
                            new object[] { oSub.BBand.StdDev });
                        break;
                    // The only call in this switch that passes its own parameter type, Str(19356),
                    // instead of the Str(19428) default supplied by the shorter overload.
                    case (int)TNewStudies.Last_Two_Singals_To_Rate:
                        AddStudyRows(f, nStudyGroupIndex, i, ref count, nStudyUID, nSubStudyCode,
                            new string[] { "" },
                            new object[] { oSub.Gen.Single2 }, Str(19356));
                        break;
                    case 31005:
                    case 31006:
                        AddStudyRows(f, nStudyGroupIndex, i, ref count, nStudyUID, nSubStudyCode,
                            new string[] { "" },
                            new object[] { oSub.Gen.Single1 });
                        break;
                    case (int)TNewStudies.Historical_Volatility:
                        AddStudyRows(f, nStudyGroupIndex, i, ref count, nStudyUID, nSubStudyCode,
                            new string[] { Str(125176) },
                            new object[] { oSub.SMA.AvgPeriod });
                        break;
                    //策略：止损、移动止损、保本、目标
                    case (int)TNewStudies.Strategy_Pro:
                        // Strategy rows are added one at a time because each name and key comes
                        // from its own string id rather than from the UID and a suffix; every key
                        // here ends in 1.
                        AddParamRow(f, nStudyGroupIndex, i, ref count, Str(126006), oSub.SRecord.EntryStop, Str(19428), Str(126028) + "1");
                        // The TrailStopBE row exists only when TrailTillBe is 0, so this study
                        // yields seven rows in that case and six otherwise, and count advances by
                        // the same number.
                        if (oSub.SRecord.TrailTillBe == 0)
                            AddParamRow(f, nStudyGroupIndex, i, ref count, Str(126054), oSub.SRecord.TrailStopBE, Str(19428), Str(126078) + "1");
                        AddParamRow(f, nStudyGroupIndex, i, ref count, Str(126112), oSub.SRecord.TrailTrigger, Str(19428), Str(126140) + "1");
                        AddParamRow(f, nStudyGroupIndex, i, ref count, Str(126172), oSub.SRecord.TrailStop, Str(19428), Str(126194) + "1");
                        AddParamRow(f, nStudyGroupIndex, i, ref count, Str(64040), oSub.SRecord.BreakEvenTrigger, Str(19428), Str(126220) + "1");
                        AddParamRow(f, nStudyGroupIndex, i, ref count, Str(64076), oSub.SRecord.BreakEvenStop, Str(19428), Str(126260) + "1");
                        AddParamRow(f, nStudyGroupIndex, i, ref count, Str(126294), oSub.SRecord.Target, Str(19428), Str(126322) + "1");
                        break;
                }
            }
        }
        #endregion

        #region 参数行填充
        /// <summary>
        /// Looks up a text resource by numeric id. Display names and row keys both come from it, so
        /// changing an id changes what users see and the keys stored in the rows.
        /// </summary>
        private static string Str(int nId)
        {
            return StringResources.Strings.GetString(nId);
        }

        /// <summary>
        /// Appends one row to the form's parameter grid. Rows.Add places the 14 cells by position,
        /// so their order must match dataGridView2's column order exactly.
        /// </summary>
        private void AddParamRow(StrategyParamSettings f, int nStudyGroupIndex, int nSubIndex, ref int count,
                                 string sParamName, object oValue, string sParamType, string sParamKey)
        {
            // Incremented before the add, so the first row of a group gets 1, and because count is
            // by ref, the caller sees the new value for the next row.
            count++;
            // Apart from the group index, sub-study index and row number, only the name, value,
            // type and key differ between calls; the other cells always get false, 1, 10, 1,
            // false, 0 and 0 in their fixed places.
            f.dataGridView2.Rows.Add(new object[] { nStudyGroupIndex, nSubIndex, count, false, sParamName, oValue,
                                                    1, 10, 1, false, 0, sParamType, 0, sParamKey });
        }

        /// <summary>
        /// Overload that applies the default parameter type Str(19428) and defers everything else
        /// to the full version.
        /// </summary>
        private void AddStudyRows(StrategyParamSettings f, int nStudyGroupIndex, int nSubIndex, ref int count,
                                  TNewStudies nStudyUID, string nSubStudyCode, string[] suffixes, object[] values)
        {
            AddStudyRows(f, nStudyGroupIndex, nSubIndex, ref count, nStudyUID, nSubStudyCode, suffixes, values, Str(19428));
        }

        /// <summary>
        /// Adds one row per entry of values, all with the same type; the key of the j-th row is the
        /// UID text, then the Str(19368) text, then j+1.
        /// </summary>
        private void AddStudyRows(StrategyParamSettings f, int nStudyGroupIndex, int nSubIndex, ref int count,
                                  TNewStudies nStudyUID, string nSubStudyCode, string[] suffixes, object[] values, string sParamType)
        {
            // values drives the loop, so suffixes needs at least values.Length entries. It is only
            // indexed when the code name is empty, because the conditional operator evaluates just
            // the chosen branch.
            for (int j = 0; j < values.Length; j++)
            {
                //没有代码名称时，以指标名加后缀作为参数名称
                string sParamName = nSubStudyCode == "" ? nStudyUID.ToString() + suffixes[j] : nSubStudyCode;
                // Example: a UID with two values and code name "X" gives two rows both named X,
                // told apart only by keys ending in 1 and 2. With no code name, the names become
                // the UID text plus each suffix.
                AddParamRow(f, nStudyGroupIndex, nSubIndex, ref count, sParamName, values[j], sParamType,
                            nStudyUID.ToString() + Str(19368) + (j + 1).ToString());
            }
        }
        #endregion

        #endregion
    }
}
