/*
 * Keeps the shared client-side state of an interactive trading session behind one lazily created
 * instance. Its constructor picks the server endpoint from the login configuration, creates two
 * concurrent byte queues and starts the send and receive handlers that drain them, so SendRequest
 * only has to serialize, encrypt and enqueue. Reference data is loaded from a zipped scrip master
 * file into lists and a code lookup, per-exchange order-form options are built at start-up, and
 * books, reports and confirmations sit in BindingLists. The code here assigns
 * ConfigMarketWatchSettings only in SetSettings, so SetSettings must run before
 * ApplyColorSettings.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using APILibrary;
using Ionic.Zip;
using OrionLiteApi.Interactive;
using OrionLiteApi.OrderManagement;
using CoreFrameworkLibrary;

namespace OrionLiteApi
{
    /// <summary>
    /// Derives from ApplicationModel.Component; the constructor copies the chosen endpoint into the
    /// inherited Address and PortNo, and pooling relies on the inherited IsConnected and
    /// IsConnectedPoll.
    /// </summary>
    internal class InteractiveController : ApplicationModel.Component
    {
        internal string SelectedIndex;

        /// <summary>
        /// Set to an empty string when the instance is built.
        /// </summary>
        public string CalmetraBcastIdentification;

        /// <summary>
        /// IsValidClient looks entries up with the trimmed client code, so entries must be stored
        /// under trimmed keys to be found.
        /// </summary>
        internal Dictionary<string, APILibrary.TClientCodeData> ClientCodeMapping;

        /// <summary>
        /// Keyed by the tyeExchange member name, for example "NSE"; AssignColorBrokenDown fills it
        /// with one ExchangeSettings per non-negative enum value.
        /// </summary>
        internal Dictionary<string, ExchangeSettings> ExhangeWiseSettings;

        /// <summary>
        /// Keyed by CommonUtils.ScripMasterKey of exchange byte and scrip code; AddScripDetails
        /// uses Add, so a second scrip with the same key throws before it reaches any list.
        /// </summary>
        internal Dictionary<string, ScripMaster> ScripMasterDictByCode;

        internal Dictionary<string, List<string>> ParticipantCodeByClCode;

        /// <summary>
        /// Every scrip master row that is neither an index nor a spot entry ends up here in file
        /// order; CreateScripMasterList also searches it to attach member scrips to each index.
        /// </summary>
        internal BindingList<ScripMaster> ScripMasterList;

        /// <summary>
        /// After loading, each entry's ScripList holds the scrips from its exchange whose index bit
        /// mask has the entry's IndexPosition bit set.
        /// </summary>
        internal BindingList<IndicesMaster> IndicesMasterList;

        /// <summary>
        /// Fed from rows whose column 19 is "1", regardless of how column 18 classifies the same
        /// row.
        /// </summary>
        internal BindingList<TopIndexMaster> TopIndexMasterList;

        /// <summary>
        /// Fed from rows whose column 18 is "2".
        /// </summary>
        internal BindingList<SpotMaster> SpotMasterList;

        /// <summary>
        /// As a BindingList it lets bound controls see additions and the reset that ClearAll
        /// causes; the other books and reports below work the same way.
        /// </summary>
        public BindingList<OrderBook> OrderBookList;

        internal BindingList<TradeBook> TradeBookList;

        internal BindingList<NetPositionRpt> NetPositionRptList;

        internal BindingList<DayNetPositionRpt> DayNetPositionRptList;

        /// <summary>
        /// Holds the same row type as DayNetPositionRptList; ClearAll empties both together.
        /// </summary>
        internal BindingList<DayNetPositionRpt> DayNetAllPositionRptList;

        internal BindingList<DPHoldingRpt> DPHoldingRptList;

        internal BindingList<MarketSummary> MarketSummaryList;

        /// <summary>
        /// A plain list rather than a BindingList, and ClearAll does not empty it.
        /// </summary>
        internal List<string> MarketSummaryNamesList;

        /// <summary>
        /// DownloadConfirmationFile clears and refills this list from the day's confirmation file.
        /// </summary>
        internal BindingList<ConfirmationList> ConfirmationMasterList;

        /// <summary>
        /// Created empty by the constructor and grown one scrip at a time through AddRecord.
        /// </summary>
        internal DepthStrikePriceListMaster DepthStrikePriceList;

        /// <summary>
        /// Groups strike prices and expiry dates per exchange, instrument and short name. The inner
        /// dictionaries act as sets: key and value are the same number, so repeated strikes or
        /// expiries collapse into one entry. Example: exchange value 1, instrument OPTSTK and short
        /// name ABC give the key "1|OPTSTK|ABC"; adding strike 100 twice leaves one strike key.
        /// </summary>
        internal class DepthStrikePriceListMaster : Dictionary<string, DepthStoreStrikePrice>
        {
            public void AddRecord(ScripMaster scrip)
            {
                // The record is built on every call but stored only when the key is new; for an
                // existing key it is dropped and only the scrip's strike and expiry are merged.
                DepthStoreStrikePrice info = new DepthStoreStrikePrice();
                info.exchange = scrip.ExchangeCode;
                info.instrumentType = scrip.InstrumentName;
                info.ScripName = scrip.ScripShortName;

                // The exchange is written as its integer value, so the key does not depend on enum
                // names.
                string SearchKey = ((int)scrip.ExchangeCode) + "|" + scrip.InstrumentName + "|" + scrip.ScripShortName;
                if (base.ContainsKey(SearchKey))
                {
                    // Indexer assignment, not Add, so a repeated strike or expiry overwrites
                    // instead of throwing.
                    this[SearchKey].StrikePrice[scrip.StrikePrice] = scrip.StrikePrice;
                    this[SearchKey].expiryDate[scrip.ExpiryDate] = scrip.ExpiryDate;
                }
                else
                {
                    // A new group starts with its own dictionaries holding the first strike and
                    // expiry.
                    info.StrikePrice = new Dictionary<double, double>();
                    info.expiryDate = new Dictionary<int, int>();
                    info.StrikePrice[scrip.StrikePrice] = scrip.StrikePrice;
                    info.expiryDate[scrip.ExpiryDate] = scrip.ExpiryDate;
                    this[SearchKey] = info;
                }
            }
        }

        internal DepthScripListMaster DepthScripList;

        /// <summary>
        /// Lists the distinct scrip names per exchange and instrument, using the inner dictionary
        /// as a set. F&amp;O scrips are listed by short name, so all contracts of one underlying
        /// share a single entry, while other scrips keep their ScripName.
        /// </summary>
        internal class DepthScripListMaster : Dictionary<string, DepthStoreScrips>
        {
            public void AddRecord(ScripMaster scrip)
            {
                DepthStoreScrips item = new DepthStoreScrips();
                item.exchange = scrip.ExchangeCode;
                item.InstrumentType = scrip.InstrumentName;

                string ScrptName;
                // The choice of name decides the count: two futures expiries on one underlying
                // give one short name, two cash scrips give two names.
                if (!scrip.IsFOScrip)
                    ScrptName = scrip.ScripName;
                else
                    ScrptName = scrip.ScripShortName;

                // Unlike the strike-price key, this one leaves out the scrip name, because the
                // names are what each group collects.
                string Key = ((int)item.exchange) + "|" + item.InstrumentType;
                if (base.ContainsKey(Key))
                {
                    // Overwriting by key keeps the set free of duplicates.
                    this[Key].arrScrips[ScrptName] = ScrptName;
                }
                else
                {
                    item.arrScrips = new Dictionary<string, string>();
                    item.arrScrips[ScrptName] = ScrptName;
                    this[Key] = item;
                }
            }
        }

        internal DepthScripFullNameListMaster DepthScripFullNameList;

        /// <summary>
        /// Groups the same way as DepthScripListMaster, but lists non-F&amp;O scrips by
        /// ScripFullName; F&amp;O scrips still collapse to their short name.
        /// </summary>
        internal class DepthScripFullNameListMaster : Dictionary<string, DepthStoreScrips>
        {
            public void AddRecord(ScripMaster scrip)
            {

                DepthStoreScrips item = new DepthStoreScrips();
                item.exchange = scrip.ExchangeCode;
                item.InstrumentType = scrip.InstrumentName;

                string ScrptName;
                if (!scrip.IsFOScrip)
                    ScrptName = scrip.ScripFullName;
                else
                    ScrptName = scrip.ScripShortName;

                string Key = ((int)item.exchange) + "|" + item.InstrumentType;
                if (base.ContainsKey(Key))
                {
                    this[Key].arrScrips[ScrptName] = ScrptName;
                }
                else
                {
                    item.arrScrips = new Dictionary<string, string>();
                    item.arrScrips[ScrptName] = ScrptName;
                    this[Key] = item;
                }
            }
        }

        #region Constructor and Properties

        /// <summary>
        /// Backing field for Instance, set by Instance on first access.
        /// </summary>
        private static InteractiveController instance = null;
        /// <summary>
        /// Readonly, so only the constructor sets it; if ConnectionType is none of 'D', 'I' or 'V',
        /// it stays null and InteractivePort stays 0.
        /// </summary>
        public readonly IPAddress InteractiveAddress;
        public readonly int InteractivePort;
        /// <summary>
        /// Drains sendQueue; it is built with references to both queues.
        /// </summary>
        private DataSendHandler dataSendDispatcher;
        private DataReceiveHandler dataReceiveDispatcher;
        /// <summary>
        /// Passed to both handlers, so the send and receive handlers work on this same queue
        /// instance.
        /// </summary>
        private ConcurrentQueue<byte[]> receiveQueue;
        /// <summary>
        /// SendRequest fills it only with encrypted packets, and the send handler drains it.
        /// </summary>
        private ConcurrentQueue<byte[]> sendQueue;
        private ConfigOrderFormSetings configOrderFormSetings;
        /// <summary>
        /// SetSettings replaces the whole object with the stored order-form configuration.
        /// </summary>
        internal ConfigOrderFormSetings ConfigOrderFormSetings
        {
            get
            {
                return this.configOrderFormSetings;
            }
            set
            {
                this.configOrderFormSetings = value;
            }
        }
        private ConfigLoginFormSetings configLoginFormSetings;
        /// <summary>
        /// First loaded in the constructor with an empty user id, then reloaded for the user in
        /// SetSettings; the endpoint choice uses only the first load.
        /// </summary>
        internal ConfigLoginFormSetings ConfigLoginFormSetings
        {
            get
            {
                return this.configLoginFormSetings;
            }
            set
            {
                this.configLoginFormSetings = value;
            }
        }
        private ConfigMarketWatchSettings configMarketWatchSettings;
        /// <summary>
        /// Stays null until SetSettings runs; ApplyColorSettings and SetSettings itself dereference
        /// it.
        /// </summary>
        internal ConfigMarketWatchSettings ConfigMarketWatchSettings
        {
            get
            {
                return this.configMarketWatchSettings;
            }
            set
            {
                this.configMarketWatchSettings = value;
            }
        }

        /// <summary>
        /// Static pass-through to the shared RequestCollection instance.
        /// </summary>
        internal static OrionLiteApi.Interactive.RequestCollection RequestCollection
        {
            get { return OrionLiteApi.Interactive.RequestCollection.Instance; }
        }

        public readonly string ScripFileAddress;
        public readonly string ScripFileUsId;
        public readonly string ScripFilePwd;
        private bool _IsSystemLocked;

        public bool IsSystemLocked
        {
            get { return _IsSystemLocked; }
            set { _IsSystemLocked = value; }
        }

        public string ProxyAddress;
        public string ProxyUsId;
        public string ProxyPwd;

        private Int32 _LoginErrorCode;
        public Int32 LoginErrorCode
        {
            get { return _LoginErrorCode; }
            set { _LoginErrorCode = value; }
        }

        /// <summary>
        /// Forwards to the UserInformation singleton, so it shows whatever login data that object
        /// holds when it is read.
        /// </summary>
        internal UserInformation LoggedInUserInformation
        {
            get { return UserInformation.Instance; }
        }

        /// <summary>
        /// The logged-in user's role; its name is the password of the broadcast masters file.
        /// </summary>
        internal tyeRoleType UserRoleMO
        {
            get { return UserInformation.Instance.UserRole; }
        }

        internal ExtraInformation ExtraInfo
        {
            get { return ExtraInformation.Instance; }
        }

        /// <summary>
        /// Creates the controller on first read, which runs the constructor, so the endpoint
        /// choice, queue setup and handler start-up all happen at that moment.
        /// </summary>
        internal static InteractiveController Instance
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (instance == null)
                {
                    instance = new InteractiveController();
                }
                return instance;
            }
        }

        private string _InteractiveActualPassword;

        public string InteractiveActualPassword
        {
            get { return _InteractiveActualPassword; }
            set { _InteractiveActualPassword = value; }
        }
        private string _InteractivePasswordChange;

        public string InteractivePasswordChange
        {
            get { return _InteractivePasswordChange; }
            set { _InteractivePasswordChange = value; }
        }
        private string _InteractivePasswordChangeConfirm;

        public string InteractivePasswordChangeConfirm
        {
            get { return _InteractivePasswordChangeConfirm; }
            set { _InteractivePasswordChangeConfirm = value; }
        }

        private char _LoginAPICODE;

        public char LoginAPICODE
        {
            get { return _LoginAPICODE; }
            set { _LoginAPICODE = value; }
        }

        private Int32 _APIversion;

        public Int32 APIversion
        {
            get { return _APIversion; }
            set { _APIversion = value; }
        }

        #endregion Constructor and Properties

        #region Constructor
        /// <summary>
        /// Runs once, through Instance. It sets up the depth dictionaries and login settings, then
        /// the endpoint, then the queues, then the data containers and exchange option lists. The
        /// two handlers start last, so they never run before the queues exist.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private InteractiveController()
        {
            CalmetraBcastIdentification = "";
            DepthStrikePriceList = new DepthStrikePriceListMaster();
            DepthScripList = new DepthScripListMaster();
            DepthScripFullNameList = new DepthScripFullNameListMaster();
            // An empty user id fetches the settings available before login; SetSettings later
            // reloads them for the logged-in user.
            ConfigLoginFormSetings = CommonUtils.Config_LoginForm_Fetch("");
            // 'D' uses the InteractiveIP_D and InteractivePort_D pair, 'I' takes an entry from the
            // shared IpAndPort list, and 'V' uses InteractiveIP and InteractivePort.
            switch (this.ConfigLoginFormSetings.ConnectionType)
            {
                case 'D':
                    this.InteractiveAddress = CommonUtils.GetIPAddress(this.ConfigLoginFormSetings.InteractiveIP_D);
                    this.InteractivePort = this.ConfigLoginFormSetings.InteractivePort_D;
                    break;

                case 'I':
                    #region Auto Selected IP and Port

                    // Resets the shared rotation state to attempt 1 at list position 0 and records
                    // the list size before fetching an entry.
                    CoreFrameworkLibrary.IpAndPort.Instance.InteractiveconnectionAttempNo = 1;
                    CoreFrameworkLibrary.IpAndPort.Instance.InteractiveListPosition = 0;
                    CoreFrameworkLibrary.IpAndPort.Instance.IpPortListCount = CoreFrameworkLibrary.IpAndPort.Instance.IpPortList.Count;
                    // GetNextIpPort receives the position just reset to 0.
                    InteractiveIpAndPort item = CoreFrameworkLibrary.IpAndPort.Instance.GetNextIpPort(CoreFrameworkLibrary.IpAndPort.Instance.InteractiveListPosition);
                    this.InteractiveAddress = CommonUtils.GetIPAddress(item.Ip);
                    this.InteractivePort = item.PortNo;

                    #endregion Auto Selected IP and Port
                    break;

                case 'V':
                    this.InteractiveAddress = CommonUtils.GetIPAddress(ConfigLoginFormSetings.InteractiveIP);
                    this.InteractivePort = ConfigLoginFormSetings.InteractivePort;
                    break;
            }
            // Copies the chosen endpoint into the inherited Address and PortNo members.
            this.Address = this.InteractiveAddress;
            this.PortNo = this.InteractivePort;
            // The queues must exist before the handlers are built, because each handler receives
            // them.
            receiveQueue = new ConcurrentQueue<byte[]>();
            sendQueue = new ConcurrentQueue<byte[]>();
            // The send handler gets both queues, and the receive handler gets only the receive
            // queue.
            dataSendDispatcher = new OrionLiteApi.Interactive.DataSendHandler(ref sendQueue, ref receiveQueue);
            dataReceiveDispatcher = new OrionLiteApi.Interactive.DataReceiveHandler(ref receiveQueue);
            // DataCleanUpInitialize puts a fresh ExhangeWiseSettings in place, so
            // AssignColorBrokenDown's Add calls start from an empty dictionary and cannot collide
            // with earlier keys.
            DataCleanUpInitialize();
            AssignColorBrokenDown();
            // The IsStarted checks keep each handler from being started twice.
            if (!this.dataSendDispatcher.IsStarted)
                this.dataSendDispatcher.StartProcessing();
            if (!this.dataReceiveDispatcher.IsStarted)
                this.dataReceiveDispatcher.StartProcessing();
        }

        #endregion Constructor

        #region SendRequest Event

        /// <summary>
        /// Turns a request structure into bytes with Utils.StructureToByteArray, encrypts them and
        /// queues the result. It returns at once, and the send handler does the transmitting. A
        /// null or empty byte array is dropped without notice.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SendRequest(object pStructureObject)
        {
            byte[] bytePacketData = APILibrary.Utils.StructureToByteArray(pStructureObject);
            if (bytePacketData != null && bytePacketData.Length > 0)
            {
                // Encryption happens before queuing, so everything in sendQueue is already
                // encrypted.
                byte[] ByteData = APILibrary.Utils.Encrypt(bytePacketData);
                this.sendQueue.Enqueue(ByteData);
            }
        }

        #endregion SendRequest Event

        #region Data Clean up

        /// <summary>
        /// Creates new, empty containers for every list and dictionary instead of clearing them,
        /// and resets RapidPricePercentage to zero; a control still bound to an old list keeps that
        /// old instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DataCleanUpInitialize()
        {
            #region Array Structure

            RapidPricePercentage = default(decimal);
            ClientCodeMapping = new Dictionary<string, APILibrary.TClientCodeData>();
            ExhangeWiseSettings = new Dictionary<string, ExchangeSettings>();
            ScripMasterDictByCode = new Dictionary<string, ScripMaster>();
            ParticipantCodeByClCode = new Dictionary<string, List<string>>();
            ScripMasterList = new BindingList<ScripMaster>();
            IndicesMasterList = new BindingList<IndicesMaster>();
            TopIndexMasterList = new BindingList<TopIndexMaster>();
            SpotMasterList = new BindingList<SpotMaster>();
            OrderBookList = new BindingList<OrderBook>();
            TradeBookList = new BindingList<TradeBook>();
            DayNetPositionRptList = new BindingList<DayNetPositionRpt>();
            DayNetAllPositionRptList = new BindingList<DayNetPositionRpt>();
            NetPositionRptList = new BindingList<NetPositionRpt>();
            DPHoldingRptList = new BindingList<DPHoldingRpt>();
            MarketSummaryList = new BindingList<MarketSummary>();
            MarketSummaryNamesList = new List<string>();
            ConfirmationMasterList = new BindingList<ConfirmationList>();
            AwacsScripsList = new Dictionary<string, ScripMaster>();
            // Also initializes the shared ThreadExecution instance as part of the same start-up
            // step.
            ThreadExecution.Instance.InitializeExecution();

            #endregion Array Structure
        }

        /// <summary>
        /// Loads reference data. It extracts ScripMaster.zip into the config folder and parses the
        /// pipe-separated Scripmaster.dat. Each row goes into the top-index, index, spot or scrip
        /// lists, index members are then linked by bit mask, and market summary names are built. If
        /// the zip is missing, the method only writes a log entry.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CreateScripMasterList()
        {
            // Timing markers go through the error log, one before loading and one after.
            CommonUtils.WriteErrorLog(new Exception("Log for Compression"), "Scrip Support Compression code : BEFORE reading scripmaster.zip :" + DateTime.Now.ToString());

            if (File.Exists(CoreFrameworkLibrary.FrameworkUtils.ApplicationConfigPath + "ScripMaster.zip"))
            {

                // The archive is password protected; the password is assigned before ExtractAll,
                // and existing files in the config folder are overwritten silently.
                using (ZipFile zip1 = ZipFile.Read(CoreFrameworkLibrary.FrameworkUtils.ApplicationConfigPath + "ScripMaster.zip"))
                {
                    zip1.Password = "ASDF12345QWER09876ZXCV";
                    zip1.ExtractAll(CoreFrameworkLibrary.FrameworkUtils.ApplicationConfigPath, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);
                }
                // This read sits outside the try, so a missing or unreadable extracted file throws
                // out of the method before the finally delete.
                string[] scripmasterlines = File.ReadAllLines(CoreFrameworkLibrary.FrameworkUtils.ApplicationConfigPath + "Scripmaster.dat");
                try
                {
                    // The first line is a header and is skipped.
                    bool header = true;
                    foreach (string scriplines in scripmasterlines)
                    {
                        if (header)
                            header = false;
                        else
                        {
                            string[] row = scriplines.Split('|');
                            // Rows with fewer than 35 fields are skipped without a log entry, and
                            // fields past index 34 are ignored.
                            if (row.Length >= 35)
                            {
                                // Column 19 is tested on its own, so a row can land in
                                // TopIndexMasterList and also in one of the three lists chosen by
                                // column 18.
                                if (row[19].ToString().ToUpper().Equals("1"))
                                    TopIndexMasterList.Add(new TopIndexMaster(Convert.ToByte(row[4]), Convert.ToInt32(row[5]), row[6]));
                                // Column 18 picks one destination: "1" for indices, "2" for spot,
                                // and anything else builds a full scrip record.
                                if (row[18].ToString().ToUpper().Equals("1"))
                                    IndicesMasterList.Add(new IndicesMaster(Convert.ToByte(row[4]), Convert.ToInt32(row[5]), row[6], Convert.ToInt32(row[21])));
                                else if (row[18].ToString().ToUpper().Equals("2"))
                                    SpotMasterList.Add(new SpotMaster(Convert.ToByte(row[4]), Convert.ToInt32(row[5]), row[7]));
                                else
                                {
                                    // Per-row try: a bad number or a duplicate key in this row is
                                    // logged, and the loop moves on to the next row.
                                    try
                                    {
                                        // Columns 23 and 33 go through int.Parse before
                                        // Convert.ToBoolean, so "0" reads as false, any other
                                        // integer as true, and text such as "true" throws. Column
                                        // 20 is passed between columns 24 and 25, so argument
                                        // order does not follow column order.
                                        ScripMaster scripLine = new ScripMaster
                                        (Convert.ToDouble(row[0]), Convert.ToDouble(row[1]), Convert.ToDouble(row[2]), row[3], Convert.ToByte(row[4]),
                                                Convert.ToInt32(row[5]), row[6], row[7], Convert.ToDouble(row[8]), Convert.ToInt32(row[9]), Convert.ToDouble(row[10]),
                                                row[11], row[12], Convert.ToUInt32(row[13]), Convert.ToDouble(row[14]), Convert.ToDouble(row[15]), row[16],
                                                Convert.ToUInt16(row[17]), row[22], Convert.ToBoolean(int.Parse(row[23])), Convert.ToInt32(row[24]), Convert.ToInt64(row[20]), row[25],
                                                Convert.ToInt32(row[26]), Convert.ToInt32(row[27]), Convert.ToInt32(row[28]), Convert.ToString(row[29]),
                                                Convert.ToChar(row[30]), Convert.ToChar(row[31]), Convert.ToInt32(row[32]), Convert.ToBoolean(int.Parse(row[33])),
                                                Convert.ToChar(row[34]));
                                        // A failure inside AddScripDetails is caught here too, so
                                        // a duplicate scrip is logged and skipped.
                                        AddScripDetails(scripLine);
                                    }
                                    catch (Exception Ex)
                                    {
                                        CommonUtils.WriteErrorLog(Ex, "");
                                    }
                                }
                            }
                        }
                    }

                    // Where returns a deferred query that is never null, so this check always
                    // passes, and the query is re-evaluated for each index below.
                    var indexscrips = ScripMasterList.Where(lstScripItems => lstScripItems.IndicesIdentifier > 0);
                    if (indexscrips != null)
                    {
                        foreach (IndicesMaster lstItem in this.IndicesMasterList)
                        {
                            // Membership test: setting bit IndexPosition leaves IndicesIdentifier
                            // unchanged only if that bit was already set. Example: IndexPosition 3
                            // gives mask 8. Identifier 10 (binary 1010) ORed with 8 stays 10, so
                            // that scrip joins; identifier 5 becomes 13, so that scrip is left
                            // out. The exchange must match as well.
                            lstItem.ScripList = indexscrips.Where(ScripList => ScripList.ExchangeCode == lstItem.Exchange && (ScripList.IndicesIdentifier | (1L << lstItem.IndexPosition)) == ScripList.IndicesIdentifier).ToList();
                        }
                    }
                    // Runs after all lists are loaded and inside the try, so a failure here is
                    // logged as well.
                    CommonUtils.MarketSummaryNamesListBuild();
                }
                catch (Exception Ex)
                {
                    CommonUtils.WriteErrorLog(Ex, "");
                }
                finally
                {
                    // Removes the extracted plain-text file whether or not parsing succeeded.
                    File.Delete(CoreFrameworkLibrary.FrameworkUtils.ApplicationConfigPath + "scripmaster.dat");
                }
            }
            else
            {
                // A missing zip leaves every list as it was and logs a FieldAccessException as the
                // error record.
                CommonUtils.WriteErrorLog(new System.FieldAccessException(), "File cannot be read");
            }
            CommonUtils.WriteErrorLog(new Exception("Log for Compression"), "Scrip Support Compression code : AFTER reading scripmaster.zip :" + DateTime.Now.ToString());
        }

        /// <summary>
        /// Adds the scrip to the code lookup first, so a duplicate key throws before the scrip
        /// enters any list. The add to the API-side list is guarded separately. If it fails, the
        /// failure is reported through CallEventHandler with the scrip name, and the scrip stays in
        /// this controller's lists.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddScripDetails(ScripMaster a)
        {
            ScripMasterDictByCode.Add(CommonUtils.ScripMasterKey((byte)a.ExchangeCode, a.ScripCode), a);

            ScripMasterList.Add(a);

            try
            {
                ApiBaseClass.Instance.ScripMasterList.Add(a);
            }
            catch
            {
                ApiBaseClass.Instance.CallEventHandler(117, 100087, a.ScripName + " Scrip Name existing duplicate");
            }
        }

        #region Data Retrival

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsValidClient(string pClientCode, out string pClientName)
        {
            APILibrary.TClientCodeData ClientData;
            if (Instance.ClientCodeMapping.TryGetValue(pClientCode.Trim(), out ClientData))
            {
                // The client name passes through Utils.SanitizeString and then Trim; a null
                // pClientCode throws at Trim before the lookup.
                pClientName = APILibrary.Utils.SanitizeString(ClientData.ClientName).Trim();
                return true;
            }
            else
            {
                // On a miss the out value is an empty string, not null.
                pClientName = string.Empty;
                return false;
            }
        }

        #endregion Data Retrival

        /// <summary>
        /// Empties the collections in place, so bound controls see the reset; DataCleanUpInitialize
        /// instead swaps in new instances. SpotMasterList, MarketSummaryNamesList, AwacsScripsList
        /// and the three depth dictionaries are left as they are.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ClearAll()
        {
            ClientCodeMapping.Clear();
            ParticipantCodeByClCode.Clear();
            ExhangeWiseSettings.Clear();
            // ExhangeWiseSettings is emptied too, so lookups by exchange name fail until
            // AssignColorBrokenDown runs again.
            ScripMasterDictByCode.Clear();
            ScripMasterList.Clear();
            IndicesMasterList.Clear();
            TopIndexMasterList.Clear();
            OrderBookList.Clear();
            TradeBookList.Clear();
            DayNetPositionRptList.Clear();
            DayNetAllPositionRptList.Clear();
            NetPositionRptList.Clear();
            DPHoldingRptList.Clear();
            MarketSummaryList.Clear();
            ConfirmationMasterList.Clear();
        }

        /// <summary>
        /// Builds one ExchangeSettings per exchange with the options an order form draws on: book
        /// types, order lives, spread order lives, products, the order unit and the disclosed
        /// quantity fraction. Each list starts with a "-" entry whose value is a single space.
        /// Exchanges with no case below keep an ExchangeSettings with nothing added here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AssignColorBrokenDown()
        {
            if (ExhangeWiseSettings == null)
                ExhangeWiseSettings = new Dictionary<string, ExchangeSettings>();

            Type enumType1 = typeof(APILibrary.tyeExchange);
            // Enum values below zero are skipped and get no entry.
            foreach (int item in Enum.GetValues(enumType1))
            {
                if (item >= 0)
                {
                    string itemName = Enum.GetName(enumType1, item);
                    // Add throws on an existing key, so this method needs an ExhangeWiseSettings
                    // without these names, as the constructor provides.
                    ExhangeWiseSettings.Add(itemName, new ExchangeSettings(item));
                    // Looks up the entry just added; its Value is the stored ExchangeSettings
                    // object, so the adds below change the stored settings.
                    var Exchangeitem = ExhangeWiseSettings.FirstOrDefault(p => p.Key == itemName);

                    switch ((APILibrary.tyeExchange)item)
                    {
                        // NSE and BSE get identical lists: three book types, order lives D and I,
                        // five products including Delivery, SellFromDP and Ageing, no spread order
                        // lives, and orders in quantity.
                        case tyeExchange.NSE:
                            // Book types and order lives show the enum description as their text
                            // and store the enum name as their value.
                            Exchangeitem.Value.BookType.Add(new KeyValuePair<string, string>("-", " "));
                            Exchangeitem.Value.BookType.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeBookType), APILibrary.tyeBookType.Limit.ToString()), APILibrary.tyeBookType.Limit.ToString()));
                            Exchangeitem.Value.BookType.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeBookType), APILibrary.tyeBookType.Market.ToString()), APILibrary.tyeBookType.Market.ToString()));
                            Exchangeitem.Value.BookType.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeBookType), APILibrary.tyeBookType.StopLoss.ToString()), APILibrary.tyeBookType.StopLoss.ToString()));
                            Exchangeitem.Value.OrderLife.Add(new KeyValuePair<string, string>("-", " "));
                            Exchangeitem.Value.OrderLife.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeOrderLife), APILibrary.tyeOrderLife.D.ToString()), APILibrary.tyeOrderLife.D.ToString()));
                            Exchangeitem.Value.OrderLife.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeOrderLife), APILibrary.tyeOrderLife.I.ToString()), APILibrary.tyeOrderLife.I.ToString()));
                            Exchangeitem.Value.ProductList.Add(new KeyValuePair<string, string>("-", " "));
                            // Products show the enum name and store the enum's integer value as
                            // text.
                            Exchangeitem.Value.ProductList.Add(new KeyValuePair<string, string>(APILibrary.tyeProductType.Normal.ToString(), ((int)APILibrary.tyeProductType.Normal).ToString()));
                            Exchangeitem.Value.ProductList.Add(new KeyValuePair<string, string>(APILibrary.tyeProductType.Delivery.ToString(), ((int)APILibrary.tyeProductType.Delivery).ToString()));
                            Exchangeitem.Value.ProductList.Add(new KeyValuePair<string, string>(APILibrary.tyeProductType.SellFromDP.ToString(), ((int)APILibrary.tyeProductType.SellFromDP).ToString()));
                            Exchangeitem.Value.ProductList.Add(new KeyValuePair<string, string>(APILibrary.tyeProductType.ValuePlus.ToString(), ((int)APILibrary.tyeProductType.ValuePlus).ToString()));
                            Exchangeitem.Value.ProductList.Add(new KeyValuePair<string, string>(APILibrary.tyeProductType.Ageing.ToString(), ((int)APILibrary.tyeProductType.Ageing).ToString()));
                            Exchangeitem.Value.OrderUnit = APILibrary.tyeOrderUnit.Qty;
                            // NSE and BSE use the 0.1 fraction; among the cases here, only MCX
                            // uses 0.25.
                            Exchangeitem.Value.DisclosedQtyPer = 0.1;
                            break;

                        // Same option set as NSE.
                        case tyeExchange.BSE:
                            Exchangeitem.Value.BookType.Add(new KeyValuePair<string, string>("-", " "));
                            Exchangeitem.Value.BookType.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeBookType), APILibrary.tyeBookType.Limit.ToString()), APILibrary.tyeBookType.Limit.ToString()));
                            Exchangeitem.Value.BookType.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeBookType), APILibrary.tyeBookType.Market.ToString()), APILibrary.tyeBookType.Market.ToString()));
                            Exchangeitem.Value.BookType.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeBookType), APILibrary.tyeBookType.StopLoss.ToString()), APILibrary.tyeBookType.StopLoss.ToString()));
                            Exchangeitem.Value.OrderLife.Add(new KeyValuePair<string, string>("-", " "));
                            Exchangeitem.Value.OrderLife.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeOrderLife), APILibrary.tyeOrderLife.D.ToString()), APILibrary.tyeOrderLife.D.ToString()));
                            Exchangeitem.Value.OrderLife.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeOrderLife), APILibrary.tyeOrderLife.I.ToString()), APILibrary.tyeOrderLife.I.ToString()));
                            Exchangeitem.Value.ProductList.Add(new KeyValuePair<string, string>("-", " "));
                            Exchangeitem.Value.ProductList.Add(new KeyValuePair<string, string>(APILibrary.tyeProductType.Normal.ToString(), ((int)APILibrary.tyeProductType.Normal).ToString()));
                            Exchangeitem.Value.ProductList.Add(new KeyValuePair<string, string>(APILibrary.tyeProductType.Delivery.ToString(), ((int)APILibrary.tyeProductType.Delivery).ToString()));
                            Exchangeitem.Value.ProductList.Add(new KeyValuePair<string, string>(APILibrary.tyeProductType.SellFromDP.ToString(), ((int)APILibrary.tyeProductType.SellFromDP).ToString()));
                            Exchangeitem.Value.ProductList.Add(new KeyValuePair<string, string>(APILibrary.tyeProductType.ValuePlus.ToString(), ((int)APILibrary.tyeProductType.ValuePlus).ToString()));
                            Exchangeitem.Value.ProductList.Add(new KeyValuePair<string, string>(APILibrary.tyeProductType.Ageing.ToString(), ((int)APILibrary.tyeProductType.Ageing).ToString()));
                            Exchangeitem.Value.OrderUnit = APILibrary.tyeOrderUnit.Qty;
                            Exchangeitem.Value.DisclosedQtyPer = 0.1;
                            break;

                        // These derivative segments get only the Normal and ValuePlus products,
                        // one spread order life (D), and orders in quantity.
                        case tyeExchange.NSEFO:
                        case tyeExchange.BSEFO:
                        case tyeExchange.BSECD:
                            Exchangeitem.Value.BookType.Add(new KeyValuePair<string, string>("-", " "));
                            Exchangeitem.Value.BookType.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeBookType), APILibrary.tyeBookType.Limit.ToString()), APILibrary.tyeBookType.Limit.ToString()));
                            Exchangeitem.Value.BookType.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeBookType), APILibrary.tyeBookType.Market.ToString()), APILibrary.tyeBookType.Market.ToString()));
                            Exchangeitem.Value.BookType.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeBookType), APILibrary.tyeBookType.StopLoss.ToString()), APILibrary.tyeBookType.StopLoss.ToString()));
                            Exchangeitem.Value.OrderLife.Add(new KeyValuePair<string, string>("-", " "));
                            Exchangeitem.Value.OrderLife.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeOrderLife), APILibrary.tyeOrderLife.D.ToString()), APILibrary.tyeOrderLife.D.ToString()));
                            Exchangeitem.Value.OrderLife.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeOrderLife), APILibrary.tyeOrderLife.I.ToString()), APILibrary.tyeOrderLife.I.ToString()));
                            Exchangeitem.Value.ProductList.Add(new KeyValuePair<string, string>("-", " "));
                            Exchangeitem.Value.ProductList.Add(new KeyValuePair<string, string>(APILibrary.tyeProductType.Normal.ToString(), ((int)APILibrary.tyeProductType.Normal).ToString()));
                            Exchangeitem.Value.ProductList.Add(new KeyValuePair<string, string>(APILibrary.tyeProductType.ValuePlus.ToString(), ((int)APILibrary.tyeProductType.ValuePlus).ToString()));
                            Exchangeitem.Value.SpreadOrderLife.Add(new KeyValuePair<string, string>("-", " "));
                            Exchangeitem.Value.SpreadOrderLife.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeOrderLife), APILibrary.tyeOrderLife.D.ToString()), APILibrary.tyeOrderLife.D.ToString()));
                            Exchangeitem.Value.OrderUnit = APILibrary.tyeOrderUnit.Qty;
                            Exchangeitem.Value.DisclosedQtyPer = 0.1;
                            break;

                        // Same lists as the group above, but orders are counted in lots.
                        case tyeExchange.NSECD:
                            Exchangeitem.Value.BookType.Add(new KeyValuePair<string, string>("-", " "));
                            Exchangeitem.Value.BookType.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeBookType), APILibrary.tyeBookType.Limit.ToString()), APILibrary.tyeBookType.Limit.ToString()));
                            Exchangeitem.Value.BookType.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeBookType), APILibrary.tyeBookType.Market.ToString()), APILibrary.tyeBookType.Market.ToString()));
                            Exchangeitem.Value.BookType.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeBookType), APILibrary.tyeBookType.StopLoss.ToString()), APILibrary.tyeBookType.StopLoss.ToString()));
                            Exchangeitem.Value.OrderLife.Add(new KeyValuePair<string, string>("-", " "));
                            Exchangeitem.Value.OrderLife.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeOrderLife), APILibrary.tyeOrderLife.D.ToString()), APILibrary.tyeOrderLife.D.ToString()));
                            Exchangeitem.Value.OrderLife.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeOrderLife), APILibrary.tyeOrderLife.I.ToString()), APILibrary.tyeOrderLife.I.ToString()));
                            Exchangeitem.Value.ProductList.Add(new KeyValuePair<string, string>("-", " "));
                            Exchangeitem.Value.ProductList.Add(new KeyValuePair<string, string>(APILibrary.tyeProductType.Normal.ToString(), ((int)APILibrary.tyeProductType.Normal).ToString()));
                            Exchangeitem.Value.ProductList.Add(new KeyValuePair<string, string>(APILibrary.tyeProductType.ValuePlus.ToString(), ((int)APILibrary.tyeProductType.ValuePlus).ToString()));
                            Exchangeitem.Value.SpreadOrderLife.Add(new KeyValuePair<string, string>("-", " "));
                            Exchangeitem.Value.SpreadOrderLife.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeOrderLife), APILibrary.tyeOrderLife.D.ToString()), APILibrary.tyeOrderLife.D.ToString()));
                            Exchangeitem.Value.OrderUnit = APILibrary.tyeOrderUnit.Lot;
                            Exchangeitem.Value.DisclosedQtyPer = 0.1;
                            break;

                        // MCX adds order lives G and C, allows spread order lives D and I, counts
                        // orders in lots, and is the one case that uses 0.25.
                        case tyeExchange.MCX:
                            Exchangeitem.Value.BookType.Add(new KeyValuePair<string, string>("-", " "));
                            Exchangeitem.Value.BookType.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeBookType), APILibrary.tyeBookType.Limit.ToString()), APILibrary.tyeBookType.Limit.ToString()));
                            Exchangeitem.Value.BookType.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeBookType), APILibrary.tyeBookType.Market.ToString()), APILibrary.tyeBookType.Market.ToString()));
                            Exchangeitem.Value.BookType.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeBookType), APILibrary.tyeBookType.StopLoss.ToString()), APILibrary.tyeBookType.StopLoss.ToString()));
                            Exchangeitem.Value.OrderLife.Add(new KeyValuePair<string, string>("-", " "));
                            Exchangeitem.Value.OrderLife.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeOrderLife), APILibrary.tyeOrderLife.D.ToString()), APILibrary.tyeOrderLife.D.ToString()));
                            Exchangeitem.Value.OrderLife.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeOrderLife), APILibrary.tyeOrderLife.I.ToString()), APILibrary.tyeOrderLife.I.ToString()));
                            Exchangeitem.Value.OrderLife.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeOrderLife), APILibrary.tyeOrderLife.G.ToString()), APILibrary.tyeOrderLife.G.ToString()));
                            Exchangeitem.Value.OrderLife.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeOrderLife), APILibrary.tyeOrderLife.C.ToString()), APILibrary.tyeOrderLife.C.ToString()));
                            Exchangeitem.Value.ProductList.Add(new KeyValuePair<string, string>("-", " "));
                            Exchangeitem.Value.ProductList.Add(new KeyValuePair<string, string>(APILibrary.tyeProductType.Normal.ToString(), ((int)APILibrary.tyeProductType.Normal).ToString()));
                            Exchangeitem.Value.ProductList.Add(new KeyValuePair<string, string>(APILibrary.tyeProductType.ValuePlus.ToString(), ((int)APILibrary.tyeProductType.ValuePlus).ToString()));
                            Exchangeitem.Value.SpreadOrderLife.Add(new KeyValuePair<string, string>("-", " "));
                            Exchangeitem.Value.SpreadOrderLife.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeOrderLife), APILibrary.tyeOrderLife.D.ToString()), APILibrary.tyeOrderLife.D.ToString()));
                            Exchangeitem.Value.SpreadOrderLife.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeOrderLife), APILibrary.tyeOrderLife.I.ToString()), APILibrary.tyeOrderLife.I.ToString()));
                            Exchangeitem.Value.OrderUnit = APILibrary.tyeOrderUnit.Lot;
                            Exchangeitem.Value.DisclosedQtyPer = 0.25;
                            break;

                        // Same order lives and products as MCX, but with no spread order lives
                        // added and a fraction of 0.1.
                        case tyeExchange.MCXSXCD:
                            Exchangeitem.Value.BookType.Add(new KeyValuePair<string, string>("-", " "));
                            Exchangeitem.Value.BookType.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeBookType), APILibrary.tyeBookType.Limit.ToString()), APILibrary.tyeBookType.Limit.ToString()));
                            Exchangeitem.Value.BookType.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeBookType), APILibrary.tyeBookType.Market.ToString()), APILibrary.tyeBookType.Market.ToString()));
                            Exchangeitem.Value.BookType.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeBookType), APILibrary.tyeBookType.StopLoss.ToString()), APILibrary.tyeBookType.StopLoss.ToString()));
                            Exchangeitem.Value.OrderLife.Add(new KeyValuePair<string, string>("-", " "));
                            Exchangeitem.Value.OrderLife.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeOrderLife), APILibrary.tyeOrderLife.D.ToString()), APILibrary.tyeOrderLife.D.ToString()));
                            Exchangeitem.Value.OrderLife.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeOrderLife), APILibrary.tyeOrderLife.I.ToString()), APILibrary.tyeOrderLife.I.ToString()));
                            Exchangeitem.Value.OrderLife.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeOrderLife), APILibrary.tyeOrderLife.G.ToString()), APILibrary.tyeOrderLife.G.ToString()));
                            Exchangeitem.Value.OrderLife.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeOrderLife), APILibrary.tyeOrderLife.C.ToString()), APILibrary.tyeOrderLife.C.ToString()));
                            Exchangeitem.Value.ProductList.Add(new KeyValuePair<string, string>("-", " "));
                            Exchangeitem.Value.ProductList.Add(new KeyValuePair<string, string>(APILibrary.tyeProductType.Normal.ToString(), ((int)APILibrary.tyeProductType.Normal).ToString()));
                            Exchangeitem.Value.ProductList.Add(new KeyValuePair<string, string>(APILibrary.tyeProductType.ValuePlus.ToString(), ((int)APILibrary.tyeProductType.ValuePlus).ToString()));
                            Exchangeitem.Value.OrderUnit = APILibrary.tyeOrderUnit.Lot;
                            Exchangeitem.Value.DisclosedQtyPer = 0.1;
                            break;

                        // Same order and spread lives as MCX, but orders are in quantity with a
                        // fraction of 0.1.
                        case tyeExchange.NCDEX:
                            Exchangeitem.Value.BookType.Add(new KeyValuePair<string, string>("-", " "));
                            Exchangeitem.Value.BookType.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeBookType), APILibrary.tyeBookType.Limit.ToString()), APILibrary.tyeBookType.Limit.ToString()));
                            Exchangeitem.Value.BookType.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeBookType), APILibrary.tyeBookType.Market.ToString()), APILibrary.tyeBookType.Market.ToString()));
                            Exchangeitem.Value.BookType.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeBookType), APILibrary.tyeBookType.StopLoss.ToString()), APILibrary.tyeBookType.StopLoss.ToString()));
                            Exchangeitem.Value.OrderLife.Add(new KeyValuePair<string, string>("-", " "));
                            Exchangeitem.Value.OrderLife.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeOrderLife), APILibrary.tyeOrderLife.D.ToString()), APILibrary.tyeOrderLife.D.ToString()));
                            Exchangeitem.Value.OrderLife.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeOrderLife), APILibrary.tyeOrderLife.I.ToString()), APILibrary.tyeOrderLife.I.ToString()));
                            Exchangeitem.Value.OrderLife.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeOrderLife), APILibrary.tyeOrderLife.G.ToString()), APILibrary.tyeOrderLife.G.ToString()));
                            Exchangeitem.Value.OrderLife.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeOrderLife), APILibrary.tyeOrderLife.C.ToString()), APILibrary.tyeOrderLife.C.ToString()));
                            Exchangeitem.Value.ProductList.Add(new KeyValuePair<string, string>("-", " "));
                            Exchangeitem.Value.ProductList.Add(new KeyValuePair<string, string>(APILibrary.tyeProductType.Normal.ToString(), ((int)APILibrary.tyeProductType.Normal).ToString()));
                            Exchangeitem.Value.ProductList.Add(new KeyValuePair<string, string>(APILibrary.tyeProductType.ValuePlus.ToString(), ((int)APILibrary.tyeProductType.ValuePlus).ToString()));
                            Exchangeitem.Value.SpreadOrderLife.Add(new KeyValuePair<string, string>("-", " "));
                            Exchangeitem.Value.SpreadOrderLife.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeOrderLife), APILibrary.tyeOrderLife.D.ToString()), APILibrary.tyeOrderLife.D.ToString()));
                            Exchangeitem.Value.SpreadOrderLife.Add(new KeyValuePair<string, string>(CommonUtils.GetEnumDescription(typeof(APILibrary.tyeOrderLife), APILibrary.tyeOrderLife.I.ToString()), APILibrary.tyeOrderLife.I.ToString()));
                            Exchangeitem.Value.OrderUnit = APILibrary.tyeOrderUnit.Qty;
                            Exchangeitem.Value.DisclosedQtyPer = 0.1;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Reads today's confirmation file from the user's PickUpOrderConfirmation folder and
        /// creates the folder if it is missing. The file name is the date in ddMMM form, a
        /// two-digit day and the current culture's short month name, followed by
        /// OrderConfirmMsgPkt.dat.
        /// </summary>
        public void DownloadConfirmationFile()
        {
            if (!Directory.Exists(CommonUtils.TWSUserBasePath(true) + "\\PickUpOrderConfirmation"))
            {
                Directory.CreateDirectory(CommonUtils.TWSUserBasePath(true) + "\\PickUpOrderConfirmation");
            }
            if (File.Exists(CommonUtils.TWSUserBasePath(true) + "\\PickUpOrderConfirmation\\" + DateTime.Now.ToString("ddMMM")
                + "OrderConfirmMsgPkt.dat"))
            {
                string[] confirmcoms = File.ReadAllLines(CommonUtils.TWSUserBasePath(true) + "\\PickUpOrderConfirmation\\" + DateTime.Now.ToString("ddMMM")
                    + "OrderConfirmMsgPkt.dat");
                // The list is cleared only when the file exists; with no file, the earlier entries
                // stay.
                Instance.ConfirmationMasterList.Clear();
                foreach (string confirms in confirmcoms)
                {
                    string[] words = confirms.Split('~');
                    // Only lines that split into exactly seven '~' fields are loaded; other lines
                    // are skipped silently.
                    if (words.Length == 7)
                    {
                        // Field 1 is passed last, after the constant true, and field 2 is turned
                        // into an integer by DateTimeStringToInt; fields 0 and 3 to 6 go in order.
                        Instance.ConfirmationMasterList.Add(new ConfirmationList(words[0], CommonUtils.DateTimeStringToInt(words[2]), words[3], words[4], words[5], words[6], true, words[1]));
                    }
                }
            }
        }
        #endregion Data Clean up

        /// <summary>
        /// Reloads the three settings objects, the login one for the trimmed logged-in user id, and
        /// pushes the helper-log flag and the reconnect count into the broadcast converter.
        /// LoggedInUserInformation.UserId must be set first, since Trim on a null id throws.
        /// </summary>
        public void SetSettings()
        {
            Instance.ConfigOrderFormSetings = CommonUtils.Config_OrderForm_Fetch();
            Instance.ConfigMarketWatchSettings = CommonUtils.Config_MarketWatch_Fetch();
            Instance.ConfigLoginFormSetings = CommonUtils.Config_LoginForm_Fetch(Instance.LoggedInUserInformation.UserId.Trim());
            BroadCastController.RequestCollection.BroadCastConverterInstance.EnableLog = Instance.ConfigMarketWatchSettings.boolHelperLog;
            BroadCastController.RequestCollection.BroadCastConverterInstance.IQSReConnectAttempt = Instance.ConfigLoginFormSetings.BcastMaxReconnCnt;
        }

        #region Color Settings

        public bool BoolColorDefault;
        /// <summary>
        /// These colors hold default Color values until ApplyColorSettings fills them from the
        /// market-watch settings.
        /// </summary>
        public System.Drawing.Color Color_TouchLineForeColor;
        public System.Drawing.Color Color_TouchLineBackground;
        public System.Drawing.Color Color_PriceRise;
        public System.Drawing.Color Color_PriceFall;
        public System.Drawing.Color Color_RapidPriceRise;
        public System.Drawing.Color Color_RapidPriceFall;
        public System.Drawing.Color Color_QtyRise;
        public System.Drawing.Color Color_QtyFall;
        public System.Drawing.Color Color_IndexRise;
        public System.Drawing.Color Color_IndexFall;
        public System.Drawing.Color Color_NetChangeRise;
        public System.Drawing.Color Color_NetChangeFall;
        public System.Drawing.Color Color_LTPRise;
        public System.Drawing.Color Color_LTPFall;
        public System.Drawing.Color Color_AlternateEvenForeColor;
        public System.Drawing.Color Color_AlternateEvenBackColor;
        public System.Drawing.Color Color_AlternateOddForeColor;
        public System.Drawing.Color Color_AlternateOddBackColor;
        public System.Drawing.Color Color_SelectedRowForeColor;
        public System.Drawing.Color Color_SelectedRowBackColor;
        public System.Drawing.Color Color_GridLineBackColor;
        /// <summary>
        /// Reset to zero in DataCleanUpInitialize, then set by ApplyColorSettings.
        /// </summary>
        public decimal RapidPricePercentage;

        /// <summary>
        /// Converts each stored integer into a Color with Color.FromArgb, which reads the integer
        /// as packed alpha, red, green and blue bytes.
        /// </summary>
        public void ApplyColorSettings()
        {
            Color_TouchLineForeColor = System.Drawing.Color.FromArgb(Instance.ConfigMarketWatchSettings.Color_TouchLineForeColor);
            Color_TouchLineBackground = System.Drawing.Color.FromArgb(Instance.ConfigMarketWatchSettings.Color_TouchLineBackground);
            Color_PriceRise = System.Drawing.Color.FromArgb(Instance.ConfigMarketWatchSettings.Color_PriceRise);
            Color_PriceFall = System.Drawing.Color.FromArgb(Instance.ConfigMarketWatchSettings.Color_PriceFall);
            Color_RapidPriceRise = System.Drawing.Color.FromArgb(Instance.ConfigMarketWatchSettings.Color_RapidPriceRise);
            Color_RapidPriceFall = System.Drawing.Color.FromArgb(Instance.ConfigMarketWatchSettings.Color_RapidPriceFall);
            Color_QtyRise = System.Drawing.Color.FromArgb(Instance.ConfigMarketWatchSettings.Color_QtyRise);
            Color_QtyFall = System.Drawing.Color.FromArgb(Instance.ConfigMarketWatchSettings.Color_QtyFall);
            Color_IndexRise = System.Drawing.Color.FromArgb(Instance.ConfigMarketWatchSettings.Color_IndexRise);
            Color_IndexFall = System.Drawing.Color.FromArgb(Instance.ConfigMarketWatchSettings.Color_IndexFall);
            Color_NetChangeRise = System.Drawing.Color.FromArgb(Instance.ConfigMarketWatchSettings.Color_NetChangeRise);
            Color_NetChangeFall = System.Drawing.Color.FromArgb(Instance.ConfigMarketWatchSettings.Color_NetChangeFall);
            Color_LTPRise = System.Drawing.Color.FromArgb(Instance.ConfigMarketWatchSettings.Color_LTPRise);
            Color_LTPFall = System.Drawing.Color.FromArgb(Instance.ConfigMarketWatchSettings.Color_LTPFall);
            Color_AlternateEvenForeColor = System.Drawing.Color.FromArgb(Instance.ConfigMarketWatchSettings.Color_AlternateEvenForeColor);
            Color_AlternateEvenBackColor = System.Drawing.Color.FromArgb(Instance.ConfigMarketWatchSettings.Color_AlternateEvenBackColor);
            Color_AlternateOddForeColor = System.Drawing.Color.FromArgb(Instance.ConfigMarketWatchSettings.Color_AlternateOddForeColor);
            Color_AlternateOddBackColor = System.Drawing.Color.FromArgb(Instance.ConfigMarketWatchSettings.Color_AlternateOddBackColor);
            Color_SelectedRowForeColor = System.Drawing.Color.FromArgb(Instance.ConfigMarketWatchSettings.Color_SelectedRowForeColor);
            Color_SelectedRowBackColor = System.Drawing.Color.FromArgb(Instance.ConfigMarketWatchSettings.Color_SelectedRowBackColor);
            Color_GridLineBackColor = System.Drawing.Color.FromArgb(Instance.ConfigMarketWatchSettings.Color_GridLineBackColor);

            // The value is turned into text and parsed back as a decimal, and both steps use the
            // current culture.
            RapidPricePercentage = decimal.Parse(Instance.ConfigMarketWatchSettings.RapidPricePercentage.ToString());
        }

        #endregion Color Settings

        /// <summary>
        /// When the login settings allow polling, first calls the inherited IsConnectedPoll with
        /// the configured timer; in either case, returns IsConnected.
        /// </summary>
        public Boolean pooling()
        {
            if (Instance.ConfigLoginFormSetings.PollAllowed)
            {
                Instance.IsConnectedPoll(Instance.ConfigLoginFormSetings.PollTimer);
            }

            return Instance.IsConnected;
        }

        #region Awacs messages

        /// <summary>
        /// Keyed like ScripMasterDictByCode, so a scrip added twice keeps one entry.
        /// </summary>
        internal Dictionary<string, ScripMaster> AwacsScripsList;

        /// <summary>
        /// Indexer assignment replaces an existing entry with the same key instead of throwing.
        /// </summary>
        internal void AddScripToAwacsList(ScripMaster ScripItem)
        {
            AwacsScripsList[CommonUtils.ScripMasterKey((byte)ScripItem.ExchangeCode, ScripItem.ScripCode)] = ScripItem;
        }

        /// <summary>
        /// Removes subfolders of Awacs whose creation time is more than three days before now.
        /// Files are deleted one by one first, because DirectoryInfo.Delete with no arguments
        /// throws on a non-empty folder; a subfolder inside one would still make it throw.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Directories_Delete_Older_Than_Three_Days()
        {
            if (Directory.Exists(CommonUtils.TWSUserBasePath(true) + "\\Awacs"))
            {
                string[] allfolder = Directory.GetDirectories(CommonUtils.TWSUserBasePath(true) + "\\Awacs");
                for (int counter = 0; counter < allfolder.Length; counter++)
                {
                    DirectoryInfo folerinfo = new DirectoryInfo(allfolder[counter]);
                    // Compares the folder's creation time, not the date in its name, so a folder
                    // recreated later counts as new.
                    if (folerinfo.CreationTime < DateTime.Now.AddDays(-3))
                    {
                        FileInfo[] subfiles = folerinfo.GetFiles();
                        for (int subfilecounter = 0; subfilecounter < subfiles.Length; subfilecounter++)
                        {
                            subfiles[subfilecounter].Delete();
                        }
                        folerinfo.Delete();
                    }
                }
            }
        }

        /// <summary>
        /// Writes every Awacs scrip as "exchangeNumber|scripCode" to a yyyyMMdd.dat file inside a
        /// yyyyMMdd folder, then prunes old folders. File.CreateText replaces the day's file, so
        /// each save holds the full current list. Any failure, pruning included, is logged rather
        /// than rethrown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SaveAwacsMessageAsPerDay()
        {
            try
            {
                if (Directory.Exists(CommonUtils.TWSUserBasePath(true) + "\\Awacs\\" + (DateTime.Now.ToString("yyyyMMdd"))) == false)
                {
                    Directory.CreateDirectory(CommonUtils.TWSUserBasePath(true) + "\\Awacs\\" + (DateTime.Now.ToString("yyyyMMdd")));
                }
                using (StreamWriter file = File.CreateText(CommonUtils.TWSUserBasePath(true) + "\\Awacs\\" + (DateTime.Now.ToString("yyyyMMdd")) + "\\" + (DateTime.Now.ToString("yyyyMMdd")) + ".dat"))
                {
                    foreach (KeyValuePair<string, ScripMaster> sc in Instance.AwacsScripsList)
                    {
                        file.WriteLine(string.Format("{0}|{1}", ((int)sc.Value.ExchangeCode).ToString(), sc.Value.ScripCode));
                    }
                    file.Flush();
                    file.Close();
                }
                Directories_Delete_Older_Than_Three_Days();
            }
            catch (Exception ex)
            {
                CommonUtils.WriteErrorLog(ex, "");
            }
        }

        /// <summary>
        /// Loads today's saved file back into AwacsScripsList, so it must build the same date-based
        /// path as the save. A missing file leaves the list as it is.
        /// </summary>
        public void ReadAwacsMessageScripsIntoList()
        {
            string tempPath = CommonUtils.TWSUserBasePath(true) + "\\Awacs\\" + (DateTime.Now.ToString("yyyyMMdd")) + "\\" + (DateTime.Now.ToString("yyyyMMdd")) + ".dat";
            if (File.Exists(tempPath))
            {
                string[] srpiplines = File.ReadAllLines(tempPath);
                foreach (var srpiplinescounter in srpiplines)
                {
                    string[] scriplinescounter = srpiplinescounter.Split('|');
                    // Lines without exactly two fields are skipped; a non-numeric field in a
                    // two-field line throws, and this method has no catch.
                    if (scriplinescounter.Count() == 2)
                    {
                        // Rebuilt entries carry only the exchange and scrip code; every other
                        // ScripMaster field keeps its default.
                        ScripMaster sc = new ScripMaster();
                        sc.ExchangeCode = (tyeExchange)byte.Parse(scriplinescounter[0].ToString());
                        sc.ScripCode = int.Parse(scriplinescounter[1].ToString());
                        // An entry already present under the same key is replaced by this bare
                        // record.
                        AddScripToAwacsList(sc);
                    }
                }
            }
        }

        #endregion Awacs messages
    }

  
}
