/*
 * Parses a WebSocket opening handshake request into header fields, builds the reply text, and
 * frames payloads for sending. HTTPHandshake does all its work in the constructor: it splits the
 * request into lines, fills the matching fields, then builds Response from Sec_WebSocket_Key as a
 * SHA-1 and Base64 accept key. The hasher and the key suffix are static, set once by the static
 * constructor and shared by every instance. RFC_6455 builds outgoing frames statically, while each
 * instance appends incoming bytes to its own receive buffer before unwrapping.
 */
using System;
using System.Net.Sockets;
using System.IO;
using System.Text;

namespace WebSocketWrapper
{
    public class HTTPHandshake
    {
        /// <summary>
        /// Fixed text appended to the client key before hashing, read from the string table once in
        /// the static constructor.
        /// </summary>
        private static string acceptKeySuffix;

        /// <summary>
        /// One SHA-1 instance shared by all handshakes; ComputeSha1 locks on it because a hash
        /// object cannot run two computations at once.
        /// </summary>
        private static System.Security.Cryptography.SHA1 sha1;

        public string Host;
        public string Connection;
        public string Pragma;
        public string Cache_Control;
        public string Upgrade;
        public string Origin;
        public string Sec_WebSocket_Version;
        public string User_Agent;
        public string Accept_Encoding;
        public string Accept_Language;
        public string Sec_WebSocket_Key;
        public string Sec_WebSocket_Extensions;

        public string Request;
        public string Response;

        /// <summary>
        /// Every field starts as an empty string, so a header missing from the request leaves ""
        /// rather than null and the reply can still be built.
        /// </summary>
        public HTTPHandshake(string HsStr)
        {
            Host = "";
            Connection = "";
            Pragma = "";
            Cache_Control = "";
            Upgrade = "";
            Origin = "";
            Sec_WebSocket_Version = "";
            User_Agent = "";
            Accept_Encoding = "";
            Accept_Language = "";
            Sec_WebSocket_Key = "";
            Sec_WebSocket_Extensions = "";

            Request = "";
            Response = "";

            try
            {
                this.Request = HsStr;
                // Splitting on CR and LF separately leaves an empty entry between each CR and LF;
                // those empty lines match no header and are skipped.
                string[] lines = HsStr.Split(new char[] { '\r', '\n' });
                for (int i = 0; i < lines.Length; i++)
                {
                    string[] KV = lines[i].Split(':');
                    string Key = KV[0];

                    // A line matches when its part before the first colon starts with a table
                    // string, and the first matching branch wins. For Host and Origin, whose
                    // values may hold a colon, the second and third pieces are rejoined with a
                    // table string, and any pieces after the third are dropped.
                    if (Key.IndexOf(StringTable.StringTable.GetString(446158)) == 0)
                        this.Accept_Encoding = (KV.Length < 2) ? "" : KV[1].Trim();
                    else if (Key.IndexOf(StringTable.StringTable.GetString(446192)) == 0)
                        this.Accept_Language = (KV.Length < 2) ? "" : KV[1].Trim();
                    else if (Key.IndexOf(StringTable.StringTable.GetString(446226)) == 0)
                        this.Cache_Control = (KV.Length < 2) ? "" : KV[1].Trim();
                    else if (Key.IndexOf(StringTable.StringTable.GetString(291618)) == 0)
                        this.Connection = (KV.Length < 2) ? "" : KV[1].Trim();
                    else if (Key.IndexOf(StringTable.StringTable.GetString(291642)) == 0)
                        this.Host = (KV.Length < 3) ? ((KV.Length < 2) ? "" : KV[1].Trim()) : (KV[1] + StringTable.StringTable.GetString(1324) + KV[2]).Trim();
                    else if (Key.IndexOf(StringTable.StringTable.GetString(446256)) == 0)
                        this.Origin = (KV.Length < 3) ? ((KV.Length < 2) ? "" : KV[1].Trim()) : (KV[1] + StringTable.StringTable.GetString(1324) + KV[2]).Trim();
                    else if (Key.IndexOf(StringTable.StringTable.GetString(446272)) == 0)
                        this.Pragma = (KV.Length < 2) ? "" : KV[1].Trim();
                    else if (Key.IndexOf(StringTable.StringTable.GetString(446288)) == 0)
                        this.Sec_WebSocket_Extensions = (KV.Length < 2) ? "" : KV[1].Trim();
                    else if (Key.IndexOf(StringTable.StringTable.GetString(446340)) == 0)
                        this.Sec_WebSocket_Key = (KV.Length < 2) ? "" : KV[1].Trim();
                    else if (Key.IndexOf(StringTable.StringTable.GetString(446378)) == 0)
                        this.Sec_WebSocket_Version = (KV.Length < 2) ? "" : KV[1].Trim();
                    else if (Key.IndexOf(StringTable.StringTable.GetString(446424)) == 0)
                        this.Upgrade = (KV.Length < 2) ? "" : KV[1].Trim();
                    else if (Key.IndexOf(StringTable.StringTable.GetString(291768)) == 0)
                        this.User_Agent = (KV.Length < 2) ? "" : KV[1].Trim();
                }
            }
            catch { }
            finally
            {
                // Because this runs in finally, Response is built even when parsing throws; with
                // no key found, only the suffix is hashed.
                this.Response = ProcessHandshake();
            }
        }

        public string ProcessHandshake()
        {
            // Copied to a local because the key is passed by ref; ComputeAcceptKey reads it
            // without changing it.
            string AcceptKey = Sec_WebSocket_Key;
            string result = ComputeAcceptKey(ref AcceptKey);
            string n = StringTable.StringTable.GetString(42034);

            string TempStr;

            // The reply is four table strings joined by the separator n, with the accept key after
            // the fourth string and two separators at the end.
            TempStr = StringTable.StringTable.GetString(446442)
                + n
                + StringTable.StringTable.GetString(446510)
                + n
                + StringTable.StringTable.GetString(446550)
                + n
                + StringTable.StringTable.GetString(446592)
                + result
                + n
                + n;

            return TempStr;
        }

        private static string ComputeAcceptKey(ref string a)
        {
            // The client key plus the suffix is SHA-1 hashed to 20 bytes, which Base64 encodes as
            // 28 characters.
            string b = a + acceptKeySuffix;
            byte[] c = ComputeSha1(b);
            string d = System.Convert.ToBase64String(c);

            return d;
        }

        private static byte[] ComputeSha1(string a)
        {
            byte[] b;
            lock (sha1)
            {
                // ASCII encoding turns each non-ASCII character into '?' before hashing.
                b = sha1.ComputeHash(System.Text.Encoding.ASCII.GetBytes(a));
            }
            return b;
        }

        static HTTPHandshake()
        {
            acceptKeySuffix = StringTable.StringTable.GetString(446640);
            sha1 = System.Security.Cryptography.SHA1.Create();
        }
    }

    public partial class RFC_6455
    {
        private IBuffer rxBuffer;

        /// <summary>
        /// A frame is one byte from DataType, then the length, then the payload, with no mask key
        /// written. Null or empty input gives null.
        /// </summary>
        public static byte[] GetWrappedData(byte[] DataToTx, OPCODE_DType DataType)
        {
            if (DataToTx == null) return null;
            if (DataToTx.Length <= 0) return null;

            byte[] PayloadLen = null;
            System.Collections.Generic.List<byte> WsFrameData = new System.Collections.Generic.List<byte>();

            // Check payload length to determine if payload len bytes are to be used
            long tmpFramePayloadLen = DataToTx.Length;
            // 0 - 125
            if (!(tmpFramePayloadLen > 125))
            {
                // A length up to 125 fits in the single length byte: 100 bytes give DataType, 100
                // and the payload, 102 bytes in all.
                PayloadLen = new byte[] { (byte)tmpFramePayloadLen };
            }
            else if (tmpFramePayloadLen >= 126 && tmpFramePayloadLen <= 0xFFFF)
            {
                // 126 to 65535
                WsFrameData.Add(126);
                // From 126 to 65535, the marker 126 precedes a two-byte length. For example, 300
                // bytes give 126, 0x01, 0x2C, making a 304-byte frame.
                PayloadLen = BitConverter.GetBytes((UInt16)DataToTx.Length);

                if (BitConverter.IsLittleEndian)
                {
                    // BitConverter returns bytes in host order, so reversing them on little-endian
                    // machines gives big-endian order.
                    Array.Reverse(PayloadLen);
                }
            }
            // >65535
            else if (!(tmpFramePayloadLen <= 0xFFFF))
            {
                // Above 65535, the marker 127 precedes an eight-byte big-endian length.
                WsFrameData.Add(127);
                PayloadLen = BitConverter.GetBytes((UInt64)DataToTx.Length);
                
                if (BitConverter.IsLittleEndian)
                {
                    Array.Reverse(PayloadLen);
                }
            }

            WsFrameData.AddRange(PayloadLen);
            WsFrameData.AddRange(DataToTx);

            // The type byte is inserted last at index 0, so it comes before the marker and length
            // bytes already added.
            WsFrameData.Insert(0, (byte)DataType);

            return WsFrameData.ToArray();
        }

        public RFC_6455()
        {
            rxBuffer = new IBuffer(1);
        }

        public byte[] GetUnWrappedData(byte[] RxData, out OPCODE_DType DType)
        {
            // Set first because an out parameter must be assigned before the early returns below.
            DType = OPCODE_DType.FIN_OPCODE_NONE;
            if (RxData == null) return null;
            if (RxData.Length <= 0) return null;
            // The new bytes go into the buffer before UnwrapFrame runs, so it works on them
            // together with whatever the buffer already holds.
            rxBuffer.WriteAndExtend(RxData, RxData.Length);
            return UnwrapFrame(out DType);
        }
    }
}
