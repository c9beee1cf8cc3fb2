/*
 * Builds protocol commands from StringTable pieces, request ids and caller values, and sends them
 * through Send. Send writes each command to outgoingWriter and passes the encoded bytes to
 * SendData, through outgoingTransform when one is set, only while ResetState() is true. Execute
 * holds engineLock while it arms the expected answers, sends and waits, then turns an unfinished
 * exchange into an error or a silent reset. DownloadFile turns the source given by SetCredentials
 * into a DownloadTask, lets NotifyStartTransfer accept and rename it, and keeps it in activeJobs
 * until Terminate closes it. AnalyzeDisplays and HandleErrors walk the child frames of session by
 * 1-based index.
 */
using System;
using System.IO;
using System.Text;

namespace FileTransfer
{
	internal sealed partial class ClientSession : ProtocolChannel, ContentHandler
    {
		/// <summary>
		/// An empty or null values sends a command keyed by the qualified name and waits through
		/// ExecuteCommand. Otherwise nothing is sent: the item's name is edited as a separated list
		/// and written back with WriteRecord.
		/// </summary>
		public void UpdateLabels(string name, string label, string values)
		{
			QualifiedName qualified = CreateCredential(name);
			// When FindRecord returns null the method does nothing, so neither a command nor a
			// write happens.
			DownloadItem item = FindRecord(qualified);

            if (item != null)
            {
                if (values == null || values.Length == 0)
                {
                    StringBuilder command = new StringBuilder();
                    command.Append(StringTable.StringLookup.GetString(365466));
                    command.Append(GetOpaque());
                    command.Append(StringTable.StringLookup.GetString(365246));
                    command.Append(NextRequestId());
                    command.Append(StringTable.StringLookup.GetString(361710));
                    command.Append(TextSlotI);
                    command.Append(StringTable.StringLookup.GetString(365492));
                    command.Append(qualified.Key);
                    command.Append(StringTable.StringLookup.GetString(365522));
                    string text = command.ToString();
                    ExecuteCommand(text);
                }
                else
                {
                    string[] current;
                    current = StringUtil.SplitTextPlain(item.GetName(), StringTable.StringLookup.GetString(1280));
                    string[] removed;
                    removed = StringUtil.SplitTextPlain(values, StringTable.StringLookup.GetString(1280));
                    ExtendedArrayList remaining;
                    remaining = new ExtendedArrayList();
                    // Copies the current entries and drops repeats, keeping first-seen order: [a,
                    // b, a] becomes [a, b].
                    for (int i = 0; i < current.Length; i++)
                    {
                        if (remaining.IndexOf(current[i]) < 0)
                        {
                            remaining.Add(current[i]);
                        }
                    }
                    // Removal runs after the repeats are dropped, so each entry is held once when
                    // values is applied; with values [b], [a, b] leaves [a].
                    for (int i = 0; i < removed.Length; i++)
                    {
                        remaining.Remove(removed[i]);
                    }
                    // The list is turned into a string[] so it can be joined with the same
                    // separator (1280) that split it.
                    item.Name = StringUtil.JoinWithSeparatorEach((string[])remaining.ToArray(typeof(string)), StringTable.StringLookup.GetString(1280));
                    WriteRecord(item);
                }
            }
		}

		/// <summary>
		/// Builds a command from GetOpaque(), a fresh request id, TextSlotH, boundJid.Prefix and
		/// value. It goes through ExecuteCommand, so an unfinished reply throws 601 instead of
		/// returning quietly.
		/// </summary>
		public void DeleteItem(string value)
		{
			StringBuilder command = new StringBuilder();
			command.Append(StringTable.StringLookup.GetString(365222));
			command.Append(GetOpaque());
			command.Append(StringTable.StringLookup.GetString(365246));
			command.Append(NextRequestId());
			command.Append(StringTable.StringLookup.GetString(361710));
			command.Append(TextSlotH);
			command.Append(StringTable.StringLookup.GetString(362242));
			command.Append(boundJid.Prefix);
			command.Append(StringTable.StringLookup.GetString(365602));
			command.Append(value);
			command.Append(StringTable.StringLookup.GetString(365648));
			string text = command.ToString();
			ExecuteCommand(text);
		}

		/// <summary>
		/// Both presence fields are stored on every call, but SendPrintQueue runs only when
		/// ResetState() is true.
		/// </summary>
		public void SelectOption(int queue, string domain)
		{
			presenceCode = queue;
			presenceStatus = domain;
			if (ResetState())
			{
				SendPrintQueue();
			}
		}

		/// <summary>
		/// Calls Send directly, so unlike ExecuteCommand it does not arm expected answers or wait
		/// for a reply.
		/// </summary>
		public void ReportItem(string name)
		{
			Send(StringTable.StringLookup.GetString(365700) + CreateCredential(name).ExpandedName + StringTable.StringLookup.GetString(363290));
		}

		public void DownloadFile(string name)
		{
			// At least one source is required: a stream, or a non-empty sourcePath. With neither,
			// error 610 is thrown before any id is used.
			if ((sourceStream == null) && ((sourcePath == null) || (sourcePath.Length <= 0)))
			{
				throw new ProtocolException(610, StringTable.StringLookup.GetString(365758));
			}
			else
			{
				string source = StringTable.StringLookup.GetString(364690) + CreateCredential(name).ExpandedName + StringTable.StringLookup.GetString(19320);
				string target = StringTable.StringLookup.GetString(364704) + GetOpaque() + StringTable.StringLookup.GetString(19320);

				// Directory and Suffix each take their own NextRequestId() call, so they differ,
				// and lastRequestId ends up holding Suffix.
				DownloadTask task = new DownloadTask(0);
                task.Directory = NextRequestId();
                task.Suffix = NextRequestId();
				try
				{
					task.AttachSource(sourcePath, sourceStream, sourceName);
				}
				catch (IOException e)
				{
					// If attaching the source fails, whatever streams the task opened are closed
					// before error 611 is thrown with the IOException message added.
					task.TryCloseStreams(AutoRead);
					throw new ProtocolException(611, StringTable.StringLookup.GetString(365848) + e.Message);
				}

				// One-element arrays act as out values: NotifyStartTransfer may clear accepted[0]
				// or replace the file name, and the name is read back into the task.
				bool[] accepted = new bool[1]
				{
					true
				};
				string[] fileNames = { task.FileName };

				NotifyStartTransfer(task.ChunkSize, task.Suffix, name, fileNames, task.LastModified, task.TotalBytes, accepted);
				task.FileName = fileNames[0];

				// The offer is sent only when it was accepted and a non-empty file name remains
				// after the callback.
				if (accepted[0] && task.FileName != null && task.FileName.Length > 0)
				{
					string options = StringTable.StringLookup.GetString(365978);
					options = options + StringTable.StringLookup.GetString(365378) + EscapeXml(task.FileName) + StringTable.StringLookup.GetString(19320);

					// The last-modified part is left out entirely when LastModified is null or
					// empty; the size part is always added.
					if (task.LastModified != null && task.LastModified.Length > 0)
					{
						options = options + StringTable.StringLookup.GetString(366112) + task.LastModified + StringTable.StringLookup.GetString(19320);
					}

					options = options + StringTable.StringLookup.GetString(366130) + task.TotalBytes + StringTable.StringLookup.GetString(363290);

					string command = StringTable.StringLookup.GetString(362080) + task.Directory + StringTable.StringLookup.GetString(19320) + source + target + StringTable.StringLookup.GetString(366148) + task.Suffix + StringTable.StringLookup.GetString(366246) + options + StringTable.StringLookup.GetString(366378);
					try
					{
						Send(command);
						// The task joins activeJobs only after Send returns. If Send throws
						// ProtocolException, the task is completed as failed and the exception is
						// rethrown.
						lock (engineLock) { activeJobs.Add(task); }
					}
					catch (ProtocolException e)
					{
						CompleteTransfer(task, null, false, false);
						throw e;
					}
				}
				else
				{
					// A refused offer with a file name returns with no exception; only an empty or
					// null name also raises 611 after the task is completed.
					CompleteTransfer(task, null, false, false);

					if (task.FileName == null || task.FileName.Length <= 0)
					{
						throw new ProtocolException(611, StringTable.StringLookup.GetString(365888));
					}
				}
			}
		}

		public void SetCredentials(StreamWrapper source, string name)
		{
			sourceStream = source;
			sourceName = name;

			// Giving a stream replaces sourcePath with IEngineAccess.Empty. A null stream leaves it
			// unchanged.
			if (sourceStream != null)
			{
				sourcePath = IEngineAccess.Empty;
			}
		}

		public void SetFallbackCredentials(StreamWrapper source)
		{
			// Stores the given stream in receiveWriter; no other member in this file reads it.
			receiveWriter = source;
		}

		public override void Terminate()
		{
			// Open transfers are closed before the base class ends the session.
			ReleaseTasks();

			base.Terminate();
		}

		/// <summary>
		/// The streams of each task in activeJobs are closed with AutoRead before the list is
		/// cleared, so a later call finds no task to close again.
		/// </summary>
		private void ReleaseTasks()
		{
			for (int i = 0; i < activeJobs.GetCount(); i++)
			{
				((DownloadTask)activeJobs.ReadAt(i)).TryCloseStreams(AutoRead);
			}

			activeJobs.Clear();
		}

		/// <summary>
		/// Stores the answers and marks filtersApplied. Execute's wait loop runs only while that
		/// flag stays true, and the start ticks captured here are cleared again by Execute.
		/// </summary>
		private void SetExpectedAnswers(string[] answers, string[] expected)
		{
			allowedFrom = answers;
			allowedTo = expected;
			filtersApplied = true;

			((TraceRecorder)this).CaptureStartTicks();
		}

        private void CheckMessages()
		{
            // Error 600 or 603 is thrown through ThrowMessageError only when the top frame is
            // 361766 and its status equals 6986, ignoring case. Any other status returns normally.
            session.EnsureFrame(StringTable.StringLookup.GetString(19546));

			if (MatchesTop(StringTable.StringLookup.GetString(361766)))
			{
				string status = session.LookupValue(StringTable.StringLookup.GetString(210492));

				if (!StringUtil.EqualsIgnoreCase(status, StringTable.StringLookup.GetString(47586)) && StringUtil.EqualsIgnoreCase(status, StringTable.StringLookup.GetString(6986)))
				{
					ThrowMessageError();
				}
			}
		}

		private string NextRequestId()
		{ 
			// Pre-increment, so the first id comes from 1. Both id methods overwrite lastRequestId,
			// so it holds whichever id was made last.
			byte[] bytes = StringUtil.IntToMinimalBytes(++requestCounter);
			string id = StringUtil.DecodeDefault(StringUtil.DecryptBytes(8, bytes));
			return ( lastRequestId = id );
		}

		private string NextSecondaryId()
		{ 
			// This uses a counter separate from requestCounter but the same conversion, so equal
			// counts in both yield the same id string.
			byte[] bytes = StringUtil.IntToMinimalBytes(++secondaryCounter);
			string id = StringUtil.DecodeDefault(StringUtil.DecryptBytes(8, bytes));
			return ( lastRequestId = id );
		}

        private void ExecuteSingle(string command, string answer, string expected, bool silent)
        {
            // Wraps the single answer and expected value in one-element arrays for Execute.
            Execute(command, new string[1]
            {
                answer
            }, new string[1]
            {
                expected
            }, silent);
        }

		private void Execute(string command, string[] answers, string[] expected, bool silent)
		{
			lock (engineLock)
			{
				// The lock covers arming the expected answers, sending and waiting, so another
				// command on engineLock cannot change the answer fields in between.
				SetExpectedAnswers(answers, expected);
				Send(command);
				// Waiting ends when the answers are handled, which clears filtersApplied, or when
				// ResetState() turns false.
				while (filtersApplied && ResetState())
				{
					((TraceRecorder)this).WaitRemaining();
				}
			}

            // The array tests compare references, not contents. The call counts as finished when
            // ResetState() is true or answers is StreamEndAnswers; otherwise it finishes only when
            // expected is RemovalAnswers.
            bool finished = (!ResetState() && answers != StreamEndAnswers) ? expected == RemovalAnswers : true;
            // On an unfinished exchange the top frame picks the report. A 366848 frame records a
            // 600 error through HandleTimeout; any other frame goes to CheckMessages, which may
            // throw. Only when nothing has been thrown does silent choose between ResetState9()
            // and error 601.
            if (!finished)
            {
                session.EnsureFrame(StringTable.StringLookup.GetString(19546));
                if (MatchesTop(StringTable.StringLookup.GetString(366848)))
                {
                    HandleTimeout(true);
                }
                else
                {
                    CheckMessages();
                }
                if (silent)
                {
                    ResetState9();
                }
                else
                {
                    throw new ProtocolException(601, StringTable.StringLookup.GetString(366876));
                }
            }
            // StartTicks is cleared on every path that does not throw.
            StartTicks = 0;
		}

		private void ExecuteCommand(string command)
		{
			// NoAnswers for both arrays and silent false: an unfinished reply ends in
			// CheckMessages or error 601.
			Execute(command, NoAnswers, NoAnswers, false);
		}

        private void Send(string command)
        {
            ((IEngineAccess)this).GetOutputPath();

            lock (engineLock)
            {
                // The finally resets outgoingWriter even when FeedString throws, so the next command
                // does not start from leftover state.
                try
                {
                    outgoingWriter.FeedString(command);
                }
                finally 
                {
                    outgoingWriter.Reset();
                }

                // While ResetState() is false, the command reaches only outgoingWriter and no
                // bytes are sent. Otherwise OnError(0, command) runs and CurrentLine is cleared
                // before the bytes go out.
                if (ResetState())
                {
                    OnError(0, command);

                    CurrentLine = IEngineAccess.Empty;

                    // When outgoingTransform is set, the encoded command passes through its TransformOutgoing before
                    // SendData.
                    if (outgoingTransform != null)
                    {
                        SendData(outgoingTransform.TransformOutgoing(Codec.EncodeToBytes(command)));
                    }
                    else
                    {
                        SendData(Codec.EncodeToBytes(command));
                    }
                }
            }
        }

		private void SendPrintQueue()
		{
			// presenceCode indexes PresenceShows directly, so an index outside the array throws.
			Send(StringTable.StringLookup.GetString(366920) + PresenceShows[presenceCode] + StringTable.StringLookup.GetString(366956) + presenceStatus + StringTable.StringLookup.GetString(366990));
		}

		private void HandleTimeout(bool refresh)
		{
			// The message starts as string 367034. If the top frame has child entries, the 367078
			// frame's name replaces it.
			int code = 600;
			string message = StringTable.StringLookup.GetString(367034);
			session.EnsureFrame(StringTable.StringLookup.GetString(19546));

			if (session.GetParentEntries().GetCount() > 0)
			{
				session.EnsureFrame(StringTable.StringLookup.GetString(367078));
				message = session.GetFrameName();
				session.EnsureFrame(StringTable.StringLookup.GetString(317818));
			}

			if (session.HasFrame(StringTable.StringLookup.GetString(367088)))
			{
				session.EnsureFrame(StringTable.StringLookup.GetString(367088));
				// With message "m" and owner name "o" this gives "m", separator 12724, then "o".
				// An empty message gives just "o".
				message = (message.Length <= 0 ? "" : message + StringTable.StringLookup.GetString(12724)) + session.GetFrameOwnerName();
				session.EnsureFrame(StringTable.StringLookup.GetString(317818));
			}

			SetLastError(new ProtocolException(code, message));
			// The error is stored with SetLastError and then handled as Pending rather than
			// thrown. Execute can therefore go on to its silent or 601 branch.
			HandleError(Pending);

			if (refresh)
			{
				((IEngineAccess)this).GetOutputPath();
			}
		}

		private void ThrowMessageError()
		{
			ReportMessageError(true);
		}

		private void ReportMessageError(bool throwError)
		{
			// Builds a 600 error from the 6986 frame. A non-empty 276506 value is wrapped in
			// strings 48470 and 19380. The owner name comes from the 12678 frame when one exists,
			// otherwise from the current frame, and an empty owner name adds string 2440 instead.
			string message = StringTable.StringLookup.GetString(367108);
			ProtocolException error = null;

			try
			{
				session.EnsureFrame(StringTable.StringLookup.GetString(6986));
				string info = session.LookupValue(StringTable.StringLookup.GetString(276506));

				if (info.Length > 0)
				{
					message = message + StringTable.StringLookup.GetString(48470) + info + StringTable.StringLookup.GetString(19380);
				}

				if (session.HasFrame(StringTable.StringLookup.GetString(12678)))
				{
					session.EnsureFrame(StringTable.StringLookup.GetString(12678));
				}

				string text = session.GetFrameOwnerName();

				if (text.Length > 0)
				{
					message = message + StringTable.StringLookup.GetString(12724) + text;
				}
				else
				{
					message = message + StringTable.StringLookup.GetString(2440);
				}

				error = new ProtocolException(600, message);
			}
			catch (ProtocolException e)
			{
				// A ProtocolException raised while reading the frames becomes a 603 error that
				// wraps the original.
				message = StringTable.StringLookup.GetString(361850) + ProtocolException.MessageOf(e);
				error = new ProtocolException(e, 603, message);
			}

			// The same error is either thrown or handed to HandleError, so HandleErrors can report it
			// without unwinding.
			if (throwError)
			{
				throw error;
			}
			else
			{
				HandleError(error);
			}
		}

		private void AnalyzeDisplays()
		{
			// Displays are scanned only when retryCount is at least 1, but featuresRead is set
			// either way. Frame indices are 1-based.
			if (retryCount >= 1)
			{
				// The loop bound is read again on every pass, from whichever frame is current at
				// that moment.
				for (int display = 1; display <= session.GetParentEntries().GetCount(); display++)
				{
					session.EnsureFrame(StringTable.StringLookup.GetString(106062) + display + StringTable.StringLookup.GetString(42262));
					if (Matches(StringTable.StringLookup.GetString(367150), SaslNamespace))
					{
						// The row scan stops as soon as mechanismScanDone becomes set.
						for (int row = 1; row <= session.GetParentEntries().GetCount() && !mechanismScanDone; row++)
						{
							session.EnsureFrame(StringTable.StringLookup.GetString(367174) + row + StringTable.StringLookup.GetString(42262));
							// Each mechanism is added as string 367198 followed by the row frame's
							// owner name, in row order.
							allowedList.Add(StringTable.StringLookup.GetString(367198) + session.GetFrameOwnerName());
							session.EnsureFrame(StringTable.StringLookup.GetString(317818));
						}
					}
					else if (Matches(StringTable.StringLookup.GetString(293360), IqAuthNamespace))
					{
						// A 293360 frame in IqAuthNamespace adds the two default entries,
						// DefaultAllowedSecond first.
						allowedList.Add(DefaultAllowedSecond);
						allowedList.Add(DefaultAllowedFirst);
					}
					else if (Matches(StringTable.StringLookup.GetString(367212), TextSlotD))
					{
						bindOffered = true;
					}
					else if (Matches(StringTable.StringLookup.GetString(367224), SessionNamespace))
					{
						sessionOffered = true;
					}
					else if (Matches(StringTable.StringLookup.GetString(367242), TlsNamespace))
					{
						// A 367262 child inside the 367242 TlsNamespace frame throws 605 while
						// startTlsSupported is false. With no such child, nothing happens.
						if (session.HasFrame(StringTable.StringLookup.GetString(367262)))
						{
							if (!startTlsSupported)
							{
								// Error 605 is raised only when startTlsSupported is false.
								throw new ProtocolException(605, StringTable.StringLookup.GetString(367282));
							}
						}
					}
					else if (Matches(StringTable.StringLookup.GetString(367402), CompressNamespace))
					{
						for (int option = 1; option <= session.GetParentEntries().GetCount(); option++)
						{
							session.EnsureFrame(StringTable.StringLookup.GetString(367428) + option + StringTable.StringLookup.GetString(42262));
							compressionMethods.Add(session.GetFrameOwnerName());
							session.EnsureFrame(StringTable.StringLookup.GetString(317818));
						}
					}

					// Runs after every branch, including when no branch matched the display frame.
					session.EnsureFrame(StringTable.StringLookup.GetString(317818));
				}
			}

			featuresRead = true;
		}

		private bool MatchesTop(string frameName)
		{
			// An empty kind skips the kind test, so only the frame name is compared.
			bool result = Matches(frameName, IEngineAccess.Empty);
			return result;
		}

		private bool Matches(string frameName, string frameKind)
		{
			// Both comparisons are case-sensitive Equals. Matches("x", Empty) is true for a frame
			// named "x" of any kind.
			return ((frameKind.Length > 0 ? session.GetFrameKind().Equals(frameKind) : true) && (session.GetFrameName().Equals(frameName)));
		}

		private bool MatchesDisplay(string frameKind)
		{
			bool result = session.GetFrameKind().Equals(frameKind);
			return result;
		}

		private void HandleErrors()
		{
			// The status picks one of three paths: 6986 reports a message error without throwing,
			// 367446 asks about a subscription, and any other value is read as presence.
			string user = session.LookupValue(StringTable.StringLookup.GetString(330986));
			string detail = session.LookupValue(StringTable.StringLookup.GetString(67480));
			string status = session.LookupValue(StringTable.StringLookup.GetString(210492));

			if (StringUtil.EqualsIgnoreCase(status, StringTable.StringLookup.GetString(6986)))
			{
				ReportMessageError(false);
			}
			else if (StringUtil.EqualsIgnoreCase(status, StringTable.StringLookup.GetString(367446)) && notifySubscriptionRequests)
			{
				// exists starts false, so WriteDisabled runs unless NotifySubscriptionRequest sets
				// it to true.
				bool[] exists = new bool[1];
				NotifySubscriptionRequest(user, exists);

				if (exists[0])
                    WriteEntry(user);
                else
                    WriteDisabled(user);
			}
			else
			{
				// The starting index is 1 for an empty status and 0 otherwise. For an empty status
				// with no matching frame, name therefore ends as PresenceDescriptions[1].
				int index = status.Length <= 0 ? 1 : 0;
				int count = session.GetParentEntries().GetCount();
				string name = IEngineAccess.Empty;

				for (int display = 1; display <= count; display++)
				{
					session.EnsureFrame(StringTable.StringLookup.GetString(106062) + display + StringTable.StringLookup.GetString(42262));

					string frameName = session.GetFrameName();

					if (StringUtil.EqualsIgnoreCase(frameName, StringTable.StringLookup.GetString(367468)))
					{
						string value = session.GetFrameOwnerName();

						// PresenceShows and PresenceDescriptions are parallel arrays. The last matching entry
						// sets index, but name takes only the first match, and a 367480 frame
						// overwrites name.
						for (int i = 0; i < PresenceShows.Length; i++)
						{
							if (StringUtil.EqualsIgnoreCase(value, PresenceShows[i]))
							{
								index = i;

								if (name.Length == 0)
								{
									name = PresenceDescriptions[i];
								}
							}
						}
					}
					else if (StringUtil.EqualsIgnoreCase(frameName, StringTable.StringLookup.GetString(367480)))
					{
						name = session.GetFrameOwnerName();
					}

					session.EnsureFrame(StringTable.StringLookup.GetString(317818));
				}

				// With no name found, for example an empty status and no matching frame, name
				// becomes PresenceDescriptions[1].
				if (name.Length == 0)
				{
					name = PresenceDescriptions[index];
				}

				// NotifyPresence receives the last matching index together with the name chosen
				// above.
				NotifyPresence(user, index, name);
			}
        }
	}
}
