/*
 * Holds login and connection configuration as a flat set of mutable values that other code fills
 * in and reads back. Each public property reads and writes exactly one private backing field, with
 * no validation, conversion or side effects, so what a caller stores is exactly what later readers
 * get. The values are grouped into interactive, broadcast, multicast, Awacs/Strat, proxy, file
 * path, other and custom settings, and many come in unsuffixed, _I and _D variants kept in
 * separate fields. No member depends on another, so the properties can be set in any order, and an
 * unset value keeps its language default.
 */
using System.Linq;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace OrionLiteApi
{
    /// <summary>
    /// Declared without an access modifier, so the class is internal to its assembly. It has no
    /// constructor of its own, so the implicit parameterless one leaves strings null, ints 0, bools
    /// false and the char '\0' until a caller assigns them.
    /// </summary>
    class ConfigLoginFormSetings
    {
        #region API Settings
        //Interactive settings
        private char _ConnectionType;
        /// <summary>
        /// Addresses are plain strings: when unset they are null rather than empty, so code that
        /// concatenates or parses them must handle null itself.
        /// </summary>
        private string _InteractiveIP;
        /// <summary>
        /// Ports are stored as int with no range check, so 0 (the unset default), negative numbers
        /// or values above 65535 pass through unchanged to whatever code opens the connection.
        /// </summary>
        private int _InteractivePort;
        /// <summary>
        /// The _I and _D fields are separate storage from the unsuffixed ones, so writing
        /// InteractiveIP leaves InteractiveIP_I and InteractiveIP_D as they were.
        /// </summary>
        private string _InteractiveIP_I;
        private int _InteractivePort_I;
        /// <summary>
        /// A single string with no unsuffixed or _D partner, and this class does no splitting or
        /// parsing of it, so any list format is up to the code that reads it.
        /// </summary>
        private string _NetIpAndPortList_I;
        private string _InteractiveIP_D;
        private int _InteractivePort_D;

        //Broadcast settings
        private string _BroadCastIP;
        private int _BroadCastPort;
        private string _BroadCastIP_I;
        private int _BroadCastPort_I;
        private string _BroadCastIP_D;
        private int _BroadCastPort_D;

        //MultiCast settings
        private string _MultiCastGroup;
        /// <summary>
        /// The multicast group is kept as text, and nothing here checks that it parses as an
        /// address at all.
        /// </summary>
        private int _MultiCastPort;
        private string _MultiCastGroup_I;
        private int _MultiCastPort_I;
        private string _MultiCastGroup_D;
        private int _MultiCastPort_D;

        //Awacs\Strat settings
        private string _AwacsStratIP;
        /// <summary>
        /// Each Awacs/Strat set keeps two address strings, the plain one and a _ForTGS one, in
        /// separate fields, so the two can differ or one can be left null.
        /// </summary>
        private string _AwacsStratIP_ForTGS;
        /// <summary>
        /// Each set has two port fields next to its address fields, and nothing in this class ties
        /// a particular port to a particular address.
        /// </summary>
        private int _AwacsPort;
        private int _StratPort;
        private string _AwacsStratIP_I;
        private string _AwacsStratIP_I_ForTGS;
        private int _AwacsPort_I;
        private int _StratPort_I;
        private string _AwacsStratIP_D;
        private string _AwacsStratIP_D_ForTGS;
        private int _AwacsPort_D;
        private int _StratPort_D;

        /// <summary>
        /// Defaults to false, so the flag stays off unless a caller sets it.
        /// </summary>
        private bool _ShowAwacsMsg;

        //Proxy Settings
        private string _ProxyAddress;
        private string _ProxyUid;
        /// <summary>
        /// The password is held as an ordinary string and returned exactly as it was assigned.
        /// </summary>
        private string _ProxyPwd;

        //File Paths
        private string _ScripFilePath;
        private string _ScripFilePath_I;
        private string _ScripFilePathDR;
        private string _ReportPath;
        private string _ReportPath_I;
        private string _ReportPathDR;

        //Others Settings
        private bool _WebPagesOpenOutside;
        private bool _ExchangeRightsExclude;
        private bool _PollAllowed;
        /// <summary>
        /// No unit is attached to this value here, and it is not linked to _PollAllowed, so a
        /// nonzero timer can be stored while polling is off.
        /// </summary>
        private int _PollTimer;
        /// <summary>
        /// Kept as a string rather than a Uri, so a malformed value is only detected by the code
        /// that uses it.
        /// </summary>
        private string _TickerWebserviceURL;

        //Custom Parameters
        private int _BCUdpPort;
        private int _BCUdpTCPPort;
        private string _BCUdpTCPIpAddress;
        private bool _boolShowSubmitFromFile;
        private bool _boolShowIsDealerCall;
        /// <summary>
        /// Defaults to 0, and nothing rejects negative values; what 0 or a negative count means is
        /// decided by the reader.
        /// </summary>
        private int _BcastMaxReconnCnt;

        #endregion

        #region API Setting Properties

        /// <summary>
        /// Every property below is a pass-through: get returns the field and set overwrites it.
        /// Assigning the same value twice changes nothing, and no event is raised when a value
        /// changes.
        /// </summary>
        public char ConnectionType
        {
            get { return _ConnectionType; }
            set { _ConnectionType = value; }
        }

        //Interactive Ip Address from Server Conn file.
        public string InteractiveIP
        {
            get { return _InteractiveIP; }
            set { _InteractiveIP = value; }
        }

        //Interctive Port from  Server Conn File.
        public int InteractivePort
        {
            get { return _InteractivePort; }
            set { _InteractivePort = value; }
        }

        //Interactive Ip Address from Server Conn file.
        public string InteractiveIP_I
        {
            get { return _InteractiveIP_I; }
            set { _InteractiveIP_I = value; }
        }

        //Interctive Port from  Server Conn File.
        public int InteractivePort_I
        {
            get { return _InteractivePort_I; }
            set { _InteractivePort_I = value; }
        }

        /// <summary>
        /// Stores the whole list as one opaque string; callers see exactly the text they set,
        /// including any separators.
        /// </summary>
        public string NetIpAndPortList_I
        {
            get { return _NetIpAndPortList_I; }
            set { _NetIpAndPortList_I = value; }
        }

        //Interactive Ip Address from Server Conn file.
        public string InteractiveIP_D
        {
            get { return _InteractiveIP_D; }
            set { _InteractiveIP_D = value; }
        }

        //Interctive Port from  Server Conn File.
        public int InteractivePort_D
        {
            get { return _InteractivePort_D; }
            set { _InteractivePort_D = value; }
        }

        //BroadCast Ip Address from Server Conn File.
        public string BroadCastIP
        {
            get { return _BroadCastIP; }
            set { _BroadCastIP = value; }
        }

        //BroadCast Port from Server Conn File.
        public int BroadCastPort
        {
            get { return _BroadCastPort; }
            set { _BroadCastPort = value; }
        }

        //BroadCast Ip Address from Server Conn File.
        public string BroadCastIP_I
        {
            get { return _BroadCastIP_I; }
            set { _BroadCastIP_I = value; }
        }

        //BroadCast Port from Server Conn File.
        public int BroadCastPort_I
        {
            get { return _BroadCastPort_I; }
            set { _BroadCastPort_I = value; }
        }

        //BroadCast Ip Address from Server Conn File.
        public string BroadCastIP_D
        {
            get { return _BroadCastIP_D; }
            set { _BroadCastIP_D = value; }
        }

        //BroadCast Port from Server Conn File.
        public int BroadCastPort_D
        {
            get { return _BroadCastPort_D; }
            set { _BroadCastPort_D = value; }
        }

        //MultiCast Ip Address from Server Conn File.
        public string MultiCastGroup
        {
            get { return _MultiCastGroup; }
            set { _MultiCastGroup = value; }
        }

        //MultiCast Port from Server Conn File.
        public int MultiCastPort
        {
            get { return _MultiCastPort; }
            set { _MultiCastPort = value; }
        }

        //MultiCast Ip Address from Server Conn File.
        public string MultiCastGroup_I
        {
            get { return _MultiCastGroup_I; }
            set { _MultiCastGroup_I = value; }
        }

        //MultiCast Port from Server Conn File.
        public int MultiCastPort_I
        {
            get { return _MultiCastPort_I; }
            set { _MultiCastPort_I = value; }
        }

        //MultiCast Ip Address from Server Conn File.
        public string MultiCastGroup_D
        {
            get { return _MultiCastGroup_D; }
            set { _MultiCastGroup_D = value; }
        }

        //MultiCast Port from Server Conn File.
        public int MultiCastPort_D
        {
            get { return _MultiCastPort_D; }
            set { _MultiCastPort_D = value; }
        }

        //Awacs\Strat IpAddress from Server Conn File
        public string AwacsStratIP
        {
            // Written in the expanded block form but behaves the same as the one-line properties:
            // it returns the field without modifying it.
            get
            {
                return _AwacsStratIP;
            }
            set
            {
                _AwacsStratIP = value;
            }
        }

        //Awacs\Strat IpAddress from Server Conn File
        public string AwacsStratIP_ForTGS
        {
            get
            {
                return _AwacsStratIP_ForTGS;
            }
            set
            {
                _AwacsStratIP_ForTGS = value;
            }
        }

        //Awacs Port from Server Conn File
        public int AwacsPort
        {
            get
            {
                return _AwacsPort;
            }
            set
            {
                _AwacsPort = value;
            }
        }

        //Strat Port from Server Conn File
        public int StratPort
        {
            get
            {
                return _StratPort;
            }
            set
            {
                _StratPort = value;
            }
        }

        //Awacs\Strat IpAddress for Set Two from Server Conn File
        public string AwacsStratIP_I
        {
            get
            {
                return _AwacsStratIP_I;
            }
            // Assignment replaces only the _I address; the unsuffixed and _D addresses and all
            // ports keep their current values.
            set
            {
                _AwacsStratIP_I = value;
            }
        }

        //Awacs\Strat IpAddress for Set Two from Server Conn File
        public string AwacsStratIP_I_ForTGS
        {
            get
            {
                return _AwacsStratIP_I_ForTGS;
            }
            set
            {
                _AwacsStratIP_I_ForTGS = value;
            }
        }

        //Awacs Port for Set Two from Server Conn File
        public int AwacsPort_I
        {
            get
            {
                return _AwacsPort_I;
            }
            set
            {
                _AwacsPort_I = value;
            }
        }

        //Strat Port for set Two from Server Conn File
        public int StratPort_I
        {
            get
            {
                return _StratPort_I;
            }
            set
            {
                _StratPort_I = value;
            }
        }

        //Awacs\Strat IpAddress for Dos Dont from Server Conn File
        public string AwacsStratIP_D
        {
            get
            {
                return _AwacsStratIP_D;
            }
            set
            {
                _AwacsStratIP_D = value;
            }
        }


        //Awacs\Strat IpAddress for Dos Dont from Server Conn File
        public string AwacsStratIP_D_ForTGS
        {
            get
            {
                return _AwacsStratIP_D_ForTGS;
            }
            set
            {
                _AwacsStratIP_D_ForTGS = value;
            }
        }

        //Awacs Port for Dos Dont from Server Conn File
        public int AwacsPort_D
        {
            get
            {
                return _AwacsPort_D;
            }
            set
            {
                _AwacsPort_D = value;
            }
        }

        //Strat Port for Dos Dont from Server Conn File
        public int StratPort_D
        {
            get
            {
                return _StratPort_D;
            }
            set
            {
                _StratPort_D = value;
            }
        }

        //Awacs\Strat Msg Pop Up(Yes\No) from Server Conn File
        public bool ShowAwacsMsg
        {
            get
            {
                return _ShowAwacsMsg;
            }
            set
            {
                _ShowAwacsMsg = value;
            }
        }

        #endregion

        #region Properties of Proxy Setting Form

        /// <summary>
        /// Proxy values go in and come out unchanged; an empty address and a null one are both
        /// stored as given, and the class does not tell them apart.
        /// </summary>
        public string ProxyAddress
        {
            get
            {
                return _ProxyAddress;
            }
            set
            {
                _ProxyAddress = value;
            }
        }
        public string ProxyUid
        {
            get
            {
                return _ProxyUid;
            }
            set
            {
                _ProxyUid = value;
            }
        }
        /// <summary>
        /// Returns the stored password text to any caller that holds this instance.
        /// </summary>
        public string ProxyPwd
        {
            get
            {
                return _ProxyPwd;
            }
            set
            {
                _ProxyPwd = value;
            }
        }

        #endregion

        #region Properties of Files Paths Form

        /// <summary>
        /// The unsuffixed, _I and DR scrip paths are independent, so a caller that needs all three
        /// must set each one.
        /// </summary>
        public string ScripFilePath
        {
            get
            {
                return _ScripFilePath;
            }
            set
            {
                _ScripFilePath = value;
            }
        }

        public string ScripFilePath_I
        {
            get
            {
                return _ScripFilePath_I;
            }
            set
            {
                _ScripFilePath_I = value;
            }
        }

        public string ScripFilePathDR
        {
            get
            {
                return _ScripFilePathDR;
            }
            set
            {
                _ScripFilePathDR = value;
            }
        }

        /// <summary>
        /// Report paths follow the same pattern, with three separate fields and no fallback from
        /// one to another when a value is null.
        /// </summary>
        public string ReportPath
        {
            get
            {
                return _ReportPath;
            }
            set
            {
                _ReportPath = value;
            }
        }

        public string ReportPath_I
        {
            get
            {
                return _ReportPath_I;
            }
            set
            {
                _ReportPath_I = value;
            }
        }

        public string ReportPathDR
        {
            get
            {
                return _ReportPathDR;
            }
            set
            {
                _ReportPathDR = value;
            }
        }

        #endregion

        #region Properties of Others setting form

        public bool WebPagesOpenOutside
        {
            get
            {
                return _WebPagesOpenOutside;
            }
            set
            {
                _WebPagesOpenOutside = value;
            }
        }

        public bool ExchangeRightsExclude
        {
            get
            {
                return _ExchangeRightsExclude;
            }
            set
            {
                _ExchangeRightsExclude = value;
            }
        }

        /// <summary>
        /// The getter returns only the stored flag; it does not look at PollTimer.
        /// </summary>
        public bool PollAllowed
        {
            get
            {
                return _PollAllowed;
            }
            set
            {
                _PollAllowed = value;
            }
        }

        /// <summary>
        /// Accepts any int, including 0 and negatives, without clamping.
        /// </summary>
        public int PollTimer
        {
            get
            {
                return _PollTimer;
            }
            set
            {
                _PollTimer = value;
            }
        }

        /// <summary>
        /// Returns the stored text unchanged; there is no Uri parsing and no default address when
        /// it is null.
        /// </summary>
        public string TickerWebserviceURL
        {
            get
            {
                return _TickerWebserviceURL;
            }
            set
            {
                _TickerWebserviceURL = value;
            }
        }

        #endregion

        #region Custom Parameters

        //BroadCast Port from Server Conn File.
        public int BCUdpPort
        {
            // Reads _BCUdpPort, which is separate from _BroadCastPort, so setting BroadCastPort
            // leaves this value unchanged.
            get { return _BCUdpPort; }
            set { _BCUdpPort = value; }
        }

        /// <summary>
        /// A TCP port kept apart from the UDP port above; each must be set on its own.
        /// </summary>
        public int BCUdpTCPPort
        {
            get { return _BCUdpTCPPort; }
            set { _BCUdpTCPPort = value; }
        }

        /// <summary>
        /// An address string separate from BroadCastIP and its variants, null until it is assigned.
        /// </summary>
        public string BCUdpTCPIpAddress
        {
            get { return _BCUdpTCPIpAddress; }
            set { _BCUdpTCPIpAddress = value; }
        }

        /// <summary>
        /// Both show flags default to false, so the related options stay off unless a caller turns
        /// them on.
        /// </summary>
        public bool boolShowSubmitFromFile
        {
            get { return _boolShowSubmitFromFile; }
            set { _boolShowSubmitFromFile = value; }
        }

        public bool boolShowIsDealerCall
        {
            get
            {
                return _boolShowIsDealerCall;
            }
            set
            {
                _boolShowIsDealerCall = value;
            }
        }
        #endregion

        #region Broadcast Count
        /// <summary>
        /// Reads and writes _BcastMaxReconnCnt with no lower bound. There is no locking here or
        /// anywhere else in the class, so concurrent readers and writers of the same property are
        /// not coordinated by it.
        /// </summary>
        public int BcastMaxReconnCnt
        {
            get {
                return _BcastMaxReconnCnt;
            }
            set {
                _BcastMaxReconnCnt = value;
            }
        }


        #endregion


    }

    
}
