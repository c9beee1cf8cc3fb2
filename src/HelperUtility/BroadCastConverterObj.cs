/*
 * Holds the broadcast converter's shared state and wiring. Three data events (reply, broadcast and
 * signal output) and PropertyChanged keep their handlers in private delegate fields, changed
 * through a lock-free compare-and-swap loop. Several properties forward to static flags in
 * Constants or to the Socks connection, so they read and change values outside the object. The
 * constructor allocates buffers, sets default endpoints, builds the five custom strategy signal
 * slots, the quick-feed add/remove queues with their processors, and two sector master tables
 * keyed by exchange and company code. Dispose saves each open chart and then stops the strategy
 * and signal tracker threads, if those exist.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using CommonTypes;
using CommonTypes.EOD;
using HelperUtility;
using Fensatix.QuickClient.Services;
using WeifenLuo.WinFormsUI.Docking;

namespace HelperUtility
{
	public partial class BroadCastConverterObj : INotifyPropertyChanged, QuickEvent
	{
		// Events
		internal event SSDataOutDelegate SSDataOut
		{
			// Subscribing needs no lock. It reads ReplyOut, combines the new handler into a fresh
			// delegate, and CompareExchange stores it only if ReplyOut still holds the value first
			// read. If another thread changed the field in between, CompareExchange returns that
			// newer value, the loop condition fails, and the combine is retried on it, so no
			// concurrent subscription is lost.
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				SSDataOutDelegate SSDataOutDelegate = this.ReplyOut;
				SSDataOutDelegate SSDataOutDelegate2;
				do
				{
					SSDataOutDelegate2 = SSDataOutDelegate;
					SSDataOutDelegate sSDataOutDelegate = (SSDataOutDelegate)Delegate.Combine(SSDataOutDelegate2, value);
					SSDataOutDelegate = Interlocked.CompareExchange<SSDataOutDelegate>(ref this.ReplyOut, sSDataOutDelegate, SSDataOutDelegate2);
				}
                while (SSDataOutDelegate != SSDataOutDelegate2);
			}
			// Unsubscribing uses the same retry loop with Delegate.Remove. Removing a handler that
			// was never added returns the same delegate, so the compare succeeds at once and
			// nothing changes.
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				SSDataOutDelegate SSDataOutDelegate = this.ReplyOut;
				SSDataOutDelegate SSDataOutDelegate2;
				do
				{
					SSDataOutDelegate2 = SSDataOutDelegate;
					SSDataOutDelegate sSDataOutDelegate = (SSDataOutDelegate)Delegate.Remove(SSDataOutDelegate2, value);
					SSDataOutDelegate = Interlocked.CompareExchange<SSDataOutDelegate>(ref this.ReplyOut, sSDataOutDelegate, SSDataOutDelegate2);
				}
				while (SSDataOutDelegate != SSDataOutDelegate2);
			}
		}

		/// <summary>
		/// Uses the same lock-free add/remove loop as SSDataOut, here over the BroadcastOut field.
		/// </summary>
		internal event BMDataOutDelegate BMDataOut
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				BMDataOutDelegate BMDataOutDelegate = this.BroadcastOut;
				BMDataOutDelegate BMDataOutDelegate2;
				do
				{
					BMDataOutDelegate2 = BMDataOutDelegate;
					BMDataOutDelegate bMDataOutDelegate = (BMDataOutDelegate)Delegate.Combine(BMDataOutDelegate2, value);
					BMDataOutDelegate = Interlocked.CompareExchange<BMDataOutDelegate>(ref this.BroadcastOut, bMDataOutDelegate, BMDataOutDelegate2);
				}
                while (BMDataOutDelegate != BMDataOutDelegate2);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				BMDataOutDelegate BMDataOutDelegate = this.BroadcastOut;
				BMDataOutDelegate BMDataOutDelegate2;
				do
				{
					BMDataOutDelegate2 = BMDataOutDelegate;
					BMDataOutDelegate bMDataOutDelegate = (BMDataOutDelegate)Delegate.Remove(BMDataOutDelegate2, value);
					BMDataOutDelegate = Interlocked.CompareExchange<BMDataOutDelegate>(ref this.BroadcastOut, bMDataOutDelegate, BMDataOutDelegate2);
				}
                while (BMDataOutDelegate != BMDataOutDelegate2);
			}
		}

		/// <summary>
		/// Uses the same lock-free add/remove loop, here over the SignalOut field.
		/// </summary>
		internal event SignalOutDelegate SignalDataOut
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				SignalOutDelegate SignalOutDelegate = this.SignalOut;
				SignalOutDelegate SignalOutDelegate2;
				do
				{
					SignalOutDelegate2 = SignalOutDelegate;
					SignalOutDelegate signalOutDelegate = (SignalOutDelegate)Delegate.Combine(SignalOutDelegate2, value);
					SignalOutDelegate = Interlocked.CompareExchange<SignalOutDelegate>(ref this.SignalOut, signalOutDelegate, SignalOutDelegate2);
				}
                while (SignalOutDelegate != SignalOutDelegate2);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				SignalOutDelegate SignalOutDelegate = this.SignalOut;
				SignalOutDelegate SignalOutDelegate2;
				do
				{
					SignalOutDelegate2 = SignalOutDelegate;
					SignalOutDelegate signalOutDelegate = (SignalOutDelegate)Delegate.Remove(SignalOutDelegate2, value);
					SignalOutDelegate = Interlocked.CompareExchange<SignalOutDelegate>(ref this.SignalOut, signalOutDelegate, SignalOutDelegate2);
				}
				while (SignalOutDelegate != SignalOutDelegate2);
			}
		}

		// Properties
        public bool CallLimitedIntraProperty
		{
        	// Reads and writes a static flag on Constants rather than instance state, so setting
        	// it on one converter changes it for every reader of that flag.
        	[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Constants.CallLimitedIntraData;
            }
        	[MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                Constants.CallLimitedIntraData = value;
            }
        }

        /// <summary>
        /// Read-only. It reports the Socks connection's own flag, so it tracks the link without any
        /// state kept here.
        /// </summary>
        public bool IsBroadcastConnected
        {
        	[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.Connection.isIQSConnected;
            }
        }

        /// <summary>
        /// Passes straight through to the connection's request-log switch. Connection is created in
        /// the constructor, so this works on any constructed instance.
        /// </summary>
        public bool EnableLog
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.Connection.WriteRequestLog;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Connection.WriteRequestLog = value;
            }
        }

        public bool AllowSignalPublishing
        {
        	[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Constants.FlagAllowSignalPublishing;
            }
        	[MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The static flag is stored before the notification is raised, so a handler that
                // reads AllowSignalPublishing during the event sees the new value.
                Constants.FlagAllowSignalPublishing = value;
                this.RaisePropertyChanged("SignalPublishing");
            }
        }

        public TIndigoMode IndigoMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
        	get
            {
                return this.indigoModeValue;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
        	set
            {
                this.indigoModeValue = value;
            }
        }

        public string LastUserAction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
        	get
            {
                return this.lastUserActionValue;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
        	set
            {
                this.lastUserActionValue = value;
            }
        }

        public bool AutoLogin
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
        	get
            {
                return this.autoLoginEnabled;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
        	set
            {
                this.autoLoginEnabled = value;
            }
        }

		public bool SkipStockSelection
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
                return this.skipStockSelectionFlag;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set
            {
                this.skipStockSelectionFlag = value;
            }
		}

        // Fields
        public Handler handler;
        /// <summary>
        /// Trade-guide call state; nothing in the constructor sets it, so it starts false/zero.
        /// </summary>
        internal bool CalledFrmTradeGuide;
        internal byte TradeGuideStratName;
        private bool eodRequestPending;
        private bool intraRequestSent;
        internal bool SaveSelectionReqInProcess;
        private char lastExchange;
        private string lastScripName;
        private int lastScripCode;
        private bool isDataLoaded;
        private bool autoReconnectEnabled;
        internal ExchDataForIQS[] ExchData;
        public List<TTGSGetMonthlyExpiry> CurrMonthExpDataList;
        /// <summary>
        /// The four buffers are each created with IBuffer(1) in the constructor, so none of them is
        /// null after construction.
        /// </summary>
        private IBuffer loginBuffer;
        private IBuffer compressedReceiveBuffer;
        private IBuffer quoteBuffer;
        private IBuffer chartsBuffer;
        internal IClientInfoToIQSRecord LoginRequest;
        private DataOutDelegate dataOutHandler;
        private ErrorOutDelegate errorCallback;
        private ReConOutDelegate reconnectCallback;
        /// <summary>
        /// Created in the constructor and never replaced there. IsBroadcastConnected and EnableLog
        /// read it with no null check.
        /// </summary>
        internal Socks Connection;
        public string StratServerIP;
        public int StratServerPort1;
        public int StratServerPort2;
        public string IQSIP;
        public string IQSMcastIp;
        private int m_HeartbeatPort;
        private int BroadcastPort;
        private bool flBlockFurtherRequest;
        /// <summary>
        /// Backing delegates for SSDataOut, BMDataOut and SignalDataOut. The event accessors write
        /// them only through CompareExchange.
        /// </summary>
        private SSDataOutDelegate ReplyOut;
        private BMDataOutDelegate BroadcastOut;
        private SignalOutDelegate SignalOut;
        internal List<FrmChartNew> ChartList;
        /// <summary>
        /// Six slots, allocated with default (empty) rectangles by the constructor.
        /// </summary>
        private Rectangle[] chartBounds;
        internal FormStrategySettings StrategySettings;
        internal FormStrategyDisplay StrategyDisplay;
        internal ushort EODLastDataDate;
        internal ushort EODRequestFromDate;
        public DockPanel dockPanel;
        public MsgOutDelegate MsgOut;
        internal MarketMovement MarketMovement_Instance;
        internal OIMarketMovement OIMarketMovement_Instance;
        internal EventsTracker EventsTracker_Instance;
        internal Condition_Tracker Condition_Instance;
        internal frmPriceAlerts Alerts;
        public StrategyForm StrategyForm_Instance;
        internal FrmChatBox CHATBOX_Instance;
        internal ChartToolBox ChartTools;
        internal FormShiftingTracker ShiftingTracker;
        internal int CTDBInstances;
        internal int ETDBInstances;
        internal int SWDBInstances;
        internal int OIDBInstances;
        internal int TSDBInstances;
        internal int SetGroup;
        internal int SSDBInstances;
        public bool ChartIsMdi;
        public Control MdiParent;
        /// <summary>
        /// Starts at 1, not 0, in the constructor.
        /// </summary>
        private int PacketCount;
        private bool connectPending;
        /// <summary>
        /// Set in the constructor to a one-second interval with Elapsed wired to OnTimerTick. The
        /// constructor does not start it. System.Timers.Timer raises Elapsed on a thread-pool
        /// thread, not the UI thread.
        /// </summary>
        private System.Timers.Timer reconnectTimer;
        private int pendingRequestCount;
        public int StudyTag;
        public int SSPort1ByteCnt;
        public int SSPort2ByteCnt;
        public int BCastByteCnt;
        public byte SeriesWidth;
        public DateTime lastiqstime;
        /// <summary>
        /// Static, so it is shared by all converter instances, unlike CorpActSel, which is per
        /// instance and starts as a one-element array.
        /// </summary>
        private static TEODCorpActReplyRecord[] CorpActRecords;
        internal TEODCorpActReplyRecord[] CorpActSel;
        private int MaxIdNum;
        private FormScripSelection scripSelectionForm;
        internal TradeGuideSignalTracker TradeGuideSignalTracker_Instance;
        internal OptionBrain OptionBrain_Instance;
        public frmGeneratedOpportunity OpportunityGenerator_Instance;
        public Dictionary<string, string> PlacedOrders;
        public Dictionary<string, float> OppGenScripsDict;
        private IBcastCompleteRec[] bcastCompleteRecords;
        internal static string BasePath;
        internal static string AlertsPath;
        internal static string BinPath;
        internal static string DataNewPath;
        internal static string ErrorLogPath;
        internal static string ExportFilePath;
        internal static string MastersPath;
        internal static string ScanPath;
        internal static string DailyScanPath;
        internal static string SettingPath;
        internal static string StrategySettingPath;
        internal static string StudyPath;
        internal static string BulkProfitabilityPath;
        internal List<EventsTracker> ET_Inst;
        internal List<Condition_Tracker> CT_Inst;
        public int LastDataTime;
        public DateTime LastHandshakeRecTime;
        public DateTime LastHandshakeRecTime_Charts;
        private bool isHandshakePending;
        private bool isChartDataPending;
        private bool connectionFlagOk;
        internal bool flWaitForChartProcessing;
        internal FrmChartNew ChartInstance;
        /// <summary>
        /// Five slots, one per custom strategy, filled and created in the constructor in the order
        /// Custom1 to Custom5.
        /// </summary>
        internal StrategySignalsData[] SignalsData;
        public string LoggedinUser;
        public List<Tuple<string, string>> ClientList;
        public int TWSClientType;
        public static int BCExchangeRule;
        private FrmChartNew PendingChart;
        private bool AwaitingChartsConnection;
        private TReqScripRecord[] MyCustomScripArr;
        private int bidOfferIndex;
        private bool IsFirstTimeConnection;
        /// <summary>
        /// The network links under the name the signal tracker reads them by.
        /// </summary>
        internal Socks Soc { get { return Connection; } }
        /// <summary>
        /// Price format of currency ('C') scrips: four decimals, as ExchDataForIQS gives them.
        /// </summary>
        internal static string ComPriceFormat = "0.0000";
        /// <summary>
        /// Signal status texts the signal tracker compares with (entry; buy side; sell side). The
        /// entry status is the one GetHitStatusText leaves off its action (string 164550), the buy
        /// and sell actions are the words it builds; the others are not in the sources: each holds
        /// its own name.
        /// </summary>
        internal string AddSP_SB_ST_BE_SS_SE = StringTable.StringTable.Get(164550);
        internal string AddSP_SB = "BUY";
        internal string SP_SB = "SP_SB";
        internal string AddSE_SS = "SELL";
        internal string SE_SS = "SE_SS";
        public string StockSelectionURL;
        /// <summary>
        /// Derived from IQSReConnectAttempt by ApplyReconnectLimit and never more than 30.
        /// </summary>
        private int lastReconnectAttempt;
        private Dictionary<string, int> scripReferenceCounts;
        private HashSet<string> marketDepthScrips;
        private string currentScripKey;
        private int currentRefCount;
        internal ClientSubscriptionStatus SubscriptionStatus;
        public ConcurrentDictionary<string, ExchangeStatusMsg> ExchStatus;
        private IQSConnectedDisconnected ConnectionChanged;
        private bool IsAutoReconnect;
        private DateTime lastSyncTime;
        /// <summary>
        /// Digit sum of the construction date from ComputeHashCode, so its value depends on the day
        /// the object was built.
        /// </summary>
        public int HashCode;
        public static bool IsBcastFensatix;
        public static string Fensatix_IntraHistURL;
        public static BindingList<string> IndicesMasterList;
        public static int GainerLooserRequestedExch;
        public static bool IsFensatixConnected;
        public static string Fensatix_IntraHistIp;
        public static int Fensatix_IntraHistPort;
        public static Dictionary<string, string> SpreadScripCodeCollection;
        public string TGSPhoneNumbers;
        public string TGSEMail;
        public string StockNewsURL;
        public string NewImpactHyperLink;
        public string FilterHelpHyperLink;
        public string ServiceReqHyperLink;
        public string WebinarHyperLink;
        public string TGSGuideHyperLink;
        public string TGSHelpHyperLink;
        private TIndigoMode indigoModeValue;
        private string lastUserActionValue;
        private Dictionary<string, int> historyScripCodes;
        private List<int> selectedTokens;
        public TTGSPickRecord[] TGSPickRecord;
        // TGSSectorMaster and TGSSecSectorMaster are declared in BroadCastConverterObj.ScripInfoAndLoggers.cs.
        private bool autoLoginEnabled;
        private bool skipStockSelectionFlag;
        /// <summary>
        /// Both queues are handed to the quick-feed processors; the delete processor receives the
        /// add queue as well as its own.
        /// </summary>
        private ConcurrentQueue<string> addScripQueue;
        private ConcurrentQueue<string> removeScripQueue;
        private FensatixAddScripProcessor AddScripProcessor;
        private FensatixDeleteScripProcessor DeleteScripProcessor;
        private DataTable CorpActTable;
        private DataRow CurrentRow;
        private FileStream CorpActStream;
        private int RecordCount;
        private string CorpActFileName;
        private byte[] RecordBuffer;
        public bool MISMergeExport;
        public bool MISUpload2NetworkDrive;
        public int IQSReConnectAttempt;
        /// <summary>
        /// Backing store for PropertyChanged, updated with the same compare-and-swap loop as the
        /// data events.
        /// </summary>
        private PropertyChangedEventHandler propertyChangedHandlers;


        /// <summary>
        /// Uses the same lock-free subscription loop as the data events, over
        /// propertyChangedHandlers.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
        	[MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                PropertyChangedEventHandler PropertyChangedEventHandler = this.propertyChangedHandlers;
                PropertyChangedEventHandler PropertyChangedEventHandler2;
                do
                {
                    PropertyChangedEventHandler2 = PropertyChangedEventHandler;
                    PropertyChangedEventHandler propertyChangedEventHandler = (PropertyChangedEventHandler)Delegate.Combine(PropertyChangedEventHandler2, value);
                    PropertyChangedEventHandler = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChangedHandlers, propertyChangedEventHandler, PropertyChangedEventHandler2);
                }
                while (PropertyChangedEventHandler != PropertyChangedEventHandler2);
            }
        	[MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                PropertyChangedEventHandler PropertyChangedEventHandler = this.propertyChangedHandlers;
                PropertyChangedEventHandler PropertyChangedEventHandler2;
                do
                {
                    PropertyChangedEventHandler2 = PropertyChangedEventHandler;
                    PropertyChangedEventHandler propertyChangedEventHandler = (PropertyChangedEventHandler)Delegate.Remove(PropertyChangedEventHandler2, value);
                    PropertyChangedEventHandler = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChangedHandlers, propertyChangedEventHandler, PropertyChangedEventHandler2);
                }
                while (PropertyChangedEventHandler != PropertyChangedEventHandler2);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
    	private void RaisePropertyChanged(string PName)
        {
            // Copies the field to a local first. A concurrent unsubscribe that empties the field
            // between the null check and the call then cannot cause a NullReferenceException. With
            // no subscribers nothing is raised.
            PropertyChangedEventHandler PropertyChanged = this.propertyChangedHandlers;
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(PName));
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public BroadCastConverterObj()
        {
            CurrMonthExpDataList = new List<TTGSGetMonthlyExpiry>();
            loginBuffer = new IBuffer(1);
            compressedReceiveBuffer = new IBuffer(1);
            quoteBuffer = new IBuffer(1);
            chartsBuffer = new IBuffer(1);
            StratServerIP = "";
            // Default endpoints: strategy ports 20001 and 20002, heartbeat 18001 and broadcast
            // 2703. The strategy ports and the IP strings are public fields, so callers can
            // replace them after construction.
            StratServerPort1 = 20001;
            StratServerPort2 = 20002;
            IQSIP = "";
            IQSMcastIp = "";
            m_HeartbeatPort = 18001;
            BroadcastPort = 2703;
            ChartList = new List<FrmChartNew>();
            chartBounds = new Rectangle[6];
            CorpActSel = new TEODCorpActReplyRecord[1];
            PlacedOrders = new Dictionary<string, string>();
            OppGenScripsDict = new Dictionary<string, float>();
            bcastCompleteRecords = new IBcastCompleteRec[1];
            ET_Inst = new List<EventsTracker>();
            CT_Inst = new List<Condition_Tracker>();
            // Both handshake times start at construction time and both pending flags start true,
            // so the object begins in the waiting state for the main and charts links.
            LastHandshakeRecTime = DateTime.Now;
            LastHandshakeRecTime_Charts = DateTime.Now;
            isHandshakePending = true;
            isChartDataPending = true;
            LoggedinUser = string.Empty;
            ClientList = new List<Tuple<string, string>>();
            TWSClientType = -1;
            StockSelectionURL = string.Empty;
            scripReferenceCounts = new Dictionary<string, int>();
            marketDepthScrips = new HashSet<string>();
            // A fixed past time (1 Jan 1980), earlier than any current clock reading.
            lastSyncTime = new DateTime(1980, 1, 1, 0, 0, 0);
            TGSPhoneNumbers = "";
            TGSEMail = "";
            StockNewsURL = "";
            NewImpactHyperLink = "";
            FilterHelpHyperLink = "";
            ServiceReqHyperLink = "";
            WebinarHyperLink = "";
            TGSGuideHyperLink = "";
            TGSHelpHyperLink = "";
            lastUserActionValue = "";
            historyScripCodes = new Dictionary<string, int>();
            selectedTokens = new List<int>();
            CorpActTable = new DataTable();
            // Must be set before ApplyReconnectLimit runs below. With 5 here, lastReconnectAttempt
            // becomes Math.Min(30, 5) = 5; called earlier, the limit would be taken from the
            // field's default of 0.
            IQSReConnectAttempt = 5;
            // The connection is created before ChartTools and the rest, so any property forwarding
            // to Connection is usable once the constructor returns.
            Connection = new Socks();
            StrategySettings = new FormStrategySettings();
            StrategyDisplay = new FormStrategyDisplay();
            ChartTools = new ChartToolBox(this);
            PacketCount = 1;
            reconnectTimer = new System.Timers.Timer();
            reconnectTimer.Interval = 1000.0;
            reconnectTimer.Elapsed += new ElapsedEventHandler(OnTimerTick);
            SignalsData = new StrategySignalsData[5];
            int idxSD = 0;
            // Fills all five slots before any Create call. The array length, this loop bound and
            // the five Create calls must stay in step: a sixth call would index out of range, and
            // a larger array would leave slots without a strategy.
            while (idxSD < 5)
            {
                SignalsData[idxSD] = new StrategySignalsData(this);
                idxSD++;
            }
            SignalsData[0].Create(StratName.Custom1);
            SignalsData[1].Create(StratName.Custom2);
            SignalsData[2].Create(StratName.Custom3);
            SignalsData[3].Create(StratName.Custom4);
            SignalsData[4].Create(StratName.Custom5);
            // Two entries, left at their element type's default; bidOfferIndex starts at the first
            // one.
            MyCustomScripArr = new TReqScripRecord[2];
            bidOfferIndex = 0;
            ApplyReconnectLimit();
            ExchStatus = new ConcurrentDictionary<string, ExchangeStatusMsg>();
            // Sums the digits of day, month and year separately. For example, day 7, month 11 and
            // a year whose digits sum to 5 give 7 + 2 + 5 = 14.
            HashCode = ComputeHashCode();
            // IndicesMasterList is static, so building a new converter replaces the shared list
            // every existing reader holds through this field.
            IndicesMasterList = new BindingList<string>();
            LoadPlacedOrders();
            // The queues and the handler must exist before the processors below are built, since
            // the processors receive these fields.
            addScripQueue = new ConcurrentQueue<string>();
            removeScripQueue = new ConcurrentQueue<string>();
            // The quick feed's workers drain the two queues into the feed's one handler, which
            // OnConnect starts once the feed is up.
            handler = MarketData.GetInstance();
            AddScripProcessor = new FensatixAddScripProcessor(ref addScripQueue, ref handler);
            DeleteScripProcessor = new FensatixDeleteScripProcessor(ref removeScripQueue, ref addScripQueue, ref handler);
            // The composite primary key (Exchange, CompCode) makes DataTable reject a second row
            // with the same pair with a ConstraintException, and Rows.Find expects both values in
            // that order.
            TGSSectorMaster = new DataTable();
            TGSSectorMaster.Columns.AddRange(new DataColumn[]
							{
								new DataColumn("Exchange", typeof(char)),
								new DataColumn("CompCode", typeof(int)),
								new DataColumn("Sector", typeof(string)),
								new DataColumn("Series", typeof(string)),
								new DataColumn("PriceBand", typeof(double)),
								new DataColumn("52Week_High", typeof(double)),
								new DataColumn("52Week_Low", typeof(double)),
								new DataColumn("ClosePrice", typeof(double)),
								new DataColumn("OI", typeof(long)),
								new DataColumn("Avg_Vol_3M", typeof(long)),
								new DataColumn("Avg_Vol_1Y", typeof(long)),
								new DataColumn("Avg_Turnover_1Y", typeof(long))
							});
            TGSSectorMaster.PrimaryKey = new DataColumn[]
							{
								TGSSectorMaster.Columns["Exchange"],
								TGSSectorMaster.Columns["CompCode"]
							};
            // Same key as TGSSectorMaster, but with no OI, volume or turnover columns. It adds
            // CloseDate, Exercise_Style and Option_Type instead.
            TGSSecSectorMaster = new DataTable();
            TGSSecSectorMaster.Columns.AddRange(new DataColumn[]
							{
								new DataColumn("Exchange", typeof(char)),
								new DataColumn("CompCode", typeof(int)),
								new DataColumn("Sector", typeof(string)),
								new DataColumn("PriceBand", typeof(double)),
								new DataColumn("52Week_High", typeof(double)),
								new DataColumn("52Week_Low", typeof(double)),
								new DataColumn("CloseDate", typeof(string)),
								new DataColumn("Series", typeof(string)),
								new DataColumn("Exercise_Style", typeof(string)),
								new DataColumn("Option_Type", typeof(string))
							});
            TGSSecSectorMaster.PrimaryKey = new DataColumn[]
							{
								TGSSecSectorMaster.Columns["Exchange"],
								TGSSecSectorMaster.Columns["CompCode"]
							};
            // Runs last, after both sector tables exist.
            ResetTGSPicks();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public int sumOfNo(int n)
        {
            // Sums the decimal digits of n by repeatedly taking n % 10 and dividing by 10. For
            // 1234: 4, 3, 2, 1, total 10. For 0 the loop never runs and 0 is returned. For a
            // negative n, C# keeps the sign on % and /, so -123 returns -6.
            int sum_Of_No = 0;
            while (n != 0)
            {
                int rem = n % 10;
                sum_Of_No = sum_Of_No + rem;
                n = n / 10;
            }
            return sum_Of_No;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private int ComputeHashCode()
        {
            // Each date part is summed on its own, not as one number. Day 29 gives 11 and month 12
            // gives 3, so the result stays small and repeats across dates.
            int HCode;
            HCode = this.sumOfNo(DateTime.Now.Day) + this.sumOfNo(DateTime.Now.Month) + this.sumOfNo(DateTime.Now.Year);
            return HCode;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyReconnectLimit()
        {
            // Caps the limit at 30 however large IQSReConnectAttempt is; below 30 the configured
            // value is used as is.
            this.lastReconnectAttempt = Math.Min(30, this.IQSReConnectAttempt);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Each chart's saves run in their own try, so one chart throwing is logged and the
            // loop goes on to the next. Within a chart, SaveChartOnExit and SaveToolsonExit share
            // the try, so if the first throws, that chart's tools are not saved.
            for (int index = 0; index < ChartList.Count; index++)
            {
                try
                {
                    ChartList[index].SaveChartOnExit();
                    ChartList[index].SaveToolsonExit();
                }
                catch (Exception e)
                {
                    e.Log();
                }
            }
            // Either instance may still be null here, since the constructor never creates them;
            // thread cleanup runs only for those that exist.
            if ((this.StrategyForm_Instance != null))
            {
                StrategyForm_Instance.CleanupThreads();
            }
            if ((this.TradeGuideSignalTracker_Instance != null))
            {
                this.TradeGuideSignalTracker_Instance.CleanupThreads();
            }
        }
    }
}
