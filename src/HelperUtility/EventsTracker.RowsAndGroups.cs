/*
 * Records trade alerts and gap rows in the top rows of columnGrid, subscribes the scrips of a
 * chosen group, built-in tracker category or saved profile file, and imports and exports watchlist
 * files, all against the per-exchange arrays in ED. Group selection flows from
 * OnGroupSelectChanged through SaveGroupSelection into SendGroupScrips, which fills
 * selectedIndexes or selectedNames and subscribes each scrip through
 * converter.SendScripCodeToIQSIfSelective. The grid methods always insert at row 0, so every
 * styling call that follows addresses cells [c, 0] and acts on the row just added. The remaining
 * handlers keep checkbox-driven inputs enabled or disabled in step and reject non-numeric
 * threshold text.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

#endregion

namespace HelperUtility
{
    public partial class EventsTracker : DockContent
    {
        /// <summary>
        /// Builds an eight-cell row for the scrip at position exchpos in exchange slot iCol, puts
        /// it at the top of the grid, then colours that row. Any exception is logged and swallowed,
        /// so one bad record never stops the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppendTradeRow(bool B_IsGapUp, string strGap, int iCol, int exchpos,
            AlertKind tColor)
        {
            try
            {
                // When logOnAlertCheck is ticked, each alert pulls focus to this window.
                if (logOnAlertCheck.Checked)
                    Focus();
                string s_ExchCd = ED[iCol].Exch.ToString();
                string s_Code = ED[iCol].ScripData[exchpos].Code.ToString();
                string s_Time =
                    IntellectExtensions.ToDateTime(ED[iCol].ScripData[exchpos]
                        .LastTradeTime).ToString(StrHHmmssDDMMYY);
                // Desc is a char buffer; only its first DescLength characters make up the name.
                string s_Name = new string(ED[iCol].ScripData[exchpos].Desc, 0,
                    (int)ED[iCol].ScripData[exchpos].DescLength);
                string s_LastTckRt = ED[iCol].ScripData[exchpos].LastTickRate.ToString();
                string s_LastTckQty = ED[iCol].ScripData[exchpos].LastTickQty.ToString();
                string s_PercentChng =
                    ED[iCol].ScripData[exchpos].PercentChange.ToString(StrPercentD2);
                string s_Strdata = strGap;
                var row = new[] { s_ExchCd, s_Code, s_Time, s_Name, s_LastTckRt, s_LastTckQty, s_PercentChng, s_Strdata };
                // The grid is capped by wiping it completely once it holds 1500 rows, rather than
                // trimming the oldest rows.
                if (columnGrid.Rows.Count >= 1500)
                    columnGrid.Rows.Clear();
                // Inserting at index 0 puts the newest alert at the top, and makes row 0 the
                // target of all the colouring below.
                columnGrid.Invoke((Action)(() => columnGrid.Rows.Insert(0, row)));
                // Turns the alert kind's enum name into the title used by the highlight settings:
                // underscores become spaces, then "High Intraday" becomes "High Of The Day" and
                // "Low Intraday" becomes "Low Of The Day". For example, a name containing
                // High_Intraday maps to text containing "High Of The Day".
                string s_desc = tColor.ToString().Replace('_', ' ').Replace("High Intraday", "High Of The Day")
                    .Replace("Low Intraday", "Low Of The Day");
                int iIndex = -1;
                var b_clrbdfound = false;
                // The loop does not break, so if several highlight titles match, the last one
                // wins. Titles are trimmed before comparing; s_desc is not.
                for (int i = 0; i < rowHighlights.Length; i++)
                    if (s_desc == rowHighlights[i].Title.Trim())
                        iIndex = i;
                if (iIndex >= 0)
                {
                    // A matching but disabled highlight counts the same as no match, and the
                    // default colours below are used.
                    if (rowHighlights[iIndex].IsEnabled)
                    {
                        // Applies the highlight's two colours to all eight cells of the new top
                        // row.
                        columnGrid[0, 0].Style.ForeColor = rowHighlights[iIndex].BackColor;
                        columnGrid[1, 0].Style.ForeColor = rowHighlights[iIndex].BackColor;
                        columnGrid[2, 0].Style.ForeColor = rowHighlights[iIndex].BackColor;
                        columnGrid[3, 0].Style.ForeColor = rowHighlights[iIndex].BackColor;
                        columnGrid[4, 0].Style.ForeColor = rowHighlights[iIndex].BackColor;
                        columnGrid[5, 0].Style.ForeColor = rowHighlights[iIndex].BackColor;
                        columnGrid[6, 0].Style.ForeColor = rowHighlights[iIndex].BackColor;
                        columnGrid[7, 0].Style.ForeColor = rowHighlights[iIndex].BackColor;
                        columnGrid[0, 0].Style.BackColor = rowHighlights[iIndex].TextColor;
                        columnGrid[1, 0].Style.BackColor = rowHighlights[iIndex].TextColor;
                        columnGrid[2, 0].Style.BackColor = rowHighlights[iIndex].TextColor;
                        columnGrid[3, 0].Style.BackColor = rowHighlights[iIndex].TextColor;
                        columnGrid[4, 0].Style.BackColor = rowHighlights[iIndex].TextColor;
                        columnGrid[5, 0].Style.BackColor = rowHighlights[iIndex].TextColor;
                        columnGrid[6, 0].Style.BackColor = rowHighlights[iIndex].TextColor;
                        columnGrid[7, 0].Style.BackColor = rowHighlights[iIndex].TextColor;
                        b_clrbdfound = true;
                    }
                    else
                        b_clrbdfound = false;
                }
                // Fallback colouring changes only the text colour: HighlightColor for gap-up
                // alerts, AlternateColor for everything else.
                if (!b_clrbdfound)
                {
                    if (B_IsGapUp)
                    {
                        columnGrid[0, 0].Style.ForeColor = HighlightColor;
                        columnGrid[1, 0].Style.ForeColor = HighlightColor;
                        columnGrid[2, 0].Style.ForeColor = HighlightColor;
                        columnGrid[3, 0].Style.ForeColor = HighlightColor;
                        columnGrid[4, 0].Style.ForeColor = HighlightColor;
                        columnGrid[5, 0].Style.ForeColor = HighlightColor;
                        columnGrid[6, 0].Style.ForeColor = HighlightColor;
                        columnGrid[7, 0].Style.ForeColor = HighlightColor;
                    }
                    else
                    {
                        columnGrid[0, 0].Style.ForeColor = AlternateColor;
                        columnGrid[1, 0].Style.ForeColor = AlternateColor;
                        columnGrid[2, 0].Style.ForeColor = AlternateColor;
                        columnGrid[3, 0].Style.ForeColor = AlternateColor;
                        columnGrid[4, 0].Style.ForeColor = AlternateColor;
                        columnGrid[5, 0].Style.ForeColor = AlternateColor;
                        columnGrid[6, 0].Style.ForeColor = AlternateColor;
                        columnGrid[7, 0].Style.ForeColor = AlternateColor;
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// Updates the record's VWAP using the typical price (High + Low + Close) / 3 as the price
        /// weight, and returns it. Because Rec is passed by ref, PrevVWAP, CumPriceVol and VWAP are
        /// written back to the caller's record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private float CalculateVWAP(ref ScripData_Record Rec)
        {
            // Keeps the old value first, so callers can compare the previous VWAP with the new
            // one.
            Rec.PrevVWAP = Rec.VWAP;
            var H3 = (Rec.Today.High + Rec.Today.Low + Rec.Today.Close) / 3.0f;
            // A VWAP of zero means no running total exists yet, so the total is seeded from the
            // whole day's quantity. After that, only the last tick's quantity is added. Example:
            // H=110, L=90, C=100 gives 100; with Qty 50 the total becomes 5000 and VWAP 100. A
            // next tick with typical price 102, tick qty 10 and day Qty 60 gives 6020 / 60 ≈
            // 100.33.
            if (Rec.VWAP == 0)
                Rec.CumPriceVol = H3 * Rec.Today.Qty;
            else
                Rec.CumPriceVol += H3 * Rec.LastTickQty;
            // The divisor is the day's total quantity, so the result stays correct only while
            // Today.Qty includes every tick added into CumPriceVol.
            Rec.VWAP = Rec.CumPriceVol / (float)Rec.Today.Qty;
            return Rec.VWAP;
        }

        /// <summary>
        /// Resolves a group selection into scrip positions and subscribes each one. It stores the
        /// exchange type, code and description in groupType, groupCode and accountName for later
        /// use. An exchange group is matched by name or by index code; a "-1" code goes through the
        /// built-in categories or a profile file instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SendGroupScrips(char ExCd, string sSelGrpCd, string sSelGrpDesc, bool isStatic,
            bool removePrevSubscription)
        {
            // Static calls leave the symbol box text alone.
            if (!isStatic)
                symbolBox.Text = sSelGrpDesc;
            // The char's numeric code becomes groupType, which then indexes ED directly.
            groupType = Convert.ToByte(ExCd);
            groupCode = sSelGrpCd;
            accountName = sSelGrpDesc;
            // A group code of "-1" (the group picker's code of its tracker categories and profile
            // folders) means a built-in group (or a saved profile file) chosen by name rather than
            // an exchange group.
            if (groupCode != "-1")
            {
                // Either a name match or a code match selects the group. Only the first matching
                // group is processed, because its branch returns. If no group matches, nothing is
                // subscribed.
                for (int i_GrpPos = 0;
                    i_GrpPos < ED[groupType].GroupWiseMS.Length;
                    i_GrpPos++)
                    if ((ED[groupType].GroupWiseMS[i_GrpPos].GroupName == accountName) ||
                        (Convert.ToString(
                            ED[groupType].GroupWiseMS[i_GrpPos].GroupIndexCode) ==
                         groupCode))
                    {
                        // iExchposg is assigned but not read in this method.
                        int iExchposg = ED[groupType].GroupWiseMS[i_GrpPos].ExPos;
                        // A group with no position array stops the whole selection after a message
                        // box.
                        if (ED[groupType].GroupWiseMS[i_GrpPos].ScPos == null)
                        {
                            MessageBox.Show("No Scrips found in the selected Group", "Alert", MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                            return;
                        }
                        for (int i = 0;
                            i < ED[groupType].GroupWiseMS[i_GrpPos].ScPos.Length;
                            i++)
                        {
                            int iScripCodePos =
                                ED[groupType].GroupWiseMS[i_GrpPos].ScPos[i];
                            // Negative entries in ScPos are skipped, so they never reach
                            // selectedIndexes or the subscription.
                            if (iScripCodePos < 0) continue;
                            selectedIndexes.Add(iScripCodePos);
                            selectedExchChar = ED[groupType].Exch;
                            // The exchange and the code come from the array of the exchange
                            // whose group holds the position.
                            converter.SendScripCodeToIQSIfSelective(
                                ED[groupType].ScripData[iScripCodePos].Exch,
                                ED[groupType].ScripData[iScripCodePos].Code,removePrevSubscription);
                        }
                        return;
                    }
            }
            else
            {
                TnewEventTrackerGroups tNewTrackerGrp;
                // The chosen name with spaces replaced by underscores must parse as a
                // TnewEventTrackerGroups member; otherwise the name is treated as a saved profile
                // file.
                if (Enum.TryParse(accountName.Replace(' ', '_'), out tNewTrackerGrp))
                {
                    switch (tNewTrackerGrp)
                    {
                        // The "all" categories add every position of the exchange's ScripData
                        // array to the selection and subscribe each one.
                        case TnewEventTrackerGroups.NSE_ALL:
                        case TnewEventTrackerGroups.BSE_ALL:
                            for (int i = 0;
                                i < ED[((int)tNewTrackerGrp)].ScripData.Length;
                                i++)
                            {
                                selectedIndexes.Add(i);
                                selectedExchChar = ED[groupType].Exch;
                                converter.SendScripCodeToIQSIfSelective(
                                    ED[groupType].ScripData[i].Exch,
                                    ED[groupType].ScripData[i].Code,removePrevSubscription);
                            }
                            break;

                        // The "current" categories keep one contract per instrument: the one with
                        // the earliest expiry.
                        case TnewEventTrackerGroups.NSEFO_CURRENT:
                        case TnewEventTrackerGroups.NSECD_CURRENT:
                        case TnewEventTrackerGroups.NCDEX_CURRENT:
                        case TnewEventTrackerGroups.MCX_CURRENT:
                        case TnewEventTrackerGroups.MCXSXEQ_CURRENT:
                        case TnewEventTrackerGroups.MCXSXFO_CURRENT:
                        case TnewEventTrackerGroups.MCXSXCD_CUREENT:
                        case TnewEventTrackerGroups.BSEFO_CURRENT:
                        case TnewEventTrackerGroups.BSECD_CURRENT:

                            // Only records with CpType 0 are kept; they are sorted by trimmed
                            // Inst, then by LastExpiry, then grouped by Inst. GroupBy keeps source
                            // order inside each group, so ElementAt(0) is the earliest expiry. For
                            // example, two contracts of one instrument with expiries 5 and 3 give
                            // the expiry-3 contract.
                            IGrouping<string, ScripData_Record>[] nearExp =
                                ED[groupType].ScripData.AsEnumerable()
                                    .Where(scrips => scrips.CpType == 0)
                                    .OrderBy(scrips => scrips.Inst.Trim())
                                    .ThenBy(scrips => scrips.LastExpiry)
                                    .GroupBy(scrips => scrips.Inst).ToArray();
                            selectedExchChar = ED[groupType].Exch;
                            for (int i = 0; i < nearExp.Length; i++)
                            {
                                // The position is looked up again by code, because the grouped
                                // records are values detached from their array positions.
                                int iExchpos = ED[groupType].LocateScripByCode(
                                    nearExp[i].ElementAt(0).Code);
                                selectedIndexes.Add(iExchpos);
                                converter.SendScripCodeToIQSIfSelective(
                                    ED[groupType].ScripData[iExchpos].Exch,
                                    ED[groupType].ScripData[iExchpos].Code,removePrevSubscription);
                            }
                            break;
                    }
                }
                else
                {
                    // Loading a profile file marks the selection as dirty.
                    isDirty = true;
                    // The profile path is built by concatenation, so sSelGrpDesc must be a bare
                    // file name without its extension.
                    string S_LoadScripFromFilePath = Application.StartupPath + StrProfilePath + sSelGrpDesc +
                                                     StrTxtFileExtn;
                    if (File.Exists(S_LoadScripFromFilePath))
                    {
                        string[] s_Records = File.ReadAllLines(S_LoadScripFromFilePath);
                        for (int LNoRecords = 0; LNoRecords < s_Records.Length; LNoRecords++)
                        {
                            // Each line is expected as "exchange|code" with pipe separators; lines
                            // with fewer than two fields are ignored. A non-numeric field throws
                            // here, and nothing in this method catches it.
                            string[] s_DataSplt = s_Records[LNoRecords].Split('|');
                            if (s_DataSplt.Count() >= 2)
                            {
                                // The numeric exchange field is cast to TNewExchangesMO, and its
                                // description plus the code select the ED slot.
                                int iExchpos = (IntellectExtensions.GetExchPosOnCode(
                                    IntellectExtensions.GetDescription(
                                        (TNewExchangesMO)Convert.ToInt16(s_DataSplt[0].Trim())),
                                    Convert.ToInt32(s_DataSplt[1].Trim())));
                                int iSckpos = ED[iExchpos]
                                    .LocateByScripCode(Convert.ToInt32(s_DataSplt[1].Trim()));
                                // Codes not found in that exchange's array are skipped.
                                if (iSckpos >= 0)
                                {
                                    // Profile selections are recorded as "exchangeSlot_position"
                                    // strings in selectedNames, not in selectedIndexes as the
                                    // other branches do.
                                    selectedNames.Add(iExchpos + StrUnderscore + iSckpos);
                                    converter.SendScripCodeToIQSIfSelective(IntellectExtensions.GetDescription(
                                        (TNewExchangesMO)Convert.ToInt16(s_DataSplt[0].Trim())),
                                        Convert.ToInt32(s_DataSplt[1].Trim()),removePrevSubscription);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes a watchlist file chosen through saveDialog, creating the settings folder first so
        /// the dialog can open inside it. Cancelling the dialog writes nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportScripList(List<string> lstScrips)
        {
            string strSettingPath = BroadCastConverterObj.SettingPath;
            if (!Directory.Exists(strSettingPath))
                Directory.CreateDirectory(strSettingPath);
            saveDialog.InitialDirectory = strSettingPath;
            saveDialog.Filter = StrFilterFiles;
            saveDialog.Title = StringResources.Strings.GetString(55412);
            if (saveDialog.ShowDialog() == DialogResult.OK)
            {
                var sDataArray = new string[20];
                var lstLines = new List<string>();
                for (int iPosition = 0; iPosition < lstScrips.Count; iPosition++)
                {
                    // Each entry is comma-separated and must have at least four fields. Fields 0,
                    // 1 and 3 are joined with the resource string 1280 as the separator, and field
                    // 2 is dropped.
                    sDataArray = lstScrips[iPosition].Split(',');
                    string strLine = sDataArray[0] + StringResources.Strings.GetString(1280) + sDataArray[1] +
                                     StringResources.Strings.GetString(1280) + sDataArray[3];
                    lstLines.Add(strLine);
                }
                // Duplicates are removed after the fields are reduced, so entries that differ only
                // in the dropped fields collapse to one line.
                lstLines = lstLines.Distinct().ToList();
                File.WriteAllLines(saveDialog.FileName, lstLines);
                MessageBox.Show(StringResources.Strings.GetString(55438), StringResources.Strings.GetString(53562),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Reads a comma-separated watchlist and passes each "exchange,code" pair to the converter,
        /// with blload as the third argument. When loading, notesBox shows the file name up to its
        /// first dot; otherwise notesBox is cleared.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadScripFile(string strFilepath, string strFilename, bool blload)
        {
            string[] strNameSplit = strFilename.Split('.');
            try
            {
                string[] lines = File.ReadAllLines(strFilepath);
                var sDataArray = new string[5];
                for (int iPosition = 0; iPosition < lines.Length; iPosition++)
                {
                    // The first field must be exactly one character for Convert.ToChar, and the
                    // second must be an integer. A bad line throws into the catch, so later lines
                    // are skipped and notesBox keeps its old text.
                    sDataArray = lines[iPosition].Split(',');
                    converter.SendScripCodeToIQSIfSelective(Convert.ToChar(sDataArray[0]),
                        Convert.ToInt32(sDataArray[1]), blload);
                }
                if (blload)
                    notesBox.Text = strNameSplit[0];
                else
                    notesBox.Text = "";
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// When FilterOptionCheckBox14 is ticked, each tick walks every scrip of every exchange and
        /// writes a top row for each one flagged isGapUp. Nothing here remembers earlier ticks, so
        /// the same scrips are written again on every tick.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void c_HighOfDayTimer_Tick(object sender, EventArgs e)
        {
            var i_GrpPos = 0;
            if (FilterOptionCheckBox14.Checked)
                for (int i = 0;
                    i < ED.Length;
                    i++)
                {
                    for (int j = 0; j < ED[i].ScripData.Length; j++)
                    {
                        if (!(ED[i].ScripData[j].isGapUp))
                            continue;
                        // A new blank row is inserted only when the top row's first cell is not an
                        // empty string; a null cell value also counts as non-empty. If the top row
                        // is empty, it is reused.
                        if (((string)columnGrid[0, 0].Value) != "")
                            columnGrid.Rows.Insert(0, 1);
                        i_GrpPos = 0;
                        columnGrid[0, i_GrpPos].Value = ED[i].Exch.ToString();
                        columnGrid[1, i_GrpPos].Value = ED[i].ScripData[j].Code;
                        // The time column shows the open time, while AppendTradeRow uses the last
                        // trade time.
                        columnGrid[2, i_GrpPos].Value =
                            (IntellectExtensions.ToDateTime(
                                ED[i].ScripData[j].OpenTime)).ToString(
                                    StrHHmmssDDMMYY);
                        columnGrid[3, i_GrpPos].Value = new string(ED[i].ScripData[j].Desc, 0,
                            (int)ED[i].ScripData[j].DescLength);
                        columnGrid[4, i_GrpPos].Value =
                            ED[i].ScripData[j].LastTickRate;
                        columnGrid[5, i_GrpPos].Value = ED[i].ScripData[j].LastTickQty;
                        // Column 6 shows the previous day's high, and only that cell is coloured.
                        // Column 7 is left unset.
                        columnGrid[6, i_GrpPos].Value = "High:" +
                                                        ED[i].ScripData[j].PrevdayHigh.ToString();

                        columnGrid[6, i_GrpPos].Style.ForeColor = HighlightColor;
                    }
                }
        }

        /// <summary>
        /// Mirrors the gap-up filler for scrips flagged isGapDown, gated by FilterOptionCheckBox13.
        /// Column 6 shows the previous day's low in AlternateColor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillGapDownRows(object sender, EventArgs e)
        {
            var i_GrpPos = 0;
            if (FilterOptionCheckBox13.Checked)
                for (int i = 0;
                    i < ED.Length;
                    i++)
                {
                    for (int j = 0; j < ED[i].ScripData.Length; j++)
                    {
                        if (!(ED[i].ScripData[j].isGapDown))
                            continue;
                        // The same top-row reuse rule applies as in the gap-up filler: only an
                        // empty-string first cell avoids a new row.
                        if (((string)columnGrid[0, 0].Value) != "")
                            columnGrid.Rows.Insert(0, 1);
                        i_GrpPos = 0;
                        columnGrid[0, i_GrpPos].Value = ED[i].Exch.ToString();
                        columnGrid[1, i_GrpPos].Value = ED[i].ScripData[j].Code;
                        columnGrid[2, i_GrpPos].Value =
                            (IntellectExtensions.ToDateTime(
                                ED[i].ScripData[j].OpenTime)).ToString(
                                    StrHHmmssDDMMYY);
                        columnGrid[3, i_GrpPos].Value = new string(
                            ED[i].ScripData[j].Desc, 0,
                            (int)ED[i].ScripData[j].DescLength);
                        columnGrid[4, i_GrpPos].Value =
                            ED[i].ScripData[j].LastTickRate;
                        columnGrid[5, i_GrpPos].Value = ED[i].ScripData[j].LastTickQty;
                        columnGrid[6, i_GrpPos].Value = "Low:" +
                                                        ED[i].ScripData[j].PrevdayLow.ToString();

                        columnGrid[6, i_GrpPos].Style.ForeColor = AlternateColor;
                    }
                }
        }

        /// <summary>
        /// Ticking AccountsHoldings disables both range boxes; unticking enables them again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ToggleControlsEnabled(object sender, EventArgs e)
        {
            if (AccountsHoldings.Checked)
            {
                RangeLowBox.Enabled = false;
                RangeHighBox.Enabled = false;
                return;
            }
            RangeLowBox.Enabled = true;
            RangeHighBox.Enabled = true;
        }

        /// <summary>
        /// Enables TurnoverBox only while TurnoverFilterCheck is ticked. Unticking also writes
        /// StrPercentD2 into the box before disabling it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateSecondaryEnabled(object sender, EventArgs e)
        {
            if (TurnoverFilterCheck.Checked)
            {
                TurnoverBox.Enabled = true;
                return;
            }
            if (!TurnoverFilterCheck.Checked)
            {
                TurnoverBox.Text = StrPercentD2;
                TurnoverBox.Enabled = false;
            }
        }

        /// <summary>
        /// Clears RangeLowBox after an alert when its text does not parse as a float. Empty text
        /// also fails the check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ValidateFirstThresholdInput(object sender, EventArgs e)
        {
            if (!IsNumeric(RangeLowBox.Text))
            {
                MessageBox.Show("Please enter a valid Token number", "Alert", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                RangeLowBox.Clear();
            }
        }

        /// <summary>
        /// Applies the same float check to RangeHighBox.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ValidateSecondThresholdInput(object sender, EventArgs e)
        {
            if (!IsNumeric(RangeHighBox.Text))
            {
                MessageBox.Show("Please enter a valid Token number", "Alert", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                RangeHighBox.Clear();
            }
        }

        /// <summary>
        /// Applies the same float check to TurnoverBox.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void txtGenericGroup_Leave(object sender, EventArgs e)
        {
            if (!IsNumeric(TurnoverBox.Text))
            {
                MessageBox.Show("Please enter a valid Token number", "Alert", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                TurnoverBox.Clear();
            }
        }

        /// <summary>
        /// Handles the group filter box. Ticking it opens the group picker modally and, if a code
        /// and name come back, saves and sends that group with a replace-subscription flag.
        /// Unticking saves the selection, then clears the group fields.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnGroupSelectChanged(object sender, EventArgs e)
        {
            // isDirty is reset first; SendGroupScrips sets it again only for profile files.
            isDirty = false;
            // While isLoaded is true, ticking the box does not open the picker.
            if (ScripFilterCheck.Checked && !isLoaded)
            {
                // The previous index selection is dropped before the picker runs, even if the
                // picker is then cancelled.
                selectedIndexes.Clear();
                fGrpSel.ShowDialog(this);
                // The picker reports its result through static members of frmGroupSelect. An empty
                // code or name means no choice, so the box is unticked again.
                if (frmGroupSelect.FGrCode != "" && frmGroupSelect.FGrName != "")
                {
                    // The selection is saved before the new group is sent.
                    SaveGroupSelection();
                    SendGroupScrips((Char)frmGroupSelect.FType, frmGroupSelect.FGrCode, frmGroupSelect.FGrName,
                        false,true);
                }
                else
                    ScripFilterCheck.Checked = false;
            }
            else if (!ScripFilterCheck.Checked)
            {
                // Unticking saves the selection first, so it is captured before the fields are
                // reset.
                SaveGroupSelection();
                symbolBox.Text = "";
                groupType = 0;
                accountName = null;
                groupCode = null;
            }
        }

        /// <summary>
        /// Ticking resetCheck opens a new file dialog and loads the chosen watchlist with the load
        /// flag set; cancelling unticks the box. Unticking reloads the last chosen file with the
        /// flag cleared, which also clears notesBox.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLoadFileChanged(object sender, EventArgs e)
        {
            if (resetCheck.Checked)
            {
                importFileDialog = new OpenFileDialog();
                importFileDialog.Multiselect = false;
                importFileDialog.InitialDirectory = BroadCastConverterObj.SettingPath;
                importFileDialog.Filter = StrFilterFiles;
                importFileDialog.Title = StrOpenWatchlist;
                if (importFileDialog.ShowDialog() == DialogResult.OK)
                {
                    LoadScripFile(importFileDialog.FileName,
                        importFileDialog.SafeFileName.ToString(), true);
                }
                else
                {
                    resetCheck.Checked = false;
                }
            }
            else if ((!resetCheck.Checked) && (importFileDialog.FileName != ""))
            {
                LoadScripFile(importFileDialog.FileName,
                    importFileDialog.SafeFileName.ToString(), false);
            }
        }

        /// <summary>
        /// Sets the same 28 alert and filter boxes to the state of emailOnAlertCheck.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSelectAllChanged(object sender, EventArgs e)
        {
            if (emailOnAlertCheck.Checked)
            {
                CheckBoxAtHighOfDay.Checked = true;
                CheckBoxAtLowOfDay.Checked = true;
                FilledGapUpCheck.Checked = true;
                FilledGapDownCheck.Checked = true;
                AboveVwapCheck.Checked = true;
                BelowVwapCheck.Checked = true;
                FilterOptionCheckBox10.Checked = true;
                FilterOptionCheckBox9.Checked = true;
                FilterOptionCheckBox8.Checked = true;
                FilterOptionCheckBox7.Checked = true;
                AbovePivotCheck.Checked = true;
                BelowPivotCheck.Checked = true;
                BreakResist1Check.Checked = true;
                BreakSupport1Check.Checked = true;
                BreakResist2Check.Checked = true;
                BreakSupport2Check.Checked = true;
                FilterOptionCheckBox21.Checked = true;
                FilterOptionCheckBox19.Checked = true;
                FilterOptionCheckBox20.Checked = true;
                FilterOptionCheckBox22.Checked = true;
                FilterOptionCheckBox24.Checked = true;
                FilterOptionCheckBox23.Checked = true;
                FilterOptionCheckBox14.Checked = true;
                FilterOptionCheckBox13.Checked = true;
                FilterOptionCheckBox2.Checked = true;
                FilterOptionCheckBox1.Checked = true;
                BreakResist3Check.Checked = true;
                BreakSupport3Check.Checked = true;
                return;
            }
            CheckBoxAtHighOfDay.Checked = false;
            CheckBoxAtLowOfDay.Checked = false;
            FilledGapUpCheck.Checked = false;
            FilledGapDownCheck.Checked = false;
            AboveVwapCheck.Checked = false;
            BelowVwapCheck.Checked = false;
            FilterOptionCheckBox10.Checked = false;
            FilterOptionCheckBox9.Checked = false;
            FilterOptionCheckBox8.Checked = false;
            FilterOptionCheckBox7.Checked = false;
            AbovePivotCheck.Checked = false;
            BelowPivotCheck.Checked = false;
            BreakResist1Check.Checked = false;
            BreakSupport1Check.Checked = false;
            BreakResist2Check.Checked = false;
            BreakSupport2Check.Checked = false;
            FilterOptionCheckBox21.Checked = false;
            FilterOptionCheckBox19.Checked = false;
            FilterOptionCheckBox20.Checked = false;
            FilterOptionCheckBox22.Checked = false;
            FilterOptionCheckBox24.Checked = false;
            FilterOptionCheckBox23.Checked = false;
            FilterOptionCheckBox14.Checked = false;
            FilterOptionCheckBox13.Checked = false;
            FilterOptionCheckBox2.Checked = false;
            FilterOptionCheckBox1.Checked = false;
            BreakResist3Check.Checked = false;
            BreakSupport3Check.Checked = false;
        }

        /// <summary>
        /// Uses float.TryParse with the current culture. Null or empty text returns false, while
        /// forms such as "1e3" or "-5" return true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsNumeric(string strValue)
        {
            float fValue;
            return float.TryParse(strValue, out fValue);
        }
    }
}
