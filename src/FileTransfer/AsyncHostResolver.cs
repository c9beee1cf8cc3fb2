/*
 * Runs a traceroute over an ICMP socket. ResolveHosts sends one echo packet per hop, with a
 * time-to-live of hop index plus one, then waits on SyncRoot. RaiseDataIn is called for each
 * incoming ICMP message; it records the reply in hopStatus and in the hop's SessionInfo, then
 * pulses SyncRoot so the send loop can settle that hop. Each hop is reported to the owning
 * ITracerouteEngine. When asyncResolve is set, host names are looked up through Dns.BeginResolve,
 * and the finally block of ResolveHosts waits for those lookups before clearing the running flag.
 */
using System;
using System.Net;
using System.Net.Sockets;
using nsoftware.Sys.Internal.Public;

namespace FileTransfer {

/// <summary>
///   Traces the route to a host by sending ICMP echo requests with an increasing time-to-live.
/// </summary>
internal sealed class AsyncHostResolver : IcmpSocket  {

    #region Constructors

    /// <summary>
    /// The base receives a null owner. Events reach an engine only when owner implements
    /// ITracerouteEngine; otherwise FireError, NotifyHop and NotifyHopResolved drop them.
    /// </summary>
    internal AsyncHostResolver(object owner, object context) : base(null, context) {
        Initialize();

        if (owner is ITracerouteEngine) {
            engine = ((ITracerouteEngine)owner);
        }

        SetAttempts(60);
        SetActive(true);

        // This is assigned after Initialize because Initialize resets the callback to null.
        resolveCallback = new AsyncCallback(OnDestinationResolved);

        // The counter frequency is in ticks per second, and dividing by 1000 gives ticks per
        // millisecond, so GetTimeCoefficient returns milliseconds. For example, 10,000,000 Hz
        // gives 10,000 ticks per ms. A failed query, or a frequency below 1000, leaves 0, and
        // GetTimeCoefficient then falls back to Environment.TickCount.
        if (!NSSystem.QueryPerformanceFrequency(ref perfFrequency))
        	perfFrequency = 0;
        	
		perfFrequency = (perfFrequency / 1000);

		if (Environment.OSVersion.Version.Major > 5)
		    base.SetActive4(true);
    }

    /// <summary>
    /// The defaults give a 10 × 1000 = 10,000 ms wait per hop and up to 64 hops. hopStatus and
    /// pendingResolves hold one entry per hop index.
    /// </summary>
    private void Initialize() {
        maxHops = 64;
        currentHop = 0;
        timeout = 10;
        timeScale = 1000;
        sequenceId = 0;
        hopStatus = new int[256];
        asyncResolve = false;
        resolveCallback = null;
        pendingResolves = new IAsyncResult[256];
        completedCount = 0;
        hops = new ExtendedArrayList();
        running = false;
        perfFrequency = 0;
        engine = null;
    }

    #endregion

    #region Private Methods - Helpers

    /// <summary>
    /// Returns a millisecond count from either the performance counter or TickCount. Only
    /// differences between two calls are used.
    /// </summary>
    private long GetTimeCoefficient() {
        long t = 0;
        if (perfFrequency == 0 || !NSSystem.QueryPerformanceCounter(ref t))
            return Environment.TickCount;        
        return t / perfFrequency;    	
    }

    /// <summary>
    /// Handles one named option and passes every other option to the base. A flag query appends
    /// whether timeScale is 1. A set makes the timeout count in milliseconds when truthy (scale 1),
    /// or in seconds otherwise (scale 1000).
    /// </summary>
    protected internal override string ProcessCommand(OptionSpec option) {
        if (!option.MatchesName(StringTable.StringLookup.GetString(409968)))
            return base.ProcessCommand(option);

        if (option.IsFlag())
            return IEngineAccess.DefaultResult + (timeScale == 1);

        this.timeScale = option.IsTruthy() ? 1 : 1000;
        return IEngineAccess.DefaultResult;
    }

    #endregion

    #region Private Methods - Control messages

    /// <summary>
    /// Resets per-run state so that hop indexes from a previous run cannot match new replies.
    /// </summary>
    private void ClearInternalState() {
        currentHop = 0;
        for (int i = 0; i < hopStatus.Length; i++) {
            hopStatus[i] = PINGSTATUS_CLEAR;
        }
        hops.Clear();
    }

    #endregion

    #region Public Methods
    
    public ExtendedArrayList GetIcmpCode()
    {
        ExtendedArrayList result = hops;
        return result;
    }

    public int GetMaxPayloadSize() {
        int value = maxHops;
        return value;
    }

    /// <summary>
    /// Negative values clamp to 0, and 0 lets ResolveHosts probe up to 255 hops.
    /// </summary>
    internal void SetMaxConcurrent(int value) {
        maxHops = (value < 0) ? 0 : value;
    }

    internal int GetTimeoutCount() {
        int value = timeout;
        return value;
    }

    internal void SetIcmpType(int value) {
        timeout = value;
    }
	
    /// <summary>
    /// SetActive2 is called only when the flag actually changes.
    /// </summary>
    private void SetRunning(bool a) {
        if (running == a) return;
        running = a;
        SetActive2(a);
    }

    private bool IsRunning() {
        bool value = running;
        return value;
    }

    public bool IsIdle() {
        bool value = !running;
        return value;
    }

    protected override bool IsLocalAddressPreferred() {
        return false;
    }

    /// <summary>
    /// An empty or null host deactivates and returns without a run. A second call while a run is
    /// active throws instead.
    /// </summary>
    internal void ResolveHosts(String host) {
        if (host == null || host.Length == 0) {
            SetActive2(false);
            return;
        }
        if (IsRunning()) throw new ProtocolException(17312, StringTable.StringLookup.GetString(309594));
        ((TraceRecorder)this).ResetState();
        SetRunning(true);
        ClearInternalState();
        base.SetRemoteHostName(host);
        // IPv6 targets use ICMPv6 echo request type 128; others use ICMP echo type 8, both with
        // code 0.
        if (UseIPv6 || (this.RemoteAddress != null && this.RemoteAddress.AddressFamily ==  AddressFamily.InterNetworkV6))
            base.SetIcmpType(128);
        else
            base.SetIcmpType(8);
        SetIcmpCode(0);

        // The packet layout is: byte 0 holds the hop index, bytes 1 to 3 hold the low 24 bits of
        // the start time in little-endian order, and bytes 4 to 19 are filler. For example,
        // sequenceId 0x123456 becomes 0x56, 0x34, 0x12. RaiseDataIn reads these bytes back to
        // match replies to this run.
        sequenceId = (int)(GetTimeCoefficient() & 16777215L);
        byte[] packet = new byte[21];
        packet[1] = (byte) sequenceId;
        packet[2] = (byte) (sequenceId >> 8);
        packet[3] = (byte) (sequenceId >> 16);
        for (int i = 4; i < 20; i++) {
            packet[i] = (byte) '*';
        }

        try {
          completedCount = 0;
          
          SessionInfo hop = null;
          currentHop = 0;
          while (currentHop < ((maxHops == 0) ? 255 : maxHops) && IsActive()) {

            hop = new SessionInfo();
            
            // The hop is appended before sending so RaiseDataIn can find it by index through
            // hops.GetAt.
            hops.Append(hop);
              
            pendingResolves[currentHop] = null;

            packet[0] = (byte)currentHop;
            // Hop index 0 is sent with TTL 1, so the first router answers it.
            SetTimeToLive(currentHop + 1);

            hop.Timestamp = GetTimeCoefficient();

            // Sending is retried while it fails with error code 135, waiting under SyncRoot
            // between tries. Any other error leaves the loop, and the finally block still clears
            // running.
            while (true) {
              try {
                BuildAndSend(packet, 0, packet.Length);
                break;
              } catch (ProtocolException e) {
                if (e.GetErrorCode() != 135) throw e;
                lock (SyncRoot) {
                  ((TraceRecorder)this).WaitRemaining();
                }
              }
            }
            lock (SyncRoot) {
                // Waits until RaiseDataIn changes this hop's status. If the deadline passes first,
                // the host is cleared and the hop is marked as an error.
                while (hopStatus[currentHop] == PINGSTATUS_CLEAR && IsActive())
                {
                    if (GetTimeCoefficient() > hop.Timestamp + (timeout * timeScale))
                    {
                    	hop.SetHost("");
                    	hopStatus[currentHop] = PINGSTATUS_ERROR;
                    	break;
                    }
                    ((TraceRecorder)this).WaitRemaining();
                }

                String message = StringTable.StringLookup.GetString(410020) + currentHop;
                
                // The port field carries elapsed milliseconds, so -1 marks a hop with no time.
                // Error hops are counted as complete here.
                if (hopStatus[currentHop] == PINGSTATUS_ERROR)
                {
                    hop.SetPort(-1);
                    message += StringTable.StringLookup.GetString(410032);
                    hop.SetTimeout(17302);
                    hop.SetToken(message);
                    FireError(17302, message);
                    completedCount += 1;
                }
                else if (hopStatus[currentHop] == PINGSTATUS_REACHED)
                {
                  message += StringTable.StringLookup.GetString(410058);
                  hop.SetTimeout(17303);
                  hop.SetToken(message);
                  FireError(17303, message);
                }
    
                BeginHostResolve(currentHop, hop.GetHost(), hop.GetPort());
            }

            // This is incremented outside the lock. RaiseDataIn drops replies whose hop index is
            // above currentHop.
            currentHop = currentHop + 1;
          }          
        }
        finally {
            // With asyncResolve set, this waits until completedCount reaches the number of hops
            // sent or running clears. The inner finally clears running even if the wait throws.
            try {
                if (asyncResolve) {
                    lock(SyncRoot) {
                        while (completedCount < currentHop && IsRunning()) ((TraceRecorder)this).WaitRemaining();
                    }
                }
            }
            finally {
                SetRunning(false);
            }
        }

      
    }
    
    #endregion

    #region Properties

    internal bool IsAsyncResolve() {
        bool value = asyncResolve;
        return value;
    }

    internal void SetAsyncResolve(bool value) {
        asyncResolve = value;
    }
    #endregion

    #region APIs
	
    internal void Resolve(String host) {
        ResolveHosts(host);
    }

    /// <summary>
    /// A lookup starts only with asyncResolve set, a non-empty host, and none already pending for
    /// that index; the index travels as the async state. Hops are reported 1-based, so index 0 is
    /// hop 1.
    /// </summary>
    internal void BeginHostResolve(int hopIndex, String host, int time) {
        if (asyncResolve && host.Length > 0 && pendingResolves[hopIndex] == null) 
            pendingResolves[hopIndex] = Dns.BeginResolve(host, resolveCallback, hopIndex);
        NotifyHop(hopIndex + 1, host, time);
    }

    #endregion

    #region Events

    /// <summary>
    /// A result that is not the one stored for its index is not applied to the hop. A failed lookup
    /// stores a prefixed message with the exception text. Either way the completion is counted and
    /// waiters are pulsed, which releases the wait in ResolveHosts.
    /// </summary>
    private void OnDestinationResolved(IAsyncResult a) {
        int hopIndex = (int)a.AsyncState;
        if (pendingResolves[hopIndex] == a) {
            SessionInfo hop = ((SessionInfo)hops.GetAt(hopIndex));

            try {
                IPHostEntry hostEntry = Dns.EndResolve(a);
                hop.SetResource(hostEntry.HostName);
            }
            catch (Exception e) {
              hop.SetResource(StringTable.StringLookup.GetString(410112) + e.Message);
            }
            NotifyHopResolved(hopIndex + 1, 0, hop.GetResource());
        }
        lock (SyncRoot) {
            completedCount += 1;
            NetworkHelpers.PulseAll(SyncRoot);
        }
    }

    private bool IsIPv6Target() {
        return UseIPv6 || (this.RemoteAddress != null && this.RemoteAddress.AddressFamily == AddressFamily.InterNetworkV6);
    }
    

    /// <summary>
    /// While IsActive2 is false, replies are matched by the sequence bytes. Echo replies carry the
    /// hop index in byte 0; error messages carry it at offset 28, or 48 for IPv6 targets, with the
    /// sequence bytes just after it. While IsActive2 is true, no matching is done, and error
    /// messages are credited to currentHop.
    /// </summary>
    public override void RaiseDataIn(int type, int code, byte[] data, bool truncated, string source) {
        int a = 0;
        int c = 0;

        switch (type) {
            case ICMP_ECHO_REPLY:
            case ICMP6_ECHO_REPLY:
                if (!IsActive2()) {
                    if (data.Length < 4) return;
                    c = (data[1]) | (data[2] << 8) | (data[3] << 16);
                    if (c != sequenceId) return;
                }
                a = data[0];
                if (a > currentHop) return;
                hopStatus[a] = PINGSTATUS_STATUS;
                break;
            case ICMP6_DEST_UNREACHABLE:
            case ICMP_DEST_UNREACHABLE:
            case ICMP_TIME_EXCEEDED:
                if (!IsActive2()) {
                    int headerOffset = 29;
                  	int ipv6Offset = (!IsIPv6Target()) ? 0 : 20;
                    int offset = headerOffset + ipv6Offset;
                    if (data.Length < offset + 3) return;
                    c = (data[offset]) | ((data[offset + 1]) << 8) + (data[offset + 2] << 16);
                    if (c != sequenceId) return;
                    a = data[offset - 1];
                    if (a > currentHop) return;
                }
                else {
                    a = currentHop;
                }
              	if (IsIPv6Target())
                	hopStatus[a] = (type == ICMP6_DEST_UNREACHABLE) ? PINGSTATUS_REACHED : PINGSTATUS_TIMEDOUT;
                else
                	hopStatus[a] = (type == ICMP_DEST_UNREACHABLE) ? PINGSTATUS_REACHED : PINGSTATUS_TIMEDOUT;
                break;
            case ICMP_ECHO:
                if (!IsActive2()) return;
                break;
            default:
                return;
        }
        
        SessionInfo hop = ((SessionInfo)hops.GetAt(a));
        long now = GetTimeCoefficient();

        // Elapsed time is cut to 32 bits. A reply arriving after the limit turns the hop into an
        // error. For example, with a limit of 10,000 ms, a reply after 12,000 ms is marked as an
        // error.
        int elapsed = (int)((GetTimeCoefficient() - hop.Timestamp) & 4294967295L);

        if (elapsed < timeout * timeScale)
        {
            hop.SetHost(source);
            hop.SetPort(elapsed);
        }
        else            
            hopStatus[a] = PINGSTATUS_ERROR;

        // An echo reply means the target itself answered.
        if (hopStatus[a] == PINGSTATUS_STATUS)
            SetActive2(false);

        // Wakes the send loop, which is waiting on SyncRoot in ResolveHosts.
        NetworkHelpers.PulseAll(SyncRoot);
      }

    #region Events - In

    public override void FireError(int code, String description) {
        if (engine != null) engine.FireError(code, description);
    }    

    public void NotifyHop(int hopIndex, String host, int time) {
        // Hop events also require BaseSocket to be set.
        if (engine != null && BaseSocket != null) engine.FireHop(hopIndex, host, time);
    }

    public void NotifyHopResolved(int hopIndex, int status, String hostName) {
        if (engine != null && BaseSocket != null) engine.FireHopResolved(hopIndex, status, hostName);
    }

    #endregion

    #endregion

    #region Privates

    private const int PINGSTATUS_CLEAR = 0;
    private const int PINGSTATUS_STATUS = 1;
    private const int PINGSTATUS_REACHED = 2;
    private const int PINGSTATUS_TIMEDOUT = 3;
    private const int PINGSTATUS_ERROR = 4;

    /// <summary>
    /// The ICMP6 constants are ICMPv6 type numbers; the others are ICMPv4 types.
    /// </summary>
    private const int ICMP_ECHO_REPLY = 0;
    private const int ICMP6_DEST_UNREACHABLE = 1;
    private const int ICMP_DEST_UNREACHABLE = 3;
    private const int ICMP_ECHO = 8;
    private const int ICMP_TIME_EXCEEDED = 11;
    private const int ICMP6_ECHO_REPLY = 129;
    
    private int maxHops;
    /// <summary>
    /// This is read by RaiseDataIn to bound accepted hop indexes while the send loop advances it.
    /// </summary>
    private int currentHop;
    private int timeout;
    private int timeScale;
    private int sequenceId;
    private int[] hopStatus;
    private bool asyncResolve;
    private AsyncCallback resolveCallback;
    private IAsyncResult[] pendingResolves;
    /// <summary>
    /// Updated under SyncRoot by the send loop and by DNS callbacks.
    /// </summary>
    private int completedCount;
    private ExtendedArrayList hops;
    private bool running;
    private long perfFrequency;
    private ITracerouteEngine engine;

    #endregion

}

}
