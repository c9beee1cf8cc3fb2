/*
 * Wraps Windows IP Helper calls around raw native buffers. HostNetworkParams and
 * IpAddrStringCollection pass their Size as the starting buffer length and call the native
 * function. When it returns their size error code, they reallocate to the length it reports and
 * retry once. Any other nonzero result throws CSystemException, and their accessors then read
 * fields at fixed byte offsets. IpHelperNative declares the imports and builds higher-level
 * operations on these wrappers: releasing or renewing an adapter address, resolving a host to a
 * MAC string, reading DNS and network settings, and filling a list of adapter records.
 */
#pragma warning disable 1591
namespace NativeInterop
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.IO;
	using System.Net;
	using System.Net.Sockets;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Text;
	using nsoftware.Sys.Internal.Public;

	// GETWINSLIB PROXIES
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal sealed class HostNetworkParams : NativeStructBase
	{
		/// <summary>
		/// Offsets chain from the previous field: host name and domain name each take 128 + 4
		/// bytes, so DomainNameOffset is 132 and CurrentDnsServerOffset is 264; the next field
		/// starts PTR_SIZE later (268 with a 4-byte pointer).
		/// </summary>
		internal static readonly int HostNameOffset = 0;
		internal static readonly int DomainNameOffset = HostNameOffset + 128 + 4;
		internal static readonly int CurrentDnsServerOffset = DomainNameOffset + 128 + 4;
		internal static readonly int DnsServerOffset = CurrentDnsServerOffset + PTR_SIZE;
		/// <summary>
		/// The DNS server list head is stored inline, not as a pointer, so the next field is offset
		/// by LinkedEntry.TotalSize.
		/// </summary>
		internal static readonly int NodeTypeOffset = DnsServerOffset + LinkedEntry.TotalSize;
		internal static readonly int ScopeIdOffset = NodeTypeOffset + 4;
		/// <summary>
		/// The scope ID string occupies MAX_STRING_LENGTH + 4 bytes, and ScopeId() uses that span
		/// as its read limit.
		/// </summary>
		internal static readonly int RoutingEnabledOffset = ScopeIdOffset + MAX_STRING_LENGTH + 4;
		internal static readonly int ProxyEnabledOffset = RoutingEnabledOffset + 4;
		internal static readonly int DnsEnabledOffset = ProxyEnabledOffset + 4;
		internal static readonly int TotalSize = DnsEnabledOffset + 4;

		internal HostNetworkParams()
		{
			int szHostNetworkParams = Size;
			// The length is passed by reference and may be updated by the call to the size it
			// needs; on return code 111 the buffer is grown to that size and the call repeated
			// once, and any remaining nonzero code is thrown.
			int nRetVal = IpHelperNative.GetNetworkParams(this.Handle, ref szHostNetworkParams);
			if (nRetVal == 111)
			{
				ReAlloc(szHostNetworkParams);
				nRetVal = IpHelperNative.GetNetworkParams(this.Handle, ref szHostNetworkParams);
			}
			if (nRetVal != 0)
			{
				throw new CSystemException(nRetVal);
			}
		}

		protected override int Size
		{
			get { return TotalSize; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)] internal string HostName()
		{
			// The read is bounded by the gap to the next field, 132 bytes.
			string val = ReadCString(HostNameOffset, DomainNameOffset - HostNameOffset);
			return val;
		}

		[MethodImpl(MethodImplOptions.NoInlining)] internal string DomainName()
		{
			string val = ReadCString(DomainNameOffset, CurrentDnsServerOffset - DomainNameOffset);
			return val;
		}

		[MethodImpl(MethodImplOptions.NoInlining)] internal LinkedEntry CurrentDnsServer()
		{
			// The field holds a pointer that ToLinkedEntry wraps; callers treat a null result as
			// no current server.
			LinkedEntry val = ToLinkedEntry(ReadIntPtr(CurrentDnsServerOffset));
			return val;
		}

		[MethodImpl(MethodImplOptions.NoInlining)] internal LinkedEntry DnsServer()
		{
			// Reads the list head stored at DnsServerOffset; further servers are reached through
			// Next().
			LinkedEntry val = ReadLinkedEntry(DnsServerOffset);
			return val;
		}

		[MethodImpl(MethodImplOptions.NoInlining)] internal int NodeType()
		{
			int val = ReadInt32(NodeTypeOffset);
			return val;
		}

		[MethodImpl(MethodImplOptions.NoInlining)] internal string ScopeId()
		{
			string val = ReadCString(ScopeIdOffset, RoutingEnabledOffset - ScopeIdOffset);
			return val;
		}

		[MethodImpl(MethodImplOptions.NoInlining)] internal bool RoutingEnabled()
		{
			// Any nonzero 32-bit value counts as true, here and in the two flags below.
			bool val = ReadInt32(RoutingEnabledOffset) != 0;
			return val;
		}

		[MethodImpl(MethodImplOptions.NoInlining)] internal bool ProxyEnabled()
		{
			bool val = ReadInt32(ProxyEnabledOffset) != 0;
			return val;
		}

		[MethodImpl(MethodImplOptions.NoInlining)] internal bool DnsEnabled()
		{
			bool val = ReadInt32(DnsEnabledOffset) != 0;
			return val;
		}

		[MethodImpl(MethodImplOptions.NoInlining)] static HostNetworkParams()
		{
		}
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	internal sealed class IpAddrString : NativeStructBase
	{
		internal static readonly int NextOffset = 0;
		/// <summary>
		/// A 4-byte link field followed by a MAX_STRING_LENGTH address string; StructSize is also
		/// the stride between entries in IpAddrStringCollection.
		/// </summary>
		internal static readonly int IpAddressOffset = NextOffset + 4;
		internal static readonly int StructSize = IpAddressOffset + MAX_STRING_LENGTH;

		internal IpAddrString(bool callerOwnedMemory, IntPtr buf) :
			base(callerOwnedMemory, buf)
		{
		}

		protected override int Size
		{
			get { return StructSize; }
		}


		[MethodImpl(MethodImplOptions.NoInlining)] internal string IpAddress()
		{
			// The read is bounded by the MAX_STRING_LENGTH bytes left in the entry.
			string val = ReadCString(IpAddressOffset, StructSize - IpAddressOffset, false);
			return val;
		}
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	internal sealed class IpAddrStringCollection : NativeStructBase
	{
		internal static readonly int CountOffset = 0;
		internal static readonly int EntriesOffset = CountOffset + 4;
		/// <summary>
		/// The count field plus room for one entry.
		/// </summary>
		internal static readonly int InitialBufferSize = EntriesOffset + IpAddrString.StructSize;
		/// <summary>
		/// Stays empty until the constructor succeeds; Count() and Entries() report this array
		/// rather than rereading the buffer.
		/// </summary>
		private IpAddrString[] entries = new IpAddrString[0];

		internal IpAddrStringCollection()
		{
			int szIP_ADDR_STRING = Size;
			// Starts with room for one entry; on code 122 the buffer is reallocated to the
			// reported length and the call retried once, and any nonzero code throws before
			// entries are built.
			int nRetVal = IpHelperNative.GetInterfaceInfo(this.Handle, ref szIP_ADDR_STRING);
			if (nRetVal == 122)
			{
				ReAlloc(szIP_ADDR_STRING);
				nRetVal = IpHelperNative.GetInterfaceInfo(this.Handle, ref szIP_ADDR_STRING);
			}
			if (nRetVal != 0)
			{
				throw new CSystemException(nRetVal);
			}

			// The first 32-bit value is the entry count, and entries follow back to back, so entry
			// 2 starts at Handle + 4 + 2 * IpAddrString.StructSize. Handle is read here, after any
			// ReAlloc, so the wrappers point into the final buffer.
			entries = new IpAddrString[this.ReadInt32(CountOffset)];
			long ptrBuf = (long) Handle + EntriesOffset;
			for (int i = 0; i < entries.Length; i++)
			{
				IntPtr iaBuf = new IntPtr(ptrBuf + i * IpAddrString.StructSize);
				entries[i] = new IpAddrString(false, iaBuf);
			}
		}

		protected override int Size
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return InitialBufferSize; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)] internal int Count()
		{
			int val = entries.Length;
			return val;
		}

		[MethodImpl(MethodImplOptions.NoInlining)] internal IpAddrString[] Entries()
		{
			// Returns the internal array itself, so changes a caller makes to it show up in later
			// calls.
			IpAddrString[] val = entries;
			return val;
		}
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	internal sealed class IpHelperNative
	{
		[DllImport("IPHlpAPI.dll", EntryPoint = "GetNetworkParams",
			CharSet = CharSet.Auto)]
		internal static extern int GetNetworkParams(IntPtr buf,
			ref int bufsize);

		[DllImport("IPHlpAPI.dll", EntryPoint = "GetAdaptersInfo",
			CharSet = CharSet.Auto)]
		internal static extern int GetAdaptersInfo(IntPtr buf,
			ref int bufsize);

		[DllImport("IPHlpAPI.dll", EntryPoint = "GetAdaptersAddresses",
			CharSet = CharSet.Auto)]
		internal static extern uint GetAdaptersAddresses(uint Family,
			uint Flags, IntPtr Reserved, IntPtr AdapterAddresses,
			ref uint SizePointer);

		[DllImport("IPHlpAPI.dll", EntryPoint = "IpReleaseAddress",
			CharSet = CharSet.Auto)]
		internal static extern int IpReleaseAddress(IntPtr adapterInfoPtr);

		[DllImport("IPHlpAPI.dll", EntryPoint = "GetPerAdapterInfo",
			CharSet = CharSet.Auto)]
		internal static extern int GetPerAdapterInfo(int ifIndex,
			IntPtr pPerAdapterInfo, ref int pOutBufLen);

		[DllImport("IPHlpAPI.dll", EntryPoint = "IpRenewAddress",
			CharSet = CharSet.Auto)]
		internal static extern int IpRenewAddress(IntPtr adapterInfoPtr);

		[DllImport("IPHlpAPI.dll", EntryPoint = "SendARP",
			CharSet = CharSet.Auto)]
		internal static extern int SendArp(int DestIP, int SrcIP,
			byte[] pMacAddr, ref int PhyAddrLen);

		[DllImport("IPHlpAPI.dll", EntryPoint = "ResolveIpNetEntry2",
			CharSet = CharSet.Auto)]
		internal static extern int ResolveIpNetEntry2(IntPtr pIpNetRow,
			IntPtr pSourceAddress);

		[DllImport("IPHlpAPI.dll", EntryPoint = "GetInterfaceInfo",
			CharSet = CharSet.Auto)]
		internal static extern int GetInterfaceInfo(
			IntPtr pIfTable, ref int dwOutBufLen);

		/// <summary>
		/// Enumerates interfaces afresh on each call and acts on the first entry whose uppercased
		/// string contains the uppercased adapter name at an index above 0. A nonzero native result
		/// throws, a successful match returns, and no match throws a string-table message.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] internal static void ReleaseOrRenewAddress(string adapterName,
			bool release)
		{
			IpAddrStringCollection interfaces = new IpAddrStringCollection();
			adapterName = adapterName.ToUpper();
			for (int i = 0; i < interfaces.Count(); i++)
			{
				if (interfaces.Entries()[i].
					IpAddress().ToUpper().IndexOf(adapterName) > 0)
				{
					int nRes = 0;
					if (release)
					{
						nRes = IpReleaseAddress(
							(IntPtr)(interfaces.Entries()[i]));
					}
					else
					{
						nRes = IpRenewAddress(
							(IntPtr)(interfaces.Entries()[i]));
					}
					if (nRes != 0)
					{
						throw new CSystemException(nRes);
					}
					return;
				}
			}
			throw new System.Exception(StringTable.StringTable.GetString(421398));
		}

		/// <summary>
		/// A host that is not an address literal is resolved through DNS and its first address
		/// used. An empty or unparsable source address leaves localAddress null, meaning no adapter
		/// filter and no source pointer. A major OS version above 5 uses ResolveIpNetEntry2 with an
		/// AdapterBinding; older versions use SendArp, which here accepts only IPv4 targets.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] internal static string ResolveMacAddress(string host, string
			sourceAddress)
		{
			IPAddress targetAddress = null;
			if (!IPAddress.TryParse(host, out targetAddress))
			{
				targetAddress = null;
			}
			IPAddress localAddress = null;
			if (!(sourceAddress == null || sourceAddress.Length == 0) && !IPAddress.TryParse(sourceAddress,
				out localAddress))
			{
				localAddress = null;
			}
			if (targetAddress == null)
			{
				IPHostEntry hostEntry = Dns.Resolve(host);
				if (hostEntry.AddressList.Length == 0)
				{
					throw new System.Exception(StringTable.StringTable.GetString(421502) +
						host + StringTable.StringTable.GetString(285300));
				}
				targetAddress = hostEntry.AddressList[0];
			}
			// 32 matches the width of AdapterBinding's address field and is passed to SendArp as
			// the buffer length, which the call can lower to the actual length.
			int macLength = 32;
			byte[] macBytes = new byte[macLength];
			int nRes = 0;
			if (Environment.OSVersion.Version.Major > 5)
			{
				AdapterBinding binding = new AdapterBinding();
				ArrayList adapters = new ArrayList();
				FillAdapterList(adapters, false);
				// Takes the first adapter in list order, or, with a source address, the first
				// whose IPv4 or IPv6 string equals it; if none matches, SetAdapterIndex is not
				// called.
				foreach (AdapterInfo adapter in adapters)
				{
					if (localAddress != null)
					{
						if (localAddress.AddressFamily ==
							AddressFamily.InterNetwork)
						{
							if (!adapter.IpAddress.Equals(
								localAddress.ToString()))
							{
								continue;
							}
						}
						else
						{
							if (!adapter.IpV6Address.Equals(
								localAddress.ToString()))
							{
								continue;
							}
						}
					}
					// The double cast keeps the low 16 bits sign-extended, so an index of 70000
					// becomes 4464.
					binding.SetAdapterIndex((int)((short)
						adapter.Index));
					break;
				}
				binding.SetAddress(targetAddress);
				IntPtr sourcePointer = IntPtr.Zero;
				if (localAddress != null)
				{
					// The unmanaged memory from AddressToPointer is released right after the call,
					// before the result is checked.
					sourcePointer = NativeStructBase.AddressToPointer(localAddress);
				}
				nRes = ResolveIpNetEntry2(binding.Handle, sourcePointer);
				if (sourcePointer != IntPtr.Zero)
				{
					Marshal.FreeHGlobal(sourcePointer);
				}
				if (nRes == 0)
				{
					// On success the length and bytes come from the binding's own address fields;
					// a failure code is thrown below.
					macLength = binding.AddressLength();
					Array.Copy(binding.Address(), macBytes, macLength);
				}
			}
			else
			{
				if (targetAddress.AddressFamily == AddressFamily.InterNetwork)
				{
					// The IPv4 address value is cast to int, and the source stays 0 when none was
					// given.
					int nDestIP = (int)targetAddress.Address;
					int nSrcIp = 0;
					if (localAddress != null)
					{
						nSrcIp = (int)localAddress.Address;
					}
					nRes = SendArp(nDestIP, nSrcIp, macBytes, ref macLength);
				}
				else
				{
					throw new System.Exception(StringTable.StringTable.GetString(421560));
				}
			}
			if (nRes != 0)
			{
				throw new CSystemException(nRes);
			}
			StringBuilder macText = new StringBuilder();
			// The first byte uses one string-table format and the rest another; any byte below 16
			// gets the string-table prefix. A zero length yields an empty string.
			if (macLength > 0)
			{
				macText.Append(string.Format(StringTable.StringTable.GetString(421720),
					macBytes[0] < 16 ? StringTable.StringTable.GetString(2556) : ""
					, macBytes[0]));
				for (int i = 1; i < macLength; i++)
				{
					macText.Append(string.Format(StringTable.StringTable.GetString(421740),
						macBytes[i] < 16 ? StringTable.StringTable.GetString(2556) : ""
						, macBytes[i]));
				}
			}
			string result = macText.ToString();
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)] internal static string GetPrimaryDnsServer()
		{
			// Prefers the current DNS server and falls back to the head of the DNS server list;
			// the result is null when neither exists.
			HostNetworkParams parameters = new HostNetworkParams();
			string result;
			if (parameters.CurrentDnsServer() != null)
			{
				result = parameters.CurrentDnsServer().NameOne().Name();
			}
			else
			{
				if (parameters.DnsServer() != null)
				{
					result = parameters.DnsServer().NameOne().Name();
				}
				else
				{
					result = null;
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)] internal static NetworkParameters GetNetworkParameters()
		{
			HostNetworkParams parameters = new HostNetworkParams();
			NetworkParameters result = new NetworkParameters();
			result.hostName = parameters.HostName();
			result.domainName = parameters.DomainName();
			result.nodeType = parameters.NodeType();
			// With a current server, that server becomes dnsServer and the whole list, head
			// included, goes to otherDNSServers; without one, the list head becomes dnsServer and
			// otherDNSServers starts at its successor.
			LinkedEntry server = parameters.CurrentDnsServer();
			if (server != null)
			{
				result.dnsServer = server.NameOne().Name();
				server = parameters.DnsServer();
			}
			else
			{
				server = parameters.DnsServer();
				if (server != null)
				{
					result.dnsServer = server.NameOne().Name();
				}
				server = server.Next();
			}
			result.otherDNSServers = GetDnsServerList(server);
			result.scopeId = parameters.ScopeId();
			result.routingEnabled = parameters.RoutingEnabled();
			result.proxyEnabled = parameters.ProxyEnabled();
			result.dnsEnabled = parameters.DnsEnabled();
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)] internal static void FillAdapterList(IList list, bool legacy)
		{
			// A major version above 4 without legacy walks the NetworkAdapterInfo chain, otherwise
			// the NativeRecord chain, converting each node through AdapterInfoFactory. The list is
			// cleared only after the first node is constructed, so a constructor failure leaves it
			// unchanged.
			if (Environment.OSVersion.Version.Major > 4 && !legacy)
			{
				NetworkAdapterInfo firstAdapter = new
					NetworkAdapterInfo();
				list.Clear();
				NetworkAdapterInfo adapter =
					firstAdapter;
				while (adapter != null)
				{
					list.Add(AdapterInfoFactory.Create(adapter));
					adapter = adapter.GetNextAdapter();
				}
			}
			else
			{
				NativeRecord firstRecord =
					new NativeRecord();
				list.Clear();
				NativeRecord record =
					firstRecord;
				while (record != null)
				{
					list.Add(AdapterInfoFactory.Create(record));
					record = record.GetNext();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)] internal static string GetDnsServerList(LinkedEntry
			entry)
		{
			// Passes true, so the first entry's name is included.
			string result = BuildAddressList(entry, true);
			return result;
		}

		/// <summary>
		/// Joins names with a string-table separator, skipping entries without a name and, when
		/// includeFirst is false, the head's name. The walk stops when Next() is null or has the
		/// same handle as the current entry, which ends a self-linked tail. A null entry or zero
		/// handle gives an empty string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] internal static string BuildAddressList(LinkedEntry entry,
			bool includeFirst)
		{
			string result;
			if (entry != null && entry.Handle != IntPtr.Zero)
			{
				StringBuilder addresses = new StringBuilder();
				if (includeFirst == true && (entry.NameOne() != null))
				{
					addresses.Append(entry.NameOne().Name());
				}
				while (entry.Next() != null && entry.Next().Handle != entry.Handle)
				{
					entry = entry.Next();
					if (entry.NameOne() != null)
					{
						if (addresses.Length > 0)
						{
							addresses.Append(StringTable.StringTable.GetString(6374));
						}
						addresses.Append(entry.NameOne().Name());
					}
				}
				result = addresses.ToString();
			}
			else
			{
				result = "";
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)] public IpHelperNative()
		{
		}
	}

}
#pragma warning restore 1591
