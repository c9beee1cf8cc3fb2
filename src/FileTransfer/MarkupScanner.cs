/*
 * Scans markup text one character at a time through a numbered state machine and reports what it
 * finds as events to an optional ContentHandler: character data, ignorable whitespace, entities,
 * start and end tags, comments, processing instructions, declarations, bracketed sections and
 * errors. Parse, ParseString, FeedString, FeedChars and ReadFrom all pass their input to
 * AppendChar, which copies each character into the capture buffer, counts it and hands it to
 * ProcessChar. While a tag is read, its attributes are gathered as EntryRecords in entries, so a
 * handler can query them during the start-element event. Namespace declarations live in
 * per-element scopes on childStack. When parsingDocument is set, each element also becomes a
 * RouteNode holding its attributes, its character offsets in the capture buffer and its text, and
 * TryEnterFrame later selects one node so the item, attribute and frame getters read from it.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.CompilerServices;

namespace FileTransfer
{
	/// <summary>
	/// Apart from the two static fields, all parse state is held in instance fields, so one
	/// instance works through one input at a time and Reset, or Parse with its reset step, clears
	/// it between inputs.
	/// </summary>
	internal class MarkupScanner : TraceRecorder
	{
		/// <summary>
		/// Passed as the selfClosing argument to StartElement whenever a tag ends with a plain
		/// '&gt;' rather than '/&gt;'.
		/// </summary>
		private static bool regularElementFlag = false;
		/// <summary>
		/// Shared matcher run over a processing instruction's text after its first separator; group
		/// 1 of each match is taken as a name and group 3 as its value.
		/// </summary>
		private static PatternMatcher attributePattern = new PatternMatcher(StringTable.StringLookup.Get(358054));

		/// <summary>
		/// Fallback namespace record with empty values; ResetState makes it currentNamespace
		/// because no scope exists yet at that point.
		/// </summary>
		private NamespaceDeclaration defaultNamespace = new NamespaceDeclaration("", "");
		/// <summary>
		/// Current scanner state, read by ProcessChar. 0 is plain text and 8 follows a closed tag;
		/// 1 to 7 and 11 to 17 cover tags, attributes and entities; 13, 18 and 29 cover end tags;
		/// 19 to 31 cover comments, instructions, declarations and bracketed sections.
		/// ValidateStartTag accepts only 0 or 8 at end of input.
		/// </summary>
		private int state;
		/// <summary>
		/// The last two characters processed, used for two-character lookbacks such as '/&gt;',
		/// '?&gt;', ']]&gt;' and '--'. Both start as a space so nothing matches on the first
		/// characters of the input.
		/// </summary>
		private char previousChar;
		private char secondPreviousChar;
		/// <summary>
		/// Character data waiting to be flushed as characters or ignorable whitespace; in state 24
		/// it instead holds a bracketed section's body.
		/// </summary>
		private TextBuffer textBuffer;
		/// <summary>
		/// Name of the entity being read after '&amp;'; it is cleared each time an entity starts
		/// and again after it is resolved.
		/// </summary>
		private TextBuffer entityBuffer;
		/// <summary>
		/// Working text for the current tag name, attribute name or value, comment, instruction or
		/// declaration; each End method reads it and then clears it.
		/// </summary>
		private TextBuffer tokenBuffer;
		/// <summary>
		/// Replacement text built by ResolveEntity, which the handler may rewrite in EmitEntity
		/// before callers append it.
		/// </summary>
		private TextBuffer entityValue;
		/// <summary>
		/// When not null, receives a copy of every input character, so offsets stored in RouteNodes
		/// can be turned back into text by ExtractText.
		/// </summary>
		protected internal TextBuffer captureBuffer;
		private string elementName;
		private string attributeName;
		/// <summary>
		/// Turns on nesting checks, namespace resolution and the handling of namespace
		/// declarations; SetParsingDocument(true) forces it on.
		/// </summary>
		private bool validateStructure;
		/// <summary>
		/// When set, elements are built into a RouteNode tree, entity names are resolved and text
		/// is copied into frame buffers.
		/// </summary>
		private bool parsingDocument;
		/// <summary>
		/// Lets a comment's closing '--' be followed by whitespace or further dashes instead of
		/// requiring '&gt;' at once.
		/// </summary>
		private bool lenientComments;
		/// <summary>
		/// Names of open elements, pushed in BeginElement and popped in EndElement, but only while
		/// validateStructure is set.
		/// </summary>
		protected internal ExtendedArrayList nameStack;
		/// <summary>
		/// One namespace scope per open element. Each slot stays null until a declaration is added
		/// to it, and FindNamespace searches from the innermost slot outward.
		/// </summary>
		protected internal ExtendedArrayList childStack;
		/// <summary>
		/// NamespaceDeclarations collected from namespace attributes and from AddAttribute;
		/// TryEnterFrame swaps in the selected frame's list.
		/// </summary>
		protected internal ExtendedArrayList attributes;
		/// <summary>
		/// Cache of RouteSettings keyed by qualified name, and also by qualified name plus
		/// separator plus namespace when a namespace is known; see CreateSymbol.
		/// </summary>
		protected internal Hashtable symbolTable = new Hashtable();
		/// <summary>
		/// When false, namespace declarations still take effect but are not added to attributes.
		/// </summary>
		private bool collectAttributes = true;
		/// <summary>
		/// Path of the frame most recently entered through TryEnterFrame.
		/// </summary>
		private string location = "";
		/// <summary>
		/// Controls entity handling through the option interface, and also makes TryEnterFrame
		/// store the frame's built path chain as location instead of the path it was given.
		/// </summary>
		private bool expandEntities = true;
		/// <summary>
		/// EntryRecords for the tag being read. StartElement hands this list to the new RouteNode
		/// and starts a fresh one, and TryEnterFrame replaces it with a frame's list.
		/// </summary>
		protected internal ExtendedArrayList entries;
		/// <summary>
		/// Innermost open element while a document is parsed. EndElement moves it back to the
		/// parent, so after a complete parse it is the root node.
		/// </summary>
		protected internal RouteNode TopFrame;
		/// <summary>
		/// Frame chosen by TryEnterFrame. The frame getters read from it, and FindFrame uses it as
		/// the base for relative paths.
		/// </summary>
		protected internal RouteNode CurrentFrame;
		/// <summary>
		/// Namespace record treated as current. EndAttribute sets it for one form of declaration,
		/// and EndElement looks it up again for the empty prefix.
		/// </summary>
		private NamespaceDeclaration currentNamespace;
		/// <summary>
		/// Extra characters accepted by IsNameChar; AppendNameChars only ever adds to it.
		/// </summary>
		private string extraNameChars = "";
		/// <summary>
		/// Extra characters treated as whitespace by IsWhitespace, added through
		/// AppendWhitespaceChars.
		/// </summary>
		private string whitespaceChars = "";
		/// <summary>
		/// Bit 1 lets an unknown attribute prefix produce a warning instead of an exception, and
		/// bit 2 does the same for an unresolved element namespace. The default of 3 sets both
		/// bits.
		/// </summary>
		private int flags = 3;
		/// <summary>
		/// When set, each newline in text triggers FlushText(3), so text is delivered line by line.
		/// </summary>
		private bool normalize = true;
		/// <summary>
		/// Set after a start tag whose name matches a table string, ignoring case. While set, a tag
		/// name that does not begin an end tag, comment or instruction is written back as text
		/// instead of starting an element; the matching end tag clears it.
		/// </summary>
		private bool rawTextMode;
		/// <summary>
		/// Keeps trailing whitespace as character data in FlushText(2). After a tag, it also keeps
		/// leading whitespace together with the text that follows.
		/// </summary>
		private bool keepWhitespace;
		/// <summary>
		/// Makes FindItemValue throw instead of returning an empty string when no entry matches.
		/// </summary>
		private bool throwOnMissing;
		/// <summary>
		/// Number of characters appended since the last reset. It is incremented before each
		/// character is processed, so while that character is handled it equals the character's
		/// 1-based position.
		/// </summary>
		private int charCount;
		/// <summary>
		/// 0-based offset of the '&lt;' of the most recent tag, set in state 2 as charCount minus
		/// 2.
		/// </summary>
		private int tagStart;
		/// <summary>
		/// Receives the events; when it is null, every Emit method does nothing.
		/// </summary>
		private ContentHandler handler;

		#region Constructors

		[MethodImpl(MethodImplOptions.NoInlining)]
        public MarkupScanner(object handlerObject, object owner) : base(owner)
        {
            // A handler object of any other type is ignored, so no events are reported.
            if (handlerObject is ContentHandler)
            {
                handler = (ContentHandler)handlerObject;
            }
            // Capture is on by default. The buffer is created before InitializeBuffers because
            // ResetState truncates it.
            this.captureBuffer = new TextBuffer();
            this.InitializeBuffers();
        }

		#endregion

		#region Methods

		/// <summary>
		/// Gets or sets one option by name. When the option is a flag, the current value is
		/// returned as text; otherwise the setting is assigned from IsTruthy and an empty value is
		/// returned. Names not matched here fall through to the base class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override string ProcessCommand(OptionSpec option)
		{
            if (option.MatchesName(StringTable.StringLookup.Get(352628)))
            {
                if (option.IsFlag())
                {
                    return IEngineAccess.EmptyValue + IsPrefixFlagSet();
                }
                SetPrefixFlag(option.IsTruthy());
            }
			else
            {
                if (option.MatchesName(StringTable.StringLookup.Get(352684)))
                {
                    if (option.IsFlag())
                    {
                        return IEngineAccess.EmptyValue + IsDefaultNsFlagSet();
                    }
                    SetDefaultNsFlag(option.IsTruthy());
                }
                else
                {
                    if (option.MatchesName(StringTable.StringLookup.Get(324388)))
                    {
                        if (option.IsFlag())
                        {
                            return IEngineAccess.EmptyValue + IsCaptureEnabled();
                        }
                        SetCaptureEnabled(option.IsTruthy());
                    }
                    else
                    {
                        if (option.MatchesName(StringTable.StringLookup.Get(320478)))
                        {
                            if (option.IsFlag())
                            {
                                return IEngineAccess.EmptyValue + lenientComments;
                            }
                            lenientComments = option.IsTruthy();
                        }
                        else
                        {
                            if (option.MatchesName(StringTable.StringLookup.Get(356844)))
                            {
                                if (option.IsFlag())
                                {
                                    return IEngineAccess.EmptyValue + expandEntities;
                                }
                                expandEntities = option.IsTruthy();
                            }
                            else
                            {
                                // This option only adds. A flag query returns an empty value;
                                // otherwise the option's value is passed to AddAttribute as a
                                // declaration.
                                if (option.MatchesName(StringTable.StringLookup.Get(356882)))
                                {
                                    if (option.IsFlag())
                                    {
                                        return IEngineAccess.EmptyValue;
                                    }
                                    AddAttribute(option.GetValue());
                                }
                                else
                                {
                                    if (option.MatchesName(StringTable.StringLookup.Get(356916)))
                                    {
                                        if (option.IsFlag())
                                        {
                                            return IEngineAccess.EmptyValue + keepWhitespace;
                                        }
                                        keepWhitespace = option.IsTruthy();
                                    }
                                    else
                                    {
                                        if (option.MatchesName(StringTable.StringLookup.Get(356956)))
                                        {
                                            if (option.IsFlag())
                                            {
                                                return IEngineAccess.EmptyValue + throwOnMissing;
                                            }
                                            throwOnMissing = option.IsTruthy();
                                        }
                                        else
                                        {
                                            // With a value, this option reports whether that path
                                            // names a frame; a flag query of this name goes to the
                                            // base class instead.
                                            if (option.MatchesName(StringTable.StringLookup.Get(356992)) && !option.IsFlag())
                                            {
                                                return IEngineAccess.EmptyValue + HasFrame(option.GetValue());
                                            }
                                            return base.ProcessCommand(option);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
			return IEngineAccess.EmptyValue;
		}

        /// <summary>
        /// Adds a namespace declaration written as prefix, separator, value; input without the
        /// separator is ignored. If symbols already exist, each symbol with the same prefix and no
        /// namespace yet gets the value as its Root; otherwise the declaration goes into the
        /// innermost scope.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddAttribute(string declaration)
        {
            int num = declaration.IndexOf(StringTable.StringLookup.Get(1324));
            if (num > -1)
            {
                string text = StringUtil.SubstringRange(declaration, 0, num);
                string text2 = StringUtil.SubstringFrom(declaration, num + 1);
                // The part before the separator becomes the prefix and the part after it becomes
                // the value, the same way EndAttribute builds declarations.
                NamespaceDeclaration value = new NamespaceDeclaration(text2, text);
                if (collectAttributes)
                {
                    attributes.Add(value);
                }
                // Once any symbol exists, the declaration is applied to the symbols directly and
                // is not added to any scope.
                if (NetworkHelpers.GetCount(symbolTable) > 0)
                {
                    IEnumerator keys = NetworkHelpers.GetKeyEnumerator(symbolTable);
                    while (keys.MoveNext())
                    {
                        string text3 = (string)keys.Current;
                        RouteSettings symbol = (RouteSettings)NetworkHelpers.GetValue(symbolTable, text3);
                        if (symbol.Prefix.Equals(text) && symbol.Root.Equals(""))
                        {
                            symbol.Root = text2;
                        }
                    }
                }
                else
                {
                    // Before any element is open there is no scope, so a base slot is added. At
                    // index 0 it sits beneath the per-element slots, so FindNamespace sees it from
                    // every element.
                    if (childStack.GetCount() == 0)
                    {
                        childStack.Add(null);
                    }
                    int index = childStack.GetCount() - 1;
                    ExtendedArrayList scope = (ExtendedArrayList)childStack.ReadAt(index);
                    if (scope == null)
                    {
                        scope = new ExtendedArrayList();
                        childStack.SetAt(scope, index);
                    }
                    scope.Add(value);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetExpandEntities(bool value)
        {
            expandEntities = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetCurrentName(string name)
        {
            currentNamespace.SetLocalName(name);
        }

        /// <summary>
        /// Clears or sets bit 1 of flags. From 3, false gives 3 &amp; -2 = 2 and true gives 3 | 1 =
        /// 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPrefixFlag(bool value)
        {
            flags = ((!value) ? (flags & -2) : (flags | 1));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsPrefixFlagSet()
        {
            return (flags & 1) != 0;
        }

        /// <summary>
        /// Clears or sets bit 2 of flags. From 3, false gives 3 &amp; -3 = 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetDefaultNsFlag(bool value)
        {
            flags = ((!value) ? (flags & -3) : (flags | 2));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsDefaultNsFlagSet()
        {
            return (flags & 2) != 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetCollectAttributes(bool value)
        {
            collectAttributes = value;
        }

        /// <summary>
        /// Creates every buffer and list before calling ResetState, which truncates and clears them
        /// and would fail on nulls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeBuffers()
        {
            textBuffer = new TextBuffer();
            entityBuffer = new TextBuffer(16);
            tokenBuffer = new TextBuffer(16);
            entityValue = new TextBuffer(16);
            nameStack = new ExtendedArrayList();
            childStack = new ExtendedArrayList();
            entries = new ExtendedArrayList();
            attributes = new ExtendedArrayList();
            ResetState();
        }

		/// <summary>
		/// Returns every scanning field to its starting value: state 0, empty buffers, no open
		/// elements or scopes, no frames, and the default charset from the table. Options, the
		/// symbol table and the handler are left as they are.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ResetState()
		{
			this.state = 0;
			this.previousChar = ' ';
			this.secondPreviousChar = ' ';
			this.rawTextMode = false;
			textBuffer.Truncate(0);
			entityBuffer.Truncate(0);
			tokenBuffer.Truncate(0);
			entityValue.Truncate(0);
			this.elementName = "";
			this.attributeName = "";
			this.charCount = 0;
			this.tagStart = 0;
			this.nameStack.Clear();
			this.childStack.Clear();
			this.TopFrame = null;
			this.CurrentFrame = null;
			this.entries.Clear();
			this.attributes.Clear();
			// currentNamespace goes back to the fallback record rather than to a lookup, because
			// childStack is empty at this point.
			this.currentNamespace = this.defaultNamespace;
			bool flag = this.captureBuffer != null;
			if (flag)
			{
				this.captureBuffer.Truncate(0);
			}
			// Restores the default charset, which a processing instruction may have changed
			// through SetCharset.
			this.SetCharset(StringTable.StringLookup.Get(324650));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        internal int GetItemCount()
        {
            return this.entries.GetCount();
        }

		/// <summary>
		/// The index is into entries. During a start-element event these are the tag's attributes;
		/// after TryEnterFrame they are the selected frame's.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        internal string GetItemName(int index)
        {
            EntryRecord record = (EntryRecord)this.entries.GetAt(index);
            return record.GetName();
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        internal string GetItemValue(int index)
        {
            EntryRecord record = (EntryRecord)this.entries.GetAt(index);
            return record.GetDetail();
        }

		/// <summary>
		/// Returns the detail of the first entry with exactly this name, so a repeated name yields
		/// its first value. With no match it returns an empty string, or throws code 107 when
		/// throwOnMissing is set.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        internal string FindItemValue(string name)
        {
            for (int i = 0; i < this.entries.GetCount(); i++)
            {
                EntryRecord record = (EntryRecord)this.entries.GetAt(i);
                if (record.GetName().Equals(name))
                {
                    return record.GetDetail();
                }
            }
            if (this.throwOnMissing)
            {
                throw new ProtocolException(107, StringTable.StringLookup.Get(357012));
            }
            return "";
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public string LookupValue(string name)
        {
            return this.FindItemValue(name);
        }

		/// <summary>
		/// Runs the end-of-input checks in ValidateStartTag as if the input were complete.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public void CloseStartTag()
        {
            this.ValidateStartTag(true);
        }

		/// <summary>
		/// Feeds text without resetting and without end-of-input checks, so input can be given in
		/// pieces.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public void ParseString(string text)
        {
            this.FeedString(text);
        }

		/// <summary>
		/// Streams a file through AppendChar in chunks of up to 10000 characters, decoded with the
		/// current charset, without resetting first. If a tree was built, it then makes the top
		/// frame current.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public void ReadFrom(string path)
        {
            TextReader textReader = null;
            try
            {
                textReader = NetworkHelpers.CreateTextReader(new FileReadStream(path), ((IEngineAccess)this).GetCharset());
                char[] array = new char[10000];
                int num;
                while ((num = textReader.Read(array, 0, array.Length)) > 0)
                {
                    for (int i = 0; i < num; i++)
                    {
                        this.AppendChar(array[i]);
                    }
                    this.WaitRemaining();
                }
                // The separator alone is an absolute path, so EnsureFrame resolves it starting
                // from TopFrame.
                if (TopFrame != null)
                {
                    this.EnsureFrame(StringTable.StringLookup.Get(19546));
                }
            }
            catch (IOException ex)
            {
                // Read failures surface as ProtocolException code 303 with the I/O message
                // appended. Failures while closing are ignored so they cannot replace the first
                // error.
                throw new ProtocolException(ex, 303, StringTable.StringLookup.Get(357066) + ProtocolException.MessageOf(ex));
            }
            finally
            {
                if (textReader != null)
                {
                    try
                    {
                        textReader.Close();
                    }
                    catch (IOException)
                    {
                    }
                }
            }
        }

		/// <summary>The source of the document being read; Reset clears it.</summary>
		private object source;

		internal void SetSource(object value)
		{
			this.source = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        public void ResetParser()
        {
            this.Reset();
        }

		/// <summary>
		/// Loads the source through a ProfileReader, passing this scanner to it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public void ParseDocument(string source)
        {
            ProfileReader reader = new ProfileReader();
            reader.Load(this, source);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsKnownEntity(string path)
        {
            return this.HasFrame(path);
        }

		/// <summary>
		/// Requires a built tree: it throws code 210 unless parsingDocument is set and TopFrame
		/// exists, then hands this scanner and the target to a ProfileWriter.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ParseFragment(string target)
		{
            bool flag = this.parsingDocument && this.TopFrame != null;
            if (!flag)
            {
                throw new ProtocolException(210, StringTable.StringLookup.Get(357122));
            }
            ProfileWriter writer = new ProfileWriter();
			writer.Save(this, target);
		}

		/// <summary>
		/// Enabling replaces any existing capture with a new, empty buffer of initial capacity
		/// 65536, so text captured before is discarded. Disabling drops the buffer.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetCaptureEnabled(bool value)
		{
			this.captureBuffer = (value ? new TextBuffer(65536) : null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsCaptureEnabled()
		{
			return this.captureBuffer != null;
		}

		/// <summary>
		/// Returns the selected frame's entries when a frame is current, otherwise the list for the
		/// tag being read.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public ExtendedArrayList GetCurrentEntries()
        {
            return this.CurrentFrame != null ? this.CurrentFrame.Rules : this.entries;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        internal void AddEntry(string name, string prefix, string root, string detail)
        {
            this.entries.Add(new EntryRecord(name, prefix, root, detail));
        }

		/// <summary>
		/// Returns the selected frame's children, or a new empty list when no frame is selected.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public ExtendedArrayList GetParentEntries()
        {
            return (this.CurrentFrame == null) ? new ExtendedArrayList() : this.CurrentFrame.GetChildren();
        }

		/// <summary>
		/// Throws code 202 for an index outside 0 to count minus 1, rather than letting the list
		/// fail.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public NamespaceDeclaration GetAttribute(int index)
        {
            this.CheckAttributeIndex(index);
            return (NamespaceDeclaration)this.attributes.GetAt(index);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void CheckAttributeIndex(int index)
		{
			bool flag = index >= 0 && index < this.attributes.GetCount();
			if (!flag)
			{
				throw new ProtocolException(202, StringTable.StringLookup.Get(357232));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        public ExtendedArrayList GetAttributes()
        {
            return this.attributes;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public int GetAttributeCount()
        {
            return this.attributes.GetCount();
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetExtraNameChars()
		{
			return this.extraNameChars;
		}

		/// <summary>
		/// Null is ignored. Characters only accumulate, and a repeated character changes nothing
		/// because IsNameChar only tests membership with IndexOf.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AppendNameChars(string chars)
		{
			bool flag = chars == null;
			if (!flag)
			{
				this.extraNameChars = this.extraNameChars + chars;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetWhitespaceChars()
		{
			return this.whitespaceChars;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AppendWhitespaceChars(string chars)
		{
			bool flag = chars == null;
			if (!flag)
			{
				this.whitespaceChars = this.whitespaceChars + chars;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetNormalize()
		{
			return this.normalize;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetNormalize(bool value)
		{
			this.normalize = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsParsingDocument()
		{
			return this.parsingDocument;
		}

		/// <summary>
		/// Turning document mode on also turns on validateStructure; turning it off leaves
		/// validateStructure as it was.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetParsingDocument(bool value)
		{
			this.parsingDocument = value;
			bool flag = value;
			if (flag)
			{
				this.validateStructure = true;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetValidateStructure()
        {
            return validateStructure;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public void SetValidateStructure(bool value)
        {
            validateStructure = value;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetCharCount()
		{
			return this.charCount;
		}

		/// <summary>
		/// Parses a whole string from a fresh state; complete asks ValidateStartTag to also require
		/// a root element.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public void Parse(string text, bool complete)
        {
            this.ParseInternal(text, complete, true);
        }

		/// <summary>
		/// The order matters: optional reset, document mode (which forces structure checks), all
		/// characters, end-of-input checks, then the root is made current. With no root element,
		/// EnsureFrame fails with code 210 even when complete is false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public void ParseInternal(string text, bool complete, bool reset)
        {
            if (reset)
            {
                this.Reset();
            }
            this.SetParsingDocument(true);
            this.FeedString(text);
            this.ValidateStartTag(complete);
            this.EnsureFrame(StringTable.StringLookup.Get(19546));
        }

		/// <summary>
		/// Pushes each character through AppendChar; a null string throws when its Length is read.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public void FeedString(string text)
        {
            int length = text.Length;
            for (int i = 0; i < length; i++)
            {
                this.AppendChar(text[i]);
            }
        }

		/// <summary>
		/// Ignores a null buffer or a negative offset, and clamps count to the buffer end. For
		/// example, offset 8 and count 5 on a 10-character buffer process 2 characters. A zero or
		/// negative count processes nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public void FeedChars(char[] buffer, int offset, int count)
        {
            if (buffer != null && offset >= 0)
            {
                if (offset + count > buffer.Length)
                {
                    count = buffer.Length - offset;
                }
                for (int i = 0; i < count; i++)
                {
                    this.AppendChar(buffer[offset + i]);
                }
            }
        }

		/// <summary>
		/// Delivers pending text before clearing state so it is not lost, then clears location and
		/// source.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Reset()
        {
            this.FlushText(0);
            this.ResetState();
            this.location = "";
            this.SetSource(null);
        }

		/// <summary>
		/// End-of-input checks, in this order. Pending text is flushed with trailing whitespace
		/// split off. Then it throws code 206 if validated elements are still open, code 210 if a
		/// complete document produced no element, and code 205 if input stopped inside a tag,
		/// entity, comment or other construct (any state other than 0 or 8).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void ValidateStartTag(bool complete)
		{
			this.FlushText(2);
			bool flag = this.validateStructure && this.nameStack.GetCount() > 0;
			if (flag)
			{
				throw new ProtocolException(206, StringTable.StringLookup.Get(357282));
			}
			bool flag2 = this.parsingDocument && complete && this.TopFrame == null;
			if (flag2)
			{
				throw new ProtocolException(210, StringTable.StringLookup.Get(357362));
			}
			bool flag3 = this.state != 0 && this.state != 8;
			if (flag3)
			{
				throw new ProtocolException(205, StringTable.StringLookup.Get(357486));
			}
		}

		/// <summary>
		/// Returns the captured text between the selected frame's Index and Ordinal offsets;
		/// EndElement sets Ordinal to the count just past the element's closing '&gt;'. The result
		/// is empty when no frame is selected or capture is off.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetFrameText1()
		{
			bool flag = this.CurrentFrame == null || this.captureBuffer == null;
			string result;
			if (flag)
			{
				result = "";
			}
			else
			{
				result = this.ExtractText(this.CurrentFrame.Index, this.CurrentFrame.Ordinal);
			}
			return result;
		}

		/// <summary>
		/// Returns the captured text between Weight and Priority. EndElement sets Priority to the
		/// end tag's '&lt;' offset, or to Weight itself for an empty element, which gives an empty
		/// string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetFrameText2()
		{
			bool flag = this.CurrentFrame == null || this.captureBuffer == null;
			string result;
			if (flag)
			{
				result = "";
			}
			else
			{
				result = this.ExtractText(this.CurrentFrame.Weight, this.CurrentFrame.Priority);
			}
			return result;
		}

		/// <summary>
		/// Offsets are 0-based positions in the capture buffer. They line up with the text only if
		/// capture was on for the whole input since the last reset, because ResetState zeroes
		/// charCount and truncates the buffer together.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public string ExtractText(int start, int end)
        {
            return StringUtil.BuilderSubstring(this.captureBuffer, start, end);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetFrameName()
		{
			return (this.CurrentFrame == null) ? "" : this.CurrentFrame.GetFullPath();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetFrameValue()
		{
			return (this.CurrentFrame == null) ? "" : this.CurrentFrame.GetName();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetFrameKind()
		{
			return (this.CurrentFrame == null) ? "" : this.CurrentFrame.GetRoot();
		}

		/// <summary>
		/// Empty when no frame is selected or the selected frame is the root.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetFrameParentName()
		{
			bool flag = this.CurrentFrame == null || this.CurrentFrame.GetParent() == null;
			string result;
			if (flag)
			{
				result = "";
			}
			else
			{
				result = this.CurrentFrame.GetParent().GetFullPath();
			}
			return result;
		}

		/// <summary>
		/// Returns the selected frame's CountChildren result, or 0 when no frame is selected.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetFrameLevel()
		{
			return (this.CurrentFrame == null) ? 0 : this.CurrentFrame.CountChildren();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetFrameData()
		{
			return (this.CurrentFrame == null) ? "" : this.CurrentFrame.GetPrefix();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetFrameOwnerName()
		{
			return (this.CurrentFrame == null) ? "" : this.CurrentFrame.Buffer.ToText();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        public string GetLocation()
        {
            return location;
        }

		/// <summary>
		/// Guards FindFrame, which would fail on a null path. A null path, an empty path, the
		/// table's excluded path, or a parse that built no tree all give false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public bool HasFrame(string path)
        {
            bool flag = path != null && !path.Equals("") && !path.Equals(StringTable.StringLookup.Get(2440)) && this.TopFrame != null && this.FindFrame(path) != null;
            return flag;
        }

		/// <summary>
		/// A leading separator makes the path absolute from TopFrame and is stripped off. Otherwise
		/// the path is relative to CurrentFrame, or to TopFrame when no frame is selected. The rest
		/// is split on the separator and resolved by the node; when the reader has no token, the
		/// base frame itself is returned.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public RouteNode FindFrame(string path)
        {
            bool flag = false;
            if (path.StartsWith(StringTable.StringLookup.Get(19546)))
            {
                flag = true;
                path = StringUtil.SubstringFrom(path, 1);
            }
            RouteNode frame = null;
            if (!flag && this.CurrentFrame != null)
            {
                frame = this.CurrentFrame;
            }
            else
            {
                frame = this.TopFrame;
            }
            TokenReader reader = new TokenReader(path, StringTable.StringLookup.Get(19546));
            if (reader.HasNext() && frame != null)
            {
                frame = frame.ResolveRoute(reader, flag);
            }
            return frame;
        }

		/// <summary>
		/// Works like TryEnterFrame but throws code 207 when the path is not found. A null path, an
		/// empty path and the excluded path are accepted without changing the frame.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EnsureFrame(string path)
		{
			bool flag = path != null && !path.Equals("") && !path.Equals(StringTable.StringLookup.Get(2440));
			if (flag)
			{
				bool flag2 = !this.TryEnterFrame(path);
				if (flag2)
				{
					throw new ProtocolException(207, StringTable.StringLookup.Get(324664));
				}
			}
		}

        /// <summary>
        /// Selects a frame and points entries and attributes at its lists, so later GetItem and
        /// GetAttribute calls read that frame instead of the last tag. Returns false and changes
        /// nothing when the path is not found; throws code 210 if no tree has been built.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TryEnterFrame(string path)
        {
            bool flag = path != null && !path.Equals("") && !path.Equals(StringTable.StringLookup.Get(2440));
            bool result;
            if (flag)
            {
                bool flag2 = this.TopFrame == null;
                if (flag2)
                {
                    throw new ProtocolException(210, StringTable.StringLookup.Get(324696));
                }
                RouteNode frame = this.FindFrame(path);
                bool flag3 = frame != null;
                if (flag3)
                {
                    this.CurrentFrame = frame;
                    this.entries = this.CurrentFrame.Rules;
                    this.attributes = this.CurrentFrame.Parameters;
                    bool flag4 = this.expandEntities;
                    if (flag4)
                    {
                        path = frame.BuildPathChain();
                    }
                    this.location = path;
                }
                result = (frame != null);
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Tab, newline, form feed, carriage return and space, plus any characters added through
        /// AppendWhitespaceChars.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsWhitespace(char a)
        {
            bool result;
            switch (a)
            {
                case '\t':
                case '\n':
                case '\f':
                case '\r':
                case ' ':
                    result = true;
                    break;

                default:
                    result = (this.whitespaceChars.IndexOf(a) != -1);
                    break;
            }
            return result;
        }

        /// <summary>
        /// ASCII letters and digits, '.', '-', '_', ':' and any extra name characters; non-ASCII
        /// letters count only if they were added.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsNameChar(char a)
        {
            return (a >= 'A' && a <= 'Z') || (a >= 'a' && a <= 'z') || (a >= '0' && a <= '9') || a == '.' || a == '-' || a == '_' || a == ':' || this.extraNameChars.IndexOf(a) != -1;
        }

        /// <summary>
        /// Stricter than IsNameChar: only ASCII letters, '_' and ':'. Extra name characters are not
        /// accepted here, so '&lt;1' or '&lt;-' is kept as literal text by state 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsNameStartChar(char a)
        {
            return (a >= 'A' && a <= 'Z') || (a >= 'a' && a <= 'z') || a == '_' || a == ':';
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsValidName(TextBuffer a)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppendText(char a)
        {
            textBuffer.Append(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppendText(string a)
        {
            textBuffer.Append(a);
        }

		/// <summary>
		/// Delivers textBuffer according to mode and, except in mode 3, empties it. Mode 0 sends
		/// everything as characters, 1 sends everything as ignorable whitespace, 2 splits off
		/// trailing whitespace, and 3 delivers the text before trailing whitespace and keeps that
		/// whitespace. An empty buffer sends nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FlushText(int mode)
		{
            if (textBuffer.GetLength() != 0)
			{
				string text;
				int end;
				switch (mode)
				{
                case 0:
                    text = textBuffer.ToText();
                    EmitCharacters(text);
                    // In document mode, text is also appended to the innermost open element's
                    // buffer, which GetFrameOwnerName later returns for a selected frame.
                    if (parsingDocument && TopFrame != null)
                    {
                        TopFrame.Buffer.Append(text);
                    }
                    break;

                case 1:
                    EmitIgnorableWhitespace(textBuffer.ToText());
                    break;

                // Example: buffer 'hi \n' emits 'hi' as characters and ' \n' as ignorable
                // whitespace. With keepWhitespace, all of 'hi \n' is sent as characters and
                // nothing is ignorable.
                case 2:
					end = textBuffer.GetLength();
					while (end > 0 && IsWhitespace(StringUtil.CharAt(textBuffer, end - 1)))
					{
						end--;
					}
					if (keepWhitespace)
					{
						end = textBuffer.GetLength();
					}
					if (end > 0)
					{
						text = StringUtil.BuilderSubstring(textBuffer, 0, end);
						EmitCharacters(text);
						if (parsingDocument && TopFrame != null)
						{
							TopFrame.Buffer.Append(text);
						}
					}
					if (end < textBuffer.GetLength())
					{
						EmitIgnorableWhitespace(StringUtil.BuilderTailFrom(textBuffer, end));
					}
					break;

				// Example: buffer 'ab  \n' emits 'ab' and leaves '  \n' in a new buffer, so a
				// line's trailing whitespace is carried forward in front of the next text.
				case 3:
					end = textBuffer.GetLength();
					while (end > 0 && IsWhitespace(StringUtil.CharAt(textBuffer, end - 1)))
					{
						end--;
					}
					if (end > 0)
					{
						text = StringUtil.BuilderSubstring(textBuffer, 0, end);
						EmitCharacters(text);
						if (parsingDocument && TopFrame != null)
						{
							TopFrame.Buffer.Append(text);
						}
					}
					// Returning here skips the final truncate, which would otherwise discard the
					// whitespace kept for later.
					textBuffer = new TextBuffer(StringUtil.BuilderTailFrom(textBuffer, end));
					return;
				}
				textBuffer.Truncate(0);
			}
		}

		/// <summary>
		/// Turns the entity name in entityBuffer into text in entityValue, offers it to the
		/// handler, then clears the name. Pending text is flushed first so the entity event comes
		/// after the text in front of it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ResolveEntity(char terminator)
		{
			this.FlushText(0);
			this.entityValue.Truncate(0);
			string text = this.entityBuffer.ToText();
			// Names are resolved only in document mode. Five fixed names from the string table map
			// to fixed replacements, and a name starting with a table prefix is read as a decimal
			// code after its first character.
			bool flag = this.parsingDocument;
			if (flag)
			{
				bool flag2 = text.Equals(StringTable.StringLookup.Get(320786));
				if (flag2)
				{
					this.entityValue.Append(StringTable.StringLookup.Get(19518));
				}
				else
				{
					bool flag3 = text.Equals(StringTable.StringLookup.Get(320794));
					if (flag3)
					{
						this.entityValue.Append(StringTable.StringLookup.Get(19524));
					}
					else
					{
						bool flag4 = text.Equals(StringTable.StringLookup.Get(320802));
						if (flag4)
						{
							this.entityValue.Append(StringTable.StringLookup.Get(19504));
						}
						else
						{
							bool flag5 = text.Equals(StringTable.StringLookup.Get(328908));
							if (flag5)
							{
								this.entityValue.Append(StringTable.StringLookup.Get(19320));
							}
							else
							{
								bool flag6 = text.Equals(StringTable.StringLookup.Get(320824));
								if (flag6)
								{
									this.entityValue.Append(StringTable.StringLookup.Get(19306));
								}
								else
								{
									bool flag7 = text.StartsWith(StringTable.StringLookup.Get(19374));
									if (flag7)
									{
										try
										{
											// For example, a tail of 65 gives the single character
											// 'A'. A tail that does not parse leaves entityValue
											// empty, so the name falls through to the literal form
											// below.
											char value = (char)int.Parse(StringUtil.SubstringFrom(text, 1));
											this.entityValue.Append(value);
										}
										catch (Exception)
										{
										}
									}
								}
							}
						}
					}
				}
			}
			// Unresolved names are put back as written: '&', the name, and ';' only if that was
			// the terminator. For example '&foo;' stays '&foo;', while '&foo ' gives '&foo' and
			// the caller processes the space again.
			bool flag8 = this.entityValue.GetLength() == 0;
			if (flag8)
			{
				this.entityValue.Append('&');
				this.entityValue.Append(text);
				bool flag9 = terminator == ';';
				if (flag9)
				{
					this.entityValue.Append(terminator);
				}
			}
			// The handler may replace entityValue here; callers append whatever text it holds
			// after this call.
			this.EmitEntity(text, this.entityValue);
			this.entityBuffer.Truncate(0);
		}

		/// <summary>
		/// Called when a tag name ends. It flushes text, moves the name out of tokenBuffer and
		/// opens a namespace scope before any attributes are read, so declarations in this tag land
		/// in the element's own scope.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BeginElement()
		{
			this.FlushText(0);
			this.elementName = this.tokenBuffer.ToText();
			this.tokenBuffer.Truncate(0);
			this.attributeName = "";
			this.PushNamespaceScope();
			bool flag = this.validateStructure;
			if (flag)
			{
				this.nameStack.Append(this.elementName);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EndAttributeName()
		{
			this.attributeName = this.tokenBuffer.ToText();
			this.tokenBuffer.Truncate(0);
		}

		/// <summary>
		/// Finishes one attribute from attributeName and the value in tokenBuffer. With
		/// validateStructure, names starting with a table prefix are namespace declarations; every
		/// other attribute becomes an EntryRecord in entries.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EndAttribute()
		{
			bool flag = this.validateStructure && this.attributeName.StartsWith(StringTable.StringLookup.Get(296894));
			if (flag)
			{
				string text = "";
				// The declared prefix is the part after the separator; with no separator it stays
				// empty, which declares the unprefixed namespace.
				int num = this.attributeName.IndexOf(StringTable.StringLookup.Get(1324));
				bool flag2 = num > 0;
				if (flag2)
				{
					text = StringUtil.SubstringFrom(this.attributeName, num + 1);
				}
				string text2 = this.tokenBuffer.ToText();
				NamespaceDeclaration label = new NamespaceDeclaration(text2, text);
				bool flag3 = text.Equals(StringTable.StringLookup.Get(296894));
				if (flag3)
				{
					this.currentNamespace = label;
				}
				bool flag4 = this.collectAttributes;
				if (flag4)
				{
					this.attributes.Add(label);
				}
				// The declaration goes into the innermost scope (the one BeginElement pushed) and
				// the handler is told of the new prefix mapping; EndElement later ends that
				// mapping.
				this.DeclareNamespace(label);
				this.StartPrefixMapping(text, text2);
			}
            else
            {
                RouteSettings symbol = null;
                // An unresolvable prefix makes ResolveAttributeName throw when bit 1 of flags is
                // clear. The exception is caught here, and the attribute is kept under its raw
                // name.
                try
                {
                    symbol = this.ResolveAttributeName(this.attributeName);
                }
                catch (ProtocolException)
                {
                    symbol = new RouteSettings(this.attributeName);
                }
                this.AddEntry(symbol.Name, symbol.Root, symbol.Prefix, this.tokenBuffer.ToText());
            }
			// Both are cleared so the next attribute starts empty.
			this.attributeName = "";
			this.tokenBuffer.Truncate(0);
		}

		/// <summary>
		/// Handles '/&gt;' as a start event followed at once by an end event. The name is copied
		/// back into tokenBuffer because EndElement reads the element name from there.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EmitEmptyElement()
		{
			this.tokenBuffer.Truncate(0);
			this.tokenBuffer.Append(this.elementName);
			this.StartElement(true);
			this.EndElement(true);
		}

		/// <summary>
		/// Reports a start tag. While entries still hold this tag's attributes, the handler can
		/// read them through the GetItem methods; afterwards the list is given to the new RouteNode
		/// and replaced by an empty one.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        private void StartElement(bool selfClosing)
        {
            RouteSettings symbol = null;
            if (validateStructure)
            {
                // Namespace resolution happens only with validateStructure; otherwise the name is
                // used as it is, with no namespace.
                symbol = ResolveElementName(elementName);
            }
            else
            {
                symbol = new RouteSettings(elementName);
            }
            if (StringUtil.EqualsIgnoreCase(elementName, StringTable.StringLookup.Get(357548)))
            {
                rawTextMode = true;
            }
            EmitStartElement(symbol.Root, symbol.Name, elementName, selfClosing);
            if (parsingDocument)
            {
                // The new node's parent is the previous TopFrame. It records the tag's '<' offset
                // and the count just past its '>', which the frame text getters use.
                TopFrame = new RouteNode(TopFrame, symbol, entries, attributes, tagStart, charCount);
            }
            entries = new ExtendedArrayList();
            elementName = "";
        }

		/// <summary>
		/// Reports an end tag named by tokenBuffer, closes the frame, checks nesting and ends the
		/// element's namespace scope. The prefix mappings must be read before PopNamespaceScope
		/// discards the scope.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EndElement(bool selfClosing)
		{
			this.FlushText(0);
			string text = this.tokenBuffer.ToText();
			RouteSettings symbol = null;
			if (this.validateStructure)
			{
				symbol = this.ResolveElementName(text);
			}
			else
			{
				symbol = new RouteSettings(text);
			}
			bool flag = this.rawTextMode && StringUtil.EqualsIgnoreCase(text, StringTable.StringLookup.Get(357548));
			if (flag)
			{
				this.rawTextMode = false;
			}
			this.EmitEndElement(symbol.Root, symbol.Name, text, selfClosing);
			bool flag2 = this.parsingDocument && this.TopFrame != null;
			if (flag2)
			{
				// Ordinal gets the count just past this closing '>'. Priority gets this end tag's
				// '<' offset, or Weight for '/>', so the inner text comes out empty.
				this.TopFrame.Ordinal = this.charCount;
				bool flag3 = selfClosing;
				if (flag3)
				{
					this.TopFrame.Priority = this.TopFrame.Weight;
				}
				else
				{
					this.TopFrame.Priority = this.tagStart;
				}
				// The finished node is attached to its parent and the parent becomes TopFrame. The
				// root has no parent, so it stays TopFrame once it is closed.
				bool flag4 = this.TopFrame.GetParent() != null;
				if (flag4)
				{
					this.TopFrame.GetParent().AddChild(this.TopFrame);
					this.TopFrame = this.TopFrame.GetParent();
				}
			}
			bool flag5 = this.validateStructure;
			if (flag5)
			{
				// An end tag must match the most recently opened name exactly; for example
				// '<a><b></a>' throws code 201 with the name 'a'.
				bool flag6 = this.nameStack.IsEmpty() || !text.Equals(this.nameStack.PeekLast());
				if (flag6)
				{
					throw new ProtocolException(201, StringTable.StringLookup.Get(357564) + text);
				}
				this.nameStack.ResizeTo(this.nameStack.GetCount() - 1);
				ExtendedArrayList scope = (ExtendedArrayList)this.childStack.ReadAt(this.childStack.GetCount() - 1);
				bool flag7 = scope != null;
				if (flag7)
				{
					for (int i = 0; i < scope.GetCount(); i++)
					{
						NamespaceDeclaration label = (NamespaceDeclaration)scope.ReadAt(i);
						this.EndPrefixMapping(label.GetPrefix());
					}
				}
			}
			this.PopNamespaceScope();
			// After the pop, the namespace in effect is whatever the empty prefix resolves to in
			// the remaining scopes, which may be null.
			this.currentNamespace = this.FindNamespace("");
			this.tokenBuffer.Truncate(0);
		}

		/// <summary>
		/// Called at the second '-' of the closing '--', before the '&gt;' is seen; the comment
		/// text excludes the dashes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EndComment()
		{
			this.FlushText(0);
			this.EmitComment(this.tokenBuffer.ToText());
			this.tokenBuffer.Truncate(0);
		}

		/// <summary>
		/// Splits the instruction at the first table separator and reads name and value pairs from
		/// the rest with attributePattern. The pairs are stored in entries for the handler's PI
		/// event and cleared right after it. One name, matched case-insensitively, also changes the
		/// charset.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EndProcessingInstruction()
		{
			this.FlushText(0);
			string text = this.tokenBuffer.ToText();
			int num = text.IndexOf(StringTable.StringLookup.Get(6374));
			bool flag = num > -1;
			if (flag)
			{
				string text2 = StringUtil.SubstringFrom(text, num + 1);
				MatchEnumerator match = attributePattern.MatchInput(text2);
				bool flag2 = match.IsMatched();
				if (flag2)
				{
					// A do-while loop, because the first match is already current when IsMatched
					// succeeds; MoveNext then advances to each further pair.
					do
					{
						string text3 = match.GetGroupValue(1);
						string s = match.GetGroupValue(3);
						bool flag3 = StringUtil.EqualsIgnoreCase(text3, StringTable.StringLookup.Get(285190));
						if (flag3)
						{
							this.SetCharset(s);
						}
						this.entries.Add(new EntryRecord(text3, "", "", s));
					}
					while (match.MoveNext());
				}
			}
			this.EmitProcessingInstruction(text);
			this.entries.Clear();
			this.tokenBuffer.Truncate(0);
		}

		/// <summary>
		/// Reports the declaration's text without the leading '&lt;!' and without the closing
		/// '&gt;'.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EndDeclaration()
		{
			this.FlushText(0);
			this.EmitMeta(this.tokenBuffer.ToText());
			this.tokenBuffer.Truncate(0);
		}

		/// <summary>
		/// Reports a bracketed section with its trimmed identifier and its body. For one
		/// identifier, compared without trimming, the body is also added to the innermost open
		/// element's text in document mode.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EndSpecialSection()
		{
			this.EmitSpecialSection(this.tokenBuffer.ToText().Trim(), this.textBuffer.ToText());
			bool flag = this.parsingDocument && this.tokenBuffer.ToText().Equals(StringTable.StringLookup.Get(357616)) && this.TopFrame != null;
			if (flag)
			{
				this.TopFrame.Buffer.Append(this.textBuffer);
			}
			this.tokenBuffer.Truncate(0);
			this.textBuffer.Truncate(0);
		}

		/// <summary>
		/// Returns a cached symbol when its stored namespace still matches the current scopes;
		/// otherwise it builds or fetches the variant keyed by the current namespace. For an
		/// uncached 'a:b' the prefix is 'a' and the local name 'b'; for 'b' the prefix is empty and
		/// the unprefixed namespace is looked up.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private RouteSettings ResolveElementName(string name)
		{
			RouteSettings symbol = this.LookupSymbol(name);
			bool flag = symbol != null;
			if (flag)
			{
				string text = this.ResolveElementNamespace(symbol.Prefix);
				bool flag2 = text != symbol.Root;
				if (flag2)
				{
					symbol = this.CreateSymbol(name, symbol.Prefix, symbol.Name, text);
				}
			}
			else
			{
				string text2 = name;
				int num = text2.IndexOf(':');
				// With no colon, IndexOf gives -1, so SubstringFrom(name, 0) keeps the whole name;
				// a leading colon gives an empty prefix and drops the colon from the local name.
				string text3 = StringUtil.SubstringFrom(text2, num + 1);
				string q = "";
				bool flag3 = num > 0;
				if (flag3)
				{
					q = StringUtil.SubstringRange(text2, 0, num);
				}
				string q2 = this.ResolveElementNamespace(q);
				symbol = this.CreateSymbol(name, q, text3, q2);
			}
			return symbol;
		}

		/// <summary>
		/// An empty prefix is looked up too, so an unprefixed element takes the nearest unprefixed
		/// declaration. If nothing matches, code 202 is thrown unless bit 2 of flags is set; in
		/// that case it is reported as a warning and the namespace is empty.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string ResolveElementNamespace(string prefix)
		{
			NamespaceDeclaration label = this.FindNamespace(prefix);
			bool flag = label == null;
			string result;
			if (flag)
			{
				ProtocolException error = new ProtocolException(202, StringTable.StringLookup.Get(357630));
				bool flag2 = !this.IsDefaultNsFlagSet();
				if (flag2)
				{
					throw error;
				}
				this.ReportWarning(error);
				result = "";
			}
			else
			{
				result = label.GetLocalName();
			}
			return result;
		}

		/// <summary>
		/// Unlike elements, an unprefixed attribute never takes a namespace. An unknown prefix
		/// throws code 203 unless bit 1 of flags is set, in which case it becomes a warning and an
		/// empty namespace.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string ResolveAttributeNamespace(string prefix)
		{
			bool flag = prefix != null && prefix.Length != 0;
			string result;
			if (flag)
			{
				NamespaceDeclaration label = this.FindNamespace(prefix);
				bool flag2 = label == null;
				if (flag2)
				{
					ProtocolException error = new ProtocolException(203, StringTable.StringLookup.Get(357726));
					bool flag3 = !this.IsPrefixFlagSet();
					if (flag3)
					{
						throw error;
					}
					this.ReportWarning(error);
					result = "";
				}
				else
				{
					result = label.GetLocalName();
				}
			}
			else
			{
				result = "";
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private RouteSettings LookupSymbol(string name)
        {
            return (RouteSettings)NetworkHelpers.GetValue(this.symbolTable, name);
        }

        /// <summary>
        /// Finds or creates the symbol for a name in a namespace. The key is the qualified name
        /// alone, or qualified name, separator and namespace when the namespace is non-empty. A new
        /// namespaced symbol is also stored under the bare qualified name, replacing any earlier
        /// entry there, so the next LookupSymbol of that name finds it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal RouteSettings CreateSymbol(string qualifiedName, string prefix, string localName, string namespaceUri)
        {
            string text = qualifiedName;
            if (namespaceUri != null && namespaceUri.Length > 0)
            {
                text = text + StringTable.StringLookup.Get(1324) + namespaceUri;
            }
            RouteSettings symbol = (RouteSettings)NetworkHelpers.GetValue(symbolTable, text);
            if (symbol == null)
            {
                symbol = new RouteSettings(prefix, localName, namespaceUri, qualifiedName);
                NetworkHelpers.SetValue(symbolTable, text, symbol);
                if (namespaceUri != null && namespaceUri.Length > 0)
                {
                    NetworkHelpers.SetValue(symbolTable, qualifiedName, symbol);
                }
            }
            return symbol;
        }

		/// <summary>
		/// Removes the innermost scope; does nothing when the stack is empty.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PopNamespaceScope()
		{
			bool flag = this.childStack.GetCount() > 0;
			if (flag)
			{
				this.childStack.ResizeTo(this.childStack.GetCount() - 1);
			}
		}

		/// <summary>
		/// Pushes a null slot; DeclareNamespace creates the list only when a declaration actually
		/// occurs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PushNamespaceScope()
		{
			this.childStack.Add(null);
		}

		/// <summary>
		/// Adds to the innermost scope, creating its list on first use. It requires at least one
		/// slot, which BeginElement pushes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DeclareNamespace(NamespaceDeclaration label)
		{
			int index = this.childStack.GetCount() - 1;
			ExtendedArrayList scope = (ExtendedArrayList)this.childStack.ReadAt(index);
			bool flag = scope == null;
			if (flag)
			{
				scope = new ExtendedArrayList();
				this.childStack.SetAt(scope, index);
			}
			scope.Add(label);
		}

		/// <summary>
		/// Searches scopes from innermost to outermost and, within one scope, in declaration order,
		/// so an inner declaration hides an outer one for the same prefix. A null prefix is treated
		/// as empty, and null is returned when nothing matches.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        private NamespaceDeclaration FindNamespace(string prefix)
        {
            string text = (prefix != null) ? prefix : "";
            for (int i = this.childStack.GetCount() - 1; i >= 0; i--)
            {
                ExtendedArrayList scope = (ExtendedArrayList)this.childStack.ReadAt(i);
                if (scope != null)
                {
                    for (int j = 0; j < scope.GetCount(); j++)
                    {
                        NamespaceDeclaration label = (NamespaceDeclaration)scope.ReadAt(j);
                        if (text.Equals(label.GetPrefix()))
                        {
                            return label;
                        }
                    }
                }
            }
            return null;
        }

		/// <summary>
		/// Mirrors ResolveElementName with attribute rules. A colon only splits the name when it
		/// comes after the first character, so ':x' keeps ':x' whole as the local name with an
		/// empty prefix.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        private RouteSettings ResolveAttributeName(string name)
        {
            RouteSettings symbol = this.LookupSymbol(name);
            if (symbol != null)
            {
                string text = this.ResolveAttributeNamespace(symbol.Prefix);
                bool flag = text != symbol.Root;
                if (flag)
                {
                    symbol = this.CreateSymbol(name, symbol.Prefix, symbol.Name, text);
                }
            }
            else
            {
                string text2 = name;
                string text3 = "";
                int num = name.IndexOf(':');
                bool flag2 = num > 0;
                if (flag2)
                {
                    text3 = StringUtil.SubstringRange(name, 0, num);
                    text2 = StringUtil.SubstringFrom(name, num + 1);
                }
                string text4 = this.ResolveAttributeNamespace(text3);
                symbol = this.CreateSymbol(name, text3, text2, text4);
            }
            return symbol;
        }

		/// <summary>
		/// Single entry point for every input character: capture first, count second, then scan, so
		/// offsets taken during ProcessChar already include this character. Overrides must keep
		/// this order for frame offsets to line up with the capture.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void AppendChar(char c)
        {
            if (this.captureBuffer != null)
            {
                this.captureBuffer.Append(c);
            }
            this.charCount++;
            this.ProcessChar(c);
        }

		/// <summary>
		/// Advances the state machine by one character. Some branches change state and call
		/// ProcessChar again with the same character so the new state handles it; those branches
		/// return afterwards because the inner call has already updated the lookback characters.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ProcessChar(char a)
		{
			switch (this.state)
			{
			case 0:
				this.ProcessTextChar(a);
				break;

			// Reading a tag name. A false result means the character was already run again as text
			// and recorded.
			case 1:
				if (!this.ProcessTagNameChar(a))
				{
					return;
				}
				break;

			// First character after '<'. Anything that cannot begin a name, end tag, instruction
			// or declaration turns the '<' back into text, so 'a < b' yields the text 'a < b'.
			case 2:
				// charCount already counts this character, so minus 2 is the 0-based offset of the
				// '<'. For 'ab<c', processing 'c' gives 4 - 2 = 2.
				this.tagStart = this.charCount - 2;
				bool flag15 = this.IsNameStartChar(a) || a == '/' || a == '?' || a == '!';
				if (!flag15)
				{
					this.AppendText('<');
					this.state = 0;
					this.ProcessChar(a);
					return;
				}
				this.state = 1;
				if (!this.ProcessTagNameChar(a))
				{
					return;
				}
				break;

			// Inside a start tag between attributes: whitespace and '/' are skipped, '>' ends the
			// tag (as an empty element if the previous character was '/'), and anything else
			// starts an attribute name.
			case 3:
				bool flag19 = this.IsWhitespace(a) || a == '/';
				if (!flag19)
				{
					bool flag20 = a == '>';
					if (flag20)
					{
						bool flag21 = this.previousChar == '/';
						if (flag21)
						{
							this.EmitEmptyElement();
						}
						else
						{
							this.StartElement(regularElementFlag);
						}
						this.state = 8;
					}
					else
					{
						this.tokenBuffer.Append(a);
						this.state = 4;
					}
				}
				break;

			// Reading an attribute name. Whitespace waits for a possible '=', '=' expects a value,
			// and '>' or '/' ends an attribute that has no value.
			case 4:
				bool flag23 = this.IsWhitespace(a) || a == '>' || a == '=' || a == '/';
				if (flag23)
				{
					this.EndAttributeName();
					bool flag24 = this.IsWhitespace(a);
					if (flag24)
					{
						this.state = 5;
					}
					else
					{
						bool flag25 = a != '=';
						if (flag25)
						{
							this.EndAttribute();
						}
						bool flag26 = a == '>';
						if (flag26)
						{
							bool flag27 = this.previousChar == '/';
							if (flag27)
							{
								this.EmitEmptyElement();
							}
							else
							{
								this.StartElement(regularElementFlag);
							}
							this.state = 8;
						}
						else
						{
							this.state = ((a == '=') ? 6 : 5);
						}
					}
				}
				else
				{
					this.tokenBuffer.Append(a);
				}
				break;

			// After an attribute name and whitespace: '=' expects a value, '>' ends the tag, and
			// any other character ends the previous attribute without a value and starts a new
			// name.
			case 5:
				bool flag28 = this.IsWhitespace(a);
				if (!flag28)
				{
					char c = a;
					// The unsigned subtraction folds three cases: 0 is '=', 1 is '>', and
					// everything else is above 1, including characters below '=', which wrap to
					// large values.
					uint num = (uint)(c - '=');
					if (num > 1u)
					{
						this.EndAttribute();
						this.tokenBuffer.Append(a);
						this.state = 4;
					}
					else
					{
						if (num != 0u)
						{
							this.EndAttribute();
							bool flag29 = this.previousChar == '/';
							if (flag29)
							{
								this.EmitEmptyElement();
							}
							else
							{
								this.StartElement(regularElementFlag);
							}
							this.state = 8;
						}
						else
						{
							this.state = 6;
						}
					}
				}
				break;

			// After '=': a quote selects a quoted value, '&' starts an entity inside an unquoted
			// value, and '>' with no value is an error (code 204) under validateStructure or an
			// empty value otherwise.
			case 6:
				bool flag30 = this.IsWhitespace(a);
				if (!flag30)
				{
					bool flag31 = a == '"';
					if (flag31)
					{
						this.state = 12;
					}
					else
					{
						char c2 = a;
						if (c2 == '\'')
						{
							this.state = 11;
						}
						else if (c2 != '&')
						{
							if (c2 != '>')
							{
								this.tokenBuffer.Append(a);
								this.state = 7;
							}
							else
							{
								bool flag32 = this.validateStructure;
								if (flag32)
								{
									throw new ProtocolException(204, StringTable.StringLookup.Get(358012));
								}
								this.EndAttribute();
								bool flag33 = this.previousChar == '/';
								if (flag33)
								{
									this.EmitEmptyElement();
								}
								else
								{
									this.StartElement(regularElementFlag);
								}
								this.state = 8;
							}
						}
						else
						{
							this.entityBuffer.Truncate(0);
							this.state = 15;
						}
					}
				}
				break;

			// Unquoted value, ended by whitespace or '>'.
			case 7:
				bool flag34 = a == '&';
				if (flag34)
				{
					this.entityBuffer.Truncate(0);
					this.state = 15;
				}
				else
				{
					bool flag35 = this.IsWhitespace(a) || a == '>';
					if (flag35)
					{
						// A value directly followed by '/>' must not keep the '/'; for example
						// 'x=1/>' gives the value 1 and an empty element.
						bool flag36 = a == '>' && this.previousChar == '/';
						if (flag36)
						{
							this.tokenBuffer.Truncate(this.tokenBuffer.GetLength() - 1);
						}
						this.EndAttribute();
						bool flag37 = a == '>';
						if (flag37)
						{
							bool flag38 = this.previousChar == '/';
							if (flag38)
							{
								this.EmitEmptyElement();
							}
							else
							{
								this.StartElement(regularElementFlag);
							}
							this.state = 8;
						}
						else
						{
							this.state = 3;
						}
					}
					else
					{
						this.tokenBuffer.Append(a);
					}
				}
				break;

			// After a tag, whitespace is held back. It is sent as ignorable when the next
			// non-whitespace character starts another tag or when keepWhitespace is off; with
			// keepWhitespace on and text following, it stays and becomes the start of that text.
			case 8:
				bool flagWhitespace = this.IsWhitespace(a);
				if (flagWhitespace)
				{
					this.AppendText(a);
				}
				else
				{
					bool flagFlush = a == '<' || !this.keepWhitespace;
					if (flagFlush)
					{
						this.FlushText(1);
					}
					this.state = 0;
					this.ProcessTextChar(a);
				}
				break;

			case 9:
				break;

			case 10:
				break;

			// Single-quoted value. '&' starts an entity that returns here, and the closing quote
			// ends the attribute.
			case 11:
				char c3 = a;
				if (c3 != '&')
				{
					if (c3 != '\'')
					{
						this.tokenBuffer.Append(a);
					}
					else
					{
						this.EndAttribute();
						this.state = 3;
					}
				}
				else
				{
					this.entityBuffer.Truncate(0);
					this.state = 16;
				}
				break;

			// Double-quoted value, handled the same way as the single-quoted one.
			case 12:
				char c4 = a;
				switch (c4)
				{
				case '&':
					this.entityBuffer.Truncate(0);
					this.state = 17;
					break;

				default:
					this.tokenBuffer.Append(a);
					break;

				case '"':
					this.EndAttribute();
					this.state = 3;
					break;
				}
				break;

			// End tag name after '</'. If the first character cannot begin a name, a table string
			// is added to the text and the character is processed as text. A later non-name
			// character moves to state 29, which handles that character.
			case 13:
				bool flag39 = this.previousChar == '/' && !this.IsNameStartChar(a);
				if (flag39)
				{
					this.AppendText(StringTable.StringLookup.Get(296986));
					this.state = 0;
					this.ProcessChar(a);
				}
				else
				{
					bool flag40 = this.IsNameChar(a);
					if (flag40)
					{
						this.tokenBuffer.Append(a);
					}
					else
					{
						this.state = 29;
						this.ProcessChar(a);
					}
				}
				break;

			// Entity in text. Name characters and '#' accumulate; any other character ends the
			// name, the resolved text joins the text buffer, and the character is processed again
			// unless it was the ';' terminator.
			case 14:
				bool flag41 = this.IsNameChar(a) || a == '#';
				if (flag41)
				{
					this.entityBuffer.Append(a);
				}
				else
				{
					this.ResolveEntity(a);
					this.AppendText(this.entityValue.ToText());
					this.state = 0;
					bool flag42 = a != ';';
					if (flag42)
					{
						this.ProcessChar(a);
						return;
					}
				}
				break;

			// States 15, 16 and 17 do the same as state 14 for unquoted, single-quoted and
			// double-quoted attribute values, appending to the value and returning to states 7, 11
			// and 12.
			case 15:
				bool flag43 = this.IsNameChar(a) || a == '#';
				if (flag43)
				{
					this.entityBuffer.Append(a);
				}
				else
				{
					this.ResolveEntity(a);
					this.tokenBuffer.Append(this.entityValue.ToText());
					this.state = 7;
					bool flag44 = a != ';';
					if (flag44)
					{
						this.ProcessChar(a);
						return;
					}
				}
				break;

			case 16:
				bool flag45 = this.IsNameChar(a) || a == '#';
				if (flag45)
				{
					this.entityBuffer.Append(a);
				}
				else
				{
					this.ResolveEntity(a);
					this.tokenBuffer.Append(this.entityValue.ToText());
					this.state = 11;
					bool flag46 = a != ';';
					if (flag46)
					{
						this.ProcessChar(a);
						return;
					}
				}
				break;

			case 17:
				bool flag47 = this.IsNameChar(a) || a == '#';
				if (flag47)
				{
					this.entityBuffer.Append(a);
				}
				else
				{
					this.ResolveEntity(a);
					this.tokenBuffer.Append(this.entityValue.ToText());
					this.state = 12;
					bool flag48 = a != ';';
					if (flag48)
					{
						this.ProcessChar(a);
						return;
					}
				}
				break;

			// Extra characters after an end tag name: an error (code 204) under validateStructure,
			// otherwise skipped up to '>'.
			case 18:
				bool flag49 = this.validateStructure;
				if (flag49)
				{
					throw new ProtocolException(204, StringTable.StringLookup.Get(358012));
				}
				bool flag50 = a == '>';
				if (flag50)
				{
					this.state = 0;
				}
				break;

			// After '<!-': a second '-' begins a comment body, and anything else is read as a
			// declaration that starts with '-'.
			case 19:
				bool flag51 = a == '-';
				if (flag51)
				{
					this.tokenBuffer.Truncate(0);
					this.state = 20;
				}
				else
				{
					this.state = 23;
					this.tokenBuffer.Append(a);
				}
				break;

			// Comment body. A '-' is held in state 30 until the next character shows whether it
			// begins the closing '--'.
			case 20:
				bool flag52 = a == '-';
				if (flag52)
				{
					this.state = 30;
				}
				else
				{
					this.tokenBuffer.Append(a);
				}
				break;

			// Instruction body up to '?>'. The '?' was already appended, so it is trimmed before
			// the instruction is finished.
			case 21:
				bool flag53 = a == '>' && this.previousChar == '?';
				if (flag53)
				{
					bool flag54 = this.tokenBuffer.GetLength() > 0;
					if (flag54)
					{
						this.tokenBuffer.Truncate(this.tokenBuffer.GetLength() - 1);
					}
					this.EndProcessingInstruction();
					this.state = 8;
				}
				else
				{
					this.tokenBuffer.Append(a);
				}
				break;

			// After '<!': '-' may start a comment, '[' a bracketed section, '>' closes an empty
			// declaration without an event, and anything else begins a declaration.
			case 22:
				bool flag55 = a == '-';
				if (flag55)
				{
					this.state = 19;
					this.tokenBuffer.Append(a);
				}
				else
				{
					bool flag56 = a == '[';
					if (flag56)
					{
						this.state = 25;
					}
					else
					{
						bool flag57 = a == '>';
						if (flag57)
						{
							this.state = 8;
						}
						else
						{
							this.state = 23;
							this.tokenBuffer.Append(a);
						}
					}
				}
				break;

			// Declaration body. Quotes and '[' switch to states 27, 26 and 28, which return here
			// at the matching closer, so a '>' inside quotes or brackets does not end the
			// declaration.
			case 23:
				bool flag58 = a == '>';
				if (flag58)
				{
					this.state = 8;
					this.EndDeclaration();
				}
				else
				{
					bool flag59 = a == '[';
					if (flag59)
					{
						this.state = 28;
					}
					else
					{
						bool flag60 = a == '"';
						if (flag60)
						{
							this.state = 27;
						}
						else
						{
							bool flag61 = a == '\'';
							if (flag61)
							{
								this.state = 26;
							}
						}
					}
					this.tokenBuffer.Append(a);
				}
				break;

			// Bracketed section body in textBuffer, ended by ']]>'; the two ']' already appended
			// are removed. textBuffer was flushed at '!', so it holds only the body.
			case 24:
				bool flag62 = a == '>' && this.previousChar == ']';
				if (flag62)
				{
					bool flag63 = this.secondPreviousChar == ']';
					if (flag63)
					{
						this.textBuffer.Truncate(this.textBuffer.GetLength() - 2);
						this.EndSpecialSection();
						this.state = 0;
					}
					else
					{
						this.textBuffer.Append(a);
					}
				}
				else
				{
					this.textBuffer.Append(a);
				}
				break;

			// Section identifier after '<![', up to the second '['. A ']>' before that point ends
			// the section with only the identifier, minus its ']'.
			case 25:
				bool flag64 = a == '[';
				if (flag64)
				{
					this.state = 24;
				}
				else
				{
					bool flag65 = a == '>' && this.previousChar == ']';
					if (flag65)
					{
						this.tokenBuffer.Truncate(this.tokenBuffer.GetLength() - 1);
						this.EndSpecialSection();
						this.state = 0;
					}
					else
					{
						this.tokenBuffer.Append(a);
					}
				}
				break;

			case 26:
				bool flag66 = a == '\'';
				if (flag66)
				{
					this.state = 23;
				}
				this.tokenBuffer.Append(a);
				break;

			case 27:
				bool flag67 = a == '"';
				if (flag67)
				{
					this.state = 23;
				}
				this.tokenBuffer.Append(a);
				break;

			case 28:
				bool flag68 = a == ']';
				if (flag68)
				{
					this.state = 23;
				}
				this.tokenBuffer.Append(a);
				break;

			// After an end tag name, whitespace is skipped and the element is then ended; '>'
			// returns to state 8, and anything else goes to state 18.
			case 29:
				bool flag69 = this.IsWhitespace(a);
				if (!flag69)
				{
					bool flag70 = !this.IsValidName(this.tokenBuffer);
					if (flag70)
					{
						this.AppendText(StringTable.StringLookup.Get(296986));
						this.AppendText(this.tokenBuffer.ToText());
						this.state = 0;
						this.ProcessChar(a);
						return;
					}
					this.EndElement(regularElementFlag);
					this.state = ((a == '>') ? 8 : 18);
				}
				break;

			// A '-' was held. A second '-' ends the comment; otherwise the held '-' and this
			// character both join the comment body, so a single '-' inside a comment is kept.
			case 30:
				bool flag71 = a == '-';
				if (flag71)
				{
					this.EndComment();
					this.state = 31;
				}
				else
				{
					this.tokenBuffer.Append(this.previousChar);
					this.tokenBuffer.Append(a);
					this.state = 20;
				}
				break;

			// After a comment's '--', only '>' is valid; anything else throws code 204. With
			// lenientComments, whitespace is skipped and a further '-' goes to state 19, where
			// another '-' opens a new comment.
			case 31:
				bool flag72 = this.lenientComments;
				if (flag72)
				{
					bool flag73 = a == '-';
					if (flag73)
					{
						this.state = 19;
						break;
					}
					bool flag74 = char.IsWhiteSpace(a);
					if (flag74)
					{
						break;
					}
				}
				bool flag75 = a != '>';
				if (flag75)
				{
					throw new ProtocolException(204, StringTable.StringLookup.Get(357902));
				}
				this.state = 8;
				break;
			}
			// The lookback characters are updated for every character that did not return early,
			// and then the engine gets a chance to process events.
			this.secondPreviousChar = this.previousChar;
			this.previousChar = a;
			((IEngineAccess)this).DoEvents();
		}

		/// <summary>
		/// Text state. '&amp;' starts an entity, '&lt;' flushes pending text with trailing
		/// whitespace split off and starts a tag, and a newline, when normalize is on, delivers the
		/// line so far while keeping its trailing whitespace.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ProcessTextChar(char a)
		{
			switch (a)
			{
			case '\n':
				this.AppendText(a);
				bool flag = this.normalize;
				if (flag)
				{
					this.FlushText(3);
				}
				break;

			case '&':
				this.entityBuffer.Truncate(0);
				this.state = 14;
				break;

			case '<':
				this.FlushText(2);
				this.tokenBuffer.Truncate(0);
				this.state = 2;
				break;

			default:
				this.AppendText(a);
				break;
			}
		}

		/// <summary>
		/// Handles one character of a tag name. Returns false only when the tag was turned back
		/// into text and the character processed again, which tells ProcessChar to stop.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool ProcessTagNameChar(char a)
		{
			bool flag7 = this.IsNameChar(a);
			if (flag7)
			{
				this.tokenBuffer.Append(a);
				return true;
			}
			// '!' and '?' flush pending text so comments, declarations and instructions are
			// reported after the text in front of them.
			bool flag8 = a == '!';
			if (flag8)
			{
				this.tokenBuffer.Truncate(0);
				this.FlushText(0);
				this.state = 22;
				return true;
			}
			bool flag9 = a == '?';
			if (flag9)
			{
				this.tokenBuffer.Truncate(0);
				this.FlushText(0);
				this.state = 21;
				return true;
			}
			// '/' counts as an end tag only directly after '<'. Later, as in '<br/', it ends the
			// name, and the tag is read as attributes until '>'.
			bool flag10 = a == '/' && this.previousChar == '<';
			if (flag10)
			{
				this.state = 13;
				return true;
			}
			// In raw text mode a new start tag is not recognised: '<' and the name read so far go
			// back into the text, and this character is processed as text.
			bool flag11 = this.rawTextMode;
			if (flag11)
			{
				this.AppendText('<');
				this.AppendText(this.tokenBuffer.ToText());
				this.state = 0;
				this.ProcessChar(a);
				return false;
			}
			bool flag12 = !this.IsValidName(this.tokenBuffer);
			if (flag12)
			{
				this.AppendText('<');
				this.AppendText(this.tokenBuffer.ToText());
				this.state = 0;
				this.ProcessChar(a);
				return false;
			}
			// The name ends here. '>' closes the tag at once; anything else, such as whitespace or
			// '/', moves on to the attributes.
			this.BeginElement();
			bool flag13 = a == '>';
			if (flag13)
			{
				bool flag14 = this.previousChar == '/';
				if (flag14)
				{
					this.EmitEmptyElement();
				}
				else
				{
					this.StartElement(regularElementFlag);
				}
				this.state = 8;
			}
			else
			{
				this.state = 3;
			}
			return true;
		}

		/// <summary>
		/// Each Emit method is an overridable hook that forwards to the handler when there is one.
		/// Character data is encoded with the current charset before it is passed on.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void EmitCharacters(string text)
        {
            if (handler != null)
            {
                handler.FireCharacters(StringUtil.EncodeText(text, ((IEngineAccess)this).GetCharset()));
            }
        }

		/// <summary>
		/// Called from EndAttribute for each declaration; EndPrefixMapping is called from
		/// EndElement for each declaration in the closing element's scope.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void StartPrefixMapping(string prefix, string uri)
        {
            if (handler != null)
            {
                handler.FireStartPrefixMapping(prefix, uri);
            }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void EndPrefixMapping(string prefix)
        {
            if (handler != null)
            {
                handler.FireEndPrefixMapping(prefix);
            }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void EmitIgnorableWhitespace(string text)
        {
            if (handler != null)
            {
                handler.FireIgnorableWhitespace(text);
            }
        }

		/// <summary>
		/// Passes the replacement in a one-element array so the handler can change it; whatever the
		/// handler leaves in the array replaces the buffer's contents.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void EmitEntity(string entity, TextBuffer value)
		{
			bool flag = handler != null;
			if (flag)
			{
				string[] array = new string[]
				{
					value.ToText()
				};
				handler.FireEvalEntity(entity, array);
				value.Truncate(0);
				value.Append(array[0]);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void EmitStartElement(string namespaceUri, string localName, string qualifiedName, bool isEmpty)
        {
            if (handler != null)
            {
                handler.FireStartElement(namespaceUri, localName, qualifiedName, isEmpty);
            }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void EmitEndElement(string namespaceUri, string localName, string qualifiedName, bool isEmpty)
        {
            if (handler != null)
            {
                handler.FireEndElement(namespaceUri, localName, qualifiedName, isEmpty);
            }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void EmitProcessingInstruction(string text)
        {
            if (handler != null)
            {
                handler.FirePI(text);
            }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void EmitComment(string text)
        {
            if (handler != null)
            {
                handler.FireComment(text);
            }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void EmitSpecialSection(string sectionId, string text)
        {
            if (handler != null)
            {
                handler.FireSpecialSection(sectionId, text);
            }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void EmitMeta(string text)
        {
            if (handler != null)
            {
                handler.FireMeta(text);
            }
        }

		/// <summary>
		/// Errors are forwarded to the handler only; with no handler, nothing happens here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void FireError(int code, string description)
		{
			bool flag = handler != null;
			if (flag)
			{
				handler.FireError(code, description);
			}
		}

		#endregion
	}
}
