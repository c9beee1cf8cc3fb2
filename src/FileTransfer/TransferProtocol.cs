/*
 * Runs one TFTP exchange through the base class's SendTo and OnDataReceived. It either sends a
 * read request and writes the returned DATA blocks to a local stream, or sends a write request and
 * streams local data out in 512-byte blocks. It reports progress to the owner when the owner
 * implements ITftpComponent. RunTransfer drives the exchange, and SendPacketAndWait blocks on
 * engineLock until OnDataReceived copies a matching reply into receiveBuffer and pulses the lock.
 * The two paths share state, lastOpcode, blockNumber and receiveBuffer.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace FileTransfer
{
	internal sealed class TransferProtocol : DnsResolverBase
	{
		/// <summary>
		/// Zero when idle; otherwise the mode of the running transfer. It is read and written under
		/// engineLock.
		/// </summary>
		private int state;

		private StreamWrapper inputStream;

		private StreamWrapper outputStream;

		/// <summary>
		/// When true, streams supplied by the caller are closed after a transfer too. Streams
		/// opened here from fileName are closed regardless.
		/// </summary>
		private bool closeStreams;

		/// <summary>
		/// 516 bytes holds the 4-byte TFTP header (opcode and block number) plus 512 data bytes.
		/// </summary>
		private byte[] receiveBuffer;

		private byte[] sendBuffer;

		private int sendLength;

		private int receiveLength;

		/// <summary>
		/// Source port of the first accepted reply; zero means it has not been learned yet.
		/// </summary>
		private int transferPort;

		private ITftpComponent owner;

		private string fileName;

		private string remoteName;

		private int maxRetries;

		private int serverPort;

		private int timeoutSeconds;

		private bool replyReceived;

		private int lastOpcode;

		/// <summary>
		/// Block number a reply must carry for OnDataReceived to accept it; it also numbers the
		/// outgoing DATA and ACK packets.
		/// </summary>
		private int blockNumber;

		private int variant;

		/// <summary>
		/// Set true by the static constructor and never written elsewhere, so every packet waits
		/// except the final ACK in mode 1, which passes the negation.
		/// </summary>
		private static bool waitForAck;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TransferProtocol(object owner, object context) : base(owner, context)
		{
			state = 0;
			inputStream = null;
			outputStream = null;
			closeStreams = true;
			receiveBuffer = new byte[516];
			sendBuffer = new byte[516];
			sendLength = 0;
			receiveLength = 0;
			transferPort = 0;
			this.owner = null;
			fileName = "";
			remoteName = "";
			maxRetries = 3;
			// 69 is the well-known TFTP server port, used as the remote port for the request.
			// SetBlockSize and GetBlockSize read and write this same field.
			serverPort = 69;
			timeoutSeconds = 5;
			replyReceived = false;
			lastOpcode = 0;
			blockNumber = 0;
			variant = 0;
			// Owner events are dropped when the owner does not implement ITftpComponent.
			if (owner is ITftpComponent)
			{
				this.owner = (ITftpComponent)owner;
			}
			SetAttempts(60);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void StartSend()
		{
			Start(1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void StartReceive()
		{
			Start(2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetSendStream(StreamWrapper stream)
		{
			// A stream and a file name exclude each other. A non-null stream clears fileName, and
			// a non-empty name in SetFileName clears both streams, so the last call wins.
			// outputStream is the destination mode 1 writes to.
			outputStream = stream;
			if (stream != null)
			{
				fileName = IEngineAccess.Empty;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetReceiveStream(StreamWrapper stream)
		{
			inputStream = stream;
			if (stream != null)
			{
				fileName = IEngineAccess.Empty;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override string ProcessCommand(OptionSpec option)
		{
			string result;
			// For both named options, the flag form returns the current value as text. Any other
			// form stores a new value: closeStreams from a truthy check, variant from an integer.
			if (option.MatchesName(StringTable.StringLookup.GetString(286876)))
			{
				if (!option.IsFlag())
				{
					closeStreams = option.IsTruthy();
					result = IEngineAccess.Empty;
				}
				else
				{
					result = string.Concat(IEngineAccess.Empty, closeStreams);
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.GetString(356356)))
			{
				if (option.IsFlag())
				{
					result = string.Concat(IEngineAccess.Empty, GetVariant());
				}
				else
				{
					SetVariant(option.ValueAsInt());
					result = IEngineAccess.Empty;
				}
			}
			else
			{
				result = base.ProcessCommand(option);
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetFileName()
		{
			return fileName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetFileName(string value)
		{
			fileName = StringUtil.StringOrEmpty(value);
			if (fileName.Length != 0)
			{
				outputStream = null;
				inputStream = null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetRemoteName(string value)
		{
			remoteName = value == null ? IEngineAccess.Empty : value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetRemoteName()
		{
			return remoteName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetPathName(string value)
		{
			SetRemoteHostName(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetDisplayName()
		{
			return GetRemoteHostName();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetMaxRetries(int value)
		{
			// Values below zero become 0. SendPacketAndWait then skips its retry loop and throws
			// 201 unless the reply has already arrived.
			maxRetries = value <= 0 ? 0 : value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetMaxRetries()
		{
			return maxRetries;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetTimeoutSeconds(int value)
		{
			timeoutSeconds = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetTimeoutSeconds()
		{
			return timeoutSeconds;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetBlockSize(int value)
		{
			serverPort = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetBlockSize()
		{
			return serverPort;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetVariant()
		{
			return variant;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetVariant(int value)
		{
			variant = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsIdle()
		{
			return state == 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Start(int mode)
		{
			RunTransfer(mode);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RunTransfer(int mode)
		{
			// Mode 0 is rejected before any state changes.
			if (mode == 0)
			{
				ReportFailure();
				return;
			}

			// Checking and setting state under one lock keeps two threads from both starting a
			// transfer; a busy instance throws 130. The finally block below resets state once the
			// transfer body has begun.
			lock (engineLock)
			{
				if (state != 0)
				{
					throw new ProtocolException(130, StringTable.StringLookup.GetString(309594));
				}
				((TraceRecorder)this).ResetState();
				state = mode;
			}

			SetLocalPort(0);
			SetRemotePort(serverPort);
			SetActive2(true);

			StreamWrapper writer = null;
			StreamWrapper reader = null;
			try
			{
				switch (mode)
				{
				// Mode 1 sends opcode 1 (read request) and writes each DATA block it gets back to
				// writer, acknowledging each one.
				case 1:
					if (outputStream == null)
					{
						if (fileName.Length == 0)
						{
							throw new ProtocolException(126, StringTable.StringLookup.GetString(356384));
						}
						try
						{
							writer = new FileWriteStream(fileName);
						}
						catch (IOException ex)
						{
							throw new ProtocolException(127, StringTable.StringLookup.GetString(356498) + ProtocolException.MessageOf(ex));
						}
					}
					else
					{
						writer = outputStream;
					}
					// Clearing transferPort lets OnDataReceived adopt the port of the first reply.
					// Block 1 is the DATA block the request should bring back.
					transferPort = 0;
					blockNumber = 1;
					BuildSendHeader(1);
					// Opcode 3 is DATA; an ERROR reply has already thrown inside BuildSendHeader.
					if (lastOpcode != 3)
					{
						throw new ProtocolException(123, StringTable.StringLookup.GetString(356550));
					}
					lock (engineLock)
					{
						RaiseStartTransfer(1);
					}
					while (true)
					{
						int length = receiveLength - 4;
						byte[] data;
						if (writer != null)
						{
							try
							{
								writer.WriteBlock(receiveBuffer, 4, length);
								data = IEngineAccess.EmptyBytes;
							}
							catch (IOException ex)
							{
								throw new ProtocolException(128, StringTable.StringLookup.GetString(356608) + ProtocolException.MessageOf(ex));
							}
						}
						else
						{
							data = new byte[length];
							Utilities.CopyArray(receiveBuffer, 4, data, 0, data.Length);
						}
						lock (engineLock)
						{
							// blockNumber still equals the block just received here, so a 200-byte
							// third block reports (3 - 1) * 512 + 200 = 1224 bytes.
							RaiseTransfer(1, (blockNumber - 1) * 512 + length, 100, data);
						}
						// A payload under 512 bytes ends the transfer, and its ACK is sent without
						// waiting. A full block's ACK waits for the next DATA block, whose number
						// SendBlockHeader has just made current.
						if (length < 512)
						{
							SendBlockHeader(!waitForAck);
							break;
						}
						SendBlockHeader(waitForAck);
						if (lastOpcode != 3)
						{
							throw new ProtocolException(123, StringTable.StringLookup.GetString(356550));
						}
					}
					lock (engineLock)
					{
						RaiseEndTransfer(1);
					}
					break;
				// Mode 2 sends opcode 2 (write request), needs ACK 0, then sends reader's contents
				// as numbered DATA blocks.
				case 2:
					long total = 0L;
					if (inputStream == null)
					{
						if (fileName.Length == 0)
						{
							throw new ProtocolException(126, StringTable.StringLookup.GetString(356384));
						}
						try
						{
							reader = new FileReadStream(fileName);
						}
						catch (IOException ex)
						{
							throw new ProtocolException(127, StringTable.StringLookup.GetString(356498) + ProtocolException.MessageOf(ex));
						}
					}
					else
					{
						reader = inputStream;
					}
					// If the length query fails, total stays 0, and every progress event then
					// reports 100 percent.
					try
					{
						total = reader.RemainingLength();
					}
					catch (Exception)
					{
					}
					transferPort = 0;
					blockNumber = 0;
					BuildSendHeader(2);
					// The reply must be ACK (opcode 4) for block 0, read big-endian from bytes 2
					// and 3.
					if (!(lastOpcode == 4 && receiveBuffer[2] * 256 + receiveBuffer[3] == 0))
					{
						throw new ProtocolException(125, StringTable.StringLookup.GetString(356304));
					}
					lock (engineLock)
					{
						RaiseStartTransfer(0);
					}
					sendBuffer[0] = 0;
					sendBuffer[1] = 3;
					int count = 512;
					blockNumber = 1;
					// The loop runs while blocks are full, so a 1024-byte source goes out as two
					// full blocks and then an empty third block.
					while (count == 512)
					{
						// Block number in big-endian order: block 300 becomes bytes 1 and 44.
						sendBuffer[2] = (byte)(blockNumber / 256);
						sendBuffer[3] = (byte)(blockNumber % 256);
						try
						{
							count = 0;
							// Reading continues until 512 bytes or end of input (-1), so short
							// reads from the stream don't end the transfer early.
							while (count != 512)
							{
								int read = reader.ReadBlock(sendBuffer, 4 + count, 512 - count);
								if (read == -1)
								{
									break;
								}
								count = count + read;
							}
						}
						catch (IOException ex)
						{
							throw new ProtocolException(129, StringTable.StringLookup.GetString(356668) + ProtocolException.MessageOf(ex));
						}
						sendLength = 4 + count;
						SendPacketAndWait(waitForAck);
						// An ERROR reply also ends the wait, and it lands here as error 125.
						if (lastOpcode != 4)
						{
							throw new ProtocolException(125, StringTable.StringLookup.GetString(356304));
						}
						byte[] data = new byte[count];
						Utilities.CopyArray(sendBuffer, 4, data, 0, data.Length);
						lock (engineLock)
						{
							// Example: with total 2000, block 2 holding 512 bytes gives sent 1024
							// and a percent of 100 * 1024 / 2000 = 51 after integer division.
							long sent = (blockNumber - 1) * 512 + count;
							int percent;
							if (total != 0L)
							{
								percent = (int)(100L * sent / total);
							}
							else
							{
								percent = 100;
							}
							RaiseTransfer(0, (int)sent, percent, data);
							WaitMilliseconds(1);
						}
						blockNumber = blockNumber + 1;
					}
					lock (engineLock)
					{
						RaiseEndTransfer(0);
					}
					break;
				}
			}
			finally
			{
				// A writer close failure is kept until state is reset and then thrown. Reader
				// close failures are ignored.
				ProtocolException closeError = null;
				if ((outputStream == null || closeStreams) && writer != null)
				{
					try
					{
						writer.CloseInner();
					}
					catch (IOException ex)
					{
						closeError = new ProtocolException(128, StringTable.StringLookup.GetString(356608) + ProtocolException.MessageOf(ex));
					}
				}
				if ((inputStream == null || closeStreams) && reader != null)
				{
					try
					{
						reader.CloseInner();
					}
					catch (IOException)
					{
					}
				}
				SetActive2(false);
				lock (engineLock)
				{
					// Resetting state under the lock makes IsIdle true and lets the next Start
					// proceed.
					state = 0;
					((IEngineAccess)this).CheckEvents();
				}
				// Throwing here replaces any exception already leaving the try block.
				if (closeError != null)
				{
					throw closeError;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void BuildSendHeader(byte opcode)
		{
			// Request layout: zero byte, opcode, remote name, zero, a mode string chosen by
			// variant (1 selects the second), zero. The request is then sent and the reply
			// awaited.
			sendLength = 0;
			sendBuffer[sendLength++] = 0;
			sendBuffer[sendLength++] = opcode;
			byte[] nameBytes = StringUtil.EncodeDefault(remoteName);
			Utilities.CopyArray(nameBytes, 0, sendBuffer, sendLength, nameBytes.Length);
			sendLength = sendLength + nameBytes.Length;
			sendBuffer[sendLength++] = 0;
			string transferMode;
			if (GetVariant() != 1)
			{
				transferMode = StringTable.StringLookup.GetString(356730);
			}
			else
			{
				transferMode = StringTable.StringLookup.GetString(356744);
			}
			byte[] modeBytes = StringUtil.EncodeDefault(transferMode);
			Utilities.CopyArray(modeBytes, 0, sendBuffer, sendLength, modeBytes.Length);
			sendLength = sendLength + modeBytes.Length;
			sendBuffer[sendLength++] = 0;
			SendPacketAndWait(waitForAck);
			if (lastOpcode == 5)
			{
				// An ERROR packet has a big-endian code in bytes 2-3 and a zero-terminated message
				// from byte 4. Subtracting 5 drops the header and the terminator.
				int errorCode = StringUtil.ReadBigEndianInt(receiveBuffer, 2, 2);
				string message = string.Concat(StringTable.StringLookup.GetString(356764), errorCode, StringTable.StringLookup.GetString(356798));
				message = message + StringUtil.DecodePlatformText(receiveBuffer, 4, receiveLength - 4 - 1) + StringTable.StringLookup.GetString(2440);
				throw new ProtocolException(124, message);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SendBlockHeader(bool wait)
		{
			sendLength = 0;
			sendBuffer[sendLength++] = 0;
			sendBuffer[sendLength++] = 4;
			// Acknowledges the current blockNumber, then advances it so the next accepted DATA
			// must carry the following number.
			sendBuffer[sendLength++] = (byte)(blockNumber / 256);
			sendBuffer[sendLength++] = (byte)(blockNumber % 256);
			blockNumber = blockNumber + 1;
			SendPacketAndWait(wait);
			if (wait && lastOpcode == 5)
			{
				int errorCode = StringUtil.ReadBigEndianInt(receiveBuffer, 2, 2);
				string message = string.Concat(StringTable.StringLookup.GetString(356764), errorCode, StringTable.StringLookup.GetString(356798));
				message = message + StringUtil.DecodePlatformText(receiveBuffer, 4, receiveLength - 4) + StringTable.StringLookup.GetString(2440);
				throw new ProtocolException(124, message);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SendPacketAndWait(bool wait)
		{
			try
			{
				// retries counts resends. With the defaults of 3 and 5 seconds, the packet can go
				// out four times over about 15 seconds before error 201.
				int retries = maxRetries;
				// Cleared before sending so a reply to the previous packet can't satisfy this
				// wait.
				replyReceived = false;
				SendTo(sendBuffer, 0, sendLength);
				SetReceiving(true);
				if (replyReceived)
				{
					WaitMilliseconds(1);
				}
				if (!wait)
				{
					return;
				}
				long deadline = Utilities.GetUnixTimeMilliseconds() + timeoutSeconds * 1000;
				while (!replyReceived && retries > 0)
				{
					((IEngineAccess)this).CheckEvents();
					lock (engineLock)
					{
						// Waits on engineLock, which OnDataReceived pulses, so a reply ends the wait
						// early.
						WaitMilliseconds(timeoutSeconds * 1000 + 1);
					}
					// The wait can end early when pulsed, so the deadline, not the wait, decides
					// when to resend.
					if (Utilities.GetUnixTimeMilliseconds() >= deadline)
					{
						SendTo(sendBuffer, 0, sendLength);
						deadline = Utilities.GetUnixTimeMilliseconds() + timeoutSeconds * 1000;
						retries = retries - 1;
					}
				}
				if (!replyReceived)
				{
					throw new ProtocolException(201, StringTable.StringLookup.GetString(285796));
				}
			}
			finally
			{
				SetReceiving(false);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void OnDataReceived(byte[] data, string host, int port)
		{
			// Packets from any other host are ignored, and oversized ones raise error 122 without
			// touching the buffer.
			if (!host.Equals(GetRemoteHostName()))
			{
				return;
			}
			if (data.Length > 516)
			{
				FireError(122, StringTable.StringLookup.GetString(356806));
				return;
			}
			// The server answers from a new port. The first reply's port is adopted and used for
			// later sends, and packets from other ports are then dropped. A failure to switch the
			// remote port is ignored.
			if (transferPort != port)
			{
				if (transferPort != 0)
				{
					return;
				}
				transferPort = port;
				try
				{
					SetRemotePort(transferPort);
				}
				catch (ProtocolException)
				{
				}
			}
			receiveLength = data.Length;
			Utilities.CopyArray(data, 0, receiveBuffer, 0, receiveLength);
			lastOpcode = StringUtil.ReadBigEndianInt(receiveBuffer, 0, 2);
			if (lastOpcode != 5)
			{
				// A non-error reply counts only when its block number equals blockNumber. The
				// buffer and lastOpcode are still overwritten when it doesn't match. Any ERROR
				// packet counts at once.
				replyReceived = blockNumber == StringUtil.ReadBigEndianInt(receiveBuffer, 2, 2);
			}
			else
			{
				replyReceived = true;
			}
			if (replyReceived)
			{
				// Wakes the thread blocked in SendPacketAndWait.
				SetReceiving(false);
				NetworkHelpers.PulseAll(engineLock);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RaiseStartTransfer(int direction)
		{
			if (owner != null)
			{
				owner.FireStartTransfer(direction);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RaiseTransfer(int direction, int bytesTransferred, int percentDone, byte[] text)
		{
			if (owner != null)
			{
				owner.FireTransfer(direction, bytesTransferred, percentDone, text);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RaiseEndTransfer(int direction)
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
		static TransferProtocol()
		{
			waitForAck = true;
		}
	}
}
