/*
 * Extends the UDP socket base with multicast settings: loopback, outgoing interface, group
 * membership and multicast hop limit. Each setter stores its value in a field first and pushes it
 * to the live socket only when BaseSocket is non-null; each getter refreshes the field from the
 * socket when it can. ChangeMembership joins or leaves a group, using the host stored by SetGroup
 * to pick the local interface. Received data and errors go to the event sink given at construction
 * when it implements IMulticastComponent, and are dropped otherwise. Most state is read and
 * written under engineLock.
 */
namespace FileTransfer
{
    internal sealed class MulticastUdpSocket : UdpSocket
    {
        /// <summary>
        /// Cached loopback flag; it is refreshed from the socket by GetMulticastLoopback and
        /// returned as stored when no socket exists.
        /// </summary>
        private bool multicastLoopback;
        /// <summary>
        /// Host set by SetGroup; ChangeMembership resolves it to choose the local interface, and
        /// clears it when a join succeeds only without that interface.
        /// </summary>
        private string localHost;
        private string multicastInterface;
        /// <summary>
        /// Group address from the last successful ChangeMembership, stored without its leading '+'
        /// or '-'; it becomes empty after a call with null or empty input.
        /// </summary>
        private string currentGroup;
        /// <summary>
        /// Stays null when the event sink is not an IMulticastComponent, and then OnDataReceived
        /// and FireError do nothing.
        /// </summary>
        private IMulticastComponent component;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal MulticastUdpSocket(object eventSink, object owner) : base(owner)
        {
            multicastLoopback = false;
            localHost = "";
            multicastInterface = "";
            currentGroup = "";
            component = null;
            if (eventSink is IMulticastComponent)
            {
                component = (IMulticastComponent)eventSink;
            }
            // Passes 10 to the base SetAttempts; RawIpSocket passes 1000 to the same call.
            this.SetAttempts(10);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool GetMulticastLoopback()
        {
            lock (engineLock)
            {
                if (BaseSocket != null)
                {
                    try
                    {
                        // Refreshes the cache from the live socket. Any exception is swallowed, so
                        // the last stored value is returned instead.
                        multicastLoopback = (bool)BaseSocket.GetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.MulticastLoopback);
                    }
                    catch
                    {
                    }
                }
                return multicastLoopback;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void SetMulticastLoopback(bool enabled)
        {
            lock (engineLock)
            {
                // The flag is stored before the socket call, so it is kept even when applying it
                // fails and the method throws.
                multicastLoopback = enabled;
                if (BaseSocket != null)
                {
                    try
                    {
                        BaseSocket.SetSocketOption(UseIPv6 ? System.Net.Sockets.SocketOptionLevel.IPv6 : System.Net.Sockets.SocketOptionLevel.IP, System.Net.Sockets.SocketOptionName.MulticastLoopback, enabled);
                    }
                    catch (System.Exception ex)
                    {
                        string message = StringTable.StringLookup.GetString(374232) + ProtocolException.MessageOf(ex);
                        // A failure becomes ProtocolException 700, whose text is the looked-up
                        // message followed by the inner exception's message. The other setters in
                        // this class use the same pattern.
                        throw new ProtocolException(700, message);
                    }
                }
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void ApplySocketOptions()
        {
            try
            {
                // Re-applies the stored interface to the socket. Errors, such as an address that
                // cannot be resolved, are ignored so that the base options are still applied.
                this.SetInterface(multicastInterface);
            }
            catch
            {
            }
            base.ApplySocketOptions();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void SetGroup(string host)
        {
            lock (engineLock)
            {
                // Only stores the value. Nothing reaches the socket until ChangeMembership
                // resolves it.
                localHost = host;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal string GetGroup()
        {
            lock (engineLock)
            {
                return localHost;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void SetInterface(string address)
        {
            lock (engineLock)
            {
                // Stored before the socket check, so a value set while no socket exists is kept
                // for ApplySocketOptions.
                multicastInterface = address;
                if (BaseSocket != null)
                {
                    try
                    {
                        if (UseIPv6)
                        {
                            // Under IPv6 an empty address is replaced by a looked-up default
                            // string before resolving. Under IPv4 the empty string goes to the
                            // resolver unchanged.
                            address = address.Length != 0 ? address : StringTable.StringLookup.GetString(2556);
                        }
                        // Only the first resolved address is used; it is converted to bytes for
                        // the MulticastInterface option.
                        byte[] interfaceBytes = AddressResolver.ToAddressBytes(System.Net.Dns.Resolve(address).AddressList[0]);
                        BaseSocket.SetSocketOption(UseIPv6 ? System.Net.Sockets.SocketOptionLevel.IPv6 : System.Net.Sockets.SocketOptionLevel.IP, System.Net.Sockets.SocketOptionName.MulticastInterface, interfaceBytes);
                    }
                    catch (System.Exception ex)
                    {
                        string message = StringTable.StringLookup.GetString(374284) + ProtocolException.MessageOf(ex);
                        throw new ProtocolException(700, message);
                    }
                }
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal string GetInterface()
        {
            lock (engineLock)
            {
                if (BaseSocket != null)
                {
                    try
                    {
                        // The option value is cast to string. Any failure, including an invalid
                        // cast, leaves the cached field as it was.
                        multicastInterface = (string)BaseSocket.GetSocketOption(UseIPv6 ? System.Net.Sockets.SocketOptionLevel.IPv6 : System.Net.Sockets.SocketOptionLevel.IP, System.Net.Sockets.SocketOptionName.MulticastInterface);
                    }
                    catch
                    {
                    }
                }
                return multicastInterface;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void ChangeMembership(string group)
        {
            lock (engineLock)
            {
                // Null or empty input clears currentGroup without touching the socket, and needs
                // no open socket.
                if (group == null || group.Length == 0)
                {
                    currentGroup = "";
                    return;
                }
                if (BaseSocket == null)
                {
                    // A non-empty group requires an open socket; without one the call fails with
                    // error 109.
                    throw new ProtocolException(109, StringTable.StringLookup.GetString(308754));
                }
                int start = 0;
                System.Net.Sockets.SocketOptionName membership = System.Net.Sockets.SocketOptionName.AddMembership;
                if (group[0] == '+')
                {
                    start = 1;
                }
                else if (group[0] == '-')
                {
                    start = 1;
                    membership = System.Net.Sockets.SocketOptionName.DropMembership;
                }
                object option = null;
                // Resolving the SetGroup host and parsing the group both happen outside the try
                // below, so their exceptions are not wrapped as code 700.
                System.Net.IPAddress[] localAddresses = System.Net.Dns.Resolve(localHost).AddressList;
                System.Net.IPAddress groupAddress = System.Net.IPAddress.Parse(group.Substring(start));
                System.Net.IPAddress localAddress = null;
                System.Net.Sockets.SocketOptionLevel level;
                if (UseIPv6)
                {
                    level = System.Net.Sockets.SocketOptionLevel.IPv6;
                    // The first IPv6 address of the local host gives the interface index through
                    // its ScopeId; with none, the option keeps its default index.
                    foreach (System.Net.IPAddress address in localAddresses)
                    {
                        if (address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                        {
                            localAddress = address;
                            break;
                        }
                    }
                    System.Net.Sockets.IPv6MulticastOption v6Option = new System.Net.Sockets.IPv6MulticastOption(groupAddress);
                    if (localAddress != null)
                    {
                        v6Option.InterfaceIndex = localAddress.ScopeId;
                    }
                    option = v6Option;
                }
                else
                {
                    level = System.Net.Sockets.SocketOptionLevel.IP;
                    // The first IPv4 address of the local host becomes the option's LocalAddress;
                    // with none, it is left unset.
                    foreach (System.Net.IPAddress address in localAddresses)
                    {
                        if (address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                        {
                            localAddress = address;
                            break;
                        }
                    }
                    System.Net.Sockets.MulticastOption v4Option = new System.Net.Sockets.MulticastOption(groupAddress);
                    if (localAddress != null)
                    {
                        v4Option.LocalAddress = localAddress;
                    }
                    option = v4Option;
                }
                try
                {
                    try
                    {
                        // The first attempt uses the interface derived from localHost.
                        BaseSocket.SetSocketOption(level, membership, option);
                    }
                    catch
                    {
                        // Retries without a local interface: a fresh IPv6 option holding only the
                        // group, or the IPv4 option with LocalAddress cleared.
                        if (UseIPv6)
                        {
                            option = new System.Net.Sockets.IPv6MulticastOption(groupAddress);
                        }
                        else
                        {
                            ((System.Net.Sockets.MulticastOption)option).LocalAddress = null;
                        }
                        BaseSocket.SetSocketOption(level, membership, option);
                        if (membership == System.Net.Sockets.SocketOptionName.AddMembership)
                        {
                            // After a join that worked only without the interface, the stored
                            // SetGroup host is cleared.
                            localHost = "";
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    string message = StringTable.StringLookup.GetString(374346) + ProtocolException.MessageOf(ex);
                    // A failure of the retry lands here as code 700, and currentGroup keeps its
                    // previous value.
                    throw new ProtocolException(700, message);
                }
                // The group is recorded, without its prefix, only after the socket call succeeded.
                currentGroup = group.Substring(start);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal string GetCurrentGroup()
        {
            // Read without taking engineLock.
            return currentGroup;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override int GetTimeToLive()
        {
            if (BaseSocket != null)
            {
                try
                {
                    // Refreshes TimeToLive from the socket's multicast hop limit; failures keep
                    // the stored value.
                    TimeToLive = (int)BaseSocket.GetSocketOption(UseIPv6 ? System.Net.Sockets.SocketOptionLevel.IPv6 : System.Net.Sockets.SocketOptionLevel.IP, System.Net.Sockets.SocketOptionName.MulticastTimeToLive);
                }
                catch
                {
                }
            }
            return TimeToLive;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override void SetTimeToLive(int timeToLive)
        {
            // Negative input stores 255 and skips the socket call, which leaves the socket's
            // setting unchanged. For example, -1 stores 255, while 0 is stored and applied as 0.
            TimeToLive = timeToLive < 0 ? 255 : timeToLive;
            if (BaseSocket != null && timeToLive >= 0)
            {
                try
                {
                    BaseSocket.SetSocketOption(UseIPv6 ? System.Net.Sockets.SocketOptionLevel.IPv6 : System.Net.Sockets.SocketOptionLevel.IP, System.Net.Sockets.SocketOptionName.MulticastTimeToLive, timeToLive);
                }
                catch (System.Exception ex)
                {
                    string message = StringTable.StringLookup.GetString(374444) + ProtocolException.MessageOf(ex);
                    throw new ProtocolException(700, message);
                }
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Open()
        {
            // With a nonzero FirewallType, the remote endpoint is prepared first because UpdateQOS
            // takes RemoteEndPoint along with the new socket.
            base.Open();
            if (FirewallType != 0)
            {
                this.PrepareRemoteEndPoint();
                nsoftware.Sys.Internal.Public.NSSystem.UpdateQOS((System.Net.Sockets.Socket)null, BaseSocket, RemoteEndPoint, ref QosHandle, FirewallType, ref CustomFlags);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void CloseSocket()
        {
            // Runs for every FirewallType and passes the current socket as the old one while
            // BaseSocket still exists, before the base class closes it.
            nsoftware.Sys.Internal.Public.NSSystem.UpdateQOS(BaseSocket, (System.Net.Sockets.Socket)null, ref QosHandle, FirewallType, ref CustomFlags);
            base.CloseSocket();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void OnDataReceived(byte[] data, string source, int port)
        {
            if (component != null)
            {
                // Forwards each datagram with its source address and port to the component.
                component.FireDataIn(data, source, port);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void FireError(int code, string description)
        {
            if (component != null)
            {
                component.FireError(code, description);
            }
        }
    }
}
