// Stand-in for the UDT client library's global settings (the library is not served). The hub
// sets the segment and buffer sizes before its quick-feed cache login; nothing here sends data.
namespace UDTClient.UDT
{
    public static class GlobalConstant
    {
        /// <summary>Maximum segment size, in bytes.</summary>
        public static int UDT_MSS;
        /// <summary>Socket buffer size, in packets.</summary>
        public static int UDT_BUF_SIZE;
    }
}
