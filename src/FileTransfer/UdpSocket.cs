/*
 * Wraps a .NET datagram socket so that it can be configured through named commands, opened and
 * closed, and used to send and receive packets without blocking. ProcessCommand routes each named
 * option to a getter or setter pair. Most setters refuse changes while the socket is active, and
 * those that can change a live socket write to it at once. Open creates and binds the socket,
 * applies the cached options and posts the first asynchronous receive. Each completed receive
 * hands a copy of the data to OnDataReceived and posts the next one. Host names are resolved by
 * DNS callbacks, and _resolveId tags each request so that a late answer for an older request is
 * ignored.
 */
using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace FileTransfer {
  internal class UdpSocket : TraceRecorder {
    // Start of property declarations
      int _bufsize = 4096;
      /// <summary>
      /// Receive buffer, sized to match the default _bufsize; Open reallocates it at _bufsize, and
      /// every posted receive reads into it.
      /// </summary>
      byte[] _databuf = new byte[4096];
      string _destaddr = "";
      int _destport = 0;
      string _localaddr = "";
      int _localport = 0;
      bool _active = false;
      /// <summary>
      /// On OS major version 6 or later the default is 0, which ApplySocketOptions skips (it only
      /// applies values above 2048), so the OS default stays in effect; on older systems 65536 is
      /// requested.
      /// </summary>
      int _recBufSize = TextConstants.GetOsMajorVersion() >= 6 ? 0 : 65536;
      int _sndBufSize = TextConstants.GetOsMajorVersion() >= 6 ? 0 : 65536;
      /// <summary>
      /// While false, OnReceiveCompleted holds each finished datagram and waits instead of passing
      /// it on.
      /// </summary>
      bool _receiving = true;
      bool _connectToRemote = false;
      bool _dontRoute = false;
    // End of property declarations

    // Start of protected and internal field declarations
      protected bool UseIPv6 = false;
      /// <summary>
      /// Only Open sets this true; SendTo clears it for the length of one send.
      /// </summary>
      bool _readyToSend = false;
      protected int TimeToLive = 0;
      bool _allowAddressReuse = false;
      protected int TypeOfService = 0;
      protected short FirewallType = 0;
      protected IntPtr QosHandle = IntPtr.Zero;
      protected int CustomFlags = 0;
      /// <summary>
      /// These delegates are built once in the constructor, so every async call reuses the same
      /// instances.
      /// </summary>
      AsyncCallback _hostResolvedCallback = null;
      AsyncCallback _addressResolvedCallback = null;
      AsyncCallback _receiveCallback = null;
      WaitCallback _writableCallback = null;
      /// <summary>
      /// Incremented by each local or remote address change; DNS callbacks compare it with the id
      /// they were started with and drop stale answers.
      /// </summary>
      int _resolveId = 0;
      // The UDP engines raise their events (data in, ready to send, hops) only while this socket is open.
      protected Socket BaseSocket = null;
      protected IPAddress BindAddress = null;
      protected EndPoint LocalEndPoint = null;
      protected IPAddress RemoteAddress = null;
      protected EndPoint RemoteEndPoint = null;
      protected EndPoint SenderEndPoint = null;
      /// <summary>
      /// Destination address of the last datagram, recorded only when _packetInfo is on.
      /// </summary>
      IPAddress _packetDestination = null;
      AddressFamily _addressFamily = AddressFamily.Unknown;
      /// <summary>
      /// When true, receives use ReceiveMessageFrom so the packet's destination address can be
      /// captured.
      /// </summary>
      bool _packetInfo = false;
      IntPtr _reservedHandle = IntPtr.Zero;
      int _reservedValue = 0;
    // End of protected and internal field declarations

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal UdpSocket(object provider): base(provider) {
      // Each callback is later matched against the socket passed as async state, so completions
      // from a closed or replaced socket are ignored.
      _hostResolvedCallback = new AsyncCallback(OnHostResolved); 
      _addressResolvedCallback = new AsyncCallback(OnAddressResolved); 
      _receiveCallback = new AsyncCallback(OnReceiveCompleted); 
      _writableCallback = new WaitCallback(WaitForWritable); 
    }
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public override void HandleStateChange(bool dispose) {
      //Clean up the internal QOS Handle.
      base.HandleStateChange(dispose);
      // The handle is zeroed after closing so that a second call does not close it again.
      if (QosHandle == IntPtr.Zero) return;
      nsoftware.Sys.Internal.Public.NSSystem.QOSCloseHandle(QosHandle);
      QosHandle = IntPtr.Zero;
    }
    /// <summary>
    /// Dispatches one named option. When command.IsFlag() is true the matching branch reports the
    /// current value in retVal; otherwise it applies the command's value. Names that match no
    /// branch go to the base class.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]protected internal override string ProcessCommand(OptionSpec command) {
      string retVal = IEngineAccess.Empty;
       
        // Several getters used here return a different field than their names suggest:
        // IsPumpDisabled returns the receive data buffer size, OpenFile the OS receive buffer
        // size, CloseFile the send buffer size, WaitRemaining the address-reuse flag and
        // ResetState the underlying socket.
        if (command.MatchesName(StringTable.StringLookup.GetString(307548))) {
          if(!command.IsFlag()) SetBufferSize(command.ValueAsInt());
          else retVal = IEngineAccess.Empty + IsPumpDisabled();
        }
        else if (command.MatchesName(StringTable.StringLookup.GetString(286224))) {
          if(!command.IsFlag()) SetReceiveBufferSize(command.ValueAsInt());
          else retVal = IEngineAccess.Empty + OpenFile();
        }
        else if (command.MatchesName(StringTable.StringLookup.GetString(286252))) {
          if(!command.IsFlag()) SetSendBufferSize(command.ValueAsInt());
          else retVal = IEngineAccess.Empty + CloseFile();
        }
        else if (command.MatchesName(StringTable.StringLookup.GetString(285308))) {
          if(!command.IsFlag()) SetActive2(command.IsTruthy());
          else retVal = IEngineAccess.Empty + GetActive();
        }
        else if (command.MatchesName(StringTable.StringLookup.GetString(307578))) {
          if(!command.IsFlag()) SetTimeToLive(command.ValueAsInt());
          else retVal = IEngineAccess.Empty + GetTimeToLive();
        }
        else if (command.MatchesName(StringTable.StringLookup.GetString(307602))) {
          if(!command.IsFlag()) SetTypeOfService(command.ValueAsInt());
          else retVal = IEngineAccess.Empty + GetTypeOfService();
        }
        else if (command.MatchesName(StringTable.StringLookup.GetString(307622))) {
          if(!command.IsFlag()) SetAllowAddressReuse(command.IsTruthy());
          else retVal = IEngineAccess.Empty + WaitRemaining();
        }
        else if (command.MatchesName(StringTable.StringLookup.GetString(307654))) {
          if(!command.IsFlag()) SetSocket((object)command.GetValue());
          else retVal = IEngineAccess.Empty + ResetState();
        }
        else if (command.MatchesName(StringTable.StringLookup.GetString(286494))) {
          // UseIPv6 is only read when a socket is created, when addresses are resolved and when
          // socket options are set, so changing it on an open socket does not re-create that
          // socket.
          if (!command.IsFlag()) UseIPv6 = command.IsTruthy();
          else retVal = IEngineAccess.Empty + UseIPv6;
        }
        else if (command.MatchesName(StringTable.StringLookup.GetString(307682))) {
          // Recognized names map to 0 through 5. Any other text is parsed as a number, so a
          // numeric value such as 3 is stored as given.
          if (command.IsFlag()) retVal = "" + FirewallType;
          else {
            if (StringUtil.EqualsIgnoreCase(command.GetValue(), StringTable.StringLookup.GetString(307714))) FirewallType = 0;
            else if (StringUtil.EqualsIgnoreCase(command.GetValue(), StringTable.StringLookup.GetString(307738))) FirewallType = 1;
            else if (StringUtil.EqualsIgnoreCase(command.GetValue(), StringTable.StringLookup.GetString(307762))) FirewallType = 2;
            else if (StringUtil.EqualsIgnoreCase(command.GetValue(), StringTable.StringLookup.GetString(307796))) FirewallType = 3;
            else if (StringUtil.EqualsIgnoreCase(command.GetValue(), StringTable.StringLookup.GetString(307820))) FirewallType = 4;
            else if (StringUtil.EqualsIgnoreCase(command.GetValue(), StringTable.StringLookup.GetString(307834))) FirewallType = 5;
            else FirewallType = (short)command.ValueAsInt();
          }
        }
        else if (command.MatchesName(StringTable.StringLookup.GetString(307852))) {
          // Takes effect on the next posted receive, because BeginReceive checks the flag each
          // time it posts.
          if (!command.IsFlag()) _packetInfo = command.IsTruthy();
          else retVal = _packetInfo ? StringTable.StringLookup.GetString(56540) : StringTable.StringLookup.GetString(106290);
        }
        else if (command.MatchesName(StringTable.StringLookup.GetString(307894))) {
          // Read-only: a value supplied in set form is ignored, and retVal stays empty.
          if (command.IsFlag()) retVal = _packetDestination != null ? _packetDestination.ToString() : "";
        }
        else if (command.MatchesName(StringTable.StringLookup.GetString(286060))) {
          if (command.IsFlag()) retVal = GetLocalAddress(); else SetLocalAddress(command.GetValue());
        }
        else if (command.MatchesName(StringTable.StringLookup.GetString(286082))) {
          if (command.IsFlag()) retVal = IEngineAccess.Empty + GetLocalPort();
          else SetLocalPort(command.ValueAsInt());
        }
        else if (command.MatchesName(StringTable.StringLookup.GetString(307934))) {
          // Stores the raw integer. GetAddressFamily uses it only when it is zero or greater, so
          // the default Unknown (-1) falls back to the IPv6 choice.
          if (command.IsFlag()) retVal = IEngineAccess.Empty + (int)_addressFamily;
          else _addressFamily = (AddressFamily)command.ValueAsInt();
        }
        else return base.ProcessCommand(command);
        // Every handled branch, including the setters, returns retVal, which stays empty unless a
        // query filled it.
        return retVal;
    }
    /// <summary>
    /// Closes the current socket if one is active and marks the object inactive. The supplied
    /// socket is then used as is by the next Open, which reads its endpoints instead of creating
    /// and binding a new socket.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal void SetSocket(Object soc) {
      lock(engineLock) {
        if(_active) { CloseSocket(); _active = false; }
        BaseSocket = (Socket)soc;
      }
    }
    /// <summary>
    /// Returns the current underlying socket, or null when none is held; ProcessCommand uses it as
    /// the query side of SetSocket.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal Object ResetState() {
      return BaseSocket;
    }
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal void SendBytes(byte[] dataBuf) {
      SendTo(dataBuf, 0, dataBuf.Length);
    }
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal virtual int GetTimeToLive() {
      // When active, the value is read back from the socket; if that read fails, the cached value
      // is returned unchanged.
      if(_active) try{ TimeToLive = (int) BaseSocket.GetSocketOption(UseIPv6 ? SocketOptionLevel.IPv6 : SocketOptionLevel.IP, SocketOptionName.IpTimeToLive);}catch{}
      return TimeToLive;
    }
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal virtual void SetTimeToLive(int ttl) {
      // Out-of-range values are stored as 255, for example -1 or 300 both become 255, while 64
      // stays 64. A value of 0 is cached but never pushed to the socket.
      this.TimeToLive = (ttl < 0 || ttl > 255) ? 255 : ttl;
      string message;
      // A failure here surfaces as ProtocolException 700, with the cached value already updated.
      if(_active && ttl != 0) {
        try {
          BaseSocket.SetSocketOption(UseIPv6 ? SocketOptionLevel.IPv6 : SocketOptionLevel.IP, SocketOptionName.IpTimeToLive, ttl);
        } catch(Exception ex) {
          message = StringTable.StringLookup.GetString(307964) + ProtocolException.MessageOf(ex);
          throw new ProtocolException(700, message);
        }
      }
    }
    /// <summary>
    /// Same read-back pattern as GetTimeToLive: a live socket value wins, and a failed read keeps
    /// the cache.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal int GetTypeOfService() {
      if (_active) {
        try { TypeOfService =
          (int) BaseSocket.GetSocketOption(UseIPv6 ? SocketOptionLevel.IPv6 : SocketOptionLevel.IP, SocketOptionName.TypeOfService); }
        catch {}
      }
      return TypeOfService;
    }
    /// <summary>
    /// The cache is set first, so even if the live socket rejects the value and error 700 is
    /// thrown, the value is applied again by the next ApplySocketOptions.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal void SetTypeOfService(int tos) {
      TypeOfService = tos;
      string message;
      if(_active) {
        try {
          BaseSocket.SetSocketOption(UseIPv6 ? SocketOptionLevel.IPv6 :
            SocketOptionLevel.IP, SocketOptionName.TypeOfService, tos);
        }
        catch(Exception ex) {
          message = StringTable.StringLookup.GetString(308018) + ProtocolException.MessageOf(ex);
          throw new ProtocolException(700, message);
        }
      }
    }
    /// <summary>
    /// Runs the base failure handling and then closes the socket under the same lock, so no send or
    /// receive callback can see a half-closed state.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal override void ReportFailure() {
      lock(engineLock) {
        base.ReportFailure();

        CloseSocket();
      }
    }
    /// <summary>
    /// Opening while already active throws 104. _active changes only after Open or CloseSocket
    /// returns, so a failed Open leaves it false.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal void SetActive2(bool value) {
      lock(engineLock) {
        if(value) {
          if(IsActive()) {
            throw new ProtocolException(104, StringTable.StringLookup.GetString(308070));
          }

          Open();
        }
        else {
          if(IsActive()) CloseSocket(); // Close the port when active is set to false.
        }

        // Set after Open, so anything Open calls that checks _active still sees the inactive
        // state.
        _active = value;
      }
    }
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal virtual bool IsActive() {
      lock(engineLock) {
        return _active;
      }
    }
    /// <summary>
    /// Each option is tried on its own. When the socket rejects one, its actual value is read back
    /// into the cache so the getters report what the socket really uses.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected virtual void ApplySocketOptions() {
      // Begin extended socket options
      try {  
        // Sizes of 2048 or less, including the default 0, are left to the OS.
        if (_recBufSize > 2048)
          BaseSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, _recBufSize);
      } catch {
        try { _recBufSize = (int) BaseSocket.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer); } catch {}
      }

      try {  
        if (_sndBufSize > 2048)
          BaseSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer, _sndBufSize);
      } catch {
        try { _sndBufSize = (int) BaseSocket.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer); }
        catch {}
      }

      try {  
        if (_dontRoute)
          BaseSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.DontRoute, _dontRoute);
      } catch {
        try { _dontRoute = (bool)(BaseSocket.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.DontRoute));
        } catch {}
      }

      //Additional extended socket options
      try {
        // Type of service is always written here, unlike the buffer sizes and DontRoute, which are
        // written only when they hold a non-default value.
        BaseSocket.SetSocketOption(UseIPv6 ? SocketOptionLevel.IPv6 : SocketOptionLevel.IP, SocketOptionName.TypeOfService, TypeOfService);
      } catch {
        try { TypeOfService =
          (int) BaseSocket.GetSocketOption(UseIPv6 ? SocketOptionLevel.IPv6 : SocketOptionLevel.IP, SocketOptionName.TypeOfService); }
        catch {}
      }
      // If the live TTL cannot be set, the cache is refreshed from the socket instead of failing
      // the open.
      try { SetTimeToLive(this.TimeToLive); } catch { TimeToLive = GetTimeToLive(); }

      // Outside any try block: if enabling or clearing broadcast fails, the exception reaches
      // Open, which closes the socket. Broadcast is turned on only when CaptureStartTicks is true.
      BaseSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, CaptureStartTicks() ? 1 : 0);
    }
    /// <summary>
    /// Always false here, so Open binds IPv6 sockets to IPv6Any and never calls SelectAddress
    /// unless a subclass overrides this.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected virtual bool IsLocalAddressPreferred() {
      bool retVal = false;
        return retVal;
    }
    /// <summary>
    /// Picks a local address to bind. When the remote address carries a nonzero scope id, the first
    /// local address with the same scope id wins. Otherwise the first address whose text passes the
    /// prefix and suffix filters is used. If nothing matches, error 118 is thrown.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]protected IPAddress SelectAddress() {
      // A null remote address is treated as scope 0, which sends the search to the text-filter
      // branch.
      long searchScope = RemoteAddress == null ? 0 : (long)RemoteAddress.ScopeId;
      ArrayList addresses = InterfaceEnumerator.GetLocalAddresses(UseIPv6);
      int i;
      IPAddress addr;
      if (searchScope > 0) {
        for (i = 0; i < addresses.Count; i++) {
          addr = (IPAddress)addresses[i];
          if (searchScope == addr.ScopeId) return addr;
        }
      }
      else {
        // Addresses are taken in the order InterfaceEnumerator returns them, so the first one that
        // passes all three filters is chosen.
        for (i=0; i < addresses.Count; i++) {
          addr = (IPAddress)addresses[i];
          string text = addr.ToString();
          if (!text.StartsWith(StringTable.StringLookup.GetString(299256))) continue;

          if (text.EndsWith(StringTable.StringLookup.GetString(308126)) || text.IndexOf(StringTable.StringLookup.GetString(308136)) > -1) continue;
          if (text.StartsWith(StringTable.StringLookup.GetString(308148))) continue;

          return addr;
        }
      }
      string message = StringTable.StringLookup.GetString(308172);
      throw new ProtocolException(118, message);
    }
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected virtual bool IsBindingAllowed() {
      bool retVal = true;
        return retVal;
    }
    /// <summary>
    /// True only when RemoteAddress is the very IPAddress.Broadcast instance, which
    /// SetRemoteHostName assigns for its broadcast keyword; a parsed literal would be a different
    /// object and gives false.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]protected bool CaptureStartTicks() {
      return (object)RemoteAddress == (object)IPAddress.Broadcast;
    }
    /// <summary>
    /// Builds RemoteEndPoint lazily and keeps it until the remote host or port changes. Error 102
    /// is thrown when there is no remote address, and error 116 when the port is 0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected virtual void PrepareRemoteEndPoint() {
      if (RemoteEndPoint == null) {
        if (RemoteAddress == null) throw new ProtocolException(102, StringTable.StringLookup.GetString(308270));
        if (_destport == 0) {
          string message = StringTable.StringLookup.GetString(308342);
          throw new ProtocolException(116, message);
        }
        RemoteEndPoint = new IPEndPoint(RemoteAddress, _destport);
      }
    }
    /// <summary>
    /// For IPv6 this returns an empty string, which makes SetLocalAddress leave BindAddress null so
    /// that Open falls back to an IPv6 wildcard or selected address. For IPv4 it returns the
    /// machine's DNS host name.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]protected virtual string GetLocalHostName() {
      string searchHost;
      if (UseIPv6) searchHost = "";
      else searchHost = Dns.GetHostName();
      return searchHost;
    }
    /// <summary>
    /// Example: with the default _addressFamily of Unknown (-1) and UseIPv6 false, this returns
    /// InterNetwork. After the address-family option is set to 23, that value is used as given.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]protected virtual AddressFamily GetAddressFamily() {
      AddressFamily retVal;
       
      if ((int)_addressFamily >= 0) retVal = _addressFamily;
      else if (UseIPv6) retVal = AddressFamily.InterNetworkV6;
      else retVal = AddressFamily.InterNetwork;
      return retVal;
    }
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected virtual SocketType GetSocketType() {
      SocketType retVal = SocketType.Dgram;
        return retVal;
    }
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected virtual ProtocolType GetProtocolType() {
      ProtocolType retVal = ProtocolType.Udp;
        return retVal;
    }
    /// <summary>
    /// Creates, binds and configures a socket, or adopts one given through SetSocket. It then
    /// switches the socket to non-blocking mode, reallocates the receive buffer, posts the first
    /// receive and opens the send gate. Any failure closes the socket and rethrows as a
    /// ProtocolException.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected virtual void Open() {
      try {
        if (BaseSocket == null) {

          BaseSocket = new Socket(GetAddressFamily(), GetSocketType(), GetProtocolType());

          // Address reuse has to be set before Bind for it to affect the bind.
          if (_allowAddressReuse) {
            BaseSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
          }

          // With no address configured, an IPv4 socket binds to whatever the machine's host name
          // resolves to. This call can block on DNS.
          if (BindAddress == null && _localaddr.Length == 0) SetLocalAddress(GetLocalHostName());
          // Still null if the local name was empty or failed to resolve to a usable address; a
          // wildcard or selected address is used instead.
          if (BindAddress == null) {
            if (UseIPv6) {
              if (IsLocalAddressPreferred()) BindAddress = SelectAddress();
              else BindAddress = IPAddress.IPv6Any;
            } else BindAddress = IPAddress.Any;
          }

          // A _localport of 0 lets the OS pick an ephemeral port, which GetLocalPort then reads
          // from the socket once it is active.
          LocalEndPoint = new IPEndPoint(BindAddress, _localport);
          BaseSocket.Bind(LocalEndPoint);
          ApplySocketOptions();

          // In connect mode the remote host and port must already be set, or PrepareRemoteEndPoint
          // throws and the open fails.
          if (_connectToRemote) {
            PrepareRemoteEndPoint();
            BaseSocket.Connect(RemoteEndPoint);
          }
        }
        else {
          // An adopted socket keeps its own binding and connection; none of the cached options are
          // applied to it.
          LocalEndPoint = BaseSocket.LocalEndPoint;
          RemoteEndPoint = BaseSocket.RemoteEndPoint;
        }
        // SendTo relies on non-blocking mode, which turns a full send buffer into the would-block
        // error that starts WaitForWritable.
        BaseSocket.Blocking = false;
        SenderEndPoint = null;
        // A new array each time, so a _bufsize changed while closed takes effect, and the buffer
        // and the count passed to the receive calls always agree.
        _databuf = new byte[_bufsize];
        // Posted before the send gate opens, so incoming data can arrive even before the first
        // send.
        BeginReceive();
        _readyToSend = true;
      }
      catch(Exception ex) {
        // Releases the partially opened socket. _active is still false, because SetActive2 only
        // sets it after Open returns.
        CloseSocket();
        throw new ProtocolException(ex);
      }
    }
    /// <summary>
    /// Shutdown and Close each swallow their own errors, so cleanup always finishes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]protected virtual void CloseSocket() {
      if (BaseSocket != null) {
        try {
          BaseSocket.Shutdown(SocketShutdown.Both);
        }
        catch {}
        try {
          BaseSocket.Close();
        }
        catch {}
      }
      // Clearing the reference makes pending receive and writable callbacks, which compare their
      // state with BaseSocket, stop on their next check.
      BaseSocket = null;
      _readyToSend = false;
    }
    /// <summary>
    /// Connect mode can only change while inactive, because Open decides whether to connect.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal void SetConnectToRemote(bool value) {
      lock(engineLock) {
        if(_active) throw new ProtocolException(117, StringTable.StringLookup.GetString(308484));
        _connectToRemote = value;
      }
    }
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal bool GetConnectToRemote() {
      return _connectToRemote;
    }
    /// <summary>
    /// Refused while active because the receive buffer was allocated at open time with the old
    /// size.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal void SetBufferSize(int size) {
      lock(engineLock) {
        if(_active) throw new ProtocolException(112, StringTable.StringLookup.GetString(308590));
        _bufsize = size;
      }
    }
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal int IsPumpDisabled() {
      return _bufsize;
    }
    /// <summary>
    /// Sends one datagram to RemoteEndPoint. Only one send runs at a time, and a would-block result
    /// is reported as error 135 while a background wait restores the gate.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal virtual void SendTo(byte[] dataBuf, int index, int count) {
      // A null buffer or a zero count returns silently, before the lock and before the state
      // checks.
      if (dataBuf == null || count == 0) return;

      lock(engineLock) {
        // _readyToSend works as a one-send-at-a-time gate. It is cleared just before the send and
        // set again when the send completes or fails, or later by WaitForWritable after a would-block.
        if (!_readyToSend)  throw new ProtocolException(135, StringTable.StringLookup.GetString(308706));
        if (!_active) throw new ProtocolException(109, StringTable.StringLookup.GetString(308754));
        // Throws 102 or 116 when no destination is set, before the gate is closed, so a missing
        // destination leaves sending possible.
        PrepareRemoteEndPoint();
        _readyToSend = false;
        try {
          BaseSocket.SendTo(dataBuf, index, count, SocketFlags.None, RemoteEndPoint);
          RefreshTimer(count);
        } catch(Exception ex) {
          // The would-block case: the gate stays closed, and WaitForWritable is queued with the
          // current socket as its state. Later sends then get error 135 until the socket is
          // writable again.
          if (ex is SocketException && ((SocketException)ex).ErrorCode == 10035) {
            ThreadPool.QueueUserWorkItem(_writableCallback, BaseSocket);
            throw new ProtocolException(135, StringTable.StringLookup.GetString(308706));
          }
          // Any other failure reopens the gate at once, so the caller can retry.
          _readyToSend = true;
          throw new ProtocolException(ex);
        }
        // Reached only after a successful send, which has also been counted by RefreshTimer.
        _readyToSend = true;
      }
    }
    /// <summary>
    /// Runs on a pool thread after a would-block. It polls for writability every 10 ms (Poll takes
    /// 10000 microseconds) plus a 1 ms pause, and stops as soon as the socket is closed or
    /// replaced. Once the socket is writable it opens the send gate and raises OnWritable.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void WaitForWritable(object state) {
      if(BaseSocket != null && (state == (object)BaseSocket)) {
        // Poll exceptions are swallowed and the loop keeps going; only a replaced socket or a
        // successful poll ends it.
        while (!_readyToSend) {
          if (state != (object)BaseSocket) return;
          try { _readyToSend = BaseSocket.Poll(10000, SelectMode.SelectWrite); base.WaitMilliseconds(1); }
          catch(Exception) {}
        }

        // The final check runs under the lock, so a socket closed between the poll and this point
        // does not get its gate reopened or OnWritable raised.
        lock(engineLock) {
          if (state != (object)BaseSocket) return;
          _readyToSend = true;
          try {OnWritable();}catch{}
        }
      }
    }
    /// <summary>
    /// Sends the whole buffer; an empty or null buffer is ignored.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal virtual void Send(byte[] dataBuf) {
      if (dataBuf == null || dataBuf.Length == 0) return;

      SendTo(dataBuf, 0, dataBuf.Length);
    }
    /// <summary>
    /// On an active socket the option is applied first. If that fails, error 700 is thrown and the
    /// cached value is left unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal void SetDontRoute(bool value) {
      lock(engineLock) {
        if (_active) {
          try {
            BaseSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.DontRoute, value);
          }
          catch(Exception ex) {
            string message = StringTable.StringLookup.GetString(308842) + ProtocolException.MessageOf(ex);
            throw new ProtocolException(700, message);
          }
        }
        _dontRoute = value;
      }
    }
    /// <summary>
    /// Returns the DontRoute setting, read from the live socket when active, and falls back to the
    /// cached value if that read fails.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal bool WaitBriefly() {
      bool retVal;
       
      if (_active) {
        try { _dontRoute = (bool)(BaseSocket.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.DontRoute)); } catch {}
      }
      retVal = _dontRoute;
      return retVal;
    }
    /// <summary>
    /// No lock and no socket access: the reuse flag only matters when Open creates a new socket.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public bool WaitRemaining() {
      return _allowAddressReuse;
    }
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void SetAllowAddressReuse(bool value) {
      _allowAddressReuse = value;
    }
    /// <summary>
    /// Unlike SetBufferSize, this may change a live socket. A value of 2048 or less is cached
    /// without being applied, and a rejected value raises error 700 without being cached.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal void SetReceiveBufferSize(int recBufSize) {
      lock(engineLock) {
        if (_active) {
          try {  
            if (recBufSize > 2048)
              BaseSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, recBufSize);
          } catch(Exception ex) {
            string message = StringTable.StringLookup.GetString(308896) + ProtocolException.MessageOf(ex);
            throw new ProtocolException(700, message);
          }
        }
        _recBufSize = recBufSize;
      }
    }
    /// <summary>
    /// Returns the cached size. After ApplySocketOptions has failed to apply a value, this is the
    /// size read back from the socket.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal int OpenFile() {
      return _recBufSize;
    }
    /// <summary>
    /// Same rules as SetReceiveBufferSize, applied to the OS send buffer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal void SetSendBufferSize(int sndBufSize) {
      lock(engineLock) {
        if (_active) {
          try {  
            if (sndBufSize > 2048)
              BaseSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer, sndBufSize);
          } catch(Exception ex) {
            string message = StringTable.StringLookup.GetString(308956) + ProtocolException.MessageOf(ex);
            throw new ProtocolException(700, message);
          }
        }
        _sndBufSize = sndBufSize;
      }
    }
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal int CloseFile() {
      return _sndBufSize;
    }
    /// <summary>
    /// Sets the local bind address. Empty input means "any address". A
    /// literal IP is parsed directly, and anything else is resolved by DNS.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal void SetLocalAddress(string localaddress) {
      lock(engineLock) {
        if (_active) throw new ProtocolException(107, StringTable.StringLookup.GetString(309018));
        // A new id makes any lookup still in flight from an earlier call fail its id check in
        // OnHostResolved.
        _resolveId++;
        BindAddress = null;
        LocalEndPoint = null;
        _localaddr = localaddress == null ? "" : localaddress;
        // TryParse writes null into BindAddress when parsing fails, so the wait loop below can
        // tell when the callback has set it.
        if (_localaddr.Length == 0 || IPAddress.TryParse(localaddress, out BindAddress)) {
          return;
        }

        base.ResetState();
        Pending = null;
        // OnHostResolved takes engineLock before it sets either field, so this wait depends on
        // WaitMilliseconds releasing that lock while it sleeps.
        Dns.BeginGetHostEntry(_localaddr, _hostResolvedCallback, _resolveId);
        // Waits until the callback sets BindAddress or stores its error in Pending.
        while (BindAddress == null && Pending == null)
          WaitMilliseconds(100);
      }
    }
    /// <summary>
    /// Prefers the first resolved address of the family chosen by UseIPv6 and otherwise keeps the
    /// first address of any family. An empty address list throws inside the try and is stored as
    /// the pending error.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal void OnHostResolved(System.IAsyncResult ar) {
      lock(engineLock) {
        if (_resolveId.Equals(ar.AsyncState)) { // Ignore resolve complete if the host has been reset
          try {
            IPHostEntry he = Dns.EndGetHostEntry(ar);
            BindAddress = he.AddressList[0];
            for (int i = 0; i < he.AddressList.Length; i++) {
              if (he.AddressList[i].AddressFamily ==
                (UseIPv6 ? AddressFamily.InterNetworkV6 : AddressFamily.InterNetwork)) {
                  BindAddress = he.AddressList[i];
                  break;
              }
            }
            // The resolved literal replaces the host name, so later queries and reopenings skip
            // DNS.
            _localaddr = BindAddress.ToString();
          }
          catch(Exception ex) {
            Pending = new ProtocolException(ex);
          }
          finally {
            // Runs on both success and failure, so a thread waiting on engineLock is woken either
            // way.
            NetworkHelpers.PulseAll(engineLock);
          }
        }
      }
    }

    /// <summary>
    /// While active, the address is read from the bound socket. Otherwise it is the configured
    /// text, or the local host name when none is set (empty under IPv6).
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal string GetLocalAddress() {
      lock(engineLock) {
        if (_active) return ((IPEndPoint)BaseSocket.LocalEndPoint).Address.ToString();
        else return _localaddr.Length > 0 ? _localaddr : GetLocalHostName();
      }
    }
    /// <summary>
    /// While active, this reports the port actually bound, which differs from _localport when that
    /// was 0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal int GetLocalPort() {
      lock(engineLock) {
        if (_active) return ((IPEndPoint)BaseSocket.LocalEndPoint).Port;
        else return _localport;
      }
    }
    /// <summary>
    /// Refused while active with error 106. Clearing LocalEndPoint means Open builds a new one from
    /// this port.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal void SetLocalPort(int localport) {
      lock(engineLock) {
        if (_active) throw new ProtocolException(106, StringTable.StringLookup.GetString(287478));
        LocalEndPoint = null;
        _localport = localport;
      }
    }
    /// <summary>
    /// Sets the destination. Changes are refused while active unless connect mode is on. An empty
    /// name clears the destination, the broadcast keyword selects IPAddress.Broadcast and turns on
    /// SO_BROADCAST, a literal is parsed, and any other name blocks until OnAddressResolved
    /// answers.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void SetRemoteHostName(string destaddress) {
      lock(engineLock) {
        if (_active && !_connectToRemote) throw new ProtocolException(101, StringTable.StringLookup.GetString(287622));

        // Stale remote lookups are dropped by OnAddressResolved once this id changes.
        _resolveId++;

        RemoteAddress = null;
        RemoteEndPoint = null;
        _destaddr = destaddress == null ? IEngineAccess.Empty : destaddress;
        if(_destaddr.Length == 0) {
          return;
        }
        // Broadcast is turned off first, so switching away from the broadcast keyword does not
        // leave it enabled.
        if (BaseSocket != null) {
          BaseSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 0);
        }
        // Compared with the caller's string exactly, with no case folding.
        if (destaddress.Equals(StringTable.StringLookup.GetString(309126))) {
          RemoteAddress = IPAddress.Broadcast;
          if (BaseSocket != null) {
            BaseSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
          }
          return;
        }
        // TryParse leaves RemoteAddress null on failure, which keeps the wait loop below running
        // until the callback answers.
        if(IPAddress.TryParse(_destaddr, out RemoteAddress)) {
          return;
        }

        Pending = null;
        Dns.BeginGetHostEntry(_destaddr, _addressResolvedCallback, _resolveId);
        while (RemoteAddress == null && Pending == null)
          WaitMilliseconds(100);
      }
    }
    /// <summary>
    /// Unlike OnHostResolved, this accepts only an address of the family chosen by UseIPv6. If none
    /// exists it stores error 102, with a family-specific message, as the pending error.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal void OnAddressResolved(System.IAsyncResult ar) {
      lock(engineLock) {
        if (_resolveId.Equals(ar.AsyncState)) { // Ignore resolve complete if the host has been reset
          try {
            IPHostEntry he = Dns.EndGetHostEntry(ar);
            // RemoteAddress was cleared by SetRemoteHostName, so it stays null here unless a
            // matching address is found.
            for (int i = 0; i < he.AddressList.Length; i++) {
              if (he.AddressList[i].AddressFamily ==
                (UseIPv6 ? AddressFamily.InterNetworkV6 : AddressFamily.InterNetwork)) {
                  RemoteAddress = he.AddressList[i];
                  break;
              }
            }
            if (RemoteAddress == null) {
              string message;
              if (UseIPv6) message = StringTable.StringLookup.GetString(309178); else message = StringTable.StringLookup.GetString(309160);
              message += StringTable.StringLookup.GetString(309206);
              throw new ProtocolException(102, message);
            }
            // As with the local address, the resolved literal replaces the name.
            _destaddr = RemoteAddress.ToString();
          }
          catch(Exception ex) {
            Pending = new ProtocolException(ex);
          }
          finally {
            NetworkHelpers.PulseAll(engineLock);
          }
        }
      }
    }
    /// <summary>
    /// Returns the text as last set or resolved: an IP literal after a successful lookup, or the
    /// caller's text for a literal or the broadcast keyword.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal string GetRemoteHostName() {
      return _destaddr;
    }
    /// <summary>
    /// A new port drops the cached RemoteEndPoint, so the next send or connect rebuilds it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal void SetRemotePort(int destport) {
      lock(engineLock) {
        if (_active && !_connectToRemote) throw new ProtocolException(100, StringTable.StringLookup.GetString(287768));
        RemoteEndPoint = null;
        _destport = destport;
      }
    }
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal int GetRemotePort() {
      return _destport;
    }
    /// <summary>
    /// Turning receiving off does not stop the posted receive; it holds completed datagrams inside
    /// OnReceiveCompleted.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal void SetReceiving(bool receiving) {
      lock(engineLock) {
        _receiving = receiving;

        // Wakes an OnReceiveCompleted waiting for receiving to resume, so it does not wait out its
        // 100 ms timeout.
        NetworkHelpers.PulseAll(engineLock);
      }
    }
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal bool IsReceiving() {
      return _receiving;
    }
    /// <summary>
    /// Posts exactly one asynchronous receive on the current socket. A failure to post is reported
    /// through FireError, and the loop tries again until one is posted or BaseSocket becomes null.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal void BeginReceive() {
      bool receivePending = false;
      // Called with engineLock held from OnReceiveCompleted and from Open, so the socket cannot be
      // replaced between the checks.
      while (BaseSocket != null && !receivePending) {
        try {
          if (UseIPv6) {
            // The sender placeholder has to match the socket's address family for ReceiveFrom, so
            // it is reset before each post.
            SenderEndPoint = new IPEndPoint(IPAddress.IPv6Any, 0);
          }
          else {
            SenderEndPoint = new IPEndPoint(IPAddress.Any, 0);
          }

          // The current socket is passed as async state, which lets OnReceiveCompleted ignore
          // completions that belong to a socket since closed or replaced.
          if (_packetInfo) {
            BaseSocket.BeginReceiveMessageFrom(_databuf, 0, _bufsize, SocketFlags.None, ref SenderEndPoint, _receiveCallback, BaseSocket);
          }
          else {
            BaseSocket.BeginReceiveFrom(_databuf, 0, _bufsize, SocketFlags.None, ref SenderEndPoint, _receiveCallback, BaseSocket);
          }

          receivePending = true;
        } catch (Exception ex) {
          ProtocolException error = new ProtocolException(ex);
          FireError(error.GetErrorCode(), error.GetMessageText());
        }
      }
    }
    /// <summary>
    /// Finishes one receive and delivers a copy of the datagram to OnDataReceived. It then posts
    /// the next receive, unless the socket changed while this ran.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void OnReceiveCompleted(IAsyncResult ar) {
      lock (engineLock) {
        // Returns without posting again, which ends the receive chain of a closed or replaced
        // socket.
        if (ar.AsyncState != (object)BaseSocket) return;

        try {
          int recvLen = 0;
          if (_packetInfo) {
            SocketFlags sockFlags = SocketFlags.None;
            IPPacketInformation pktInfo;
            // The packet-info form also yields the address the datagram was sent to; it is kept
            // for the packet-destination query.
            recvLen = BaseSocket.EndReceiveMessageFrom(ar, ref sockFlags, ref SenderEndPoint, out pktInfo);
            _packetDestination = pktInfo.Address;
          }
          else {
            recvLen = BaseSocket.EndReceiveFrom(ar, ref SenderEndPoint);
          }

          // Waits in 100 ms slices, releasing the lock through the monitor, until
          // SetReceiving(true) pulses. If the socket changes meanwhile the datagram is dropped.
          while(!_receiving) {
            NetworkHelpers.WaitMonitor(engineLock, 100);
            if (ar.AsyncState != (object)BaseSocket) return;
          }

          // The copy is needed because _databuf is reused by the next receive. For example, a
          // 300-byte datagram read into a 4096-byte buffer yields a 300-byte array.
          byte[] receivedBytes = new byte[recvLen];
          Array.Copy(_databuf, 0, receivedBytes, 0, recvLen);
          RefreshTimer(recvLen);
          IPEndPoint iPEndPoint = (IPEndPoint)SenderEndPoint;
          string remotehost = iPEndPoint.Address.ToString();
          int remoteport = iPEndPoint.Port;

          // Runs under engineLock, so a handler that sends or reconfigures does so on the same
          // thread without waiting for the lock.
          OnDataReceived(receivedBytes, remotehost, remoteport);

          // The handler may have closed or replaced the socket; in that case no further receive is
          // posted.
          if (ar.AsyncState != (object)BaseSocket) return;
        }
        catch (Exception ex) {
          // Exceptions that are not socket exceptions are dropped without a report, and a new
          // receive is still posted.
          if (ex is System.Net.Sockets.SocketException) {
            int errorCode = ((SocketException)ex).ErrorCode;

            switch (errorCode) {
              case 10035: // Normal, non error.
                break;
              case 10038: // Socket operation on nonsocket.  This occurs after associated socket is closed.  Ignore.
                break;
              // This code gets its own message; every other socket error code gets the default
              // one.
              case 10054:
                FireError(errorCode, StringTable.StringLookup.GetString(309270));
                break;
              default:
                FireError(errorCode, StringTable.StringLookup.GetString(309368));
                break;
            }
          }
        }

        // Posting again here keeps one receive outstanding at all times while the socket stays the
        // same.
        BeginReceive();
      }
    }
    /// <summary>
    /// Called for each datagram with its sender's address and port; the base version does nothing,
    /// so subclasses override it to consume data.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public virtual void OnDataReceived(byte[] data, string remoteHost, int remotePort) {}
    /// <summary>
    /// Raised after a would-block send once the socket can accept data again; the base version does
    /// nothing.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public virtual void OnWritable() {}
    /// <summary>
    /// Errors from receiving reach this method, and this version discards them.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public override void FireError(int ErrorCode, string ErrorDescription) {}
  }
}
