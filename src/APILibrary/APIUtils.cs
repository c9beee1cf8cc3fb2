/*
 * Reads and writes fields of the raw API message header at fixed byte offsets, builds header
 * structures for outgoing messages, and derives sequence numbers from order ID strings. The
 * getters and setters agree on one layout: code at 0, length at 2, channel at 6, client ID at 7,
 * error code at 31, error length at 35 and dispatcher ID at 41.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
namespace APILibrary
{
    public static class APIUtils
    {
        /// <summary>
        /// ConnectionType of the login settings that connects through the configured list of TCP
        /// servers (ConfigPriTCPPortIPaddr).
        /// </summary>
        public const string CONNECT_VIA_TCP_SERVERS = "I";

        public static TOrderMessage GetOrderMessage(byte[] Buffer)
        {
            return Utils.ByteToStructure<TOrderMessage>(Buffer, Buffer.Length);
        }
        
        /// <summary>
        /// Compares with the default comparer for T and returns second when the two are equal, so
        /// Max(3, 3) gives the second argument.
        /// </summary>
        public static T Max<T>(T first, T second)
        {
            var comparer = Comparer<T>.Default;
            int value = comparer.Compare(first, second);
            return (value > 0) ? first : second;
        }

        public static TTradeMessage GetTradeMessage(byte[] Buffer)
        {
            return Utils.ByteToStructure<TTradeMessage>(Buffer, Buffer.Length);
        }
        public static TMessageHeader GetMessageHeader(byte[] Buffer)
        {
            return Utils.ByteToStructure<TMessageHeader>(Buffer, Buffer.Length);
        }
        public static Int32 GetMessageLength(ref byte[] piarBuffer)
        {
            return BitConverter.ToInt32(piarBuffer, 2);
        }
        public static string GetTerminalClientId(ref byte[] Buffer)
        {
            // Reads the 20 bytes at offset 7 with the system default encoding, then drops
            // everything from the first NUL and trims spaces.
            return Utils.SanitizeString(Encoding.Default.GetChars(Buffer, 7, 20)).Trim();
        }
        public static UInt16 GetMessageCode(ref byte[] Buffer)
        {
            return BitConverter.ToUInt16(Buffer, 0);
        }

        /// <summary>
        /// Maps a message code to the code of its counterpart group; several codes share one
        /// result, for example 22 and 31 both give 19, and any code not listed is returned
        /// unchanged.
        /// </summary>
        public static UInt16 GetCounterMessageCode(UInt16 piui16MessageCode)
        {
            switch (piui16MessageCode)
            {
                case 10:
                case 19:
                case 22:
                case 31:
                case 97:
                    return 19;
                case 11:
                case 20:
                case 25:
                    return 20;
                case 12:
                case 21:
                case 28:
                    return 21;
                case 72:
                case 79:
                    return 79;
                case 73:
                case 80:
                    return 80;
                case 74:
                case 81:
                    return 81;
                case 99:
                case 103:
                    return 103;
            }
            return piui16MessageCode;
        }

        public static void SetMessageCode(UInt16 piu16MessageCode, ref byte[] piarBuffer)
        {
            Array.Copy(BitConverter.GetBytes(piu16MessageCode), 0, piarBuffer, 0, 2);
        }
        public static void SetChannelId(byte ChannelId, ref byte[] piarBuffer)
        {
            // Only the first byte of the two-byte value is copied, which on a little-endian
            // machine is the channel ID itself.
            Array.Copy(BitConverter.GetBytes((Int16)ChannelId), 0, piarBuffer, 6, 1);
        }
        public static void SetClientID(String ClientID, ref byte[] piarBuffer)
        {
            // The ID is trimmed and padded to 20 characters; if it is longer, only the first 20
            // bytes are copied, and non-ASCII characters become '?'.
            Array.Copy(Encoding.ASCII.GetBytes(ClientID.Trim().PadRight(20)), 0, piarBuffer, 7, 20);
        }
        public static void SetMessageLength(Int32 pis32MessageLength, ref byte[] piarBuffer)
        {
            System.Array.Copy(BitConverter.GetBytes(pis32MessageLength), 0, piarBuffer, 2, 4);
        }
        public static void SetErrorMessageLength(Int32 pis32ErrorLength, ref byte[] piarBuffer)
        {
            Array.Copy(BitConverter.GetBytes(pis32ErrorLength), 0, piarBuffer, 35, 4);
        }
        public static void SetErrorCode(Int32 pius32ErrorCode, ref byte[] piarBuffer)
        {
            System.Array.Copy(BitConverter.GetBytes(pius32ErrorCode), 0, piarBuffer, 31, 4);
        }

        public static T ParseEnum<T>(string value)
        {
            return (T)Enum.Parse(typeof(T), value, true);
        }
        public static int GetSequenceNoFromUniqueOrderID(string OrderID)
        {
            // Takes the first seven characters after trimming as the number; an ID shorter than
            // seven characters, or with non-digits there, throws.
            return Convert.ToInt32(OrderID.Trim().Substring(0, 7));
        }
        public static int GetSequenceUniqueOrderID(string OrderID, int length)
        {
            return Convert.ToInt32(OrderID.Trim().Substring(length));
        }
        public static int GetSequenceNoFromUniqueOrderIDForModify(string OrderID)
        {
            string Dispatcher = OrderID.Trim().Substring(0, 2);
            // Joins the first two characters of the ID with the sixth to tenth digits of the
            // seconds since BASE_DATE; prefix "12" and 1234567890 seconds give "12" + "67890" =
            // 1267890, and a seconds value under ten digits makes Substring throw.
            return Convert.ToInt32(Dispatcher + Utils.DateTimeToSecs(DateTime.Now).ToString().Substring(5, 5));
        }
        public static int GetSequenceNoFromUniqueOrderIDForModifyIncrement(string OrderID)
        {
            string Dispatcher = OrderID.Trim().Substring(0, 2);
            // Same base value as the modify variant, plus the current millisecond and that
            // millisecond modulo 60; with millisecond 125 it adds 125 + 5 = 130.
            return Convert.ToInt32(Dispatcher + Utils.DateTimeToSecs(DateTime.Now).ToString().Substring(5, 5)) + DateTime.Now.Millisecond + DateTime.Now.Millisecond % 60;
        }

        /// <summary>
        /// MessageLength is the marshalled size of pStructure alone; ClientId stays unset when
        /// UserId is null or empty, and the error fields and timestamp start at zero.
        /// </summary>
        public static TMessageHeader GetMessageHeader(string UserId, UInt16 pMessageCode, object pStructure, byte pNumberOfDecimals = 0)
        {
            TMessageHeader structMessageHeader = new TMessageHeader();
            structMessageHeader.ChannelId = 1;
            if (!string.IsNullOrEmpty(UserId))
            {
                structMessageHeader.ClientId = UserId.PadRight(20).ToCharArray();

            }
            structMessageHeader.ErrorCode = 0;
            structMessageHeader.ErrorMessageLength = 0;
            structMessageHeader.MessageCode = pMessageCode;
            structMessageHeader.MessageLength = Marshal.SizeOf(pStructure);
            structMessageHeader.NumberOfDecimals = pNumberOfDecimals;
            structMessageHeader.Source = 'E';
            structMessageHeader.TimeStamp = 0;
            return structMessageHeader;
        }
        public static void SetClientDispatcherID(int DispatcherID, ref byte[] piarBuffer)
        {
            System.Array.Copy(BitConverter.GetBytes(DispatcherID), 0, piarBuffer, 41, 4);
        }
        /// <summary>
        /// Pads with NUL characters rather than spaces, so SanitizeString can cut the value back at
        /// the first NUL; strings longer than PadDigits are not shortened.
        /// </summary>
        public static char[] Padding(this string str, int PadDigits)
        {

            return str.Trim().PadRight(PadDigits, '\0').ToCharArray();
        }
    }
}
