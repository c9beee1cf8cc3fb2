/*
 * Handles incoming protocol messages for a client session and drives file transfers through their
 * lifecycle. RunSession collects a message's values and child frames and forwards them to the
 * host. DispatchCommand routes a request to the matching handler. CreateTransfer registers a
 * download in activeJobs, StartTransfer writes received data into it, ContinueTransfer sends data
 * in chunks, and CompleteTransfer closes it and removes it from the list. Host callbacks take
 * one-element arrays that the host sets to pass back a cancel, handled or renamed value. Changes
 * to activeJobs and activeHost happen under engineLock.
 */
using System;
using System.IO;
using System.Timers;
using System.Net.Sockets;

namespace FileTransfer
{
	internal sealed partial class ClientSession : ProtocolChannel, ContentHandler
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void RunSession() {
			// Reads four values from the current session frame; text4 is then matched against
			// HeaderNames to pick the message kind.
			string text = this.session.LookupValue(StringTable.StringLookup.GetString(330986));
			string text2 = this.session.LookupValue(StringTable.StringLookup.GetString(67480));
			string text3 = this.session.LookupValue(StringTable.StringLookup.GetString(297532));
			string text4 = this.session.LookupValue(StringTable.StringLookup.GetString(210492));
			// num stays 0 when text4 matches no entry, so an unknown kind is treated like the
			// first entry in HeaderNames.
			int num = 0;
			int num2 = 0;
			while (num2 < ClientSession.HeaderNames.Length)
			{
				// The match ignores case and stops at the first hit, so a duplicate name in
				// HeaderNames resolves to its lower index.
				if (StringUtil.EqualsIgnoreCase(text4, ClientSession.HeaderNames[num2]))
				{
					num = num2;
					break;
				}
				num2++;
			}
			string text5 = IEngineAccess.Empty;
			// Kind 4 carries an error code and text in a child frame; the error is fired before
			// the hostList check below, so the host sees it even when the method then returns.
			if (num == 4)
			{
				this.session.EnsureFrame(StringTable.StringLookup.GetString(6986));
				// Only FormatException is caught, so a non-numeric value such as "abc" leaves the
				// code at its default of 700.
				int num3 = 700;
				try
				{
					num3 = int.Parse(this.session.LookupValue(StringTable.StringLookup.GetString(276506)));
				}
				catch (FormatException)
				{
				}
				string text6 = this.session.GetFrameText2();
				this.FireError(num3, text6);
				// The key wraps the code in the same fragment on both sides, e.g. 700 becomes
				// fragment + "700" + fragment; this guards against a partial match inside
				// hostList.
				text5 = StringTable.StringLookup.GetString(1280) + num3 + StringTable.StringLookup.GetString(1280);
			}
			// For kind 4, the message is delivered only if hostList contains that wrapped code;
			// otherwise processing stops.
			if (num == 4 && text5.Length > 0 && this.hostList.IndexOf(text5) < 0)
			{
				return;
			}
			string text7 = "";
			string text8 = "";
			string text9 = "";
			string text10 = "";
			TextBuffer tt = new TextBuffer();
			int num4 = this.session.GetParentEntries().GetCount();
			// Child frames are numbered from 1, so the loop runs 1..count inclusive. If a
			// recognised name occurs twice, the later frame overwrites the earlier value.
			for (int num5 = 1; num5 <= num4; num5++)
			{
				this.session.EnsureFrame(StringTable.StringLookup.GetString(367496) + num5 + StringTable.StringLookup.GetString(42262));
				string text11 = this.session.GetFrameName();
				if (StringUtil.EqualsIgnoreCase(text11, StringTable.StringLookup.GetString(335840)))
				{
					text9 = this.session.GetFrameOwnerName();
				}
				else if (StringUtil.EqualsIgnoreCase(text11, StringTable.StringLookup.GetString(259154)))
				{
					text8 = this.session.GetFrameOwnerName();
				}
				else if (StringUtil.EqualsIgnoreCase(text11, StringTable.StringLookup.GetString(297162)))
				{
					text10 = this.session.GetFrameText1();
				}
				else if (StringUtil.EqualsIgnoreCase(text11, StringTable.StringLookup.GetString(331094)))
				{
					text7 = this.session.GetFrameOwnerName();
				}
				else
				{
					// The text of any frame whose name matches none of the four names is appended
					// to tt in frame order and delivered as one combined string.
					tt.Append(this.session.GetFrameText1());
				}
			}
			// activeHost is set to CurrentLine only while NotifyMessageIn runs, under the same
			// lock as activeJobs, and reset to Empty afterwards.
			lock (engineLock)
			{
				this.activeHost = CurrentLine;
				this.NotifyMessageIn(text3, text, num, text7, text8, text9, text10, tt.ToText());
				this.activeHost = IEngineAccess.Empty;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void DispatchCommand() {
			// Reads the request id (text), its type (text2) and the user name (text3). The host
			// gets the first chance to handle the request.
			string text = "";
			string text2 = "";
			string text3 = "";
			text = this.session.LookupValue(StringTable.StringLookup.GetString(297532));
			text2 = this.session.LookupValue(StringTable.StringLookup.GetString(210492));
			text3 = this.session.LookupValue(StringTable.StringLookup.GetString(330986));
			bool[] array = new bool[1];
			this.NotifyIQ(CurrentLine, text, text3, text2, array);
			// The host sets array[0] to claim the request; once claimed, no built-in handling
			// runs.
			if(array[0])
			{
				return;
			}
			// This type finishes the transfer whose request id matches, for any chunk size. It
			// does not return, so the frame checks below still run.
			if (StringUtil.EqualsIgnoreCase(text2, StringTable.StringLookup.GetString(6986)))
			{
				this.CompleteTransfer(this.FindTransfer(text, false, -1), text3, false, false);
				this.CheckRemoteFolder();
			}
			// flag records that a branch below has already answered the request, so the fallback
			// replies at the end do not send a second response.
			bool flag = false;
			try
			{
				// Each branch checks the first child frame against a different name pair. Only the
				// first match runs, so the order of the checks decides the route.
				if (this.session.GetParentEntries().GetCount() > 0)
				{
					this.session.EnsureFrame(StringTable.StringLookup.GetString(367078));
					if (this.IsNameMatch(StringTable.StringLookup.GetString(367520), ClientSession.TextSlotI))
					{
						this.RefreshEntries(text2);
					}
					else if (this.IsNameMatch(StringTable.StringLookup.GetString(367520), ClientSession.TextSlotH))
					{
						this.LoadRoster();
					}
					else if (this.IsNameMatch(StringTable.StringLookup.GetString(367212), ClientSession.TextSlotD))
					{
						this.session.EnsureFrame(StringTable.StringLookup.GetString(367534));
						this.UpdateCredentials(this.session.GetFrameOwnerName(), IEngineAccess.Empty, IEngineAccess.Empty);
					}
					else if (this.IsNameMatch(StringTable.StringLookup.GetString(367520), ClientSession.TextSlotM))
					{
						this.DeleteRemoteFile(text, text2, text3);
					}
					else if (this.IsNameMatch(StringTable.StringLookup.GetString(367544), ClientSession.TextSlotL))
					{
						flag = true;
						string[] array2 = new string[7];
						array2[0] = StringTable.StringLookup.GetString(365222);
						array2[1] = this.GetOpaque();
						array2[2] = StringTable.StringLookup.GetString(361694);
						// An empty user name falls back to GetDomain(), the same default used by
						// the other reply builders.
						array2[3] = ((text3.Length <= 0) ? this.GetDomain() : text3);
						array2[4] = StringTable.StringLookup.GetString(361958);
						array2[5] = text;
						array2[6] = StringTable.StringLookup.GetString(367556);
						this.SendCommand(string.Concat(array2));
					}
					else if (this.IsNameMatch(StringTable.StringLookup.GetString(367594), ClientSession.TextSlotN))
					{
						flag = true;
						this.CreateTransfer(text, text2, text3);
					}
					else if (this.IsCurrentUser(ClientSession.TextSlotO))
					{
						flag = true;
						this.StartTransfer(text, text3);
					}
				}
			}
			catch (Exception)
			{
				// If a handler throws, a reply is sent only for that request type with a non-empty
				// id. The method then returns without the trailing checks.
				if (StringUtil.EqualsIgnoreCase(text2, StringTable.StringLookup.GetString(301950)) && text.Length > 0)
				{
					this.SendCommand(string.Concat(new string[]
					{
						StringTable.StringLookup.GetString(365222),
						this.GetOpaque(),
						StringTable.StringLookup.GetString(361694),
						this.GetDomain(),
						StringTable.StringLookup.GetString(361958),
						text,
						StringTable.StringLookup.GetString(367602)
					}));
				}
				return;
			}
			if (StringUtil.EqualsIgnoreCase(text2, StringTable.StringLookup.GetString(47586)))
			{
				// A reply for a chunk-send type that no branch handled continues the upload. It
				// looks the task up with chunk size 0, the kind created by the second branch of
				// CreateTransfer.
				if (!flag)
				{
					DownloadTask task = this.FindTransfer(text, false, 0);
					if (task != null)
					{
						this.ContinueTransfer(task, text3);
					}
				}
			}
			else if (!flag && StringUtil.EqualsIgnoreCase(text2, StringTable.StringLookup.GetString(301950)) && text.Length > 0)
			{
				this.SendCommand(string.Concat(new string[]
				{
					StringTable.StringLookup.GetString(365222),
					this.GetOpaque(),
					StringTable.StringLookup.GetString(361694),
					this.GetDomain(),
					StringTable.StringLookup.GetString(361958),
					text,
					StringTable.StringLookup.GetString(367556)
				}));
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ContinueTransfer(DownloadTask task, string userName) {
			// The buffer is one bufferSize chunk; each call sends at most one chunk, and the next
			// reply calls back here.
			byte[] array = new byte[this.bufferSize];
			try
			{
				// A read of 0 or less means no data is left. The transfer is then completed as
				// successful.
				int num = task.ReadBytes(array);
					if (num > 0)
					{
						bool[] array2 = new bool[1];
						this.NotifyTransfer(task.ChunkSize, task.Suffix, task.FileName, task.BytesTransferred, task.GetProgressPercent(), IEngineAccess.EmptyBytes, array2);
						// A cancel from the progress callback ends the transfer as failed; no
						// chunk is sent.
						if (array2[0])
						{
							this.CompleteTransfer(task, userName, false, true);
						}
						else
						{
							// Each chunk goes out under a fresh request id stored in Directory.
							// The peer's reply carries that id, so FindTransfer can locate the
							// task again.
							task.Directory = this.NextRequestId();
							string text = string.Concat(new object[]
							{
								StringTable.StringLookup.GetString(365222),
								this.GetOpaque(),
								StringTable.StringLookup.GetString(361694),
								(userName.Length <= 0) ? this.GetDomain() : userName,
								StringTable.StringLookup.GetString(361958),
								task.Directory,
								StringTable.StringLookup.GetString(367638),
								task.Suffix,
								StringTable.StringLookup.GetString(367768),
								task.Attempts,
								StringTable.StringLookup.GetString(362684),
								StringUtil.DecodeDefault(StringUtil.RunCodec(array, 0, num, false)),
								StringTable.StringLookup.GetString(367786)
							});
							// Attempts is written into the command before it is incremented, so
							// the first chunk carries 0, the next 1, and so on.
							task.Attempts++;
							this.SendCommand(text);
						}
					}
					else
					{
						this.CompleteTransfer(task, userName, true, true);
					}
			}
			catch (IOException ex)
			{
				// throwOnError is true here. If closing the streams also fails, the wrapped
				// ProtocolException leaves the method before FireError runs.
				this.CompleteTransfer(task, userName, false, true);
				this.FireError(611, StringTable.StringLookup.GetString(367814) + ProtocolException.MessageOf(ex));
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void StartTransfer(string requestId, string userName) {
			// A missing or empty user name is replaced by GetDomain() before any reply is built.
			bool flag = userName != null && userName.Length > 0;
			if (!flag)
			{
				userName = this.GetDomain();
			}
			// Incoming data is matched to its task by a looked-up suffix value and chunk size 1. A
			// miss is reported as error 612 and answered with a failure reply.
			DownloadTask task = this.FindTransfer(this.session.LookupValue(StringTable.StringLookup.GetString(367852)), true, 1);
			if (task == null)
			{
				this.FireError(612, StringTable.StringLookup.GetString(367862));
				this.ReportFailure(requestId, userName, StringTable.StringLookup.GetString(367996));
				return;
			}
			// The current frame selects one of three modes: attach a writer, write a base64 block,
			// or finish. If none matches, only the acknowledgement below is sent.
			if (this.IsCurrentDirectory(StringTable.StringLookup.GetString(368028)))
			{
				try
				{
					// If attaching fails, a failure reply is sent, the task is closed without
					// success, and the ProtocolException's code and text are fired as an error.
					task.AttachWriter(this.httpMethod, this.receiveWriter, this.isCompleted);
				}
				catch (ProtocolException ex)
				{
					this.ReportFailure(requestId, userName, StringTable.StringLookup.GetString(368040));
					this.CompleteTransfer(task, userName, false, false);
					this.FireError(ex.GetErrorCode(), ex.GetMessageText());
					return;
				}
			}
			else if (this.IsCurrentDirectory(StringTable.StringLookup.GetString(198222)))
			{
				// The frame carries the block as base64. Progress is reported with the count after
				// this block, e.g. 1000 bytes already received plus a 500-byte block reports 1500.
				byte[] data = StringUtil.FromBase64(this.session.GetFrameOwnerName());
				bool[] cancel = new bool[1];
				// The progress event gets EmptyBytes instead of the bytes when the task has a Sink, so
				// the host receives the raw data only when nothing else will store it.
				this.NotifyTransfer(task.ChunkSize, task.Suffix, task.FileName, task.BytesTransferred + data.Length, task.ComputePercent(task.BytesTransferred + data.Length), (task.Sink != null) ? IEngineAccess.EmptyBytes : data, cancel);
				if (cancel[0])
				{
					this.ReportFailure(requestId, userName, StringTable.StringLookup.GetString(368040));
					this.CompleteTransfer(task, userName, false, false);
					return;
				}
				try
				{
					// Data is written only after the host has seen it and not cancelled. An I/O
					// failure closes the task and fires error 611.
					task.WriteBytes(data);
				}
				catch (IOException ex)
				{
					this.ReportFailure(requestId, userName, StringTable.StringLookup.GetString(368040));
					this.CompleteTransfer(task, userName, false, false);
					this.FireError(611, StringTable.StringLookup.GetString(368072) + ProtocolException.MessageOf(ex));
					return;
				}
			}
			else if (this.IsCurrentDirectory(StringTable.StringLookup.GetString(293844)))
			{
				// This branch completes the transfer as successful and then falls through to the
				// same acknowledgement as the other branches.
				this.CompleteTransfer(task, userName, true, true);
			}
			string text = string.Concat(new string[]
			{
				StringTable.StringLookup.GetString(365222),
				this.GetOpaque(),
				StringTable.StringLookup.GetString(361694),
				userName,
				StringTable.StringLookup.GetString(361958),
				requestId,
				StringTable.StringLookup.GetString(367556)
			});
			this.SendCommand(text);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CompleteTransfer(DownloadTask task, string userName, bool succeeded, bool throwOnError) {
			if(task != null)
			{
				try
				{
					// Completed marks an upload started by CreateTransfer. The flag is cleared
					// before the closing command is sent, so a second call does not send it again.
					if(task.Completed)
					{
						task.Completed = false;
						task.Directory = NextRequestId();
						string text = string.Concat(new string[]
						{ 
							StringTable.StringLookup.GetString(365222),
							this.GetOpaque(),
							StringTable.StringLookup.GetString(361694),
							((userName.Length <= 0) ? this.GetDomain() : userName),
							StringTable.StringLookup.GetString(361958),
							task.Directory,
							StringTable.StringLookup.GetString(368112),
							task.Suffix,
							StringTable.StringLookup.GetString(361746)
						});
						SendCommand(text);
					}
				}
				catch(ProtocolException)
				{
				}
				try
				{
					task.CloseStreams(AutoRead);
				}
				catch(IOException ex2)
				{
					// A close failure always turns the result into a failure. It is rethrown as
					// ProtocolException only when throwOnError is true.
					succeeded = false;
					if (throwOnError)
					{
						throw new ProtocolException(ex2);
					}
				}
				finally
				{
					// The finally block runs even when the exception is rethrown, so the host
					// always gets an end notification and the task always leaves activeJobs.
					int chunkSize = task.ChunkSize;
					string suffix = task.Suffix;
					string fileName = task.FileName;
					// Success also needs the full size: with succeeded true, 500 of 1000 bytes
					// still reports false, while 1000 of 1000 reports true.
					bool flag = succeeded && task.BytesTransferred >= task.TotalBytes;
					this.NotifyEndTransfer(chunkSize, suffix, fileName, flag);
					lock (engineLock)
					{
						// A task rejected in CreateTransfer was never added to the list. The
						// Contains check covers that case.
						if (this.activeJobs.Contains(task))
						{
							this.activeJobs.TryRemove(task);
						}
					}
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private DownloadTask FindTransfer(string key, bool bySuffix, int chunkSize)
		{
			// A linear scan that returns the first task whose Directory (or Suffix when bySuffix
			// is true) equals key. Chunk size -1 matches any chunk size. Returns null if nothing
			// matches.
			for (int i = 0; i < this.activeJobs.GetCount(); i++)
			{
				DownloadTask task = (DownloadTask)this.activeJobs.ReadAt(i);
				if (!bySuffix && task.Directory.Equals(key) && (chunkSize == -1 || task.ChunkSize == chunkSize))
				{
					return task;
				}
				if (bySuffix && task.Suffix.Equals(key) && (chunkSize == -1 || task.ChunkSize == chunkSize))
				{
					return task;
				}
			}
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CreateTransfer(string requestId, string requestType, string userName) {
				bool flag = userName != null && userName.Length > 0;
				if (!flag)
				{
					userName = this.GetDomain();
				}
				DownloadTask task = null;
				string text = "";
				// The first request type offers a download: it builds a chunk-size-1 task from the
				// offer's values and accepts it only if the frame lists TextSlotO.
				bool flag2 = StringUtil.EqualsIgnoreCase(requestType, StringTable.StringLookup.GetString(301950));
				if (flag2)
				{
					task = new DownloadTask(1);
					task.Suffix = this.session.LookupValue(StringTable.StringLookup.GetString(297532));
					if (!this.session.TryEnterFrame(StringTable.StringLookup.GetString(368244)))
					{
						this.ReportFailure(requestId, userName, IEngineAccess.Empty);
					}
					else
					{
						this.session.HasFrame(StringTable.StringLookup.GetString(368270));
						task.FileName = this.session.LookupValue(StringTable.StringLookup.GetString(194726));
						task.LastModified = this.session.LookupValue(StringTable.StringLookup.GetString(258946));
						task.Directory = requestId;
						// TotalBytes is stored here for the later full-size check in
						// CompleteTransfer.
						task.TotalBytes = StringUtil.ParseDecimalLong(this.session.LookupValue(StringTable.StringLookup.GetString(210422)));
						bool flag3 = !this.session.TryEnterFrame(StringTable.StringLookup.GetString(368308));
						if (flag3)
						{
							this.FireError(611, StringTable.StringLookup.GetString(368356));
							this.ReportFailure(requestId, userName, IEngineAccess.Empty);
						}
						else
						{
							bool flag4 = this.session.GetFrameText1().IndexOf(ClientSession.TextSlotO) < 0;
							if (flag4)
							{
								this.FireError(611, StringTable.StringLookup.GetString(368468));
								this.ReportFailure(requestId, userName, StringTable.StringLookup.GetString(368594));
							}
							else
							{
								// The host gets the file name in a one-element array and may
								// replace it. The accept flag starts as true, so a host that does
								// nothing accepts the offer.
								string[] array = new string[]
							{
								task.FileName
							};
								bool[] array2 = new bool[]
							{
								true
							};
								this.NotifyStartTransfer(task.ChunkSize, task.Suffix, userName, array, task.LastModified, task.TotalBytes, array2);
								task.FileName = array[0];
								// A declined offer or an empty or null file name is refused. An
								// empty name also throws error 611 after the refusal is sent.
								bool flag5 = !array2[0] || task.FileName == null || task.FileName.Length <= 0;
								if (flag5)
								{
									this.ReportFailure(requestId, userName, StringTable.StringLookup.GetString(368040));
									this.CompleteTransfer(task, userName, false, false);
									bool flag6 = task.FileName == null || task.FileName.Length <= 0;
									if (flag6)
									{
										throw new ProtocolException(611, StringTable.StringLookup.GetString(365888));
									}
								}
								else
								{
									text = string.Concat(new string[]
									{
										StringTable.StringLookup.GetString(368636),
										requestId,
										StringTable.StringLookup.GetString(361694),
										userName,
										StringTable.StringLookup.GetString(368684),
										this.GetOpaque(),
										StringTable.StringLookup.GetString(368704)
									});
									this.SendCommand(text);
									// The task joins activeJobs only after the acceptance is sent,
									// and only on this path.
									lock (engineLock)
									{
										this.activeJobs.Add(task);
									}
								}
							}
						}
					}
				}
				else if (StringUtil.EqualsIgnoreCase(requestType, StringTable.StringLookup.GetString(47586)))
				{
					task = this.FindTransfer(requestId, false, 0);
					bool flag7 = task == null;
					if (flag7)
					{
						this.FireError(612, StringTable.StringLookup.GetString(367862));
						this.ReportFailure(requestId, userName, StringTable.StringLookup.GetString(367996));
					}
					else
					{
						bool flag8 = this.session.TryEnterFrame(StringTable.StringLookup.GetString(368308)) && this.session.GetFrameText1().IndexOf(ClientSession.TextSlotO) >= 0;
						if (!flag8)
						{
							this.ReportFailure(requestId, userName, StringTable.StringLookup.GetString(368594));
							this.FireError(611, StringTable.StringLookup.GetString(369194));
							this.CompleteTransfer(task, userName, false, true);
						}
						else
						{
							task.Directory = this.NextRequestId();
							text = string.Concat(new object[]
							{
								StringTable.StringLookup.GetString(362080),
								task.Directory,
								StringTable.StringLookup.GetString(361694),
								userName,
								StringTable.StringLookup.GetString(368684),
								this.GetOpaque(),
								StringTable.StringLookup.GetString(369268),
								task.Suffix,
								StringTable.StringLookup.GetString(369376),
								this.bufferSize,
								StringTable.StringLookup.GetString(361746)
							});
							this.SendCommand(text);
							// Setting Completed makes the later CompleteTransfer send the closing
							// command for this upload.
							task.Completed = true;
						}
					}
				}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ReportFailure(string requestId, string userName, string reason) {
			string text = string.Concat(new string[]
			{
				StringTable.StringLookup.GetString(365222),
				this.GetOpaque(),
				StringTable.StringLookup.GetString(361694),
				userName,
				StringTable.StringLookup.GetString(361958),
				requestId,
				StringTable.StringLookup.GetString(369408)
			});
			// The reason is wrapped in its own fragments only when it is non-empty. Otherwise the
			// reply carries just the fixed failure fragment.
			if (reason != null && reason.Length > 0)
			{
				text += StringTable.StringLookup.GetString(369442);
				text += reason;
				text += StringTable.StringLookup.GetString(369490);
			}
			text += StringTable.StringLookup.GetString(362982);
			SendCommand(text);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void DeleteRemoteFile(string requestId, string requestType, string userName)
		{
			// A reply is sent only when requestType matches this one literal. Any other type
			// returns without sending anything.
			if (StringUtil.EqualsIgnoreCase(requestType, StringTable.StringLookup.GetString(105778)))
			{
				string text = string.Concat(new string[]
				{
					StringTable.StringLookup.GetString(368636),
					requestId,
					StringTable.StringLookup.GetString(361694),
					(userName.Length <= 0) ? this.GetDomain() : userName,
					StringTable.StringLookup.GetString(368684),
					this.GetOpaque(),
					StringTable.StringLookup.GetString(369602)
				});
				SendCommand(text);
			}
		}
	}
}
