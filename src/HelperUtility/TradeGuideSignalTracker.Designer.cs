// Designer code of the trade-guide signal tracker. No designer file came with the form: this one
// declares and creates the controls that its code uses, lays out the five signal panels, the stock
// selection page and the tool bar, and wires the handlers that the form defines and nothing else
// wires. Menu items, panel headers and a few buttons that the code names nowhere exist only to
// carry the handlers written for them.
namespace HelperUtility
{
    public partial class TradeGuideSignalTracker
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Timer refreshTimer;
        private GridContextMenu gridContextMenu;
        private System.Windows.Forms.ToolStripMenuItem colorChartMenuItem;
        private System.Windows.Forms.ToolStripMenuItem normalChartMenuItem;
        private System.Windows.Forms.ToolStripMenuItem corporateActionMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stockNewsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newsImpactMenuItem;
        private System.Windows.Forms.ToolStripMenuItem customizeColumnsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuUndo;
        private System.Windows.Forms.ToolStripMenuItem orderMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem orderMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem orderMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem orderMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem orderMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem marketWatchMenuItem;
        private System.Windows.Forms.ToolStripMenuItem columnLayoutMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resetColumnsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearColumnsMenuItem;
        private System.Windows.Forms.Panel topPanel;
        private System.Windows.Forms.TextBox searchBox;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnCheck;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Label infoLabel;
        private System.Windows.Forms.PictureBox iconBox;
        private System.Windows.Forms.PictureBox badgeBox;
        private System.Windows.Forms.PictureBox legendBox;
        private System.Windows.Forms.PictureBox guideBox;
        private System.Windows.Forms.Label hintLabel;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.Panel helplinePanel;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Panel hostPanel;
        private System.Windows.Forms.Panel navPanel;
        private HelperUtility.ProgressRing progressRing;
        private System.Windows.Forms.TabControl mainTabs;
        private System.Windows.Forms.TabPage signalsPage;
        private System.Windows.Forms.TabPage selectionPage;
        private System.Windows.Forms.TabPage contractsPage;
        private System.Windows.Forms.TabPage webPage;
        private System.Windows.Forms.TabPage helpPage;
        private System.Windows.Forms.Panel leftPanel;
        private System.Windows.Forms.Panel rightPanel;
        private DevExpress.XtraGrid.GridControl historyGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView historyView;
        private System.Windows.Forms.Panel chartHost;
        private System.Windows.Forms.Panel chartHostHeader;
        private DevExpress.XtraGrid.GridControl dataGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView allSignalsView;
        private System.Windows.Forms.Label chartHostTitle;
        private System.Windows.Forms.Label detailLabel;
        private System.Windows.Forms.Label valueLabel;
        private System.Windows.Forms.Label unitLabel;
        private System.Windows.Forms.Button btnMiddle;
        private System.Windows.Forms.Button chartHostHide;
        private System.Windows.Forms.Button btnDetail;
        private System.Windows.Forms.Splitter chartControls;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.Panel bottomPanelHeader;
        private DevExpress.XtraGrid.GridControl positionGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView gridSecond;
        private System.Windows.Forms.Label bottomPanelTitle;
        private System.Windows.Forms.Label versionLabel;
        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.Label errorLabel;
        private System.Windows.Forms.Button btnQuit;
        private System.Windows.Forms.Button bottomPanelHide;
        private System.Windows.Forms.Button btnLogin;
        private System.Windows.Forms.Splitter sideSplitter;
        private System.Windows.Forms.Panel panelTwo;
        private System.Windows.Forms.Panel panelTwoHeader;
        private DevExpress.XtraGrid.GridControl orderGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView thirdSignalsView;
        private System.Windows.Forms.Label panelTwoTitle;
        private System.Windows.Forms.Label countdownLabel;
        private System.Windows.Forms.Label lblSuccessRateStopLossHit;
        private System.Windows.Forms.Label noticeLabel;
        private System.Windows.Forms.Button btnResume;
        private System.Windows.Forms.Button panelTwoHide;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Splitter panelTwoControls;
        private System.Windows.Forms.Panel fourthPanel;
        private System.Windows.Forms.Panel fourthPanelHeader;
        private DevExpress.XtraGrid.GridControl alertGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView alertView;
        private System.Windows.Forms.Label fourthPanelTitle;
        private System.Windows.Forms.Label rangeLabel;
        private System.Windows.Forms.Label subtitleLabel;
        private System.Windows.Forms.Label dateHintLabel;
        private System.Windows.Forms.Button btnSkip;
        private System.Windows.Forms.Button fourthPanelHide;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Splitter headerBar;
        private System.Windows.Forms.Panel alertPanel;
        private System.Windows.Forms.Panel alertPanelHeader;
        private DevExpress.XtraGrid.GridControl tradeGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView fifthSignalsView;
        private System.Windows.Forms.Label alertPanelTitle;
        private System.Windows.Forms.Label totalLabel;
        private System.Windows.Forms.Label subLabel;
        private System.Windows.Forms.Label statsLabel;
        private System.Windows.Forms.Button btnGroup;
        private System.Windows.Forms.Button alertPanelHide;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.Panel buttonPanel;
        private System.Windows.Forms.ComboBox periodCombo;
        private System.Windows.Forms.ComboBox scripCombo;
        private System.Windows.Forms.TextBox searchBox2;
        private System.Windows.Forms.TextBox clientCodeTextBox;
        private System.Windows.Forms.CheckBox showHiddenCheck;
        private System.Windows.Forms.CheckBox autoSaveCheck;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.Button editAllButton;
        private System.Windows.Forms.Button percentButton;
        private System.Windows.Forms.LinkLabel disclaimerLink;
        private System.Windows.Forms.Panel optionsPanel;
        private System.Windows.Forms.NumericUpDown intervalUpDown;
        private System.Windows.Forms.Button applyPercentButton;
        private System.Windows.Forms.Panel contentPanel;
        private System.Windows.Forms.Button applyEditButton;
        private System.Windows.Forms.DataGridView detailGrid;
        private System.Windows.Forms.SplitContainer selectionSplit;
        private System.Windows.Forms.DataGridView signalGrid;
        private System.Windows.Forms.DataGridView rowGrid;
        private System.Windows.Forms.DataGridView logGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn signalTraderIdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn signalSymbolColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn signalSectorColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn signalExchColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn signalSegmentColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn signalOrderWindowColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn signalCashTypeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn signalCashAmtColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn signalExpiryColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn signalFutureLotsColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn signalExitMethodColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn signalExitMethodValueColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn signalSlippageColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn signalCustSLPcntColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn statusColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn signalScripCodeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn signalTargetStringColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn signalSignalColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn signalTimeMicroColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn signalTimePngntColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn signalTimeSbColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn signalTimeSbManualColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn typeColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn marketColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn exchangeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn detailCashAmtColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn orderTypeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn detailLotsColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn detailActionColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn modeColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn strategyColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn detailPriceColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn detailRiskRewardColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn detailExpiryTimeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn detailTimeMicroColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn detailTimePngntColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn detailTimeSbColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn detailTimeSbManualColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn rowClientColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn rowStrategyColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn rowCashColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn rowCashFutureColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn rowIndicesColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn rowCurrencyColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn rowCommodityColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn rowSLColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn logNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn logExpiryColumn;

        // The third signal view is read under several names.
        private DevExpress.XtraGrid.Views.Grid.GridView gvPortfolio { get { return thirdSignalsView; } }
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewLongTrend { get { return thirdSignalsView; } }
        private DevExpress.XtraGrid.Views.Grid.GridView strategyWiseView { get { return thirdSignalsView; } }
        private DevExpress.XtraGrid.Views.Grid.GridView dgvExSignals { get { return thirdSignalsView; } }

        // The columns of the five signal views that the code looks up by numbered texts. The ones
        // the code ties to a row property: the exchange and code of its signal tables (char, int),
        // the strategy type its master sheet keeps (byte), the editable button column (the
        // "DisplayAction" cells get the buttons) and the column captioned as the condition
        // tracker's name column.
        private static readonly System.Collections.Generic.Dictionary<int, string> SignalColumnProperties = new System.Collections.Generic.Dictionary<int, string>
        {
            { 40598, "Exch" }, { 40610, "ScripCode" }, { 62728, "ProductType" }, { 104366, "DisplayAction" }, { 41500, "ScripName" }
        };

        // The properties a signal view shows from the start (the others are in its column chooser):
        // the action button, the scrip, the signal's prices, its profit, status and entry time.
        private static readonly string[] SignalColumnsShown = { "DisplayAction", "ScripName", "EntryPrice", "StopLoss", "CMP", "Target", "ProfitPer", "Status", "SignalEntryTimeNew" };

        /// <summary>
        /// The signal grids' row menu. Its commands find their grid through SourceControl, which
        /// Mono's ContextMenuStrip keeps only when it opens the menu itself: a menu shown for a
        /// control keeps that control here too.
        /// </summary>
        private sealed class GridContextMenu : System.Windows.Forms.ContextMenuStrip
        {
            public GridContextMenu(System.ComponentModel.IContainer container) : base(container)
            {
            }

            public new void Show(System.Windows.Forms.Control control, System.Drawing.Point position)
            {
                System.Reflection.MethodInfo setSource = typeof(System.Windows.Forms.ContextMenuStrip).GetMethod("SetSourceControl", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                if (setSource != null)
                    setSource.Invoke(this, new object[] { control });
                base.Show(control, position);
            }
        }

        private static readonly int[] SignalColumnIds =
        {
            40598, 40610, 40632, 40648, 40712, 40738, 40906, 40920, 40936, 40952, 40974, 40992, 41012, 41500,
            59672, 59696, 59712, 59732, 59742, 59760, 59778, 59794, 59816, 59846, 59868, 59892, 59924, 59950,
            59984, 60004, 60024, 62728, 99250, 99450, 104288, 104328, 104366, 160348, 160368, 160428, 160454, 160512,
            160530, 160560, 160590, 160618, 160644, 160666, 160744, 160768, 160794, 160818, 160844, 160870, 160898, 160924
        };

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.gridContextMenu = new GridContextMenu(this.components);
            this.colorChartMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.normalChartMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.corporateActionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stockNewsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newsImpactMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.customizeColumnsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.orderMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.orderMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.orderMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.orderMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.orderMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.marketWatchMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.columnLayoutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetColumnsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearColumnsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.topPanel = new System.Windows.Forms.Panel();
            this.searchBox = new System.Windows.Forms.TextBox();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnCheck = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.infoLabel = new System.Windows.Forms.Label();
            this.iconBox = new System.Windows.Forms.PictureBox();
            this.badgeBox = new System.Windows.Forms.PictureBox();
            this.legendBox = new System.Windows.Forms.PictureBox();
            this.guideBox = new System.Windows.Forms.PictureBox();
            this.hintLabel = new System.Windows.Forms.Label();
            this.statusLabel = new System.Windows.Forms.Label();
            this.helplinePanel = new System.Windows.Forms.Panel();
            this.titleLabel = new System.Windows.Forms.Label();
            this.hostPanel = new System.Windows.Forms.Panel();
            this.navPanel = new System.Windows.Forms.Panel();
            this.progressRing = new HelperUtility.ProgressRing();
            this.mainTabs = new System.Windows.Forms.TabControl();
            this.signalsPage = new System.Windows.Forms.TabPage();
            this.selectionPage = new System.Windows.Forms.TabPage();
            this.contractsPage = new System.Windows.Forms.TabPage();
            this.webPage = new System.Windows.Forms.TabPage();
            this.helpPage = new System.Windows.Forms.TabPage();
            this.leftPanel = new System.Windows.Forms.Panel();
            this.rightPanel = new System.Windows.Forms.Panel();
            this.historyGrid = new DevExpress.XtraGrid.GridControl();
            this.historyView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.chartHost = new System.Windows.Forms.Panel();
            this.chartHostHeader = new System.Windows.Forms.Panel();
            this.dataGrid = new DevExpress.XtraGrid.GridControl();
            this.allSignalsView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.chartHostTitle = new System.Windows.Forms.Label();
            this.detailLabel = new System.Windows.Forms.Label();
            this.valueLabel = new System.Windows.Forms.Label();
            this.unitLabel = new System.Windows.Forms.Label();
            this.btnMiddle = new System.Windows.Forms.Button();
            this.chartHostHide = new System.Windows.Forms.Button();
            this.btnDetail = new System.Windows.Forms.Button();
            this.chartControls = new System.Windows.Forms.Splitter();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.bottomPanelHeader = new System.Windows.Forms.Panel();
            this.positionGrid = new DevExpress.XtraGrid.GridControl();
            this.gridSecond = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.bottomPanelTitle = new System.Windows.Forms.Label();
            this.versionLabel = new System.Windows.Forms.Label();
            this.messageLabel = new System.Windows.Forms.Label();
            this.errorLabel = new System.Windows.Forms.Label();
            this.btnQuit = new System.Windows.Forms.Button();
            this.bottomPanelHide = new System.Windows.Forms.Button();
            this.btnLogin = new System.Windows.Forms.Button();
            this.sideSplitter = new System.Windows.Forms.Splitter();
            this.panelTwo = new System.Windows.Forms.Panel();
            this.panelTwoHeader = new System.Windows.Forms.Panel();
            this.orderGrid = new DevExpress.XtraGrid.GridControl();
            this.thirdSignalsView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panelTwoTitle = new System.Windows.Forms.Label();
            this.countdownLabel = new System.Windows.Forms.Label();
            this.lblSuccessRateStopLossHit = new System.Windows.Forms.Label();
            this.noticeLabel = new System.Windows.Forms.Label();
            this.btnResume = new System.Windows.Forms.Button();
            this.panelTwoHide = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.panelTwoControls = new System.Windows.Forms.Splitter();
            this.fourthPanel = new System.Windows.Forms.Panel();
            this.fourthPanelHeader = new System.Windows.Forms.Panel();
            this.alertGrid = new DevExpress.XtraGrid.GridControl();
            this.alertView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.fourthPanelTitle = new System.Windows.Forms.Label();
            this.rangeLabel = new System.Windows.Forms.Label();
            this.subtitleLabel = new System.Windows.Forms.Label();
            this.dateHintLabel = new System.Windows.Forms.Label();
            this.btnSkip = new System.Windows.Forms.Button();
            this.fourthPanelHide = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.headerBar = new System.Windows.Forms.Splitter();
            this.alertPanel = new System.Windows.Forms.Panel();
            this.alertPanelHeader = new System.Windows.Forms.Panel();
            this.tradeGrid = new DevExpress.XtraGrid.GridControl();
            this.fifthSignalsView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.alertPanelTitle = new System.Windows.Forms.Label();
            this.totalLabel = new System.Windows.Forms.Label();
            this.subLabel = new System.Windows.Forms.Label();
            this.statsLabel = new System.Windows.Forms.Label();
            this.btnGroup = new System.Windows.Forms.Button();
            this.alertPanelHide = new System.Windows.Forms.Button();
            this.btnFilter = new System.Windows.Forms.Button();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.periodCombo = new System.Windows.Forms.ComboBox();
            this.scripCombo = new System.Windows.Forms.ComboBox();
            this.searchBox2 = new System.Windows.Forms.TextBox();
            this.clientCodeTextBox = new System.Windows.Forms.TextBox();
            this.showHiddenCheck = new System.Windows.Forms.CheckBox();
            this.autoSaveCheck = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnLoad = new System.Windows.Forms.Button();
            this.editAllButton = new System.Windows.Forms.Button();
            this.percentButton = new System.Windows.Forms.Button();
            this.disclaimerLink = new System.Windows.Forms.LinkLabel();
            this.optionsPanel = new System.Windows.Forms.Panel();
            this.intervalUpDown = new System.Windows.Forms.NumericUpDown();
            this.applyPercentButton = new System.Windows.Forms.Button();
            this.contentPanel = new System.Windows.Forms.Panel();
            this.applyEditButton = new System.Windows.Forms.Button();
            this.detailGrid = new System.Windows.Forms.DataGridView();
            this.selectionSplit = new System.Windows.Forms.SplitContainer();
            this.signalGrid = new System.Windows.Forms.DataGridView();
            this.rowGrid = new System.Windows.Forms.DataGridView();
            this.logGrid = new System.Windows.Forms.DataGridView();
            this.signalTraderIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.signalSymbolColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.signalSectorColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.signalExchColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.signalSegmentColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.signalOrderWindowColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.signalCashTypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.signalCashAmtColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.signalExpiryColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.signalFutureLotsColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.signalExitMethodColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.signalExitMethodValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.signalSlippageColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.signalCustSLPcntColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.signalScripCodeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.signalTargetStringColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.signalSignalColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.signalTimeMicroColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.signalTimePngntColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.signalTimeSbColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.signalTimeSbManualColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.typeColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.marketColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.exchangeColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.detailCashAmtColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.orderTypeColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.detailLotsColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.detailActionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.modeColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.strategyColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.detailPriceColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.detailRiskRewardColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.detailExpiryTimeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.detailTimeMicroColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.detailTimePngntColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.detailTimeSbColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.detailTimeSbManualColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rowClientColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rowStrategyColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rowCashColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rowCashFutureColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rowIndicesColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rowCurrencyColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rowCommodityColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rowSLColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.logNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.logExpiryColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridContextMenu.SuspendLayout();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iconBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.badgeBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.legendBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.guideBox)).BeginInit();
            this.helplinePanel.SuspendLayout();
            this.hostPanel.SuspendLayout();
            this.navPanel.SuspendLayout();
            this.mainTabs.SuspendLayout();
            this.signalsPage.SuspendLayout();
            this.selectionPage.SuspendLayout();
            this.contractsPage.SuspendLayout();
            this.webPage.SuspendLayout();
            this.helpPage.SuspendLayout();
            this.leftPanel.SuspendLayout();
            this.rightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.historyGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.historyView)).BeginInit();
            this.chartHost.SuspendLayout();
            this.chartHostHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.allSignalsView)).BeginInit();
            this.bottomPanel.SuspendLayout();
            this.bottomPanelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.positionGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSecond)).BeginInit();
            this.panelTwo.SuspendLayout();
            this.panelTwoHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.orderGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thirdSignalsView)).BeginInit();
            this.fourthPanel.SuspendLayout();
            this.fourthPanelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alertGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alertView)).BeginInit();
            this.alertPanel.SuspendLayout();
            this.alertPanelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tradeGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fifthSignalsView)).BeginInit();
            this.buttonPanel.SuspendLayout();
            this.optionsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.intervalUpDown)).BeginInit();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.detailGrid)).BeginInit();
            this.selectionSplit.Panel1.SuspendLayout();
            this.selectionSplit.Panel2.SuspendLayout();
            this.selectionSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.selectionSplit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.signalGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rowGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // toolTip
            // 
            // 
            // refreshTimer
            // 
            this.refreshTimer.Interval = 100;
            this.refreshTimer.Tick += new System.EventHandler(this.OnBlinkTimerTick);
            // 
            // gridContextMenu
            // 
            this.gridContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.colorChartMenuItem,
            this.normalChartMenuItem,
            this.corporateActionMenuItem,
            this.stockNewsMenuItem,
            this.newsImpactMenuItem,
            this.customizeColumnsMenuItem,
            this.menuUndo,
            this.marketWatchMenuItem,
            this.columnLayoutMenuItem});
            this.gridContextMenu.Name = "gridContextMenu";
            this.gridContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.OnGridMenuOpening);
            this.gridContextMenu.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.OnGridMenuClosing);
            // 
            // colorChartMenuItem
            // 
            this.colorChartMenuItem.Text = "Colour chart";
            this.colorChartMenuItem.Name = "colorChartMenuItem";
            this.colorChartMenuItem.Click += new System.EventHandler(this.ShowColorFullChart);
            this.colorChartMenuItem.MouseEnter += new System.EventHandler(this.HighlightSelectedMenuItem);
            this.colorChartMenuItem.MouseLeave += new System.EventHandler(this.ApplyModuleMenuColor);
            // 
            // normalChartMenuItem
            // 
            this.normalChartMenuItem.Text = "Chart";
            this.normalChartMenuItem.Name = "normalChartMenuItem";
            this.normalChartMenuItem.Click += new System.EventHandler(this.ShowNormalChart);
            this.normalChartMenuItem.MouseEnter += new System.EventHandler(this.HighlightSelectedMenuEntry);
            this.normalChartMenuItem.MouseLeave += new System.EventHandler(this.ApplyModuleMenuEntryColor);
            // 
            // corporateActionMenuItem
            // 
            this.corporateActionMenuItem.Text = "Corporate actions";
            this.corporateActionMenuItem.Name = "corporateActionMenuItem";
            this.corporateActionMenuItem.Click += new System.EventHandler(this.ShowCorporateActions);
            this.corporateActionMenuItem.MouseEnter += new System.EventHandler(this.HighlightActiveMenuItem);
            this.corporateActionMenuItem.MouseLeave += new System.EventHandler(this.ApplyModuleMenuItemColor);
            // 
            // stockNewsMenuItem
            // 
            this.stockNewsMenuItem.Text = "News";
            this.stockNewsMenuItem.Name = "stockNewsMenuItem";
            this.stockNewsMenuItem.Click += new System.EventHandler(this.OpenStockNews);
            this.stockNewsMenuItem.MouseEnter += new System.EventHandler(this.ApplySelectedColorOnMenuOne);
            this.stockNewsMenuItem.MouseLeave += new System.EventHandler(this.ApplyModuleColorOnMenuOne);
            // 
            // newsImpactMenuItem
            // 
            this.newsImpactMenuItem.Text = "News and impact";
            this.newsImpactMenuItem.Name = "newsImpactMenuItem";
            this.newsImpactMenuItem.Click += new System.EventHandler(this.RaiseNewsAndImpactMessage);
            this.newsImpactMenuItem.MouseEnter += new System.EventHandler(this.ApplySelectedColorOnMenuTwo);
            this.newsImpactMenuItem.MouseLeave += new System.EventHandler(this.ApplyModuleColorOnMenuTwo);
            // 
            // customizeColumnsMenuItem
            // 
            this.customizeColumnsMenuItem.Text = "Columns...";
            this.customizeColumnsMenuItem.Name = "customizeColumnsMenuItem";
            this.customizeColumnsMenuItem.Click += new System.EventHandler(this.ShowColumnCustomization);
            this.customizeColumnsMenuItem.MouseEnter += new System.EventHandler(this.ApplySelectedColorOnMenuThree);
            this.customizeColumnsMenuItem.MouseLeave += new System.EventHandler(this.ApplyModuleColorOnMenuThree);
            // 
            // menuUndo
            // 
            this.menuUndo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.orderMenuItem1,
            this.orderMenuItem2,
            this.orderMenuItem3,
            this.orderMenuItem4,
            this.orderMenuItem5});
            this.menuUndo.Text = "Strategy order";
            this.menuUndo.Name = "menuUndo";
            this.menuUndo.MouseEnter += new System.EventHandler(this.HighlightContextMenuItem);
            this.menuUndo.MouseLeave += new System.EventHandler(this.ResetMenuItemColor);
            // 
            // orderMenuItem1
            // 
            this.orderMenuItem1.Name = StringResources.Strings.GetString(174548);
            this.orderMenuItem1.Text = StringResources.Strings.GetString(174548);
            this.orderMenuItem1.Click += new System.EventHandler(this.DispatchSignalRefresh);
            // 
            // orderMenuItem2
            // 
            this.orderMenuItem2.Name = StringResources.Strings.GetString(174614);
            this.orderMenuItem2.Text = StringResources.Strings.GetString(174614);
            this.orderMenuItem2.Click += new System.EventHandler(this.DispatchRowRefresh);
            // 
            // orderMenuItem3
            // 
            this.orderMenuItem3.Name = StringResources.Strings.GetString(174678);
            this.orderMenuItem3.Text = StringResources.Strings.GetString(174678);
            this.orderMenuItem3.Click += new System.EventHandler(this.DispatchTabRefresh);
            // 
            // orderMenuItem4
            // 
            this.orderMenuItem4.Name = StringResources.Strings.GetString(174732);
            this.orderMenuItem4.Text = StringResources.Strings.GetString(174732);
            this.orderMenuItem4.Click += new System.EventHandler(this.DispatchGridRefresh);
            // 
            // orderMenuItem5
            // 
            this.orderMenuItem5.Name = StringResources.Strings.GetString(174786);
            this.orderMenuItem5.Text = StringResources.Strings.GetString(174786);
            this.orderMenuItem5.Click += new System.EventHandler(this.DispatchColumnRefresh);
            // 
            // marketWatchMenuItem
            // 
            this.marketWatchMenuItem.Text = "Market watch";
            this.marketWatchMenuItem.Name = "marketWatchMenuItem";
            this.marketWatchMenuItem.Click += new System.EventHandler(this.SendExchangeMessage);
            this.marketWatchMenuItem.MouseEnter += new System.EventHandler(this.SetMenuItemSelectedColor);
            this.marketWatchMenuItem.MouseLeave += new System.EventHandler(this.SetMenuItemModuleColor);
            // 
            // columnLayoutMenuItem
            // 
            this.columnLayoutMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resetColumnsMenuItem,
            this.clearColumnsMenuItem});
            this.columnLayoutMenuItem.Text = "Column layout";
            this.columnLayoutMenuItem.Name = "columnLayoutMenuItem";
            // 
            // resetColumnsMenuItem
            // 
            this.resetColumnsMenuItem.Text = "Default columns";
            this.resetColumnsMenuItem.Name = "resetColumnsMenuItem";
            this.resetColumnsMenuItem.Click += new System.EventHandler(this.ResetColumnSettings);
            // 
            // clearColumnsMenuItem
            // 
            this.clearColumnsMenuItem.Text = "Clear columns";
            this.clearColumnsMenuItem.Name = "clearColumnsMenuItem";
            this.clearColumnsMenuItem.Click += new System.EventHandler(this.ClearAllColumns);
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.helplinePanel);
            this.topPanel.Controls.Add(this.statusLabel);
            this.topPanel.Controls.Add(this.hintLabel);
            this.topPanel.Controls.Add(this.guideBox);
            this.topPanel.Controls.Add(this.legendBox);
            this.topPanel.Controls.Add(this.badgeBox);
            this.topPanel.Controls.Add(this.iconBox);
            this.topPanel.Controls.Add(this.infoLabel);
            this.topPanel.Controls.Add(this.btnNext);
            this.topPanel.Controls.Add(this.btnImport);
            this.topPanel.Controls.Add(this.btnRemove);
            this.topPanel.Controls.Add(this.btnExport);
            this.topPanel.Controls.Add(this.btnAdd);
            this.topPanel.Controls.Add(this.btnCheck);
            this.topPanel.Controls.Add(this.btnRefresh);
            this.topPanel.Controls.Add(this.btnCancel);
            this.topPanel.Controls.Add(this.btnConfirm);
            this.topPanel.Controls.Add(this.searchBox);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Size = new System.Drawing.Size(1000, 58);
            this.topPanel.Name = "topPanel";
            // 
            // searchBox
            // 
            this.searchBox.Text = "SEARCH SCRIP";
            this.searchBox.Location = new System.Drawing.Point(6, 6);
            this.searchBox.Size = new System.Drawing.Size(130, 20);
            this.searchBox.Name = "searchBox";
            this.searchBox.Enter += new System.EventHandler(this.OnSearchBoxEnter);
            this.searchBox.Leave += new System.EventHandler(this.OnSearchBoxLeave);
            this.searchBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchSignalsOnEnter);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Text = "Refresh";
            this.btnConfirm.Location = new System.Drawing.Point(142, 6);
            this.btnConfirm.Size = new System.Drawing.Size(80, 24);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Click += new System.EventHandler(this.RefreshOnStrategyConnection);
            // 
            // btnCancel
            // 
            this.btnCancel.Text = "Maximise";
            this.btnCancel.Location = new System.Drawing.Point(228, 6);
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.OnMaximizeClick);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Text = "Save layout";
            this.btnRefresh.Location = new System.Drawing.Point(314, 6);
            this.btnRefresh.Size = new System.Drawing.Size(80, 24);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Click += new System.EventHandler(this.OnConfirmClick);
            // 
            // btnCheck
            // 
            this.btnCheck.Text = "Show all";
            this.btnCheck.Location = new System.Drawing.Point(400, 6);
            this.btnCheck.Size = new System.Drawing.Size(80, 24);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Click += new System.EventHandler(this.OnShowAllClick);
            // 
            // btnAdd
            // 
            this.btnAdd.Text = "Settings";
            this.btnAdd.Location = new System.Drawing.Point(486, 6);
            this.btnAdd.Size = new System.Drawing.Size(80, 24);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Click += new System.EventHandler(this.OpenSettingsDialog);
            // 
            // btnExport
            // 
            this.btnExport.Text = "MIS report";
            this.btnExport.Location = new System.Drawing.Point(572, 6);
            this.btnExport.Size = new System.Drawing.Size(80, 24);
            this.btnExport.Name = "btnExport";
            this.btnExport.Click += new System.EventHandler(this.OnExportMisReportClick);
            // 
            // btnRemove
            // 
            this.btnRemove.Text = "Performance";
            this.btnRemove.Location = new System.Drawing.Point(658, 6);
            this.btnRemove.Size = new System.Drawing.Size(80, 24);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Click += new System.EventHandler(this.OnPerformanceReportClick);
            // 
            // btnImport
            // 
            this.btnImport.Text = "Trendicator";
            this.btnImport.Location = new System.Drawing.Point(744, 6);
            this.btnImport.Size = new System.Drawing.Size(80, 24);
            this.btnImport.Name = "btnImport";
            this.btnImport.Click += new System.EventHandler(this.RaiseTrendicatorMessage);
            // 
            // btnNext
            // 
            this.btnNext.Text = "Next";
            this.btnNext.Location = new System.Drawing.Point(830, 6);
            this.btnNext.Size = new System.Drawing.Size(60, 24);
            this.btnNext.Name = "btnNext";
            // 
            // infoLabel
            // 
            this.infoLabel.Text = "  ";
            this.infoLabel.Location = new System.Drawing.Point(896, 6);
            this.infoLabel.Size = new System.Drawing.Size(16, 16);
            this.infoLabel.Name = "infoLabel";
            // 
            // iconBox
            // 
            this.iconBox.Location = new System.Drawing.Point(918, 6);
            this.iconBox.Size = new System.Drawing.Size(20, 20);
            this.iconBox.Name = "iconBox";
            this.iconBox.Click += new System.EventHandler(this.OpenWebinarLink);
            // 
            // badgeBox
            // 
            this.badgeBox.Location = new System.Drawing.Point(944, 6);
            this.badgeBox.Size = new System.Drawing.Size(20, 20);
            this.badgeBox.Name = "badgeBox";
            this.badgeBox.Click += new System.EventHandler(this.OpenServiceLink);
            // 
            // legendBox
            // 
            this.legendBox.Location = new System.Drawing.Point(970, 6);
            this.legendBox.Size = new System.Drawing.Size(20, 20);
            this.legendBox.Name = "legendBox";
            this.legendBox.Click += new System.EventHandler(this.OpenFilterHelp);
            // 
            // guideBox
            // 
            this.guideBox.Location = new System.Drawing.Point(6, 34);
            this.guideBox.Size = new System.Drawing.Size(20, 20);
            this.guideBox.Name = "guideBox";
            this.guideBox.Click += new System.EventHandler(this.OpenGuideHyperlink);
            // 
            // hintLabel
            // 
            this.hintLabel.Location = new System.Drawing.Point(6, 58);
            this.hintLabel.AutoSize = true;
            this.hintLabel.Name = "hintLabel";
            // 
            // statusLabel
            // 
            this.statusLabel.Location = new System.Drawing.Point(122, 58);
            this.statusLabel.Size = new System.Drawing.Size(260, 18);
            this.statusLabel.Name = "statusLabel";
            // 
            // helplinePanel
            // 
            this.helplinePanel.Controls.Add(this.titleLabel);
            this.helplinePanel.Location = new System.Drawing.Point(388, 58);
            this.helplinePanel.Size = new System.Drawing.Size(400, 20);
            this.helplinePanel.Name = "helplinePanel";
            // 
            // titleLabel
            // 
            this.titleLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.titleLabel.Size = new System.Drawing.Size(400, 20);
            this.titleLabel.AutoSize = true;
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.MouseEnter += new System.EventHandler(this.OnHelplineMouseEnter);
            this.titleLabel.MouseLeave += new System.EventHandler(this.OnHelplineMouseLeave);
            // 
            // hostPanel
            // 
            this.hostPanel.Controls.Add(this.navPanel);
            this.hostPanel.Visible = false;
            this.hostPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.hostPanel.Location = new System.Drawing.Point(400, 200);
            this.hostPanel.Size = new System.Drawing.Size(200, 80);
            this.hostPanel.Name = "hostPanel";
            // 
            // navPanel
            // 
            this.navPanel.Controls.Add(this.progressRing);
            this.navPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navPanel.Name = "navPanel";
            // 
            // progressRing
            // 
            this.progressRing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressRing.Name = "progressRing";
            // 
            // mainTabs
            // 
            this.mainTabs.Controls.Add(this.signalsPage);
            this.mainTabs.Controls.Add(this.selectionPage);
            this.mainTabs.Controls.Add(this.contractsPage);
            this.mainTabs.Controls.Add(this.webPage);
            this.mainTabs.Controls.Add(this.helpPage);
            this.mainTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTabs.Name = "mainTabs";
            this.mainTabs.SelectedIndexChanged += new System.EventHandler(this.OnMainTabSelected);
            // 
            // signalsPage
            // 
            this.signalsPage.Controls.Add(this.leftPanel);
            this.signalsPage.Controls.Add(this.rightPanel);
            this.signalsPage.Text = "Signals";
            this.signalsPage.UseVisualStyleBackColor = true;
            this.signalsPage.Name = "signalsPage";
            // 
            // selectionPage
            // 
            this.selectionPage.Controls.Add(this.selectionSplit);
            this.selectionPage.Controls.Add(this.contentPanel);
            this.selectionPage.Controls.Add(this.optionsPanel);
            this.selectionPage.Controls.Add(this.buttonPanel);
            this.selectionPage.Text = "Stock selection";
            this.selectionPage.UseVisualStyleBackColor = true;
            this.selectionPage.Name = "selectionPage";
            // 
            // contractsPage
            // 
            this.contractsPage.Controls.Add(this.logGrid);
            this.contractsPage.Text = "Contracts";
            this.contractsPage.UseVisualStyleBackColor = true;
            this.contractsPage.Name = "contractsPage";
            // 
            // webPage
            // 
            this.webPage.Text = StringResources.Strings.GetString(174044);
            this.webPage.UseVisualStyleBackColor = true;
            this.webPage.Name = "webPage";
            // 
            // helpPage
            // 
            this.helpPage.Text = StringResources.Strings.GetString(174104);
            this.helpPage.UseVisualStyleBackColor = true;
            this.helpPage.Name = "helpPage";
            // 
            // leftPanel
            // 
            this.leftPanel.Controls.Add(this.alertPanel);
            this.leftPanel.Controls.Add(this.headerBar);
            this.leftPanel.Controls.Add(this.fourthPanel);
            this.leftPanel.Controls.Add(this.panelTwoControls);
            this.leftPanel.Controls.Add(this.panelTwo);
            this.leftPanel.Controls.Add(this.sideSplitter);
            this.leftPanel.Controls.Add(this.bottomPanel);
            this.leftPanel.Controls.Add(this.chartControls);
            this.leftPanel.Controls.Add(this.chartHost);
            this.leftPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.leftPanel.AutoScroll = true;
            this.leftPanel.Name = "leftPanel";
            // 
            // rightPanel
            // 
            this.rightPanel.Controls.Add(this.historyGrid);
            this.rightPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.rightPanel.Size = new System.Drawing.Size(992, 40);
            this.rightPanel.Name = "rightPanel";
            // 
            // historyGrid
            // 
            this.historyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.historyGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.historyView});
            this.historyGrid.MainView = this.historyView;
            this.historyGrid.Name = "historyGrid";
            // 
            // historyView
            // 
            this.historyView.GridControl = this.historyGrid;
            this.historyView.Name = "historyView";
            // 
            // chartHost
            // 
            this.chartHost.Controls.Add(this.dataGrid);
            this.chartHost.Controls.Add(this.chartHostHeader);
            this.chartHost.Dock = System.Windows.Forms.DockStyle.Top;
            this.chartHost.Size = new System.Drawing.Size(980, 150);
            this.chartHost.Name = "chartHost";
            // 
            // chartHostHeader
            // 
            this.chartHostHeader.Controls.Add(this.btnDetail);
            this.chartHostHeader.Controls.Add(this.chartHostHide);
            this.chartHostHeader.Controls.Add(this.btnMiddle);
            this.chartHostHeader.Controls.Add(this.unitLabel);
            this.chartHostHeader.Controls.Add(this.valueLabel);
            this.chartHostHeader.Controls.Add(this.detailLabel);
            this.chartHostHeader.Controls.Add(this.chartHostTitle);
            this.chartHostHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.chartHostHeader.Size = new System.Drawing.Size(980, 18);
            this.chartHostHeader.Name = "chartHostHeader";
            this.chartHostHeader.DoubleClick += new System.EventHandler(this.TogglePanelOneExpanded);
            // 
            // dataGrid
            // 
            this.dataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.allSignalsView});
            this.dataGrid.MainView = this.allSignalsView;
            this.dataGrid.Name = "dataGrid";
            // 
            // allSignalsView
            // 
            this.allSignalsView.GridControl = this.dataGrid;
            this.allSignalsView.Name = "allSignalsView";
            this.allSignalsView.DragObjectDrop += new DevExpress.XtraGrid.Views.Base.DragObjectDropEventHandler(this.OnColumnDragDrop);
            // 
            // chartHostTitle
            // 
            this.chartHostTitle.Text = "In trade";
            this.chartHostTitle.Location = new System.Drawing.Point(6, 1);
            this.chartHostTitle.Size = new System.Drawing.Size(140, 16);
            this.chartHostTitle.Name = "chartHostTitle";
            // 
            // detailLabel
            // 
            this.detailLabel.Location = new System.Drawing.Point(152, 1);
            this.detailLabel.Size = new System.Drawing.Size(70, 16);
            this.detailLabel.Name = "detailLabel";
            // 
            // valueLabel
            // 
            this.valueLabel.Location = new System.Drawing.Point(228, 1);
            this.valueLabel.Size = new System.Drawing.Size(70, 16);
            this.valueLabel.Name = "valueLabel";
            // 
            // unitLabel
            // 
            this.unitLabel.Location = new System.Drawing.Point(304, 1);
            this.unitLabel.Size = new System.Drawing.Size(70, 16);
            this.unitLabel.Name = "unitLabel";
            // 
            // btnMiddle
            // 
            this.btnMiddle.Text = "Clear filter";
            this.btnMiddle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMiddle.Location = new System.Drawing.Point(380, 1);
            this.btnMiddle.Size = new System.Drawing.Size(80, 17);
            this.btnMiddle.Name = "btnMiddle";
            this.btnMiddle.Click += new System.EventHandler(this.ClearFilterOnButtonClick);
            // 
            // chartHostHide
            // 
            this.chartHostHide.Text = "Hide";
            this.chartHostHide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chartHostHide.Location = new System.Drawing.Point(466, 1);
            this.chartHostHide.Size = new System.Drawing.Size(50, 17);
            this.chartHostHide.Name = "chartHostHide";
            this.chartHostHide.Click += new System.EventHandler(this.OnShowAllClicked);
            // 
            // btnDetail
            // 
            this.btnDetail.Text = "_";
            this.btnDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDetail.Location = new System.Drawing.Point(522, 1);
            this.btnDetail.Size = new System.Drawing.Size(24, 17);
            this.btnDetail.Name = "btnDetail";
            this.btnDetail.Click += new System.EventHandler(this.OnPanelButtonClick);
            // 
            // chartControls
            // 
            this.chartControls.Dock = System.Windows.Forms.DockStyle.Top;
            this.chartControls.Size = new System.Drawing.Size(980, 3);
            this.chartControls.Name = "chartControls";
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.positionGrid);
            this.bottomPanel.Controls.Add(this.bottomPanelHeader);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.bottomPanel.Size = new System.Drawing.Size(980, 150);
            this.bottomPanel.Name = "bottomPanel";
            // 
            // bottomPanelHeader
            // 
            this.bottomPanelHeader.Controls.Add(this.btnLogin);
            this.bottomPanelHeader.Controls.Add(this.bottomPanelHide);
            this.bottomPanelHeader.Controls.Add(this.btnQuit);
            this.bottomPanelHeader.Controls.Add(this.errorLabel);
            this.bottomPanelHeader.Controls.Add(this.messageLabel);
            this.bottomPanelHeader.Controls.Add(this.versionLabel);
            this.bottomPanelHeader.Controls.Add(this.bottomPanelTitle);
            this.bottomPanelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.bottomPanelHeader.Size = new System.Drawing.Size(980, 18);
            this.bottomPanelHeader.Name = "bottomPanelHeader";
            this.bottomPanelHeader.DoubleClick += new System.EventHandler(this.TogglePanelTwoExpanded);
            // 
            // positionGrid
            // 
            this.positionGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.positionGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridSecond});
            this.positionGrid.MainView = this.gridSecond;
            this.positionGrid.Name = "positionGrid";
            // 
            // gridSecond
            // 
            this.gridSecond.GridControl = this.positionGrid;
            this.gridSecond.Name = "gridSecond";
            this.gridSecond.DragObjectDrop += new DevExpress.XtraGrid.Views.Base.DragObjectDropEventHandler(this.OnColumnDragDrop);
            // 
            // bottomPanelTitle
            // 
            this.bottomPanelTitle.Text = "Proximity";
            this.bottomPanelTitle.Location = new System.Drawing.Point(6, 1);
            this.bottomPanelTitle.Size = new System.Drawing.Size(140, 16);
            this.bottomPanelTitle.Name = "bottomPanelTitle";
            // 
            // versionLabel
            // 
            this.versionLabel.Location = new System.Drawing.Point(152, 1);
            this.versionLabel.Size = new System.Drawing.Size(70, 16);
            this.versionLabel.Name = "versionLabel";
            // 
            // messageLabel
            // 
            this.messageLabel.Location = new System.Drawing.Point(228, 1);
            this.messageLabel.Size = new System.Drawing.Size(70, 16);
            this.messageLabel.Name = "messageLabel";
            // 
            // errorLabel
            // 
            this.errorLabel.Location = new System.Drawing.Point(304, 1);
            this.errorLabel.Size = new System.Drawing.Size(70, 16);
            this.errorLabel.Name = "errorLabel";
            // 
            // btnQuit
            // 
            this.btnQuit.Text = "Clear filter";
            this.btnQuit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnQuit.Location = new System.Drawing.Point(380, 1);
            this.btnQuit.Size = new System.Drawing.Size(80, 17);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Click += new System.EventHandler(this.ClearFilterOnButtonClick);
            // 
            // bottomPanelHide
            // 
            this.bottomPanelHide.Text = "Hide";
            this.bottomPanelHide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bottomPanelHide.Location = new System.Drawing.Point(466, 1);
            this.bottomPanelHide.Size = new System.Drawing.Size(50, 17);
            this.bottomPanelHide.Name = "bottomPanelHide";
            this.bottomPanelHide.Click += new System.EventHandler(this.OnShowAllClicked);
            // 
            // btnLogin
            // 
            this.btnLogin.Text = "_";
            this.btnLogin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLogin.Location = new System.Drawing.Point(522, 1);
            this.btnLogin.Size = new System.Drawing.Size(24, 17);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Click += new System.EventHandler(this.OnPanelButtonClick);
            // 
            // sideSplitter
            // 
            this.sideSplitter.Dock = System.Windows.Forms.DockStyle.Top;
            this.sideSplitter.Size = new System.Drawing.Size(980, 3);
            this.sideSplitter.Name = "sideSplitter";
            // 
            // panelTwo
            // 
            this.panelTwo.Controls.Add(this.orderGrid);
            this.panelTwo.Controls.Add(this.panelTwoHeader);
            this.panelTwo.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTwo.Size = new System.Drawing.Size(980, 150);
            this.panelTwo.Name = "panelTwo";
            // 
            // panelTwoHeader
            // 
            this.panelTwoHeader.Controls.Add(this.btnStop);
            this.panelTwoHeader.Controls.Add(this.panelTwoHide);
            this.panelTwoHeader.Controls.Add(this.btnResume);
            this.panelTwoHeader.Controls.Add(this.noticeLabel);
            this.panelTwoHeader.Controls.Add(this.lblSuccessRateStopLossHit);
            this.panelTwoHeader.Controls.Add(this.countdownLabel);
            this.panelTwoHeader.Controls.Add(this.panelTwoTitle);
            this.panelTwoHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTwoHeader.Size = new System.Drawing.Size(980, 18);
            this.panelTwoHeader.Name = "panelTwoHeader";
            this.panelTwoHeader.DoubleClick += new System.EventHandler(this.TogglePanelThreeExpanded);
            // 
            // orderGrid
            // 
            this.orderGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.orderGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.thirdSignalsView});
            this.orderGrid.MainView = this.thirdSignalsView;
            this.orderGrid.Name = "orderGrid";
            // 
            // thirdSignalsView
            // 
            this.thirdSignalsView.GridControl = this.orderGrid;
            this.thirdSignalsView.Name = "thirdSignalsView";
            this.thirdSignalsView.DragObjectDrop += new DevExpress.XtraGrid.Views.Base.DragObjectDropEventHandler(this.OnColumnDragDrop);
            // 
            // panelTwoTitle
            // 
            this.panelTwoTitle.Text = "Long trend";
            this.panelTwoTitle.Location = new System.Drawing.Point(6, 1);
            this.panelTwoTitle.Size = new System.Drawing.Size(140, 16);
            this.panelTwoTitle.Name = "panelTwoTitle";
            // 
            // countdownLabel
            // 
            this.countdownLabel.Location = new System.Drawing.Point(152, 1);
            this.countdownLabel.Size = new System.Drawing.Size(70, 16);
            this.countdownLabel.Name = "countdownLabel";
            // 
            // lblSuccessRateStopLossHit
            // 
            this.lblSuccessRateStopLossHit.Location = new System.Drawing.Point(228, 1);
            this.lblSuccessRateStopLossHit.Size = new System.Drawing.Size(70, 16);
            this.lblSuccessRateStopLossHit.Name = "lblSuccessRateStopLossHit";
            // 
            // noticeLabel
            // 
            this.noticeLabel.Location = new System.Drawing.Point(304, 1);
            this.noticeLabel.Size = new System.Drawing.Size(70, 16);
            this.noticeLabel.Name = "noticeLabel";
            // 
            // btnResume
            // 
            this.btnResume.Text = "Clear filter";
            this.btnResume.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnResume.Location = new System.Drawing.Point(380, 1);
            this.btnResume.Size = new System.Drawing.Size(80, 17);
            this.btnResume.Name = "btnResume";
            this.btnResume.Click += new System.EventHandler(this.ClearFilterOnButtonClick);
            // 
            // panelTwoHide
            // 
            this.panelTwoHide.Text = "Hide";
            this.panelTwoHide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.panelTwoHide.Location = new System.Drawing.Point(466, 1);
            this.panelTwoHide.Size = new System.Drawing.Size(50, 17);
            this.panelTwoHide.Name = "panelTwoHide";
            this.panelTwoHide.Click += new System.EventHandler(this.OnShowAllClicked);
            // 
            // btnStop
            // 
            this.btnStop.Text = "_";
            this.btnStop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStop.Location = new System.Drawing.Point(522, 1);
            this.btnStop.Size = new System.Drawing.Size(24, 17);
            this.btnStop.Name = "btnStop";
            this.btnStop.Click += new System.EventHandler(this.OnPanelButtonClick);
            // 
            // panelTwoControls
            // 
            this.panelTwoControls.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTwoControls.Size = new System.Drawing.Size(980, 3);
            this.panelTwoControls.Name = "panelTwoControls";
            // 
            // fourthPanel
            // 
            this.fourthPanel.Controls.Add(this.alertGrid);
            this.fourthPanel.Controls.Add(this.fourthPanelHeader);
            this.fourthPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.fourthPanel.Size = new System.Drawing.Size(980, 150);
            this.fourthPanel.Name = "fourthPanel";
            // 
            // fourthPanelHeader
            // 
            this.fourthPanelHeader.Controls.Add(this.btnClose);
            this.fourthPanelHeader.Controls.Add(this.fourthPanelHide);
            this.fourthPanelHeader.Controls.Add(this.btnSkip);
            this.fourthPanelHeader.Controls.Add(this.dateHintLabel);
            this.fourthPanelHeader.Controls.Add(this.subtitleLabel);
            this.fourthPanelHeader.Controls.Add(this.rangeLabel);
            this.fourthPanelHeader.Controls.Add(this.fourthPanelTitle);
            this.fourthPanelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.fourthPanelHeader.Size = new System.Drawing.Size(980, 18);
            this.fourthPanelHeader.Name = "fourthPanelHeader";
            this.fourthPanelHeader.DoubleClick += new System.EventHandler(this.TogglePanelFourExpanded);
            // 
            // alertGrid
            // 
            this.alertGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.alertGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.alertView});
            this.alertGrid.MainView = this.alertView;
            this.alertGrid.Name = "alertGrid";
            // 
            // alertView
            // 
            this.alertView.GridControl = this.alertGrid;
            this.alertView.Name = "alertView";
            this.alertView.DragObjectDrop += new DevExpress.XtraGrid.Views.Base.DragObjectDropEventHandler(this.OnColumnDragDrop);
            // 
            // fourthPanelTitle
            // 
            this.fourthPanelTitle.Text = "Short trend";
            this.fourthPanelTitle.Location = new System.Drawing.Point(6, 1);
            this.fourthPanelTitle.Size = new System.Drawing.Size(140, 16);
            this.fourthPanelTitle.Name = "fourthPanelTitle";
            // 
            // rangeLabel
            // 
            this.rangeLabel.Location = new System.Drawing.Point(152, 1);
            this.rangeLabel.Size = new System.Drawing.Size(70, 16);
            this.rangeLabel.Name = "rangeLabel";
            // 
            // subtitleLabel
            // 
            this.subtitleLabel.Location = new System.Drawing.Point(228, 1);
            this.subtitleLabel.Size = new System.Drawing.Size(70, 16);
            this.subtitleLabel.Name = "subtitleLabel";
            // 
            // dateHintLabel
            // 
            this.dateHintLabel.Location = new System.Drawing.Point(304, 1);
            this.dateHintLabel.Size = new System.Drawing.Size(70, 16);
            this.dateHintLabel.Name = "dateHintLabel";
            // 
            // btnSkip
            // 
            this.btnSkip.Text = "Clear filter";
            this.btnSkip.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSkip.Location = new System.Drawing.Point(380, 1);
            this.btnSkip.Size = new System.Drawing.Size(80, 17);
            this.btnSkip.Name = "btnSkip";
            this.btnSkip.Click += new System.EventHandler(this.ClearFilterOnButtonClick);
            // 
            // fourthPanelHide
            // 
            this.fourthPanelHide.Text = "Hide";
            this.fourthPanelHide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fourthPanelHide.Location = new System.Drawing.Point(466, 1);
            this.fourthPanelHide.Size = new System.Drawing.Size(50, 17);
            this.fourthPanelHide.Name = "fourthPanelHide";
            this.fourthPanelHide.Click += new System.EventHandler(this.OnShowAllClicked);
            // 
            // btnClose
            // 
            this.btnClose.Text = "_";
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Location = new System.Drawing.Point(522, 1);
            this.btnClose.Size = new System.Drawing.Size(24, 17);
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.OnPanelButtonClick);
            // 
            // headerBar
            // 
            this.headerBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerBar.Size = new System.Drawing.Size(980, 3);
            this.headerBar.Name = "headerBar";
            // 
            // alertPanel
            // 
            this.alertPanel.Controls.Add(this.tradeGrid);
            this.alertPanel.Controls.Add(this.alertPanelHeader);
            this.alertPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.alertPanel.Size = new System.Drawing.Size(980, 150);
            this.alertPanel.Name = "alertPanel";
            // 
            // alertPanelHeader
            // 
            this.alertPanelHeader.Controls.Add(this.btnFilter);
            this.alertPanelHeader.Controls.Add(this.alertPanelHide);
            this.alertPanelHeader.Controls.Add(this.btnGroup);
            this.alertPanelHeader.Controls.Add(this.statsLabel);
            this.alertPanelHeader.Controls.Add(this.subLabel);
            this.alertPanelHeader.Controls.Add(this.totalLabel);
            this.alertPanelHeader.Controls.Add(this.alertPanelTitle);
            this.alertPanelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.alertPanelHeader.Size = new System.Drawing.Size(980, 18);
            this.alertPanelHeader.Name = "alertPanelHeader";
            this.alertPanelHeader.DoubleClick += new System.EventHandler(this.TogglePanelFiveExpanded);
            // 
            // tradeGrid
            // 
            this.tradeGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tradeGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.fifthSignalsView});
            this.tradeGrid.MainView = this.fifthSignalsView;
            this.tradeGrid.Name = "tradeGrid";
            // 
            // fifthSignalsView
            // 
            this.fifthSignalsView.GridControl = this.tradeGrid;
            this.fifthSignalsView.Name = "fifthSignalsView";
            this.fifthSignalsView.DragObjectDrop += new DevExpress.XtraGrid.Views.Base.DragObjectDropEventHandler(this.OnColumnDragDrop);
            // The five signal views share one column set: a column for each property of the rows,
            // named by its numbered text where the code ties one to it; every other numbered text
            // the code looks a column up by names a hidden column bound to nothing.
            foreach (DevExpress.XtraGrid.Views.Grid.GridView view in new[] { this.allSignalsView, this.gridSecond, this.thirdSignalsView, this.alertView, this.fifthSignalsView })
            {
                foreach (System.Reflection.PropertyInfo property in typeof(TGSSignalBase).GetProperties())
                {
                    DevExpress.XtraGrid.Columns.GridColumn column = new DevExpress.XtraGrid.Columns.GridColumn { FieldName = property.Name, Visible = System.Array.IndexOf(SignalColumnsShown, property.Name) >= 0 };
                    foreach (System.Collections.Generic.KeyValuePair<int, string> named in SignalColumnProperties)
                        if (named.Value == property.Name)
                            column.Name = StringResources.Strings.Get(named.Key);
                    view.Columns.Add(column);
                }
                foreach (int id in SignalColumnIds)
                    if (!SignalColumnProperties.ContainsKey(id))
                        view.Columns.Add(new DevExpress.XtraGrid.Columns.GridColumn { FieldName = StringResources.Strings.Get(id), Visible = false });
            }
            // 
            // alertPanelTitle
            // 
            this.alertPanelTitle.Text = "Stop loss triggered";
            this.alertPanelTitle.Location = new System.Drawing.Point(6, 1);
            this.alertPanelTitle.Size = new System.Drawing.Size(140, 16);
            this.alertPanelTitle.Name = "alertPanelTitle";
            // 
            // totalLabel
            // 
            this.totalLabel.Location = new System.Drawing.Point(152, 1);
            this.totalLabel.Size = new System.Drawing.Size(70, 16);
            this.totalLabel.Name = "totalLabel";
            // 
            // subLabel
            // 
            this.subLabel.Location = new System.Drawing.Point(228, 1);
            this.subLabel.Size = new System.Drawing.Size(70, 16);
            this.subLabel.Name = "subLabel";
            // 
            // statsLabel
            // 
            this.statsLabel.Location = new System.Drawing.Point(304, 1);
            this.statsLabel.Size = new System.Drawing.Size(70, 16);
            this.statsLabel.Name = "statsLabel";
            // 
            // btnGroup
            // 
            this.btnGroup.Text = "Clear filter";
            this.btnGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGroup.Location = new System.Drawing.Point(380, 1);
            this.btnGroup.Size = new System.Drawing.Size(80, 17);
            this.btnGroup.Name = "btnGroup";
            this.btnGroup.Click += new System.EventHandler(this.ClearFilterOnButtonClick);
            // 
            // alertPanelHide
            // 
            this.alertPanelHide.Text = "Hide";
            this.alertPanelHide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.alertPanelHide.Location = new System.Drawing.Point(466, 1);
            this.alertPanelHide.Size = new System.Drawing.Size(50, 17);
            this.alertPanelHide.Name = "alertPanelHide";
            this.alertPanelHide.Click += new System.EventHandler(this.OnShowAllClicked);
            // 
            // btnFilter
            // 
            this.btnFilter.Text = "_";
            this.btnFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFilter.Location = new System.Drawing.Point(522, 1);
            this.btnFilter.Size = new System.Drawing.Size(24, 17);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Click += new System.EventHandler(this.OnPanelButtonClick);
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.disclaimerLink);
            this.buttonPanel.Controls.Add(this.percentButton);
            this.buttonPanel.Controls.Add(this.editAllButton);
            this.buttonPanel.Controls.Add(this.btnLoad);
            this.buttonPanel.Controls.Add(this.btnSave);
            this.buttonPanel.Controls.Add(this.autoSaveCheck);
            this.buttonPanel.Controls.Add(this.showHiddenCheck);
            this.buttonPanel.Controls.Add(this.clientCodeTextBox);
            this.buttonPanel.Controls.Add(this.searchBox2);
            this.buttonPanel.Controls.Add(this.scripCombo);
            this.buttonPanel.Controls.Add(this.periodCombo);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonPanel.Size = new System.Drawing.Size(992, 58);
            this.buttonPanel.Name = "buttonPanel";
            // 
            // periodCombo
            // 
            this.periodCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.periodCombo.Location = new System.Drawing.Point(6, 6);
            this.periodCombo.Size = new System.Drawing.Size(150, 21);
            this.periodCombo.Name = "periodCombo";
            this.periodCombo.SelectedIndexChanged += new System.EventHandler(this.OnStrategyChanged);
            // 
            // scripCombo
            // 
            this.scripCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.scripCombo.Location = new System.Drawing.Point(162, 6);
            this.scripCombo.Size = new System.Drawing.Size(150, 21);
            this.scripCombo.Name = "scripCombo";
            this.scripCombo.SelectionChangeCommitted += new System.EventHandler(this.RebuildSignalRows);
            // 
            // searchBox2
            // 
            this.searchBox2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.searchBox2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.searchBox2.Location = new System.Drawing.Point(318, 6);
            this.searchBox2.Size = new System.Drawing.Size(110, 20);
            this.searchBox2.Name = "searchBox2";
            // 
            // clientCodeTextBox
            // 
            this.clientCodeTextBox.ReadOnly = true;
            this.clientCodeTextBox.Location = new System.Drawing.Point(434, 6);
            this.clientCodeTextBox.Size = new System.Drawing.Size(110, 20);
            this.clientCodeTextBox.Name = "clientCodeTextBox";
            // 
            // showHiddenCheck
            // 
            this.showHiddenCheck.Text = "Waiting";
            this.showHiddenCheck.Location = new System.Drawing.Point(550, 6);
            this.showHiddenCheck.Size = new System.Drawing.Size(80, 20);
            this.showHiddenCheck.Name = "showHiddenCheck";
            this.showHiddenCheck.CheckedChanged += new System.EventHandler(this.RefreshDataSafely);
            // 
            // autoSaveCheck
            // 
            this.autoSaveCheck.Text = "Auto";
            this.autoSaveCheck.Location = new System.Drawing.Point(636, 6);
            this.autoSaveCheck.Size = new System.Drawing.Size(60, 20);
            this.autoSaveCheck.Name = "autoSaveCheck";
            // 
            // btnSave
            // 
            this.btnSave.Text = "Save";
            this.btnSave.Location = new System.Drawing.Point(6, 31);
            this.btnSave.Size = new System.Drawing.Size(70, 24);
            this.btnSave.Name = "btnSave";
            this.btnSave.Click += new System.EventHandler(this.OnSaveSelectionClick);
            // 
            // btnLoad
            // 
            this.btnLoad.Text = "Request";
            this.btnLoad.Location = new System.Drawing.Point(82, 31);
            this.btnLoad.Size = new System.Drawing.Size(70, 24);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Click += new System.EventHandler(this.OnRequestSaveClick);
            // 
            // editAllButton
            // 
            this.editAllButton.Text = "Edit all";
            this.editAllButton.Location = new System.Drawing.Point(158, 31);
            this.editAllButton.Size = new System.Drawing.Size(70, 24);
            this.editAllButton.Name = "editAllButton";
            this.editAllButton.Click += new System.EventHandler(this.OnToggleOverlayClick);
            // 
            // percentButton
            // 
            this.percentButton.Text = "SL %";
            this.percentButton.Location = new System.Drawing.Point(234, 31);
            this.percentButton.Size = new System.Drawing.Size(60, 24);
            this.percentButton.Name = "percentButton";
            this.percentButton.Click += new System.EventHandler(this.ToggleOverlay);
            // 
            // disclaimerLink
            // 
            this.disclaimerLink.Text = "Disclaimer";
            this.disclaimerLink.Location = new System.Drawing.Point(300, 31);
            this.disclaimerLink.Size = new System.Drawing.Size(80, 20);
            this.disclaimerLink.Name = "disclaimerLink";
            this.disclaimerLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnDisclaimerLinkClicked);
            // 
            // optionsPanel
            // 
            this.optionsPanel.Controls.Add(this.applyPercentButton);
            this.optionsPanel.Controls.Add(this.intervalUpDown);
            this.optionsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.optionsPanel.Size = new System.Drawing.Size(992, 30);
            this.optionsPanel.Visible = false;
            this.optionsPanel.Name = "optionsPanel";
            // 
            // intervalUpDown
            // 
            this.intervalUpDown.DecimalPlaces = 2;
            this.intervalUpDown.Location = new System.Drawing.Point(6, 6);
            this.intervalUpDown.Size = new System.Drawing.Size(70, 20);
            this.intervalUpDown.Name = "intervalUpDown";
            // 
            // applyPercentButton
            // 
            this.applyPercentButton.Text = "Apply";
            this.applyPercentButton.Location = new System.Drawing.Point(82, 6);
            this.applyPercentButton.Size = new System.Drawing.Size(70, 24);
            this.applyPercentButton.Name = "applyPercentButton";
            this.applyPercentButton.Click += new System.EventHandler(this.ApplyPercentToRows);
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.detailGrid);
            this.contentPanel.Controls.Add(this.applyEditButton);
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.contentPanel.Size = new System.Drawing.Size(992, 70);
            this.contentPanel.Visible = false;
            this.contentPanel.Name = "contentPanel";
            // 
            // applyEditButton
            // 
            this.applyEditButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.applyEditButton.Text = "Apply";
            this.applyEditButton.Size = new System.Drawing.Size(70, 70);
            this.applyEditButton.Name = "applyEditButton";
            this.applyEditButton.Click += new System.EventHandler(this.ApplySelectionInput);
            // 
            // detailGrid
            // 
            // The row that the load adds fills the first ten columns; the price and risk-reward
            // columns come after them: their handler resets a value of 0 or less, and under Mono a
            // cell reports a change even when set to the value it holds, so that never ends.
            this.detailGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.typeColumn,
            this.marketColumn,
            this.exchangeColumn,
            this.detailCashAmtColumn,
            this.orderTypeColumn,
            this.detailLotsColumn,
            this.detailActionColumn,
            this.modeColumn,
            this.strategyColumn,
            this.detailExpiryTimeColumn,
            this.detailPriceColumn,
            this.detailRiskRewardColumn,
            this.detailTimeMicroColumn,
            this.detailTimePngntColumn,
            this.detailTimeSbColumn,
            this.detailTimeSbManualColumn});
            this.detailGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailGrid.AllowUserToAddRows = false;
            this.detailGrid.Name = "detailGrid";
            this.detailGrid.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.OnEditingControlShowing);
            this.detailGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnOrderCellValueChanged);
            // 
            // selectionSplit
            // 
            this.selectionSplit.Panel1.Controls.Add(this.signalGrid);
            this.selectionSplit.Panel2.Controls.Add(this.rowGrid);
            this.selectionSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selectionSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.selectionSplit.Name = "selectionSplit";
            this.selectionSplit.Paint += new System.Windows.Forms.PaintEventHandler(this.PaintSplitter);
            // 
            // signalGrid
            // 
            this.signalGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.signalTraderIdColumn,
            this.signalSymbolColumn,
            this.signalSectorColumn,
            this.signalExchColumn,
            this.signalSegmentColumn,
            this.signalOrderWindowColumn,
            this.signalCashTypeColumn,
            this.signalCashAmtColumn,
            this.signalExpiryColumn,
            this.signalFutureLotsColumn,
            this.signalExitMethodColumn,
            this.signalExitMethodValueColumn,
            this.signalSlippageColumn,
            this.signalCustSLPcntColumn,
            this.statusColumn,
            this.signalScripCodeColumn,
            this.signalTargetStringColumn,
            this.signalSignalColumn,
            this.signalTimeMicroColumn,
            this.signalTimePngntColumn,
            this.signalTimeSbColumn,
            this.signalTimeSbManualColumn});
            this.signalGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.signalGrid.AllowUserToAddRows = false;
            this.signalGrid.Name = "signalGrid";
            this.signalGrid.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.OnEditingControlShowing2);
            this.signalGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnGridCellValueChanged);
            this.signalGrid.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.PopulateRowComboBox);
            // 
            // rowGrid
            // 
            this.rowGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.rowClientColumn,
            this.rowStrategyColumn,
            this.rowCashColumn,
            this.rowCashFutureColumn,
            this.rowIndicesColumn,
            this.rowCurrencyColumn,
            this.rowCommodityColumn,
            this.rowSLColumn});
            this.rowGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rowGrid.AllowUserToAddRows = false;
            this.rowGrid.ReadOnly = true;
            this.rowGrid.Name = "rowGrid";
            this.rowGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnGridCellClick);
            this.rowGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnRemoveSelectionClick);
            // 
            // logGrid
            // 
            this.logGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.logNameColumn,
            this.logExpiryColumn});
            this.logGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logGrid.AllowUserToAddRows = false;
            this.logGrid.ReadOnly = true;
            this.logGrid.Name = "logGrid";
            // 
            // signalTraderIdColumn
            // 
            this.signalTraderIdColumn.Name = "TraderId";
            this.signalTraderIdColumn.HeaderText = "Client";
            // 
            // signalSymbolColumn
            // 
            this.signalSymbolColumn.Name = "Symbol";
            this.signalSymbolColumn.HeaderText = "Stock";
            // 
            // signalSectorColumn
            // 
            this.signalSectorColumn.Name = "Sector";
            this.signalSectorColumn.HeaderText = "Sector";
            // 
            // signalExchColumn
            // 
            this.signalExchColumn.Name = "Exch";
            this.signalExchColumn.HeaderText = "Exch";
            // 
            // signalSegmentColumn
            // 
            this.signalSegmentColumn.Name = "Segment";
            this.signalSegmentColumn.HeaderText = "Segment";
            // 
            // signalOrderWindowColumn
            // 
            this.signalOrderWindowColumn.Name = "OrderWindow";
            this.signalOrderWindowColumn.HeaderText = "Order window";
            // 
            // signalCashTypeColumn
            // 
            this.signalCashTypeColumn.Name = "CashType";
            this.signalCashTypeColumn.HeaderText = "Cash type";
            // 
            // signalCashAmtColumn
            // 
            this.signalCashAmtColumn.Name = "CashAmt";
            this.signalCashAmtColumn.HeaderText = "Cash amount";
            // 
            // signalExpiryColumn
            // 
            this.signalExpiryColumn.Name = "Expiry";
            this.signalExpiryColumn.HeaderText = "Expiry";
            // 
            // signalFutureLotsColumn
            // 
            this.signalFutureLotsColumn.Name = "FutureLots";
            this.signalFutureLotsColumn.HeaderText = "Future lots";
            // 
            // signalExitMethodColumn
            // 
            this.signalExitMethodColumn.Name = "ExitMethod";
            this.signalExitMethodColumn.HeaderText = "Exit method";
            // 
            // signalExitMethodValueColumn
            // 
            this.signalExitMethodValueColumn.Name = "ExitMethodValue";
            this.signalExitMethodValueColumn.HeaderText = "Exit value";
            // 
            // signalSlippageColumn
            // 
            this.signalSlippageColumn.Name = "Slippage";
            this.signalSlippageColumn.HeaderText = "Target";
            // 
            // signalCustSLPcntColumn
            // 
            this.signalCustSLPcntColumn.Name = "CustSLPcnt";
            this.signalCustSLPcntColumn.HeaderText = "SL %";
            // 
            // statusColumn
            // 
            this.statusColumn.Name = Constants.TGS_TP_COL_TP_TYPE;
            this.statusColumn.HeaderText = "Execution";
            // 
            // signalScripCodeColumn
            // 
            this.signalScripCodeColumn.Name = "ScripCode";
            this.signalScripCodeColumn.HeaderText = "Code";
            // 
            // signalTargetStringColumn
            // 
            this.signalTargetStringColumn.Name = "TargetString";
            this.signalTargetStringColumn.HeaderText = "Target set";
            // 
            // signalSignalColumn
            // 
            this.signalSignalColumn.Name = "Signal";
            this.signalSignalColumn.HeaderText = "Signal";
            // 
            // signalTimeMicroColumn
            // 
            this.signalTimeMicroColumn.Name = Constants.LOG_COL_EXPIRY_TIME_MICRO;
            this.signalTimeMicroColumn.HeaderText = "";
            // 
            // signalTimePngntColumn
            // 
            this.signalTimePngntColumn.Name = Constants.LOG_COL_EXPIRY_TIME_PNGNT;
            this.signalTimePngntColumn.HeaderText = "";
            // 
            // signalTimeSbColumn
            // 
            this.signalTimeSbColumn.Name = Constants.LOG_COL_EXPIRY_TIME_SB;
            this.signalTimeSbColumn.HeaderText = "";
            // 
            // signalTimeSbManualColumn
            // 
            this.signalTimeSbManualColumn.Name = Constants.LOG_COL_EXPIRY_TIME_SB_MANUAL;
            this.signalTimeSbManualColumn.HeaderText = "";
            // 
            // typeColumn
            // 
            this.typeColumn.Name = StringResources.Strings.GetString(173788);
            this.typeColumn.HeaderText = "Action";
            // 
            // marketColumn
            // 
            this.marketColumn.Name = StringResources.Strings.GetString(173834);
            this.marketColumn.HeaderText = "Order window";
            // 
            // exchangeColumn
            // 
            this.exchangeColumn.Name = StringResources.Strings.GetString(163994);
            this.exchangeColumn.HeaderText = "Cash type";
            // 
            // detailCashAmtColumn
            // 
            this.detailCashAmtColumn.Name = StringResources.Strings.GetString(164038);
            this.detailCashAmtColumn.HeaderText = "Cash amount";
            // 
            // orderTypeColumn
            // 
            this.orderTypeColumn.Name = StringResources.Strings.GetString(164088);
            this.orderTypeColumn.HeaderText = "Expiry";
            // 
            // detailLotsColumn
            // 
            this.detailLotsColumn.Name = StringResources.Strings.GetString(164060);
            this.detailLotsColumn.HeaderText = "Future lots";
            // 
            // detailActionColumn
            // 
            this.detailActionColumn.Name = Constants.GRID_ACTIVITY_COL_ACTION;
            this.detailActionColumn.HeaderText = "";
            // 
            // modeColumn
            // 
            this.modeColumn.Name = StringResources.Strings.GetString(163772);
            this.modeColumn.HeaderText = "Exit method";
            // 
            // strategyColumn
            // 
            this.strategyColumn.Name = StringResources.Strings.GetString(174008);
            this.strategyColumn.HeaderText = "Execution";
            // 
            // detailPriceColumn
            // 
            this.detailPriceColumn.Name = StringResources.Strings.GetString(173810);
            this.detailPriceColumn.HeaderText = "Price";
            // 
            // detailRiskRewardColumn
            // 
            this.detailRiskRewardColumn.Name = StringResources.Strings.GetString(163800);
            this.detailRiskRewardColumn.HeaderText = "Exit value";
            // 
            // detailExpiryTimeColumn
            // 
            this.detailExpiryTimeColumn.Name = Constants.GRID_ACTIVITY_COL_EXPIRY_TIME;
            this.detailExpiryTimeColumn.HeaderText = "";
            // 
            // detailTimeMicroColumn
            // 
            this.detailTimeMicroColumn.Name = Constants.TGS_COL_EXPIRY_TIME_MICRO;
            this.detailTimeMicroColumn.HeaderText = "";
            // 
            // detailTimePngntColumn
            // 
            this.detailTimePngntColumn.Name = Constants.TGS_COL_EXPIRY_TIME_PNGNT;
            this.detailTimePngntColumn.HeaderText = "";
            // 
            // detailTimeSbColumn
            // 
            this.detailTimeSbColumn.Name = Constants.TGS_COL_EXPIRY_TIME_SB;
            this.detailTimeSbColumn.HeaderText = "";
            // 
            // detailTimeSbManualColumn
            // 
            this.detailTimeSbManualColumn.Name = Constants.TGS_COL_EXPIRY_TIME_SB_MANUAL;
            this.detailTimeSbManualColumn.HeaderText = "";
            // 
            // rowClientColumn
            // 
            this.rowClientColumn.Name = StringResources.Strings.GetString(173636);
            this.rowClientColumn.HeaderText = "Client";
            // 
            // rowStrategyColumn
            // 
            this.rowStrategyColumn.Name = StringResources.Strings.GetString(173610);
            this.rowStrategyColumn.HeaderText = "Strategy";
            // 
            // rowCashColumn
            // 
            this.rowCashColumn.Name = "CashBuyOnly";
            this.rowCashColumn.HeaderText = "Cash";
            // 
            // rowCashFutureColumn
            // 
            this.rowCashFutureColumn.Name = "CashandFuture";
            this.rowCashFutureColumn.HeaderText = "Cash and future";
            // 
            // rowIndicesColumn
            // 
            this.rowIndicesColumn.Name = "Indices";
            this.rowIndicesColumn.HeaderText = "Indices";
            // 
            // rowCurrencyColumn
            // 
            this.rowCurrencyColumn.Name = "Currency";
            this.rowCurrencyColumn.HeaderText = "Currency";
            // 
            // rowCommodityColumn
            // 
            this.rowCommodityColumn.Name = "Commodity";
            this.rowCommodityColumn.HeaderText = "Commodity";
            // 
            // rowSLColumn
            // 
            this.rowSLColumn.Name = "SLCust";
            this.rowSLColumn.HeaderText = "SL %";
            // 
            // logNameColumn
            // 
            this.logNameColumn.Name = "ContractName";
            this.logNameColumn.HeaderText = "Contract";
            // 
            // logExpiryColumn
            // 
            this.logExpiryColumn.Name = "ContractExpiry";
            this.logExpiryColumn.HeaderText = "Expiry";
            // 
            // TradeGuideSignalTracker
            // 
            this.ClientSize = new System.Drawing.Size(1000, 650);
            this.Text = "Trade guide";
            this.Controls.Add(this.mainTabs);
            this.Controls.Add(this.hostPanel);
            this.Controls.Add(this.topPanel);
            this.Name = "TradeGuideSignalTracker";
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Resize += new System.EventHandler(this.OnResizeLayout);
            this.VisibleChanged += new System.EventHandler(this.OnVisibleChanged);
            this.gridContextMenu.ResumeLayout(false);
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iconBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.badgeBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.legendBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.guideBox)).EndInit();
            this.helplinePanel.ResumeLayout(false);
            this.helplinePanel.PerformLayout();
            this.hostPanel.ResumeLayout(false);
            this.hostPanel.PerformLayout();
            this.navPanel.ResumeLayout(false);
            this.navPanel.PerformLayout();
            this.mainTabs.ResumeLayout(false);
            this.signalsPage.ResumeLayout(false);
            this.signalsPage.PerformLayout();
            this.selectionPage.ResumeLayout(false);
            this.selectionPage.PerformLayout();
            this.contractsPage.ResumeLayout(false);
            this.contractsPage.PerformLayout();
            this.webPage.ResumeLayout(false);
            this.webPage.PerformLayout();
            this.helpPage.ResumeLayout(false);
            this.helpPage.PerformLayout();
            this.leftPanel.ResumeLayout(false);
            this.leftPanel.PerformLayout();
            this.rightPanel.ResumeLayout(false);
            this.rightPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.historyGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.historyView)).EndInit();
            this.chartHost.ResumeLayout(false);
            this.chartHost.PerformLayout();
            this.chartHostHeader.ResumeLayout(false);
            this.chartHostHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.allSignalsView)).EndInit();
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.bottomPanelHeader.ResumeLayout(false);
            this.bottomPanelHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.positionGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSecond)).EndInit();
            this.panelTwo.ResumeLayout(false);
            this.panelTwo.PerformLayout();
            this.panelTwoHeader.ResumeLayout(false);
            this.panelTwoHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.orderGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thirdSignalsView)).EndInit();
            this.fourthPanel.ResumeLayout(false);
            this.fourthPanel.PerformLayout();
            this.fourthPanelHeader.ResumeLayout(false);
            this.fourthPanelHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alertGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alertView)).EndInit();
            this.alertPanel.ResumeLayout(false);
            this.alertPanel.PerformLayout();
            this.alertPanelHeader.ResumeLayout(false);
            this.alertPanelHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tradeGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fifthSignalsView)).EndInit();
            this.buttonPanel.ResumeLayout(false);
            this.buttonPanel.PerformLayout();
            this.optionsPanel.ResumeLayout(false);
            this.optionsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.intervalUpDown)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.detailGrid)).EndInit();
            this.selectionSplit.Panel1.ResumeLayout(false);
            this.selectionSplit.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.selectionSplit)).EndInit();
            this.selectionSplit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.signalGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rowGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logGrid)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
