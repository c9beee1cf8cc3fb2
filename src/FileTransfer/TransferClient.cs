/*
 * Builds and sends requests to a remote resource service on top of TransferBase, and holds the
 * state those requests draw on: an extra header block, a depth mode, lock token, scope, kind,
 * owner and timeout strings, an overwrite flag, namespace declarations (entries) and property
 * items. Request methods call ApplyRequestSettings to reset base headers and reapply credentials
 * and proxy, build headers with CreateTextBuilder, set URL, method and body, then run SetMethod,
 * Post or Put and restore method, body or path in a finally block. The query, update and lock XML
 * bodies are assembled from entries and items, with GetCurrentPath supplying the element prefix.
 * While ExecuteTransfer runs, captureMode is 1, so OnTransfer feeds incoming data to the
 * StreamParser. OnDirectoryEntry stores snapshots in listing up to maxListing, and transport
 * callbacks go to the owning component when there is one.
 */
using System;

namespace FileTransfer {
	/// <summary>
	/// Client for a remote resource service. It keeps the lock fields, depth, overwrite flag,
	/// namespace entries and property items, builds request headers and XML bodies from them, and
	/// passes transport events on to the owning component when the owner implements
	/// IWebdavComponent.
	/// </summary>
	internal class TransferClient : TransferBase {
		/// <summary>
		/// Every field gets a value before Initialize runs, because Initialize calls ResetState,
		/// which clears items and entries, so both lists must already exist. component stays null
		/// unless owner implements IWebdavComponent, and then every forwarding method below does
		/// nothing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TransferClient(object owner, object context) : base(owner, context) {
			extraHeaders = "";
			requestBody = "";
			lockToken = "";
			lockScope = "";
			// The lock kind starts at DefaultKindValue rather than empty, as ResetState also
			// leaves it, so a first StoreFile without a token still sends a kind element.
			lockKind = DefaultKindValue;
			lockOwner = "";
			timeoutValue = "";
			isFastListing = false;
			depthMode = 0;
			captureMode = 0;
			parser = null;
			entries = new ExtendedArrayList();
			items = new ExtendedArrayList();
			listing = new ExtendedArrayList();
			// -1 means no limit on stored listing entries in OnDirectoryEntry; 0 means none are
			// stored.
			maxListing = -1;
			overwriteFlag = false;
			this.statusMessage = "";
			userName = "";
			password = "";
			component = null;
			if (owner is IWebdavComponent) {
				component = (IWebdavComponent) owner;
			}
			// A ProtocolException from the reset is swallowed so construction always completes.
			try {
				Initialize();
			}
			catch (ProtocolException) {
			}
			SetTransferredDataLimit(0L);
			// The parser is created last, after the reset, and receives this client as its first
			// argument.
			parser = new StreamParser(this, context);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void Dispose(bool disposing) {
			// parser is only assigned at the end of the constructor, hence the null check before
			// disposing it.
			if (parser != null) {
				parser.Dispose();
			}
			base.Dispose(disposing);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetDirectory(string value) {
			// Despite the name, this sets the extra header text: the value, passed through
			// RemoveTrailingLineBreaks, becomes the starting text of every header block
			// CreateTextBuilder returns.
			extraHeaders = StringUtil.RemoveTrailingLineBreaks(value);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal void SendCommand(string value) {
			// Writes the base other-headers directly; every request method in this class calls
			// SetOtherHeaders with its own block, so this value lasts only until the next request.
			SetOtherHeaders(value);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetDirectory() {
			string result = extraHeaders;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetState(int value) {
			// Despite the name, this sets depthMode, which AppendDepthHeader turns into a header
			// for values 1 to 3 only.
			depthMode = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int GetState() {
			int result = depthMode;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void AppendDepthHeader(TextBuffer buffer) {
			// Mode 0, the default after reset, and any value outside 1 to 3 append nothing, so no
			// depth header is sent.
			switch (depthMode) {
				case 1:
					buffer.Append(StringTable.StringLookup.GetString(300254));
					break;
				case 2:
					buffer.Append(StringTable.StringLookup.GetString(300278));
					break;
				case 3:
					buffer.Append(StringTable.StringLookup.GetString(300302));
					break;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetUserName() {
			string result = userName;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetUserName(string value) {
			// Null is stored as an empty string, so ApplyRequestSettings always passes a string to
			// SetUser; SetPassword below does the same.
			userName = StringUtil.StringOrEmpty(value);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetPassword() {
			string result = password;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetPassword(string value) {
			password = StringUtil.StringOrEmpty(value);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetStatusMessage() {
			string result = this.statusMessage;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetStatusMessage(string value) {
			// statusMessage also serves as the path for SendResumeCommand and SendCommandLine;
			// this setter writes it under engineLock and maps null to an empty string.
			lock (engineLock) {
				this.statusMessage = StringUtil.StringOrEmpty(value);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void InitializeWith(StreamWrapper stream) {
			// A non-null upload stream clears statusMessage, so a later SendCommandLine passes an
			// empty input path instead of a previously stored one.
			SetUploadStream(stream);
			if (stream != null) {
				this.statusMessage = "";
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void ResetWith(StreamWrapper stream) {
			SetDownloadStream(stream);
			// The check reads OutputStream after the base has stored the stream, not the argument
			// itself; when it is set, statusMessage is cleared for SendResumeCommand.
			if (OutputStream != null) {
				this.statusMessage = "";
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetFileName(string value) {
			// A null lock token is stored as IEngineAccess.Empty, so the Length checks in the
			// request builders never meet a null.
			lockToken = value == null ? IEngineAccess.Empty : value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetFileName() {
			string result = lockToken;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetRemoteName(string value) {
			// Stores the lock scope with the same null handling as SetFileName; BuildLockBody adds
			// a scope element only when this is non-empty.
			lockScope = value == null ? IEngineAccess.Empty : value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetRemoteName() {
			string result = lockScope;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetGroupName(string value) {
			// Stores the lock kind with the same null handling; BuildLockBody prefixes it only
			// when it equals DefaultKindValue.
			lockKind = value == null ? IEngineAccess.Empty : value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetGroupName() {
			string result = lockKind;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetModifiedText(string value) {
			// Stores the lock owner, which BuildLockBody always writes inside the owner element.
			lockOwner = value == null ? IEngineAccess.Empty : value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetModifiedText() {
			string result = lockOwner;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetRangeHeader(int value) {
			// 0 clears the timeout so StoreFile sends no timeout header, -1 stores one fixed
			// string, and any other number is appended to a fixed prefix, so 600 gives that prefix
			// followed by "600".
			timeoutValue =
			value == 0 ? "" : 
			value == -1 ? StringTable.StringLookup.GetString(300358) : StringTable.StringLookup.GetString(300340) + value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int ParseRangeOffset() {
			int result;
			if (timeoutValue.ToLower().StartsWith(StringTable.StringLookup.GetString(300378))) {
				result = (int) long.Parse(StringUtil.SubstringFrom(timeoutValue, StringTable.StringLookup.GetString(300378).Length));
			}
			else {
				if (timeoutValue.ToLower().Equals(StringTable.StringLookup.GetString(300396))) {
					result = -1;
				}
				else {
					result = 0;
				}
			}
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ExtendedArrayList GetEntries() {
			ExtendedArrayList result = entries;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal virtual void EnsureDefaultEntry() {
			// Stops at the first entry whose local name is DefaultNamespace; only when none exists
			// is one added with ReservedPrefix, so repeated calls never add duplicates.
			for (int index = 0; index < entries.GetCount(); index++) {
				NamespaceDeclaration entry = (NamespaceDeclaration) entries.ReadAt(index);
				if (DefaultNamespace.Equals(entry.GetLocalName())) {
					return;
				}
			}
			entries.Add(new NamespaceDeclaration(DefaultNamespace, ReservedPrefix));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal string BuildEntriesDump() {
			TextBuffer buffer = new TextBuffer();
			// Building the dump can add the default entry, so this call changes entries as a side
			// effect.
			EnsureDefaultEntry();
			try {
				for (int index = 0; index < entries.GetCount(); index++) {
					NamespaceDeclaration entry = (NamespaceDeclaration) entries.GetAt(index);
					// Each declaration's string form follows a fixed separator. A
					// ProtocolException ends the loop quietly and the text built so far is
					// returned.
					buffer.Append(StringTable.StringLookup.GetString(6374) + entry);
				}
			}
			catch (ProtocolException) {
			}
			string result = buffer.ToText();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public WorkItem GetItem(int index) {
			// Out-of-range indexes throw ProtocolException 202 from EnsureItem, and a null slot is
			// filled before the read, so the result is never null.
			EnsureItem(index);
			WorkItem item = (WorkItem) items.GetAt(index);
			return item;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void EnsureItem(int index) {
			bool inRange = index >= 0 && index < items.GetCount();
			if (!inRange) {
				throw new ProtocolException(202, StringTable.StringLookup.GetString(300416));
			}
			// Null slots are filled lazily with an ItemSnapshot on first access rather than when
			// the list grows.
			bool missing = items.GetAt(index) == null;
			if (missing) {
				items.SetAt(new ItemSnapshot(), index);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void ClearItems() {
			items.Clear();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ExtendedArrayList GetItems() {
			ExtendedArrayList result = items;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int GetItemCount() {
			int result = items.GetCount();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void ResizeItems(int count) {
			// Equal or smaller counts truncate through ResizeTo; larger counts append one new
			// WorkItem per missing slot, so going from 2 to 5 appends 3.
			if (count <= items.GetCount()) {
				items.ResizeTo(count);
			} else {
				for (int index = items.GetCount(); index < count; index++) {
					items.Append(new WorkItem());
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ExtendedArrayList GetListing() {
			ExtendedArrayList result = listing;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override string ResolveValue(OptionSpec option) {
			string result;
			if (option.MatchesName(StringTable.StringLookup.GetString(300470))) {
				if (!option.IsFlag()) {
					maxListing = option.ValueAsInt();
					result = IEngineAccess.Empty;
				}
				else {
					result = IEngineAccess.Empty + maxListing;
				}
			}
			else {
				result = base.ResolveValue(option);
			}
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int FindItemIndex(string title) {
			for (int index = 0; index < items.GetCount(); index++) {
				int found;
				if (StringUtil.EqualsIgnoreCase(title, GetItem(index).GetTitle())) {
					found = index;
					return found;
				}
			}
			return -1;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int FindEmptyItemIndex() {
			for (int index = 0; index < items.GetCount(); index++) {
				int found;
				if (StringUtil.EqualsIgnoreCase(IEngineAccess.Empty, GetItem(index).GetTitle())) {
					found = index;
					return found;
				}
			}
			return -1;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void AddOrUpdateItem(string title, string location) {
			// An item with the same title, ignoring case, is updated in place. Otherwise each pass
			// asks FindEmptyItemIndex for the first empty-titled slot and takes it when its
			// location is also Empty, stopping on -1. With items ("a","x") and (Empty, Empty),
			// adding "b","y" reuses slot 1. When nothing is found, a new WorkItem is appended with
			// DefaultNamespace, the title, 0 and the location.
			int position = FindItemIndex(title);
			if (position == -1) {
				for (int attempt = 0; attempt < items.GetCount(); attempt++) {
					int emptyIndex = FindEmptyItemIndex();
					if (emptyIndex == -1) {
						break;
					}
					if (GetItem(emptyIndex).GetLocation().Equals(IEngineAccess.Empty)) {
						position = emptyIndex;
						break;
					}
				}
			}
			if (position == -1) {
				items.Append(new WorkItem(DefaultNamespace, title, 0, "", location, ""));
			} else {
				GetItem(position).SetTitle(title);
				GetItem(position).SetLocation(location);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void AddEntry(string prefix, string localName) {
			// NamespaceDeclaration takes the local name first and the prefix second, the reverse
			// of this method's parameters; duplicates are not checked.
			entries.Add(new NamespaceDeclaration(localName, prefix));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string FindItemValue(string title) {
			for (int index = 0; index < items.GetCount(); index++) {
				if (GetItem(index).GetTitle().Equals(title)) {
					string value = GetItem(index).GetLocation();
					return value;
				}
			}
			throw new ProtocolException(472, StringTable.StringLookup.GetString(300498) + title + StringTable.StringLookup.GetString(2440));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Initialize() {
			// Only resets state; it is called once from the constructor and may be called again to
			// clear a client for reuse.
			ResetState();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal void ResetState() {
			// listing, maxListing, userName, password and the parser are left untouched, so a
			// reset keeps credentials and any stored directory listing.
			base.ResetHeaders();
			TransferClient self = this;
			self.extraHeaders =
			self.requestBody =
			self.lockToken =
			self.lockScope =
			self.lockKind =
			self.lockOwner =
			self.timeoutValue = 
				this.statusMessage = IEngineAccess.Empty;
			// The chained assignment also set lockKind to Empty; this restores the default so
			// BuildLockBody still writes a kind element.
			lockKind = DefaultKindValue;
			depthMode = 0;
			overwriteFlag = false;
			items.Clear();
			entries.Clear();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void StoreFile(string url) {
			TextBuffer headers = CreateTextBuilder();
			// Headers follow a fixed order: extra headers and proxy line, then depth, then timeout
			// when set, then the lock token wrapped in fixed text when one is held.
			AppendDepthHeader(headers);
			if (timeoutValue.Length > 0) {
				headers.Append(StringTable.StringLookup.GetString(300538)).Append(timeoutValue).Append(IEngineAccess.CrLf);
			}
			if (lockToken.Length > 0) {
				headers.Append(StringTable.StringLookup.GetString(300560)).Append(lockToken).Append(StringTable.StringLookup.GetString(300576) + IEngineAccess.CrLf);
			}
			ApplyRequestSettings();
			base.SetUrl(url);
			SetHttpMethod(StringTable.StringLookup.GetString(300584));
			SetOtherHeaders(headers.ToText());
			// A request body built by BuildLockBody is sent only when no token is held; with a
			// token, the request goes out with headers only.
			if (lockToken.Length == 0) {
				SetPostData(StringUtil.EncodePlatform(BuildLockBody()));
			}
			// The finally clears the method and body even when the request throws, so the next
			// request on this client does not inherit them.
			try {
				SetMethod(2);
			}
			finally {
				SetHttpMethod("");
				SetPostData(IEngineAccess.EmptyBytes);
			}
			if (GetStatusCode(GetStatusLine()).Equals(StringTable.StringLookup.GetString(300596))) {
				MarkupScanner scanner = new MarkupScanner(null, engineLock);
				// The transferred data is decoded and parsed as markup; each field below is read
				// from its own frame, and a missing frame leaves that field Empty.
				scanner.Parse(Codec.DecodeToString(GetTransferredData()), true);
				if (scanner.HasFrame(StringTable.StringLookup.GetString(300606))) {
					scanner.EnsureFrame(StringTable.StringLookup.GetString(300606));
					lockKind = scanner.GetFrameValue();
				} else {
					lockKind = IEngineAccess.Empty;
				}
				if (scanner.HasFrame(StringTable.StringLookup.GetString(300696))) {
					scanner.EnsureFrame(StringTable.StringLookup.GetString(300696));
					lockScope = scanner.GetFrameValue();
				} else {
					lockScope = IEngineAccess.Empty;
				}
				if (scanner.HasFrame(StringTable.StringLookup.GetString(300788))) {
					scanner.EnsureFrame(StringTable.StringLookup.GetString(300788));
					// The owner, timeout and token come from GetFrameOwnerName rather than
					// GetFrameValue, unlike kind and scope.
					lockOwner = scanner.GetFrameOwnerName();
				} else {
					lockOwner = IEngineAccess.Empty;
				}
				if (scanner.HasFrame(StringTable.StringLookup.GetString(300874))) {
					scanner.EnsureFrame(StringTable.StringLookup.GetString(300874));
					timeoutValue = scanner.GetFrameOwnerName();
				} else {
					timeoutValue = IEngineAccess.Empty;
				}
				// The token is read last, so when its frame is missing ProtocolException 476 is
				// thrown after kind, scope, owner and timeout have already been overwritten.
				if (scanner.HasFrame(StringTable.StringLookup.GetString(300954))) {
					scanner.EnsureFrame(StringTable.StringLookup.GetString(300954));
					lockToken = scanner.GetFrameOwnerName();
				} else {
					throw new ProtocolException(476, StringTable.StringLookup.GetString(301048));
				}
			} else {
				throw new ProtocolException(9999, StringTable.StringLookup.GetString(301134) + GetStatusLine() + StringTable.StringLookup.GetString(2440));
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void AppendFile(string url) {
			TextBuffer headers = CreateTextBuilder();
			if (lockToken.Length > 0) {
				headers.Append(StringTable.StringLookup.GetString(301188)).Append(lockToken).Append(StringTable.StringLookup.GetString(19524) + IEngineAccess.CrLf);
			}
			ApplyRequestSettings();
			SetOtherHeaders(headers.ToText());
			base.SetUrl(url);
			SetHttpMethod(StringTable.StringLookup.GetString(301218));
			try {
				SetMethod(2);
			}
			finally {
				SetHttpMethod("");
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void ExecuteCommand(string url) {
			ApplyRequestSettings();
			SetOtherHeaders(CreateTextBuilder().ToText());
			base.SetUrl(url);
			SetHttpMethod(StringTable.StringLookup.GetString(301234));
			try {
				SetMethod(2);
			}
			finally {
				SetHttpMethod("");
			}
			if (GetStatusCode(GetStatusLine()).Equals(StringTable.StringLookup.GetString(301248))) {
				throw new ProtocolException(471, StringTable.StringLookup.GetString(301258) + GetStatusLine());
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SendResumeCommand(string url) {
			try {
				ApplyRequestSettings();
				SetOutputPath2(this.statusMessage);
				SetOtherHeaders(CreateTextBuilder().ToText());
				base.SetUrl(url);
				SetMethod(1);
			}
			finally {
				SetOutputPath2(IEngineAccess.Empty);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void UploadBytes(string url, byte[] data) {
			ApplyRequestSettings();
			SetPostData(data);
			SetOtherHeaders(CreateTextBuilder().ToText());
			try {
				base.Post(url);
			}
			finally {
				SetPostData(IEngineAccess.EmptyBytes);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SendCommandLine(string url) {
			try {
				ApplyRequestSettings();
				SetInputPath(this.statusMessage);
				SetOtherHeaders(CreateTextBuilder().ToText());
				base.Put(url);
			}
			finally {
				SetInputPath(IEngineAccess.Empty);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SendRawCommand(string source, string destination) {
			// Both wrappers differ only in the method string passed to SendRelocateCommand, which
			// adds destination, depth, overwrite and lock headers.
			SendRelocateCommand(StringTable.StringLookup.GetString(301290), source, destination);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SendRawCommandQuiet(string source, string destination) {
			SendRelocateCommand(StringTable.StringLookup.GetString(301302), source, destination);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void RemoveFile(string url) {
			ApplyRequestSettings();
			SetOtherHeaders(CreateTextBuilder().ToText());
			base.SetUrl(url);
			SetHttpMethod(StringTable.StringLookup.GetString(294328));
			try {
				SetMethod(2);
			}
			finally {
				SetHttpMethod("");
			}
			if (GetStatusCode(GetStatusLine()).Equals(StringTable.StringLookup.GetString(301248))) {
				throw new ProtocolException(471, StringTable.StringLookup.GetString(301258) + GetStatusLine());
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SendSiteCommand(string url) {
			string prefix = GetCurrentPath();
			ExecuteTransfer(url, StringTable.StringLookup.GetString(301334), string.Concat(new string[] {
				ElementPrefix, StringTable.StringLookup.GetString(19518), prefix, QueryElement, BuildEntriesDump(),
				StringTable.StringLookup.GetString(301314), prefix, NamesElement, StringTable.StringLookup.GetString(301322), prefix, QueryElement, StringTable.StringLookup.GetString(19524)
			}));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void ListDirectory(string url) {
			// The body names every item as a property, or asks for all properties when there are
			// no items.
			ExecuteTransfer(url, StringTable.StringLookup.GetString(301334), BuildQueryBody());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void ListNames(string url) {
			// BuildUpdateBody throws ProtocolException 477 before anything is sent when no item
			// has a non-zero priority.
			ExecuteTransfer(url, StringTable.StringLookup.GetString(301354), BuildUpdateBody());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void ListDirectoryQuick(string url) {
			// listing is cleared first and isFastListing is true only while the empty-bodied
			// request runs.
			isFastListing = true;
			listing.Clear();
			ExecuteTransfer(url, StringTable.StringLookup.GetString(301334), IEngineAccess.Empty);
			isFastListing = false;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal TextBuffer CreateTextBuilder() {
			// Each header block starts from the stored extra headers, and one fixed header line is
			// added when a proxy with a non-empty host is set.
			TextBuffer buffer = new TextBuffer(extraHeaders);
			if (base.GetProxy() != null && base.GetProxy().GetHost().Length > 0) {
				buffer.Append(StringTable.StringLookup.GetString(301376) + IEngineAccess.CrLf);
			}
			return buffer;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SendRelocateCommand(string method, string source, string destination) {
			TextBuffer headers = CreateTextBuilder();
			// The destination header comes first, then depth, an overwrite header when
			// overwriteFlag is set, and the lock token when held. requestBody is sent only when it
			// is non-empty.
			headers.Append(StringTable.StringLookup.GetString(301426)).Append(destination).Append(IEngineAccess.CrLf);
			AppendDepthHeader(headers);
			if (overwriteFlag) {
				headers.Append(StringTable.StringLookup.GetString(301456)).Append(StringTable.StringLookup.GetString(26964)).Append(IEngineAccess.CrLf);
			}
			if (lockToken.Length > 0) {
				headers.Append(StringTable.StringLookup.GetString(300560)).Append(lockToken).Append(StringTable.StringLookup.GetString(300576) + IEngineAccess.CrLf);
			}
			if (requestBody.Length > 0) {
				SetPostData(StringUtil.EncodePlatform(requestBody));
			}
			ApplyRequestSettings();
			SetHttpMethod(method);
			base.SetUrl(source);
			SetOtherHeaders(headers.ToText());
			try {
				SetMethod(2);
			}
			finally {
				SetHttpMethod("");
			}
			// The same status code that ExecuteCommand and RemoveFile reject throws
			// ProtocolException 471 here.
			if (GetStatusCode(GetStatusLine()).Equals(StringTable.StringLookup.GetString(301248))) {
				throw new ProtocolException(471, StringTable.StringLookup.GetString(301258) + GetStatusLine());
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string BuildLockBody() {
			TextBuffer body = new TextBuffer();
			string prefix = GetCurrentPath();
			body.Append(ElementPrefix).Append(StringTable.StringLookup.GetString(19518)).Append(prefix).Append(LockElement).Append(BuildEntriesDump()
				).Append(StringTable.StringLookup.GetString(19524));
			if (lockScope.Length > 0) {
				string value = lockScope;
				// Only the two known scope values get the namespace prefix; any other scope string
				// is written as stored. With prefix p, FirstScopeValue is written as p followed by
				// FirstScopeValue.
				if (value.Equals(FirstScopeValue) || value.Equals(SecondScopeValue)) {
					value = prefix + value;
				}
				body.Append(StringTable.StringLookup.GetString(19518) + prefix + ScopeElement + StringTable.StringLookup.GetString(19524)).Append(
					StringTable.StringLookup.GetString(19518)).Append(value).Append(StringTable.StringLookup.GetString(296978)).Append(StringTable.StringLookup.GetString(296986) + prefix + ScopeElement +
				StringTable.StringLookup.GetString(19524));
			}
			if (lockKind.Length > 0) {
				string value = lockKind;
				// Only DefaultKindValue gets the prefix; any other kind is written unchanged.
				if (value.Equals(DefaultKindValue)) {
					value = prefix + value;
				}
				body.Append(StringTable.StringLookup.GetString(19518) + prefix + KindElement + StringTable.StringLookup.GetString(19524)).Append(StringTable.StringLookup.GetString(
					19518)).Append(value).Append(StringTable.StringLookup.GetString(296978)).Append(StringTable.StringLookup.GetString(296986) + prefix + KindElement + StringTable.StringLookup.GetString(19524));
			}
			body.Append(StringTable.StringLookup.GetString(19518) + prefix + OwnerElement + StringTable.StringLookup.GetString(19524)).Append(StringTable.StringLookup.GetString(19518) +
			                        prefix + LinkElement + StringTable.StringLookup.GetString(19524)).Append(lockOwner).Append(StringTable.StringLookup.GetString(296986) + prefix + LinkElement + StringTable.StringLookup.GetString(
																																								  19524)).Append(
				StringTable.StringLookup.GetString(296986) + prefix + OwnerElement + StringTable.StringLookup.GetString(19524));
			body.Append(StringTable.StringLookup.GetString(296986) + prefix + LockElement + StringTable.StringLookup.GetString(19524));
			string result = body.ToText();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal virtual string GetCurrentPath() {
			// Each entry whose local name is DefaultNamespace and whose prefix is non-empty and
			// not ReservedPrefix replaces the result, so the last such entry wins. For entries
			// (DefaultNamespace, ReservedPrefix), (DefaultNamespace, "a"), (DefaultNamespace, "b")
			// the result is "b" plus the fixed separator. With no match the result is "" and
			// elements go unprefixed.
			string prefix = "";
			for (int index = 0; index < entries.GetCount(); index++) {
				NamespaceDeclaration entry = (NamespaceDeclaration) entries.ReadAt(index);
				if (!entry.GetLocalName().Equals(DefaultNamespace) || !(entry.GetPrefix().Length > 0) || entry.GetPrefix().Equals(ReservedPrefix)) {
					continue;
				}
				prefix = ((NamespaceDeclaration) entries.ReadAt(index)).GetPrefix() + StringTable.StringLookup.GetString(1324);
			}
			string result = prefix;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string BuildQueryBody() {
			TextBuffer body = (new TextBuffer()).Append(ElementPrefix);
			string prefix = GetCurrentPath();
			// header is the same buffer as body, so every append lands in one text.
			TextBuffer header = body;
			header.Append(string.Concat(new string[] { 
				StringTable.StringLookup.GetString(19518), 
				prefix, 
				QueryElement, 
				BuildEntriesDump(), 
				StringTable.StringLookup.GetString(19524)
			}));
			// With no items, a single all-properties element replaces the property list.
			if (items.GetCount() == 0) {
				body.Append(StringTable.StringLookup.GetString(19518) + prefix + AllElement + StringTable.StringLookup.GetString(296978));
			} else {
				body.Append(StringTable.StringLookup.GetString(19518) + prefix + PropertyElement + StringTable.StringLookup.GetString(19524));
				for (int index = 0; index < items.GetCount(); index++) {
					WorkItem item = GetItem(index);
					TextBuffer element = body.Append(StringTable.StringLookup.GetString(19518));
					// An item with an identifier uses the prefix of its matching entry, or Empty
					// when none matches; an item without one uses the current prefix.
					element.Append((item.GetIdentifier().Length <= 0 ? prefix : GetPrefixFor(item.GetIdentifier()))).Append(item.GetTitle() + StringTable.StringLookup.GetString(296978));
				}
				body.Append(StringTable.StringLookup.GetString(296986) + prefix + PropertyElement + StringTable.StringLookup.GetString(19524));
			}
			body.Append(StringTable.StringLookup.GetString(296986) + prefix + QueryElement + StringTable.StringLookup.GetString(19524));
			string result = body.ToText();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string GetPrefixFor(string localName) {
			for (int index = 0; index < entries.GetCount(); index++) {
				NamespaceDeclaration entry = (NamespaceDeclaration) entries.ReadAt(index);
				if (!entry.GetLocalName().Equals(localName) || entry.GetPrefix().Equals(ReservedPrefix)) {
					continue;
				}
				string result = entry.GetPrefix() + StringTable.StringLookup.GetString(1324);
				return result;
			}
			return IEngineAccess.Empty;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string BuildUpdateBody() {
			TextBuffer body = new TextBuffer();
			string prefix = GetCurrentPath();
			body.Append(ElementPrefix);
			TextBuffer header = body.Append(StringTable.StringLookup.GetString(19518));
			header.Append(prefix).Append(UpdateElement).Append(BuildEntriesDump()).Append(StringTable.StringLookup.GetString(19524));
			bool hasAction = false;
			for (int index = 0; index < items.GetCount(); index++) {
				// Priority picks the action element from UpdateActions: 0 skips the item, 1 and 2
				// choose the two actions, and any other value falls outside the array and throws
				// IndexOutOfRangeException.
				int action = GetItem(index).GetPriority();
				if (action == 0) {
					continue;
				}
				hasAction = true;
				WorkItem item = GetItem(index);
				TextBuffer element = body.Append(StringTable.StringLookup.GetString(19518) + prefix + UpdateActions[action] + StringTable.StringLookup.GetString(19524));
				element.Append(StringTable.StringLookup.GetString(19518) + prefix + PropertyElement + StringTable.StringLookup.GetString(19524)).Append(
					StringTable.StringLookup.GetString(19518)).Append(item.GetIdentifier().Length <= 0 ? prefix : GetPrefixFor(item.GetIdentifier())).Append(item.GetTitle());
				// With a location, the property element wraps it as content and is closed by name;
				// without one, the same terminator BuildQueryBody writes after item titles ends
				// the element.
				if (item.GetLocation().Length > 0) {
					TextBuffer closing = body.Append(StringTable.StringLookup.GetString(19524) + item.GetLocation() + StringTable.StringLookup.GetString(296986));
					closing.Append(item.GetIdentifier().Length <= 0 ? prefix : GetPrefixFor(item.GetIdentifier())).Append(item.GetTitle() + StringTable.StringLookup.GetString(19524));
				} else {
					body.Append(StringTable.StringLookup.GetString(296978));
				}
				body.Append(StringTable.StringLookup.GetString(296986) + prefix + PropertyElement + StringTable.StringLookup.GetString(19524)).Append(StringTable.StringLookup.GetString(
																																   296986) + prefix + UpdateActions[action] +
				      StringTable.StringLookup.GetString(19524));
			}
			// An update with no actions is refused with ProtocolException 477 instead of sending
			// an empty update element.
			if (!hasAction) {
				throw new ProtocolException(477, StringTable.StringLookup.GetString(301482));
			}
			body.Append(StringTable.StringLookup.GetString(296986) + prefix + UpdateElement + StringTable.StringLookup.GetString(19524));
			string result = body.ToText();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal void ExecuteTransfer(string url, string method, string body) {
			ApplyRequestSettings();
			TextBuffer headers = CreateTextBuilder();
			AppendDepthHeader(headers);
			SetOtherHeaders(headers.ToText());
			SetContentType(StringTable.StringLookup.GetString(301642));
			SetHttpMethod(method);
			base.SetUrl(url);
			SetPostData(StringUtil.EncodePlatform(body));
			// captureMode 1 lets OnTransfer pass incoming data to the parser, and the finally
			// turns it off, together with the body and method, even when SetMethod throws.
			captureMode = 1;
			items.ResizeTo(0);
			entries.Clear();
			// The parser is told a new response begins only after the lists are emptied and right
			// before the request starts.
			parser.BeginResponse();
			try {
				SetMethod(2);
			}
			finally {
				SetPostData(IEngineAccess.EmptyBytes);
				SetHttpMethod("");
				captureMode = 0;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal void ApplyRequestSettings() {
			// The proxy is cloned before ResetHeaders and set back afterwards, so the settings in
			// force before the reset are reapplied. If getting or cloning the proxy throws, the
			// exception is swallowed and no proxy is set.
			ConnectionSettings settings = null;
			try {
				settings = (ConnectionSettings)base.GetProxy().Clone();
			}
			catch (System.Exception) {
			}
			base.ResetHeaders();
			// Credentials come from this client's fields on every request, so SetUserName and
			// SetPassword take effect on the next request.
			SetUser(userName);
			base.SetPassword(password);
			if (settings != null) {
				SetProxy(settings);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void OnTransfer(int direction, long bytesTransferred, byte[] data) {
			// Progress goes to the component for both directions, with a percentage from the
			// Segments entry at the direction index. Without a component nothing happens here, and
			// response parsing is skipped too.
			if (component != null) {
				component.FireTransfer(direction, bytesTransferred, Segments[direction].ComputePercent(bytesTransferred), data);
				try {
					// Only incoming data, and only while capture is on, reaches the parser, and
					// only when the status does not start with the fixed prefix. A parse error is
					// passed to RaiseError, and any ProtocolException raised from there is swallowed.
					if (direction == 1 && captureMode == 1 && !GetStatusCode(GetStatusLine()).StartsWith(StringTable.StringLookup.GetString(10366))) {
						try {
							string text = StringUtil.DecodeUtf8Trimmed(data);
							parser.FeedResponse(text);
						}
						catch (ProtocolException error) {
							RaiseError(error);
						}
					}
				}
				catch (ProtocolException) {
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void OnConnectionStatus(string connectionEvent, int statusCode, string description, string detail) {
			if (component != null) {
				// The detail argument is not forwarded.
				component.FireConnectionStatus(connectionEvent, statusCode, description);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void OnConnected(int statusCode, string description) {
			if (component != null) {
				component.FireConnected(statusCode, description);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void OnDisconnected(int statusCode, string description) {
			// The base handler runs before the component hears of the disconnect.
			base.OnDisconnected(statusCode, description);
			if (component != null) {
				component.FireDisconnected(statusCode, description);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void OnHeader(string field, string value) {
			// Header and cookie events go to the component only while Pending is null.
			if (component != null && Pending == null) {
				component.FireHeader(field, value);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void OnRedirect(string location, bool[] accept) {
			if (component != null) {
				// The component receives the same accept array, so any value it writes there is
				// seen by the caller.
				component.FireRedirect(location, accept);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void OnStatus(string version, int statusCode, string description) {
			if (component != null) {
				component.FireStatus(version, statusCode, description);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void OnStartTransfer(int direction) {
			if (component != null) {
				component.FireStartTransfer(direction);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void OnEndTransfer(int direction) {
			if (component != null) {
				component.FireEndTransfer(direction);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void FireError(int errorCode, string description) {
			if (component != null) {
				// With no component, errors raised through this method go nowhere.
				component.FireError(errorCode, description);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void OnSetCookie(string name, string value, string expires, string domain, string path, bool secure) {
			if (component != null && Pending == null) {
				component.FireSetCookie(name, value, expires, domain, path, secure);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void OnResourceProperties(string resourceUri, string properties) {
			if (component != null) {
				component.FireResourceProperties(resourceUri, properties);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void OnDirectoryEntry(string first, string second, string third, string fourth, string fifth, string sixth) {
			// -1 stores every entry, a positive limit stores until listing reaches it, and 0 or
			// another negative value stores none. With a limit of 2, the third entry is not stored
			// but is still passed to the component.
			if (maxListing == -1 || (maxListing > 0 && listing.GetCount() < maxListing)) {
				ItemSnapshot snapshot = new ItemSnapshot(first, second, third, fourth, fifth, sixth);
				listing.Append(snapshot);
			}
			if (component != null) {
				component.FireDirList(first, second, third, fourth, fifth, sixth);
			}
		}

		/// <summary>
		/// Element names and fixed values for the XML bodies, looked up once when the type is first
		/// used.
		/// </summary>
		protected internal static string ElementPrefix = StringTable.StringLookup.GetString(297844);
		private static string QueryElement = StringTable.StringLookup.GetString(301696);
		private static string UpdateElement = StringTable.StringLookup.GetString(301716);
		private static string PropertyElement = StringTable.StringLookup.GetString(301748);
		private static string LockElement = StringTable.StringLookup.GetString(301760);
		private static string ScopeElement = StringTable.StringLookup.GetString(301780);
		private static string KindElement = StringTable.StringLookup.GetString(301802);
		private static string OwnerElement = StringTable.StringLookup.GetString(301822);
		private static string LinkElement = StringTable.StringLookup.GetString(301836);
		private static string NamesElement = StringTable.StringLookup.GetString(301848);
		private static string AllElement = StringTable.StringLookup.GetString(301868);
		/// <summary>
		/// Serves as the local name of the default namespace entry and as the identifier of items
		/// added by AddOrUpdateItem.
		/// </summary>
		protected internal static string DefaultNamespace = StringTable.StringLookup.GetString(301886);
		private static string ReservedPrefix = StringTable.StringLookup.GetString(296894);
		private static string FirstScopeValue = StringTable.StringLookup.GetString(301898);
		private static string SecondScopeValue = StringTable.StringLookup.GetString(301920);
		private static string DefaultKindValue = StringTable.StringLookup.GetString(301936);

		/// <summary>
		/// Indexed by item priority in BuildUpdateBody; slot 0 is never read because priority-0
		/// items are skipped.
		/// </summary>
		private static string[] UpdateActions = {
			"", 
			StringTable.StringLookup.GetString(301950), 
			StringTable.StringLookup.GetString(301960)
		};

		/// <summary>
		/// Starting text of every header block CreateTextBuilder builds.
		/// </summary>
		private string extraHeaders;
		/// <summary>
		/// Body that SendRelocateCommand sends when non-empty; ResetState sets it to Empty.
		/// </summary>
		private string requestBody;
		/// <summary>
		/// Set by SetFileName and replaced by StoreFile from a response; a non-empty value switches
		/// StoreFile to sending no body.
		/// </summary>
		private string lockToken;
		private string lockScope;
		private string lockKind;
		private string lockOwner;
		/// <summary>
		/// Timeout text built by SetRangeHeader or taken from a StoreFile response, and read by
		/// ParseRangeOffset.
		/// </summary>
		private string timeoutValue;
		/// <summary>
		/// True only while ListDirectoryQuick runs its request.
		/// </summary>
		public bool isFastListing;
		private int depthMode;
		/// <summary>
		/// 1 only inside ExecuteTransfer; OnTransfer feeds the parser only then.
		/// </summary>
		private int captureMode;
		private StreamParser parser;
		/// <summary>
		/// NamespaceDeclaration list used for prefixes and the namespace dump; ExecuteTransfer and
		/// ResetState clear it.
		/// </summary>
		protected internal ExtendedArrayList entries;
		/// <summary>
		/// Property items read through GetItem, which fills null slots; ExecuteTransfer and
		/// ResetState empty it.
		/// </summary>
		private ExtendedArrayList items;
		/// <summary>
		/// ItemSnapshot list filled by OnDirectoryEntry; ResetState leaves it as it is.
		/// </summary>
		private ExtendedArrayList listing;
		private int maxListing;
		private bool overwriteFlag;
		/// <summary>
		/// Status text that also serves as the path for SendResumeCommand and SendCommandLine.
		/// </summary>
		protected internal string statusMessage;
		private string userName;
		private string password;
		/// <summary>
		/// Null unless the owner implements IWebdavComponent.
		/// </summary>
		private IWebdavComponent component;
	}
}
