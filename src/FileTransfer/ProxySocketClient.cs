/*
 * Runs a TCP client connection, either direct or through a firewall handshake chosen by
 * Settings.GetFirewallType, and reports progress through IIpportEngine events. A connect goes from
 * SetActive3 to StartProtocol, which points the SocketChannel at the firewall or at the
 * destination and can wait while connectionState stays 1. HandleResult then sends the first
 * handshake message, and ProcessIncoming passes each reply to the matching parser until
 * CompleteHandshake and SetResult move the state to 2. Once connected, ProcessIncoming passes data
 * to a waiting SendAndReadReply or to receiveStream. Results raised off the owning thread are
 * queued in pendingActions and replayed.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Security;
using System.Threading;

namespace FileTransfer
{
	internal class ProxySocketClient : TraceRecorder
	{
		/// <summary>
		/// Version text added to every tunnel request line; set once in the static constructor.
		/// </summary>
		private static string httpVersion;

		/// <summary>
		/// Text for SOCKS5 reply codes, indexed by the code itself; entry 0 is empty because code 0
		/// means success.
		/// </summary>
		private static string[] socks5ReplyMessages;

		/// <summary>
		/// Text for SOCKS4 reply codes, indexed by the code minus 90, so code 91 maps to entry 1
		/// and code 93 to entry 3.
		/// </summary>
		private static string[] socks4ReplyMessages;

		/// <summary>
		/// Connection phase: 0 idle, 1 connecting or in the firewall handshake, 2 connected, 3
		/// closing. Setters that change the target, settings or payload accept only 0 or 3, and the
		/// transfer calls require 2.
		/// </summary>
		private int connectionState;

		/// <summary>
		/// Position within the current firewall handshake; each protocol parser gives the numbers
		/// its own meaning, and StartProtocol resets it to 0 on every connect.
		/// </summary>
		private int handshakeStep;

		/// <summary>
		/// 1 when the last StartProtocol call waits for the state to change, 2 when it returns at
		/// once. Handshake failures force the state back to 0 only in mode 1, which lets the
		/// waiting loop end.
		/// </summary>
		private int connectMode;

		/// <summary>
		/// Requested receive setting; it reaches the channel at once only while connected,
		/// otherwise at the end of FinishConnect.
		/// </summary>
		private bool autoReceive;

		/// <summary>
		/// Delimiter for data received after connection. The handshakes install their own
		/// delimiters on the channel, and ApplyConnectionOptions puts this one back.
		/// </summary>
		private byte[] delimiter;

		/// <summary>
		/// Read size for data received after connection. The SOCKS handshakes shrink the channel's
		/// read size to exact reply lengths, and ApplyConnectionOptions restores this value.
		/// </summary>
		protected internal int bufferSize;

		private bool connectingFlag;

		/// <summary>
		/// Destination port. With no firewall the channel connects to proxyHost and proxyPort
		/// directly; with a firewall they go inside the handshake request, and SOCKS5 bind replies
		/// overwrite them.
		/// </summary>
		private int proxyPort;

		private string proxyHost;

		/// <summary>
		/// Filled from the first SOCKS5 bind reply; GetTimeout and GetRemoteHost prefer these
		/// values while connected when they are set.
		/// </summary>
		protected internal int RemotePort;

		protected internal string RemoteHost;

		/// <summary>
		/// Reply address text built from a SOCKS5 reply in bind mode. Null means the address is not
		/// kept and the handshake ends once the address bytes arrive.
		/// </summary>
		private string boundAddress;

		protected ISocketConnection Protocol;

		protected internal string Domain;

		/// <summary>
		/// Created on first use by EncryptCredentials and reused afterwards; the decrypt helpers
		/// return an empty string while it is null.
		/// </summary>
		private CryptoSession cryptoSession;

		protected internal bool UseEncryption;

		private string userText;

		protected internal ConnectionOptions Settings;

		/// <summary>
		/// Extra bytes sent inside the tunnel request; changed only while idle or closing.
		/// </summary>
		private byte[] payload;

		/// <summary>
		/// Collects partial lines for the authenticated tunnel parser and for SendAndReadReply;
		/// reset before each new line.
		/// </summary>
		private GrowableByteBuffer lineBuffer;

		/// <summary>
		/// Holds the partial status line of the plain tunnel, or the challenge text of the
		/// authenticated tunnel.
		/// </summary>
		private GrowableByteBuffer responseBuffer;

		/// <summary>
		/// Body length announced by the proxy, or the current chunk size in chunked mode, while a
		/// challenge response body is skipped.
		/// </summary>
		private int contentLength;

		/// <summary>
		/// Bytes counted so far against contentLength.
		/// </summary>
		private int contentRead;

		private bool isChunked;

		/// <summary>
		/// First response line of the plain tunnel with any trailing carriage return removed; null
		/// means it has not arrived yet.
		/// </summary>
		private byte[] statusLine;

		/// <summary>
		/// When set, the SOCKS5 handshake sends a bind request instead of a connect request.
		/// </summary>
		private bool bindMode;

		/// <summary>
		/// Queue of connection results and status events raised off the owning thread, replayed
		/// when that thread dispatches them.
		/// </summary>
		private PendingAction pendingActions;

		/// <summary>
		/// When set, status events raised off the owning thread go through pendingActions instead
		/// of firing on the calling thread.
		/// </summary>
		private bool deferStatusEvents;

		private static byte[] defaultBytes;

		private StreamWrapper receiveStream;

		protected internal bool AutoRead;

		/// <summary>
		/// When false, turning connectingFlag on also turns automatic receive off.
		/// </summary>
		private bool retainReceive;

		/// <summary>
		/// While a file goes out through SendText, IsPumpDisabled reports fileBytesSent instead of
		/// the channel's pending byte count. WriteData and SendFromSource clear the flag.
		/// </summary>
		private bool sendingFile;

		private bool retainDefault;

		private int fileBytesSent;

		/// <summary>
		/// Null only while SendAndReadReply waits for a reply line; with any other value, incoming
		/// data goes to receiveStream. It starts empty, not null.
		/// </summary>
		protected internal string ReplyText;

		/// <summary>
		/// Set only when the listener implements IIpportEngine; every Notify method skips its event
		/// while this is null.
		/// </summary>
		private IIpportEngine engine = null;

		protected internal bool IsReady;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProxySocketClient(object listener, object context)
			: this(listener, null, context)
		{
		}

		/// <summary>
		/// Gives every field its starting value, then creates the pending-action queue and the
		/// SocketChannel that wraps the optional socket. A socket passed in has its remote endpoint
		/// copied to proxyHost and proxyPort.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProxySocketClient(object listener, Socket socket, object context)
			: base(context)
		{
			connectionState = 0;
			handshakeStep = 0;
			connectMode = 0;
			autoReceive = true;
			delimiter = IEngineAccess.EmptyBytes;
			bufferSize = 2048;
			proxyPort = 0;
			proxyHost = IEngineAccess.EmptyText;
			RemotePort = 0;
			RemoteHost = "";
			boundAddress = "";
			Protocol = null;
			Domain = IEngineAccess.EmptyText;
			cryptoSession = null;
			UseEncryption = false;
			userText = IEngineAccess.EmptyText;
			Settings = new ConnectionOptions();
			payload = IEngineAccess.EmptyBytes;
			lineBuffer = new GrowableByteBuffer();
			responseBuffer = new GrowableByteBuffer();
			contentLength = 0;
			contentRead = 0;
			isChunked = false;
			statusLine = IEngineAccess.EmptyBytes;
			bindMode = false;
			pendingActions = null;
			deferStatusEvents = false;
			receiveStream = null;
			AutoRead = true;
			retainReceive = true;
			sendingFile = false;
			retainDefault = false;
			fileBytesSent = 0;
			ReplyText = IEngineAccess.EmptyText;
			engine = null;
			IsReady = false;

			// SetListener touches only engine, so it can run before pendingActions and Protocol
			// exist.
			SetListener(listener);

			pendingActions = new PendingAction(this);

			Protocol = new SocketChannel(this, socket, context);
			if (socket != null)
			{
				proxyHost = NetworkHelpers.GetRemoteIP(socket);
				proxyPort = NetworkHelpers.GetRemotePort(socket);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetListener(object listener)
		{
			if (listener is IIpportEngine)
			{
				engine = (IIpportEngine)listener;
			}
		}

		/// <summary>
		/// On dispose, disconnects once and swallows any exception, so a failed disconnect does not
		/// stop the channel and the base class from being released.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void HandleStateChange(bool disposing)
		{
			if (disposing && !Disposed)
			{
				try
				{
					StartProtocol(false, false);
				}
				catch (Exception)
				{
				}
			}

			// The channel is disposed on every call, not only when disposing is true.
			if (Protocol is IDisposable)
			{
				((IDisposable)Protocol).Dispose();
			}
			base.HandleStateChange(disposing);
		}

		/// <summary>
		/// Sets retainReceive only; the base tracking flag is reached through base.SetTracking, as
		/// ProcessCommand does.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetTracking(bool value)
		{
			retainReceive = value;
		}

		/// <summary>
		/// Gets or sets one named option. When option.IsFlag() is true the current value is
		/// returned as text; otherwise the value is applied and an empty string is returned. Names
		/// not matched here go to the base class. Booleans come back as True or False and numbers
		/// in decimal.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override string ProcessCommand(OptionSpec option)
		{
			if (option.MatchesName(StringTable.StringLookup.Get(256392)))
			{
				if (option.IsFlag())
				{
					return Domain;
				}
				else
				{
					Domain = option.GetRawValue();
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(286060)))
			{
				if (option.IsFlag())
				{
					return GetRemoteHost();
				}
				else
				{
					SetRemoteHost(option.GetValue());
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(286082)))
			{
				if (option.IsFlag())
				{
					return GetTimeout() + "";
				}
				else
				{
					SetTimeout(option.ValueAsInt());
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(286104)))
			{
				if (option.IsFlag())
				{
					// The payload goes through the default encoding in both directions, so a set
					// followed by a get returns the same text only if that encoding can represent
					// it.
					return StringUtil.DecodeDefault(GetPayload());
				}
				else
				{
					SetPayloadAll(StringUtil.EncodeDefault(option.GetRawValue()));
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(286132)))
			{
				if (option.IsFlag())
				{
					// This option reads and writes bindMode; setting it throws 211 unless idle or
					// closing.
					return GetOutputPath().ToString();
				}
				else
				{
					SetFlushEnabled(option.IsTruthy());
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(286168)))
			{
				if (option.IsFlag())
				{
					// This option reads and writes connectingFlag through GetActive and
					// SetConnecting.
					return "" + GetActive();
				}
				else
				{
					SetConnecting(option.IsTruthy());
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(286200)))
			{
				if (option.IsFlag())
				{
					return GetProtocolAuth() + "";
				}
				else
				{
					SetProtocolAuth(option.IsTruthy());
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(286224)))
			{
				if (option.IsFlag())
				{
					return GetProtocolBuffer() + "";
				}
				else
				{
					SetProtocolBuffer(option.ValueAsInt());
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(286252)))
			{
				if (option.IsFlag())
				{
					return GetProtocolLength() + "";
				}
				else
				{
					SetProtocolLength(option.ValueAsInt());
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(286282)))
			{
				if (option.IsFlag())
				{
					// This option reads and writes bufferSize.
					return WaitBriefly() + "";
				}
				else
				{
					SetBufferSize(option.ValueAsInt());
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(286312)))
			{
				if (option.IsFlag())
				{
					// This option reads and writes the channel's paused flag.
					return WaitRemaining() + "";
				}
				else
				{
					SetSecure(option.IsTruthy());
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(286362)))
			{
				if (option.IsFlag())
				{
					return deferStatusEvents + "";
				}
				else
				{
					deferStatusEvents = option.IsTruthy();
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(286442)))
			{
				if (option.IsFlag())
				{
					// This option reaches the base tracking flag, not this class's IsTracking,
					// which reports the channel's blocking mode.
					return base.IsTracking() + "";
				}
				else
				{
					base.SetTracking(option.IsTruthy());
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(286494)))
			{
				if (option.IsFlag())
				{
					// This option reads and writes the channel's PreferIPv6 setting.
					return IsSuspended() + "";
				}
				else
				{
					SetProtocolMode(option.IsTruthy());
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(286512)))
			{
				if (option.IsFlag())
				{
					return GetProtocolPosition() + "";
				}
				else
				{
					SetProtocolPosition(option.ValueAsLong());
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(286546)))
			{
				if (option.IsFlag())
				{
					return Protocol.IsOpen2() + "";
				}
				else
				{
					Protocol.SetOpen(option.IsTruthy());
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(286584)))
			{
				if (option.IsFlag())
				{
					return Protocol.IsDispatching() + "";
				}
				else
				{
					Protocol.SetDispatching(option.IsTruthy());
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(286622)))
			{
				if (option.IsFlag())
				{
					return Protocol.Blocking() + "";
				}
				else
				{
					Protocol.Blocking(option.IsTruthy());
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(286642)))
			{
				// Settings can be null after SetSettings(null), so each Settings option first
				// recreates default options.
				if (Settings == null)
				{
					Settings = new ConnectionOptions();
				}
				if (option.IsFlag())
				{
					return "" + Settings.AutoDetect();
				}
				else
				{
					Settings.SetAutoDetect(option.IsTruthy());
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(286682)))
			{
				if (Settings == null)
				{
					Settings = new ConnectionOptions();
				}
				if (option.IsFlag())
				{
					return "" + Settings.GetFirewallType();
				}
				else
				{
					Settings.SetFirewallType(option.ValueAsInt());
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(286710)))
			{
				if (Settings == null)
				{
					Settings = new ConnectionOptions();
				}
				if (option.IsFlag())
				{
					return Settings.GetHost();
				}
				else
				{
					Settings.SetHost(option.GetValue());
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(286738)))
			{
				if (Settings == null)
				{
					Settings = new ConnectionOptions();
				}
				if (option.IsFlag())
				{
					return "" + Settings.GetPort();
				}
				else
				{
					Settings.SetPort(option.ValueAsInt());
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(286766)))
			{
				if (Settings == null)
				{
					Settings = new ConnectionOptions();
				}
				if (option.IsFlag())
				{
					return Settings.GetUser();
				}
				else
				{
					Settings.SetUser(option.GetValue());
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(286794)))
			{
				if (Settings == null)
				{
					Settings = new ConnectionOptions();
				}
				if (option.IsFlag())
				{
					return Settings.GetPassword();
				}
				else
				{
					Settings.SetPassword(option.GetValue());
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(286830)))
			{
				if (Settings == null)
				{
					Settings = new ConnectionOptions();
				}
				if (option.IsFlag())
				{
					return Settings.GetAuthorization();
				}
				else
				{
					Settings.SetAuthorization(option.GetValue());
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(286876)))
			{
				if (option.IsFlag())
				{
					return AutoRead + "";
				}
				else
				{
					AutoRead = option.IsTruthy();
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(286928)))
			{
				if (option.IsFlag())
				{
					return UseEncryption + "";
				}
				else
				{
					UseEncryption = option.IsTruthy();
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(286958)))
			{
				if (option.IsFlag())
				{
					return userText;
				}
				else
				{
					userText = option.GetValue();
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(286984)))
			{
				if (option.IsFlag())
				{
					return GetProtocolSecure() + "";
				}
				else
				{
					SetProtocolSecure(option.IsTruthy());
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(287012)))
			{
				if (option.IsFlag())
				{
					return GetProtocolTimeout() + "";
				}
				else
				{
					SetProtocolTimeout(option.ValueAsInt());
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(287042)))
			{
				if (option.IsFlag())
				{
					return GetProtocolRetry() + "";
				}
				else
				{
					SetProtocolRetry(option.ValueAsInt());
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(287080)))
			{
				// This option reads the channel's linger time and sets it through
				// SetProtocolLimit.
				if (option.IsFlag())
				{
					return CloseFile() + "";
				}
				else
				{
					SetProtocolLimit(option.ValueAsInt());
				}
			}
			else if (option.MatchesName(StringTable.StringLookup.Get(287104)))
			{
				if (option.IsFlag())
				{
					// This option reads the channel's linger flag and sets it through
					// SetProtocolOption.
					return OpenFile() + "";
				}
				else
				{
					SetProtocolOption(option.IsTruthy());
				}
			}
			else
			{
				return base.ProcessCommand(option);
			}

			return IEngineAccess.EmptyText;
		}

		/// <summary>
		/// SetSuspended and IsTracking both act on the channel's blocking mode.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetSuspended(bool value)
		{
			Protocol.Blocking(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal bool IsTracking()
		{
			return Protocol.Blocking();
		}

		/// <summary>
		/// SetProtocolMode and IsSuspended both act on the channel's PreferIPv6 setting.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetProtocolMode(bool value)
		{
			Protocol.PreferIPv6(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsSuspended()
		{
			return Protocol.PreferIPv6();
		}

		/// <summary>
		/// Pops the owning thread through the base class; if no owning thread remains, the queued
		/// results and events are replayed here so they are not left waiting.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void AttachCurrentThread()
		{
			base.PopThread();
			if (CurrentThread == null)
			{
				pendingActions.Dispatch();
			}
		}

		/// <summary>
		/// After each wait, and only on the owning thread, lets the channel dispatch its events
		/// under SyncRoot, then replays queued actions; this is how results queued by other threads
		/// reach the events. The finally block runs even when the wait throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void WaitMilliseconds(int milliseconds)
		{
			try
			{
				base.WaitMilliseconds(milliseconds);
			}
			finally
			{
				if (NetworkHelpers.CurrentThread() == CurrentThread)
				{
					object syncRoot = SyncRoot;
					Monitor.Enter(syncRoot);
					try
					{
						Protocol.Dispatch();
					}
					finally
					{
						Monitor.Exit(syncRoot);
					}

					pendingActions.Dispatch();
					((IEngineAccess)this).GetOutputPath();
				}
			}
		}

		/// <summary>
		/// Returns AutoRead; base.PopThread, used in AttachCurrentThread, is a separate member.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool PopThread()
		{
			return AutoRead;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetActive(bool value)
		{
			AutoRead = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetActive()
		{
			return connectingFlag;
		}

		/// <summary>
		/// Stores the flag and passes it to the channel's flushing mode at once only when
		/// connected; ApplyConnectionOptions applies it when a connection completes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetConnecting(bool value)
		{
			object syncRoot = SyncRoot;
			Monitor.Enter(syncRoot);
			try
			{
				connectingFlag = value;

				// With retainReceive off, turning the flag on also stops automatic receive.
				if (value && !retainReceive) { SetAutoReceive(false); }
				if (connectionState == 2)
				{
					Protocol.SetFlushing(value);
				}
			}
			finally
			{
				Monitor.Exit(syncRoot);
			}
		}

		/// <summary>
		/// Bind mode decides which SOCKS5 request the next handshake sends, so it can change only
		/// while idle or closing; otherwise code 211 is thrown.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetFlushEnabled(bool value)
		{
			object syncRoot = SyncRoot;
			Monitor.Enter(syncRoot);
			try
			{
				if (connectionState == 0 || connectionState == 3)
				{
					bindMode = value;
				}
				else
				{
					throw new ProtocolException(211, StringTable.StringLookup.Get(287120));
				}
			}
			finally
			{
				Monitor.Exit(syncRoot);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetOutputPath()
		{
			return bindMode;
		}

		/// <summary>
		/// Returns userText; base.GetAttempts, used in SendStream, is a separate member.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetAttempts()
		{
			return userText;
		}

		/// <summary>
		/// Replaces the channel's socket; allowed only while idle, otherwise code 211.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetSocket(Socket socket)
		{
			object syncRoot = SyncRoot;
			Monitor.Enter(syncRoot);
			try
			{
				if (connectionState != 0)
				{
					throw new ProtocolException(211, StringTable.StringLookup.Get(287120));
				}
				Protocol.SwapSocket(socket);
			}
			finally
			{
				Monitor.Exit(syncRoot);
			}
		}

		/// <summary>
		/// Sets the destination, then connects. The setters throw 101 or 100 unless idle or
		/// closing, so calling this while connecting or connected fails before SetActive3 checks
		/// the state.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Configure(string host, int port)
		{
			SetProxyHost(host);
			SetProxyPort(port);
			SetActive3(true);
		}

		/// <summary>
		/// Disconnects through SetActive3(false).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void IsFlushEnabled()
		{
			SetActive3(false);
		}

		/// <summary>
		/// Reads one reply line while connected. It restarts the base timing window, waits in
		/// SendAndReadReply, and afterwards lets a suspended owning thread replay queued actions.
		/// Throws 1117 when not connected.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string ConnectAndWait()
		{
			object syncRoot = SyncRoot;
			Monitor.Enter(syncRoot);
			try
			{
				if (connectionState != 2)
				{
					throw new ProtocolException(1117, StringTable.StringLookup.Get(287214));
				}

				ResetProtocol();
				try
				{
					return SendAndReadReply();
				}
				finally
				{
					if (Suspended)
					{
						AttachCurrentThread();
					}
				}
			}
			finally
			{
				Monitor.Exit(syncRoot);
			}
		}

		/// <summary>
		/// Clears ReplyText so ProcessIncoming captures the next complete line, then turns
		/// receiving on and waits for that line. ProcessIncoming turns receiving off again once it
		/// has the line.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal string SendAndReadReply()
		{
			if (connectionState != 2)
			{
				throw new ProtocolException(1117, StringTable.StringLookup.Get(287214));
			}

			ReplyText = null;
			lineBuffer.Reset();
			lineBuffer.SetEncoding(Codec.GetEncodingName());
			SetAutoReceive(true);

			// If the connection leaves state 2 during the wait, the recorded error is thrown, or a
			// new 32000 error when none was recorded.
			while (ReplyText == null)
			{
				if (!ResetState())
				{
					throw PendingError ?? new ProtocolException(32000, StringTable.StringLookup.Get(287294));
				}

				base.WaitRemaining();
			}

			return ReplyText;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SendBytes(byte[] data)
		{
			SendData(data);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SendLine(string line)
		{
			// The line break is added before encoding with Codec; the bytes then go through
			// WriteData, so the state check applies.
			SendData(Codec.Encode(line + IEngineAccess.LineBreak));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual ConnectionOptions GetSettings()
		{
			return Settings;
		}

		/// <summary>
		/// Keeps a clone of the options, or the same instance if Clone throws, and marks it not
		/// connected. Null makes the next connect go direct. Allowed only while idle or closing,
		/// otherwise code 211.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetSettings(ConnectionOptions options)
		{
			object syncRoot = SyncRoot;
			Monitor.Enter(syncRoot);
			try
			{
				if (connectionState == 0 || connectionState == 3)
				{
					if (options != null)
					{
						try
						{
							Settings = (ConnectionOptions)options.Clone();
						}
						catch (Exception)
						{
							Settings = options;
						}
						Settings.SetConnected(false);
					}
					else
					{
						Settings = null;
					}
				}
				else
				{
					throw new ProtocolException(211, StringTable.StringLookup.Get(287120));
				}
			}
			finally
			{
				Monitor.Exit(syncRoot);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public byte[] GetPayload()
		{
			return payload;
		}

		/// <summary>
		/// Copies count bytes starting at offset into a new array; null clears the payload. Allowed
		/// only while idle or closing, otherwise code 211.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetPayload(byte[] data, int offset, int count)
		{
			object syncRoot = SyncRoot;
			Monitor.Enter(syncRoot);
			try
			{
				if (connectionState == 0 || connectionState == 3)
				{
					if (data == null)
					{
						payload = IEngineAccess.EmptyBytes;
					}
					else
					{
						payload = new byte[count];
						Utilities.CopyArray(data, offset, payload, 0, count);
					}
				}
				else
				{
					throw new ProtocolException(211, StringTable.StringLookup.Get(287120));
				}
			}
			finally
			{
				Monitor.Exit(syncRoot);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetPayloadAll(byte[] data)
		{
			// Passes a null array through with count 0, which SetPayload turns into an empty
			// payload.
			SetPayload(data, 0, data != null ? data.Length : 0);
		}

		/// <summary>
		/// Stores the host and passes it to the channel's local host setting, with null given as
		/// empty text. Throws 107 unless idle or closing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetRemoteHost(string host)
		{
			object syncRoot = SyncRoot;
			Monitor.Enter(syncRoot);
			try
			{
				if (connectionState == 0 || connectionState == 3)
				{
					RemoteHost = host;

					Protocol.LocalHost(StringUtil.StringOrEmpty(host));
				}
				else
				{
					string message = StringTable.StringLookup.Get(287334);

					throw new ProtocolException(107, message);
				}
			}
			finally
			{
				Monitor.Exit(syncRoot);
			}
		}

		/// <summary>
		/// While connected with RemoteHost set, as after a SOCKS5 bind, returns RemoteHost;
		/// otherwise returns the channel's local host.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string GetRemoteHost()
		{
			lock (SyncRoot)
			{
				if (connectionState == 2 && RemoteHost.Length > 0)
				{
					return RemoteHost;
				}
				else
				{
					return Protocol.LocalHost();
				}
			}
		}

		/// <summary>
		/// Sets the channel's local port; throws 106 unless idle or closing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetTimeout(int value)
		{
			object syncRoot = SyncRoot;
			Monitor.Enter(syncRoot);
			try
			{
				if (connectionState == 0 || connectionState == 3)
				{
					Protocol.LocalPort(value);
				}
				else
				{
					string message = StringTable.StringLookup.Get(287478);

					throw new ProtocolException(106, message);
				}
			}
			finally
			{
				Monitor.Exit(syncRoot);
			}
		}

		/// <summary>
		/// While connected with a nonzero RemotePort, returns it; otherwise returns the channel's
		/// local port.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int GetTimeout()
		{
			lock (SyncRoot)
			{
				if (connectionState == 2 && RemotePort != 0)
				{
					return RemotePort;
				}
				else
				{
					return Protocol.LocalPort();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetProxyHost(string host)
		{
			object syncRoot = SyncRoot;
			Monitor.Enter(syncRoot);
			try
			{
				if (connectionState == 0 || connectionState == 3)
				{
					// Null is stored as empty text.
					proxyHost = StringUtil.StringOrEmpty(host);
				}
				else
				{
					string message = StringTable.StringLookup.Get(287622);

					throw new ProtocolException(101, message);
				}
			}
			finally
			{
				Monitor.Exit(syncRoot);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetProxyHost()
		{
			return proxyHost;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetProxyPort(int port)
		{
			object syncRoot = SyncRoot;
			Monitor.Enter(syncRoot);
			try
			{
				if (connectionState == 0 || connectionState == 3)
				{
					proxyPort = port;
				}
				else
				{
					string message = StringTable.StringLookup.Get(287768);

					throw new ProtocolException(100, message);
				}
			}
			finally
			{
				Monitor.Exit(syncRoot);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetProxyPort()
		{
			return proxyPort;
		}

		/// <summary>
		/// Calls the base class ResetState; this class's own ResetState only tests whether
		/// connectionState is 2.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void ResetProtocol()
		{
			base.ResetState();
		}

		/// <summary>
		/// Connects when connect is true, otherwise disconnects. A connect throws 1105 while
		/// connecting and 104 while connected. StartProtocol waits for the outcome when Attempts is
		/// nonzero.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetActive3(bool connect)
		{
			object syncRoot = SyncRoot;
			Monitor.Enter(syncRoot);
			try
			{
				// When Attempts is positive and StartTicks is zero, this call owns the timing
				// window: it restarts the window before the connect, then clears StartTicks and
				// replays queued actions if suspended. Nested calls that find StartTicks set leave
				// it alone.
				bool resetNeeded = Attempts > 0 && StartTicks == 0;

				if (connect)
				{
					if (connectionState == 1)
					{
						throw new ProtocolException(1105, StringTable.StringLookup.Get(287914));
					}
					if (connectionState == 2)
					{
						throw new ProtocolException(104, StringTable.StringLookup.Get(288080));
					}
					if (resetNeeded)
					{
						ResetProtocol();
					}
				}

				try
				{
					StartProtocol(connect, Attempts != 0);
				}
				finally
				{
					if (resetNeeded)
					{
						StartTicks = 0;
						if (Suspended)
						{
							AttachCurrentThread();
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(syncRoot);
			}
		}

		/// <summary>
		/// Starts a connect or a disconnect on the channel and, when wait is true, loops until the
		/// state leaves its starting value. A disconnect while idle only closes the channel;
		/// otherwise the state goes to 3 first.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void StartProtocol(bool connect, bool wait)
		{
			if (connect)
			{
				// Auto-detection runs only while not connected, since ResetState here tests for
				// state 2.
				if (!ResetState() && Settings != null && Settings.AutoDetect())
				{
					DetectSystemProxy();
				}

				// With a firewall, the socket goes to the host and port from Settings; the
				// destination is sent later inside the handshake.
				if (Settings != null && Settings.GetFirewallType() != 0)
				{
					Protocol.RemoteHost(Settings.GetHost());
					Protocol.RemotePort(Settings.GetPort());
				}
				else
				{
					Protocol.RemoteHost(proxyHost);
					Protocol.RemotePort(proxyPort);
				}

				connectionState = 1;
				handshakeStep = 0;
				lineBuffer.Reset();
				SetLastError(null);
				// Receiving is enabled for the connect so handshake replies reach ProcessIncoming.
				Protocol.SetIsReady(true);
			}
			else if (connectionState == 0)
			{
				// No later state change would end a wait here, so this path returns without
				// waiting.
				Protocol.Close(false, false);
				return;
			}
			else
			{
				connectionState = 3;
			}

			connectMode = wait ? 1 : 2;
			int startState = connectionState;

			try
			{
				// With connect true the channel starts connecting; with false it closes. A
				// ProtocolException resets the state to idle before it is rethrown.
				Protocol.Close(connect, wait);
			}
			catch (ProtocolException closeError)
			{
				connectionState = 0;
				throw closeError;
			}

			if (connectMode == 1)
			{
				// Waits until SetResult or FailConnection changes the state. For example, 1
				// becomes 2 on success or 0 on failure, and 3 becomes 0 once FailConnection runs.
				while (startState == connectionState)
				{
					try
					{
						base.WaitRemaining();
					}
					catch (ProtocolException waitError)
					{
						// A failed wait leaves the client idle with the channel closed.
						connectionState = 0;
						Protocol.Close(false, false);
						throw waitError;
					}
				}
			}
		}

		/// <summary>
		/// Reads proxy settings through ConnectionSettings when its flag is set, splits them into
		/// entries, and takes the host and port from each entry that has both separators and lacks
		/// the excluded prefix. The last such entry wins. A found pair switches Settings to
		/// firewall type 3, the SOCKS5 handshake.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DetectSystemProxy()
		{
			if (!ConnectionSettings.IsRegistryFlagSet())
			{
				return;
			}

			TokenReader tokens = new TokenReader(ConnectionSettings.ReadRegistryValue(), StringTable.StringLookup.Get(9420));
			string host = IEngineAccess.EmptyText;
			int port = -1;

			while (tokens.HasNext())
			{
				string entry = tokens.NextToken();
				int separatorIndex = entry.IndexOf(StringTable.StringLookup.Get(19356));
				int portIndex = entry.IndexOf(StringTable.StringLookup.Get(1324));
				if (separatorIndex > -1 && portIndex > -1 && !entry.StartsWith(StringTable.StringLookup.Get(288244)))
				{
					host = StringUtil.SubstringRange(entry, separatorIndex + 1, portIndex);
					// A non-numeric port makes int.Parse throw a FormatException, which escapes to
					// the caller of the connect.
					port = int.Parse(StringUtil.SubstringFrom(entry, portIndex + 1));
				}
			}

			if (host.Length > 0 && port > -1)
			{
				Settings.SetHost(host);
				Settings.SetPort(port);
				Settings.SetFirewallType(3);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetRetainDefault(bool value)
		{
			retainDefault = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsIdle()
		{
			return (connectionState == 0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsHandshaking()
		{
			return (connectionState == 1);
		}

		/// <summary>
		/// Tests only whether connectionState is 2; it resets nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool ResetState()
		{
			return (connectionState == 2);
		}

		/// <summary>
		/// Stores the flag and passes it to the channel's ready state only while connected;
		/// FinishConnect applies the stored value when a connection completes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetAutoReceive(bool value)
		{
			object syncRoot = SyncRoot;
			Monitor.Enter(syncRoot);
			try
			{
				autoReceive = value;
				if (connectionState == 2)
				{
					Protocol.SetIsReady(value);
				}
			}
			finally
			{
				Monitor.Exit(syncRoot);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool CaptureStartTicks()
		{
			return autoReceive;
		}

		/// <summary>
		/// Stores a copy of the delimiter, or an empty one; it reaches the channel at once only
		/// while connected, otherwise through ApplyConnectionOptions.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetInitialPayload(byte[] value)
		{
			object syncRoot = SyncRoot;
			Monitor.Enter(syncRoot);
			try
			{
				delimiter = StringUtil.CopyOrEmpty(value);
				if (connectionState == 2)
				{
					Protocol.SetDelimiter(delimiter);
				}
			}
			finally
			{
				Monitor.Exit(syncRoot);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetInitialPayloadSlice(byte[] value, int offset, int count)
		{
			SetInitialPayload(StringUtil.SafeSubarray(value, offset, count));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public byte[] GetInitialPayload()
		{
			return delimiter;
		}

		/// <summary>
		/// Streams a file and closes it afterwards, with fileBytesSent counting the bytes for
		/// IsPumpDisabled. An IOException thrown while opening the file becomes code 303; read
		/// errors are turned into code 305 inside SendStream.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SendText(string fileName)
		{
			try
			{
				sendingFile = true;
				fileBytesSent = 0;
				SendStream(new FileReadStream(fileName), true);
			}
			catch (System.IO.IOException ioError)
			{
				string message = StringTable.StringLookup.Get(288260) + ProtocolException.MessageOf(ioError);
				throw new ProtocolException(303, message);
			}
		}

		/// <summary>
		/// Streams from a caller's source; the source is closed afterwards only when AutoRead is
		/// set.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SendFromSource(StreamWrapper source)
		{
			sendingFile = false;

			SendStream(source, AutoRead);
		}

		/// <summary>
		/// Copies the source to the connection block by block until ReadBlock returns zero or less,
		/// and closes the source afterwards if closeWhenDone is set. IOExceptions from reading
		/// become code 305.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SendStream(StreamWrapper source, bool closeWhenDone)
		{
			try
			{
				// A non-blocking channel with the base attempts value at zero can't be streamed
				// to; code 702.
				if (!Protocol.Blocking() && base.GetAttempts() == 0)
				{
					throw new ProtocolException(702, StringTable.StringLookup.Get(288306));
				}

				// Same timing-window rule as SetActive3: only the call that finds StartTicks at
				// zero restarts it and clears it afterwards.
				bool resetNeeded = Attempts > 0 && StartTicks == 0;

				if (resetNeeded)
				{
					ResetProtocol();
				}
				try
				{
					// Blocks match the channel's send buffer size, or 65536 bytes when that
					// reports 0.
					byte[] buffer = new byte[GetProtocolLength() != 0 ? GetProtocolLength() : 65536];
					int bytesRead = -1;

					while ((bytesRead = source.ReadBlock(buffer, 0, buffer.Length)) > 0)
					{
						// The lock is held per block, so other threads can use the connection
						// between blocks rather than for the whole stream.
						object syncRoot = SyncRoot;
						Monitor.Enter(syncRoot);
						try
						{
							WriteBlock(buffer, 0, bytesRead, 1);

							if (sendingFile)
							{
								fileBytesSent += bytesRead;
							}
						}
						finally
						{
							Monitor.Exit(syncRoot);
						}
					}
				}
				finally
				{
					if (resetNeeded)
					{
						StartTicks = 0;
						if (Suspended)
						{
							AttachCurrentThread();
						}
					}
				}
			}
			catch (System.IO.IOException ioError)
			{
				throw new ProtocolException(305, StringTable.StringLookup.Get(288430) + ProtocolException.MessageOf(ioError));
			}
			finally
			{
				try
				{
					// Close errors are ignored so they do not replace the outcome of the send.
					if (closeWhenDone && source != null) { source.CloseInner(); }
				}
				catch (System.IO.IOException)
				{
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetDataSource(StreamWrapper stream)
		{
			receiveStream = stream;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void CloseQuietly()
		{
			try
			{
				StartProtocol(false, false);
			}
			catch (ProtocolException)
			{
			}
		}

		/// <summary>
		/// Sends out-of-band without a state check here; null or empty data is ignored.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SendNonEmpty(byte[] data)
		{
			if (data != null && data.Length > 0)
			{
				Protocol.SendOutOfBand(data);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SendData(byte[] data)
		{
			if (data != null && data.Length > 0)
			{
				WriteData(data, 0, data.Length);
			}
		}

		/// <summary>
		/// Writes a range to the connection under SyncRoot, using the same timing-window rule as
		/// SetActive3. Throws 1117 when not connected.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void WriteData(byte[] data, int offset, int count)
		{
			object syncRoot;
			bool resetNeeded;

			// Clearing the flag makes IsPumpDisabled report the channel's pending bytes again.
			sendingFile = false;
			// Null or zero-length input returns before the state check, so an empty write does not
			// fail even when not connected.
			if (data == null || count == 0) return;

			syncRoot = SyncRoot;
			Monitor.Enter(syncRoot);
			try
			{
				if (!(connectionState == 2))
					throw new ProtocolException(1117, StringTable.StringLookup.Get(287214));
				resetNeeded = (Attempts > 0 && StartTicks == 0);
				if (resetNeeded)
					ResetProtocol();
				try
				{
					Protocol.Write(data, offset, count);
				}
				finally
				{
					if (resetNeeded)
					{
						StartTicks = 0;
						if (Suspended)
							AttachCurrentThread();
					}
				}
			}
			finally
			{
				Monitor.Exit(syncRoot);
			}
		}

		/// <summary>
		/// Writes the range in pieces of at most chunkSize bytes, checking before each piece that
		/// the connection is still up. For example, 150000 bytes with a size of 65536 go out as
		/// 65536, 65536 and 18928. The lock is held for the whole loop.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void WriteChunks(byte[] data, int offset, int count, int mode, int chunkSize)
		{
			object syncRoot = SyncRoot;
			int chunkLength;

			Monitor.Enter(syncRoot);
			try
			{
				while (count > 0)
				{
					if (connectionState != 2)
					{
						throw new ProtocolException(1117, StringTable.StringLookup.Get(287214));
					}

					chunkLength = (count <= chunkSize ? count : chunkSize);

					Protocol.WriteSegment(data, offset, chunkLength, mode);

					offset = offset + chunkLength;
					count = count - chunkLength;
				}
			}
			finally
			{
				Monitor.Exit(syncRoot);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void WriteBuffer(byte[] data, int mode)
		{
			WriteChunks(data, 0, data.Length, mode, 65536);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void WriteBlock(byte[] data, int offset, int count, int mode)
		{
			WriteChunks(data, offset, count, mode, 65536);
		}

		/// <summary>
		/// Returns 0 when not connected, the file byte count during a SendText transfer, and
		/// otherwise the channel's pending byte count.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int IsPumpDisabled()
		{
			object syncRoot = SyncRoot;
			Monitor.Enter(syncRoot);
			try
			{
				if (connectionState != 2)
				{
					return 0;
				}
				else if (sendingFile)
				{
					return fileBytesSent;
				}
				else
				{
					return Protocol.GetPendingBytes();
				}
			}
			finally
			{
				Monitor.Exit(syncRoot);
			}
		}

		/// <summary>
		/// Applies the size to the channel at once; ApplyConnectionOptions applies it again when a
		/// connection completes, after the handshake has changed the read size.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetBufferSize(int size)
		{
			object syncRoot = SyncRoot;
			Monitor.Enter(syncRoot);
			try
			{
				bufferSize = size;
				Protocol.SetMaxReadSize(size);
			}
			finally
			{
				Monitor.Exit(syncRoot);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int WaitBriefly()
		{
			return bufferSize;
		}

		/// <summary>
		/// Returns the channel's paused flag; base.WaitRemaining, used elsewhere, is the wait
		/// itself.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool WaitRemaining()
		{
			return Protocol.IsPaused();
		}

		/// <summary>
		/// This setter and the ones below it take SyncRoot and pass one socket option to the
		/// channel; the matching getters read it without the lock.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetSecure(bool value)
		{
			object syncRoot = SyncRoot;
			Monitor.Enter(syncRoot);
			try
			{
				Protocol.SetPaused(value);
			}
			finally
			{
				Monitor.Exit(syncRoot);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetProtocolOption(bool value)
		{
			object syncRoot = SyncRoot;
			Monitor.Enter(syncRoot);
			try
			{
				Protocol.LingerEnabled(value);
			}
			finally
			{
				Monitor.Exit(syncRoot);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool OpenFile()
		{
			return Protocol.Linger();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetProtocolLimit(int value)
		{
			object syncRoot = SyncRoot;
			Monitor.Enter(syncRoot);
			try
			{
				Protocol.LingerTime(value);
			}
			finally
			{
				Monitor.Exit(syncRoot);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int CloseFile()
		{
			return Protocol.LingerTime();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetProtocolEnabled(bool value)
		{
			object syncRoot = SyncRoot;
			Monitor.Enter(syncRoot);
			try
			{
				Protocol.ExclusiveAddress(value);
			}
			finally
			{
				Monitor.Exit(syncRoot);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetProtocolAuth(bool value)
		{
			object syncRoot = SyncRoot;
			Monitor.Enter(syncRoot);
			try
			{
				Protocol.Debug(value);
			}
			finally
			{
				Monitor.Exit(syncRoot);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetProtocolAuth()
		{
			return Protocol.Debug();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetProtocolSecure(bool value)
		{
			object syncRoot = SyncRoot;
			Monitor.Enter(syncRoot);
			try
			{
				Protocol.KeepAlive(value);
			}
			finally
			{
				Monitor.Exit(syncRoot);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetProtocolSecure()
		{
			return Protocol.KeepAlive();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetProtocolTimeout(int value)
		{
			object syncRoot = SyncRoot;
			Monitor.Enter(syncRoot);
			try
			{
				Protocol.KeepAliveTime(value);
			}
			finally
			{
				Monitor.Exit(syncRoot);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetProtocolTimeout()
		{
			return Protocol.KeepAliveTime();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetProtocolRetry(int value)
		{
			object syncRoot = SyncRoot;
			Monitor.Enter(syncRoot);
			try
			{
				Protocol.KeepAliveInterval(value);
			}
			finally
			{
				Monitor.Exit(syncRoot);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetProtocolRetry()
		{
			return Protocol.KeepAliveInterval();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetProtocolBuffer(int value)
		{
			object syncRoot = SyncRoot;
			Monitor.Enter(syncRoot);
			try
			{
				Protocol.ReceiveBufferSize(value);
			}
			finally
			{
				Monitor.Exit(syncRoot);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetProtocolBuffer()
		{
			return Protocol.ReceiveBufferSize();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetProtocolLength(int value)
		{
			object syncRoot = SyncRoot;
			Monitor.Enter(syncRoot);
			try
			{
				Protocol.SendBufferSize(value);
			}
			finally
			{
				Monitor.Exit(syncRoot);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetProtocolLength()
		{
			return Protocol.SendBufferSize();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetProtocolPosition(long value)
		{
			object syncRoot = SyncRoot;
			Monitor.Enter(syncRoot);
			try
			{
				Protocol.SetMaxBytesPerSecond(value);
			}
			finally
			{
				Monitor.Exit(syncRoot);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal long GetProtocolPosition()
		{
			return Protocol.GetMaxBytesPerSecond();
		}

		/// <summary>
		/// A positive value also puts the channel into blocking mode, and zero or less takes it
		/// out.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void SetAttempts(int value)
		{
			base.SetAttempts(value);
			Protocol.Blocking(value > 0);
		}

		/// <summary>
		/// Sends the plain tunnel request: a request line naming proxyHost and proxyPort, an
		/// optional authorization header, the payload, and a final line break that ends the
		/// headers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SendHttpConnectRequest()
		{
			string request = StringTable.StringLookup.Get(288484) + proxyHost + StringTable.StringLookup.Get(1324) + proxyPort + StringTable.StringLookup.Get(6374) + httpVersion + IEngineAccess.LineBreak;
			string authorization = Settings.GetAuthorization();

			// The authorization header is added only when Settings holds a nonempty value.
			if (authorization.Length > 0)
			{
				request = request + StringTable.StringLookup.Get(288504) + authorization + IEngineAccess.LineBreak;
			}

			Protocol.Send(StringUtil.EncodeDefault(request.ToString()));

			if (payload.Length > 0)
			{
				Protocol.Send(payload);
			}

			Protocol.Send(IEngineAccess.CrLfBytes);
		}

		/// <summary>
		/// Parses the plain tunnel reply. The first complete line becomes statusLine, and fragments
		/// before it are collected in responseBuffer. Header lines after it are ignored until the
		/// blank line.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ProcessHttpTunnelResponse(byte[] data, bool lineComplete)
		{
			if (statusLine == null)
			{
				if (lineComplete)
				{
					responseBuffer.AppendRange(data, 0, data.Length);

					int length = responseBuffer.Length();

					// A trailing carriage return (13) is removed from the status line.
					if (responseBuffer.ByteAt(length - 1) == 13)
					{
						length = length - 1;
					}

					statusLine = responseBuffer.Slice(0, length);
				}
				else
				{
					responseBuffer.SetOrAppend(data);
				}
			}
			else if (lineComplete && (data.Length == 0 || data[0] == 13))
			{
				try
				{
					// In a status line such as an eight-character version, a space and "200 OK",
					// index 9 holds the first digit of the code; only a 2 there completes the
					// connection.
					if (statusLine[9] == '2')
					{
						CompleteHandshake();
					}
					else
					{
						throw new ProtocolException(118, StringTable.StringLookup.Get(288562) + StringUtil.DecodeDefault(statusLine) + StringTable.StringLookup.Get(2440));
					}
				}
				catch (Exception)
				{
					// Any exception lands here, including an index error from a status line
					// shorter than ten bytes or a failure in CompleteHandshake, and is reported as
					// the same 118 error naming the status line.
					throw new ProtocolException(118, StringTable.StringLookup.Get(288562) + StringUtil.DecodeDefault(statusLine) + StringTable.StringLookup.Get(2440));
				}
			}
		}

		/// <summary>
		/// Firewall type 4 uses one scheme name and every other type uses another; the name goes
		/// into the request header and is also used to strip the challenge prefix.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetAuthScheme()
		{
			if (Settings.GetFirewallType() != 4)
			{
				return StringTable.StringLookup.Get(288598);
			}
			else
			{
				return StringTable.StringLookup.Get(288620);
			}
		}

		/// <summary>
		/// Builds the credential token for the authenticated tunnel. The base64 challenge text is
		/// turned into bytes, passed to the crypto session with the user, Domain, password and
		/// host, and the token is turned back into text with line breaks removed so it fits on one
		/// header line. Any exception becomes code 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal string EncryptCredentials(string scheme, string user, string password, string host, string challenge)
		{
			if (cryptoSession == null)
			{
				cryptoSession = new CryptoSession(false, UseEncryption);
			}

			try
			{
				byte[] challengeBytes, token;
				string text;

				challengeBytes = StringUtil.DecodeBase64Bytes(StringUtil.EncodePlatform(challenge));
				token = cryptoSession.CreateAuthToken(scheme, user, Domain, password, host, challengeBytes);
				// A null token gives an empty string instead of an error.
				if (token == null)
					return "";
				text = StringUtil.DecodePlatformBytes(StringUtil.DecodeBytes(token));
				return text.Replace(IEngineAccess.LineBreak, IEngineAccess.EmptyText);
			}
			catch (Exception ex)
			{
				throw new ProtocolException(0, ProtocolException.MessageOf(ex));
			}
		}

		/// <summary>
		/// Decodes the base64 text into bytes and decrypts them with the session; without a session
		/// it returns an empty string. Any exception becomes code 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal string DecryptString(string encoded, int index, bool[] flags)
		{
			if (cryptoSession == null)
			{
				return "";
			}

			try
			{
				byte[] data = StringUtil.DecodeBase64Bytes(StringUtil.EncodePlatform(encoded));
				byte[] decrypted = cryptoSession.DecryptData(data, index, flags);
				return StringUtil.DecodePlatformBytes(StringUtil.DecodeBytes(decrypted));
			}
			catch (Exception ex)
			{
				throw new ProtocolException(0, ProtocolException.MessageOf(ex));
			}
		}

		/// <summary>
		/// Transforms bytes with the session and returns the text with line breaks removed; without
		/// a session it returns an empty string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal string DecryptBytes(byte[] data, int offset, bool flag)
		{
			if (cryptoSession == null)
			{
				return "";
			}

			try
			{
				byte[] result = cryptoSession.TransformData(data, offset, flag);
				string text = StringUtil.DecodePlatformBytes(StringUtil.DecodeBytes(result));
				return text.Replace(IEngineAccess.LineBreak, IEngineAccess.EmptyText);
			}
			catch (Exception ex)
			{
				throw new ProtocolException(0, ProtocolException.MessageOf(ex));
			}
		}

		/// <summary>
		/// Passes the token through DecryptString, then frames the command for DecryptBytes. For
		/// example, a command of "ab" gives a six-byte frame of 1, 0, 0, 0 followed by the two
		/// command bytes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal string BuildCommand(string token, string command)
		{
			bool[] flags;
			byte[] commandBytes, frame;

			if (cryptoSession == null)
			{
				return "";
			}

			flags = new bool[1];

			DecryptString(token, 0, flags);
			commandBytes = StringUtil.EncodeDefault(command);
			frame = new byte[4 + commandBytes.Length];
			frame[0] = 1;

			Utilities.CopyArray(commandBytes, 0, frame, 4, commandBytes.Length);

			return DecryptBytes(frame, 0, true);
		}

		/// <summary>
		/// Sends the first authenticated tunnel request, with credentials built from an empty
		/// challenge, followed by the payload, and then waits at step 1 for the challenge.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SendAuthenticatedConnectRequest()
		{
			string credentials = EncryptCredentials(GetAuthScheme(), Settings.GetUser(), Settings.GetPassword(), GetProxyHost(), "");
			string request = StringTable.StringLookup.Get(288484) + proxyHost + StringTable.StringLookup.Get(1324) + proxyPort + StringTable.StringLookup.Get(6374) + httpVersion + IEngineAccess.LineBreak
				+ StringTable.StringLookup.Get(288632) + GetAuthScheme() + StringTable.StringLookup.Get(6374) + credentials + IEngineAccess.LineBreak + StringTable.StringLookup.Get(288678) + IEngineAccess.LineBreak + IEngineAccess.LineBreak;

			Protocol.Send(StringUtil.EncodeDefault(request.ToString()));

			if (payload.Length > 0)
			{
				Protocol.Send(payload);
			}

			handshakeStep = 1;
		}

		/// <summary>
		/// Parses the authenticated tunnel reply one complete line at a time: step 1 reads the
		/// challenge status, 2 reads its headers, 3 and 6 skip its body, 4 reads the final status
		/// and 5 skips the final headers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ProcessAuthenticatedTunnelResponse(byte[] data, bool lineComplete)
		{
			lineBuffer.SetOrAppend(data);

			// Partial lines only accumulate; nothing is parsed until the line is complete.
			if (!lineComplete) { return; }

			string line = "";
			int firstSpace = 0;
			int secondSpace = 0;
			string statusCode = "";
			string statusText = "";

			switch (handshakeStep)
			{
				case 1:
					line = lineBuffer.DecodeWithEncoding();
					firstSpace = line.IndexOf(StringTable.StringLookup.Get(6374));
					secondSpace = line.IndexOf(StringTable.StringLookup.Get(6374), firstSpace + 1);
					// The code is the text between the first two spaces; for example, "X 407 Auth"
					// gives 407 and the status text "Auth".
					statusCode = StringUtil.SubstringRange(line, firstSpace + 1, secondSpace);
					statusText = StringUtil.SubstringFrom(line, secondSpace + 1);
					int code = int.Parse(statusCode);
					// Only a 401 or 407 challenge lets the handshake go on; any other code, a 200
					// included, closes the connection and fails with 118.
					bool isChallenge = (code == 401 || code == 407);

					if (!isChallenge)
					{
						StartProtocol(false, false);
						FireError(118, line);
						string challengeMessage = StringTable.StringLookup.Get(288738) + code + StringTable.StringLookup.Get(6374) + statusText;
						throw new ProtocolException(118, challengeMessage);
					}

					lineBuffer.Reset();
					handshakeStep = 2;
					break;
				case 2:
					line = lineBuffer.DecodeWithEncoding();
					// One header name sets the body length from its decimal value; another
					// supplies the challenge text after the scheme name; a third, with a matching
					// value, switches body reading to chunked.
					string headerName = HeaderFieldList.ExtractScheme(line);
					string headerValue = HeaderFieldList.ExtractAuthority(line);
					if (StringUtil.EqualsIgnoreCase(headerName, StringTable.StringLookup.Get(288774)))
					{
						contentLength = int.Parse(headerValue);
						contentRead = 0;
					}
					else if (StringUtil.EqualsIgnoreCase(headerName, StringTable.StringLookup.Get(288806)))
					{
						string scheme = GetAuthScheme();

						// The scheme name and one separator character are skipped; for example,
						// with a four-character scheme, "Xxxx abc" leaves "abc".
						if (headerValue.Length > scheme.Length + 1)
						{
							responseBuffer.SetText(StringUtil.SubstringFrom(headerValue, scheme.Length + 1));
						}
					}
					else if (StringUtil.EqualsIgnoreCase(headerName, StringTable.StringLookup.Get(288846)))
					{
						if (headerValue.Length > 0 && StringUtil.EqualsIgnoreCase(headerValue, StringTable.StringLookup.Get(288884)))
						{
							isChunked = true;
						}
					}

					// An empty line ends the headers and starts body skipping, chunked or not.
					if (lineComplete && data.Length == 0)
					{
						handshakeStep = (isChunked ? 6 : 3);
					}

					lineBuffer.Reset();

					break;
				case 3:
					// Each complete body line counts its bytes plus two for the line terminator.
					// For example, with a length of 20, lines of 10 and 6 bytes bring the count to
					// 12 and then 20, which ends the body.
					contentRead = contentRead + (data.Length + 2);
					lineBuffer.Reset();

					if (contentRead >= contentLength)
					{
						// A nonzero chunk returns to step 6 for the next chunk size; a zero chunk
						// or a plain body leads to the second request.
						if (isChunked && contentLength > 0)
						{
							handshakeStep = 6;
							return;
						}

						// The second request answers the challenge stored in responseBuffer; the
						// counters are reset for the final reply.
						string credentials = EncryptCredentials(GetAuthScheme(), Settings.GetUser(), Settings.GetPassword(), GetProxyHost(), responseBuffer.DecodeWithEncoding());

						string request
							= StringTable.StringLookup.Get(288484) + GetProxyHost() + StringTable.StringLookup.Get(1324) + GetProxyPort() + StringTable.StringLookup.Get(6374) + httpVersion + IEngineAccess.LineBreak
								+ StringTable.StringLookup.Get(288632) + GetAuthScheme() + StringTable.StringLookup.Get(6374) + credentials + IEngineAccess.LineBreak + StringTable.StringLookup.Get(288678) + IEngineAccess.LineBreak + IEngineAccess.LineBreak;

						Protocol.Send(StringUtil.EncodeDefault(request));
						isChunked = false;
						contentLength = 0;
						contentRead = 0;
						handshakeStep = 4;
					}

					break;
				case 4:
					line = lineBuffer.DecodeWithEncoding();
					firstSpace = line.IndexOf(StringTable.StringLookup.Get(6374));
					secondSpace = line.IndexOf(StringTable.StringLookup.Get(6374), firstSpace + 1);
					statusCode = StringUtil.SubstringRange(line, firstSpace + 1, secondSpace);
					statusText = StringUtil.SubstringFrom(line, secondSpace + 1);
					// Only a code beginning with 2 passes; otherwise the connection is closed, an
					// error event fires, and 118 is thrown.
					if (statusCode[0] != '2')
					{
						StartProtocol(false, false);
						FireError(118, responseBuffer.DecodeWithEncoding());
						string rejectMessage = StringTable.StringLookup.Get(288738) + statusCode + StringTable.StringLookup.Get(6374) + statusText;
						throw new ProtocolException(118, rejectMessage);
					}

					lineBuffer.Reset();
					handshakeStep = 5;
					break;
				case 5:
					lineBuffer.Reset();
					// Final headers are skipped until the empty line, which completes the
					// connection.
					if (lineComplete && data.Length == 0)
					{
						CompleteHandshake();
					}
					break;
				case 6:
					if (lineBuffer.Length() > 0)
					{
						// Chunk sizes are hex; for example, "1a" sets a length of 26. Empty lines,
						// such as the terminator after chunk data, are skipped, and a final "0"
						// sets a length of 0, so the next line leads to the second request.
						contentLength = int.Parse(lineBuffer.DecodeWithEncoding(), NumberStyles.HexNumber);
						contentRead = 0;
						handshakeStep = 3;
					}

					lineBuffer.Reset();
					break;
			}
		}

		/// <summary>
		/// Sends a SOCKS4 connect request, which needs a numeric IPv4 destination.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SendSocks4Request()
		{
			byte[] address = EncodeSocksAddress(proxyHost);
			// A non-numeric host is resolved, and proxyHost is replaced by the resolved address
			// text; a failure is thrown as 118, which SendSocks4ARequest takes as its cue to send
			// the host name instead.
			if (address[0] != 1)
			{
				try
				{
					proxyHost = NetworkHelpers.ResolveAddressString(proxyHost, IsSuspended());
					address = EncodeSocksAddress(proxyHost);
				}
				catch (Exception)
				{
					throw new ProtocolException(118, StringTable.StringLookup.Get(288902));
				}
			}
			byte[] user = StringUtil.EncodeDefault(Settings.GetUser());
			// Layout: version 4, command 1, port high and low byte, four address bytes, user id
			// bytes and a zero terminator. For example, the user "ab" gives 11 bytes.
			byte[] request = new byte[user.Length + 9];
			request[0] = 4;
			request[1] = 1;
			request[2] = (byte)(proxyPort >> 8);
			request[3] = (byte)(proxyPort & 255);
			Utilities.CopyArray(address, 1, request, 4, 4);
			Utilities.CopyArray(user, 0, request, 8, user.Length);
			request[request.Length - 1] = 0;
			Protocol.Send(request);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ProcessSocks4Response(byte[] data, bool lineComplete)
		{
			// The eight-byte reply grants the request when byte 1 is 90.
			if (data[1] == 90)
			{
				CompleteHandshake();
				return;
			}

			string reply;

			try
			{
				// The message index is the code minus 90. Codes outside 91 to 93 make the lookup
				// throw, and a fallback text is used instead.
				reply = data[1] + StringTable.StringLookup.Get(12724) + socks4ReplyMessages[data[1] - 90];
			}
			catch (Exception)
			{
				reply = data[1] + StringTable.StringLookup.Get(289018);
			}

			throw new ProtocolException(118, StringTable.StringLookup.Get(288562) + reply + StringTable.StringLookup.Get(2440));
		}

		/// <summary>
		/// Tries a plain SOCKS4 request first. Only a 118 failure, raised when the host can't be
		/// resolved, leads to a request that carries the host name itself.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SendSocks4ARequest()
		{
			try
			{
				SendSocks4Request();
			}
			catch (ProtocolException error)
			{
				if (error.GetErrorCode() == 118)
				{
					byte[] user = StringUtil.EncodeDefault(Settings.GetUser());
					byte[] address = EncodeSocksAddress(proxyHost);
					int addressLength = address.Length;

					byte[] request = new byte[8 + user.Length + 1 + (addressLength - 2) + 1];
					request[0] = 4;
					request[1] = 1;
					request[2] = (byte)(proxyPort >> 8);
					request[3] = (byte)(proxyPort & 255);
					request[4] = request[5] = request[6] = 0;
					request[7] = 1;
					Utilities.CopyArray(user, 0, request, 8, user.Length);
					request[8 + user.Length] = 0;
					Utilities.CopyArray(address, 2, request, 9 + user.Length, addressLength - 2);

					request[request.Length - 1] = 0;
					Protocol.Send(request);
				}
				else
				{
					throw error;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SendSocks5Greeting()
		{
			// Version 5 with two methods offered: 0 for no authentication and 2 for user name and
			// password.
			byte[] request = new byte[4];
			request[0] = 5;
			request[1] = 2;
			request[2] = 0;
			request[3] = 2;
			Protocol.Send(request);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SendSocks5Credentials()
		{
			// Layout: version 1, user length, user bytes, password length, password bytes; each
			// length is stored in a single byte.
			byte[] user = StringUtil.EncodeDefault(Settings.GetUser());
			byte[] password = StringUtil.EncodeDefault(Settings.GetPassword());
			byte[] request = new byte[3 + user.Length + password.Length];
			request[0] = 1;
			request[1] = (byte)user.Length;
			Utilities.CopyArray(user, 0, request, 2, user.Length);
			request[2 + user.Length] = (byte)password.Length;
			Utilities.CopyArray(password, 0, request, 3 + user.Length, password.Length);
			Protocol.Send(request);
		}

		/// <summary>
		/// Encodes a host in SOCKS address form: type 1 followed by four bytes when the host splits
		/// into at most four numeric parts, otherwise type 3 followed by a length byte and the host
		/// bytes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private byte[] EncodeSocksAddress(string host)
		{
			TokenReader parts = new TokenReader(host, StringTable.StringLookup.Get(2440));
			byte[] address = new byte[5];
			address[0] = 1;
			int index = 1;

			while (parts.HasNext())
			{
				try
				{
					if (index > 4)
					{
						// More than four parts, or a non-numeric part, marks the host as a name.
						index = 6;
						break;
					}
					else
					{
						address[index++] = (byte)int.Parse(parts.NextToken());
					}
				}
				catch (System.FormatException)
				{
					index = 6;
				}
			}

			// For example, the host "proxy" becomes 3, 5 and then its five bytes, seven bytes in
			// all.
			if (index == 1 || index == 6)
			{
				byte length = (byte)host.Length;
				address = new byte[length + 2];
				address[0] = 3;
				address[1] = length;
				Utilities.CopyArray(StringUtil.EncodeDefault(host), 0, address, 2, length);
			}

			return address;
		}

		/// <summary>
		/// Sends the SOCKS5 command after authentication: a bind request in bind mode, otherwise a
		/// connect request to proxyHost and proxyPort.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SendSocks5Command()
		{
			// A null boundAddress means the reply address is discarded unless
			// ProcessSocks5ReplyHeader sets it in bind mode.
			boundAddress = null;
			// Five bytes cover version, reply, reserved, address type and the first address byte,
			// which ProcessSocks5ReplyHeader needs in order to size the rest.
			Protocol.SetMaxReadSize(5);

			if (bindMode)
			{
				// Bind mode clears the destination and remote fields; an empty RemoteHost marks
				// the first bind reply in ProcessSocks5ReplyAddress.
				RemoteHost = IEngineAccess.EmptyText;
				RemotePort = 0;
				proxyHost = IEngineAccess.EmptyText;
				proxyPort = 0;
				SendSocks5BindRequest();
			}
			else
			{
				SendSocks5ConnectRequest();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SendSocks5ConnectRequest()
		{
			// Layout: version 5, command 1, reserved 0, encoded address, port high and low byte.
			// For example, an IPv4 destination gives 5 + 5 = 10 bytes.
			byte[] address = EncodeSocksAddress(proxyHost);
			int addressLength = address.Length;
			byte[] request = new byte[addressLength + 5];
			request[0] = 5;
			request[1] = 1;
			request[2] = 0;
			Utilities.CopyArray(address, 0, request, 3, addressLength);
			request[3 + addressLength] = (byte)(proxyPort >> 8);
			request[4 + addressLength] = (byte)(proxyPort & 255);
			Protocol.Send(request);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SendSocks5BindRequest()
		{
			// Same layout with command 2, the address encoded from an empty host, and port 0.
			byte[] address = EncodeSocksAddress(IEngineAccess.EmptyText);
			int addressLength = address.Length;
			byte[] request = new byte[addressLength + 5];
			request[0] = 5;
			request[1] = 2;
			request[2] = 0;
			Utilities.CopyArray(address, 0, request, 3, addressLength);
			request[3 + addressLength] = request[4 + addressLength] = 0;
			Protocol.Send(request);
		}

		/// <summary>
		/// Uses the address type and its first byte to set how many bytes remain. Type 1 needs 3
		/// more octets and 2 port bytes (5); type 3 needs the name length plus 2; type 4 needs 15
		/// more bytes and 2 port bytes (17). Other types fail with 118.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ProcessSocks5ReplyHeader(byte addressType, byte firstByte)
		{
			int remaining;
			string address;

			switch (addressType)
			{
				case 1:
					address = (firstByte & 255) + StringTable.StringLookup.Get(2440);
					remaining = 5;
					break;
				case 3:
					address = IEngineAccess.EmptyText;
					remaining = (byte)(firstByte + 2);
					break;
				case 4:
					address = StringUtil.ToHexByteString(firstByte) + StringTable.StringLookup.Get(1324);
					remaining = 17;
					break;
				default:
					throw new ProtocolException(118, StringTable.StringLookup.Get(288562) + StringUtil.ToHexString(statusLine) + StringTable.StringLookup.Get(2440));
			}

			if (bindMode)
			{
				// The partial address is kept only in bind mode; its trailing separator later
				// tells ProcessSocks5ReplyAddress which form to finish.
				boundAddress = address;
			}
			handshakeStep = 4;
			Protocol.SetMaxReadSize(remaining);
		}

		/// <summary>
		/// Finishes a SOCKS5 reply. Without a kept address the connection completes at once; in
		/// bind mode the address and port are decoded.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ProcessSocks5ReplyAddress(byte[] data)
		{
			if (boundAddress == null)
			{
				CompleteHandshake();
			}
			else
			{
				int port = 0, index = 0;

				try
				{
					if (boundAddress.EndsWith(StringTable.StringLookup.Get(2440)))
					{
						// IPv4: the three remaining octets are added and the port sits at bytes 3
						// and 4.
						index = 3;
						boundAddress = boundAddress + (data[0] & 255) + StringTable.StringLookup.Get(2440) + (data[1] & 255) + StringTable.StringLookup.Get(2440) + (data[2] & 255);
					}
					else
					{
						if (boundAddress.Length == 0)
						{
							// Name: every byte but the last two is the name; for example, 11 bytes
							// give a 9-byte name and the port at bytes 9 and 10.
							index = data.Length - 2;
							boundAddress = StringUtil.DecodePlatformText(data, 0, index);
						}
						else
						{
							// IPv6: 15 more bytes as hex with separators between them, and the
							// port at bytes 15 and 16.
							for (index = 0; index < 15; index++)
							{
								boundAddress = boundAddress + StringUtil.ToHexByteString(data[index]);
								if (index < 14)
								{
									boundAddress = boundAddress + StringTable.StringLookup.Get(1324);
								}
							}
						}
					}

					port = (data[index] & 255) << 8 | (data[index + 1] & 255);
				}
				catch (Exception)
				{
					throw new ProtocolException(118, StringTable.StringLookup.Get(288562) + StringUtil.ToHexString(statusLine) + StringTable.StringLookup.Get(2440));
				}
				// The first bind reply reports the address the proxy listens on, kept in
				// RemoteHost and RemotePort, and returns to step 3 for a second reply; that
				// reply's peer address goes to proxyHost and proxyPort and completes the
				// connection.
				if (RemoteHost.Length == 0)
				{
					RemoteHost = boundAddress;
					RemotePort = port;
					handshakeStep = 3;
				}
				else
				{
					proxyHost = boundAddress;
					proxyPort = port;
					CompleteHandshake();
				}
				boundAddress = null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ProcessSocks5Response(byte[] data, bool lineComplete)
		{
			string reply;

			// Steps: 1 is the method choice, 2 the authentication result, 3 the reply header and 4
			// the reply address.
			switch (handshakeStep)
			{
				case 1:
					// Method 2 means the proxy wants a user name and password, method 0 means
					// none, and 255 means no offered method was accepted.
					if (data[1] == 2)
					{
						handshakeStep = 2;
						SendSocks5Credentials();
					}
					else if (data[1] == 0)
					{
						handshakeStep = 3;
						SendSocks5Command();
					}
					else if (data[1] == 255)
					{
						handshakeStep = 0;
						throw new ProtocolException(118, StringTable.StringLookup.Get(289048));
					}
					else
					{
						throw new ProtocolException(118, StringTable.StringLookup.Get(289048));
					}
					break;
				case 2:
					if (data[1] == 0)
					{
						handshakeStep = 3;
						SendSocks5Command();
					}
					else
					{
						throw new ProtocolException(118, StringTable.StringLookup.Get(289174) + Settings.GetUser() + StringTable.StringLookup.Get(289220));
					}
					break;
				case 3:
					if (data[1] == 0)
					{
						// Success passes the address type (byte 3) and the first address byte
						// (byte 4) on to size the rest of the reply.
						ProcessSocks5ReplyHeader(data[3], data[4]);
						return;
					}

					try
					{
						// Reply codes 1 to 8 have text; any other code makes the lookup throw, and
						// a fallback text is used.
						reply = data[1] + StringTable.StringLookup.Get(12724) + socks5ReplyMessages[data[1]];
					}
					catch (Exception)
					{
						reply = data[1] + StringTable.StringLookup.Get(289252);
					}
					throw new ProtocolException(118, StringTable.StringLookup.Get(289280) + reply + StringTable.StringLookup.Get(2440));
				case 4:
					ProcessSocks5ReplyAddress(data);
					break;
			}
		}

		/// <summary>
		/// Restores the delimiter, read size and flushing mode for normal data, after the handshake
		/// changed them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyConnectionOptions()
		{
			Protocol.SetDelimiter(delimiter);
			Protocol.SetMaxReadSize(bufferSize);
			Protocol.SetFlushing(connectingFlag);
		}

		/// <summary>
		/// Handles the outcome of the socket connect. An error is reported and ends the attempt
		/// through SetResult. Success either completes the connection directly or sends the first
		/// message of the firewall handshake.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void HandleResult(ProtocolException error)
		{
			if (error != null)
			{
				ReportStatus(StringTable.StringLookup.Get(289314), error);
				SetLastError(error);
				SetResult(error);
				return;
			}

			// base.OpenFile is the base class member, not this class's OpenFile, which reports the
			// linger flag.
			base.OpenFile();
			try
			{
				if (Settings == null || Settings.GetFirewallType() == 0)
				{
					CompleteHandshake();
				}
				else
				{
					Protocol.SetFlushing(false);
					int firewallType = Settings.GetFirewallType();

					switch (firewallType)
					{
						// Type 1, the plain tunnel, reads whole lines, so the channel gets the
						// line delimiter.
						case 1:
							Protocol.SetDelimiter(IEngineAccess.LineDelimiter);
							responseBuffer.Reset();
							statusLine = null;
							SendHttpConnectRequest();
							break;
						// Type 2, SOCKS4: raw bytes, with the read size set to the eight-byte
						// reply.
						case 2:
							Protocol.SetDelimiter(IEngineAccess.EmptyBytes);
							Protocol.SetMaxReadSize(8);
							SendSocks4Request();
							break;
						// Type 3, SOCKS5: raw bytes, with the read size set to the two-byte method
						// reply.
						case 3:
							handshakeStep = 1;
							Protocol.SetDelimiter(IEngineAccess.EmptyBytes);
							Protocol.SetMaxReadSize(2);
							SendSocks5Greeting();
							break;
						// Types 4 and 5 share the authenticated tunnel and differ only in the
						// scheme name from GetAuthScheme.
						case 4:
						case 5:
							Protocol.SetFlushing(true);
							responseBuffer.Reset();
							statusLine = null;
							SendAuthenticatedConnectRequest();
							break;
						// Type 6, SOCKS4 with host name fallback, uses the SOCKS4 framing.
						case 6:
							Protocol.SetDelimiter(IEngineAccess.EmptyBytes);
							Protocol.SetMaxReadSize(8);
							SendSocks4ARequest();
							break;
					}
				}
			}
			catch (ProtocolException handshakeError)
			{
				// Handshake failures are recorded and the channel closed. The state is forced to
				// idle only for a waiting connect, so its loop in StartProtocol can end.
				SetLastError(handshakeError);
				if (connectMode == 1)
				{
					connectionState = 0;
				}
				try
				{
					Protocol.Close(false, false);
				}
				catch (ProtocolException)
				{
				}
			}
		}

		/// <summary>
		/// Routes incoming bytes. Once connected, they complete a pending reply line or go to
		/// receiveStream, and always to the DataIn event. Before that, they go to the handshake
		/// parser for the firewall type. Nothing is done once an error is pending.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void ProcessIncoming(byte[] data, bool lineComplete)
		{
			if (PendingError != null) { return; }

			bool isConnected = (connectionState == 2);

			if (isConnected)
			{
				// Only SendAndReadReply sets ReplyText to null, so a complete line here answers
				// its wait.
				if (ReplyText == null)
				{
					lineBuffer.SetOrAppend(data);
					if (lineComplete)
					{
						ReplyText = lineBuffer.DecodeAll();
						lineBuffer.Reset();
						SetAutoReceive(false);
					}
				}
				else
				{
					try
					{
						if (receiveStream != null)
						{
							receiveStream.Write(data);
						}
					}
					catch (Exception writeError)
					{
						// A failed stream write is recorded, not thrown, so the DataIn event still
						// fires.
						SetLastError(writeError);
					}
				}

				NotifyDataIn(data, lineComplete);
			}
			else
			{
				try
				{
					if (Settings == null || Settings.GetFirewallType() == 0)
					{
						// With no firewall, data can arrive before SetResult has moved the state
						// to 2. This waits on SyncRoot in 100 ms steps while the same socket is
						// active and the client is not closing, then handles the data once as
						// connected data.
						object activeSocket = Protocol.GetActiveSocket();

						while (activeSocket == Protocol.GetActiveSocket() && (connectionState != 3))
						{
							NetworkHelpers.WaitMonitor(SyncRoot, 100);

							if (connectionState == 2)
							{
								ProcessIncoming(data, lineComplete);
								break;
							}
						}
					}
					else
					{
						int firewallType = Settings.GetFirewallType();

						switch (firewallType)
						{
							case 1:
								ProcessHttpTunnelResponse(data, lineComplete);
								break;
							case 2:
							case 6:
								ProcessSocks4Response(data, lineComplete);
								break;
							case 3:
								ProcessSocks5Response(data, lineComplete);
								break;
							case 4:
							case 5:
								ProcessAuthenticatedTunnelResponse(data, lineComplete);
								break;
						}
					}
				}
				catch (ProtocolException handshakeError)
				{
					// Same failure handling as in HandleResult.
					SetLastError(handshakeError);
					if (connectMode == 1)
					{
						connectionState = 0;
					}
					try
					{
						Protocol.Close(false, false);
					}
					catch (ProtocolException)
					{
					}
				}
			}
		}

		/// <summary>
		/// Handles the channel closing. A connect still in progress fails with the recorded error,
		/// or a new 32000 error; a connected or closing client goes through FailConnection.
		/// Settings is marked disconnected either way.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void FinishWithError(ProtocolException error)
		{
			if (error != null)
			{
				SetLastError(error);
			}

			base.CloseFile();

			if (connectionState == 1)
			{
				SetResult(PendingError ?? new ProtocolException(32000, StringTable.StringLookup.Get(289368)));
			}
			else if (connectionState != 0)
			{
				FailConnection(PendingError);
			}

			if (Settings != null)
			{
				Settings.SetConnected(false);
			}
		}

		/// <summary>
		/// Errors are passed on only while connected.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void ReportError(ProtocolException error)
		{
			if (connectionState == 2)
			{
				HandleError(error);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void NotifyReadyToSend()
		{
			bool isConnected = (connectionState == 2);

			if (isConnected)
			{
				NotifyReadyToSendEvent();
			}
		}

		/// <summary>
		/// Fires a status event for the firewall step when a firewall was used, then one for the
		/// connection, then completes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CompleteHandshake()
		{
			if (Settings != null && Settings.GetFirewallType() != 0)
			{
				ReportStatus(StringTable.StringLookup.Get(289434), null);
			}

			ReportStatus(StringTable.StringLookup.Get(289496), null);

			FinishConnect();
		}

		/// <summary>
		/// Pauses receiving while normal-data options are applied, marks the connection up,
		/// restores the requested receive setting, and wakes threads waiting on SyncRoot, such as
		/// the loop in ProcessIncoming. A failure ends the attempt and closes the channel.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FinishConnect()
		{
			try
			{
				Protocol.SetIsReady(false);
				ApplyConnectionOptions();
				SetResult(null);
				Protocol.SetIsReady(autoReceive);
				NetworkHelpers.PulseAll(SyncRoot);
			}
			catch (ProtocolException connectError)
			{
				SetLastError(connectError);
				SetResult(connectError);
				try
				{
					Protocol.Close(false, false);
				}
				catch (ProtocolException)
				{
				}
			}
		}

		/// <summary>
		/// Wakes waiters, then keeps the calling thread waiting in 20 ms steps until the queued
		/// actions have run or an error is recorded.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void WaitForDrain()
		{
			NetworkHelpers.PulseAll(SyncRoot);

			while (PendingError == null && !pendingActions.IsIdle())
			{
				WaitMilliseconds(20);
			}
		}

		/// <summary>
		/// Disconnects under the lock, ignoring protocol errors, before reporting the failure
		/// through the base class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Terminate()
		{
			object syncRoot = SyncRoot;
			Monitor.Enter(syncRoot);
			try
			{
				try
				{
					StartProtocol(false, false);
				}
				catch (ProtocolException)
				{
				}
				ReportFailure();
			}
			finally
			{
				Monitor.Exit(syncRoot);
			}
		}

		/// <summary>
		/// When deferral is on and the caller is not the owning thread, queues the event and waits
		/// for it to run; otherwise fires it with the error's code and text, or with code 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ReportStatus(string status, ProtocolException error)
		{
			if (deferStatusEvents && CurrentThread != null && NetworkHelpers.CurrentThread() != CurrentThread)
			{
				pendingActions.QueueNamed(status, error);
				WaitForDrain();
			}
			else if (error != null)
			{
				NotifyConnectionStatus(status, error.GetErrorCode(), error.GetMessageText(), IEngineAccess.EmptyText);
			}
			else
			{
				NotifyConnectionStatus(status, 0, StringTable.StringLookup.Get(2320), IEngineAccess.EmptyText);
			}
		}

		/// <summary>
		/// Off the owning thread, queues the result and waits; on it, sets the state to 2 on
		/// success or 0 on error, updates Settings, and fires Connected. A successful firewall
		/// connection also fires ReadyToSend.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetResult(ProtocolException error)
		{
			if (CurrentThread != null && NetworkHelpers.CurrentThread() != CurrentThread)
			{
				pendingActions.QueueOpen(error);
				WaitForDrain();
			}
			else
			{
				connectionState = (error != null) ? 0 : 2;

				if (Settings != null)
				{
					Settings.SetConnected(connectionState == 2);
				}
				if (error != null)
				{
					NotifyConnected(error.GetErrorCode(), error.GetMessageText());
				}
				else
				{
					NotifyConnected(0, StringTable.StringLookup.Get(2320));
					if (Settings != null && Settings.GetFirewallType() != 0)
					{
						NotifyReadyToSendEvent();
					}
				}
			}
		}

		/// <summary>
		/// Off the owning thread, queues the close and waits; on it, sets the state to idle,
		/// updates Settings, fires a status event and then Disconnected.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void FailConnection(ProtocolException error)
		{
			if (CurrentThread != null && NetworkHelpers.CurrentThread() != CurrentThread)
			{
				pendingActions.QueueClose(error);
				WaitForDrain();
			}
			else
			{
				connectionState = 0;
				if (Settings != null)
				{
					Settings.SetConnected(false);
				}
				ReportStatus(StringTable.StringLookup.Get(289314), error);
				if (error != null)
				{
					NotifyDisconnected(error.GetErrorCode(), error.GetMessageText());
				}
				else
				{
					NotifyDisconnected(0, StringTable.StringLookup.Get(2320));
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void NotifyConnected(int statusCode, string description)
		{
			if (engine != null) { engine.FireConnected(statusCode, description); }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void NotifyConnectionStatus(string connectionEvent, int statusCode, string description, string extra)
		{
			// The extra argument is not passed on to the engine.
			if (engine != null) { engine.FireConnectionStatus(connectionEvent, statusCode, description); }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void NotifyDataIn(byte[] text, bool endOfLine)
		{
			if (engine != null) { engine.FireDataIn(text, endOfLine); }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void OnRawData(int code, byte[] data)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void FireError(int errorCode, string description)
		{
			if (engine != null) { engine.FireError(errorCode, description); }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void NotifyReadyToSendEvent()
		{
			if (engine != null) { engine.FireReadyToSend(); }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void NotifyDisconnected(int statusCode, string description)
		{
			if (engine != null) { engine.FireDisconnected(statusCode, description); }
		}

		/// <summary>
		/// Loads the version text and the SOCKS reply texts once for all instances.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static ProxySocketClient()
		{
			httpVersion = StringTable.StringLookup.Get(289564);
			string[] messages = new string[9];
			messages[0] = IEngineAccess.EmptyText;
			messages[1] = StringTable.StringLookup.Get(289584);
			messages[2] = StringTable.StringLookup.Get(289646);
			messages[3] = StringTable.StringLookup.Get(289718);
			messages[4] = StringTable.StringLookup.Get(289762);
			messages[5] = StringTable.StringLookup.Get(289800);
			messages[6] = StringTable.StringLookup.Get(289842);
			messages[7] = StringTable.StringLookup.Get(289870);
			messages[8] = StringTable.StringLookup.Get(289918);
			socks5ReplyMessages = messages;
			messages = new string[4];
			messages[0] = IEngineAccess.EmptyText;
			messages[1] = StringTable.StringLookup.Get(289976);
			messages[2] = StringTable.StringLookup.Get(290034);
			messages[3] = StringTable.StringLookup.Get(290192);
			socks4ReplyMessages = messages;

			defaultBytes = StringUtil.EncodeDefault(StringTable.StringLookup.Get(8606));
		}
	}

}
