using System;
using System.Collections;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using NativeInterop;

namespace nsoftware.Sys.Internal.Public
{
    /// <summary>The host's network settings (IP Helper GetNetworkParams).</summary>
    public class NetworkParameters
    {
        public string hostName = "";
        public string domainName = "";
        public int nodeType;
        public string dnsServer = "";
        public string otherDNSServers = "";
        public string scopeId = "";
        public bool routingEnabled;
        public bool proxyEnabled;
        public bool dnsEnabled;
    }

    /// <summary>One network adapter as the adapter queries report it.</summary>
    public class AdapterInfo
    {
        public int ComboIndex;
        public string AdapterName = "";
        public string Description = "";
        public string PhysicalAddress = "";
        public int Index;
        public string AdapterType = "";
        public bool DhcpEnabled;
        public string IpAddress = "";
        public string IpV6Address = "";
        public string SubnetMask = "";
        public string OtherIPAddresses = "";
        public string Gateways = "";
        public string DhcpServers = "";
        public string DnsServers = "";
        public bool UsesWINS;
        public string PrimaryWINSServer = "";
        public string SecondaryWINSServer = "";
        public string LeaseObtained = "";
        public string LeaseExpires = "";
        public int ZoneId;
    }

    /// <summary>Reads an adapter record of either adapter query into an AdapterInfo.</summary>
    internal static class AdapterInfoFactory
    {
        private static string Hex(byte[] address)
        {
            StringBuilder text = new StringBuilder();
            foreach (byte b in address ?? new byte[0])
            {
                text.Append(b.ToString("X2"));
            }
            return text.ToString();
        }

        private static string Text(NameRecord2 record)
        {
            return (record == null) ? "" : record.Name();
        }

        /// <summary>From the newer query (GetAdaptersAddresses).</summary>
        internal static AdapterInfo Create(NativeInterop.NetworkAdapterInfo adapter)
        {
            AdapterInfo info = new AdapterInfo();
            info.AdapterName = adapter.GetName() ?? "";
            info.Description = adapter.GetDescription() ?? "";
            info.PhysicalAddress = Hex(adapter.GetHardwareAddress());
            info.Index = adapter.GetIndex();
            info.AdapterType = adapter.GetAdapterType().ToString();
            StringBuilder others = new StringBuilder();
            for (InterfaceRecord unicast = adapter.GetFirstChild(); unicast != null; unicast = unicast.GetParent())
            {
                IPAddress address = unicast.GetAddress();
                if (address == null)
                {
                    continue;
                }
                if (address.AddressFamily == AddressFamily.InterNetwork && info.IpAddress.Length == 0)
                {
                    info.IpAddress = address.ToString();
                }
                else if (address.AddressFamily == AddressFamily.InterNetworkV6 && info.IpV6Address.Length == 0)
                {
                    info.IpV6Address = address.ToString();
                }
                else
                {
                    others.Append(others.Length > 0 ? " " : "").Append(address);
                }
            }
            info.OtherIPAddresses = others.ToString();
            IPAddress gateway = adapter.GetGatewayAddress();
            info.Gateways = (gateway == null) ? "" : gateway.ToString();
            return info;
        }

        /// <summary>From the older query (GetAdaptersInfo).</summary>
        internal static AdapterInfo Create(NativeRecord adapter)
        {
            AdapterInfo info = new AdapterInfo();
            info.ComboIndex = adapter.GetCode();
            info.AdapterName = adapter.GetFirstString() ?? "";
            info.Description = adapter.GetSecondString() ?? "";
            byte[] address = adapter.GetBlob() ?? new byte[0];
            int length = Math.Min(adapter.GetDataLength(), address.Length);
            byte[] physical = new byte[Math.Max(0, length)];
            Array.Copy(address, physical, physical.Length);
            info.PhysicalAddress = Hex(physical);
            info.Index = adapter.GetCount();
            info.AdapterType = adapter.GetFlags().ToString();
            info.DhcpEnabled = adapter.IsEnabled();
            LinkedEntry addresses = adapter.GetPrimary();
            if (addresses != null)
            {
                info.IpAddress = Text(addresses.NameOne());
                info.SubnetMask = Text(addresses.NameTwo());
                info.OtherIPAddresses = IpHelperNative.BuildAddressList(addresses, false);
            }
            info.Gateways = IpHelperNative.BuildAddressList(adapter.GetSecondary(), true);
            info.DhcpServers = IpHelperNative.BuildAddressList(adapter.GetTertiary(), true);
            info.UsesWINS = adapter.IsActive();
            if (adapter.GetPrevious() != null)
            {
                info.PrimaryWINSServer = Text(adapter.GetPrevious().NameOne());
            }
            if (adapter.GetNextItem() != null)
            {
                info.SecondaryWINSServer = Text(adapter.GetNextItem().NameOne());
            }
            info.LeaseObtained = adapter.GetCreatedTime().ToString();
            info.LeaseExpires = adapter.GetModifiedTime().ToString();
            return info;
        }
    }

    /// <summary>
    /// The host's network information under the names the engines call, handed on to
    /// NativeInterop.IpHelperNative (Windows IP Helper).
    /// </summary>
    internal static class SystemIPHlpAPI
    {
        internal static NetworkParameters GetNetworkParams() { return IpHelperNative.GetNetworkParameters(); }

        internal static void GetAdapterInfo(IList list, bool legacy) { IpHelperNative.FillAdapterList(list, legacy); }

        internal static string GetMacAddress(string host, string option) { return IpHelperNative.ResolveMacAddress(host, option); }

        internal static void DHCPReleaseRenew(string adapterName, bool release) { IpHelperNative.ReleaseOrRenewAddress(adapterName, release); }

        /// <summary>
        /// The system's DNS server, or null when it cannot be read; where the IP Helper library is
        /// missing (Mono off Windows) null lets the resolver fall back to its other sources.
        /// </summary>
        internal static string GetDnsServer()
        {
            try
            {
                return IpHelperNative.GetPrimaryDnsServer();
            }
            catch (DllNotFoundException)
            {
                return null;
            }
            catch (EntryPointNotFoundException)
            {
                return null;
            }
        }
    }

    /// <summary>Service database lookups, handed on to NativeInterop.ServiceLookup.</summary>
    internal static class Ws2_32
    {
        internal static servent GetServiceByName(string name, string protocol) { return ServiceLookup.LookupServiceByName(name, protocol); }

        internal static servent GetServiceByPort(int port, string protocol) { return ServiceLookup.LookupServiceByPort(port, protocol); }

        internal static string GetAliases(servent entry) { return ServiceLookup.ReadAliases(entry); }
    }
}
