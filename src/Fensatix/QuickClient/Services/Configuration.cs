/*
 * Holds one client's connection settings and the numeric codes of the wire protocol. The caller
 * fills the instance fields before opening a connection. The constants are compared with fields
 * read from incoming frames, or written into outgoing login frames.
 */
using Fensatix.QuickClient.Common;
namespace Fensatix.QuickClient.Services
{
    public class Configuration
    {
        public string SERVER_ADDRESS;
        public string MULTICAST_GROUP_ADDRESS;
        public int SERVER_PORT;
        public int MULTICAST_PORT;
        public bool AUTH_ENABLED;
        public string USER_NAME;
        public string PASSWORD;
        /// <summary>
        /// Passed to TcpClient.ReceiveTimeout in milliseconds. A read that times out is retried by
        /// the receiving loop, so this value bounds each wait and does not decide when the link is
        /// dropped.
        /// </summary>
        public int RECEIVE_TIMEOUT;
        public const string DOMAIN = "icicidirect";
        // UNIQUE CODE FOR EACH DOMAIN
        public const int QUOTE = 101;
        public const int MDEPTH = 102;
        public const int INDEX = 103;
        public const int NEWS = 104;
        public const int GENERALBCAST = 105;
        public const int TIME = 106;
        public const int BROKERALERTS = 107;
        public const int LINKNEWS = 108;

        // USED BY RESPECTIVE CLIENT GROUPS
        public const int LOGIN = 11;
        public const int ANONYMOUS_LOGIN = 999;
        /// <summary>
        /// Domain of the password login frame and of the reply that goes through the status check.
        /// In that reply a first field of zero means accepted.
        /// </summary>
        public const int AUTH_LOGIN = 888;
        public const int ADDSCRIP = 81;
        public const int DELETESCRIP = 83;
        public const int ADDSCRIPS = 82;
        public const int DELETESCRIPTS = 84;
        public const int ADDMDPETH = 86;
        public const int DELETEMDEPTH = 87;
        public const int ADDDERIVATIVECHAIN = 91;
        public const int DELETEDERIVATIVECHAIN = 92;
        // USED BY SERVER
        public const int UNSOLICITED = 122;

        public const int ADDFUTURECHAIN = 93;
        public const int ADDOPTIONCHAIN = 94;
        public const int DELETEFUTURECHAIN = 95;
        public const int DELETEOPTIONCHAIN = 96;
        /// <summary>
        /// Values are unique only within their group. 6 is also MCX and SESSION_MARKETS_CLOSED, and
        /// 11 is both LOGIN and INDEX_EXCHANGE, so a code has meaning only together with the field
        /// it came from.
        /// </summary>
        public const int SESSIONCHANGE = 6;
        public const int NSE = 0;
        public const int BSE = 1; 
        public const int NSEFO = 2;
        public const int NSECUR = 3;
        public const int MCX = 6;
        public const int NCDEX = 5;
        public const int COMMOBSE = 8;
        public const int COMMONSE = 7;
        public const int BSEFO = 9;
        public const int CURBSE = 10;
        public const int INDEX_EXCHANGE = 11;
        
        public bool LOG_ENABLED;
        public string LOG_PATH;

        public const int SESSION_PREOPEN = 1;
        public const int SESSION_PREOPEN_MATCHING = 2;
        public const int SESSION_CONTINOUS = 3;
        public const int SESSION_CLOSING = 4;
        public const int SESSION_POST_CLOSING = 5;
        public const int SESSION_MARKETS_CLOSED = 6;

        public const int GAINERS = 71;
        public const int LOSERS = 72;
        public const int TOPTRADED = 73;


        /// <summary>
        /// Addresses, ports and credentials stay null or zero until the caller sets them.
        /// </summary>
        public Configuration()
        {
            AUTH_ENABLED = false;
            RECEIVE_TIMEOUT = 5000;
            LOG_ENABLED = false;
            LOG_PATH = "";
        }
    }
}
