/*
 * Holds the state of a dockable window built on WeifenLuo's DockContent, including study and
 * optimisation completion records, intraday request lists, log lists, database connections, a
 * message queue and a large set of WinForms and DevExpress controls. Most reference fields start
 * null and must be assigned before use, while a few collections and the lock are created when the
 * form is constructed. Three Win32 imports expose the process working-set size call and window
 * flashing. The single property folds the three scanner flags into one running test.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Messaging;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using CommonTypes.EOD;

using HelperUtility;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using Microsoft.Win32;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

using System.Management;

namespace HelperUtility
{
    public partial class StrategyForm : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        private int RetryCount;
        private int ReconnectLimit;
        /// <summary>
        /// Starts null; because nothing creates the array here, code that reads StudyRecords must
        /// assign it first.
        /// </summary>
        private StudyLoadDefRec[] StudyRecords;
        /// <summary>
        /// As fields, these streams stay open between method calls until something closes them.
        /// Being internal, other types in the same assembly can reach them directly.
        /// </summary>
        internal FileStream RefStudyFile;
        internal FileStream OutputStudyFile;
        internal string[] BulkData;
        internal string BulkFileType;
        private IBuffer ReceiveBuffer;
        /// <summary>
        /// No access modifier is written, so C# makes this field private, the same as its
        /// explicitly private neighbours.
        /// </summary>
        BroadCastConverterObj broadcastConverter;
        /// <summary>
        /// Three int fields share one declaration and all default to 0.
        /// </summary>
        private int ListenPort, lookbackDays, SentCount;
        private List<string> PendingSymbols;
        /// <summary>
        /// Created at construction, so Workers is an empty list rather than null even before any
        /// work starts. PendingSymbols and SymbolQueue, by contrast, stay null until assigned.
        /// </summary>
        private List<Threading> Workers = new List<Threading>();
        /// <summary>
        /// A non-generic Hashtable: keys and values are typed as object, so reads need casts, and a
        /// missing key yields null rather than throwing.
        /// </summary>
        private Hashtable SessionMap = new Hashtable();
        /// <summary>
        /// Created empty at construction, as is ErrorEntries below. ArrayList is not synchronised,
        /// so it gives no protection if more than one thread adds entries.
        /// </summary>
        private ArrayList LogEntries = new ArrayList();
        private ArrayList ErrorEntries = new ArrayList();
        private string LogFilePath;
        private string ErrorLogPath;
        private string reportPath;
        /// <summary>
        /// Static, so one MessageBeepPInvoke instance is created when the class is first used and
        /// every StrategyForm shares it.
        /// </summary>
        private static MessageBeepPInvoke MyMessageBeepPInvoke = new MessageBeepPInvoke();
        private List<string> SymbolQueue;

        private CommonTypes.EOD.TEODCorpActReplyRecord[] CorpActReplies;
        private int IntradayPeriod;

        /// <summary>
        /// Set to a zero-length array rather than null, so reading Length or iterating with foreach
        /// works before any completion records arrive. An empty run simply gives zero iterations.
        /// </summary>
        private TOptimisationCompletionRecord[] CompletionRecords = new TOptimisationCompletionRecord[0];
        private Threading MainWorker = null;
        private DBConnection dbConnection = null;
        /// <summary>
        /// Allows many threads to read at once but only one to write. With the default no-recursion
        /// policy, a thread that re-enters a lock it already holds gets a LockRecursionException
        /// instead of a deadlock.
        /// </summary>
        private ReaderWriterLockSlim CacheLock = new ReaderWriterLockSlim();
        private bool barsTrimmed = false;
        /// <summary>
        /// With no initialiser this holds DateTime.MinValue until set, which code comparing dates
        /// will see on a fresh form.
        /// </summary>
        private DateTime SavedDate;
        private int bestRank, closeOffset, dailyOffset;

        private int currentStep, secondEndSeconds;
        private int maxSteps;
        /// <summary>
        /// Uses the same char and int pair type as AwaitedIntraday. Unlike that list, which starts
        /// empty, this one and SecondSectionKeys are null until assigned.
        /// </summary>
        private List<Tuple<char, int>> FirstSectionKeys;
        /// <summary>
        /// The scrips whose intraday bars the intraday load has asked the chart server for and
        /// awaits (CheckIntradayFile, ProcessIQSData).
        /// </summary>
        private List<Tuple<char, int>> AwaitedIntraday = new List<Tuple<char, int>>();
        private List<Tuple<char, int>> SecondSectionKeys;
        /// <summary>
        /// Constructed together with the form, so this field holds an instance from the start.
        /// </summary>
        private ShiftStrategyRecord mShiftStrategyRec = new ShiftStrategyRecord();

        private int LastNTime;
        private int LastCTime;
        private int LastMTime;
        private int MaxAllowedTime;
        private int minTrades;
        private int barsBack;
        private int sessionStartEpoch;
        private int endYear;
        private int thirdStartEpoch;

        /// <summary>
        /// All three scanner flags start false, so SignalScannerRunning reports false on a new
        /// form.
        /// </summary>
        private bool scannerPaused = false;
        private bool scannerActive = false;
        private bool scannerAborted = false;

        private DataConnectionSettingsRecord connectionSettings;
        private ReportSettingsRecord reportSettings;

        private bool AutoMode = false;
        private DBConnection StrategyDb = null;
        private bool IsLoaded = false;
        private bool isExporting = false;
        private bool IsRunning = false;
        private string LayoutFilePath;
        private string[] selectedFiles;

        /// <summary>
        /// Null until assigned, as are fileNames, ExportedKeys and CompletedRequests below.
        /// </summary>
        private List<string> LoadedStudies;
        private List<string> fileNames;
        private bool hasResults;

        /// <summary>
        /// This is the only public DataTable. ParameterOptimizationData and TGSMasterSheetDataTable
        /// are internal, so they are visible only inside this assembly.
        /// </summary>
        public DataTable StudiesLoadedTable;

        internal DataTable ParameterOptimizationData;
        internal DataTable TGSMasterSheetDataTable;
        private bool BulkMode = false;
        private bool IsEnabled = false;
        internal int BulkProfitabilityCompletedCount;
        private DataTable GridTable;
        private List<string> ExportedKeys;
        private List<string> CompletedRequests;
        /// <summary>
        /// Explicitly starts at 0, which is also the int default.
        /// </summary>
        private int lastSortIndex = 0;
        private string lastError;
        /// <summary>
        /// Stays null until a queue of StrategySignalRecords is assigned. Any call through it
        /// before then throws NullReferenceException.
        /// </summary>
        private MSMQ<StrategySignalRecords> _MessageQueue = null;

        /// <summary>
        /// Static and readonly: one lock object is shared by every StrategyForm. Locking on it
        /// therefore serialises work across all open forms, not just within one.
        /// </summary>
        private static readonly object syncRoot = new object();

        /// <summary>
        /// Uses the usual WinForms designer container. Components placed in it, such as timers, are
        /// disposed along with it.
        /// </summary>
        private IContainer components;
        private TabPage optimisationTab;
        private Button ExportButton;
        private Button RefreshButton;
        private SafeDataGridView strategyGrid;
        private TextBox searchTextBox;
        private GroupBox sourceGroup;
        private RadioButton sourceFileRadio;
        private RadioButton sourceDbRadio;
        private TabControl mainTabs;
        private DataGridViewTextBoxColumn colRank;
        private DataGridViewTextBoxColumn colNetProfit;
        private DataGridViewTextBoxColumn colTrades;
        private DataGridViewTextBoxColumn colWinRate;
        private DataGridViewTextBoxColumn colMaxDrawdown;
        private DataGridViewTextBoxColumn colProfitFactor;
        private DataGridViewTextBoxColumn colSharpe;
        private DataGridViewTextBoxColumn colExpectancy;
        private DataGridViewTextBoxColumn colStartDate;
        private DataGridViewTextBoxColumn colEndDate;
        private DataGridViewTextBoxColumn colParameters;
        private DataGridViewTextBoxColumn colStatus;
        private DataGridViewTextBoxColumn colCommission;
        private DataGridViewTextBoxColumn colSlippage;
        private DataGridViewTextBoxColumn colDuration;
        private DataGridViewTextBoxColumn colNotes;
        private Button AddButton;
        private OpenFileDialog fileDialog;
        private SaveFileDialog saveStudyDialog;
        private ProgressBar progressBar;
        private Button LoadButton2;
        /// <summary>
        /// Fully qualified because both System.Threading and System.Windows.Forms are imported and
        /// each defines Timer, so a bare Timer would not compile as ambiguous. This Forms timer
        /// raises Tick on the UI thread. pollTimer below is declared the same way.
        /// </summary>
        private System.Windows.Forms.Timer progressTimer;
        private TabPage layoutTab;
        private Panel reportPanel;
        private Button LoadButton;
        /// <summary>
        /// C# is case-sensitive, so FilterGroup here and filterGroup further down are two separate
        /// fields. The same holds for MoveUpButton and moveUpButton, ApplyButton and applyButton,
        /// statusLabel and StatusLabel, and resultsGrid and ResultsGrid.
        /// </summary>
        private GroupBox FilterGroup;
        private DateTimePicker DatePicker;
        private RadioButton dailyRadio;
        private RadioButton weeklyRadio;
        private RadioButton monthlyRadio;
        private RadioButton yearlyRadio;
        private GroupBox frequencyGroup;
        private RadioButton includeAllRadio;
        private RadioButton includeSelectedRadio;
        private CheckBox ExportCheckBox;
        private TabPage settingsTab;
        private GroupBox connectionGroup;
        private GroupBox credentialsGroup;
        private Button SaveButton;
        private TextBox serverTextBox;
        private GroupBox OptionsGroup;
        private Label logLabel;
        private GroupBox authGroup;
        private RadioButton SelectedModeRadio;
        private RadioButton sqlAuthRadio;
        private RadioButton tcpRadio;
        private ComboBox PeriodComboBox;
        private RadioButton pipeRadio;
        private SafeDataGridView DailyGrid;
        private Button ApplyButton;
        private CheckBox autoRefreshCheck;
        private BackgroundWorker LoadWorker;
        private Button StartButton;
        private Button StopButton;
        private TabPage logTab;
        private Panel logPanel;
        private Panel toolbarPanel;
        private Button loadConfigButton;
        private OpenFileDialog openConfigDialog;
        private SaveFileDialog saveConfigDialog;
        private Label statusLabel;
        private TextBox TitleTextBox;
        private GroupBox sortGroup;
        private RadioButton ascendingRadio;
        private RadioButton descendingRadio;
        private ComboBox scripCombo;
        private RadioButton noSortRadio;
        private Label TradeCountLabel;
        private Panel sortPanel;
        private CheckBox showHiddenCheck;
        private System.Windows.Forms.Timer pollTimer;
        private DataGridViewProgressColumn colProgress;
        private CheckBox autoScrollCheck;
        private Label elapsedLabel;
        private Label etaLabel;
        private Button clearButton;
        private Label StrategyCountLabel;
        private CheckBox includeAllCheckBox;
        private GroupBox errorGroup;
        private GroupBox summaryGroup;
        private TabPage chartTab;
        private Button CheckAllButton;
        private DataGridView chartDataGrid;
        private Button UncheckAllButton;
        private Panel chartPanel;
        private Button MoveUpButton;
        private GroupBox chartOptionsGroup;
        private Button ExecuteButton;
        private Label StatusLabel;
        private CheckBox showSignalsCheck;
        private CheckBox ReturnSignalsCheck;
        private Button ResetButton;
        private DataGridViewTextBoxColumn colChartDate;
        private DataGridViewTextBoxColumn colChartOpen;
        private DataGridViewTextBoxColumn colChartHigh;
        private DataGridViewTextBoxColumn colChartLow;
        private DataGridViewTextBoxColumn colChartClose;
        private DataGridViewTextBoxColumn colChartVolume;
        private DataGridViewTextBoxColumn colChartEquity;
        private DataGridViewTextBoxColumn colChartDrawdown;
        private DataGridViewTextBoxColumn colChartTrades;
        private DataGridViewTextBoxColumn colChartWins;
        private DataGridViewTextBoxColumn colChartLosses;
        private DataGridViewTextBoxColumn colChartPnl;
        private DataGridViewTextBoxColumn colChartCumPnl;
        private DataGridViewTextBoxColumn colChartExposure;
        private DataGridViewTextBoxColumn colChartMargin;
        private DataGridViewTextBoxColumn colChartFees;
        private DataGridViewTextBoxColumn colChartTax;
        private DataGridViewTextBoxColumn colChartNet;
        private DataGridViewTextBoxColumn colChartGross;
        private DataGridViewTextBoxColumn colChartBenchmark;
        private DataGridViewTextBoxColumn colChartIndex;
        private DataGridViewTextBoxColumn colChartSignal;
        private DataGridViewTextBoxColumn colChartEntry;
        private DataGridViewTextBoxColumn colChartExit;
        private DataGridViewTextBoxColumn colChartTag;
        private DataGridViewTextBoxColumn colChartNote;
        private DataGridViewCheckBoxColumn colSelected;
        private DataGridViewTextBoxColumn colOrderId;
        private DataGridViewTextBoxColumn colOrderType;
        private DataGridViewTextBoxColumn colOrderPrice;
        private CheckBox exportTradesCheckBox;
        private Button exportStudiesButton;
        private Button exportTradesButton;
        private TabPage advancedTab;
        private GroupBox advancedGroup;
        private GroupBox timeoutGroup;
        private Label timeoutLabel;
        private GroupBox retryGroup;
        private Button retryButton;
        private Button applyButton;
        private GroupBox cacheGroup;
        private Button clearCacheButton;
        private Button flushCacheButton;
        /// <summary>
        /// This is the only control field declared public, so code outside the class can read and
        /// change this combo box directly. Its name is used as it stands.
        /// </summary>
        public ComboBox cb_strtgytype;
        private GroupBox strategyGroup;
        private TextBox peak3ThresholdBox;
        private Label strategyNameLabel;
        private CheckBox peak3CheckBox;
        private TextBox peak2ThresholdBox;
        private Label strategyDescLabel;
        private CheckBox peak2CheckBox;
        private TextBox maxPositionTextBox;
        private Label maxPositionLabel;
        private CheckBox allowShortCheck;
        private GroupBox riskGroup;
        private TextBox riskLimitTextBox;
        private Label riskLimitLabel;
        private ComboBox riskModeCombo;
        private Label riskModeLabel;
        private CheckBox useTrailingStopCheck;
        private CheckBox useBreakevenCheck;
        private Label trailingLabel;
        private Button addRuleButton;
        private ListView rulesList;
        private ProgressBar rulesProgressBar;
        private Label rulesLabel;
        private Button removeRuleButton;
        private Label rulesCountLabel;
        private Button moveUpButton;
        private Label moveUpLabel;
        private Label moveDownLabel;
        private Label orderLabel;
        private Button moveDownButton;
        private CheckBox monthlyStrikeRateCheckBox;
        private TabPage numericTab;
        private GroupBox numericGroup;
        private NumericUpDown lookbackNumeric;
        private NumericUpDown thresholdNumeric;
        private NumericUpDown multiplierNumeric;
        private Label lookbackLabel;
        private Label thresholdLabel;
        private Label multiplierLabel;
        private CheckBox useCompoundCheck;
        private Button applyNumericButton;
        private Button resetNumericButton;
        private Button defaultNumericButton;
        private CheckBox combinedReportCheckBox;
        private GroupBox filterGroup;
        private Button filterApplyButton;
        private Button filterClearButton;
        private CheckBox filterMinCheck;
        private CheckBox filterMaxCheck;
        private CheckBox filterRangeCheck;
        private CheckBox concatenatedParamsCheckBox;
        private TabPage gridTab;
        private DataGridView resultsGrid;
        private Panel gridPanel;
        private TextBox gridFilterTextBox;
        private Button gridSearchButton;
        private TextBox filePathTextBox;
        private Button gridExportButton;
        private Button gridRefreshButton;
        private DataGridView ResultsGrid;
        private Button addSelectedButton;
        private CheckBox showChartCheckBox;
        private DataGridViewTextBoxColumn colGridId;
        private DataGridViewTextBoxColumn colGridName;
        private DataGridViewTextBoxColumn colGridValue;
        private DataGridViewTextBoxColumn colGridDelta;
        private DataGridViewProgressColumn colGridProgress;
        private DataGridViewTextBoxColumn colGridNote;
        private CheckBox ProfitabilityCheck;
        private CheckBox gridWrapCheck;
        private Label gridLabel;
        private Splitter leftSplitter;
        private Splitter rightSplitter;
        private ListBox logListBox;
        private CheckBox CascadeCheckBox;
        /// <summary>
        /// A DevExpress grid control paired with the GridView field below. That field has the same
        /// name as its type. Inside the class, a bare GridView resolves to the field for member
        /// access, while the full namespace is kept in the declaration.
        /// </summary>
        private DevExpress.XtraGrid.GridControl ExportGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView GridView;
        private DataGridViewTextBoxColumn colDevId;
        private DataGridViewTextBoxColumn colDevName;
        private DataGridViewTextBoxColumn colDevValue;
        private DataGridViewTextBoxColumn colDevDate;
        private DataGridViewTextBoxColumn colDevStatus;
        private DataGridViewTextBoxColumn colDevNote;
        private DataGridViewTextBoxColumn colDevCount;
        private DataGridViewTextBoxColumn colDevTotal;
        private DataGridViewCheckBoxColumn colDevSelected;
        private DataGridViewButtonColumn colDevAction;
        private DataGridViewTextBoxColumn colDevEdit;
        private DataGridViewTextBoxColumn colDevView;
        private DataGridViewTextBoxColumn colDevOpen;
        private DataGridViewCheckBoxColumn colDevEnabled;
        private SplitContainer layoutSplitter;
        private DataGridViewButtonColumn colDevRun;
        private NumericUpDown devNumeric;
        private Button ConnectButton;
        private Button DisconnectButton;
        private Button ImportButton;
        private Label devLabel;
        private DataGridViewTextBoxColumn colDevSymbol;
        private DataGridViewTextBoxColumn colDevQty;
        private DataGridViewTextBoxColumn colDevSide;
        private DataGridViewTextBoxColumn colDevTime;
        private DataGridViewProgressColumn colDevProgressBar;
        private DataGridViewButtonColumn colDevDelete;
        private DataGridViewTextBoxColumn colDevFlag;
        private DataGridViewTextBoxColumn colDevComment;
        private TabPage devTab;
        private GroupBox devGroup;
        private RadioButton DisplayRadio;
        private RadioButton GridControlRadio;
        private Button PreviewButton;
        private Button DeleteButton;
        private Button CloseButton;
        private CheckBox devEnabledCheck;
        private RadioButton UseOaDatesRadio;
        private RadioButton devSimRadio;

        /// <summary>
        /// Binds kernel32's SetProcessWorkingSetSize with int size arguments. The Win32 sizes are
        /// pointer-sized, so this entry matches a 32-bit process and the 64 entry below matches a
        /// 64-bit one, and callers choose by IntPtr.Size. SetLastError is true, so after a false
        /// return Marshal.GetLastWin32Error gives the Win32 error code.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "SetProcessWorkingSetSize", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        internal static extern bool SetProcessWorkingSetSize32(IntPtr pProcess, int dwMinimumWorkingSetSize, int dwMaximumWorkingSetSize);

        /// <summary>
        /// Same kernel32 export as the 32 entry above, but with long arguments for 64-bit
        /// processes. Calling the wrong variant for the process bitness passes arguments that do
        /// not match the native signature.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "SetProcessWorkingSetSize", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        internal static extern bool SetProcessWorkingSetSize64(IntPtr pProcess, long dwMinimumWorkingSetSize, long dwMaximumWorkingSetSize);

        /// <summary>
        /// Flashes the caption of the window whose handle is given. With Revert true the window
        /// returns to its original state, and the int result tells whether the window was active
        /// before the call. No SetLastError is set here, so GetLastWin32Error is not meaningful
        /// after this call.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "FlashWindow")]
        public static extern int FlashWindow(IntPtr Hwnd, bool Revert);

        /// <summary>
        /// True while the scanner is active, paused or aborted.
        /// </summary>
        public bool SignalScannerRunning
        {
            // Any one flag set makes the result true, with no precedence among them. For example,
            // paused true with active and aborted false still returns true, and only all three
            // false returns false. NoInlining keeps the JIT from inlining the getter, so every
            // read goes through an actual call.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (scannerPaused || scannerAborted || scannerActive); }
        }
    }
}
