/*
 * Implements an LDAP client that sends BER-encoded messages over ProtocolChannel. Public calls
 * such as Connect, Query or Fetch store their inputs in fields and pass an operation number to
 * Dispatch. ExecuteOperation runs one operation at a time under engineLock, and
 * BuildAndSendRequest encodes the matching request with TlvBuilder and writes it. Received bytes
 * go to NotifyDataIn, which decodes each response by its tag, updates resultCode, the message
 * fields and results, and forwards events to the ILdapComponent listener. A waiting call holds an
 * IntBox in Link until the response handler marks it ready, and paged searches are continued from
 * NotifyDataIn by resending the search with the returned cookie.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;

namespace FileTransfer
{
	/// <summary>
	/// Holds the request settings of one connection, the status of the last response and the entry
	/// decoded from the latest search result; currentOperation keeps operations from overlapping.
	/// </summary>
	internal sealed class SearchClient : ProtocolChannel
	{
		/// <summary>
		/// Identifier bytes of the paging control; BuildTrailer writes them and
		/// ParseSessionResponse compares response controls against them.
		/// </summary>
		private static byte[] pagingControlOid;

		/// <summary>
		/// Identifier bytes that ParseReferences places at the head of the sort control.
		/// </summary>
		private static byte[] sortControlOid;

		private static byte[] reservedControlOid;

		/// <summary>
		/// Server credentials from the last result code 14 response, then replaced by the client
		/// credential PrepareAuthentication derives from them; null means no exchange has started
		/// yet, which makes mode 1 create a new RequestBuilder.
		/// </summary>
		private byte[] authToken;

		private RequestBuilder requestBuilder;

		/// <summary>
		/// Written as the first field of the tag 96 request; a value of 3 or more makes
		/// DecodeResponseText read response strings as UTF-8.
		/// </summary>
		private int protocolVersion;

		/// <summary>
		/// Number of the running operation, 0 when idle; ExecuteOperation rejects a new operation
		/// while it is non-zero, and BuildAttributeList reads it for the operation 4 value-skipping
		/// rule.
		/// </summary>
		private int currentOperation;

		/// <summary>
		/// Message id that SeekTo places in the tag 80 request.
		/// </summary>
		private int targetMessageId;

		/// <summary>
		/// Next message id; BuildAndSendRequest writes it and then increments it, after
		/// SendOperation has copied it into Link, so the waiter and the matching response carry the
		/// same number.
		/// </summary>
		private int sequence;

		/// <summary>
		/// Limit on the Envelopes ParseSearchEntry keeps for one entry; -1 means no limit.
		/// </summary>
		private int maxEntries;

		/// <summary>
		/// Name/value Envelopes: a named Envelope starts an attribute and each following Envelope
		/// with an empty name adds one more value to it. Callers fill it before a request, and
		/// ParseSearchEntry replaces it with every received entry.
		/// </summary>
		private ExtendedArrayList results;

		/// <summary>
		/// Attribute names saved while paging is on, so follow-up page requests ask for the same
		/// attributes after ParseSearchEntry has replaced results.
		/// </summary>
		private ExtendedArrayList requestedAttributes;

		/// <summary>
		/// Referral strings from the latest result or reference response; set to a new list once
		/// the final result of an operation is handled.
		/// </summary>
		private ExtendedArrayList pendingResults;

		private bool reportReferencesAsResults;

		private bool reuseAttributes;

		/// <summary>
		/// First octet string of most requests, and the name sent in the tag 96 request.
		/// </summary>
		private string query;

		/// <summary>
		/// New first component written into the tag 108 request by SearchBy and SearchWith.
		/// </summary>
		private string newName;

		/// <summary>
		/// Boolean written after newName in the tag 108 request.
		/// </summary>
		private bool includeAll;

		/// <summary>
		/// Written under tag 128 in the tag 108 request only when it is not empty.
		/// </summary>
		private string newParent;

		/// <summary>
		/// Sent under tag 128 as the credential in mode 0; in other modes it is passed to the
		/// credential builders instead.
		/// </summary>
		private string language;

		private int resultCode;

		private string errorMessage;

		private string serverMessage;

		private int pageSize;

		private string filter;

		private bool filterEnabled;

		private int searchType;

		private int minScore;

		private int maxScore;

		/// <summary>
		/// Collects received bytes until whole elements can be taken from it.
		/// </summary>
		private TlvBuilder receiveBuffer;

		private string sortKeys;

		/// <summary>
		/// Stays a fresh builder until ParseReferences fills it; only search requests attach it.
		/// </summary>
		private TlvBuilder sortControl;

		private int pageRequestSize;

		/// <summary>
		/// Cookie from the last paging response control, written back into the next page request;
		/// cleared at the start of each operation and on each tag 101 response.
		/// </summary>
		private byte[] pageCookie;

		private TlvBuilder pagingControl;

		private byte[] uploadName;

		private byte[] uploadData;

		/// <summary>
		/// When true, NotifyDataIn handles only the response whose id matches the Link still
		/// waiting.
		/// </summary>
		private bool filterBySequence;

		/// <summary>
		/// Response controls other than a consumed paging control, kept as parallel lists of
		/// identifier bytes and values; cleared before each request is built.
		/// </summary>
		private ExtendedArrayList responseControlNames;

		private ExtendedArrayList responseControlValues;

		/// <summary>
		/// Controls added to every request, as parallel lists of identifier bytes and values filled
		/// by EncodeParameters.
		/// </summary>
		private ExtendedArrayList requestControlNames;

		private ExtendedArrayList requestControlValues;

		/// <summary>
		/// Receiver of every event; while it is null, events are dropped.
		/// </summary>
		private ILdapComponent listener;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SearchClient(object owner, object host) : base(owner, host)
		{
			this.authToken = null;
			this.requestBuilder = null;
			// Version 2 makes responses decode with StringUtil.DecodeDefault until
			// SetProtocolVersion raises it to 3 or more.
			this.protocolVersion = 2;
			this.currentOperation = 0;
			this.targetMessageId = 0;
			this.sequence = 1;
			this.maxEntries = -1;
			this.results = new ExtendedArrayList();
			this.requestedAttributes = new ExtendedArrayList();
			this.pendingResults = new ExtendedArrayList();
			this.reportReferencesAsResults = false;
			this.reuseAttributes = false;
			this.query = "";
			this.newName = "";
			this.includeAll = true;
			this.newParent = "";
			this.language = "";
			this.resultCode = 0;
			this.errorMessage = "";
			this.serverMessage = "";
			this.pageSize = 0;
			this.filter = "";
			this.filterEnabled = true;
			// Default written as the enumerated field after query in search requests.
			this.searchType = 2;
			this.minScore = 0;
			this.maxScore = 0;
			this.receiveBuffer = new TlvBuilder(IEngineAccess.EmptyBytes);
			this.sortKeys = IEngineAccess.Empty;
			this.sortControl = new TlvBuilder();
			this.pageRequestSize = 0;
			this.pageCookie = IEngineAccess.EmptyBytes;
			this.pagingControl = new TlvBuilder();
			this.uploadName = IEngineAccess.EmptyBytes;
			this.uploadData = IEngineAccess.EmptyBytes;
			this.filterBySequence = false;
			this.responseControlNames = new ExtendedArrayList();
			this.responseControlValues = new ExtendedArrayList();
			this.requestControlNames = new ExtendedArrayList();
			this.requestControlValues = new ExtendedArrayList();
			this.listener = null;
			// An owner that implements ILdapComponent receives events from the start; SetListener
			// can replace it later.
			if (owner is ILdapComponent)
			{
				this.listener = (ILdapComponent)owner;
			}
			try
			{
				// Port 389 is stored through the proxy port setter; a ProtocolException here is
				// ignored so that construction still completes.
				int defaultPort = 389;
				this.SetProxyPort(defaultPort);
			}
			catch (ProtocolException)
			{
			}
			this.SetAttempts(60);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void SetListener(object value)
		{
			// Keeps a typed copy only when the value implements ILdapComponent; otherwise the
			// previous listener stays while the base class still receives the new value.
			if (value is ILdapComponent)
			{
				this.listener = (ILdapComponent)value;
			}
			base.SetListener(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string FindValue(string name)
		{
			// Returns the decoded data of the first Envelope whose name matches exactly;
			// continuation values of that attribute are not read, and no match gives the empty
			// string.
			for (int index = 0; index < this.results.GetCount(); index++)
			{
				if (((Envelope)this.results.GetAt(index)).GetName().Equals(name))
				{
					return StringUtil.DecodeDefault(((Envelope)this.results.GetAt(index)).GetData());
				}
			}
			return IEngineAccess.Empty;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SeekTo(int value)
		{
			// Stored before dispatching because BuildAndSendRequest reads it when encoding the tag
			// 80 request.
			this.targetMessageId = value;
			this.Dispatch(9);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Pause()
		{
			// Operation 6 is encoded as tag 104 holding query and the attributes of results
			// grouped by BuildAttributeList without operation codes.
			this.Dispatch(6);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Connect()
		{
			// Operation 1 runs the credential loop in ExecuteOperation until the server stops
			// answering with result code 14.
			this.Dispatch(1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Stop()
		{
			// Operation 8 sends tag 110 with query and the name and data of the first result, so
			// results needs at least one Envelope or GetResult(0) throws error 202.
			this.Dispatch(8);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Cancel()
		{
			// Operation 7 sends query as the primitive content of tag 74.
			this.Dispatch(7);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Fetch()
		{
			// Operation 4 sends tag 102, where each attribute carries the operation code taken
			// from GetVersion of its named Envelope.
			this.Dispatch(4);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SearchBy(string value)
		{
			// Clears newParent so the tag 108 request carries no parent element.
			this.newName = value;
			this.newParent = "";
			this.includeAll = true;
			this.Dispatch(5);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SearchWith(string value)
		{
			this.newParent = value;
			// Keeps the first component of query and places it under value: query cn="A, B",ou=x
			// gives newName cn="A, B". The finally block stops the parent from leaking into a
			// later tag 108 request.
			this.newName = this.ExtractFirstComponent(this.query);
			this.includeAll = true;
			try
			{
				this.Dispatch(5);
			}
			finally
			{
				this.newParent = IEngineAccess.Empty;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Query(string value)
		{
			// Null clears the filter. Otherwise value is wrapped in the prefix and suffix strings
			// unless it already starts and ends with them; ExpressionParser parses the result when
			// the search is encoded.
			if (value == null)
			{
				this.filter = IEngineAccess.Empty;
			}
			else if (value.StartsWith(StringTable.StringLookup.GetString(19336)) && value.EndsWith(StringTable.StringLookup.GetString(19380)))
			{
				this.filter = value;
			}
			else
			{
				this.filter = StringTable.StringLookup.GetString(19336) + value + StringTable.StringLookup.GetString(19380);
			}
			this.Dispatch(3);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Start()
		{
			// Operation 2 is sent only while ResetState() is true, and no response is awaited.
			this.Dispatch(2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Upload(string name, byte[] data)
		{
			// The name is converted to bytes while data is stored as given; both go into the tag
			// 119 request.
			this.uploadName = StringUtil.DefaultBytesOrEmpty(name);
			this.uploadData = data;
			this.Dispatch(10);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetProtocolVersion()
		{
			return this.protocolVersion;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetProtocolVersion(int value)
		{
			this.protocolVersion = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override string ProcessCommand(OptionSpec option)
		{
			// Each recognised option sets its field when IsFlag() is false and returns the current
			// value as text when it is true; any other name goes to the base class.
			string result;
			if (option.MatchesName(StringTable.StringLookup.GetString(324868)))
			{
				if (!option.IsFlag())
				{
					this.filterBySequence = option.IsTruthy();
					result = IEngineAccess.Empty;
				}
				else
				{
					result = IEngineAccess.Empty + this.filterBySequence;
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.GetString(324922)))
			{
				if (!option.IsFlag())
				{
					// The parsed text replaces both lists, keeping names and values aligned by
					// index.
					this.EncodeParameters(option.GetRawValue(), this.requestControlNames, this.requestControlValues);
					result = IEngineAccess.Empty;
				}
				else
				{
					result = this.EncodeHeaderPairs(this.requestControlNames, this.requestControlValues);
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.GetString(324956)))
			{
				if (!option.IsFlag())
				{
					this.EncodeParameters(option.GetRawValue(), this.responseControlNames, this.responseControlValues);
					result = IEngineAccess.Empty;
				}
				else
				{
					result = this.EncodeHeaderPairs(this.responseControlNames, this.responseControlValues);
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.GetString(324992)))
			{
				if (!option.IsFlag())
				{
					this.maxEntries = option.ValueAsInt();
					result = IEngineAccess.Empty;
				}
				else
				{
					result = IEngineAccess.Empty + this.maxEntries;
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.GetString(325022)) || option.MatchesName(StringTable.StringLookup.GetString(305854)))
			{
				if (!option.IsFlag())
				{
					// SetMode forces values outside 0 to 3 to 0; the read path reports
					// IsTracking(), the mode that PrepareAuthentication and the bind encoder
					// branch on.
					this.SetMode(option.ValueAsInt());
					result = IEngineAccess.Empty;
				}
				else
				{
					result = IEngineAccess.Empty + this.IsTracking();
				}
			}
			else
			{
				result = base.ProcessCommand(option);
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetSuspended2(bool value)
		{
			// After auto receive is switched, an empty NotifyDataIn call runs when
			// CaptureStartTicks() is true, so whole messages already buffered get handled.
			this.SetAutoReceive(value);
			if (this.CaptureStartTicks())
			{
				this.NotifyDataIn(IEngineAccess.EmptyBytes, false);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsIdle3()
		{
			return this.currentOperation == 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CloseConnection()
		{
			this.GetOutputPath();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void ResetState4()
		{
			this.GetActive();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispatch(int operation)
		{
			this.ExecuteOperation(operation);
		}

		/// <summary>
		/// Runs one operation under the lock on engineLock. While another operation is active, a second
		/// call throws error 334 instead of queueing. Operation 0 only reports a failure and never
		/// takes the lock.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ExecuteOperation(int operation)
		{
			if (operation == 0)
			{
				this.ReportFailure();
				return;
			}
			object syncRoot = engineLock;
			Monitor.Enter(syncRoot);
			try
			{
				if (this.currentOperation != 0)
				{
					throw new ProtocolException(334, StringTable.StringLookup.GetString(309594));
				}
				this.ResetState4();
				if (StartTicks == 0L)
				{
					((ProxySocketClient)this).AttachCurrentThread();
				}
				// When ResetState() is false for any operation except 1 or 2, a full operation 1
				// runs first, nested under the same lock. Monitor is reentrant and
				// currentOperation is still 0, so the nested call passes the busy check, and its
				// own cleanup returns currentOperation to 0 before this call sets it.
				if (!this.ResetState() && operation != 1 && operation != 2)
				{
					this.ExecuteOperation(1);
				}
				this.currentOperation = operation;
			}
			finally
			{
				Monitor.Exit(syncRoot);
			}
			// Status fields and the paging cookie are cleared outside the lock, so afterwards they
			// describe only this operation's responses.
			this.serverMessage = "";
			this.errorMessage = "";
			this.resultCode = 0;
			this.pageCookie = IEngineAccess.EmptyBytes;
			try
			{
				switch (operation)
				{
				case 1:
				{
					// The previous auto-receive state is restored in the finally block whatever
					// the bind loop does.
					bool previous = this.CaptureStartTicks();
					try
					{
						if (!this.ResetState())
						{
							this.CloseConnection();
						}
						this.SetSuspended2(true);
						this.authToken = null;
						// Each pass derives the next credential from authToken and sends it. A
						// result code 14 response stores fresh server credentials in authToken and
						// marks Link ready, so the loop sends another round until another code
						// arrives or ResetState() turns false.
						do
						{
							this.PrepareAuthentication();
							this.SendOperation(operation);
						}
						while (this.ResetState() && this.resultCode == 14);
					}
					finally
					{
						this.SetSuspended2(previous);
					}
					break;
				}
				case 2:
					// The request is sent only while ResetState() is true, and then
					// SetActive3(false) is called.
					if (this.ResetState())
					{
						this.SendOperation(operation);
						this.SetActive3(false);
					}
					break;
				case 3:
				case 4:
				case 5:
				case 6:
				case 7:
				case 8:
				case 9:
				case 10:
					// These operations only encode and send, because a missing connection was
					// already handled by the nested operation 1 above.
					this.SendOperation(operation);
					break;
				}
			}
			finally
			{
				// Cleanup runs under the lock whatever the outcome. currentOperation is reset in
				// an inner finally so that a failure while reporting Pending cannot leave the client
				// stuck in a busy state.
				syncRoot = engineLock;
				Monitor.Enter(syncRoot);
				try
				{
					try
					{
						if (Pending != null)
						{
							// Pending error code 201 leads to StartProtocol(false, true), with its
							// failures ignored, before CheckEvents runs.
							if (Pending.GetErrorCode() == 201)
							{
								try
								{
									this.StartProtocol(false, true);
								}
								catch (ProtocolException)
								{
								}
							}
							((IEngineAccess)this).CheckEvents();
						}
					}
					finally
					{
						this.currentOperation = 0;
						if (StartTicks != 0L)
						{
							((ProxySocketClient)this).AttachCurrentThread();
						}
					}
				}
				finally
				{
					Monitor.Exit(syncRoot);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PrepareAuthentication()
		{
			byte[] token;
			// Builds the next client credential from the server's last credentials, choosing the
			// method by IsTracking(). Mode 0 produces no response, which leaves authToken null.
			if (this.authToken != null)
			{
				token = this.authToken;
			}
			else
			{
				token = IEngineAccess.EmptyBytes;
			}
			string challenge = StringUtil.DecodeToText(token);
			string serviceName = StringTable.StringLookup.GetString(325052) + this.GetQuery();
			string response = null;
			string identity;
			switch (this.IsTracking())
			{
			// Mode 1 keeps its state in requestBuilder across rounds: the first round, with
			// authToken null, creates it and calls Format with query, language and serviceName;
			// later rounds feed it the new challenge and read GetResult.
			case 1:
				if (this.authToken == null)
				{
					this.requestBuilder = new RequestBuilder();
					this.requestBuilder.SetMode(1);
					this.requestBuilder.ParseInput(challenge);
					response = this.requestBuilder.Format(this.GetQuery(), this.GetLanguage(), serviceName);
				}
				else
				{
					this.requestBuilder.ParseInput(challenge);
					response = this.requestBuilder.GetResult();
				}
				break;
			case 2:
				// Mode 2 passes the proxy host as the identity argument of EncryptCredentials.
				response = this.EncryptCredentials(StringTable.StringLookup.GetString(288598), this.GetQuery(), this.GetLanguage(), this.GetProxyHost(), challenge);
				break;
			case 3:
				// Mode 3 takes the identity from GetAttempts(), or a fixed prefix plus the proxy
				// host when that is empty.
				identity = ((ProxySocketClient)this).GetAttempts();
				if (identity == null || identity.Length == 0)
				{
					identity = StringTable.StringLookup.GetString(325060) + this.GetProxyHost();
				}
				response = this.EncryptCredentials(StringTable.StringLookup.GetString(314656), this.GetQuery(), this.GetLanguage(), identity, challenge);
				break;
			}
			if (response != null)
			{
				// The response is base64 text; EncodePlatform followed by DecodeBase64Bytes turns
				// it into the raw bytes sent in the next request.
				this.authToken = StringUtil.DecodeBase64Bytes(StringUtil.EncodePlatform(response));
			}
			else
			{
				this.authToken = null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SendOperation(int operation)
		{
			// Link is created only when StartTicks is non-zero and holds this request's message id
			// for NotifyDataIn to mark ready; null means the request is sent without waiting.
			this.Link = (this.StartTicks != 0L) ? new IntBox(this.sequence) : null;
			this.BuildAndSendRequest(operation, this.Link);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BuildAndSendRequest(int operation, IntBox pending)
		{
			// Cleared first so that, once the call returns, the lists hold only the controls of
			// this operation's response.
			this.responseControlNames.ResizeTo(0);
			this.responseControlValues.ResizeTo(0);
			TlvBuilder message = new TlvBuilder();
			TlvBuilder body = new TlvBuilder();
			TlvBuilder list = new TlvBuilder();
			// The message is a sequence of message id, operation body and optional controls. With
			// sequence 5, id 5 is written and sequence becomes 6, matching the Link.Number that
			// SendOperation took just before.
			message.AppendInteger(this.sequence++);
			switch (operation)
			{
			case 1:
				// Tag 96 body: version and query, then either language under tag 128 in mode 0, or
				// a tag 163 element holding the mechanism name and authToken when it is not null.
				body.AppendInteger(this.protocolVersion);
				body.AppendOctetString(StringUtil.EncodeDefault(this.query));
				if (this.IsTracking() == 0)
				{
					body.AppendWithTag(StringUtil.EncodeDefault(this.language), 128);
				}
				else
				{
					TlvBuilder credentials = new TlvBuilder();
					string mechanism = null;
					switch (this.IsTracking())
					{
					case 1:
						mechanism = StringTable.StringLookup.GetString(325074);
						break;
					case 2:
						mechanism = StringTable.StringLookup.GetString(325098);
						break;
					case 3:
						mechanism = StringTable.StringLookup.GetString(325122);
						break;
					}
					credentials.AppendOctetString(StringUtil.EncodeDefault(mechanism));
					if (this.authToken != null)
					{
						credentials.AppendOctetString(this.authToken);
					}
					body.AppendConstructed(credentials.GetEncoding(), 163);
				}
				body.WrapWithTag(96);
				break;
			case 2:
				// Operation 2 is an empty element with tag 66.
				body.MakeEmpty(66);
				break;
			case 3:
			{
				// Tag 99 body order: query, searchType and pageSize as enumerated values,
				// minScore, maxScore, the negation of filterEnabled as a boolean, the parsed
				// filter, then the attribute names.
				body.AppendOctetString(StringUtil.EncodeDefault(this.query));
				body.AppendEnumerated(this.searchType);
				body.AppendEnumerated(this.pageSize);
				body.AppendInteger(this.minScore);
				body.AppendInteger(this.maxScore);
				body.AppendBoolean(!this.filterEnabled);
				ExpressionParser parser = new ExpressionParser(StringUtil.EncodeDefault(this.filter), 0);
				body.AppendElement(parser.GetParsed());
				// Follow-up pages sent from NotifyDataIn set reuseAttributes, because by then
				// results holds a received entry, not the requested names.
				if (this.reuseAttributes)
				{
					for (int index = 0; index < this.requestedAttributes.GetCount(); index++)
					{
						list.AppendOctetString(StringUtil.EncodeDefault((string)this.requestedAttributes.ReadAt(index)));
					}
				}
				else
				{
					for (int index = 0; index < this.GetResultCount(); index++)
					{
						list.AppendOctetString(StringUtil.EncodeDefault(this.GetResult(index).GetName()));
					}
					// With paging on, the names are saved for those follow-up page requests.
					if (this.pageRequestSize > 0)
					{
						this.requestedAttributes.Clear();
						for (int index = 0; index < this.GetResultCount(); index++)
						{
							this.requestedAttributes.Add(this.GetResult(index).GetName());
						}
					}
				}
				list.WrapAsSequence();
				body.AppendElement(list);
				body.WrapWithTag(99);
				break;
			}
			case 4:
				body.AppendOctetString(StringUtil.EncodeDefault(this.query));
				body.AppendElement(this.BuildAttributeList(true));
				body.WrapWithTag(102);
				break;
			case 5:
				body.AppendOctetString(StringUtil.EncodeDefault(this.query));
				// Tag 108 body: query, newName, includeAll and, when set, newParent under tag 128.
				body.AppendOctetString(StringUtil.EncodeDefault(this.newName));
				body.AppendBoolean(this.includeAll);
				if (this.newParent.Length != 0)
				{
					body.AppendWithTag(StringUtil.EncodeDefault(this.newParent), 128);
				}
				body.WrapWithTag(108);
				break;
			case 6:
				body.AppendOctetString(StringUtil.EncodeDefault(this.query));
				body.AppendElement(this.BuildAttributeList(false));
				body.WrapWithTag(104);
				break;
			case 7:
				// Query itself is the content of the primitive tag 74 element.
				body.AppendWithTag(StringUtil.EncodeDefault(this.query), 74);
				break;
			case 8:
				list.AppendOctetString(StringUtil.EncodeDefault(this.GetResult(0).GetName()));
				list.AppendOctetString(this.GetResult(0).GetData());
				list.WrapAsSequence();
				body.AppendOctetString(StringUtil.EncodeDefault(this.query));
				body.AppendElement(list);
				body.WrapWithTag(110);
				break;
			case 9:
				// The target id is written as the integer content of tag 80.
				body.AppendIntegerWithTag(this.targetMessageId, 80);
				break;
			case 10:
				body.WrapWithTag(119);
				body.AppendOctetString(this.uploadName);
				body.AppendOctetString(this.uploadData);
				break;
			}
			message.AppendElement(body);
			TlvBuilder controls = null;
			// Paging and sort controls are attached only to searches, and only when at least one
			// of them has a non-zero tag. Request controls follow, each with criticality false and
			// a value only when one is set, and the whole list is wrapped in tag 160.
			if (operation == 3 && (this.pagingControl.GetTag() != 0 || this.sortControl.GetTag() != 0))
			{
				controls = new TlvBuilder();
				controls.AppendElement(this.pagingControl);
				controls.AppendElement(this.sortControl);
			}
			if (this.requestControlNames.GetCount() > 0)
			{
				if (controls == null)
				{
					controls = new TlvBuilder();
				}
				for (int index = 0; index < this.requestControlNames.GetCount(); index++)
				{
					TlvBuilder control = new TlvBuilder();
					control.AppendOctetString((byte[])this.requestControlNames.GetAt(index));
					control.AppendBoolean(false);
					byte[] value = (byte[])this.requestControlValues.GetAt(index);
					if (value.Length > 0)
					{
						control.AppendOctetString(value);
					}
					control.WrapAsSequence();
					controls.AppendElement(control);
				}
			}
			if (controls != null)
			{
				controls.WrapWithTag(160);
				message.AppendElement(controls);
			}
			message.WrapAsSequence();
			this.WriteEscaped(message.GetEncoding());
			// Waits for the response handler to mark pending ready; operation 2 never waits. If
			// ResetState() turns false while waiting, error 336 is thrown instead of waiting
			// forever.
			if (operation != 2 && pending != null)
			{
				while (!pending.IsReady)
				{
					if (!this.ResetState())
					{
						throw new ProtocolException(336, StringTable.StringLookup.GetString(325138));
					}
					((TraceRecorder)this).WaitRemaining();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private TlvBuilder BuildAttributeList(bool includeOperation)
		{
			TlvBuilder attributes = new TlvBuilder();
			TlvBuilder attribute = null;
			TlvBuilder modification;
			TlvBuilder values = null;
			int operationCode = -1;
			// Runs one step past the last result so the final attribute is flushed. With results
			// (cn,a,version 2), ("",b), (mail,x,version 0) and includeOperation true, the output
			// is [ {2, {cn, {a,b}}}, {0, {mail, {x}}} ].
			for (int index = 0; index <= this.GetResultCount(); index++)
			{
				bool continuation;
				if (index != this.GetResultCount())
				{
					// An empty name marks another value of the current attribute.
					continuation = this.GetResult(index).GetName().Length <= 0;
				}
				else
				{
					continuation = false;
				}
				if (!continuation)
				{
					if (values != null)
					{
						values.WrapAsSet();
						attribute.AppendElement(values);
						attribute.WrapAsSequence();
						// Without operation codes, operationCode stays -1 and the attribute is
						// added as a plain sequence of name and value set; otherwise it is wrapped
						// with its code under tag 10.
						if (operationCode != -1)
						{
							modification = new TlvBuilder();
							modification.AppendIntegerWithTag(operationCode, 10);
							modification.AppendElement(attribute);
							modification.WrapAsSequence();
							attributes.AppendElement(modification);
						}
						else
						{
							attributes.AppendElement(attribute);
						}
					}
					attribute = new TlvBuilder();
					values = new TlvBuilder();
					if (index < this.GetResultCount())
					{
						attribute.AppendOctetString(StringUtil.EncodeDefault(this.GetResult(index).GetName()));
						operationCode = (!includeOperation) ? -1 : this.GetResult(index).GetVersion();
					}
				}
				if (index < this.GetResultCount())
				{
					byte[] data = this.GetResult(index).GetData();
					bool skip;
					// During operation 4, null or empty values of an attribute with code 1 are
					// dropped, so that attribute can be sent with an empty value set.
					if (this.currentOperation == 4 && operationCode == 1)
					{
						skip = data == null || data.Length <= 0;
					}
					else
					{
						skip = false;
					}
					if (!skip)
					{
						values.AppendOctetString(data);
					}
				}
			}
			attributes.WrapAsSequence();
			return attributes;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string ExtractFirstComponent(string text)
		{
			// Copies text up to the first comma outside quotes that follows the first '='.
			// Example: cn="A, B",ou=x gives cn="A, B", and text with no such comma is returned
			// whole.
			string result = "";
			bool inName = true;
			bool inQuotes = false;
			for (int index = 0; index < text.Length; index++)
			{
				char current = text[index];
				if (inName)
				{
					if (current == '=')
					{
						inName = false;
					}
					result += current;
				}
				else if (inQuotes)
				{
					if (current == '"')
					{
						inQuotes = false;
					}
					result += current;
				}
				else if (current == '"')
				{
					inQuotes = true;
					result += current;
				}
				else if (current == ',')
				{
					inName = true;
					break;
				}
				else
				{
					result += current;
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ParseSearchEntry(TlvBuilder entry)
		{
			// Results is replaced, not appended to. Error 447 from GetChild ends the attribute
			// loop; any other error propagates to NotifyDataIn, which raises it.
			this.results = new ExtendedArrayList();
			for (int index = 0; ; index++)
			{
				TlvBuilder item;
				try
				{
					item = entry.GetChild(index);
				}
				catch (ProtocolException ex)
				{
					if (ex.GetErrorCode() == 447)
					{
						break;
					}
					throw;
				}
				// The first value of the set goes with the attribute name, or empty bytes when the
				// set has no values.
				TlvBuilder valueList = item.GetChild(1);
				byte[] firstValue = IEngineAccess.EmptyBytes;
				try
				{
					firstValue = valueList.GetChildBytes(0);
				}
				catch (ProtocolException)
				{
				}
				bool limitReached;
				if (this.maxEntries != -1)
				{
					limitReached = this.results.GetCount() >= this.maxEntries;
				}
				else
				{
					limitReached = false;
				}
				if (!limitReached)
				{
					this.results.Add(new Envelope(StringUtil.DecodeDefault(item.GetChildBytes(0)), firstValue, 0));
				}
				// Remaining values become unnamed Envelopes. Once maxEntries is reached, values
				// are still read only to reach error 447. With maxEntries 2 and cn {a,b}, mail
				// {x}, results end as (cn,a), ("",b).
				int position = 1;
				for (;;)
				{
					try
					{
						if (this.maxEntries != -1)
						{
							limitReached = this.results.GetCount() >= this.maxEntries;
						}
						else
						{
							limitReached = false;
						}
						if (!limitReached)
						{
							this.results.Add(new Envelope(IEngineAccess.Empty, valueList.GetChildBytes(position++), 0));
						}
						else
						{
							valueList.GetChildBytes(position++);
						}
					}
					catch (ProtocolException ex)
					{
						if (ex.GetErrorCode() == 447)
						{
							break;
						}
						throw;
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Envelope GetResult(int index)
		{
			this.CheckIndex(index);
			return (Envelope)this.results.GetAt(index);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void CheckIndex(int index)
		{
			// Valid indexes run from 0 to count - 1; anything else throws error 202.
			if (index < 0 || index >= this.results.GetCount())
			{
				throw new ProtocolException(202, StringTable.StringLookup.GetString(325172));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ExtendedArrayList GetResults()
		{
			// Returns the live list, so a caller's changes alter what the next request sends.
			return this.results;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetResultCount()
		{
			return this.results.GetCount();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ExtendedArrayList GetPendingResults()
		{
			return this.pendingResults;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetQuery()
		{
			return this.query;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetQuery(string value)
		{
			// Null is stored as the empty string, so the encoders never see null.
			this.query = (value != null) ? value : IEngineAccess.Empty;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetIncludeAll()
		{
			return this.includeAll;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetIncludeAll(bool value)
		{
			this.includeAll = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetSequence()
		{
			return this.sequence;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetSequence(int value)
		{
			this.sequence = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetLanguage()
		{
			return this.language;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetLanguage(string value)
		{
			this.language = (value != null) ? value : IEngineAccess.Empty;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void SetMode(int value)
		{
			// Example: SetMode(5) stores mode 0.
			if (value < 0 || value >= 4)
			{
				value = 0;
			}
			base.SetMode(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetResultCode()
		{
			return this.resultCode;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetErrorMessage()
		{
			return this.errorMessage;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetServerMessage()
		{
			return this.serverMessage;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetPageSize()
		{
			return this.pageSize;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetPageSize(int value)
		{
			this.pageSize = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsFilterEnabled()
		{
			return this.filterEnabled;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetFilterEnabled(bool value)
		{
			this.filterEnabled = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetSearchType()
		{
			return this.searchType;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetSearchType(int value)
		{
			this.searchType = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetMinScore()
		{
			return this.minScore;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetMinScore(int value)
		{
			this.minScore = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetMaxScore()
		{
			return this.maxScore;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetMaxScore(int value)
		{
			this.maxScore = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetErrorDetail()
		{
			// Both this getter and SetReferences forward to the proxy host, which
			// PrepareAuthentication also uses as an identity.
			return this.GetProxyHost();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetReferences(string value)
		{
			this.SetProxyHost(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetQueryCount()
		{
			// Forwards to the proxy port, which the constructor sets to 389.
			return this.GetProxyPort();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetReferenceCount(int value)
		{
			this.SetProxyPort(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EncodeParameters(string text, ExtendedArrayList names, ExtendedArrayList values)
		{
			// Tokens alternate name and value. Each value passes through the codec in mode 8 with
			// Run(1), and a name without a following token gets empty bytes: "a b c" gives names
			// [a, c] and values [coded b, empty].
			TokenReader reader = new TokenReader(text);
			AldeRexnsferStream codec = new AldeRexnsferStream(null, engineLock);
			codec.SetMode(8);
			names.ResizeTo(0);
			values.ResizeTo(0);
			while (reader.HasNext())
			{
				string name = reader.NextToken();
				byte[] value = IEngineAccess.EmptyBytes;
				if (reader.HasNext())
				{
					codec.SetInputBytes(StringUtil.EncodePlatform(reader.NextToken()));
					codec.Run(1);
					value = codec.GetOutputBytes();
				}
				names.Append(StringUtil.EncodePlatform(name));
				values.Append(value);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string EncodeHeaderPairs(ExtendedArrayList names, ExtendedArrayList values)
		{
			TextBuffer buffer = new TextBuffer();
			AldeRexnsferStream codec = new AldeRexnsferStream(null, engineLock);
			codec.SetMode(8);
			// Reverses EncodeParameters into text of the form "name value name value"; each value
			// is passed back through the codec with Run(2).
			for (int index = 0; index < names.GetCount(); index++)
			{
				codec.SetOutputBytes((byte[])values.GetAt(index));
				codec.Run(2);
				if (index > 0)
				{
					buffer.Append(' ');
				}
				buffer.Append(StringUtil.DecodePlatformBytes((byte[])names.GetAt(index)));
				buffer.Append(' ');
				byte[] encoded = codec.GetInputBytes();
				// An empty value is shown as a fixed marker string so the token pairs stay
				// aligned.
				string text = (encoded.Length > 0) ? StringUtil.DecodePlatformBytes(encoded) : StringTable.StringLookup.GetString(19368);
				buffer.Append(text);
			}
			return buffer.ToText();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetReferenceList()
		{
			return this.sortKeys;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ParseReferences(string value)
		{
			// Each call starts a fresh sort control, so an empty or null list leaves the search
			// without one.
			this.sortControl = new TlvBuilder();
			this.sortKeys = StringUtil.StringOrEmpty(value);
			if (this.sortKeys.Length == 0)
			{
				return;
			}
			TokenReader reader = new TokenReader(StringUtil.StringOrEmpty(this.sortKeys));
			TlvBuilder keys = new TlvBuilder();
			while (reader.HasNext())
			{
				string orderingRule = null;
				string attribute = reader.NextToken();
				// A leading marker string sets the reverse flag and is stripped; the separator
				// string splits off an ordering rule that goes under tag 128.
				bool reverse = attribute.StartsWith(StringTable.StringLookup.GetString(19368));
				if (reverse)
				{
					attribute = StringUtil.SubstringFrom(attribute, 1);
				}
				int separator = attribute.IndexOf(StringTable.StringLookup.GetString(19546));
				if (separator != -1)
				{
					orderingRule = StringUtil.SubstringFrom(attribute, separator + 1);
					attribute = StringUtil.SubstringRange(attribute, 0, separator);
				}
				TlvBuilder key = new TlvBuilder();
				key.AppendOctetString(Codec.EncodeToBytes(attribute));
				if (orderingRule != null)
				{
					key.AppendWithTag(Codec.EncodeToBytes(orderingRule), 128);
				}
				// The reverse flag is written under tag 129 for every key, even when it is false.
				key.AppendBooleanWithTag(reverse, 129);
				key.WrapAsSequence();
				keys.AppendElement(key);
			}
			keys.WrapAsSequence();
			// Control layout: identifier, criticality false, then the encoded key sequence as an
			// octet string.
			this.sortControl.AppendOctetString(sortControlOid);
			this.sortControl.AppendBoolean(false);
			this.sortControl.AppendOctetString(keys.GetEncoding());
			this.sortControl.WrapAsSequence();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void BuildTrailer()
		{
			// A page size of 0 leaves a fresh builder, which the search encoder takes as paging
			// turned off.
			this.pagingControl = new TlvBuilder();
			if (this.pageRequestSize == 0)
			{
				return;
			}
			TlvBuilder value = new TlvBuilder();
			value.AppendInteger(this.pageRequestSize);
			value.AppendOctetString(this.pageCookie);
			value.WrapAsSequence();
			this.pagingControl.AppendOctetString(pagingControlOid);
			this.pagingControl.AppendBoolean(false);
			this.pagingControl.AppendOctetString(value.GetEncoding());
			this.pagingControl.WrapAsSequence();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetReferenceCount()
		{
			return this.pageRequestSize;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetReferenceCountAndReset(int value)
		{
			// Clearing the cookie makes the next search start from the first page.
			this.pageRequestSize = value;
			this.pageCookie = IEngineAccess.EmptyBytes;
			this.BuildTrailer();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string DescribeStatusCode(int code)
		{
			string text;
			// Maps result codes to fixed texts; codes not listed, such as 14, give the empty
			// string.
			switch (code)
			{
			case 0:
				text = StringTable.StringLookup.GetString(325230);
				break;
			case 1:
				text = StringTable.StringLookup.GetString(325242);
				break;
			case 2:
				text = StringTable.StringLookup.GetString(325282);
				break;
			case 3:
				text = StringTable.StringLookup.GetString(325318);
				break;
			case 4:
				text = StringTable.StringLookup.GetString(325364);
				break;
			case 5:
				text = StringTable.StringLookup.GetString(325410);
				break;
			case 6:
				text = StringTable.StringLookup.GetString(325428);
				break;
			case 7:
				text = StringTable.StringLookup.GetString(325444);
				break;
			case 8:
				text = StringTable.StringLookup.GetString(325502);
				break;
			case 16:
				text = StringTable.StringLookup.GetString(325550);
				break;
			case 17:
				text = StringTable.StringLookup.GetString(325592);
				break;
			case 18:
				text = StringTable.StringLookup.GetString(325648);
				break;
			case 19:
				text = StringTable.StringLookup.GetString(325700);
				break;
			case 20:
				text = StringTable.StringLookup.GetString(325748);
				break;
			case 21:
				text = StringTable.StringLookup.GetString(325806);
				break;
			case 32:
				text = StringTable.StringLookup.GetString(325862);
				break;
			case 33:
				text = StringTable.StringLookup.GetString(325898);
				break;
			case 34:
				text = StringTable.StringLookup.GetString(325932);
				break;
			case 35:
				text = StringTable.StringLookup.GetString(325974);
				break;
			case 36:
				text = StringTable.StringLookup.GetString(325996);
				break;
			case 48:
				text = StringTable.StringLookup.GetString(326058);
				break;
			case 49:
				text = StringTable.StringLookup.GetString(326122);
				break;
			case 50:
				text = StringTable.StringLookup.GetString(326168);
				break;
			case 51:
				text = StringTable.StringLookup.GetString(326228);
				break;
			case 52:
				text = StringTable.StringLookup.GetString(326244);
				break;
			case 53:
				text = StringTable.StringLookup.GetString(326274);
				break;
			case 54:
				text = StringTable.StringLookup.GetString(326322);
				break;
			case 64:
				text = StringTable.StringLookup.GetString(326352);
				break;
			case 65:
				text = StringTable.StringLookup.GetString(326392);
				break;
			case 66:
				text = StringTable.StringLookup.GetString(326444);
				break;
			case 67:
				text = StringTable.StringLookup.GetString(326498);
				break;
			case 68:
				text = StringTable.StringLookup.GetString(326542);
				break;
			case 69:
				text = StringTable.StringLookup.GetString(326590);
				break;
			case 80:
				text = StringTable.StringLookup.GetString(326654);
				break;
			default:
				text = "";
				break;
			}
			return text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void ParseSessionResponse(TlvBuilder controls)
		{
			TlvBuilder control;
			TlvBuilder value = null;
			// Loops until reading a control fails, then returns; controls read before that stay
			// recorded.
			for (int index = 0; ; index++)
			{
				byte[] oid;
				byte[] data;
				try
				{
					control = controls.GetChild(index);
					oid = control.GetChildBytes(0);
					int position = 1;
					try
					{
						value = control.GetChild(position);
					}
					catch (ProtocolException)
					{
					}
					// A tag 1 child is the criticality flag, so the value is read from the next
					// position.
					if (value != null && value.GetTag() == 1)
					{
						try
						{
							value = control.GetChild(++position);
						}
						catch (ProtocolException)
						{
						}
					}
					data = (value == null) ? IEngineAccess.EmptyBytes : control.GetChildBytes(position);
				}
				catch (ProtocolException)
				{
					return;
				}
				try
				{
					// The paging response value holds the cookie at child 1. When a paging request
					// control is active the control is consumed; otherwise it is recorded like any
					// other.
					if (GrowableByteBuffer.SequenceEquals(oid, pagingControlOid))
					{
						value.ReadContentAsElement();
						this.pageCookie = value.GetChildBytes(1);
						if (this.pagingControl.GetTag() != 0)
						{
							continue;
						}
					}
					this.responseControlNames.Append(oid);
					this.responseControlValues.Append(data);
				}
				catch (ProtocolException)
				{
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ProcessReferrals(int kind, TlvBuilder references, int messageId)
		{
			try
			{
				// Pending results are cleared, then strings are decoded until a child is missing.
				// Kind 115 also fires an event per reference, and a second event when
				// reportReferencesAsResults is set.
				this.pendingResults.Clear();
				for (int index = 0; ; index++)
				{
					string reference = StringUtil.DecodeDefault(references.GetChildBytes(index));
					this.pendingResults.Add(new TextNode(reference));
					if (kind == 115)
					{
						this.OnSearchResultReference(messageId, reference);
						if (this.reportReferencesAsResults)
						{
							this.OnSearchResult(messageId, reference);
						}
					}
				}
			}
			catch (ProtocolException)
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string DecodeResponseText(byte[] data)
		{
			string text;
			// Version 3 or higher decodes as UTF-8 with trimming; lower versions use the default
			// encoding.
			if (this.protocolVersion >= 3)
			{
				text = StringUtil.DecodeUtf8Trimmed(data);
			}
			else
			{
				text = StringUtil.DecodeDefault(data);
			}
			return text;
		}

		/// <summary>
		/// Appends the incoming bytes, then handles each complete message in the buffer. Decode
		/// errors are sent to RaiseError rather than thrown to the transport.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void NotifyDataIn(byte[] data, bool final)
		{
			this.receiveBuffer.AddReceived(data);
			try
			{
				// Handles every complete message now buffered; a partial message waits for the
				// next call.
				while (this.receiveBuffer.HasElement())
				{
					if (!this.CaptureStartTicks())
					{
						return;
					}
					TlvBuilder message = this.receiveBuffer.TakeElement();
					int messageId = message.GetChildInteger(0);
					bool accept;
					// With filterBySequence, a response is handled only if its id matches the Link
					// still waiting.
					if (this.filterBySequence && this.Link != null)
					{
						accept = this.Link.Number == messageId && !this.Link.IsReady;
					}
					else
					{
						accept = true;
					}
					if (!accept)
					{
						return;
					}
					TlvBuilder response = message.GetChild(1);
					int tag = response.GetTag();
					switch (tag)
					{
					// Result responses share one layout: code, matched name, diagnostic text and
					// optional referrals. An empty diagnostic is replaced by the
					// DescribeStatusCode text.
					case 97:
					case 101:
					case 103:
					case 105:
					case 107:
					case 109:
					case 111:
						this.resultCode = response.GetChildInteger(0);
						this.serverMessage = this.DecodeResponseText(response.GetChildBytes(1));
						this.errorMessage = this.DecodeResponseText(response.GetChildBytes(2));
						if (this.errorMessage.Length == 0)
						{
							this.errorMessage = SearchClient.DescribeStatusCode(this.resultCode);
						}
						// Code 14 stores the server credentials and releases the waiter, so the
						// bind loop in ExecuteOperation sends another round.
						if (this.resultCode == 14)
						{
							this.authToken = response.GetChildBytes(3);
							if (this.Link != null)
							{
								this.Link.IsReady = true;
							}
						}
						else
						{
							// Referrals are optional, so a missing child 3 is ignored.
							try
							{
								this.ProcessReferrals(101, response.GetChild(3), messageId);
							}
							catch (Exception)
							{
							}
							// Tag 101 is finished in the second switch, because paging may
							// continue the search.
							if (tag != 101)
							{
								this.OnResult(messageId, this.serverMessage, this.resultCode, this.errorMessage);
								this.pendingResults = new ExtendedArrayList();
								if (this.Link != null)
								{
									this.Link.IsReady = true;
								}
							}
						}
						break;
					// Tag 100 carries one entry: its name goes to serverMessage and its attributes
					// replace results.
					case 100:
						this.serverMessage = this.DecodeResponseText(response.GetChildBytes(0));
						this.ParseSearchEntry(response.GetChild(1));
						this.OnSearchResult(messageId, this.serverMessage);
						break;
					case 115:
						this.ProcessReferrals(115, response, messageId);
						break;
					// Tag 120 also carries an optional response name and value at children 3 and
					// 4; each is empty when missing.
					case 120:
						this.resultCode = response.GetChildInteger(0);
						this.serverMessage = this.DecodeResponseText(response.GetChildBytes(1));
						this.errorMessage = this.DecodeResponseText(response.GetChildBytes(2));
						if (this.errorMessage.Length == 0)
						{
							this.errorMessage = SearchClient.DescribeStatusCode(this.resultCode);
						}
						try
						{
							this.uploadName = response.GetChildBytes(3);
						}
						catch (ProtocolException)
						{
							this.uploadName = IEngineAccess.EmptyBytes;
						}
						try
						{
							this.uploadData = response.GetChildBytes(4);
						}
						catch (ProtocolException)
						{
							this.uploadData = IEngineAccess.EmptyBytes;
						}
						this.OnExtendedResponse(messageId, this.serverMessage, this.resultCode, this.errorMessage, Codec.DecodeToString(this.uploadName), this.uploadData);
						if (this.Link != null)
						{
							this.Link.IsReady = true;
						}
						break;
					default:
						// An unknown tag sets result code 336 and raises the error through
						// Pending.
						this.resultCode = 336;
						this.errorMessage = StringTable.StringLookup.GetString(326672) + response.GetTag() + StringTable.StringLookup.GetString(2440);
						this.SetLastError(new ProtocolException(336, StringTable.StringLookup.GetString(326722) + this.errorMessage));
						this.RaiseError(Pending);
						break;
					}
					switch (tag)
					{
					case 97:
					case 103:
					case 105:
					case 107:
					case 109:
					case 111:
						// Controls at child 2 are optional, so their absence is ignored.
						try
						{
							this.ParseSessionResponse(message.GetChild(2));
						}
						catch (ProtocolException)
						{
						}
						break;
					case 101:
						// The cookie is cleared first, so only a paging control in this response
						// can continue the search.
						this.pageCookie = IEngineAccess.EmptyBytes;
						try
						{
							this.ParseSessionResponse(message.GetChild(2));
						}
						catch (ProtocolException)
						{
						}
						if (this.pageCookie.Length > 0)
						{
							bool[] stop = new bool[1];
							// The listener may set stop[0] to end paging; without an active paging
							// request control the search is treated as finished.
							this.OnSearchPage(messageId, this.serverMessage, this.resultCode, this.errorMessage, stop);
							bool finished;
							if (this.pagingControl.GetTag() != 0)
							{
								finished = stop[0];
							}
							else
							{
								finished = true;
							}
							if (!finished)
							{
								// The next page is sent with the new cookie and a null pending, so
								// no nested wait starts. Link stays unready and the original
								// caller keeps waiting, and reuseAttributes is reset in finally.
								this.BuildTrailer();
								try
								{
									this.reuseAttributes = true;
									this.BuildAndSendRequest(3, null);
								}
								finally
								{
									this.reuseAttributes = false;
								}
							}
							else if (this.Link != null)
							{
								this.Link.IsReady = true;
							}
						}
						else
						{
							// An empty cookie means the last page arrived: completion fires and
							// the waiter is released.
							this.OnSearchComplete(messageId, this.serverMessage, this.resultCode, this.errorMessage);
							this.pendingResults = new ExtendedArrayList();
							if (this.Link != null)
							{
								this.Link.IsReady = true;
							}
						}
						break;
					}
				}
			}
			catch (ProtocolException ex)
			{
				this.RaiseError(ex);
			}
			// Discards the consumed bytes from the receive buffer.
			this.receiveBuffer.DropTaken();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void NotifyConnected(int code, string description)
		{
			if (this.listener != null)
			{
				this.listener.FireConnected(code, description);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void NotifyConnectionStatus(string connectionEvent, int code, string description, string detail)
		{
			if (this.listener != null)
			{
				// The detail argument is not forwarded to the listener.
				this.listener.FireConnectionStatus(connectionEvent, code, description);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void NotifyDisconnected(int code, string description)
		{
			if (this.listener != null)
			{
				this.listener.FireDisconnected(code, description);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void FireError(int code, string description)
		{
			if (this.listener != null)
			{
				this.listener.FireError(code, description);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnResult(int messageId, string matchedName, int code, string description)
		{
			if (this.listener != null)
			{
				this.listener.FireResult(messageId, matchedName, code, description);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnSearchResult(int messageId, string name)
		{
			if (this.listener != null)
			{
				this.listener.FireSearchResult(messageId, name);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnSearchResultReference(int messageId, string reference)
		{
			if (this.listener != null)
			{
				this.listener.FireSearchResultReference(messageId, reference);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnSearchComplete(int messageId, string matchedName, int code, string description)
		{
			if (this.listener != null)
			{
				this.listener.FireSearchComplete(messageId, matchedName, code, description);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnSearchPage(int messageId, string matchedName, int code, string description, bool[] cancel)
		{
			if (this.listener != null)
			{
				this.listener.FireSearchPage(messageId, matchedName, code, description, cancel);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnExtendedResponse(int messageId, string matchedName, int code, string description, string responseName, byte[] responseValue)
		{
			if (this.listener != null)
			{
				this.listener.FireExtendedResponse(messageId, matchedName, code, description, responseName, responseValue);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static SearchClient()
		{
			// Control identifier strings are converted to bytes once, for reuse by every instance.
			SearchClient.pagingControlOid = StringUtil.EncodePlatform(StringTable.StringLookup.GetString(326768));
			SearchClient.sortControlOid = StringUtil.EncodePlatform(StringTable.StringLookup.GetString(326816));
			SearchClient.reservedControlOid = StringUtil.EncodePlatform(StringTable.StringLookup.GetString(326864));
		}
	}
}
