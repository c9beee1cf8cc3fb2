/*
 * Runs a line-based command/reply session on top of ProtocolChannel. Each public action funnels
 * through Execute and RunAction, which allows one action at a time, connects first when needed,
 * sends a command through SendAndCheck and, for multi-line replies, calls ReceiveList. ReceiveList
 * sets receiveState and waits while the base pushes incoming chunks into NotifyDataIn.
 * NotifyDataIn routes each chunk by that state to header parsing, body writing, or the group,
 * overview and search line parsers, and drops back to state 0 at a list's end. Parsed results go
 * into capped lists and are forwarded to the INntpHost listener when one is set; Post sends a
 * header block built from the article fields set through the accessors.
 */
using System;

namespace FileTransfer
{
	/// <summary>
	/// Connection handling, command sending, output files and error raising come from
	/// ProtocolChannel; this class adds the command set and the reply parsing.
	/// </summary>
	internal sealed class NntpSession : ProtocolChannel
	{
		/// <summary>
		/// True only while no RunAction call is running, because RunAction resets currentAction to
		/// 0 in its innermost finally block even when the action failed.
		/// </summary>
		public bool IsIdle2()
		{
			return this.currentAction == 0;
		}

		/// <summary>
		/// The three list caps start at -1, which the On* methods treat as no cap, and lineWidth
		/// starts at 80. The group-list arguments and the overview range get their defaults from
		/// the string table.
		/// </summary>
		public NntpSession(object owner, object context) : base(owner, context)
		{
			this.bytesTransferred = 0;
			this.currentAction = 0;
			this.receiveState = 0;
			this.maxLines = 0;
			this.lineWidth = 80;
			this.firstArticle = 0L;
			this.lastArticle = 0L;
			this.articleCount = 0L;
			this.lineCount = 0;
			this.groupFirstArticle = 0L;
			this.groupLastArticle = 0L;
			this.overviewArticle = 0L;
			this.overviewByteCount = 0L;
			this.overviewLineCount = 0L;
			this.searchArticle = 0L;
			this.articleFrom = "";
			this.organization = "";
			this.subject = "";
			this.newsgroups = "";
			this.references = "";
			this.replyTo = "";
			this.otherHeaders = "";
			this.pendingCommand = "";
			this.articleHeaders = null;
			this.articleText = null;
			this.user = "";
			this.password = "";
			this.currentGroup = "";
			this.currentArticle = "";
			this.lastHeaderName = "";
			this.groupListArguments = StringTable.StringLookup.Get(329736);
			this.overviewRange = StringTable.StringLookup.Get(19368);
			this.searchHeader = "";
			this.searchPattern = "";
			this.searchRange = "";
			this.lineBuffer = new GrowableByteBuffer();
			this.atLineStart = false;
			this.extraData = "";
			this.extraHeaders = "";
			this.host = null;
			this.headers = new ExtendedArrayList();
			this.overviews = new ExtendedArrayList();
			this.groups = new ExtendedArrayList();
			this.maxHeaders = -1;
			this.maxOverviews = -1;
			this.maxGroups = -1;
			// When the owner does not implement INntpHost, host stays null and every notification
			// only updates the local lists.
			if (owner is INntpHost)
			{
				this.host = (INntpHost)owner;
			}
			// A ProtocolException from buffer or port setup is swallowed so construction still
			// completes; the port is 563 when IsReady is true and 119 otherwise.
			try
			{
				base.SetProtocolBuffer(5000);
				this.SetProxyPort((!IsReady) ? 119 : 563);
			}
			catch (ProtocolException)
			{
			}
			base.SetInitialPayload(IEngineAccess.CrLfBytes);
			// ClearArticle also empties InputPath and the search settings, so a new session starts
			// with no article or search state.
			this.ClearArticle();
		}

		/// <summary>
		/// A listener that is not an INntpHost leaves the previous host in place.
		/// </summary>
		public override void SetListener(object listener)
		{
			if (listener is INntpHost)
			{
				this.host = (INntpHost)listener;
			}
			base.SetListener(listener);
		}

		/// <summary>
		/// For line width and the three list caps, a flag-style option returns the current value
		/// and a valued option sets it and returns empty. Line width goes through SetLineWidth,
		/// which clamps negatives to 0, but the caps are stored as given. The remaining names are
		/// read-only, and unmatched names go to the base.
		/// </summary>
		protected internal override string ProcessCommand(OptionSpec option)
		{
			string result;
			if (option.MatchesName(StringTable.StringLookup.Get(312914)))
			{
				if (option.IsFlag())
				{
					result = IEngineAccess.EmptyString + this.GetLineWidth();
				}
				else
				{
					this.SetLineWidth(option.ValueAsInt());
					result = IEngineAccess.EmptyString;
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(329766)))
			{
				if (option.IsFlag())
				{
					result = IEngineAccess.EmptyString + this.maxOverviews;
				}
				else
				{
					this.maxOverviews = option.ValueAsInt();
					result = IEngineAccess.EmptyString;
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(329802)))
			{
				if (option.IsFlag())
				{
					result = IEngineAccess.EmptyString + this.maxGroups;
				}
				else
				{
					this.maxGroups = option.ValueAsInt();
					result = IEngineAccess.EmptyString;
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(321594)))
			{
				if (option.IsFlag())
				{
					result = IEngineAccess.EmptyString + this.maxHeaders;
				}
				else
				{
					this.maxHeaders = option.ValueAsInt();
					result = IEngineAccess.EmptyString;
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(329834)))
			{
				// articleCount, firstArticle and lastArticle hold the numbers from the last
				// SelectGroup reply.
				result = "" + this.articleCount;
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(329862)))
			{
				result = "" + this.firstArticle;
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(329890)))
			{
				result = "" + this.lastArticle;
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(329916)))
			{
				// The group, overview and search numbers are set only while one list line is
				// parsed and are reset to 0 right after its callback, so they are nonzero only
				// when read from inside a host event handler.
				result = "" + this.groupFirstArticle;
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(329962)))
			{
				result = "" + this.groupLastArticle;
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(330006)))
			{
				result = "" + this.overviewArticle;
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(330062)))
			{
				result = "" + this.overviewByteCount;
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(330114)))
			{
				result = "" + this.overviewLineCount;
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(330168)))
			{
				result = "" + this.searchArticle;
			}
			else
			{
				result = base.ProcessCommand(option);
			}
			return result;
		}

		/// <summary>
		/// Action 1 reads the greeting and logs in. RunAction does not pre-connect for this code.
		/// </summary>
		public void Start()
		{
			this.Execute(1);
		}

		/// <summary>
		/// Action 2 sends its closing command only when ResetState is true, and calls
		/// SetActive3(false) even if that send fails.
		/// </summary>
		public void Close()
		{
			this.Execute(2);
		}

		/// <summary>
		/// Action 6 clears the article, sends a command with currentArticle, and reads headers and
		/// then any body, starting ReceiveList at state 1.
		/// </summary>
		public void ChangeDirectory()
		{
			this.Execute(6);
		}

		/// <summary>
		/// Action 8 starts ReceiveList at state 2, so every reply line is treated as body. It may
		/// switch the charset first.
		/// </summary>
		public void RequestTransfer()
		{
			this.Execute(8);
		}

		/// <summary>
		/// Action 7 takes the same path as action 6 with a different command prefix.
		/// </summary>
		public void RequestListing()
		{
			this.Execute(7);
		}

		/// <summary>
		/// Action 5 requests overview lines for overviewRange and fills the overview list,
		/// switching the charset first when the default encoding reports 1.
		/// </summary>
		public void Authenticate()
		{
			this.Execute(5);
		}

		/// <summary>
		/// Action 11 sends the command built by SearchHeaders and forwards each result line to the
		/// host only; no list keeps the results.
		/// </summary>
		public void RequestStatus()
		{
			this.Execute(11);
		}

		/// <summary>
		/// Action 3 sends a fixed command and reads the reply lines into the group list.
		/// </summary>
		public void Abort()
		{
			this.Execute(3);
		}

		/// <summary>
		/// Action 4 also fills the group list, with groupListArguments appended to its command.
		/// </summary>
		public void Quit()
		{
			this.Execute(4);
		}

		public string NormalizeText(string text)
		{
			return DateValue.NormalizeToLocal(text);
		}

		/// <summary>
		/// Action 9 posts an article through Post.
		/// </summary>
		public void Rename()
		{
			this.Execute(9);
		}

		/// <summary>
		/// Action 10 only clears the article fields, InputPath and the search settings and sends
		/// nothing, though RunAction may still connect first.
		/// </summary>
		public void RetrieveFile()
		{
			this.Execute(10);
		}

		/// <summary>
		/// When a stream is in place afterwards, OutputPath is emptied, so NotifyDataIn does not
		/// open a file at the end of the headers and the body goes to the stream.
		/// </summary>
		public void ApplyFileInfo(StreamWrapper stream)
		{
			base.SetOutputStream(stream);
			if (this.OutputStream != null)
			{
				this.OutputPath = IEngineAccess.EmptyString;
			}
		}

		/// <summary>
		/// Sends one command and loops over reply lines. A line whose fourth character is '-'
		/// continues the reply. Otherwise the first digit decides: 2 or 3 returns, 1 keeps reading,
		/// and anything else throws 181 with the line. For example, "211 ..." returns, "100-..."
		/// and "100 ..." read on, and "480 ..." throws. A null command skips the outgoing trace,
		/// which Connect uses to read the greeting.
		/// </summary>
		private void SendAndCheck(string command)
		{
			if (command != null)
			{
				this.OnError(0, command);
			}
			this.SendCommand(command, IEngineAccess.CrLf);
			bool failed = false;
			for (;;)
			{
				// Each reply line is traced to the host as direction 1 before it is judged.
				this.OnError(1, this.CurrentLine);
				int length = this.CurrentLine.Length;
				bool continued;
				// A reply of three characters or fewer is never a continuation; an empty one fails
				// below.
				if (length > 3)
				{
					continued = (this.CurrentLine[3] == '-');
				}
				else
				{
					continued = false;
				}
				if (!continued)
				{
					if (length > 0)
					{
						char code = this.CurrentLine[0];
						switch (code)
						{
							case '1':
								break;
							case '2':
							case '3':
								return;
							default:
								failed = true;
								break;
						}
					}
					else
					{
						failed = true;
					}
				}
				if (failed)
				{
					throw new ProtocolException(181, StringTable.StringLookup.Get(330220) + this.CurrentLine + StringTable.StringLookup.Get(2440));
				}
				// ProcessPending runs before CurrentLine is inspected again, for both continuation
				// and 1xx lines.
				this.ProcessPending();
			}
		}

		/// <summary>
		/// Clears only the list that the chosen state fills: 1 headers, 4 groups, 5 overviews;
		/// states 2 and 6 clear nothing. It then lets NotifyDataIn consume data until the state
		/// returns to 0. If ResetState turns false while waiting, the state is reset and 32000 is
		/// thrown, so later data goes back to the base instead of a parser.
		/// </summary>
		private void ReceiveList(int state)
		{
			switch (state)
			{
				case 1:
					this.headers.Clear();
					break;
				case 4:
					this.groups.Clear();
					break;
				case 5:
					this.overviews.Clear();
					break;
			}
			this.receiveState = state;
			this.bytesTransferred = 0;
			// The list line buffer and the byte counter start fresh for every list, so leftovers
			// from an ended list are not prepended to the next one.
			this.lineBuffer.Reset();
			this.SetAutoReceive(true);
			while (this.receiveState != 0)
			{
				if (!this.ResetState())
				{
					this.receiveState = 0;
					this.SetAutoReceive(false);
					throw new ProtocolException(32000, StringTable.StringLookup.Get(287294));
				}
				base.WaitRemaining();
			}
			this.SetAutoReceive(false);
		}

		/// <summary>
		/// Empties the article fields, InputPath, the search settings and the pending command, and
		/// drops both capture buffers. Search settings must therefore be set again after any fetch,
		/// and GetListingText and GetCurrentEntryName return empty until the next capture.
		/// </summary>
		private void ClearArticle()
		{
			this.lastHeaderName = (this.searchRange = (this.searchPattern = (this.searchHeader = (this.pendingCommand = (this.InputPath = (this.otherHeaders = (this.replyTo = (this.references = (this.newsgroups = (this.subject = (this.extraHeaders = (this.extraData = (this.organization = (this.articleFrom = ""))))))))))))));
			this.articleHeaders = null;
			this.articleText = null;
			this.lineCount = 0;
		}

		/// <summary>
		/// Acts only when ResetState is false; ResetState is used as a connected test throughout.
		/// The greeting is read first, then user and password are each sent only when non-empty.
		/// Any ProtocolException triggers a best-effort Disconnect, whose own failure is ignored,
		/// and the first exception is rethrown.
		/// </summary>
		private void Connect()
		{
			if (!this.ResetState())
			{
				this.OnError(2, StringTable.StringLookup.Get(330266));
				this.GetOutputPath();
				try
				{
					this.SendAndCheck(null);
					if (this.user.Length > 0)
					{
						this.SendAndCheck(StringTable.StringLookup.Get(330322) + this.user);
					}
					if (this.password.Length > 0)
					{
						this.SendAndCheck(StringTable.StringLookup.Get(330354) + this.password);
					}
				}
				catch (ProtocolException ex)
				{
					try
					{
						this.Disconnect();
					}
					catch (ProtocolException)
					{
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// SetActive3(false) runs in finally, so the session is marked inactive even when the
		/// closing command is rejected.
		/// </summary>
		private void Disconnect()
		{
			if (this.ResetState())
			{
				try
				{
					this.OnError(2, StringTable.StringLookup.Get(330386));
					this.SendAndCheck(StringTable.StringLookup.Get(314758));
				}
				finally
				{
					this.SetActive3(false);
				}
			}
		}

		/// <summary>
		/// Needs a sender, a subject, and either newsgroups or a selected group, throwing 184, 185
		/// or 186 otherwise; newsgroups wins when both are set. After the opening command is
		/// accepted it sends the header block, a blank line, articleText wrapped by
		/// MimeHeaderEncoder.WrapLines, then the InputPath file, and finally a terminator whose
		/// reply must start with 2 or 3.
		/// </summary>
		private void Post()
		{
			if (this.articleFrom.Length == 0)
			{
				throw new ProtocolException(184, StringTable.StringLookup.Get(314198));
			}
			if (this.subject.Length == 0)
			{
				throw new ProtocolException(185, StringTable.StringLookup.Get(330468));
			}
			if (this.newsgroups.Length == 0 && this.currentGroup.Length == 0)
			{
				throw new ProtocolException(186, StringTable.StringLookup.Get(330542));
			}
			string groupList = (this.newsgroups.Length > 0) ? this.newsgroups : this.currentGroup;
			this.SendAndCheck(StringTable.StringLookup.Get(294306));
			TextBuffer message = new TextBuffer();
			message.Append(this.TextEncoder.EncodeHeaderWithFolding(StringTable.StringLookup.Get(244274), this.articleFrom, this.lineWidth) + IEngineAccess.CrLf);
			message.Append(this.TextEncoder.EncodeHeaderWithFolding(StringTable.StringLookup.Get(244290), this.subject, this.lineWidth) + IEngineAccess.CrLf);
			message.Append(this.TextEncoder.EncodeHeader(StringTable.StringLookup.Get(330698) + groupList, this.lineWidth) + IEngineAccess.CrLf);
			// When the encoder has a written encoding, a charset header is added unless
			// otherHeaders already holds the looked-up header name at its start or right after a
			// CR LF. Example: a match at index 10 with the previous CR LF at index 8 gives 8+2 ==
			// 10, so it counts; a match inside a value does not.
			if (this.TextEncoder.GetWrittenEncoding().Length > 0)
			{
				int position = this.otherHeaders.ToLower().IndexOf(StringTable.StringLookup.Get(313542));
				bool present;
				if (position != -1)
				{
					present = (position <= 0 || this.otherHeaders.LastIndexOf(IEngineAccess.CrLf, position) + 2 == position);
				}
				else
				{
					present = false;
				}
				if (!present)
				{
					message.Append(this.TextEncoder.EncodeHeader(StringTable.StringLookup.Get(313572) + this.TextEncoder.GetWrittenEncoding(), this.lineWidth) + IEngineAccess.CrLf);
				}
			}
			if (this.organization.Length > 0)
			{
				message.Append(this.TextEncoder.EncodeHeaderWithFolding(StringTable.StringLookup.Get(313644), this.organization, this.lineWidth) + IEngineAccess.CrLf);
			}
			if (this.references.Length > 0)
			{
				message.Append(this.TextEncoder.EncodeHeader(StringTable.StringLookup.Get(330726) + this.references, this.lineWidth) + IEngineAccess.CrLf);
			}
			if (this.replyTo.Length > 0)
			{
				message.Append(this.TextEncoder.EncodeHeaderWithFolding(StringTable.StringLookup.Get(330754), this.replyTo, this.lineWidth) + IEngineAccess.CrLf);
			}
			// otherHeaders is appended as given, without encoding or folding.
			if (this.otherHeaders.Length > 0)
			{
				message.Append(this.otherHeaders + IEngineAccess.CrLf);
			}
			// The empty line separates the header block from the body.
			message.Append(IEngineAccess.CrLf);
			this.SendString(message.ToText());
			// The value returned here is added to the body length and gates sending the InputPath
			// file. With no article text and a zero result, no transfer events fire and only the
			// terminator lines are sent.
			long fileLength = this.ConnectAndWait();
			long totalLength = fileLength;
			if (this.articleText != null)
			{
				totalLength += this.articleText.Length();
			}
			if (totalLength != 0L)
			{
				// Setting the segment total and zeroing ReceivedBytes gives the host's percentage
				// for direction 0 a base of body plus file.
				this.Segments[0].TotalLength = totalLength;
				this.ReceivedBytes = 0L;
				this.OnStatus(0);
				if (this.articleText != null)
				{
					this.WriteBuffer(MimeHeaderEncoder.WrapLines(this.articleText).ToArray(), 2);
				}
				if (fileLength != 0L)
				{
					this.TransferFile(this.InputPath, 2, 1, false);
				}
				this.OnFinished(0);
			}
			this.WriteEscaped(IEngineAccess.CrLfBytes);
			this.SendAndCheck(StringTable.StringLookup.Get(2440));
		}

		/// <summary>
		/// Header, range and pattern are joined with one separator and sent even when empty.
		/// </summary>
		private void SearchHeaders()
		{
			string arguments = string.Concat(new string[]
			{
				this.searchHeader,
				StringTable.StringLookup.Get(6374),
				this.searchRange,
				StringTable.StringLookup.Get(6374),
				this.searchPattern
			});
			this.SendAndCheck(StringTable.StringLookup.Get(330786) + arguments);
		}

		/// <summary>
		/// Reads the second, third and fourth tokens of the reply as count, first and last; for
		/// example, tokens 211, 1200, 3000 and 4199 give articleCount 1200, firstArticle 3000 and
		/// lastArticle 4199. On a rejected command or an unparsable number, currentGroup is emptied
		/// so Post no longer falls back to it. Numbers parsed before the failure keep their new
		/// values.
		/// </summary>
		private void SelectGroup()
		{
			try
			{
				this.SendAndCheck(StringTable.StringLookup.Get(330800) + this.currentGroup);
				DelimitedTokenizer tokenizer = new DelimitedTokenizer(this.CurrentLine, StringTable.StringLookup.Get(6374));
				tokenizer.NextSegment();
				this.articleCount = long.Parse(tokenizer.NextSegment());
				this.firstArticle = long.Parse(tokenizer.NextSegment());
				this.lastArticle = long.Parse(tokenizer.NextSegment());
			}
			catch (FormatException)
			{
				this.currentGroup = "";
				throw new ProtocolException(181, StringTable.StringLookup.Get(330816));
			}
			catch (ProtocolException ex)
			{
				this.currentGroup = "";
				throw ex;
			}
		}

		/// <summary>
		/// Capture buffers are allocated only when StartTicks is nonzero. Otherwise headers and
		/// body reach only the host, the header list and the output file.
		/// </summary>
		private void PrepareFetch()
		{
			this.ClearArticle();
			if (this.StartTicks != 0L)
			{
				this.articleHeaders = new TextBuffer();
				this.articleText = new GrowableByteBuffer();
			}
		}

		/// <summary>
		/// The tokens come in the order name, last number, first number, posting flag; the flag is
		/// compared case-insensitively to a fixed string. Numbers above int.MaxValue become -1, so
		/// 3000000000 is reported as -1. A number that fails to parse, and any after it, stays at 0
		/// because both fields are reset after every line.
		/// </summary>
		private void ParseGroupLine(string line)
		{
			DelimitedTokenizer tokenizer = new DelimitedTokenizer(line, StringTable.StringLookup.Get(6374));
			string group = tokenizer.NextSegment();
			string lastText = tokenizer.NextSegment();
			string firstText = tokenizer.NextSegment();
			bool canPost = StringUtil.EqualsIgnoreCase(tokenizer.NextSegment(), StringTable.StringLookup.Get(7132));
			int first = 0;
			int last = 0;
			try
			{
				this.groupFirstArticle = long.Parse(firstText);
				this.groupLastArticle = long.Parse(lastText);
			}
			catch (FormatException)
			{
			}
			first = (int)this.groupFirstArticle;
			if (this.groupFirstArticle > 2147483647L)
			{
				first = -1;
			}
			last = (int)this.groupLastArticle;
			if (this.groupLastArticle > 2147483647L)
			{
				last = -1;
			}
			this.OnGroupList(group, first, last, canPost);
			this.groupFirstArticle = 0L;
			this.groupLastArticle = 0L;
		}

		/// <summary>
		/// Subject and from are decoded as encoded headers, and whatever follows the line-count
		/// token is passed on as otherText. Number, bytes and lines parse in that order, and the
		/// first failure leaves it and the later ones at 0. Each value above int.MaxValue becomes
		/// -1.
		/// </summary>
		private void ParseOverviewLine(string line)
		{
			DelimitedTokenizer tokenizer = new DelimitedTokenizer(line, StringTable.StringLookup.Get(47032));
			int number = 0;
			int bytes = 0;
			int lines = 0;
			string numberText = tokenizer.NextSegment();
			string subjectText = this.TextEncoder.DecodeHeader(tokenizer.NextSegment());
			string fromText = this.TextEncoder.DecodeHeader(tokenizer.NextSegment());
			string dateText = tokenizer.NextSegment();
			string messageId = tokenizer.NextSegment();
			string referencesText = tokenizer.NextSegment();
			string bytesText = tokenizer.NextSegment();
			string linesText = tokenizer.NextSegment();
			try
			{
				this.overviewArticle = long.Parse(numberText);
				this.overviewByteCount = long.Parse(bytesText);
				this.overviewLineCount = long.Parse(linesText);
			}
			catch (FormatException)
			{
			}
			number = (int)this.overviewArticle;
			if (this.overviewArticle > 2147483647L)
			{
				number = -1;
			}
			bytes = (int)this.overviewByteCount;
			if (this.overviewByteCount > 2147483647L)
			{
				bytes = -1;
			}
			lines = (int)this.overviewLineCount;
			if (this.overviewLineCount > 2147483647L)
			{
				lines = -1;
			}
			this.OnGroupOverview(number, subjectText, fromText, dateText, messageId, referencesText, bytes, lines, tokenizer.RemainingText());
			this.overviewArticle = 0L;
			this.overviewByteCount = 0L;
			this.overviewLineCount = 0L;
		}

		/// <summary>
		/// Any exception, including a missing or non-numeric article number, is wrapped in a
		/// ProtocolException, which NotifyDataIn passes to RaiseError. searchArticle is zeroed in
		/// finally either way.
		/// </summary>
		private void ParseSearchLine(string line)
		{
			try
			{
				TokenReader reader = new TokenReader(line);
				this.searchArticle = long.Parse(reader.NextToken());
				int number = (int)this.searchArticle;
				if (this.searchArticle > 2147483647L)
				{
					number = -1;
				}
				this.OnGroupSearch(number, reader.NextToken());
			}
			catch (Exception ex)
			{
				throw new ProtocolException(ex);
			}
			finally
			{
				this.searchArticle = 0L;
			}
		}

		/// <summary>
		/// Runs before every nonzero action, resetting the encoder mode that actions 5 and 8 may
		/// change through SetCharset.
		/// </summary>
		internal void ResetPending()
		{
			this.GetActive();
			this.TextEncoder.ResetEncodingMode();
		}

		public void Execute(int action)
		{
			this.RunAction(action);
		}

		/// <summary>
		/// Action 0 only reports a failure. Otherwise a call while another action runs throws 187,
		/// and this includes SetLocalPath and SetPendingCommand called from a host event during an
		/// action. Codes other than 1 and 2 connect first when ResetState is false.
		/// ProtocolExceptions from the action go to HandleError instead of the caller.
		/// </summary>
		private void RunAction(int action)
		{
			if (action == 0)
			{
				this.ReportFailure();
			}
			else
			{
				if (this.currentAction != 0)
				{
					throw new ProtocolException(187, StringTable.StringLookup.Get(309594));
				}
				this.ResetPending();
				if (!this.ResetState() && action != 1 && action != 2)
				{
					// This connect runs outside the try, before currentAction is set, so its
					// failure reaches the caller directly and the session stays idle.
					this.Connect();
				}
				this.currentAction = action;
				try
				{
					switch (action)
					{
						case 1:
							this.Connect();
							break;
						case 2:
							this.Disconnect();
							break;
						case 3:
							this.SendAndCheck(StringTable.StringLookup.Get(188794));
							this.ReceiveList(4);
							break;
						case 4:
							this.SendAndCheck(StringTable.StringLookup.Get(330860) + this.groupListArguments);
							this.ReceiveList(4);
							break;
						case 5:
							if (this.TextEncoder.DefaultEncoding() == 1)
							{
								this.TextEncoder.SetCharset(StringUtil.SecondaryKey);
							}
							this.SendAndCheck(StringTable.StringLookup.Get(330884) + this.overviewRange);
							this.ReceiveList(5);
							break;
						case 6:
							this.PrepareFetch();
							this.SendAndCheck(StringTable.StringLookup.Get(330900) + this.currentArticle);
							this.ReceiveList(1);
							break;
						case 7:
							this.PrepareFetch();
							this.SendAndCheck(StringTable.StringLookup.Get(330920) + this.currentArticle);
							this.ReceiveList(1);
							break;
						case 8:
							this.PrepareFetch();
							if (this.TextEncoder.DefaultEncoding() == 1)
							{
								this.TextEncoder.SetCharset(StringUtil.SecondaryKey);
							}
							this.SendAndCheck(StringTable.StringLookup.Get(330934) + this.currentArticle);
							this.ReceiveList(2);
							break;
						case 9:
							this.Post();
							break;
						case 10:
							this.ClearArticle();
							break;
						case 11:
							this.SearchHeaders();
							this.ReceiveList(6);
							break;
						case 12:
							if (this.pendingCommand.Length > 0)
							{
								this.SendAndCheck(this.pendingCommand);
							}
							break;
						case 13:
							this.SelectGroup();
							break;
					}
				}
				catch (ProtocolException ex)
				{
					this.HandleError(ex);
				}
				finally
				{
					try
					{
						// A pending error with code 201 also marks the session inactive.
						if (this.Pending != null)
						{
							if (this.Pending.GetErrorCode() == 201)
							{
								this.SetActive3(false);
							}
							this.GetOutputPath();
						}
					}
					finally
					{
						// Resetting here, inside the nested finally, frees the session for the
						// next action even if the cleanup above throws.
						this.currentAction = 0;
					}
				}
			}
		}

		/// <summary>
		/// Returns the base's proxy host.
		/// </summary>
		public string GetErrorText()
		{
			return this.GetProxyHost();
		}

		public void SetRemotePath(string value)
		{
			try
			{
				this.SetProxyHost(value);
			}
			catch (ProtocolException ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Returns the base's proxy port, which the constructor sets to 119 or 563.
		/// </summary>
		public int GetRetryCount()
		{
			return this.GetProxyPort();
		}

		public void SetRetryCount(int value)
		{
			try
			{
				this.SetProxyPort(value);
			}
			catch (ProtocolException ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Holds the user that Connect sends when non-empty; null becomes empty.
		/// </summary>
		public string GetMessage()
		{
			return this.user;
		}

		public void SetMessage(string value)
		{
			this.user = ((value != null) ? value : IEngineAccess.EmptyString);
		}

		/// <summary>
		/// Holds the password that Connect sends after the user when non-empty.
		/// </summary>
		public string GetReturnMessage()
		{
			return this.password;
		}

		public void SetReturnMessage(string value)
		{
			this.password = ((value != null) ? value : IEngineAccess.EmptyString);
		}

		/// <summary>
		/// Holds the sender that Post requires. A fetch clears it and fills it again from the reply
		/// headers.
		/// </summary>
		public string GetAccountName()
		{
			return this.articleFrom;
		}

		public void SetAccountName(string value)
		{
			this.articleFrom = StringUtil.StringOrEmpty(value);
		}

		public string GetGroupName()
		{
			return this.organization;
		}

		public void SetGroupName(string value)
		{
			this.organization = ((value != null) ? value : IEngineAccess.EmptyString);
		}

		public string GetUserName()
		{
			return this.subject;
		}

		public void SetUserName(string value)
		{
			this.subject = StringUtil.StringOrEmpty(value);
		}

		public string GetBoxName()
		{
			return this.newsgroups;
		}

		public void SetBoxName(string value)
		{
			this.newsgroups = ((value != null) ? value : IEngineAccess.EmptyString);
		}

		public string GetFolderName()
		{
			return this.references;
		}

		public void SetFolderName(string value)
		{
			this.references = StringUtil.StringOrEmpty(value);
		}

		public string GetItemName()
		{
			return this.replyTo;
		}

		public void SetItemName(string value)
		{
			this.replyTo = ((value != null) ? value : IEngineAccess.EmptyString);
		}

		public string GetPathName()
		{
			return this.otherHeaders;
		}

		/// <summary>
		/// The stored value ends without trailing line breaks, so Post's single CR LF ends it.
		/// </summary>
		public void SetPathName(string value)
		{
			this.otherHeaders = StringUtil.RemoveTrailingLineBreaks(value);
		}

		/// <summary>
		/// Returns empty unless the last fetch ran with StartTicks nonzero.
		/// </summary>
		public string GetListingText()
		{
			return (this.articleHeaders != null) ? this.articleHeaders.ToText() : IEngineAccess.EmptyString;
		}

		public string GetCurrentEntryName()
		{
			return (this.articleText != null) ? this.articleText.DecodeWithEncoding() : IEngineAccess.EmptyString;
		}

		/// <summary>
		/// Stores the body for Post, encoded with the encoder's current written encoding; null
		/// removes it.
		/// </summary>
		public void SetCurrentEntry(string value)
		{
			if (value == null)
			{
				this.articleText = null;
			}
			else
			{
				this.articleText = new GrowableByteBuffer().Append(this.TextEncoder.EncodeToBytes(value));
				this.articleText.SetEncoding(this.TextEncoder.GetWrittenEncoding());
			}
		}

		public string GetLoginUser()
		{
			return this.groupListArguments;
		}

		public void SetLoginUser(string value)
		{
			this.groupListArguments = ((value != null) ? value : IEngineAccess.EmptyString);
		}

		public string GetLocalPath()
		{
			return this.currentGroup;
		}

		/// <summary>
		/// Setting a non-empty group selects it at once through action 13, and a failed selection
		/// empties it again. An empty value only clears the group.
		/// </summary>
		public void SetLocalPath(string value)
		{
			this.currentGroup = ((value != null) ? value : IEngineAccess.EmptyString);
			if (this.currentGroup.Length > 0)
			{
				this.RunAction(13);
			}
		}

		/// <summary>
		/// The group's first article, or -1 when it exceeds int.MaxValue.
		/// </summary>
		public int GetFileSize()
		{
			return (int)((this.firstArticle <= 2147483647L) ? this.firstArticle : -1L);
		}

		public int GetFileTimestamp()
		{
			return (int)((this.lastArticle <= 2147483647L) ? this.lastArticle : -1L);
		}

		public int GetFileOffset()
		{
			return (int)((this.articleCount <= 2147483647L) ? this.articleCount : -1L);
		}

		public string GetRemoteDirectory()
		{
			return this.currentArticle;
		}

		public void SetRemoteDirectory(string value)
		{
			if (value == null)
			{
				value = IEngineAccess.EmptyString;
			}
			if (!value.Equals(this.currentArticle))
			{
				this.currentArticle = value;
			}
		}

		public string GetLoginPassword()
		{
			return this.overviewRange;
		}

		public void SetLoginPassword(string value)
		{
			this.overviewRange = ((value != null) ? value : IEngineAccess.EmptyString);
		}

		public int GetLineWidth()
		{
			return this.lineWidth;
		}

		public void SetLineWidth(int value)
		{
			this.lineWidth = ((value <= 0) ? 0 : value);
		}

		/// <summary>
		/// Runs action 12 at once. An empty value sends nothing, but RunAction may still connect.
		/// </summary>
		public void SetPendingCommand(string value)
		{
			this.pendingCommand = ((value != null) ? value : IEngineAccess.EmptyString);
			this.RunAction(12);
		}

		public int GetBlockLimit()
		{
			return this.maxLines;
		}

		/// <summary>
		/// Limits how many body lines are kept in articleText: 0 keeps all and a negative value
		/// keeps none. With 2, the first two complete lines are kept and the third is not, though
		/// it is still written and reported.
		/// </summary>
		public void SetBlockLimit(int value)
		{
			this.maxLines = value;
		}

		public string GetPrefixText()
		{
			return this.searchHeader;
		}

		public void SetPrefixText(string value)
		{
			this.searchHeader = ((value != null) ? value : IEngineAccess.EmptyString);
		}

		public string GetSuffixText()
		{
			return this.searchPattern;
		}

		public void SetSuffixText(string value)
		{
			this.searchPattern = ((value != null) ? value : IEngineAccess.EmptyString);
		}

		public string GetMiddleText()
		{
			return this.searchRange;
		}

		public void SetMiddleText(string value)
		{
			this.searchRange = ((value != null) ? value : IEngineAccess.EmptyString);
		}

		public string GetExtraData()
		{
			return this.extraData;
		}

		public string GetExtraHeaders()
		{
			return this.extraHeaders;
		}

		/// <summary>
		/// The lists are returned by reference and cleared when the next action of the matching
		/// kind starts.
		/// </summary>
		public ExtendedArrayList GetHeaderList()
		{
			return this.headers;
		}

		public ExtendedArrayList GetOverviewList()
		{
			return this.overviews;
		}

		public ExtendedArrayList GetGroupList()
		{
			return this.groups;
		}

		public override void NotifyConnectionStatus(string connectionEvent, int statusCode, string description, string extra)
		{
			if (this.host != null)
			{
				this.host.FireConnectionStatus(connectionEvent, statusCode, description);
			}
		}

		/// <summary>
		/// Status 0 is only traced to the host; any other status raises 182 through the base.
		/// </summary>
		public override void NotifyConnected(int statusCode, string description)
		{
			if (statusCode == 0)
			{
				this.OnError(2, StringTable.StringLookup.Get(314832));
			}
			else
			{
				base.RaiseError(new ProtocolException(182, StringTable.StringLookup.Get(314856)));
			}
		}

		public override void NotifyDisconnected(int statusCode, string description)
		{
			if (statusCode == 0)
			{
				this.OnError(2, StringTable.StringLookup.Get(314924));
			}
			else
			{
				base.RaiseError(new ProtocolException(182, StringTable.StringLookup.Get(314856)));
			}
		}

		/// <summary>
		/// Routes each chunk by receiveState: 0 goes to the base as command replies, 1 is headers,
		/// 2 and 3 are body, and 4 to 6 are list lines. The chunk carries no line break of its own;
		/// endOfLine marks that it completes a line.
		/// </summary>
		public override void NotifyDataIn(byte[] data, bool endOfLine)
		{
			switch (this.receiveState)
			{
				case 0:
					base.NotifyDataIn(data, endOfLine);
					break;
				case 1:
					// Only complete header lines are handled; chunks without endOfLine are ignored
					// in this state.
					if (endOfLine)
					{
						// An empty line ends the headers. The output file is opened when
						// OutputPath is set, and the next chunk starts the body.
						if (data.Length == 0)
						{
							if (this.OutputPath.Length > 0)
							{
								try
								{
									base.OpenOutputFile(0L);
								}
								catch (ProtocolException ex)
								{
									this.HandleError(ex);
									base.RaiseError(ex);
								}
							}
							this.atLineStart = true;
							this.receiveState = 2;
						}
						else if (data.Length == 1 && data[0] == 46)
						{
							this.receiveState = 0;
						}
						else
						{
							// A nameless line continues the previous header, which is why
							// lastHeaderName, not name, selects the field to extend.
							string line = StringUtil.DecodePlatformBytes(data);
							string name = HeaderFieldList.ExtractScheme(line);
							string value = HeaderFieldList.ExtractAuthority(line);
							this.OnHeader(name, value);
							if (name.Length > 0)
							{
								this.lastHeaderName = name;
							}
							if (this.articleHeaders != null)
							{
								if (name.Length > 0)
								{
									this.articleHeaders.Append(name).Append(StringTable.StringLookup.Get(1324));
								}
								this.articleHeaders.Append(StringTable.StringLookup.Get(6374)).Append(value).Append(IEngineAccess.CrLf);
							}
							// Decoding happens after OnHeader and the capture, so those see the
							// raw value and only the fields below get the decoded text.
							if (StringUtil.EqualsIgnoreCase(this.lastHeaderName, StringTable.StringLookup.Get(105196)))
							{
								this.TextEncoder.ParseCharsetParameter(value);
								if (this.articleText != null)
								{
									this.articleText.SetEncoding(this.TextEncoder.GetCharset());
								}
							}
							else if (StringUtil.EqualsIgnoreCase(this.lastHeaderName, StringTable.StringLookup.Get(330948)) || StringUtil.EqualsIgnoreCase(this.lastHeaderName, StringTable.StringLookup.Get(141030)) || StringUtil.EqualsIgnoreCase(this.lastHeaderName, StringTable.StringLookup.Get(330966)))
							{
								value = this.TextEncoder.DecodeHeader(value);
							}
							// Values are appended rather than replaced, so continuation lines join
							// their header; PrepareFetch empties the fields first.
							if (StringUtil.EqualsIgnoreCase(this.lastHeaderName, StringTable.StringLookup.Get(330986)))
							{
								this.articleFrom += value;
							}
							else if (StringUtil.EqualsIgnoreCase(this.lastHeaderName, StringTable.StringLookup.Get(330998)))
							{
								this.organization += value;
							}
							else if (StringUtil.EqualsIgnoreCase(this.lastHeaderName, StringTable.StringLookup.Get(331018)))
							{
								this.newsgroups += value;
							}
							else if (StringUtil.EqualsIgnoreCase(this.lastHeaderName, StringTable.StringLookup.Get(331042)))
							{
								this.references += value;
							}
							else if (StringUtil.EqualsIgnoreCase(this.lastHeaderName, StringTable.StringLookup.Get(331066)))
							{
								this.replyTo += value;
							}
							else if (StringUtil.EqualsIgnoreCase(this.lastHeaderName, StringTable.StringLookup.Get(331094)))
							{
								this.subject += value;
							}
							else if (StringUtil.EqualsIgnoreCase(this.lastHeaderName, StringTable.StringLookup.Get(331112)))
							{
								this.extraHeaders += value;
							}
							else if (StringUtil.EqualsIgnoreCase(this.lastHeaderName, StringTable.StringLookup.Get(258946)))
							{
								this.extraData += value;
							}
						}
					}
					break;
				case 2:
				case 3:
					// The first body chunk raises the incoming start event, moves to state 3 and
					// resets lineCount. An empty first line is consumed here without being
					// written.
					if (this.receiveState == 2)
					{
						this.OnStatus(1);
						this.receiveState = 3;
						this.lineCount = 0;
						if (data.Length == 0)
						{
							break;
						}
					}
					// At a line start, a lone byte 46 ends the body: the reply is read, the end
					// event fires and the state returns to 0. A longer line starting with 46 loses
					// that byte, so bytes 46 46 65 are written as 46 65.
					if (this.atLineStart && data.Length > 0 && data[0] == 46)
					{
						if (data.Length == 1)
						{
							this.SendAndReadReply();
							this.OnFinished(1);
							this.receiveState = 0;
							break;
						}
						data = StringUtil.SafeSubarray(data, 1, data.Length - 1);
					}
					// atLineStart follows endOfLine, so byte 46 is special only in the first chunk
					// of a line.
					this.atLineStart = endOfLine;
					try
					{
						base.WriteChunk(data, endOfLine ? IEngineAccess.CrLfBytes : IEngineAccess.EmptyBytes);
					}
					catch (ProtocolException ex2)
					{
						this.HandleError(ex2);
						base.RaiseError(ex2);
					}
					if (endOfLine)
					{
						this.lineCount++;
					}
					if (this.articleText != null && (this.maxLines == 0 || this.lineCount <= this.maxLines))
					{
						this.articleText.SetOrAppend(data);
						if (endOfLine)
						{
							this.articleText.Append(IEngineAccess.CrLfBytes);
						}
					}
					// Each complete line counts two extra bytes for its line break; a 10-byte line
					// adds 12.
					this.bytesTransferred += data.Length + (endOfLine ? 2 : 0);
					this.OnTransfer(1, this.bytesTransferred, data, endOfLine);
					break;
				default:
					// Chunks gather until a line is complete. A buffer that is empty after
					// appending, or that holds only byte 46, ends the list.
					this.lineBuffer.SetOrAppend(data);
					if (this.lineBuffer.Length() != 0 && (this.lineBuffer.Length() != 1 || this.lineBuffer.GetBuffer()[0] != 46))
					{
						if (endOfLine)
						{
							try
							{
								switch (this.receiveState)
								{
									case 4:
									{
										this.ParseGroupLine(this.lineBuffer.DecodeAll());
										break;
									}
									case 5:
									{
										this.ParseOverviewLine(this.lineBuffer.DecodeAll());
										break;
									}
									case 6:
									{
										this.ParseSearchLine(this.lineBuffer.DecodeAll());
										break;
									}
								}
							}
							catch (ProtocolException ex3)
							{
								base.RaiseError(ex3);
							}
							// The buffer is cleared after each complete line, so the next line is
							// parsed on its own.
							this.lineBuffer.Reset();
						}
					}
					else
					{
						this.receiveState = 0;
					}
					break;
			}
		}

		public override void OnStatus(int direction)
		{
			if (this.host != null)
			{
				this.host.FireStartTransfer(direction);
			}
		}

		public override void OnFinished(int direction)
		{
			if (this.host != null)
			{
				this.host.FireEndTransfer(direction);
			}
		}

		/// <summary>
		/// Percent done comes from the segment for the given direction; body data uses direction 1.
		/// </summary>
		public void OnTransfer(int direction, int bytes, byte[] text, bool endOfLine)
		{
			if (this.host != null)
			{
				this.host.FireTransfer(direction, bytes, this.Segments[direction].GetPercentDone(bytes), text, endOfLine);
			}
		}

		public override void OnDataBlock(int direction, long bytes, byte[] text)
		{
			if (this.host != null)
			{
				this.host.FireTransfer(direction, bytes, this.Segments[direction].GetPercentDone(bytes), text, false);
			}
		}

		public override void FireError(int code, string description)
		{
			if (this.host != null)
			{
				this.host.FireError(code, description);
			}
		}

		/// <summary>
		/// A header line with no name is a continuation and is appended to the previous entry. When
		/// the list is capped at 0, or the header it continues was dropped at the cap, a
		/// continuation is treated like a new entry and dropped. Here -1 means no limit. The host
		/// always receives every header.
		/// </summary>
		public void OnHeader(string name, string value)
		{
			if (name.Length != 0 || this.maxHeaders == 0 || this.headerDropped)
			{
				// With a cap of 2, a third named header sets headerDropped, and its continuation
				// lines are dropped too until a later named header is checked again.
				this.headerDropped = this.maxHeaders != -1 && this.headers.GetCount() >= this.maxHeaders;
				if (!this.headerDropped)
				{
					this.headers.Append(new NameValue(name, value));
				}
			}
			else
			{
				((NameValue)this.headers.PeekLast()).AppendValue(value);
			}
			if (this.host != null)
			{
				this.host.FireHeader(name, value);
			}
		}

		/// <summary>
		/// Keeps at most maxGroups entries: -1 means no cap and 0 keeps none. The host is told of
		/// every group regardless.
		/// </summary>
		public void OnGroupList(string group, int first, int last, bool canPost)
		{
			if (this.maxGroups == -1 || this.groups.GetCount() < this.maxGroups)
			{
				NewsGroupEntry entry = new NewsGroupEntry(group, first, last, canPost);
				this.groups.Append(entry);
			}
			if (this.host != null)
			{
				this.host.FireGroupList(group, first, last, canPost);
			}
		}

		/// <summary>
		/// Keeps at most maxOverviews entries on the same rule as the group list, while the host
		/// sees every line.
		/// </summary>
		public void OnGroupOverview(int number, string subjectText, string fromText, string dateText, string messageId, string referencesText, int bytes, int lines, string otherText)
		{
			if (this.maxOverviews == -1 || this.overviews.GetCount() < this.maxOverviews)
			{
				ArticleData entry = new ArticleData(number, subjectText, fromText, dateText, messageId, referencesText, bytes, lines, otherText);
				this.overviews.Append(entry);
			}
			if (this.host != null)
			{
				this.host.FireGroupOverview(number, subjectText, fromText, dateText, messageId, referencesText, bytes, lines, otherText);
			}
		}

		public void OnGroupSearch(int number, string header)
		{
			if (this.host != null)
			{
				this.host.FireGroupSearch(number, header);
			}
		}

		/// <summary>
		/// Forwards trace lines: direction 0 is outgoing commands, 1 is reply lines and 2 is
		/// session notes.
		/// </summary>
		public override void OnError(int direction, string message)
		{
			if (this.host != null)
			{
				this.host.FirePITrail(direction, message);
			}
		}

		/// <summary>
		/// Body bytes received in the current ReceiveList, including two per line break.
		/// </summary>
		private int bytesTransferred;

		/// <summary>
		/// Code of the running action, or 0 when idle.
		/// </summary>
		private int currentAction;

		/// <summary>
		/// 0 replies, 1 headers, 2 first body chunk, 3 body, 4 groups, 5 overviews, 6 search
		/// results.
		/// </summary>
		private int receiveState;

		private int maxLines;

		/// <summary>
		/// Passed to header encoding in Post; never negative.
		/// </summary>
		private int lineWidth;

		private long firstArticle;

		private long lastArticle;

		private long articleCount;

		/// <summary>
		/// Complete body lines seen in the current body, checked against maxLines.
		/// </summary>
		private int lineCount;

		private long groupFirstArticle;

		private long groupLastArticle;

		private long overviewArticle;

		private long overviewByteCount;

		private long overviewLineCount;

		private long searchArticle;

		private string articleFrom;

		private string organization;

		private string subject;

		private string newsgroups;

		private string references;

		private string replyTo;

		private string otherHeaders;

		private string pendingCommand;

		/// <summary>
		/// Null unless PrepareFetch allocated it.
		/// </summary>
		private TextBuffer articleHeaders;

		/// <summary>
		/// Captured body after a fetch, or the body to post set through SetCurrentEntry.
		/// </summary>
		private GrowableByteBuffer articleText;

		private string user;

		private string password;

		private string currentGroup;

		private string currentArticle;

		/// <summary>
		/// Last non-empty header name, kept so continuation lines extend the right field.
		/// </summary>
		private string lastHeaderName;

		private string groupListArguments;

		private string overviewRange;

		private string searchHeader;

		private string searchPattern;

		private string searchRange;

		private GrowableByteBuffer lineBuffer;

		/// <summary>
		/// True when the next chunk begins a new body line.
		/// </summary>
		private bool atLineStart;

		private string extraData;

		private string extraHeaders;

		/// <summary>
		/// Null when neither the owner nor a listener implements INntpHost.
		/// </summary>
		private INntpHost host;

		private ExtendedArrayList headers;

		private ExtendedArrayList overviews;

		private ExtendedArrayList groups;

		/// <summary>
		/// Cap for the header list; -1 means no cap.
		/// </summary>
		private int maxHeaders;

		/// <summary>
		/// Set when the last named header hit the cap, so its continuations are dropped as well.
		/// </summary>
		private bool headerDropped;

		private int maxOverviews;

		private int maxGroups;
	}
}
