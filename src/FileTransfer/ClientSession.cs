using System;
using System.IO;
using System.Text;

namespace FileTransfer
{
	internal sealed partial class ClientSession : ProtocolChannel, ContentHandler
    {
		public void UpdateLabels(string name, string label, string values)
		{
			QualifiedName qualified = CreateCredential(name);
			DownloadItem item = FindRecord(qualified);

            // Nothing happens when no record matches the name.
            if (item != null)
            {
                // A null or empty list sends a command for the record. Otherwise the listed values
                // are removed from the record's name list locally and written back.
                if (values == null || values.Length == 0)
                {
                    StringBuilder command = new StringBuilder();
                    command.Append(StringTable.StringLookup.KX0HrYNeb(365466));
                    command.Append(GetOpaque());
                    command.Append(StringTable.StringLookup.KX0HrYNeb(365246));
                    command.Append(NextRequestId());
                    command.Append(StringTable.StringLookup.KX0HrYNeb(361710));
                    command.Append(q911f6USTjs);
                    command.Append(StringTable.StringLookup.KX0HrYNeb(365492));
                    command.Append(qualified.Key);
                    command.Append(StringTable.StringLookup.KX0HrYNeb(365522));
                    string text = command.ToString();
                    ExecuteCommand(text);
                }
                else
                {
                    string[] current;
                    current = Converter2.SplitTextPlain(item.GetName(), StringTable.StringLookup.KX0HrYNeb(1280));
                    string[] removed;
                    removed = Converter2.SplitTextPlain(values, StringTable.StringLookup.KX0HrYNeb(1280));
                    ExtendedArrayList remaining;
                    remaining = new ExtendedArrayList();
                    // Collapse duplicates, keeping the order of first appearance. A single Remove
                    // per value then takes out every copy; for example "a,b,a" minus "a" gives
                    // "b".
                    for (int i = 0; i < current.Length; i++)
                    {
                        if (remaining.IndexOf(current[i]) < 0)
                        {
                            remaining.Add(current[i]);
                        }
                    }
                    for (int i = 0; i < removed.Length; i++)
                    {
                        remaining.Remove(removed[i]);
                    }
                    item.Name = Converter2.JoinWithSeparatorEach((string[])remaining.ToArray(typeof(string)), StringTable.StringLookup.KX0HrYNeb(1280));
                    WriteRecord(item);
                }
            }
		}

		public void DeleteItem(string value)
		{
			StringBuilder command = new StringBuilder();
			command.Append(StringTable.StringLookup.KX0HrYNeb(365222));
			command.Append(GetOpaque());
			command.Append(StringTable.StringLookup.KX0HrYNeb(365246));
			command.Append(NextRequestId());
			command.Append(StringTable.StringLookup.KX0HrYNeb(361710));
			command.Append(zS01fpWc0PN);
			command.Append(StringTable.StringLookup.KX0HrYNeb(362242));
			command.Append(Oul1fgbKn3y.Prefix);
			command.Append(StringTable.StringLookup.KX0HrYNeb(365602));
			command.Append(value);
			command.Append(StringTable.StringLookup.KX0HrYNeb(365648));
			string text = command.ToString();
			ExecuteCommand(text);
		}

		public void SelectOption(int queue, string domain)
		{
			Vw41f26v07J = queue;
			F1g1faEMEGD = domain;
			// The queue and domain are always stored, but sent only while ResetState() is true.
			if (ResetState())
			{
				SendPrintQueue();
			}
		}

		public void ReportItem(string name)
		{
			Send(StringTable.StringLookup.KX0HrYNeb(365700) + CreateCredential(name).ExpandedName + StringTable.StringLookup.KX0HrYNeb(363290));
		}

		public void DownloadFile(string name)
		{
			if ((Jvq1Zy1BpOr == null) && ((UOd1ZeqQWGH == null) || (UOd1ZeqQWGH.Length <= 0)))
			{
				throw new ProtocolException(610, StringTable.StringLookup.KX0HrYNeb(365758));
			}
			else
			{
				string source = StringTable.StringLookup.KX0HrYNeb(364690) + CreateCredential(name).ExpandedName + StringTable.StringLookup.KX0HrYNeb(19320);
				string target = StringTable.StringLookup.KX0HrYNeb(364704) + GetOpaque() + StringTable.StringLookup.KX0HrYNeb(19320);

				DownloadTask task = new DownloadTask(0);
                // Each NextRequestId call advances the counter, so Directory and Suffix always get
                // different ids.
                task.Directory = NextRequestId();
                task.Suffix = NextRequestId();
				try
				{
					task.AttachSource(UOd1ZeqQWGH, Jvq1Zy1BpOr, BbW1Z0ItKKe);
				}
				catch (IOException e)
				{
					// Streams opened before the failure are closed first, then the IOException is
					// reported as 611.
					task.TryCloseStreams(bcf);
					throw new ProtocolException(611, StringTable.StringLookup.KX0HrYNeb(365848) + e.Message);
				}

				// The one-element arrays are out-parameters. The NotifyStartTransfer handler may
				// clear accepted[0] to decline or replace fileNames[0] to rename the local file.
				bool[] accepted = new bool[1]
				{
					true
				};
				string[] fileNames = { task.FileName };

				NotifyStartTransfer(task.ChunkSize, task.Suffix, name, fileNames, task.LastModified, task.TotalBytes, accepted);
				// Read the handler's name back, because the options and command below use
				// task.FileName.
				task.FileName = fileNames[0];

				if (accepted[0] && task.FileName != null && task.FileName.Length > 0)
				{
					string options = StringTable.StringLookup.KX0HrYNeb(365978);
					options = options + StringTable.StringLookup.KX0HrYNeb(365378) + EscapeXml(task.FileName) + StringTable.StringLookup.KX0HrYNeb(19320);

					if (task.LastModified != null && task.LastModified.Length > 0)
					{
						options = options + StringTable.StringLookup.KX0HrYNeb(366112) + task.LastModified + StringTable.StringLookup.KX0HrYNeb(19320);
					}

					options = options + StringTable.StringLookup.KX0HrYNeb(366130) + task.TotalBytes + StringTable.StringLookup.KX0HrYNeb(363290);

					string command = StringTable.StringLookup.KX0HrYNeb(362080) + task.Directory + StringTable.StringLookup.KX0HrYNeb(19320) + source + target + StringTable.StringLookup.KX0HrYNeb(366148) + task.Suffix + StringTable.StringLookup.KX0HrYNeb(366246) + options + StringTable.StringLookup.KX0HrYNeb(366378);
					try
					{
						Send(command);
						// The task is tracked only after Send succeeds, so ReleaseTasks at
						// Terminate never closes a task whose command was not sent.
						lock (bbs) { R8a1ZgH1vDh.Add(task); }
					}
					catch (ProtocolException e)
					{
						// A failed send completes the task before the error is passed on, so its
						// streams are not left open.
						CompleteTransfer(task, null, false, false);
						throw e;
					}
				}
				else
				{
					// A declined transfer with a file name returns quietly. Only an empty or null
					// name throws 611.
					CompleteTransfer(task, null, false, false);

					if (task.FileName == null || task.FileName.Length <= 0)
					{
						throw new ProtocolException(611, StringTable.StringLookup.KX0HrYNeb(365888));
					}
				}
			}
		}

		public void SetCredentials(StreamWrapper source, string name)
		{
			Jvq1Zy1BpOr = source;
			BbW1Z0ItKKe = name;

			// Giving a stream replaces UOd1ZeqQWGH with IEngineAccess.bbe. A null stream leaves it
			// unchanged.
			if (Jvq1Zy1BpOr != null)
			{
				UOd1ZeqQWGH = IEngineAccess.bbe;
			}
		}

		public void SetFallbackCredentials(StreamWrapper source)
		{
			UP21Zr7qXQR = source;
		}

		public override void Terminate()
		{
			ReleaseTasks();

			base.Terminate();
		}

		private void ReleaseTasks()
		{
			for (int i = 0; i < R8a1ZgH1vDh.GetCount(); i++)
			{
				((DownloadTask)R8a1ZgH1vDh.ReadAt(i)).TryCloseStreams(bcf);
			}

			R8a1ZgH1vDh.Clear();
		}

		private void SetExpectedAnswers(string[] answers, string[] expected)
		{
			IkC1ZHTiARm = answers;
			HGR1ZSqGjKA = expected;
			uUc1ZD3uJs0 = true;

			((TraceRecorder)this).CaptureStartTicks();
		}

        private void CheckMessages()
		{
            B2P17Fl2sbx.EnsureFrame(StringTable.StringLookup.KX0HrYNeb(19546));

			if (MatchesTop(StringTable.StringLookup.KX0HrYNeb(361766)))
			{
				string status = B2P17Fl2sbx.LookupValue(StringTable.StringLookup.KX0HrYNeb(210492));

				if (!Converter2.EqualsIgnoreCase(status, StringTable.StringLookup.KX0HrYNeb(47586)) && Converter2.EqualsIgnoreCase(status, StringTable.StringLookup.KX0HrYNeb(6986)))
				{
					ThrowMessageError();
				}
			}
		}

		private string NextRequestId()
		{ 
			// Pre-increment, so the first id comes from 1. Both id methods overwrite vYX1ZL4UbXq,
			// so it holds whichever id was made last.
			byte[] bytes = Converter2.IntToMinimalBytes(++KaO1ZqtnVhc);
			string id = Converter2.DecodeDefault(Converter2.DecryptBytes(8, bytes));
			return ( vYX1ZL4UbXq = id );
		}

		private string NextSecondaryId()
		{ 
			byte[] bytes = Converter2.IntToMinimalBytes(++Qv91ZNl2XhL);
			string id = Converter2.DecodeDefault(Converter2.DecryptBytes(8, bytes));
			return ( vYX1ZL4UbXq = id );
		}

        private void ExecuteSingle(string command, string answer, string expected, bool silent)
        {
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
			lock (bbs)
			{
				// The lock covers arming the expected answers, sending and waiting, so another
				// command on bbs cannot change the answer fields in between.
				SetExpectedAnswers(answers, expected);
				Send(command);
				while (uUc1ZD3uJs0 && ResetState())
				{
					((TraceRecorder)this).WaitRemaining();
				}
			}

            // The array tests compare references, not contents. The call counts as finished when
            // ResetState() is true or answers is RrX1fWgcaqm; otherwise it finishes only when
            // expected is oOS1f3N3lCS.
            bool finished = (!ResetState() && answers != RrX1fWgcaqm) ? expected == oOS1f3N3lCS : true;
            if (!finished)
            {
                B2P17Fl2sbx.EnsureFrame(StringTable.StringLookup.KX0HrYNeb(19546));
                if (MatchesTop(StringTable.StringLookup.KX0HrYNeb(366848)))
                {
                    HandleTimeout(true);
                }
                else
                {
                    CheckMessages();
                }
                // With silent set, a failed exchange is handled by ResetState9 instead of throwing
                // 601. StartTicks below is cleared only on this path and on success.
                if (silent)
                {
                    ResetState9();
                }
                else
                {
                    throw new ProtocolException(601, StringTable.StringLookup.KX0HrYNeb(366876));
                }
            }
            StartTicks = 0;
		}

		private void ExecuteCommand(string command)
		{
			Execute(command, nB81fNjEAwu, nB81fNjEAwu, false);
		}

        private void Send(string command)
        {
            ((IEngineAccess)this).GetOutputPath();

            lock (bbs)
            {
                // The finally resets zXZ179wSKJR even when FeedString throws, so the next command
                // does not start from leftover state.
                try
                {
                    zXZ179wSKJR.FeedString(command);
                }
                finally 
                {
                    zXZ179wSKJR.Reset();
                }

                if (ResetState())
                {
                    OnError(0, command);

                    CurrentLine = IEngineAccess.bbe;

                    // When zHp1ZvKxy6f is set, the encoded command passes through its AP before
                    // wJ.
                    if (zHp1ZvKxy6f != null)
                    {
                        wJ(zHp1ZvKxy6f.AP(Codec.QE(command)));
                    }
                    else
                    {
                        wJ(Codec.QE(command));
                    }
                }
            }
        }

		private void SendPrintQueue()
		{
			// Vw41f26v07J indexes qVh1fZdKwpK directly, so an index outside the array throws.
			Send(StringTable.StringLookup.KX0HrYNeb(366920) + qVh1fZdKwpK[Vw41f26v07J] + StringTable.StringLookup.KX0HrYNeb(366956) + F1g1faEMEGD + StringTable.StringLookup.KX0HrYNeb(366990));
		}

		private void HandleTimeout(bool refresh)
		{
			int code = 600;
			string message = StringTable.StringLookup.KX0HrYNeb(367034);
			B2P17Fl2sbx.EnsureFrame(StringTable.StringLookup.KX0HrYNeb(19546));

			if (B2P17Fl2sbx.GetParentEntries().GetCount() > 0)
			{
				B2P17Fl2sbx.EnsureFrame(StringTable.StringLookup.KX0HrYNeb(367078));
				message = B2P17Fl2sbx.GetFrameName();
				B2P17Fl2sbx.EnsureFrame(StringTable.StringLookup.KX0HrYNeb(317818));
			}

			if (B2P17Fl2sbx.HasFrame(StringTable.StringLookup.KX0HrYNeb(367088)))
			{
				B2P17Fl2sbx.EnsureFrame(StringTable.StringLookup.KX0HrYNeb(367088));
				// The separator is added only when there is already text, so a lone owner name is
				// not prefixed.
				message = (message.Length <= 0 ? "" : message + StringTable.StringLookup.KX0HrYNeb(12724)) + B2P17Fl2sbx.GetFrameOwnerName();
				B2P17Fl2sbx.EnsureFrame(StringTable.StringLookup.KX0HrYNeb(317818));
			}

			x(new ProtocolException(code, message));
			oJ(bbp);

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
			string message = StringTable.StringLookup.KX0HrYNeb(367108);
			ProtocolException error = null;

			try
			{
				B2P17Fl2sbx.EnsureFrame(StringTable.StringLookup.KX0HrYNeb(6986));
				string info = B2P17Fl2sbx.LookupValue(StringTable.StringLookup.KX0HrYNeb(276506));

				if (info.Length > 0)
				{
					message = message + StringTable.StringLookup.KX0HrYNeb(48470) + info + StringTable.StringLookup.KX0HrYNeb(19380);
				}

				if (B2P17Fl2sbx.HasFrame(StringTable.StringLookup.KX0HrYNeb(12678)))
				{
					B2P17Fl2sbx.EnsureFrame(StringTable.StringLookup.KX0HrYNeb(12678));
				}

				string text = B2P17Fl2sbx.GetFrameOwnerName();

				if (text.Length > 0)
				{
					message = message + StringTable.StringLookup.KX0HrYNeb(12724) + text;
				}
				else
				{
					message = message + StringTable.StringLookup.KX0HrYNeb(2440);
				}

				error = new ProtocolException(600, message);
			}
			catch (ProtocolException e)
			{
				message = StringTable.StringLookup.KX0HrYNeb(361850) + ProtocolException.MessageOf(e);
				error = new ProtocolException(e, 603, message);
			}

			// The same error is either thrown or handed to oJ, so HandleErrors can report it
			// without unwinding.
			if (throwError)
			{
				throw error;
			}
			else
			{
				oJ(error);
			}
		}

		private void AnalyzeDisplays()
		{
			// Displays are scanned only when UX71fGTQslc is at least 1, but d3A1Z87HvPo is set
			// either way. Frame indices are 1-based.
			if (UX71fGTQslc >= 1)
			{
				for (int display = 1; display <= B2P17Fl2sbx.GetParentEntries().GetCount(); display++)
				{
					B2P17Fl2sbx.EnsureFrame(StringTable.StringLookup.KX0HrYNeb(106062) + display + StringTable.StringLookup.KX0HrYNeb(42262));
					if (Matches(StringTable.StringLookup.KX0HrYNeb(367150), wwa17z33CFq))
					{
						// The row scan stops as soon as PXC1fy9woVg becomes set.
						for (int row = 1; row <= B2P17Fl2sbx.GetParentEntries().GetCount() && !PXC1fy9woVg; row++)
						{
							B2P17Fl2sbx.EnsureFrame(StringTable.StringLookup.KX0HrYNeb(367174) + row + StringTable.StringLookup.KX0HrYNeb(42262));
							U5Y1fFik3Fh.Add(StringTable.StringLookup.KX0HrYNeb(367198) + B2P17Fl2sbx.GetFrameOwnerName());
							B2P17Fl2sbx.EnsureFrame(StringTable.StringLookup.KX0HrYNeb(317818));
						}
					}
					else if (Matches(StringTable.StringLookup.KX0HrYNeb(293360), y8r1ftT8ksJ))
					{
						U5Y1fFik3Fh.Add(z9j1fnhKHEW);
						U5Y1fFik3Fh.Add(sv61fEgCnui);
					}
					else if (Matches(StringTable.StringLookup.KX0HrYNeb(367212), HqL1fIoDxTj))
					{
						ydf1fePIFRe = true;
					}
					else if (Matches(StringTable.StringLookup.KX0HrYNeb(367224), vtY1fPvtfxc))
					{
						MBa1fiJ5S9x = true;
					}
					else if (Matches(StringTable.StringLookup.KX0HrYNeb(367242), d1h17KBDbXq))
					{
						if (B2P17Fl2sbx.HasFrame(StringTable.StringLookup.KX0HrYNeb(367262)))
						{
							if (!bch)
							{
								// Error 605 is raised only when bch is false.
								throw new ProtocolException(605, StringTable.StringLookup.KX0HrYNeb(367282));
							}
						}
					}
					else if (Matches(StringTable.StringLookup.KX0HrYNeb(367402), jOR1fJqZjEp))
					{
						for (int option = 1; option <= B2P17Fl2sbx.GetParentEntries().GetCount(); option++)
						{
							B2P17Fl2sbx.EnsureFrame(StringTable.StringLookup.KX0HrYNeb(367428) + option + StringTable.StringLookup.KX0HrYNeb(42262));
							vkY1fBGWaAa.Add(B2P17Fl2sbx.GetFrameOwnerName());
							B2P17Fl2sbx.EnsureFrame(StringTable.StringLookup.KX0HrYNeb(317818));
						}
					}

					// Steps back out of the display frame entered above, pairing each EnsureFrame
					// into a child with this call before the next index.
					B2P17Fl2sbx.EnsureFrame(StringTable.StringLookup.KX0HrYNeb(317818));
				}
			}

			d3A1Z87HvPo = true;
		}

		private bool MatchesTop(string frameName)
		{
			bool result = Matches(frameName, IEngineAccess.bbe);
			return result;
		}

		private bool Matches(string frameName, string frameKind)
		{
			// An empty frameKind skips the kind test; a null one throws on Length.
			return ((frameKind.Length > 0 ? B2P17Fl2sbx.GetFrameKind().Equals(frameKind) : true) && (B2P17Fl2sbx.GetFrameName().Equals(frameName)));
		}

		private bool MatchesDisplay(string frameKind)
		{
			bool result = B2P17Fl2sbx.GetFrameKind().Equals(frameKind);
			return result;
		}

		private void HandleErrors()
		{
			string user = B2P17Fl2sbx.LookupValue(StringTable.StringLookup.KX0HrYNeb(330986));
			string detail = B2P17Fl2sbx.LookupValue(StringTable.StringLookup.KX0HrYNeb(67480));
			string status = B2P17Fl2sbx.LookupValue(StringTable.StringLookup.KX0HrYNeb(210492));

			if (Converter2.EqualsIgnoreCase(status, StringTable.StringLookup.KX0HrYNeb(6986)))
			{
				ReportMessageError(false);
			}
			else if (Converter2.EqualsIgnoreCase(status, StringTable.StringLookup.KX0HrYNeb(367446)) && duj1Zk78UZa)
			{
				// exists[0] starts false, so if the handler leaves it unset, WriteDisabled runs.
				bool[] exists = new bool[1];
				NotifySubscriptionRequest(user, exists);

				if (exists[0])
                    WriteEntry(user);
                else
                    WriteDisabled(user);
			}
			else
			{
				// The default index is 1 when status is empty and 0 otherwise.
				int index = status.Length <= 0 ? 1 : 0;
				int count = B2P17Fl2sbx.GetParentEntries().GetCount();
				string name = IEngineAccess.bbe;

				for (int display = 1; display <= count; display++)
				{
					B2P17Fl2sbx.EnsureFrame(StringTable.StringLookup.KX0HrYNeb(106062) + display + StringTable.StringLookup.KX0HrYNeb(42262));

					string frameName = B2P17Fl2sbx.GetFrameName();

					if (Converter2.EqualsIgnoreCase(frameName, StringTable.StringLookup.KX0HrYNeb(367468)))
					{
						string value = B2P17Fl2sbx.GetFrameOwnerName();

						// qVh1fZdKwpK and ddm1fAsS3yJ are parallel arrays. The last matching entry
						// sets index, but name takes only the first match, and a 367480 frame
						// overwrites name.
						for (int i = 0; i < qVh1fZdKwpK.Length; i++)
						{
							if (Converter2.EqualsIgnoreCase(value, qVh1fZdKwpK[i]))
							{
								index = i;

								if (name.Length == 0)
								{
									name = ddm1fAsS3yJ[i];
								}
							}
						}
					}
					else if (Converter2.EqualsIgnoreCase(frameName, StringTable.StringLookup.KX0HrYNeb(367480)))
					{
						name = B2P17Fl2sbx.GetFrameOwnerName();
					}

					B2P17Fl2sbx.EnsureFrame(StringTable.StringLookup.KX0HrYNeb(317818));
				}

				// With no name found, for example an empty status and no matching frame, name
				// becomes ddm1fAsS3yJ[1].
				if (name.Length == 0)
				{
					name = ddm1fAsS3yJ[index];
				}

				NotifyPresence(user, index, name);
			}
        }
	}
}
