using System;
using System.Globalization;

namespace FileTransfer
{
    /// <summary>The callbacks the syslog engine makes on its component (Syslog).</summary>
    internal interface IBribeNexComponent
    {
        void FireError(int errorCode, string description);
        void FirePacketIn(int facilityCode, string facility, int severityCode, string severity, string timestamp, string hostname, string message, bool conforms, byte[] packet, string sourceAddress, int sourcePort);
    }

    /// <summary>
    /// The syslog engine (BSD syslog, RFC 3164) over UDP: sends "&lt;PRI&gt;TIMESTAMP HOSTNAME
    /// MESSAGE" packets and decodes the packets it receives into facility, severity, timestamp,
    /// host name and message.
    /// </summary>
    internal sealed class PacketDecoder : UdpSocket
    {
        private static readonly string[] Facilities = new string[]
        {
            "kernel", "user", "mail", "daemon", "auth", "syslog", "lpr", "news", "uucp", "cron",
            "authpriv", "ftp", "ntp", "audit", "alert", "clock",
            "local0", "local1", "local2", "local3", "local4", "local5", "local6", "local7"
        };

        private static readonly string[] Severities = new string[]
        {
            "emergency", "alert", "critical", "error", "warning", "notice", "informational", "debug"
        };

        private const string TimestampFormat = "MMM dd HH:mm:ss";

        private IBribeNexComponent events;

        public PacketDecoder(object owner, object syncRoot) : base(syncRoot)
        {
            events = owner as IBribeNexComponent;
        }

        /// <summary>Sends one packet to the remote host, opening the port first if needed.</summary>
        public void WriteLog(int facility, int severity, string message)
        {
            if (facility < 0 || facility >= Facilities.Length || severity < 0 || severity >= Severities.Length)
            {
                throw new ProtocolException(2, "Facility or severity out of range.");
            }
            DateTime now = DateTime.Now;
            string timestamp = now.ToString("MMM ", CultureInfo.InvariantCulture) + now.Day.ToString().PadLeft(2) + now.ToString(" HH:mm:ss", CultureInfo.InvariantCulture);
            string packet = "<" + (facility * 8 + severity) + ">" + timestamp + " " + NetworkHelpers.GetHostName() + " " + message;
            lock (engineLock)
            {
                if (!IsActive())
                {
                    SetActive2(true);
                }
                Send(TextCodec.EncodeText(packet, GetCharset()));
            }
        }

        /// <summary>Decodes a received packet and raises it; a packet without a priority gets user.notice.</summary>
        public override void OnDataReceived(byte[] data, string remoteHost, int remotePort)
        {
            if (events == null)
            {
                return;
            }
            string text = TextCodec.DecodeText(data, GetCharset());
            int priority = 13;
            bool conforms = false;
            string timestamp = IEngineAccess.EmptyText;
            string hostname = IEngineAccess.EmptyText;
            int close = text.IndexOf('>');
            int value;
            if (text.StartsWith("<") && close > 1 && close <= 4 && int.TryParse(text.Substring(1, close - 1), out value) && value < Facilities.Length * 8)
            {
                priority = value;
                text = text.Substring(close + 1);
                DateTime parsed;
                if (text.Length > TimestampFormat.Length
                    && DateTime.TryParseExact(text.Substring(0, TimestampFormat.Length).Replace("  ", " 0"), TimestampFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed))
                {
                    timestamp = text.Substring(0, TimestampFormat.Length);
                    text = text.Substring(TimestampFormat.Length).TrimStart(' ');
                    int space = text.IndexOf(' ');
                    if (space > 0)
                    {
                        hostname = text.Substring(0, space);
                        text = text.Substring(space + 1);
                        conforms = true;
                    }
                }
            }
            int facility = priority / 8;
            int severity = priority % 8;
            events.FirePacketIn(facility, Facilities[facility], severity, Severities[severity], timestamp, hostname, text, conforms, data, remoteHost, remotePort);
        }

        public override void FireError(int errorCode, string description)
        {
            if (events != null)
            {
                events.FireError(errorCode, description);
            }
        }

        /// <summary>An error thrown by an event handler is kept until the caller's next check.</summary>
        public void FireException(ProtocolException error) { this.SetLastError(error); }
    }
}
