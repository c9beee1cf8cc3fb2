/*
 * Resolves a domain's mail exchanger by sending a DNS MX query over UDP and parsing the reply.
 * DnsResolverBase forwards socket events to an optional IComponentHost and adjusts QoS when the
 * socket opens and closes. DnsResolver finds a name server in its constructor, builds the query
 * packet in SendQuery, and may block there until a reply arrives. Received datagrams go to
 * OnDataReceived, which decodes each record with ReadName. Each result is passed to OnResponse,
 * which releases the waiting sender and raises events on an optional INetComponent. pendingId,
 * messageId and mailExchange are shared between the sending thread and the receive path under
 * SyncRoot.
 */
using System;
namespace FileTransfer
{
	/// <summary>
	/// Wraps UdpSocket so its callbacks reach the owner when the owner implements IComponentHost;
	/// otherwise host stays null and the callbacks do nothing.
	/// </summary>
	internal class DnsResolverBase : UdpSocket 
	{
		private IComponentHost host;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal DnsResolverBase(object owner, object context) : base(context)
		{
			if (owner is IComponentHost)
				this.host = (IComponentHost)owner;
		}
	
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		override protected String GetLocalHostName() 
		{
			String memberName = "";
			
			return memberName;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		override protected void Open() 
		{
			base.Open();
			// The QoS update gets the new socket as its second argument only after base.Open has
			// created it.
			nsoftware.Sys.Internal.Public.NSSystem.UpdateQOS(null, BaseSocket, ref QosHandle, FirewallType, ref CustomFlags);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		override protected void CloseSocket() 
		{
			// Called before base.CloseSocket, while BaseSocket is still set, and with the socket
			// as the first argument.
			nsoftware.Sys.Internal.Public.NSSystem.UpdateQOS(BaseSocket, null, ref QosHandle, FirewallType, ref CustomFlags);
			base.CloseSocket();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override string ProcessCommand(OptionSpec option) 
			{
				// Only the "CNCHost" option is handled here; every other option goes to the base
				// class.
				if (option.MatchesName("CNCHost") == false) 
				{
					return base.ProcessCommand(option);
				}
				else 
				{
					// A non-flag option sets the value from its truthiness; a flag option returns
					// ConfigResult with the current value appended.
					if (option.IsFlag() == false) 
					{
						this.SetConnectToRemote(option.IsTruthy());
						return IEngineAccess.ConfigResult;
					}
					return IEngineAccess.ConfigResult + this.GetConnectToRemote();
				}
			}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void OnDataReceived(byte[] data, string sender, int port) 
		{
			// Data is forwarded only while a socket exists, so datagrams arriving during or after
			// close are dropped.
			if ((host != null) && (!(BaseSocket == null)))
				host.FireDataIn(data, sender, port);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void FireError(int code, string description) 
		{
			if (this.host != null)
				this.host.FireError(code, description);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void OnWritable() 
		{
			if ((host != null) && (!(BaseSocket == null)))
				host.FireReadyToSend();
		}
	
	}


	/// <summary>
	/// Holds the state of one MX lookup at a time: pendingId is non-zero only while SendQuery is
	/// waiting for the reply to that ID.
	/// </summary>
	internal class DnsResolver : DnsResolverBase 
	{
		private String mailExchange;		
		private String lastQuery;
		protected internal int messageId;

		protected internal int pendingId;

		private String errorText;

		private INetComponent events;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DnsResolver(object owner, object context) : base(owner, context) 
		{

			mailExchange = "";
			lastQuery = "";
			messageId = 1;
			pendingId = 0;
			errorText = "";
		
			events = null;
			if (owner is INetComponent) 
			{
				events = (INetComponent)owner;
			}

			try 
			{
				// Sets the remote port to 53, the standard DNS port.
				this.SetTypeOfService(53);
				
				// The && short-circuits: the system lookup runs only when the type cannot be
				// found, and the registry keys are tried only if that lookup also fails.
				if ((System.Type.GetType("nsoftware.Sys.Internal.Public.NSSystem") == null) && (ReadServerFromSystem() == false)) 
				{
					if (ReadServerFromRegistry("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Network\\Network Cards") == false) 
					{
						ReadServerFromRegistry("SYSTEM\\CurrentControlSet\\Services\\Tcpip\\Parameters");
					}
				}
			}
			catch (ProtocolException) 
			{}
				
		}
		
		 
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool ReadServerFromRegistry(String keyPath) 
		{
			Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(keyPath);
			if (key == null)
			{
				return false;
			}
			String servers = (String)key.GetValue("NameServer", "");
			if (servers.Length == 0)
			{
				servers = (String)key.GetValue("DhcpNameServer", "");
			}
			key.Close();
			if (servers.Length > 0) 
			{
				String[] serverList = servers.Split(new char[]{' ', ','});

				this.SetServer(serverList[0]);
				return true;
			}
			else 
			{
				return false;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool ReadServerFromSystem() 
		{
			String server = nsoftware.Sys.Internal.Public.SystemIPHlpAPI.GetDnsServer();
			if (server != null) 
			{
				this.SetServer(server);
				return true;
			}
			else 
			{
				return false;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SendQuery(String domain) 
		{
			
			lock (SyncRoot) 
			{
				// An empty or null domain cancels: results are cleared, pendingId is reset and the
				// socket is deactivated, ignoring errors. ReportFailure uses this path.
				if ((domain == null) || (domain.Length == 0)) 
				{
					mailExchange = "";
					errorText = "";
					pendingId = 0;
					try 
					{
						this.SetActive2(false);
					}
					catch (ProtocolException) 
					{}
				
					return;
				}

				// Only one blocking query may be outstanding; a second caller gets error 530.
				if (pendingId > 0) 
				{
					throw new ProtocolException(530, "Another request is already in progress.");
				}

				// With Attempts at zero pendingId stays 0, so the wait loop below is skipped and
				// SendQuery returns right after sending; the reply still arrives through
				// OnDataReceived.
				if (Attempts > 0)
					pendingId = messageId;
			}

			mailExchange = "";
			errorText = "";
		
			lastQuery = domain;
			byte[] encoded = (StringUtil.EncodeDefault(domain));

			int nameStart = domain.LastIndexOf('@') + 1;
			// Size is the 12-byte header, the name plus one leading length byte and a zero
			// terminator, and 4 bytes of type and class. For "example.com": 13 + 11 + 1 - 0 + 4 =
			// 29.
			byte[] packet = new byte[13 + domain.Length + 1 - nameStart + 4];

			int pos = 0;
			// Header: ID in big-endian, flags 0x0100 (recursion desired), one question, and zero
			// answer, authority and additional records.
			packet[pos++] = (byte) (messageId >> 8);
			packet[pos++] = (byte) (messageId & (int) 0xff);
			packet[pos++] = 0x01;
			packet[pos++] = 0x00;
			packet[pos++] = 0x00;
			packet[pos++] = 0x01;
			packet[pos++] = 0x00;
			packet[pos++] = 0x00;
			packet[pos++] = 0x00;
			packet[pos++] = 0x00;
			packet[pos++] = 0x00;
			packet[pos++] = 0x00;

			int labelStart = nameStart;
			int dot;
			int labelLength;
			// Writes each dot-separated piece as a length byte followed by its bytes;
			// "example.com" becomes 7 "example" 3 "com".
			do {
				dot = domain.IndexOf('.',labelStart);

				labelLength = (dot == -1) ? 
							(domain.Length - labelStart) : 
							(dot - labelStart);

				packet[pos++] = (byte) (labelLength);
				Utilities.CopyArray(encoded, labelStart, packet, pos, labelLength);
				pos += labelLength;

				labelStart = dot;
				labelStart++;
			} while (dot != -1);

			// Zero terminates the name, then QTYPE 15 (MX) and QCLASS 1 (IN).
			packet[pos++] = 0x00;
			packet[pos++] = 0x00;
			packet[pos++] = (byte) 15;
			packet[pos++] = 0x00;
			packet[pos++] = 0x01;

			// The ID advances and stays within 1..32767, the range SetMessageId accepts; 32767
			// becomes 32768, masks to 0 and is bumped to 1.
			messageId++;
			messageId &= 0x7fff;
			if (messageId == 0)
				messageId++;

			try 
			{
				long startTime = Utilities.GetUnixTimeMilliseconds();

				if (!((UdpSocket)this).IsActive()) 
				{
					this.SetActive2(true);
				}
				this.Send(packet);

				lock (SyncRoot) 
				{
					while (((UdpSocket)this).IsActive() && (pendingId != 0)) 
					{

						// The time budget is Attempts multiplied by PollInterval, counted in
						// milliseconds from just before the send; OnResponse sets pendingId to 0
						// and pulses SyncRoot to end the wait.
						int remaining = (int) (startTime + Attempts * PollInterval - Utilities.GetUnixTimeMilliseconds());
						if (remaining <= 0) 
						{
							throw new ProtocolException(201, "Time out.");
						}
						
						this.WaitMilliseconds(remaining);
					}
				}
			}
			finally 
			{
				// Always clears pendingId, even after a timeout or send failure, so the next
				// SendQuery is not refused with 530.
				lock (SyncRoot) 
				{
					pendingId = 0;
				}
			}
		}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal override void ReportFailure() 
		{
			this.SendQuery(null);
		}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int GetTypeOfService() 
		{
			int retVal = this.GetRemotePort();
			return retVal;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetTypeOfService(int value) 
		{
			this.SetRemotePort(value);
		}
			
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public String IsActive() 
		{
			String retVal = this.GetRemoteHostName();
			return retVal;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetServer(String value) 
		{
			this.SetRemoteHostName(value);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool SelectAddress() 
		{
			// True when no blocking query is waiting.
			bool retVal = (pendingId == 0);
			return retVal;
		}
			
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public String IsBindingAllowed() 
		{
			String retVal = mailExchange;
			return retVal;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int CaptureStartTicks() 
		{
			lock (SyncRoot) 
			{
				int retVal  = messageId;
				return retVal;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetMessageId(int value) 
		{
			lock (SyncRoot) 
			{
				if ((value < 1) || (value > 32767)) 
				{
					throw new ProtocolException(202, "The value of MessageId is outside of the valid range.");
				}
				messageId = value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public String GetAddressFamily() 
		{
			String retVal = errorText;
			return retVal;
		}

		/// <summary>
		/// Appends a possibly compressed DNS name to name and returns the offset just past it in
		/// the message. For malformed data it returns data.Length, which stops the callers' bounds
		/// checks.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal int ReadName(byte[] data, int offset, TextBuffer name) 
		{
			if (offset >= data.Length) 
			{
				return data.Length;
			}

			int pointerEnd = 0;
			int pointerLimit = data.Length;

			while ((offset < data.Length) && (data[offset] != 0)) 
			{
				// Any of the top two bits set marks a two-byte compression pointer whose low 14
				// bits give an earlier offset.
				if ((data[offset] & 0xc0) > 0) 
				{
					if (offset + 1 >= data.Length) 
					{
						return data.Length;
					}
					// Only the first pointer decides the return value: the name ends two bytes
					// after it in the record, however far the pointer chain jumps.
					if (pointerEnd == 0) 
					{
						pointerEnd = offset + 2;
					}
					int target = (StringUtil.ReadBigEndianInt(data, offset, 2) & 0x3fff);
					// Each jump must move strictly backward and below the previous target, so a
					// chain of pointers cannot loop.
					if ((target >= offset) || (target >= pointerLimit)) 
					{
						return data.Length;
					}
					pointerLimit = target;
					offset = target;
				} 
				else 
				{
					if (offset + 1 + data[offset] > data.Length) 
					{
						return data.Length;
					}
					if (name.GetLength() > 0) 
					{
						name.Append('.');
					}
					name.Append(StringUtil.DecodePlatformText(data, offset + 1, data[offset]));
					offset = (offset + (data[offset] + 1));
				}
			}

			if (offset >= data.Length) 
			{
				return data.Length;
			}

			// A plain name at offset 12 encoding "example.com" returns 25, the byte after its zero
			// terminator.
			return ((pointerEnd > 0) ? pointerEnd : (offset + 1));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void OnDataReceived(byte[] b, String d, int e) 
		{
			// Anything shorter than a 12-byte DNS header is ignored.
			if (b.Length < 12) 
			{
				return;
			}

			int id = StringUtil.ReadBigEndianInt(b, 0, 2);
			// RCODE is the low four bits of the fourth header byte; a non-zero value is reported
			// with a mapped text and the query name, then parsing stops.
			int rcode = (b[3] & 15);

			int ds = 12;
			TextBuffer sb = new TextBuffer();

			bool auth = false;
			
			if (rcode != 0) 
			{
				switch (rcode) 
				{
					case 1: 
						errorText = IEngineAccess.FormatErrorText;
						break;
					case 2:
						errorText = IEngineAccess.ServerFailureText;
						break;
					case 3:
						errorText = IEngineAccess.NameErrorText;
						break;
					case 4:
						errorText = IEngineAccess.NotImplementedText;
						break;
					case 5:
						errorText = IEngineAccess.RefusedText;
						break;
					default:
						errorText = IEngineAccess.UnknownErrorText;
						break;
				}
				
				ReadName(b, ds, sb);

				this.OnResponse(id, sb.ToText(), "", 0, 0, rcode, errorText, auth);
				return;
			}

			int qucnt = StringUtil.ReadBigEndianInt(b, 4, 2);
			int ansrrcnt = StringUtil.ReadBigEndianInt(b, 6, 2);
			int nsrrcnt = StringUtil.ReadBigEndianInt(b, 8, 2);
			int addrrcnt = StringUtil.ReadBigEndianInt(b, 10, 2);

			// A reply without answers is reported with status 100 and NoAnswerText.
			if (ansrrcnt == 0) 
			{
				errorText = IEngineAccess.NoAnswerText;
				this.OnResponse(id, sb.ToText(), "", 0, 0, 100, errorText, auth);
				return;
			}

			// Skips each question's name and its 4 bytes of type and class to reach the answers.
			for (int i = 0; i < qucnt; i++) 
				ds = ReadName(b, ds, sb) + 4;

			lock (SyncRoot) 
			{
			string cname = "";
			// Despite its name, this holds the lowest MX preference seen so far, starting above
			// any realistic value.
			int mincnamettl = 65535;
			bool found = false;
			for (int i = 0; i < ansrrcnt; i++) 
			{
				TextBuffer sb2 = new TextBuffer();
				ds = ReadName(b, ds, sb2);
				if (ds + 10 > b.Length) 
				{
					break;
				}
				// Each answer carries type, class, TTL and RDATA length (10 bytes) after the name;
				// the loop stops if these or the RDATA run past the end.
				int type = StringUtil.ReadBigEndianInt(b, ds, 2);
				ds += 2;
				int cls = StringUtil.ReadBigEndianInt(b, ds, 2);
				ds += 2;
				int ttl = (int) StringUtil.ReadBigEndianInt(b, ds, 4);
				ds += 4;
				int len = StringUtil.ReadBigEndianInt(b, ds, 2);
				ds += 2;
				if (ds + len > b.Length) 
				{
					break;
				}
				// For MX records in class IN, RDATA is a 2-byte preference followed by the
				// exchange name; every such record raises OnResponse.
				if ((type == 15) && (cls == 1) && (len >= 2)) 
				{
					int pref = StringUtil.ReadBigEndianInt(b, ds, 2);
					sb2 = new TextBuffer();
					ReadName(b, ds + 2, sb2);
					// Keeps the exchange with the lowest preference: with preferences 10 and 5 the
					// host at 5 becomes mailExchange.
					if (pref < mincnamettl) 
					{
						mincnamettl = pref;
						cname = sb2.ToText();
					}
					
					found = true;
					this.OnResponse(id, sb.ToText(), sb2.ToText(), pref, ttl, rcode, "", auth);

				}
				
				ds += len;
			}

			// If no record was MX, status 100 is reported and mailExchange keeps the empty value
			// SendQuery set.
			if (!found) 
			{
				errorText = IEngineAccess.NoAnswerText;
				this.OnResponse(id, sb.ToText(), "", 0, 0, 100, errorText, auth);
				return;
			}
			
			errorText = "";
						
			mailExchange = cname;
			}
			
		}
		
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void OnResponse(int requestId, string domain, string exchange, int preference, int timeToLive, int statusCode, string description, bool authoritative) 
		{
			// Only a reply matching the ID being waited on wakes SendQuery; others still raise
			// FireResponse.
			if (requestId == pendingId) 
			{
				pendingId = 0;
				NetworkHelpers.PulseAll(SyncRoot);
			}

			if (events != null)
				events.FireResponse(requestId, domain, exchange, preference, timeToLive, statusCode, description, authoritative);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void FireError(int code, string description) 
		{
			// Clears pendingId so later queries are accepted; errors go to events only, not to the
			// base class's host.
			pendingId = 0;

			if (events != null) 
				events.FireError(code, description);
			
		}
	
	}


}
