/*
 * Sends ICMP echo requests and matches the replies. Connect sets the remote host, stamps a copy of
 * the payload with a packet id at offset 0 and a send time at offset 4, and sends it. When
 * attempts are nonzero and CaptureStartTicks is false, it then blocks under engineLock until the
 * socket goes inactive. RaiseDataIn checks each echo reply or error message against packetId and
 * records round-trip time, responder and any error code. It then hands the response to
 * RaiseResponse and deactivates the socket, which ends that wait.
 */
using System;
using nsoftware.Sys.Internal.Public;

namespace FileTransfer {
  internal sealed class PingSession : IcmpSocket {
    /* Private Instance Fields */

    private static long countsPerMillisecond;
    /// <summary>
    /// Request body template; Connect overwrites the first eight bytes of a copy, and ResizeBuffer
    /// keeps it at least 12 bytes long so those always fit.
    /// </summary>
    private byte[] payload = new byte[64];
    private int errorCode = -1;  // error code reported for the current request
    /// <summary>
    /// Recomputed on every Connect; replies carrying a different id are dropped while attempts are
    /// nonzero.
    /// </summary>
    private int packetId = 0;  // id of the packet being sent
    private long sentTime = 0;  // time the packet was sent
    private long roundTripTime = 0;  // time it took to receive a response
    private string remoteHost = "";  // address of the host that responded
    private IPingComponent events = null;  // the control for firing events

    // static constructor
    static PingSession() {
      countsPerMillisecond = 0;
      {
        // Receives counts per second; on failure the value is forced back to zero.
        Boolean hasFrequency = NSSystem.QueryPerformanceFrequency(ref countsPerMillisecond);
        if (!hasFrequency) {
          countsPerMillisecond = 0;  // no fine timing
        }
      }
      // Example: 10,000,000 counts per second gives 10,000 per millisecond; a frequency under 1000
      // divides down to zero, which also selects the TickCount fallback.
      countsPerMillisecond = countsPerMillisecond/1000;  // counts per millisecond
    }
    
    // constructor
    internal PingSession(object creator, object sink) : base(null, sink) {
      if (creator is IPingComponent) {
        events = (IPingComponent)creator;
      }

      // Default data;
      for (int j = 0; j < payload.Length; j++) {
        // Default fill for every payload byte.
        payload[j] = 0x2a;
      }
      // echo request
      this.SetIcmpType(8);
      
      this.SetConnectToRemote(true);
    }
    
    // gets a timestamp
    private long GetTimestamp() {
      long counter = 0L;
      Boolean useCounter;

      // The counter is used only when a frequency exists and the query succeeds; counter
      // 50,000,000 at 10,000 per millisecond gives a stamp of 5000.
      useCounter = ((countsPerMillisecond != 0L) && (NSSystem.QueryPerformanceCounter(ref counter)));
      long stamp = (useCounter)
                                      ? counter/countsPerMillisecond
                                      : Environment.TickCount;

      return stamp;
    }
    
  
    protected internal override string ProcessCommand(OptionSpec option) {
      string result = base.ProcessCommand(option);

      return result;
    }
    
    /// <summary>
    /// Returns the payload length in bytes, 64 until ResizeBuffer changes it.
    /// </summary>
    internal int GetIcmpType() {
      int length = payload.Length;

      return length;
    }
    
    internal void ResizeBuffer(int size) {
      size = Math.Max(size, 12);
      // The old payload is tiled into the new buffer; growing 64 to 150 copies 64 bytes at 0 and
      // 64, then 22 bytes at 128.
      int chunk = Math.Min(size, payload.Length);
      byte[] resized = new byte[size];
      
      for (Int32 j = 0; j < size; j = j + chunk) {
        Array.Copy(payload, 0, resized, j, Math.Min(chunk, size-j));
      }
      
      payload = resized;
      
      // Four extra bytes are added to the payload size when raising the packet size above the base
      // maximum.
      if (size + 4 > base.GetMaxPayloadSize()) {
        this.SetPacketSize(size + 4);
      }
    }
    
  
    protected override Boolean IsLocalAddressPreferred() {
      Boolean preferred = true;

      return preferred;
    }
    
    internal void SetIcmpType(int type) {
      base.SetIcmpType(type);
    }
    
    /// <summary>
    /// Returns the ICMP type held by the base socket, which Connect compares with 8.
    /// </summary>
    internal int GetIcmpCode() {
      int type = base.GetIcmpType();

      return type;
    }
    
    /// <summary>
    /// Returns the id of the most recently sent packet.
    /// </summary>
    internal int GetMaxPayloadSize() {
      int id = packetId;

      return id;
    }
    
    internal String GetRemoteHost() {
      String host = remoteHost;

      return host;
    }
    
    internal int GetRoundTripTime() {
      // Milliseconds from the last reply, truncated to int.
      int time = (int)roundTripTime;

      return time;
    }
    
    internal Boolean HasNoPending() {
      // True when the socket is inactive or Attempts is zero or less.
      Boolean noPending = !(this.IsActive()) || (Attempts <= 0);

      return noPending;
    }
    
  
    // Methods
    internal void SendHandshake(String host, String address) {
      DnsResolverBase resolver = new DnsResolverBase(null, engineLock);

      // six 0xff bytes followed by 16 copies of the address
      byte[] packet = new byte[102];
      // With a six-byte encoded address, 6 + 16 × 6 = 102 fills the buffer exactly.
      byte[] addressBytes = StringUtil.EncodeDefault(StringUtil.EncryptText(8, address));
      for (Int32 j = 0; j < 6; j++) {
        packet[j] = 0xff;
      }
      for (Int32 k = 0; k < 16; k++) {
        addressBytes.CopyTo(packet, 6 + k*addressBytes.Length);
      }
      
      // Sent through a separate DnsResolverBase to port 9 of host, not through this ICMP socket.
      resolver.SetRemoteHostName(host);
      resolver.SetRemotePort(9);
      resolver.SetActive2(true);
      resolver.SendBytes(packet);
    }
    

    internal void Connect(String host) {
      try {
        // Cleared first so an earlier responder is not reported for this request.
        remoteHost = IEngineAccess.Empty;
        if (host == null || host.Length == 0) {
            this.SetActive2(false);
            return;
        }
        // With attempts set, a still-active socket from the previous request is shut down first.
        if (this.GetAttempts() != 0) {
            this.SetActive2(false);
            this.SetConnectToRemote(true);
        }

        this.SetRemoteHostName(host);

        // Over IPv6 an echo request of type 8 is switched to 128, the ICMPv6 echo request type.
        if (UseIPv6 || ((this.RemoteAddress != null) && (this.RemoteAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6))) {
          if (this.GetIcmpCode() == 8) {
            this.SetIcmpType(128);
          }
        }
        
        if (!(this.IsActive()) && ((this.GetAttempts() == 0) || this.CaptureStartTicks())) {
            this.SetConnectToRemote(false);
        }
        
        // -1 means no error; RaiseDataIn replaces it only for kinds 1 and 3.
        errorCode = -1;
       
        // setup data to send
        byte[] data = StringUtil.CopyOrEmpty(payload);
        sentTime = GetTimestamp();
        // Addition binds before XOR: sentTime 1000, previous id 0, hash 5 gives 1000 ^ 5 = 1005.
        packetId = (Int32)(sentTime + packetId ^ this.GetHashCode());
        
        // insert 4 bytes id and 4 bytes time sent
        byte[] field = StringUtil.IntToBytesWithSize(packetId, 4);
        Array.Copy(field, 0, data, 0, field.Length);
        field = StringUtil.LongToBigEndianBytes(sentTime, 4);
        Array.Copy(field, 0, data, 4, field.Length);
        
        if (!(this.IsActive())) {
          this.SetActive2(true);
        }
        
        // reset state before sending
        ((TraceRecorder)this).ResetState();

        // send it
        this.BuildAndSend(data, 0, data.Length);

        // wait on receive
        if (this.GetAttempts() == 0 || this.CaptureStartTicks()) {
            // No wait when attempts are zero or CaptureStartTicks is true; replies arrive later
            // through RaiseDataIn.
            return;
        }
    
        // run the loop until data arrives
        lock(engineLock) {
          // RaiseDataIn deactivates the socket when a matching reply arrives, which ends this
          // loop.
          while (this.IsActive()) {
            ((TraceRecorder)this).WaitRemaining();
          }
        }
      
      
        // An error code left by RaiseDataIn becomes a ProtocolException with code 127 as the last
        // error.
        if (errorCode != -1) {
            string errorText;

            errorText = DescribeError(errorCode);
            this.SetLastError(new ProtocolException(127, errorText));
        }
      }
      catch (Exception ex) {
        // clear the time variables so that any receives that might happen later don't set them
        roundTripTime = 0;
        // Both times are zeroed so a late reply cannot produce a round-trip time for this request.
        sentTime = 0;
        throw ex;
      }
      finally {
        // The socket is left active only when attempts are zero or CaptureStartTicks is true.
        if ((this.GetAttempts() != 0) && (this.IsActive()) && !this.CaptureStartTicks()) {
            this.SetActive2(false);
        }
        ((IEngineAccess)this).CheckEvents();
      }
    
    }
    
    /// <summary>
    /// Codes 0 to 12 map to fixed text; any other code yields "Unknown Error" followed by the
    /// number.
    /// </summary>
    private string DescribeError(int code) {
      string ret;

      switch(code) {
        case 0: ret = "No statistics are available at this time."; break;
        case 1: ret = "There are no msgbuffers (arpdrv must be complied with BUFFERS)"; break;
        case 2: ret = "The dest address could not be found (ping can only be sent to local LAN address, not a net address"; break;
        case 3: ret = "Destination address could not be reached"; break;
        case 4: ret = "Timeout expired while waiting for response from destination"; break;
        case 5: ret = "The requested service (protocol, loadmodule) did not accept the request"; break;
        case 6: ret = "The requested interface (arpdrv host address) could not be found"; break;
        case 7: ret = "The xport send tx descriptors is full"; break;
        case 8: ret = "The destination address could not be found in the arp cache"; break;
        case 9: ret = "The xport buffer is to small (check ip buffer size in xport)"; break;
        case 10: ret = "Transmission could not be done on a netdrv network, because the underlying connection is down."; break;
        case 11: ret = "Transmission failed because no route was available for the destination network."; break;
        case 12: ret = "Transmission failed because a gateway was not available to reach the destination network."; break;
        default: ret = String.Format("Unknown Error {0}.", code); break;
      }

      return ret;
    }
    
    /// <summary>
    /// Kinds 1 and 3 carry an error message with the id at offset 28; kinds 0, 8 and 129 carry an
    /// echo with the id at offset 0 and send stamp at offset 4.
    /// </summary>
    public override void RaiseDataIn(int kind, int ipErrNum, byte[] data, bool last, String ipErrRemoteAddr) {
      int id = 0;
      int sentStamp = 0;
      String description = "";

      switch(kind) {
        case 1:
        case 3:
          // At least 32 bytes are needed so the four-byte read at offset 28 stays in range.
          if (data.Length < 32) {
            return;
          }
          id = StringUtil.ReadBigEndianInt32At(data, 28);
          if ((this.GetAttempts() != 0) && (id != packetId)) {
            return;
          }
          errorCode = ipErrNum;
          description = DescribeError(errorCode);
          break;
        case 0:
        case 8:
        case 129:
          // Kind 8 is accepted only while IsActive2 holds; eight bytes cover the id and stamp.
          if (((kind == 8) && !(this.IsActive2())) || (data.Length < 8)) {
            return;
          }
          id = StringUtil.ReadBigEndianInt32At(data, 0);
          if ((this.GetAttempts() != 0) && (id != packetId)) {
            return;
          }
          sentStamp = StringUtil.ReadBigEndianInt32At(data, 4);
          description = "Echo Request";
          break;
        default:
          return;
      }

      // Computed for error messages as well as echo replies.
      roundTripTime = (int)(GetTimestamp() - sentTime);
      remoteHost = ipErrRemoteAddr;
      
      // Error messages leave sentStamp at zero, so only echo stamps become an elapsed time.
      if (sentStamp != 0)
      {
      	sentStamp = (int)(GetTimestamp() - sentStamp);
      }
      
      // Raise the OnResponse event
      this.RaiseResponse(id, ipErrRemoteAddr, description, sentStamp);
      
     // Deactivating here releases the wait loop in Connect.
     if(this.GetAttempts() != 0 && !this.CaptureStartTicks())
        {
            this.SetActive2(false);
        }
    }
    
    /// <summary>
    /// Errors are forwarded only when the creator implements IPingComponent.
    /// </summary>
    public override void FireError(int reserved, string description) {
      if (events != null) {
        events.FireError(reserved, description);
      }
    }
    
    public void RaiseResponse(int id, string address, string description, int time) {
      // The response is only raised when both events and Pending are set.
      if ((events != null) && (Pending != null)) {
        events.FireResponse(id, address, description, time);
      }
    }
  }
}
