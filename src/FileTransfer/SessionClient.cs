using System;

namespace FileTransfer
{
	internal sealed class SessionClient : TransferBase
	{
		private static readonly byte[] Utf8Bom;
		public static string DefaultStatusOk, DefaultStatusFailed, DefaultStatusPending, DefaultRequestTemplate;
		private IClientListener listener;
		private string rootPath, currentFolder, pathSuffix, extraValueOne;
		private string extraValueTwo, extraValueThree, extraValueFour, extraValueFive, fileNameField;
		private int nodeIndex, itemIndex, fieldIndex, attributeIndex, setIndex;
		private FeedChannelRecord requestState;
		private int entryIndex;
		private ExtendedArrayList entries;
		private int pageMode;
		private MarkupScanner connection;
		private ExtendedArrayList nodes, groups, sets;
		private ConfigSection currentEntry;
		private string requestUrl;

		public SessionClient(object parent, object owner) : 
				base(parent, owner)
		{
			listener = null;
			rootPath = "";
			currentFolder = "";
			pathSuffix = "";
			extraValueOne = "";
			extraValueTwo = "";
			extraValueThree = "";
			extraValueFour = "";
			extraValueFive = "";
			fileNameField = "";
			nodeIndex = 0;
			itemIndex = 0;
			fieldIndex = 0;
			attributeIndex = 0;
			setIndex = 0;
			requestState = new FeedChannelRecord();
			entryIndex = 0;
			entries = new ExtendedArrayList();
			pageMode = 0;
			nodes = new ExtendedArrayList();
			groups = new ExtendedArrayList();
			sets = new ExtendedArrayList();
			currentEntry = new ConfigSection();
			requestUrl = "";
			// Events are forwarded only when the parent implements IClientListener. Otherwise
			// every Raise method does nothing.
			if (parent is IClientListener)
			{
				listener = (IClientListener)parent;
			}
			// Created before ResetState, which calls into it.
			connection = new MarkupScanner(null, owner);
			ResetState();
		}

		public override void Dispose(bool disposing)
		{
			if (connection != null)
			{
				connection.Dispose();
			}
			base.Dispose(disposing);
		}

		public void SetRequestUrl(string value)
		{
			requestUrl = ProtocolChannel.EscapeText(value);
		}

		public string GetRequestUrl()
		{
			return requestUrl;
		}

		public void SetFileNameField(string value)
		{
			fileNameField = value;
		}

		public string GetFileNameField()
		{
			return fileNameField;
		}

		public FeedChannelRecord GetRequestState()
		{
			return requestState;
		}

		public void SetRequestState(FeedChannelRecord value)
		{
			requestState = value;
		}

		public string GetEntryName()
		{
			ConfigSection section;
			section = GetCurrentSection();
			string result = section.GetCharset();
			return result;
		}

		public void SetEntryName(string value)
		{
			ConfigSection section;
			section = GetCurrentSection();
			section.SetCharset(value);
		}

		public string GetEntryValue()
		{
			ConfigSection section;
			section = GetCurrentSection();
			string result = section.GetPart(pageMode);
			return result;
		}

		public void SetEntryValue(string value)
		{
			ConfigSection section;
			section = GetCurrentSection();
			section.SetPart(pageMode, value);
		}

		public int GetEntryCount()
		{
			return entries.GetCount();
		}

		public string GetEntryLabel()
		{
			ConfigSection section;
			section = GetCurrentSection();
			return section.GetContent();
		}

		public void SetEntryLabel(string value)
		{
			ConfigSection section;
			section = GetCurrentSection();
			section.SetContent(value);
		}

		public int GetEntryIndex()
		{
			return entryIndex;
		}

		/// <summary>
		/// -1 is a reset value, not a position: it empties the entry list and starts a fresh
		/// detached entry. Any other value must lie in 0..count-1 or the call throws 432.
		/// </summary>
		public void SetEntryIndex(int value)
		{
			if (value == -1)
			{
				entryIndex = 0;
				entries.Clear();
				currentEntry = new ConfigSection();
				return;
			}
			if (!((value >= 0) && (value < GetEntryCount())))
			{
				throw new ProtocolException(432, "Index out of range.");
			}
			SelectEntry(value);
		}

		private void SelectEntry(int index)
		{
			entryIndex = index;
			currentFolder = GetCurrentSection().GetLabel2();
		}

		/// <summary>
		/// Outside the list range the detached currentEntry is used, so the entry getters and
		/// setters never throw for an empty list.
		/// </summary>
		private ConfigSection GetCurrentSection()
		{
			ConfigSection section;
			if ((entryIndex < 0) || (entryIndex >= GetEntryCount()))
			{
				section = currentEntry;
			}
			else
			{
				section = (ConfigSection)(entries.ReadAt(entryIndex));
			}
			return section;
		}

		public ExtendedArrayList GetCurrentItemList()
		{
			return GetCurrentSection().LoadFiles();
		}

		public ExtendedArrayList GetCurrentSetList()
		{
			return GetCurrentSection().LoadItems();
		}

		public string GetCurrentEntryType()
		{
			ConfigSection section;
			section = GetCurrentSection();
			return section.GetTarget();
		}

		public void SetCurrentEntryType(string value)
		{
			ConfigSection section;
			section = GetCurrentSection();
			section.SetTarget(value);
		}

		public string GetCurrentEntryTitle()
		{
			ConfigSection section;
			section = GetCurrentSection();
			return section.GetTitle();
		}

		public void SetCurrentEntryTitle(string value)
		{
			ConfigSection section;
			section = GetCurrentSection();
			section.SetTitle(value);
		}

		public string GetCurrentEntryDescription()
		{
			ConfigSection section;
			section = GetCurrentSection();
			return section.GetFallback();
		}

		public string GetCurrentEntryKind()
		{
			ConfigSection section;
			section = GetCurrentSection();
			return section.GetText();
		}

		public void SetCurrentEntryValue(string value)
		{
			ConfigSection section;
			section = GetCurrentSection();
			section.Load(value);
		}

		public string GetRootPath()
		{
			return pathSuffix;
		}

		public void SetCurrentFolder2(string value)
		{
			pathSuffix = value;
		}

		public string GetExtraValueOne()
		{
			return extraValueOne;
		}

		public void SetExtraValueOne(string value)
		{
			extraValueOne = value;
		}

		public string GetExtraValueTwo()
		{
			return extraValueTwo;
		}

		public void SetExtraValueTwo(string value)
		{
			extraValueTwo = value;
		}

		public string GetExtraValueThree()
		{
			return extraValueThree;
		}

		public void SetExtraValueThree(string value)
		{
			extraValueThree = value;
		}

		public string GetExtraValueFour()
		{
			return extraValueFour;
		}

		public void SetExtraValueFour(string value)
		{
			extraValueFour = value;
		}

		public string GetExtraValueFive()
		{
			return extraValueFive;
		}

		public void SetExtraValueFive(string value)
		{
			extraValueFive = value;
		}

		public string GetCurrentFolder()
		{
			return currentFolder;
		}

		public void SetCurrentFolder(string value)
		{
			currentFolder = value;
		}

		public SessionRecord GetCurrentAttribute()
		{
			SessionRecord record;
			// The range is checked against the current group, so the value is null whenever no
			// node is selected.
			if ((attributeIndex < 0) || (attributeIndex >= GetAttributeCount()))
			{
				record = null;
			}
			else
			{
				record = (SessionRecord)(GetCurrentGroup().GetSource().ReadAt(attributeIndex));
			}
			return record;
		}

		public int GetAttributeCount()
		{
			ArraySection group;
			group = GetCurrentGroup();
			if (group == null)
			{
				return 0;
			}
			return group.GetSource().GetCount();
		}

		public int GetAttributeIndex()
		{
			return attributeIndex;
		}

		public void SetAttributeIndex(int value)
		{
			if (!((value >= 0) && (value < GetAttributeCount())))
			{
				throw new ProtocolException(432, "Index out of range.");
			}
			SelectAttribute(value);
		}

		private void SelectAttribute(int index)
		{
			attributeIndex = index;
		}

		public SchemaEntityRecord GetCurrentNode()
		{
			SchemaEntityRecord node;
			if ((nodeIndex < 0) || (nodeIndex >= GetNodeCount()))
			{
				node = null;
			}
			else
			{
				node = (SchemaEntityRecord)(nodes.ReadAt(nodeIndex));
			}
			return node;
		}

		/// <summary>
		/// A node whose name has no matching group throws 903. A missing node gives null.
		/// </summary>
		private ArraySection GetCurrentGroup()
		{
			SchemaEntityRecord node;
			int index;
			ArraySection group;
			node = GetCurrentNode();
			if (node == null)
			{
				group = null;
			}
			else
			{
				index = FindIndex(groups, node.GetName(), true);
				if (index < 0)
				{
					throw new ProtocolException(903, "Bad friendly name of " + node.GetName() + ".");
				}
				group = (ArraySection)(groups.ReadAt(index));
			}
			return group;
		}

		public int GetNodeCount()
		{
			return nodes.GetCount();
		}

		public int GetNodeIndex()
		{
			return nodeIndex;
		}

		public void SetNodeIndex(int value)
		{
			if (!((value >= 0) && (value < GetNodeCount())))
			{
				throw new ProtocolException(432, "Index out of range.");
			}
			SelectNodeAt(value);
		}

		/// <summary>
		/// Item and attribute selection are reset with the node. A property event is raised for
		/// each item of the new node's group, in list order.
		/// </summary>
		private void SelectNodeAt(int index)
		{
			nodeIndex = index;
			SelectItemAt(0);
			ArraySection group;
			group = GetCurrentGroup();
			if (group != null)
			{
				for (int i = 0; i < ((ItemSection)group).GetName().GetCount(); i++)
				{
					LineGroup item;
					item = (LineGroup)(((ItemSection)GetCurrentGroup()).GetName().ReadAt(i));
					this.RaisePropertyChanged(((SectionBase)item).GetSource(), item.GetLabel(), item.GetSource());
				}
			}
			SelectAttribute(0);
		}

		public string[] GetGroupPaths()
		{
			ArraySection group;
			group = GetCurrentGroup();
			if (group == null)
			{
				return null;
			}
			return group.GetName();
		}

		public LineGroup GetCurrentItem()
		{
			LineGroup item;
			if ((itemIndex < 0) || (itemIndex >= GetItemCount()))
			{
				item = null;
			}
			else
			{
				item = (LineGroup)(((ItemSection)GetCurrentGroup()).GetName().ReadAt(itemIndex));
			}
			return item;
		}

		public int GetItemCount()
		{
			ArraySection group;
			group = GetCurrentGroup();
			if (group == null)
			{
				return 0;
			}
			return ((ItemSection)group).GetName().GetCount();
		}

		public int GetItemIndex()
		{
			return itemIndex;
		}

		public void SetItemIndex(int value)
		{
			if (!((value >= 0) && (value < GetItemCount())))
			{
				throw new ProtocolException(432, "Index out of range.");
			}
			SelectItemAt(value);
		}

		/// <summary>
		/// An out-of-range index only sets itemIndex to 0 and leaves setIndex and fieldIndex
		/// unchanged. In range, the set is looked up by the item's label.
		/// </summary>
		private void SelectItemAt(int index)
		{
			if ((index < 0) || (index >= (GetItemCount())))
			{
				itemIndex = 0;
			}
			else
			{
				itemIndex = index;
				setIndex = FindIndex(sets, GetCurrentItem().GetLabel(), true);
				SelectField(0);
			}
		}

		public ItemSection GetCurrentSet()
		{
			ItemSection set;
			if ((setIndex < 0) || (setIndex >= sets.GetCount()))
			{
				set = null;
			}
			else
			{
				set = (ItemSection)(sets.ReadAt(setIndex));
			}
			return set;
		}

		public LineGroup GetCurrentField()
		{
			LineGroup field;
			ItemSection set;
			set = GetCurrentSet();
			if (set == null)
			{
				field = null;
			}
			else
			{
				if ((fieldIndex < 0) || (fieldIndex >= set.GetName().GetCount()))
				{
					field = null;
				}
				else
				{
					field = (LineGroup)(set.GetName().ReadAt(fieldIndex));
				}
			}
			return field;
		}

		public int GetFieldCount()
		{
			ItemSection set;
			set = GetCurrentSet();
			if (set == null)
			{
				return 0;
			}
			return set.GetName().GetCount();
		}

		public int GetFieldIndex()
		{
			return fieldIndex;
		}

		public void SetFieldIndex(int value)
		{
			if (!((value >= 0) && (value < GetFieldCount())))
			{
				throw new ProtocolException(432, "Index out of range.");
			}
			SelectField(value);
		}

		private void SelectField(int index)
		{
			fieldIndex = index;
		}

		public string GetPendingPath()
		{
			return rootPath;
		}

		public void SetPendingPath(string value)
		{
			rootPath = value;
		}

		public ExtendedArrayList GetConnectionItems()
		{
			return connection.GetCurrentEntries();
		}

		public ExtendedArrayList GetConnectionFolders()
		{
			return connection.GetParentEntries();
		}

		public string GetConnectionUser()
		{
			return connection.GetFrameName();
		}

		public string GetConnectionPassword()
		{
			return connection.GetFrameKind();
		}

		public string GetConnectionHost()
		{
			return connection.GetFrameParentName();
		}

		public string GetConnectionPath()
		{
			return connection.GetLocation();
		}

		public void SetConnectionMode(string value)
		{
			connection.EnsureFrame(value);
		}

		public string GetConnectionMessage()
		{
			return connection.GetFrameData();
		}

		public string GetConnectionStatus()
		{
			return connection.GetFrameText1();
		}

		public string GetConnectionLabel()
		{
			return connection.GetFrameOwnerName();
		}

		private int GetPageMode()
		{
			return pageMode;
		}

		/// <summary>
		/// Only 0, 1 and 2 are accepted. pageMode picks which part GetEntryValue and SetEntryValue
		/// use.
		/// </summary>
		private void SetPageMode(int value)
		{
			if (!((value >= 0) && (value <= 2)))
			{
				throw new ProtocolException(905, "The input version number was out of range.");
			}
			pageMode = value;
		}

		/// <summary>
		/// Clears parsed lists, indices, the per-request value and the entries, then resets the
		/// parser and the base client. connection must already exist.
		/// </summary>
		private void ResetState()
		{
			nodes.Clear();
			groups.Clear();
			sets.Clear();
			nodeIndex = 0;
			itemIndex = 0;
			fieldIndex = 0;
			attributeIndex = 0;
			setIndex = 0;
			requestUrl = "";
			requestState = new FeedChannelRecord();
			currentEntry = new ConfigSection();
			entryIndex = 0;
			entries.Clear();
			connection.ResetParser();
			this.ResetClient();
		}

		/// <summary>
		/// Null and "" are treated alike.
		/// </summary>
		internal static bool IsNullOrEmpty(string value)
		{
			return (value == null || value.Length <= 0 ? true : false);
		}

		/// <summary>
		/// When either side is null or empty the result is false, so two empty strings never
		/// compare equal. The comparison uses the invariant culture.
		/// </summary>
		internal static bool EqualsIgnoreCase(string first, string second)
		{
			if (IsNullOrEmpty(first) || IsNullOrEmpty(second))
			{
				return false;
			}
			return first.ToLower(System.Globalization.CultureInfo.InvariantCulture).Equals(second.ToLower(System.Globalization.CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// For example, "a" with "b" gives "a\b", and "a\" with "b" also gives "a\b". An empty part
		/// returns the path unchanged.
		/// </summary>
		private string CombinePath(string path, string part)
		{
			string result;
			if (IsNullOrEmpty(part))
			{
				result = path;
			}
			else
			{
				if (IsNullOrEmpty(path))
				{
					result = part;
				}
				else
				{
					result = path + (path.EndsWith("\\") ? "" : "\\") + part;
				}
			}
			return result;
		}

		/// <summary>
		/// For example, "x" with "q=1" gives "x?q=1", and "x?a=1" with "q=1" gives "x?a=1&amp;q=1".
		/// An empty query leaves the URL unchanged.
		/// </summary>
		private string AppendQuery(string url, string query)
		{
			string result;
			if (IsNullOrEmpty(query))
			{
				result = url;
			}
			else
			{
				result = url + (url.IndexOf("?") >= 0 ? "&" : "?") + query;
			}
			return result;
		}

		/// <summary>
		/// An empty or null body is sent as zero bytes rather than encoded.
		/// </summary>
		private void SendText(int method, string url, string body)
		{
			if (IsNullOrEmpty(body))
			{
				ExecuteRequest(method, url, IEngineAccess.EmptyBytes);
			}
			else
			{
				ExecuteRequest(method, url, Codec.Encode(body));
			}
		}

		private void ExecuteRequest(int method, string url, byte[] body)
		{
			ProtocolException failure;
			byte[] response;
			string text;
			failure = null;
			// The body, URL and mode are set on the base before sending. They must be in place
			// before SendRequest reads them.
			SetRequestMode(1);
			SetUrl(url);
			SetRequestBody(body);
			// requestUrl is added to the extra headers for this one request only. The reset that
			// follows undoes it.
			string priorHeaders = GetExtraHeaders();
			if (GetRequestUrl().Length > 0)
			{
				base.SetExtraHeaders(GetExtraHeaders() + GetRequestUrl());
			}
			try
			{
				SendRequest(method);
			}
			catch (ProtocolException ex)
			{
				failure = ex;
			}
			// This runs whether or not the send threw. Without it, requestUrl would be appended
			// again on every request and pile up in the extra headers.
			base.SetExtraHeaders(priorHeaders);
			response = GetResponseBytes();
			text = "";
			// When the check against Utf8Bom matches, the first Utf8Bom.Length (3) bytes are
			// skipped before decoding, so the text handed to the parser does not start with a
			// byte-order-mark character.
			if (GrowableByteBuffer.BytesEqual(response, Utf8Bom))
			{
				text = Codec.DecodeRange(response, Utf8Bom.Length, response.Length - Utf8Bom.Length);
			}
			else
			{
				text = Codec.Decode(response);
			}
			// On a failed send, a non-empty reply body wins: it becomes the message of a new 902
			// error. Only an empty body rethrows the original exception. Either way the headers
			// are already cleared and the reply already read.
			if (failure != null)
			{
				if (IsNullOrEmpty(text))
				{
					throw failure;
				}
				throw new ProtocolException(902, text);
			}
			// An empty reply leaves every parsed list and index as it was.
			if (IsNullOrEmpty(text))
			{
				return;
			}
			ParseResponse(text);
		}

		/// <summary>
		/// The parser is reset and fed the whole reply, then work branches on the root element's
		/// name. A root matching none of the branches is ignored silently, so the previous entries
		/// stay as they were.
		/// </summary>
		private void ParseResponse(string response)
		{
			connection.ResetParser();
			connection.SetExpandEntities(false);
			connection.SetParsingDocument(true);
			connection.FeedString(response);
			connection.EnsureFrame("\\");
			string root;
			root = connection.GetFrameValue();
			// This branch replaces the node, group and set lists and leaves the entries untouched.
			if (EqualsIgnoreCase(root, StringTable.StringLookup.Get(332348)))
			{
				ParseNodes();
				return;
			}
			if (EqualsIgnoreCase(root, StringTable.StringLookup.Get(296966)))
			{
				entries.Clear();
				connection.EnsureFrame(StringTable.StringLookup.Get(296634));
				requestState.SetRootSection(connection.TopFrame);
				int position;
				position = 0;
				// position counts every child, not only the matching ones, so each entry records
				// its offset among all siblings.
				for (RouteNode node = connection.TopFrame.GetFirstChild(); node != null; node = node.GetNextSibling(), position++)
				{
					if (EqualsIgnoreCase(StringTable.StringLookup.Get(195554), node.GetFullPath()))
					{
						ConfigSection entry;
						// The generated label is one-based: the first entry added gets 1, because
						// the count is read before Add.
						entry = new ConfigSection(node, connection.TopFrame, position, "", (StringTable.StringLookup.Get(332360) + (entries.GetCount() + 1) + StringTable.StringLookup.Get(42262)));
						entries.Add(entry);
						RaiseEntry(entry);
					}
					else if (EqualsIgnoreCase(StringTable.StringLookup.Get(332388), node.GetFullPath()) && node.HasRule(StringTable.StringLookup.Get(332400), StringTable.StringLookup.Get(332410)))
					{
						for (int i = 0; i < node.Rules.GetCount(); i++)
						{
							EntryRecord record;
							record = (EntryRecord)(node.Rules.ReadAt(i));
							if (EqualsIgnoreCase(record.GetName(), StringTable.StringLookup.Get(301836)))
							{
								string link;
								int start;
								link = record.GetDetail();
								// Only the text after the marker is kept, as the file-name field.
								// The loop stops at the first attribute with a matching name, even
								// when the marker is missing from it.
								start = link.IndexOf(StringTable.StringLookup.Get(332422));
								if (start >= 0)
								{
									start += StringTable.StringLookup.Get(332422).Length;
									fileNameField = StringUtil.SubstringRange(link, start, link.Length);
								}
								break;
							}
						}
					}
				}
				// Selection always returns to the first entry. With no entries, GetCurrentSection
				// falls back to currentEntry, so this does not throw.
				SelectEntry(0);
			}
			else if (EqualsIgnoreCase(root, StringTable.StringLookup.Get(195554)))
			{
				entries.Clear();
				connection.EnsureFrame(StringTable.StringLookup.Get(296738));
				ConfigSection entry;
				// A single-entry reply is wrapped as entry 0 so callers see the same list shape as
				// for a feed.
				entry = new ConfigSection(connection.TopFrame, connection.TopFrame, 0, "", StringTable.StringLookup.Get(296738));
				string name;
				name = connection.FindItemValue(StringTable.StringLookup.Get(332448));
				// When the parsed item holds no name, the matching response header is used
				// instead. When both are empty, the entry keeps its default content.
				if (IsNullOrEmpty(name))
				{
					name = FindHeaderValue();
				}
				if (!IsNullOrEmpty(name))
				{
					entry.SetContent(name);
				}
				entries.Add(entry);
				RaiseEntry(entry);
				SelectEntry(0);
			}
			else if (EqualsIgnoreCase(root, StringTable.StringLookup.Get(6986)))
			{
				string message;
				message = "";
				// The message is built from up to two parts, joined by CRLF only when both are
				// present. It is thrown even when empty, so any reply with this root always fails
				// the call.
				if (connection.HasFrame(StringTable.StringLookup.Get(332460)))
				{
					if (!IsNullOrEmpty(connection.GetFrameOwnerName()))
					{
						message += StringTable.StringLookup.Get(332486) + connection.GetFrameOwnerName();
					}
				}
				if (connection.HasFrame(StringTable.StringLookup.Get(332502)))
				{
					if (!IsNullOrEmpty(connection.GetFrameOwnerName()))
					{
						if (!IsNullOrEmpty(message))
						{
							message += "\r\n";
						}
						message += StringTable.StringLookup.Get(6478) + connection.GetFrameOwnerName();
					}
				}
				throw new ProtocolException(902, message);
			}
		}

		/// <summary>
		/// The header name is compared without regard to case. The first match wins, and an empty
		/// string means no header matched.
		/// </summary>
		private string FindHeaderValue()
		{
			for (int i = 0; i < ResponseHeaders.GetCount(); i++)
			{
				NameValue header;
				header = (NameValue)(ResponseHeaders.GetAt(i));
				if (EqualsIgnoreCase(header.GetName(), StringTable.StringLookup.Get(332448)))
				{
					return header.GetValue();
				}
			}
			return "";
		}

		/// <summary>
		/// All three lists and every index are cleared first, so a reply that holds no groups still
		/// leaves no stale state behind.
		/// </summary>
		private void ParseNodes()
		{
			nodes.Clear();
			groups.Clear();
			sets.Clear();
			ExtendedArrayList pairs;
			pairs = new ExtendedArrayList();
			nodeIndex = fieldIndex = attributeIndex = setIndex = itemIndex = 0;
			connection.EnsureFrame(StringTable.StringLookup.Get(332534));
			// Groups are numbered from 1 and probed until TryEnterFrame fails. A gap in the
			// numbering ends the scan.
			for (int group = 1; connection.TryEnterFrame(StringTable.StringLookup.Get(332596) + group + StringTable.StringLookup.Get(42262)); group++)
			{
				string name;
				int count;
				name = connection.FindItemValue(StringTable.StringLookup.Get(332574));
				// GetFrameLevel is taken as the number of children to visit under this group.
				count = connection.GetFrameLevel();
				for (int child = 1; child <= count; child++)
				{
					string path;
					path = StringTable.StringLookup.Get(332596) + group + StringTable.StringLookup.Get(332652) + child + StringTable.StringLookup.Get(42262);
					connection.EnsureFrame(path);
					if (EqualsIgnoreCase(connection.GetFrameValue(), StringTable.StringLookup.Get(332662)))
					{
						// Each matching child adds one node per numbered sub-entry, again from 1
						// until the probe fails. Listeners are told about each one as it is added.
						for (int index = 1; connection.TryEnterFrame(path + StringTable.StringLookup.Get(332696) + index + StringTable.StringLookup.Get(42262)); index++)
						{
							SchemaEntityRecord node;
							node = new SchemaEntityRecord(name, connection);
							this.RaiseItemAdded(node.GetSource());
							nodes.Add(node);
						}
					}
					else if (EqualsIgnoreCase(connection.GetFrameValue(), StringTable.StringLookup.Get(332722)))
					{
						groups.Add(new ArraySection(name, connection));
					}
					else if (EqualsIgnoreCase(connection.GetFrameValue(), StringTable.StringLookup.Get(332746)))
					{
						sets.Add(new ItemSection(name, connection));
					}
					else if (EqualsIgnoreCase(connection.GetFrameValue(), StringTable.StringLookup.Get(332772)))
					{
						// Pairs are collected only for the linking pass below and are not kept
						// after this method.
						pairs.Add(new PairSection(name, connection));
					}
				}
			}
			// Second pass: every record in every group is linked to its pair by qualified name,
			// and then to both of the pair's endpoints. Any missing link throws 903 naming the
			// unresolved value.
			for (int g = 0; g < groups.GetCount(); g++)
			{
				ArraySection section;
				section = (ArraySection)(groups.ReadAt(g));
				for (int r = 0; r < section.GetSource().GetCount(); r++)
				{
					SessionRecord record;
					record = (SessionRecord)(section.GetSource().ReadAt(r));
					int index;
					index = FindIndex(pairs, record.GetFirstValue(), true);
					if (index < 0)
					{
						throw new ProtocolException(903, "member: " + record.GetFirstValue() + ".");
					}
					PairSection pair;
					pair = (PairSection)(pairs.ReadAt(index));
					((SectionBase)record).SetLabel(pair.GetLabel());
					((SectionBase)record).SetDescription(pair.GetDescription());
					PairEndpoint first;
					first = pair.SetLabel(record.GetName());
					if (first == null)
					{
						throw new ProtocolException(903, "member: " + record.GetName() + ".");
					}
					record.SetLabel(((SectionBase)first).GetLabel());
					record.SetDescription(first.GetSource());
					record.SetFirstCount(first.GetLabel());
					record.SetFifthValue(((SectionBase)first).GetDescription());
					// A zero description leaves the second count unchanged. If both endpoints
					// carry non-zero values, the second endpoint's value overwrites the first's.
					if (first.GetDescription() != 0)
					{
						record.SetSecondCount(first.GetDescription());
					}
					PairEndpoint second;
					second = pair.SetLabel(record.GetSixthValue());
					if (second == null)
					{
						throw new ProtocolException(903, "member: " + record.GetSixthValue() + ".");
					}
					record.SetSeventhValue(((SectionBase)second).GetLabel());
					record.SetEighthValue(second.GetSource());
					record.SetThirdCount(second.GetLabel());
					record.SetNinthValue(((SectionBase)second).GetDescription());
					if (second.GetDescription() != 0)
					{
						record.SetSecondCount(second.GetDescription());
					}
				}
			}
			// This selects the first node and fires property events for its group. It throws 432
			// when the reply produced no nodes.
			this.SetNodeIndex(0);
		}

		/// <summary>
		/// The match ignores case. When qualified is set, the compared text is Name + "." + Source;
		/// for example, name "Ns.Item" matches Name "Ns" with Source "Item". A null or empty name
		/// always gives -1.
		/// </summary>
		private int FindIndex(ExtendedArrayList list, string name, bool qualified)
		{
			if (IsNullOrEmpty(name))
			{
				return -1;
			}
			for (int i = 0; i < list.GetCount(); i++)
			{
				SectionBase section;
				section = (SectionBase)(list.ReadAt(i));
				if (EqualsIgnoreCase(name, (qualified ? (section.GetName() + ".") : "") + section.GetSource()))
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// The path is lower-cased before searching. The digits that run from start+6 up to "])"
		/// are read as a one-based entry position; for example, 3 returns entries[2]. Non-numeric
		/// text, or a position outside 1..count, gives null.
		/// </summary>
		private ConfigSection ResolveSection(string path)
		{
			if (IsNullOrEmpty(path))
			{
				return null;
			}
			path = path.ToLower();
			int start;
			start = path.IndexOf(StringTable.StringLookup.Get(332950));
			if (start >= 0)
			{
				int end;
				end = path.IndexOf("])");
				if (end != -1)
				{
					string number;
					number = StringUtil.SubstringRange(path, start + 6, end);
					int position;
					position = 0;
					try
					{
						position = int.Parse(number);
					}
					catch (System.Exception)
					{
						return null;
					}
					if ((position > 0) && (position <= GetEntryCount()))
					{
						return (ConfigSection)(entries.ReadAt(position - 1));
					}
					return null;
				}
			}
			else
			{
				// A path with the second marker resolves to the first entry, or to currentEntry
				// when the list is empty. A path with no backslash resolves to the currently
				// selected entry.
				if (path.IndexOf(StringTable.StringLookup.Get(332974)) >= 0)
				{
					if (GetEntryCount() > 0)
					{
						return (ConfigSection)(entries.ReadAt(0));
					}
					return currentEntry;
				}
				else if (path.IndexOf("\\") == -1)
				{
					return GetCurrentSection();
				}
			}
			// This is also reached when the first marker is found but "])" is not.
			return null;
		}

		/// <summary>
		/// When the path holds no marker, the prefix of the first item's source is put in front of
		/// it and resolution runs again. With no items, the key is empty.
		/// </summary>
		private string ResolveKey(string path, ConfigSection section)
		{
			string key;
			if (IsNullOrEmpty(path))
			{
				key = "";
			}
			else
			{
				int start;
				start = path.IndexOf(StringTable.StringLookup.Get(332990));
				// When the second marker is present, the key starts there instead of at the first
				// marker.
				if (start >= 0)
				{
					if (path.IndexOf(StringTable.StringLookup.Get(333016)) >= 0)
					{
						start = path.IndexOf(StringTable.StringLookup.Get(333016));
					}
					key = StringUtil.SubstringFrom(path, start);
				}
				else
				{
					string prefix;
					prefix = null;
					if (section != null)
					{
						if (section.LoadItems().GetCount() > 0)
						{
							ConfigItem item;
							item = (ConfigItem)(section.LoadItems().ReadAt(0));
							prefix = item.GetSource();
						}
					}
					if (prefix != null)
					{
						int end;
						end = prefix.IndexOf(StringTable.StringLookup.Get(332990));
						path = StringUtil.SubstringRange(prefix, 0, end + 11) + path;
						key = ResolveKey(path, section);
					}
					else
					{
						key = "";
					}
				}
			}
			return key;
		}

		/// <summary>
		/// The current entry is serialized and sent with code 2 to the folder URL plus the query
		/// suffix.
		/// </summary>
		public void UploadCurrent()
		{
			ConfigSection section;
			section = GetCurrentSection();
			string url;
			url = rootPath;
			url = CombinePath(url, this.EncodeUrl(currentFolder, false));
			url = AppendQuery(url, pathSuffix);
			this.SetContentType(StringTable.StringLookup.Get(296314));
			ExecuteRequest(2, url, section.Serialize(connection.GetAttributes(), false));
		}

		/// <summary>
		/// An empty method falls back to the default. A method not in the list is sent as a custom
		/// method with code 1. The branch before the last sets the custom method and also uses code
		/// 5.
		/// </summary>
		public void ExecuteCommand(string method, string url, string body)
		{
			int code;
			if (IsNullOrEmpty(method))
			{
				method = StringTable.StringLookup.Get(294296);
			}
			method = method.ToUpper();
			code = 1;
			if (EqualsIgnoreCase(method, StringTable.StringLookup.Get(294296)))
			{
				code = 1;
			}
			else if (EqualsIgnoreCase(method, StringTable.StringLookup.Get(294328)))
			{
				code = 6;
			}
			else if (EqualsIgnoreCase(method, StringTable.StringLookup.Get(2044)))
			{
				code = 3;
			}
			else if (EqualsIgnoreCase(method, StringTable.StringLookup.Get(294306)))
			{
				code = 2;
			}
			else if (EqualsIgnoreCase(method, StringTable.StringLookup.Get(294318)))
			{
				code = 5;
			}
			else if (EqualsIgnoreCase(method, StringTable.StringLookup.Get(333058)))
			{
				base.SetCustomMethod(method);
				code = 5;
			}
			else
			{
				base.SetCustomMethod(method);
			}
			SendText(code, url, body);
		}

		/// <summary>
		/// The conditional header is added only when the entry has a label and the headers do not
		/// already name it. The local entry is removed only after the send returns. If the send
		/// throws, the list is unchanged.
		/// </summary>
		public void DeleteCurrent()
		{
			string savedHeaders = this.GetExtraHeaders();
			if ((IsNullOrEmpty(this.GetEntryLabel()) ? true : HeadersContain(StringTable.StringLookup.Get(333072))) == false)
			{
				base.SetExtraHeaders(StringTable.StringLookup.Get(333092) + this.GetEntryLabel() + StringTable.StringLookup.Get(42034) + this.GetExtraHeaders());
			}
			string url;
			url = rootPath;
			url = CombinePath(url, this.EncodeUrl(currentFolder, false));
			url = AppendQuery(url, pathSuffix);
			try
			{
				SendText(6, url, "");
			}
			finally
			{
				base.SetExtraHeaders(savedHeaders);
			}
			entries.RemoveAtIndex(entryIndex);
			// After removing the last entry, selection moves back one. When the list becomes
			// empty, this passes -1 and so resets the entries.
			if (entryIndex >= entries.GetCount())
			{
				this.SetEntryIndex(entries.GetCount() - 1);
			}
		}

		/// <summary>
		/// The search is a case-insensitive substring match over the extra headers plus requestUrl,
		/// so a header name that appears anywhere in that text counts as present.
		/// </summary>
		private bool HeadersContain(string name)
		{
			bool found;
			string headers;
			headers = this.GetExtraHeaders() + requestUrl;
			if (IsNullOrEmpty(headers))
			{
				found = false;
			}
			else
			{
				headers = headers.ToLower();
				found = (headers.IndexOf(name.ToLower()) >= 0 ? true : false);
			}
			return found;
		}

		public string GetEntryContent(string path)
		{
			ConfigSection section = ResolveSection(path);
			string key = ResolveKey(path, section);
			string result;
			if ((section == null) || IsNullOrEmpty(key))
			{
				throw new ProtocolException(207, "Section(s) or key(s) not found.");
			}
			result = section.GetValue(key);
			return result;
		}

		public void UpdateEntry(string path, string value)
		{
			ConfigSection section = ResolveSection(path);
			string key = ResolveKey(path, section);
			if ((section == null) || IsNullOrEmpty(key))
			{
				throw new ProtocolException(207, "Section(s) or key(s) not found.");
			}
			section.AddEntry(key, value);
		}

		/// <summary>
		/// The segment is appended only when the root path does not already contain it, so calling
		/// this twice does not double it.
		/// </summary>
		public void RenameCurrent()
		{
			string url;
			if (IsNullOrEmpty(rootPath))
			{
				throw new ProtocolException(901, "No URL to set is defined.");
			}
			url = rootPath;
			if (url.IndexOf(StringTable.StringLookup.Get(333316)) < 0)
			{
				url = CombinePath(url, StringTable.StringLookup.Get(333316));
			}
			SendText(1, url, "");
		}

		/// <summary>
		/// Each optional value is added as its own query parameter only when non-empty, and always
		/// in this order. AppendQuery decides between ? and &amp;.
		/// </summary>
		public void UploadAll()
		{
			string url;
			if (IsNullOrEmpty(rootPath))
			{
				throw new ProtocolException(901, "No URL to set is defined.");
			}
			url = rootPath;
			url = CombinePath(url, this.EncodeUrl(currentFolder, false));
			url = AppendQuery(url, pathSuffix);
			if (!IsNullOrEmpty(extraValueOne))
			{
				url = AppendQuery(url, StringTable.StringLookup.Get(333438) + this.EncodeUrl(extraValueOne, true));
			}
			if (!IsNullOrEmpty(extraValueTwo))
			{
				url = AppendQuery(url, StringTable.StringLookup.Get(333458) + this.EncodeUrl(extraValueTwo, true));
			}
			if (!IsNullOrEmpty(extraValueThree))
			{
				url = AppendQuery(url, StringTable.StringLookup.Get(333480) + this.EncodeUrl(extraValueThree, true));
			}
			if (!IsNullOrEmpty(extraValueFour))
			{
				url = AppendQuery(url, StringTable.StringLookup.Get(333500) + this.EncodeUrl(extraValueFour, true));
			}
			if (!IsNullOrEmpty(extraValueFive))
			{
				url = AppendQuery(url, StringTable.StringLookup.Get(333516) + this.EncodeUrl(extraValueFive, true));
			}
			if (!IsNullOrEmpty(fileNameField))
			{
				url = AppendQuery(url, StringTable.StringLookup.Get(332422) + this.EncodeUrl(fileNameField, true));
			}
			SendText(1, url, "");
		}

		public void ResetSession()
		{
			ResetState();
		}

		/// <summary>
		/// Node names are compared unqualified and without regard to case. A miss throws 432.
		/// </summary>
		public void SelectNode(string name)
		{
			int index;
			index = FindIndex(nodes, name, false);
			if (index < 0)
			{
				throw new ProtocolException(432, "Friendly name " + name + ".");
			}
			this.SetNodeIndex(index);
		}

		/// <summary>
		/// With no current group, or no item of that name, this throws 432.
		/// </summary>
		public void SelectItem(string name)
		{
			ArraySection group;
			int index;
			group = GetCurrentGroup();
			if (group == null)
			{
				throw new ProtocolException(432, "Friendly name " + name + ".");
			}
			index = FindIndex(((ItemSection)group).GetName(), name, false);
			if (index < 0)
			{
				throw new ProtocolException(432, "Friendly name " + name + ".");
			}
			this.SetItemIndex(index);
		}

		/// <summary>
		/// This changes the set directly, without going through item selection, and always resets
		/// the field to 0. A set with no fields makes SetFieldIndex throw 432.
		/// </summary>
		public void SelectSet(string name)
		{
			int index;
			index = FindIndex(sets, name, false);
			if (index < 0)
			{
				throw new ProtocolException(432, "Friendly name " + name + ".");
			}
			setIndex = index;
			this.SetFieldIndex(0);
		}

		/// <summary>
		/// This sends the current entry with code 5, after adding the same conditional header used
		/// by delete.
		/// </summary>
		public void RefreshCurrent()
		{
			ConfigSection section;
			section = GetCurrentSection();
			string url;
			string savedHeaders = this.GetExtraHeaders();
			if ((IsNullOrEmpty(this.GetEntryLabel()) ? true : HeadersContain(StringTable.StringLookup.Get(333072))) == false)
			{
				base.SetExtraHeaders(StringTable.StringLookup.Get(333092) + this.GetEntryLabel() + StringTable.StringLookup.Get(42034) + this.GetExtraHeaders());
			}
			url = rootPath;
			url = CombinePath(url, this.EncodeUrl(currentFolder, false));
			url = AppendQuery(url, pathSuffix);
			this.SetContentType(StringTable.StringLookup.Get(296314));
			try
			{
				ExecuteRequest(5, url, section.Serialize(connection.GetAttributes(), false));
			}
			finally
			{
				base.SetExtraHeaders(savedHeaders);
			}
		}

		/// <summary>
		/// The body is built from the frame at path: namespace declarations first, then the frame's
		/// attributes, then the escaped value. The local value is updated only after the request
		/// returns, and a matching response header replaces the entry label.
		/// </summary>
		public void DownloadEntry(string path, string value)
		{
			connection.EnsureFrame(path);
			RouteNode frame;
			ProtocolSession writer;
			string name;
			string url;
			frame = connection.CurrentFrame;
			writer = new ProtocolSession(null, engineLock);
			writer.SetClosingLine(StringTable.StringLookup.Get(6374));
			writer.WriteStatus(StringTable.StringLookup.Get(296150), true, true);
			writer.RegisterEntry(frame.GetFullPath(), frame.GetRoot());
			for (int i = 0; i < connection.GetAttributes().GetCount(); i++)
			{
				NamespaceDeclaration label;
				label = (NamespaceDeclaration)(connection.GetAttributes().ReadAt(i));
				string attribute;
				attribute = StringTable.StringLookup.Get(296894);
				if (!IsNullOrEmpty(label.GetPrefix()))
				{
					attribute += StringTable.StringLookup.Get(1324) + label.GetPrefix();
				}
				writer.UpdateEntry(attribute, "", label.GetLocalName());
			}
			for (int i = 0; i < frame.Rules.GetCount(); i++)
			{
				EntryRecord record;
				record = (EntryRecord)(frame.Rules.GetAt(i));
				name = record.GetPrefix();
				if (!IsNullOrEmpty(name))
				{
					name += StringTable.StringLookup.Get(1324);
				}
				name += record.GetName();
				writer.UpdateEntry(name, record.GetKind(), record.GetDetail());
			}
			writer.WriteEscaped(value);
			writer.FlushEntries();
			url = rootPath;
			url = CombinePath(url, this.EncodeUrl(currentFolder, false));
			url = AppendQuery(url, pathSuffix);
			this.SetContentType(StringTable.StringLookup.Get(297960));
			string savedHeaders = this.GetExtraHeaders();
			if ((IsNullOrEmpty(this.GetEntryLabel()) ? true : HeadersContain(StringTable.StringLookup.Get(333072))) == false)
			{
				base.SetExtraHeaders(StringTable.StringLookup.Get(333092) + this.GetEntryLabel() + StringTable.StringLookup.Get(42034) + this.GetExtraHeaders());
			}
			// The request goes out before the local update, so a failed send leaves the local
			// value unchanged.
			try
			{
				ExecuteRequest(5, url, writer.GetBuffer());
			}
			finally
			{
				base.SetExtraHeaders(savedHeaders);
			}
			this.UpdateEntry(path, value);
			string headerValue;
			headerValue = FindHeaderValue();
			if (!IsNullOrEmpty(headerValue))
			{
				this.SetEntryLabel(headerValue);
			}
		}

		public bool CheckEntry(string name)
		{
			bool known = connection.IsKnownEntity(name);
			return known;
		}

		/// <summary>
		/// Options this class does not know are passed on to the base.
		/// </summary>
		protected internal override string ResolveValue(OptionSpec option)
		{
			string result;
			GrowableByteBuffer buffer;
			FileReadStream stream;
			result = "";
			if (option.MatchesName(StringTable.StringLookup.Get(333738)))
			{
				if (option.IsFlag())
				{
					result = this.GetRawResponse();
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(333778)) && !option.IsFlag())
			{
				buffer = new GrowableByteBuffer();
				stream = null;
				try
				{
					stream = new FileReadStream(option.GetValue());
					// The file is read in 16384-byte blocks until ReadBlock returns 0. An
					// IOException while reading becomes error 305, and errors while closing are
					// swallowed so they do not hide the result.
					byte[] block = new byte[16384];
					int count;
					while ((count = stream.ReadBlock(block, 0, block.Length)) > 0)
					{
						buffer.AppendRange(block, 0, count);
					}
				}
				catch (System.IO.IOException)
				{
					throw new ProtocolException(305, "The program failed to read the input stream " + option.GetValue() + " during the capturing of the input stream.");
				}
				finally
				{
					if (stream != null)
					{
						try
						{
							stream.CloseInner();
						}
						catch (System.IO.IOException)
						{
						}
					}
				}

				// The captured file is parsed exactly like a live reply, replacing the current
				// entries or nodes.
				ParseResponse(buffer.DecodeAll());
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(333798)))
			{
				if (option.IsFlag())
				{
					result = "" + GetPageMode();
				}
				else
				{
					// Values outside 0..2 throw 905 and leave the mode unchanged.
					SetPageMode(option.ValueAsInt());
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(44518)))
			{
				if (option.IsFlag())
				{
					result = GetCurrentSection().GetTimeout();
				}
				else
				{
					GetCurrentSection().SetTimeout(option.GetValue());
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(333838)) && option.IsFlag())
			{
				result = StringUtil.DecodeDefault(GetCurrentSection().Serialize(connection.GetAttributes(), true));
			}
			else
			{
				result = base.ResolveValue(option);
			}
			return result;
		}

		public void RaiseItemAdded(string name)
		{
			if (listener != null)
			{
				listener.FireEntity(name);
			}
		}

		private void RaiseEntry(ConfigSection section)
		{
			this.RaiseEntryChanged(section.GetCharset(), section.GetTitle(), section.GetTarget(), section.GetContent());
		}

		public void RaiseEntryChanged(string name, string title, string type, string label)
		{
			if (listener != null)
			{
				listener.FireEntry(name, title, type, label);
			}
		}

		public void RaisePropertyChanged(string name, string type, bool nullable)
		{
			if (listener != null)
			{
				listener.FireProperty(name, type, nullable);
			}
		}

		public override void OnConnected(int code, string description)
		{
			if (listener != null)
			{
				listener.FireConnected(code, description);
			}
		}

		/// <summary>
		/// The base handler runs before the listener is told.
		/// </summary>
		public override void OnDisconnected(int code, string description)
		{
			base.OnDisconnected(code, description);
			if (listener != null)
			{
				listener.FireDisconnected(code, description);
			}
		}

		public override void OnHeader(string field, string value)
		{
			if (listener != null)
			{
				listener.FireHeader(field, value);
			}
		}

		public override void OnSetCookie(string name, string value, string expires, string domain, string path, bool secure)
		{
			if (listener != null)
			{
				listener.FireSetCookie(name, value, expires, domain, path, secure);
			}
		}

		/// <summary>
		/// Only direction 1 is forwarded. Start, progress and end for the other direction never
		/// reach the listener.
		/// </summary>
		public override void OnStartTransfer(int direction)
		{
			if ((direction == 1) && (listener != null))
			{
				listener.FireStartTransfer(direction);
			}
		}

		public override void OnTransfer(int direction, long bytesTransferred, byte[] data)
		{
			if ((direction == 1) && (listener != null))
			{
				listener.FireTransfer(direction, bytesTransferred, Segments[direction].ComputePercent(bytesTransferred), data);
			}
		}

		public override void OnEndTransfer(int direction)
		{
			if ((direction == 1) && (listener != null))
			{
				listener.FireEndTransfer(direction);
			}
		}

		public override void FireError(int code, string description)
		{
			if (listener != null)
			{
				listener.FireError(code, description);
			}
		}

		public override void OnStatus(string http, int code, string description)
		{
			if (listener != null)
			{
				listener.FireStatus(http, code, description);
			}
		}

		static SessionClient()
		{
			Utf8Bom = new byte [] {239, 187, 191};
			DefaultStatusOk="<Location><Info><Location InfoType=\"FacilityList\">";
			DefaultStatusFailed="<Location><Info><Location InfoType=\"Workflow\">";
			DefaultStatusPending="<Result><Source ClassType=\"SettingsResult\" ClassVersion=\"3.0\"><Result value=\"Cancelled\"/></Source></Result>";
			DefaultRequestTemplate="<SetNetwork><Source ClassType=\"SettingsParam\" ClassVersion=\"3.0\"/><Network><Entry EntryType=\"URL\" Entry=\"[URL]\"><URL url=\"[Url]\" urlTransAction=\"[action]\"";
		}
	}
}
