/*
 * Holds the state of a docked chart window and builds it. Its fields cover the visible bar range,
 * scaling, mouse and drawing state, per-bar price arrays, the helper dialogs and the controls.
 * Static flags and lists are shared by every chart window, and most display flags are copied from
 * Settings1 once, when the type is first used. The constructor runs InitializeComponent first,
 * then creates the helper forms, subscribes to broadcast ticks through bcObj, and puts a
 * double-buffered panel in place that paints the chart and receives its mouse events. It also
 * creates five subgraphs, makes study slots 0 and 1 visible, loads chart settings and applies the
 * theme colours. ResetSubGraph restores the subgraphs and the default study pair, and
 * GetPersistString gives the docking layout its key for this window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.InteropServices;
using System.Net.Sockets;
using System.Threading;

using System.Windows.Forms;
using System.Drawing.Imaging;
using WeifenLuo.WinFormsUI.Docking;
using System.Runtime.InteropServices.ComTypes;
using CommonTypes.EOD;
using System.Runtime.Serialization.Json;
using System.Xml.Serialization;
using RestSharp;
using Newtonsoft.Json.Linq;

namespace HelperUtility
{
    partial class FrmChartNew : DockContent
    {
        #region Variables
        bool IsPanelActive;
        bool IsDragging;
        bool IsMouseDown;
        /// <summary>
        /// Set to true before the constructor's try block and back to false in its catch, so it
        /// reads false only after a failed construction.
        /// </summary>
        bool IsInitialized;
        bool IsPanning;
        bool IsPriceScaleAuto;
        bool IsCrossHairVisible;
        bool IsDataLoaded;
        bool IsLayoutPending;
        bool IsResizing;
        /// <summary>
        /// Static, so one value is shared by every chart window rather than held per window.
        /// </summary>
        static bool IsSessionActive;
        public bool flFirstTime;
        public bool NodataAvailable;
        internal bool ShowDaysinIntra;
        private bool IsMoving;
        /// <summary>
        /// FChartPeriod receives the char passed to the constructor. The values '7' and 'I' change
        /// IDayBarSize and FMaxRHSBarTick there; any other char leaves the defaults.
        /// </summary>
        public char FExch;
        public char FChartPeriod;
        /// <summary>
        /// 0 unless the period char is '7', in which case the constructor sets it to 60.
        /// </summary>
        public int IDayBarSize;
        public int FCode;
        public int FExchPos;
        public int FScripPos;
        /// <summary>
        /// Set by the constructor to 1, or to 10 when the period char is 'I' or '7'. For example, a
        /// 'D' chart gets 1.
        /// </summary>
        public ushort FMaxRHSBarTick;
        public int DataBarCnt = 0;
        public int SGCount;
        public int NotesId;
        /// <summary>
        /// Starts as an empty array, not null, so reading its Length before any data loads gives 0
        /// instead of throwing.
        /// </summary>
        internal ChartRecord[] DataArray = new ChartRecord[0];
        public string FName;
        public string FExchType;
        public string PrevColor = Constants.Cln_PrevColor;
        public string ContinuousClickBtn = "";
        public int FirstVisibleRecord = 0;
        public int PeriodDisplayHeight = 16;
        public int IntradayExtraHeader = 16;
        public int CaptionHeight = 16;
        public int FNextRHSBarTick = -1;
        int MaxDataRecords = 1000000;
        int MaxIntradayRecords = 10000;
        uint cumulativeQty = 0;

        public int SGSeparatorHeight = 2;
        public int SGHeadingHeight = 16;
        public int PriceSGSize = 2;

        float[] SmoothedValues;
        float[] PriceLevels;
        float[] VolumeLevels;
        float[] IndicatorValues;
        int[] CandleIndexes;
        int[] GapIndexes;

        public int LastVisibleRecord = 0;
        public int PrevFirstVisible = 0, PrevLastVisible = 0, SmallDate, BigDate;

        public float yMin, yMax;
        public float Y2LimMin, Y2LimMax;
        long[] TimeStamps;
        public float TotalPix, PixPerDiv;
        public float xMin = -1, XSpace;
        public float YposfrDot, PyMin, PyMax;
        PointF ChartOrigin, CrosshairPoint, AnchorPoint;
        float ScaleFactorX, ScaleFactorY, ZoomLevel, PanOffset, BarSpacing, RowHeight, ColumnWidth;
        /// <summary>
        /// A fixed buffer of four points, allocated once with the form.
        /// </summary>
        PointF[] SubgraphPoints = new PointF[4];
        /// <summary>
        /// Sizes the subgraph array in the constructor and bounds the loops there and in
        /// ResetSubGraph. Changing it after construction does not resize the array already built.
        /// </summary>
        internal int SGCnt = 5;
        /// <summary>
        /// Starts at -1, which is outside every valid array index.
        /// </summary>
        internal int CurrToolIndex = -1;
        Point mouseLocation;
        int SelectedStudyIndex, SelectedLineIndex, HoverIndex;
        /// <summary>
        /// Static, so the selected study index is shared by all chart windows.
        /// </summary>
        public static int CurrSelectedStudy;
        List<int> SelectedIndices = new List<int>();
        public string CurrElement;

        internal CommonTypes.EOD.TEODDataReplyRecord[] DailyData;
        internal CommonTypes.EOD.TEODIntraDayReply[] DailyDataIntra;
        CommonTypes.EOD.TEODDataReplyRecord CurrentDailyRecord;
        /// <summary>
        /// Replaced in the constructor by a 150-entry array. Until then it is empty, not null.
        /// </summary>
        internal StudyArr1[] StudyArrRec = new StudyArr1[0];
        /// <summary>
        /// Starts empty, not null, so loops over it do nothing before any corporate actions arrive.
        /// </summary>
        CommonTypes.EOD.TEODCorpActReplyRecord[] CorpActions = new CommonTypes.EOD.TEODCorpActReplyRecord[0];

        int FirstDataIndex, LastDataIndex, DataCount = 0;

        bool IsLoadingData;
        bool IsRedrawNeeded = false;
        /// <summary>
        /// Nullable, so it has three states: null before anything sets it, then true or false.
        /// </summary>
        bool? IsDataReady = null;
        Point MouseDownLocation;
        Point MouseUpLocation;

        string ChartTitleText = Constants.Cln_Vr_Ds052;
        string ChartSubtitleText = Constants.Cln_Vr_Ds053;

        internal static char FScaleType = 'N';

        /// <summary>
        /// Static and shared by all charts. Inside the constructor, the char parameter named
        /// ChartType hides this field.
        /// </summary>
        internal static chartTypes ChartType = chartTypes.LineChart;

        /// <summary>
        /// Static and shared like ChartType. The default is the volume bar.
        /// </summary>
        internal static volumeTypes VolumeType = volumeTypes.BarChart;
        // chartTypes and volumeTypes are declared once, in FrmChartNew.PriceSelectors.cs.

        internal static bool ShowGaps = Settings1.Default.ShowGaps;
        /// <summary>
        /// This flag, ShowGaps above and the Settings1-backed flags below are static initialisers.
        /// They read Settings1.Default once, when the type is first used, and changing the settings
        /// later does not update them unless code assigns them again.
        /// </summary>
        internal static bool DaySep = Settings1.Default.DaySamparition;
        internal static bool ShowStudyParam = Settings1.Default.ShowStudyParam;
        internal static bool ShowHorizontalGridlines = Settings1.Default.ShowHorizontalGridLines;
        internal static bool ShowVerticalGridlines = Settings1.Default.ShowVerticalGridLines;
        internal static bool ShowPivot = Settings1.Default.ShowPivot;
        internal static bool ShowPrevCloseLine = Settings1.Default.ShowPrevCloseLine;
        internal static bool ShowAvgLine = Settings1.Default.ShowAvgLine;
        internal static bool ShowVolumeBars = Settings1.Default.ShowVolumeBars;
        /// <summary>
        /// These three static flags start false for every chart window and are not tied to
        /// Settings1.
        /// </summary>
        internal static bool isDataWindow = false;
        internal static bool PricePoint = false;
        internal static bool floatingDataWindow = false;
        internal static bool ShowStudyDescOnTooltip = Settings1.Default.ShowStudyReferenceOnTooltip;

        internal static bool ShowIndexRateOnIntraCharts = false;
        internal static bool ApplyMarketTimings = false;
        internal static bool AlwaysShowCrossHair;
        internal static bool ShowPrevLowLine = Settings1.Default.ShowPrevLowLine;
        internal static bool ShowPrevHighLine = Settings1.Default.ShowPrevHighLine;
        internal static bool ShowPrevOpenLine = Settings1.Default.ShowPrevOpenLine;
        internal static bool ShowR1 = Settings1.Default.ShowR1;
        internal static bool ShowS1 = Settings1.Default.ShowS1;
        internal static bool ShowR2 = Settings1.Default.ShowR2;
        internal static bool ShowS2 = Settings1.Default.ShowS2;
        internal static bool ShowR3 = Settings1.Default.ShowR3;
        internal static bool ShowS3 = Settings1.Default.ShowS3;
        internal static bool ShowR4 = Settings1.Default.ShowR4;
        internal static bool ShowS4 = Settings1.Default.ShowS4;
        /// <summary>
        /// Static ints that default to 0 and are shared across windows.
        /// </summary>
        internal static int RightSpace;
        internal static int DataWindowWidth;

        /// <summary>
        /// Static but reassigned by every constructor call, so it points to the settings form built
        /// for the most recently constructed chart.
        /// </summary>
        internal static ChartSettings frmchartSettings;
        /// <summary>
        /// Four entries that hold the default, empty Color until something assigns them.
        /// </summary>
        internal static System.Drawing.Color[] PivotColor = new System.Drawing.Color[4];
        internal StudySelection Selection;
        FormStudyList StudyListForm;
        private Strategy_Listing StrategyListing;
        RemoveNotes RemoveNotesForm;
        Statistics StatisticsForm;
        public DoubleBufferPanel panelMainForm;
        internal Subgraph[] subgraph;
        internal Data_listing DataListing;
        UserDefinedValues UserValues;
        /// <summary>
        /// Static, so a note copied in one chart window can be read by another.
        /// </summary>
        internal static NotesText Copiednote;
        TextboxNotesSettings NotesSettings;
        Pen_Brush_Settings PenBrushSettings;
        /// <summary>
        /// True only while the constructor runs LoadChartSettingforAll. If that call throws, the
        /// field stays true when the catch rethrows.
        /// </summary>
        internal bool LoadingStarted = false;
        StudyManager StudyManagerForm;
        FormHotKeys HotKeysForm;
        FormScripSelection ScripSelectionForm;
        ChartToolBox ToolBoxControl;
        SizeF ChartSizeF;
        Size ChartSize;
        internal TStudyDefinitionRecord[] Studies;

        /// <summary>
        /// Holds 150, the same size the constructor uses for Studies and StudyArrRec. The
        /// constructor uses its own literal rather than this field, so changing this value alone
        /// does not resize those arrays.
        /// </summary>
        int MaxStudies = 150;
        /// <summary>
        /// Step multipliers from 1 to 10, in ascending order.
        /// </summary>
        float[] AxisScaleSteps = { 1, 2, 2.5f, 5, 7.5f, 10 };

        internal static System.Drawing.Rectangle RectofWindow;
        public System.Drawing.Rectangle LogScaleRect;
        string ActiveStrategyName;
        /// <summary>
        /// Field initialisers run before the constructor body, so this form and ChartPen are
        /// created before InitializeComponent and outside its try block. A failure here is not
        /// logged or undone by that catch.
        /// </summary>
        FormStrategyManager StrategyManagerForm = new FormStrategyManager();
        internal FormStrategySettings StrategySettings;
        internal FormStrategyDisplay StrategyDisplayFrm;

        Color ColorPrimary;
        Color ColorSecondary;
        Pen ChartPen = new Pen(Color.Silver, 1);

        StrategySignalRecords[] StrategySignals;

        /// <summary>
        /// Static strings shared by all chart windows, each starting empty.
        /// </summary>
        static string CachedTextOne = "";
        static string CachedTextTwo = "";
        static string CachedTextThree = "";
        static string CachedTextFour = "";
        static string CachedTextFive = "";
        static string CachedTextSix = "";
        static string CachedTextSeven = "";
        static string CachedTextEight = "";
        static string CachedTextNine = "";
        static string CachedTextTen = "";
        
        float ScrollDelta;
        bool IsCrosshairLocked = false;
        /// <summary>
        /// The minimum width of 4 and the maximum of 5 sit just one apart.
        /// </summary>
        int MinBarWidth = 4;
        int MaxBarWidth = 5;
        int LeftMargin, TopMargin;
        string[] ExchangeCodes;
        internal bool DeleteMode = false;
        internal FormIDBarSelect IDBarSelect;
        internal BroadCastConverterObj bcObj;
        /// <summary>Whether LoadIntraDay's loader found bars.</summary>
        bool intraDayBarsLoaded;
        /// <summary>Record count of the last loaded daily or intraday file (a date cutoff may lower it).</summary>
        int loadedRecordCount;
        /// <summary>
        /// The stored count of visible bars, kept when the view is reset to the newest bar: every
        /// bar until the zoom keys or buttons set a span (as Space and the full reset do).
        /// </summary>
        int OldBarCount = int.MaxValue;
        /// <summary>Whether a stepped cursor lands on the bar's high (true) or its low.</summary>
        bool snapToHigh;
        /// <summary>Set once the selected line is deleted, so Delete does not remove it twice.</summary>
        bool isLineDeleted;
        /// <summary>The trade guide signal's return in percent, per bar (beside OpenPrices, its stop rate).</summary>
        float[] ReturnPercents;
        /// <summary>
        /// The study dialog reads its numbered texts through its chart: chartForm.f.GetLocalisedStringByID.
        /// </summary>
        internal FrmChartNew f { get { return this; } }
        /// <summary>
        /// Passes the id straight to StringResources.Strings.Get and returns its result, with no
        /// caching or fallback here.
        /// </summary>
        internal string GetLocalisedStringByID(int id) { return StringResources.Strings.Get(id); }
        ExchDataForIQS[] exchangeData;
        string SelectedFileName;
        bool IsHoverActive = false;
        internal static DrawingTools[] ToolsArray;

        /// <summary>
        /// -1 is outside every valid note index, as is the -1 start of posoftext below.
        /// </summary>
        int selectedNoteIndex = -1;
        bool IsSelectingRange = false;
        public int posoftext = -1;

        /// <summary>
        /// Static, so every chart window reads and edits this one notes list.
        /// </summary>
        internal static List<NotesText> NotesListing = new List<NotesText>();
        Bitmap LoaderImage = Properties.Resources.ajax_loader;
        bool IsRubberBanding = false;
        bool IsDrawing = false;
        Point ContextMenuLocation;
        private TnewToolsValues currentTool = TnewToolsValues.None;
        /// <summary>
        /// Static and shared by every chart window, unlike SGLines below, which each window owns.
        /// </summary>
        internal static List<GraphLine> Lines = new List<GraphLine>();
        internal List<GraphLine> SGLines = new List<GraphLine>();
        GraphLine activeLine;
        MoveInfo moveInfo;
        List<int> SelectedStudyIds = new List<int>();
        /// <summary>
        /// Both drag indexes below start at -1, outside every valid index, before any drag begins.
        /// </summary>
        int DraggedSubgraphIndex = -1;
        bool IsDraggingSplitter;
        int DraggedLineIndex = -1, LastDragIndex = -1;
        bool isCalledFromTradeGuide = false;
        /// <summary>
        /// The setter stores the value and, when it is true, disables the period and exchange combo
        /// boxes. Setting false afterwards does not enable them again. Because it touches controls,
        /// it must run after InitializeComponent has created them. The constructor reads
        /// bcObj.CalledFrmTradeGuide directly and does not use this property.
        /// </summary>
        public bool CalledFrmTradeGuide
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return isCalledFromTradeGuide; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                isCalledFromTradeGuide = value;
                if (CalledFrmTradeGuide)
                {
                    PeriodComboBox.Enabled = false;
                    ExchangeComboBox.Enabled = false;
                }
            }
        }
        /// <summary>
        /// Imports the Win32 LoadCursorFromFile function, which returns a cursor handle, or
        /// IntPtr.Zero when the file cannot be loaded.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "LoadCursorFromFile")]
        private static extern IntPtr LoadCursorFromFile(string sCursFileName);

        public StudyDefinition FStudyDefinition;
        bool IsFirstLayout = true;

        internal FormShowStudyData studydata;

        /// <summary>
        /// A fixed array of 12 entries, allocated with the form.
        /// </summary>
        MarketStartEndTime[] MarketTimings = new MarketStartEndTime[12];

        FocusCallback CurrentViewState;
        float[] OpenPrices;
        float[] HighPrices;
        float[] EntryFlags;
        float[] ClosePrices;
        int ZoomStart;
        int ZoomEnd;
        int ZoomStep;

        #endregion

        #region Controls
        private System.ComponentModel.IContainer Components;
        public System.Windows.Forms.Label labelChartType;
        public System.Windows.Forms.Label lbl_No_Data_Informer;
        private System.Windows.Forms.OpenFileDialog ImportFileDialog;
        private System.Windows.Forms.ColorDialog ColorPickerDialog;
        public System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ContextMenuStrip ChartContextMenu;
        private System.Windows.Forms.ToolStripMenuItem ChartMenuItem01;
        private System.Windows.Forms.ToolStripMenuItem ChartMenuItem02;
        private System.Windows.Forms.ToolStripMenuItem ChartMenuItem03;
        private System.Windows.Forms.ToolStripMenuItem ChartMenuItem04;
        private System.Windows.Forms.ToolStripMenuItem ChartMenuItem05;
        private System.Windows.Forms.ToolStripMenuItem ChartMenuItem06;
        private System.Windows.Forms.ToolStripMenuItem ChartMenuItem07;
        private System.Windows.Forms.ToolStripMenuItem ChartMenuItem08;
        private System.Windows.Forms.ToolStripMenuItem ChartMenuItem09;
        private System.Windows.Forms.ToolStripMenuItem ChartMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem ChartMenuItem11;
        private System.Windows.Forms.ToolStripMenuItem ChartMenuItem12;
        private System.Windows.Forms.ToolStripMenuItem ChartMenuItem13;
        private System.Windows.Forms.ToolStripMenuItem ChartMenuItem14;
        private System.Windows.Forms.ToolStripMenuItem ChartMenuItem15;
        private System.Windows.Forms.ToolStripMenuItem ChartMenuItem16;
        private System.Windows.Forms.ToolStripMenuItem ChartMenuItem17;
        private System.Windows.Forms.ToolStripMenuItem ChartMenuItem18;
        private System.Windows.Forms.ToolStripMenuItem ChartMenuItem19;
        private System.Windows.Forms.ToolStripMenuItem ChartMenuItem20;
        private System.Windows.Forms.ToolStripMenuItem ChartMenuItem21;
        private System.Windows.Forms.ToolStripMenuItem ChartMenuItem22;
        private System.Windows.Forms.ToolStripMenuItem ChartMenuItem23;
        private System.Windows.Forms.ToolStripMenuItem ChartMenuItem24;
        private System.Windows.Forms.ToolStripMenuItem ChartMenuItem25;
        private System.Windows.Forms.ToolStripMenuItem ChartMenuItem26;
        private System.Windows.Forms.ToolStripMenuItem ChartMenuItem27;
        private System.Windows.Forms.ToolStripMenuItem ChartMenuItem28;
        private System.Windows.Forms.ToolStripMenuItem ChartMenuItem29;
        private System.Windows.Forms.ToolStripMenuItem ChartMenuItem30;
        private System.Windows.Forms.ToolStripMenuItem ChartMenuItem31;
        private System.Windows.Forms.ToolStripMenuItem ChartMenuItem32;
        private System.Windows.Forms.ToolStripMenuItem ChartMenuItem33;
        private System.Windows.Forms.ToolStripMenuItem ChartMenuItem34;
        private System.Windows.Forms.ToolStripMenuItem ChartMenuItem35;
        private System.Windows.Forms.ToolStripMenuItem ChartMenuItem36;
        private System.Windows.Forms.ToolStripMenuItem ChartMenuItem37;
        private System.Windows.Forms.ToolStripMenuItem ChartMenuItem38;
        private System.Windows.Forms.ToolStripMenuItem ChartMenuItem39;
        private System.Windows.Forms.ToolStripMenuItem ChartMenuItem40;
        private System.Windows.Forms.ToolStripDropDownMenu SubMenuA;
        private System.Windows.Forms.ToolStripMenuItem SubMenuAItem01;
        private System.Windows.Forms.ToolStripMenuItem SubMenuAItem02;
        private System.Windows.Forms.ToolStripMenuItem SubMenuAItem03;
        private System.Windows.Forms.ToolStripMenuItem SubMenuAItem04;
        private System.Windows.Forms.ToolStripMenuItem SubMenuAItem05;
        private System.Windows.Forms.ToolStripMenuItem SubMenuAItem06;
        private System.Windows.Forms.ToolStripMenuItem SubMenuAItem07;
        private System.Windows.Forms.ToolStripMenuItem SubMenuAItem08;
        private System.Windows.Forms.ToolStripMenuItem SubMenuAItem09;
        private System.Windows.Forms.ToolStripMenuItem SubMenuAItem10;
        private System.Windows.Forms.ToolStripDropDownMenu SubMenuB;
        private System.Windows.Forms.ToolStripMenuItem SubMenuBItem01;
        private System.Windows.Forms.ToolStripMenuItem SubMenuBItem02;
        private System.Windows.Forms.ToolStripMenuItem SubMenuBItem03;
        private System.Windows.Forms.ToolStripMenuItem SubMenuBItem04;
        private System.Windows.Forms.ToolStripMenuItem SubMenuBItem05;
        private System.Windows.Forms.ToolStripMenuItem SubMenuBItem06;
        private System.Windows.Forms.ToolStripMenuItem SubMenuBItem07;
        private System.Windows.Forms.ToolStripMenuItem SubMenuBItem08;
        private System.Windows.Forms.ToolStripMenuItem SubMenuBItem09;
        private System.Windows.Forms.ToolStripMenuItem SubMenuBItem10;
        private System.Windows.Forms.ToolStripMenuItem SubMenuBItem11;
        private System.Windows.Forms.ToolStripMenuItem SubMenuBItem12;
        private System.Windows.Forms.ToolStripMenuItem SubMenuBItem13;
        private System.Windows.Forms.ToolStripMenuItem SubMenuBItem14;
        private System.Windows.Forms.ToolStripMenuItem SubMenuBItem15;
        private System.Windows.Forms.ToolStripMenuItem SubMenuBItem16;
        private System.Windows.Forms.ToolStripMenuItem SubMenuBItem17;
        private System.Windows.Forms.ToolStripMenuItem SubMenuBItem18;
        private System.Windows.Forms.ToolStripMenuItem SubMenuBItem19;
        private System.Windows.Forms.ContextMenuStrip StudyContextMenu;
        private System.Windows.Forms.ToolStripMenuItem StudyMenuItem01;
        private System.Windows.Forms.ToolStripMenuItem StudyMenuItem02;
        private System.Windows.Forms.ToolStripMenuItem StudyMenuItem03;
        private System.Windows.Forms.ToolStripMenuItem StudyMenuItem04;
        private System.Windows.Forms.ToolStripMenuItem StudyMenuItem05;
        private System.Windows.Forms.ToolStripMenuItem StudyMenuItem06;
        private System.Windows.Forms.ToolStripMenuItem StudyMenuItem07;
        private System.Windows.Forms.Panel ToolPanel;
        private System.Windows.Forms.DataGridView DataGridTable;
        private System.Windows.Forms.ToolStripMenuItem DataGridMenuItem;
        private System.Windows.Forms.Button ToolButton01;
        private System.Windows.Forms.Button ToolButton02;
        private System.Windows.Forms.Button ToolButton03;
        private System.Windows.Forms.Button ToolButton04;
        private System.Windows.Forms.Button ToolButton05;
        private System.Windows.Forms.Button ToolButton06;
        private System.Windows.Forms.Button ToolButton07;
        private System.Windows.Forms.Panel ZoomPanel;
        /// <summary>
        /// The constructor moves this control from wherever InitializeComponent placed it onto
        /// panelMainForm.
        /// </summary>
        private System.Windows.Forms.NumericUpDown ZoomNumericUpDown;
        private System.Windows.Forms.Timer RefreshTimer;
        private System.Windows.Forms.ToolStripDropDownMenu TrendMenu;
        private System.Windows.Forms.ToolStripMenuItem TrendMenuItem01;
        private System.Windows.Forms.ToolStripMenuItem TrendMenuItem02;
        private System.Windows.Forms.ToolStripMenuItem TrendMenuItem03;
        private System.Windows.Forms.ToolStripMenuItem TrendMenuItem04;
        private System.Windows.Forms.ToolStripMenuItem TrendMenuItem05;
        private System.Windows.Forms.ToolStripMenuItem TrendMenuItem06;
        private System.Windows.Forms.ToolStripMenuItem TrendMenuItem07;
        private System.Windows.Forms.ToolStripMenuItem TrendMenuItem08;
        private System.Windows.Forms.ToolStripMenuItem TrendMenuItem09;
        private System.Windows.Forms.ToolStripMenuItem TrendMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem TrendMenuItem11;
        private System.Windows.Forms.ToolStripMenuItem TrendMenuItem12;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridNameColumn;
        private System.Windows.Forms.DataGridViewButtonColumn GridButtonColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridValueColumn;
        private System.Windows.Forms.Panel LeftPanel;
        private System.Windows.Forms.FlowLayoutPanel DrawingToolsFlowPanel;
        public System.Windows.Forms.Button btn_Trendline;
        public System.Windows.Forms.Button btn_NormalLine;
        public System.Windows.Forms.Button btn_Support_Resistance;
        public System.Windows.Forms.Button btn_PriceExtension;
        public System.Windows.Forms.Button btn_PriceRetracement;
        public System.Windows.Forms.Button btn_FibonacciTimeCycle;
        public System.Windows.Forms.Button btn_AndrewPitchfork;
        public System.Windows.Forms.Button btn_Channel;
        public System.Windows.Forms.Button btn_GannFan;
        public System.Windows.Forms.Button btn_SpeedLines;
        public System.Windows.Forms.Button btn_DiffLines;
        public System.Windows.Forms.Button btn_FairBand;
        public System.Windows.Forms.Button btn_ArrowLine;
        public System.Windows.Forms.Button btn_Vertical_line;
        public System.Windows.Forms.Button btn_Circle;
        public System.Windows.Forms.Button btn_Rectangle;
        public System.Windows.Forms.Button btn_Support_Band;
        public System.Windows.Forms.Button btn_Resistance_Band;
        public System.Windows.Forms.Button btn_RiskRewLong;
        public System.Windows.Forms.Button btn_RiskRewShort;
        private System.Windows.Forms.Panel DrawingPanel;
        private System.Windows.Forms.ComboBox ExchangeComboBox;
        private System.Windows.Forms.Label ScripLabel;
        private System.Windows.Forms.ComboBox PeriodComboBox;
        private System.Windows.Forms.Label PeriodLabel;
        private System.Windows.Forms.ContextMenuStrip DrawingContextMenu;
        private System.Windows.Forms.ToolStripMenuItem DrawingMenuItem01;
        private System.Windows.Forms.ToolStripMenuItem DrawingMenuItem02;
        private System.Windows.Forms.DataGridViewTextBoxColumn NoteTextColumn;
        private System.Windows.Forms.DataGridViewButtonColumn NoteButtonColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn NoteDateColumn;
        private System.Windows.Forms.Timer TooltipRefreshTimer;
        private System.Windows.Forms.ToolTip HoverToolTip;
        private System.Windows.Forms.ToolStripMenuItem TradeGuideMenuItem;
        public System.Windows.Forms.Button btnBuy;
        public System.Windows.Forms.Button btnSell;
        #endregion

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FrmChartNew(char ChartType, BroadCastConverterObj bc)
        {
            // Set before the try block; the catch resets it to false if construction throws
            // part-way.
            IsInitialized = true;
            try
            {
                InitializeComponent();
                // Both settings helpers receive this window. The notes settings form is also owned
                // by it, so it stays above the chart and closes with it.
                NotesSettings = new TextboxNotesSettings(this);
                PenBrushSettings = new Pen_Brush_Settings(this);
                NotesSettings.Owner = this;
                // Runs AssignChartInstance each time the window gains focus.
                this.GotFocus += new EventHandler(AssignChartInstance);
                bcObj = bc;
                // exchangeData, StrategySettings and StrategyDisplayFrm are references taken from
                // bcObj, not copies made for this window.
                exchangeData = bcObj.ExchData;
                StrategySettings = bcObj.StrategySettings;
                StrategyDisplayFrm = bcObj.StrategyDisplay;
                // From here on this window receives broadcast ticks. The catch removes the same
                // handler, using a new delegate that compares equal because it has the same target
                // and method, so a window that failed to build does not keep getting ticks.
                this.bcObj.BMDataOut += new BMDataOutDelegate(OnBroadcastTick);
                this.FChartPeriod = ChartType;
                this.IDayBarSize = 0;
                // Only period '7' sets a bar size. Every other period keeps the 0 assigned just
                // above.
                if (this.FChartPeriod == '7')
                    this.IDayBarSize = 60;
                panelMainForm = new DoubleBufferPanel();
                // The chart fills the window beside LeftPanel; the line price editor sits on it,
                // as ShowToolValueEditor places it at the clicked point of the chart.
                panelMainForm.Dock = DockStyle.Fill;
                // A control has one parent, so adding the zoom box here takes it off its earlier
                // parent.
                panelMainForm.Controls.Add(ZoomNumericUpDown);
                this.Controls.Add(panelMainForm);
                // Adding the Fill panel before LeftPanel leaves LeftPanel lower in the z-order.
                // WinForms lays out docked controls from the bottom of the z-order up, so a docked
                // LeftPanel takes its edge first and the Fill panel gets the rest. Swapping these
                // two lines would let the chart extend under LeftPanel.
                this.Controls.Add(LeftPanel);
                panelMainForm.Paint += new PaintEventHandler(OnPanelPaint);
                // The array is created empty here and its SGCnt slots are filled by the loop
                // below. The lines in between do not index it.
                this.subgraph = new Subgraph[SGCnt];
                // Both this array and Studies below are sized at 150, which matches MaxStudies
                // only by value.
                StudyArrRec = new StudyArr1[150];
                this.Selection = new StudySelection(this);
                this.StudyListForm = new FormStudyList(this);
                this.RemoveNotesForm = new RemoveNotes(this);
                this.DataListing = new Data_listing(this, Selection);
                this.Studies = new TStudyDefinitionRecord[150];
                this.UserValues = new UserDefinedValues();
                this.StrategyListing = new Strategy_Listing();
                this.StatisticsForm = new Statistics(this);
                // The static frmchartSettings is overwritten here, so any earlier window sharing
                // it now sees this window's settings form.
                frmchartSettings = new ChartSettings(this, bc);
                frmchartSettings.Owner = this;
                // ToolBoxControl is the object held by bcObj, not a new one, so setting its Owner
                // below changes that object itself.
                this.ToolBoxControl = bcObj.ChartTools;
                // The cast throws if MdiParent is not a Form. The catch below then logs it and
                // rethrows, and the constructor stops here.
                ToolBoxControl.Owner = (Form)bcObj.MdiParent;
                for (int i = 0; i < SGCnt; i++)
                {
                    subgraph[i] = new Subgraph();
                }

                this.FMaxRHSBarTick = 1;
                // Example: period 'I' or '7' gives 10, while any other period keeps the 1 set just
                // above.
                if ((this.FChartPeriod == 'I') || (this.FChartPeriod == '7'))
                {
                    this.FMaxRHSBarTick = 10;
                }

                // The wheel handler is attached to the form, while button and move events are
                // attached to the chart panel.
                this.MouseWheel += new MouseEventHandler(OnChartMouseWheel);

                panelMainForm.MouseDown += new MouseEventHandler(HandleChartMouseDown);
                panelMainForm.MouseMove += new MouseEventHandler(OnChartMouseMove);
                panelMainForm.MouseUp += new MouseEventHandler(OnChartMouseUp);
                // A double-click goes to HandleChartMouseUp, while an ordinary release goes to
                // OnChartMouseUp.
                panelMainForm.MouseDoubleClick += new MouseEventHandler(HandleChartMouseUp);

                // Slots 0 and 1 start visible with fixed CName values. ResetSubGraph sets the same
                // pair, so the two places must change together.
                this.Studies[0].isVisible = true;
                this.Studies[1].isVisible = true;

                this.Studies[0].CName = 80;
                this.Studies[1].CName = 76;

                flFirstTime = true;
                StudyManagerForm = new StudyManager(this);
                StudyManagerForm.Owner = (Form)bcObj.MdiParent;
                IDBarSelect = new FormIDBarSelect(this, bcObj);
                IDBarSelect.Owner = (Form)bcObj.MdiParent;
                HotKeysForm = new FormHotKeys(this);
                // LoadingStarted brackets the settings load, so code that checks it can tell a
                // load in progress from a user change.
                this.LoadingStarted = true;
                LoadChartSettingforAll();
                this.LoadingStarted = false;

                ScripSelectionForm = new FormScripSelection(bcObj);
                ScripSelectionForm.Owner = (Form)bcObj.MdiParent;
                DataGridTable.BackgroundColor = Constants.Bckgrnd;
                DataGridTable.ForeColor = Constants.Frgrnd;
                DataGridTable.DefaultCellStyle.BackColor = Constants.Bckgrnd;
                DataGridTable.DefaultCellStyle.ForeColor = Constants.Frgrnd;
                DataGridTable.ColumnHeadersDefaultCellStyle.BackColor = Constants.Bckgrnd;
                DataGridTable.ColumnHeadersDefaultCellStyle.ForeColor = Constants.Frgrnd;
                DataGridTable.DefaultCellStyle.SelectionBackColor = Constants.Bckgrnd;
                DataGridTable.DefaultCellStyle.SelectionForeColor = Constants.Frgrnd;
                LeftPanel.ForeColor = Constants.Frgrnd;
                // Constants.ScaleColor is static, so this assignment changes the scale colour for
                // every reader of Constants, not just this window.
                Constants.ScaleColor = Constants.Frgrnd;
                PeriodLabel.ForeColor = Color.Gray;
                ScripLabel.ForeColor = Color.Gray;

                labelChartType.BackColor = Constants.Bckgrnd;
                labelChartType.ForeColor = Constants.Frgrnd;

                ZoomPanel.BackColor = Constants.Bckgrnd;
                ZoomPanel.ForeColor = Constants.Frgrnd;

                ChartContextMenu.BackColor = Constants.MODULE_BACK_COLOR;
                ChartContextMenu.ForeColor = Constants.MODULE_FORE_COLOR;
                ChartContextMenu.Font = Constants.FONT_TYPE;

                SubMenuA.BackColor = Constants.MODULE_BACK_COLOR;
                SubMenuA.ForeColor = Constants.MODULE_FORE_COLOR;
                SubMenuA.Font = Constants.FONT_TYPE;

                TrendMenu.BackColor = Constants.MODULE_BACK_COLOR;
                TrendMenu.ForeColor = Constants.MODULE_FORE_COLOR;
                TrendMenu.Font = Constants.FONT_TYPE;

                SubMenuB.BackColor = Constants.MODULE_BACK_COLOR;
                SubMenuB.ForeColor = Constants.MODULE_FORE_COLOR;
                SubMenuB.Font = Constants.FONT_TYPE;

                // Unlike the other menus, the drawing menu gets colours here but no font.
                DrawingContextMenu.BackColor = Constants.MODULE_BACK_COLOR;
                DrawingContextMenu.ForeColor = Constants.MODULE_FORE_COLOR;

                StudyContextMenu.BackColor = Constants.MODULE_BACK_COLOR;
                StudyContextMenu.ForeColor = Constants.MODULE_FORE_COLOR;
                StudyContextMenu.Font = Constants.FONT_TYPE;

                ZoomNumericUpDown.BackColor = Constants.MODULE_BACK_2_COLOR;
                ZoomNumericUpDown.ForeColor = Constants.SELECTED_ITEM_COLOR;

                // Right-clicking anywhere on the chart panel opens ChartContextMenu.
                panelMainForm.ContextMenuStrip = ChartContextMenu;

                FStudyDefinition = new StudyDefinition();
                
                studydata = new FormShowStudyData(this);
                // Visibility follows the flag on bcObj at construction time, not this window's
                // CalledFrmTradeGuide property.
                if (bcObj.CalledFrmTradeGuide)
                    TradeGuideMenuItem.Visible = false;
                else
                    TradeGuideMenuItem.Visible = true;
                ClearPanel();
                // Select(true, false) is a directed selection that moves backward. Clearing
                // ActiveControl afterwards leaves no child control, such as a combo box, holding
                // focus.
                this.Select(true, false);
                ActiveControl = null;
            }
            catch (Exception ex)
            {
                // Logs the error, marks the window as not initialised and unsubscribes from ticks.
                // The bare throw then rethrows with the original stack trace.
                ex.Log();
                IsInitialized = false;
                // bcObj is still null if the failure came before it was assigned, for example
                // inside InitializeComponent, or when a null bc made the ExchData read throw.
                if (bcObj != null)
                    bcObj.BMDataOut -= new BMDataOutDelegate(OnBroadcastTick);
                throw;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ResetSubGraph()
        {
            for (int i = 2; i < SGCnt; i++)
            {
                subgraph[i] = new Subgraph();
            }
            this.Studies[0].isVisible = true;
            this.Studies[1].isVisible = true;
            this.Studies[0].CName = 80;
            this.Studies[1].CName = 76;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override string GetPersistString()
        {
            return this.GetType().ToString() + '/' + this.Text;
        }
    }
}
