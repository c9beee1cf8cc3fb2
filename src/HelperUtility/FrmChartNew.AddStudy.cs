/*
 * Fills one entry of the chart's Studies array from the study selection panel and attaches it to a
 * subgraph. AddStudy first picks the entry: in Add mode the first unassigned one, in edit mode the
 * selected study, which is passed to RemoveStudy before it is refilled. It then copies the code
 * name and password. Next it switches on the study tag's integer value to copy that study's
 * inputs, periods and strategy settings from Selection, UC1, StrategyProUC1 and StrategySettings,
 * and each case that runs to its end calls AssignStudyToSubgraph. Many cases also move isInputCnt
 * on other entries, raising it on a slot named as a source and lowering it on the slot the stored
 * input named before. A filled entry then gets the series width, the study manager list is
 * refreshed and the panel is cleared; conversion errors fall to one handler that logs them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.Serialization;
using WeifenLuo.WinFormsUI.Docking;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;


namespace HelperUtility
{
    internal partial class FrmChartNew : DockContent
    {
        /// <summary>
        /// NoInlining stops the JIT from folding this method into its caller, so the method keeps
        /// its own frame in the stack trace of any exception raised inside it, including the ones
        /// the handler at the end logs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void AddStudy(TNewStudies Tag, int SGNo, Color UpColor, Color DownColor, byte val, byte MainCatory)
        {
            // Every panel value below passes through System.Convert, which throws FormatException
            // for text that is not a number and OverflowException for a number outside the target
            // type. Each such throw, and any out-of-range array index, lands in the one handler at
            // the end. Fields written before the throw keep their new values.
            try
            {
                // -1 means that no entry has been chosen. Edit mode always replaces it; Add mode
                // replaces it only when an unassigned entry exists.
                int frmNum = -1;
                // The button caption doubles as the mode flag. "&Add", where the ampersand is the
                // WinForms access-key marker, selects a fresh entry; any other caption edits the
                // selected study. The same comparison is repeated in the code-name branches, and
                // the handler compares the caption against Constants.ModStudy.
                if (Selection.buttonAddStudy.Text == "&Add")
                {
                    // Linear scan from index 0 that stops at the first entry whose isAssigned is
                    // false. With entries 0 to 2 assigned and entry 3 free, frmNum becomes 3. If
                    // every entry is assigned, frmNum stays -1.
                    for (int i = 0; i < Studies.Length; ++i)
                    {
                        if (Studies[i].isAssigned == false)
                        {
                            frmNum = i;
                            break;
                        }
                    }
                }
                else
                {
                    // Editing reuses the selected study's own entry instead of searching.
                    // CurrSelectedStudy is set to it before RemoveStudy runs.
                    frmNum = SelectedStudyIndex;
                    CurrSelectedStudy = frmNum;
                    // RemoveStudy runs before any field is refilled. Many cases below still read
                    // the entry's InputRec values to lower isInputCnt on the sources it used
                    // before, so whatever RemoveStudy leaves in InputRec decides which counts
                    // those steps lower.
                    RemoveStudy(frmNum, false);
                }

                // Code name and password come from UC1's boxes for every tag except Strategy_Pro,
                // which reads StrategyProUC1's boxes. The branching is the same on both sides.
                if (Tag != TNewStudies.Strategy_Pro)
                {
                    if (Selection.buttonAddStudy.Text == "&Add")
                    {
                        // The test uses the raw Length, so a box holding only spaces counts as
                        // filled. Text of three spaces passes here, yet the length stored below,
                        // taken after Trim, is 0.
                        if (Selection.UC1.txtCodeName.Text.Length > 0 && Selection.UC1.txtPassword.Text.Length > 0)
                        {
                            // PadRight(50) yields a 50-character array when the text has 50
                            // characters or fewer; "ABC" becomes ABC followed by 47 spaces. Longer
                            // text is not cut. Leading spaces stay in the array although the
                            // stored length is measured after Trim, so " AB" is kept with its
                            // leading space and a length of 2.
                            Studies[frmNum].Codename = Selection.UC1.txtCodeName.Text.PadRight(50).ToCharArray();
                            // Convert.ToByte limits the stored length to 0–255. A trimmed name
                            // longer than 255 characters throws OverflowException, and the handler
                            // ends the method with the entry partly written.
                            Studies[frmNum].CodeNameLength = System.Convert.ToByte(Selection.UC1.txtCodeName.Text.Trim().Length);
                            // The password is padded to 20 characters the same way. Its trimmed
                            // length is stored next to it: a four-character password gives 4.
                            Studies[frmNum].PassWord = Selection.UC1.txtPassword.Text.PadRight(20).ToCharArray();
                            Studies[frmNum].PasswordLength = System.Convert.ToByte(Selection.UC1.txtPassword.Text.Trim().Length);
                            // IsLocked 1 marks an entry that has both a code name and a password.
                            // On the Add side, UID is set to the tag's integer value only in this
                            // branch.
                            Studies[frmNum].IsLocked = 1;
                            Studies[frmNum].UID = (int)Tag;
                        }
                        else if (Selection.UC1.txtCodeName.Text.Length > 0)
                        {
                            // A code name without a password still writes the password fields from
                            // the empty box. The entry gets twenty spaces and a password length of
                            // 0, replacing whatever it held before.
                            Studies[frmNum].Codename = Selection.UC1.txtCodeName.Text.PadRight(50).ToCharArray();
                            Studies[frmNum].CodeNameLength = System.Convert.ToByte(Selection.UC1.txtCodeName.Text.Trim().Length);
                            Studies[frmNum].PassWord = Selection.UC1.txtPassword.Text.PadRight(20).ToCharArray();
                            Studies[frmNum].PasswordLength = System.Convert.ToByte(Selection.UC1.txtPassword.Text.Trim().Length);
                            // A code name alone does not lock the entry, so IsLocked is 0.
                            Studies[frmNum].IsLocked = 0;
                        }
                    }
                    else
                    {
                        // Edit mode repeats the two Add-mode rules and adds a third branch that
                        // clears the code name when its box is empty.
                        if (Selection.UC1.txtCodeName.Text.Length > 0 && Selection.UC1.txtPassword.Text.Length > 0)
                        {
                            Studies[frmNum].Codename = Selection.UC1.txtCodeName.Text.PadRight(50).ToCharArray();
                            Studies[frmNum].CodeNameLength = System.Convert.ToByte(Selection.UC1.txtCodeName.Text.Trim().Length);
                            Studies[frmNum].PassWord = Selection.UC1.txtPassword.Text.PadRight(20).ToCharArray();
                            Studies[frmNum].PasswordLength = System.Convert.ToByte(Selection.UC1.txtPassword.Text.Trim().Length);
                            Studies[frmNum].IsLocked = 1;
                            Studies[frmNum].UID = (int)Tag;
                        }
                        else if (Selection.UC1.txtCodeName.Text.Length > 0)
                        {
                            // In edit mode the code-name-only branch writes UID as well as
                            // IsLocked 0.
                            Studies[frmNum].Codename = Selection.UC1.txtCodeName.Text.PadRight(50).ToCharArray();
                            Studies[frmNum].CodeNameLength = System.Convert.ToByte(Selection.UC1.txtCodeName.Text.Trim().Length);
                            Studies[frmNum].PassWord = Selection.UC1.txtPassword.Text.PadRight(20).ToCharArray();
                            Studies[frmNum].PasswordLength = System.Convert.ToByte(Selection.UC1.txtPassword.Text.Trim().Length);
                            Studies[frmNum].IsLocked = 0;
                            Studies[frmNum].UID = (int)Tag;
                        }
                        else
                        {
                            // Reached only when the code name box is empty, whatever the password
                            // box holds. Here the password fields are left as they were; only the
                            // code name is cleared and the lock dropped.
                            if (Selection.UC1.txtCodeName.Text.Length == 0)
                            {
                                Studies[frmNum].IsLocked = 0;
                                // Fifteen spaces padded to 50 give an array of 50 spaces, the same
                                // shape as a padded name, with a stored length of 0 to match.
                                Studies[frmNum].Codename = "               ".PadRight(50).ToCharArray();
                                Studies[frmNum].CodeNameLength = 0;
                            }
                        }
                    }
                }
                else
                {
                    // Strategy_Pro side in Add mode: the same rules as the ordinary side, applied
                    // to StrategyProUC1's code name and password boxes.
                    if (Selection.buttonAddStudy.Text == "&Add")
                    {
                        if (Selection.StrategyProUC1.txtCodeName.Text.Length > 0 && Selection.StrategyProUC1.txtPassword.Text.Length > 0)
                        {
                            // The same padding applies as on the ordinary side: 50 characters for
                            // the code name and 20 for the password, with trimmed lengths through
                            // Convert.ToByte and its 0–255 range.
                            Studies[frmNum].Codename = Selection.StrategyProUC1.txtCodeName.Text.PadRight(50).ToCharArray();
                            Studies[frmNum].CodeNameLength = System.Convert.ToByte(Selection.StrategyProUC1.txtCodeName.Text.Trim().Length);
                            Studies[frmNum].PassWord = Selection.StrategyProUC1.txtPassword.Text.PadRight(20).ToCharArray();
                            Studies[frmNum].PasswordLength = System.Convert.ToByte(Selection.StrategyProUC1.txtPassword.Text.Trim().Length);
                            Studies[frmNum].IsLocked = 1;
                            Studies[frmNum].UID = (int)Tag;
                        }
                        else if (Selection.StrategyProUC1.txtCodeName.Text.Length > 0)
                        {
                            // Code name only: IsLocked 0, and the password fields take the padded
                            // empty box with a length of 0.
                            Studies[frmNum].Codename = Selection.StrategyProUC1.txtCodeName.Text.PadRight(50).ToCharArray();
                            Studies[frmNum].CodeNameLength = System.Convert.ToByte(Selection.StrategyProUC1.txtCodeName.Text.Trim().Length);
                            Studies[frmNum].PassWord = Selection.StrategyProUC1.txtPassword.Text.PadRight(20).ToCharArray();
                            Studies[frmNum].PasswordLength = System.Convert.ToByte(Selection.StrategyProUC1.txtPassword.Text.Trim().Length);
                            Studies[frmNum].IsLocked = 0;
                        }
                    }
                    else
                    {
                        // Strategy_Pro side in edit mode, with the same three outcomes as the
                        // ordinary edit branch.
                        if (Selection.StrategyProUC1.txtCodeName.Text.Length > 0 && Selection.StrategyProUC1.txtPassword.Text.Length > 0)
                        {
                            Studies[frmNum].Codename = Selection.StrategyProUC1.txtCodeName.Text.PadRight(50).ToCharArray();
                            Studies[frmNum].CodeNameLength = System.Convert.ToByte(Selection.StrategyProUC1.txtCodeName.Text.Trim().Length);
                            Studies[frmNum].PassWord = Selection.StrategyProUC1.txtPassword.Text.PadRight(20).ToCharArray();
                            Studies[frmNum].PasswordLength = System.Convert.ToByte(Selection.StrategyProUC1.txtPassword.Text.Trim().Length);
                            Studies[frmNum].IsLocked = 1;
                            Studies[frmNum].UID = (int)Tag;
                        }
                        else if (Selection.StrategyProUC1.txtCodeName.Text.Length > 0)
                        {
                            // As in the ordinary edit branch, the code-name-only case here also
                            // writes UID.
                            Studies[frmNum].Codename = Selection.StrategyProUC1.txtCodeName.Text.PadRight(50).ToCharArray();
                            Studies[frmNum].CodeNameLength = System.Convert.ToByte(Selection.StrategyProUC1.txtCodeName.Text.Trim().Length);
                            Studies[frmNum].PassWord = Selection.StrategyProUC1.txtPassword.Text.PadRight(20).ToCharArray();
                            Studies[frmNum].PasswordLength = System.Convert.ToByte(Selection.StrategyProUC1.txtPassword.Text.Trim().Length);
                            Studies[frmNum].IsLocked = 0;
                            Studies[frmNum].UID = (int)Tag;
                        }
                        else
                        {
                            if (Selection.StrategyProUC1.txtCodeName.Text.Length == 0)
                            {
                                // Empty code name in edit mode: the lock is dropped and the name
                                // becomes 50 spaces with length 0, while the password fields stay
                                // as they were.
                                Studies[frmNum].IsLocked = 0;
                                Studies[frmNum].Codename = "               ".PadRight(50).ToCharArray();
                                Studies[frmNum].CodeNameLength = 0;
                            }
                        }
                    }
                }

                // The fill below runs only when an entry index is known. A -1 left by the Add
                // search is routed to the message in the else branch.
                if (frmNum != -1)
                {
                    // These two fields are written before the switch, so every branch keeps them,
                    // including a tag that matches no case. The Parabolic_SAR branch later
                    // overwrites OutputType.
                    Studies[frmNum].OutputType = val;
                    Studies[frmNum].MainCatagory = MainCatory;

                    // Dispatch on the tag's integer value. Each case that completes makes one
                    // AssignStudyToSubgraph call and copies its own fields. A tag with no case
                    // skips the subgraph call entirely but still receives the series width and
                    // triggers the display refresh after the switch.
                    switch ((int)Tag)
                    {
                        case 13013:
                        case 13014:
                            {
                                // The third argument is 6 for this pair and for a few other cases,
                                // and 4 for most cases.
                                AssignStudyToSubgraph(SGNo, frmNum, 6, UpColor, DownColor, Tag);
                                // The source box text is split on '|'. With two or more parts, the
                                // first part is parsed as an entry index and that entry's
                                // isInputCnt is raised: "3|X" gives ["3","X"] and raises
                                // Studies[3]. Text without '|' gives one part and changes no
                                // count. A first part that is not a number throws FormatException
                                // into the handler, and an index outside the array throws
                                // IndexOutOfRangeException.
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                // The old Input1 names a source entry offset by four. Its count is
                                // lowered only when old Input1 minus 4 exceeds 1, that is for 6
                                // and above: an old 9 lowers Studies[5], while an old 5 or 0
                                // lowers nothing. When the box names the same entry the old value
                                // pointed to, the raise above and this drop cancel.
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                // The new index is written only after the old one has been used
                                // for the drop. Swapping the two steps would lower the count on
                                // the newly chosen source instead of the old one.
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                // FromDate passes through ToTotalSeconds and then Convert.ToInt32
                                // into Gen.Value1. A result outside the int range throws
                                // OverflowException.
                                int SDate = System.Convert.ToInt32(Selection.UC1.FromDate.Value.ToTotalSeconds());
                                Studies[frmNum].Gen.Value1 = SDate;
                                break;
                            }
                        case 13021:
                        case 13022:
                            {
                                // Same shape as the pair above, except that Input1 is fixed and no
                                // old source is lowered.
                                AssignStudyToSubgraph(SGNo, frmNum, 6, UpColor, DownColor, Tag);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                // Input1 is set to 5 regardless of the panel choice. Under the
                                // offset-of-four rule used in this method, 5 minus 4 is 1, which
                                // fails the greater-than-one test, so a later edit of this entry
                                // lowers no count for it.
                                Studies[frmNum].InputRec.Input1 = 5;
                                int SDate = System.Convert.ToInt32(Selection.UC1.FromDate.Value.ToTotalSeconds());
                                Studies[frmNum].Gen.Value1 = SDate;
                                break;
                            }
                        case 13015:
                        case 13016:
                            {
                                // Like the first date pair, and it also stores an end date.
                                AssignStudyToSubgraph(SGNo, frmNum, 6, UpColor, DownColor, Tag);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                int SDate = System.Convert.ToInt32(Selection.UC1.FromDate.Value.ToTotalSeconds());
                                Studies[frmNum].Gen.Value1 = SDate;
                                // ToDate goes into Gen.Value2 by the same seconds-then-int
                                // conversion as FromDate, so both bounds share one unit.
                                int EDate = System.Convert.ToInt32(Selection.UC1.ToDate.Value.ToTotalSeconds());
                                Studies[frmNum].Gen.Value2 = EDate;
                                break;
                            }
                        case 13017:
                        case 13018:
                            {
                                // Raises the source count and stores both dates, but leaves
                                // InputRec.Input1 as the entry already held it.
                                AssignStudyToSubgraph(SGNo, frmNum, 6, UpColor, DownColor, Tag);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                int SDate = System.Convert.ToInt32(Selection.UC1.FromDate.Value.ToTotalSeconds());
                                Studies[frmNum].Gen.Value1 = SDate;
                                int EDate = System.Convert.ToInt32(Selection.UC1.ToDate.Value.ToTotalSeconds());
                                Studies[frmNum].Gen.Value2 = EDate;
                                break;
                            }
                        case 14027:
                            {
                                // One source plus a shift. The raise, the drop of the old source
                                // and the new index follow the same order as in the first date
                                // pair.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                // SubInputRec keeps the sub-choice of the source in the same
                                // position as InputRec, here position 1 for both.
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                // ShiftBy must be a whole number. Text such as "2.5" makes
                                // Convert.ToInt32 throw FormatException, and the handler ends the
                                // method after the source and the counts have already changed.
                                Studies[frmNum].ShiftBy = System.Convert.ToInt32(Selection.Text2);
                                break;
                            }
                        case 31006:
                            {
                                // Eight stored inputs. For each one the old source is lowered
                                // before the new index is written, and where a UC1 box is read,
                                // its raise comes after the write.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                // Inputs are interleaved: stored Input1 takes the panel's Input11,
                                // Input2 takes Input1, Input3 takes Input12, Input4 takes Input2,
                                // and stored Input5 to Input8 take the panel's Input3 to Input6.
                                // Each SubInputRec position takes the InputSub field with the same
                                // number.
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input11;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                if (Studies[frmNum].InputRec.Input2 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input2 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input2 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input2 = (ushort)Selection.InputSub2;
                                // Counts are raised from UC1 boxes Input2 and Input4 to Input8,
                                // paired with stored positions 2 and 4 to 8. Stored positions 1
                                // and 3 lower their old source but raise none.
                                ExchangeCodes = Selection.UC1.Input2.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input3 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input3 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input3 = (ushort)Selection.Input12;
                                Studies[frmNum].SubInputRec.Input3 = (ushort)Selection.InputSub3;
                                if (Studies[frmNum].InputRec.Input4 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input4 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input4 = (ushort)Selection.Input2;
                                Studies[frmNum].SubInputRec.Input4 = (ushort)Selection.InputSub4;
                                ExchangeCodes = Selection.UC1.Input4.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input5 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input5 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input5 = (ushort)Selection.Input3;
                                Studies[frmNum].SubInputRec.Input5 = (ushort)Selection.InputSub5;
                                ExchangeCodes = Selection.UC1.Input5.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input6 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input6 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input6 = (ushort)Selection.Input4;
                                Studies[frmNum].SubInputRec.Input6 = (ushort)Selection.InputSub6;
                                ExchangeCodes = Selection.UC1.Input6.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input7 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input7 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input7 = (ushort)Selection.Input5;
                                Studies[frmNum].SubInputRec.Input7 = (ushort)Selection.InputSub7;
                                ExchangeCodes = Selection.UC1.Input7.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input8 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input8 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input8 = (ushort)Selection.Input6;
                                Studies[frmNum].SubInputRec.Input8 = (ushort)Selection.InputSub8;
                                ExchangeCodes = Selection.UC1.Input8.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                // Text7 is parsed by Convert.ToSingle under the current culture,
                                // so the decimal separator the user types must match that
                                // culture's separator.
                                Studies[frmNum].Gen.Single1 = System.Convert.ToSingle(Selection.Text7);
                                break;
                            }
                        case 20003:
                            {
                                // Two sources, each raised from its UC1 box and then the old one
                                // lowered, followed by MACD settings.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                ExchangeCodes = Selection.UC1.Input2.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input2 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input2 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input2 = (ushort)Selection.Input2;
                                Studies[frmNum].SubInputRec.Input2 = (ushort)Selection.InputSub2;
                                // Convert.ToByte takes the panel's Input3 as a period type within
                                // 0–255. A negative value, such as -1 for no choice, throws
                                // OverflowException.
                                Studies[frmNum].MACD.LongPeriodType = System.Convert.ToByte(Selection.Input3);
                                // Period lengths come from text boxes as ints, and period types
                                // from panel indexes as bytes. Text4 and Text6 pair with types
                                // from Input3 and Input5.
                                Studies[frmNum].MACD.LongPeriod = System.Convert.ToInt32(Selection.Text4);
                                Studies[frmNum].MACD.AvgPeriodType = System.Convert.ToByte(Selection.Input5);
                                Studies[frmNum].MACD.AvgPeriod = System.Convert.ToInt32(Selection.Text6);
                                break;
                            }
                        case 29004:
                            {
                                // In this case the old source is lowered and the new index written
                                // before the UC1 box raises its count. The totals match the other
                                // order.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                // AvgPeriod and Percent must be whole numbers; Text3 "10" gives
                                // 10, while "10.5" throws FormatException.
                                Studies[frmNum].MACD.AvgPeriod = System.Convert.ToInt32(Selection.Text3);
                                Studies[frmNum].MACD.AvgPeriodType = System.Convert.ToByte(Selection.Input2);
                                Studies[frmNum].MACD.Percent = System.Convert.ToInt32(Selection.Text4);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                break;
                            }
                        case 10002:
                            {
                                // The source is stored first; the averaging fields are read after
                                // ValidateStudyInputs.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                // ValidateStudyInputs runs between storing the source and reading
                                // the period boxes, so a throw from it skips the SMA and shift
                                // fields.
                                ValidateStudyInputs(Tag);
                                // AvgPeriod comes from Text3 as an int and AvgPeriodType from
                                // Input2 as a byte within 0–255.
                                Studies[frmNum].SMA.AvgPeriod = System.Convert.ToInt32(Selection.Text3);
                                Studies[frmNum].SMA.AvgPeriodType = System.Convert.ToByte(Selection.Input2);
                                Studies[frmNum].ShiftBy = System.Convert.ToInt32(Selection.Text4);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                break;
                            }
                        case 20006:
                            {
                                // Same order as the case above: the source first, then
                                // ValidateStudyInputs, then the MACD periods.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                ValidateStudyInputs(Tag);
                                Studies[frmNum].MACD.AvgPeriod = System.Convert.ToInt32(Selection.Text2);
                                // LongPeriod passes through Convert.ToByte, so Text3 must parse to
                                // 0–255; "300" throws OverflowException.
                                Studies[frmNum].MACD.LongPeriod = System.Convert.ToByte(Selection.Text3);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                break;
                            }
                        case 28006:
                            {
                                // Two whole-number values come first from Text2 and Text4, then
                                // three sources, each raised from its UC1 box and its old value
                                // lowered.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                Studies[frmNum].Per.Value1 = System.Convert.ToInt32(Selection.Text2);
                                Studies[frmNum].Per.Value2 = System.Convert.ToInt32(Selection.Text4);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                ExchangeCodes = Selection.UC1.Input2.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input2 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input2 - 4].isInputCnt--; }
                                // Stored Input2 takes the panel's Input3 and stored Input3 takes
                                // Input5, while the sub-choices go to SubInputRec positions 3 and
                                // 5.
                                Studies[frmNum].InputRec.Input2 = (ushort)Selection.Input3;
                                Studies[frmNum].SubInputRec.Input3 = (ushort)Selection.InputSub3;
                                ExchangeCodes = Selection.UC1.Input3.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input3 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input3 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input3 = (ushort)Selection.Input5;
                                Studies[frmNum].SubInputRec.Input5 = (ushort)Selection.InputSub5;
                                break;
                            }
                        case 32001:
                            {
                                // The strategy case passes the strategy colors held by Selection
                                // instead of the UpColor and DownColor parameters.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, Selection.StrategyUC1UpColor, Selection.StrategyUC1DownColor, Tag);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                // The six stored inputs take the panel's InputS5, InputS1,
                                // InputS6, InputS2, InputS3 and InputS4 in that order, while the
                                // counts are raised from UC1 boxes Input1 to Input6 in order.
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.InputS5;
                                ExchangeCodes = Selection.UC1.Input2.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input2 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input2 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input2 = (ushort)Selection.InputS1;
                                ExchangeCodes = Selection.UC1.Input3.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input3 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input3 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input3 = (ushort)Selection.InputS6;
                                ExchangeCodes = Selection.UC1.Input4.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input4 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input4 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input4 = (ushort)Selection.InputS2;
                                ExchangeCodes = Selection.UC1.Input5.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input5 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input5 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input5 = (ushort)Selection.InputS3;
                                ExchangeCodes = Selection.UC1.Input6.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input6 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input6 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input6 = (ushort)Selection.InputS4;
                                // Target, stops, trail values and delays come from the StrategyUC
                                // control's value fields. Target and stop values are stored as
                                // floats, and delays as ints.
                                Studies[frmNum].SRecord.Target = System.Convert.ToSingle(Selection.StrategyUC.Profit_Target.Value);
                                Studies[frmNum].SRecord.EntryStop = System.Convert.ToSingle(Selection.StrategyUC.Entry_Stop.Value);
                                Studies[frmNum].SRecord.TrailTrigger = System.Convert.ToSingle(Selection.StrategyUC.Trail_Trigger.Value);
                                Studies[frmNum].SRecord.TrailStop = System.Convert.ToSingle(Selection.StrategyUC.Trail_Stop.Value);
                                Studies[frmNum].SRecord.EntryDelay = System.Convert.ToInt32(Selection.StrategyUC.Entry_Delay.Value);
                                Studies[frmNum].SRecord.ExitDelay = System.Convert.ToInt32(Selection.StrategyUC.Exit_Delay.Value);
                                // Position sizes and the bar range come from StrategySettings.
                                // This case does not scan the data for dates; the start and end
                                // bars are the numbers entered.
                                Studies[frmNum].SRecord.LongAmount = System.Convert.ToInt32(StrategySettings.Long_Postn_Size.Value);
                                Studies[frmNum].SRecord.ShortAmount = System.Convert.ToInt32(StrategySettings.Short_Postn_Size.Value);
                                Studies[frmNum].SRecord.StartBar = System.Convert.ToInt32(StrategySettings.StartBar.Value);
                                Studies[frmNum].SRecord.EndBar = System.Convert.ToInt32(StrategySettings.EndBar.Value);
                                // Convert.ToByte on a bool gives 1 for checked and 0 for
                                // unchecked. Every flag read from a checkbox below is stored this
                                // way.
                                Studies[frmNum].SRecord.ShowPosition = System.Convert.ToByte(Selection.StrategyUC.checkBoxShowPos.Checked);
                                // When target, entry stop, trail trigger and trail stop are all 0,
                                // TakeOnlySignal is set to 1. If any of them is non-zero, this
                                // method leaves the field as the entry held it.
                                if (Studies[frmNum].SRecord.Target == 0 && Studies[frmNum].SRecord.EntryStop == 0 && Studies[frmNum].SRecord.TrailTrigger == 0 && Studies[frmNum].SRecord.TrailStop == 0)
                                {
                                    Studies[frmNum].SRecord.TakeOnlySignal = 1;
                                }
                                // With the nearest-quantity box checked, Qty_Near's value is
                                // stored. Otherwise NearQty is 1.
                                if (StrategySettings.Quantity_nearest.Checked)
                                {
                                    Studies[frmNum].SRecord.NearQty = System.Convert.ToInt32(StrategySettings.Qty_Near.Value);
                                }
                                else
                                {
                                    Studies[frmNum].SRecord.NearQty = 1;
                                }
                                // RiskPos and both risk values are written only when the
                                // fixed-risk box is checked; an unchecked box leaves them as the
                                // entry held them.
                                if (StrategySettings.Fixed_Posn_Risk.Checked)
                                {
                                    Studies[frmNum].SRecord.RiskPos = 1;
                                    Studies[frmNum].SRecord.LongPosRisk = System.Convert.ToInt32(StrategySettings.Long_Postn_Risk.Value);
                                    Studies[frmNum].SRecord.ShortPosRisk = System.Convert.ToInt32(StrategySettings.Short_Postn_Risk.Value);
                                }
                                // SelectedIndex is -1 when nothing is selected, and
                                // Convert.ToByte(-1) throws OverflowException, so a stop type must
                                // be chosen.
                                Studies[frmNum].SRecord.StopType = System.Convert.ToByte(Selection.StrategyUC.Input7.SelectedIndex);
                                // The settings dialog's flags are copied as 0 or 1, and the
                                // loss-trade count as an int.
                                Studies[frmNum].SRecord.AddPL = System.Convert.ToByte(StrategySettings.ChkBoxAddPL.Checked);
                                Studies[frmNum].SRecord.StopAfterLossTrades = System.Convert.ToByte(StrategySettings.Cosec_Loss_Trade.Checked);
                                Studies[frmNum].SRecord.StopAfterLossTradesVal = System.Convert.ToInt32(StrategySettings.StopAfterNoTrades.Value);
                                Studies[frmNum].SRecord.Aggressive = System.Convert.ToByte(StrategySettings.conservativetrail_checkBox.Checked);

                                // Opposite-signal and break-even options follow the same pattern:
                                // bools as 0/1 bytes and levels as floats.
                                Studies[frmNum].SRecord.StopOppSignal = System.Convert.ToByte(StrategySettings.ignoreOppSig_checkBox.Checked);
                                Studies[frmNum].SRecord.RemAndApplyOppSignal = System.Convert.ToByte(StrategySettings.afterstoptargethit_checkBox.Checked);
                                Studies[frmNum].SRecord.BreakEvenTrigger = System.Convert.ToSingle(StrategySettings.BreakevenTrigger.Value);
                                Studies[frmNum].SRecord.BreakEvenStop = System.Convert.ToSingle(StrategySettings.BreakevenStop.Value);
                                Studies[frmNum].SRecord.AddBreakEven = System.Convert.ToByte(StrategySettings.brkEven_checkBox.Checked);
                                Studies[frmNum].SRecord.AddTrialStopAfterBreakeven = System.Convert.ToByte(StrategySettings.startstoptrail_checkBox.Checked);
                                break;
                            }
                        case 32002:
                            {
                                // The larger strategy case. Old sources are lowered before new
                                // indexes are written, and indexes parsed from combos raise their
                                // source only after being stored.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, Selection.StrategyUC1UpColor, Selection.StrategyUC1DownColor, Tag);

                                // In this case the old source counts are lowered before the new
                                // indexes are written.
                                if (Studies[frmNum].InputRec.Input1 > 4) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }

                                // The test here is plain greater-than-four, so any stored value
                                // from 5 up lowers Studies[value - 4]; an old Input3 of 5 lowers
                                // Studies[1].
                                if (Studies[frmNum].InputRec.Input3 > 4) { Studies[Studies[frmNum].InputRec.Input3 - 4].isInputCnt--; }

                                if (Studies[frmNum].InputRec.Input5 > 4) { Studies[Studies[frmNum].InputRec.Input5 - 4].isInputCnt--; }

                                if (Studies[frmNum].InputRec.Input19 > 4) { Studies[Studies[frmNum].InputRec.Input19 - 4].isInputCnt--; }

                                // Category positions store the combo's SelectedIndex directly,
                                // with the matching sub-choice in SubInputRec.
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.StrategyProUC1.Combo_LongSigCtg.SelectedIndex;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                Studies[frmNum].InputRec.Input3 = (ushort)Selection.StrategyProUC1.Combo_LongConfCtg.SelectedIndex;
                                Studies[frmNum].SubInputRec.Input3 = (ushort)Selection.InputSub3;
                                Studies[frmNum].InputRec.Input5 = (ushort)Selection.StrategyProUC1.Combo_LongExitCtg.SelectedIndex;
                                Studies[frmNum].SubInputRec.Input5 = (ushort)Selection.InputSub5;
                                Studies[frmNum].InputRec.Input19 = (ushort)Selection.StrategyProUC1.combo_LongEndReCtg.SelectedIndex;
                                Studies[frmNum].SubInputRec.Input19 = (ushort)Selection.InputSub19;

                                UInt16 temp1, temp2;
                                // ParseComboSelection returns an index and a sub-index through its
                                // two out parameters. Both are stored in the same position, and
                                // the index raises Studies[index - 4] when it exceeds 4: 7 raises
                                // Studies[3], while 4 or less raises nothing.
                                ParseComboSelection(Selection.StrategyProUC1.Combo_LongSig, out temp1, out temp2);
                                Studies[frmNum].InputRec.Input2 = temp1;
                                Studies[frmNum].SubInputRec.Input2 = temp2;
                                if (temp1 > 4) { Studies[temp1 - 4].isInputCnt++; }
                                ParseComboSelection(Selection.StrategyProUC1.Combo_LongConf, out temp1, out temp2);
                                Studies[frmNum].InputRec.Input4 = temp1;
                                Studies[frmNum].SubInputRec.Input4 = temp2;
                                // The stored position for this source is written before its raise,
                                // so the entry already names it when the count moves.
                                if (temp1 > 4) { Studies[temp1 - 4].isInputCnt++; }

                                ParseComboSelection(Selection.StrategyProUC1.Combo_LongExit, out temp1, out temp2);
                                Studies[frmNum].InputRec.Input6 = temp1;
                                Studies[frmNum].SubInputRec.Input6 = temp2;
                                if (temp1 > 4) { Studies[temp1 - 4].isInputCnt++; }
                                ParseComboSelection(Selection.StrategyProUC1.Combo_LongStop, out temp1, out temp2);
                                Studies[frmNum].InputRec.Input7 = temp1;
                                Studies[frmNum].SubInputRec.Input7 = temp2;
                                if (temp1 > 4) { Studies[temp1 - 4].isInputCnt++; }

                                // The short side repeats the long side's pattern: the old category
                                // index is lowered, then the new SelectedIndex is written with its
                                // sub-choice.
                                if (Studies[frmNum].InputRec.Input8 > 4) { Studies[Studies[frmNum].InputRec.Input8 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input8 = (ushort)Selection.StrategyProUC1.Combo_ShortSigCtg.SelectedIndex;
                                Studies[frmNum].SubInputRec.Input8 = (ushort)Selection.InputSub8;
                                if (Studies[frmNum].InputRec.Input10 > 4) { Studies[Studies[frmNum].InputRec.Input10 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input10 = (ushort)Selection.StrategyProUC1.Combo_ShortConfCtg.SelectedIndex;
                                Studies[frmNum].SubInputRec.Input10 = (ushort)Selection.InputSub10;
                                if (Studies[frmNum].InputRec.Input12 > 4) { Studies[Studies[frmNum].InputRec.Input12 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input12 = (ushort)Selection.StrategyProUC1.Combo_ShortExitCtg.SelectedIndex;
                                Studies[frmNum].SubInputRec.Input12 = (ushort)Selection.InputSub12;
                                if (Studies[frmNum].InputRec.Input20 > 4) { Studies[Studies[frmNum].InputRec.Input20 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input20 = (ushort)Selection.StrategyProUC1.combo_ShortEndReCtg.SelectedIndex;
                                Studies[frmNum].SubInputRec.Input20 = (ushort)Selection.InputSub20;

                                // Short-side combos are parsed and raised the same way as the long
                                // ones, into stored positions 9, 11, 13 and 14.
                                ParseComboSelection(Selection.StrategyProUC1.Combo_ShortSig, out temp1, out temp2);
                                Studies[frmNum].InputRec.Input9 = temp1;
                                Studies[frmNum].SubInputRec.Input9 = temp2;
                                if (temp1 > 4) { Studies[temp1 - 4].isInputCnt++; }

                                ParseComboSelection(Selection.StrategyProUC1.Combo_ShortConf, out temp1, out temp2);
                                Studies[frmNum].InputRec.Input11 = temp1;
                                Studies[frmNum].SubInputRec.Input11 = temp2;
                                if (temp1 > 4) { Studies[temp1 - 4].isInputCnt++; }
                                ParseComboSelection(Selection.StrategyProUC1.Combo_ShortExit, out temp1, out temp2);
                                Studies[frmNum].InputRec.Input13 = temp1;
                                Studies[frmNum].SubInputRec.Input13 = temp2;
                                if (temp1 > 4) { Studies[temp1 - 4].isInputCnt++; }
                                ParseComboSelection(Selection.StrategyProUC1.Combo_ShortStop, out temp1, out temp2);
                                Studies[frmNum].InputRec.Input14 = temp1;
                                Studies[frmNum].SubInputRec.Input14 = temp2;
                                if (temp1 > 4) { Studies[temp1 - 4].isInputCnt++; }


                                // The entry and exit line positions, 15 and 16, are lowered and
                                // rewritten the same way.
                                if (Studies[frmNum].InputRec.Input15 > 4)
                                {
                                    Studies[Studies[frmNum].InputRec.Input15 - 4].isInputCnt--;
                                }
                                Studies[frmNum].InputRec.Input15 = (ushort)Selection.StrategyProUC1.Combo_Entryline.SelectedIndex;
                                Studies[frmNum].SubInputRec.Input15 = (ushort)Selection.InputSub16;
                                if (Studies[frmNum].InputRec.Input16 > 4)
                                {
                                    Studies[Studies[frmNum].InputRec.Input16 - 4].isInputCnt--;
                                }
                                Studies[frmNum].InputRec.Input16 = (ushort)Selection.StrategyProUC1.Combo_ExitLine.SelectedIndex;
                                Studies[frmNum].SubInputRec.Input16 = (ushort)Selection.InputSub16;


                                // Re-entry combos for buy and sell fill positions 17 and 18 and
                                // raise their sources above index 4.
                                ParseComboSelection(Selection.StrategyProUC1.cmb_EndReentryBuy, out temp1, out temp2);
                                Studies[frmNum].InputRec.Input17 = temp1;
                                Studies[frmNum].SubInputRec.Input17 = temp2;
                                if (temp1 > 4)
                                {
                                    Studies[temp1 - 4].isInputCnt++;
                                }

                                ParseComboSelection(Selection.StrategyProUC1.cmb_EndReentrySell, out temp1, out temp2);
                                Studies[frmNum].InputRec.Input18 = temp1;
                                Studies[frmNum].SubInputRec.Input18 = temp2;
                                if (temp1 > 4)
                                {
                                    Studies[temp1 - 4].isInputCnt++;
                                }



                                // RiskPos and FixdQty are cleared before the settings are read, so
                                // an unchecked box on an edit turns them off. The blocks below
                                // only ever set them to 1.
                                Studies[frmNum].SRecord.RiskPos = 0;
                                Studies[frmNum].SRecord.FixdQty = 0;

                                #region Input settings
                                // Numeric settings come from StrategyProUC1 as floats; delays are
                                // whole numbers.
                                Studies[frmNum].SRecord.Target = System.Convert.ToSingle(Selection.StrategyProUC1.ProfitTarget.Value);
                                Studies[frmNum].SRecord.EntryStop = System.Convert.ToSingle(Selection.StrategyProUC1.EntryStop.Value);
                                Studies[frmNum].SRecord.TrailTrigger = System.Convert.ToSingle(Selection.StrategyProUC1.TrailTrigger.Value);
                                Studies[frmNum].SRecord.TrailStop = System.Convert.ToSingle(Selection.StrategyProUC1.TrailStop.Value);
                                Studies[frmNum].SRecord.TrailStopBE = System.Convert.ToSingle(Selection.StrategyProUC1.TrailAfterBe.Value);
                                Studies[frmNum].SRecord.EntryDelay = System.Convert.ToInt32(Selection.StrategyProUC1.Entry_Delay.Value);
                                Studies[frmNum].SRecord.ExitDelay = System.Convert.ToInt32(Selection.StrategyProUC1.Exit_Delay.Value);
                                Studies[frmNum].SRecord.LongAmount = System.Convert.ToInt32(StrategySettings.Long_Postn_Size.Value);
                                Studies[frmNum].SRecord.ShortAmount = System.Convert.ToInt32(StrategySettings.Short_Postn_Size.Value);
                                // StartBar first takes the number entered. The date search below
                                // replaces it only when the start-date option is chosen and a bar
                                // is found.
                                Studies[frmNum].SRecord.StartBar = System.Convert.ToInt32(StrategySettings.StartBar.Value);
                                if (StrategySettings.Startdate_radioButton.Checked)
                                {
                                    int tmpSDate;
                                    // For the listed period letters the bar dates are compared in
                                    // OLE automation days, and for any other period in
                                    // ToTotalSeconds units.
                                    if (FChartPeriod == 'D' || FChartPeriod == 'W' || FChartPeriod == 'Q' || FChartPeriod == 'M' || FChartPeriod == 'H' || FChartPeriod == 'Y')
                                    {
                                        // ToOADate returns days with the time of day as a
                                        // fraction. The int cast truncates it, so a value of
                                        // 45000.5 becomes 45000 and any time of day within that
                                        // day maps to the same number.
                                        tmpSDate = (int)StrategySettings.startdate.Value.ToOADate();
                                    }
                                    else
                                    {
                                        tmpSDate = (int)StrategySettings.startdate.Value.ToTotalSeconds();
                                    }

                                    // Linear scan for the first bar whose TradeDate is at or after
                                    // the chosen start. If no bar qualifies, StartBar keeps the
                                    // number entered above.
                                    for (int a = 0; a < DataArray.Length; ++a)
                                    {
                                        if (DataArray[a].TradeDate >= tmpSDate)
                                        {
                                            // The found index is shifted back by FNextRHSBarTick.
                                            // With the match at a = 40 and FNextRHSBarTick = 5,
                                            // StartBar becomes 35.
                                            Studies[frmNum].SRecord.StartBar = a - FNextRHSBarTick;
                                            break;
                                        }
                                    }
                                }

                                // EndBar follows the same two-step rule as StartBar: first the
                                // number entered, then a date search when that option is chosen.
                                Studies[frmNum].SRecord.EndBar = System.Convert.ToInt32(StrategySettings.EndBar.Value);
                                if (StrategySettings.endDate_radioButton.Checked)
                                {
                                    int tmpEDate;
                                    if (FChartPeriod == 'D' || FChartPeriod == 'W' || FChartPeriod == 'Q' || FChartPeriod == 'M' || FChartPeriod == 'H' || FChartPeriod == 'Y')
                                    {
                                        tmpEDate = (int)StrategySettings.enddate.Value.ToOADate();
                                    }
                                    else
                                    {
                                        tmpEDate = (int)StrategySettings.enddate.Value.ToTotalSeconds();
                                    }

                                    for (int a = 0; a < DataArray.Length; ++a)
                                    {
                                        if (DataArray[a].TradeDate >= tmpEDate)
                                        {
                                            // The end index is shifted forward instead: a match at
                                            // a = 90 with FNextRHSBarTick = 5 gives EndBar 95.
                                            Studies[frmNum].SRecord.EndBar = a + FNextRHSBarTick;
                                            break;
                                        }
                                    }
                                }

                                // MaxHoldBars is copied as entered; this method does not check it
                                // against the bar range.
                                Studies[frmNum].SRecord.MaxHoldBars = System.Convert.ToInt32(StrategySettings.MaxHoldBars.Value);
                                // Same rule as in the simpler strategy case: with all four levels
                                // at 0, TakeOnlySignal becomes 1, and otherwise it is left alone.
                                if (Studies[frmNum].SRecord.Target == 0 && Studies[frmNum].SRecord.EntryStop == 0 && Studies[frmNum].SRecord.TrailTrigger == 0 && Studies[frmNum].SRecord.TrailStop == 0)
                                {
                                    Studies[frmNum].SRecord.TakeOnlySignal = 1;
                                }
                                // NearQty is the entered value when the option is checked, and 1
                                // otherwise.
                                if (StrategySettings.Quantity_nearest.Checked)
                                {
                                    Studies[frmNum].SRecord.NearQty = System.Convert.ToInt32(StrategySettings.Qty_Near.Value);
                                }
                                else
                                {
                                    Studies[frmNum].SRecord.NearQty = 1;
                                }
                                // Fixed risk raises RiskPos back to 1 after the reset above and
                                // stores both risk values.
                                if (StrategySettings.Fixed_Posn_Risk.Checked)
                                {
                                    Studies[frmNum].SRecord.RiskPos = 1;
                                    Studies[frmNum].SRecord.LongPosRisk = System.Convert.ToInt32(StrategySettings.Long_Postn_Risk.Value);
                                    Studies[frmNum].SRecord.ShortPosRisk = System.Convert.ToInt32(StrategySettings.Short_Postn_Risk.Value);
                                }
                                // Fixed quantity raises FixdQty back to 1 after the reset and
                                // stores the lot count.
                                if (StrategySettings.Fixed_Quantity.Checked)
                                {
                                    Studies[frmNum].SRecord.FixdQty = 1;
                                    Studies[frmNum].SRecord.Qty = System.Convert.ToInt32(StrategySettings.Quantity_Lots.Value);
                                }
                                // Exactly one of EntryRate and SignalRate is set to 1, chosen by
                                // the entry-rate box.
                                if (StrategySettings.entryrate.Checked)
                                {
                                    Studies[frmNum].SRecord.EntryRate = 1;
                                }
                                else
                                {
                                    Studies[frmNum].SRecord.SignalRate = 1;
                                }
                                // Both combo indexes go through Convert.ToByte, so each combo must
                                // have a selection; -1 throws OverflowException.
                                Studies[frmNum].SRecord.StopType = System.Convert.ToByte(Selection.StrategyProUC1.InputStopType.SelectedIndex);
                                Studies[frmNum].SRecord.ProfitType = System.Convert.ToByte(Selection.StrategyProUC1.InputPrftTyp.SelectedIndex);
                                // Slippage, stop increment and round-trip cost are stored as
                                // floats.
                                Studies[frmNum].SRecord.Slippage = System.Convert.ToSingle(Selection.StrategyProUC1.Slippage.Value);
                                Studies[frmNum].SRecord.StopIncr = System.Convert.ToSingle(Selection.StrategyProUC1.StopIncr.Value);
                                Studies[frmNum].SRecord.RoundTripCost = System.Convert.ToSingle(StrategySettings.Rnd_Trip_Transactn_Cost.Value);
                                // Flags are stored as 0 or 1 from their checkboxes, and the
                                // loss-trade count as an int.
                                Studies[frmNum].SRecord.AddPL = System.Convert.ToByte(StrategySettings.ChkBoxAddPL.Checked);
                                Studies[frmNum].SRecord.StopAfterLossTrades = System.Convert.ToByte(StrategySettings.Cosec_Loss_Trade.Checked);
                                Studies[frmNum].SRecord.StopAfterLossTradesVal = System.Convert.ToInt32(StrategySettings.StopAfterNoTrades.Value);
                                Studies[frmNum].SRecord.Aggressive = System.Convert.ToByte(StrategySettings.conservativetrail_checkBox.Checked);
                                Studies[frmNum].SRecord.AgressiveStop = System.Convert.ToByte(StrategySettings.Agressivestop_checkBox.Checked);
                                Studies[frmNum].SRecord.MentalStoploss = System.Convert.ToByte(StrategySettings.Mentalstop.Checked);

                                // Net loss is stored as an int, and the two price combos' indexes
                                // as bytes.
                                Studies[frmNum].SRecord.StopOppSignal = System.Convert.ToByte(StrategySettings.ignoreOppSig_checkBox.Checked);
                                Studies[frmNum].SRecord.RemAndApplyOppSignal = System.Convert.ToByte(StrategySettings.afterstoptargethit_checkBox.Checked);
                                Studies[frmNum].SRecord.BreakEvenTrigger = System.Convert.ToSingle(StrategySettings.BreakevenTrigger.Value);
                                Studies[frmNum].SRecord.BreakEvenStop = System.Convert.ToSingle(StrategySettings.BreakevenStop.Value);
                                Studies[frmNum].SRecord.AddBreakEven = System.Convert.ToByte(StrategySettings.brkEven_checkBox.Checked);
                                Studies[frmNum].SRecord.AddTrialStopAfterBreakeven = System.Convert.ToByte(StrategySettings.startstoptrail_checkBox.Checked);
                                Studies[frmNum].SRecord.IgnoreIndicatorStop = System.Convert.ToByte(StrategySettings.Ignoreindicator_checkBox.Checked);
                                Studies[frmNum].SRecord.NetLossCheck = System.Convert.ToByte(StrategySettings.Net_Loss.Checked);
                                Studies[frmNum].SRecord.NetLoss = System.Convert.ToInt32(StrategySettings.NetLoss.Value);
                                Studies[frmNum].SRecord.SettingsLow_Combo = System.Convert.ToByte(StrategySettings.Pricelow_comboBox.SelectedIndex);
                                Studies[frmNum].SRecord.SettingsHigh_Combo = System.Convert.ToByte(StrategySettings.PriceHigh_comboBox.SelectedIndex);

                                // Each time-based rule stores a flag and, when the flag is on, a
                                // time in the same unit as the bar dates: OLE automation days for
                                // the listed periods, ToTotalSeconds otherwise. When the flag is
                                // off, the stored time is left as it was.
                                if (StrategySettings.nonewposbefr_checkBox.Checked)
                                {
                                    Studies[frmNum].SRecord.NoNewPosBfr = 1;
                                    int tmpFTime;
                                    if (FChartPeriod == 'D' || FChartPeriod == 'W' || FChartPeriod == 'Q' || FChartPeriod == 'M' || FChartPeriod == 'H' || FChartPeriod == 'Y')
                                    {
                                        tmpFTime = (int)StrategySettings.nonewposbfr_Time.Value.ToOADate();
                                    }
                                    else
                                    {
                                        tmpFTime = (int)StrategySettings.nonewposbfr_Time.Value.ToTotalSeconds();
                                    }
                                    // The time is stored only on the checked path. The unchecked
                                    // path below writes only the flag.
                                    Studies[frmNum].SRecord.NoNewPosBfrTime = tmpFTime;
                                }
                                else
                                {
                                    Studies[frmNum].SRecord.NoNewPosBfr = 0;
                                }
                                // The no-new-position-after rule follows the same pattern as the
                                // one above.
                                if (StrategySettings.nonewposaftr_checkBox.Checked)
                                {
                                    Studies[frmNum].SRecord.NoNewPosAftr = 1;
                                    int tmpFTime;
                                    if (FChartPeriod == 'D' || FChartPeriod == 'W' || FChartPeriod == 'Q' || FChartPeriod == 'M' || FChartPeriod == 'H' || FChartPeriod == 'Y')
                                    {
                                        tmpFTime = (int)StrategySettings.nonewposaftr_Time.Value.ToOADate();
                                    }
                                    else
                                    {
                                        tmpFTime = (int)StrategySettings.nonewposaftr_Time.Value.ToTotalSeconds();
                                    }
                                    Studies[frmNum].SRecord.NoNewPosAftrTime = tmpFTime;
                                }
                                else
                                {
                                    Studies[frmNum].SRecord.NoNewPosAftr = 0;
                                }
                                // The close-all rule stores its own flag and time by the same
                                // period-dependent conversion.
                                if (StrategySettings.closePos_checkBox.Checked)
                                {
                                    Studies[frmNum].SRecord.CloseAllPos = 1;
                                    int tmpFTime;
                                    if (FChartPeriod == 'D' || FChartPeriod == 'W' || FChartPeriod == 'Q' || FChartPeriod == 'M' || FChartPeriod == 'H' || FChartPeriod == 'Y')
                                    {
                                        tmpFTime = (int)StrategySettings.closeat_Time.Value.ToOADate();
                                    }
                                    else
                                    {
                                        tmpFTime = (int)StrategySettings.closeat_Time.Value.ToTotalSeconds();
                                    }
                                    Studies[frmNum].SRecord.CloseAtTime = tmpFTime;
                                }
                                else
                                {
                                    Studies[frmNum].SRecord.CloseAllPos = 0;
                                }
                                // The ignore-between rule needs two times, and both are converted
                                // in the same unit so they compare with each other and with the
                                // bar dates.
                                if (StrategySettings.between_checkBox.Checked)
                                {
                                    Studies[frmNum].SRecord.IgnorebetweenTime = 1;
                                    int tmpFTime;
                                    int tmpTTime;
                                    if (FChartPeriod == 'D' || FChartPeriod == 'W' || FChartPeriod == 'Q' || FChartPeriod == 'M' || FChartPeriod == 'H' || FChartPeriod == 'Y')
                                    {
                                        tmpFTime = (int)StrategySettings.between_frmtime.Value.ToOADate();
                                        tmpTTime = (int)StrategySettings.between_totime.Value.ToOADate();
                                    }
                                    else
                                    {
                                        tmpFTime = (int)StrategySettings.between_frmtime.Value.ToTotalSeconds();
                                        tmpTTime = (int)StrategySettings.between_totime.Value.ToTotalSeconds();
                                    }
                                    Studies[frmNum].SRecord.IgnorebetweenfromTime = tmpFTime;
                                    Studies[frmNum].SRecord.IgnorebetweentoTime = tmpTTime;
                                }
                                else
                                {
                                    Studies[frmNum].SRecord.IgnorebetweenTime = 0;
                                }
                                // Both branches write IgnoreSat, so the flag always matches the
                                // checkbox after an edit.
                                if (StrategySettings.ignoresat_checkBox.Checked)
                                {
                                    Studies[frmNum].SRecord.IgnoreSat = 1;
                                }
                                else
                                {
                                    Studies[frmNum].SRecord.IgnoreSat = 0;
                                }
                                // The daily close rule writes its flag and time only when checked;
                                // unchecked, both keep the values the entry held.
                                if (StrategySettings.CloseAllPos_Daily.Checked)
                                {
                                    Studies[frmNum].SRecord.CloseAllPos_Dialy = 1;
                                    int tmpFTime;
                                    if (FChartPeriod == 'D' || FChartPeriod == 'W' || FChartPeriod == 'Q' || FChartPeriod == 'M' || FChartPeriod == 'H' || FChartPeriod == 'Y')
                                    {
                                        tmpFTime = (int)StrategySettings.closeat_Time.Value.ToOADate();
                                    }
                                    else
                                    {
                                        tmpFTime = (int)StrategySettings.closeat_Time.Value.ToTotalSeconds();
                                    }
                                    Studies[frmNum].SRecord.CloseAt_DialyTime = tmpFTime;
                                }

                                // The re-entry basis is exclusive: the radio choice sets one of
                                // RsReentry and PcntReentry to 1 and the other to 0.
                                Studies[frmNum].SRecord.reentry = System.Convert.ToByte(Selection.StrategyProUC1.reentry_checkBox.Checked);
                                if (Selection.StrategyProUC1.Rs_radio.Checked)
                                {
                                    Studies[frmNum].SRecord.RsReentry = 1;
                                    Studies[frmNum].SRecord.PcntReentry = 0;
                                }
                                else
                                {
                                    Studies[frmNum].SRecord.PcntReentry = 1;
                                    Studies[frmNum].SRecord.RsReentry = 0;
                                }
                                // Re-entry price, trail-till-breakeven and target-trend are stored
                                // as a float and two 0/1 bytes.
                                Studies[frmNum].SRecord.ReentryRate = System.Convert.ToSingle(Selection.StrategyProUC1.reentryprice_numeric.Value);
                                Studies[frmNum].SRecord.TrailTillBe = System.Convert.ToByte(Selection.StrategyProUC1.checkBox_trailtillbe.Checked);
                                Studies[frmNum].SRecord.Target_Trend = System.Convert.ToByte(StrategySettings.chkbox_tgttrnd.Checked);
                                #endregion
                                break;
                            }
                        case 32003:
                            {
                                // This case needs an existing visible, assigned study whose UID is
                                // 32002 before it can be attached.
                                int ind = -1;
                                // The search starts at index 2, so entries 0 and 1 are never
                                // considered, and it stops at the first match.
                                for (int a = 2; a < Studies.Length; ++a)
                                {
                                    if (Studies[a].isVisible && Studies[a].isAssigned && Studies[a].UID == 32002)
                                    {
                                        ind = a;
                                        break;
                                    }
                                }
                                // With no match, the user is told and the method returns without
                                // calling AssignStudyToSubgraph. In edit mode RemoveStudy has
                                // already run and the code name fields have been written by then.
                                if (ind == -1)
                                {
                                    System.Windows.Forms.MessageBox.Show("Add this study at last", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                                    // This returns before the study is assigned to the subgraph,
                                    // refreshing the list and clearing the panel first.
                                    StudyManagerForm.ManageStudyArrayDisplay(Studies);
                                    ClearPanel();
                                    return;
                                }
                                // Once a match is found, this case only attaches the study; it
                                // reads no further panel fields.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                break;
                            }
                        case 28007:
                            {
                                // Stored Input11 is lowered and written first from the panel's
                                // Input11, then Input1 is raised from the UC1 box, lowered and
                                // written.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                if (Studies[frmNum].InputRec.Input11 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input11 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input11 = (ushort)Selection.Input11;
                                Studies[frmNum].SubInputRec.Input11 = (ushort)Selection.InputSub1;
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                // SubInputRec.Input1 takes Selection.InputType1 here rather than
                                // an InputSub field.
                                Studies[frmNum].SubInputRec.Input1 = Selection.InputType1;
                                // Input2 is written from the panel without lowering its old source
                                // or raising a new one.
                                Studies[frmNum].InputRec.Input2 = (ushort)Selection.Input2;
                                Studies[frmNum].SubInputRec.Input2 = (ushort)Selection.InputSub2;
                                break;
                            }
                        case 31001:
                            {
                                // Two source pairs, each an index and its sub-choice, with numeric
                                // settings between them: Gen.Value1 from Text2 as an int and
                                // Gen.Single1 from Text4 as a float.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                if (Studies[frmNum].InputRec.Input11 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input11 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input11 = (ushort)Selection.Input11;
                                Studies[frmNum].SubInputRec.Input11 = (ushort)Selection.InputSub1;
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub2;
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                Studies[frmNum].Gen.Value1 = System.Convert.ToInt32(Selection.Text2);
                                if (Studies[frmNum].InputRec.Input2 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input2 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input2 = (ushort)Selection.Input3;
                                Studies[frmNum].SubInputRec.Input2 = (ushort)Selection.InputSub4;
                                ExchangeCodes = Selection.UC1.Input2.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                Studies[frmNum].Gen.Single1 = System.Convert.ToSingle(Selection.Text4);
                                if (Studies[frmNum].InputRec.Input3 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input3 - 4].isInputCnt--; }
                                // Input3 and Input5 are written after the numeric settings; Input3
                                // lowers its old source first, Input5 does not.
                                Studies[frmNum].InputRec.Input3 = (ushort)Selection.Input3;
                                Studies[frmNum].InputRec.Input5 = (ushort)Selection.Input5;
                                break;
                            }
                        case 31005:
                            {
                                // Six stored inputs built in the interleaved pattern: stored
                                // Input1 from the panel's Input11, Input2 from Input1, Input3 from
                                // Input12, Input4 from Input2, then Input5 and Input6 from Input3
                                // and Input4.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input11;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                if (Studies[frmNum].InputRec.Input2 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input2 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input2 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input2 = (ushort)Selection.InputSub2;
                                // Counts are raised from UC1 boxes Input2, Input4, Input5 and
                                // Input6, each after its stored position is rewritten; stored
                                // positions 1 and 3 only lower their old sources.
                                ExchangeCodes = Selection.UC1.Input2.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input3 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input3 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input3 = (ushort)Selection.Input12;
                                Studies[frmNum].SubInputRec.Input3 = (ushort)Selection.InputSub3;
                                if (Studies[frmNum].InputRec.Input4 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input4 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input4 = (ushort)Selection.Input2;
                                Studies[frmNum].SubInputRec.Input4 = (ushort)Selection.InputSub4;
                                ExchangeCodes = Selection.UC1.Input4.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input5 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input5 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input5 = (ushort)Selection.Input3;
                                Studies[frmNum].SubInputRec.Input5 = (ushort)Selection.InputSub3;
                                ExchangeCodes = Selection.UC1.Input5.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input6 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input6 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input6 = (ushort)Selection.Input4;
                                Studies[frmNum].SubInputRec.Input6 = (ushort)Selection.InputSub6;
                                ExchangeCodes = Selection.UC1.Input6.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                // Gen.Single1 comes from Text5 as a float parsed under the current
                                // culture.
                                Studies[frmNum].Gen.Single1 = System.Convert.ToSingle(Selection.Text5);
                                break;
                            }
                        case 31003:
                        case 31004:
                            {
                                // Same interleaved shape as the case above with five stored inputs
                                // and no numeric field.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input11;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                if (Studies[frmNum].InputRec.Input2 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input2 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input2 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input2 = (ushort)Selection.InputSub2;
                                ExchangeCodes = Selection.UC1.Input2.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input3 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input3 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input3 = (ushort)Selection.Input12;
                                // The sub-choices come from InputSub1, InputSub2, InputSub12,
                                // InputSub2 and InputSub3 for stored positions 1 to 5, as read
                                // here.
                                Studies[frmNum].SubInputRec.Input3 = (ushort)Selection.InputSub12;
                                if (Studies[frmNum].InputRec.Input4 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input4 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input4 = (ushort)Selection.Input2;
                                Studies[frmNum].SubInputRec.Input4 = (ushort)Selection.InputSub2;
                                ExchangeCodes = Selection.UC1.Input4.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input5 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input5 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input5 = (ushort)Selection.Input3;
                                Studies[frmNum].SubInputRec.Input5 = (ushort)Selection.InputSub3;
                                ExchangeCodes = Selection.UC1.Input5.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                break;
                            }
                        case 31002:
                            {
                                // Stored positions 11, 1, 12, 2, 3 and 4 are filled in that order,
                                // each lowering its old source first.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                if (Studies[frmNum].InputRec.Input11 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input11 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input11 = (ushort)Selection.Input11;
                                Studies[frmNum].SubInputRec.Input11 = (ushort)Selection.InputSub1;
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub2;
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input12 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input12 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input12 = (ushort)Selection.Input12;
                                Studies[frmNum].SubInputRec.Input12 = (ushort)Selection.InputSub3;
                                if (Studies[frmNum].InputRec.Input2 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input2 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input2 = (ushort)Selection.Input2;
                                Studies[frmNum].SubInputRec.Input2 = (ushort)Selection.InputSub4;
                                ExchangeCodes = Selection.UC1.Input2.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                // Gen.Value1 is read between the sources as a whole number from
                                // Text3. A throw here leaves positions 11, 1, 12 and 2 already
                                // rewritten.
                                Studies[frmNum].Gen.Value1 = System.Convert.ToInt32(Selection.Text3);
                                if (Studies[frmNum].InputRec.Input3 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input3 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input3 = (ushort)Selection.Input4;
                                Studies[frmNum].SubInputRec.Input3 = (ushort)Selection.InputSub6;
                                ExchangeCodes = Selection.UC1.Input3.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                // Two floats come from Text5 and Text7. Input6 is then written
                                // without any count change.
                                Studies[frmNum].Gen.Single1 = System.Convert.ToSingle(Selection.Text5);
                                Studies[frmNum].Gen.Single2 = System.Convert.ToSingle(Selection.Text7);
                                if (Studies[frmNum].InputRec.Input4 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input4 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input4 = (ushort)Selection.Input4;
                                Studies[frmNum].SubInputRec.Input4 = (ushort)Selection.InputSub8;
                                Studies[frmNum].InputRec.Input6 = (ushort)Selection.Input6;
                                break;
                            }
                        case 28005:
                            {
                                // Nine stored inputs alternate between the panel's Input11 to
                                // Input14 fields and Input1 to Input5, each with the InputSub of
                                // the same panel field.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input11;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub11;
                                if (Studies[frmNum].InputRec.Input2 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input2 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input2 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input2 = (ushort)Selection.InputSub1;
                                // Counts are raised only from the UC1 boxes for stored positions
                                // 2, 4, 6, 8 and 9; the positions filled from Input11 to Input14
                                // only lower old sources.
                                ExchangeCodes = Selection.UC1.Input2.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input3 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input3 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input3 = (ushort)Selection.Input12;
                                Studies[frmNum].SubInputRec.Input3 = (ushort)Selection.InputSub12;
                                if (Studies[frmNum].InputRec.Input4 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input4 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input4 = (ushort)Selection.Input2;
                                Studies[frmNum].SubInputRec.Input4 = (ushort)Selection.InputSub2;
                                ExchangeCodes = Selection.UC1.Input4.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input5 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input5 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input5 = (ushort)Selection.Input13;
                                Studies[frmNum].SubInputRec.Input5 = (ushort)Selection.InputSub13;
                                if (Studies[frmNum].InputRec.Input6 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input6 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input6 = (ushort)Selection.Input3;
                                Studies[frmNum].SubInputRec.Input6 = (ushort)Selection.InputSub3;
                                ExchangeCodes = Selection.UC1.Input6.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input7 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input7 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input7 = (ushort)Selection.Input14;
                                Studies[frmNum].SubInputRec.Input7 = (ushort)Selection.InputSub14;
                                if (Studies[frmNum].InputRec.Input8 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input8 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input8 = (ushort)Selection.Input4;
                                Studies[frmNum].SubInputRec.Input8 = (ushort)Selection.InputSub4;
                                ExchangeCodes = Selection.UC1.Input8.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input9 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input9 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input9 = (ushort)Selection.Input5;
                                Studies[frmNum].SubInputRec.Input9 = (ushort)Selection.InputSub5;
                                ExchangeCodes = Selection.UC1.Input9.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                // Two float settings from Text6 and Text7 finish the case.
                                Studies[frmNum].Gen.Single1 = System.Convert.ToSingle(Selection.Text6);
                                Studies[frmNum].Gen.Single2 = System.Convert.ToSingle(Selection.Text7);
                                break;
                            }
                        case 29015:
                        case 29016:
                            {
                                // Three sources, each raised from UC1 boxes Input1 to Input3,
                                // lowered from the old value and then written.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                ExchangeCodes = Selection.UC1.Input2.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input2 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input2 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input2 = (ushort)Selection.Input2;
                                Studies[frmNum].SubInputRec.Input2 = (ushort)Selection.InputSub2;
                                ExchangeCodes = Selection.UC1.Input3.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input3 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input3 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input3 = (ushort)Selection.Input3;
                                Studies[frmNum].SubInputRec.Input3 = (ushort)Selection.InputSub3;
                                Studies[frmNum].Gen.Value1 = System.Convert.ToInt32(Selection.Text4);
                                // Convert.ToInt32 parses Text5 before the value is widened into
                                // the float Single1, so Text5 must be a whole number; "1.5" throws
                                // FormatException.
                                Studies[frmNum].Gen.Single1 = System.Convert.ToInt32(Selection.Text5);
                                break;
                            }
                        case 29019:
                        case 29020:
                            {
                                // Three sources as in the case above, followed by period settings.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                ExchangeCodes = Selection.UC1.Input2.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input2 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input2 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input2 = (ushort)Selection.Input2;
                                Studies[frmNum].SubInputRec.Input2 = (ushort)Selection.InputSub2;
                                ExchangeCodes = Selection.UC1.Input3.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input3 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input3 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input3 = (ushort)Selection.Input3;
                                Studies[frmNum].SubInputRec.Input3 = (ushort)Selection.InputSub3;
                                // Input4 is read twice, as Gen.Period and as Stoch.DType, and
                                // Text5 to Text7 fill both the Gen values and the Stoch periods,
                                // so both groups hold the same numbers.
                                Studies[frmNum].Gen.Period = System.Convert.ToByte(Selection.Input4);
                                Studies[frmNum].Gen.Value1 = System.Convert.ToInt32(Selection.Text5);
                                Studies[frmNum].Gen.Value2 = System.Convert.ToInt32(Selection.Text6);
                                Studies[frmNum].Gen.Value3 = System.Convert.ToInt32(Selection.Text7);
                                Studies[frmNum].Gen.Value4 = System.Convert.ToInt32(Selection.Text8);
                                Studies[frmNum].Stoch.DType = System.Convert.ToByte(Selection.Input4);
                                Studies[frmNum].Stoch.DPeriod = System.Convert.ToInt32(Selection.Text5);
                                Studies[frmNum].Stoch.KPeriod = System.Convert.ToInt32(Selection.Text6);
                                Studies[frmNum].Stoch.KSlow = System.Convert.ToInt32(Selection.Text7);
                                // OB and OS are parsed from the UC1 text boxes as floats; an empty
                                // box throws FormatException.
                                Studies[frmNum].OB = System.Convert.ToSingle(Selection.UC1.textBoxOB.Text);
                                Studies[frmNum].OS = System.Convert.ToSingle(Selection.UC1.textBoxOS.Text);
                                break;
                            }
                        case 28004:
                            {
                                // Four sources in the order 11, 1, 12, 2. Only stored positions 1
                                // and 2 raise a count, from UC1 boxes Input1 and Input2.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                if (Studies[frmNum].InputRec.Input11 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input11 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input11 = (ushort)Selection.Input11;
                                Studies[frmNum].SubInputRec.Input11 = (ushort)Selection.InputSub1;
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub2;
                                if (Studies[frmNum].InputRec.Input12 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input12 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input12 = (ushort)Selection.Input12;
                                Studies[frmNum].SubInputRec.Input12 = (ushort)Selection.InputSub3;
                                ExchangeCodes = Selection.UC1.Input2.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input2 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input2 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input2 = (ushort)Selection.Input2;
                                Studies[frmNum].SubInputRec.Input2 = (ushort)Selection.InputSub4;
                                break;
                            }
                        case 29014:
                            {
                                // Three sources, each raised, lowered and written, then three
                                // numeric settings.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                ExchangeCodes = Selection.UC1.Input2.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input2 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input2 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input2 = (ushort)Selection.Input2;
                                Studies[frmNum].SubInputRec.Input2 = (ushort)Selection.InputSub2;
                                ExchangeCodes = Selection.UC1.Input3.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input3 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input3 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input3 = (ushort)Selection.Input3;
                                Studies[frmNum].SubInputRec.Input3 = (ushort)Selection.InputSub3;
                                Studies[frmNum].Gen.Value1 = System.Convert.ToInt32(Selection.Text4);
                                // As in the pair above, Text5 is parsed as an int before it lands
                                // in the float Single1.
                                Studies[frmNum].Gen.Single1 = System.Convert.ToInt32(Selection.Text5);
                                Studies[frmNum].Gen.Value2 = System.Convert.ToInt32(Selection.Text6);
                                break;
                            }
                        case 29009:
                            {
                                // Attaches the study and stores one averaging period from Text1;
                                // no source or count changes.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                Studies[frmNum].SMA.AvgPeriod = System.Convert.ToInt32(Selection.Text1);
                                break;
                            }
                        case 29013:
                            {
                                // One source plus a period and two levels.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                Studies[frmNum].ROC.ROCPeriod = System.Convert.ToInt32(Selection.Text2);
                                // OB and OS here pass through Convert.ToInt32 before storage, so
                                // "70" works while "70.5" throws FormatException.
                                Studies[frmNum].OB = System.Convert.ToInt32(Selection.Text3);
                                Studies[frmNum].OS = System.Convert.ToInt32(Selection.Text4);
                                break;
                            }
                        case 29012:
                            {
                                // One source, then ROC period, average type and length, percent,
                                // and float OB/OS levels from the UC1 text boxes.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                Studies[frmNum].ROC.ROCPeriod = System.Convert.ToInt32(Selection.Text2);
                                // ROC.AvgPeriodType comes from the panel's Input3 through
                                // Convert.ToByte, which throws for -1.
                                Studies[frmNum].ROC.AvgPeriodType = System.Convert.ToByte(Selection.Input3);
                                Studies[frmNum].ROC.AvgPeriod = System.Convert.ToInt32(Selection.Text4);
                                Studies[frmNum].ROC.Percent = System.Convert.ToInt32(Selection.Text5);
                                Studies[frmNum].OB = System.Convert.ToSingle(Selection.UC1.textBoxOB.Text);
                                Studies[frmNum].OS = System.Convert.ToSingle(Selection.UC1.textBoxOS.Text);
                                break;
                            }
                        case 12006:
                            {
                                // The study is attached before the warning, so the warning never
                                // stops the add.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                // The warning appears only when IDayBarSize is 0 and FChartPeriod
                                // is 'I'. The message text is the tag name with underscores turned
                                // into spaces.
                                if (IDayBarSize == 0 && FChartPeriod == 'I')
                                { System.Windows.Forms.MessageBox.Show((Tag.ToString()).Replace('_', ' ') + " Calaculated on Cumulative Daily Level.. Voulme Data from Start of Day and not from Chart Start Date"); }
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                ExchangeCodes = Selection.UC1.Input2.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input2 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input2 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input2 = (ushort)Selection.Input2;
                                Studies[frmNum].SubInputRec.Input2 = (ushort)Selection.InputSub2;
                                ExchangeCodes = Selection.UC1.Input3.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input3 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input3 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input3 = (ushort)Selection.Input3;
                                Studies[frmNum].SubInputRec.Input3 = (ushort)Selection.InputSub3;
                                // After three sources, the period byte and three whole-number
                                // values are stored in Gen.
                                Studies[frmNum].Gen.Period = System.Convert.ToByte(Selection.Input4);
                                Studies[frmNum].Gen.Value1 = System.Convert.ToInt32(Selection.Text5);
                                Studies[frmNum].Gen.Value2 = System.Convert.ToInt32(Selection.Text6);
                                Studies[frmNum].Gen.Value3 = System.Convert.ToInt32(Selection.Text7);
                                break;
                            }
                        case 24005:
                            {
                                // Three sources, each raised, lowered and written, followed by two
                                // ints and two floats in Gen.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                ExchangeCodes = Selection.UC1.Input2.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input2 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input2 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input2 = (ushort)Selection.Input2;
                                Studies[frmNum].SubInputRec.Input2 = (ushort)Selection.InputSub2;
                                ExchangeCodes = Selection.UC1.Input3.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input3 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input3 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input3 = (ushort)Selection.Input3;
                                Studies[frmNum].SubInputRec.Input3 = (ushort)Selection.InputSub3;
                                Studies[frmNum].Gen.Value1 = System.Convert.ToInt32(Selection.Text4);
                                Studies[frmNum].Gen.Single1 = System.Convert.ToSingle(Selection.Text5);
                                Studies[frmNum].Gen.Single2 = System.Convert.ToSingle(Selection.Text6);
                                Studies[frmNum].Gen.Value2 = System.Convert.ToInt32(Selection.Text7);
                                break;
                            }
                        case 11003:
                            {
                                // Same fields as the large group below: averaging period,
                                // Gen.Value3 from the panel's Input3, and one source. It lacks
                                // that group's forced-input rule and InputLine.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                Studies[frmNum].SMA.AvgPeriod = System.Convert.ToInt32(Selection.Text2);
                                Studies[frmNum].Gen.Value3 = System.Convert.ToInt32(Selection.Input3);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                break;
                            }
                        case 10003:
                        case 12008:
                        case 14007:
                        case 14008:
                        case 14009:
                        case 14011:
                        case 14028:
                        case 15001:
                        case 15002:
                        case 15003:
                        case 15004:
                        case 15005:
                        case 15006:
                        case 15007:
                        case 15011:
                        case 15012:
                        case 24008:
                        case 29011:
                        case 34004:
                        case 34005:
                        case (int)TNewStudies.Historical_Volatility:
                            {
                                // Shared branch for many single-source tags: averaging period,
                                // Gen.Value3 and one source with its sub-choice.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                Studies[frmNum].SMA.AvgPeriod = System.Convert.ToInt32(Selection.Text2);
                                Studies[frmNum].Gen.Value3 = System.Convert.ToInt32(Selection.Input3);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                // For Line_Multiple_Qty and tags 15011 and 15012, Input1 is fixed
                                // at 5 whatever the panel chose. The raise from the UC1 box and
                                // the drop of the old source above still run.
                                if (Tag == TNewStudies.Line_Multiple_Qty || (int)Tag == 15011 || (int)Tag == 15012)
                                {
                                    Studies[frmNum].InputRec.Input1 = 5;
                                }
                                else
                                {
                                    Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                }
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                // InputLine takes Selection.includeFirstBar as an unsigned 16-bit
                                // value.
                                Studies[frmNum].SMA.InputLine = (ushort)Selection.includeFirstBar;
                                break;
                            }
                        case 14006:
                        case 21008:
                        case 34002:
                            {
                                // Single-source branch that replaces a negative panel index.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                // A negative index, such as -1 when nothing is chosen, is stored
                                // as 1 instead, so the value written is never negative.
                                if (Selection.Input1 < 0)
                                {
                                    Studies[frmNum].InputRec.Input1 = 1;
                                }
                                else
                                {
                                    Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                }
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                break;
                            }
                        case 14001:
                        case 14013:
                        case 14029:
                        case 29018:
                            {
                                // Two-source branch; each source is raised from its UC1 box before
                                // the old one is lowered.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                ExchangeCodes = Selection.UC1.Input2.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input2 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input2 - 4].isInputCnt--; }
                                // For Multiply_Of_Lines_Qty the second input is fixed at 5
                                // whatever the panel chose; the count steps above still run.
                                if (Tag == TNewStudies.Multiply_Of_Lines_Qty)
                                {
                                    Studies[frmNum].InputRec.Input2 = 5;
                                }
                                else
                                {
                                    Studies[frmNum].InputRec.Input2 = (ushort)Selection.Input2;
                                }
                                Studies[frmNum].SubInputRec.Input2 = (ushort)Selection.InputSub2;
                                break;
                            }
                        case 13008:
                        case 13010:
                            {
                                // Four values come before the sources: two panel indexes as ints,
                                // a float level from Text2 and a rounded Text4.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                Studies[frmNum].Per.Value1 = System.Convert.ToInt32(Selection.Input1);
                                Studies[frmNum].Per.OB2 = System.Convert.ToSingle(Selection.Text2);
                                Studies[frmNum].Per.Value3 = System.Convert.ToInt32(Selection.Input3);
                                // Text4 is parsed as a float and then rounded to int by
                                // Convert.ToInt32, which rounds halves to even: "2.5" gives 2 and
                                // "3.5" gives 4.
                                Studies[frmNum].Per.Value4 = System.Convert.ToInt32(System.Convert.ToSingle(Selection.Text4));
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                ExchangeCodes = Selection.UC1.Input2.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input2 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input2 - 4].isInputCnt--; }
                                // Stored Input2 takes the panel's Input3, and its sub-choice goes
                                // to SubInputRec position 3.
                                Studies[frmNum].InputRec.Input2 = (ushort)Selection.Input3;
                                Studies[frmNum].SubInputRec.Input3 = (ushort)Selection.InputSub3;
                                break;
                            }
                        case 10004:
                        case 10005:
                        case 13011:
                        case 13012:
                        case 14014:
                        case 14021:
                            {
                                // Same as the pair above except that Per.Value2 is an int from
                                // Text2 and ValidateStudyInputs runs first.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                // ValidateStudyInputs runs right after attaching and before any
                                // field is read, so a throw from it leaves only the attachment and
                                // the code name fields changed.
                                ValidateStudyInputs(Tag);
                                Studies[frmNum].Per.Value1 = System.Convert.ToInt32(Selection.Input1);
                                Studies[frmNum].Per.Value2 = System.Convert.ToInt32(Selection.Text2);
                                Studies[frmNum].Per.Value3 = System.Convert.ToInt32(Selection.Input3);
                                // The same float-then-int rounding applies: "4.5" gives 4.
                                Studies[frmNum].Per.Value4 = System.Convert.ToInt32(System.Convert.ToSingle(Selection.Text4));
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                ExchangeCodes = Selection.UC1.Input2.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input2 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input2 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input2 = (ushort)Selection.Input3;
                                Studies[frmNum].SubInputRec.Input3 = (ushort)Selection.InputSub3;
                                break;
                            }
                        case 21001:
                        case 20002:
                            {
                                // ValidateStudyInputs runs before the levels are read, then three
                                // sources.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                ValidateStudyInputs(Tag);
                                Studies[frmNum].Per.Value4 = System.Convert.ToInt32(Selection.Text4);
                                // ShowOBOS copies the checkbox, and all four levels are parsed as
                                // floats from the UC1 text boxes.
                                Studies[frmNum].ShowOBOS = System.Convert.ToBoolean(Selection.UC1.checkBoxShowOBOS.Checked);
                                Studies[frmNum].OB = System.Convert.ToSingle(Selection.UC1.textBoxOB.Text);
                                Studies[frmNum].OS = System.Convert.ToSingle(Selection.UC1.textBoxOS.Text);
                                Studies[frmNum].Per.OB2 = System.Convert.ToSingle(Selection.UC1.textBoxOB2.Text);
                                Studies[frmNum].Per.OS2 = System.Convert.ToSingle(Selection.UC1.textBoxOS2.Text);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                ExchangeCodes = Selection.UC1.Input2.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input2 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input2 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input2 = (ushort)Selection.Input2;
                                Studies[frmNum].SubInputRec.Input2 = (ushort)Selection.InputSub2;
                                ExchangeCodes = Selection.UC1.Input3.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input3 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input3 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input3 = (ushort)Selection.Input3;
                                Studies[frmNum].SubInputRec.Input3 = (ushort)Selection.InputSub3;
                                if ((int)Tag == 20002)
                                {
                                    Studies[frmNum].ShowOBOS = System.Convert.ToBoolean(Selection.UC1.checkBoxShowOBOS.Checked);
                                    Studies[frmNum].OB = System.Convert.ToSingle(Selection.UC1.textBoxOB.Text);
                                    Studies[frmNum].OS = System.Convert.ToSingle(Selection.UC1.textBoxOS.Text);
                                }
                                break;
                            }
                        case 21007:
                            {
                                // The four panel indexes are copied into Per as plain ints before
                                // the same indexes are stored as sources.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                Studies[frmNum].Per.Value1 = Selection.Input1;
                                Studies[frmNum].Per.Value2 = Selection.Input2;
                                Studies[frmNum].Per.Value3 = Selection.Input3;
                                Studies[frmNum].Per.Value4 = Selection.Input4;
                                // Per.Value5 is a whole number from Text5.
                                Studies[frmNum].Per.Value5 = System.Convert.ToInt32(Selection.Text5);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                ExchangeCodes = Selection.UC1.Input2.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input2 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input2 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input2 = (ushort)Selection.Input2;
                                Studies[frmNum].SubInputRec.Input2 = (ushort)Selection.InputSub2;
                                ExchangeCodes = Selection.UC1.Input3.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input3 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input3 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input3 = (ushort)Selection.Input3;
                                Studies[frmNum].SubInputRec.Input3 = (ushort)Selection.InputSub3;
                                ExchangeCodes = Selection.UC1.Input4.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input4 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input4 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input4 = (ushort)Selection.Input4;
                                Studies[frmNum].SubInputRec.Input4 = (ushort)Selection.InputSub4;
                                break;
                            }
                        case 16001:
                            {
                                // Same warning rule as above: only when IDayBarSize is 0 and the
                                // period is 'I', and only after the study is attached.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                if (IDayBarSize == 0 && FChartPeriod == 'I')
                                { System.Windows.Forms.MessageBox.Show((Tag.ToString()).Replace('_', ' ') + " Calaculated on Cumulative Daily Level.. Voulme Data from Start of Day and not from Chart Start Date"); }
                                // Per.Value1 to Value3 copy the panel indexes used below as the
                                // three sources.
                                Studies[frmNum].Per.Value1 = Selection.Input1;
                                Studies[frmNum].Per.Value2 = Selection.Input2;
                                Studies[frmNum].Per.Value3 = Selection.Input3;
                                Studies[frmNum].Per.Value4 = System.Convert.ToInt32(Selection.Text4);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                ExchangeCodes = Selection.UC1.Input2.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input2 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input2 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input2 = (ushort)Selection.Input2;
                                Studies[frmNum].SubInputRec.Input2 = (ushort)Selection.InputSub2;
                                ExchangeCodes = Selection.UC1.Input3.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input3 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input3 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input3 = (ushort)Selection.Input3;
                                Studies[frmNum].SubInputRec.Input3 = (ushort)Selection.InputSub3;
                                // Besides the usual OB/OS pair, this case stores a second pair of
                                // levels in Stoch together with ExtraLevels.
                                Studies[frmNum].ShowOBOS = System.Convert.ToBoolean(Selection.UC1.checkBoxShowOBOS.Checked);
                                Studies[frmNum].OB = System.Convert.ToSingle(Selection.UC1.textBoxOB.Text);
                                Studies[frmNum].OS = System.Convert.ToSingle(Selection.UC1.textBoxOS.Text);
                                Studies[frmNum].Stoch.ExtraLevels = System.Convert.ToBoolean(Selection.UC1.checkBoxMoreLevels.Checked);
                                Studies[frmNum].Stoch.OB2 = System.Convert.ToSingle(Selection.UC1.textBoxOB2.Text);
                                Studies[frmNum].Stoch.OS2 = System.Convert.ToSingle(Selection.UC1.textBoxOS2.Text);
                                break;
                            }
                        case 16002:
                        case 33001:
                        case 33002:
                            {
                                // Shares the warning rule and stores the three panel indexes in
                                // Per before ValidateStudyInputs runs.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                if (IDayBarSize == 0 && FChartPeriod == 'I')
                                { System.Windows.Forms.MessageBox.Show((Tag.ToString()).Replace('_', ' ') + " Calaculated on Cumulative Daily Level.. Voulme Data from Start of Day and not from Chart Start Date"); }
                                Studies[frmNum].Per.Value1 = Selection.Input1;
                                Studies[frmNum].Per.Value2 = Selection.Input2;
                                Studies[frmNum].Per.Value3 = Selection.Input3;
                                // ValidateStudyInputs runs after Per.Value1 to Value3 are written
                                // but before Text4 is read.
                                ValidateStudyInputs(Tag);
                                Studies[frmNum].Per.Value4 = System.Convert.ToInt32(Selection.Text4);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                ExchangeCodes = Selection.UC1.Input2.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input2 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input2 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input2 = (ushort)Selection.Input2;
                                Studies[frmNum].SubInputRec.Input2 = (ushort)Selection.InputSub2;
                                ExchangeCodes = Selection.UC1.Input3.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input3 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input3 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input3 = (ushort)Selection.Input3;
                                Studies[frmNum].SubInputRec.Input3 = (ushort)Selection.InputSub3;
                                break;
                            }
                        case 12005:
                            {
                                // Gen.Value3 is a whole number from Text3, followed by two
                                // sources.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                Studies[frmNum].Gen.Value3 = System.Convert.ToInt32(Selection.Text3);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                ExchangeCodes = Selection.UC1.Input2.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input2 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input2 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input2 = (ushort)Selection.Input2;
                                Studies[frmNum].SubInputRec.Input2 = (ushort)Selection.InputSub2;
                                break;
                            }
                        case 27001:
                        case 27002:
                        case 27003:
                        case 27004:
                        case 27005:
                        case 28003:
                            {
                                // A float level from Text3, then two sources, each raised, lowered
                                // and written.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                Studies[frmNum].Gen.Single1 = System.Convert.ToSingle(Selection.Text3);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                ExchangeCodes = Selection.UC1.Input2.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input2 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input2 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input2 = (ushort)Selection.Input2;
                                Studies[frmNum].SubInputRec.Input2 = (ushort)Selection.InputSub2;
                                break;
                            }
                        case 29010:
                        case (int)TNewStudies.Parabolic_SAR:
                            {
                                // Two float settings from Text3 and Text4, then two sources.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                Studies[frmNum].Gen.Single1 = System.Convert.ToSingle(Selection.Text3);
                                Studies[frmNum].Gen.Single2 = System.Convert.ToSingle(Selection.Text4);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                ExchangeCodes = Selection.UC1.Input2.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input2 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input2 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input2 = (ushort)Selection.Input2;
                                Studies[frmNum].SubInputRec.Input2 = (ushort)Selection.InputSub2;
                                // For Parabolic_SAR, OutputType is replaced by 10 whatever val was
                                // passed in.
                                if (Tag == TNewStudies.Parabolic_SAR)
                                {
                                    Studies[frmNum].OutputType = 10;
                                }
                                break;
                            }
                        case (int)TNewStudies.Noise_Percent_Free_Rate:
                            {
                                // One source, then BBand.StdDev from Text2 as a float.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                Studies[frmNum].BBand.StdDev = System.Convert.ToSingle(Selection.Text2);
                                break;
                            }
                        case 10001:
                            {
                                // Three stochastic periods as ints from Text2 to Text4, then one
                                // source.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                Studies[frmNum].Stoch.KPeriod = System.Convert.ToInt32(Selection.Text2);
                                Studies[frmNum].Stoch.DPeriod = System.Convert.ToInt32(Selection.Text3);
                                Studies[frmNum].Stoch.KSlow = System.Convert.ToInt32(Selection.Text4);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                break;
                            }
                        case 23003:
                        case 23004:
                            {
                                // Two sources, then a whole-number Gen.Value3 and the OB/OS
                                // settings.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                ExchangeCodes = Selection.UC1.Input2.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input2 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input2 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input2 = (ushort)Selection.Input2;
                                Studies[frmNum].SubInputRec.Input2 = (ushort)Selection.InputSub2;
                                Studies[frmNum].Gen.Value3 = System.Convert.ToInt32(Selection.Text3);
                                Studies[frmNum].ShowOBOS = System.Convert.ToBoolean(Selection.UC1.checkBoxShowOBOS.Checked);
                                Studies[frmNum].OB = System.Convert.ToSingle(Selection.UC1.textBoxOB.Text);
                                Studies[frmNum].OS = System.Convert.ToSingle(Selection.UC1.textBoxOS.Text);
                                break;
                            }
                        case 20001:
                            {
                                // One source, then ValidateStudyInputs, then the ROC fields and
                                // the levels.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                // The source is already stored and counted when
                                // ValidateStudyInputs runs, so a throw from it keeps those count
                                // changes.
                                ValidateStudyInputs(Tag);
                                Studies[frmNum].ROC.ROCPeriod = System.Convert.ToInt32(Selection.Text2);
                                Studies[frmNum].ROC.AvgPeriodType = System.Convert.ToByte(Selection.Input3);
                                Studies[frmNum].ROC.AvgPeriod = System.Convert.ToInt32(Selection.Text4);
                                Studies[frmNum].OB = System.Convert.ToSingle(Selection.UC1.textBoxOB.Text);
                                Studies[frmNum].OS = System.Convert.ToSingle(Selection.UC1.textBoxOS.Text);
                                break;
                            }
                        case 12003:
                        case 12004:
                        case 29001:
                        case 29002:
                            {
                                // One source, then the band's average type. ValidateStudyInputs
                                // runs after the type and before the length and deviation.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                // AvgPeriodType from the panel's Input2 must be within 0–255 for
                                // Convert.ToByte.
                                Studies[frmNum].BBand.AvgPeriodType = System.Convert.ToByte(Selection.Input2);
                                ValidateStudyInputs(Tag);
                                Studies[frmNum].BBand.AvgPeriod = System.Convert.ToInt32(Selection.Text3);
                                Studies[frmNum].BBand.StdDev = System.Convert.ToSingle(Selection.Text4);
                                break;
                            }
                        case 12002:
                            {
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                // Stochastic type and periods are stored before the source.
                                Studies[frmNum].Stoch.DType = System.Convert.ToByte(Selection.Input2);
                                Studies[frmNum].Stoch.DPeriod = System.Convert.ToInt32(Selection.Text3);
                                Studies[frmNum].Stoch.KPeriod = System.Convert.ToInt32(Selection.Text4);
                                // Math.Abs turns a negative KSlow into a positive one, so "-3" is
                                // stored as 3. Only int.MinValue would throw here.
                                Studies[frmNum].Stoch.KSlow = System.Math.Abs(System.Convert.ToInt32(Selection.Text5));
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                break;
                            }
                        case 12001:
                            {
                                // Shares the warning rule, then the stochastic fields and one
                                // source.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                if (IDayBarSize == 0 && FChartPeriod == 'I')
                                { System.Windows.Forms.MessageBox.Show((Tag.ToString()).Replace('_', ' ') + " Calaculated on Cumulative Daily Level.. Voulme Data from Start of Day and not from Chart Start Date"); }
                                Studies[frmNum].Stoch.DType = System.Convert.ToByte(Selection.Input2);
                                Studies[frmNum].Stoch.DPeriod = System.Convert.ToInt32(Selection.Text3);
                                Studies[frmNum].Stoch.KPeriod = System.Convert.ToInt32(Selection.Text4);
                                // Stoch.OB2 takes Text5 as a float level.
                                Studies[frmNum].Stoch.OB2 = System.Convert.ToSingle(Selection.Text5);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                break;
                            }
                        case 24001:
                        case 24007:
                            {
                                // Three sources, then ValidateStudyInputs, then the band settings.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                ExchangeCodes = Selection.UC1.Input2.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input2 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input2 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input2 = (ushort)Selection.Input2;
                                Studies[frmNum].SubInputRec.Input2 = (ushort)Selection.InputSub2;
                                ExchangeCodes = Selection.UC1.Input3.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input3 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input3 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input3 = (ushort)Selection.Input3;
                                Studies[frmNum].SubInputRec.Input3 = (ushort)Selection.InputSub3;
                                ValidateStudyInputs(Tag);
                                Studies[frmNum].BBand.AvgPeriod = System.Convert.ToInt32(Selection.Text4);
                                Studies[frmNum].BBand.StdDev = System.Convert.ToSingle(Selection.Text5);
                                // BBand.InputLine is a whole number typed in Text6, not a panel
                                // index.
                                Studies[frmNum].BBand.InputLine = System.Convert.ToInt32(Selection.Text6);
                                break;
                            }
                        case 12007:
                            {
                                // One source, then the band length from Text2 and the deviation
                                // from Text3.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                Studies[frmNum].BBand.AvgPeriod = System.Convert.ToInt32(Selection.Text2);
                                Studies[frmNum].BBand.StdDev = System.Convert.ToSingle(Selection.Text3);
                                break;
                            }
                        case 14010:
                            {
                                // One source, then two whole numbers from Text2 and Text3 into
                                // Per.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                Studies[frmNum].Per.Value1 = System.Convert.ToInt32(Selection.Text2);
                                Studies[frmNum].Per.Value2 = System.Convert.ToInt32(Selection.Text3);
                                break;
                            }
                        case (int)TNewStudies.Ichimoku_Cloud:
                            {
                                // Four whole-number settings from Text1 to Text4; no sources and
                                // no count changes.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                Studies[frmNum].Gen.Value1 = System.Convert.ToInt32(Selection.Text1);
                                Studies[frmNum].Gen.Value2 = System.Convert.ToInt32(Selection.Text2);
                                Studies[frmNum].Gen.Value3 = System.Convert.ToInt32(Selection.Text3);
                                Studies[frmNum].Gen.Value4 = System.Convert.ToInt32(Selection.Text4);
                                break;
                            }
                        case 10007:
                        case 12009:
                        case 13023:
                        case 13024:
                        case 24002:
                        case 24003:
                        case 29003:
                        case 29008:
                        case 34003:
                            {
                                // These tags need only the attachment; no panel field is read.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                break;
                            }
                        case 11001:
                        case 16003:
                        case 29006:
                            {
                                // MACD types and lengths with ValidateStudyInputs between the
                                // short type and the short length, then one source.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                Studies[frmNum].MACD.ShortPeriodType = System.Convert.ToByte(Selection.Input2);
                                ValidateStudyInputs(Tag);
                                Studies[frmNum].MACD.ShortPeriod = System.Convert.ToInt32(Selection.Text3);
                                Studies[frmNum].MACD.LongPeriodType = System.Convert.ToByte(Selection.Input4);
                                Studies[frmNum].MACD.LongPeriod = System.Convert.ToInt32(Selection.Text5);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                break;
                            }
                        case 11002:
                        case 23001:
                        case 23002:
                        case 29005:
                            {
                                // Full set of three MACD types and lengths, then one source.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                Studies[frmNum].MACD.ShortPeriodType = System.Convert.ToByte(Selection.Input2);
                                Studies[frmNum].MACD.ShortPeriod = System.Convert.ToInt32(Selection.Text3);
                                Studies[frmNum].MACD.LongPeriodType = System.Convert.ToByte(Selection.Input4);
                                Studies[frmNum].MACD.LongPeriod = System.Convert.ToInt32(Selection.Text5);
                                Studies[frmNum].MACD.AvgPeriodType = System.Convert.ToByte(Selection.Input6);
                                Studies[frmNum].MACD.AvgPeriod = System.Convert.ToInt32(Selection.Text7);
                                // Only tag 29005 also stores a percent from Text8; for the others
                                // the field keeps what the entry held.
                                if ((int)Tag == 29005)
                                {
                                    Studies[frmNum].MACD.Percent = System.Convert.ToInt32(Selection.Text8);
                                }
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                break;
                            }
                        case 23005:
                            {
                                // Two sources, then the short and long lengths and the average
                                // type.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                ExchangeCodes = Selection.UC1.Input2.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input2 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input2 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input2 = (ushort)Selection.Input2;
                                Studies[frmNum].SubInputRec.Input2 = (ushort)Selection.InputSub2;
                                Studies[frmNum].MACD.ShortPeriod = System.Convert.ToInt32(Selection.Text3);
                                Studies[frmNum].MACD.LongPeriod = System.Convert.ToInt32(Selection.Text4);
                                // This case reads only the average type from the panel's Input5;
                                // the short and long lengths come from Text3 and Text4.
                                Studies[frmNum].MACD.AvgPeriodType = System.Convert.ToByte(Selection.Input5);
                                break;
                            }
                        case 20004:
                        case 20005:
                            {
                                // ROC settings: type from the panel's Input3, period from Text2
                                // and length from Text4, then one source.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                Studies[frmNum].ROC.AvgPeriodType = System.Convert.ToByte(Selection.Input3);
                                Studies[frmNum].ROC.ROCPeriod = System.Convert.ToInt32(Selection.Text2);
                                Studies[frmNum].ROC.AvgPeriod = System.Convert.ToInt32(Selection.Text4);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                break;
                            }
                        case 13001:
                        case 14004:
                        case 14005:
                        case 14016:
                        case 14022:
                            {
                                // The panel's first two indexes fill Stoch.DPeriod and KPeriod and
                                // also serve as the two sources.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                Studies[frmNum].Stoch.DPeriod = System.Convert.ToInt32(Selection.Input1);
                                Studies[frmNum].Stoch.KPeriod = System.Convert.ToInt32(Selection.Input2);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                ExchangeCodes = Selection.UC1.Input2.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input2 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input2 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input2 = (ushort)Selection.Input2;
                                Studies[frmNum].SubInputRec.Input2 = (ushort)Selection.InputSub2;
                                // A third panel index is written to Input3 without any count
                                // change.
                                Studies[frmNum].InputRec.Input3 = (ushort)Selection.Input3;
                                break;
                            }
                        case 14002:
                        case 14003:
                        case 14017:
                        case 14018:
                        case 29021:
                        case 14019:
                            {
                                // One source. Only tag 14019 also reads a period, from the panel's
                                // Input2.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                if ((int)Tag == 14019)
                                {
                                    Studies[frmNum].Stoch.KPeriod = System.Convert.ToInt32(Selection.Input2);
                                }
                                break;
                            }
                        case 13007:
                        case 13009:
                        case 14012:
                        case 14015:
                        case (int)TNewStudies.RSquared:
                            {
                                // Two indexes as stochastic periods and two sources. RSquared adds
                                // KSlow from Text3 and a fourth stored input.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                Studies[frmNum].Stoch.DPeriod = System.Convert.ToInt32(Selection.Input1);
                                Studies[frmNum].Stoch.KPeriod = System.Convert.ToInt32(Selection.Input2);
                                if (Tag == TNewStudies.RSquared)
                                {
                                    Studies[frmNum].Stoch.KSlow = System.Convert.ToInt32(Selection.Text3);
                                }
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                ExchangeCodes = Selection.UC1.Input2.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input2 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input2 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input2 = (ushort)Selection.Input2;
                                Studies[frmNum].SubInputRec.Input2 = (ushort)Selection.InputSub2;
                                if (Tag == TNewStudies.RSquared)
                                {
                                    // For RSquared the panel's Input4 goes to stored Input4
                                    // without any count change.
                                    Studies[frmNum].InputRec.Input4 = (ushort)Selection.Input4;
                                }
                                break;
                            }
                        case 21004:
                            {
                                // One source, then ROC and RSI periods, average type and length,
                                // and both level pairs.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                Studies[frmNum].ROC.ROCPeriod = System.Convert.ToInt32(Selection.Text2);
                                Studies[frmNum].ROC.RSIPeriod = System.Convert.ToInt32(Selection.Text3);
                                Studies[frmNum].ROC.AvgPeriodType = System.Convert.ToByte(Selection.Input4);
                                Studies[frmNum].ROC.AvgPeriod = System.Convert.ToInt32(Selection.Text5);
                                Studies[frmNum].ShowOBOS = System.Convert.ToBoolean(Selection.UC1.checkBoxShowOBOS.Checked);
                                Studies[frmNum].OB = System.Convert.ToSingle(Selection.UC1.textBoxOB.Text);
                                Studies[frmNum].OS = System.Convert.ToSingle(Selection.UC1.textBoxOS.Text);
                                // ExtraLevels copies the checkbox, and the second level pair goes
                                // into the ROC fields.
                                Studies[frmNum].ROC.ExtraLevels = System.Convert.ToBoolean(Selection.UC1.checkBoxMoreLevels.Checked);
                                Studies[frmNum].ROC.OB2 = System.Convert.ToSingle(Selection.UC1.textBoxOB2.Text);
                                Studies[frmNum].ROC.OS2 = System.Convert.ToSingle(Selection.UC1.textBoxOS2.Text);
                                break;
                            }
                        case 21002:
                        case 21005:
                            {
                                // The old source is lowered and the new one written, but no UC1
                                // box is read here, so no count is raised.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                Studies[frmNum].ROC.ROCPeriod = System.Convert.ToInt32(Selection.Text2);
                                Studies[frmNum].ROC.AvgPeriodType = System.Convert.ToByte(Selection.Input3);
                                Studies[frmNum].ROC.AvgPeriod = System.Convert.ToInt32(Selection.Text4);
                                Studies[frmNum].ShowOBOS = System.Convert.ToBoolean(Selection.UC1.checkBoxShowOBOS.Checked);
                                Studies[frmNum].OB = System.Convert.ToSingle(Selection.UC1.textBoxOB.Text);
                                Studies[frmNum].OS = System.Convert.ToSingle(Selection.UC1.textBoxOS.Text);
                                Studies[frmNum].ROC.ExtraLevels = System.Convert.ToBoolean(Selection.UC1.checkBoxMoreLevels.Checked);
                                Studies[frmNum].ROC.OB2 = System.Convert.ToSingle(Selection.UC1.textBoxOB2.Text);
                                Studies[frmNum].ROC.OS2 = System.Convert.ToSingle(Selection.UC1.textBoxOS2.Text);
                                break;
                            }
                        case 21006:
                            {
                                // Same as the pair above with only the ROC period, and again no
                                // count is raised.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                Studies[frmNum].ROC.ROCPeriod = System.Convert.ToInt32(Selection.Text2);
                                break;
                            }
                        case 21003:
                            {
                                // Type and D-period are read before ValidateStudyInputs; the K
                                // periods and levels are read after it.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                Studies[frmNum].Stoch.DType = System.Convert.ToByte(Selection.Input3);
                                Studies[frmNum].Stoch.DPeriod = System.Convert.ToInt32(Selection.Text4);
                                Studies[frmNum].ShowOBOS = System.Convert.ToBoolean(Selection.UC1.checkBoxShowOBOS.Checked);
                                ValidateStudyInputs(Tag);
                                Studies[frmNum].Stoch.KPeriod = System.Convert.ToInt32(Selection.Text1);
                                Studies[frmNum].Stoch.KSlow = System.Convert.ToInt32(Selection.Text2);
                                Studies[frmNum].OB = System.Convert.ToSingle(Selection.UC1.textBoxOB.Text);
                                Studies[frmNum].OS = System.Convert.ToSingle(Selection.UC1.textBoxOS.Text);
                                Studies[frmNum].Stoch.ExtraLevels = System.Convert.ToBoolean(Selection.UC1.checkBoxMoreLevels.Checked);
                                Studies[frmNum].Stoch.OB2 = System.Convert.ToSingle(Selection.UC1.textBoxOB2.Text);
                                Studies[frmNum].Stoch.OS2 = System.Convert.ToSingle(Selection.UC1.textBoxOS2.Text);
                                break;
                            }
                        case 21009:
                            {
                                // ValidateStudyInputs runs first, then stochastic periods from
                                // Text1 to Text3 and both level pairs.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                ValidateStudyInputs(Tag);
                                Studies[frmNum].Stoch.DPeriod = System.Convert.ToInt32(Selection.Text3);
                                Studies[frmNum].ShowOBOS = System.Convert.ToBoolean(Selection.UC1.checkBoxShowOBOS.Checked);
                                Studies[frmNum].Stoch.KPeriod = System.Convert.ToInt32(Selection.Text1);
                                Studies[frmNum].Stoch.KSlow = System.Convert.ToInt32(Selection.Text2);
                                Studies[frmNum].OB = System.Convert.ToSingle(Selection.UC1.textBoxOB.Text);
                                Studies[frmNum].OS = System.Convert.ToSingle(Selection.UC1.textBoxOS.Text);
                                Studies[frmNum].Stoch.ExtraLevels = System.Convert.ToBoolean(Selection.UC1.checkBoxMoreLevels.Checked);
                                Studies[frmNum].Stoch.OB2 = System.Convert.ToSingle(Selection.UC1.textBoxOB2.Text);
                                Studies[frmNum].Stoch.OS2 = System.Convert.ToSingle(Selection.UC1.textBoxOS2.Text);
                                break;
                            }
                        case 24004:
                        case 24006:
                            {
                                // Two panel indexes as ints and a float price from Text3, then one
                                // source.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                Studies[frmNum].Gen.Value1 = System.Convert.ToInt32(Selection.Input1);
                                Studies[frmNum].Gen.Value2 = System.Convert.ToInt32(Selection.Input2);
                                Studies[frmNum].Gen.Price = System.Convert.ToSingle(Selection.Text3);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                break;
                            }
                        case 13002:
                        case 13003:
                        case 13005:
                            {
                                // Adds a second source. Its sub-choice is written before the old
                                // second source is lowered; the value is the same in either order.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                Studies[frmNum].Gen.Value1 = System.Convert.ToInt32(Selection.Input1);
                                Studies[frmNum].Gen.Value2 = System.Convert.ToInt32(Selection.Input2);
                                Studies[frmNum].Gen.Price = System.Convert.ToSingle(Selection.Text3);
                                Studies[frmNum].Gen.Value3 = System.Convert.ToInt32(Selection.Input4);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                ExchangeCodes = Selection.UC1.Input2.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                Studies[frmNum].SubInputRec.Input2 = (ushort)Selection.InputSub2;
                                if (Studies[frmNum].InputRec.Input2 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input2 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input2 = (ushort)Selection.Input2;
                                break;
                            }
                        case 13004:
                        case 13006:
                            {
                                // One source, then a float price from Text2, a whole number from
                                // Text3 and the panel's Input4.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                Studies[frmNum].Gen.Price = System.Convert.ToSingle(Selection.Text2);
                                Studies[frmNum].Gen.Value2 = System.Convert.ToInt32(Selection.Text3);
                                Studies[frmNum].Gen.Value3 = System.Convert.ToInt32(Selection.Input4);
                                break;
                            }
                        case 15008:
                        case 15009:
                        case 15010:
                            {
                                // One source, then the panel's date range, copied as held by
                                // Selection.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                // FromDate and Todate are assigned without conversion, so
                                // Gen.Value2 and Gen.Value3 take the units Selection already uses.
                                Studies[frmNum].Gen.Value2 = Selection.FromDate;
                                Studies[frmNum].Gen.Value3 = Selection.Todate;
                                break;
                            }
                        case 14020:
                            {
                                // Two indexes as ints and two float levels, then two sources.
                                // Stored Input2 takes the panel's Input3.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                Studies[frmNum].Gen.Value1 = Selection.Input1;
                                Studies[frmNum].Gen.Single1 = System.Convert.ToSingle(Selection.Text2);
                                Studies[frmNum].Gen.Value2 = Selection.Input3;
                                Studies[frmNum].Gen.Single2 = System.Convert.ToSingle(Selection.Text4);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                ExchangeCodes = Selection.UC1.Input2.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input2 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input2 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input2 = (ushort)Selection.Input3;
                                Studies[frmNum].SubInputRec.Input2 = (ushort)Selection.InputSub3;
                                break;
                            }
                        case 14023:
                        case 14025:
                        case 14026:
                            {
                                // Stores up to ten panel values and counts how many of them are
                                // positive.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                // count is reset before counting, so an edit does not add to the
                                // previous total.
                                Studies[frmNum].Per.count = 0;
                                Studies[frmNum].Per.Value1 = System.Convert.ToInt32(Selection.Input1);
                                // Each positive value adds one; zero or negative adds nothing.
                                // Values 5, 10, 0, 20 and six zeros give a count of 3.
                                if (Studies[frmNum].Per.Value1 > 0) { Studies[frmNum].Per.count++; }
                                Studies[frmNum].Per.Value2 = System.Convert.ToInt32(Selection.Input2);
                                if (Studies[frmNum].Per.Value2 > 0) { Studies[frmNum].Per.count++; }
                                Studies[frmNum].Per.Value3 = System.Convert.ToInt32(Selection.Input3);
                                if (Studies[frmNum].Per.Value3 > 0) { Studies[frmNum].Per.count++; }
                                Studies[frmNum].Per.Value4 = System.Convert.ToInt32(Selection.Input4);
                                if (Studies[frmNum].Per.Value4 > 0) { Studies[frmNum].Per.count++; }
                                Studies[frmNum].Per.Value5 = System.Convert.ToInt32(Selection.Input5);
                                if (Studies[frmNum].Per.Value5 > 0) { Studies[frmNum].Per.count++; }
                                Studies[frmNum].Per.Value6 = System.Convert.ToInt32(Selection.Input6);
                                if (Studies[frmNum].Per.Value6 > 0) { Studies[frmNum].Per.count++; }
                                Studies[frmNum].Per.Value7 = System.Convert.ToInt32(Selection.Input7);
                                if (Studies[frmNum].Per.Value7 > 0) { Studies[frmNum].Per.count++; }
                                Studies[frmNum].Per.Value8 = System.Convert.ToInt32(Selection.Input8);
                                if (Studies[frmNum].Per.Value8 > 0) { Studies[frmNum].Per.count++; }
                                Studies[frmNum].Per.Value9 = System.Convert.ToInt32(Selection.Input9);
                                if (Studies[frmNum].Per.Value9 > 0) { Studies[frmNum].Per.count++; }
                                Studies[frmNum].Per.Value10 = System.Convert.ToInt32(Selection.Input10);
                                if (Studies[frmNum].Per.Value10 > 0) { Studies[frmNum].Per.count++; }
                                break;
                            }
                        case 28001:
                        case 28002:
                            {
                                // Counts how many of the first eight panel inputs name a study,
                                // using above-four as the test; Input10 is not counted. Input1 =
                                // 6, Input2 = 9 and the rest at 4 or below give 2.
                                int pickedInputs = (Selection.Input1 > 4 ? 1 : 0) + (Selection.Input2 > 4 ? 1 : 0) + (Selection.Input3 > 4 ? 1 : 0) + (Selection.Input4 > 4 ? 1 : 0) + (Selection.Input5 > 4 ? 1 : 0) + (Selection.Input6 > 4 ? 1 : 0) + (Selection.Input7 > 4 ? 1 : 0) + (Selection.Input8 > 4 ? 1 : 0);
                                // Fewer than two is refused before AssignStudyToSubgraph and
                                // before any count moves. In edit mode RemoveStudy and the code
                                // name step have already run by then.
                                if (pickedInputs < 2)
                                {
                                    System.Windows.Forms.MessageBox.Show("Select at least two studies as inputs", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                                    // The list is refreshed before returning; ClearPanel is not
                                    // called on this path.
                                    StudyManagerForm.ManageStudyArrayDisplay(Studies);
                                    return;
                                }
                                // This pair attaches with 6 as the third argument, like the date
                                // cases.
                                AssignStudyToSubgraph(SGNo, frmNum, 6, UpColor, DownColor, Tag);
                                // InputCount restarts at 0 and grows as each of the eight stored
                                // inputs is written.
                                Studies[frmNum].InputCount = 0;
                                // All nine old sources, positions 1 to 8 and 10, are lowered under
                                // the above-four test before any new source is raised; an old
                                // Input10 of 7 lowers Studies[3].
                                if (Studies[frmNum].InputRec.Input1 > 4) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                if (Studies[frmNum].InputRec.Input2 > 4) { Studies[Studies[frmNum].InputRec.Input2 - 4].isInputCnt--; }
                                if (Studies[frmNum].InputRec.Input3 > 4) { Studies[Studies[frmNum].InputRec.Input3 - 4].isInputCnt--; }
                                if (Studies[frmNum].InputRec.Input4 > 4) { Studies[Studies[frmNum].InputRec.Input4 - 4].isInputCnt--; }
                                if (Studies[frmNum].InputRec.Input5 > 4) { Studies[Studies[frmNum].InputRec.Input5 - 4].isInputCnt--; }
                                if (Studies[frmNum].InputRec.Input6 > 4) { Studies[Studies[frmNum].InputRec.Input6 - 4].isInputCnt--; }
                                if (Studies[frmNum].InputRec.Input7 > 4) { Studies[Studies[frmNum].InputRec.Input7 - 4].isInputCnt--; }
                                if (Studies[frmNum].InputRec.Input8 > 4) { Studies[Studies[frmNum].InputRec.Input8 - 4].isInputCnt--; }
                                if (Studies[frmNum].InputRec.Input10 > 4) { Studies[Studies[frmNum].InputRec.Input10 - 4].isInputCnt--; }

                                // New sources are raised directly from the panel indexes under the
                                // same test. When an input keeps the same source, the drop and the
                                // raise cancel.
                                if (Selection.Input1 > 4) { Studies[Selection.Input1 - 4].isInputCnt++; }
                                if (Selection.Input2 > 4) { Studies[Selection.Input2 - 4].isInputCnt++; }
                                if (Selection.Input3 > 4) { Studies[Selection.Input3 - 4].isInputCnt++; }
                                if (Selection.Input4 > 4) { Studies[Selection.Input4 - 4].isInputCnt++; }
                                if (Selection.Input5 > 4) { Studies[Selection.Input5 - 4].isInputCnt++; }
                                if (Selection.Input6 > 4) { Studies[Selection.Input6 - 4].isInputCnt++; }
                                if (Selection.Input7 > 4) { Studies[Selection.Input7 - 4].isInputCnt++; }
                                if (Selection.Input8 > 4) { Studies[Selection.Input8 - 4].isInputCnt++; }
                                if (Selection.Input10 > 4) { Studies[Selection.Input10 - 4].isInputCnt++; }


                                // Convert.ToUInt16 throws OverflowException for a negative panel
                                // index, which the handler catches with the counts already moved.
                                Studies[frmNum].InputRec.Input1 = System.Convert.ToUInt16(Selection.Input1);
                                // Each stored input above 4 adds one to InputCount, matching the
                                // earlier pickedInputs test.
                                if (Studies[frmNum].InputRec.Input1 > 4) { Studies[frmNum].InputCount++; }
                                Studies[frmNum].InputRec.Input2 = System.Convert.ToUInt16(Selection.Input2);
                                if (Studies[frmNum].InputRec.Input2 > 4) { Studies[frmNum].InputCount++; }
                                Studies[frmNum].InputRec.Input3 = System.Convert.ToUInt16(Selection.Input3);
                                if (Studies[frmNum].InputRec.Input3 > 4) { Studies[frmNum].InputCount++; }
                                Studies[frmNum].InputRec.Input4 = System.Convert.ToUInt16(Selection.Input4);
                                if (Studies[frmNum].InputRec.Input4 > 4) { Studies[frmNum].InputCount++; }
                                Studies[frmNum].InputRec.Input5 = System.Convert.ToUInt16(Selection.Input5);
                                if (Studies[frmNum].InputRec.Input5 > 4) { Studies[frmNum].InputCount++; }
                                Studies[frmNum].InputRec.Input6 = System.Convert.ToUInt16(Selection.Input6);
                                if (Studies[frmNum].InputRec.Input6 > 4) { Studies[frmNum].InputCount++; }
                                Studies[frmNum].InputRec.Input7 = System.Convert.ToUInt16(Selection.Input7);
                                if (Studies[frmNum].InputRec.Input7 > 4) { Studies[frmNum].InputCount++; }
                                Studies[frmNum].InputRec.Input8 = System.Convert.ToUInt16(Selection.Input8);
                                if (Studies[frmNum].InputRec.Input8 > 4) { Studies[frmNum].InputCount++; }
                                // Input9 takes Text9 as a number in 0–65535. It is not treated as
                                // a source, so no count changes for it.
                                Studies[frmNum].InputRec.Input9 = System.Convert.ToUInt16(Selection.Text9);
                                Studies[frmNum].InputRec.Input10 = System.Convert.ToUInt16(Selection.Input10);
                                // Reserved2 copies Input10 through Convert.ToByte, so an Input10
                                // above 255 throws.
                                Studies[frmNum].Reserved2 = System.Convert.ToByte(Studies[frmNum].InputRec.Input10);
                                // Fewer than two study inputs is already turned away above,
                                // before the slot is assigned or any count changes.
                                if (Studies[frmNum].InputCount < 2)
                                {
                                    return;
                                }
                                // The ten input types are copied one-to-one from Selection after
                                // the inputs themselves.
                                Studies[frmNum].InputTypeRec.Input1 = Selection.InputType1;
                                Studies[frmNum].InputTypeRec.Input2 = Selection.InputType2;
                                Studies[frmNum].InputTypeRec.Input3 = Selection.InputType3;
                                Studies[frmNum].InputTypeRec.Input4 = Selection.InputType4;
                                Studies[frmNum].InputTypeRec.Input5 = Selection.InputType5;
                                Studies[frmNum].InputTypeRec.Input6 = Selection.InputType6;
                                Studies[frmNum].InputTypeRec.Input7 = Selection.InputType7;
                                Studies[frmNum].InputTypeRec.Input8 = Selection.InputType8;
                                Studies[frmNum].InputTypeRec.Input9 = Selection.InputType9;
                                Studies[frmNum].InputTypeRec.Input10 = Selection.InputType10;
                                break;
                            }
                        case 14024:
                            {
                                // Stores six float settings and counts how many of them are
                                // non-zero.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                // Gen.Value1 restarts at 0 and becomes that count. Texts "2", "0",
                                // "1.5", "0", "0" and "3" store those floats and give 3.
                                Studies[frmNum].Gen.Value1 = 0;
                                Studies[frmNum].Gen.Single1 = System.Convert.ToSingle(Selection.Text1);
                                if (Studies[frmNum].Gen.Single1 != 0) { Studies[frmNum].Gen.Value1++; }
                                Studies[frmNum].Gen.Single2 = System.Convert.ToSingle(Selection.Text2);
                                if (Studies[frmNum].Gen.Single2 != 0) { Studies[frmNum].Gen.Value1++; }
                                Studies[frmNum].Gen.Single3 = System.Convert.ToSingle(Selection.Text3);
                                if (Studies[frmNum].Gen.Single3 != 0) { Studies[frmNum].Gen.Value1++; }
                                Studies[frmNum].Gen.Single4 = System.Convert.ToSingle(Selection.Text4);
                                if (Studies[frmNum].Gen.Single4 != 0) { Studies[frmNum].Gen.Value1++; }
                                Studies[frmNum].Gen.Single5 = System.Convert.ToSingle(Selection.Text5);
                                if (Studies[frmNum].Gen.Single5 != 0) { Studies[frmNum].Gen.Value1++; }
                                Studies[frmNum].Gen.Single6 = System.Convert.ToSingle(Selection.Text6);
                                if (Studies[frmNum].Gen.Single6 != 0) { Studies[frmNum].Gen.Value1++; }
                                break;
                            }
                        case 29007:
                            {
                                // MACD short type and lengths and a percent, then one source.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                Studies[frmNum].MACD.ShortPeriodType = System.Convert.ToByte(Selection.Input2);
                                Studies[frmNum].MACD.ShortPeriod = System.Convert.ToInt32(Selection.Text3);
                                Studies[frmNum].MACD.LongPeriod = System.Convert.ToInt32(Selection.Text4);
                                Studies[frmNum].MACD.Percent = System.Convert.ToInt32(Selection.Text5);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                break;
                            }
                        case 29017:
                            {
                                // Four settings first, then five sources taken from UC1 boxes
                                // Input1, Input2, Input4, Input7 and Input8.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                Studies[frmNum].Gen.Single1 = System.Convert.ToSingle(Selection.Text3);
                                Studies[frmNum].Gen.Value1 = System.Convert.ToInt32(Selection.Text5);
                                Studies[frmNum].Gen.Single3 = System.Convert.ToSingle(Selection.Text6);
                                Studies[frmNum].Gen.Single5 = System.Convert.ToSingle(Selection.Text9);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input1 = (ushort)Selection.Input1;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;
                                ExchangeCodes = Selection.UC1.Input2.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input2 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input2 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input2 = (ushort)Selection.Input2;
                                Studies[frmNum].SubInputRec.Input2 = (ushort)Selection.InputSub2;
                                // Stored positions 3, 4 and 5 take the panel's Input4, Input7 and
                                // Input8, with the matching InputSub fields.
                                ExchangeCodes = Selection.UC1.Input4.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input3 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input3 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input3 = (ushort)Selection.Input4;
                                Studies[frmNum].SubInputRec.Input3 = (ushort)Selection.InputSub4;
                                ExchangeCodes = Selection.UC1.Input7.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input4 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input4 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input4 = (ushort)Selection.Input7;
                                Studies[frmNum].SubInputRec.Input4 = (ushort)Selection.InputSub7;
                                ExchangeCodes = Selection.UC1.Input8.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input5 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input5 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input5 = (ushort)Selection.Input8;
                                Studies[frmNum].SubInputRec.Input5 = (ushort)Selection.InputSub8;
                                break;
                            }
                        case 13019:
                        case 13020:
                            {
                                // Fixed and panel values in Gen, then two sources.
                                AssignStudyToSubgraph(SGNo, frmNum, 4, UpColor, DownColor, Tag);
                                // Gen.Value1 is fixed at 5 whatever the panel shows, and
                                // Gen.Value2 takes the panel's Input2.
                                Studies[frmNum].Gen.Value1 = 5;
                                Studies[frmNum].Gen.Value2 = System.Convert.ToInt32(Selection.Input2);
                                Studies[frmNum].Gen.Price = System.Convert.ToSingle(Selection.Text3);
                                Studies[frmNum].Gen.Value3 = System.Convert.ToInt32(Selection.Input4);
                                ExchangeCodes = Selection.UC1.Input1.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                if (Studies[frmNum].InputRec.Input1 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input1 - 4].isInputCnt--; }
                                // Input1 is fixed at 5 as in the date pair that does the same,
                                // while the raise from the UC1 box and the drop of the old source
                                // still run.
                                Studies[frmNum].InputRec.Input1 = 5;
                                Studies[frmNum].SubInputRec.Input1 = (ushort)Selection.InputSub1;

                                ExchangeCodes = Selection.UC1.Input2.Text.Split('|');
                                if (ExchangeCodes.Length > 1) { Studies[System.Convert.ToInt32(ExchangeCodes[0])].isInputCnt++; }
                                Studies[frmNum].SubInputRec.Input2 = (ushort)Selection.InputSub2;
                                if (Studies[frmNum].InputRec.Input2 - 4 > 1) { Studies[Studies[frmNum].InputRec.Input2 - 4].isInputCnt--; }
                                Studies[frmNum].InputRec.Input2 = (ushort)Selection.Input2;
                                break;
                            }
                        case 28008:
                            {
                                // Reserved2 is written before the AssignStudyToSubgraph call, with
                                // 5 for this tag and 7 for the next; it is the same field the
                                // multi-input pair fills from Input10.
                                Studies[frmNum].Reserved2 = 5;
                                AssignStudyToSubgraph(SGNo, frmNum, 6, UpColor, DownColor, Tag);
                                break;
                            }
                        case 28009:
                            {
                                Studies[frmNum].Reserved2 = 7;
                                AssignStudyToSubgraph(SGNo, frmNum, 6, UpColor, DownColor, Tag);
                                break;
                            }
                    }
                    // Every path that reaches the end of the switch stores the current series
                    // width; the early returns skip it.
                    Studies[frmNum].Reserved3 = bcObj.SeriesWidth;
                    // The whole array is handed to the study manager, so the list shows the new
                    // entry and any changed counts.
                    StudyManagerForm.ManageStudyArrayDisplay(Studies);
                    // ClearPanel runs last, after the entry is complete and shown.
                    ClearPanel();
                }
                else
                {
                    // Reached when the Add search found no unassigned entry.
                    System.Windows.Forms.MessageBox.Show("All Available Studies Are Assigned to Charts.");
                }
            }
            catch (Exception ex)
            {
                // Conversion or index errors from panel text end here and are logged. Any fields
                // already written to the slot stay written; an edit has removed the old study
                // first, so the user is told that the edit failed.
                ex.Log();
                // The message is shown only when the caption equals Constants.ModStudy. In Add
                // mode a failure is logged and nothing is shown.
                if (Selection.buttonAddStudy.Text == Constants.ModStudy)
                {
                    // The exception's own message follows "Invalid Entry" on a new line.
                    MessageBox.Show("Invalid Entry" + Environment.NewLine + ex.Message, "Info");
                }
            }
        }
    }
}
