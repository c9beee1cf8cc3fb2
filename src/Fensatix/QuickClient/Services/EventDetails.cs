/*
 * Carries a code and text to the handler's OnError or OnDisconnect. Code holds one of these
 * constants, a server login status or a raw socket error code.
 */
namespace Fensatix.QuickClient.Services
{
    public class EventDetails
    {
        public const int FORCEFUL_DISCONNECTION = 101;
        public const int EXTERNAL_DISCONNECTION = 201;
        public const int INTERPRET_ERROR = 202;
        public const int PACKETPROCESSING_FAILED = 203;
        public const int DECODING_FAILED = 204;
        public const int UNABLE_TO_CONNECT = 301;

        public int Code { get; set; }
        public string Description { get; set; }
    }
}
