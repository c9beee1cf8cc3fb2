/*
 * Sends mail-style messages: a sender line, one line per recipient, a header block built from the
 * fields, then the body and an optional file. Each part goes either over the protocol channel or
 * into a queue file that PutFiles later replays. The public operations funnel through Execute,
 * which lets one numbered command run at a time under SyncRoot and opens a session when needed.
 * Afterwards it closes the session unless one was already open or the command was 1, and it
 * rethrows any error held in PendingError. WriteOutput sends each line and sorts replies by their
 * first digit. Events reach the owner only when it implements ISmtpEngine.
 */
namespace FileTransfer {

	internal class SmtpSession : ProtocolChannel {

		protected internal static byte[] HeaderBytes = StringUtil.EncodePlatform(StringTable.StringLookup.Get(314954));

		protected internal static byte[] FooterBytes = StringUtil.EncodePlatform(StringTable.StringLookup.Get(314964));

		/// <summary>
		/// Unlike the two arrays above, this one ends with the platform line break.
		/// </summary>
		protected internal static byte[] TrailerBytes = StringUtil.EncodePlatform(StringTable.StringLookup.Get(314974) + IEngineAccess.LineBreak);

		/// <summary>
		/// Number of the command Execute is running, or 0 when idle. Execute refuses to start while
		/// it is nonzero, and WriteOutput checks for 5 to decide whether reply lines go to
		/// OnExpand.
		/// </summary>
		private int currentCommand;

		/// <summary>
		/// Width passed to the Codec folding calls for header lines. SetLineWidth turns zero or
		/// negative values into 0.
		/// </summary>
		private int lineWidth;

		/// <summary>
		/// When true, OpenSession first sends the lookup 314508 greeting and only sends the 314522
		/// one if that throws ProtocolException.
		/// </summary>
		private bool tryExtendedHello;

		/// <summary>
		/// With the two flags below, this decides for recipient ranks 0, 1 and 2 whether a rejected
		/// recipient line aborts SendMessage or is only kept through SetPendingError. The defaults
		/// make ranks 0 and 1 fatal and rank 2 non-fatal.
		/// </summary>
		private bool failOnToError;

		private bool failOnCcError;

		private bool failOnBccError;

		/// <summary>
		/// SendMessage requires this to be non-empty. It is the envelope sender unless returnPath
		/// is set, and it is merged into generated and user-set message ids.
		/// </summary>
		private string sender;
		private string replyTo;
		private string subject;
		/// <summary>
		/// Raw header text stored by StoreCurrentPath. If it starts with a line break,
		/// SetAutoReceive uses the rest as the whole header block; otherwise it is appended after
		/// the generated lines.
		/// </summary>
		private string otherHeaders;
		/// <summary>
		/// Source text for messageBytes. SetContentBase64 sets it and clears messageBytes, so
		/// NotifyReadyToSend encodes it again on next use.
		/// </summary>
		private string messageText;
		/// <summary>
		/// Name sent with the greeting. When empty, OpenSession asks NetworkHelpers.GetHostName
		/// instead.
		/// </summary>
		private string localHostName;
		/// <summary>
		/// Line sent by command 10 right after the session opens; SetStatusMessage stores it.
		/// </summary>
		private string pendingCommand;
		private string userName;
		private string password;

		/// <summary>
		/// When non-empty, replaces sender in the envelope sender line only, not in the header
		/// block.
		/// </summary>
		private string returnPath;

		/// <summary>
		/// While not null, WriteOutput writes lines into this file and reads no replies, and
		/// Execute skips OpenSession for the message-sending commands.
		/// </summary>
		private FileWriteStream queueFile;

		/// <summary>
		/// After a successful replay, SendQueuedFile renames the file with the 313356 suffix
		/// instead of deleting it.
		/// </summary>
		private bool archiveSent;

		/// <summary>
		/// Null means the bytes must be encoded from messageText on the next NotifyReadyToSend.
		/// </summary>
		private byte[] messageBytes;

		private string extraHeader1Value;
		private string extraHeader2Value;
		/// <summary>
		/// This and the two fields below take 1, 2 or 3 to pick one of three fixed header lines
		/// each; any other value adds no line.
		/// </summary>
		private int priority;
		private int sensitivity;
		private int importance;

		private ISmtpEngine engine;

		/// <summary>
		/// When equal to the lookup 8606 value set by the constructor, the date is generated; any
		/// other text is used verbatim, and empty text suppresses the date line.
		/// </summary>
		private string dateSetting;
		/// <summary>
		/// Filled only by SetAutoReceive(true), so later calls with false reuse the same stamp.
		/// </summary>
		private string generatedDate;

		private string messageIdSetting;
		private string generatedMessageId;

		/// <summary>
		/// Lets SendMessage proceed when no recipient has rank 0.
		/// </summary>
		private bool allowNoPrimaryRecipient;

		/// <summary>
		/// ScopedKey rows. SetArg0, SetArg1 and SetArg2 load them through SegmentReader with column
		/// 0, 1 or 2, and SendMessage treats rank 0 as primary.
		/// </summary>
		private ExtendedArrayList recipients;

		/// <summary>
		/// Cached result of the last SetAutoReceive. OpenFile and WaitRemaining rebuild it before
		/// returning it.
		/// </summary>
		private ExtendedArrayList headerList;

		private string headerText;

		public SmtpSession(object owner, object context) : base(owner, context) {
			currentCommand = 0;
			lineWidth = 72;
			tryExtendedHello = true;
			failOnToError = true;
			failOnCcError = true;
			failOnBccError = false;
			sender = "";
			replyTo = "";
			subject = "";
			otherHeaders = "";
			messageText = "";
			localHostName = "";
			pendingCommand = "";
			userName = "";
			password = "";
			returnPath = "";
			queueFile = null;
			archiveSent = false;
			messageBytes = IEngineAccess.EmptyBytes;
			extraHeader1Value = IEngineAccess.EmptyString;
			extraHeader2Value = IEngineAccess.EmptyString;
			priority = 0;
			sensitivity = 0;
			importance = 0;
			engine = null;
			dateSetting = StringTable.StringLookup.Get(8606);
			generatedDate = IEngineAccess.EmptyString;
			messageIdSetting = StringTable.StringLookup.Get(8606);
			generatedMessageId = IEngineAccess.EmptyString;
			allowNoPrimaryRecipient = false;
			recipients = new ExtendedArrayList();
			headerList = new ExtendedArrayList();
			headerText = IEngineAccess.EmptyString;

			// Without an ISmtpEngine owner every event override below does nothing.
			if (owner is ISmtpEngine)
				engine = (ISmtpEngine) owner;

			SetInitialPayload(IEngineAccess.CrLfBytes);

			// A ProtocolException from these setters is swallowed, so construction goes on with
			// whatever values the base kept.
			try {
				SetProtocolBuffer(4096);
				SetProtocolLength(262144);
				SetProxyPort(25);
			} catch (ProtocolException) {
			}

			// Resets the per-message fields and recipients the same way command 4 does.
			ResetState8();

			return;
		}

		public override void SetMode(int mode){
			// Mode 6 turns on UseEncryption before the base sees the mode; OpenSession also has
			// its own branch for mode 6.
			if (mode == 6)
				UseEncryption = true;

			base.SetMode(mode);

			return;
		}

		/// <summary>
		/// For each recognized option name, a flag query returns the current value as text and
		/// anything else stores the value and returns an empty string. Unknown names go to the
		/// base. Example: a query on the lookup 312892 option returns "False" by default, since
		/// appending a bool to a string uses bool.ToString.
		/// </summary>
		protected internal override string ProcessCommand(OptionSpec option){
			if (option.MatchesName(StringTable.StringLookup.Get(312892)))
				if (option.IsFlag()){
					return IEngineAccess.EmptyString + archiveSent;
				}else
					archiveSent = option.IsTruthy();
			else if (option.MatchesName(StringTable.StringLookup.Get(312914)))
				if (option.IsFlag()){
					return IEngineAccess.EmptyString + GetLineWidth();
				}else
					SetLineWidth(option.ValueAsInt());
			else if (option.MatchesName(StringTable.StringLookup.Get(312948)))
				if (option.IsFlag()){
					return IEngineAccess.EmptyString + WaitForDrain();
				}else
					SetPendingWrite(option.IsTruthy());
			else if (option.MatchesName(StringTable.StringLookup.Get(312976)))
				if (option.IsFlag()){
					return IEngineAccess.EmptyString + GetLoginName();
				}else
					SetLoginName(option.GetValue());
			else if (option.MatchesName(StringTable.StringLookup.Get(312990)))
				if (option.IsFlag()){
					return IEngineAccess.EmptyString + failOnBccError;
				}else
					failOnBccError = option.IsTruthy();
			else if (option.MatchesName(StringTable.StringLookup.Get(313024)))
				if (option.IsFlag()){
					return IEngineAccess.EmptyString + failOnToError;
				}else
					failOnToError = option.IsTruthy();
			else if (option.MatchesName(StringTable.StringLookup.Get(313056)))
				if (option.IsFlag()){
					return IEngineAccess.EmptyString + failOnCcError;
				}else
					failOnCcError = option.IsTruthy();
			else if (option.MatchesName(StringTable.StringLookup.Get(313088)))
				if (option.IsFlag()){
					return GetCurrentPath();
				}else
					SetCurrentPath(option.GetRawValue());
			else if (option.MatchesName(StringTable.StringLookup.Get(313116)))
				if (option.IsFlag())
					return GetPrefix();
				else
					SetPattern(option.GetRawValue());
			else
				return base.ProcessCommand(option);

			return IEngineAccess.EmptyString;
		}

		public void Connect(){
			// Command 1 sets stayConnected in Execute, so the session opened here stays open for
			// later commands.
			Execute(1);
		}

		public void CaptureStartTicks(){
			Execute(2);
		}

		/// <summary>
		/// Replaces every recipient with one entry built from value. Command 5 then sends the
		/// folded line and passes each 2xx reply text to OnExpand.
		/// </summary>
		public void ListFolder(string value) {
			recipients.Clear();
			recipients.Add(new ScopedKey("" , value, "" , 0));

			Execute(5);

			return;
		}

		/// <summary>
		/// Resolves the folder, fails with 202 if it does not exist, and returns without connecting
		/// when SuffixValidator leaves no entries. One session serves all files and is closed in
		/// finally even if a file fails. OpenSession is called directly here, not through Execute,
		/// so currentCommand stays unchanged.
		/// </summary>
		public void PutFiles(string path) {
			FileHandle folder = new FileHandle(path);
			path = folder.GetPathOrOriginal();

			if (!folder.ExistsAsFileOrDirectory()) {
				string message = StringTable.StringLookup.Get(313140) + path + StringTable.StringLookup.Get(285300);
				throw new ProtocolException(202, message);
			}

			string[] files = folder.ListEntries(new SuffixValidator());

			if (files.Length == 0)
				return;

			try {
				OpenSession();
				for (int i = 0; i < files.Length; i++)
					SendQueuedFile(path, files[i]);
			} finally {
				CloseSession();
				GetOutputPath();
			}

			return;
		}

		/// <summary>
		/// Replays one queue file. It first renames the file with the 313194 suffix, then sends its
		/// leading lines one by one and streams the rest as raw data. Finally it deletes or
		/// archives the file on success, or renames it with the 313438 suffix on failure.
		/// </summary>
		private void SendQueuedFile(string folder, string fileName) {
			GetProtocolRetry();

			if (!folder.EndsWith(FileHandle.DirectorySeparator()))
				folder = folder + FileHandle.DirectorySeparator();

			string filePath = folder + fileName;
			// basePath is the path up to the last occurrence of the lookup 2440 text; each rename
			// below appends its own suffix to it.
			string basePath = StringUtil.SubstringRange(filePath, 0, filePath.LastIndexOf(StringTable.StringLookup.Get(2440)));

			FileHandle file = null;
			LocalFileStream input = null;
			bool sent = false;

			try {
				file = new FileHandle(filePath);

				// If this rename fails, file still points at the original path, so the finally
				// block tries to move that original to the failure suffix.
				if (!file.MoveTo(new FileHandle(basePath + StringTable.StringLookup.Get(313194))))
					throw new ProtocolException(306, StringTable.StringLookup.Get(313214) + basePath + StringTable.StringLookup.Get(313264));

				file = new FileHandle(basePath + StringTable.StringLookup.Get(313194));
				input = new LocalFileStream(file.GetPathOrOriginal(), StringTable.StringLookup.Get(27554));

				// Queue files are written without this opening line (SendMessage skips it when
				// queueFile is set), so it is sent here before the recorded lines.
				Log(StringTable.StringLookup.Get(313288));

				string line = "";
				// Stops at an empty line or after sending the lookup 313300 line, which
				// SendMessage writes right before the header block; everything after it is sent as
				// data.
				while ((line = input.ReadLine()).Length > 0) {
					Log(line);

					if (line.Equals(StringTable.StringLookup.Get(313300)))
						break;
				}

				byte[] buffer;
				// The chunk size follows the protocol length (262144 from the constructor), with
				// 65536 used when that is 0.
				if (base.GetProtocolLength() != 0)
					buffer = new byte[base.GetProtocolLength()];
				else
					buffer = new byte[65536];

				int bytesRead = 0;
				OnStatus(0);
				while ((bytesRead = input.Read(buffer, 0, buffer.Length)) > 0) {
					WriteBlock(buffer, 0, bytesRead, 2);
				}

				OnFinished(0);

				// With a null command no trail event fires, but the reply loop in WriteOutput
				// still runs.
				Log(null);

				sent = true;
			} catch (System.IO.IOException) {
				// Any IOException while replaying becomes error 305, and sent stays false so the
				// file is moved to the failure name.
				throw new ProtocolException(305, StringTable.StringLookup.Get(313312));
			} finally {
				try {
					if (input != null)
						input.Close();
				} catch (System.IO.IOException) {}

				if (sent) {
					if (archiveSent) {
						if (!file.MoveTo(new FileHandle(basePath + StringTable.StringLookup.Get(313356))))
							throw new ProtocolException(306, StringTable.StringLookup.Get(313214) + basePath + StringTable.StringLookup.Get(313370));
					}
					else {
						if (!file.DeleteEntry())
							throw new ProtocolException(304, StringTable.StringLookup.Get(313388) + basePath + StringTable.StringLookup.Get(313264));
					}
				}
				else {
					if (!(file.MoveTo(new FileHandle(basePath + StringTable.StringLookup.Get(313438)))))
						throw new ProtocolException(306, StringTable.StringLookup.Get(313214) + basePath + StringTable.StringLookup.Get(313456));
				}
			}

			return;
		}

		/// <summary>
		/// Creates a temp file in folder and runs Reset while it is the queue file, so the message
		/// lines are written to disk with no network traffic. The file is closed in finally. It is
		/// then renamed with the 313478 suffix, and each failed rename retries under the stem plus
		/// the lookup 6380 text and a counter 0, 1, 2 and so on, up to about 10000 tries.
		/// </summary>
		public string GetUniqueFileName(string folder) {
			FileHandle file = null;
			file = FileHandle.CreateTempFileIn(folder);

			string path = file.GetPathOrOriginal();

			try {
				OpenQueueFile(path);
				Reset();
			} finally {
				CloseQueueFile();
			}

			string basePath = StringUtil.SubstringRange(path, 0, path.LastIndexOf(StringTable.StringLookup.Get(2440)));
			for (int i=0; !file.MoveTo(new FileHandle(basePath + StringTable.StringLookup.Get(313478))) && i < 10000; basePath = StringUtil.SubstringRange(path, 0, path.LastIndexOf(StringTable.StringLookup.Get(2440))) + StringTable.StringLookup.Get(6380) + (i++));

			return file.GetPathOrOriginal();
		}

		public void GetInitialPayload(){
			// Command 4 only runs ResetState8; it opens no session.
			Execute(4);
		}

		public virtual void Reset(){
			// Command 3 builds fresh headers and sends the message led by the lookup 314412 text;
			// commands 7, 8 and 9 below do the same with other leading texts.
			Execute(3);
		}

		public void CloseQuietly(){
			Execute(7);
		}

		public void IsPumpDisabled(){
			Execute(9);
		}

		public void WaitBriefly(){
			Execute(8);
		}

		/// <summary>
		/// After command 6 sends its line, SendVerify replaces recipients again with an entry built
		/// from the last reply line.
		/// </summary>
		public void RunCommand(string value) {
			recipients.Clear();
			recipients.Add(new ScopedKey("" , value, "" , 0));

			Execute(6);

			return;
		}

		public void ReportFailure(StreamWrapper stream){
			SetInputStream(stream);

			// With a stream set, InputPath is cleared.
			if (InputStream != null)
				InputPath = IEngineAccess.EmptyString;

			return;
		}

		/// <summary>
		/// Sends one line over the channel and waits for its final reply.
		/// </summary>
		internal void Log(string command){
			WriteOutput(command, null);

			return;
		}

		/// <summary>
		/// With an output file the line is written there and no reply is read; otherwise the line
		/// is sent and replies are read until the reply is final. Each reply line is reported with
		/// OnError(1) before it is checked.
		/// </summary>
		internal void WriteOutput(string command, FileWriteStream output){
			if (command != null)
				OnError(0, command);
			if (output != null) {
				try {
					output.Write(StringUtil.EncodeDefault(command + IEngineAccess.LineBreak));
				} catch (System.IO.IOException e) {
					throw new ProtocolException(304, e.Message);
				}
			}
			else {
				SendCommand(command, IEngineAccess.LineBreak);

				bool failed = false;
				while (true) {
					OnError(1, CurrentLine);
					int length = CurrentLine.Length;

					if (length > 0) {
						// A 1xx line keeps reading. A 2xx line with '-' at index 3, such as
						// "250-X", is a continuation and keeps reading, while "250 X" returns. A
						// 3xx line returns. Any other first digit, or an empty line, throws 161
						// with the line text.
						switch (CurrentLine[0]) {
							case '1' :
								break;

							case '2' :
								if (length > 3) {
									// Only during command 5 is the text after the four-character
									// code passed to OnExpand, including continuation lines.
									if (currentCommand == 5)
										OnExpand(StringUtil.SubstringFrom(CurrentLine, 4));

									if (CurrentLine[3] == '-')
										break;
								}

								return;

							case '3' :
								return;

							default :
								failed = true;
								break;
						}
					}
					else
						failed = true;

					if (failed)
						throw new ProtocolException(161, StringTable.StringLookup.Get(313496) + CurrentLine + StringTable.StringLookup.Get(2440));

					// Called before the loop reads CurrentLine again for the next reply line.
					ProcessPending();
				}
			}

			return;
		}

		private string ExtractAddress(string address) {
			int start = address.IndexOf('<') + 1;
			int end = address.IndexOf('>');

			if (end == -1)
				end = address.Length;
			if (end - start > 256)
				end = start + 256;

			return StringUtil.SubstringRange(address, start, end);
		}

		private ExtendedArrayList ParseHeaderList(string text) {
			ExtendedArrayList list = new ExtendedArrayList();
			HeaderFieldList.ParseHeaders(list, text);

			return list;
		}

		/// <summary>
		/// Rebuilds the header block without generating a new date or message id, then returns the
		/// parsed list.
		/// </summary>
		public ExtendedArrayList WaitRemaining() {
			SetAutoReceive(false);

			return headerList;
		}

		/// <summary>
		/// Like WaitRemaining but returns the text. SendMessage calls it right after
		/// SendWithCommand's SetAutoReceive(true), so it reuses the date and id generated there.
		/// </summary>
		public string OpenFile() {
			SetAutoReceive(false);

			return headerText;
		}

		/// <summary>
		/// Builds the header block into headerText and headerList. When generate is true, fresh
		/// date and message id values replace the stored ones; when false, the last generated ones
		/// are reused.
		/// </summary>
		public void SetAutoReceive(bool generate) {
			if (GetCurrentPath().StartsWith(IEngineAccess.LineBreak)) {
				// Substring(2) assumes the leading line break is two characters.
				headerText = GetCurrentPath().Substring(2);
				headerList = ParseHeaderList(headerText);
			} else {
				TextBuffer text = new TextBuffer();

				// Rank-0 recipients come first. Rank-2 values from GetArg2 are never written into
				// the header block; they only get recipient lines in SendMessage.
				string to = GetArg0();
				if (to.Length > 0)
					text.Append(Codec.FoldPrefixed(StringTable.StringLookup.Get(244262), to, lineWidth) + IEngineAccess.LineBreak);
				if (sender.Length > 0)
					text.Append(Codec.FoldPrefixed(StringTable.StringLookup.Get(244274), sender, lineWidth) + IEngineAccess.LineBreak);
				if (Codec.GetMailerName().Length > 0) {
					int i = GetCurrentPath().ToLower().IndexOf(StringTable.StringLookup.Get(313542));
					// The mailer line is skipped when otherHeaders already has the lookup 313542
					// text at a line start. Example: found at index 10 with a line break at 8, 8 +
					// 2 equals 10, so no line is added. A match at index 0 also skips it.
					if (i == -1 || (i > 0 && GetCurrentPath().LastIndexOf(IEngineAccess.LineBreak, i) + 2 != i))
						text.Append(Codec.Fold(StringTable.StringLookup.Get(313572) + Codec.GetMailerName(), lineWidth) + IEngineAccess.LineBreak);
				}

				if (subject.Length > 0)
					text.Append(Codec.FoldPrefixed(StringTable.StringLookup.Get(244290), subject, lineWidth) + IEngineAccess.LineBreak);
				if (replyTo.Length > 0)
					text.Append(Codec.FoldPrefixed(StringTable.StringLookup.Get(313644), replyTo, lineWidth) + IEngineAccess.LineBreak);

				string date = IEngineAccess.EmptyString;
				// A date is generated or reused only while the setting still holds the lookup 8606
				// value; if nothing has been generated yet, no date line is written.
				if (dateSetting.Equals(StringTable.StringLookup.Get(8606))) {
					if (generate)
						generatedDate = DateValue.NowStamp();
					if (generatedDate.Length > 0)
						date = generatedDate;
				}
				else
					date = dateSetting;

				if (date.Length > 0)
					text.Append(Codec.Fold(StringTable.StringLookup.Get(244312) + date, lineWidth) + IEngineAccess.LineBreak);

				string messageId = IEngineAccess.EmptyString;
				// Same rule as the date. The generated id merges a key for this object with sender
				// between the 19518 and 19524 texts.
				if (messageIdSetting.Equals(StringTable.StringLookup.Get(8606))) {
					if (generate)
						generatedMessageId = StringTable.StringLookup.Get(19518) + KeyFactory.MergeSegment(KeyFactory.BuildKey(this), sender) + StringTable.StringLookup.Get(19524);
					if (generatedMessageId.Length > 0)
						messageId = generatedMessageId;
				}
				else
					messageId = messageIdSetting;

				if (messageId.Length > 0)
					text.Append(Codec.Fold(StringTable.StringLookup.Get(313668) + messageId, lineWidth) + IEngineAccess.LineBreak);

				string cc = GetArg1();
				if (cc.Length > 0)
					text.Append(Codec.FoldPrefixed(StringTable.StringLookup.Get(313696), cc, lineWidth) + IEngineAccess.LineBreak);
				// These two values are appended without folding.
				if (extraHeader1Value.Length > 0)
					text.Append(StringTable.StringLookup.Get(313708) + extraHeader1Value + IEngineAccess.LineBreak);
				if (extraHeader2Value.Length > 0)
					text.Append(StringTable.StringLookup.Get(313750) + extraHeader2Value + IEngineAccess.LineBreak);
				switch (priority) {
					case (1) :
						text.Append(StringTable.StringLookup.Get(313812) + IEngineAccess.LineBreak);
						break;
					case (2) :
						text.Append(StringTable.StringLookup.Get(313848) + IEngineAccess.LineBreak);
						break;
					case (3) :
						text.Append(StringTable.StringLookup.Get(313884) + IEngineAccess.LineBreak);
						break;
				}
				switch (sensitivity) {
					case (1) :
						text.Append(StringTable.StringLookup.Get(313928) + IEngineAccess.LineBreak);
						break;
					case (2) :
						text.Append(StringTable.StringLookup.Get(313964) + IEngineAccess.LineBreak);
						break;
					case (3) :
						text.Append(StringTable.StringLookup.Get(314004) + IEngineAccess.LineBreak);
						break;
				}
				switch (importance) {
					case (1) :
						text.Append(StringTable.StringLookup.Get(314038) + IEngineAccess.LineBreak);
						break;
					case (2) :
						text.Append(StringTable.StringLookup.Get(314084) + IEngineAccess.LineBreak);
						break;
					case (3) :
						text.Append(StringTable.StringLookup.Get(314128) + IEngineAccess.LineBreak);
						break;
				}
				// otherHeaders goes in last, as given, with no line break added.
				if (GetCurrentPath().Length > 0)
					text.Append(GetCurrentPath());

				headerText = text.ToText();
				headerList = ParseHeaderList(headerText);
			}

			return;
		}

		/// <summary>
		/// Requires a non-empty sender (error 164) and either a rank-0 recipient or
		/// allowNoPrimaryRecipient (error 165). It then writes the sender line, one line per
		/// recipient, the lookup 313300 line, the header block and a blank line, the body plus any
		/// file from InputPath, and a closing line.
		/// </summary>
		private void SendMessage(string command) {
			if (sender.Length == 0)
				throw new ProtocolException(164, StringTable.StringLookup.Get(314198));

			bool hasPrimary = false;
			for (int i = 0; i < recipients.GetCount(); i++) {
				// GetArgument also replaces null list slots with empty ScopedKey entries as it
				// checks them.
				if (GetArgument(i).GetRank() == 0) {
					hasPrimary = true;
					break;
				}
			}

			if (!(hasPrimary || allowNoPrimaryRecipient))
				throw new ProtocolException(165, StringTable.StringLookup.Get(314264));

			if (queueFile == null)
				Log(StringTable.StringLookup.Get(313288));

			string from = (returnPath.Length > 0) ? returnPath : sender;
			WriteOutput(command + StringTable.StringLookup.Get(314332) + ExtractAddress(from) + StringTable.StringLookup.Get(19524), queueFile);

			for (int i = 0; i < recipients.GetCount(); i++) {
				ScopedKey recipient = GetArgument(i);
				// Entries with an empty key are skipped without error.
				if (recipient.GetKey().Length == 0)
					continue;

				try {
					// A non-empty alias is appended after the lookup 6374 separator.
					string options = (recipient.GetAlias().Length > 0) ? StringTable.StringLookup.Get(6374) + recipient.GetAlias() : "";
					WriteOutput(StringTable.StringLookup.Get(314352) + recipient.GetKey() + StringTable.StringLookup.Get(19524) + options, queueFile);
				} catch (ProtocolException e) {
					int rank = recipient.GetRank();
					bool fatal;
					// Example: rank 0 with failOnToError false is recorded and skipped, rank 2 is
					// fatal only when failOnBccError is true, and ranks outside 0 to 2 are always
					// fatal. A recorded error is thrown by Execute after the message finishes.
					if ((rank == 0 && !failOnToError) || (rank == 1 && !failOnCcError))
						fatal = false;
					else if (rank == 2)
						fatal = failOnBccError;
					else
						fatal = true;

					if (!fatal)
						SetPendingError(e);
					else
						throw;
				}
			}

			WriteOutput(StringTable.StringLookup.Get(313300), queueFile);
			SendStringToStream(OpenFile() + IEngineAccess.LineBreak, queueFile);

			byte[] body = NotifyReadyToSend();
			// Example: a 100-byte body with no attached file gives a total of 100, so only the
			// wrapped body is written. A total of 0 skips the progress events and the data
			// entirely.
			long attachedSize = ConnectAndWait();
			long totalSize = attachedSize + body.Length;

			if (totalSize != 0L) {
				// Segment 0 carries the progress total that OnDataBlock reports against.
				Segments[0].TotalSize = totalSize;
				ReceivedBytes = 0L;
				OnStatus(0);

				GrowableByteBuffer buffer = new GrowableByteBuffer().SetBytes(body);
				WriteToStream(MimeHeaderEncoder.WrapLines(buffer).ToArray(), 2, queueFile);

				if (attachedSize != 0L)
					TransferFile(InputPath, 2, 1, false, queueFile);

				OnFinished(0);
			}

			SendStringToStream(IEngineAccess.LineBreak, queueFile);
			// On the network path this waits for the reply after the data.
			WriteOutput(StringTable.StringLookup.Get(2440), queueFile);

			return;
		}

		private void SendWithCommand(int command)
		{
			// Runs for every code, so each send regenerates the date and message id; codes other
			// than 3, 7, 8 and 9 do nothing further.
			SetAutoReceive(true);
			switch (command)
			{
				case 3:
					SendMessage(StringTable.StringLookup.Get(314412));
					break;

				case 7:
					SendMessage(StringTable.StringLookup.Get(314388));
					break;

				case 8:
					SendMessage(StringTable.StringLookup.Get(314376));
					break;

				case 9:
					SendMessage(StringTable.StringLookup.Get(314400));
					break;
			}
			return ;
		}

		private void SendExpand()
		{
			Log(Codec.FoldPrefixed(StringTable.StringLookup.Get(314424), GetArg0(), lineWidth));
			return ;
		}

		private void SendVerify()
		{
			Log(Codec.FoldPrefixed(StringTable.StringLookup.Get(314438), GetArg0(), lineWidth));
			recipients.Clear();
			// The final reply line becomes the only recipient entry.
			recipients.Add(new ScopedKey("" , CurrentLine, "" , 0));
			return ;
		}

		/// <summary>
		/// Clears the per-message fields, the date and id settings and the recipients. Login
		/// values, localHostName, lineWidth and the fail flags are kept.
		/// </summary>
		protected internal virtual void ResetState8()
		{
			generatedMessageId = generatedDate = returnPath = extraHeader1Value = extraHeader2Value = IEngineAccess.EmptyString;
			InputPath = IEngineAccess.EmptyString;
			messageText = otherHeaders = subject = replyTo = sender = IEngineAccess.EmptyString;
			messageIdSetting = dateSetting = StringTable.StringLookup.Get(8606);
			priority = sensitivity = importance = 0;
			recipients.Clear();
			return ;
		}

		private void OpenSession() {

			// Returns early when ResetState() reports true, the same check Execute and
			// CloseSession use to treat the session as already open.
			if (ResetState())
				return;

			string hostName = localHostName;
			if (localHostName.Length == 0)
				hostName = NetworkHelpers.GetHostName();

			OnError(2, StringTable.StringLookup.Get(314452));

			GetOutputPath();

			try {
				// Reads the first reply before any greeting is sent.
				Log(null);

				bool useHello = true;

				if (tryExtendedHello)
				{
					try
					{
						Log(StringTable.StringLookup.Get(314508) + hostName);
						// Only reached when the greeting got a 2xx or 3xx reply, since WriteOutput
						// throws on any other.
						useHello = false;
					} catch (ProtocolException) {
					}
				}

				if (useHello) {
					Log(StringTable.StringLookup.Get(314522) + hostName);
				}

				AldeRexnsferStream encoder = new AldeRexnsferStream(null, SyncRoot);

				encoder.mode = 1;

				// Mode 0 logs in only when both user name and password are set. Each value is
				// encoded by AldeRexnsferStream and sent as its own reply line.
				switch (Mode) {
					case 0 :
						if (userName.Length > 0 &&
							password.Length > 0) {

							Log(StringTable.StringLookup.Get(314536));
							encoder.SetOutputBytes(StringUtil.EncodeDefault(userName));
							encoder.Run(2);
							Log(StringUtil.DecodePlatformBytes(encoder.GetInputBytes()));

							encoder.SetOutputBytes(StringUtil.EncodeDefault(password));
							encoder.Run(2);
							Log(StringUtil.DecodePlatformBytes(encoder.GetInputBytes()));
						}
						break;
					case 1 :
						Log(StringTable.StringLookup.Get(314560));
						// The challenge is the text after the first lookup 6374 separator in the
						// last reply.
						string challenge = StringUtil.SubstringFrom(CurrentLine, CurrentLine.IndexOf(StringTable.StringLookup.Get(6374)) + 1);
						string response = StringUtil.DecodePlatformBytes(ComputeSignature(StringUtil.EncodeDefault(challenge), userName, password));
						Log(response);
						break;
					case 2 :
						Log(StringTable.StringLookup.Get(314590) + EncryptCredentials(StringTable.StringLookup.Get(288620), userName, password, GetProxyHost(), ""));
						// Unlike modes 1 and 6, the substring here keeps the separator itself.
						Log(EncryptCredentials(StringTable.StringLookup.Get(288620), userName, password, GetProxyHost(), StringUtil.SubstringFrom(CurrentLine, CurrentLine.IndexOf(StringTable.StringLookup.Get(6374)))));
						break;
					case 6 :
						string realm = ((ProxySocketClient) this).GetAttempts();
						// A missing realm falls back to the lookup 314614 text followed by the
						// proxy host.
						if (realm == null || realm.Length == 0)
							realm = StringTable.StringLookup.Get(314614) + GetProxyHost();

						Log(StringTable.StringLookup.Get(314628) + EncryptCredentials(StringTable.StringLookup.Get(314656), userName, password, realm, ""));

						Log(BuildCommand(StringUtil.SubstringFrom(CurrentLine, CurrentLine.IndexOf(StringTable.StringLookup.Get(6374)) + 1), userName));
						break;
				}
			}
			catch (ProtocolException) {
				// Closes what was opened so far before rethrowing, so a failed login does not
				// leave the session open.
				CloseSession();
				throw;
			}

			return;
		}

		/// <summary>
		/// Acts only when ResetState() reports an open session. The closing line and
		/// SetActive3(false) each swallow every exception, so this method never throws.
		/// </summary>
		private void CloseSession() {

			if (ResetState())
			{
				try {
					OnError(2, StringTable.StringLookup.Get(314676));
					Log(StringTable.StringLookup.Get(314758));
				} catch (System.Exception) {
				}

				try {
					SetActive3(false);
				} catch (System.Exception) {
				}
			}
			return;
		}

		internal void GetProtocolRetry(){
			// Called at the start of Execute and before each replayed file.
			GetActive();

			return;
		}

		public bool GetProtocolBuffer(){
			// True while no Execute command is running.
			return currentCommand == 0;
		}

		protected internal void Execute(int command) {
			// Command 0 runs the base ReportFailure() and skips the lock and the busy check.
			if (command == 0) {
				ReportFailure();
				return;
			}

			lock (SyncRoot) {
				// A second command while one runs fails with 166 instead of waiting.
				if (currentCommand != 0)
					throw new ProtocolException(166, StringTable.StringLookup.Get(309594));

				GetProtocolRetry();

				currentCommand = command;
			}

			// Worked out before the command runs. Example: command 3 on a closed session opens,
			// sends, and closes afterwards, while after Connect the session stays open.
			bool stayConnected = ResetState() || command == 1;

			try {
				switch (command) {
				case 1:
					OpenSession();
					break;

				case 2:
					CloseSession();
					break;

				case 3:
				case 7:
				case 8:
				case 9:
					if (queueFile == null)
						OpenSession();

					SendWithCommand(command);

					break;

				case 4:
					ResetState8();
					break;

				case 5:
					OpenSession();
					SendExpand();
					break;

				case 6:
					OpenSession();
					SendVerify();
					break;

				case 10:
					OpenSession();
					if (pendingCommand.Length > 0)
						Log(pendingCommand);
					break;
				}
			} finally {
				// Read before CloseSession so an error recorded during the command is not lost. If
				// the try block threw too, this throw replaces that exception.
				ProtocolException error = PendingError;

				if (!stayConnected)
					CloseSession();

				lock (SyncRoot) {
					try {
						if (error != null) {
							// Code 201 also deactivates the channel before the error is thrown.
							if (error.GetErrorCode() == 201)
								SetActive3(false);

							throw error;
						}
					} finally {
						// Reset even when an error is thrown, so the next command can start.
						currentCommand = 0;
					}
				}

				GetOutputPath();
			}

			return;
		}

		/// <summary>
		/// EnsureArgument throws 202 for an index outside the list and fills a null slot with an
		/// empty ScopedKey before it is cast.
		/// </summary>
		public ScopedKey GetArgument(int index) {
			EnsureArgument(index);
			return (ScopedKey) recipients.GetAt(index);
		}

		internal void EnsureArgument(int index) {
			if (!(index >= 0 && index < recipients.GetCount()))
				throw new ProtocolException(202, StringTable.StringLookup.Get(314770));

			if (recipients.GetAt(index) == null)
				recipients.SetAt(new ScopedKey(), index);
		}

		public ExtendedArrayList GetProtocolLength() {
			// Returns the recipients list object itself, so changes made through it affect the
			// next send.
			return recipients;
		}

		public void SetSourceDir(string value){
			userName = (value == null) ? IEngineAccess.EmptyString : value;
		}

		public string GetProtocolPosition() {
			return userName;
		}

		public void SetTargetDir(string value) {
			password = (value == null) ? IEngineAccess.EmptyString : value;
		}

		public string GetTargetDir() {
			return password;
		}

		public string GetDestination() {
			return GetProxyHost();
		}

		/// <summary>
		/// Sets the proxy host; a ProtocolException from it passes to the caller.
		/// </summary>
		public void SetFolder(string value) {
			try {
				SetProxyHost(value);
			} catch (ProtocolException e) {
				throw e;
			}
		}

		public int GetAttempt() {
			return GetProxyPort();
		}

		public void LogNumber(int value) {
			SetProxyPort(value);
		}

		public string GetHostName() {
			return sender;
		}

		public void SetHostName(string value) {
			sender = (value == null) ? IEngineAccess.EmptyString : value;
		}

		public void SetArg0(string value) {
			// Null loads as an empty string. The rows for the other columns are managed by
			// SegmentReader.
			SegmentReader.LoadRows(recipients, (value == null) ? "" : value, 0);
		}

		public string GetArg0() {
			return SegmentReader.JoinColumnValues(recipients, 0);
		}

		public void SetArg1(string value) {
			SegmentReader.LoadRows(recipients, (value == null) ? "" : value, 1);
		}

		public string GetArg1() {
			return SegmentReader.JoinColumnValues(recipients, 1);
		}

		public void SetArg2(string value) {
			SegmentReader.LoadRows(recipients, (value == null) ? "" : value, 2);
		}

		public string GetArg2() {
			return SegmentReader.JoinColumnValues(recipients, 2);
		}

		public string GetPrefix() {
			return returnPath;
		}

		public void SetPattern(string value) {
			returnPath = StringUtil.StringOrEmpty(value);
		}

		public string GetLocalName() {
			return replyTo;
		}

		public void SetServerAddress(string value) {
			replyTo = (value == null) ? IEngineAccess.EmptyString : value;
		}

		public string GetPrimaryDevice() {
			// With the date setting still at the lookup 8606 value, returns the last generated
			// date, or that value if none was generated; otherwise returns the setting.
			return (dateSetting.Equals(StringTable.StringLookup.Get(8606))) ? generatedDate.Length > 0 ? generatedDate : dateSetting : dateSetting ;
		}

		public void SetPrimaryDevice(string value) {
			// Stored verbatim, so an empty value suppresses the date line.
			dateSetting = (value == null) ? IEngineAccess.EmptyString : value ;
		}

		public string GetServerPath() {
			return subject;
		}

		public void SetServerPath(string value) {
			subject = (value == null) ? IEngineAccess.EmptyString : value;
		}

		public virtual string GetCurrentPath() {
			// SetAutoReceive reads the raw header text through this virtual method.
			return otherHeaders;
		}

		public void SetCurrentPath(string value) {
			StoreCurrentPath(value);
		}

		protected internal void StoreCurrentPath(string value)
		{
			// ProtocolChannel.ExtractHost is applied before storing, so the value read back may
			// differ from the one given.
			otherHeaders = ProtocolChannel.ExtractHost(value) ;
		}

		/// <summary>
		/// Encodes messageText only when messageBytes is null; an encoding failure gives an empty
		/// body instead of an error.
		/// </summary>
		public byte[] NotifyReadyToSend() {
			if (messageBytes == null) {
				try {
					messageBytes = Codec.EncodeToBytes(messageText);
				} catch (ProtocolException) {
					messageBytes = IEngineAccess.EmptyBytes ;
				}
			}

			return messageBytes;
		}

		public void SetContentBytes(byte[] value) {
			// messageText is left as is. Passing null makes the next NotifyReadyToSend encode
			// messageText again.
			messageBytes = value;
		}

		public string GetContentBase64() {
			return StringUtil.DecodePlatformBytes(NotifyReadyToSend());
		}

		public void SetContentBase64(string value) {
			messageText = (value == null) ?  IEngineAccess.EmptyString : value;
			messageBytes = null;
			return;
		}

		public string GetLoginName() {
			return localHostName;
		}

		public void SetLoginName(string value) {
			localHostName = (value == null) ? IEngineAccess.EmptyString : value;
		}

		public bool WaitForDrain() {
			return allowNoPrimaryRecipient;
		}

		public void SetPendingWrite(bool value) {
			allowNoPrimaryRecipient = value ;
		}

		public int GetLineWidth() {
			return lineWidth;
		}

		public void SetLineWidth(int value) {
			// Example: -5 is stored as 0.
			lineWidth = (value <= 0) ? 0 : value ;
		}

		public void SetStatusMessage(string value) {
			pendingCommand = (value == null) ?  IEngineAccess.EmptyString : value;
			// Runs command 10 at once: it opens a session and sends the line only if it is
			// non-empty.
			Execute(10);
			return;
		}

		public bool IsRetryEnabled() {
			return tryExtendedHello;
		}

		public void SetRetryEnabled(bool value) {
			tryExtendedHello = value ;
		}

		private void OpenQueueFile(string path) {
			// Closes any earlier queue file first. An IOException while opening becomes error 303.
			lock (SyncRoot) {
				try {
					CloseQueueFile();
					queueFile = new FileWriteStream(path);
				} catch (System.IO.IOException e) {
					throw new ProtocolException(303, e.Message);
				}
			}
			return;
		}

		private void CloseQueueFile(){
			lock (SyncRoot) {
				if (queueFile != null) {
					try {
						queueFile.CloseInner();
					} catch (System.IO.IOException) {
					} finally {
						// Cleared even when closing fails, so WriteOutput goes back to the
						// network.
						queueFile = null;
					}
				}
			}

			return;
		}

		/// <summary>
		/// Sets priority; 1 to 3 select a header line in SetAutoReceive.
		/// </summary>
		public void SetCompressionMode(int value) {
			priority = value;
		}

		public int GetCompressionMode() {
			return priority;
		}

		/// <summary>
		/// Sets importance, with the same 1 to 3 rule.
		/// </summary>
		public void SetVerifyMode(int value) {
			importance = value;
		}

		public int GetVerifyMode() {
			return importance;
		}

		public string GetHashValue() {
			return extraHeader1Value;
		}

		public void SetHashValue(string value) {
			extraHeader1Value = StringUtil.StringOrEmpty(value);
		}

		public int GetEncryptionMode() {
			return sensitivity;
		}

		/// <summary>
		/// Sets sensitivity, with the same 1 to 3 rule.
		/// </summary>
		public void SetEncryptionMode(int value) {
			sensitivity = value;
		}

		public string GetSecondaryDevice() {
			// Same rule as GetPrimaryDevice, applied to the message id.
			return (messageIdSetting.Equals(StringTable.StringLookup.Get(8606))) ? generatedMessageId.Length > 0 ? generatedMessageId : messageIdSetting : messageIdSetting;
		}

		public void SetSecondaryDevice(string value) {
			// Null is stored as empty; empty or the auto value are stored as given. Any other value has all leading
			// '<' and trailing '>' removed, is combined with the sender, and is wrapped again. The
			// sender should therefore be set first.
			if (value == null || value.Length == 0 || value.Equals(StringTable.StringLookup.Get(8606))) {
				messageIdSetting = (value == null) ? IEngineAccess.EmptyString : value;
			} else {
				int i = 0;
				int length = value.Length;
				while (i < value.Length && value[i] == '<') {
					i++;
				}

				while (length > i && value[length - 1] == '>') {
					length--;
				}
				// Example: "<<abc>" gives i = 2 and length = 5, so the kept text is "abc".
				value = StringUtil.SubstringRange(value, i, length);

				messageIdSetting = StringTable.StringLookup.Get(19518) + KeyFactory.MergeSegment(value, sender) + StringTable.StringLookup.Get(19524);
			}
		}

		public string GetRootDir() {
			return extraHeader2Value;
		}

		public void SetRootDir(string value) {
			extraHeader2Value = StringUtil.StringOrEmpty(value);
		}

		public override void NotifyConnectionStatus(string status, int code, string description, string extra){
			if (engine == null)
				return;

			// The extra argument is dropped.
			engine.FireConnectionStatus(status, code, description);

			return;
		}

		public override void NotifyConnected(int code, string description) {
			// A nonzero code only records error 162; Execute throws it when the command ends.
			if (code == 0)
				OnError(2, StringTable.StringLookup.Get(314832));
			else
				SetPendingError(new ProtocolException(162, StringTable.StringLookup.Get(314856)));

			return;
		}

		public override void NotifyDisconnected(int code, string description) {
			if (code == 0)
				OnError(2, StringTable.StringLookup.Get(314924));
			else
				SetPendingError(new ProtocolException(162, StringTable.StringLookup.Get(314856)));

			return;
		}

		public override void OnStatus(int index) {
			if (engine != null)
				engine.FireStartTransfer(index);

			return;
		}

		public override void OnDataBlock(int index, long bytesTransferred, byte[] data) {
			if (engine != null)
				engine.FireTransfer(index, bytesTransferred, Segments[index].GetProgress(bytesTransferred));

			return;
		}

		public override void OnFinished(int index) {
			if (engine != null)
				engine.FireEndTransfer(index);

			return;
		}

		public override void FireError(int code, string description) {
			if (engine != null)
				engine.FireError(code, description);

			return;
		}

		public override void OnError(int direction, string message) {
			if (engine != null)
				engine.FirePITrail(direction, message);

			return;
		}

		public virtual void OnExpand(string address) {
			if (engine != null)
				engine.FireExpand(address);

			return;
		}
	}

}
