/*
 * Turns the UDP socket base into a raw IP receiver: it opens a Raw socket with ProtocolType.IP,
 * applies a receive mode through an IOControl call and enables broadcast. It then decodes each
 * received IPv4 header into fields for an IIpmonitorHost event sink. OnDataReceived holds the
 * datagram in packetBuffer only while ParsePacket runs, so GetReceiveBuffer returns the data only
 * during that window and an empty array otherwise. ProcessCommand exposes the mode as a named
 * option. Address and packet events fire only when the sink implements IIpmonitorHost and Pending
 * is non-null.
 */
namespace FileTransfer
{
    internal sealed class RawIpSocket : UdpSocket
    {
        private byte[] packetBuffer;
        /// <summary>
        /// Starts at 1 and is re-sent to the socket by every ApplySocketOptions call.
        /// </summary>
        private int receiveMode;
        private IIpmonitorHost host;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RawIpSocket(object eventSink, object owner) : base(owner)
        {
            packetBuffer = IEngineAccess.EmptyBytes;
            receiveMode = 1;
            host = null;
            if (eventSink is IIpmonitorHost)
            {
                host = (IIpmonitorHost)eventSink;
            }
            this.SetAttempts(1000);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal override string ProcessCommand(OptionSpec option)
        {
            // Options with any other name go to the base class.
            if (!option.MatchesName(StringTable.StringLookup.GetString(374096)))
            {
                return base.ProcessCommand(option);
            }
            if (option.IsFlag())
            {
                // A flag with no value queries the mode and returns it as decimal text; any other
                // form is parsed as an integer and applied.
                return IEngineAccess.Empty + this.GetTimeToLive2();
            }
            this.SetTimeToLive2(option.ValueAsInt());
            return IEngineAccess.Empty;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal byte[] GetReceiveBuffer()
        {
            return packetBuffer;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal int GetTimeToLive2()
        {
            lock (engineLock)
            {
                return receiveMode;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void SetTimeToLive2(int mode)
        {
            lock (engineLock)
            {
                try
                {
                    if (BaseSocket != null)
                    {
                        // The mode is sent as four bytes in the machine's byte order. Without a
                        // socket the value is only stored.
                        byte[] optionIn = System.BitConverter.GetBytes(mode);
                        BaseSocket.IOControl(-1744830463, optionIn, IEngineAccess.EmptyBytes);
                    }
                    // Stored only after the control call succeeds. A failure throws code 202 and
                    // keeps the previous mode.
                    receiveMode = mode;
                }
                catch (System.Exception ex)
                {
                    string message = StringTable.StringLookup.GetString(374128) + ProtocolException.MessageOf(ex);
                    throw new ProtocolException(202, message);
                }
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void FireAddresses()
        {
            // Lists the local addresses for the current IP family and raises one address event per
            // entry, then calls CheckEvents.
            System.Collections.ArrayList addresses = InterfaceEnumerator.GetLocalAddresses(UseIPv6);
            for (int index = 0; index < addresses.Count; index++)
            {
                FireIpAddress(addresses[index].ToString());
            }
            ((IEngineAccess)this).CheckEvents();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override System.Net.Sockets.SocketType GetSocketType()
        {
            return System.Net.Sockets.SocketType.Raw;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override System.Net.Sockets.ProtocolType GetProtocolType()
        {
            return System.Net.Sockets.ProtocolType.IP;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override bool IsLocalAddressPreferred()
        {
            return true;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void ApplySocketOptions()
        {
            // Uses BaseSocket without a null check, so a socket must exist. A failure to re-apply
            // the stored mode propagates out of this method.
            this.SetTimeToLive2(receiveMode);
            BaseSocket.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.Broadcast, 1);
            try
            {
                // The value returned by OpenFile becomes the receive buffer size; any failure here
                // is ignored.
                this.SetReceiveBufferSize(this.OpenFile());
            }
            catch
            {
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void OnDataReceived(byte[] data, string source, int port)
        {
            // The buffer is set only for the parse and is reset to empty afterwards.
            packetBuffer = data;
            ParsePacket();
            packetBuffer = IEngineAccess.EmptyBytes;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string ReadAddress(int offset)
        {
            // Needs four bytes at the offset, else error 650. ParsePacket has already required 20
            // bytes, so offsets 12 and 16 always pass.
            if (offset + 4 > packetBuffer.Length)
            {
                throw new ProtocolException(650, StringTable.StringLookup.GetString(374192));
            }
            System.Net.IPAddress address = new System.Net.IPAddress(StringUtil.SafeSubarray(packetBuffer, offset, 4));
            return address.ToString();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FireIpAddress(string address)
        {
            if (host != null && Pending != null)
            {
                host.FireIPAddress(address);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ParsePacket()
        {
            // With no sink, or with Pending null, the packet is ignored without decoding.
            if (host == null || Pending == null)
            {
                return;
            }
            // Data shorter than the minimal 20-byte header is dropped silently.
            if (packetBuffer == null || packetBuffer.Length < 20)
            {
                return;
            }
            // The high nibble of byte 0 is the version, and only version 4 is decoded.
            int version = packetBuffer[0] >> 4 & 15;
            if (version != 4)
            {
                return;
            }
            // The low nibble counts 32-bit words; for example, 0x45 gives version 4 and a 5 * 4 =
            // 20 byte header. Lengths below 20 or beyond the data are dropped.
            int headerLength = (packetBuffer[0] & 15) * 4;
            if (headerLength < 20 || headerLength > packetBuffer.Length)
            {
                return;
            }
            int typeOfService = packetBuffer[1];
            int totalLength = packetBuffer[2] << 8 | packetBuffer[3];
            int identification = packetBuffer[4] << 8 | packetBuffer[5];
            // The flags are the top three bits of byte 6, and the fragment offset is the low 13
            // bits of bytes 6 and 7 (mask 8191).
            int flags = packetBuffer[6] >> 5;
            int fragmentOffset = (packetBuffer[6] << 8 | packetBuffer[7]) & 8191;
            int timeToLive = packetBuffer[8];
            int protocol = packetBuffer[9];
            int checksum = packetBuffer[10] << 8 | packetBuffer[11];
            string sourceAddress = ReadAddress(12);
            string destinationAddress = ReadAddress(16);
            int sourcePort = 0;
            int destinationPort = 0;
            // For TCP (6) and UDP (17), the first four bytes after the header hold the source and
            // destination ports, big-endian. Other protocols, or too little data, report port 0.
            if ((protocol == 6 || protocol == 17) && headerLength + 4 <= packetBuffer.Length)
            {
                sourcePort = packetBuffer[headerLength] << 8 | packetBuffer[headerLength + 1];
                destinationPort = packetBuffer[headerLength + 2] << 8 | packetBuffer[headerLength + 3];
            }
            // The payload ends at the header's total length, unless that is smaller than the
            // header or beyond the data; then it ends at the data's end. For example, a total of
            // 60 with 52 bytes received gives a 32-byte payload after a 20-byte header.
            int packetEnd = totalLength;
            if (packetEnd < headerLength || packetEnd > packetBuffer.Length)
            {
                packetEnd = packetBuffer.Length;
            }
            byte[] payload = new byte[packetEnd - headerLength];
            System.Array.Copy(packetBuffer, headerLength, payload, 0, payload.Length);
            // The payload is a new copy, so the event does not share packetBuffer.
            host.FireIPPacket(sourceAddress, sourcePort, destinationAddress, destinationPort, version, typeOfService, identification, flags, fragmentOffset, timeToLive, checksum, protocol, payload);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void FireError(int code, string description)
        {
            // Errors need only an IIpmonitorHost sink; unlike the packet events, Pending is not
            // checked.
            if (host != null)
            {
                host.FireError(code, description);
            }
        }
    }
}
