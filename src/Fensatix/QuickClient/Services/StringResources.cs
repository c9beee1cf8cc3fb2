namespace Fensatix.QuickClient.Services
{
    /// <summary>
    /// Messages of the exceptions that MarketData's setters and Connect throw.
    /// </summary>
    internal static class StringResources
    {
        internal const string err_address_invalid = "The server address is empty.";
        internal const string err_port_invalid = "The port must be greater than zero.";
        internal const string err_multicast_address_invalid = "The multicast group address is empty.";
        internal const string err_qevent_notfound = "No event handler is set; call setEventHandler before Connect.";
        internal const string err_configure_server_address = "No server address is set; call SetAddress before Connect.";
        internal const string err_configure_server_port = "No server port is set; call SetPort before Connect.";
    }
}
