using System;
using System.Net.Sockets;
using System.Threading;
using System.Runtime.CompilerServices;


using System.Xml.Serialization;

namespace FileTransfer
{
	/// <summary>
	/// Base class for a socket channel that buffers received data and delivers it by line, delimiter or size.
	/// </summary>
	internal abstract class BufferedSocketChannel : IEngineAccess
	{
		protected TraceRecorder Owner;

		/// <summary>
		/// The socket currently in use.
		/// </summary>
		protected Socket ActiveSocket;

		protected Socket ConnectionSocket;

		protected bool awaitingSend;

		protected bool flushOnWrite;

		protected int pendingBytes;

		protected bool IsReady;

		/// <summary>
		/// The buffer where the received data will be stored in the background.
		/// </summary>
		protected byte[] ReceiveBuffer;

		/// <summary>
		/// Indicates the first byte received in the buffer.
		/// </summary>
		protected int DataStart;

		/// <summary>
		/// Indicates when searching, where starts the next search in the buffer.
		/// </summary>
		protected int ReadPosition;

		/// <summary>
		/// Indicates from where the next info will be received in the buffer.
		/// </summary>
		protected int WriteIndex;

		/// <summary>
		/// Indicates the type of notification that ends the reception. 0: No notification received. 1: No more data
		/// received. 2: "Hard" error happened.
		/// </summary>
		protected int ReadState;

		/// <summary>
		/// Flag set when data has been received.
		/// </summary>
		protected bool DataQueued;

		protected bool IsClosing;

		/// <summary>
		/// The error that produced an abortion when receiving info.
		/// </summary>
		protected ProtocolException PendingError;

		/// <summary>
		/// Flag that establishes whether or not the channel is closed only after all the buffered data have been delivered.
		/// </summary>
		protected bool DrainRequested;

		/// <summary>
		/// Flag indicating when the Read operation has been finished. This member is to be used only when "DrainRequested" is true.
		/// </summary>
		protected bool Deferred;

		protected bool IsOpen;

		/// <summary>
		/// 0 when closing waits until the reception has ended, 1 otherwise.
		/// </summary>
		private int waitMode;

		private bool detached;

		private bool paused;

		private bool flushing;

		/// <summary>
		/// The maximum number of bytes delivered at once.
		/// </summary>
		private int maxReadSize;

		/// <summary>
		/// When greater than zero, further limits the number of bytes delivered at once.
		/// </summary>
		private int readThreshold;

		private bool dispatching;

		/// <summary>
		/// The line terminator found by the last line read, or -1.
		/// </summary>
		private int lastLineTerminator;

		/// <summary>
		/// Number of bytes that have been sent.
		/// </summary>
		protected long bytesSinceSample;

		/// <summary>
		/// Speed limit in bytes per second; zero or less for none.
		/// </summary>
		private long maxBytesPerSecond;

		/// <summary>
		/// Start time to calculate estimated speed
		/// </summary>
		private long sampleStart;

		/// <summary>
		/// Start time for total amount of data transferred.
		/// </summary>
		protected long windowStart;

		/// <summary>
		/// Flag set while received data is being dispatched.
		/// </summary>
		private bool inDispatchLoop;

		/// <summary>
		/// The bytes that will be used to determine when a buffered read operation should be considered complete.
		/// </summary>
		private byte[] delimiter;

		/// <summary>
		/// Initializes an instance of the BufferedSocketChannel class.
		/// </summary>
		/// <param name="owner">The owner of the channel.</param>
		/// <param name="socket">Socket to be used for communication.</param>
		/// <param name="syncRoot">Object used to synchronize access.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BufferedSocketChannel(TraceRecorder owner, Socket socket, Object syncRoot)
			: base(syncRoot)
		{
			this.Owner = null;
			this.ActiveSocket = null;
			this.ConnectionSocket = null;
			this.awaitingSend = false;
			this.flushOnWrite = true;
			this.pendingBytes = 0;
			this.IsReady = true;
			this.ReceiveBuffer = null;
			this.DataStart = 0;
			this.ReadPosition = 0;
			this.WriteIndex = 0;
			this.ReadState = 0;
			this.DataQueued = false;
			this.IsClosing = false;
			this.PendingError = null;
			this.DrainRequested = false;
			this.Deferred = false;
			this.IsOpen = true;

			this.detached = false;
			this.paused = false;
			this.flushing = false;
			this.maxReadSize = 2048;
			this.readThreshold = 0;
			this.lastLineTerminator = -1;
			this.bytesSinceSample = 0;
			this.maxBytesPerSecond = 0;
			this.sampleStart = 0;
			this.windowStart = 0;
			this.inDispatchLoop = false;
			this.delimiter = IEngineAccess.DefaultDelimiter;

			this.Owner = owner;
			this.ConnectionSocket = socket;

			// The ring buffer is one byte larger than 64 KiB because one slot always stays empty,
			// so DataStart == WriteIndex means empty and never full; the usable capacity is
			// 0x10000 bytes.
			this.ReceiveBuffer = new byte[0x10001];
		}

		#region Configuration

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SwapSocket(Object socket)
		{
			// The current connection is closed before the new socket is taken on, and the active
			// socket is cleared until a new connection is made.
			this.Close(false, false);

			this.ActiveSocket = null;

			this.ConnectionSocket = (Socket)socket;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Object GetActiveSocket()
		{
			object socket = this.ActiveSocket;

			return socket;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetIsReady(bool value)
		{
			lock (this.SyncRoot)
			{
				this.IsReady = value;

				if (value)
				{
					this.Dispatch();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsDetached()
		{
			bool value = this.detached;

			return value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetDetached(bool value)
		{
			this.detached = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsPaused()
		{
			bool value = this.paused;

			return value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetPaused(bool value)
		{
			this.paused = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsFlushing()
		{
			bool value = this.flushing;

			return value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetFlushing(bool value)
		{
			lock (this.SyncRoot)
			{
				this.flushing = value;

				if (this.IsReady)
				{
					this.Dispatch();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public byte[] GetDelimiter()
		{
			byte[] value;

			lock (this.SyncRoot)
			{
				value = this.delimiter;
			}

			return value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetDelimiter(byte[] value)
		{
			lock (this.SyncRoot)
			{
				this.delimiter = value;

				if (this.IsReady)
				{
					this.Dispatch();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetMaxReadSize()
		{
			int value;

			lock (this.SyncRoot)
			{
				value = this.maxReadSize;
			}

			return value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetMaxReadSize(int value)
		{
			lock (this.SyncRoot)
			{
				// The read size is capped at one less than the buffer length, which is the most
				// data the ring can hold.
				if (value >= this.ReceiveBuffer.Length)
				{
					value = this.ReceiveBuffer.Length - 1;
				}

				this.maxReadSize = value;

				if (this.IsReady)
				{
					this.Dispatch();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetReadThreshold()
		{
			int value;

			lock (this.SyncRoot)
			{
				value = this.readThreshold;
			}

			return value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetReadThreshold(int value)
		{
			lock (this.SyncRoot)
			{
				this.readThreshold = value;

				if (this.IsReady)
				{
					this.Dispatch();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsDraining()
		{
			bool value = this.DrainRequested;

			return value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetDraining(bool value)
		{
			// Any deferred close is dropped whenever the draining mode changes.
			this.Deferred = false;
			this.DrainRequested = value;
		}

		#endregion

		#region Blocking mode

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetPendingBytes()
		{
			int value = this.pendingBytes;

			return value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsDispatching()
		{
			bool value = this.dispatching;

			return value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetDispatching(bool value)
		{
			this.dispatching = value;
		}

		#endregion

		#region Transfer Speed

		[MethodImpl(MethodImplOptions.NoInlining)]
		public long GetMaxBytesPerSecond()
		{
			long value = this.maxBytesPerSecond;

			return value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetMaxBytesPerSecond(long value)
		{
			this.maxBytesPerSecond = value;
		}

		#endregion

		#region Status

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsOpen2()
		{
			bool value = this.IsOpen;

			return value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetOpen(bool value)
		{
			this.IsOpen = value;
		}

		#endregion

		#region Reception control

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispatch()
		{
			this.DispatchCore(true);
		}

		#endregion

		#region Connection management

		/// <summary>
		/// With prepare set, prepares the close and, when wait is true, waits until the reception has ended. Otherwise
		/// clears the open state of a connected channel and reports the pending error.
		/// </summary>
		/// <param name="prepare">True to prepare the close.</param>
		/// <param name="wait">True to wait until the reception has ended.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Close(bool prepare, bool wait)
		{
			if (prepare)
			{
				// waitMode 0 makes Close wait for state 1; Complete and FailWith read it to decide
				// whether to wake waiters and record the error.
				this.waitMode = wait ? 0 : 1;

				this.awaitingSend = false;

				try
				{
					this.PrepareClose();

					if (this.waitMode == 0)
					{
						// Waits until the reception reports it has ended, failing if the socket
						// has gone away while waiting.
						while (!this.IsReadPending())
						{
							if (this.ActiveSocket == null)
							{
								throw new ProtocolException(1120, "Socket is null.");
							}

							this.Owner.WaitRemaining();
						}
					}
				}
				catch (ProtocolException ex)
				{
					// On failure the open state is cleared before the error is rethrown, so the
					// channel is not left half-closed.
					this.ClearOpen();

					throw ex;
				}
			}
			else if (this.ActiveSocket != null)
			{
				this.ClearOpen();

				this.NotifyFailure(this.PendingError);
			}
		}

		#endregion

		#region Send operation

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Send(byte[] data)
		{
			this.Write(data, 0, data.Length);
		}

		/// <summary>
		/// Initiates the send loop to transfer the specified data array to the remote side from the specified position of it.
		/// </summary>
		/// <param name="data">Data array to be sent.</param>
		/// <param name="offset">The zero-based position in the data array to start from.</param>
		/// <param name="count">Number of bytes to be sent.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Write(byte[] data, int offset, int count)
		{
			lock (this.SyncRoot)
			{
				if (this.ActiveSocket == null)
				{
					throw new ProtocolException(1117, "You have to connect to a remote host before sending data to it.");
				}
			}

			this.WriteCore(data, offset, count, 1, this.flushOnWrite);
		}

		/// <summary>
		/// Initiates the send loop to transfer the specified data array to the remote side from the specified position of it.
		/// </summary>
		/// <param name="data">Data array to be sent.</param>
		/// <param name="offset">The zero-based position in the data array to start from.</param>
		/// <param name="count">Number of bytes to be sent.</param>
		/// <param name="mode">Value passed on to the send operation.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteSegment(byte[] data, int offset, int count, int mode)
		{
			this.WriteCore(data, offset, count, mode, true);
		}

		/// <summary>
		/// Initiates the send loop to transfer the specified data array to the remote side from the specified position of it.
		/// </summary>
		/// <param name="data">Data array to be sent.</param>
		/// <param name="offset">The zero-based position in the data array to start from.</param>
		/// <param name="count">Number of bytes to be sent.</param>
		/// <param name="mode">Value passed on to the send operation.</param>
		/// <param name="force">True to skip the check for another operation in progress.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteCore(byte[] data, int offset, int count, int mode, bool force)
		{
			lock (this.SyncRoot)
			{
				// Without force, a write is accepted only when a send is being awaited; the flag
				// is cleared either way so a second unforced write is refused.
				if (this.awaitingSend || force)
				{
					this.awaitingSend = false;
				}
				else
				{
					throw new ProtocolException(135, "Another operation is being performed on the object instance.");
				}
			}

			this.Owner.WriteEntry(0, data, offset, count);

			this.SendBytes(data, offset, count, mode, force);
		}

		#endregion

		#region Auxiliar operations

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void CopyFromBuffer(byte[] target, int count)
		{
			// Copies count bytes starting at DataStart into target, splitting the copy in two when
			// the data wraps past the buffer end; count must not exceed the bytes buffered.
			if (this.WriteIndex > this.DataStart)
			{
				Array.Copy(this.ReceiveBuffer, this.DataStart, target, 0, count);
			}
			else
			{
				if (this.DataStart + count <= this.ReceiveBuffer.Length)
				{
					Array.Copy(this.ReceiveBuffer, this.DataStart, target, 0, count);
				}
				else
				{
					Array.Copy(this.ReceiveBuffer, this.DataStart, target, 0, this.ReceiveBuffer.Length - this.DataStart);

					// The second piece starts at index 0; with a 0x10001-byte buffer, DataStart
					// 0xFFFF and count 5, two bytes come from the end and three from the start.
					int rest = count - (this.ReceiveBuffer.Length - this.DataStart);
					Array.Copy(this.ReceiveBuffer, 0, target, this.ReceiveBuffer.Length - this.DataStart, rest);
				}
			}
		}

		// Returns the data up to the delimiter, or null when it hasn't arrived yet.
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected byte[] ReadUntilDelimiter(byte[] pattern, ref bool found)
		{
			int position = this.ReadPosition, step = 0, patternLength = pattern.Length;

			byte[] result = null;

			int limit = this.GetMaxReadSize();

			if (this.GetReadThreshold() > 0)
			{
				limit = Math.Min(this.GetReadThreshold(), limit);
			}

			// The first pass uses step 0 to test ReadPosition itself; later passes move one byte
			// on, and each pass needs a full pattern length of buffered data before comparing.
			while ((position = this.TryAdvance(position, step, patternLength)) != -1)
			{
				this.ReadPosition = position;

				// The size cap is checked before the pattern match, so once "limit" bytes are
				// buffered without a delimiter, they are returned as a block and found stays
				// false.
				if (limit > 0 && this.WrapIndex(this.ReadPosition, -this.DataStart) == limit)
				{
					result = new byte[limit];

					this.CopyFromBuffer(result, limit);

					break;
				}

				int index = this.ReadPosition, matched = 0;

				// Matching follows the ring with WrapIndex, so a delimiter split across the buffer
				// end is still recognised.
				while (matched < patternLength && this.ReceiveBuffer[index] == pattern[matched])
				{
					index = this.WrapIndex(index, 1);
					matched++;
				}

				if (matched == patternLength)
				{
					// The block length leaves out the delimiter, but ReadPosition is moved past it
					// so the delimiter bytes are consumed as well.
					int length = this.WrapIndex(index, -this.DataStart) - patternLength;

					result = new byte[length];

					this.CopyFromBuffer(result, length);

					this.ReadPosition = index;

					found = true;

					break;
				}

				step = 1;
			}

			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected int TryAdvance(int position, int step, int required)
		{
			int next = this.WrapIndex(position, step);
			// WrapIndex(WriteIndex, -next) is the number of unread bytes from next up to
			// WriteIndex; the position is accepted only when at least "required" bytes are
			// available there, otherwise -1 ends the scan.
			int result = (this.WrapIndex(this.WriteIndex, -next) >= required) ? next : -1;

			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected int WrapIndex(int position, int offset)
		{
			// Offsets must lie within one buffer length either way, since only a single wrap is
			// corrected; with the 0x10001-byte buffer, position 0x10000 plus 1 gives 0, and 0
			// minus 1 gives 0x10000.
			int result = position + offset;

			if (result < 0)
			{
				result += this.ReceiveBuffer.Length;
			}
			else if (result >= this.ReceiveBuffer.Length)
			{
				result -= this.ReceiveBuffer.Length;
			}

			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected byte[] ReadLine()
		{
			int position = this.ReadPosition, step = 0;

			byte[] line = null;

			while ((position = this.TryAdvance(position, step, 1)) != -1)
			{
				this.ReadPosition = position;

				int current = this.ReceiveBuffer[this.ReadPosition];

				// Either CR or LF ends a line; the terminator is remembered so that the LF of a CR
				// LF pair can be skipped on the next dispatch pass.
				if (current == 0xA || current == 0xD)
				{
					this.ReadPosition = this.WrapIndex(this.ReadPosition, 1);

					// Subtracting one leaves the terminator out of the line while ReadPosition
					// already points past it.
					int length = this.WrapIndex(this.ReadPosition, -this.DataStart) - 1;

					line = new byte[length];

					this.CopyFromBuffer(line, length);

					this.lastLineTerminator = current;

					break;
				}

				step = 1;
			}

			return line;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected byte[] ReadAvailable()
		{
			byte[] data = null;

			int limit = this.GetMaxReadSize();

			if (this.GetReadThreshold() > 0)
			{
				limit = Math.Min(this.GetReadThreshold(), limit);
			}

			// A full chunk of "limit" bytes is handed out as soon as it is available, whether or
			// not a delimiter is set.
			if (this.WrapIndex(this.WriteIndex, -this.DataStart) >= limit)
			{
				data = new byte[limit];

				this.CopyFromBuffer(data, limit);

				this.ReadPosition = this.WrapIndex(this.DataStart, limit);

				return data;
			}
			else if (this.delimiter.Length == 0)
			{
				int length = this.WrapIndex(this.WriteIndex, -this.DataStart);

				data = new byte[length];

				this.CopyFromBuffer(data, length);

				this.ReadPosition = this.WriteIndex;

				return data;
			}

			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected int GetFreeSpace()
		{
			int free;

			// When the data does not wrap, only the contiguous run up to the buffer end is
			// reported, so a receive never writes across the end in one piece.
			if (this.WriteIndex >= this.DataStart)
			{
				free = this.ReceiveBuffer.Length - this.WriteIndex;

				// With DataStart at 0, filling up to the end would make WriteIndex wrap onto
				// DataStart and look empty, so one byte is held back.
				if (this.DataStart == 0)
				{
					--free;
				}
			}
			else
			{
				// One byte short of DataStart keeps the full and empty states apart; WriteIndex 10
				// and DataStart 20 give 9 free bytes.
				free = this.DataStart - this.WriteIndex - 1;
			}

			return free;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected bool HasBufferedData()
		{
			bool value = this.DataStart != this.WriteIndex;

			return value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected bool IsReadPending()
		{
			bool value;

			lock (this.SyncRoot)
			{
				value = (this.ReadState == 1);
			}

			return value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void ClearOpen()
		{
			lock (this.SyncRoot)
			{
				this.ResetState();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void Complete()
		{
			if (this.waitMode == 0)
			{
				NetworkHelpers.PulseAll(this.SyncRoot);
			}

			this.Owner.RefreshTimer(0);

			this.NotifyError(null);

			if (this.ActiveSocket != null)
			{
				this.NotifyComplete();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void FailWith(ProtocolException error)
		{
			if (this.waitMode == 0)
			{
				if (this.Owner.LastError == null)
				{
					this.Owner.LastError = error;
				}
			}

			this.NotifyError(error);

			NetworkHelpers.PulseAll(this.SyncRoot);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void Throttle()
		{
			long rate = this.GetCurrentRate();

			// Waits in steps until the measured rate drops to the limit or below.
			if (rate >= 0)
			{
				while (rate > this.maxBytesPerSecond)
				{
					this.Owner.WaitRemaining();

					rate = this.GetCurrentRate();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void CommitWrite(int count)
		{
			try
			{
				if (count > 0)
				{
					this.Owner.WriteEntry(1, this.ReceiveBuffer, this.WriteIndex, count);

					this.WriteIndex = this.WrapIndex(this.WriteIndex, count);

					this.DataQueued = true;
				}
				else
				{
					this.ReadState = 2;
				}

				this.Dispatch();
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DispatchCore(bool notify)
		{
			if (!notify || this.ReadState != 0)
			{
				// Only one dispatch loop runs at a time, and only on the owner's thread when one
				// is set; any other caller just wakes the waiters instead.
				if (this.inDispatchLoop || !(this.Owner.CurrentThread == null || Thread.CurrentThread == this.Owner.CurrentThread))
				{
					NetworkHelpers.PulseAll(this.SyncRoot);
				}
				else
				{
					this.inDispatchLoop = true;

					try
					{
						// Strictly required to treat situations like this one: a Disconnect occured in the
						// middle of a Write operation.

						Object hostSocket = this.ActiveSocket;

						while (this.ActiveSocket == hostSocket)
						{
							// A leftover terminator is handled before anything else; when no
							// further byte has arrived yet, the loop stops so a following LF is
							// not mistaken for an empty line.
							if (this.lastLineTerminator != -1)
							{
								if (this.HasBufferedData())
								{
									if (this.lastLineTerminator == 0xD && this.ReceiveBuffer[this.ReadPosition] == 0xA)
									{
										int u;
										// Moves DataStart and ReadPosition one byte past the LF;
										// the required count of 0 means the advance always
										// succeeds.
										this.DataStart = (u = this.TryAdvance(this.ReadPosition, 1, 0));
										this.ReadPosition = u;
									}

									this.lastLineTerminator = -1;
								}
								else
								{
									break;
								}
							}

							if (!this.IsReady)
							{
								break;
							}

							if (this.HasBufferedData())
							{
								if (this.IsFlushing())
								{
									byte[] line = this.ReadLine();

									if (line != null)
									{
										// DataStart is moved up only after a successful read, so a
										// partial line, block or chunk stays in the buffer for the
										// next pass.
										this.DataStart = this.ReadPosition;

										this.Owner.RefreshTimer(line.Length);

										this.DeliverFrame(line, true);

										continue;
									}
								}

								if (this.delimiter.Length != 0)
								{
									// Could be tried to find user's predefined pattern.

									bool found = false;

									byte[] block = this.ReadUntilDelimiter(this.delimiter, ref found);

									if (block != null)
									{
										this.DataStart = this.ReadPosition;

										this.Owner.RefreshTimer(block.Length);

										this.DeliverFrame(block, found);

										continue;
									}
								}

								// Either since the complete pattern hasn't been found yet or still waiting for the first
								// bytes, the available data is delivered once enough of it has arrived.

								byte[] chunk = this.ReadAvailable();

								if (chunk != null)
								{
									this.DataStart = this.ReadPosition;

									this.Owner.RefreshTimer(chunk.Length);

									this.DeliverFrame(chunk, false);

									continue;
								}
							}

							if (notify && this.ReadState == 2)
							{
								// In case a "hard" error occured, the search positions are moved to the end of the
								// received data.

								int u;
								this.DataStart = (u = this.WriteIndex);
								this.ReadPosition = u;
							}

							break;
						}
					}
					finally
					{
						this.inDispatchLoop = false;

						// A close requested while draining is held back until every buffered byte
						// has been delivered.
						if (this.DrainRequested && this.Deferred && !this.HasBufferedData())
						{
							this.Deferred = false;

							this.Close(false, false);
						}
					}

					// A hard error is reported only after the buffered data has been delivered.
					if (notify && this.ReadState == 2 && !this.HasBufferedData())
					{
						this.ClearOpen();
						this.NotifyFailure(this.PendingError);
						this.PendingError = null;
					}

					if (notify && this.ReadState == 1)
					{
						this.OnDataReady();
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private long GetCurrentRate()
		{
			lock (this.SyncRoot)
			{
				long now = Utilities.GetUnixTimeMilliseconds();

				// Every 60 s the measuring window restarts and the sent-byte count is zeroed, so
				// the rate reflects only recent traffic.
				if (now - this.windowStart > 60000)
				{
					this.windowStart = (this.sampleStart = now);
					this.bytesSinceSample = 0;
				}

				// Returns -1 when no limit is set, which makes Throttle skip waiting.
				if (this.maxBytesPerSecond <= 0)
				{
					return -1;
				}

				if ((now - this.sampleStart) <= 0)
				{
					return 0;
				}

				if (this.bytesSinceSample < 0)
				{
					this.bytesSinceSample = 0;
				}

				// Bytes per second over the elapsed time; 30000 bytes in 1500 ms gives 20000.
				long rate = (long)(this.bytesSinceSample / ((now - this.sampleStart) / 1000.0));

				return rate;
			}
		}
		#endregion

		#region Abstract operations

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual bool HasMoreInput()
		{
			throw new NotSupportedException();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void PrepareClose()
		{
			throw new NotSupportedException();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void ResetState()
		{
			throw new NotSupportedException();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void OnDataReady()
		{
			throw new NotSupportedException();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SendBytes(byte[] data, int offset, int count, int mode, bool force)
		{
			throw new NotSupportedException();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void NotifyError(ProtocolException error)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void NotifyFailure(ProtocolException error)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void DeliverFrame(byte[] data, bool complete)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void OnAbort(ProtocolException error)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void NotifyComplete()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void ReportBytes(int count, byte[] data)
		{
		}

		#endregion
	}
}
