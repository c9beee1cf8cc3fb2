/*
 * Turns a streamed markup response into calls on a TransferClient. FeedResponse hands text to the
 * inherited scanner, which calls back the Emit and prefix-mapping overrides below. A level counter
 * from 0 to 4 tracks which expected element is open. nestedDepth counts elements that are skipped,
 * or property elements, so their end tags unwind without changing level. In fast-listing mode,
 * five property values per status group go to OnDirectoryEntry; otherwise raw markup is captured,
 * one work item is added per property, and status text becomes the items' description. Call
 * BeginResponse before each response.
 */
using System;

namespace FileTransfer
{
	internal sealed class StreamParser : MarkupScanner
	{
		/// <summary>
		/// Text of the level-2 child matched by lookup 358228; replaced with a new buffer at each
		/// record start and passed to the client when a status group or record ends.
		/// </summary>
		private TextBuffer hrefText;
		private TextBuffer statusText;
		private TextBuffer descriptionText;
		/// <summary>
		/// Five values collected in fast-listing mode; each takes the finished currentText buffer
		/// when its property closes, and all are reset after every status group.
		/// </summary>
		private TextBuffer listingField1;
		private TextBuffer listingField2;
		private TextBuffer listingField3;
		private TextBuffer listingField4;
		private TextBuffer listingField5;
		private TransferClient client;
		/// <summary>
		/// Expected-element position: 0 outside the root, 1 in the root, 2 in a record, 3 in a
		/// status group, 4 in its property container.
		/// </summary>
		private int level;
		/// <summary>
		/// Outside level 4, any non-zero value means an unmatched element is open and tags only
		/// adjust this count; at level 4 it is depth below the container, so 1 means a direct
		/// property is open.
		/// </summary>
		private int nestedDepth;
		/// <summary>
		/// Client item count when the current status group began, marking which items its status
		/// applies to; -1 when no group is open.
		/// </summary>
		private int firstItemIndex;
		/// <summary>
		/// Buffer that EmitCharacters and EmitSpecialSection append to; null discards text.
		/// </summary>
		private TextBuffer currentText;
		/// <summary>
		/// While non-null, AppendChar copies each scanned character here, capturing one property's
		/// markup in non-fast mode.
		/// </summary>
		private TextBuffer rawProperty;
		private GrowableByteBuffer rawResponse;
		/// <summary>
		/// Parallel with namespaceUris: index i of each list forms one prefix/URI pair.
		/// </summary>
		private ExtendedArrayList prefixes;
		private ExtendedArrayList namespaceUris;
		/// <summary>
		/// Clone of the scanner's entries made by the latest BuildAttributeText call, consumed when
		/// a property ends.
		/// </summary>
		private ExtendedArrayList savedAttributes;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal StreamParser(TransferClient client, object owner) : base(null, owner)
		{
			hrefText = new TextBuffer();
			statusText = new TextBuffer();
			descriptionText = new TextBuffer();
			listingField1 = new TextBuffer();
			listingField2 = new TextBuffer();
			listingField3 = new TextBuffer();
			listingField4 = new TextBuffer();
			listingField5 = new TextBuffer();
			level = 0;
			firstItemIndex = -1;
			prefixes = new ExtendedArrayList();
			namespaceUris = new ExtendedArrayList();
			savedAttributes = new ExtendedArrayList();
			this.client = client;
			SetParsingDocument(false);
			SetValidateStructure(true);
		}
		/// <summary>Starts a new response: the scanner and the listing state are cleared.</summary>
		internal void BeginResponse()
		{
			// The client's namespace entries and the prefix lists are not cleared here and carry
			// over between responses.
			ResetParser();
			level = 0;
			nestedDepth = 0;
			firstItemIndex = -1;
		}

		/// <summary>Takes the next part of the response text.</summary>
		internal void FeedResponse(string text)
		{
			FeedString(text);
		}

		private void ReportError(ProtocolException error)
		{
			HandleError(error);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override void AppendChar(char ch)
		{
			// Each character passing through is copied into whichever capture buffers are active
			// before the base scanner handles it.
			if (rawProperty != null)
			{
				rawProperty.Append(ch);
			}
			if (rawResponse != null)
			{
				// Characters are stored as 32-bit values and read back with DecodeAll when the
				// record ends.
				rawResponse.AppendInt32(ch);
			}
			base.AppendChar(ch);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string BuildAttributeText()
		{
			TextBuffer text = new TextBuffer();
			// Failure on one pair is ignored, and that pair may be left partly written.
			for (int i = 0; i < prefixes.GetCount(); i++)
			{
				try
				{
					text.Append(StringTable.StringLookup.GetString(339874)).Append((string)prefixes.GetAt(i)).Append(StringTable.StringLookup.GetString(296864)).Append((string)namespaceUris.GetAt(i)).Append(StringTable.StringLookup.GetString(19306));
				}
				catch (Exception)
				{
				}
			}
			// A ProtocolException from an entry is reported and the loop continues with the next
			// entry.
			for (int i = 0; i < entries.GetCount(); i++)
			{
				EntryRecord entry = (EntryRecord)entries.GetAt(i);
				try
				{
					text.Append(entry.GetName()).Append(StringTable.StringLookup.GetString(296864)).Append(entry.GetDetail()).Append(StringTable.StringLookup.GetString(19306));
				}
				catch (ProtocolException ex)
				{
					ReportError(ex);
				}
			}
			// This clone is what EmitEndElement turns into the work item's owner string, so the
			// call must happen at the property's start tag.
			savedAttributes = (ExtendedArrayList)entries.Clone();
			return text.ToText();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void EmitStartElement(string namespaceUri, string localName, string qualifiedName, bool isEmptyElement)
		{
			// Text capture stops at each start tag except below a property at level 4, where
			// descendant text keeps flowing into that property's buffer.
			if (level != 4 || nestedDepth == 0)
			{
				currentText = null;
			}
			if (nestedDepth > 0 && level != 4)
			{
				nestedDepth = nestedDepth + 1;
				return;
			}
			// Names compare as namespace URI joined to local name, so the prefix used does not
			// matter.
			string name = namespaceUri + localName;
			switch (level)
			{
			case 0:
				if (name.Equals(StringTable.StringLookup.GetString(358166)))
				{
					level = 1;
					return;
				}
				// An unexpected element is skipped with its whole subtree.
				nestedDepth = nestedDepth + 1;
				return;
			case 1:
				if (name.Equals(StringTable.StringLookup.GetString(358200)))
				{
					level = 2;
					// A new record clears the client's items, and its raw text is seeded with a
					// start tag rebuilt from qualifiedName and the current attributes.
					client.ClearItems();
					rawResponse = new GrowableByteBuffer();
					hrefText = new TextBuffer();
					rawResponse.AppendText(StringTable.StringLookup.GetString(19518)).AppendText(qualifiedName).AppendText(BuildAttributeText()).AppendText(StringTable.StringLookup.GetString(19524));
					return;
				}
				nestedDepth = nestedDepth + 1;
				return;
			case 2:
				if (name.Equals(StringTable.StringLookup.GetString(358228)))
				{
					// This match still falls through to the depth increment, so its end tag only
					// decrements depth while its text is captured.
					currentText = hrefText;
				}
				else if (name.Equals(StringTable.StringLookup.GetString(358248)))
				{
					level = 3;
					firstItemIndex = client.GetItemCount();
					statusText = new TextBuffer();
					descriptionText = new TextBuffer();
					return;
				}
				nestedDepth = nestedDepth + 1;
				return;
			case 3:
				if (name.Equals(StringTable.StringLookup.GetString(358276)))
				{
					currentText = statusText;
				}
				else if (name.Equals(StringTable.StringLookup.GetString(358300)))
				{
					// Entering the container does not count depth, so depth 0 at level 4 means the
					// container itself is the innermost open element.
					level = 4;
					return;
				}
				else if (name.Equals(StringTable.StringLookup.GetString(358320)))
				{
					currentText = descriptionText;
				}
				nestedDepth = nestedDepth + 1;
				return;
			case 4:
				break;
			default:
				return;
			}
			if (nestedDepth == 0)
			{
				// Each of the five known properties gets a fresh buffer; other properties get
				// none, so their text is dropped.
				if (client.isFastListing)
				{
					if (name.Equals(StringTable.StringLookup.GetString(358370)))
					{
						currentText = new TextBuffer();
					}
					else if (name.Equals(StringTable.StringLookup.GetString(358404)))
					{
						currentText = new TextBuffer();
					}
					else if (name.Equals(StringTable.StringLookup.GetString(358452)))
					{
						currentText = new TextBuffer();
					}
					else if (name.Equals(StringTable.StringLookup.GetString(358496)))
					{
						currentText = new TextBuffer();
					}
					else if (name.Equals(StringTable.StringLookup.GetString(358536)))
					{
						currentText = new TextBuffer();
					}
				}
				else
				{
					// A start tag is rebuilt here, after which AppendChar copies scanned
					// characters until rawProperty is cleared at the end tag.
					rawProperty = new TextBuffer();
					TextBuffer text = rawProperty.Append(StringTable.StringLookup.GetString(19518)).Append(qualifiedName).Append(BuildAttributeText());
					string closing;
					if (!isEmptyElement)
					{
						closing = StringTable.StringLookup.GetString(19524);
					}
					else
					{
						closing = StringTable.StringLookup.GetString(296978);
					}
					text.Append(closing);
				}
			}
			nestedDepth = nestedDepth + 1;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void EmitEndElement(string namespaceUri, string localName, string qualifiedName, bool isEmptyElement)
		{
			// Mirrors the start handler: an end tag inside a skipped subtree only unwinds depth.
			if (nestedDepth > 0 && level != 4)
			{
				nestedDepth = nestedDepth - 1;
				return;
			}
			switch (level)
			{
			case 1:
				level = 0;
				return;
			case 2:
				level = 1;
				// In non-fast mode the record's href and captured raw text go to the client before
				// capture stops.
				if (!client.isFastListing)
				{
					client.OnResourceProperties(hrefText.ToText(), rawResponse.DecodeAll());
				}
				hrefText = null;
				rawResponse = null;
				return;
			case 3:
				level = 2;
				if (client.isFastListing)
				{
					// One entry is reported per status group; a property missing from the group
					// contributes the empty buffer left by the last reset.
					client.OnDirectoryEntry(hrefText.ToText(), listingField1.ToText(), listingField2.ToText(), listingField3.ToText(), listingField4.ToText(), listingField5.ToText());
				}
				else
				{
					try
					{
						// If parsing fails, code becomes lookup 300596, the same value that
						// prevents descriptionText from being appended.
						string code = ReadFirstValue(statusText.ToText());
						string reason = SetCurrentName(statusText.ToText());
						if (!code.Equals(StringTable.StringLookup.GetString(300596)) && descriptionText.GetLength() > 0)
						{
							reason = reason + StringTable.StringLookup.GetString(12724) + descriptionText.ToText();
						}
						// The reason becomes the description of each item added since the group
						// opened; a ProtocolException is swallowed so parsing continues.
						if (firstItemIndex > -1 && statusText.GetLength() > 0)
						{
							for (int index = firstItemIndex; index < client.GetItemCount(); index++)
							{
								client.GetItem(index).SetDescription(reason);
							}
						}
					}
					catch (ProtocolException)
					{
					}
				}
				listingField1 = new TextBuffer();
				listingField2 = new TextBuffer();
				listingField3 = new TextBuffer();
				listingField4 = new TextBuffer();
				listingField5 = new TextBuffer();
				firstItemIndex = -1;
				statusText = new TextBuffer();
				return;
			case 4:
				break;
			default:
				return;
			}
			// At depth 0 this end tag closes the container, returning to the status group.
			if (nestedDepth == 0)
			{
				level = 3;
				return;
			}
			nestedDepth = nestedDepth - 1;
			// Only an end tag that brings depth back to 0 closes a direct property; deeper end
			// tags just unwind.
			if (nestedDepth != 0)
			{
				return;
			}
			string name = namespaceUri + localName;
			try
			{
				if (client.isFastListing)
				{
					if (name.Equals(StringTable.StringLookup.GetString(358370)))
					{
						listingField1 = currentText;
					}
					else if (name.Equals(StringTable.StringLookup.GetString(358404)))
					{
						listingField2 = currentText;
					}
					else if (name.Equals(StringTable.StringLookup.GetString(358452)))
					{
						listingField3 = currentText;
					}
					else if (name.Equals(StringTable.StringLookup.GetString(358496)))
					{
						listingField4 = currentText;
					}
					else if (name.Equals(StringTable.StringLookup.GetString(358536)))
					{
						listingField5 = currentText;
					}
				}
				else
				{
					int itemIndex = client.GetItemCount();
					// Non-fast mode appends one work item per property by growing the client's
					// list by one.
					client.ResizeItems(itemIndex + 1);
					WorkItem item = client.GetItem(itemIndex);
					string attributes = IEngineAccess.EmptyString;
					// Each saved entry contributes prefix, separator, name, separator, detail and
					// separator, with another separator between entries.
					for (int i = 0; i < savedAttributes.GetCount(); i++)
					{
						if (i > 0)
						{
							attributes = attributes + StringTable.StringLookup.GetString(6374);
						}
						EntryRecord entry = (EntryRecord)savedAttributes.ReadAt(i);
						string[] parts = new string[7];
						parts[0] = attributes;
						parts[1] = entry.GetPrefix();
						parts[2] = StringTable.StringLookup.GetString(1324);
						parts[3] = entry.GetName();
						parts[4] = StringTable.StringLookup.GetString(296864);
						parts[5] = entry.GetDetail();
						parts[6] = StringTable.StringLookup.GetString(19306);
						attributes = string.Concat(parts);
					}
					savedAttributes.Clear();
					string prefix;
					// The prefix is the part of qualifiedName before the separator, or empty if
					// there is none.
					if (qualifiedName.IndexOf(StringTable.StringLookup.GetString(1324)) < 0)
					{
						prefix = IEngineAccess.EmptyString;
					}
					else
					{
						prefix = StringUtil.SubstringRange(qualifiedName, 0, qualifiedName.IndexOf(StringTable.StringLookup.GetString(1324)));
					}
					item.SetOwner(attributes);
					item.SetTitle(localName);
					item.SetIdentifier(FindNamespace(prefix));
					string raw = rawProperty.ToText();
					// For example, a first match at index 10 makes the content start at 11 and run
					// to the last match of the other string; if that is not past the start, no
					// location is set.
					int start = raw.IndexOf(StringTable.StringLookup.GetString(19524)) + 1;
					int end = raw.LastIndexOf(StringTable.StringLookup.GetString(19518));
					if (start > 0 && end > start)
					{
						item.SetLocation(StringUtil.SubstringRange(raw, start, end));
					}
					// Clearing the buffer stops AppendChar from capturing until the next property
					// starts.
					rawProperty = null;
				}
			}
			catch (ProtocolException)
			{
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void EmitEntity(string name, TextBuffer output)
		{
			// The buffer is reused, so it is emptied first; five known names map to fixed strings.
			output.Truncate(0);
			if (name.Equals(StringTable.StringLookup.GetString(320786)))
			{
				output.Append(StringTable.StringLookup.GetString(19518));
			}
			else if (name.Equals(StringTable.StringLookup.GetString(320794)))
			{
				output.Append(StringTable.StringLookup.GetString(19524));
			}
			else if (name.Equals(StringTable.StringLookup.GetString(320802)))
			{
				output.Append(StringTable.StringLookup.GetString(19504));
			}
			else if (name.Equals(StringTable.StringLookup.GetString(328908)))
			{
				output.Append(StringTable.StringLookup.GetString(19320));
			}
			else if (name.Equals(StringTable.StringLookup.GetString(320824)))
			{
				output.Append(StringTable.StringLookup.GetString(19306));
			}
			else if (name.StartsWith(StringTable.StringLookup.GetString(19374)))
			{
				// The rest of the name after its first character is parsed as a decimal code: 65
				// appends character 65, while a non-numeric part such as x41 throws and is
				// ignored.
				try
				{
					char ch = (char)int.Parse(StringUtil.SubstringFrom(name, 1));
					output.Append(ch);
				}
				catch (Exception)
				{
				}
			}
			// An unresolved entity is written back as its name wrapped in two lookup strings.
			if (output.GetLength() == 0)
			{
				output.Append(StringTable.StringLookup.GetString(19504) + name + StringTable.StringLookup.GetString(9420));
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string FindNamespace(string prefix)
		{
			// Returns the value from the first client entry whose prefix matches, otherwise an
			// empty string.
			for (int i = 0; i < client.GetEntries().GetCount(); i++)
			{
				NamespaceDeclaration label = (NamespaceDeclaration)client.GetEntries().ReadAt(i);
				if (label.GetPrefix().Equals(prefix))
				{
					return label.GetLocalName();
				}
			}
			return IEngineAccess.EmptyString;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal string ReadFirstValue(string text)
		{
			TokenReader reader = new TokenReader(text);
			string result;
			try
			{
				// The first token is discarded and the second returned; any exception, such as too
				// few tokens, yields the fallback string.
				reader.NextToken();
				result = reader.NextToken();
			}
			catch (Exception)
			{
				result = StringTable.StringLookup.GetString(300596);
			}
			return result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal string SetCurrentName(string text)
		{
			TokenReader reader = new TokenReader(text);
			string result;
			try
			{
				reader.NextToken();
				string code = reader.NextToken();
				// Result starts one character past the second token's first occurrence: found at
				// index 9 with length 3, it starts at index 13.
				result = StringUtil.SubstringFrom(text, text.IndexOf(code) + code.Length + 1);
			}
			catch (Exception)
			{
				result = StringTable.StringLookup.GetString(2320);
			}
			return result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void StartPrefixMapping(string prefix, string uri)
		{
			ExtendedArrayList labels = client.GetEntries();
			bool found = false;
			for (int i = 0; i < labels.GetCount(); i++)
			{
				// A URI is added to the client's entries only once, keeping the prefix it arrived
				// with first.
				if (((NamespaceDeclaration)labels.ReadAt(i)).GetLocalName().Equals(uri))
				{
					found = true;
				}
			}
			if (!found)
			{
				client.GetEntries().Add(new NamespaceDeclaration(uri, prefix));
			}
			// A repeated prefix overwrites its URI in place instead of adding a second slot.
			int index = prefixes.IndexOf(prefix);
			if (index < 0)
			{
				prefixes.Append(prefix);
				namespaceUris.Append(uri);
			}
			else
			{
				namespaceUris.SetAt(uri, index);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void EndPrefixMapping(string prefix)
		{
			int index = prefixes.IndexOf(prefix);
			if (index > -1)
			{
				// Both list slots are removed together so the remaining pairs stay aligned.
				prefixes.RemoveAtIndex(index);
				namespaceUris.RemoveAtIndex(index);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void EmitCharacters(string text)
		{
			if (currentText != null)
			{
				currentText.Append(text);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void EmitSpecialSection(string kind, string text)
		{
			if (currentText != null)
			{
				// Only sections of one lookup kind contribute text; other kinds are ignored.
				if (kind.Equals(StringTable.StringLookup.GetString(357616)))
				{
					currentText.Append(text);
				}
			}
		}
	}
}
