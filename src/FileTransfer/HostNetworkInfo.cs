/*
 * Gathers this host's network details for a component and resolves host names and addresses on
 * pool threads. Network parameters come from the IP helper layer once and are cached, and adapters
 * are loaded into a list with one selected entry that the adapter getters read. A lookup enters
 * pendingRequests under engineLock, runs in ResolveLookup, writes the shared result fields, and
 * ends in CompleteLookup, which reports to the attached component. Blocking callers wait on their
 * request's IsComplete flag, and the result getters take the same lock. Service lookups map a name
 * or port through the socket library and keep name, port, protocol and aliases together.
 */
namespace FileTransfer {
using System.Threading;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Xml.Serialization;
using System.Linq;
internal sealed class HostNetworkInfo : TraceRecorder {
	private int requestCounter = 0;
	private int maxThreads = 1000;
	private System.Collections.ArrayList pendingRequests = new System.Collections.ArrayList();
	protected string HostName = "";
	protected string Address = "";
	protected string Aliases = "";
	protected string AddressList = "";
	private string macLookupOption = "";
	private string serviceAliases = "";
	private string serviceName = "";
	private string serviceProtocol = "";
	private int servicePort = 0;
	private nsoftware.Sys.Internal.Public.NetworkParameters networkParams = null;
	private int selectedAdapterIndex = 0;
	private NetworkAdapterInfo selectedAdapter = null;
	private ExtendedArrayList adapters = new ExtendedArrayList();
	private System.Threading.WaitCallback lookupCallback = null;
	private INetworkComponent component = null;
	/// <summary>
	/// True when the OS major version is 5 or lower; on newer versions it is true only on WinCE, so
	/// major 6 on Win32NT gives false.
	/// </summary>
	private bool legacyAdapterMode = (Environment.OSVersion.Version.Major > 5) ? (Environment.OSVersion.Platform == PlatformID.WinCE) : true;
	internal HostNetworkInfo(object owner, object syncRoot) : base(syncRoot) {
		lookupCallback = new System.Threading.WaitCallback(ResolveLookup);
		if (owner is INetworkComponent) {
			component = (INetworkComponent) owner;
		}
		try {
			// When IEngineAccess.I() is true, no state is loaded here; a ProtocolException during
			// loading is swallowed, so construction still succeeds.
			if (!IEngineAccess.I()) {
				ResetState5();
			}
		} catch (ProtocolException) {
		}
	}

	/// <summary>
	/// Handles three options: a flag query returns the current value as text, otherwise the value
	/// is stored; any other option goes to the base class.
	/// </summary>
	protected internal override string ProcessCommand(OptionSpec option) {
		if (option.MatchesName(StringTable.StringLookup.GetString(373094))) {
			if (option.IsFlag()) {
				return IEngineAccess.Empty + GetMaxThreads();
			}
			SetMaxThreads(option.ValueAsInt());
		}
		 else if (option.MatchesName(StringTable.StringLookup.GetString(373120))) {
			if (option.IsFlag()) {
				return IEngineAccess.Empty + legacyAdapterMode;
			}
			legacyAdapterMode = option.IsTruthy();
			// Changing the mode reloads the adapter list, which also resets the selection to index
			// 0.
			RefreshAdapters();
		}
		 else if (option.MatchesName(StringTable.StringLookup.GetString(373142))) {
			if (option.IsFlag()) {
				return macLookupOption;
			}
			macLookupOption = option.GetRawValue();
		}
		 else {
			return base.ProcessCommand(option);
		}
		return IEngineAccess.Empty;
	}

	public bool IsProxyEnabled() {
		return GetNetworkParams().proxyEnabled;
	}

	public bool IsRoutingEnabled() {
		return GetNetworkParams().routingEnabled;
	}

	public string GetScopeId() {
		return GetNetworkParams().scopeId;
	}

	public string GetDomainName() {
		return GetNetworkParams().domainName;
	}

	public string GetNodeTypeName() {
		// Node types 1, 2, 4 and 8 map to fixed texts; any other value is built into a text that
		// includes the number. The default case can read the field directly because the switch
		// call has already filled it.
		switch (GetNetworkParams().nodeType) {
		case 1:
			return StringTable.StringLookup.GetString(373166);
		case 2:
			return StringTable.StringLookup.GetString(373188);
		case 4:
			return StringTable.StringLookup.GetString(373212);
		case 8:
			return StringTable.StringLookup.GetString(373226);
		default:
			return StringTable.StringLookup.GetString(373242) + networkParams.nodeType + StringTable.StringLookup.GetString(19380);
		}
	}

	public string GetDnsServer() {
		return GetNetworkParams().dnsServer;
	}

	public string GetOtherDnsServers() {
		return GetNetworkParams().otherDNSServers;
	}

	public bool IsDnsEnabled() {
		return GetNetworkParams().dnsEnabled;
	}

	public int GetAdapterCount() {
		return adapters.GetCount();
	}

	/// <summary>
	/// Rejects indexes outside 0 to count - 1 with error 310; with an empty list every index fails.
	/// </summary>
	public void SelectAdapter(int index) {
		if (!((index >= 0) && (index < adapters.GetCount()))) {
			throw new ProtocolException(310, StringTable.StringLookup.GetString(373260));
		}
		selectedAdapterIndex = index;
		selectedAdapter = (NetworkAdapterInfo) adapters.GetAt(index);
	}

	public int GetSelectedAdapterIndex() {
		return selectedAdapterIndex;
	}

	public string GetAdapterName() {
		return GetSelectedAdapter().AdapterType;
	}

	public string GetAdapterMacAddress() {
		return GetSelectedAdapter().PhysicalAddress;
	}

	public string GetAdapterDescription() {
		return GetSelectedAdapter().Description;
	}

	public string GetAdapterGateway() {
		return GetSelectedAdapter().PhysicalAddress;
	}

	public int GetAdapterIndex() {
		return GetSelectedAdapter().AdapterIndex;
	}

	public bool IsAdapterUp() {
		return GetSelectedAdapter().DhcpEnabled;
	}

	public string GetAdapterDhcpServer() {
		return GetSelectedAdapter().DhcpServers;
	}

	public string GetAdapterPrimaryWins() {
		return GetSelectedAdapter().IpAddress;
	}

	public string GetAdapterSecondaryWins() {
		return GetSelectedAdapter().IpV6Address;
	}

	public string GetAdapterGatewayList() {
		return GetSelectedAdapter().SubnetMask;
	}

	public string GetAdapterIpList() {
		return GetSelectedAdapter().OtherIpAddresses;
	}

	public string GetAdapterMask() {
		return GetSelectedAdapter().Gateways;
	}

	public bool IsAdapterDhcpBound() {
		return GetSelectedAdapter().UsesWins;
	}

	public string GetAdapterDhcpList() {
		return GetSelectedAdapter().PrimaryWinsServer;
	}

	public string GetAdapterDnsList() {
		return GetSelectedAdapter().SecondaryWinsServer;
	}

	public string GetAdapterIpAddressText() {
		return GetSelectedAdapter().LeaseObtained.ToString();
	}

	public string GetAdapterMaskText() {
		return GetSelectedAdapter().LeaseExpires.ToString();
	}

	public int GetAdapterMtu() {
		return GetSelectedAdapter().ZoneId;
	}

	public string GetAdapterDnsSuffix() {
		return GetSelectedAdapter().DnsServers;
	}

	/// <summary>
	/// Lazily loads adapters on first use; after loading, index 0 is selected.
	/// </summary>
	private NetworkAdapterInfo GetSelectedAdapter() {
		if ((selectedAdapter == null)) {
			RefreshAdapters();
		}
		return selectedAdapter;
	}

	/// <summary>
	/// The parameters are fetched once and cached until ResetState5 clears them; when
	/// IEngineAccess.I() is true it throws 702 instead.
	/// </summary>
	private nsoftware.Sys.Internal.Public.NetworkParameters GetNetworkParams() {
		if ((IEngineAccess.I())) {
			throw new ProtocolException(702, StringTable.StringLookup.GetString(373318));
		}
		if ((networkParams == null)) {
			networkParams = nsoftware.Sys.Internal.Public.SystemIPHlpAPI.GetNetworkParams();
		}
		return networkParams;
	}

	/// <summary>
	/// Rebuilds the adapter list from the system and selects index 0, so an empty result throws
	/// from SelectAdapter. System failures become error 310 with the system message appended.
	/// </summary>
	internal void RefreshAdapters() {
		if ((IEngineAccess.I())) {
			throw new ProtocolException(702, StringTable.StringLookup.GetString(373318));
		}
		adapters.Clear();
		System.Collections.IList adapterList = new System.Collections.ArrayList();
		try {
			nsoftware.Sys.Internal.Public.SystemIPHlpAPI.GetAdapterInfo(adapterList, legacyAdapterMode);
		}
		 catch (nsoftware.Sys.Internal.Public.CSystemException e) {
			throw new ProtocolException(310, StringTable.StringLookup.GetString(373410)+e.Message);
		}
		foreach (nsoftware.Sys.Internal.Public.AdapterInfo info in adapterList) {
			adapters.Add(new NetworkAdapterInfo(info));
		}
		SelectAdapter(0);
	}

	/// <summary>
	/// Requires a selected adapter. Its physical address is remembered before the reload, the
	/// reload selects index 0, and the loop then moves to the first adapter with the same address.
	/// If no adapter matches, index 0 stays selected.
	/// </summary>
	internal void ReselectAdapterByMac() {
		string bit = selectedAdapter.PhysicalAddress;
		RefreshAdapters();
		for (int i = 0; (i < adapters.Count); i++) {
			if ((((NetworkAdapterInfo) adapters[i]).PhysicalAddress.Equals(bit))) {
				SelectAdapter(i);
				break;
			}
		}
	}

	/// <summary>
	/// Clears the lookup results and the parameter cache, drops every pending request, then reloads
	/// adapters.
	/// </summary>
	internal void ResetState5() {
		AddressList = HostName = Address = "";
		networkParams = null;
		TrimPendingRequests(0);
		RefreshAdapters();
	}

	/// <summary>
	/// The limit can only change while no lookup is pending, otherwise error 132 is thrown; the
	/// value itself is not range-checked.
	/// </summary>
	public void SetMaxThreads(int value) {
		lock (engineLock) {
			if (pendingRequests.Count > 0) {
				throw new ProtocolException(132, StringTable.StringLookup.GetString(373500));
			}
			maxThreads = value;
		}
	}

	public int GetMaxThreads() {
		return maxThreads;
	}

	/// <summary>
	/// Needs a selected adapter with DHCP enabled (error 202 otherwise); after the release and
	/// renew, the adapter list is reloaded and the same adapter is found again by physical address.
	/// </summary>
	public void ApplyProxySettings() {
		if ((selectedAdapter == null)) {
			throw new ProtocolException(202, StringTable.StringLookup.GetString(373598));
		}
		if ((!selectedAdapter.DhcpEnabled)) {
			throw new ProtocolException(202, StringTable.StringLookup.GetString(373710));
		}
		selectedAdapter.ReleaseAndRenew();
		ReselectAdapterByMac();
	}

	public void ApplyRoutingSettings() {
		if ((selectedAdapter == null)) {
			throw new ProtocolException(202, StringTable.StringLookup.GetString(373800));
		}
		if ((!selectedAdapter.DhcpEnabled)) {
			throw new ProtocolException(202, StringTable.StringLookup.GetString(373908));
		}
		selectedAdapter.Renew();
		ReselectAdapterByMac();
	}

	/// <summary>
	/// System errors are rethrown as ProtocolException 700 with the system message; the stored
	/// option text is passed through to the MAC lookup.
	/// </summary>
	public string ResolveMacAddress(string address) {
		try {
			if ((IEngineAccess.I())) {
				throw new ProtocolException(702, StringTable.StringLookup.GetString(373318));
			}
			return nsoftware.Sys.Internal.Public.SystemIPHlpAPI.GetMacAddress(address, macLookupOption);
		}
		 catch (nsoftware.Sys.Internal.Public.CSystemException e) {
			throw new ProtocolException(700, e.Message);
		}
	}

	internal string LookupHostAddress(string hostName) {
		return QueueLookup(hostName, 1, true);
	}

	internal string LookupHostName(string address) {
		return QueueLookup(address, 2, true);
	}

	/// <summary>
	/// Kind 1 is used by the host-address calls and kind 2 by the host-name calls; ResolveLookup
	/// switches on it.
	/// </summary>
	private string QueueLookup(string host, int kind, bool wait) {
		System.Object dummyLockVariable;
		lock ((dummyLockVariable = engineLock)) {
			LookupRequest job;
			// The limit test is an equality check, so with maxThreads 0 every lookup is refused
			// with error 131.
			if ((pendingRequests.Count == maxThreads)) {
				throw new ProtocolException(131, StringTable.StringLookup.GetString(373982));
			}
			// Sequence numbers start at 1 and rise by one for each queued request; the wait flag
			// is stored in IsAsync.
			job = new LookupRequest(host, kind, System.Threading.Interlocked.Increment(ref requestCounter), wait);
			pendingRequests.Add(job);
			System.Threading.ThreadPool.QueueUserWorkItem(lookupCallback, job);
			// When wait is false the call returns at once, and results are read later through the
			// getters.
			if (wait) {
				while ((!(job.IsComplete))) {
					WaitRemaining();
				}
				((IEngineAccess) this).CheckEvents();
			}
			return job.Result;
		}
	}

	/// <summary>
	/// Cuts the address text at the separator from the string table when the separator appears
	/// after the first character.
	/// </summary>
	private static string StripZoneIndex(System.Net.IPAddress address) {
		string short_ = address.ToString();
		int sepIdx = short_.IndexOf(StringTable.StringLookup.GetString(19552));
		if ((sepIdx > 0)) {
			short_ = short_.Substring(0, sepIdx);
		}
		return short_;
	}

	private void ResolveLookup(object state) {
		LookupRequest job = (LookupRequest) state;
		// Requests removed by TrimPendingRequests before they run are skipped and never marked
		// complete.
		if ((!(pendingRequests.Contains(job)))) {
			return;
		}
		System.Net.IPHostEntry resolved = null;
		try {
			resolved = System.Net.Dns.GetHostEntry(job.HostName);
		}
		 catch (System.Exception e) {
			// Any resolver exception ends the request with error 102 and leaves the shared result
			// fields unchanged.
			string errMsg = StringTable.StringLookup.GetString(374030) + ProtocolException.MessageOf(e);
			ProtocolException err_ = new ProtocolException(102, errMsg);
			CompleteLookup(job, err_);
			return;
		}
		// IPv4 addresses are taken first and then all others. The first address becomes the
		// primary one and the rest are joined into the list; for example, IPv6 A, IPv4 B and IPv4
		// C give primary B and a list of C then A.
		System.Net.IPAddress[] addresses = resolved.AddressList;
		string hostname = resolved.HostName;
		string hostaddr = "";
		StringBuilder aliasSb = new StringBuilder();
		for (int i = 0; (i < addresses.Length); i++) {
			if ((addresses[i].AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)) {
				if (StringUtil.IsNullOrEmpty(hostaddr)) {
					hostaddr = StripZoneIndex(addresses[i]);
				}
				else {
					if ((aliasSb.Length > 0)) {
						aliasSb.Append(StringTable.StringLookup.GetString(6374));
					}
					aliasSb.Append(StripZoneIndex(addresses[i]));
				}
			}
		}
		for (int i = 0; (i < addresses.Length); i++) {
			if ((addresses[i].AddressFamily != System.Net.Sockets.AddressFamily.InterNetwork)) {
				if (StringUtil.IsNullOrEmpty(hostaddr)) {
					hostaddr = StripZoneIndex(addresses[i]);
				}
				else {
					if ((aliasSb.Length > 0)) {
						aliasSb.Append(StringTable.StringLookup.GetString(6374));
					}
					aliasSb.Append(StripZoneIndex(addresses[i]));
				}
			}
		}
		string addresslist = aliasSb.ToString();
		string aliaslist = string.Join(StringTable.StringLookup.GetString(6374), resolved.Aliases);
		// The shared fields are written under engineLock so that the getters never see a half-updated
		// set.
		lock (engineLock) {
			this.HostName = hostname;
			this.Address = hostaddr;
			this.Aliases = aliaslist;
			this.AddressList = addresslist;
			// Kind 1 overwrites Address with the queried text and returns the resolved host name;
			// kind 2 overwrites HostName with the queried text and returns the resolved address.
			switch (job.LookupKind) {
			case 1:
				this.Address = job.HostName;
				job.Result = this.HostName;
				break;
			case 2:
				this.HostName = job.HostName;
				job.Result = this.Address;
				break;
			}
			CompleteLookup(job, null);
		}
	}

	/// <summary>
	/// Order matters: the error is raised first, the request leaves pendingRequests under the lock,
	/// and the component is notified before IsComplete is set. Because IsComplete is set last, a
	/// waiting QueueLookup resumes only after all reporting has finished.
	/// </summary>
	private void CompleteLookup(LookupRequest job, ProtocolException error) {
		if ((error != null)) {
			RaiseError(error);
		}
		{
			System.Object dummyLockVariable;
			lock ((dummyLockVariable = engineLock)) {
				pendingRequests.Remove(job);
			}
		}
		NotifyRequestComplete(job.SequenceNumber, error);
		// Errors go to SetLastError only for requests flagged IsAsync; every error still goes to RaiseError and the
		// completion event.
		if (((error != null) && job.IsAsync)) {
			SetLastError(error);
		}
		job.IsComplete = true;
	}

	/// <summary>
	/// Queues a kind 1 lookup without waiting and discards its return value.
	/// </summary>
	internal void BeginHostAddressLookup(string hostName) {
		QueueLookup(hostName, 1, false);
	}

	internal string GetLookupAddress() {
		lock (engineLock) {
			return Address;
		}
	}

	internal string GetAliases() {
		lock (engineLock) {
			return Aliases;
		}
	}

	/// <summary>
	/// Queues a kind 2 lookup without waiting; the outcome arrives through the shared fields and
	/// the completion event.
	/// </summary>
	internal void BeginHostNameLookup(string address) {
		QueueLookup(address, 2, false);
	}

	internal string GetHostName() {
		lock (engineLock) {
			return this.HostName;
		}
	}

	/// <summary>
	/// Only an IOException is turned into an empty string; other exceptions propagate.
	/// </summary>
	internal string GetLocalHostName() {
		try {
			return System.Net.Dns.GetHostName();
		}
		 catch (System.IO.IOException) {
			return "";
		}
	}

	internal string GetAddressList() {
		lock (engineLock) {
			return AddressList;
		}
	}

	/// <summary>
	/// Negative limits count as 0. The oldest requests are removed first, and their pool callbacks
	/// then return without doing any work.
	/// </summary>
	internal void TrimPendingRequests(int maxCount) {
		if ((maxCount < 0)) {
			maxCount = 0;
		}
		lock (engineLock) {
			while ((pendingRequests.Count > maxCount)) {
				pendingRequests.RemoveAt(0);
			}
		}
	}

	internal int GetPendingCount() {
		lock (engineLock) {
			return pendingRequests.Count;
		}
	}

	/// <summary>
	/// Counts every request queued so far, not just the ones still pending.
	/// </summary>
	internal int GetRequestCount() {
		lock (engineLock) {
			return requestCounter;
		}
	}

	internal string GetServiceAliases() {
		return serviceAliases;
	}

	internal string GetServiceName() {
		return serviceName;
	}

	/// <summary>
	/// The lookup is filtered by the current protocol, which is then replaced with the protocol
	/// that was found, or Empty when that is null.
	/// </summary>
	internal void SetServiceName(string value) {
			serviceName = value;
		nsoftware.Sys.Internal.Public.servent srv = nsoftware.Sys.Internal.Public.Ws2_32.GetServiceByName(value, serviceProtocol);
		serviceAliases = nsoftware.Sys.Internal.Public.Ws2_32.GetAliases(srv);
		servicePort = srv.port;
		serviceProtocol = ((srv.protocol != null) ? srv.protocol : IEngineAccess.Empty);
	}

	internal int GetServicePort() {
		return servicePort;
	}

	/// <summary>
	/// Like SetServiceName, the lookup is filtered by the current protocol; the found name and
	/// protocol replace the stored ones, and Empty is used when they are null.
	/// </summary>
	internal void SetServicePort(int value) {
		servicePort = value;
		nsoftware.Sys.Internal.Public.servent srv = nsoftware.Sys.Internal.Public.Ws2_32.GetServiceByPort(value, serviceProtocol);
		serviceAliases = nsoftware.Sys.Internal.Public.Ws2_32.GetAliases(srv);
		serviceName = ((srv.name != null) ? srv.name : IEngineAccess.Empty);
		serviceProtocol = ((srv.protocol != null) ? srv.protocol : IEngineAccess.Empty);
	}

	internal string GetServiceProtocol() {
		return serviceProtocol;
	}

	internal void SetServiceProtocol(string value) {
		serviceProtocol = value;
	}

	/// <summary>
	/// Raised only when a component is attached and Pending is null. Success is reported with code 0.
	/// </summary>
	internal void NotifyRequestComplete(int requestId, ProtocolException error) {
		if (((component != null) && (Pending == null))) {
			if ((error != null)) {
				component.FireRequestComplete(requestId, error.GetErrorCode(), error.GetMessageText());
			}
			 else {
				component.FireRequestComplete(requestId, 0, StringTable.StringLookup.GetString(2320));
			}
		}
	}

	/// <summary>
	/// Errors are forwarded only when a component is attached; otherwise they are dropped.
	/// </summary>
	public override void FireError(int errorCode, string description) {
			if ((component != null)) {
				component.FireError(errorCode, description);
			}
	}

}

/// <summary>
/// Holds one queued lookup: the queried text, its kind (1 or 2), its sequence number and the wait
/// flag. ResolveLookup fills Result, and CompleteLookup sets IsComplete, which QueueLookup polls
/// while waiting.
/// </summary>
internal sealed class LookupRequest {
	public int LookupKind = 0;
	public string HostName;
	public int SequenceNumber = 0;
	public bool IsAsync = false;
	public string Result;
	public bool IsComplete = false;
	public LookupRequest(string hostName, int lookupKind, int sequenceNumber, bool isAsync) {
		HostName = hostName;
		this.LookupKind = lookupKind;
		this.SequenceNumber = sequenceNumber;
		IsAsync = isAsync;
	}

}
}
