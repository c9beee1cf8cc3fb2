/*
 * Runs a tagged request/response mail session on top of ProtocolChannel. Each public request
 * stores its arguments in fields and calls SetState, which passes through Dispatch into RunCommand
 * with a numeric command code. RunCommand uses engineLock to refuse overlapping commands and logs
 * in first through command 2 when ResetState() reports no connection. It then hands protocol text
 * to ExecuteCommand, which sends one tagged line and reads until the matching tagged reply. Along
 * the way, untagged lines are routed by currentCommand and commandPhase to the Parse* methods,
 * which fill the shared per-message fields and the messages, parts, mailboxes, headers and
 * addresses lists. The Add* and Fire* helpers store results under the max* limits and raise
 * ClientEvents events, and callers read results back through the getters once a request returns.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;

namespace FileTransfer
{
	/// <summary>
	/// Only one command is in flight at a time: currentCommand is non-zero from the moment
	/// RunCommand claims the engine until its finally block clears it. Every fetch, list or header
	/// parse writes into the same per-message fields, so callers must read results before the next
	/// request overwrites them.
	/// </summary>
	internal sealed class MailSession : ProtocolChannel
	{
		/// <summary>
		/// Extra argument for commands 32 and 33; RequestLoginUser and RequestRename store it just
		/// before SetState because RunCommand reads it only inside those cases.
		/// </summary>
		private string pendingArgument;

		/// <summary>
		/// Second argument of RequestRename; case 33 appends it after pendingArgument using the
		/// same separator ExecuteCommand puts before each argument.
		/// </summary>
		private string pendingArgument2;

		/// <summary>
		/// Filled by the static constructor from table entry 19336. RunSort, SetRemoteAddress and
		/// the requestUid wrapping use that entry directly. The structure parsers treat a token
		/// starting with this string as a nested list.
		/// </summary>
		internal static string OpenDelimiter;

		/// <summary>
		/// Filled from table entry 19380; WrapInParentheses appends it and RunSort adds the same
		/// entry when the sort criteria lack it.
		/// </summary>
		internal static string CloseDelimiter;

		/// <summary>
		/// Code of the running command, or 0 when idle. ExecuteCommand, ProcessPending,
		/// StoreBodyLine and ParseFetchResponse switch on it, and RunCommand's finally block always
		/// sets it back to 0.
		/// </summary>
		private int currentCommand;

		/// <summary>
		/// Sub-step within the running command: 29 while case 9 fetches each search hit, 30 while
		/// RunSort's exchange runs, and 0 otherwise. ExecuteCommand uses it to decide where
		/// untagged lines go.
		/// </summary>
		private int commandPhase;

		/// <summary>
		/// Raw text that case 28 sends unchanged as the whole command; set only through
		/// SetFolderName.
		/// </summary>
		private string customCommand;

		/// <summary>
		/// Mailbox that most commands name; it always passes through EncodeMailboxName before being
		/// sent.
		/// </summary>
		private string mailbox;

		/// <summary>
		/// Set by ParseSelectResponse when an untagged line's second token matches table entry
		/// 311142; read back through WaitForDrain.
		/// </summary>
		private string mailboxFlags;

		private string partEncoding;

		private string partCharset;

		private string partContentType;

		/// <summary>
		/// Count stored by ParseCountResponse or ParseSelectResponse from the second token of a
		/// matching untagged line; cases 4 and 5 reset it to 0.
		/// </summary>
		private int messageCount;

		private string envelopeDate;

		private string internalDate;

		private string messageFlags;

		private string messageFrom;

		/// <summary>
		/// -1 means no limit; AddHeader keeps named headers only while the list is shorter than
		/// this value.
		/// </summary>
		private int maxHeaders;

		/// <summary>
		/// NameValue entries in arrival order. ParseMessageInfo, ParseHeadersResponse and
		/// ParseHeaderFieldsResponse clear it, and case 10 serializes it into outgoing messages.
		/// </summary>
		private ExtendedArrayList headers;

		private string messageNumber;

		private string inReplyTo;

		private string messageId;

		private string messageReplyTo;

		private string messageSender;

		private string messageSet;

		/// <summary>
		/// ParseBodyStructure and ParseMessageInfo set both size fields together, but only
		/// reportedSize can also be overwritten through ProcessCommand.
		/// </summary>
		private long messageSize;

		private long reportedSize;

		private string messageSubject;

		/// <summary>
		/// Body bytes of the last body reply. ParseMessageInfo and ParseBodyResponse replace the
		/// buffer, and StoreBodyLine appends to it only when flushing to output is off.
		/// </summary>
		private GrowableByteBuffer messageBody;

		/// <summary>
		/// Charset GetBodyText decodes with; an empty value means Codec's own decoding.
		/// ParseBodyResponse sets it at the end of a body, and SetBodyText and SetBodyBytes clear
		/// it so stored text decodes with the Codec that encoded it.
		/// </summary>
		private string bodyCharset;

		/// <summary>
		/// Second mailbox argument of command 8, set by SetPasswordText.
		/// </summary>
		private string targetMailbox;

		/// <summary>
		/// Part number used by commands 22 and 50 and matched by ParsePartHeaders; both commands
		/// refuse to run while it is empty.
		/// </summary>
		private string partId;

		private string password;

		private int recentCount;

		/// <summary>
		/// Header text from the last command 51 reply; the 321824 option returns it after running
		/// that command.
		/// </summary>
		private string fetchedHeaders;

		/// <summary>
		/// Search key for command 9. RunSort also falls back to it when messageSet is empty.
		/// </summary>
		private string searchCriteria;

		/// <summary>
		/// When non-empty, command 9 sends a sort form instead of a plain search, and
		/// RequireMessageSet runs RunSort before every message-set command.
		/// </summary>
		private string sortCriteria;

		/// <summary>
		/// Item list sent for each hit in case 9 and by command 19 unless requestUid is set; the
		/// constructor fills it with a table default.
		/// </summary>
		private string fetchItems;

		/// <summary>
		/// SetFolderName can start command 52 only while this is on.
		/// </summary>
		private bool idleSupported;

		/// <summary>
		/// Selects the UID form of the fetch, copy, store and sort commands. Case 9 also honors
		/// requestUid.
		/// </summary>
		private bool useUid;

		/// <summary>
		/// Picks alternate fetch items in commands 20, 21 and 22; exposed through IsTlsSuspended
		/// and SetTlsSuspended.
		/// </summary>
		private bool peek;

		private string userName;

		/// <summary>
		/// Last untagged line kept during case 9 or RunSort; case 9 and RunSearch tokenize it. It
		/// starts null, so RunSearch relies on case 9 resetting it to empty before reading it.
		/// </summary>
		private string searchResponse;

		/// <summary>
		/// Set true only after case 4 or 5 gets a successful tagged reply, and cleared only when
		/// case 2 connects; RequireSelected checks it.
		/// </summary>
		private bool mailboxSelected;

		/// <summary>
		/// When false, RequestAppend and RequestUidFetch refuse to start if OutputPath already
		/// names a file or directory.
		/// </summary>
		private bool overwrite;

		/// <summary>
		/// rangeStart and rangeEnd are 1-based inclusive positions for commands 21 and 22; 0 means
		/// the bound is unset.
		/// </summary>
		private long rangeStart;

		private long rangeEnd;

		/// <summary>
		/// Lets AddHeaderLines turn a line that begins with the name separator into a header with
		/// an empty value instead of a continuation.
		/// </summary>
		private bool allowEmptyHeaderName;

		/// <summary>
		/// Makes StoreBodyLine undo the transfer encoding, and makes RequestAppend run command 50
		/// before command 22 to learn the part's encoding and charset.
		/// </summary>
		private bool autoDecode;

		/// <summary>
		/// When on, DecodeHeaderValue passes non-empty values through Codec.DecodeHeader; the
		/// constructor turns it on.
		/// </summary>
		private bool decodeHeaders;

		private bool requestUid;

		/// <summary>
		/// Text that ParseSelectResponse cuts from an untagged line; command 4 clears it, command 5
		/// keeps it.
		/// </summary>
		private string uidValidity;

		/// <summary>
		/// When true, case 9 records only the message numbers from the search reply instead of
		/// fetching each hit. RunSearch forces it on temporarily.
		/// </summary>
		private bool searchOnly;

		/// <summary>
		/// Passed as the third value to the formatters of authentication modes 3, 4 and 5.
		/// </summary>
		private string authorizationId;

		/// <summary>
		/// partTransferEncoding and partBodyCharset come from command 50's header reply and drive
		/// StoreBodyLine and ParseBodyResponse during command 22.
		/// </summary>
		private string partTransferEncoding;

		private string partBodyCharset;

		/// <summary>
		/// Incremented once per ExecuteCommand; its value is both the tag of the command just sent
		/// and the tag SendContinuation expects back.
		/// </summary>
		private int tagCounter;

		/// <summary>
		/// Target of every Fire* and On* notification; it stays null unless the owner or a later
		/// listener implements ClientEvents.
		/// </summary>
		private ClientEvents events;

		/// <summary>
		/// maxParts, maxMessages and maxMailboxes share one rule: -1 keeps all entries, 0 keeps
		/// none, and a positive value caps the list. Events fire regardless.
		/// </summary>
		private int maxParts;

		private int maxMessages;

		private int maxMailboxes;

		/// <summary>
		/// Addresses from the sixth to eighth envelope fields, each with a rank; ParseMessageInfo
		/// replaces the list object for every message.
		/// </summary>
		private ExtendedArrayList addresses;

		private ExtendedArrayList parts;

		private ExtendedArrayList messages;

		private ExtendedArrayList mailboxes;

		/// <summary>
		/// When on, mailbox names are converted through transferCodec in both directions.
		/// </summary>
		private bool encodeMailboxNames;

		/// <summary>
		/// Shared by mailbox-name conversion and by DecodeBody for non-base64 bodies; DecodeBody
		/// resets its input and mode before every use.
		/// </summary>
		private AldeRexnsferStream transferCodec;

		/// <summary>
		/// Sets every field to its default, takes ClientEvents from the owner when available, and
		/// applies the line payload, codec and channel settings.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MailSession(object owner, object context)
			: base(owner, context)
		{
			pendingArgument = "";
			pendingArgument2 = "";
			currentCommand = 0;
			commandPhase = 0;
			customCommand = "";
			// Default mailbox from the string table, used until SetAccountName replaces it.
			mailbox = StringTable.StringLookup.GetString(321230);
			mailboxFlags = "";
			partEncoding = "";
			partCharset = "";
			partContentType = "";
			messageCount = 0;
			envelopeDate = "";
			internalDate = "";
			messageFlags = "";
			messageFrom = "";
			// -1 leaves the header list unlimited; the part, message and mailbox limits below
			// follow the same convention.
			maxHeaders = -1;
			headers = new ExtendedArrayList();
			messageNumber = "";
			inReplyTo = "";
			messageId = "";
			messageReplyTo = "";
			messageSender = "";
			messageSet = "";
			messageSize = 0L;
			reportedSize = 0L;
			messageSubject = "";
			messageBody = new GrowableByteBuffer();
			bodyCharset = "";
			targetMailbox = "";
			partId = "";
			password = "";
			recentCount = 0;
			fetchedHeaders = "";
			searchCriteria = "";
			sortCriteria = "";
			fetchItems = StringTable.StringLookup.GetString(321244);
			idleSupported = false;
			useUid = false;
			peek = false;
			userName = "";
			searchResponse = null;
			mailboxSelected = false;
			overwrite = false;
			rangeStart = 0L;
			rangeEnd = 0L;
			allowEmptyHeaderName = false;
			autoDecode = false;
			decodeHeaders = true;
			requestUid = false;
			uidValidity = IEngineAccess.Empty;
			searchOnly = false;
			authorizationId = "";
			partTransferEncoding = IEngineAccess.Empty;
			partBodyCharset = IEngineAccess.Empty;
			tagCounter = 0;
			events = null;
			maxParts = -1;
			maxMessages = -1;
			maxMailboxes = -1;
			addresses = new ExtendedArrayList();
			parts = new ExtendedArrayList();
			messages = new ExtendedArrayList();
			mailboxes = new ExtendedArrayList();
			encodeMailboxNames = true;
			// Created without an input stream; DecodeBody and the mailbox-name helpers feed it
			// data per call.
			transferCodec = new AldeRexnsferStream(null, new object());
			// An owner that implements ClientEvents becomes the event target right away, so events
			// raised before SetListener still reach it.
			if (owner is ClientEvents)
			{
				events = (ClientEvents)owner;
			}
			// ProcessPending switches this payload to EmptyBytes while reading counted blocks and
			// restores this same CrLfBytes value afterwards.
			SetInitialPayload(IEngineAccess.CrLfBytes);
			// URL-safe mode is set once here, before any mailbox name or body goes through
			// transferCodec.
			transferCodec.SetUrlSafe(true);
			// ProtocolException from the buffer and port settings is swallowed, so construction
			// always completes with the defaults above.
			try
			{
				SetProtocolBuffer(262144);
				SetProxyPort(143);
			}
			catch (ProtocolException)
			{
			}
		}

		/// <summary>
		/// A listener that implements ClientEvents replaces the event target; any other listener
		/// leaves the previous target in place, while base still receives it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void SetListener(object listener)
		{
			if (listener is ClientEvents)
			{
				events = (ClientEvents)listener;
			}
			base.SetListener(listener);
		}

		/// <summary>
		/// Mode 6 is the authentication branch that looks up a principal in case 2; it also turns
		/// on UseEncryption before the base records the mode.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void SetMode(int mode)
		{
			if (mode == 6)
			{
				UseEncryption = true;
			}
			base.SetMode(mode);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void OnModeChanged(int mode)
		{
			base.OnModeChanged(mode);
			// Only modes 0 and 1 change Codec's written encoding; any other mode leaves the last
			// setting in place.
			if (mode == 0)
			{
				Codec.SetWrittenEncoding(null);
				return;
			}
			if (mode == 1)
			{
				Codec.SetWrittenEncoding(StringUtil.SecondaryKey);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override string ProcessCommand(OptionSpec option)
		{
			// Each branch follows one pattern: when option.IsFlag() is false the option value is
			// stored, and when true the current value is returned as text. Unmatched names go to
			// the base. The exceptions are noted below.
			string result = IEngineAccess.Empty;
			if (option.MatchesName(StringTable.StringLookup.GetString(321358)))
			{
				if (!option.IsFlag())
				{
					requestUid = option.IsTruthy();
				}
				else
				{
					result = IEngineAccess.Empty + requestUid;
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.GetString(321394)))
			{
				// This option acts only in flag form, running RunSearch and returning its hit
				// list.
				if (option.IsFlag())
				{
					result = RunSearch();
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.GetString(321436)))
			{
				if (!option.IsFlag())
				{
					fetchItems = option.GetValue();
				}
				else
				{
					result = fetchItems;
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.GetString(321462)))
			{
				if (!option.IsFlag())
				{
					idleSupported = option.IsTruthy();
				}
				else
				{
					result = "" + idleSupported;
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.GetString(321494)))
			{
				if (!option.IsFlag())
				{
					maxParts = option.ValueAsInt();
				}
				else
				{
					result = IEngineAccess.Empty + maxParts;
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.GetString(321530)))
			{
				if (!option.IsFlag())
				{
					maxMessages = option.ValueAsInt();
				}
				else
				{
					result = IEngineAccess.Empty + maxMessages;
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.GetString(321566)))
			{
				if (!option.IsFlag())
				{
					maxMailboxes = option.ValueAsInt();
				}
				else
				{
					result = IEngineAccess.Empty + maxMailboxes;
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.GetString(321594)))
			{
				if (!option.IsFlag())
				{
					maxHeaders = option.ValueAsInt();
				}
				else
				{
					result = IEngineAccess.Empty + maxHeaders;
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.GetString(321620)))
			{
				if (!option.IsFlag())
				{
					allowEmptyHeaderName = option.IsTruthy();
				}
				else
				{
					result = IEngineAccess.Empty + allowEmptyHeaderName;
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.GetString(321670)))
			{
				if (!option.IsFlag())
				{
					authorizationId = option.GetValue();
				}
				else
				{
					result = IEngineAccess.Empty + authorizationId;
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.GetString(321716)))
			{
				if (!option.IsFlag())
				{
					SetDecodeText(option.IsTruthy());
				}
				else
				{
					result = IEngineAccess.Empty + IsDecodeText();
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.GetString(321754)))
			{
				if (!option.IsFlag())
				{
					// Stored inverted: a truthy value turns searchOnly off so case 9 fetches every
					// hit, and reading returns !searchOnly.
					searchOnly = !option.IsTruthy();
				}
				else
				{
					result = IEngineAccess.Empty + !searchOnly;
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.GetString(321790)))
			{
				if (!option.IsFlag())
				{
					reportedSize = option.ValueAsLong();
				}
				else
				{
					result = IEngineAccess.Empty + reportedSize;
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.GetString(321824)))
			{
				if (!option.IsFlag())
				{
					// The value form runs command 51 with the raw value as header item list and
					// returns the header text it fetched. The flag form returns empty.
					SetStatusText(option.GetRawValue());
					result = fetchedHeaders;
				}
				else
				{
					result = IEngineAccess.Empty;
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.GetString(321882)))
			{
				if (!option.IsFlag())
				{
					encodeMailboxNames = option.IsTruthy();
				}
				else
				{
					result = IEngineAccess.Empty + encodeMailboxNames;
				}
			}
			else
			{
				result = base.ProcessCommand(option);
			}
			return result;
		}

		/// <summary>
		/// Command 10 sends the stored headers and body to the current mailbox as a counted literal
		/// and needs a selected mailbox.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CaptureStartTicks()
		{
			SetState(10);
		}

		/// <summary>
		/// Command 12 is an argument-free command that needs a selected mailbox.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void GetInitialPayload()
		{
			SetState(12);
		}

		/// <summary>
		/// Command 14 is another argument-free command that needs a selected mailbox.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CloseQuietly()
		{
			SetState(14);
		}

		/// <summary>
		/// Command 2 connects when ResetState() reports no connection, then authenticates according
		/// to Mode.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void IsPumpDisabled()
		{
			SetState(2);
		}

		/// <summary>
		/// Command 11 sends messageSet and the encoded mailbox, in its UID form when useUid is set;
		/// RequireMessageSet may first replace messageSet through RunSort.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WaitBriefly()
		{
			SetState(11);
		}

		/// <summary>
		/// Command 6 sends only the encoded mailbox name and needs no selection.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WaitRemaining()
		{
			SetState(6);
		}

		/// <summary>
		/// Command 7 sends only the encoded mailbox name and needs no selection.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OpenFile()
		{
			SetState(7);
		}

		/// <summary>
		/// Command 27 stores the fixed argument 323200 on messageSet; it is the same step that ends
		/// command 26.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CloseFile()
		{
			SetState(27);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RequestLoginUser(string argument)
		{
			// Stored before SetState because case 32 reads pendingArgument while it builds its
			// command.
			pendingArgument = argument;
			SetState(32);
		}

		/// <summary>
		/// Command 31 sends the encoded mailbox; each untagged reply goes to ParseAclResponse.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void GetProtocolAuth()
		{
			SetState(31);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RequestRename(string argument, string argument2)
		{
			// Both arguments are stored before dispatch; case 33 sends them as one argument after
			// the encoded mailbox.
			pendingArgument = argument;
			pendingArgument2 = argument2;
			SetState(33);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string RunSearch()
		{
			// searchOnly is forced on so case 9 only collects hit numbers. The finally block
			// restores the caller's setting even when the command throws.
			bool previousSearchOnly = searchOnly;
			searchOnly = true;
			string result;
			try
			{
				// Re-runs command 9 with the stored criteria; the untagged result line ends up in
				// searchResponse.
				SetTargetPath(searchCriteria);
				// Skips the first two separator-delimited tokens of the result line: for tokens a,
				// b, 4 and 7 the return value is 4, the separator and 7. With fewer than two
				// separators the result is empty.
				int num = searchResponse.IndexOf(StringTable.StringLookup.GetString(6374));
				if (num == -1)
				{
					result = IEngineAccess.Empty;
				}
				else
				{
					num = searchResponse.IndexOf(StringTable.StringLookup.GetString(6374), num + 1);
					if (num == -1)
					{
						result = IEngineAccess.Empty;
					}
					else
					{
						result = StringUtil.SubstringFrom(searchResponse, num + 1);
					}
				}
			}
			finally
			{
				searchOnly = previousSearchOnly;
			}
			return result;
		}

		/// <summary>
		/// Command 3 acts only while connected: it sends a fixed command, logs a local note and
		/// calls SetActive3(false).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void GetProtocolTimeout()
		{
			SetState(3);
		}

		/// <summary>
		/// Command 5 clears mailboxFlags and both counts, sends the encoded mailbox and marks it
		/// selected after a successful reply. Unlike command 4, it keeps uidValidity.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void GetProtocolRetry()
		{
			SetState(5);
		}

		/// <summary>
		/// Command 13 is an argument-free command that needs a selected mailbox.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void GetProtocolBuffer()
		{
			SetState(13);
		}

		/// <summary>
		/// Command 20 fetches headers for messageSet, and ParseHeadersResponse rebuilds the headers
		/// list from each reply.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void GetProtocolLength()
		{
			SetState(20);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void GetProtocolPosition()
		{
			// Command 19 fetches fetchItems for messageSet. Both charsets are cleared first
			// because ParseBodyStructure's multipart branch never sets partCharset, which could
			// otherwise keep an earlier message's value.
			partCharset = IEngineAccess.Empty;
			partBodyCharset = IEngineAccess.Empty;
			SetState(19);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RequestAppend(string value)
		{
			// Fails with 318 before any network traffic when overwrite is off and OutputPath
			// already exists as a file or directory.
			if (!overwrite && OutputPath.Length > 0)
			{
				FileHandle file = new FileHandle(OutputPath);
				if (file.ExistsAsFileOrDirectory())
				{
					throw new ProtocolException(318, StringTable.StringLookup.GetString(317928));
				}
			}
			// partId must be set before either command runs, because cases 50 and 22 both build
			// their items from it.
			SetSearchToken(value);
			// With autoDecode on, command 50 runs first and fills the part's transfer encoding and
			// charset, which command 22 then uses. Clearing them first means a missing header
			// leaves them empty.
			if (autoDecode)
			{
				partTransferEncoding = IEngineAccess.Empty;
				partBodyCharset = IEngineAccess.Empty;
				SetState(50);
			}
			SetState(22);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RequestUidFetch()
		{
			// Same existing-output refusal as RequestAppend, checked before command 21 starts.
			if (!overwrite && OutputPath.Length > 0)
			{
				FileHandle file = new FileHandle(OutputPath);
				if (file.ExistsAsFileOrDirectory())
				{
					throw new ProtocolException(318, StringTable.StringLookup.GetString(317928));
				}
			}
			// Command 21 fetches whole bodies or a byte range; ParseBodyResponse handles the
			// replies.
			SetState(21);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RequestUidStore()
		{
			// Command 15 empties mailboxes, then sends the encoded mailbox; each untagged line
			// becomes an AddMailbox call.
			SetState(15);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RequestUidCopy()
		{
			// Command 16 goes through the same ParseListResponse path as 15, but it does not clear
			// mailboxes first, so entries accumulate.
			SetState(16);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string SetProxyHost(string value)
		{
			// Only converts the text through DateValue.NormalizeToLocal and returns it; the
			// connection host is set through DecodeHeader instead.
			string result = DateValue.NormalizeToLocal(value);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RequestClose()
		{
			// Command 26 runs command 11's send and then command 27's store on the same
			// messageSet; a failed first step throws before the store is sent.
			SetState(26);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RequestNoop()
		{
			// Command 1 sends a fixed argument-free command; untagged replies update counts and
			// flags through ParseSelectResponse.
			SetState(1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetPasswordText(string value)
		{
			// The value becomes targetMailbox, which command 8 sends encoded after the current
			// mailbox.
			targetMailbox = value;
			SetState(8);
		}

		/// <summary>
		/// Command 23 stores prefix 323750 followed by the wrapped messageFlags on messageSet.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RequestCheck()
		{
			SetState(23);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetTargetPath(string value)
		{
			// Null becomes empty so case 9 and RunSort can test its length.
			searchCriteria = ((value != null) ? value : IEngineAccess.Empty);
			SetState(9);
		}

		/// <summary>
		/// Command 4 resets flags, counts and uidValidity, then selects the encoded mailbox;
		/// replies go to ParseSelectResponse.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RequestSubscribe()
		{
			SetState(4);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetMessageFilter(string value)
		{
			// messageFlags is replaced before command 24, which stores prefix 323766 followed by
			// the wrapped flags.
			messageFlags = value;
			SetState(24);
		}

		/// <summary>
		/// Command 17 sends only the encoded mailbox name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RequestUnsubscribe()
		{
			SetState(17);
		}

		/// <summary>
		/// Command 25 is the third flag-store form: prefix 323784 followed by the wrapped
		/// messageFlags.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RequestListFolders()
		{
			SetState(25);
		}

		/// <summary>
		/// Command 18 sends only the encoded mailbox name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RequestStatus()
		{
			SetState(18);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ApplyReply(StreamWrapper stream)
		{
			// A non-null stream clears OutputPath. ParseBodyResponse opens a file only when
			// OutputPath is non-empty, so body data goes to the stream instead.
			SetOutputStream(stream);
			if (OutputStream != null)
			{
				OutputPath = IEngineAccess.Empty;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetStatusText(string value)
		{
			// Command 51 uses the value as its header item list, placed between table entries
			// 322116 and 322130 by RunCommand.
			RunCommand(51, value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsTlsSuspended()
		{
			// Returns peek, which selects alternate fetch items in commands 20, 21 and 22.
			bool result = peek;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetTlsSuspended(bool value)
		{
			peek = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetStartOffset(long value)
		{
			// Start position for commands 21 and 22; NotifyReadyToSend reads it back.
			rangeStart = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public long NotifyReadyToSend()
		{
			long result = rangeStart;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetEndOffset(long value)
		{
			// End position; GetEndOffset reads it back. Commands 22 and 50 reject an end below the
			// start.
			rangeEnd = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public long GetEndOffset()
		{
			long result = rangeEnd;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetFolderName(string value)
		{
			// Stores the text that command 28 sends verbatim. When idleSupported is on and the
			// text equals table entry 321918, command 52 runs instead and keeps waiting until a
			// later request ends it.
			customCommand = ((value != null) ? value : IEngineAccess.Empty);
			if (!idleSupported || !StringUtil.EqualsIgnoreCase(value, StringTable.StringLookup.GetString(321918)))
			{
				SetState(28);
			}
			else
			{
				SetState(52);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetAccountName()
		{
			string result = mailbox;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetAccountName(string value)
		{
			mailbox = ((value != null) ? value : IEngineAccess.Empty);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string WaitForDrain()
		{
			// Returns mailboxFlags, set by ParseSelectResponse.
			string result = mailboxFlags;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ExtendedArrayList GetMailboxList()
		{
			// Returns the envelope address list; ParseMessageInfo swaps in a new list per message,
			// so a reference taken earlier keeps older entries.
			ExtendedArrayList result = addresses;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ExtendedArrayList GetMessageList()
		{
			// Cleared by commands 9 and 19 and filled through AddMessageInfo.
			ExtendedArrayList result = messages;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int CountMessages()
		{
			int result = messages.GetCount();
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ExtendedArrayList GetPartList()
		{
			ExtendedArrayList result = parts;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int CountParts()
		{
			int result = parts.GetCount();
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ExtendedArrayList GetMailboxEntries()
		{
			// Mailbox entries from commands 15 and 16; only command 15 clears the list.
			ExtendedArrayList result = mailboxes;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int CountMailboxes()
		{
			int result = mailboxes.GetCount();
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetStatusCount()
		{
			// Returns the inherited proxy port.
			int result = GetProxyPort();
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetBufferSize(int value)
		{
			// Forwards to SetProxyPort.
			SetProxyPort(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetTagValue()
		{
			// Returns the inherited proxy host; authentication mode 5 appends it to its client
			// string.
			string result = GetProxyHost();
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DecodeHeader(string value)
		{
			// Calls the base setter explicitly because this class declares its own SetProxyHost
			// that only normalizes a date.
			base.SetProxyHost(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetSessionToken()
		{
			// Returns partEncoding, which ParseBodyStructure sets only for a single-part body.
			string result = partEncoding;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetRawHeaderBlock()
		{
			// Returns partContentType from the last body structure.
			string result = partContentType;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetRecentCount()
		{
			// Returns messageCount.
			int result = messageCount;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetMessageId()
		{
			// Returns envelopeDate, the first envelope field stored by ParseEnvelope.
			string result = envelopeDate;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetMessageFrom()
		{
			// Returns internalDate, filled from the 322146 fetch item.
			string result = internalDate;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetMessageSender()
		{
			// Returns messageFlags, filled from the 311142 fetch item or set by the setters.
			string result = messageFlags;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetMessageSender(string value)
		{
			// Sets messageFlags without running a command, unlike SetMessageFilter.
			messageFlags = ((value != null) ? value : IEngineAccess.Empty);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetMessageDate()
		{
			// Returns messageFrom, the third envelope field formatted as an address string.
			string result = messageFrom;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ExtendedArrayList GetHeaderList()
		{
			ExtendedArrayList result = headers;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetHeaderText()
		{
			// Unfolded header text; only case 10 uses the folded form.
			string result = BuildHeaderText(false);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddHeaderText(string value)
		{
			// Goes straight to HeaderFieldList.ParseHeaders rather than through AddHeader.
			HeaderFieldList.ParseHeaders(headers, value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetFolderName()
		{
			// Returns messageNumber, taken from the fetch reply or the 304042 item.
			string result = messageNumber;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetFlagsText()
		{
			// Returns inReplyTo, the ninth envelope field.
			string result = inReplyTo;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetUidRange()
		{
			// Returns messageId, the tenth envelope field.
			string result = messageId;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetMessageCc()
		{
			// Returns messageReplyTo, the fifth envelope field formatted.
			string result = messageReplyTo;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetMessageTo()
		{
			// Returns messageSender, the fourth envelope field formatted.
			string result = messageSender;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetSearchCriteria()
		{
			// Returns messageSet; RunSort may have replaced it with the sorted number list.
			string result = messageSet;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetSearchCriteria(string value)
		{
			// Also called by ExecuteCommand during RunSort to store the sorted result.
			messageSet = ((value != null) ? value : IEngineAccess.Empty);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public long GetMessageSize()
		{
			long result = messageSize;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetMessageKey()
		{
			string result = messageSubject;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetBodyText()
		{
			string result;
			// Uses the charset recorded for the last body when there is one; otherwise Codec
			// decodes with its current setting.
			if (bodyCharset.Length > 0)
			{
				result = StringUtil.DecodeTextWithEncoding(messageBody.ToArray(), bodyCharset);
			}
			else
			{
				result = Codec.DecodeToString(messageBody.ToArray());
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetBodyText(string value)
		{
			// Null becomes empty; the text is encoded with Codec and bodyCharset is cleared, so
			// GetBodyText decodes it with the same Codec.
			string text = (value != null) ? value : IEngineAccess.Empty;
			messageBody.SetBytes(Codec.EncodeToBytes(text));
			bodyCharset = "";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetProtocolSecure(bool value)
		{
			// Sets autoDecode, which decides whether StoreBodyLine undoes transfer encodings.
			autoDecode = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsBatchMode()
		{
			bool result = autoDecode;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetDecodeText(bool value)
		{
			decodeHeaders = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsDecodeText()
		{
			bool result = decodeHeaders;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsClosed()
		{
			// Returns overwrite.
			bool result = overwrite;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetClosed(bool value)
		{
			overwrite = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetSearchToken(string value)
		{
			// Null becomes empty, which commands 22 and 50 then reject.
			partId = ((value != null) ? value : IEngineAccess.Empty);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetFilterText()
		{
			// Returns password, which is sent by every authentication branch of command 2.
			string result = password;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetFilterText(string value)
		{
			password = ((value != null) ? value : IEngineAccess.Empty);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetStatusCountValue()
		{
			// Returns recentCount.
			int result = recentCount;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetRemoteAddress()
		{
			// Returns sortCriteria.
			string result = sortCriteria;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetRemoteAddress(string value)
		{
			if (value == null)
			{
				value = "";
			}
			// Strips leading open delimiters one pass at a time: each pass drops the first
			// character and, if the last character is ')', that one too. sortCriteria is therefore
			// stored bare, and RunSort adds the delimiters back.
			while (value.StartsWith(StringTable.StringLookup.GetString(19336)))
			{
				int num = value.Length;
				if (value[num - 1] == ')')
				{
					num--;
				}
				value = StringUtil.SubstringRange(value, 1, num);
			}
			sortCriteria = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsUseUid()
		{
			bool result = useUid;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetServerVersion()
		{
			string result = uidValidity;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetUseUid(bool value)
		{
			useUid = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetRangeSpec()
		{
			string result = userName;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetRangeSpec(string value)
		{
			// A value with a space after its first character is wrapped in table entry 19306 at
			// whichever end lacks it, so a value "a b" gains 19306 on both sides while "ab" stays
			// unchanged.
			if (value != null && value.IndexOf(' ') > 0)
			{
				if (!value.StartsWith(StringTable.StringLookup.GetString(19306)))
				{
					value = StringTable.StringLookup.GetString(19306) + value;
				}
				if (!value.EndsWith(StringTable.StringLookup.GetString(19306)))
				{
					value += StringTable.StringLookup.GetString(19306);
				}
			}
			// userName is sent by every login branch of command 2.
			userName = ((value != null) ? value : IEngineAccess.Empty);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override string DecodeText(byte[] buffer, int offset, int count)
		{
			// Decodes the received bytes through Codec.
			string result = Codec.DecodeBytes(buffer, offset, count);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override int GetZero()
		{
			int result = 0;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void ProcessPending()
		{
			// For commands 21 and 22, replies may announce counted blocks. The reply line and each
			// block it announces are joined into one CurrentLine; other commands read a single
			// line.
			if (currentCommand == 21 || currentCommand == 22)
			{
				TextBuffer buffer = new TextBuffer();
				while (true)
				{
					base.ProcessPending();
					buffer.Append(CurrentLine);
					// A line that does not end with table entry 106084 finishes the reply; it has
					// already been appended before the break.
					if (!CurrentLine.EndsWith(StringTable.StringLookup.GetString(106084)))
					{
						break;
					}
					// The count lies between the last table entry 106078 and the final character:
					// if that run is 12 plus the closing character, the next 12 characters are
					// read raw. int.Parse throws on non-numeric text.
					int start = CurrentLine.LastIndexOf(StringTable.StringLookup.GetString(106078)) + 1;
					int num = int.Parse(StringUtil.SubstringRange(CurrentLine, start, CurrentLine.Length - 1));
					buffer.Append(IEngineAccess.CrLf);
					// The block size goes into Segments[1] so FireTransfer can report percentages
					// against it.
					Segments[1].TotalBytes = num;
					// A zero-length block adds only the CRLF, and the loop reads the next line.
					if (num <= 0)
					{
						continue;
					}
					OnStatus(1);
					// The payload switches to EmptyBytes while raw block content is read and back
					// to CrLfBytes afterwards.
					SetInitialPayload(IEngineAccess.EmptyBytes);
					lock (engineLock)
					{
						// Reads until num characters are taken. SetMaxReadSize caps each read at
						// what is still owed: with num 100 and 60 characters buffered, 60 are
						// taken and then at most 40 more are requested.
						for (int num2 = 0; num2 < num; )
						{
							int num3 = num - num2;
							Protocol.SetMaxReadSize(num3);
							SetAutoReceive(true);
							((TraceRecorder)this).WaitRemaining();
							if (ReceiveBuffer.Length() > 0)
							{
								int num4 = Math.Min(num3, ReceiveBuffer.Length());
								num2 += num4;
								string text = ReceiveBuffer.DecodeRange(0, num4);
								ReceiveBuffer.RemoveRange(0, num4);
								// Reports the running total and the text just read.
								FireTransfer(1, num2, text);
								buffer.Append(text);
							}
						}
						SetAutoReceive(false);
					}
					OnFinished(1);
					Protocol.SetMaxReadSize(0);
					SetInitialPayload(IEngineAccess.CrLfBytes);
				}
				// The joined text, with CRLF after each counted line, replaces CurrentLine so
				// later parsing sees each block inline.
				CurrentLine = buffer.ToText();
			}
			else
			{
				base.ProcessPending();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ParseInt(string value)
		{
			// Any parse failure, including null, yields 0, so a malformed count does not abort the
			// reply loop.
			int result;
			try
			{
				result = int.Parse(value);
			}
			catch (Exception)
			{
				result = 0;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long ParseLong(string value)
		{
			// Same fallback as ParseInt for 64-bit sizes.
			long result;
			try
			{
				result = long.Parse(value);
			}
			catch (Exception)
			{
				result = 0L;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string FindParameter(string list, string name)
		{
			// Walks the list as name/value pairs, matching names case-insensitively and returning
			// the decoded value. For pairs a/1 and b/2 and name B the result is 2 decoded; no
			// match or a lone trailing name gives empty.
			ImapTokenReader reader = new ImapTokenReader(list, true);
			string result;
			while (reader.HasMore())
			{
				string text = reader.ReadNext();
				if (reader.HasMore())
				{
					string text2 = reader.ReadNext();
					if (StringUtil.EqualsIgnoreCase(text, name))
					{
						result = DecodeHeaderValue(text2);
						return result;
					}
				}
			}
			result = "";
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string ReadMultipartSubtype(string structure)
		{
			// Skips tokens starting with OpenDelimiter, which are the nested parts, and unquotes
			// the first other token. If every token is a list, the result is empty.
			string text = null;
			TextBuffer buffer = new TextBuffer();
			ImapTokenReader reader = new ImapTokenReader(structure, true);
			while (reader.HasMore() && (text == null || text.StartsWith(OpenDelimiter)))
			{
				text = reader.ReadToken(false);
			}
			if (text != null)
			{
				ImapTokenReader.ReadQuoted(text, 0, buffer);
			}
			return buffer.ToText();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ParseSelectResponse()
		{
			// Skips the first token of the untagged line and examines the next two. A second token
			// matching 311142 stores the third as mailboxFlags. A third token matching 321930 or
			// 321946 makes the second a count. A second token matching 2320 triggers the
			// uidValidity search.
			ImapTokenReader reader = new ImapTokenReader(CurrentLine);
			reader.ReadNext();
			string text = reader.ReadNext();
			string text2 = reader.ReadNext();
			if (StringUtil.EqualsIgnoreCase(text, StringTable.StringLookup.GetString(311142)))
			{
				mailboxFlags = text2;
			}
			else if (StringUtil.EqualsIgnoreCase(text2, StringTable.StringLookup.GetString(321930)))
			{
				messageCount = ParseInt(text);
			}
			else if (StringUtil.EqualsIgnoreCase(text2, StringTable.StringLookup.GetString(321946)))
			{
				recentCount = ParseInt(text);
			}
			else if (StringUtil.EqualsIgnoreCase(text, StringTable.StringLookup.GetString(2320)))
			{
				// The marker is found in a lower-cased copy, but the value is cut from the
				// original line. The value between the marker's end and table entry 42262 is
				// trimmed into uidValidity; if either marker is absent, uidValidity keeps its
				// value.
				int num = CurrentLine.ToLower().IndexOf(StringTable.StringLookup.GetString(321962));
				if (num != -1)
				{
					num += StringTable.StringLookup.GetString(321962).Length;
					int num2 = CurrentLine.IndexOf(StringTable.StringLookup.GetString(42262), num);
					if (num2 != -1)
					{
						uidValidity = StringUtil.SubstringRange(CurrentLine, num, num2).Trim();
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ParseListResponse()
		{
			// Count lines are consumed first. Otherwise tokens three to five are flags, the
			// delimiter value passed to AddMailbox, and the mailbox name, decoded through
			// DecodeMailboxName.
			if (!ParseCountResponse())
			{
				ImapTokenReader reader = new ImapTokenReader(CurrentLine);
				reader.ReadNext();
				reader.ReadNext();
				string flags = reader.ReadNext();
				string text = reader.ReadNext();
				string name = DecodeMailboxName(reader.ReadNext());
				AddMailbox(name, text, flags);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private ScopedKey ParseAddress(string structure)
		{
			// Reads the structure positionally: the decoded first token is the display name, the
			// second is skipped, and the third and fourth are joined by table entry 78286. Tokens
			// n, x, a, b give name n and address a+78286+b.
			ImapTokenReader reader = new ImapTokenReader(structure, true);
			string text = reader.ReadNext();
			string text2 = DecodeHeaderValue(text);
			reader.ReadNext();
			string text3 = reader.ReadNext() + StringTable.StringLookup.GetString(78286) + reader.ReadNext();
			return new ScopedKey(text2, text3, "", 0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string FormatAddressList(string list)
		{
			// Null, the 104088 token and table entry 321988 give empty. Otherwise every entry is
			// formatted with FormatQualified and joined by 10418 until ReadToken returns empty.
			list = NilToEmpty(list);
			string result;
			if (list.Length > 0 && !list.Equals(StringTable.StringLookup.GetString(321988)))
			{
				ImapTokenReader reader = new ImapTokenReader(list, true);
				string text = reader.ReadToken(false);
				TextBuffer buffer = new TextBuffer(ParseAddress(text).FormatQualified());
				for (text = reader.ReadToken(false); text.Length > 0; text = reader.ReadToken(false))
				{
					buffer.Append(StringTable.StringLookup.GetString(10418)).Append(ParseAddress(text).FormatQualified());
				}
				result = buffer.ToText();
			}
			else
			{
				result = "";
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private ExtendedArrayList ParseAddressList(string list)
		{
			// Same walk as FormatAddressList, but it keeps the ScopedKey objects so callers can
			// assign ranks.
			ExtendedArrayList result = new ExtendedArrayList();
			list = NilToEmpty(list);
			if (list.Length > 0 && !list.Equals(StringTable.StringLookup.GetString(321988)))
			{
				ImapTokenReader reader = new ImapTokenReader(list, true);
				string text = reader.ReadToken(false);
				result.Append(ParseAddress(text));
				for (text = reader.ReadToken(false); text.Length > 0; text = reader.ReadToken(false))
				{
					result.Append(ParseAddress(text));
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ParseEnvelope(string envelope)
		{
			// Fields are consumed strictly in order: date text, decoded subject, then three
			// address lists formatted into messageFrom, messageSender and messageReplyTo.
			ImapTokenReader reader = new ImapTokenReader(envelope, true);
			envelopeDate = NilToEmpty(reader.ReadNext());
			messageSubject = DecodeHeaderValue(reader.ReadNext());
			messageFrom = FormatAddressList(reader.ReadToken(false));
			messageSender = FormatAddressList(reader.ReadToken(false));
			messageReplyTo = FormatAddressList(reader.ReadToken(false));
			// The sixth, seventh and eighth fields are appended to addresses with ranks 0, 1 and 2
			// in that order. This method never clears addresses.
			ExtendedArrayList list = ParseAddressList(reader.ReadToken(false));
			for (int i = 0; i < list.GetCount(); i++)
			{
				ScopedKey address = (ScopedKey)list.GetAt(i);
				address.SetRank(0);
				addresses.Add(address);
			}
			ExtendedArrayList list2 = ParseAddressList(reader.ReadToken(false));
			for (int i = 0; i < list2.GetCount(); i++)
			{
				ScopedKey address = (ScopedKey)list2.GetAt(i);
				address.SetRank(1);
				addresses.Add(address);
			}
			ExtendedArrayList list3 = ParseAddressList(reader.ReadToken(false));
			for (int i = 0; i < list3.GetCount(); i++)
			{
				ScopedKey address = (ScopedKey)list3.GetAt(i);
				address.SetRank(2);
				addresses.Add(address);
			}
			// The ninth and tenth fields become inReplyTo and messageId.
			inReplyTo = NilToEmpty(reader.ReadNext());
			messageId = NilToEmpty(reader.ReadNext());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool ParseCountResponse()
		{
			// Returns true when the third token matches 321930 or 321946, storing the second token
			// as messageCount or recentCount. Tokens x, 42 and the 321930 word set messageCount to
			// 42. Callers skip their own parsing on true.
			ImapTokenReader reader = new ImapTokenReader(CurrentLine);
			reader.ReadNext();
			string text = reader.ReadNext();
			string text2 = reader.ReadNext();
			if (StringUtil.EqualsIgnoreCase(text2, StringTable.StringLookup.GetString(321930)))
			{
				messageCount = ParseInt(text);
				return true;
			}
			if (StringUtil.EqualsIgnoreCase(text2, StringTable.StringLookup.GetString(321946)))
			{
				recentCount = ParseInt(text);
				return true;
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ParseBodyStructure(string structure)
		{
			ImapTokenReader reader = new ImapTokenReader(structure, true);
			// parts is cleared for each structure. A first token starting with OpenDelimiter means
			// a list of parts, numbered 1, 2 and so on from the top.
			parts.Clear();
			string text = reader.ReadToken(false);
			if (text.StartsWith(OpenDelimiter))
			{
				string subtype = ReadMultipartSubtype(structure);
				// Multipart content type is table entry 321996 followed by the subtype read past
				// the nested parts.
				partContentType = StringTable.StringLookup.GetString(321996) + subtype;
				for (int num = 1; text.StartsWith(OpenDelimiter); text = reader.ReadToken(false))
				{
					ParseBodyPart(text, "" + num++, subtype);
				}
			}
			else
			{
				// A single-part body yields type+19546+subtype and the charset from parameter
				// 322020. Two fields are skipped, then the encoding and size are read, and both
				// size fields get the size.
				partContentType = text + StringTable.StringLookup.GetString(19546) + reader.ReadNext();
				partCharset = FindParameter(reader.ReadNext(), StringTable.StringLookup.GetString(322020));
				reader.ReadNext();
				reader.ReadNext();
				partEncoding = reader.ReadNext();
				string s = reader.ReadNext();
				long num2 = ParseLong(s);
				reportedSize = num2;
				messageSize = num2;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ParseBodyPart(string structure, string partNumber, string parentSubtype)
		{
			// Numbers nested parts recursively, joining child numbers with table entry 2440: part
			// 2's children become 2+2440+1 and 2+2440+2, while an empty number gives children
			// plain 1 and 2.
			ImapTokenReader reader = new ImapTokenReader(structure, true);
			string text = reader.ReadToken(false);
			if (text.StartsWith(OpenDelimiter))
			{
				string subtype = ReadMultipartSubtype(structure);
				int num = 1;
				while (text.StartsWith(OpenDelimiter))
				{
					string prefix = (partNumber.Length == 0) ? partNumber : string.Concat(partNumber, StringTable.StringLookup.GetString(2440));
					ParseBodyPart(text, prefix + num++, subtype);
					text = reader.ReadToken(false);
				}
				// A container returns without its own AddMessagePart call, so only leaf parts and
				// embedded messages are recorded.
				return;
			}
			// Leaf fields are read in order: lower-cased type/subtype, parameter list, content id,
			// one skipped field, encoding and size.
			string item = string.Concat(text.ToLower(), '/', reader.ReadNext().ToLower());
			string text2 = reader.ReadNext();
			string text3 = NilToEmpty(reader.ReadNext());
			reader.ReadNext();
			string text4 = reader.ReadNext();
			long num2 = ParseLong(reader.ReadNext());
			string text5 = "";
			// For type 322038, one field is skipped, the nested structure is taken, another field
			// is skipped, an optional field is skipped, and the optional disposition is read.
			if (StringUtil.EqualsIgnoreCase(item, StringTable.StringLookup.GetString(322038)))
			{
				reader.ReadNext();
				string text8 = reader.ReadToken(false);
				reader.ReadNext();
				if (reader.HasMore())
				{
					reader.ReadNext();
				}
				if (reader.HasMore())
				{
					text5 = NilToEmpty(reader.ReadNext());
				}
				// The embedded message itself is recorded with an empty file name before its inner
				// structure is parsed.
				AddMessagePart(partNumber, num2, item, "", text4, text2, parentSubtype, text3, text5);
				if (text8.Length != 0)
				{
					string childNumber;
					// The inner structure keeps the same number when it is a list, which is when
					// its second character equals the open delimiter, or when it is at most one
					// character; otherwise the number gets suffix 244064.
					if (text8.Length <= 1 || text8[1] == OpenDelimiter[0])
					{
						childNumber = partNumber;
					}
					else
					{
						childNumber = string.Concat(partNumber, StringTable.StringLookup.GetString(244064));
					}
					ParseBodyPart(text8, childNumber, "");
				}
			}
			else
			{
				string s = "";
				try
				{
					// Drops the parameter text's first and last characters; if SubstringRange
					// throws, s stays empty.
					s = StringUtil.SubstringRange(text2, 1, text2.Length - 1);
				}
				catch (Exception)
				{
				}
				// Types starting with 322070 carry one extra field, which is skipped.
				if (item.StartsWith(StringTable.StringLookup.GetString(322070)))
				{
					reader.ReadNext();
				}
				if (reader.HasMore())
				{
					reader.ReadNext();
				}
				if (reader.HasMore())
				{
					text5 = NilToEmpty(reader.ReadNext());
				}
				// The file name comes from parameter 322084, or else from the first disposition
				// entry that holds parameter 322096.
				string text6 = FindParameter(s, StringTable.StringLookup.GetString(322084));
				if (text6.Length == 0 && text5.Length > 0)
				{
					ImapTokenReader reader2 = new ImapTokenReader(text5, true);
					while (reader2.HasMore() && text6.Length == 0)
					{
						text6 = FindParameter(reader2.ReadNext(), StringTable.StringLookup.GetString(322096));
					}
				}
				AddMessagePart(partNumber, num2, item, text6, text4, text2, parentSubtype, text3, text5);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ParseFetchResponse()
		{
			// After count lines, the second token is the message number and the fourth is the item
			// list, read as a nested stream. Command 50 needs only part headers; every other fetch
			// rebuilds the message fields.
			if (!ParseCountResponse())
			{
				ImapTokenReader reader = new ImapTokenReader(CurrentLine);
				reader.ReadNext();
				string number = reader.ReadNext();
				reader.ReadNext();
				ImapTokenReader reader2 = new ImapTokenReader(reader.ReadToken(false), true);
				if (currentCommand != 50)
				{
					ParseMessageInfo(number, reader2);
				}
				else
				{
					ParsePartHeaders(reader2);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ParsePartHeaders(ImapTokenReader reader)
		{
			// Walks item name/value pairs. Only with autoDecode on, and only for the item named
			// exactly as command 50 requested it, is the value parsed as header fields.
			for (string text = reader.ReadNext(); text.Length > 0; text = reader.ReadNext())
			{
				string value = reader.ReadToken(false);
				if (autoDecode && StringUtil.EqualsIgnoreCase(text, StringTable.StringLookup.GetString(322116) + partId + StringTable.StringLookup.GetString(322130)))
				{
					HeaderFieldList fields = new HeaderFieldList(value);
					for (int i = 0; i < fields.GetCount(); i++)
					{
						string text2 = fields.GetName(i);
						if (StringUtil.EqualsIgnoreCase(text2, StringTable.StringLookup.GetString(312644)))
						{
							partTransferEncoding = fields.GetValue(i);
						}
						else if (StringUtil.EqualsIgnoreCase(text2, StringTable.StringLookup.GetString(105196)))
						{
							// Header 105196 is split with the cookie parser into parameters, and
							// parameter 285172 becomes partBodyCharset; a later match overwrites
							// an earlier one.
							ExtendedArrayList list = Cookie.ParseCookies(fields.GetValue(i));
							for (int j = 0; j < list.GetCount(); j++)
							{
								Cookie cookie = (Cookie)list.GetAt(j);
								if (cookie.NameEquals(StringTable.StringLookup.GetString(285172)))
								{
									partBodyCharset = cookie.GetValue();
								}
							}
						}
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ParseHeaderFieldsResponse()
		{
			// headers is cleared even when the reply lacks header text. Only a first item name
			// starting with 320858 supplies text, which is trimmed into fetchedHeaders and split
			// into headers.
			headers.Clear();
			ImapTokenReader reader = new ImapTokenReader(CurrentLine);
			reader.ReadNext();
			reader.ReadNext();
			reader.ReadNext();
			ImapTokenReader reader2 = new ImapTokenReader(reader.ReadToken(false), true);
			string text = reader2.ReadNext();
			if (text.Length > 0 && text.StartsWith(StringTable.StringLookup.GetString(320858)))
			{
				string text2 = reader2.ReadToken(false);
				fetchedHeaders = text2.Trim();
				AddHeaderLines(fetchedHeaders);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ParseMessageInfo(string number, ImapTokenReader reader)
		{
			// Every per-message field is reset first, so items absent from this reply read back
			// empty or zero rather than keeping the previous message's values. The body buffer and
			// address list are new objects.
			messageNumber = number;
			messageSubject = "";
			partContentType = "";
			partEncoding = "";
			inReplyTo = "";
			messageId = "";
			messageFlags = "";
			messageFrom = "";
			messageSender = "";
			messageReplyTo = "";
			envelopeDate = "";
			internalDate = "";
			messageBody = new GrowableByteBuffer();
			bodyCharset = "";
			headers.Clear();
			messageSize = 0L;
			addresses = new ExtendedArrayList();
			// Items arrive as name/value pairs until the name is empty; unknown names are skipped.
			for (string text = reader.ReadNext(); text.Length > 0; text = reader.ReadNext())
			{
				string text2 = reader.ReadToken(false);
				if (StringUtil.EqualsIgnoreCase(text, StringTable.StringLookup.GetString(304042)))
				{
					messageNumber = text2;
				}
				else if (StringUtil.EqualsIgnoreCase(text, StringTable.StringLookup.GetString(311142)))
				{
					messageFlags = NilToEmpty(text2);
				}
				else if (StringUtil.EqualsIgnoreCase(text, StringTable.StringLookup.GetString(322146)))
				{
					internalDate = NilToEmpty(text2);
				}
				else if (StringUtil.EqualsIgnoreCase(text, StringTable.StringLookup.GetString(322174)))
				{
					long num = ParseLong(text2);
					long num2 = num;
					reportedSize = num;
					messageSize = num2;
				}
				else if (StringUtil.EqualsIgnoreCase(text, StringTable.StringLookup.GetString(322200)))
				{
					ParseEnvelope(text2);
				}
				else if (StringUtil.EqualsIgnoreCase(text, StringTable.StringLookup.GetString(320858)) || StringUtil.EqualsIgnoreCase(text, StringTable.StringLookup.GetString(322220)))
				{
					ParseBodyStructure(text2);
				}
			}
			// One entry per fetch reply, subject to maxMessages; the event fires either way.
			AddMessageInfo(messageNumber, messageSubject, envelopeDate, messageFrom, messageFlags, messageSize);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ParseHeadersResponse()
		{
			// Count lines are skipped. Item names are upper-cased before the case-sensitive Equals
			// and StartsWith checks, and names starting with 320858 or 322250 carry header text.
			if (!ParseCountResponse())
			{
				headers.Clear();
				ImapTokenReader reader = new ImapTokenReader(CurrentLine);
				reader.ReadNext();
				reader.ReadNext();
				reader.ReadNext();
				ImapTokenReader reader2 = new ImapTokenReader(reader.ReadToken(false), true);
				for (string text = reader2.ReadNext().ToUpper(); text.Length > 0; text = reader2.ReadNext().ToUpper())
				{
					string text2 = reader2.ReadToken(false);
					if (text.Equals(StringTable.StringLookup.GetString(304042)))
					{
						messageNumber = text2;
					}
					else if (text.StartsWith(StringTable.StringLookup.GetString(320858)) || text.StartsWith(StringTable.StringLookup.GetString(322250)))
					{
						AddHeaderLines(text2.Trim());
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddHeaderLines(string block)
		{
			// Splits the block at table entry 42034 after trailing breaks are removed. A line
			// starting with whitespace, or one without separator 1324, keeps an empty name and so
			// continues the previous header in AddHeader.
			string s = StringUtil.RemoveTrailingLineBreaks(block);
			string[] array = StringUtil.SplitTextPlain(s, StringTable.StringLookup.GetString(42034));
			for (int i = 0; i < array.Length; i++)
			{
				string text = "";
				string text2 = array[i];
				if (!char.IsWhiteSpace(array[i][0]))
				{
					int num = array[i].IndexOf(StringTable.StringLookup.GetString(1324));
					// A line a+1324+b splits into name a and value b. A separator at index 0 makes
					// a header only with allowEmptyHeaderName, and then the rest becomes the name
					// with an empty value.
					if (num > 0)
					{
						text = StringUtil.SubstringRange(text2, 0, num);
						text2 = StringUtil.SubstringFrom(text2, num + 1);
					}
					else if (num == 0 && allowEmptyHeaderName)
					{
						text = StringUtil.SubstringFrom(text2, num + 1).Trim();
						text2 = "";
					}
				}
				text2 = DecodeHeaderValue(text2);
				AddHeader(text, text2);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private byte[] DecodeBody(int mode, string text)
		{
			byte[] result;
			// Mode 1 decodes base64 through StringUtil; other modes run transferCodec over Codec's
			// bytes for the text. A ProtocolException from the codec yields an empty array instead
			// of propagating.
			if (mode == 1)
			{
				result = StringUtil.FromBase64(text);
			}
			else
			{
				transferCodec.SetProgressEnabled(false);
				transferCodec.SetInputBytes(Codec.EncodeToBytes(text));
				transferCodec.SetMode(mode);
				try
				{
					transferCodec.Begin();
				}
				catch (ProtocolException)
				{
					result = IEngineAccess.EmptyBytes;
					return result;
				}
				result = transferCodec.GetOutputBytes();
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void StoreBodyLine(string line, int position)
		{
			byte[] array = null;
			bool flag = true;
			try
			{
				string text = IEngineAccess.Empty;
				// Without autoDecode the line is stored as received. Command 21 takes partEncoding
				// from the body structure, and other commands take partTransferEncoding from
				// command 50.
				if (autoDecode)
				{
					text = ((currentCommand != 21) ? partTransferEncoding : partEncoding);
				}
				if (text != null && text.Length > 0)
				{
					// Encoding 311556 goes through transferCodec mode 2. When the line ends with
					// table entry 19356, no CRLF is re-added, so the next line's bytes follow
					// directly.
					if (StringUtil.EqualsIgnoreCase(text, StringTable.StringLookup.GetString(311556)))
					{
						array = DecodeBody(2, line);
						flag = !line.EndsWith(StringTable.StringLookup.GetString(19356));
					}
					else if (StringUtil.EqualsIgnoreCase(text, StringTable.StringLookup.GetString(311592)))
					{
						// Encoding 311592 is base64 and never gets a CRLF re-added.
						array = DecodeBody(1, line);
						flag = false;
					}
					else if (!StringUtil.EqualsIgnoreCase(text, StringTable.StringLookup.GetString(311544)) && !StringUtil.EqualsIgnoreCase(text, StringTable.StringLookup.GetString(311608)) && !StringUtil.EqualsIgnoreCase(text, StringTable.StringLookup.GetString(213336)))
					{
						FireError(317, StringTable.StringLookup.GetString(322266) + text + StringTable.StringLookup.GetString(285300));
					}
				}
			}
			catch (ProtocolException ex)
			{
				RaiseError(ex);
				SetLastError(ex);
				return;
			}
			if (array == null)
			{
				array = Codec.EncodeToBytes(line);
			}
			// The CRLF that line reading removed is restored in both the bytes and the text passed
			// to FireTransfer.
			if (flag)
			{
				byte[] array2 = new byte[array.Length + 2];
				Utilities.CopyArray(array, 0, array2, 0, array.Length);
				Utilities.CopyArray(IEngineAccess.CrLfBytes, 0, array2, array.Length, 2);
				array = array2;
				line += IEngineAccess.CrLf;
			}
			// When flushing, bytes go to the output chunk by chunk and write errors are recorded
			// without stopping the loop; otherwise they accumulate in messageBody.
			if (IsFlushEnabled())
			{
				try
				{
					WriteChunk(array, IEngineAccess.EmptyBytes);
				}
				catch (ProtocolException ex2)
				{
					SetLastError(ex2);
					RaiseError(ex2);
				}
			}
			else
			{
				messageBody.SetOrAppend(array);
			}
			FireTransfer(1, position, line);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ParseBodyResponse()
		{
			if (!ParseCountResponse())
			{
				// A fresh buffer per body reply, so when not flushing, a reply covering several
				// messages leaves only the last body.
				messageBody = new GrowableByteBuffer();
				int num = -1;
				int num2 = 0;
				// num stays -1 when the line carries no count, and then the line itself is the
				// whole body.
				if (CurrentLine.EndsWith(StringTable.StringLookup.GetString(106084)))
				{
					num = int.Parse(StringUtil.SubstringRange(CurrentLine, CurrentLine.LastIndexOf(StringTable.StringLookup.GetString(106078)) + 1, CurrentLine.Length - 1));
				}
				// The output file is opened at offset 0 only when flushing to a path; with a
				// stream from ApplyReply, OutputPath is empty and nothing is opened.
				if (IsFlushEnabled())
				{
					try
					{
						if (OutputPath.Length != 0)
						{
							OpenOutputFile(0L);
						}
					}
					catch (ProtocolException ex)
					{
						SetLastError(ex);
						RaiseError(ex);
					}
				}
				Segments[1].TotalBytes = num;
				OnStatus(1);
				if (num < 0)
				{
					StoreBodyLine(CurrentLine, num2);
				}
				else
				{
					// Each stored line counts its length plus 2 for its CRLF, and the final line
					// is cut to the characters still owed. With num 10, a 3-character line brings
					// num2 to 5; a following 12-character line is cut to 5 characters, and num2
					// ends at 12.
					while (num2 < num)
					{
						ProcessPending();
						if (num2 + CurrentLine.Length > num)
						{
							CurrentLine = StringUtil.SubstringRange(CurrentLine, 0, num - num2);
						}
						num2 += CurrentLine.Length + 2;
						StoreBodyLine(CurrentLine, num2);
					}
				}
				OnFinished(1);
				// Command 21 uses the single-part charset from the body structure; command 22 with
				// autoDecode uses the charset from command 50; otherwise Codec decodes.
				if (currentCommand == 21 && partCharset.Length > 0)
				{
					bodyCharset = partCharset;
				}
				else if (autoDecode && partBodyCharset.Length > 0)
				{
					bodyCharset = partBodyCharset;
				}
				else
				{
					bodyCharset = "";
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ParseAclResponse()
		{
			if (!ParseCountResponse())
			{
				// Count lines are skipped. Otherwise the third token is the decoded mailbox name,
				// and the remaining tokens are read in pairs, each pair raising one MailboxACL
				// event.
				ImapTokenReader reader = new ImapTokenReader(CurrentLine);
				reader.ReadNext();
				reader.ReadNext();
				string text = DecodeMailboxName(reader.ReadNext());
				string text2 = "";
				string text3 = "";
				while (reader.HasMore())
				{
					text2 = reader.ReadNext();
					text3 = reader.ReadNext();
					FireMailboxAcl(text, text2, text3);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SendContinuation(string line, bool expectTagged)
		{
			// Logs and sends one response line; afterwards CurrentLine holds the server's answer.
			// With expectTagged, anything but the current tag followed by 322322 throws 311, which
			// is how a rejected authentication surfaces.
			OnError(0, line);
			SendCommand(line, IEngineAccess.CrLf);
			OnError(1, CurrentLine);
			if (expectTagged && !CurrentLine.StartsWith("" + tagCounter + StringTable.StringLookup.GetString(322322)))
			{
				throw new ProtocolException(311, StringTable.StringLookup.GetString(322334) + CurrentLine + StringTable.StringLookup.GetString(2440));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ExecuteCommand(string command, string argument, string argument2, string literal)
		{
			TextBuffer buffer = new TextBuffer();
			// The tag is the incremented tagCounter, so the completion check below and
			// SendContinuation both look for this value.
			string text = StringUtil.FormatInt(++tagCounter);
			buffer.Append(text).Append(' ');
			buffer.Append(command);
			if (argument != null)
			{
				// An empty argument becomes placeholder 19298 so its position is kept on the line;
				// a null argument is omitted.
				buffer.Append(StringTable.StringLookup.GetString(6374)).Append(argument.Length <= 0 ? StringTable.StringLookup.GetString(19298) : argument);
			}
			if (argument2 != null)
			{
				buffer.Append(StringTable.StringLookup.GetString(6374)).Append(argument2.Length <= 0 ? StringTable.StringLookup.GetString(19298) : argument2);
			}
			if (literal != null)
			{
				// The literal is announced by its length between table entries 260252 and 106084
				// at the end of the line; a 250-character message appends 260252, 250 and 106084.
				buffer.Append(StringTable.StringLookup.GetString(260252)).Append((object)literal.Length).Append(StringTable.StringLookup.GetString(106084));
			}
			string text2 = buffer.ToText();
			OnError(0, text2);
			SendCommand(text2, IEngineAccess.CrLf);
			// After the announcing line, CurrentLine holds the server's go-ahead; it is logged
			// before the literal and its closing CRLF are sent.
			if (literal != null)
			{
				OnError(1, CurrentLine);
				OnError(0, literal);
				SendString(literal);
				WriteBytesAndFlush(IEngineAccess.CrLfBytes);
			}
			// Each pass logs CurrentLine, handles it and reads the next line with ProcessPending,
			// until the tagged reply for this command ends the loop or throws.
			while (true)
			{
				OnError(1, CurrentLine);
				if (CurrentLine.StartsWith(StringTable.StringLookup.GetString(8606)))
				{
					// Phase 30 belongs to RunSort; its untagged replies go to searchResponse or
					// messageSet rather than to the per-command parsers.
					if (commandPhase == 30)
					{
						if (currentCommand == 9)
						{
							searchResponse = CurrentLine;
						}
						else
						{
							// A line starting with 322380 becomes messageSet: characters from
							// index 7 on, with spaces turned into commas, so a remainder 5 3 9
							// gives 5,3,9. Any other untagged line empties messageSet.
							SetSearchCriteria(CurrentLine.StartsWith(StringTable.StringLookup.GetString(322380)) ? StringUtil.SubstringFrom(CurrentLine, 7).Replace(' ', ',') : "");
						}
					}
					else
					{
						// Otherwise the running command picks the parser; command codes without a
						// case ignore untagged lines.
						switch (currentCommand)
						{
						case 1:
						case 4:
						case 5:
						case 52:
							ParseSelectResponse();
							break;
						case 9:
							// In phase 29 the per-hit fetches of case 9 are running, so their
							// replies are parsed as fetch data instead of replacing
							// searchResponse.
							if (commandPhase == 29)
							{
								ParseFetchResponse();
							}
							else
							{
								searchResponse = CurrentLine;
							}
							break;
						case 15:
						case 16:
							ParseListResponse();
							break;
						case 19:
						case 50:
							ParseFetchResponse();
							break;
						case 20:
							ParseHeadersResponse();
							break;
						case 21:
						case 22:
							ParseBodyResponse();
							break;
						case 31:
							ParseAclResponse();
							break;
						case 51:
							ParseHeaderFieldsResponse();
							break;
						}
					}
				}
				else if (CurrentLine.StartsWith(StringTable.StringLookup.GetString(19362)))
				{
					// A continuation line ends the loop only for command 2, so its authentication
					// branch can answer the challenge. For other commands the line is skipped:
					// command 52 keeps reading until its tagged reply.
					if (currentCommand == 2)
					{
						break;
					}
				}
				else if (CurrentLine.StartsWith(text))
				{
					// This tag followed by 322322 means success; any other reply with this tag
					// throws 311, so code after an Execute call runs only on success.
					if (CurrentLine.StartsWith("" + text + StringTable.StringLookup.GetString(322322)))
					{
						break;
					}
					throw new ProtocolException(311, StringTable.StringLookup.GetString(322334) + CurrentLine + StringTable.StringLookup.GetString(2440));
				}
				ProcessPending();
			}
		}

		/// <summary>
		/// Overloads with null arguments: ExecuteCommand omits nulls, so these send zero, one or
		/// two arguments and never a literal.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Execute(string command)
		{
			ExecuteCommand(command, null, null, null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Execute(string command, string argument)
		{
			ExecuteCommand(command, argument, null, null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Execute(string command, string argument, string argument2)
		{
			ExecuteCommand(command, argument, argument2, null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RequireSelected()
		{
			// Only cases 4 and 5 set the flag, so message-level commands fail with 314 until one
			// of them has succeeded since the last connect.
			if (!mailboxSelected)
			{
				throw new ProtocolException(314, StringTable.StringLookup.GetString(322398));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RequireMessageSet()
		{
			// RunSort runs first so a non-empty sortCriteria can replace messageSet with sorted
			// numbers before the emptiness check; an empty set fails with 315.
			RunSort();
			if (messageSet.Length == 0)
			{
				throw new ProtocolException(315, StringTable.StringLookup.GetString(322462));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string WrapInParentheses(string text)
		{
			string result;
			// Text already starting with OpenDelimiter passes unchanged, so pre-wrapped flags are
			// not wrapped twice.
			if (!text.StartsWith(OpenDelimiter))
			{
				result = OpenDelimiter + text + CloseDelimiter;
			}
			else
			{
				result = text;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsIdle5()
		{
			// True only while no command holds the engine.
			bool result = currentCommand == 0;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetState(int command)
		{
			// SetState and Dispatch both end in RunCommand with an empty argument; only
			// SetStatusText passes a real argument.
			Dispatch(command);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Dispatch(int command)
		{
			RunCommand(command, "");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RunCommand(int command, string argument)
		{
			// Code 0 is not a command: it reports a failure and returns without touching the
			// engine.
			if (command == 0)
			{
				ReportFailure();
				return;
			}
			lock (engineLock)
			{
				// A second request while another command is active throws 312; only a running
				// command 52 is exempt.
				if (currentCommand != 0 && command != 0 && currentCommand != 52)
				{
					throw new ProtocolException(312, StringTable.StringLookup.GetString(309594));
				}
				if (currentCommand == 52)
				{
					SendString(string.Concat(StringTable.StringLookup.GetString(322552), IEngineAccess.CrLf));
					OnError(0, StringTable.StringLookup.GetString(322552));
					return;
				}
				GetActive();
				// Without a connection, commands other than 2 and 3 log in first. The nested
				// RunCommand re-enters engineLock on the same thread, which Monitor allows. It
				// passes the busy check because currentCommand is still 0, and its finally clears
				// its own state before this call claims the engine.
				if (!ResetState() && command != 2 && command != 3)
				{
					Dispatch(2);
				}
				currentCommand = command;
				commandPhase = 0;
			}
			try
			{
				switch (command)
				{
				case 1:
					Execute(StringTable.StringLookup.GetString(322564));
					break;
				case 2:
					// Connecting clears mailboxSelected, calls GetOutputPath and reads the first
					// server line before any authentication is sent.
					if (!ResetState())
					{
						OnError(2, StringTable.StringLookup.GetString(322576));
						mailboxSelected = false;
						GetOutputPath();
						ProcessPending();
						OnError(1, CurrentLine);
					}
					// Mode picks the authentication exchange; each branch ends in a tagged success
					// check, through Execute or SendContinuation with expectTagged.
					switch (Mode)
					{
					case 0:
						// Mode 0 sends user name and password quoted as two arguments of one
						// command.
						Execute(StringTable.StringLookup.GetString(322632), ImapTokenReader.Quote(userName, false), ImapTokenReader.Quote(password, false));
						break;
					case 1:
					{
						Execute(StringTable.StringLookup.GetString(322646));
						// Mode 1 takes the text after the continuation line's first separator as
						// the challenge, signs it with ComputeSignature using the credentials, and
						// sends the result as the only response.
						string challenge = StringUtil.SubstringFrom(CurrentLine, CurrentLine.IndexOf(StringTable.StringLookup.GetString(6374)) + 1);
						string response = StringUtil.DecodePlatformBytes(ComputeSignature(StringUtil.EncodeDefault(challenge), userName, password));
						SendContinuation(response, true);
						break;
					}
					case 2:
						Execute(StringTable.StringLookup.GetString(322692));
						// Mode 2 answers twice: first with no server data, then with the server
						// text from the next line's first separator onward.
						SendContinuation(EncryptCredentials(StringTable.StringLookup.GetString(288620), userName, password, GetProxyHost(), ""), false);
						SendContinuation(EncryptCredentials(StringTable.StringLookup.GetString(288620), userName, password, GetProxyHost(), StringUtil.SubstringFrom(CurrentLine, CurrentLine.IndexOf(StringTable.StringLookup.GetString(6374)))), true);
						break;
					case 3:
					case 4:
					{
						// Modes 3 and 4 send one response formatted from user name, password and
						// authorizationId.
						Execute(StringTable.StringLookup.GetString(322730));
						DelimitedFormatter formatter = new DelimitedFormatter();
						formatter.SetMode(1);
						SendContinuation(formatter.Format(userName, password, authorizationId), true);
						break;
					}
					case 5:
					{
						// Mode 5 parses the server text after the first separator, sends the
						// formatted response without any 42034 breaks, and then sends an empty
						// line.
						RequestBuilder builder = new RequestBuilder();
						builder.SetMode(1);
						builder.SetClient(StringTable.StringLookup.GetString(322770) + GetTagValue());
						Execute(StringTable.StringLookup.GetString(322784));
						builder.ParseInput(StringUtil.SubstringFrom(CurrentLine, CurrentLine.IndexOf(StringTable.StringLookup.GetString(6374)) + 1));
						string s = builder.Format(userName, password, authorizationId);
						SendContinuation(s.Replace(StringTable.StringLookup.GetString(42034), ""), false);
						SendContinuation("", true);
						break;
					}
					case 6:
					{
						Execute(StringTable.StringLookup.GetString(322834));
						// Mode 6 uses the principal from GetAttempts, or table entry 322876 plus
						// the host when that is empty, then answers the second challenge through
						// BuildCommand.
						string principal = ((ProxySocketClient)this).GetAttempts();
						if (principal == null || principal.Length == 0)
						{
							principal = StringTable.StringLookup.GetString(322876) + GetProxyHost();
						}
						SendContinuation(EncryptCredentials(StringTable.StringLookup.GetString(314656), userName, password, principal, ""), false);
						SendContinuation(BuildCommand(StringUtil.SubstringFrom(CurrentLine, CurrentLine.IndexOf(StringTable.StringLookup.GetString(6374)) + 1), userName), true);
						break;
					}
					}
					break;
				case 3:
					// Runs only while connected; afterwards SetActive3(false) is called.
					if (ResetState())
					{
						Execute(StringTable.StringLookup.GetString(322892));
						OnError(2, StringTable.StringLookup.GetString(322908));
						SetActive3(false);
					}
					break;
				case 4:
					// Cases 4 and 5 reset flags and counts before sending so replies start from
					// zero; only case 4 also clears uidValidity.
					mailboxFlags = "";
					recentCount = (messageCount = 0);
					uidValidity = IEngineAccess.Empty;
					Execute(StringTable.StringLookup.GetString(322990), EncodeMailboxName(mailbox));
					// Reached only after a successful tagged reply; a failure throws first and
					// leaves mailboxSelected unchanged.
					mailboxSelected = true;
					break;
				case 5:
					mailboxFlags = "";
					recentCount = (messageCount = 0);
					Execute(StringTable.StringLookup.GetString(323006), EncodeMailboxName(mailbox));
					mailboxSelected = true;
					break;
				case 6:
					Execute(StringTable.StringLookup.GetString(323024), EncodeMailboxName(mailbox));
					break;
				case 7:
					Execute(StringTable.StringLookup.GetString(294328), EncodeMailboxName(mailbox));
					break;
				case 8:
					Execute(StringTable.StringLookup.GetString(188732), EncodeMailboxName(mailbox), EncodeMailboxName(targetMailbox));
					break;
				case 9:
				{
					RequireSelected();
					// searchResponse and messages are reset so no hits from an earlier search
					// survive.
					searchResponse = "";
					messages.Clear();
					string searchCommand = "";
					string criteria = searchCriteria;
					// A non-empty sortCriteria turns the search into a sort with that criteria and
					// a charset, the engine charset or entry 212234 when empty. An empty key then
					// defaults to entry 6364.
					if (sortCriteria.Length > 0)
					{
						string charset = ((IEngineAccess)this).GetCharset();
						if (charset.Length == 0)
						{
							charset = StringTable.StringLookup.GetString(212234);
						}
						searchCommand = StringTable.StringLookup.GetString(323040) + sortCriteria + StringTable.StringLookup.GetString(323056) + charset;
						if (criteria.Length == 0)
						{
							criteria = StringTable.StringLookup.GetString(6364);
						}
					}
					else
					{
						searchCommand = StringTable.StringLookup.GetString(323064);
					}
					// Either UID switch prefixes entry 323080 to the command.
					if (useUid || requestUid)
					{
						searchCommand = StringTable.StringLookup.GetString(323080) + searchCommand;
					}
					Execute(searchCommand, criteria);
					if (searchOnly)
					{
						// Search-only mode clears every per-message field, the body, the headers
						// and the addresses. It then records each hit as a bare entry, skipping
						// the first two tokens of searchResponse.
						internalDate = (envelopeDate = (messageReplyTo = (messageSender = (messageFrom = (messageFlags = (messageId = (inReplyTo = (messageNumber = (partEncoding = (partContentType = (messageSubject = IEngineAccess.Empty)))))))))));
						SetBodyText(IEngineAccess.Empty);
						messageSize = 0L;
						headers.Clear();
						addresses.Clear();
						ImapTokenReader reader = new ImapTokenReader(searchResponse);
						reader.ReadNext();
						reader.ReadNext();
						string number;
						while ((number = reader.ReadNext()).Length > 0)
						{
							messageNumber = number;
							AddMessageInfo(messageNumber, IEngineAccess.Empty, IEngineAccess.Empty, IEngineAccess.Empty, IEngineAccess.Empty, 0L);
						}
						// messageNumber is left empty so no single hit appears current afterwards.
						messageNumber = IEngineAccess.Empty;
					}
					else
					{
						ImapTokenReader reader = new ImapTokenReader(searchResponse);
						reader.ReadNext();
						reader.ReadNext();
						// Phase 29 sends the following untagged replies to ParseFetchResponse. One
						// fetch of fetchItems goes out per hit, in the server's order.
						commandPhase = 29;
						string fetchCommand = (useUid || requestUid) ? StringTable.StringLookup.GetString(323106) : StringTable.StringLookup.GetString(323092);
						string number;
						while ((number = reader.ReadNext()).Length > 0)
						{
							Execute(fetchCommand, number, fetchItems);
						}
					}
					break;
				}
				case 10:
				{
					RequireSelected();
					// The outgoing message is the folded header text and a CRLF, then the body;
					// with no headers, only the body is sent. The message travels as a literal,
					// and the flags argument is omitted when empty.
					string message = string.Concat((headers.GetCount() > 0) ? (BuildHeaderText(true) + IEngineAccess.CrLf) : IEngineAccess.Empty, GetBodyText());
					ExecuteCommand(StringTable.StringLookup.GetString(323128), EncodeMailboxName(mailbox), (messageFlags.Length > 0) ? WrapInParentheses(messageFlags) : null, message);
					break;
				}
				case 11:
					RequireSelected();
					RequireMessageSet();
					// UID entry 323144 or plain entry 301290, with messageSet and the encoded
					// mailbox; case 26 sends the same step.
					Execute(useUid ? StringTable.StringLookup.GetString(323144) : StringTable.StringLookup.GetString(301290), messageSet, EncodeMailboxName(mailbox));
					break;
				case 12:
					RequireSelected();
					Execute(StringTable.StringLookup.GetString(323238));
					break;
				case 13:
					RequireSelected();
					Execute(StringTable.StringLookup.GetString(323252));
					break;
				case 14:
					RequireSelected();
					Execute(StringTable.StringLookup.GetString(47692));
					break;
				case 15:
					// Command 15 clears the list before the reply arrives, so only this listing's
					// entries remain.
					mailboxes.Clear();
					Execute(StringTable.StringLookup.GetString(323270), EncodeMailboxName(mailbox));
					break;
				case 16:
					Execute(StringTable.StringLookup.GetString(323288), EncodeMailboxName(mailbox));
					break;
				case 17:
					Execute(StringTable.StringLookup.GetString(323306), EncodeMailboxName(mailbox));
					break;
				case 18:
					Execute(StringTable.StringLookup.GetString(323328), EncodeMailboxName(mailbox));
					break;
				case 19:
				{
					// messages is cleared before the selection checks, so a failed check still
					// leaves it empty. requestUid replaces fetchItems with entry 323354.
					messages.Clear();
					RequireSelected();
					RequireMessageSet();
					string items = requestUid ? StringTable.StringLookup.GetString(323354) : fetchItems;
					Execute(useUid ? StringTable.StringLookup.GetString(323106) : StringTable.StringLookup.GetString(323092), messageSet, items);
					break;
				}
				case 20:
				{
					RequireSelected();
					RequireMessageSet();
					string items;
					// peek chooses between the two header item strings 323506 and 323476.
					if (peek)
					{
						items = StringTable.StringLookup.GetString(323506);
					}
					else
					{
						items = StringTable.StringLookup.GetString(323476);
					}
					// requestUid wraps the items as 19336+items+323544.
					if (requestUid)
					{
						items = StringTable.StringLookup.GetString(19336) + items + StringTable.StringLookup.GetString(323544);
					}
					Execute(useUid ? StringTable.StringLookup.GetString(323106) : StringTable.StringLookup.GetString(323092), messageSet, items);
					break;
				}
				case 21:
				{
					RequireSelected();
					RequireMessageSet();
					// With a range, the offset is rangeStart-1 (0 when unset) and the length is
					// rangeEnd-rangeStart+1 (0 when rangeEnd is unset). Positions 11 to 20 give
					// offset 10, length 10. Without a range, peek picks between two whole-body
					// items.
					string items = (rangeStart > 0L || rangeEnd > 0L) ? (StringTable.StringLookup.GetString(323558) + ((rangeStart != 0L) ? (rangeStart - 1L) : 0L) + StringTable.StringLookup.GetString(2440) + ((rangeEnd > 0L) ? (rangeEnd - rangeStart + 1L) : 0L) + StringTable.StringLookup.GetString(19524)) : (peek ? StringTable.StringLookup.GetString(323612) : StringTable.StringLookup.GetString(323586));
					if (requestUid)
					{
						items = StringTable.StringLookup.GetString(19336) + items + StringTable.StringLookup.GetString(323544);
					}
					Execute(useUid ? StringTable.StringLookup.GetString(323106) : StringTable.StringLookup.GetString(323092), messageSet, items);
					break;
				}
				case 22:
				{
					RequireSelected();
					// Needs a part number and an end that is not below the start; a start of 5
					// with an end of 0 is refused here, whereas command 21 would send offset 4,
					// length 0.
					if (partId.Length == 0 || rangeEnd < rangeStart)
					{
						throw new ProtocolException(315, StringTable.StringLookup.GetString(323646));
					}
					// The part item is 320858, the optional peek entry 323736, 106062, partId and
					// 42262.
					string items = StringTable.StringLookup.GetString(320858) + (peek ? StringTable.StringLookup.GetString(323736) : "") + StringTable.StringLookup.GetString(106062) + partId + StringTable.StringLookup.GetString(42262);
					if (rangeStart > 0L || rangeEnd > 0L)
					{
						// The range suffix uses the same offset and length arithmetic as command
						// 21.
						items = items + StringTable.StringLookup.GetString(19518) + ((rangeStart != 0L) ? (rangeStart - 1L) : 0L) + StringTable.StringLookup.GetString(2440) + ((rangeEnd > 0L) ? (rangeEnd - rangeStart + 1L) : 0L) + StringTable.StringLookup.GetString(19524);
					}
					Execute(useUid ? StringTable.StringLookup.GetString(323106) : StringTable.StringLookup.GetString(323092), messageSet, items);
					break;
				}
				case 23:
					RequireSelected();
					RequireMessageSet();
					// Commands 23, 24 and 25 differ only in the prefix before the wrapped flags.
					Execute(useUid ? StringTable.StringLookup.GetString(323178) : StringTable.StringLookup.GetString(323164), messageSet, StringTable.StringLookup.GetString(323750) + WrapInParentheses(messageFlags));
					break;
				case 24:
					RequireSelected();
					RequireMessageSet();
					Execute(useUid ? StringTable.StringLookup.GetString(323178) : StringTable.StringLookup.GetString(323164), messageSet, StringTable.StringLookup.GetString(323766) + WrapInParentheses(messageFlags));
					break;
				case 25:
					RequireSelected();
					RequireMessageSet();
					Execute(useUid ? StringTable.StringLookup.GetString(323178) : StringTable.StringLookup.GetString(323164), messageSet, StringTable.StringLookup.GetString(323784) + WrapInParentheses(messageFlags));
					break;
				case 26:
					RequireSelected();
					RequireMessageSet();
					Execute(useUid ? StringTable.StringLookup.GetString(323144) : StringTable.StringLookup.GetString(301290), messageSet, EncodeMailboxName(mailbox));
					// Runs only if the step before succeeded, storing 323200 on the same
					// messageSet.
					Execute(useUid ? StringTable.StringLookup.GetString(323178) : StringTable.StringLookup.GetString(323164), messageSet, StringTable.StringLookup.GetString(323200));
					break;
				case 27:
					RequireSelected();
					RequireMessageSet();
					Execute(useUid ? StringTable.StringLookup.GetString(323178) : StringTable.StringLookup.GetString(323164), messageSet, StringTable.StringLookup.GetString(323200));
					break;
				case 28:
					// Sends the stored text as the whole command, with no arguments.
					Execute(customCommand);
					break;
				// Codes 29 and 30 serve only as commandPhase values; 29, 30 and 34 to 49 do
				// nothing when run.
				case 29:
				case 30:
					break;
				case 31:
					Execute(StringTable.StringLookup.GetString(323802), EncodeMailboxName(mailbox));
					break;
				case 32:
					Execute(StringTable.StringLookup.GetString(323818), EncodeMailboxName(mailbox), pendingArgument);
					break;
				case 33:
					Execute(StringTable.StringLookup.GetString(323840), EncodeMailboxName(mailbox), pendingArgument + StringTable.StringLookup.GetString(6374) + pendingArgument2);
					break;
				case 34:
				case 35:
				case 36:
				case 37:
				case 38:
				case 39:
				case 40:
				case 41:
				case 42:
				case 43:
				case 44:
				case 45:
				case 46:
				case 47:
				case 48:
				case 49:
					break;
				case 50:
				{
					RequireSelected();
					if (partId.Length == 0 || rangeEnd < rangeStart)
					{
						throw new ProtocolException(315, StringTable.StringLookup.GetString(323646));
					}
					// The item is named exactly as ParsePartHeaders expects, 322116+partId+322130,
					// so the header reply can be matched.
					string items = StringTable.StringLookup.GetString(322116) + partId + StringTable.StringLookup.GetString(322130);
					Execute(useUid ? StringTable.StringLookup.GetString(323106) : StringTable.StringLookup.GetString(323092), messageSet, items);
					break;
				}
				case 51:
				{
					RequireSelected();
					RequireMessageSet();
					// fetchedHeaders is cleared first so a reply without header text yields empty.
					// This command always uses the non-UID fetch.
					fetchedHeaders = "";
					string items = StringTable.StringLookup.GetString(322116) + argument + StringTable.StringLookup.GetString(322130);
					Execute(StringTable.StringLookup.GetString(323092), messageSet, items);
					break;
				}
				case 52:
				{
					// The attempt count is zeroed and the current thread attached for the duration
					// of the wait; both are restored in finally even when the wait ends with an
					// error.
					int attempts = ((TraceRecorder)this).GetAttempts();
					SetAttempts(0);
					Thread thread = CurrentThread;
					((ProxySocketClient)this).AttachCurrentThread();
					try
					{
						Execute(StringTable.StringLookup.GetString(321918));
					}
					finally
					{
						SetAttempts(attempts);
						SetCurrentThread(thread);
					}
					break;
				}
				}
			}
			finally
			{
				// State is cleared under the lock on every exit path, including exceptions, so the
				// next request sees the engine idle.
				lock (engineLock)
				{
					currentCommand = 0;
					((ProxySocketClient)this).AttachCurrentThread();
					commandPhase = 0;
					if (Pending != null)
					{
						// Error code 201 restarts the protocol with StartProtocol(false, false). A
						// failure there is swallowed so CheckEvents still runs.
						if (Pending.GetErrorCode() == 201)
						{
							try
							{
								StartProtocol(false, false);
							}
							catch (ProtocolException)
							{
							}
						}
						((IEngineAccess)this).CheckEvents();
					}
					// After the body fetches 21 and 22, SendAndReadReply runs while the lock is
					// still held.
					switch (command)
					{
					case 21:
					case 22:
						SendAndReadReply();
						break;
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string EncodeMailboxName(string name)
		{
			// The name is quoted in both cases. With encodeMailboxNames on, the quoted text goes
			// through transferCodec.DecodeUtf7, and an IOException is rethrown as
			// ProtocolException so callers see one exception type.
			name = ImapTokenReader.Quote(name, true);
			string result;
			if (!encodeMailboxNames)
			{
				result = name;
			}
			else
			{
				try
				{
					name = transferCodec.DecodeUtf7(name);
				}
				catch (IOException ex)
				{
					throw new ProtocolException(ex);
				}
				result = name;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string DecodeMailboxName(string name)
		{
			string result;
			// Applied to names read from replies, using transferCodec.EncodeUtf7 when enabled; no
			// unquoting happens here.
			if (!encodeMailboxNames)
			{
				result = name;
			}
			else
			{
				try
				{
					name = transferCodec.EncodeUtf7(name);
				}
				catch (IOException ex)
				{
					throw new ProtocolException(ex);
				}
				result = name;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RunSort()
		{
			// Does nothing without sortCriteria. Otherwise it needs a selected mailbox and
			// replaces messageSet with the server's ordering.
			if (sortCriteria.Length > 0)
			{
				RequireSelected();
				searchResponse = "";
				// The open and close delimiters are added only where the stored criteria lacks
				// them, so a wrapped value is sent unchanged.
				string str = (!GetRemoteAddress().StartsWith(StringTable.StringLookup.GetString(19336))) ? StringTable.StringLookup.GetString(19336) : "";
				string text = sortCriteria;
				string str2 = (!GetRemoteAddress().EndsWith(StringTable.StringLookup.GetString(19380))) ? StringTable.StringLookup.GetString(19380) : "";
				string str3 = str + text + str2;
				string text2 = (((IEngineAccess)this).GetCharset().Length > 0) ? ((IEngineAccess)this).GetCharset() : StringTable.StringLookup.GetString(212234);
				string text3;
				// Search key priority is the current messageSet, then searchCriteria, then entry
				// 6364. Feeding messageSet back means a repeated sort orders only the previously
				// chosen messages.
				if (GetSearchCriteria().Length > 0)
				{
					text3 = messageSet;
				}
				else if (searchCriteria.Length > 0)
				{
					text3 = searchCriteria;
				}
				else
				{
					text3 = StringTable.StringLookup.GetString(6364);
				}
				// If Execute throws, commandPhase stays 30 until RunCommand's finally resets it.
				commandPhase = 30;
				Execute(useUid ? StringTable.StringLookup.GetString(323868) : StringTable.StringLookup.GetString(323856), str3 + StringTable.StringLookup.GetString(6374) + text2 + StringTable.StringLookup.GetString(6374) + text3);
				commandPhase = 0;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal string BuildHeaderText(bool fold)
		{
			// fold true encodes each header through EncodeHeaderWithFolding at width 72, used by
			// command 10. fold false joins name, 12724 and value as stored. Each header ends with
			// 42034.
			string text = "";
			for (int i = 0; i < headers.GetCount(); i++)
			{
				NameValue header = (NameValue)headers.GetAt(i);
				if (fold)
				{
					text = text + Codec.EncodeHeaderWithFolding(header.GetName() + StringTable.StringLookup.GetString(12724), header.GetValue(), 72) + StringTable.StringLookup.GetString(42034);
				}
				else
				{
					text = text + header.GetName() + StringTable.StringLookup.GetString(12724) + header.GetValue() + StringTable.StringLookup.GetString(42034);
				}
			}
			return text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string DecodeHeaderValue(string value)
		{
			// Null and the 104088 token give empty, and empty values skip Codec entirely.
			value = NilToEmpty(value);
			string result;
			if (value.Length <= 0)
			{
				result = "";
			}
			else if (decodeHeaders)
			{
				result = Codec.DecodeHeader(value);
			}
			else
			{
				result = value;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetBodyBytes(byte[] value)
		{
			// Clears bodyCharset so GetBodyText decodes these bytes with Codec.
			messageBody.SetBytes(value);
			bodyCharset = "";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public byte[] GetBodyBytes()
		{
			byte[] result = messageBody.ToArray();
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void NotifyConnectionStatus(string eventName, int statusCode, string description, string detail)
		{
			if (events != null)
			{
				events.FireConnectionStatus(eventName, statusCode, description);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void OnStatus(int direction)
		{
			// Direction 1 marks incoming body transfers in ProcessPending and ParseBodyResponse.
			if (events != null)
			{
				events.FireStartTransfer(direction);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void OnFinished(int direction)
		{
			if (events != null)
			{
				events.FireEndTransfer(direction);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddHeader(string name, string value)
		{
			// An empty name continues the last header by appending to its value. A named header is
			// kept only while the list is shorter than maxHeaders: with a limit of 2, a third
			// named header is dropped. The Header event fires for every call, kept or not.
			if (name.Length == 0 && (maxHeaders == -1 || headers.GetCount() <= maxHeaders))
			{
				((NameValue)headers.PeekLast()).AppendValue(value);
			}
			else
			{
				if (maxHeaders == -1 || headers.GetCount() < maxHeaders)
				{
					headers.Append(new NameValue(name, value));
				}
			}
			if (events != null)
			{
				events.FireHeader(name, value);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void OnError(int direction, string message)
		{
			// Every trail entry refreshes timer 0 first. Callers pass 0 for sent text, 1 for
			// received lines and 2 for local notes.
			RefreshTimer(0);
			if (events != null)
			{
				events.FirePITrail(direction, message);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void FireMailboxAcl(string mailboxName, string user, string rights)
		{
			if (events != null)
			{
				events.FireMailboxACL(mailboxName, user, rights);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddMailbox(string name, string delimiter, string flags)
		{
			// -1 keeps all entries, 0 keeps none, and a positive limit stops storing once reached.
			// The event still fires, so listeners see entries beyond the limit.
			if (maxMailboxes == -1 || (maxMailboxes > 0 && CountMailboxes() < maxMailboxes))
			{
				TriplePart value = new TriplePart(name, delimiter, flags);
				mailboxes.Append(value);
			}
			if (events != null)
			{
				events.FireMailboxList(name, delimiter, flags);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddMessageInfo(string number, string subject, string date, string from, string flags, long size)
		{
			// Same limit rule as AddMailbox, applied to maxMessages.
			if (maxMessages == -1 || (maxMessages > 0 && CountMessages() < maxMessages))
			{
				Endpoint value = new Endpoint(number, subject, date, from, flags, size);
				messages.Append(value);
			}
			if (events != null)
			{
				events.FireMessageInfo(number, subject, date, from, flags, size);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddMessagePart(string partNumber, long size, string contentType, string fileName, string encoding, string parameters, string multipartMode, string contentId, string disposition)
		{
			// Same limit rule, applied to maxParts.
			if (maxParts == -1 || (maxParts > 0 && CountParts() < maxParts))
			{
				MetaRecord value = new MetaRecord(partNumber, size, contentType, fileName, encoding, parameters, multipartMode, contentId, disposition);
				parts.Append(value);
			}
			if (events != null)
			{
				events.FireMessagePart(partNumber, size, contentType, fileName, encoding, parameters, multipartMode, contentId, disposition);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void FireTransfer(int direction, int bytesTransferred, string text)
		{
			if (events != null)
			{
				// The percentage comes from the segment whose TotalBytes was set when the body
				// size was known.
				events.FireTransfer(direction, bytesTransferred, Segments[direction].ComputePercent(bytesTransferred), text);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string NilToEmpty(string value)
		{
			string result;
			// Null and the case-insensitive 104088 token both become empty, so parsers can test
			// Length without null checks.
			if (value != null && !StringUtil.EqualsIgnoreCase(value, StringTable.StringLookup.GetString(104088)))
			{
				result = value;
			}
			else
			{
				result = IEngineAccess.Empty;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static MailSession()
		{
			// Both delimiters are read once per process, before any instance parses a structure.
			OpenDelimiter = StringTable.StringLookup.GetString(19336);
			CloseDelimiter = StringTable.StringLookup.GetString(19380);
		}
	}
}
