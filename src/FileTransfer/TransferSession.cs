/*
 * Builds a markup request from the file name, directory, target, leading text, namespace
 * declarations and name/value entries, then parses the reply through a MarkupScanner back into the
 * entries list. The public Start, Stop and Reset methods all go through Transition to
 * RunOperation. RunOperation lets only one nonzero operation run at a time, guarded by SyncRoot,
 * and sends ProtocolException to HandleError. Most operations depend on the outgoing data:
 * BuildRequest fills it, and GetPayloadString reads it back, falling back to incoming data when it
 * is empty. Connection and transfer callbacks are forwarded to the owner when it implements
 * ISessionListener.
 */
using System;
using System.Threading;
using Strings = StringTable.StringTable;

namespace FileTransfer
{
	internal sealed class TransferSession : TransferBase
	{
		/// <summary>
		/// Code of the operation now running, or 0 when idle. RunOperation sets it under SyncRoot
		/// and clears it in its finally block, so a second Start call made before that throws.
		/// </summary>
		private int currentOperation;

		/// <summary>
		/// Selects how BuildOutput renders the current frame and how BuildRequest escapes entries:
		/// 0 escapes values, 1 escapes labels. It starts at 2, which BuildOutput maps to
		/// BuildDisplayText; any other value makes BuildOutput return an empty string.
		/// </summary>
		private int encodingMode;

		private string target;

		/// <summary>
		/// Written by BuildRequest as its own element ahead of the file element, but only when
		/// non-empty.
		/// </summary>
		private string leadingText;

		private string fileName;

		private string directory;

		/// <summary>
		/// Rebuilt by SetFileName and SetDirectory whenever either part is non-empty. SetFullPath
		/// overwrites it directly until the next such call.
		/// </summary>
		private string fullPath;

		/// <summary>
		/// Holds the last text produced by BuildRequest, which is also sent as UTF-8 outgoing data.
		/// </summary>
		private string pendingRequest;

		/// <summary>
		/// Compared with 1 by SelectValue, BuildStatusLine and the Read methods, and with 0 by
		/// AppendExtra, so it decides which namespace and frame paths are used.
		/// </summary>
		private int progress;

		/// <summary>
		/// Holds ConnectionInfo items. AddEntry fills it before a request, and ParseListing empties
		/// and refills it from the parsed reply.
		/// </summary>
		private ExtendedArrayList entries;

		/// <summary>
		/// Element prefix for the file element in BuildRequest; readable and settable through
		/// ResolveValue.
		/// </summary>
		private string prefix;

		private string targetAttribute;

		/// <summary>
		/// Parses replies and holds the namespace declarations; it is disposed together with the
		/// session.
		/// </summary>
		private MarkupScanner scanner;

		/// <summary>
		/// Null unless the owner implements ISessionListener; in that case every event override
		/// does nothing.
		/// </summary>
		private ISessionListener listener;

		//-- Fields
		private static string defaultPrefix;
		/// <summary>
		/// Set once by the static constructor and shared by all sessions.
		/// </summary>
		private static string defaultNamespace;
		private static string alternateNamespace;
		private static string defaultTarget;
		private static string reservedText;

		//-- Constructors
		public TransferSession(object owner, object context) : base(owner, context)
		{
			currentOperation = 0;
			encodingMode = 2;
			target = defaultTarget;
			leadingText = "";
			fileName = "";
			directory = "";
			fullPath = "";
			pendingRequest = "";
			progress = 0;
			entries = new ExtendedArrayList();
			// Both values can be replaced later through ResolveValue.
			prefix = Strings.Get(259012);
			targetAttribute = Strings.Get(352598);
			scanner = null;
			listener = null;
			if (owner is ISessionListener)
			{
				listener = (ISessionListener)owner;
			}
			// The scanner is created outside the try, so only the setup calls below can have their
			// ProtocolException ignored.
			SetStartOffset(0L);
			scanner = new MarkupScanner(null, context);
			try
			{
				scanner.SetValidateStructure(true);
				scanner.SetParsingDocument(true);
				// Size 0 passes the non-negative check, so this only empties the new list.
				ResizeEntries(0);
			}
			catch (ProtocolException)
			{
			}
			SetProtocolMode(false);
		}

		public override void Dispose(bool disposing)
		{
			if (scanner != null)
			{
				scanner.Dispose();
			}
			base.Dispose(disposing);
		}

		public string GetPendingRequest()
		{
			string s = pendingRequest;
			return s;
		}

		protected internal override string ResolveValue(OptionSpec option)
		{
			// These three option names go straight to the scanner and return its result.
			if (option.MatchesName(Strings.Get(352628)) || option.MatchesName(Strings.Get(352684)) || option.MatchesName(Strings.Get(324388)))
			{
				return scanner.ProcessCommand(option);
			}
			// In flag form the option reads the prefix; otherwise its raw value replaces the
			// prefix and EmptyText is returned.
			if (option.MatchesName(Strings.Get(352736)))
			{
				if (option.IsFlag())
				{
					return prefix;
				}
				prefix = option.GetRawValue();
			}
			else
			{
				if (option.MatchesName(Strings.Get(352782)))
				{
					if (option.IsFlag())
					{
						return targetAttribute;
					}
					targetAttribute = option.GetRawValue();
				}
				else
				{
					// Status text and pending request can only be read. A non-flag option with
					// either name falls through to the base class.
					if (option.MatchesName(Strings.Get(352842)) && option.IsFlag())
					{
						return GetStatusText();
					}
					if (option.MatchesName(Strings.Get(352862)) && option.IsFlag())
					{
						return GetPendingRequest();
					}
					return base.ResolveValue(option);
				}
			}
			return IEngineAccess.EmptyText;
		}

		/// <summary>
		/// Operation codes used by RunOperation: 1 StartSession, 2 ResetSession, 3 StartRequest, 4
		/// StartUpload, 5 StartListing, 0 StopSession.
		/// </summary>
		public void StartRequest()
		{
			Transition(3);
		}

		public void StartListing()
		{
			Transition(5);
		}

		public void StopSession()
		{
			Transition(0);
		}

		public void ResetSession()
		{
			Transition(2);
		}

		public void StartUpload()
		{
			Transition(4);
		}

		public void StartSession()
		{
			Transition(1);
		}

		public string FindValueByName(string name)
		{
			// Linear search with case-sensitive Equals; the first entry whose address matches
			// gives its port. If nothing matches, it throws error 174.
			int i = 0;
			while (i < entries.GetCount())
			{
				ConnectionInfo key = (ConnectionInfo)entries.GetAt(i);
				if (key.GetAddress().Equals(name))
				{
					return key.GetPort();
				} //-- End If

				i++;
			} //-- End For
			throw new ProtocolException(174, Strings.Get(352892));
		}

		public void AddNamespace(string name, string value)
		{
			// The value is passed as the first constructor argument and the name as the second.
			scanner.GetAttributes().Add(new NamespaceDeclaration(value, name));
		}

		public void AddEntry(string name, string value)
		{
			entries.Add(new ConnectionInfo(name, value));
		}

		public string GetFullPath()
		{
			string s = fullPath;
			return s;
		}

		public void SetFullPath(string value)
		{
			fullPath = value ?? IEngineAccess.EmptyText;
		}

		public string GetFileName()
		{
			string s = fileName;
			return s;
		}

		public void SetFileName(string value)
		{
			fileName = value ?? IEngineAccess.EmptyText;
			// For example, directory "a" and file "b" give "a", the separator, then "b". When both
			// are empty, fullPath keeps its old value.
			if (directory.Length > 0 || fileName.Length > 0)
			{
				fullPath = directory + Strings.Get(19374) + fileName;
			} //-- End If
		}

		public string GetDirectory()
		{
			string s = directory;
			return s;
		}

		public void SetDirectory(string value)
		{
			directory = value ?? IEngineAccess.EmptyText;
			if (directory.Length > 0 || fileName.Length > 0)
			{
				fullPath = directory + Strings.Get(19374) + fileName;
			} //-- End If
		}

		public int GetProgress()
		{
			int i = progress;
			return i;
		}

		public string GetStatusText()
		{
			string s = scanner.GetFrameText1();
			return s;
		}

		public ExtendedArrayList GetCookies()
		{
			// This is the same list that AddNamespace adds to and FindPrefix searches.
			ExtendedArrayList t = scanner.GetAttributes();
			return t;
		}

		public ExtendedArrayList GetEntries()
		{
			ExtendedArrayList t = entries;
			return t;
		}

		private void ResizeEntries(int size)
		{
			// Only a negative size is rejected, with error 202.
			if (!(size >= 0))
			{
				throw new ProtocolException(202, Strings.Get(352972));
			} //-- End If
			entries.ResizeTo(size);
		}

		public string ReadHeader(string name)
		{
			string s = scanner.LookupValue(name);
			return s;
		}

		public bool HasHeader(string name)
		{
			bool b = scanner.IsKnownEntity(name);
			return b;
		}

		public string GetFirstEntryValue()
		{
			// Returns EmptyText for an empty list or a null first item; otherwise returns the
			// first item's port.
			return (entries.GetCount() == 0) ? IEngineAccess.EmptyText : (((ConnectionInfo)entries.GetAt(0)) != null) ? (((ConnectionInfo)entries.GetAt(0)).GetPort()) : IEngineAccess.EmptyText;
		}

		public string GetTarget()
		{
			string s = target;
			return s;
		}

		public void SetTarget(string value)
		{
			target = value ?? IEngineAccess.EmptyText;
		}

		public string GetLeadingText()
		{
			string s = leadingText;
			return s;
		}

		public void SetLeadingText(string value)
		{
			leadingText = value ?? IEngineAccess.EmptyText;
		}

		public string GetPayloadString()
		{
			byte[] a = GetOutgoingData();
			// Outgoing data is used first; incoming data is used only when outgoing data is empty.
			// Callers that need to parse the reply therefore clear outgoing data first.
			byte[] b = (a.Length == 0) ? GetIncomingData() : a;
			string s = StringUtil.DecodeUtf8Trimmed(b);
			return s;
		}

		public void SetPayloadString(string value)
		{
			// A null value clears the outgoing data instead of throwing.
			SetOutgoingData((value == null) ? IEngineAccess.EmptyBytes : StringUtil.EncodeUtf8(value));
		}

		public int GetEncodingMode()
		{
			int i = encodingMode;
			return i;
		}

		public void SetEncodingMode(int value)
		{
			encodingMode = value;
		}

		public ExtendedArrayList GetCoreList()
		{
			ExtendedArrayList t = scanner.GetCurrentEntries();
			return t;
		}

		public int GetCount()
		{
			// Counts the parent entries at the scanner's current frame, not the session's entries.
			int i = scanner.GetParentEntries().GetCount();
			return i;
		}

		public string GetHost()
		{
			string s = scanner.GetFrameName();
			return s;
		}

		public string GetCoreMessage()
		{
			string s = scanner.GetFrameKind();
			return s;
		}

		public string GetCoreTarget()
		{
			string s = scanner.GetFrameParentName();
			return s;
		}

		public string GetCoreDetail()
		{
			string s = scanner.GetLocation();
			return s;
		}

		public void SetCoreLine(string value)
		{
			scanner.EnsureFrame(value);
		}

		public string GetCoreOutput()
		{
			string s = scanner.GetFrameData();
			return s;
		}

		public string BuildOutput()
		{
			string str = "";
			// Mode 0 escapes the owner name without escaping quotes, mode 1 returns it raw, and
			// mode 2 builds display text.
			switch (encodingMode)
			{
				case 0:
					str = EscapeMarkup(scanner.GetFrameOwnerName(), false);
					break;
				case 1:
					str = scanner.GetFrameOwnerName();
					break;
				case 2:
					str = BuildDisplayText();
					break;
			}
			return str;
		}

		public string BuildDisplayText()
		{
			// When the owner name is empty, a shorter form is used that wraps only the frame name.
			return (scanner.GetFrameOwnerName().Length > 0) ? (Strings.Get(19518) + scanner.GetFrameName() + Strings.Get(19524) + scanner.GetFrameOwnerName() + Strings.Get(296986) + scanner.GetFrameName() + Strings.Get(19524)) : (Strings.Get(19518) + scanner.GetFrameName() + Strings.Get(296978));
		}

		public string SelectValue()
		{
			return (GetProgress() == 1) ? alternateNamespace : defaultNamespace;
		}

		public string BuildStatusLine()
		{
			return (GetProgress() == 1) ? (Strings.Get(353076) + fullPath + Strings.Get(353140)) : Strings.Get(353174);
		}

		public void Transition(int operation)
		{
			RunOperation(operation);
		}

		private static string EscapeMarkup(string text, bool escapeQuotes)
		{
			TextBuffer buffer = new TextBuffer();
			// Tab, newline and carriage return are kept as they are. '&', '<' and '>' are always
			// replaced. '"' is replaced only when escapeQuotes is true. For example, "a<b" becomes
			// "a", the '<' replacement, then "b".
			for (int i = 0; i < text.Length; i++)
			{
				char c2 = text[i];
				switch (c2)
				{
					case '\t':
					case '\n':
					case '\r':
						buffer.Append(c2);
						break;
					case '"':
						if (escapeQuotes)
						{
							buffer.Append(Strings.Get(297146));
						}
						else
						{
							buffer.Append(c2);
						}
						break;
					case '&':
						buffer.Append(Strings.Get(297132));
						break;
					case '<':
						buffer.Append(Strings.Get(297108));
						break;
					case '>':
						buffer.Append(Strings.Get(297120));
						break;
					default:
						buffer.Append(c2);
						break;
				}
			} //-- End For

			return buffer.ToText();
		}

		private void RunOperation(int operation)
		{
			// Stop skips the lock and the busy check and calls Interrupt, so it can act while
			// another operation is running.
			if (operation == 0)
			{
				Interrupt();
				return;
			}
			Monitor.Enter(SyncRoot);
			try
			{
				// This throws error 168 inside the lock and before the outer try. The running
				// operation's code is left in place, and HandleError is not called.
				if (currentOperation != 0)
				{
					throw new ProtocolException(168, Strings.Get(353222));
				} //-- End If
				// Its result is ignored. Because it runs before the assignment, a throw here
				// leaves the session idle.
				GetProxyPort();
				currentOperation = operation;
			}
			finally
			{
				Monitor.Exit(SyncRoot);
			}
			try
			{
				switch (operation)
				{
					// Session start builds and stores the request, then parses the payload. The
					// payload at that point is the request just built, since outgoing data is
					// non-empty.
					case 1:
						BuildRequest();
						SetTransferMode(2);
						ParseListing();
						break;
					// Reset clears outgoing data, scanner state and entries, then sets transfer
					// mode 4.
					case 2:
						SetOutgoingData(IEngineAccess.EmptyBytes);
						scanner.Reset();
						ResizeEntries(0);
						SetTransferMode(4);
						break;
					case 3:
						BuildRequest();
						break;
					case 4:
						SetTransferMode(2);
						SetOutgoingData(IEngineAccess.EmptyBytes);
						break;
					case 5:
						ParseListing();
						break;
				}
			}
			catch (ProtocolException ex)
			{
				// Outgoing data is cleared so that any ParseListing below reads the incoming reply
				// rather than the request.
				SetOutgoingData(IEngineAccess.EmptyBytes);
				// When the reply content type contains the given text, the reply is parsed into
				// entries before the error is handled. If that parse throws, the finally block
				// still runs.
				if (GetReplyContentType().IndexOf(Strings.Get(312496)) > -1)
				{
					ParseListing();
				}
				HandleError(ex);
			}
			finally
			{
				// Always returns the session to idle under the lock. If a pending result exists,
				// error 201 closes the connection quietly before CompleteOperation is called.
				object obj = SyncRoot;
				Monitor.Enter(obj);
				try
				{
					currentOperation = 0;
					if (Pending != null)
					{
						if (Pending.GetErrorCode() == 201)
						{
							((ProxySocketClient)this).CloseQuietly();
						}
						((IEngineAccess)this).CompleteOperation();
					} //-- End If
				}
				finally
				{
					Monitor.Exit(obj);
				}
			}
		}

		protected internal override void AppendExtra(TextBuffer buffer)
		{
			// Adds the full path to the base text only when progress is 0.
			if (GetProgress() == 0)
			{
				buffer.Append(Strings.Get(353294) + fullPath + Strings.Get(42034));
			}
		}

		private string FindPrefix()
		{
			// Searches the declarations for one whose local name equals the selected namespace,
			// ignoring case, and returns its prefix. If none matches, defaultPrefix is used.
			string text = SelectValue();
			for (int i = 0; i < GetCookies().GetCount(); i++)
			{
				NamespaceDeclaration label = (NamespaceDeclaration)GetCookies().ReadAt(i);
				if (StringUtil.EqualsIgnoreCase(text, label.GetLocalName()))
				{
					return label.GetPrefix();
				}
			} //-- End For
			return defaultPrefix;
		}

		protected internal void BuildRequest()
		{
			// A file name is required first (error 171), then a directory (error 172).
			if (fileName.Length == 0)
			{
				throw new ProtocolException(171, Strings.Get(353322));
			} //-- End If
			if (directory.Length == 0)
			{
				throw new ProtocolException(172, Strings.Get(353426));
			} //-- End If
			SetContentType(BuildStatusLine());
			// text is the envelope prefix and text2 the namespace selected by progress; both
			// depend on progress, so it must be final before this call.
			string text = FindPrefix();
			string text2 = SelectValue();
			TextBuffer buffer = new TextBuffer();
			buffer.Append(Strings.Get(297844));
			// The opening element binds text to text2.
			buffer.Append(Strings.Get(19518) + text + Strings.Get(353526) + text + Strings.Get(296864) + text2 + Strings.Get(19306));
			// The target attribute is written only when target is non-empty; SetTarget maps null
			// to EmptyText.
			if (target.Length > 0)
			{
				buffer.Append(Strings.Get(6374) + text + Strings.Get(1324) + targetAttribute + Strings.Get(296864) + target + Strings.Get(19306));
			} //-- End If

			// Adds each scanner declaration except the one matching text2, because the opening
			// element already declares that namespace.
			for (int i = 0; i < scanner.GetAttributeCount(); i++)
			{
				NamespaceDeclaration label = scanner.GetAttribute(i);
				if (!label.MatchesName(text2))
				{
					buffer.Append(Strings.Get(339874) + label.GetPrefix() + Strings.Get(296864) + label.GetLocalName() + Strings.Get(19306));
				} //-- End If
			} //-- End For

			buffer.Append(Strings.Get(19524));
			if (leadingText.Length > 0)
			{
				buffer.Append(Strings.Get(19518) + text + Strings.Get(353562) + leadingText + Strings.Get(296986) + text + Strings.Get(353562));
			} //-- End If
			// Opens the file element, prefixed by prefix when prefix is non-empty; the same rule
			// applies to the closing element below.
			buffer.Append(Strings.Get(19518) + text + Strings.Get(353582));
			if (prefix.Length > 0)
			{
				buffer.Append(prefix + Strings.Get(1324));
			} //-- End If
			buffer.Append(fileName);

			if (directory.Length > 0)
			{
				buffer.Append(Strings.Get(296848));
				if (prefix.Length > 0)
				{
					buffer.Append(Strings.Get(1324) + prefix);
				} //-- End If
				buffer.Append(Strings.Get(296864) + directory + Strings.Get(19306));
			} //-- End If

			buffer.Append(Strings.Get(19524));

			// Each non-null entry becomes an element named by its address, with its label as
			// attribute text and its port as content. Null fields become empty strings.
			for (int j = 0; j < entries.GetCount(); j++)
			{
				ConnectionInfo info = (ConnectionInfo)entries.GetAt(j);
				if (info != null)
				{
					string text3 = info.GetAddress();
					if (text3 == null)
					{
						text3 = "";
					}
					string text4 = info.GetPort();
					if (text4 == null)
					{
						text4 = "";
					}
					else
					{
						// Values are escaped only in mode 0 (quotes kept); labels only in mode 1
						// (quotes escaped); mode 2 escapes neither.
						if (encodingMode == 0)
						{
							text4 = EscapeMarkup(text4, false);
						}
					}
					string text5 = info.GetLabel();
					if (text5 == null)
					{
						text5 = "";
					}
					else
					{
						if (text5.Length > 0)
						{
							if (encodingMode == 1)
							{
								text5 = EscapeMarkup(text5, true);
							}
							text5 = Strings.Get(6374) + text5;
						} //-- End If
					} //-- End If
					buffer.Append(Strings.Get(19518) + text3 + text5 + Strings.Get(19524) + text4);
					buffer.Append(Strings.Get(296986) + text3 + Strings.Get(19524));
				} //-- End If
			}
			if (prefix.Length > 0)
			{
				buffer.Append(Strings.Get(296986) + prefix + Strings.Get(1324));
			}
			else
			{
				buffer.Append(Strings.Get(296986));
			}
			buffer.Append(fileName + Strings.Get(353600) + text + Strings.Get(353610));
			buffer.Append(Strings.Get(296986) + text + Strings.Get(353626));
			// Stored before encoding, so GetPendingRequest returns exactly the bytes sent.
			pendingRequest = buffer.ToText();
			SetOutgoingData(StringUtil.EncodeUtf8(pendingRequest));
		} //-- End Function

		protected internal void SendPayload()
		{
			scanner.Parse(GetPayloadString(), false);
		}

		protected internal void ParseListing()
		{
			// Parses whatever GetPayloadString returns, so the caller decides by clearing or
			// filling outgoing data.
			SendPayload();
			// If this frame is present, the scanner is left positioned on it and error 173 is
			// thrown, leaving entries unchanged.
			if (scanner.HasFrame(Strings.Get(353650)))
			{
				scanner.EnsureFrame(Strings.Get(353650));
				throw new ProtocolException(173, Strings.Get(353694));
			} //-- End If
			// All previous entries, including those from AddEntry, are discarded before the
			// listing is read.
			ResizeEntries(0);
			scanner.EnsureFrame(Strings.Get(353830));
			int num = scanner.GetParentEntries().GetCount();
			// Frame paths use 1-based indexes, from 1 to the counted number of parent entries.
			for (int i = 1; i <= num; i++)
			{
				scanner.EnsureFrame(Strings.Get(353870) + i + Strings.Get(42262));
				TextBuffer buffer = new TextBuffer();
				bool flag = true;
				// Each record becomes its name, a separator, its detail and closing text, with one
				// space between records. For example, two records give "name1…detail1…
				// name2…detail2…".
				for (int j = 0; j < scanner.entries.GetCount(); j++)
				{
					EntryRecord record = (EntryRecord)scanner.entries.GetAt(j);
					if (!flag)
					{
						buffer.Append(' ');
					} //-- End If
					buffer.Append(record.GetName()).Append(Strings.Get(296864)).Append(record.GetDetail()).Append(Strings.Get(19306));
					flag = false;
				} //-- End For
				// Stores frame name, owner name and the joined records in the three-argument
				// ConnectionInfo.
				entries.Add(new ConnectionInfo(scanner.GetFrameName(), scanner.GetFrameOwnerName(), buffer.ToText()));
			} //-- End For
		} //-- End Function

		public string ReadPrimaryLine()
		{
			string text = "";
			// With progress 1, the first frame's owner name is read, and a second frame's owner
			// name is appended after a separator when that frame exists. Otherwise a different
			// single frame is read. A missing frame yields "".
			if (GetProgress() == 1)
			{
				if (scanner.HasFrame(Strings.Get(353914)))
				{
					scanner.EnsureFrame(Strings.Get(353914));
					text = scanner.GetFrameOwnerName();
					if (scanner.HasFrame(Strings.Get(353980)))
					{
						scanner.EnsureFrame(Strings.Get(353980));
						text = text + Strings.Get(6374) + scanner.GetFrameOwnerName();
					} //-- End If
				} //-- End If
			}
			else
			{
				if (scanner.HasFrame(Strings.Get(354016)))
				{
					scanner.EnsureFrame(Strings.Get(354016));
					text = scanner.GetFrameOwnerName();
				} //-- End If
			}
			return text;
		}

		public string ReadFirstPart()
		{
			// Like ReadSecondPart, the frame read is chosen by progress, and an absent frame gives
			// an empty string.
			if (GetProgress() == 1)
			{
				if (scanner.HasFrame(Strings.Get(354080)))
				{
					scanner.EnsureFrame(Strings.Get(354080));
					return scanner.GetFrameOwnerName();
				} //-- End If
				return "";
			}
			if (scanner.HasFrame(Strings.Get(354148)))
			{
				scanner.EnsureFrame(Strings.Get(354148));
				return scanner.GetFrameOwnerName();
			} //-- End If
			return "";
		}

		public string ReadSecondPart()
		{
			if (GetProgress() == 1)
			{
				if (scanner.HasFrame(Strings.Get(354216)))
				{
					scanner.EnsureFrame(Strings.Get(354216));
					return scanner.GetFrameOwnerName();
				} //-- End If
				return "";
			}
			if (scanner.HasFrame(Strings.Get(354270)))
			{
				scanner.EnsureFrame(Strings.Get(354270));
				return scanner.GetFrameOwnerName();
			} //-- End If
			return "";
		}

		public override void OnConnected(int statusCode, string description)
		{
			if (listener != null)
			{
				listener.FireConnected(statusCode, description);
			}
		}

		public override void OnConnectionStatus(string connectionEvent, int statusCode, string description, string extra)
		{
			// The extra argument is not passed on to the listener.
			if (listener != null)
			{
				listener.FireConnectionStatus(connectionEvent, statusCode, description);
			}
		}

		public override void OnRedirect(string location, bool[] accept)
		{
			if (listener != null)
			{
				listener.FireRedirect(location, accept);
			}
		}

		public override void OnDisconnected(int statusCode, string description)
		{
			// Base handling runs before the listener is notified.
			base.OnDisconnected(statusCode, description);
			if (listener != null)
			{
				listener.FireDisconnected(statusCode, description);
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

		public override void OnStartTransfer(int direction)
		{
			// Only direction 1 is reported. The same filter applies to OnTransfer and
			// OnEndTransfer.
			if (direction == 1 && listener != null)
			{
				listener.FireStartTransfer(direction);
			}
		}

		public override void OnTransfer(int direction, long bytesTransferred, byte[] text)
		{
			if (direction == 1 && listener != null)
			{
				// The percentage comes from the segment for this direction, based on the byte
				// count so far.
				listener.FireTransfer(direction, bytesTransferred, Segments[direction].ComputePercent(bytesTransferred));
			}
		}

		public override void OnEndTransfer(int direction)
		{
			if (direction == 1 && listener != null)
			{
				listener.FireEndTransfer(direction);
			}
		}

		public override void FireError(int errorCode, string description)
		{
			if (listener != null)
			{
				listener.FireError(errorCode, description);
			}
		}


		/// <summary>
		/// Runs once before first use of the class; the constructor copies defaultTarget from here.
		/// </summary>
		static TransferSession()
		{
			defaultPrefix = Strings.Get(354336);
			defaultNamespace = Strings.Get(354356);
			alternateNamespace = Strings.Get(354442);
			defaultTarget = Strings.Get(354524);
			reservedText = Strings.Get(354610);
		}
	}
}
