/*
 * Part of the strategy form that publishes study chart files, moves strategies to a new strategy
 * over a message queue, and holds the connection-interval settings. Alert rows and bulk lists are
 * matched to study records or to a reference chart file, and binary .cht files are written under
 * the study path. When shifting is on, a locally received queue label or a local signal makes
 * HandleShiftCheck either restart the matching strategy or send a label to a remote queue. The
 * trace and shift log appends share one lock, syncRoot, because queue callbacks and tasks can
 * write them at the same time. RefStudyFile must be loaded before bulk publishing, which closes
 * it.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace HelperUtility
{
    public partial class StrategyForm : DockContent
    {

        #region Control_Events


        private void ImportAlertsFile(object sender, EventArgs e)
        {
            // This button stays disabled after the import; EnableControls is what turns it back
            // on.
            applyButton.Enabled = false;

            string[] row;
            string rsltInstrId;

            string filename = BroadCastConverterObj.AlertsPath + "RTDAlertRpt.csv";
            // With no alert report there is no import and no message box.
            if (! File.Exists(filename))
            {
                return;
            }

            SetButtonAlert(retryButton, "Loading File --> ");
            string[] line = File.ReadAllLines(filename);
            // Starts at 1 to skip the header row; each row is read as exchange character, scrip
            // code, then the name used in the output file.
            for (int i = 1; i < line.Length; i++)
            {
                row = line[i].Split(',');

                // Index 0 to 3 pick a fixed prefix; any other index, including -1 with nothing
                // selected, falls to the last prefix.
                if (cb_strtgytype.SelectedIndex == 0)
                {
                    rsltInstrId = "INTRSTG1 " + row[2] + Con;
                }
                else if (cb_strtgytype.SelectedIndex == 1)
                {
                    rsltInstrId = "SWINGTR1 " + row[2] + Con;
                }
                else if (cb_strtgytype.SelectedIndex == 2)
                {

                    rsltInstrId = "ELITETG1 " + row[2] + Con;
                }
                else if (cb_strtgytype.SelectedIndex == 3)
                {

                    rsltInstrId = "EZYTRIP1 " + row[2] + Con;
                }
                else
                {

                    rsltInstrId = "ENGULPH1 " + row[2] + Con;
                }

                // Only the first study record whose first scrip matches exchange and code gets a
                // file; rows with no match write nothing.
                for (int j = 0; j < StudyRecords.Length; j++)
                {
                    // Convert.ToChar on a string needs exactly one character, so the exchange
                    // column must be a single letter or this throws.
                    if (StudyRecords[j].ScripInfo[0].CurExch == Convert.ToChar(row[0]) && StudyRecords[j].ScripInfo[0].CurCode == Convert.ToInt32(row[1]))
                    {
                        if (StudyRecords[j].ScripInfo[0].CurExch == 'C' || StudyRecords[j].ScripInfo[0].CurExch == 'M')
                        {
                            // For exchanges 'C' and 'M' every occurrence of Con's text in the name
                            // is swapped for SubCon.
                            rsltInstrId = rsltInstrId.Replace(Con.ToString(), SubCon);
                        }
                        SaveChtFile(StudyRecords[j].SubStudies, rsltInstrId, (byte)StudyRecords[j].ScripInfo[0].CurExch,
                                    StudyRecords[j].ScripInfo[0].CurCode, StudyRecords[j].IDayBarSize);

                        break;
                    }
                }
            }

            // Shown even when no row matched a study record.
            MessageBox.Show("Files are Published", "Orion Helper Utility", MessageBoxButtons.OK, MessageBoxIcon.None);

        }


        /// <summary>
        /// Writes a chart file in this order: Int32 195, Int32 length of the timestamp, the Int32
        /// timestamp, exchange byte, Int32 code, Int32 bar size, the byte 55, study count,
        /// per-study blocks, then window flag and bounds. With a 4-byte timestamp the code sits at
        /// offset 13 (4+4+4+1), which WriteStudyCopy relies on. BitConverter writes in the
        /// machine's byte order.
        /// </summary>
        internal void SaveChtFile(TSubStudyDefinitionRecord[] Studies, string filename, byte Fexch, int FCode, int IDayBarSize)
        {
            byte[] data;
            FileStream OFile = new FileStream(BroadCastConverterObj.StudyPath + filename, FileMode.OpenOrCreate, FileAccess.ReadWrite);

            //VersionInfo
            OFile.Write(BitConverter.GetBytes(195), 0, 4);

            // Always 4 bytes, so the length field written next is always 4.
            data = BitConverter.GetBytes(Convert.ToInt32(DateTime.Now.ToTotalSeconds()));
            OFile.Write(BitConverter.GetBytes(data.Length), 0, 4);
            OFile.Write(data, 0, data.Length);

            //Chart_Info
            OFile.WriteByte(Fexch); // CurExch
            byte[] bytCode = BitConverter.GetBytes(FCode);
            OFile.Write(bytCode, 0, bytCode.Length);
            byte[] ibyte = BitConverter.GetBytes(IDayBarSize);
            OFile.Write(ibyte, 0, ibyte.Length);
            OFile.WriteByte(55);

            //Study Definitions
            data = BitConverter.GetBytes(Studies.Length); // Total Sub Studies
            OFile.Write(data, 0, data.Length);
            // Each block is the zero-based index, the SubStudy bytes, then the code name and
            // password as raw ASCII with no length written before them.
            for (int i = 0; i < Studies.Length; i++)
            {
                data = BitConverter.GetBytes(i); // Zero Based Index
                OFile.Write(data, 0, data.Length);
                data = Studies[i].SubStudy.ToByteArray(); // Substudy definition
                OFile.Write(data, 0, data.Length);
                data = Encoding.ASCII.GetBytes(Studies[i].SubStudy.Codename); // Substudy.CodeName
                OFile.Write(data, 0, data.Length);
                data = Encoding.ASCII.GetBytes(Studies[i].SubStudy.PassWord); // Substudy.Password
                OFile.Write(data, 0, data.Length);
            }

            // Save the chart window size
            ibyte = BitConverter.GetBytes(true);
            // Height, Width, Left and Top are this form's own bounds, not a chart window's.
            OFile.Write(ibyte, 0, ibyte.Length);
            ibyte = BitConverter.GetBytes(Height);
            OFile.Write(ibyte, 0, ibyte.Length);
            ibyte = BitConverter.GetBytes(Width);
            OFile.Write(ibyte, 0, ibyte.Length);
            ibyte = BitConverter.GetBytes(Left);
            OFile.Write(ibyte, 0, ibyte.Length);
            ibyte = BitConverter.GetBytes(Top);
            OFile.Write(ibyte, 0, ibyte.Length);

            OFile.Close();

        }


        /// <summary>
        /// Restores the buttons, including the apply button that ImportAlertsFile disables.
        /// </summary>
        private void EnableControls(object sender, EventArgs e)
        {
            flushCacheButton.Enabled = true;
            clearCacheButton.Enabled = true;
            applyButton.Enabled = true;
            retryButton.Enabled = true;
        }

        /// <summary>
        /// Any text other than the two known modes leaves StrategyMode unchanged, and the labels
        /// and rule controls are still set from the current mode.
        /// </summary>
        private void OnStrategyModeChanged(object sender, EventArgs e)
        {
            string selType = ((ComboBox)sender).Text;

            if (selType == "Application")
            {

                mShiftStrategyRec.StrategyMode = 0;

            }
            else if (selType == "Push Broadcast")
            {

                mShiftStrategyRec.StrategyMode = 1;

            }

            if (mShiftStrategyRec.StrategyMode == 0)
            {
                riskLimitLabel.Text = "Client Application Name or IP Address";
                addRuleButton.Visible = true;
                rulesList.Visible = true;
            }
            else if (mShiftStrategyRec.StrategyMode == 1)
            {
                riskLimitLabel.Text = "Push Broadcast IP Address";
                addRuleButton.Visible = false;
                rulesList.Visible = false;
            }
        }

        /// <summary>
        /// A cancelled dialog or a blank path leaves both the text box and the record unchanged.
        /// </summary>
        private void BrowseSystemFolder(object sender, EventArgs e)
        {
            using (var fsd = new FolderBrowserDialog())
            {
                if (fsd.ShowDialog() == DialogResult.OK && !string.IsNullOrWhiteSpace(fsd.SelectedPath))
                {
                    riskLimitTextBox.Text = fsd.SelectedPath;
                    mShiftStrategyRec.SystemNameORAddress = fsd.SelectedPath;
                }
            }
        }


        /// <summary>
        /// Does nothing until a mode is chosen. While shifting is on, the address box, add-rule
        /// button and mode combo are locked, so the queue set up here cannot be redirected without
        /// first unchecking.
        /// </summary>
        private void OnShiftToNewStrategyChanged(object sender, EventArgs e)
        {
            if (riskModeCombo.Text == "")
            {
                return;
            }

            mShiftStrategyRec.EnableShiftToNewStrategy = ((CheckBox)sender).Checked;
            mShiftStrategyRec.SystemNameORAddress = riskLimitTextBox.Text;
            riskLimitTextBox.Enabled = !mShiftStrategyRec.EnableShiftToNewStrategy;
            addRuleButton.Enabled = !mShiftStrategyRec.EnableShiftToNewStrategy;

            riskModeCombo.Enabled = !mShiftStrategyRec.EnableShiftToNewStrategy;

            if (mShiftStrategyRec.EnableShiftToNewStrategy)
            {
                // Unchecking does not tear down a queue that was already configured.
                ConfigureMessageQueue(mShiftStrategyRec);
            }
            if (mShiftStrategyRec.StrategyMode == 0)
            {
                // In application mode lastError holds the path of a per-day shift log named with
                // month, day and two-digit year; LogShiftIfNeeded appends to it.
                lastError = BroadCastConverterObj.ExportFilePath + @"AutoShiftLog_" + DateTime.Today.ToString("MMddyy") + @".txt";

                // The header is written only when the day's file is first created, so later
                // toggles on the same day append to the existing log.
                if (!File.Exists(lastError))
                {
                    File.WriteAllText(lastError, "Time" + ",STR_TYPE" + ",INSTR" + ",STR_CODE" + ",TransPrice" + ",TransTime" + ",Status" + ",Reason" + ",SigTime" + ",SigDirection" + ",SigPrice" + ",SigTradevalue" + ",SigQty" + ",SigTurnover" + Environment.NewLine);
                    
                }
            }
        }


        #endregion


        /// <summary>
        /// Acts on the last signal of one scrip. In application mode it restarts the strategy at
        /// most once per day; in broadcast mode, and only when profitOnly is set, it sends this
        /// scrip's label to the remote queue.
        /// </summary>
        private void HandleShiftCheck(int str_ind, int scr_ind, bool profitOnly)
        {
            ShiftContext shiftContext = new ShiftContext();
            shiftContext.Owner = this;
            shiftContext.i = str_ind;
            shiftContext.ScPosInScInfo = scr_ind;

            if (!mShiftStrategyRec.EnableShiftToNewStrategy)
            {
                // The context is built before this check, but nothing uses it when shifting is
                // off.
                return;
            }


            // A null or empty signal array means there is no last record to judge, so nothing
            // happens.
            if (StudyRecords[shiftContext.i].ScripInfo[shiftContext.ScPosInScInfo].SignalsData == null)
            {
                return;
            }
            else if (StudyRecords[shiftContext.i].ScripInfo[shiftContext.ScPosInScInfo].SignalsData.Length == 0)
            {
                return;
            }

            int index = StudyRecords[shiftContext.i].ScripInfo[shiftContext.ScPosInScInfo].SignalsData.Length - 1;

            shiftContext.LastRec = StudyRecords[shiftContext.i].ScripInfo[shiftContext.ScPosInScInfo].SignalsData[index];

            string reason = new string(shiftContext.LastRec.Reason, 0, shiftContext.LastRec.ReasonLength);


            if (mShiftStrategyRec.StrategyMode == 0)
            {
                // A warmup reason never triggers a restart, and ShiftedForToday, set by
                // LogShiftIfNeeded, stops a second restart of the same scrip.
                if (reason != PadManager.Warmup
                    && !StudyRecords[shiftContext.i].ScripInfo[shiftContext.ScPosInScInfo].ShiftedForToday)
                {
                    StudyRecords[shiftContext.i].Status = TNewRunningStatus.STOPPED;

                    // The record is marked stopped before the restart task starts; OnRestarted
                    // runs only after Restart completes.
                    Task.Factory.StartNew(shiftContext.Restart).ContinueWith(shiftContext.OnRestarted);
                }
            }
            else
            {
                if (profitOnly)
                {
                    LabelContext labelContext = new LabelContext();
                    labelContext.Shift = shiftContext;
                    // Builds "StrategyType_Exch_Code", the format OnMessageReceived splits on '_';
                    // type 3, exchange 'C' and code 1234 give "3_C_1234".
                    labelContext.Label =StudyRecords[labelContext.Shift.i].StrategyType.ToString()+"_"+ StudyRecords[labelContext.Shift.i].ScripInfo[labelContext.Shift.ScPosInScInfo].CurExch.ToString() + "_" + StudyRecords[labelContext.Shift.i].ScripInfo[labelContext.Shift.ScPosInScInfo].CurCode.ToString();

                    WriteLog("Message_Sending" + "\t" + labelContext.Label + "\t" + IntellectExtensions.ToDateTime(labelContext.Shift.LastRec.ExitDate).ToString() + "\t" + reason);

                    try
                    {
                        // The catch only covers starting the task; an exception inside Send is not
                        // caught here.
                        Task.Factory.StartNew(labelContext.Send);
                    }
                    catch (Exception ex)
                    {
                        IntellectExtensions.Log(ex);
                    }
                }
            }


        }

        /// <summary>
        /// Application mode opens the local private queue ".\Private$\Frontend_" plus the base
        /// label and listens. Broadcast mode opens a direct TCP format name made by putting the
        /// address text directly in front of the base label, so that text must carry any separator
        /// and queue path, and sends an empty record. Errors are logged and swallowed.
        /// </summary>
        private void ConfigureMessageQueue(ShiftStrategyRecord vStrategy)
        {
            try
            {
                string sLabel = "Orion_Strategy_Engine";

                if (vStrategy.EnableShiftToNewStrategy)
                {
                    if (vStrategy.StrategyMode == 0)
                    {
                        sLabel = "Frontend_" + sLabel;

                        QueueManager msgMgner = new QueueManager(sLabel);

                        _MessageQueue = new MSMQ<StrategySignalRecords>(@".\Private$\" + sLabel);
                        // Incoming messages are handled by OnMessageReceived on whatever thread
                        // the queue wrapper raises the event.
                        _MessageQueue.MessageReceived += (s, o) => OnMessageReceived(s, o);
                        _MessageQueue.StartReceiving();
                    }
                    else
                    {
                        sLabel = vStrategy.SystemNameORAddress + sLabel;
                        _MessageQueue = new MSMQ<StrategySignalRecords>(@"FormatName:DIRECT=TCP:" + sLabel); ;
                        // The empty record only carries LabelValue to the remote side.
                        _MessageQueue.SendMessage(LabelValue, new StrategySignalRecords());

                    }

                }

            }
            catch (Exception ex)
            {
                IntellectExtensions.Log(ex);

            }
        }

        /// <summary>
        /// Runs only for a scrip with a nonzero shift time whose shift status is not warmup. On
        /// finding its strategy label it marks the scrip shifted for today, which blocks further
        /// restarts in HandleShiftCheck, and appends a line to the daily shift log.
        /// </summary>
        private void LogShiftIfNeeded(int Str_ind, int scr_ind, StrategySignalRecords mShiftDataMsg)
        {
            if (StudyRecords[Str_ind].ScripInfo[scr_ind].ShiftStatusTime > 0 && StudyRecords[Str_ind].ScripInfo[scr_ind].ShiftStatus != PadManager.Warmup)
            {
                string NewLabel;
                if (TryFindStrategyLabel(Str_ind, scr_ind, out NewLabel))
                {
                    StudyRecords[Str_ind].ScripInfo[scr_ind].ShiftedForToday = true;

                    // Same lock as WriteLog, so appends from queue callbacks and tasks do not
                    // interleave.
                    lock (syncRoot)
                    {
                        File.AppendAllText(lastError, DateTime.Now.ToString("hh:mm:ss") + "\t"
                                                       + NewLabel + "\t"
                                                       + StudyRecords[Str_ind].ScripInfo[scr_ind].ShiftStatus + "\t"
                                                       + IntellectExtensions.ToDateTime(StudyRecords[Str_ind].ScripInfo[scr_ind].ShiftStatusTime).ToString() + "\t"
                                                       + IntellectExtensions.ToDateTime(mShiftDataMsg.ExitDate).ToString() + Environment.NewLine);

                    }

                }
                else
                {
                    WriteLog("Unable To Find StraegyWindow For " + NewLabel);
                }
            }
        }

        /// <summary>
        /// A label with three or more '_' parts is a scrip signal; tag[0] must be a decimal byte
        /// and tag[2] an integer, or Convert throws. Any shorter label is treated as a new sender
        /// and listed in the rules list.
        /// </summary>
        private void OnMessageReceived(object s, MessageReceivedEventArgs<StrategySignalRecords> e)
        {
            WriteLog("Message_Receive" + "\t" + "Sender--->" + e.Sender + " Label--->" + e.Label);

            string[] tag = e.Label.Split('_');

            if (tag != null && tag.Length >= 3)
            {
                byte stragtype = Convert.ToByte(tag[0]);
                // Only the first character of the exchange part is used.
                char Exch = tag[1][0];
                int Code = Convert.ToInt32(tag[2]);

                ApplySignalToScrip(stragtype, Exch, Code, e.Message);
            }
            else
            {
                rulesList.Items.Add(e.Sender);
            }
        }



        /// <summary>
        /// Finds the first study record with this strategy type whose first scrip has this exchange
        /// and code. It logs the old and new reasons, stores the received reason and exit time as
        /// the shift status, then runs HandleShiftCheck for that scrip.
        /// </summary>
        private void ApplySignalToScrip(byte strgtype, char ScripExch, int ScripCode, StrategySignalRecords mShiftDataMsg)
        {
            if (StudyRecords == null)
            {
                return;
            }

            for (int i = 0; i < StudyRecords.Length; i++)
            {
                if (StudyRecords[i].StrategyType != strgtype)
                {
                    continue;
                }
                if (StudyRecords[i].ScripInfo[0].CurExch == ScripExch && StudyRecords[i].ScripInfo[0].CurCode == ScripCode)
                {
                    string reason = new string(mShiftDataMsg.Reason, 0, mShiftDataMsg.ReasonLength);


                    // "NA" and 0 stand in for the local last signal when the scrip has none yet;
                    // they are only used in the log line.
                    string lReason = "NA";
                    int lExitDate = 0;
                    if (StudyRecords[i].ScripInfo[0].SignalsData != null)
                    {
                        if (StudyRecords[i].ScripInfo[0].SignalsData.Length > 0)
                        {
                            int LastSignalIndex = StudyRecords[i].ScripInfo[0].SignalsData.Length - 1;

                            lExitDate = StudyRecords[i].ScripInfo[0].SignalsData[LastSignalIndex].ExitDate;

                            lReason = new string(StudyRecords[i].ScripInfo[0].SignalsData[LastSignalIndex].Reason, 0, StudyRecords[i].ScripInfo[0].SignalsData[LastSignalIndex].ReasonLength).Trim();
                        }
                    }


                    WriteLog("Message_Serving" + "\t"
                                                        + "Type--->" + strgtype + "\t"
                                                        + "Exch--->" + ScripExch + "\t"
                                                        + "Code--->" + ScripCode + "\t"
                                                        + "now--->" + StudyRecords[i].ScripInfo[0].ShiftStatus + "\t"
                                                        + "stTM--->" + IntellectExtensions.ToDateTime(StudyRecords[i].ScripInfo[0].ShiftStatusTime).ToString() + "\t"
                                                        + "Recv--->" + lReason + "\t"
                                                        + "Tym--->" + IntellectExtensions.ToDateTime(lExitDate) + "\t"
                                                        + "New--->" + reason + "\t"
                                                        + "Tym--->" + IntellectExtensions.ToDateTime(mShiftDataMsg.ExitDate).ToString());



                    StudyRecords[i].ScripInfo[0].ShiftStatus = reason;
                    StudyRecords[i].ScripInfo[0].ShiftStatusTime = mShiftDataMsg.ExitDate;

                    // With profitOnly false, broadcast mode sends nothing here; only application
                    // mode can restart the strategy.
                    HandleShiftCheck(i, 0, false);
                    break;
                }

            }

        }



        /// <summary>
        /// Appends a millisecond-stamped line to a trace file in the current working directory; the
        /// stamp uses a 12-hour clock with no AM/PM.
        /// </summary>
        private void WriteLog(string msg)
        {
            lock (syncRoot)
            {
                File.AppendAllText(@".\OrionHelperServiceTrace.txt", DateTime.Now.ToString("hh:mm:ss.fff") + "\t" + msg + Environment.NewLine);
            }
        }

        #region Bulk_Publish

        /// <summary>
        /// Opens the chosen .cht file as the reference for bulk publishing and keeps it open in
        /// RefStudyFile; ImportBulkStudies closes it. The text before the first '_' or '.' of the
        /// file name becomes BulkFileType, so "INTRSTG1_ABC.cht" gives "INTRSTG1".
        /// </summary>
        private void LoadReferenceStudy(object sender, EventArgs e)
        {
            byte[] ver = new byte[4];

            fileDialog.InitialDirectory = BroadCastConverterObj.ScanPath;
            fileDialog.Filter = "chart files (*.cht)|*.cht";
            fileDialog.Title = "Select Reference File";

            fileDialog.FileName = "*";
            fileDialog.Multiselect = false;


            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                ClearButtonAlert(moveDownButton);
                string InputFileName = fileDialog.FileName;

                if (!File.Exists(InputFileName))
                {
                    return;
                }

                string[] label = InputFileName.Split('\\', '/');
                label = label[label.Length - 1].Split('_', '.');

                BulkFileType = label[0];

                RefStudyFile = new FileStream(InputFileName, FileMode.OpenOrCreate, FileAccess.ReadWrite);

                // An empty file returns with the stream still open and BulkFileType already set.
                if (RefStudyFile.Length <= 0)
                {
                    return;
                }
                RefStudyFile.Read(ver, 0, 4);

                int mAppVersion = BitConverter.ToInt32(ver, 0);

                // For versions 180 to 195 the next Int32 is the header length to skip, so version
                // 190 followed by 4 skips 4 bytes. Any other leading value is treated as version
                // 180, and those same 4 bytes are taken as the skip length, because ver is not
                // re-read.
                if (mAppVersion >= 180 && mAppVersion <= 195)
                {
                    RefStudyFile.Read(ver, 0, 4);
                }
                else
                {
                    mAppVersion = 180;
                }

                int skipBytes = BitConverter.ToInt32(ver, 0);

                byte[] tempdata = new byte[skipBytes];

                RefStudyFile.Read(tempdata, 0, skipBytes);

                // Older files are upgraded in place and rewound; a version-195 file is left past
                // its header, which WriteStudyCopy undoes by rewinding.
                if (mAppVersion != 195)
                {
                    UpgradeStudyFile(ref RefStudyFile, mAppVersion);
                    RefStudyFile.Position = 0;
                }

            }
            // The shared dialog is put back to multiselect for other callers.
            fileDialog.Multiselect = true;
        }


        /// <summary>
        /// Loads the bulk list into BulkData, one "name,code" entry per line, for
        /// ImportBulkStudies.
        /// </summary>
        private void LoadBulkFile(object sender, EventArgs e)
        {

            fileDialog.InitialDirectory = BroadCastConverterObj.ScanPath;
            fileDialog.Filter = "text files (*.txt)|*.txt";
            fileDialog.Title = "Select Reference File";

            fileDialog.FileName = "*";
            fileDialog.Multiselect = false;

            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    ClearButtonAlert(moveUpButton);
                    
                    string InputFileName = fileDialog.FileName;

                    if (!File.Exists(InputFileName))
                    {
                        return;
                    }


                    BulkData = File.ReadAllLines(InputFileName);

                    SetButtonAlert(moveUpButton, "File Loaded");
                }
                catch (IOException)
                {
                    // Only IOException is caught here; other exceptions from reading the file are
                    // not.
                    MessageBox.Show("No File Selected Please Click Load Script Button To Select the File", "Intellect Helper Utility", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
            fileDialog.Multiselect = true;
        }


        /// <summary>
        /// Replaces any existing file with a full copy of the reference study, then overwrites the
        /// Int32 at offset 13, the scrip code in the layout SaveChtFile writes, with Code.
        /// </summary>
        private void WriteStudyCopy(int Code, string FName, int ver)
        {
            if (File.Exists(BroadCastConverterObj.StudyPath + FName))
            {
                File.Delete(BroadCastConverterObj.StudyPath + FName);
            }
            OutputStudyFile = new FileStream(BroadCastConverterObj.StudyPath + FName, FileMode.Create, FileAccess.ReadWrite);

            // Rewinding is needed on every call because CopyTo leaves the reference at its end.
            RefStudyFile.Position = 0;
            RefStudyFile.CopyTo(OutputStudyFile);


            byte[] dat = new byte[Marshal.SizeOf(typeof(TStudyDefinitionRecord))];
            OutputStudyFile.Seek(13, SeekOrigin.Begin);
            OutputStudyFile.Read(dat, 0, 4);
            int CodeVal = BitConverter.ToInt32(dat, 0);

            OutputStudyFile.Seek(13, SeekOrigin.Begin);


            dat = BitConverter.GetBytes(Code);
            OutputStudyFile.Write(dat, 0, dat.Length);

            OutputStudyFile.Close();
        }


        /// <summary>
        /// Writes one copy of the reference per two-field line, named BulkFileType + "_" + name +
        /// Con with the line's code; "ABC,500" with type "INTRSTG1" gives "INTRSTG1_ABC" plus Con,
        /// carrying code 500. Lines with any other field count are skipped.
        /// </summary>
        private void ImportBulkStudies(object sender, EventArgs e)
        {
            SetButtonAlert(removeRuleButton, "Publishing Started");

            int Code = 0;

            string Fname = "";

            BulkStagePgbar.Minimum = 0;         // Min.
            // The maximum is one more than the line count, so the bar stops one step short of full
            // even when every line is written.
            BulkStagePgbar.Maximum = BulkData.Length + 1;     // Max
            BulkStagePgbar.Step = 1;

            BulkStagePgbar.Value = 0;           //Default Val as 0 

            for (int i = 0; i < BulkData.Length; i++)
            {
                string[] row = BulkData[i].Split(',');

                if (row.Length == 2)
                {
                    Code = Convert.ToInt32(row[1]);
                    Fname = BulkFileType + "_" + row[0] + Con;

                    WriteStudyCopy(Code, Fname, 195);

                    BulkStagePgbar.Value = BulkStagePgbar.Value + 1;
                    BulkStagePgbar.Update();
                }
            }

            // Closing here means another bulk run needs the reference study loaded again.
            RefStudyFile.Close();

        }


        #endregion


        #region HelperUtilities_Settings


        /// <summary>
        /// NumericUpDown values are decimals; the cast to int drops any fractional part.
        /// </summary>
        private void SaveConnectionSettings()
        {
            connectionSettings.FlagCheckDataConnection = useCompoundCheck.Checked;

            connectionSettings.CashConnectionInterval = (int)multiplierNumeric.Value;
            connectionSettings.CommodityConnectionInterval = (int)thresholdNumeric.Value;
            connectionSettings.CurrencyConnectionInterval = (int)lookbackNumeric.Value;
        }

        /// <summary>
        /// Setting a NumericUpDown value outside its minimum or maximum throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void LoadConnectionSettings()
        {
            useCompoundCheck.Checked = connectionSettings.FlagCheckDataConnection;

            multiplierNumeric.Value = connectionSettings.CashConnectionInterval;
            thresholdNumeric.Value = connectionSettings.CommodityConnectionInterval;
            lookbackNumeric.Value = connectionSettings.CurrencyConnectionInterval;
        }


        private void OnSaveConnectionSettingsClick(object sender, EventArgs e)
        {
            ClearButtonAlert(applyNumericButton);
            SaveConnectionSettings();
        }

        /// <summary>
        /// Sets only the settings object; the controls show these defaults only after
        /// LoadConnectionSettings runs.
        /// </summary>
        private void ResetConnectionDefaults()
        {
            connectionSettings.FlagCheckDataConnection = true;

            connectionSettings.CashConnectionInterval = 60;
            connectionSettings.CommodityConnectionInterval = 60;
            connectionSettings.CurrencyConnectionInterval = 60;
        }

        #endregion
    }
}
