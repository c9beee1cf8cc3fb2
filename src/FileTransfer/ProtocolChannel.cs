/*
 * Runs a line-based request and reply protocol over a proxy socket, and moves file data in both
 * directions. Outgoing text is encoded and written either to the socket through the base class or
 * to a given StreamWrapper. Incoming bytes pile up in ReceiveBuffer until the byte sequence from
 * GetInitialPayload appears, and the text before it becomes CurrentLine. ProcessPending and
 * GetPayload wait for that line, while NotifyDataIn fills the buffer and stops auto-receive once a
 * line is complete. Uploads read from InputStream or InputPath and go block by block through
 * WriteRange, and downloads land in OutputStream or a file opened by OpenOutputFile and closed by
 * SendAndReadReply.
 */
using System;
using System.Runtime.CompilerServices;
using System.IO;
using System.Net.Sockets;
namespace FileTransfer
{
	internal class ProtocolChannel : ProxySocketClient
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		static ProtocolChannel()
		{
			// The separator and line ending are encoded once, with the platform encoding, so they
			// can be matched as raw bytes.
			ProtocolChannel.SeparatorBytes = StringUtil.EncodePlatform(":");
			ProtocolChannel.TerminatorBytes = StringUtil.EncodePlatform("\r\n");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ProtocolChannel(object context, object state) : this(context, null, state)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ProtocolChannel(object context, Socket socket, object state) : base(context, socket, state)
		{
			this.ReceiveBuffer = new GrowableByteBuffer();
			this.CurrentLine = null;
			this.InputStream = null;
			// Paths start as empty strings rather than null, so the Length checks in
			// IsFlushEnabled, ConnectAndWait and the setters need no null test.
			this.InputPath = "";
			this.OutputPath = "";
			this.ErrorAction = 0;
			this.OutputStream = null;
			this.outputFile = null;
			this.ReceivedBytes = 0L;
			// Both progress entries are created up front, so Segments[0] and Segments[1] are never
			// null.
			TransferProgress[] array = new TransferProgress[2];
			for (int i = 0; i < 2; i++)
			{
				array[i] = new TransferProgress();
			}
			this.Segments = array;
			this.SetAttempts(60);
			((TraceRecorder)this).SetSuspended(true);
		}

		/// <summary>Hook for a change of mode (0 clears it); the mail sessions reset their codec.</summary>
		public virtual void OnModeChanged(int mode)
		{
		}

		/// <summary>The count a subclass reserves before a reply; none by default.</summary>
		protected internal virtual int GetZero()
		{
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetMode(int mode)
		{
			this.Mode = mode;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int IsTracking()
		{
			return this.Mode;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string IsSuspended()
		{
			// Returns "" both before any line arrives and after ProcessPending or GetPayload has
			// cleared the line and is still waiting.
			return (this.CurrentLine != null) ? this.CurrentLine : "";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetInputPath(string path)
		{
			this.InputPath = StringUtil.StringOrEmpty(path);
			// A non-empty path drops any earlier input stream; an empty or null path leaves the
			// stream in place, and the stream then still wins in TransferFile and ConnectAndWait.
			if (this.InputPath.Length != 0)
			{
				this.InputStream = null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetInputStream(StreamWrapper stream)
		{
			// This does not clear InputPath, but TransferFile and ConnectAndWait test InputStream
			// first, so a set stream takes priority.
			this.InputStream = stream;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string PopThread()
		{
			return this.InputPath;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetOutputPath2(string path)
		{
			this.OutputPath = StringUtil.StringOrEmpty(path);
			// A non-empty output path drops any earlier output stream, so WriteSegment falls
			// through to the file opened by OpenOutputFile.
			if (this.OutputPath.Length != 0)
			{
				this.OutputStream = null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetOutputStream(StreamWrapper stream)
		{
			// WriteSegment prefers this stream over the file opened from OutputPath.
			this.OutputStream = stream;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string AttachCurrentThread()
		{
			return this.OutputPath;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void GetActive()
		{
			this.ResetProtocol();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SendCommand(string command, string suffix)
		{
			this.SendFormattedCommand(command, null, suffix);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SendString(string text)
		{
			this.SendStringToStream(text, null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void WriteBytesAndFlush(byte[] data)
		{
			// Sends the bytes in mode 1, then blocks until a reply line is read.
			this.WriteWithMode(data, 1);
			this.ProcessPending();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SendStringWithMode(string text, int mode)
		{
			// The mode is passed through to WriteRange, where any mode other than 1 on a target
			// stream is also reported through OnRawData.
			this.WriteWithMode(Codec.EncodeToBytes(text), mode);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void WriteEscaped(byte[] data)
		{
			this.WriteWithMode(data, 1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void WriteWithMode(byte[] data, int mode)
		{
			this.WriteRange(data, 0, data.Length, mode, null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void WriteToStream(byte[] data, int mode, StreamWrapper target)
		{
			this.WriteRange(data, 0, data.Length, mode, target);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SendFormattedCommand(string command, string argument, string suffix)
		{
			// A null command sends nothing but still waits for the next reply line. For example,
			// command "SIZE", argument "x" and suffix "\r\n" send "SIZE:x\r\n".
			if (command != null)
			{
				if (argument != null && argument.Length > 0)
				{
					command = command + ":" + argument;
				}
				this.SendString(command + suffix);
			}
			this.ProcessPending();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SendStringToStream(string text, StreamWrapper target)
		{
			this.WriteToStream(Codec.EncodeToBytes(text), 1, target);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void WriteRange(byte[] data, int offset, int count, int mode, StreamWrapper target)
		{
			// With a target stream, IOExceptions become ProtocolException 304. Only writes in a
			// mode other than 1 add to ReceivedBytes through OnRawData, so command text sent in
			// mode 1 is not counted. Without a target, the bytes and mode go to the socket.
			if (target != null)
			{
				try
				{
					target.WriteBlock(data, offset, count);
					if (mode != 1)
					{
						this.OnRawData(count, data);
					}
				}
				catch (IOException e)
				{
					throw new ProtocolException(304, e.Message);
				}
			}
			else
			{
				base.WriteBlock(data, offset, count, mode);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void GetOutputPath()
		{
			// All of this runs under engineLock. Only when ResetState returns false are
			// auto-receive turned off, buffered input discarded and StartProtocol called.
			lock (this.engineLock)
			{
				if (!this.ResetState())
				{
					this.SetAutoReceive(false);
					this.ReceiveBuffer.Reset();
					this.StartProtocol(true, true);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void GetAttempts()
		{
			lock (this.engineLock)
			{
				// With auto-receive on, this keeps waiting for as long as ResetState returns true.
				this.SetAutoReceive(true);
				do
				{
					((TraceRecorder)this).WaitRemaining();
				}
				while (this.ResetState());
			}
		}

		/// <summary>Header text made ready to join other headers: its line ends as CR LF, ending in one.</summary>
		internal static string EscapeText(string text)
		{
			// CR LF is first folded to LF so that existing pairs do not become CR CR LF. For
			// example, "a\nb\r\n\r\n" loses its trailing breaks to give "a\nb", then becomes
			// "a\r\nb", and is returned as "a\r\nb\r\n". Empty input stays empty.
			string lines = StringUtil.RemoveTrailingLineBreaks(StringUtil.StringOrEmpty(text)).Replace("\r\n", "\n").Replace("\n", "\r\n");
			return (lines.Length > 0) ? lines + "\r\n" : lines;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal static string ExtractHost(string url)
		{
			// Null or empty input gives IEngineAccess.Empty.
			if (url == null || url.Length == 0)
			{
				return IEngineAccess.Empty;
			}
			int length;
			string text;
			if (!url.EndsWith("/"))
			{
				text = url + IEngineAccess.Empty;
			}
			else
			{
				text = url + "/";
			}
			url = text;
			length = url.IndexOf(IEngineAccess.Empty);
			return StringUtil.SubstringRange(url, 0, length + 2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal byte[] ComputeSignature(byte[] data, string user, string key)
		{
			// The stream works in both directions: data goes in through SetInputBytes and Begin,
			// and the result after Finish is read back from GetInputBytes.
			AldeRexnsferStream stream = new AldeRexnsferStream(null, this.engineLock);
			stream.mode = 1;
			stream.SetEmitLineBreaks(false);
			stream.SetInputBytes(data);
			stream.Begin();
			HmacSigner signer = new HmacSigner(StringUtil.EncodeDefault(key));
			byte[] array = signer.ComputeSignature(stream.GetOutputBytes());
			string text = IEngineAccess.Empty;
			// Each byte is masked to 0 to 255, formatted, lower-cased and padded to two
			// characters, so a value of 7 gives "07". The joined text is then set after "user:".
			for (int i = 0; i < array.Length; i++)
			{
				string text2 = StringUtil.FormatInt(array[i] & 0xFF).ToLower();
				text += ((text2.Length != 1) ? text2 : "0" + text2);
			}
			stream.SetOutputBytes(StringUtil.EncodeDefault(user + ":" + text));
			stream.Finish();
			return stream.GetInputBytes();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal bool IsFlushEnabled()
		{
			// Output counts as set when a stream exists or the path is non-empty.
			return this.OutputStream != null || this.OutputPath.Length != 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal long ConnectAndWait()
		{
			// Returns the bytes left to read from the stream, as Length minus Position. If that
			// throws IOException, RemainingLength is used instead. Any other exception, such as
			// one from a stream that cannot seek, gives 0 without trying RemainingLength.
			if (this.InputStream != null)
			{
				try
				{
					try
					{
						Stream stream = this.InputStream.InnerStream;
						return stream.Length - stream.Position;
					}
					catch (IOException)
					{
					}
					return this.InputStream.RemainingLength();
				}
				catch (Exception)
				{
					return 0L;
				}
			}
			// A missing input file throws 303, and with neither a stream nor a path the size is 0.
			if (this.InputPath != null && this.InputPath.Length > 0)
			{
				FileHandle file = new FileHandle(this.InputPath);
				if (!file.ExistsAsFileOrDirectory())
				{
					throw new ProtocolException(303, "Input file not found");
				}
				return file.Size();
			}
			return 0L;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal void WriteChunk(byte[] data, byte[] suffix)
		{
			this.WriteSegment(data, 0, data.Length, suffix);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal void WriteSegment(byte[] data, int offset, int count, byte[] suffix)
		{
			// When neither a stream nor a file is open, the data is dropped. The suffix must be
			// non-null and is written only when non-empty. On a write failure, both outputs are
			// closed before 304 is thrown, so no handle stays open.
			if (this.OutputStream != null)
			{
				try
				{
					this.OutputStream.WriteBlock(data, offset, count);
					if (suffix.Length > 0)
					{
						this.OutputStream.Write(suffix);
					}
				}
				catch (IOException)
				{
					this.SendAndReadReply();
					throw new ProtocolException(304, "File write error");
				}
			}
			else if (this.outputFile != null)
			{
				try
				{
					this.outputFile.Write(data, offset, count);
					if (suffix.Length > 0)
					{
						this.outputFile.WriteAll(suffix);
					}
				}
				catch (IOException)
				{
					this.SendAndReadReply();
					throw new ProtocolException(304, "File write error: " + this.OutputPath + " - Connection failed!");
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal void SendAndReadReply()
		{
			// The output stream is closed only when base.PopThread() returns true, while an open
			// file is always closed. Close errors are ignored, and the references are cleared in
			// finally even if closing fails.
			if (this.OutputStream != null && base.PopThread())
			{
				try
				{
					try
					{
						this.OutputStream.CloseInner();
					}
					catch (IOException)
					{
					}
				}
				finally
				{
					this.OutputStream = null;
				}
			}
			if (this.outputFile != null)
			{
				try
				{
					try
					{
						this.outputFile.Close();
					}
					catch (IOException)
					{
					}
				}
				finally
				{
					this.outputFile = null;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void OpenOutputFile(long offset)
		{
			try
			{
				// Offset 0 starts fresh by deleting any existing entry. A positive offset resumes:
				// a 1500-byte file at offset 1000 is cut to 1000 bytes, and writing continues from
				// byte 1000.
				if (offset == 0L)
				{
					FileHandle file = new FileHandle(this.OutputPath);
					if (file.ExistsAsFileOrDirectory())
					{
						file.DeleteEntry();
					}
				}
				this.outputFile = new LocalFileStream(this.OutputPath, "rw");
				this.outputFile.Seek(offset);
				if (offset > 0L)
				{
					this.outputFile.SetLength(offset);
				}
			}
			catch (IOException)
			{
				ProtocolException error = new ProtocolException(304, "Unable to status or resume file: " + this.OutputPath + " - Connection failed!");
				// ErrorAction 0 throws and 1 reports through RaiseError. Any other value ignores
				// the failure, and outputFile may then stay null, so WriteSegment writes nothing.
				switch (this.ErrorAction)
				{
				case 0:
					throw error;
				case 1:
					this.RaiseError(error);
					break;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal void TransferFile(string path, int mode, int format, bool append)
		{
			this.TransferFile(path, mode, format, append, null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal void TransferFile(string path, int mode, int format, bool append, StreamWrapper target)
		{
			// When InputStream is set, the path argument is not used.
			if (this.InputStream != null)
			{
				this.TransferStream(this.InputStream, mode, format, append, target);
			}
			else
			{
				this.TransferFromPath(path, mode, format, append, target);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal void TransferFromPath(string path, int mode, int format, bool append, StreamWrapper target)
		{
			StreamWrapper source = null;
			try
			{
				source = new FileReadStream(path);
				// With format 1, the file is read through DotUnstuffStream. The source is closed
				// in finally, and errors from closing are ignored.
				if (format == 1)
				{
					source = new DotUnstuffStream(source);
				}
				this.TransferStream(source, mode, format, append, target);
			}
			catch (IOException)
			{
				throw new ProtocolException(303, "File not found: " + this.OutputPath + " - Connection failed!");
			}
			finally
			{
				try
				{
					source.CloseInner();
				}
				catch (Exception)
				{
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal void TransferStream(StreamWrapper source, int mode, int format, bool append, StreamWrapper target)
		{
			try
			{
				this.CopyStream(source, mode, target);
			}
			finally
			{
				// A source built here is always closed. A caller-supplied InputStream is closed
				// only when base.PopThread() returns true.
				if (this.InputStream == null || base.PopThread())
				{
					try
					{
						source.CloseInner();
					}
					catch (Exception)
					{
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CopyStream(StreamWrapper source, int mode, StreamWrapper target)
		{
			// The buffer size comes from GetProtocolLength, or 65536 when that is 0.
			byte[] array = new byte[(this.GetProtocolLength() == 0) ? 65536 : this.GetProtocolLength()];
			while (true)
			{
				int num;
				try
				{
					num = source.ReadBlock(array, 0, array.Length);
				}
				catch (IOException ex)
				{
					throw new ProtocolException(305, ex.Message);
				}
				// End of input is signalled by -1, not 0. A read IOException becomes 305, and each
				// block read goes through WriteRange with the same mode and target.
				if (num == -1)
				{
					break;
				}
				this.WriteRange(array, 0, num, mode, target);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal bool GetSettings()
		{
			return this.TryReadBuffered(true);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal bool TryReadBuffered(bool consume)
		{
			// An empty terminator from GetInitialPayload means no line is ever found. With consume
			// true, the text before the terminator becomes CurrentLine, and the line plus
			// terminator is removed. For example, "OK\r\nX" with a CR LF terminator gives index 2
			// and "OK", and removes 4 bytes, leaving "X".
			int num = -1;
			int num2 = 0;
			byte[] array = this.GetInitialPayload();
			if (array.Length > 0)
			{
				num = this.ReceiveBuffer.IndexOf(array);
				num2 = array.Length;
			}
			if (num != -1 && consume)
			{
				byte[] buffer = this.ReceiveBuffer.GetBuffer();
				this.CurrentLine = this.DecodeText(buffer, 0, num);
				this.ReceiveBuffer.RemoveRange(0, num + num2);
			}
			return num != -1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual void ProcessPending()
		{
			((IEngineAccess)this).CheckEvents();
			this.CurrentLine = null;
			if (this.ReceiveBuffer.Length() > 0 && this.GetSettings())
			{
				return;
			}
			this.SetAutoReceive(true);
			this.WaitMilliseconds(0);
			while (this.CurrentLine == null)
			{
				if (!this.ResetState())
				{
					throw this.Pending ?? new ProtocolException(32000, "Unidentified error");
				}
				((TraceRecorder)this).WaitRemaining();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual void GetPayload()
		{
			lock (this.engineLock)
			{
				((IEngineAccess)this).CheckEvents();
				this.CurrentLine = null;
				if (this.ReceiveBuffer.Length() > 0 && this.GetSettings())
				{
					return;
				}
				this.SetAutoReceive(true);
				((TraceRecorder)this).WaitRemaining();
				this.SetAutoReceive(false);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual string DecodeText(byte[] data, int offset, int count)
		{
			return StringUtil.DecodePlatformText(data, offset, count);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void NotifyDataIn(byte[] data, bool isFinal)
		{
			// A final chunk that arrives with an empty buffer becomes the whole line without a
			// terminator search. Otherwise the terminator is appended after a final chunk so the
			// leftover partial data completes as a line. Only one line is taken per call, and
			// later lines stay buffered for the next ProcessPending.
			if (this.ReceiveBuffer.Length() == 0 && isFinal)
			{
				this.CurrentLine = this.DecodeText(data, 0, data.Length);
				this.SetAutoReceive(false);
			}
			else
			{
				this.ReceiveBuffer.SetOrAppend(data);
				if (isFinal)
				{
					this.ReceiveBuffer.AppendText(StringUtil.DecodeDefault(this.GetInitialPayload()));
				}
				if (this.GetSettings())
				{
					this.SetAutoReceive(false);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void FireError(int code, string description)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void OnRawData(int count, byte[] data)
		{
			// Bytes are counted only while no error is pending. The running total is passed on as
			// the position, with index 0.
			if (this.Pending == null)
			{
				this.ReceivedBytes += count;
				this.OnDataBlock(0, this.ReceivedBytes, data);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void OnError(int code, string description)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void OnStatus(int status)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void OnBlockReceived(int index, long position, byte[] data, int offset, int count)
		{
			// Copies the slice first, so handlers get an array of exactly count bytes.
			this.OnDataBlock(index, position, StringUtil.SafeSubarray(data, offset, count));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void OnDataBlock(int index, long position, byte[] data)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void OnFinished(int status)
		{
		}

		protected internal static byte[] SeparatorBytes;

		protected internal static byte[] TerminatorBytes;

		/// <summary>
		/// Received bytes not yet taken as a line by TryReadBuffered.
		/// </summary>
		protected internal GrowableByteBuffer ReceiveBuffer;

		/// <summary>
		/// The last complete reply line, null while a wait is in progress.
		/// </summary>
		protected internal string CurrentLine;

		protected internal StreamWrapper InputStream;

		protected internal string InputPath;

		protected internal string OutputPath;

		/// <summary>
		/// Read by OpenOutputFile: 0 throws, 1 raises through RaiseError, and any other value
		/// ignores the error.
		/// </summary>
		protected internal int ErrorAction;

		protected internal StreamWrapper OutputStream;

		/// <summary>
		/// Opened by OpenOutputFile, written by WriteSegment and closed by SendAndReadReply.
		/// </summary>
		private LocalFileStream outputFile;

		protected internal int Mode;

		/// <summary>
		/// The running total reported through OnRawData.
		/// </summary>
		internal long ReceivedBytes;

		protected internal TransferProgress[] Segments;
	}
}
