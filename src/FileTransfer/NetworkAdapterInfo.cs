/*
 * Holds a snapshot of one network adapter's settings, copied field by field from an AdapterInfo at
 * construction. It also offers DHCP release-and-renew and renew calls that identify the adapter by
 * its name.
 */
namespace FileTransfer
{
    internal sealed class NetworkAdapterInfo
    {
        public int ComboIndex;
        public string AdapterName;
        public string Description;
        public string PhysicalAddress;
        public int AdapterIndex;
        public string AdapterType;
        public bool DhcpEnabled;
        public string IpAddress;
        public string IpV6Address;
        public string SubnetMask;
        public string OtherIpAddresses;
        public string Gateways;
        public string DhcpServers;
        public string DnsServers;
        public bool UsesWins;
        public string PrimaryWinsServer;
        public string SecondaryWinsServer;
        public string LeaseObtained;
        public string LeaseExpires;
        public int ZoneId;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NetworkAdapterInfo(nsoftware.Sys.Internal.Public.AdapterInfo adapter)
        {
            ComboIndex = 0;
            AdapterName = "";
            Description = "";
            PhysicalAddress = "";
            AdapterIndex = 0;
            AdapterType = "";
            DhcpEnabled = false;
            IpAddress = "";
            IpV6Address = "";
            SubnetMask = "";
            OtherIpAddresses = "";
            Gateways = "";
            DhcpServers = "";
            DnsServers = "";
            UsesWins = false;
            PrimaryWinsServer = "";
            SecondaryWinsServer = "";
            // The lease fields first get the text of a fixed DateTime, formatted in the current
            // culture; the adapter's values replace them below.
            LeaseObtained = new System.DateTime(621355968000000000L).ToString();
            LeaseExpires = new System.DateTime(621355968000000000L).ToString();
            ZoneId = 0;
            // Every field is then overwritten from the adapter, so the defaults above remain only
            // for the WINS servers.
            AdapterName = adapter.AdapterName;
            ComboIndex = adapter.ComboIndex;
            AdapterType = adapter.AdapterType;
            Description = adapter.Description;
            PhysicalAddress = adapter.PhysicalAddress;
            AdapterIndex = adapter.Index;
            DhcpEnabled = adapter.DhcpEnabled;
            IpAddress = adapter.IpAddress;
            IpV6Address = adapter.IpV6Address;
            SubnetMask = adapter.SubnetMask;
            OtherIpAddresses = adapter.OtherIPAddresses;
            Gateways = adapter.Gateways;
            DhcpServers = adapter.DhcpServers;
            DnsServers = adapter.DnsServers;
            UsesWins = adapter.UsesWINS;
            // WINS servers are copied only when the adapter uses WINS; otherwise they stay empty
            // strings.
            if (adapter.UsesWINS)
            {
                PrimaryWinsServer = adapter.PrimaryWINSServer;
                SecondaryWinsServer = adapter.SecondaryWINSServer;
            }
            LeaseObtained = adapter.LeaseObtained;
            LeaseExpires = adapter.LeaseExpires;
            ZoneId = adapter.ZoneId;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ReleaseAndRenew() { nsoftware.Sys.Internal.Public.SystemIPHlpAPI.DHCPReleaseRenew(AdapterName, true); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Renew() { nsoftware.Sys.Internal.Public.SystemIPHlpAPI.DHCPReleaseRenew(AdapterName, false); }
    }
}
