/*
 * Runs a command-and-reply control connection for file transfers and pairs it with an
 * FtpDataSession that carries the payload. Public methods store arguments such as lastCommand or
 * renameTarget and then call RunOperation with a numeric code. RunOperation takes engineLock,
 * first runs code 2 when ResetState() is false, sends that code's commands through IssueCommand,
 * waits for the data session to drain, closes the streams it owns and reads any outstanding reply.
 * ReadReply gathers single- or multi-line replies and turns 4xx, 5xx and unknown replies into
 * ProtocolException. Listing lines go through ParseListingLine into OnDirListItem, which either
 * queues them on DeferredCommand for the owning thread or stores them in entries and raises the
 * listener event.
 */
using System;
using System.IO;
using Strings = StringTable.StringTable;

namespace FileTransfer
{
internal sealed class FtpControlSession: ProtocolChannel
{
	/// <summary>
	/// Pattern pieces are fetched from the string table by id and assembled once per type into the
	/// three built-in listing patterns; ParseListingLine reads fixed group numbers from each match,
	/// so reordering pieces changes which capture lands in each slot.
	/// </summary>
	static String Separator = Strings.GetString(318548);
	static String LineTail = Strings.GetString(318558);
	static String LineHead = Strings.GetString(318570);
	static String FragmentA = Strings.GetString(318642);
	static String FragmentB = Strings.GetString(318660);
	static String FragmentC = Strings.GetString(318694);
	/// <summary>
	/// FragmentAB and FragmentBA join the same two fragments in both orders around the same
	/// separator id, and DatePart splices both orders plus FragmentCA between further table
	/// strings.
	/// </summary>
	static String FragmentAB = FragmentA + Strings.GetString(318548) + FragmentB;
	static String FragmentBA = FragmentB + Strings.GetString(318548) + FragmentA;
	static String FragmentCA = FragmentC + Strings.GetString(318708) + FragmentA + Strings.GetString(318722);
	static String DatePart = Strings.GetString(318730) + FragmentAB + Strings.GetString(318746) + FragmentBA + Strings.GetString(318746) + FragmentCA + Strings.GetString(318760);
	static String DateRepeat = Strings.GetString(318768);
	static String DateTail = Strings.GetString(318802);
	static String DateField = Strings.GetString(19336) + DatePart + Strings.GetString(318872) + DateRepeat + Strings.GetString(9092) + DateTail + Strings.GetString(318760);
	static String SizeField = Strings.GetString(318888);
	static String OwnerField = Strings.GetString(318898);
	static String GroupField = Strings.GetString(318938);
	/// <summary>
	/// Fields are joined with Separator in the order head, size, owner, group, date, tail;
	/// ParseListingLine reads groups 1 to 4 of this pattern as type, size, time and name.
	/// </summary>
	static String FirstListPattern = LineHead + Separator + SizeField + Separator + OwnerField + Separator + GroupField + Separator + DateField + Separator + LineTail;
	static String SecondPrefix = Strings.GetString(318952) + Separator + Strings.GetString(318986);
	static String SecondSize = Strings.GetString(319030);
	static String SecondListPattern = SecondPrefix + Separator + SecondSize + Separator + LineTail;
	static String ThirdListPattern = Strings.GetString(319056);
	/// <summary>
	/// currentOperation holds the code of the running operation and is 0 when idle; ConnectionMode
	/// 1 and 2 select the UMASK command resent after each logon; restartOffset stays text, defaults
	/// to "0" and is parsed to a long at the start of every operation.
	/// </summary>
	String pendingCommand;FtpDataSession dataSession;int currentOperation;internal int ConnectionMode;String restartOffset;
	/// <summary>
	/// Lines that start with any of these, compared case-insensitively, are dropped by
	/// ParseListingLine; set from a comma list in ProcessCommand.
	/// </summary>
	String[] skippedPrefixes;
	/// <summary>
	/// Three-character reply codes that ReadReply accepts without raising an error when they start
	/// with 4 or 5; emptied again at the end of every operation.
	/// </summary>
	String[] acceptedReplyCodes;
	/// <summary>
	/// Read only by Logon, where it makes the first reply loop skip lines that do not begin with a
	/// digit.
	/// </summary>
	bool skipNonNumericLines;
	/// <summary>
	/// Chooses the branch in PrepareDataConnection: true parses a host and port from a SIZE or STAT
	/// reply and connects out, false makes the data session listen and sends its address with MLSD
	/// or LIST.
	/// </summary>
	bool transferActive;
	/// <summary>
	/// When non-empty, Logon sends it with "SIZE "; on a 550 reply the part before the first "|"
	/// may be sent instead.
	/// </summary>
	String currentDirectory;
	/// <summary>
	/// Sent by Logon in place of currentDirectory after a 550 reply, when non-empty.
	/// </summary>
	String fallbackValue;
	/// <summary>
	/// When non-empty, Logon sends it with "MDTM ".
	/// </summary>
	String sessionMessage;
	/// <summary>
	/// When non-empty, Logon sends it with "CWD " as the last step.
	/// </summary>
	String lastResponse;
	/// <summary>
	/// Cleared by operation 2 before SetOnline and set at the end of Logon, so Logon runs only when
	/// SetOnline did not already complete it.
	/// </summary>
	bool loggedOn;
	/// <summary>
	/// Sent by operation 16, or after logon by operation 2, with "MFMT ", or as a bare "DELE " when
	/// it equals one table string; ReadReplyText overwrites it with the quoted part of a reply.
	/// </summary>
	String pendingText;
	/// <summary>
	/// Argument for most operations, usually a remote name or path.
	/// </summary>
	String lastCommand;
	String renameTarget;
	/// <summary>
	/// Passed as ReadReply's stop-at-1xx flag by operation 17.
	/// </summary>
	private bool expectPreliminaryReply;
	/// <summary>
	/// Cleared whenever a command is sent and set when ReadReply finishes; the tail of RunOperation
	/// reads one more reply while it is still false.
	/// </summary>
	bool replyComplete;
	/// <summary>
	/// When false, operation 4 refuses to write over an existing local file or directory.
	/// </summary>
	bool keepAlive;
	bool useExtendedPassive;
	bool useExtendedActive;
	/// <summary>
	/// Makes PrepareDataConnection block until dataSession.ResetState() is true after connecting
	/// out.
	/// </summary>
	bool waitForDataConnection;
	/// <summary>
	/// In the STAT branch, connects the data session to the control host instead of the host fields
	/// of the reply.
	/// </summary>
	bool useControlHost;
	/// <summary>
	/// When non-empty, used verbatim as the MLSD or LIST argument instead of the computed address.
	/// </summary>
	private String portCommand;
	/// <summary>
	/// -1 stores every listing entry, a positive value caps entries at that count, and 0 or any
	/// other negative value stores none while still raising listener events.
	/// </summary>
	private int maxEntries;
	/// <summary>
	/// When non-empty, ReadModifiedTime converts the reply timestamp to local time and formats it
	/// with this.
	/// </summary>
	String timeFormat;
	ListingParser listingParser;
	PatternMatcher customMatcher;
	String customPattern;
	/// <summary>
	/// Match group indices for the custom listing pattern; -1 means the value is not read.
	/// </summary>
	int sizeGroup;int dateGroup;int nameGroup;int typeGroup;
	/// <summary>
	/// A type-group value equal to this marks the entry as a directory.
	/// </summary>
	String directoryMarker;
	PatternMatcher firstMatcher;
	PatternMatcher secondMatcher;
	PatternMatcher thirdMatcher;
	ITransferListener listener;
	/// <summary>
	/// Holds events raised on other threads until the owning thread dispatches them in
	/// WaitMilliseconds.
	/// </summary>
	DeferredCommand deferred;
	/// <summary>
	/// When true, events raised off CurrentThread are queued and the raising thread waits for
	/// dispatch.
	/// </summary>
	private bool marshalEvents;
	ExtendedArrayList entries;
	/// <summary>
	/// When true, operations fill Segments totals from sizes so progress percentages can be
	/// computed; when false OnDataBlock reports 0 percent.
	/// </summary>
	private bool resumeAllowed;
	private bool dataEncrypted;
	/// <summary>
	/// Sent after a table-string command by operation 2 when dataEncrypted is set, and by operation
	/// 22.
	/// </summary>
	private int protectionLevel;

	/// <summary>
	/// Fields get defaults here, then SetListener and InitializeSession run; InitializeSession
	/// assigns several of them again and replaces the null dataSession and deferred with real
	/// instances.
	/// </summary>
	public FtpControlSession(object context, object state) : base(context, state)
	{
		pendingCommand = "";
		dataSession = null;
		currentOperation = 0;
		ConnectionMode = 0;
		restartOffset = "0";
		skippedPrefixes = new String[0];
		acceptedReplyCodes = new String[0];
		skipNonNumericLines = false;
		transferActive = false;
		currentDirectory = "";
		fallbackValue = "";
		sessionMessage = "";
		lastResponse = "";
		loggedOn = false;
		pendingText = "";
		lastCommand = "";
		renameTarget = "";
		expectPreliminaryReply = false;
		replyComplete = false;
		keepAlive = true;
		useExtendedPassive = false;
		useExtendedActive = false;
		waitForDataConnection = false;
		useControlHost = true;
		portCommand = IEngineAccess.Empty;
		maxEntries = -1;
		timeFormat = Strings.GetString(315964);
		listingParser = null;
		customMatcher = null;
		customPattern = "";
		sizeGroup = -1;
		dateGroup = -1;
		nameGroup = -1;
		typeGroup = -1;
		directoryMarker = "";
		firstMatcher = new PatternMatcher(FirstListPattern, 5);
		secondMatcher = new PatternMatcher(SecondListPattern, 5);
		thirdMatcher = new PatternMatcher(ThirdListPattern, 5);
		listener = null;
		deferred = null;
		marshalEvents = true;
		entries = new ExtendedArrayList();
		resumeAllowed = true;
		dataEncrypted = false;
		protectionLevel = 7;
		SetListener(context);
		InitializeSession();
	}

	/// <summary>
	/// A typed reference is kept only when the value implements ITransferListener, and every
	/// listener event in this class goes to it; base receives the value in any case.
	/// </summary>
	public override void SetListener(object value)
	{
		if (value is ITransferListener) {
			listener = (ITransferListener) value;
		}
		base.SetListener(value);
	}

	/// <summary>
	/// The deferred queue and data session share engineLock, so the lock blocks in this class
	/// serialize work on both sessions; ResetPaths runs last to clear the stored text fields.
	/// </summary>
	private void InitializeSession()
	{
		deferred = new DeferredCommand(this, engineLock);
		dataSession = new FtpDataSession(this, engineLock);
		dataSession.SetProtocolBuffer(262144);
		dataSession.SetProtocolLength(262144);
		SetProxyPort(21);
		SetLastResponse(IEngineAccess.Empty);
		((ProxySocketClient)this).SetConnecting(true);
		currentOperation = 0;
		ConnectionMode = 0;
		transferActive = false;
		keepAlive = true;
		useExtendedActive = useExtendedPassive = false;
		waitForDataConnection = false;
		useControlHost = true;
		loggedOn = false;
		expectPreliminaryReply = false;
		ResetPaths();
	}

	/// <summary>
	/// The data session is disposed before base handles the change; the field keeps its reference.
	/// </summary>
	public override void HandleStateChange(bool value)
	{
		if (dataSession != null) {
			dataSession.Dispose();
		}
		base.HandleStateChange(value);
	}

	/// <summary>
	/// Code 1 aborts a running operation and waits for it to end; with nothing running,
	/// RunOperation returns at once.
	/// </summary>
	public void CaptureStartTicks()
	{
		RunOperation(1);
	}

	/// <summary>
	/// Code 12 uploads with APPE.
	/// </summary>
	public void GetInitialPayload()
	{
		RunOperation(12);
	}

	/// <summary>
	/// Code 6 sends DELE with the given path.
	/// </summary>
	public void ListDirectory(String path)
	{
		SetLastCommand(path);
		RunOperation(6);
	}

	/// <summary>
	/// Code 4 downloads lastCommand with RETR into the OutputPath file or OutputStream.
	/// </summary>
	public void CloseQuietly()
	{
		RunOperation(4);
	}

	/// <summary>
	/// Code 0 stops a running operation without sending ABOR; with nothing running it does nothing.
	/// </summary>
	public override void Terminate()
	{
		ReportFailure();
	}

	/// <summary>
	/// Code 8 collects an MLST listing into entries.
	/// </summary>
	public void IsPumpDisabled()
	{
		RunOperation(8);
	}

	/// <summary>
	/// Code 9 collects an MLSD listing into entries.
	/// </summary>
	public void WaitBriefly()
	{
		RunOperation(9);
	}

	public void WaitRemaining()
	{
		RunOperation(3);
	}

	/// <summary>
	/// Code 2 connects and runs the logon sequence.
	/// </summary>
	public void OpenFile()
	{
		RunOperation(2);
	}

	/// <summary>
	/// Code 10 sends MKD with the given path.
	/// </summary>
	public void MakeDirectory(String path)
	{
		SetLastCommand(path);
		RunOperation(10);
	}

	/// <summary>
	/// Code 11 sends RMD with the given path.
	/// </summary>
	public void ChangeDirectory(String path)
	{
		SetLastCommand(path);
		RunOperation(11);
	}

	/// <summary>
	/// Code 7 sends RNFR with lastCommand, which must already be set, followed by RNTO with
	/// newName.
	/// </summary>
	public void RenameFile(String newName)
	{
		renameTarget = newName;
		RunOperation(7);
	}

	/// <summary>
	/// Code 13 uploads with STOU, the only upload that does not require lastCommand.
	/// </summary>
	public void CloseFile()
	{
		RunOperation(13);
	}

	/// <summary>
	/// Code 5 uploads with STOR.
	/// </summary>
	public void GetProtocolAuth()
	{
		RunOperation(5);
	}

	/// <summary>
	/// A non-null stream clears OutputPath, so RunOperation opens no local file and uploads read
	/// from this stream.
	/// </summary>
	public void ConnectTo(StreamWrapper stream)
	{
		SetInputStream(stream);
		if (stream != null) {
			OutputPath = IEngineAccess.Empty;
		}
	}

	/// <summary>
	/// A non-null stream clears OutputPath, so downloads write to this stream instead of a local
	/// file.
	/// </summary>
	public void ConnectWithRoute(StreamWrapper stream)
	{
		SetOutputStream(stream);
		if (stream != null) {
			OutputPath = IEngineAccess.Empty;
		}
	}

	/// <summary>
	/// Each branch matches one or two table-string option names; a flag-form option returns the
	/// current value as text, otherwise the value is stored and an empty string returned; unmatched
	/// names fall through to base.
	/// </summary>
	protected internal override String ProcessCommand(OptionSpec option)
	{
		if (option.MatchesName(Strings.GetString(316008)) || option.MatchesName(Strings.GetString(316048))) {
			if (option.IsFlag()) {
				return IEngineAccess.Empty + GetWaitForDataConnection();
			}
			SetWaitForDataConnection(option.IsTruthy());
		} else if (option.MatchesName(Strings.GetString(316080))) {
			if (option.IsFlag()) {
				return "" + skipNonNumericLines;
			}
			skipNonNumericLines = option.IsTruthy();
		} else if (option.MatchesName(Strings.GetString(316114))) {
			if (option.IsFlag()) {
				return fallbackValue;
			}
			fallbackValue = option.GetRawValue();
		} else if (option.MatchesName(Strings.GetString(316142))) {
			if (option.IsFlag()) {
				return IEngineAccess.Empty + ((SocketListenerBase)dataSession).IsPumpDisabled();
			}
			dataSession.SetPortRange(option.GetRawValue());
		} else if (option.MatchesName(Strings.GetString(316164))) {
			if (option.IsFlag()) {
				return IEngineAccess.Empty + useControlHost;
			}
			useControlHost = option.IsTruthy();
		} else if (option.MatchesName(Strings.GetString(316228))) {
			if (option.IsFlag()) {
				return IEngineAccess.Empty + portCommand;
			}
			portCommand = option.GetValue();
		} else if (option.MatchesName(Strings.GetString(316274))) {
			if (option.IsFlag()) {
				return IEngineAccess.Empty + maxEntries;
			}
			maxEntries = option.ValueAsInt();
		} else if (option.MatchesName(Strings.GetString(316304))) {
			if (option.IsFlag()) {
				return IEngineAccess.Empty + useExtendedPassive;
			}
			useExtendedPassive = option.IsTruthy();
		} else if (option.MatchesName(Strings.GetString(316322))) {
			if (option.IsFlag()) {
				return IEngineAccess.Empty + useExtendedActive;
			}
			useExtendedActive = option.IsTruthy();
		} else if (option.MatchesName(Strings.GetString(316340))) {
			if (option.IsFlag()) {
				return IEngineAccess.Empty + expectPreliminaryReply;
			}
			expectPreliminaryReply = option.IsTruthy();
		} else if (option.MatchesName(Strings.GetString(316394))) {
			if (option.IsFlag()) {
				return listingParser == null ? IEngineAccess.Empty : listingParser.GetSource();
			}
			// A new parser is built from the value on every set; the flag form returns its source,
			// or empty when none was set.
			listingParser = new ListingParser(option.GetValue());
		} else if (option.MatchesName(Strings.GetString(316426))) {
			if (option.IsFlag()) {
				return GetProtocolLength();
			}
			// The value is parsed into the custom matcher and its group indices; an empty value
			// removes the matcher.
			SetProxyHost(option.GetValue());
		} else if (option.MatchesName(Strings.GetString(316460))) {
			if (option.IsFlag()) {
				return StringUtil.JoinWithSeparatorEach(skippedPrefixes, ",");
			}
			// Comma-separated prefixes that ParseListingLine compares case-insensitively against
			// each listing line.
			skippedPrefixes = StringUtil.SplitText(option.GetValue(), ",", true, false);
		} else if (option.MatchesName(Strings.GetString(316490))) {
			if (option.IsFlag()) {
				return IEngineAccess.Empty + marshalEvents;
			}
			marshalEvents = option.IsTruthy();
		} else if (option.MatchesName(Strings.GetString(316532))) {
			if (option.IsFlag()) {
				return "" + GetProtocolSecure();
			}
			SetResumeAllowed(option.IsTruthy());
		} else if (option.MatchesName(Strings.GetString(316576))) {
			if (option.IsFlag()) {
				return timeFormat;
			}
			timeFormat = option.GetValue();
		} else if (option.MatchesName(Strings.GetString(316608))) {
			if (option.IsFlag()) {
				return "" + NotifyReadyToSend();
			}
			// Setting this also sends the matching SITE command at once when ResetState() is true.
			SetDataEncrypted(option.IsTruthy());
		} else if (option.MatchesName(Strings.GetString(316628))) {
			if (option.IsFlag()) {
				return "" + GetProtectionLevel();
			}
			// Setting this also resends the level at once when ResetState() is true.
			SetProtectionLevel(option.ValueAsInt());
		} else if (option.MatchesName(Strings.GetString(316674))) {
			if (option.IsFlag()) {
				return "" + ((ProxySocketClient)dataSession).OpenFile();
			}
			dataSession.SetProtocolOption(option.IsTruthy());
		} else if (option.MatchesName(Strings.GetString(316694))) {
			if (option.IsFlag()) {
				return "" + dataSession.CloseFile();
			}
			dataSession.SetProtocolLimit(option.ValueAsInt());
		} else if (option.MatchesName(Strings.GetString(316722))) {
			if (option.IsFlag()) {
				return "" + ((ProxySocketClient)dataSession).WaitBriefly();
			}
			dataSession.SetBufferSize(option.ValueAsInt());
		} else if (option.MatchesName(Strings.GetString(316756))) {
			if (option.IsFlag()) {
				return "" + dataSession.IsPumpDisabled();
			}
			dataSession.SetLengthUnknown(option.IsTruthy());
		} else if (option.MatchesName(Strings.GetString(316788))) {
			if (option.IsFlag()) {
				return "" + dataSession.WaitBriefly();
			}
			dataSession.SetLevel(option.ValueAsInt());
		} else if (option.MatchesName(Strings.GetString(286512))) {
			if (option.IsFlag()) {
				return "" + dataSession.GetProtocolPosition();
			}
			dataSession.SetProtocolPosition(option.ValueAsLong());
		} else {
			return base.ProcessCommand(option);
		}
		return IEngineAccess.Empty;
	}

	/// <summary>
	/// When OutputPath is non-empty afterwards, InputStream is dropped so later operations use the
	/// local file named by the path.
	/// </summary>
	public void SetUserName(String value)
	{
		SetOutputPath2(value);
		if (OutputPath.Length != 0) {
			InputStream = null;
		}
	}

	/// <summary>
	/// Code 0 makes a running operation stop through base.ReportFailure and halts the data session.
	/// </summary>
	internal override void ReportFailure()
	{
		RunOperation(0);
	}

	/// <summary>
	/// Reports resumeAllowed.
	/// </summary>
	public bool GetProtocolSecure()
	{
		bool a = resumeAllowed;
		return a;
	}

	public void SetResumeAllowed(bool value)
	{
		resumeAllowed = value;
	}

	private bool GetWaitForDataConnection()
	{
		bool a = waitForDataConnection;
		return a;
	}

	private void SetWaitForDataConnection(bool a) {
		waitForDataConnection = a;
	}

	/// <summary>
	/// Held under engineLock so the data session and the control session always see the same attempt
	/// count.
	/// </summary>
	public override void SetAttempts(int value)
	{
		Object a = engineLock;
		lock (a) {
			bool c;
			if (dataSession != null) {
				c = true;
			} else {
				c = false;
			}
			bool b = c;
			if (b) {
				dataSession.SetAttempts(value);
			}
			base.SetAttempts(value);
		}
	}

	/// <summary>
	/// Unlike SetAttempts this has no null check, so it needs the data session created by
	/// InitializeSession.
	/// </summary>
	public override void SetProtocolBuffer(int value)
	{
		Object a = engineLock;
		lock (a) {
			base.SetProtocolBuffer(value);
			dataSession.SetProtocolBuffer(value);
		}
	}

	public override void SetProtocolLength(int value)
	{
		Object a = engineLock;
		lock (a) {
			base.SetProtocolLength(value);
			dataSession.SetProtocolLength(value);
		}
	}

	/// <summary>
	/// Clears the six text fields in one chained assignment and turns resumeAllowed back on.
	/// </summary>
	private void ResetPaths()
	{
		lastCommand = pendingText = OutputPath = lastResponse = sessionMessage = currentDirectory = IEngineAccess.Empty;
		resumeAllowed = true;
	}

	public void SetKeepAlive(bool value)
	{
		keepAlive = value;
	}

	public bool GetProtocolBuffer()
	{
		bool a = keepAlive;
		return a;
	}

	public String GetProtocolLength()
	{
		String a = customPattern;
		return a;
	}

	/// <summary>
	/// The value is a header, a separator from table string 9092, then the pattern text. The header
	/// is four comma fields: name, size and date group indices, then a type field split on another
	/// table string into the type group and an optional directory marker. Example: header "4,2,3,1"
	/// gives nameGroup 4, sizeGroup 2, dateGroup 3, typeGroup 1 and an empty marker. A null or
	/// empty value only clears customMatcher; earlier group indices stay.
	/// </summary>
	public void SetProxyHost(String value)
	{
		int a;
		bool b;
		if (value != null) {
			b = !(value.Length == 0);
		} else {
			b = false;
		}
		if (!b) {
			customMatcher = null;
		} else {
			a = value.IndexOf(Strings.GetString(9092));
			String[] c = StringUtil.SplitTextTrim(StringUtil.SubstringRange(value, 0, a), ",", true);
			nameGroup = int.Parse(c[0]);
			sizeGroup = int.Parse(c[1]);
			dateGroup = int.Parse(c[2]);
			String[] d = StringUtil.SplitTextTrim(c[3], Strings.GetString(19356), true);
			typeGroup = int.Parse(d[0]);

			directoryMarker = "";
			if (d.Length > 1) {
				directoryMarker = d[1];
			}
			customMatcher = new PatternMatcher(StringUtil.SubstringFrom(value, a + 1), 5);
		}
		customPattern = value;
	}

	/// <summary>
	/// Tests whether lastCommand names a remote entry: connects if needed, runs an MLST listing
	/// with the entry cap lifted and compares each path case-insensitively. Any exception yields
	/// false; the finally block, which also runs after the early return, clears the error, empties
	/// entries and restores maxEntries, so the listing is not kept.
	/// </summary>
	public bool GetProtocolPosition()
	{
		if (false == ResetState()) {
			OpenFile();
		}
		int savedMaxEntries = maxEntries;
		maxEntries = -1;
		try {
			((TraceRecorder)this).WaitRemaining();
			IsPumpDisabled();
			for (int i = 0; i < entries.GetCount(); i++) {
				FileEntry entry = (FileEntry) entries.GetAt(i);
				if (StringUtil.EqualsIgnoreCase(lastCommand, entry.GetPath())) {
					return true;
				}
			}
		} catch (Exception) {
		} finally {
			SetLastError(null);
			entries.Clear();
			maxEntries = savedMaxEntries;
		}
		return false;
	}

	private void IssueCommand(String a)
	{
		IssueCommand(a, null, false, true);
	}

	private void IssueCommand(String a, String c)
	{
		IssueCommand(a, c, false, true);
	}

	private void IssueCommand(String a, String c, bool d)
	{
		IssueCommand(a, c, d, true);
	}

	/// <summary>
	/// Appends a table-string separator and c only when c is non-empty, traces the line as
	/// direction 0, clears replyComplete, sends it with CRLF, and reads the reply only when f is
	/// true, passing d as the stop-at-1xx flag. Example: IssueCommand("RNTO", "b.txt") sends
	/// "RNTO", the separator and "b.txt".
	/// </summary>
	private void IssueCommand(String a, String c, bool d, bool f)
	{
		String line;
		line = a;
		bool noArgument;
		if (c != null) {
			noArgument = c.Length <= 0;
		} else {
			noArgument = true;
		}
		if (!noArgument) {
			line = line + Strings.GetString(6374) + c;
		}
		OnError(0, line);
		replyComplete = false;
		SendString(line + IEngineAccess.CrLf);
		if (f) {
			ReadReply(d);
		}
	}

	private void ReadReply(bool a)
	{
		ReadReply(a, true);
	}

	/// <summary>
	/// Reads lines until a final reply; a is the stop-at-1xx flag and c enables raising errors.
	/// With c false no exception is thrown for error replies and the caller inspects CurrentLine
	/// itself.
	/// </summary>
	private void ReadReply(bool a, bool c)
	{
		// l[0] equal to 0 means no multi-line reply is open; otherwise l holds its three-digit
		// code and a space.
		char[] l = new char[5];
		bool d = false;
		ProtocolException e = null;
		while (!d) {
			// Every received line is traced as direction 1, and empty lines are skipped.
			do {
				ProcessPending();
				OnError(1, CurrentLine);
			} while (CurrentLine.Length == 0);
			bool notMultiline;
			bool sameCode;
			if (l[0] == 0) {
				if (CurrentLine.Length > 3) {
					notMultiline = !(CurrentLine[3] == '-');
				} else {
					notMultiline = true;
				}
				// A '-' in the fourth column opens a multi-line reply: the code is stored and the
				// loop reads on. Example: "220-Hello", "text", "220 Ready" stores "220 ", skips
				// "text", and classifies "220 Ready".
				if (!notMultiline) {
					l[0] = CurrentLine[0];
					l[1] = CurrentLine[1];
					l[2] = CurrentLine[2];
					l[3] = ' ';
					l[4] = '\0';
					continue;
				}
			} else {
				if (CurrentLine.Length >= 3 && ((l[0] == CurrentLine[0]) && (l[1] == CurrentLine[1])) && (l[2] == CurrentLine[2])) {
					// A line of exactly three characters, or with NUL in the fourth column, closes
					// the reply.
					if (CurrentLine.Length > 3 && CurrentLine[3] != '\0') {
						sameCode = l[3] == CurrentLine[3];
					} else {
						sameCode = true;
					}
				} else {
					sameCode = false;
				}
				if (!sameCode) {
					continue;
				}
				l[0] = '\0';
			}
			switch (CurrentLine[0]) {
				// A 1xx reply alerts the data session and ends the wait only when a is true;
				// otherwise the loop reads the next reply.
				case '1':
					dataSession.GetInitialPayload();
					if (a) {
						d = true;
					}
					break;
				case '2':
				case '3':
					d = true;
					break;
				// A 4xx or 5xx reply stops the data session and resets its stage unless
				// ResetState() is true; error 141 is raised only when c is true and the code is
				// not in acceptedReplyCodes.
				case '4':
				case '5':
					dataSession.StartProtocol(false, false);
					if (!dataSession.ResetState()) {
						dataSession.SetStage(0);
					}
					String n = StringUtil.SubstringRange(CurrentLine, 0, 3);
					if (StringUtil.ContainsObject(acceptedReplyCodes, n)) {
						c = false;
					}
					if (c) {
						e = new ProtocolException(141, "Unexpected command received: " + CurrentLine);
					}
					d = true;
					break;
				// Any other first character also ends the wait, with error 141 when c is true.
				default:
					if (c) {
						e = new ProtocolException(141, "Unknown command received: " + CurrentLine);
					}
					d = true;
					break;
			}
		}
		replyComplete = true;
		bool noError;
		if (c) {
			noError = e == null;
		} else {
			noError = true;
		}
		if (!noError) {
			throw e;
		}
	}

	/// <summary>
	/// Null is stored as an empty string, as in the other text setters below.
	/// </summary>
	public void SetCurrentDirectory(String value)
	{
		currentDirectory = value == null ? IEngineAccess.Empty : value;
	}

	public String GetCurrentDirectory()
	{
		String a = currentDirectory;
		return a;
	}

	public void SetSessionMessage(String value)
	{
		sessionMessage = value == null ? IEngineAccess.Empty : value;
	}

	public String GetSessionMessage()
	{
		String a = sessionMessage;
		return a;
	}

	public void SetLastResponse(String value)
	{
		lastResponse = value == null ? IEngineAccess.Empty : value;
	}

	public String GetLastResponse()
	{
		String a = lastResponse;
		return a;
	}

	/// <summary>
	/// Refused with error 143 while an operation runs. When ResetState() is false the text is only
	/// stored and is sent by the next operation 2.
	/// </summary>
	public void SendText(String text)
	{
		if (currentOperation != 0) {
			throw new ProtocolException(143, Strings.GetString(309594));
		}
		if (text == null) {
			text = "";
		}
		pendingText = text;
		if (ResetState()) {
			RunOperation(16);
		}
	}

	/// <summary>
	/// Sends "MDTM:" and returns the text between the first two double quotes of the reply: i stops
	/// one past the first quote, j at the next. Example: reply 257 "/top" yields /top; with no
	/// quote both indices reach the end and the result is empty. Returns empty without sending when
	/// ResetState() is false.
	/// </summary>
	public String ReadReplyText()
	{
		pendingText = IEngineAccess.Empty;
		if (ResetState()) {
			IssueCommand("MDTM:");
			int i = 0;
			while (i < CurrentLine.Length) {
				if (CurrentLine[i++] == '"') {
					break;
				}
			}
			int j = i;
			while (j < CurrentLine.Length) {
				if (CurrentLine[j] == '"') {
					break;
				}
				j++;
			}
			pendingText = StringUtil.SubstringRange(CurrentLine, i, j);
		}
		return pendingText;
	}

	public void SetLastCommand(String value)
	{
		lastCommand = value == null ? IEngineAccess.Empty : value;
	}

	public String GetLastCommand()
	{
		String a = lastCommand;
		return a;
	}

	/// <summary>
	/// Reads digits 0-3 as year, 4-5 month, 6-7 day, 8-9 hour, 10-11 minute and everything from 12
	/// as seconds, so a fractional part such as ".5" makes int.Parse throw. The DateTime has
	/// unspecified kind, which ToLocalTime treats as UTC.
	/// </summary>
	private String FormatServerTime(String a)
	{
		System.DateTime d = new System.DateTime(int.Parse(a.Substring(0, 4)), int.Parse(a.Substring(4, 2)), int.Parse(a.Substring(6, 2)),
				int.Parse(a.Substring(8, 2)), int.Parse(a.Substring(10, 2)), int.Parse(a.Substring(12)));
		String b = DateValue.FormatDate(d.ToLocalTime(), timeFormat);
		return b;
	}

	/// <summary>
	/// Any exception, including parse failures, becomes an empty string.
	/// </summary>
	public String TryReadModifiedTime()
	{
		String b;
		try {
			b = ReadModifiedTime();
		} catch (Exception) {
			b = IEngineAccess.Empty;
		}
		return b;
	}

	/// <summary>
	/// Code 19 sends SITE with lastCommand; the first four reply characters, code and separator,
	/// are cut off before the optional formatting.
	/// </summary>
	public String ReadModifiedTime()
	{
		RunOperation(19);
		String a = StringUtil.SubstringFrom(CurrentLine, 4);
		String d = timeFormat != null && timeFormat.Length > 0 ? FormatServerTime(a) : a;
		return d;
	}

	/// <summary>
	/// Returns 0 on any failure, which a caller cannot tell apart from a zero size.
	/// </summary>
	public long TryReadFileSize()
	{
		long b;
		try {
			b = ReadFileSize();
		} catch (Exception) {
			b = 0;
		}
		return b;
	}

	/// <summary>
	/// Code 18 sends MDTM with lastCommand and parses the reply text after column four as a long.
	/// </summary>
	public long ReadFileSize()
	{
		RunOperation(18);
		long a = long.Parse(StringUtil.SubstringFrom(CurrentLine, 4));
		return a;
	}

	public void SetTransferActive(bool value)
	{
		transferActive = value;
	}

	public bool IsTransferActive()
	{
		bool a = transferActive;
		return a;
	}

	/// <summary>
	/// Values 1 and 2 send their UMASK command at once when ResetState() is true; every value is
	/// stored, and operation 2 resends 1 or 2 after each logon.
	/// </summary>
	public void SetTransferMode(int value)
	{
		if (ResetState()) {
			if (value == 1) {
				RunOperation(14);
			} else if (value == 2) {
				RunOperation(15);
			}
		}
		ConnectionMode = value;
	}

	public int GetTransferMode()
	{
		int a = ConnectionMode;
		return a;
	}

	/// <summary>
	/// Sends SITE GROUPS for true or SITE USERS for false when ResetState() is true; the stored
	/// flag also drives logon and ConfigureFilter.
	/// </summary>
	public void SetDataEncrypted(bool value)
	{
		if (ResetState()) {
			RunOperation(value ? 20 : 21);
		}
		dataEncrypted = value;
	}

	public bool NotifyReadyToSend()
	{
		bool a = dataEncrypted;
		return a;
	}

	/// <summary>
	/// Stored before operation 22 runs so that it sends the new value.
	/// </summary>
	public void SetProtectionLevel(int value)
	{
		protectionLevel = value;
		if (ResetState()) {
			RunOperation(22);
		}
	}

	public int GetProtectionLevel()
	{
		int a = protectionLevel;
		return a;
	}

	public String GetRestartOffset()
	{
		String a = restartOffset;
		return a;
	}

	/// <summary>
	/// Null or empty becomes "0"; a non-numeric value is accepted here and fails later in
	/// RunOperation with error 202.
	/// </summary>
	public void SetRestartOffset(String value)
	{
		restartOffset = value != null && value.Length != 0 ? value : "0";
	}

	/// <summary>
	/// Stops the data session and polls every 20 ms until it is idle, then configures it and opens
	/// the data path. Any exception resets the data stage to 0 and is rethrown wrapped in
	/// ProtocolException.
	/// </summary>
	private void PrepareDataConnection()
	{
		dataSession.StartProtocol(false, false);
		while (!dataSession.IsIdle()) {
			((TraceRecorder)this).WaitRemaining();
			dataSession.WaitMilliseconds(20);
		}
		dataSession.ResetProtocol();
		bool extendedPassive = useExtendedPassive;
		bool extendedActive = useExtendedActive;
		// When IsSuspended() is true both extended forms are forced and the data session is
		// switched into its alternate mode.
		if (((ProxySocketClient)this).IsSuspended()) {
			extendedActive = extendedPassive = true;
			dataSession.SetProtocolMode(true);
		}
		dataSession.SetRemoteHost(GetRemoteHost());
		dataSession.ConfigureFilter(dataEncrypted, protectionLevel);
		try {
			if (transferActive) {
				if (extendedPassive) {
					IssueCommand("SIZE ");
				} else {
					IssueCommand("STAT ");
				}
				// Only a reply beginning "22" is parsed; any other reply fires error 141 to the
				// listener without throwing.
				if (CurrentLine[0] == '2' && CurrentLine[1] == '2') {
					// The settings are cloned so the data session gets its own copy; a failed
					// clone leaves its settings unchanged.
					if (Settings == null) {
						dataSession.SetSettings((ConnectionOptions) null);
					} else {
						try {
							dataSession.SetSettings((ConnectionOptions) Settings.Clone());
						} catch (Exception) {
						}
					}
					// index is one past the first occurrence of one table string, or 0 when it is
					// absent; indexEnd is the next occurrence of another after it.
					int index = CurrentLine.IndexOf(Strings.GetString(19336)) + 1;
					int indexEnd = CurrentLine.IndexOf(Strings.GetString(19380), index);
					// In the STAT form the start falls back to column 4 and both ends are trimmed
					// to digits, leaving only the comma list.
					if (!extendedPassive) {
						if (index == 0) {
							index = 4;
						}
						if (indexEnd == -1) {
							indexEnd = CurrentLine.Length;
						}
						while (index < CurrentLine.Length && !char.IsDigit(CurrentLine[index])) {
							index++;
						}
						while (indexEnd > index && !char.IsDigit(CurrentLine[indexEnd - 1])) {
							indexEnd--;
						}
					}
					String sizeStr = StringUtil.SubstringRange(CurrentLine, index, indexEnd);
					int size = 0;
					String name = "";
					// The extended form needs at least four separator fields: when field 1 is
					// non-empty field 2 is the host, otherwise the control host is used; field 3
					// is the port.
					if (extendedPassive) {
						String[] a1 = StringUtil.SplitText(sizeStr, Strings.GetString(9092), true, true);
						if (a1.Length < 4) {
							String str1 = "Malformed reply to SIZE command";
							throw new ProtocolException(141, str1);
						}
						if (a1[1].Length > 0) {
							name = a1[2];
						} else {
							name = GetProxyHost();
						}
						try {
							size = int.Parse(a1[3]);
						} catch (FormatException e) {
							String str1 = Strings.GetString(317098)
									+ ProtocolException.MessageOf(e) + ")";
							throw new ProtocolException(141, str1);
						}
					} else {
						// Six comma fields: four host parts and two port bytes. Example:
						// "a,b,c,d,19,137" gives port 19*256+137 = 5001, and host "a/b/c/d" unless
						// useControlHost is set.
						String[] a1 = StringUtil.SplitTextTrim(sizeStr, ",", true);
						if (a1.Length < 6) {
							String str1 = "Malformed reply to STAT command";
							throw new ProtocolException(141, str1);
						}
						try {
							for (int i = 0; i < 2; i++) {
								size = (size * 256) + int.Parse(a1[4 + i]);
							}
						} catch (FormatException e) {
							String str1 = Strings.GetString(317098)
									+ ProtocolException.MessageOf(e) + ")";
							throw new ProtocolException(141, str1);
						}
						if (useControlHost) {
							name = this.GetProxyHost();
						} else {
							name = StringUtil.JoinRange("/", a1, 0, 4);
						}
					}
					dataSession.SetProxyHost(name);
					dataSession.SetProxyPort(size);
					// After a failed connect the error is reported and one retry is made with an
					// empty remote host; a second failure propagates.
					try {
						dataSession.CaptureStartTicks();
					} catch (ProtocolException e) {
						FireError(e.GetErrorCode(), "Cannot delete temporary file");
						dataSession.SetRemoteHost("");
						dataSession.CaptureStartTicks();
					}
					if (waitForDataConnection) {
						while (!dataSession.ResetState()) {
							((TraceRecorder)this).WaitRemaining();
						}
					}
				} else {
					FireError(141, "Invalid response to SIZE command received");
				}
			} else {
				// The data session listens, and t, read back after listening, becomes the port in
				// the argument. Example: t = 5001 produces the host parts joined by commas
				// followed by ",19,137"; the extended form wraps mode, host and t in table
				// separators.
				dataSession.SetTimeout(0);
				dataSession.SetListening(true);
				String cmd = portCommand;
				if (cmd == null || cmd.Length == 0) {
					int t = dataSession.GetTimeout();
					String list = dataSession.GetRemoteHost();
					if (extendedActive) {
						int mode = 1;
						if (((ProxySocketClient)this).IsSuspended()) {
							mode = 2;
							int s3 = list.IndexOf(Strings.GetString(19552));
							if (s3 > -1) {
								list = StringUtil.SubstringRange(list, 0, s3);
							}
						}
						cmd = Strings.GetString(9092) + mode + Strings.GetString(9092) + list + Strings.GetString(9092) + t + Strings.GetString(9092);
					} else {
						String[] ls = StringUtil.SplitTextTrim(list, "/", true);
						cmd = StringUtil.JoinWithSeparator(",", ls) + "," + (t /256)
								+ "," + (t %256);
					}
				}
				if (extendedActive) {
					IssueCommand("MLSD", cmd);
				} else {
					IssueCommand("LIST", cmd);
				}
			}
		} catch (Exception e) {
			dataSession.SetStage(0);
			throw new ProtocolException(e);
		}
	}

	/// <summary>
	/// Whenever the owning thread waits, events queued by other threads are dispatched to the
	/// listener afterwards, even when the wait throws.
	/// </summary>
	internal override void WaitMilliseconds(int milliseconds)
	{
		try {
			base.WaitMilliseconds(milliseconds);
		} finally {
			if (NetworkHelpers.CurrentThread() == CurrentThread && !deferred.IsIdle()) {
				deferred.Dispatch();
			}
		}
	}

	/// <summary>
	/// Called by a non-owning thread after queuing an event; it wakes waiters and polls every 20 ms
	/// until the queue is empty, so the raising thread blocks until the owning thread dispatches.
	/// </summary>
	private void WaitForDispatch()
	{
		Object a = engineLock;
		lock (a) {
			NetworkHelpers.PulseAll(engineLock);
			while (!deferred.IsIdle()) {
				NetworkHelpers.WaitMonitor(engineLock, 20);
			}
			NetworkHelpers.PulseAll(engineLock);
		}
	}

	private void FinishAbort()
	{
		GetOutputPath();
		ReadReply(false);
	}

	/// <summary>
	/// Sends the login-phase commands in a fixed order. Only the first reply is read by hand, with
	/// auto-receive off and, when skipNonNumericLines is set, banner lines without a leading digit
	/// skipped. A 550 reply resends fallbackValue or the part of currentDirectory before "|": "a|b"
	/// with no fallback sends "a".
	/// </summary>
	private void Logon()
	{
		if (currentDirectory.Length > 0) {
			IssueCommand("SIZE ", currentDirectory, false, false);
			String value;
			do {
				ProcessPending();
				SetAutoReceive(false);
				OnError(1, CurrentLine);
			} while (CurrentLine.Length == 0
					|| (skipNonNumericLines && !char.IsDigit(CurrentLine[0])));
			if (CurrentLine.StartsWith("550")) {
				value = fallbackValue;
				if (value.Length == 0) {
					int separatorIndex = currentDirectory.IndexOf("|");
					if (separatorIndex > -1) {
						value = StringUtil.SubstringRange(currentDirectory, 0, separatorIndex);
					} else {
						value = currentDirectory;
					}
				}
				IssueCommand("SIZE ", value, false, true);
			} else {
				// A '-' in the fourth column means a multi-line reply, whose remainder ReadReply
				// collects.
				if (CurrentLine[3] == '-') {
					ReadReply(false);
				} else {
					replyComplete = true;
				}
			}
		}
		// A 213 reply triggers MDTM even with an empty sessionMessage, in which case the command
		// goes without argument.
		if (sessionMessage.Length > 0 || CurrentLine.StartsWith("213")) {
			IssueCommand("MDTM ", sessionMessage);
		}
		if (lastResponse.Length > 0) {
			IssueCommand("CWD ", lastResponse);
		}
		loggedOn = true;
	}

	/// <summary>
	/// True finishes an interrupted exchange by reading its reply when ResetState() is false; false
	/// deactivates the session and stops the data session.
	/// </summary>
	public void SetOnline(bool value) {
		if (value) {
			if (!ResetState()) {
				OnError(2, "Abort original file transfer (2)");
				SetProtocolSecure(true);
				FinishAbort();
			}
		} else {
			SetActive3(value);
			dataSession.StartProtocol(false, false);
		}
	}

	/// <summary>
	/// Code 17 sends the text with expectPreliminaryReply as the stop-at-1xx flag; an empty command
	/// only reads a reply.
	/// </summary>
	public void SetPendingCommand(String value)
	{
		pendingCommand = value == null ? IEngineAccess.Empty : value;
		RunOperation(17);
	}

	public bool IsIdle6()
	{
		bool a = currentOperation == 0;
		return a;
	}

	/// <summary>
	/// Runs one numbered operation under the engineLock lock. Only one operation may be in progress: while
	/// currentOperation is non-zero, any code other than 0 or 1 throws error 143, and codes 0 and 1
	/// act on the running operation instead of starting a new one.
	/// </summary>
	private void RunOperation(int a)
	{
		Object a2 = engineLock;
		lock (a2) {
			// With another operation running, code 1 sends a fixed four-byte sequence and ABOR
			// without reading the reply; if sending fails it falls back to code 0 behaviour.
			if (currentOperation != 0) {
				if (a != 1 && a != 0) {
					throw new ProtocolException(143,
							Strings.GetString(309594));
				} else {
					bool b = a == 1;
					bool c = false;
					if (a == 1) {
						try {
							byte[] d = { (byte) 0xff, (byte) 0xf4,
									(byte) 0xff, (byte) 0xf2 };
							SetProtocolEnabled(true);
							SendNonEmpty(d);
							IssueCommand("ABOR", null, false, false);
							c = true;
						} catch (ProtocolException e) {
							FireError(141, "Could not abort previous transfer ("
									+ ProtocolException.MessageOf(e));
							a = 0;
						}
					}
					if (a == 0) {
						base.ReportFailure();
						dataSession.StartProtocol(false, false);
					}
					// Code 1 then polls every 20 ms until currentOperation returns to 0, failing
					// with error 201 after Attempts*PollInterval ms, or 10000 ms when Attempts is
					// 0 or less. Example: Attempts 3 and PollInterval 500 give 1500 ms.
					if (b) {
						NetworkHelpers.PulseAll(engineLock);
						DateValue start = new DateValue();
						int timeout = Attempts <= 0 ? 10000 : Attempts * PollInterval;
						DateValue deadline = start.ShiftMilliseconds(timeout);
						while (currentOperation != 0) {
							if (deadline.CompareDates(DateValue.Create()) < 0) {
								throw new ProtocolException(201,
										Strings.GetString(285796));
							}
							NetworkHelpers.WaitMonitor(engineLock, 20);
						}
					}
					// The ABOR reply is read only after the aborted operation has ended.
					if (c) {
						ReadReply(false);
					}
					return;
				}
			} else if (a != 0 && a != 1) {
				GetActive();
			} else {
				return;
			}
		}
		// When ResetState() is false, every code except 2 and 3 first runs code 2, a nested call
		// made while currentOperation is still 0.
		if (!ResetState()) {
			switch (a) {
				case 2:
				case 3:
					break;
				default:
					this.RunOperation(2);
					break;
			}
		}

		// From here every exit must clear currentOperation; the REST parse failure below clears it
		// itself before throwing error 202.
		currentOperation = a;
		StreamWrapper input = null;

		StreamWrapper output = null;
		FileHandle localFile = null;

		if (OutputPath.Length > 0) {
			localFile = new FileHandle(OutputPath);
		}
		// Streams are closed at the end only when owned: ownsStreams starts from AutoRead and
		// becomes true whenever this method opens a file stream.
		bool ownsStreams = AutoRead;
		long offset = 0;
		try {
			if (restartOffset != null && restartOffset.Length > 0) {
				offset = long.Parse(restartOffset);
			}
		} catch (FormatException e) {
			String d = "reply for REST command (" + ProtocolException.MessageOf(e);
			currentOperation = 0;
			throw new ProtocolException(202, d);
		}
		// The data session's byte counter starts at the restart offset, so progress counts from
		// the resume point.
		dataSession.SetBytesTransferred(offset);
		ProtocolException error = null;
		try {
			lock (engineLock) {
				switch (a) {
					case 2:
					case 16:
						// After logon the UMASK for ConnectionMode and the encryption commands are
						// reapplied, since a fresh connection has none of them.
						if (a == 2) {
							loggedOn = false;
							SetOnline(true);
							if (!loggedOn) {
								Logon();
							}
							if (ConnectionMode == 1) {
								IssueCommand("SITE", "UMASK 000");
							} else if (ConnectionMode == 2) {
								IssueCommand("SITE", "UMASK 777");
							}
							if (dataEncrypted) {
								IssueCommand("SITE", "GROUPS");
								IssueCommand(Strings.GetString(317780), "" + protectionLevel);
							}
						}
						// Operation 16, or a logon with stored text, sends the text and empties
						// entries.
						if (a == 16 || pendingText.Length != 0) {
							if (pendingText.Equals(Strings.GetString(317818))) {
								IssueCommand("DELE ");
							} else {
								IssueCommand("MFMT ", pendingText);
							}
							entries.Clear();
						}
						break;
					case 3:
						if (ResetState()) {
							try {
								IssueCommand("TYPE I");
							} catch (ProtocolException f) {
								// Error 301 is traced; the error is stored and the session goes
								// offline in either case.
								if (f.GetErrorCode() == 301) {
									OnError(2,
											"Data port not opened for file retrieve");
								}
								SetLastError(f);
							} finally {
								SetOnline(false);
							}
						}
						break;
					case 4:
						{
							if (!keepAlive && localFile != null && localFile.ExistsAsFileOrDirectory()) {
								throw new ProtocolException(148,
										"STOR not allow if EPSV used");
							}
							if (lastCommand == null
									|| lastCommand.Length == 0) {
								throw new ProtocolException(146, "No filename specified");
							}
							if (localFile != null) {
								// Resuming into a local file needs the file to exist; with an
								// offset the stream appends rather than truncates.
								if (offset > 0 && !localFile.ExistsAsFileOrDirectory()) {
									throw new ProtocolException(145,
											"REST not allowed if TBUFF used");
								}
								output = new FileWriteStream(localFile.GetFullName(), offset > 0);
								ownsStreams = true;
							} else {
								output = OutputStream;
							}
							// With resumeAllowed the download total comes from an MDTM reply;
							// reply or parse failures leave it at 0.
							Segments[1].TotalBytes = 0;
							if (resumeAllowed) {
								try {
									IssueCommand("MDTM", lastCommand);
									Segments[1].TotalBytes = long
											.Parse(StringUtil.SubstringFrom(CurrentLine, 4));
								} catch (ProtocolException) {
								} catch (FormatException) {
								}
							}
							// Stage 1 when there is no sink, stage 3 when data goes to a stream.
							dataSession.SetStage(output == null ? 1 : 3);
							PrepareDataConnection();
							dataSession.SetSink(output);
							// REST must reach the server before RETR, and is skipped for offset
							// "0".
							if (restartOffset.Length > 0
									&& !restartOffset.Equals("0")) {
								IssueCommand("REST", restartOffset);
							}
							IssueCommand("RETR", lastCommand);
							// Waits until the data session reports nothing left to move.
							while (dataSession.CloseQuietly() != 0) {
								((TraceRecorder)this).WaitRemaining();
							}
						}
						break;
					case 5:
					case 12:
					case 13:
						{
							// Every upload code needs lastCommand except 13, and each needs either
							// a local file or InputStream.
							if (a != 13 && (lastCommand == null
									|| lastCommand.Length == 0)) {
								throw new ProtocolException(146, "No filename specified");
							}
							if (localFile == null && InputStream == null) {
								throw new ProtocolException(145,
										"No local data connection specified");
							}
							input = InputStream;
							// The upload total is taken from the local file size or the stream's
							// remaining length when resumeAllowed; an IOException leaves it unset.
							Segments[1].TotalBytes = 0;
							if (input == null) {
								input = new FileReadStream(localFile.GetFullName());
								ownsStreams = true;
								if (resumeAllowed) {
									Segments[0].TotalBytes = localFile.Size();
								}
							} else {
								if (resumeAllowed) {
									try {
										Segments[0].TotalBytes = InputStream.RemainingLength();
									} catch (IOException) {
									}
								}
							}
							// The source skips forward by the restart offset before the data
							// connection opens.
							if (offset != 0) {
								input.SeekRelative(offset);
							}
							dataSession.SetStage(2);
							PrepareDataConnection();
							dataSession.SetSource(input);
							if (restartOffset.Length > 0
									&& !restartOffset.Equals("0")) {
								IssueCommand("REST", restartOffset);
							}
							switch (a) {
								case 5:
									IssueCommand("STOR", lastCommand);
									break;
								case 12:
									IssueCommand("APPE", lastCommand);
									break;
								case 13:
									IssueCommand("STOU", lastCommand);
									break;
								default:
									break;
							}
							while (dataSession.CloseQuietly() != 0) {
								((TraceRecorder)this).WaitRemaining();
							}
						}
						break;
					case 6:
						IssueCommand("DELE", lastCommand);
						break;
					case 7:
						IssueCommand("RNFR", lastCommand);
						IssueCommand("RNTO", renameTarget);
						break;
					case 8:
						// Listing operations clear entries first, and the data session stage tells
						// it to feed lines back for parsing.
						entries.Clear();
						dataSession.SetStage(4);
						PrepareDataConnection();
						IssueCommand("MLST", lastCommand);
						while (dataSession.CloseQuietly() != 0) {
							((TraceRecorder)this).WaitRemaining();
						}
						break;
					case 9:
						entries.Clear();
						dataSession.SetStage(5);
						PrepareDataConnection();
						IssueCommand("MLSD", lastCommand);
						while (dataSession.CloseQuietly() != 0) {
							((TraceRecorder)this).WaitRemaining();
						}
						break;
					case 10:
						IssueCommand("MKD", lastCommand);
						break;
					case 11:
						IssueCommand("RMD", lastCommand);
						break;
					case 14:
						IssueCommand("SITE", "UMASK 000");
						ConnectionMode = 1;
						break;
					case 15:
						IssueCommand("SITE", "UMASK 777");
						ConnectionMode = 2;
						break;
					case 17:
						if (pendingCommand != null && pendingCommand.Length > 0) {
							IssueCommand(pendingCommand, null, expectPreliminaryReply);
						} else {
							ReadReply(expectPreliminaryReply);
						}
						break;
					case 18:
						IssueCommand("MDTM", lastCommand);
						break;
					case 19:
						IssueCommand("SITE", lastCommand);
						break;
					case 20:
						IssueCommand("SITE", "GROUPS");
						break;
					case 21:
						IssueCommand("SITE", "USERS");
						break;
					case 22:
						IssueCommand(Strings.GetString(317780), "" + protectionLevel);
						break;
					default:
						break;
				}
			}
		} catch (IOException ax) {
			error = new ProtocolException(303, "I/O error (" + ProtocolException.MessageOf(ax));
		} catch (ProtocolException ay) {
			error = new ProtocolException((Exception) ay);
		} catch (Exception ix) {
			error = new ProtocolException(ix, 0,
					"Unexpected exception (" + ProtocolException.MessageOf(ix));
		}
		// Without a caught error, one recorded during the operation is taken instead.
		if (error == null) {
			error = ((IEngineAccess)this).TakePendingError();
		}
		SetLastError(null);
		try {
			// The data session is drained and stopped under the lock before streams are closed, so
			// it no longer touches them.
			lock (engineLock) {
				while (dataSession.IsHandshaking()) {
					((TraceRecorder)this).WaitRemaining();
				}
				dataSession.StartProtocol(false, false);
				dataSession.WaitRemaining();
				while (dataSession.CloseQuietly() != 0) {
					((TraceRecorder)this).WaitRemaining();
				}
			}
		} catch (Exception e) {
			if (error == null) {
				error = new ProtocolException(e);
			}
		} finally {
			if (output != null && (ownsStreams)) {
				try {
					output.CloseInner();
				} catch (IOException) {
				}

				output = null;
			}
			try {
				if (input != null && ownsStreams) {
					input.CloseInner();
				}

				input = null;
			} catch (Exception) {
			}
		}
		if (error != null) {
			// A failed download that left an empty local file deletes it.
			if (a == 4 && localFile != null && 0 == localFile.Size()) {
				localFile.DeleteEntry();
			}
			// Error 301 keeps its code but gets a message chosen by whether ResetState() is true.
			if (error.GetErrorCode() == 301) {
				String str;
				if (!ResetState()) {
					str = Strings.GetString(285796);
				} else {
					str = "Data port not closed";
				}
				error = new ProtocolException((Exception) error, error.GetErrorCode(), str);
			}
		}
		if (error == null) {
			error = ((IEngineAccess)this).TakePendingError();
		}
		SetLastError(null);
		try {
			// The final reply is read if still outstanding, raising an error only when none
			// occurred before.
			if (!replyComplete && ResetState()) {
				ReadReply(false, error == null);
			}
		} catch (Exception e) {
			if (error == null) {
				error = new ProtocolException(e);
			}
		} finally {
			((ProxySocketClient)this).AttachCurrentThread();
			// Per-operation state is reset in the finally block so the next operation can start
			// even after a failure.
			acceptedReplyCodes = new String[0];
			dataSession.SetStage(0);
			currentOperation = 0;
		}
		// A failed logon that left ResetState() true takes the session offline.
		if (error != null && a == 2 && (ResetState())) {
			SetOnline(false);
		}
		SetLastError(error);
		((IEngineAccess)this).CheckEvents();
	}

	/// <summary>
	/// Returns the list itself; the next listing or GetProtocolPosition clears it.
	/// </summary>
	public ExtendedArrayList GetDirectoryEntries()
	{
		ExtendedArrayList a = entries;
		return a;
	}

	/// <summary>
	/// With parse set, tries the custom matcher, then the ListingParser, then the three built-in
	/// patterns, using the first that applies; any exception reports the whole line as the name
	/// with size 0.
	/// </summary>
	public void ParseListingLine(String line, bool parse)
	{
		int a;
		for (a = 0; a < skippedPrefixes.Length; a++) {
			if (line.ToLower().StartsWith(skippedPrefixes[a].ToLower())) {
				return;
			}
		}
		try {
			if (line.ToLower().StartsWith("sup")) {
				return;
			}
			String a2 = "";
			String b = "";
			long c = 0;
			bool d = false;
			MatchEnumerator e = null;
			// Without parsing, the whole line is the name.
			if (!parse) {
				a2 = line;
			} else if (customMatcher != null
					&& (e = customMatcher.MatchInput(line)).IsMatched()) {
				if (typeGroup != -1) {
					d = e.GetGroupValue(typeGroup).Equals(directoryMarker);
				}
				if (sizeGroup != -1) {
					String s;
					if ((s = e.GetGroupValue(sizeGroup)) != null && (s.Length > 0)) {
						// Commas are removed before parsing, so "1,024" becomes 1024.
						c = long.Parse(PatternMatcher.ReplaceMatches(s, ",", ""));
					}
				}
				if (dateGroup != -1) {
					b = e.GetGroupValue(dateGroup);
				}
				if (nameGroup != -1) {
					a2 = e.GetGroupValue(nameGroup);
				}
			} else if (listingParser != null) {
				listingParser.ParseFacts(line);
				d = listingParser.IsValid();
				c = listingParser.GetSize();
				b = listingParser.GetFeatures();
				a2 = listingParser.GetTimestamp();
			} else if ((e = firstMatcher.MatchInput(line)).IsMatched()) {
				d = StringUtil.EqualsIgnoreCase(e.GetGroupValue(1), "type=dir;");
				c = long.Parse(e.GetGroupValue(2));
				b = e.GetGroupValue(3);
				a2 = e.GetGroupValue(4);
			} else if ((e = secondMatcher.MatchInput(line)).IsMatched()) {
				b = e.GetGroupValue(1);
				d = StringUtil.EqualsIgnoreCase(e.GetGroupValue(2), "<DIR>");
				if (!d) {
					c = long.Parse(PatternMatcher.ReplaceMatches(e.GetGroupValue(2), ",", ""));
				}
				a2 = e.GetGroupValue(3);
			} else if ((e = thirdMatcher.MatchInput(line)).IsMatched()) {
				a2 = e.GetGroupValue(3);
				String s;
				if ((s = e.GetGroupValue(1)) != null && (s.Length > 0)) {
					c = long.Parse(PatternMatcher.ReplaceMatches(s, ",", ""));
				}
				b = e.GetGroupValue(2);
				d = false;
			}
			// A line matching no pattern still raises an entry with an empty name and size 0.
			OnDirListItem(line, a2, d, c, b);
		} catch (Exception) {
			OnDirListItem(line, line, false, 0, "");
		}
	}

	/// <summary>
	/// The last argument is not forwarded to the listener.
	/// </summary>
	public override void NotifyConnectionStatus(String a, int n, String s, String i)
	{
		if (listener != null) {
			listener.FireConnectionStatus(a, n, s);
		}
	}

	/// <summary>
	/// Raised off the owning thread with marshalEvents on, the event is queued and this thread
	/// blocks until it is dispatched; otherwise it goes straight to the listener.
	/// </summary>
	public override void OnStatus(int status)
	{
		if ((marshalEvents && CurrentThread != null && NetworkHelpers.CurrentThread() != CurrentThread)) {
			deferred.QueueSingle(status);
			WaitForDispatch();
		} else {
			if (listener != null) {
				listener.FireStartTransfer(status);
			}
		}
	}

	public override void OnDataBlock(int index, long position, byte[] data)
	{
		if ((marshalEvents && CurrentThread != null && NetworkHelpers.CurrentThread() != CurrentThread)) {
			deferred.QueueChunk(index, position, data);
			WaitForDispatch();
		} else {
			if (listener != null) {
				// The percentage comes from the segment total filled by RunOperation, or is 0 when
				// resumeAllowed is false.
				listener.FireTransfer(index, position, !(resumeAllowed) ? 0 : Segments[index]
						.ComputePercent(position), data);
			}
		}
	}

	public override void OnFinished(int v)
	{
		if ((marshalEvents && CurrentThread != null && NetworkHelpers.CurrentThread() != CurrentThread)) {
			deferred.QueueRelease(v);
			WaitForDispatch();
		} else {
			if (listener != null) {
				listener.FireEndTransfer(v);
			}
		}
	}

	public override void FireError(int errorCode, String errorMsg)
	{
		if (listener != null) {
			listener.FireError(errorCode, errorMsg);
		}
	}

	/// <summary>
	/// Traces protocol traffic: direction 0 for sent lines, 1 for received lines, 2 for local
	/// notes.
	/// </summary>
	public override void OnError(int direction, String message)
	{
		if (listener != null) {
			listener.FirePITrail(direction, message);
		}
	}

	public void OnDirListItem(String dirEntry, String fileName, bool isDir, long fileSize, String fileTime)
	{
		if ((marshalEvents && CurrentThread != null && NetworkHelpers.CurrentThread() != CurrentThread)) {
			deferred.QueueRecord(dirEntry, fileName, isDir, fileSize, fileTime);
			WaitForDispatch();
		} else {
			FileEntry c;
			// Storage follows the maxEntries rule, but the listener event fires even when the
			// entry is not stored.
			if (maxEntries == -1 || (maxEntries > 0 && entries.GetCount() < maxEntries)) {
				c = new FileEntry(dirEntry, fileName, isDir, fileSize, fileTime);
				entries.Append(c);
			}
			if (listener != null) {
				listener.FireDirList(dirEntry, fileName, isDir, fileSize, fileTime);
			}
		}
	}
}
}
