/*
 * Builds, sends and receives ICMP messages, either through a raw socket inherited from UdpSocket
 * or, in external mode, through the Windows ICMP echo functions on a handle. Outgoing data goes
 * from SendTo to BuildAndSend, which either calls SendEcho or adds a type, code and checksum
 * header and passes the packet to the base SendTo. SendTo may then wait until OnDataReceived sets
 * the shared dataReceived flag. Raw replies are unpacked and their checksums checked in
 * OnDataReceived, echo replies are read inside SendEcho, and both report through RaiseDataIn. Open
 * must run first: BuildAndSend rejects an inactive socket and SendEcho rejects an empty handle.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using nsoftware.Sys.Internal.Public;

namespace FileTransfer {

  /// <summary>
  /// ICMP over a raw socket, or through the Windows echo service when external mode is on. Raw
  /// sends hold the lock on engineLock while waiting for a reply.
  /// </summary>
  internal class IcmpSocket : UdpSocket {
    /// <summary>
    /// Stored as a byte, so SetIcmpType truncates: 264 becomes 8.
    /// </summary>
    private byte type;
    private byte code;
    /// <summary>
    /// Selects between the handle-based echo path and the raw socket in Open, CloseSocket,
    /// BuildAndSend and SendTo.
    /// </summary>
    private bool externalMode;
    /// <summary>
    /// Created lazily by Open in external mode and reset to zero by CloseSocket, so the next Open
    /// creates a fresh handle.
    /// </summary>
    private IntPtr icmpHandle;
    /// <summary>
    /// Cleared by SendTo before each send and set by OnDataReceived; SendTo's wait loop ends when
    /// it becomes true.
    /// </summary>
    private bool dataReceived;
    private IEngineHost engineHost;


    protected bool IsActive2() {
      return externalMode;
    }

    /// <summary>
    /// Enabling external mode also sets attempts to 60, which SendEcho multiplies by PollInterval
    /// to get its reply timeout.
    /// </summary>
    protected void SetActive4(bool value) {
      externalMode=value;
      if (externalMode) SetAttempts(60);
    }

    public IcmpSocket(object host, object owner) : base(owner) {
      type = 0;
      code = 0;
      externalMode = false;
      icmpHandle = IntPtr.Zero;
      dataReceived = false;
      engineHost = null;
      if (host is IEngineHost)
        engineHost = (IEngineHost) host;
    }

    /// <summary>
    /// Each of the three recognised options returns its current value as a string when given in
    /// flag form, and otherwise applies the value and returns an empty string. Any other option
    /// goes to the base class.
    /// </summary>
    protected internal override string ProcessCommand(OptionSpec option) {
      if (option.MatchesName(StringTable.StringLookup.GetString(372616))) {
        if (option.IsFlag())
          return IEngineAccess.Empty + IsActive2();
        SetActive4(option.IsTruthy());
      } else if (option.MatchesName(StringTable.StringLookup.GetString(372640))) {
        if (option.IsFlag())
          return IEngineAccess.Empty + GetAttempts();
        SetAttempts(option.ValueAsInt());
      } else if (option.MatchesName(StringTable.StringLookup.GetString(372672))) {
        if (option.IsFlag())
          return IEngineAccess.Empty + GetMaxPayloadSize();
        SetPacketSize(option.ValueAsInt());
      } else {
        return base.ProcessCommand(option);
      }
      return IEngineAccess.Empty;
    }

    /// <summary>
    /// Adds all 16-bit words, pseudo-header words first and then size/2 packet words, each read in
    /// host byte order by BitConverter. An odd trailing byte is padded with a zero byte. For
    /// example, size 5 gives 3 words: two are read at offsets 0 and 2, and the byte at offset 4 is
    /// paired with 0x00.
    /// </summary>
    private ushort ComputeChecksum(byte[] pkg, int of, int size, byte[] pH) {
      int numWords = size / 2 + size % 2;
      ushort[] arr = new ushort[numWords];
      int iArr = 0;
      int fake = 0;
      if (pH != null) {
        fake = pH.Length;
        arr = new ushort[numWords + pH.Length / 2];
        for(int i=0; i < pH.Length; i+=2) {
          arr[iArr] = BitConverter.ToUInt16(pH, i);
          iArr++;
        }
      }

      int ix;
      for(ix=0; iArr < fake/2 + size/2; ix+=2) {
        arr[iArr] = BitConverter.ToUInt16(pkg, ix + of);
        iArr++;
      }
      if (ix < size) arr[iArr] = BitConverter.ToUInt16(new byte[]{ pkg[ix + of], (byte)0x00 }, 0);

      int cSum = 0;
      for(int i=0; i < arr.Length; i+=1) {
        cSum = cSum + Convert.ToInt32(arr[i]);
      }
      
      // Reduce sum to 16 bits, and take one's complement.
      cSum = (cSum >> 16) + (cSum & 0xFFFF);
      // A second fold takes in any carry from the first: 0x1FFFE becomes 0x1 + 0xFFFE = 0xFFFF,
      // which adds no carry, and its complement is 0x0000.
      cSum = cSum + (cSum >> 16);

      return (ushort)~cSum;
    }

    internal void SetIcmpType(int value) {
      type = (byte) value;
    }

    internal int GetIcmpType() {
      return type;
    }

    internal void SetIcmpCode(int value) {
      code = (byte) value;
    }

    internal int GetIcmpCode() {
      return code;
    }

    protected override SocketType GetSocketType() { return SocketType.Raw; }

    protected override ProtocolType GetProtocolType() {
      if (UseIPv6)
        return ProtocolType.IcmpV6;
      else
        return ProtocolType.Icmp; 
    }

    /// <summary>
    /// Builds the endpoint only once, from RemoteAddress and GetRemotePort; a preset endpoint is
    /// left as it is.
    /// </summary>
    protected override void PrepareRemoteEndPoint() {
      if (RemoteEndPoint == null) {
        if (RemoteAddress == null)
          throw new ProtocolException(102, StringTable.StringLookup.GetString(308270));
      
        RemoteEndPoint = new IPEndPoint(this.RemoteAddress, GetRemotePort());
      }
    }

    protected override void Open() {
      if (IsActive2()) {
        if (icmpHandle == IntPtr.Zero)
          icmpHandle = CICMPDLL.IcmpCreateFile();
        if (icmpHandle == IntPtr.Zero)
          throw new ProtocolException(0, StringTable.StringLookup.GetString(372704) + NSSystem.FormatLastError());
      } else {
        base.Open();
      }
    }

    protected override void CloseSocket() {
      if (IsActive2()) {
        if (icmpHandle != IntPtr.Zero)
          CICMPDLL.IcmpCloseHandle(icmpHandle);
        icmpHandle = IntPtr.Zero;
      } else {
        base.CloseSocket();
      }
    }

    internal override void SendTo(byte[] data, int of, int length) {
      if (data == null || length == 0)
      	return;
      // With attempts above zero on a raw socket, the start ticks are recorded before sending, and
      // the lock is held while WaitRemaining repeats until a reply arrives or the socket stops
      // being active.
      lock (engineLock) {
        dataReceived = false;
        bool bac = GetAttempts() > 0 && !IsActive2();
        if (bac) ((TraceRecorder) this).CaptureStartTicks();
        BuildAndSend(data, of, length);
        while(bac && IsActive() && !dataReceived) ((TraceRecorder) this).WaitRemaining();
      }
    }

    internal void BuildAndSend(byte[] data, int of, int length) {
      if (data == null || length == 0)
      	return;
      lock (engineLock) {
        // The echo path takes IPv4 addresses only, so IPv6 is rejected here before SendEcho.
        if (IsActive2()) {
          if (UseIPv6)
            throw new ProtocolException(702, StringTable.StringLookup.GetString(372760));
          SendEcho(data, of, length);
        } else {
          if (!IsActive())
            throw new ProtocolException(109, StringTable.StringLookup.GetString(308754));
          if (length > IsPumpDisabled())
            throw new ProtocolException(118, StringTable.StringLookup.GetString(372906));  
          byte[] pH = null;
          // The packet is the 4-byte header plus the data, padded to an even length so the
          // checksum never takes its odd-byte path; 5 data bytes give 9, then 10.
          int pkgLen = length+4;
          if (pkgLen%2 == 1) pkgLen++;
          byte[] pkg = new byte[pkgLen];
          // Builds the ICMPv6 pseudo-header: the local address at 0, the remote address at 16, the
          // packet length at 32 and the next-header value at 36. The local address falls back to
          // BindAddress while the socket has no local endpoint.
          if (UseIPv6) {
            pH = new byte[40];
            byte[] l= null;
            if (BaseSocket.LocalEndPoint != null) {
              IPEndPoint c = (IPEndPoint) BaseSocket.LocalEndPoint;
              l = c.Address.GetAddressBytes();
            } else {
              l = BindAddress.GetAddressBytes();
            }
            Array.Copy(l, 0, pH, 0, l.Length);
            l = this.RemoteAddress.GetAddressBytes();
            Array.Copy(l, 0, pH, 16, l.Length);

            StringUtil.WriteBigEndianInt32(pkg.Length, pH, 32);
            StringUtil.WriteBigEndianInt32(58, pH, 36);
          }
          pkg[0] = type;
          pkg[1] = code;
          // The checksum field must be zero while the checksum is computed, and is then
          // overwritten with the result.
          Array.Copy(BitConverter.GetBytes((ushort)0), 0, pkg, 2, 2);
          Array.Copy(data, of, pkg, 4, length);
          ushort checksum = ComputeChecksum(pkg, 0, pkg.Length, pH);
          byte[] chksum = BitConverter.GetBytes(checksum);
          Array.Copy(chksum, 0, pkg, 2, 2);
          base.SendTo(pkg, 0, pkg.Length);
        }
      }
    }

    private void SendEcho(byte[] data, int of, int length) {
      if (this.RemoteAddress == null)
        throw new ProtocolException(102, StringTable.StringLookup.GetString(308270));
      if (icmpHandle == IntPtr.Zero)
        throw new ProtocolException(109, StringTable.StringLookup.GetString(308754));
      if (length > this.GetMaxPayloadSize())
        throw new ProtocolException(118, StringTable.StringLookup.GetString(372906));
      // A nonzero offset is copied out into its own array, because the echo call takes an array
      // with no offset.
      if (of > 0) data = StringUtil.SafeSubarray(data, of, length);

      ip_option_information ipOptionInfo = new ip_option_information();
      // A time-to-live of zero or less falls back to 255.
      ipOptionInfo.Ttl = GetTimeToLive() > 0 ? (byte) GetTimeToLive() : (byte) 255; 
      ipOptionInfo.Tos = type; 
      ipOptionInfo.Flags = 0;
      ipOptionInfo.OptionsSize = 0; 
      ipOptionInfo.OptionsData = IntPtr.Zero;

      if (!((TraceRecorder) this).Active)
        ((TraceRecorder) this).CaptureStartTicks();

      // The reply buffer is sized by GetMaxPayloadSize and freed in the finally block even when
      // the call throws.
      int replySize = this.GetMaxPayloadSize();
      IntPtr reply = NSSystem.AllocHLocal(replySize);
      try {
      NSSystem.ClearLastError();

      int numReplies = CICMPDLL.IcmpSendEcho(icmpHandle, (int)this.RemoteAddress.Address, data, (short)data.Length, ref ipOptionInfo, reply, replySize, GetAttempts()*PollInterval);
      // A zero reply count is an error; one particular last-error value maps to code 201 and any
      // other to 700 with the system message.
      if (numReplies == 0) {
        int e = NSSystem.GetLastError();
        if (e == 11010)
          throw new ProtocolException(201, StringTable.StringLookup.GetString(285796));
        else
          throw new ProtocolException(700, NSSystem.FormatLastError());
      }

      long replyI = reply.ToInt64();
      int repLen = Marshal.SizeOf(typeof(icmp_echo_reply));
      // Replies sit back to back at the marshalled structure size. Some status values map to error
      // codes 3 or 11, and one status ends processing with no event.
      for(int i=0; i < numReplies; i++) {
        icmp_echo_reply rp = (icmp_echo_reply)Marshal.PtrToStructure((IntPtr)replyI, typeof(icmp_echo_reply));

        int errCode = 0;
        switch (rp.Status) {
          case 11002:
          case 11003:
          case 11004:
          case 11005:
            errCode = 3;
            break;
          case 11010:
            return;
          case 11013:
          case 11014:
            errCode = 11;
            break; 
        }

        byte[] responseData = NSSystem.PtrToByteArray(rp.Data, rp.DataSize);        
        this.RefreshTimer(responseData.Length);
        this.RaiseDataIn(errCode, 0, responseData, false, new IPAddress((long)(uint)rp.Address).ToString());

        replyI += repLen;
      }

      } finally {
        NSSystem.FreeHLocal(ref reply);
      }
    }

    internal void SetPacketSize(int value) {
      // Values are capped at 65516, and the buffer gets 20 extra bytes, which GetMaxPayloadSize
      // subtracts again.
      int mtu = value > 65516 ? 65516 : value;
      SetBufferSize(mtu+20);
    }

    internal int GetMaxPayloadSize() {
      return IsPumpDisabled() - 20;
    }

    internal override int GetTimeToLive() {
      try {
        // Refreshes the cached value from the live socket when one exists; failures are ignored
        // and the cached value is returned.
        if (BaseSocket != null) TimeToLive = (int) BaseSocket.GetSocketOption(UseIPv6?SocketOptionLevel.IPv6:SocketOptionLevel.IP, SocketOptionName.IpTimeToLive);
      } catch {}
      return TimeToLive;
    }

    internal override void SetTimeToLive(int value) {
      // Values of zero or less are stored as 255; zero only updates the stored value and does not
      // touch the socket.
      TimeToLive = (value <= 0) ? 255 : value;
      if (BaseSocket != null && value != 0) {
        try {
          BaseSocket.SetSocketOption(UseIPv6?SocketOptionLevel.IPv6:SocketOptionLevel.IP, SocketOptionName.IpTimeToLive, value);
        } catch (Exception e) {
          throw new ProtocolException(700, StringTable.StringLookup.GetString(372998) + e.ToString() + StringTable.StringLookup.GetString(234614));
        }
      }
    }

    /// <summary>
    /// Verifies the checksum by zeroing the checksum bytes in the caller's buffer and computing it
    /// again. The 4-byte ICMP header is dropped from the data passed to RaiseDataIn.
    /// </summary>
    public override void OnDataReceived(byte[] data, string localHost, int length) {
      dataReceived = true;
      if (UseIPv6) {
        int type = data[0];
        int code = data[1];
        int start = 4;
        byte[] respData = new byte[(data.Length) - start];
        Array.Copy(data, start, respData, 0, respData.Length);

        ushort savedChk = BitConverter.ToUInt16(data, 2);
        Array.Copy(BitConverter.GetBytes((ushort)0), 0, data, 2, 2);

        // The received data has no IP header, so the pseudo-header is built again: the localHost
        // argument goes in the source slot and the socket's own address in the destination slot.
        byte[] pH = new byte[40];
        byte[] l = IPAddress.Parse(localHost).GetAddressBytes();
        Array.Copy(l, 0, pH, 0, l.Length);
        if (BaseSocket.LocalEndPoint != null) {
          IPEndPoint c = (IPEndPoint) BaseSocket.LocalEndPoint;
          l = c.Address.GetAddressBytes();
        } else {
          l = BindAddress.GetAddressBytes();
        }
        Array.Copy(l, 0, pH, 16, l.Length);

        StringUtil.WriteBigEndianInt32(data.Length, pH, 32);
        StringUtil.WriteBigEndianInt32(58, pH, 36);

        ushort checksum = (ushort) ComputeChecksum(data, 0, data.Length, pH);
        this.RaiseDataIn(type, code, respData, (savedChk == checksum), localHost);
      } else {
        // A 20-byte IP header comes before the ICMP message. For a 36-byte packet, dataLen is 16,
        // the checksum sits at offsets 22–23, and 12 data bytes are copied from offset 24.
        int dataLen = (data.Length - 20);
        if (dataLen <= 0)
          return;
        // Fewer than 8 ICMP bytes raise error 119 through FireError and no data event.
        if (dataLen < 8) {
          ProtocolException e = new ProtocolException(119, StringTable.StringLookup.GetString(373054));
          FireError(e.GetErrorCode(), e.GetMessageText());
        } else {
          ushort savedChk = BitConverter.ToUInt16(data, 22);
          Array.Copy(BitConverter.GetBytes((ushort)0), 0, data, 22, 2);
          ushort checksum = (ushort) ComputeChecksum(data, 20, dataLen, null);
                
          int type = data[20];
          int code = data[21];

          int start = 4;
          byte[] respData = new byte[(dataLen) - start];
          Array.Copy(data, 20+start, respData, 0, respData.Length);

          this.RaiseDataIn(type, code, respData, (savedChk == checksum), localHost);
        }
      }
    }

    /// <summary>
    /// The checksum result reaches the host as 1 or 0.
    /// </summary>
    public virtual void RaiseDataIn(int type, int code, byte[] data, bool checksumValid, string remoteHost) {
      // Events are raised only when a host is set and Pending is null.
      if(!(engineHost == null || Pending != null))engineHost.FireDataIn(type, code, data, checksumValid?1:0, remoteHost);
    }

    public override void FireError(int errorCode, string message) {
      if(engineHost != null)engineHost.FireError(errorCode, message);
    }
  }
}
