using System;

namespace FileTransfer
{
    /// <summary>The callbacks the Telnet engine makes on its component (Telnet).</summary>
    internal interface ITelnetComponent
    {
        void FireCommand(int commandCode);
        void FireConnected(int statusCode, string description);
        void FireConnectionStatus(string connectionEvent, int statusCode, string description);
        void FireDataIn(byte[] text);
        void FireDisconnected(int statusCode, string description);
        void FireDo(int optionCode);
        void FireDont(int optionCode);
        void FireError(int errorCode, string description);
        void FireReadyToSend();
        void FireSubOption(byte[] subOption);
        void FireWill(int optionCode);
        void FireWont(int optionCode);
    }

    /// <summary>
    /// The Telnet client engine (RFC 854): a TCP client (port 23 by default) that splits what it
    /// receives into data and IAC commands (DO, DONT, WILL, WONT, subnegotiations, others), doubles
    /// IAC bytes in the data it sends, and sends the commands the component asks for. In
    /// transparent mode the bytes pass both ways untouched.
    /// </summary>
    internal sealed class TelnetSession : ProxySocketClient
    {
        private const byte SE = 240, SB = 250, WILL = 251, WONT = 252, DO = 253, DONT = 254, IAC = 255;

        private ITelnetComponent events;
        private bool binaryMode;
        private int state;
        private byte command;
        private GrowableByteBuffer subOption;

        public TelnetSession(object owner, object syncRoot) : base(null, syncRoot)
        {
            events = owner as ITelnetComponent;
            subOption = new GrowableByteBuffer();
            SetProxyPort(23);
        }

        #region Sending

        /// <summary>Connects to the host.</summary>
        public void SendLine2(string host)
        {
            state = 0;
            SetProxyHost(host);
            SetActive3(true);
        }

        public bool IsBinaryMode() { return binaryMode; }
        public void SetBinaryMode(bool value) { binaryMode = value; }

        public void SendIacByte(int commandCode) { SendCommand(new byte[] { IAC, (byte)commandCode }); }
        public void SendDo(int option) { SendCommand(new byte[] { IAC, DO, (byte)option }); }
        public void SendDont(int option) { SendCommand(new byte[] { IAC, DONT, (byte)option }); }
        public void SendWill(int option) { SendCommand(new byte[] { IAC, WILL, (byte)option }); }
        public void SendWont(int option) { SendCommand(new byte[] { IAC, WONT, (byte)option }); }

        /// <summary>Sends IAC SB, the suboption bytes and IAC SE.</summary>
        public void SendSubNegotiation(byte[] value)
        {
            GrowableByteBuffer data = new GrowableByteBuffer().AppendByte(IAC).AppendByte(SB);
            data.Append(StringUtil.CopyOrEmpty(value)).AppendByte(IAC).AppendByte(SE);
            SendCommand(data.ToArray());
        }

        /// <summary>Sends urgent (out-of-band) data.</summary>
        public void WriteAll(byte[] value) { SendNonEmpty(value); }

        private void SendCommand(byte[] data) { base.WriteData(data, 0, data.Length); }

        /// <summary>Data goes out with each IAC byte doubled, unless transparent.</summary>
        public override void WriteData(byte[] data, int offset, int count)
        {
            if (binaryMode || data == null || Array.IndexOf(data, IAC, offset, count) < 0)
            {
                base.WriteData(data, offset, count);
                return;
            }
            GrowableByteBuffer escaped = new GrowableByteBuffer();
            for (int i = offset; i < offset + count; i++)
            {
                escaped.AppendByte(data[i]);
                if (data[i] == IAC)
                {
                    escaped.AppendByte(IAC);
                }
            }
            byte[] bytes = escaped.ToArray();
            base.WriteData(bytes, 0, bytes.Length);
        }

        #endregion

        #region Receiving

        public override void NotifyDataIn(byte[] text, bool endOfLine)
        {
            if (events == null)
            {
                return;
            }
            if (binaryMode)
            {
                events.FireDataIn(text);
                return;
            }
            GrowableByteBuffer data = new GrowableByteBuffer();
            foreach (byte b in text)
            {
                switch (state)
                {
                    case 0:
                        if (b == IAC) { state = 1; } else { data.AppendByte(b); }
                        break;
                    case 1:
                        state = 0;
                        if (b == IAC)
                        {
                            data.AppendByte(b);
                        }
                        else if (b >= WILL)
                        {
                            command = b;
                            state = 2;
                        }
                        else if (b == SB)
                        {
                            subOption.Reset();
                            state = 3;
                        }
                        else
                        {
                            Flush(data);
                            events.FireCommand(b);
                        }
                        break;
                    case 2:
                        state = 0;
                        Flush(data);
                        switch (command)
                        {
                            case WILL: events.FireWill(b); break;
                            case WONT: events.FireWont(b); break;
                            case DO: events.FireDo(b); break;
                            default: events.FireDont(b); break;
                        }
                        break;
                    case 3:
                        if (b == IAC) { state = 4; } else { subOption.AppendByte(b); }
                        break;
                    case 4:
                        if (b == SE)
                        {
                            state = 0;
                            Flush(data);
                            events.FireSubOption(subOption.ToArray());
                        }
                        else
                        {
                            subOption.AppendByte(b);
                            state = 3;
                        }
                        break;
                }
            }
            Flush(data);
        }

        private void Flush(GrowableByteBuffer data)
        {
            if (data.Length() > 0)
            {
                events.FireDataIn(data.ToArray());
                data.Reset();
            }
        }

        #endregion

        public override void NotifyConnected(int statusCode, string description) { if (events != null) { events.FireConnected(statusCode, description); } }
        public override void NotifyConnectionStatus(string connectionEvent, int statusCode, string description, string extra) { if (events != null) { events.FireConnectionStatus(connectionEvent, statusCode, description); } }
        public override void NotifyDisconnected(int statusCode, string description) { if (events != null) { events.FireDisconnected(statusCode, description); } }
        public override void NotifyReadyToSendEvent() { if (events != null) { events.FireReadyToSend(); } }
        public override void FireError(int errorCode, string description) { if (events != null) { events.FireError(errorCode, description); } }

        /// <summary>An error thrown by an event handler is kept until the caller's next check.</summary>
        public void ReportException(ProtocolException error) { this.SetLastError(error); }
    }
}
