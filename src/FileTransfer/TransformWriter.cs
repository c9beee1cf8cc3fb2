/*
 * Builds an outgoing multi-part message from plain text, HTML markup, inline images, linked
 * resources and attachments, then hands it to the SmtpSession base to send. HTML comes in through
 * LoadSource, which either feeds it to the markup scanner or copies it raw into the HTML buffer.
 * When it is fed to the scanner, the scanner's callbacks (the Fire* methods of ContentHandler)
 * rebuild a plain-text copy and an HTML copy and register each referenced image or resource under
 * a generated content id. Reset runs RunTransfer(1), which uses engineLock and activeMode to
 * refuse overlapping transfers, builds the message with WaitBriefly unless it is already built,
 * runs Execute(3) and then deletes any temp file. Settings are read and written by name through
 * ProcessCommand, and transfer events are passed on to the owning IMailComponent.
 */
namespace FileTransfer
{
#region Using directives

using System;
using System.IO;
using System.Runtime.CompilerServices;

#endregion

	#region TransformWriter.cs

	internal sealed class TransformWriter : SmtpSession, ContentHandler
	{
	#region Fields

		/// <summary>
		/// 0 while idle and 1 while RunTransfer(1) is sending; it is read and written only under
		/// engineLock, and a nonzero value makes a second transfer throw.
		/// </summary>
		private	int			activeMode			=	0;
		/// <summary>
		/// Selects the output target in WaitBriefly: true writes the message to a temp file under
		/// outputPath, false builds it in a MemoryBufferStream and appends the result to the
		/// content.
		/// </summary>
		private	bool		writeToFile			=	true;
		/// <summary>
		/// When set, each attachment gets SetTypeSourceName(GetTypeSourceName()) called on it just
		/// before it is placed into the message.
		/// </summary>
		private	bool		autoResolve			=	false;
		/// <summary>
		/// Chooses how LoadSource treats HTML input: true feeds it through the scanner, whose
		/// callbacks fill both text buffers, and false appends the characters unchanged to
		/// htmlText.
		/// </summary>
		private	bool		parseHtml			=	false;
		/// <summary>
		/// Set between the start and end of one particular element so that FireCharacters copies
		/// whitespace into plainText as it is instead of collapsing it.
		/// </summary>
		private	bool		preserveWhitespace	=	false;
		/// <summary>
		/// Set at the end of WaitBriefly so that RunTransfer can skip rebuilding; RunTransfer
		/// clears it in its finally block, so each built message is sent at most once.
		/// </summary>
		private	bool		messageBuilt		=	false;
		/// <summary>
		/// TextEntry items for images referenced by the HTML, added by GetContentId while the HTML
		/// is parsed; each one becomes one message part after the body.
		/// </summary>
		private	ExtendedArrayList	images		=	new ExtendedArrayList();
		private	ExtendedArrayList	resources	=	new ExtendedArrayList();
		/// <summary>
		/// MailRecipient slots grown by AddText or ResizeAttachments; a slot may stay null until
		/// EnsureNode creates it.
		/// </summary>
		private	ExtendedArrayList	attachments	=	new ExtendedArrayList();
		/// <summary>
		/// Temp file of the current build in file mode; RunTransfer deletes it and sets this back
		/// to null after sending.
		/// </summary>
		protected internal	FileHandle	OutputFile	=	null;
		private	TextBuffer	plainText			=	null;
		private	TextBuffer	htmlText			=	null;
		/// <summary>
		/// Raw value of the built multi-part message, appended to the base path by GetCurrentPath;
		/// ResetState8 empties it.
		/// </summary>
		private	string		encodedMessage		=	IEngineAccess.Empty;
		private	string		baseDirectory		=	IEngineAccess.Empty;
		private	string		htmlFile			=	IEngineAccess.Empty;
		private	string		htmlSource			=	IEngineAccess.Empty;
		private	string		outputPath			=	IEngineAccess.Empty;
		/// <summary>
		/// Number given to both body parts (plain and HTML) through SetItemNumber when an HTML body
		/// is built.
		/// </summary>
		private	int			contentEncoding		=	1;
		private	string		contentType			=	"";
		private	StreamWrapper	inputStream		=	null;
		private	MarkupScanner	scanner			=	null;
		private	IMailComponent	owner			=	null;

	#endregion

	#region Methods

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TransformWriter(object component, object settings) : base(component, settings)
		{
			// A component that is not an IMailComponent is still passed to the base, but no events
			// reach it.
			if (component is IMailComponent)
			{
				owner = ((IMailComponent)component);
			}
			plainText = new TextBuffer();
			htmlText = new TextBuffer();
			// The scanner gets this instance as its content handler, so its parse callbacks land
			// in the Fire* methods below.
			scanner = new MarkupScanner(this, settings);
			scanner.Config(StringTable.StringLookup.GetString(320024));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void HandleStateChange(bool disposing)
		{
			// The scanner is disposed before the base tears down its own state.
			if (scanner != null)
			{
				scanner.Dispose();
			}
			base.HandleStateChange(disposing);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void SetListener(object listener)
		{
			if (listener is IMailComponent)
			{
				owner = ((IMailComponent)listener);
			}
			base.SetListener(listener);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Reset()
		{
			// Mode 1 performs a full build-and-send cycle; see RunTransfer.
			RunTransfer(1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CaptureStartTicks()
		{
			// Mode 0 only calls ReportFailure and touches no transfer state.
			RunTransfer(0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string GetCurrentPath()
		{
			// Before a build, or after ResetState8, encodedMessage is empty and this returns the
			// base path unchanged.
			return base.GetCurrentPath() + encodedMessage;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetInitialPayload()
		{
			return outputPath;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void GetUniqueFileName(string path)
		{
			// StringOrEmpty turns a null argument into an empty outputPath, which is the directory
			// WaitBriefly later passes to CreateTempFileIn.
			outputPath	=	StringUtil.StringOrEmpty(path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string CloseQuietly()
		{
			return contentType;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RunCommand(string type)
		{
			contentType	=	type;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal bool IsPumpDisabled()
		{
			// Returns writeToFile, so true means file mode, not that anything is switched off.
			return writeToFile;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal void WaitBriefly()
		{
			StreamWrapper	stream	= null;
			UploadSession	body, message;
			int		partCount, index;
			string	charset;
			int		part;
			string	path, id;
			ExtendedArrayList	items;
			MailRecipient	attachment;
			string	name, extension;
			// File mode: an IOException while opening the temp file is rethrown as
			// ProtocolException 306, before any part is built.
			if (this.IsPumpDisabled())
			{
				OutputFile = FileHandle.CreateTempFileIn(outputPath);
				try
				{
					stream = new FileWriteStream(OutputFile.GetPathOrOriginal());
				}
				catch (IOException)
				{
					throw new ProtocolException(306, StringTable.StringLookup.GetString(320062));
				}
			}
			else
			{
				// Memory mode: the bytes written here are decoded and appended to the content once
				// building finishes.
				stream = new MemoryBufferStream();
			}
			try
			{
			body	=	null;
			message	=	new UploadSession(null, engineLock);
			// One slot for the body plus one per image, attachment and resource; for example, 2
			// images, 1 attachment and 0 resources give partCount 4, with slot 0 for the body, 1–2
			// for the images and 3 for the attachment.
			partCount	=	1 + images.GetCount() + attachments.GetCount() + resources.GetCount();
			// With no extra parts and no HTML there is nothing to wrap, so the plain text becomes
			// the content directly and no multi-part message is built.
			if (partCount == 1 && htmlText.GetLength() == 0)
			{
				this.SetContentBase64(plainText.ToText());
				this.StoreCurrentPath(this.GetCurrentPath());
			}
			else
			{
				message.Config(StringTable.StringLookup.GetString(320126) + partCount + 3);
				message.GetItemList().Clear();
				for (index = 0; index < partCount; index = index + 1)
				{
					// Placeholder descriptors fill every slot so that the SetItem* calls and
					// items.SetAt below can address slots 1..partCount-1 by index.
					message.GetItemList().Add(new LinkDescriptor());
				}
				if (htmlText.GetLength() > 0)
				{
					// The body is its own two-item part: item 0 carries the plain text and item 1
					// the HTML, both with contentEncoding and, when Codec reports a charset, a
					// charset value.
					body	=	new UploadSession(null, engineLock);
					body.GetItemList().Add(new LinkDescriptor());
					body.GetItemList().Add(new LinkDescriptor());
					body.SetCharset(((IEngineAccess)this).GetCharset());
					body.SetPath(StringTable.StringLookup.GetString(320148));
					body.SetItemContent(0, Codec.EncodeToBytes(plainText.ToText()));
					body.SetItemName(0, StringTable.StringLookup.GetString(258850));
					body.SetItemNumber(0, contentEncoding);
					body.SetItemContent(1, Codec.EncodeToBytes(htmlText.ToText()));
					body.SetItemNumber(1, contentEncoding);
					body.SetItemName(1, StringTable.StringLookup.GetString(296368));
					charset = Codec.GetCharset();
					if (charset.Length > 0)
					{
						body.SetItemValue(0, StringTable.StringLookup.GetString(315238) + charset + StringTable.StringLookup.GetString(19306));
						body.SetItemValue(1, StringTable.StringLookup.GetString(315238) + charset + StringTable.StringLookup.GetString(19306));
					}
					// With other parts present, the rendered body goes into slot 0 with number 4,
					// and its raw value is stored as that item's path.
					if (partCount > 1)
					{
						body.RunFileWrite();
						message.SetItemContent(0, body.ReadContent());
						message.SetItemNumber(0, 4);
						message.SetItemPath(0, body.GetRawValue());
					}
					else
					{
						// With HTML but no extra parts, the body itself is the whole message, so
						// it is streamed straight to the output and its raw value becomes
						// encodedMessage.
						body.SetOutputStream(stream);
						encodedMessage	=	body.GetRawValue();
						this.SetContentBase64(IEngineAccess.CrLf + StringTable.StringLookup.GetString(315082) + IEngineAccess.CrLf + IEngineAccess.CrLf);
						if (this.IsPumpDisabled())
						{
							this.SetInputPath(OutputFile.GetPathOrOriginal());
						}
					}
				}
				else
				{
					if (partCount > 1)
					{
						// Without HTML, slot 0 holds only the plain text: number 0 with a charset
						// value when Codec has a charset, otherwise number 1.
						if (Codec.GetCharset().Length != 0)
						{
							message.SetItemNumber(0, 0);
							message.SetItemValue(0, StringTable.StringLookup.GetString(315238) + Codec.GetCharset() + StringTable.StringLookup.GetString(19306));
						}
						else
						{
							message.SetItemNumber(0, 1);
						}
						message.SetItemName(0, StringTable.StringLookup.GetString(258850));
						message.SetItemContent(0, plainText != null ? Codec.EncodeToBytes(plainText.ToText()) : IEngineAccess.EmptyBytes);
					}
					else
					{
						this.SetContentBase64(plainText.ToText());
					}
				}
				if (partCount > 1)
				{
					// A content type set through RunCommand takes priority; otherwise one of two
					// fixed types is used, chosen by whether any image is present.
					if (contentType.Length > 0)
					{
						message.SetPath(contentType);
					}
					else
					{
						if (images.GetCount() > 0)
						{
							message.SetPath(StringTable.StringLookup.GetString(320194));
						}
						else
						{
							message.SetPath(StringTable.StringLookup.GetString(320232));
						}
					}
					// Parts are filled in the same order as partCount was summed (images, then
					// attachments, then resources), so each loop continues from where the previous
					// one stopped.
					part	=	1;
					for (index = 0; index < images.GetCount(); index = index + 1)
					{
						// GetArgument creates a null image slot on demand; the label is resolved
						// against baseDirectory and must exist, or EnsureExists throws 303.
						path	=	this.GetArgument(index).GetLabel();
						path = ResolvePath(path);
						EnsureExists(path);
						id	=	((TextTriplet)this.GetArgument(index)).GetSource();
						message.SetItemHeader(part, path);
						message.SetItemTitle(part, StringTable.StringLookup.GetString(19518) + id + StringTable.StringLookup.GetString(19524));
						message.SetItemLabel(part, StringTable.StringLookup.GetString(320266));
						part	=	part + 1;
					}
					// OpenFile returns the attachment count, so this loop covers every attachment
					// slot.
					for (index = 0; index < this.OpenFile(); index = index + 1)
					{
						items = message.GetItemList();
						attachment = (MailRecipient)attachments.ReadAt(index);
						if (autoResolve)
						{
							attachment.SetTypeSourceName(attachment.GetTypeSourceName());
						}
						// The attachment object replaces the LinkDescriptor placeholder in this
						// slot; it is not copied into it.
						items.SetAt(attachment, part);
						part = part + 1;
					}
					for (index = 0; index < resources.GetCount(); index = index + 1)
					{
						name = GetResourceLabel(index);
						// The index is valid at this point, so GetResourceId returns the id
						// already stored for this entry, or creates and stores one if the entry
						// has none.
						id = GetResourceId(index, name);
						name = ResolvePath(name);
						EnsureExists(name);
						message.SetItemHeader(part, name);
						message.SetItemTitle(part, StringTable.StringLookup.GetString(19518) + id + StringTable.StringLookup.GetString(19524));
						message.SetItemNumber(part, 2);
						extension = "";
						// Everything from the last occurrence of the separator string onwards
						// counts as the extension; a name without that string keeps the empty
						// extension and falls to the else branch.
						if (name.LastIndexOf(StringTable.StringLookup.GetString(2440)) >= 0)
						{
							extension = StringUtil.SubstringFrom(name, name.LastIndexOf(StringTable.StringLookup.GetString(2440)));
						}
						// Resources with one particular extension get number 1 and a fixed name;
						// every other resource gets number 2 and its own target as the name.
						if (extension.Equals(StringTable.StringLookup.GetString(320282)))
						{
							message.SetItemNumber(part, 1);
							message.SetItemName(part, StringTable.StringLookup.GetString(311724));
						}
						else
						{
							message.SetItemNumber(part, 2);
							message.SetItemName(part, GetResourceTarget(index));
						}
						part = part + 1;
					}
					// The finished multi-part message is rendered into the stream chosen at the
					// top, file or memory.
					message.SetOutputStream(stream);
					encodedMessage	=	message.GetRawValue();
					this.SetContentBase64(IEngineAccess.CrLf + StringTable.StringLookup.GetString(315082) + IEngineAccess.CrLf + IEngineAccess.CrLf);
					if (this.IsPumpDisabled())
					{
						this.SetInputPath(OutputFile.GetPathOrOriginal());
					}
				}
			}
			// In memory mode the rendered bytes are appended after the CRLF-wrapped header text
			// set just above, so the content holds the whole message.
			if (!this.IsPumpDisabled())
			{
				this.SetContentBase64(this.GetContentBase64() + StringUtil.DecodeDefault(((MemoryBufferStream)stream).ToBytes()));
			}
			// Reached only when building succeeds; an exception leaves messageBuilt false, so the
			// next transfer builds again.
			messageBuilt	=	true;
			}
			finally
			{
				// Only the file stream is closed here; the memory stream is left open.
				if (this.IsPumpDisabled() && stream != null)
				{
					stream.CloseInner();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RunTransfer(int mode)
		{
			// Any mode other than 0 or 1 does nothing.
			if (mode == 0)
			{
				this.ReportFailure();
			}
			else if (mode == 1)
			{
				lock (engineLock)
				{
					// The check and the claim of activeMode happen under one lock, so two threads
					// cannot both pass; the loser gets ProtocolException 166.
					if (activeMode != 0)
					{
						throw new ProtocolException(166, StringTable.StringLookup.GetString(309594));
					}
					// Calls the base class's GetProtocolRetry, not this class's override, which
					// only returns the HTML text.
					base.GetProtocolRetry();
					activeMode = mode;
				}
				try
				{
					// A message built earlier by a direct call to WaitBriefly is sent as is;
					// otherwise it is built now.
					if (!messageBuilt)
					{
						this.WaitBriefly();
					}
					this.Execute(3);
				}
				finally
				{
					// Cleanup runs whether or not Execute throws, so the next call always rebuilds
					// and never finds a stale temp file.
					messageBuilt	=	false;
					if (OutputFile != null)
					{
						// A delete failure is reported through RaiseError as error 304 rather than
						// thrown, so that activeMode is still reset below.
						try
						{
							OutputFile.DeleteEntry();
						}
						catch (Exception)
						{
							this.RaiseError(new ProtocolException(304, StringTable.StringLookup.GetString(315168) + OutputFile.GetName() + StringTable.StringLookup.GetString(285300)));
						}
						OutputFile = null;
					}
					// activeMode is reset under the same lock that set it, which makes the
					// component available for the next transfer.
					lock (engineLock)
					{
						activeMode = 0;
						((ProxySocketClient)this).AttachCurrentThread();
						((IEngineAccess)this).CheckEvents();
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void ResetState8()
		{
			// Only the attachments are cleared here; images, resources and the text buffers keep
			// their contents until the next LoadSource.
			if (attachments != null)
			{
				attachments.Clear();
			}
			base.ResetState8();
			encodedMessage	=	"";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override string ProcessCommand(OptionSpec option)
		{
			int	index;
			// Each branch follows one pattern: a flag option reads the current value and returns
			// it as a string, and a valued option sets it and falls through to return an empty
			// string.
			if (option.MatchesName(StringTable.StringLookup.GetString(320294)))
			{
				if (option.IsFlag())
				{
					return this.GetProtocolBuffer();
				}
				this.SetTargetDir(option.GetValue());
			}
			else if (option.MatchesName(StringTable.StringLookup.GetString(320330)))
			{
				if (option.IsFlag())
				{
					return this.GetInitialPayload();
				}
				this.GetUniqueFileName(option.GetValue());
			}
			else if (option.MatchesName(StringTable.StringLookup.GetString(320358)))
			{
				if (option.IsFlag())
				{
					return this.CloseQuietly();
				}
				this.RunCommand(option.GetValue());
			}
			else if (option.MatchesName(StringTable.StringLookup.GetString(315036)))
			{
				if (option.IsFlag())
				{
					return IEngineAccess.Empty + this.CloseFile();
				}
				this.SetAutoResolve(option.IsTruthy());
			}
			else if (option.MatchesName(StringTable.StringLookup.GetString(320402)))
			{
				// The option's index selects the attachment; ReadAt is used directly, with no
				// EnsureNode range check or slot creation.
				index = option.GetIndex();
				if (option.IsFlag())
				{
					return ((MailRecipient)attachments.ReadAt(index)).GetContentType();
				}
				((MailRecipient)attachments.ReadAt(index)).SetContentType(option.GetValue());
			}
			else if (option.MatchesName(StringTable.StringLookup.GetString(314994)))
			{
				if (option.IsFlag())
				{
					return IEngineAccess.Empty + contentEncoding;
				}
				contentEncoding	=	option.ValueAsInt();
			}
			else
			{
				// This name is read-only here: in its valued form it falls through to the base's
				// ProcessCommand.
				if (option.MatchesName(StringTable.StringLookup.GetString(320434)) && option.IsFlag())
				{
					return base.OpenFile();
				}
				if (option.MatchesName(StringTable.StringLookup.GetString(320478)))
				{
					// This option is handled entirely by the scanner, in both its flag and valued
					// forms.
					return scanner.ProcessCommand(option);
				}
				return base.ProcessCommand(option);
			}
			return IEngineAccess.Empty;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetInputStream2(StreamWrapper stream)
		{
			inputStream	=	stream;
			// Setting a stream reparses at once; an htmlSource that is not empty still takes
			// priority over this stream inside LoadSource.
			this.LoadSource();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EnsureExists(string path)
		{
			// Accepts a directory as well as a file; a missing path throws ProtocolException 303
			// with the path in the message.
			if (!new FileHandle(path).ExistsAsFileOrDirectory())
			{
				throw new ProtocolException(303, StringTable.StringLookup.GetString(320506) + path + StringTable.StringLookup.GetString(320522));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ExtendedArrayList WaitRemaining()
		{
			return attachments;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MailRecipient GetNode(int index)
		{
			this.EnsureNode(index);
			// EnsureNode has already checked the index and replaced a null slot, so the cast value
			// is never null here.
			return ((MailRecipient)attachments.GetAt(index));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void EnsureNode(int index)
		{
			// Valid indexes run from 0 to count-1; anything else throws 202 rather than growing
			// the list.
			if (!(index >= 0 && index < attachments.GetCount()))
			{
				throw new ProtocolException(202, StringTable.StringLookup.GetString(320560));
			}
			if (attachments.GetAt(index) == null)
			{
				attachments.SetAt(new MailRecipient(), index);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int OpenFile()
		{
			return attachments.GetCount();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ResizeAttachments(int count)
		{
			// A negative count is ignored and the list size stays the same.
			if (count >= 0)
			{
				attachments.ResizeTo(count);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool CloseFile()
		{
			return autoResolve;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetAutoResolve(bool value)
		{
			autoResolve	=	value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddText(string text)
		{
			// Grows the list by one and writes the text into the new last slot; GetNode creates
			// that slot because it starts out null.
			this.ResizeAttachments(this.OpenFile() + 1);
			this.GetNode(this.OpenFile() - 1).SetFragment(text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ClearResources()
		{
			images.Clear();
			resources.Clear();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadSource()
		{
			// Every reload starts from empty buffers and lists, so text set earlier through
			// SetArg2 and all registered images and resources are discarded.
			this.ClearResources();
			plainText.Truncate(0);
			htmlText.Truncate(0);
			preserveWhitespace	=	false;
			scanner.Reset();
			scanner.SetCharset(((IEngineAccess)this).GetCharset());
			TextReader	reader;
			int	count;
			char[]	buffer = new char[4096];
			try
			{
				// A string source takes priority over the input stream; only one of the two is
				// read.
				if (htmlSource.Length > 0 || inputStream != null)
				{
					if (htmlSource.Length > 0)
					{
						reader = new StringReader(htmlSource);
					}
					else
					{
						reader = new StreamReader((Stream)inputStream);
					}
					while ((count = reader.Read(buffer, 0, buffer.Length)) > 0)
					{
						if (parseHtml)
						{
							scanner.FeedChars(buffer, 0, count);
						}
						else
						{
							htmlText.AppendChars(buffer, 0, count);
						}
					}
				}
				// The file is read after the string or stream source, so its content is appended
				// to whatever was already loaded, not substituted for it.
				if (htmlFile.Length > 0)
				{
					StreamWrapper	file	= null;
					try
					{
						file = new FileReadStream(htmlFile);
						reader = new StreamReader((Stream)file);
						while ((count = reader.Read(buffer, 0, buffer.Length)) > 0)
						{
							if (parseHtml)
							{
								scanner.FeedChars(buffer, 0, count);
							}
							else
							{
								htmlText.AppendChars(buffer, 0, count);
							}
						}
					}
					finally
					{
						// Errors while closing the file are swallowed, so they cannot hide an
						// earlier exception or the content already read.
						try
						{
							if (file != null)
							{
								file.CloseInner();
							}
						}
						catch (Exception)
						{
						}
					}
				}
			}
			catch (IOException)
			{
				throw new ProtocolException(305, StringTable.StringLookup.GetString(320612));
			}
			// Runs after all sources have been fed, including when no source was set.
			scanner.ValidateStartTag(false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TextEntry GetArgument(int index)
		{
			this.EnsureArgument(index);
			return ((TextEntry)images.GetAt(index));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void EnsureArgument(int index)
		{
			// Same contract as EnsureNode, but applied to the images list.
			if (!(index >= 0 && index < images.GetCount()))
			{
				throw new ProtocolException(202, StringTable.StringLookup.GetString(320650));
			}
			if (images.GetAt(index) == null)
			{
				images.SetAt(new TextEntry(), index);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ExtendedArrayList GetProtocolTimeout()
		{
			return images;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetProtocolRetry()
		{
			return htmlText.ToText();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetSourceDir(string source)
		{
			htmlSource	=	source;
			this.LoadSource();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetProtocolBuffer()
		{
			return baseDirectory;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetTargetDir(string directory)
		{
			if (directory.Equals(""))
			{
				// An empty directory is replaced by a fixed default string, so baseDirectory is
				// never empty after this call.
				directory = StringTable.StringLookup.GetString(2440);
			}
			baseDirectory	=	directory;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string ResolvePath(string path)
		{
			// Relative paths are joined onto baseDirectory; rooted paths are returned unchanged.
			if (!Path.IsPathRooted(path))
			{
				return new FileHandle(Path.Combine(baseDirectory, path)).GetPathOrOriginal();
			}
			return path;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetProtocolLength()
		{
			return htmlFile;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetStylesheetPath(string path)
		{
			// A null path is stored as empty, but path.Length below is still read on the original
			// argument.
			htmlFile	=	StringUtil.StringOrEmpty(path);
			this.LoadSource();
			if (path.Length > 0)
			{
				// Keeps everything up to and including the last separator; for example,
				// "C:\mail\page.htm" gives "C:\mail\", and a path with no separator gives
				// LastIndexOf -1, a length of 0 and an empty string, which SetTargetDir then
				// replaces with its default.
				this.SetTargetDir(StringUtil.SubstringRange(path, 0, path.LastIndexOf(FileHandle.DirectorySeparator()) + 1));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string MakeContentId(string name)
		{
			TextBuffer	builder = new TextBuffer();
			for (int index = 0; index < name.Length; index = index + 1)
			{
				char	ch = name[index];
				// Letters and digits are kept, and every other character is replaced by its
				// numeric code, so "a.gif" becomes "a46gif" because (int)'.' is 46.
				if (char.IsLetterOrDigit(ch))
				{
					builder.Append(ch);
				}
				else
				{
					builder.Append((int)ch);
				}
			}
			return builder.ToText();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private int IndexOfLabel(string label, ExtendedArrayList list)
		{
			for (int index = 0; index < list.GetCount(); index = index + 1)
			{
				// Exact, case-sensitive label match; the first match wins and -1 means no match.
				if (((TextTriplet)list.GetAt(index)).GetLabel().Equals(label))
				{
					return index;
				}
			}
			return -1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetContentId(int index, ExtendedArrayList list, string name)
		{
			string	extension;
			// The name is transformed before both the lookup and the insert, so stored labels are
			// always in transformed form.
			name	=	StringUtil.EncryptText(3, name);
			// An index of -1 or one past the end forces a lookup by label, so the same reference
			// seen twice reuses its first entry instead of adding a second part.
			if (!(index != -1 && index < list.GetCount()))
			{
				index	=	this.IndexOfLabel(name, list);
			}
			if (index == -1)
			{
				if (name.IndexOf(StringTable.StringLookup.GetString(2440)) < 0)
				{
					extension = "";
				}
				else
				{
					extension = StringUtil.SubstringFrom(name, name.LastIndexOf(StringTable.StringLookup.GetString(2440)));
				}
				// The third TextEntry value is picked by a case-insensitive extension match, with
				// one fallback for all other extensions.
				if (StringUtil.EqualsIgnoreCase(extension, StringTable.StringLookup.GetString(320692)))
				{
					list.Add(new TextEntry(name, MakeContentId(name), StringTable.StringLookup.GetString(296432)));
				}
				else if (StringUtil.EqualsIgnoreCase(extension, StringTable.StringLookup.GetString(320704)) || StringUtil.EqualsIgnoreCase(extension, StringTable.StringLookup.GetString(320716)))
				{
					list.Add(new TextEntry(name, MakeContentId(name), StringTable.StringLookup.GetString(311794)));
				}
				else
				{
					list.Add(new TextEntry(name, MakeContentId(name), StringTable.StringLookup.GetString(320730)));
				}
				index = list.GetCount() - 1;
			}
			string	id	= ((TextTriplet)list.GetAt(index)).GetSource();
			// Entries whose source is missing are given an id on first use, and it is stored so
			// that later calls return the same id.
			if (id == null)
			{
				id = MakeContentId(name);
				((TextTriplet)list.GetAt(index)).SetSource(id);
			}
			return id;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetImageId(int index, string name)
		{
			return GetContentId(index, images, name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetResourceId(int index, string name)
		{
			return GetContentId(index, resources, name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetResourceLabel(int index)
		{
			return ((TextTriplet)resources.GetAt(index)).GetLabel();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetResourceTarget(int index)
		{
			return ((TextTriplet)resources.GetAt(index)).GetTarget();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetProtocolPosition()
		{
			return plainText.ToText();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetArg2(string text)
		{
			plainText.Truncate(0);
			if (text != null)
			{
				plainText.Append(text);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetTargetDir()
		{
			return parseHtml;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetUseWriter(bool value)
		{
			parseHtml	=	value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void NotifyConnectionStatus(string connectionEvent, int statusCode, string description, string detail)
		{
			if (owner != null)
			{
				owner.FireConnectionStatus(connectionEvent, statusCode, description);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void OnError(int direction, string message)
		{
			if (owner != null)
			{
				owner.FirePITrail(direction, message);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void OnStatus(int direction)
		{
			if (owner != null)
			{
				owner.FireStartTransfer(direction);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void OnDataBlock(int direction, long bytesTransferred, byte[] data)
		{
			if (owner != null)
			{
				owner.FireTransfer(direction, bytesTransferred, Segments[direction].ComputePercent(bytesTransferred));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void OnFinished(int direction)
		{
			if (owner != null)
			{
				owner.FireEndTransfer(direction);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void FireError(int errorCode, string description)
		{
			if (owner != null)
			{
				owner.FireError(errorCode, description);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void FireCharacters(byte[] data)
		{
			bool	lastWasSpace	=	false;
			char	last;
			string	text;
			char	ch;
			// Seeds lastWasSpace from the end of plainText so that whitespace runs split across
			// several callbacks still collapse to one space.
			if (plainText.GetLength() > 0)
			{
				last	=	StringUtil.CharAt(plainText, plainText.GetLength() - 1);
				if (last == ' ' || last == '\n')
				{
					lastWasSpace = true;
				}
			}
			text = StringUtil.DecodeTextWithEncoding(data, ((IEngineAccess)this).GetCharset());
			for (int index = 0; index < text.Length; index = index + 1)
			{
				ch	=	text[index];
				switch (ch)
				{
					case '\u0001':
						plainText.Append('<');
						lastWasSpace = false;
						htmlText.Append(StringTable.StringLookup.GetString(297108));
						break;
					case '\u0002':
						plainText.Append('>');
						lastWasSpace = false;
						htmlText.Append(StringTable.StringLookup.GetString(297120));
						break;
					case '\u0003':
						plainText.Append('&');
						lastWasSpace = false;
						htmlText.Append(StringTable.StringLookup.GetString(297132));
						break;
					case '\u0004':
						// The placeholder becomes a plain space and counts as whitespace, so
						// ordinary whitespace right after it is not collapsed into it twice.
						plainText.Append(' ');
						lastWasSpace = true;
						htmlText.Append(StringTable.StringLookup.GetString(320770));
						break;
					case '\u0005':
						plainText.Append('"');
						lastWasSpace = false;
						htmlText.Append(StringTable.StringLookup.GetString(297146));
						break;
					case '\t':
					case '\n':
					case '\r':
					case ' ':
						// HTML always keeps the original whitespace; plain text keeps it only
						// inside the preserving element and otherwise writes one space per run,
						// for example "a \n\t b" becomes "a b".
						htmlText.Append(ch);
						if (preserveWhitespace)
						{
							plainText.Append(ch);
						}
						else if (!lastWasSpace)
						{
							plainText.Append(' ');
						}
						lastWasSpace = true;
						break;
					default:
						plainText.Append(ch);
						lastWasSpace = false;
						htmlText.Append(ch);
						break;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void FireStartPrefixMapping(string prefix, string uri)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void FireEndPrefixMapping(string prefix)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void FireIgnorableWhitespace(string text)
		{
			char	last;
			// Adds a single separating space unless plainText is empty or already ends in a space
			// or newline; the HTML copy gets the text unchanged.
			if (plainText.GetLength() > 0)
			{
				last	=	StringUtil.CharAt(plainText, plainText.GetLength() - 1);
				if (last != ' ' && last != '\n')
				{
					plainText.Append(' ');
				}
			}
			htmlText.Append(text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void FireEvalEntity(string entity, string[] value)
		{
			// Only five entity names are mapped to placeholders; for any other name value[0] is
			// left as it is.
			if (StringUtil.EqualsIgnoreCase(entity, StringTable.StringLookup.GetString(320786)))
			{
				value[0]	=	"\u0001";
			}
			else if (StringUtil.EqualsIgnoreCase(entity, StringTable.StringLookup.GetString(320794)))
			{
				value[0]	=	"\u0002";
			}
			else if (StringUtil.EqualsIgnoreCase(entity, StringTable.StringLookup.GetString(320802)))
			{
				value[0]	=	"\u0003";
			}
			else if (StringUtil.EqualsIgnoreCase(entity, StringTable.StringLookup.GetString(320812)))
			{
				value[0]	=	"\u0004";
			}
			else if (StringUtil.EqualsIgnoreCase(entity, StringTable.StringLookup.GetString(320824)))
			{
				value[0]	=	"\u0005";
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void FireStartElement(string namespaceUri, string localName, string element, bool isEmpty)
		{
			htmlText.Append(StringTable.StringLookup.GetString(19518)).Append(element);
			bool isImage	=	StringUtil.EqualsIgnoreCase(element, StringTable.StringLookup.GetString(320836));
			bool isLink		=	StringUtil.EqualsIgnoreCase(element, StringTable.StringLookup.GetString(320846));
			bool isBody		=	StringUtil.EqualsIgnoreCase(element, StringTable.StringLookup.GetString(320858));
			if (StringUtil.EqualsIgnoreCase(element, StringTable.StringLookup.GetString(320870)))
			{
				// A plain bool, not a depth count, so the first matching end tag ends preservation
				// even for nested elements.
				preserveWhitespace	=	true;
			}
			// scanner.entries holds the attributes of the current tag, each re-emitted as name
			// and, when a value is present, as name=quoted value.
			for (int index = 0; index < scanner.entries.GetCount(); index = index + 1)
			{
				EntryRecord	entry	= (EntryRecord)scanner.entries.GetAt(index);
				string	name	= entry.GetName();
				string	value	= entry.GetDetail();
				htmlText.Append(StringTable.StringLookup.GetString(6374) + name);
				if (value.Length > 0)
				{
					bool hasScheme	= value.IndexOf(StringTable.StringLookup.GetString(291070)) >= 0;
					// A double quote is used unless the looked-up string occurs in the value after
					// position 0; if it occurs only at position 0 the double quote is still used.
					char	quote	=	value.IndexOf(StringTable.StringLookup.GetString(19306)) <= 0 ? '"' : '\'';
					htmlText.Append(StringTable.StringLookup.GetString(19356) + quote);
					// Image sources without a scheme are replaced by a content-id reference
					// registered in images, unless they already start with a fixed prefix.
					if (isImage && !hasScheme && StringUtil.EqualsIgnoreCase(name, StringTable.StringLookup.GetString(320880)))
					{
						if (value.StartsWith(StringTable.StringLookup.GetString(320890)))
						{
							htmlText.Append(value);
						}
						else
						{
							htmlText.Append(StringTable.StringLookup.GetString(320904) + this.GetImageId(-1, value));
						}
					}
					else if (isLink && !hasScheme && StringUtil.EqualsIgnoreCase(name, StringTable.StringLookup.GetString(320916)) && value[0] != '/')
					{
						htmlText.Append(StringTable.StringLookup.GetString(320904) + this.GetResourceId(-1, value));
					}
					else if (isBody && !hasScheme && StringUtil.EqualsIgnoreCase(name, StringTable.StringLookup.GetString(320928)))
					{
						htmlText.Append(StringTable.StringLookup.GetString(320904) + this.GetResourceId(-1, value));
					}
					else
					{
						// Attributes that are not rewritten are copied character by character,
						// with placeholder codes expanded back to their escaped forms.
						char[]	chars	= value.ToCharArray();
						for (int position = 0; position < chars.Length; position = position + 1)
						{
							switch (chars[position])
							{
								case '\u0001':
									htmlText.Append(StringTable.StringLookup.GetString(297108));
									break;
								case '\u0002':
									htmlText.Append(StringTable.StringLookup.GetString(297120));
									break;
								case '\u0003':
									htmlText.Append(StringTable.StringLookup.GetString(297132));
									break;
								case '\u0004':
									htmlText.Append(StringTable.StringLookup.GetString(320770));
									break;
								case '\u0005':
									htmlText.Append(StringTable.StringLookup.GetString(297146));
									break;
								default:
									htmlText.Append(chars[position]);
									break;
							}
						}
					}
					htmlText.Append(quote);
				}
			}
			htmlText.Append(StringTable.StringLookup.GetString(19524));
			// Certain elements add fixed separator text to plainText so that block structure
			// survives in the plain copy; three of the names appear in both lists and get both
			// strings.
			if (StringUtil.EqualsIgnoreCase(element, StringTable.StringLookup.GetString(259040)))
			{
				plainText.Append(StringTable.StringLookup.GetString(290358));
			}
			else if (StringUtil.EqualsIgnoreCase(element, StringTable.StringLookup.GetString(320952))
				|| StringUtil.EqualsIgnoreCase(element, StringTable.StringLookup.GetString(320960))
				|| StringUtil.EqualsIgnoreCase(element, StringTable.StringLookup.GetString(320968))
				|| StringUtil.EqualsIgnoreCase(element, StringTable.StringLookup.GetString(320976))
				|| StringUtil.EqualsIgnoreCase(element, StringTable.StringLookup.GetString(320984))
				|| StringUtil.EqualsIgnoreCase(element, StringTable.StringLookup.GetString(320992))
				|| StringUtil.EqualsIgnoreCase(element, StringTable.StringLookup.GetString(321000))
				|| StringUtil.EqualsIgnoreCase(element, StringTable.StringLookup.GetString(321008))
				|| StringUtil.EqualsIgnoreCase(element, StringTable.StringLookup.GetString(321016))
				|| StringUtil.EqualsIgnoreCase(element, StringTable.StringLookup.GetString(321024))
				|| StringUtil.EqualsIgnoreCase(element, StringTable.StringLookup.GetString(321032))
				|| StringUtil.EqualsIgnoreCase(element, StringTable.StringLookup.GetString(321040))
				|| StringUtil.EqualsIgnoreCase(element, StringTable.StringLookup.GetString(321048))
				|| StringUtil.EqualsIgnoreCase(element, StringTable.StringLookup.GetString(321056))
				|| StringUtil.EqualsIgnoreCase(element, StringTable.StringLookup.GetString(321064))
				|| StringUtil.EqualsIgnoreCase(element, StringTable.StringLookup.GetString(321074))
				|| StringUtil.EqualsIgnoreCase(element, StringTable.StringLookup.GetString(321082)))
			{
				plainText.Append(StringTable.StringLookup.GetString(42034));
			}
			if (StringUtil.EqualsIgnoreCase(element, StringTable.StringLookup.GetString(321090))
				|| StringUtil.EqualsIgnoreCase(element, StringTable.StringLookup.GetString(321098))
				|| StringUtil.EqualsIgnoreCase(element, StringTable.StringLookup.GetString(320960))
				|| StringUtil.EqualsIgnoreCase(element, StringTable.StringLookup.GetString(320968))
				|| StringUtil.EqualsIgnoreCase(element, StringTable.StringLookup.GetString(320976)))
			{
				plainText.Append(StringTable.StringLookup.GetString(78278));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void FireEndElement(string namespaceUri, string localName, string element, bool isEmpty)
		{
			if (StringUtil.EqualsIgnoreCase(element, StringTable.StringLookup.GetString(320870)))
			{
				preserveWhitespace	=	false;
			}
			// Empty elements already ended at their start tag, so no closing tag is written for
			// them.
			if (!isEmpty)
			{
				htmlText.Append(StringTable.StringLookup.GetString(296986) + element + StringTable.StringLookup.GetString(19524));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void FirePI(string instruction)
		{
			htmlText.Append(StringTable.StringLookup.GetString(321106) + instruction + StringTable.StringLookup.GetString(19524));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void FireComment(string text)
		{
			htmlText.Append(StringTable.StringLookup.GetString(321114) + text + StringTable.StringLookup.GetString(321126));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void FireSpecialSection(string sectionId, string text)
		{
			// The check is case-insensitive; for matching section ids only the id is written and
			// the text is dropped, and all other sections keep both id and text.
			if (sectionId.ToLower().StartsWith(StringTable.StringLookup.GetString(321136)) || StringUtil.EqualsIgnoreCase(sectionId, StringTable.StringLookup.GetString(321144)))
			{
				htmlText.Append(StringTable.StringLookup.GetString(321158) + sectionId + StringTable.StringLookup.GetString(321168));
			}
			else
			{
				htmlText.Append(StringTable.StringLookup.GetString(321176) + sectionId + StringTable.StringLookup.GetString(42244) + text + StringTable.StringLookup.GetString(273626));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void FireMeta(string text)
		{
			htmlText.Append(StringTable.StringLookup.GetString(321188) + text + StringTable.StringLookup.GetString(19524));
		}

	#endregion
	}

	#endregion

}
