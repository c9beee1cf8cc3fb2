/*
 * Turns server replies, user-picked files and grid actions into study state and outgoing requests.
 * Intraday bars for a scrip are appended to its local file, read back into every study that shows
 * that scrip, and then the intraday load is resumed. Download and signal requests go into lists
 * guarded by CacheLock: only the first request in a list is started at once, and each reply
 * through ProcessIQSData removes its key and starts the next one. Importing broadcast CSV files
 * first reads the session timings, then loads the new studies and can queue history downloads for
 * every scrip. Other handlers send chat and snapshot records to the EOD server, start or stop
 * studies, and clear grids or write logs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CommonTypes;
using CommonTypes.EOD;
using WeifenLuo.WinFormsUI.Docking;

namespace HelperUtility
{
	public partial class StrategyForm : DockContent
	{
		/// <summary>
		/// The state array must hold a boxed char and then a boxed int, because the casts unbox to
		/// those exact types. Prices use a divisor of 10000 for exchanges 'F', 'C' and 'E' and 100
		/// for all others. For example, a raw 123450 that comes out of Swap unchanged with divisor
		/// 100 gives 123450 / 100f = 1234.5.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ExportIntradayHistory(DataTable table, params object[] state)
		{
			char requestExch = (char)state[0];
			int requestCode = (int)state[1];
			string fileName = IntellectExtensions.MakeIntradayFileName(requestExch, requestCode);
			IntellectExtensions.Log("FEEDBACKCALL :" + requestExch + "_" + requestCode);
			float priceDivisor;
			switch (requestExch)
			{
			case 'F':
			case 'C':
			case 'E':
				priceDivisor = 10000f;
				break;
			default:
				priceDivisor = 100f;
				break;
			}
			// OpenOrCreate plus a seek to the end makes each reply add its bars after the ones
			// already in the file, so history builds up over repeated calls.
			FileStream fileStream = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite);
			fileStream.Seek(0L, SeekOrigin.End);
			foreach (DataRow dataRow in table.Rows)
			{
				TEODIntraDayReply reply = default(TEODIntraDayReply);
				reply.TradeDate = Convert.ToInt32(dataRow["ApiDateTime"]);
				reply.Open = Convert.ToSingle(IntellectExtensions.Swap(Convert.ToInt32(dataRow["Open"])) / priceDivisor);
				reply.High = Convert.ToSingle(IntellectExtensions.Swap(Convert.ToInt32(dataRow["High"])) / priceDivisor);
				reply.Low = Convert.ToSingle(IntellectExtensions.Swap(Convert.ToInt32(dataRow["Low"])) / priceDivisor);
				reply.Close = Convert.ToSingle(IntellectExtensions.Swap(Convert.ToInt32(dataRow["Close"])) / priceDivisor);
				reply.Qty = IntellectExtensions.Swap(Convert.ToInt32(dataRow["Volume"]));
				byte[] buffer = IntellectExtensions.ToByteArray(reply);
				// Writes exactly the marshalled size of one record, so the file stays a flat array
				// of fixed-length records.
				fileStream.Write(buffer, 0, Marshal.SizeOf(typeof(TEODIntraDayReply)));
			}
			// The stream is closed before the matching loop because ReadIntradayFile reads this
			// same file, and the new bars must already be in it.
			fileStream.Close();
			// A study in section 0 is matched only on its first scrip. Other studies check each
			// scrip and stop at the first match, although later studies are still checked.
			for (int i = 0; i < StudyRecords.Length; i++)
			{
				if (StudyRecords[i].Section == 0)
				{
					int code;
					char exch;
					// In rollover mode the roll-over exchange and code are compared instead of the
					// current ones.
					if (StudyRecords[i].ScripInfo[0].RollOverModeOn)
					{
						exch = StudyRecords[i].ScripInfo[0].RollOverExch;
						code = StudyRecords[i].ScripInfo[0].RollOverCode;
					}
					else
					{
						exch = StudyRecords[i].ScripInfo[0].CurExch;
						code = StudyRecords[i].ScripInfo[0].CurCode;
					}
					if (requestExch == exch && requestCode == code)
					{
						TEODIntraDayReply[] list = ReadIntradayFile(requestExch, requestCode);
						// The whole file is read back, not just this batch, so the study is
						// rebuilt from its full intraday history.
						ChangeDailyPeriodicityForIntradayNew(i, 0, '7', list);
						ReadDailyData(i, 0);
						StudyRecords[i].ScripInfo[0].IDayHistoryRecvd = true;
					}
				}
				else
				{
					for (int j = 0; j < StudyRecords[i].ScripInfo.Length; j++)
					{
						int code;
						char exch;
						if (StudyRecords[i].ScripInfo[0].RollOverModeOn)
						{
							exch = StudyRecords[i].ScripInfo[j].RollOverExch;
							code = StudyRecords[i].ScripInfo[j].RollOverCode;
						}
						else
						{
							exch = StudyRecords[i].ScripInfo[j].CurExch;
							code = StudyRecords[i].ScripInfo[j].CurCode;
						}
						if (requestExch == exch && requestCode == code)
						{
							TEODIntraDayReply[] list = ReadIntradayFile(requestExch, requestCode);
							ChangeDailyPeriodicityForIntradayNew(i, j, '7', list);
							ReadDailyData(i, j);
							StudyRecords[i].ScripInfo[j].IDayHistoryRecvd = true;
							break;
						}
					}
				}
			}
			// Runs after every matching study has been rebuilt, so the load that goes on next sees
			// the updated data.
			LoadIntradayHistory();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void ProcessIQSData(char Exch, int ScCode)
		{
			// Shares CacheLock with EnqueueDownloadRequest, so the key list and its head are not
			// changed by two threads at once.
			lock (CacheLock)
			{
				Tuple<char, int> item = new Tuple<char, int>(Exch, ScCode);
				if (FirstSectionKeys.Contains(item))
				{
					FirstSectionKeys.Remove(item);
					// Progress is the number of selected files minus the keys still queued, times
					// 1000, kept within the bar's range. With 3 files (Maximum 3000) and 2 keys
					// left, the value is 1000.
					downloadProgressBar.Value = Math.Max(downloadProgressBar.Minimum, Math.Min(downloadProgressBar.Maximum, (fileDialog.FileNames.Length - FirstSectionKeys.Count) * 1000));
					downloadProgressBar.Update();
				}
				// Starts queued scrips in order and removes each one for which ShowIntradayChart
				// returns true. At the first false the loop stops and leaves that key at the head
				// until its own reply arrives.
				while (FirstSectionKeys.Count > 0)
				{
					Tuple<char, int> tuple = FirstSectionKeys[0];
					if (!ShowIntradayChart(tuple.Item1, tuple.Item2))
						break;
					FirstSectionKeys.Remove(tuple);
				}
				if (FirstSectionKeys.Count == 0)
					downloadProgressBar.Visible = false;
			}
			// A reply for a scrip whose intraday bars the intraday load awaits lets the load go on
			// to the next scrip.
			if (AwaitedIntraday.Contains(new Tuple<char, int>(Exch, ScCode)))
				LoadIntradayHistory();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ImportHistoryFiles(object sender, EventArgs e)
		{
			// Imports stop with an error unless the timings file exists next to the executable.
			string timingsPath = Application.StartupPath + "\\broadcastmsgtimings.ini";
			if (!File.Exists(timingsPath))
			{
				MessageBox.Show("broadcastmsgtimings.ini does not exists", StringResources.Strings.Get(119652), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			string[] lines = File.ReadAllLines(timingsPath);
			int i = 0;
			// Each line is split on commas: field 1 names the session (PREOPEN, TRADING or
			// POSTCLOSE), and fields 2 and 3 are its start and end times. Lines with any other
			// session name are skipped.
			while (i < lines.Length)
			{
				string[] fields = lines[i].Split(new char[]
				{
					','
				});
				if (fields[1] == "PREOPEN")
				{
					DateTime startTime = Convert.ToDateTime(fields[2]);
					DateTime endTime = Convert.ToDateTime(fields[3]);
					// A time of day becomes seconds since midnight. For example, 09:15 gives
					// 9*3600 + 15*60 = 33300.
					bestRank = startTime.Hour * 3600 + startTime.Minute * 60;
					currentStep = endTime.Hour * 3600 + endTime.Minute * 60;
					// Today's midnight plus those seconds, minus 1980-01-01 00:00, gives the
					// session boundary as seconds since 1980.
					TimeSpan timeSpan = DateTime.Now.Date.AddSeconds(currentStep).Subtract(new DateTime(1980, 1, 1, 0, 0, 0));
					MaxAllowedTime = Convert.ToInt32(timeSpan.TotalSeconds);
					timeSpan = DateTime.Now.Date.AddSeconds(bestRank).Subtract(new DateTime(1980, 1, 1, 0, 0, 0));
					sessionStartEpoch = Convert.ToInt32(timeSpan.TotalSeconds);
				} else if (fields[1] == "TRADING") {
					DateTime startTime = Convert.ToDateTime(fields[2]);
					DateTime endTime = Convert.ToDateTime(fields[3]);
					closeOffset = startTime.Hour * 3600 + startTime.Minute * 60;
					secondEndSeconds = endTime.Hour * 3600 + endTime.Minute * 60;
					TimeSpan endSpan = DateTime.Now.Date.AddSeconds(secondEndSeconds).Subtract(new DateTime(1980, 1, 1, 0, 0, 0));
					minTrades = Convert.ToInt32(endSpan.TotalSeconds);
					TimeSpan startSpan = DateTime.Now.Date.AddSeconds(closeOffset).Subtract(new DateTime(1980, 1, 1, 0, 0, 0));
					endYear = Convert.ToInt32(startSpan.TotalSeconds);
				} else if (fields[1] == "POSTCLOSE") {
					DateTime startTime = Convert.ToDateTime(fields[2]);
					DateTime endTime = Convert.ToDateTime(fields[3]);
					dailyOffset = startTime.Hour * 3600 + startTime.Minute * 60;
					maxSteps = endTime.Hour * 3600 + endTime.Minute * 60;
					TimeSpan endSpan = DateTime.Now.Date.AddSeconds(maxSteps).Subtract(new DateTime(1980, 1, 1, 0, 0, 0));
					barsBack = Convert.ToInt32(endSpan.TotalSeconds);
					TimeSpan startSpan = DateTime.Now.Date.AddSeconds(dailyOffset).Subtract(new DateTime(1980, 1, 1, 0, 0, 0));
					thirdStartEpoch = Convert.ToInt32(startSpan.TotalSeconds);
				}
				i++;
			}
			fileDialog.InitialDirectory = BroadCastConverterObj.ScanPath;
			fileDialog.Filter = "CSV Files(*.csv)|*.csv";
			fileDialog.Title = "Select BroadCast Messages Files";
			fileDialog.FileName = "";
			int alreadyLoaded = 0;
			if (fileDialog.ShowDialog() == DialogResult.OK)
			{
				HighlightButton(AddButton);
				string fileName = fileDialog.FileName;
				string[] fileNames = fileDialog.FileNames;
				for (int j = 0; j < fileNames.Length; j++)
				{
					string filePath = fileNames[j];
					bool isNew = true;
					string[] nameParts = filePath.Split(new char[]
					{
						'\\', '/'
					});
					// The file name, without its folder, is split on '_' and '.'. For example,
					// "ABC_123.csv" gives part 0 = "ABC" and part 1 = "123".
					nameParts = nameParts[nameParts.Length - 1].Split(new char[]
					{
						'_',
						'.'
					});
					for (int k = 0; k < strategyGrid.RowCount; k++)
					{
						// A file counts as already loaded when part 0 matches grid column 1 and
						// part 1 matches grid column 4 on any row.
						if (nameParts[0] == strategyGrid[1, k].Value.ToString() && nameParts[1] == strategyGrid[4, k].Value.ToString())
						{
							isNew = false;
							alreadyLoaded++;
							break;
						}
					}
					// When an exclusion list has been loaded, only files whose second name part
					// does not appear in LoadedStudies are loaded. With an empty list, every new file is
					// loaded.
					if (LoadedStudies.Count > 0)
					{
						if (!LoadedStudies.Contains(nameParts[1]) && isNew)
						{
							LoadStudyFile(filePath, 0);
						}
					}
					else if (isNew)
					{
						LoadStudyFile(filePath, 0);
					}
				}
				LoadStrategyGrid();
				if (alreadyLoaded > 0)
				{
					MessageBox.Show($"{alreadyLoaded} scrips already loaded.", StringResources.Strings.Get(20342), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				if (downloadHistoryCheckBox.Checked)
				{
					downloadProgressBar.Visible = true;
					downloadProgressBar.Minimum = 0;
					// Each selected file is given 1000 progress units, which matches the scale
					// ProcessIQSData uses.
					downloadProgressBar.Maximum = fileDialog.FileNames.Length * 1000;
					// Queues downloads only after LoadStrategyGrid, so the studies just loaded are
					// included.
					QueueAllScripsForDownload();
				}
				AppendLog("All broadcast message files loaded successfully.");
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadExcludedSymbols(object sender, EventArgs e)
		{
			fileDialog.InitialDirectory = BroadCastConverterObj.ScanPath;
			fileDialog.Filter = "TXT Files(*.txt)|*.txt";
			fileDialog.Title = "Select Nontradable files";
			fileDialog.FileName = "";
			if (fileDialog.ShowDialog() == DialogResult.OK) {
				this.HighlightButton(this.PreviewButton);
				string fileName = fileDialog.FileName;
				if (!File.Exists(fileName)) {
					MessageBox.Show("Not able to open selected file.", StringResources.Strings.Get(119652), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				this.selectedFiles = File.ReadAllLines(fileName);
				if (this.selectedFiles.Length != 0) {
					// Starts at index 1, so the first line of the file is never added to
					// LoadedStudies.
					for (int i = 1; i < this.selectedFiles.Length; i++) {
						this.LoadedStudies.Add(this.selectedFiles[i].ToString());
					}
					return;
				}
				MessageBox.Show("No records found in file.", StringResources.Strings.Get(119652), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void QueueAllScripsForDownload()
		{
			// Section-0 studies queue only their first scrip, and all other studies queue every
			// scrip. Current exchange and code are used, never the roll-over ones.
			int studyCount = StudyRecords.Length;
			for (int i = 0; i < studyCount; i++)
			{
				if (StudyRecords[i].Section == 0)
				{
					EnqueueDownloadRequest(StudyRecords[i].ScripInfo[0].CurExch, StudyRecords[i].ScripInfo[0].CurCode);
				}
				else
				{
					int scripCount = StudyRecords[i].ScripInfo.Length;
					for (int j = 0; j < scripCount; j++)
					{
						EnqueueDownloadRequest(StudyRecords[i].ScripInfo[j].CurExch, StudyRecords[i].ScripInfo[j].CurCode);
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void QueueAllScripsForSignals()
		{
			// Walks the studies the same way as QueueAllScripsForDownload but fills the signal
			// list instead.
			int studyCount = StudyRecords.Length;
			for (int i = 0; i < studyCount; i++)
			{
				if (StudyRecords[i].Section == 0)
				{
					EnqueueSignalRequest(StudyRecords[i].ScripInfo[0].CurExch, StudyRecords[i].ScripInfo[0].CurCode);
				}
				else
				{
					int scripCount = StudyRecords[i].ScripInfo.Length;
					for (int j = 0; j < scripCount; j++)
					{
						EnqueueSignalRequest(StudyRecords[i].ScripInfo[j].CurExch, StudyRecords[i].ScripInfo[j].CurCode);
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EnqueueDownloadRequest(char exch, int code)
		{
			lock (CacheLock)
			{
				Tuple<char, int> tuple = new Tuple<char, int>(exch, code);
				// Duplicate keys are ignored. A key that was already waiting does not start a
				// second request.
				if (!FirstSectionKeys.Contains(tuple))
				{
					FirstSectionKeys.Add(tuple);
					// The request starts here only when the list held nothing before this add. If
					// it completes at once (true), the key is removed; otherwise it stays for
					// ProcessIQSData to clear.
					if (FirstSectionKeys.Count <= 1 && ShowIntradayChart(exch, code))
					{
						FirstSectionKeys.Remove(tuple);
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EnqueueSignalRequest(char exch, int code)
		{
			lock (CacheLock)
			{
				Tuple<char, int> tuple = new Tuple<char, int>(exch, code);
				// Works like EnqueueDownloadRequest but uses SecondSectionKeys and
				// ShowEODChartForSignalScanner, under the same lock.
				if (!SecondSectionKeys.Contains(tuple))
				{
					SecondSectionKeys.Add(tuple);
					if (SecondSectionKeys.Count <= 1 && ShowEODChartForSignalScanner(exch, code))
					{
						SecondSectionKeys.Remove(tuple);
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SendChatMessage(object sender, EventArgs e)
		{
			// Empty text and the placeholder entries of the server box are rejected before
			// anything is sent.
			if (serverTextBox.Text == "" || serverTextBox.Text == StringResources.Strings.Get(6374) || serverTextBox.Text == "--Select--" || serverTextBox.Text == StringResources.Strings.Get(77918) || serverTextBox.Text == "No Sch")
			{
				MessageBox.Show("Invalid Message.", StringResources.Strings.Get(52684), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			HighlightButton(SaveButton);
			ChatSignalMessageRecord chatSignalMessageRecord = default(ChatSignalMessageRecord);
			chatSignalMessageRecord.Exch = 0;
			chatSignalMessageRecord.Code = 0;
			chatSignalMessageRecord.Reserved = 0;
			chatSignalMessageRecord.Rate = 0f;
			chatSignalMessageRecord.Msgtime = Convert.ToInt32(DateTime.Now.ToTotalSeconds());
			// The checked radio button picks the signal type. When none of the three is checked,
			// the localized string 6364 is used.
			if (SelectedModeRadio.Checked)
			{
				chatSignalMessageRecord.Signal = "CHAT".PadRight(20).ToCharArray();
			} else if (sqlAuthRadio.Checked) {
				chatSignalMessageRecord.Signal = "ACKNOWLEDGE".PadRight(20).ToCharArray();
			} else if (tcpRadio.Checked) {
				chatSignalMessageRecord.Signal = "ANNOUNCEMENT".PadRight(20).ToCharArray();
			} else {
				chatSignalMessageRecord.Signal = StringResources.Strings.Get(6364).PadRight(20).ToCharArray();
			}
			// Text fields are padded to fixed widths, 20 characters for names and 250 for the
			// message. Each length is set to the padded array size, except SenderLength, which is
			// 2.
			chatSignalMessageRecord.SignalLength = Convert.ToByte(chatSignalMessageRecord.Signal.Length);
			chatSignalMessageRecord.Sender = "QT".PadRight(20).ToCharArray();
			chatSignalMessageRecord.SenderLength = Convert.ToByte("QT".Length);
			chatSignalMessageRecord.Receiver = StringResources.Strings.Get(6364).PadRight(20).ToCharArray();
			chatSignalMessageRecord.ReceiverLength = Convert.ToByte(chatSignalMessageRecord.Receiver.Length);
			chatSignalMessageRecord.MsgString = serverTextBox.Text.PadRight(250).ToCharArray();
			// A message longer than 255 characters makes Convert.ToByte throw an
			// OverflowException, and nothing is sent.
			chatSignalMessageRecord.MsgStringLength = Convert.ToByte(chatSignalMessageRecord.MsgString.Length);
			broadcastConverter.SendRequestToEODServer(153, chatSignalMessageRecord.ToByteArray(), "", 0);
			// The log entry trims the padding from the signal type and records the message as it
			// was typed.
			File.AppendAllText(this.LogFilePath, "\r\nTime: " + DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss") + "\r\nSignal type: " + new string(chatSignalMessageRecord.Signal, 0, (int)chatSignalMessageRecord.SignalLength).Trim() + "\r\nMessage:\r\n\t" + serverTextBox.Text);
			AppendLog(serverTextBox.Text + " message send successfully.");
			serverTextBox.Clear();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ToggleScripRunning(object sender, EventArgs e)
		{
			List<string> list = new List<string>();
			// The button's own text decides the action: "Start" starts the checked studies, and
			// any other text stops them.
			string buttonText = ((Button)sender).Text;
			for (int i = 0; i < strategyGrid.Rows.Count; i++)
			{
				if (Convert.ToBoolean(strategyGrid.Rows[i].Cells["Run"].Value))
				{
					// Grid column 0 holds the study's index into StudyRecords.
					int key = (int)strategyGrid[0, i].Value;
					// Studies without bars are not started or stopped; they are collected so the
					// user can be told about them.
					if (StudyRecords[key].ScripInfo[0].DataArray == null)
					{
						list.Add(StudyRecords[key].ScripInfo[0].CurExch + "_" + StudyRecords[key].ScripInfo[0].CurCode + "_" + StudyRecords[key].ScripInfo[0].CurScName);
					}
					else if (buttonText == "Start")
					{
						HighlightButton(RefreshButton);
						StudyRecords[key].Status = TNewRunningStatus.RUNNING;
						if (StudyRecords[key].ScripInfo[0].CurExch == 'N')
						{
							scannerPaused = true;
						} else if (StudyRecords[key].ScripInfo[0].CurExch == 'M') {
							scannerAborted = true;
						} else if (StudyRecords[key].ScripInfo[0].CurExch == 'C') {
							scannerActive = true;
						}
						AppendLog("Strategy started " + StudyRecords[key].ScripInfo[0].CurScName);
					}
					else
					{
						HighlightButton(ExportButton);
						StudyRecords[key].Status = TNewRunningStatus.STOPPED;
						AppendLog("Strategy stoped " + StudyRecords[key].ScripInfo[0].CurScName);
					}
				}
			}
			// If any checked study had no data, only the list is shown, beginning with a comma,
			// and the grid and date label are left unchanged.
			if (list.Count > 0)
			{
				string notLoaded = "";
				for (int j = 0; j < list.Count; j++)
				{
					notLoaded = notLoaded + "," + list[j];
				}
				MessageBox.Show("\r\nFollowing strategies are not loaded.\r\n" + notLoaded);
			}
			else
			{
				// The trading date comes from the first bar of the first study and is shown only
				// when that study has bars.
				if (StudyRecords.Length != 0 && StudyRecords[0].ScripInfo[0].DataArray != null && StudyRecords[0].ScripInfo[0].DataArray.Length != 0)
				{
					Label dateLabel = gridLabel;
					DateTime tradeDate = StudyRecords[0].ScripInfo[0].DataArray[0].TradeDate.ToBarDate(StudyRecords[0].ChartPeriod);
					dateLabel.Text = "BSE Trading Date: " + tradeDate.ToShortDateString();
				}
				LoadStrategyGrid();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SendEodSnapshot(int studyIndex)
		{
			try
			{
				List<byte> list = new List<byte>();
				// One record is built for each expiry of the study's first scrip, and expiries
				// with no exchange position or no scrip index are skipped.
				for (int i = 0; i < StudyRecords[studyIndex].ScripInfo[0].Expiry.Length; i++)
				{
					ScripData_Record scripData = default(ScripData_Record);
					char exch = StudyRecords[studyIndex].ScripInfo[0].Expiry[i].Exch;
					int code = StudyRecords[studyIndex].ScripInfo[0].Expiry[i].Code;
					int exchPosOnCode = IntellectExtensions.GetExchPosOnCode(exch, code);
					if (exchPosOnCode >= 0)
					{
						int scripIndex = broadcastConverter.ExchData[exchPosOnCode].LocateScripByCode(code);
						if (scripIndex >= 0)
						{
							scripData = broadcastConverter.ExchData[exchPosOnCode].ScripData[scripIndex];
							// Only scrips with a positive code and at least one trade today are
							// included.
							if (scripData.Code > 0 && scripData.Today.Trades > 0)
							{
								SH1Record record = default(SH1Record);
								record.Exch = (byte)scripData.Exch;
								record.ExchCode = scripData.Code;
								record.RecType = 65;
								record.Rate = scripData.Today.Close;
								record.Qty = scripData.LastTickQty;
								record.CumQty = scripData.Today.Qty;
								record.AvgTradePrize = scripData.AvgTradedPrice;
								record.RecTime = scripData.LastRecTime;
								record.OpenInt = scripData.OpenInterest;
								list.AddRange(record.ToByteArray());
							}
						}
					}
				}
				// All records go out together in one payload, and nothing is sent when none
				// qualified.
				if (list.Count > 0)
				{
					broadcastConverter.SendRequestToEODServer(75, list.ToArray(), "", 0);
				}
			}
			catch (Exception ex)
			{
				// Errors are logged and not rethrown, so a failed snapshot does not stop the
				// caller.
				IntellectExtensions.Log(ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void WriteAllSignalLogs(object sender, EventArgs e)
		{
			// Only each study's first scrip is checked, and studies without signal data are
			// skipped.
			for (int i = 0; i < StudyRecords.Length; i++)
			{
				if (StudyRecords[i].ScripInfo[0].SignalsData != null)
				{
					WriteSignalLogs(i, 0, StudyRecords[i].ScripInfo[0].SignalsData);
				}
			}
			StartButton.Enabled = false;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearSelectedGrid(object sender, EventArgs e)
        {
            HighlightButton(LoadButton);
            // Trade signals are cleared and reloaded when the display radio is checked, and
            // grid-control data when the grid radio is checked. ExportedKeys or CompletedRequests
            // are cleared first, so the reload does not skip entries.
            if (DisplayRadio.Checked)
            {
                DailyGrid.Rows.Clear();
                ExportedKeys.Clear();
                LoadTradeSignals();
            }
            else if (GridControlRadio.Checked)
            {
                CompletedRequests.Clear();
                GridTable.Rows.Clear();
                ExportGrid.RefreshDataSource();
                LoadGridControlData();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshGridData(object sender, EventArgs e)
		{
			HighlightButton(ApplyButton);
			if (DisplayRadio.Checked)
			{
				DailyGrid.Rows.Clear();
			}
			// The alert is set whichever radio is checked. Unlike ClearSelectedGrid, the grids are
			// emptied but not reloaded.
			SetButtonAlert(ApplyButton, "Clear");
			if (GridControlRadio.Checked)
			{
				GridTable.Rows.Clear();
				ExportGrid.RefreshDataSource();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveLogFile(object sender, EventArgs e)
		{
			HighlightButton(StopButton);
			// One file per day: each save adds the pending symbols to the end of that day's file.
			File.AppendAllLines(BroadCastConverterObj.BinPath + "\\ApiLogs_" + DateTime.Now.ToString("dd-MM-yyyy") + ".txt", PendingSymbols);
		}
	}
}
