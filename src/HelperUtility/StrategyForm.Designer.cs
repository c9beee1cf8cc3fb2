// Designer code of the strategy window. No designer file came with the form: this one creates the
// controls that StrategyForm.cs declares and the ones the code uses under names declared nowhere,
// lays them out on nine tabs and wires the handlers that the form defines and nothing else wires.
namespace HelperUtility
{
    public partial class StrategyForm
    {
        private System.Windows.Forms.CheckBox publishSignalsCheckBox;
        private System.Windows.Forms.CheckBox leaveOutLastDayCheckBox;
        private System.Windows.Forms.CheckBox chkMessage;
        private System.Windows.Forms.CheckBox downloadHistoryCheckBox;
        private System.Windows.Forms.CheckBox ch_SelectedRecords;
        private System.Windows.Forms.Button publishButton;
        private System.Windows.Forms.Button loadStudiesButton;
        private System.Windows.Forms.ProgressBar loadProgressBar;
        private System.Windows.Forms.ProgressBar BulkStagePgbar;
        private System.Windows.Forms.ProgressBar downloadProgressBar;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.fileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveStudyDialog = new System.Windows.Forms.SaveFileDialog();
            this.openConfigDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveConfigDialog = new System.Windows.Forms.SaveFileDialog();
            this.progressTimer = new System.Windows.Forms.Timer(this.components);
            this.pollTimer = new System.Windows.Forms.Timer(this.components);
            this.LoadWorker = new System.ComponentModel.BackgroundWorker();
            this.toolbarPanel = new System.Windows.Forms.Panel();
            this.cb_strtgytype = new System.Windows.Forms.ComboBox();
            this.loadStudiesButton = new System.Windows.Forms.Button();
            this.ResetButton = new System.Windows.Forms.Button();
            this.LoadButton2 = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.MoveUpButton = new System.Windows.Forms.Button();
            this.RefreshButton = new System.Windows.Forms.Button();
            this.ExportButton = new System.Windows.Forms.Button();
            this.publishButton = new System.Windows.Forms.Button();
            this.publishSignalsCheckBox = new System.Windows.Forms.CheckBox();
            this.StartButton = new System.Windows.Forms.Button();
            this.StopButton = new System.Windows.Forms.Button();
            this.AddButton = new System.Windows.Forms.Button();
            this.downloadHistoryCheckBox = new System.Windows.Forms.CheckBox();
            this.downloadProgressBar = new System.Windows.Forms.ProgressBar();
            this.loadProgressBar = new System.Windows.Forms.ProgressBar();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.StrategyCountLabel = new System.Windows.Forms.Label();
            this.TradeCountLabel = new System.Windows.Forms.Label();
            this.StatusLabel = new System.Windows.Forms.Label();
            this.statusLabel = new System.Windows.Forms.Label();
            this.elapsedLabel = new System.Windows.Forms.Label();
            this.etaLabel = new System.Windows.Forms.Label();
            this.mainTabs = new System.Windows.Forms.TabControl();
            this.logTab = new System.Windows.Forms.TabPage();
            this.layoutTab = new System.Windows.Forms.TabPage();
            this.chartTab = new System.Windows.Forms.TabPage();
            this.optimisationTab = new System.Windows.Forms.TabPage();
            this.settingsTab = new System.Windows.Forms.TabPage();
            this.advancedTab = new System.Windows.Forms.TabPage();
            this.numericTab = new System.Windows.Forms.TabPage();
            this.gridTab = new System.Windows.Forms.TabPage();
            this.devTab = new System.Windows.Forms.TabPage();
            this.sortPanel = new System.Windows.Forms.Panel();
            this.sortGroup = new System.Windows.Forms.GroupBox();
            this.ascendingRadio = new System.Windows.Forms.RadioButton();
            this.descendingRadio = new System.Windows.Forms.RadioButton();
            this.noSortRadio = new System.Windows.Forms.RadioButton();
            this.scripCombo = new System.Windows.Forms.ComboBox();
            this.autoRefreshCheck = new System.Windows.Forms.CheckBox();
            this.searchTextBox = new System.Windows.Forms.TextBox();
            this.showHiddenCheck = new System.Windows.Forms.CheckBox();
            this.autoScrollCheck = new System.Windows.Forms.CheckBox();
            this.clearButton = new System.Windows.Forms.Button();
            this.strategyGrid = new HelperUtility.SafeDataGridView();
            this.leftSplitter = new System.Windows.Forms.Splitter();
            this.logPanel = new System.Windows.Forms.Panel();
            this.logLabel = new System.Windows.Forms.Label();
            this.logListBox = new System.Windows.Forms.ListBox();
            this.colDevId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDevName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDevValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDevDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDevStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDevNote = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDevCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDevTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDevSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colDevAction = new System.Windows.Forms.DataGridViewButtonColumn();
            this.colDevEdit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDevView = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDevOpen = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDevEnabled = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colDevRun = new System.Windows.Forms.DataGridViewButtonColumn();
            this.reportPanel = new System.Windows.Forms.Panel();
            this.FilterGroup = new System.Windows.Forms.GroupBox();
            this.dailyRadio = new System.Windows.Forms.RadioButton();
            this.weeklyRadio = new System.Windows.Forms.RadioButton();
            this.monthlyRadio = new System.Windows.Forms.RadioButton();
            this.yearlyRadio = new System.Windows.Forms.RadioButton();
            this.DatePicker = new System.Windows.Forms.DateTimePicker();
            this.devGroup = new System.Windows.Forms.GroupBox();
            this.DisplayRadio = new System.Windows.Forms.RadioButton();
            this.GridControlRadio = new System.Windows.Forms.RadioButton();
            this.frequencyGroup = new System.Windows.Forms.GroupBox();
            this.includeAllRadio = new System.Windows.Forms.RadioButton();
            this.includeSelectedRadio = new System.Windows.Forms.RadioButton();
            this.LoadButton = new System.Windows.Forms.Button();
            this.ApplyButton = new System.Windows.Forms.Button();
            this.ExecuteButton = new System.Windows.Forms.Button();
            this.ConnectButton = new System.Windows.Forms.Button();
            this.ExportCheckBox = new System.Windows.Forms.CheckBox();
            this.ReturnSignalsCheck = new System.Windows.Forms.CheckBox();
            this.ProfitabilityCheck = new System.Windows.Forms.CheckBox();
            this.CascadeCheckBox = new System.Windows.Forms.CheckBox();
            this.includeAllCheckBox = new System.Windows.Forms.CheckBox();
            this.layoutSplitter = new System.Windows.Forms.SplitContainer();
            this.ExportGrid = new DevExpress.XtraGrid.GridControl();
            this.GridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.DailyGrid = new HelperUtility.SafeDataGridView();
            this.colChartDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChartOpen = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChartHigh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChartLow = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChartClose = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChartVolume = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChartEquity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChartDrawdown = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChartTrades = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChartWins = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChartLosses = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChartPnl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChartCumPnl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChartExposure = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChartMargin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChartFees = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChartTax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChartNet = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChartGross = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChartBenchmark = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChartIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChartSignal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChartEntry = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChartExit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChartTag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChartNote = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colOrderId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOrderType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOrderPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chartPanel = new System.Windows.Forms.Panel();
            this.CheckAllButton = new System.Windows.Forms.Button();
            this.UncheckAllButton = new System.Windows.Forms.Button();
            this.showSignalsCheck = new System.Windows.Forms.CheckBox();
            this.chartDataGrid = new System.Windows.Forms.DataGridView();
            this.colRank = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNetProfit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTrades = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colWinRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMaxDrawdown = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProfitFactor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSharpe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colExpectancy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStartDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEndDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colParameters = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCommission = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSlippage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDuration = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNotes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProgress = new HelperUtility.DataGridViewProgressColumn();
            this.ResultsGrid = new System.Windows.Forms.DataGridView();
            this.colDevSymbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDevQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDevSide = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDevTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDevProgressBar = new HelperUtility.DataGridViewProgressColumn();
            this.colDevDelete = new System.Windows.Forms.DataGridViewButtonColumn();
            this.colDevFlag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDevComment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.summaryGroup = new System.Windows.Forms.GroupBox();
            this.rightSplitter = new System.Windows.Forms.Splitter();
            this.strategyGroup = new System.Windows.Forms.GroupBox();
            this.maxPositionLabel = new System.Windows.Forms.Label();
            this.maxPositionTextBox = new System.Windows.Forms.TextBox();
            this.allowShortCheck = new System.Windows.Forms.CheckBox();
            this.strategyNameLabel = new System.Windows.Forms.Label();
            this.peak2ThresholdBox = new System.Windows.Forms.TextBox();
            this.peak2CheckBox = new System.Windows.Forms.CheckBox();
            this.strategyDescLabel = new System.Windows.Forms.Label();
            this.peak3ThresholdBox = new System.Windows.Forms.TextBox();
            this.peak3CheckBox = new System.Windows.Forms.CheckBox();
            this.errorGroup = new System.Windows.Forms.GroupBox();
            this.ch_SelectedRecords = new System.Windows.Forms.CheckBox();
            this.leaveOutLastDayCheckBox = new System.Windows.Forms.CheckBox();
            this.chkMessage = new System.Windows.Forms.CheckBox();
            this.showChartCheckBox = new System.Windows.Forms.CheckBox();
            this.connectionGroup = new System.Windows.Forms.GroupBox();
            this.serverTextBox = new System.Windows.Forms.TextBox();
            this.SaveButton = new System.Windows.Forms.Button();
            this.authGroup = new System.Windows.Forms.GroupBox();
            this.SelectedModeRadio = new System.Windows.Forms.RadioButton();
            this.sqlAuthRadio = new System.Windows.Forms.RadioButton();
            this.tcpRadio = new System.Windows.Forms.RadioButton();
            this.pipeRadio = new System.Windows.Forms.RadioButton();
            this.credentialsGroup = new System.Windows.Forms.GroupBox();
            this.timeoutLabel = new System.Windows.Forms.Label();
            this.TitleTextBox = new System.Windows.Forms.TextBox();
            this.PeriodComboBox = new System.Windows.Forms.ComboBox();
            this.OptionsGroup = new System.Windows.Forms.GroupBox();
            this.sourceGroup = new System.Windows.Forms.GroupBox();
            this.sourceFileRadio = new System.Windows.Forms.RadioButton();
            this.sourceDbRadio = new System.Windows.Forms.RadioButton();
            this.loadConfigButton = new System.Windows.Forms.Button();
            this.advancedGroup = new System.Windows.Forms.GroupBox();
            this.cacheGroup = new System.Windows.Forms.GroupBox();
            this.flushCacheButton = new System.Windows.Forms.Button();
            this.clearCacheButton = new System.Windows.Forms.Button();
            this.retryGroup = new System.Windows.Forms.GroupBox();
            this.applyButton = new System.Windows.Forms.Button();
            this.retryButton = new System.Windows.Forms.Button();
            this.timeoutGroup = new System.Windows.Forms.GroupBox();
            this.moveDownLabel = new System.Windows.Forms.Label();
            this.moveDownButton = new System.Windows.Forms.Button();
            this.moveUpLabel = new System.Windows.Forms.Label();
            this.moveUpButton = new System.Windows.Forms.Button();
            this.orderLabel = new System.Windows.Forms.Label();
            this.removeRuleButton = new System.Windows.Forms.Button();
            this.BulkStagePgbar = new System.Windows.Forms.ProgressBar();
            this.exportStudiesButton = new System.Windows.Forms.Button();
            this.exportTradesButton = new System.Windows.Forms.Button();
            this.exportTradesCheckBox = new System.Windows.Forms.CheckBox();
            this.riskGroup = new System.Windows.Forms.GroupBox();
            this.riskModeLabel = new System.Windows.Forms.Label();
            this.riskModeCombo = new System.Windows.Forms.ComboBox();
            this.useTrailingStopCheck = new System.Windows.Forms.CheckBox();
            this.useBreakevenCheck = new System.Windows.Forms.CheckBox();
            this.riskLimitLabel = new System.Windows.Forms.Label();
            this.riskLimitTextBox = new System.Windows.Forms.TextBox();
            this.addRuleButton = new System.Windows.Forms.Button();
            this.trailingLabel = new System.Windows.Forms.Label();
            this.rulesLabel = new System.Windows.Forms.Label();
            this.rulesCountLabel = new System.Windows.Forms.Label();
            this.rulesList = new System.Windows.Forms.ListView();
            this.rulesProgressBar = new System.Windows.Forms.ProgressBar();
            this.numericGroup = new System.Windows.Forms.GroupBox();
            this.useCompoundCheck = new System.Windows.Forms.CheckBox();
            this.multiplierLabel = new System.Windows.Forms.Label();
            this.multiplierNumeric = new System.Windows.Forms.NumericUpDown();
            this.lookbackLabel = new System.Windows.Forms.Label();
            this.lookbackNumeric = new System.Windows.Forms.NumericUpDown();
            this.thresholdLabel = new System.Windows.Forms.Label();
            this.thresholdNumeric = new System.Windows.Forms.NumericUpDown();
            this.applyNumericButton = new System.Windows.Forms.Button();
            this.resetNumericButton = new System.Windows.Forms.Button();
            this.defaultNumericButton = new System.Windows.Forms.Button();
            this.filterGroup = new System.Windows.Forms.GroupBox();
            this.monthlyStrikeRateCheckBox = new System.Windows.Forms.CheckBox();
            this.concatenatedParamsCheckBox = new System.Windows.Forms.CheckBox();
            this.filterRangeCheck = new System.Windows.Forms.CheckBox();
            this.filterMaxCheck = new System.Windows.Forms.CheckBox();
            this.filterMinCheck = new System.Windows.Forms.CheckBox();
            this.combinedReportCheckBox = new System.Windows.Forms.CheckBox();
            this.filterClearButton = new System.Windows.Forms.Button();
            this.filterApplyButton = new System.Windows.Forms.Button();
            this.gridPanel = new System.Windows.Forms.Panel();
            this.filePathTextBox = new System.Windows.Forms.TextBox();
            this.gridExportButton = new System.Windows.Forms.Button();
            this.gridRefreshButton = new System.Windows.Forms.Button();
            this.gridSearchButton = new System.Windows.Forms.Button();
            this.addSelectedButton = new System.Windows.Forms.Button();
            this.gridLabel = new System.Windows.Forms.Label();
            this.gridFilterTextBox = new System.Windows.Forms.TextBox();
            this.gridWrapCheck = new System.Windows.Forms.CheckBox();
            this.resultsGrid = new System.Windows.Forms.DataGridView();
            this.colGridId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colGridName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colGridValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colGridDelta = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colGridProgress = new HelperUtility.DataGridViewProgressColumn();
            this.colGridNote = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ImportButton = new System.Windows.Forms.Button();
            this.DisconnectButton = new System.Windows.Forms.Button();
            this.devLabel = new System.Windows.Forms.Label();
            this.UseOaDatesRadio = new System.Windows.Forms.RadioButton();
            this.devSimRadio = new System.Windows.Forms.RadioButton();
            this.DeleteButton = new System.Windows.Forms.Button();
            this.PreviewButton = new System.Windows.Forms.Button();
            this.devEnabledCheck = new System.Windows.Forms.CheckBox();
            this.devNumeric = new System.Windows.Forms.NumericUpDown();
            this.toolbarPanel.SuspendLayout();
            this.mainTabs.SuspendLayout();
            this.logTab.SuspendLayout();
            this.layoutTab.SuspendLayout();
            this.chartTab.SuspendLayout();
            this.optimisationTab.SuspendLayout();
            this.settingsTab.SuspendLayout();
            this.advancedTab.SuspendLayout();
            this.numericTab.SuspendLayout();
            this.gridTab.SuspendLayout();
            this.devTab.SuspendLayout();
            this.sortPanel.SuspendLayout();
            this.sortGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.strategyGrid)).BeginInit();
            this.logPanel.SuspendLayout();
            this.reportPanel.SuspendLayout();
            this.FilterGroup.SuspendLayout();
            this.devGroup.SuspendLayout();
            this.frequencyGroup.SuspendLayout();
            this.layoutSplitter.Panel1.SuspendLayout();
            this.layoutSplitter.Panel2.SuspendLayout();
            this.layoutSplitter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutSplitter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExportGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DailyGrid)).BeginInit();
            this.chartPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartDataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ResultsGrid)).BeginInit();
            this.summaryGroup.SuspendLayout();
            this.strategyGroup.SuspendLayout();
            this.errorGroup.SuspendLayout();
            this.connectionGroup.SuspendLayout();
            this.authGroup.SuspendLayout();
            this.credentialsGroup.SuspendLayout();
            this.OptionsGroup.SuspendLayout();
            this.sourceGroup.SuspendLayout();
            this.advancedGroup.SuspendLayout();
            this.cacheGroup.SuspendLayout();
            this.retryGroup.SuspendLayout();
            this.timeoutGroup.SuspendLayout();
            this.riskGroup.SuspendLayout();
            this.numericGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.multiplierNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookbackNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thresholdNumeric)).BeginInit();
            this.filterGroup.SuspendLayout();
            this.gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resultsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.devNumeric)).BeginInit();
            this.SuspendLayout();
            // 
            // fileDialog
            // 
            this.fileDialog.Multiselect = true;
            // 
            // saveStudyDialog
            // 
            // 
            // openConfigDialog
            // 
            // 
            // saveConfigDialog
            // 
            // 
            // progressTimer
            // 
            this.progressTimer.Tick += new System.EventHandler(this.UpdateLoadProgress);
            // 
            // pollTimer
            // 
            // 
            // LoadWorker
            // 
            this.LoadWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnStatusRefresh);
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.Controls.Add(this.etaLabel);
            this.toolbarPanel.Controls.Add(this.elapsedLabel);
            this.toolbarPanel.Controls.Add(this.statusLabel);
            this.toolbarPanel.Controls.Add(this.StatusLabel);
            this.toolbarPanel.Controls.Add(this.TradeCountLabel);
            this.toolbarPanel.Controls.Add(this.StrategyCountLabel);
            this.toolbarPanel.Controls.Add(this.progressBar);
            this.toolbarPanel.Controls.Add(this.loadProgressBar);
            this.toolbarPanel.Controls.Add(this.downloadProgressBar);
            this.toolbarPanel.Controls.Add(this.downloadHistoryCheckBox);
            this.toolbarPanel.Controls.Add(this.AddButton);
            this.toolbarPanel.Controls.Add(this.StopButton);
            this.toolbarPanel.Controls.Add(this.StartButton);
            this.toolbarPanel.Controls.Add(this.publishSignalsCheckBox);
            this.toolbarPanel.Controls.Add(this.publishButton);
            this.toolbarPanel.Controls.Add(this.ExportButton);
            this.toolbarPanel.Controls.Add(this.RefreshButton);
            this.toolbarPanel.Controls.Add(this.MoveUpButton);
            this.toolbarPanel.Controls.Add(this.CloseButton);
            this.toolbarPanel.Controls.Add(this.LoadButton2);
            this.toolbarPanel.Controls.Add(this.ResetButton);
            this.toolbarPanel.Controls.Add(this.loadStudiesButton);
            this.toolbarPanel.Controls.Add(this.cb_strtgytype);
            this.toolbarPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolbarPanel.Size = new System.Drawing.Size(1000, 90);
            this.toolbarPanel.Name = "toolbarPanel";
            // 
            // cb_strtgytype
            // 
            this.cb_strtgytype.Items.AddRange(new object[] {
            "Pair",
            "Spread",
            "Intra Month",
            "Inter Month"});
            this.cb_strtgytype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_strtgytype.Location = new System.Drawing.Point(6, 6);
            this.cb_strtgytype.Size = new System.Drawing.Size(130, 21);
            this.cb_strtgytype.Name = "cb_strtgytype";
            // 
            // loadStudiesButton
            // 
            this.loadStudiesButton.Text = "Load studies";
            this.loadStudiesButton.Location = new System.Drawing.Point(142, 6);
            this.loadStudiesButton.Size = new System.Drawing.Size(100, 24);
            this.loadStudiesButton.Name = "loadStudiesButton";
            this.loadStudiesButton.Click += new System.EventHandler(this.OnLoadStudiesClick);
            // 
            // ResetButton
            // 
            this.ResetButton.Text = "Load history";
            this.ResetButton.Location = new System.Drawing.Point(248, 6);
            this.ResetButton.Size = new System.Drawing.Size(100, 24);
            this.ResetButton.Name = "ResetButton";
            this.ResetButton.Click += new System.EventHandler(this.OnStartLoadClicked);
            // 
            // LoadButton2
            // 
            this.LoadButton2.Text = "Intraday data";
            this.LoadButton2.Location = new System.Drawing.Point(354, 6);
            this.LoadButton2.Size = new System.Drawing.Size(100, 24);
            this.LoadButton2.Name = "LoadButton2";
            this.LoadButton2.Click += new System.EventHandler(this.OnFormLoad);
            // 
            // CloseButton
            // 
            this.CloseButton.Text = "EOD data";
            this.CloseButton.Location = new System.Drawing.Point(460, 6);
            this.CloseButton.Size = new System.Drawing.Size(100, 24);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Click += new System.EventHandler(this.OnRefreshClick);
            // 
            // MoveUpButton
            // 
            this.MoveUpButton.Text = "Run";
            this.MoveUpButton.Location = new System.Drawing.Point(566, 6);
            this.MoveUpButton.Size = new System.Drawing.Size(100, 24);
            this.MoveUpButton.Name = "MoveUpButton";
            this.MoveUpButton.Click += new System.EventHandler(this.OnRunClick);
            // 
            // RefreshButton
            // 
            this.RefreshButton.Text = "Start";
            this.RefreshButton.Location = new System.Drawing.Point(672, 6);
            this.RefreshButton.Size = new System.Drawing.Size(100, 24);
            this.RefreshButton.Name = "RefreshButton";
            this.RefreshButton.Click += new System.EventHandler(this.ToggleScripRunning);
            // 
            // ExportButton
            // 
            this.ExportButton.Text = "Stop";
            this.ExportButton.Location = new System.Drawing.Point(778, 6);
            this.ExportButton.Size = new System.Drawing.Size(100, 24);
            this.ExportButton.Name = "ExportButton";
            this.ExportButton.Click += new System.EventHandler(this.ToggleScripRunning);
            // 
            // publishButton
            // 
            this.publishButton.Text = "Publish";
            this.publishButton.Location = new System.Drawing.Point(884, 6);
            this.publishButton.Size = new System.Drawing.Size(100, 24);
            this.publishButton.Name = "publishButton";
            this.publishButton.Click += new System.EventHandler(this.OnPublishClick);
            // 
            // publishSignalsCheckBox
            // 
            this.publishSignalsCheckBox.Text = "Publish signals";
            this.publishSignalsCheckBox.Location = new System.Drawing.Point(6, 34);
            this.publishSignalsCheckBox.AutoSize = true;
            this.publishSignalsCheckBox.Name = "publishSignalsCheckBox";
            this.publishSignalsCheckBox.Click += new System.EventHandler(this.OnPublishCheckClick);
            // 
            // StartButton
            // 
            this.StartButton.Text = "Signal logs";
            this.StartButton.Location = new System.Drawing.Point(6, 58);
            this.StartButton.Size = new System.Drawing.Size(100, 24);
            this.StartButton.Name = "StartButton";
            this.StartButton.Click += new System.EventHandler(this.WriteAllSignalLogs);
            // 
            // StopButton
            // 
            this.StopButton.Text = "Save API log";
            this.StopButton.Location = new System.Drawing.Point(112, 58);
            this.StopButton.Size = new System.Drawing.Size(100, 24);
            this.StopButton.Name = "StopButton";
            this.StopButton.Click += new System.EventHandler(this.SaveLogFile);
            // 
            // AddButton
            // 
            this.AddButton.Text = "Import timings";
            this.AddButton.Location = new System.Drawing.Point(218, 58);
            this.AddButton.Size = new System.Drawing.Size(100, 24);
            this.AddButton.Name = "AddButton";
            this.AddButton.Click += new System.EventHandler(this.ImportHistoryFiles);
            // 
            // downloadHistoryCheckBox
            // 
            this.downloadHistoryCheckBox.Text = "Download history";
            this.downloadHistoryCheckBox.Location = new System.Drawing.Point(324, 58);
            this.downloadHistoryCheckBox.AutoSize = true;
            this.downloadHistoryCheckBox.Name = "downloadHistoryCheckBox";
            // 
            // downloadProgressBar
            // 
            this.downloadProgressBar.Visible = false;
            this.downloadProgressBar.Location = new System.Drawing.Point(460, 58);
            this.downloadProgressBar.Size = new System.Drawing.Size(120, 20);
            this.downloadProgressBar.Name = "downloadProgressBar";
            // 
            // loadProgressBar
            // 
            this.loadProgressBar.Visible = false;
            this.loadProgressBar.Location = new System.Drawing.Point(586, 58);
            this.loadProgressBar.Size = new System.Drawing.Size(120, 20);
            this.loadProgressBar.Name = "loadProgressBar";
            // 
            // progressBar
            // 
            this.progressBar.Visible = false;
            this.progressBar.Location = new System.Drawing.Point(712, 58);
            this.progressBar.Size = new System.Drawing.Size(120, 20);
            this.progressBar.Name = "progressBar";
            // 
            // StrategyCountLabel
            // 
            this.StrategyCountLabel.Location = new System.Drawing.Point(838, 58);
            this.StrategyCountLabel.AutoSize = true;
            this.StrategyCountLabel.Name = "StrategyCountLabel";
            // 
            // TradeCountLabel
            // 
            this.TradeCountLabel.Location = new System.Drawing.Point(6, 86);
            this.TradeCountLabel.AutoSize = true;
            this.TradeCountLabel.Name = "TradeCountLabel";
            // 
            // StatusLabel
            // 
            this.StatusLabel.Location = new System.Drawing.Point(122, 86);
            this.StatusLabel.AutoSize = true;
            this.StatusLabel.Name = "StatusLabel";
            // 
            // statusLabel
            // 
            this.statusLabel.Location = new System.Drawing.Point(238, 86);
            this.statusLabel.AutoSize = true;
            this.statusLabel.Name = "statusLabel";
            // 
            // elapsedLabel
            // 
            this.elapsedLabel.Location = new System.Drawing.Point(354, 86);
            this.elapsedLabel.AutoSize = true;
            this.elapsedLabel.Name = "elapsedLabel";
            // 
            // etaLabel
            // 
            this.etaLabel.Location = new System.Drawing.Point(470, 86);
            this.etaLabel.AutoSize = true;
            this.etaLabel.Name = "etaLabel";
            // 
            // mainTabs
            // 
            this.mainTabs.Controls.Add(this.logTab);
            this.mainTabs.Controls.Add(this.layoutTab);
            this.mainTabs.Controls.Add(this.chartTab);
            this.mainTabs.Controls.Add(this.optimisationTab);
            this.mainTabs.Controls.Add(this.settingsTab);
            this.mainTabs.Controls.Add(this.advancedTab);
            this.mainTabs.Controls.Add(this.numericTab);
            this.mainTabs.Controls.Add(this.gridTab);
            this.mainTabs.Controls.Add(this.devTab);
            this.mainTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTabs.Name = "mainTabs";
            // 
            // logTab
            // 
            this.logTab.Controls.Add(this.logPanel);
            this.logTab.Controls.Add(this.leftSplitter);
            this.logTab.Controls.Add(this.strategyGrid);
            this.logTab.Controls.Add(this.sortPanel);
            this.logTab.Text = "Studies";
            this.logTab.UseVisualStyleBackColor = true;
            this.logTab.Name = "logTab";
            // 
            // layoutTab
            // 
            this.layoutTab.Controls.Add(this.layoutSplitter);
            this.layoutTab.Controls.Add(this.reportPanel);
            this.layoutTab.Text = "Signals";
            this.layoutTab.UseVisualStyleBackColor = true;
            this.layoutTab.Name = "layoutTab";
            // 
            // chartTab
            // 
            this.chartTab.Controls.Add(this.chartDataGrid);
            this.chartTab.Controls.Add(this.chartPanel);
            this.chartTab.Text = "Data";
            this.chartTab.UseVisualStyleBackColor = true;
            this.chartTab.Name = "chartTab";
            // 
            // optimisationTab
            // 
            this.optimisationTab.Controls.Add(this.ResultsGrid);
            this.optimisationTab.Controls.Add(this.rightSplitter);
            this.optimisationTab.Controls.Add(this.summaryGroup);
            this.optimisationTab.Text = "Runs";
            this.optimisationTab.UseVisualStyleBackColor = true;
            this.optimisationTab.Name = "optimisationTab";
            // 
            // settingsTab
            // 
            this.settingsTab.Controls.Add(this.loadConfigButton);
            this.settingsTab.Controls.Add(this.OptionsGroup);
            this.settingsTab.Controls.Add(this.credentialsGroup);
            this.settingsTab.Controls.Add(this.authGroup);
            this.settingsTab.Controls.Add(this.connectionGroup);
            this.settingsTab.Text = "Messages";
            this.settingsTab.UseVisualStyleBackColor = true;
            this.settingsTab.Name = "settingsTab";
            // 
            // advancedTab
            // 
            this.advancedTab.Controls.Add(this.riskGroup);
            this.advancedTab.Controls.Add(this.exportTradesCheckBox);
            this.advancedTab.Controls.Add(this.exportTradesButton);
            this.advancedTab.Controls.Add(this.exportStudiesButton);
            this.advancedTab.Controls.Add(this.advancedGroup);
            this.advancedTab.Text = "Study files";
            this.advancedTab.UseVisualStyleBackColor = true;
            this.advancedTab.Name = "advancedTab";
            // 
            // numericTab
            // 
            this.numericTab.Controls.Add(this.filterGroup);
            this.numericTab.Controls.Add(this.numericGroup);
            this.numericTab.Text = "Settings";
            this.numericTab.UseVisualStyleBackColor = true;
            this.numericTab.Name = "numericTab";
            // 
            // gridTab
            // 
            this.gridTab.Controls.Add(this.resultsGrid);
            this.gridTab.Controls.Add(this.gridPanel);
            this.gridTab.Text = "Optimisation";
            this.gridTab.UseVisualStyleBackColor = true;
            this.gridTab.Name = "gridTab";
            // 
            // devTab
            // 
            this.devTab.Controls.Add(this.devNumeric);
            this.devTab.Controls.Add(this.devEnabledCheck);
            this.devTab.Controls.Add(this.PreviewButton);
            this.devTab.Controls.Add(this.DeleteButton);
            this.devTab.Controls.Add(this.devSimRadio);
            this.devTab.Controls.Add(this.UseOaDatesRadio);
            this.devTab.Controls.Add(this.devLabel);
            this.devTab.Controls.Add(this.DisconnectButton);
            this.devTab.Controls.Add(this.ImportButton);
            this.devTab.Text = "Alert files";
            this.devTab.UseVisualStyleBackColor = true;
            this.devTab.Name = "devTab";
            // 
            // sortPanel
            // 
            this.sortPanel.Controls.Add(this.clearButton);
            this.sortPanel.Controls.Add(this.autoScrollCheck);
            this.sortPanel.Controls.Add(this.showHiddenCheck);
            this.sortPanel.Controls.Add(this.searchTextBox);
            this.sortPanel.Controls.Add(this.autoRefreshCheck);
            this.sortPanel.Controls.Add(this.scripCombo);
            this.sortPanel.Controls.Add(this.sortGroup);
            this.sortPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.sortPanel.Size = new System.Drawing.Size(992, 60);
            this.sortPanel.Name = "sortPanel";
            // 
            // sortGroup
            // 
            this.sortGroup.Controls.Add(this.noSortRadio);
            this.sortGroup.Controls.Add(this.descendingRadio);
            this.sortGroup.Controls.Add(this.ascendingRadio);
            this.sortGroup.Text = "Show";
            this.sortGroup.Location = new System.Drawing.Point(6, 6);
            this.sortGroup.Size = new System.Drawing.Size(260, 48);
            this.sortGroup.Name = "sortGroup";
            // 
            // ascendingRadio
            // 
            this.ascendingRadio.Text = "Scrips";
            this.ascendingRadio.Tag = "0";
            this.ascendingRadio.Location = new System.Drawing.Point(6, 18);
            this.ascendingRadio.Size = new System.Drawing.Size(70, 20);
            this.ascendingRadio.Name = "ascendingRadio";
            this.ascendingRadio.CheckedChanged += new System.EventHandler(this.PopulateScripCombo);
            // 
            // descendingRadio
            // 
            this.descendingRadio.Text = "Groups";
            this.descendingRadio.Tag = "1";
            this.descendingRadio.Location = new System.Drawing.Point(82, 18);
            this.descendingRadio.Size = new System.Drawing.Size(70, 20);
            this.descendingRadio.Name = "descendingRadio";
            this.descendingRadio.CheckedChanged += new System.EventHandler(this.PopulateScripCombo);
            // 
            // noSortRadio
            // 
            this.noSortRadio.Text = "None";
            this.noSortRadio.Tag = "2";
            this.noSortRadio.Location = new System.Drawing.Point(158, 18);
            this.noSortRadio.Size = new System.Drawing.Size(70, 20);
            this.noSortRadio.Name = "noSortRadio";
            this.noSortRadio.CheckedChanged += new System.EventHandler(this.PopulateScripCombo);
            // 
            // scripCombo
            // 
            this.scripCombo.Location = new System.Drawing.Point(272, 6);
            this.scripCombo.Size = new System.Drawing.Size(160, 21);
            this.scripCombo.Name = "scripCombo";
            // 
            // autoRefreshCheck
            // 
            this.autoRefreshCheck.Text = "Check all";
            this.autoRefreshCheck.Location = new System.Drawing.Point(438, 6);
            this.autoRefreshCheck.AutoSize = true;
            this.autoRefreshCheck.Name = "autoRefreshCheck";
            this.autoRefreshCheck.CheckedChanged += new System.EventHandler(this.SetAllRowChecks);
            // 
            // searchTextBox
            // 
            this.searchTextBox.Location = new System.Drawing.Point(574, 6);
            this.searchTextBox.Size = new System.Drawing.Size(120, 20);
            this.searchTextBox.Name = "searchTextBox";
            // 
            // showHiddenCheck
            // 
            this.showHiddenCheck.Text = "Show hidden";
            this.showHiddenCheck.Location = new System.Drawing.Point(700, 6);
            this.showHiddenCheck.AutoSize = true;
            this.showHiddenCheck.Name = "showHiddenCheck";
            // 
            // autoScrollCheck
            // 
            this.autoScrollCheck.Text = "Auto scroll";
            this.autoScrollCheck.Location = new System.Drawing.Point(836, 6);
            this.autoScrollCheck.AutoSize = true;
            this.autoScrollCheck.Name = "autoScrollCheck";
            // 
            // clearButton
            // 
            this.clearButton.Text = "Clear";
            this.clearButton.Location = new System.Drawing.Point(6, 58);
            this.clearButton.Size = new System.Drawing.Size(100, 24);
            this.clearButton.Name = "clearButton";
            // 
            // strategyGrid
            // 
            this.strategyGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDevId,
            this.colDevName,
            this.colDevValue,
            this.colDevDate,
            this.colDevStatus,
            this.colDevNote,
            this.colDevCount,
            this.colDevTotal,
            this.colDevSelected,
            this.colDevAction,
            this.colDevEdit,
            this.colDevView,
            this.colDevOpen,
            this.colDevEnabled,
            this.colDevRun});
            this.strategyGrid.Dock = System.Windows.Forms.DockStyle.Left;
            this.strategyGrid.AllowUserToAddRows = false;
            this.strategyGrid.Size = new System.Drawing.Size(550, 300);
            this.strategyGrid.Name = "strategyGrid";
            this.strategyGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.CommitGridCellEdit);
            this.strategyGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnGridCellClick);
            this.strategyGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnStrategyGridCellClick);
            this.strategyGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnScripCellClicked);
            this.strategyGrid.CurrentCellDirtyStateChanged += new System.EventHandler(this.CommitGridEditOnEvent);
            // 
            // leftSplitter
            // 
            this.leftSplitter.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftSplitter.Size = new System.Drawing.Size(4, 100);
            this.leftSplitter.Name = "leftSplitter";
            // 
            // logPanel
            // 
            this.logPanel.Controls.Add(this.logListBox);
            this.logPanel.Controls.Add(this.logLabel);
            this.logPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logPanel.Name = "logPanel";
            // 
            // logLabel
            // 
            this.logLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.logLabel.Text = "Log";
            this.logLabel.AutoSize = true;
            this.logLabel.Name = "logLabel";
            // 
            // logListBox
            // 
            this.logListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logListBox.Name = "logListBox";
            // 
            // colDevId
            // 
            this.colDevId.Name = StringResources.Strings.Get(124416);
            this.colDevId.HeaderText = "No.";
            this.colDevId.Visible = false;
            // 
            // colDevName
            // 
            this.colDevName.HeaderText = "Strategy";
            this.colDevName.Name = "colDevName";
            // 
            // colDevValue
            // 
            this.colDevValue.HeaderText = "Exch";
            this.colDevValue.Name = "colDevValue";
            // 
            // colDevDate
            // 
            this.colDevDate.Name = "ScripCode";
            this.colDevDate.HeaderText = "Code";
            // 
            // colDevStatus
            // 
            this.colDevStatus.Name = StringResources.Strings.Get(119236);
            this.colDevStatus.HeaderText = "Scrip";
            // 
            // colDevNote
            // 
            this.colDevNote.HeaderText = "";
            this.colDevNote.Name = "colDevNote";
            // 
            // colDevCount
            // 
            this.colDevCount.HeaderText = "";
            this.colDevCount.Name = "colDevCount";
            // 
            // colDevTotal
            // 
            this.colDevTotal.HeaderText = "Status";
            this.colDevTotal.Name = "colDevTotal";
            // 
            // colDevSelected
            // 
            this.colDevSelected.Name = "Run";
            this.colDevSelected.HeaderText = "Run";
            // 
            // colDevAction
            // 
            this.colDevAction.HeaderText = "Export";
            this.colDevAction.Text = "Export";
            this.colDevAction.UseColumnTextForButtonValue = true;
            this.colDevAction.Name = "colDevAction";
            // 
            // colDevEdit
            // 
            this.colDevEdit.HeaderText = "Bars";
            this.colDevEdit.Name = "colDevEdit";
            // 
            // colDevView
            // 
            this.colDevView.HeaderText = "";
            this.colDevView.Name = "colDevView";
            // 
            // colDevOpen
            // 
            this.colDevOpen.HeaderText = "";
            this.colDevOpen.Name = "colDevOpen";
            // 
            // colDevEnabled
            // 
            this.colDevEnabled.Name = StringResources.Strings.Get(111192);
            this.colDevEnabled.HeaderText = "Publish";
            // 
            // colDevRun
            // 
            this.colDevRun.HeaderText = "Remove";
            this.colDevRun.Text = "Remove";
            this.colDevRun.UseColumnTextForButtonValue = true;
            this.colDevRun.Name = "colDevRun";
            // 
            // reportPanel
            // 
            this.reportPanel.Controls.Add(this.includeAllCheckBox);
            this.reportPanel.Controls.Add(this.CascadeCheckBox);
            this.reportPanel.Controls.Add(this.ProfitabilityCheck);
            this.reportPanel.Controls.Add(this.ReturnSignalsCheck);
            this.reportPanel.Controls.Add(this.ExportCheckBox);
            this.reportPanel.Controls.Add(this.ConnectButton);
            this.reportPanel.Controls.Add(this.ExecuteButton);
            this.reportPanel.Controls.Add(this.ApplyButton);
            this.reportPanel.Controls.Add(this.LoadButton);
            this.reportPanel.Controls.Add(this.frequencyGroup);
            this.reportPanel.Controls.Add(this.devGroup);
            this.reportPanel.Controls.Add(this.FilterGroup);
            this.reportPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.reportPanel.Size = new System.Drawing.Size(992, 84);
            this.reportPanel.Name = "reportPanel";
            // 
            // FilterGroup
            // 
            this.FilterGroup.Controls.Add(this.DatePicker);
            this.FilterGroup.Controls.Add(this.yearlyRadio);
            this.FilterGroup.Controls.Add(this.monthlyRadio);
            this.FilterGroup.Controls.Add(this.weeklyRadio);
            this.FilterGroup.Controls.Add(this.dailyRadio);
            this.FilterGroup.Text = "Signals";
            this.FilterGroup.Location = new System.Drawing.Point(6, 6);
            this.FilterGroup.Size = new System.Drawing.Size(330, 72);
            this.FilterGroup.Name = "FilterGroup";
            // 
            // dailyRadio
            // 
            this.dailyRadio.Text = "All";
            this.dailyRadio.Tag = "0";
            this.dailyRadio.Checked = true;
            this.dailyRadio.Location = new System.Drawing.Point(6, 18);
            this.dailyRadio.Size = new System.Drawing.Size(60, 20);
            this.dailyRadio.Name = "dailyRadio";
            this.dailyRadio.CheckedChanged += new System.EventHandler(this.OnSourceRadioChanged);
            // 
            // weeklyRadio
            // 
            this.weeklyRadio.Text = "Live";
            this.weeklyRadio.Tag = "1";
            this.weeklyRadio.Location = new System.Drawing.Point(72, 18);
            this.weeklyRadio.Size = new System.Drawing.Size(60, 20);
            this.weeklyRadio.Name = "weeklyRadio";
            this.weeklyRadio.CheckedChanged += new System.EventHandler(this.OnSourceRadioChanged);
            // 
            // monthlyRadio
            // 
            this.monthlyRadio.Text = "On date";
            this.monthlyRadio.Tag = "2";
            this.monthlyRadio.Location = new System.Drawing.Point(138, 18);
            this.monthlyRadio.Size = new System.Drawing.Size(70, 20);
            this.monthlyRadio.Name = "monthlyRadio";
            this.monthlyRadio.CheckedChanged += new System.EventHandler(this.OnSourceRadioChanged);
            // 
            // yearlyRadio
            // 
            this.yearlyRadio.Text = "From date";
            this.yearlyRadio.Tag = "3";
            this.yearlyRadio.Location = new System.Drawing.Point(214, 18);
            this.yearlyRadio.Size = new System.Drawing.Size(80, 20);
            this.yearlyRadio.Name = "yearlyRadio";
            this.yearlyRadio.CheckedChanged += new System.EventHandler(this.OnSourceRadioChanged);
            // 
            // DatePicker
            // 
            this.DatePicker.Enabled = false;
            this.DatePicker.Location = new System.Drawing.Point(6, 42);
            this.DatePicker.Size = new System.Drawing.Size(130, 20);
            this.DatePicker.Name = "DatePicker";
            // 
            // devGroup
            // 
            this.devGroup.Controls.Add(this.GridControlRadio);
            this.devGroup.Controls.Add(this.DisplayRadio);
            this.devGroup.Text = "View";
            this.devGroup.Location = new System.Drawing.Point(342, 6);
            this.devGroup.Size = new System.Drawing.Size(160, 72);
            this.devGroup.Name = "devGroup";
            // 
            // DisplayRadio
            // 
            this.DisplayRadio.Text = "Grid";
            this.DisplayRadio.Checked = true;
            this.DisplayRadio.Location = new System.Drawing.Point(6, 18);
            this.DisplayRadio.Size = new System.Drawing.Size(60, 20);
            this.DisplayRadio.Name = "DisplayRadio";
            this.DisplayRadio.CheckedChanged += new System.EventHandler(this.OnLayoutSelectionChanged);
            // 
            // GridControlRadio
            // 
            this.GridControlRadio.Text = "Table";
            this.GridControlRadio.Location = new System.Drawing.Point(72, 18);
            this.GridControlRadio.Size = new System.Drawing.Size(60, 20);
            this.GridControlRadio.Name = "GridControlRadio";
            this.GridControlRadio.CheckedChanged += new System.EventHandler(this.OnLayoutSelectionChanged);
            // 
            // frequencyGroup
            // 
            this.frequencyGroup.Controls.Add(this.includeSelectedRadio);
            this.frequencyGroup.Controls.Add(this.includeAllRadio);
            this.frequencyGroup.Text = "Include";
            this.frequencyGroup.Location = new System.Drawing.Point(508, 6);
            this.frequencyGroup.Size = new System.Drawing.Size(130, 72);
            this.frequencyGroup.Name = "frequencyGroup";
            // 
            // includeAllRadio
            // 
            this.includeAllRadio.Text = "All";
            this.includeAllRadio.Location = new System.Drawing.Point(6, 18);
            this.includeAllRadio.AutoSize = true;
            this.includeAllRadio.Name = "includeAllRadio";
            // 
            // includeSelectedRadio
            // 
            this.includeSelectedRadio.Text = "Selected";
            this.includeSelectedRadio.Location = new System.Drawing.Point(6, 42);
            this.includeSelectedRadio.AutoSize = true;
            this.includeSelectedRadio.Name = "includeSelectedRadio";
            // 
            // LoadButton
            // 
            this.LoadButton.Text = "Reload";
            this.LoadButton.Location = new System.Drawing.Point(644, 6);
            this.LoadButton.Size = new System.Drawing.Size(100, 24);
            this.LoadButton.Name = "LoadButton";
            this.LoadButton.Click += new System.EventHandler(this.ClearSelectedGrid);
            // 
            // ApplyButton
            // 
            this.ApplyButton.Text = "Clear";
            this.ApplyButton.Location = new System.Drawing.Point(750, 6);
            this.ApplyButton.Size = new System.Drawing.Size(100, 24);
            this.ApplyButton.Name = "ApplyButton";
            this.ApplyButton.Click += new System.EventHandler(this.RefreshGridData);
            // 
            // ExecuteButton
            // 
            this.ExecuteButton.Text = "Close trade";
            this.ExecuteButton.Location = new System.Drawing.Point(856, 6);
            this.ExecuteButton.Size = new System.Drawing.Size(100, 24);
            this.ExecuteButton.Name = "ExecuteButton";
            this.ExecuteButton.Click += new System.EventHandler(this.OnExecuteClick);
            // 
            // ConnectButton
            // 
            this.ConnectButton.Text = "Export";
            this.ConnectButton.Location = new System.Drawing.Point(6, 82);
            this.ConnectButton.Size = new System.Drawing.Size(100, 24);
            this.ConnectButton.Name = "ConnectButton";
            this.ConnectButton.Click += new System.EventHandler(this.OnExportClick);
            // 
            // ExportCheckBox
            // 
            this.ExportCheckBox.Text = "Export";
            this.ExportCheckBox.Location = new System.Drawing.Point(112, 82);
            this.ExportCheckBox.Size = new System.Drawing.Size(70, 20);
            this.ExportCheckBox.Name = "ExportCheckBox";
            // 
            // ReturnSignalsCheck
            // 
            this.ReturnSignalsCheck.Text = "Signal-wise records";
            this.ReturnSignalsCheck.Location = new System.Drawing.Point(188, 82);
            this.ReturnSignalsCheck.AutoSize = true;
            this.ReturnSignalsCheck.Name = "ReturnSignalsCheck";
            // 
            // ProfitabilityCheck
            // 
            this.ProfitabilityCheck.Text = "Profitability";
            this.ProfitabilityCheck.Location = new System.Drawing.Point(324, 82);
            this.ProfitabilityCheck.AutoSize = true;
            this.ProfitabilityCheck.Name = "ProfitabilityCheck";
            // 
            // CascadeCheckBox
            // 
            this.CascadeCheckBox.Text = "Cascade";
            this.CascadeCheckBox.Location = new System.Drawing.Point(460, 82);
            this.CascadeCheckBox.AutoSize = true;
            this.CascadeCheckBox.Name = "CascadeCheckBox";
            // 
            // includeAllCheckBox
            // 
            this.includeAllCheckBox.Text = "All dates";
            this.includeAllCheckBox.Location = new System.Drawing.Point(596, 82);
            this.includeAllCheckBox.AutoSize = true;
            this.includeAllCheckBox.Name = "includeAllCheckBox";
            // 
            // layoutSplitter
            // 
            this.layoutSplitter.Panel1.Controls.Add(this.ExportGrid);
            this.layoutSplitter.Panel2.Controls.Add(this.DailyGrid);
            this.layoutSplitter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutSplitter.Name = "layoutSplitter";
            // 
            // ExportGrid
            // 
            this.ExportGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ExportGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView});
            this.ExportGrid.MainView = this.GridView;
            this.ExportGrid.Name = "ExportGrid";
            // 
            // GridView
            // 
            this.GridView.GridControl = this.ExportGrid;
            this.GridView.Name = "GridView";
            this.GridView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.FormatDisplayText);
            // 
            // DailyGrid
            // 
            this.DailyGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colChartDate,
            this.colChartOpen,
            this.colChartHigh,
            this.colChartLow,
            this.colChartClose,
            this.colChartVolume,
            this.colChartEquity,
            this.colChartDrawdown,
            this.colChartTrades,
            this.colChartWins,
            this.colChartLosses,
            this.colChartPnl,
            this.colChartCumPnl,
            this.colChartExposure,
            this.colChartMargin,
            this.colChartFees,
            this.colChartTax,
            this.colChartNet,
            this.colChartGross,
            this.colChartBenchmark,
            this.colChartIndex,
            this.colChartSignal,
            this.colChartEntry,
            this.colChartExit,
            this.colChartTag,
            this.colChartNote,
            this.colSelected,
            this.colOrderId,
            this.colOrderType,
            this.colOrderPrice});
            this.DailyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DailyGrid.AllowUserToAddRows = false;
            this.DailyGrid.Name = "DailyGrid";
            this.DailyGrid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.OnGridDataError);
            this.DailyGrid.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.OnSortCompare);
            // 
            // colChartDate
            // 
            this.colChartDate.HeaderText = "Exch";
            this.colChartDate.Name = "colChartDate";
            // 
            // colChartOpen
            // 
            this.colChartOpen.HeaderText = "Code";
            this.colChartOpen.Name = "colChartOpen";
            // 
            // colChartHigh
            // 
            this.colChartHigh.Name = "Ticker";
            this.colChartHigh.HeaderText = "Scrip";
            // 
            // colChartLow
            // 
            this.colChartLow.HeaderText = "Trade";
            this.colChartLow.Name = "colChartLow";
            // 
            // colChartClose
            // 
            this.colChartClose.HeaderText = "Type";
            this.colChartClose.Name = "colChartClose";
            // 
            // colChartVolume
            // 
            this.colChartVolume.HeaderText = "Qty";
            this.colChartVolume.Name = "colChartVolume";
            // 
            // colChartEquity
            // 
            this.colChartEquity.HeaderText = "Entry time";
            this.colChartEquity.Name = "colChartEquity";
            // 
            // colChartDrawdown
            // 
            this.colChartDrawdown.HeaderText = "Entry";
            this.colChartDrawdown.Name = "colChartDrawdown";
            // 
            // colChartTrades
            // 
            this.colChartTrades.HeaderText = "Exit time";
            this.colChartTrades.Name = "colChartTrades";
            // 
            // colChartWins
            // 
            this.colChartWins.HeaderText = "Exit";
            this.colChartWins.Name = "colChartWins";
            // 
            // colChartLosses
            // 
            this.colChartLosses.HeaderText = "Reason";
            this.colChartLosses.Name = "colChartLosses";
            // 
            // colChartPnl
            // 
            this.colChartPnl.HeaderText = "P&L";
            this.colChartPnl.Name = "colChartPnl";
            // 
            // colChartCumPnl
            // 
            this.colChartCumPnl.HeaderText = "";
            this.colChartCumPnl.Name = "colChartCumPnl";
            // 
            // colChartExposure
            // 
            this.colChartExposure.HeaderText = "";
            this.colChartExposure.Name = "colChartExposure";
            // 
            // colChartMargin
            // 
            this.colChartMargin.HeaderText = "";
            this.colChartMargin.Name = "colChartMargin";
            // 
            // colChartFees
            // 
            this.colChartFees.HeaderText = "Best";
            this.colChartFees.Name = "colChartFees";
            // 
            // colChartTax
            // 
            this.colChartTax.HeaderText = "";
            this.colChartTax.Name = "colChartTax";
            // 
            // colChartNet
            // 
            this.colChartNet.HeaderText = "Worst";
            this.colChartNet.Name = "colChartNet";
            // 
            // colChartGross
            // 
            this.colChartGross.HeaderText = "";
            this.colChartGross.Name = "colChartGross";
            // 
            // colChartBenchmark
            // 
            this.colChartBenchmark.HeaderText = "Strategy";
            this.colChartBenchmark.Name = "colChartBenchmark";
            // 
            // colChartIndex
            // 
            this.colChartIndex.HeaderText = "Stop loss";
            this.colChartIndex.Name = "colChartIndex";
            // 
            // colChartSignal
            // 
            this.colChartSignal.HeaderText = "SL %";
            this.colChartSignal.Name = "colChartSignal";
            // 
            // colChartEntry
            // 
            this.colChartEntry.HeaderText = "Price";
            this.colChartEntry.Name = "colChartEntry";
            // 
            // colChartExit
            // 
            this.colChartExit.HeaderText = "High/Low";
            this.colChartExit.Name = "colChartExit";
            // 
            // colChartTag
            // 
            this.colChartTag.HeaderText = "";
            this.colChartTag.Name = "colChartTag";
            // 
            // colChartNote
            // 
            this.colChartNote.HeaderText = "";
            this.colChartNote.Name = "colChartNote";
            // 
            // colSelected
            // 
            this.colSelected.HeaderText = "";
            this.colSelected.Name = "colSelected";
            // 
            // colOrderId
            // 
            this.colOrderId.HeaderText = "";
            this.colOrderId.Name = "colOrderId";
            // 
            // colOrderType
            // 
            this.colOrderType.HeaderText = "";
            this.colOrderType.Name = "colOrderType";
            // 
            // colOrderPrice
            // 
            this.colOrderPrice.HeaderText = "";
            this.colOrderPrice.Name = "colOrderPrice";
            // 
            // chartPanel
            // 
            this.chartPanel.Controls.Add(this.showSignalsCheck);
            this.chartPanel.Controls.Add(this.UncheckAllButton);
            this.chartPanel.Controls.Add(this.CheckAllButton);
            this.chartPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.chartPanel.Size = new System.Drawing.Size(992, 36);
            this.chartPanel.Name = "chartPanel";
            // 
            // CheckAllButton
            // 
            this.CheckAllButton.Text = "Check all";
            this.CheckAllButton.Location = new System.Drawing.Point(6, 6);
            this.CheckAllButton.Size = new System.Drawing.Size(100, 24);
            this.CheckAllButton.Name = "CheckAllButton";
            // 
            // UncheckAllButton
            // 
            this.UncheckAllButton.Text = "Uncheck all";
            this.UncheckAllButton.Location = new System.Drawing.Point(112, 6);
            this.UncheckAllButton.Size = new System.Drawing.Size(100, 24);
            this.UncheckAllButton.Name = "UncheckAllButton";
            // 
            // showSignalsCheck
            // 
            this.showSignalsCheck.Text = "Show signals";
            this.showSignalsCheck.Location = new System.Drawing.Point(218, 6);
            this.showSignalsCheck.AutoSize = true;
            this.showSignalsCheck.Name = "showSignalsCheck";
            // 
            // chartDataGrid
            // 
            this.chartDataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colRank,
            this.colNetProfit,
            this.colTrades,
            this.colWinRate,
            this.colMaxDrawdown,
            this.colProfitFactor,
            this.colSharpe,
            this.colExpectancy,
            this.colStartDate,
            this.colEndDate,
            this.colParameters,
            this.colStatus,
            this.colCommission,
            this.colSlippage,
            this.colDuration,
            this.colNotes,
            this.colProgress});
            this.chartDataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartDataGrid.AllowUserToAddRows = false;
            this.chartDataGrid.Name = "chartDataGrid";
            // 
            // colRank
            // 
            this.colRank.Name = "colRank";
            // 
            // colNetProfit
            // 
            this.colNetProfit.Name = "colNetProfit";
            // 
            // colTrades
            // 
            this.colTrades.Name = "colTrades";
            // 
            // colWinRate
            // 
            this.colWinRate.Name = "colWinRate";
            // 
            // colMaxDrawdown
            // 
            this.colMaxDrawdown.Name = "colMaxDrawdown";
            // 
            // colProfitFactor
            // 
            this.colProfitFactor.Name = "colProfitFactor";
            // 
            // colSharpe
            // 
            this.colSharpe.Name = "colSharpe";
            // 
            // colExpectancy
            // 
            this.colExpectancy.Name = "colExpectancy";
            // 
            // colStartDate
            // 
            this.colStartDate.Name = "colStartDate";
            // 
            // colEndDate
            // 
            this.colEndDate.Name = "colEndDate";
            // 
            // colParameters
            // 
            this.colParameters.Name = "colParameters";
            // 
            // colStatus
            // 
            this.colStatus.Name = "colStatus";
            // 
            // colCommission
            // 
            this.colCommission.Name = "colCommission";
            // 
            // colSlippage
            // 
            this.colSlippage.Name = "colSlippage";
            // 
            // colDuration
            // 
            this.colDuration.Name = "colDuration";
            // 
            // colNotes
            // 
            this.colNotes.Name = "colNotes";
            // 
            // colProgress
            // 
            this.colProgress.Name = "colProgress";
            // 
            // ResultsGrid
            // 
            this.ResultsGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDevSymbol,
            this.colDevQty,
            this.colDevSide,
            this.colDevTime,
            this.colDevProgressBar,
            this.colDevDelete,
            this.colDevFlag,
            this.colDevComment});
            this.ResultsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ResultsGrid.AllowUserToAddRows = false;
            this.ResultsGrid.Name = "ResultsGrid";
            this.ResultsGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.HandleParamCellClick);
            this.ResultsGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.HandleStrategyCellClick);
            // 
            // colDevSymbol
            // 
            this.colDevSymbol.HeaderText = "No.";
            this.colDevSymbol.Name = "colDevSymbol";
            // 
            // colDevQty
            // 
            this.colDevQty.HeaderText = "Study";
            this.colDevQty.Name = "colDevQty";
            // 
            // colDevSide
            // 
            this.colDevSide.HeaderText = "Bars";
            this.colDevSide.Name = "colDevSide";
            // 
            // colDevTime
            // 
            this.colDevTime.HeaderText = "Runs";
            this.colDevTime.Name = "colDevTime";
            // 
            // colDevProgressBar
            // 
            this.colDevProgressBar.HeaderText = "Progress";
            this.colDevProgressBar.Name = "colDevProgressBar";
            // 
            // colDevDelete
            // 
            this.colDevDelete.HeaderText = "Apply";
            this.colDevDelete.Name = "colDevDelete";
            // 
            // colDevFlag
            // 
            this.colDevFlag.HeaderText = "Elapsed";
            this.colDevFlag.Name = "colDevFlag";
            // 
            // colDevComment
            // 
            this.colDevComment.HeaderText = "Order";
            this.colDevComment.Name = "colDevComment";
            // 
            // summaryGroup
            // 
            this.summaryGroup.Controls.Add(this.errorGroup);
            this.summaryGroup.Controls.Add(this.strategyGroup);
            this.summaryGroup.Dock = System.Windows.Forms.DockStyle.Right;
            this.summaryGroup.Size = new System.Drawing.Size(270, 300);
            this.summaryGroup.Name = "summaryGroup";
            // 
            // rightSplitter
            // 
            this.rightSplitter.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightSplitter.Size = new System.Drawing.Size(4, 100);
            this.rightSplitter.Name = "rightSplitter";
            // 
            // strategyGroup
            // 
            this.strategyGroup.Controls.Add(this.peak3CheckBox);
            this.strategyGroup.Controls.Add(this.peak3ThresholdBox);
            this.strategyGroup.Controls.Add(this.strategyDescLabel);
            this.strategyGroup.Controls.Add(this.peak2CheckBox);
            this.strategyGroup.Controls.Add(this.peak2ThresholdBox);
            this.strategyGroup.Controls.Add(this.strategyNameLabel);
            this.strategyGroup.Controls.Add(this.allowShortCheck);
            this.strategyGroup.Controls.Add(this.maxPositionTextBox);
            this.strategyGroup.Controls.Add(this.maxPositionLabel);
            this.strategyGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.strategyGroup.Text = "Peaks";
            this.strategyGroup.Size = new System.Drawing.Size(264, 130);
            this.strategyGroup.Name = "strategyGroup";
            // 
            // maxPositionLabel
            // 
            this.maxPositionLabel.Text = "Strength";
            this.maxPositionLabel.Location = new System.Drawing.Point(6, 18);
            this.maxPositionLabel.Size = new System.Drawing.Size(70, 20);
            this.maxPositionLabel.Name = "maxPositionLabel";
            // 
            // maxPositionTextBox
            // 
            this.maxPositionTextBox.Text = "0";
            this.maxPositionTextBox.Location = new System.Drawing.Point(82, 18);
            this.maxPositionTextBox.Size = new System.Drawing.Size(70, 20);
            this.maxPositionTextBox.Name = "maxPositionTextBox";
            // 
            // allowShortCheck
            // 
            this.allowShortCheck.Text = "Use";
            this.allowShortCheck.Location = new System.Drawing.Point(158, 18);
            this.allowShortCheck.Size = new System.Drawing.Size(80, 20);
            this.allowShortCheck.Name = "allowShortCheck";
            // 
            // strategyNameLabel
            // 
            this.strategyNameLabel.Text = "Laden";
            this.strategyNameLabel.Location = new System.Drawing.Point(6, 42);
            this.strategyNameLabel.Size = new System.Drawing.Size(70, 20);
            this.strategyNameLabel.Name = "strategyNameLabel";
            // 
            // peak2ThresholdBox
            // 
            this.peak2ThresholdBox.Text = "0";
            this.peak2ThresholdBox.Location = new System.Drawing.Point(82, 42);
            this.peak2ThresholdBox.Size = new System.Drawing.Size(70, 20);
            this.peak2ThresholdBox.Name = "peak2ThresholdBox";
            // 
            // peak2CheckBox
            // 
            this.peak2CheckBox.Text = "Use";
            this.peak2CheckBox.Location = new System.Drawing.Point(158, 42);
            this.peak2CheckBox.Size = new System.Drawing.Size(80, 20);
            this.peak2CheckBox.Name = "peak2CheckBox";
            // 
            // strategyDescLabel
            // 
            this.strategyDescLabel.Text = "Loss";
            this.strategyDescLabel.Location = new System.Drawing.Point(6, 66);
            this.strategyDescLabel.Size = new System.Drawing.Size(70, 20);
            this.strategyDescLabel.Name = "strategyDescLabel";
            // 
            // peak3ThresholdBox
            // 
            this.peak3ThresholdBox.Text = "0";
            this.peak3ThresholdBox.Location = new System.Drawing.Point(82, 66);
            this.peak3ThresholdBox.Size = new System.Drawing.Size(70, 20);
            this.peak3ThresholdBox.Name = "peak3ThresholdBox";
            // 
            // peak3CheckBox
            // 
            this.peak3CheckBox.Text = "Use";
            this.peak3CheckBox.Location = new System.Drawing.Point(158, 66);
            this.peak3CheckBox.Size = new System.Drawing.Size(80, 20);
            this.peak3CheckBox.Name = "peak3CheckBox";
            // 
            // errorGroup
            // 
            this.errorGroup.Controls.Add(this.showChartCheckBox);
            this.errorGroup.Controls.Add(this.chkMessage);
            this.errorGroup.Controls.Add(this.leaveOutLastDayCheckBox);
            this.errorGroup.Controls.Add(this.ch_SelectedRecords);
            this.errorGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.errorGroup.Text = "Options";
            this.errorGroup.Name = "errorGroup";
            // 
            // ch_SelectedRecords
            // 
            this.ch_SelectedRecords.Text = "Selected records";
            this.ch_SelectedRecords.Location = new System.Drawing.Point(6, 18);
            this.ch_SelectedRecords.Size = new System.Drawing.Size(240, 20);
            this.ch_SelectedRecords.Name = "ch_SelectedRecords";
            // 
            // leaveOutLastDayCheckBox
            // 
            this.leaveOutLastDayCheckBox.Text = "Leave out the last day";
            this.leaveOutLastDayCheckBox.Location = new System.Drawing.Point(6, 42);
            this.leaveOutLastDayCheckBox.Size = new System.Drawing.Size(240, 20);
            this.leaveOutLastDayCheckBox.Name = "leaveOutLastDayCheckBox";
            // 
            // chkMessage
            // 
            this.chkMessage.Text = "Show messages";
            this.chkMessage.Location = new System.Drawing.Point(6, 66);
            this.chkMessage.Size = new System.Drawing.Size(240, 20);
            this.chkMessage.Name = "chkMessage";
            // 
            // showChartCheckBox
            // 
            this.showChartCheckBox.Text = "Show chart";
            this.showChartCheckBox.Location = new System.Drawing.Point(6, 90);
            this.showChartCheckBox.Size = new System.Drawing.Size(240, 20);
            this.showChartCheckBox.Name = "showChartCheckBox";
            // 
            // connectionGroup
            // 
            this.connectionGroup.Controls.Add(this.SaveButton);
            this.connectionGroup.Controls.Add(this.serverTextBox);
            this.connectionGroup.Text = "Message";
            this.connectionGroup.Location = new System.Drawing.Point(6, 6);
            this.connectionGroup.Size = new System.Drawing.Size(420, 80);
            this.connectionGroup.Name = "connectionGroup";
            // 
            // serverTextBox
            // 
            this.serverTextBox.Location = new System.Drawing.Point(6, 18);
            this.serverTextBox.Size = new System.Drawing.Size(290, 20);
            this.serverTextBox.Name = "serverTextBox";
            // 
            // SaveButton
            // 
            this.SaveButton.Text = "Send";
            this.SaveButton.Location = new System.Drawing.Point(302, 18);
            this.SaveButton.Size = new System.Drawing.Size(100, 24);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Click += new System.EventHandler(this.SendChatMessage);
            // 
            // authGroup
            // 
            this.authGroup.Controls.Add(this.pipeRadio);
            this.authGroup.Controls.Add(this.tcpRadio);
            this.authGroup.Controls.Add(this.sqlAuthRadio);
            this.authGroup.Controls.Add(this.SelectedModeRadio);
            this.authGroup.Text = "Type";
            this.authGroup.Location = new System.Drawing.Point(432, 6);
            this.authGroup.Size = new System.Drawing.Size(220, 80);
            this.authGroup.Name = "authGroup";
            // 
            // SelectedModeRadio
            // 
            this.SelectedModeRadio.Text = "Chat";
            this.SelectedModeRadio.Location = new System.Drawing.Point(6, 18);
            this.SelectedModeRadio.Size = new System.Drawing.Size(100, 20);
            this.SelectedModeRadio.Name = "SelectedModeRadio";
            // 
            // sqlAuthRadio
            // 
            this.sqlAuthRadio.Text = "Acknowledge";
            this.sqlAuthRadio.Location = new System.Drawing.Point(112, 18);
            this.sqlAuthRadio.Size = new System.Drawing.Size(100, 20);
            this.sqlAuthRadio.Name = "sqlAuthRadio";
            // 
            // tcpRadio
            // 
            this.tcpRadio.Text = "Announcement";
            this.tcpRadio.Location = new System.Drawing.Point(6, 42);
            this.tcpRadio.Size = new System.Drawing.Size(100, 20);
            this.tcpRadio.Name = "tcpRadio";
            // 
            // pipeRadio
            // 
            this.pipeRadio.Text = "Other";
            this.pipeRadio.Location = new System.Drawing.Point(112, 42);
            this.pipeRadio.Size = new System.Drawing.Size(100, 20);
            this.pipeRadio.Name = "pipeRadio";
            // 
            // credentialsGroup
            // 
            this.credentialsGroup.Controls.Add(this.PeriodComboBox);
            this.credentialsGroup.Controls.Add(this.TitleTextBox);
            this.credentialsGroup.Controls.Add(this.timeoutLabel);
            this.credentialsGroup.Text = "History";
            this.credentialsGroup.Location = new System.Drawing.Point(6, 92);
            this.credentialsGroup.Size = new System.Drawing.Size(420, 60);
            this.credentialsGroup.Name = "credentialsGroup";
            // 
            // timeoutLabel
            // 
            this.timeoutLabel.Text = "Bars";
            this.timeoutLabel.Location = new System.Drawing.Point(6, 18);
            this.timeoutLabel.Size = new System.Drawing.Size(40, 20);
            this.timeoutLabel.Name = "timeoutLabel";
            // 
            // TitleTextBox
            // 
            this.TitleTextBox.Text = "100";
            this.TitleTextBox.Location = new System.Drawing.Point(52, 18);
            this.TitleTextBox.Size = new System.Drawing.Size(70, 20);
            this.TitleTextBox.Name = "TitleTextBox";
            // 
            // PeriodComboBox
            // 
            this.PeriodComboBox.Items.AddRange(new object[] {
            "1",
            "5",
            "15",
            "30",
            "60"});
            this.PeriodComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PeriodComboBox.Location = new System.Drawing.Point(128, 18);
            this.PeriodComboBox.Size = new System.Drawing.Size(80, 21);
            this.PeriodComboBox.Name = "PeriodComboBox";
            // 
            // OptionsGroup
            // 
            this.OptionsGroup.Controls.Add(this.sourceGroup);
            this.OptionsGroup.Text = "Source";
            this.OptionsGroup.Location = new System.Drawing.Point(432, 92);
            this.OptionsGroup.Size = new System.Drawing.Size(220, 60);
            this.OptionsGroup.Name = "OptionsGroup";
            // 
            // sourceGroup
            // 
            this.sourceGroup.Controls.Add(this.sourceDbRadio);
            this.sourceGroup.Controls.Add(this.sourceFileRadio);
            this.sourceGroup.Text = "";
            this.sourceGroup.Location = new System.Drawing.Point(6, 18);
            this.sourceGroup.Size = new System.Drawing.Size(200, 36);
            this.sourceGroup.Name = "sourceGroup";
            // 
            // sourceFileRadio
            // 
            this.sourceFileRadio.Text = "File";
            this.sourceFileRadio.Location = new System.Drawing.Point(6, 18);
            this.sourceFileRadio.Size = new System.Drawing.Size(80, 16);
            this.sourceFileRadio.Name = "sourceFileRadio";
            // 
            // sourceDbRadio
            // 
            this.sourceDbRadio.Text = "Database";
            this.sourceDbRadio.Location = new System.Drawing.Point(92, 18);
            this.sourceDbRadio.Size = new System.Drawing.Size(90, 16);
            this.sourceDbRadio.Name = "sourceDbRadio";
            // 
            // loadConfigButton
            // 
            this.loadConfigButton.Text = "Load config";
            this.loadConfigButton.Location = new System.Drawing.Point(6, 160);
            this.loadConfigButton.Size = new System.Drawing.Size(100, 24);
            this.loadConfigButton.Name = "loadConfigButton";
            // 
            // advancedGroup
            // 
            this.advancedGroup.Controls.Add(this.timeoutGroup);
            this.advancedGroup.Controls.Add(this.retryGroup);
            this.advancedGroup.Controls.Add(this.cacheGroup);
            this.advancedGroup.Text = "Study files";
            this.advancedGroup.Location = new System.Drawing.Point(6, 6);
            this.advancedGroup.Size = new System.Drawing.Size(480, 210);
            this.advancedGroup.Name = "advancedGroup";
            // 
            // cacheGroup
            // 
            this.cacheGroup.Controls.Add(this.clearCacheButton);
            this.cacheGroup.Controls.Add(this.flushCacheButton);
            this.cacheGroup.Text = "Settings";
            this.cacheGroup.Location = new System.Drawing.Point(6, 18);
            this.cacheGroup.Size = new System.Drawing.Size(230, 56);
            this.cacheGroup.Name = "cacheGroup";
            // 
            // flushCacheButton
            // 
            this.flushCacheButton.Text = "Export settings";
            this.flushCacheButton.Location = new System.Drawing.Point(6, 18);
            this.flushCacheButton.Size = new System.Drawing.Size(100, 24);
            this.flushCacheButton.Name = "flushCacheButton";
            this.flushCacheButton.Click += new System.EventHandler(this.ExportStudySettings);
            // 
            // clearCacheButton
            // 
            this.clearCacheButton.Text = "Import settings";
            this.clearCacheButton.Location = new System.Drawing.Point(112, 18);
            this.clearCacheButton.Size = new System.Drawing.Size(100, 24);
            this.clearCacheButton.Name = "clearCacheButton";
            this.clearCacheButton.Click += new System.EventHandler(this.ImportStudySettings);
            // 
            // retryGroup
            // 
            this.retryGroup.Controls.Add(this.retryButton);
            this.retryGroup.Controls.Add(this.applyButton);
            this.retryGroup.Text = "Alerts";
            this.retryGroup.Location = new System.Drawing.Point(242, 18);
            this.retryGroup.Size = new System.Drawing.Size(230, 56);
            this.retryGroup.Name = "retryGroup";
            // 
            // applyButton
            // 
            this.applyButton.Text = "Import alerts";
            this.applyButton.Location = new System.Drawing.Point(6, 18);
            this.applyButton.Size = new System.Drawing.Size(100, 24);
            this.applyButton.Name = "applyButton";
            this.applyButton.Click += new System.EventHandler(this.ImportAlertsFile);
            // 
            // retryButton
            // 
            this.retryButton.Text = "Enable all";
            this.retryButton.Location = new System.Drawing.Point(112, 18);
            this.retryButton.Size = new System.Drawing.Size(100, 24);
            this.retryButton.Name = "retryButton";
            this.retryButton.Click += new System.EventHandler(this.EnableControls);
            // 
            // timeoutGroup
            // 
            this.timeoutGroup.Controls.Add(this.BulkStagePgbar);
            this.timeoutGroup.Controls.Add(this.removeRuleButton);
            this.timeoutGroup.Controls.Add(this.orderLabel);
            this.timeoutGroup.Controls.Add(this.moveUpButton);
            this.timeoutGroup.Controls.Add(this.moveUpLabel);
            this.timeoutGroup.Controls.Add(this.moveDownButton);
            this.timeoutGroup.Controls.Add(this.moveDownLabel);
            this.timeoutGroup.Text = "Bulk";
            this.timeoutGroup.Location = new System.Drawing.Point(6, 78);
            this.timeoutGroup.Size = new System.Drawing.Size(466, 110);
            this.timeoutGroup.Name = "timeoutGroup";
            // 
            // moveDownLabel
            // 
            this.moveDownLabel.Text = "Reference";
            this.moveDownLabel.Location = new System.Drawing.Point(6, 18);
            this.moveDownLabel.Size = new System.Drawing.Size(70, 20);
            this.moveDownLabel.Name = "moveDownLabel";
            // 
            // moveDownButton
            // 
            this.moveDownButton.Text = "Reference study";
            this.moveDownButton.Location = new System.Drawing.Point(82, 18);
            this.moveDownButton.Size = new System.Drawing.Size(120, 24);
            this.moveDownButton.Name = "moveDownButton";
            this.moveDownButton.Click += new System.EventHandler(this.LoadReferenceStudy);
            // 
            // moveUpLabel
            // 
            this.moveUpLabel.Text = "Bulk list";
            this.moveUpLabel.Location = new System.Drawing.Point(208, 18);
            this.moveUpLabel.Size = new System.Drawing.Size(70, 20);
            this.moveUpLabel.Name = "moveUpLabel";
            // 
            // moveUpButton
            // 
            this.moveUpButton.Text = "Bulk file";
            this.moveUpButton.Location = new System.Drawing.Point(284, 18);
            this.moveUpButton.Size = new System.Drawing.Size(100, 24);
            this.moveUpButton.Name = "moveUpButton";
            this.moveUpButton.Click += new System.EventHandler(this.LoadBulkFile);
            // 
            // orderLabel
            // 
            this.orderLabel.Text = "Publish";
            this.orderLabel.Location = new System.Drawing.Point(6, 46);
            this.orderLabel.Size = new System.Drawing.Size(70, 20);
            this.orderLabel.Name = "orderLabel";
            // 
            // removeRuleButton
            // 
            this.removeRuleButton.Text = "Publish bulk";
            this.removeRuleButton.Location = new System.Drawing.Point(82, 46);
            this.removeRuleButton.Size = new System.Drawing.Size(120, 24);
            this.removeRuleButton.Name = "removeRuleButton";
            this.removeRuleButton.Click += new System.EventHandler(this.ImportBulkStudies);
            // 
            // BulkStagePgbar
            // 
            this.BulkStagePgbar.Location = new System.Drawing.Point(208, 46);
            this.BulkStagePgbar.Size = new System.Drawing.Size(200, 20);
            this.BulkStagePgbar.Name = "BulkStagePgbar";
            // 
            // exportStudiesButton
            // 
            this.exportStudiesButton.Text = "Export data";
            this.exportStudiesButton.Location = new System.Drawing.Point(6, 222);
            this.exportStudiesButton.Size = new System.Drawing.Size(100, 24);
            this.exportStudiesButton.Name = "exportStudiesButton";
            this.exportStudiesButton.Click += new System.EventHandler(this.OnExportStudiesClick);
            // 
            // exportTradesButton
            // 
            this.exportTradesButton.Text = "Export by time";
            this.exportTradesButton.Location = new System.Drawing.Point(112, 222);
            this.exportTradesButton.Size = new System.Drawing.Size(100, 24);
            this.exportTradesButton.Name = "exportTradesButton";
            this.exportTradesButton.Click += new System.EventHandler(this.OnExportTradesClick);
            // 
            // exportTradesCheckBox
            // 
            this.exportTradesCheckBox.Text = "Trades";
            this.exportTradesCheckBox.Location = new System.Drawing.Point(220, 226);
            this.exportTradesCheckBox.AutoSize = true;
            this.exportTradesCheckBox.Name = "exportTradesCheckBox";
            // 
            // riskGroup
            // 
            this.riskGroup.Controls.Add(this.rulesProgressBar);
            this.riskGroup.Controls.Add(this.rulesList);
            this.riskGroup.Controls.Add(this.rulesCountLabel);
            this.riskGroup.Controls.Add(this.rulesLabel);
            this.riskGroup.Controls.Add(this.trailingLabel);
            this.riskGroup.Controls.Add(this.addRuleButton);
            this.riskGroup.Controls.Add(this.riskLimitTextBox);
            this.riskGroup.Controls.Add(this.riskLimitLabel);
            this.riskGroup.Controls.Add(this.useBreakevenCheck);
            this.riskGroup.Controls.Add(this.useTrailingStopCheck);
            this.riskGroup.Controls.Add(this.riskModeCombo);
            this.riskGroup.Controls.Add(this.riskModeLabel);
            this.riskGroup.Text = "Shift to new strategy";
            this.riskGroup.Location = new System.Drawing.Point(492, 6);
            this.riskGroup.Size = new System.Drawing.Size(420, 250);
            this.riskGroup.Name = "riskGroup";
            // 
            // riskModeLabel
            // 
            this.riskModeLabel.Text = "Mode";
            this.riskModeLabel.Location = new System.Drawing.Point(6, 18);
            this.riskModeLabel.Size = new System.Drawing.Size(50, 20);
            this.riskModeLabel.Name = "riskModeLabel";
            // 
            // riskModeCombo
            // 
            this.riskModeCombo.Items.AddRange(new object[] {
            "Application",
            "Push Broadcast"});
            this.riskModeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.riskModeCombo.Location = new System.Drawing.Point(62, 18);
            this.riskModeCombo.Size = new System.Drawing.Size(140, 21);
            this.riskModeCombo.Name = "riskModeCombo";
            this.riskModeCombo.SelectedIndexChanged += new System.EventHandler(this.OnStrategyModeChanged);
            // 
            // useTrailingStopCheck
            // 
            this.useTrailingStopCheck.Text = "Shift";
            this.useTrailingStopCheck.Location = new System.Drawing.Point(208, 18);
            this.useTrailingStopCheck.Size = new System.Drawing.Size(70, 20);
            this.useTrailingStopCheck.Name = "useTrailingStopCheck";
            this.useTrailingStopCheck.CheckedChanged += new System.EventHandler(this.OnShiftToNewStrategyChanged);
            // 
            // useBreakevenCheck
            // 
            this.useBreakevenCheck.Text = "Break even";
            this.useBreakevenCheck.Location = new System.Drawing.Point(284, 18);
            this.useBreakevenCheck.Size = new System.Drawing.Size(100, 20);
            this.useBreakevenCheck.Name = "useBreakevenCheck";
            // 
            // riskLimitLabel
            // 
            this.riskLimitLabel.Location = new System.Drawing.Point(6, 43);
            this.riskLimitLabel.AutoSize = true;
            this.riskLimitLabel.Name = "riskLimitLabel";
            // 
            // riskLimitTextBox
            // 
            this.riskLimitTextBox.Location = new System.Drawing.Point(6, 67);
            this.riskLimitTextBox.Size = new System.Drawing.Size(260, 20);
            this.riskLimitTextBox.Name = "riskLimitTextBox";
            // 
            // addRuleButton
            // 
            this.addRuleButton.Text = "Browse";
            this.addRuleButton.Location = new System.Drawing.Point(272, 67);
            this.addRuleButton.Size = new System.Drawing.Size(80, 24);
            this.addRuleButton.Name = "addRuleButton";
            this.addRuleButton.Click += new System.EventHandler(this.BrowseSystemFolder);
            // 
            // trailingLabel
            // 
            this.trailingLabel.Text = "Clients";
            this.trailingLabel.Location = new System.Drawing.Point(6, 95);
            this.trailingLabel.AutoSize = true;
            this.trailingLabel.Name = "trailingLabel";
            // 
            // rulesLabel
            // 
            this.rulesLabel.Text = "";
            this.rulesLabel.Location = new System.Drawing.Point(122, 95);
            this.rulesLabel.AutoSize = true;
            this.rulesLabel.Name = "rulesLabel";
            // 
            // rulesCountLabel
            // 
            this.rulesCountLabel.Text = "";
            this.rulesCountLabel.Location = new System.Drawing.Point(238, 95);
            this.rulesCountLabel.AutoSize = true;
            this.rulesCountLabel.Name = "rulesCountLabel";
            // 
            // rulesList
            // 
            this.rulesList.View = System.Windows.Forms.View.List;
            this.rulesList.Location = new System.Drawing.Point(6, 119);
            this.rulesList.Size = new System.Drawing.Size(400, 90);
            this.rulesList.Name = "rulesList";
            // 
            // rulesProgressBar
            // 
            this.rulesProgressBar.Visible = false;
            this.rulesProgressBar.Location = new System.Drawing.Point(6, 213);
            this.rulesProgressBar.Size = new System.Drawing.Size(400, 12);
            this.rulesProgressBar.Name = "rulesProgressBar";
            // 
            // numericGroup
            // 
            this.numericGroup.Controls.Add(this.defaultNumericButton);
            this.numericGroup.Controls.Add(this.resetNumericButton);
            this.numericGroup.Controls.Add(this.applyNumericButton);
            this.numericGroup.Controls.Add(this.thresholdNumeric);
            this.numericGroup.Controls.Add(this.thresholdLabel);
            this.numericGroup.Controls.Add(this.lookbackNumeric);
            this.numericGroup.Controls.Add(this.lookbackLabel);
            this.numericGroup.Controls.Add(this.multiplierNumeric);
            this.numericGroup.Controls.Add(this.multiplierLabel);
            this.numericGroup.Controls.Add(this.useCompoundCheck);
            this.numericGroup.Text = "Data connection";
            this.numericGroup.Location = new System.Drawing.Point(6, 6);
            this.numericGroup.Size = new System.Drawing.Size(420, 130);
            this.numericGroup.Name = "numericGroup";
            // 
            // useCompoundCheck
            // 
            this.useCompoundCheck.Text = "Check data connection";
            this.useCompoundCheck.Location = new System.Drawing.Point(6, 18);
            this.useCompoundCheck.Size = new System.Drawing.Size(400, 20);
            this.useCompoundCheck.Name = "useCompoundCheck";
            // 
            // multiplierLabel
            // 
            this.multiplierLabel.Text = "Cash";
            this.multiplierLabel.Location = new System.Drawing.Point(6, 42);
            this.multiplierLabel.Size = new System.Drawing.Size(80, 20);
            this.multiplierLabel.Name = "multiplierLabel";
            // 
            // multiplierNumeric
            // 
            this.multiplierNumeric.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.multiplierNumeric.Location = new System.Drawing.Point(92, 42);
            this.multiplierNumeric.Size = new System.Drawing.Size(70, 20);
            this.multiplierNumeric.Name = "multiplierNumeric";
            // 
            // lookbackLabel
            // 
            this.lookbackLabel.Text = "Currency";
            this.lookbackLabel.Location = new System.Drawing.Point(168, 42);
            this.lookbackLabel.Size = new System.Drawing.Size(80, 20);
            this.lookbackLabel.Name = "lookbackLabel";
            // 
            // lookbackNumeric
            // 
            this.lookbackNumeric.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.lookbackNumeric.Location = new System.Drawing.Point(254, 42);
            this.lookbackNumeric.Size = new System.Drawing.Size(70, 20);
            this.lookbackNumeric.Name = "lookbackNumeric";
            // 
            // thresholdLabel
            // 
            this.thresholdLabel.Text = "Commodity";
            this.thresholdLabel.Location = new System.Drawing.Point(6, 66);
            this.thresholdLabel.Size = new System.Drawing.Size(80, 20);
            this.thresholdLabel.Name = "thresholdLabel";
            // 
            // thresholdNumeric
            // 
            this.thresholdNumeric.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.thresholdNumeric.Location = new System.Drawing.Point(92, 66);
            this.thresholdNumeric.Size = new System.Drawing.Size(70, 20);
            this.thresholdNumeric.Name = "thresholdNumeric";
            // 
            // applyNumericButton
            // 
            this.applyNumericButton.Text = "Apply";
            this.applyNumericButton.Location = new System.Drawing.Point(6, 90);
            this.applyNumericButton.Size = new System.Drawing.Size(100, 24);
            this.applyNumericButton.Name = "applyNumericButton";
            this.applyNumericButton.Click += new System.EventHandler(this.OnSaveConnectionSettingsClick);
            // 
            // resetNumericButton
            // 
            this.resetNumericButton.Text = "Save";
            this.resetNumericButton.Location = new System.Drawing.Point(112, 90);
            this.resetNumericButton.Size = new System.Drawing.Size(100, 24);
            this.resetNumericButton.Name = "resetNumericButton";
            this.resetNumericButton.Click += new System.EventHandler(this.SaveSettings);
            // 
            // defaultNumericButton
            // 
            this.defaultNumericButton.Text = "Default";
            this.defaultNumericButton.Location = new System.Drawing.Point(218, 90);
            this.defaultNumericButton.Size = new System.Drawing.Size(100, 24);
            this.defaultNumericButton.Name = "defaultNumericButton";
            // 
            // filterGroup
            // 
            this.filterGroup.Controls.Add(this.filterApplyButton);
            this.filterGroup.Controls.Add(this.filterClearButton);
            this.filterGroup.Controls.Add(this.combinedReportCheckBox);
            this.filterGroup.Controls.Add(this.filterMinCheck);
            this.filterGroup.Controls.Add(this.filterMaxCheck);
            this.filterGroup.Controls.Add(this.filterRangeCheck);
            this.filterGroup.Controls.Add(this.concatenatedParamsCheckBox);
            this.filterGroup.Controls.Add(this.monthlyStrikeRateCheckBox);
            this.filterGroup.Text = "Report";
            this.filterGroup.Location = new System.Drawing.Point(432, 6);
            this.filterGroup.Size = new System.Drawing.Size(420, 130);
            this.filterGroup.Name = "filterGroup";
            // 
            // monthlyStrikeRateCheckBox
            // 
            this.monthlyStrikeRateCheckBox.Text = "Monthly strike rate";
            this.monthlyStrikeRateCheckBox.Location = new System.Drawing.Point(6, 18);
            this.monthlyStrikeRateCheckBox.Size = new System.Drawing.Size(190, 20);
            this.monthlyStrikeRateCheckBox.Name = "monthlyStrikeRateCheckBox";
            // 
            // concatenatedParamsCheckBox
            // 
            this.concatenatedParamsCheckBox.Text = "Concatenated parameters";
            this.concatenatedParamsCheckBox.Location = new System.Drawing.Point(202, 18);
            this.concatenatedParamsCheckBox.Size = new System.Drawing.Size(190, 20);
            this.concatenatedParamsCheckBox.Name = "concatenatedParamsCheckBox";
            // 
            // filterRangeCheck
            // 
            this.filterRangeCheck.Text = "Scrip symbol";
            this.filterRangeCheck.Location = new System.Drawing.Point(6, 42);
            this.filterRangeCheck.Size = new System.Drawing.Size(190, 20);
            this.filterRangeCheck.Name = "filterRangeCheck";
            // 
            // filterMaxCheck
            // 
            this.filterMaxCheck.Text = "Scrip code";
            this.filterMaxCheck.Location = new System.Drawing.Point(202, 42);
            this.filterMaxCheck.Size = new System.Drawing.Size(190, 20);
            this.filterMaxCheck.Name = "filterMaxCheck";
            // 
            // filterMinCheck
            // 
            this.filterMinCheck.Text = "Optimisation date";
            this.filterMinCheck.Location = new System.Drawing.Point(6, 66);
            this.filterMinCheck.Size = new System.Drawing.Size(190, 20);
            this.filterMinCheck.Name = "filterMinCheck";
            // 
            // combinedReportCheckBox
            // 
            this.combinedReportCheckBox.Text = "Combined report";
            this.combinedReportCheckBox.Location = new System.Drawing.Point(202, 66);
            this.combinedReportCheckBox.Size = new System.Drawing.Size(190, 20);
            this.combinedReportCheckBox.Name = "combinedReportCheckBox";
            // 
            // filterClearButton
            // 
            this.filterClearButton.Text = "Save";
            this.filterClearButton.Location = new System.Drawing.Point(6, 90);
            this.filterClearButton.Size = new System.Drawing.Size(100, 24);
            this.filterClearButton.Name = "filterClearButton";
            this.filterClearButton.Click += new System.EventHandler(this.OnSaveSettingsClick);
            // 
            // filterApplyButton
            // 
            this.filterApplyButton.Text = "Apply";
            this.filterApplyButton.Location = new System.Drawing.Point(112, 90);
            this.filterApplyButton.Size = new System.Drawing.Size(100, 24);
            this.filterApplyButton.Name = "filterApplyButton";
            // 
            // gridPanel
            // 
            this.gridPanel.Controls.Add(this.gridWrapCheck);
            this.gridPanel.Controls.Add(this.gridFilterTextBox);
            this.gridPanel.Controls.Add(this.gridLabel);
            this.gridPanel.Controls.Add(this.addSelectedButton);
            this.gridPanel.Controls.Add(this.gridSearchButton);
            this.gridPanel.Controls.Add(this.gridRefreshButton);
            this.gridPanel.Controls.Add(this.gridExportButton);
            this.gridPanel.Controls.Add(this.filePathTextBox);
            this.gridPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridPanel.Size = new System.Drawing.Size(992, 62);
            this.gridPanel.Name = "gridPanel";
            // 
            // filePathTextBox
            // 
            this.filePathTextBox.ReadOnly = true;
            this.filePathTextBox.Location = new System.Drawing.Point(6, 6);
            this.filePathTextBox.Size = new System.Drawing.Size(320, 20);
            this.filePathTextBox.Name = "filePathTextBox";
            // 
            // gridExportButton
            // 
            this.gridExportButton.Text = "Parameter file";
            this.gridExportButton.Location = new System.Drawing.Point(332, 6);
            this.gridExportButton.Size = new System.Drawing.Size(100, 24);
            this.gridExportButton.Name = "gridExportButton";
            this.gridExportButton.Click += new System.EventHandler(this.btnParameterOptimizationOpenFile_Click);
            // 
            // gridRefreshButton
            // 
            this.gridRefreshButton.Text = "Optimise";
            this.gridRefreshButton.Location = new System.Drawing.Point(438, 6);
            this.gridRefreshButton.Size = new System.Drawing.Size(100, 24);
            this.gridRefreshButton.Name = "gridRefreshButton";
            this.gridRefreshButton.Click += new System.EventHandler(this.btnParameterOptimization_Click);
            // 
            // gridSearchButton
            // 
            this.gridSearchButton.Text = "Master sheet";
            this.gridSearchButton.Location = new System.Drawing.Point(544, 6);
            this.gridSearchButton.Size = new System.Drawing.Size(100, 24);
            this.gridSearchButton.Name = "gridSearchButton";
            this.gridSearchButton.Click += new System.EventHandler(this.BrowseTgsMasterSheet);
            // 
            // addSelectedButton
            // 
            this.addSelectedButton.Text = "Add selected";
            this.addSelectedButton.Location = new System.Drawing.Point(650, 6);
            this.addSelectedButton.Size = new System.Drawing.Size(100, 24);
            this.addSelectedButton.Name = "addSelectedButton";
            this.addSelectedButton.Click += new System.EventHandler(this.AddSelectedStudies);
            // 
            // gridLabel
            // 
            this.gridLabel.Location = new System.Drawing.Point(6, 34);
            this.gridLabel.AutoSize = true;
            this.gridLabel.Name = "gridLabel";
            // 
            // gridFilterTextBox
            // 
            this.gridFilterTextBox.Location = new System.Drawing.Point(122, 34);
            this.gridFilterTextBox.Size = new System.Drawing.Size(160, 20);
            this.gridFilterTextBox.Name = "gridFilterTextBox";
            // 
            // gridWrapCheck
            // 
            this.gridWrapCheck.Text = "Wrap";
            this.gridWrapCheck.Location = new System.Drawing.Point(288, 34);
            this.gridWrapCheck.AutoSize = true;
            this.gridWrapCheck.Name = "gridWrapCheck";
            // 
            // resultsGrid
            // 
            this.resultsGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colGridId,
            this.colGridName,
            this.colGridValue,
            this.colGridDelta,
            this.colGridProgress,
            this.colGridNote});
            this.resultsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resultsGrid.AllowUserToAddRows = false;
            this.resultsGrid.Name = "resultsGrid";
            // 
            // colGridId
            // 
            this.colGridId.HeaderText = "No.";
            this.colGridId.Name = "colGridId";
            // 
            // colGridName
            // 
            this.colGridName.HeaderText = "Study";
            this.colGridName.Name = "colGridName";
            // 
            // colGridValue
            // 
            this.colGridValue.HeaderText = "Bars";
            this.colGridValue.Name = "colGridValue";
            // 
            // colGridDelta
            // 
            this.colGridDelta.HeaderText = "Runs";
            this.colGridDelta.Name = "colGridDelta";
            // 
            // colGridProgress
            // 
            this.colGridProgress.HeaderText = "Progress";
            this.colGridProgress.Name = "colGridProgress";
            // 
            // colGridNote
            // 
            this.colGridNote.HeaderText = "Elapsed";
            this.colGridNote.Name = "colGridNote";
            // 
            // ImportButton
            // 
            this.ImportButton.Text = "Alert files";
            this.ImportButton.Location = new System.Drawing.Point(6, 6);
            this.ImportButton.Size = new System.Drawing.Size(100, 24);
            this.ImportButton.Name = "ImportButton";
            this.ImportButton.Click += new System.EventHandler(this.OnSelectFilesClick);
            // 
            // DisconnectButton
            // 
            this.DisconnectButton.Text = "Analyse";
            this.DisconnectButton.Visible = false;
            this.DisconnectButton.Location = new System.Drawing.Point(112, 6);
            this.DisconnectButton.Size = new System.Drawing.Size(100, 24);
            this.DisconnectButton.Name = "DisconnectButton";
            this.DisconnectButton.Click += new System.EventHandler(this.StartOptimisationWorkers);
            // 
            // devLabel
            // 
            this.devLabel.Visible = false;
            this.devLabel.Location = new System.Drawing.Point(218, 10);
            this.devLabel.AutoSize = true;
            this.devLabel.Name = "devLabel";
            // 
            // UseOaDatesRadio
            // 
            this.UseOaDatesRadio.Text = "Knowledge base";
            this.UseOaDatesRadio.Location = new System.Drawing.Point(6, 40);
            this.UseOaDatesRadio.AutoSize = true;
            this.UseOaDatesRadio.Name = "UseOaDatesRadio";
            this.UseOaDatesRadio.Click += new System.EventHandler(this.OnSecondaryModeChecked);
            // 
            // devSimRadio
            // 
            this.devSimRadio.Text = "File dates";
            this.devSimRadio.Location = new System.Drawing.Point(140, 40);
            this.devSimRadio.AutoSize = true;
            this.devSimRadio.Name = "devSimRadio";
            this.devSimRadio.Click += new System.EventHandler(this.OnFileModeChecked);
            // 
            // DeleteButton
            // 
            this.DeleteButton.Text = "Import";
            this.DeleteButton.Location = new System.Drawing.Point(6, 68);
            this.DeleteButton.Size = new System.Drawing.Size(100, 24);
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Click += new System.EventHandler(this.OnImportClick);
            // 
            // PreviewButton
            // 
            this.PreviewButton.Text = "Non-tradable";
            this.PreviewButton.Location = new System.Drawing.Point(112, 68);
            this.PreviewButton.Size = new System.Drawing.Size(100, 24);
            this.PreviewButton.Name = "PreviewButton";
            this.PreviewButton.Click += new System.EventHandler(this.LoadExcludedSymbols);
            // 
            // devEnabledCheck
            // 
            this.devEnabledCheck.Text = "Progress";
            this.devEnabledCheck.Location = new System.Drawing.Point(6, 100);
            this.devEnabledCheck.AutoSize = true;
            this.devEnabledCheck.Name = "devEnabledCheck";
            // 
            // devNumeric
            // 
            this.devNumeric.Location = new System.Drawing.Point(140, 100);
            this.devNumeric.Size = new System.Drawing.Size(70, 20);
            this.devNumeric.Name = "devNumeric";
            // 
            // StrategyForm
            // 
            this.ClientSize = new System.Drawing.Size(1000, 640);
            this.Text = "Strategy";
            this.Controls.Add(this.mainTabs);
            this.Controls.Add(this.toolbarPanel);
            this.Name = "StrategyForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SaveLayoutAndHide);
            this.Shown += new System.EventHandler(this.OnFormShown);
            this.Resize += new System.EventHandler(this.OnFormResize);
            this.toolbarPanel.ResumeLayout(false);
            this.toolbarPanel.PerformLayout();
            this.mainTabs.ResumeLayout(false);
            this.logTab.ResumeLayout(false);
            this.logTab.PerformLayout();
            this.layoutTab.ResumeLayout(false);
            this.layoutTab.PerformLayout();
            this.chartTab.ResumeLayout(false);
            this.chartTab.PerformLayout();
            this.optimisationTab.ResumeLayout(false);
            this.optimisationTab.PerformLayout();
            this.settingsTab.ResumeLayout(false);
            this.settingsTab.PerformLayout();
            this.advancedTab.ResumeLayout(false);
            this.advancedTab.PerformLayout();
            this.numericTab.ResumeLayout(false);
            this.numericTab.PerformLayout();
            this.gridTab.ResumeLayout(false);
            this.gridTab.PerformLayout();
            this.devTab.ResumeLayout(false);
            this.devTab.PerformLayout();
            this.sortPanel.ResumeLayout(false);
            this.sortPanel.PerformLayout();
            this.sortGroup.ResumeLayout(false);
            this.sortGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.strategyGrid)).EndInit();
            this.logPanel.ResumeLayout(false);
            this.logPanel.PerformLayout();
            this.reportPanel.ResumeLayout(false);
            this.reportPanel.PerformLayout();
            this.FilterGroup.ResumeLayout(false);
            this.FilterGroup.PerformLayout();
            this.devGroup.ResumeLayout(false);
            this.devGroup.PerformLayout();
            this.frequencyGroup.ResumeLayout(false);
            this.frequencyGroup.PerformLayout();
            this.layoutSplitter.Panel1.ResumeLayout(false);
            this.layoutSplitter.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutSplitter)).EndInit();
            this.layoutSplitter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ExportGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DailyGrid)).EndInit();
            this.chartPanel.ResumeLayout(false);
            this.chartPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartDataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ResultsGrid)).EndInit();
            this.summaryGroup.ResumeLayout(false);
            this.summaryGroup.PerformLayout();
            this.strategyGroup.ResumeLayout(false);
            this.strategyGroup.PerformLayout();
            this.errorGroup.ResumeLayout(false);
            this.errorGroup.PerformLayout();
            this.connectionGroup.ResumeLayout(false);
            this.connectionGroup.PerformLayout();
            this.authGroup.ResumeLayout(false);
            this.authGroup.PerformLayout();
            this.credentialsGroup.ResumeLayout(false);
            this.credentialsGroup.PerformLayout();
            this.OptionsGroup.ResumeLayout(false);
            this.OptionsGroup.PerformLayout();
            this.sourceGroup.ResumeLayout(false);
            this.sourceGroup.PerformLayout();
            this.advancedGroup.ResumeLayout(false);
            this.advancedGroup.PerformLayout();
            this.cacheGroup.ResumeLayout(false);
            this.cacheGroup.PerformLayout();
            this.retryGroup.ResumeLayout(false);
            this.retryGroup.PerformLayout();
            this.timeoutGroup.ResumeLayout(false);
            this.timeoutGroup.PerformLayout();
            this.riskGroup.ResumeLayout(false);
            this.riskGroup.PerformLayout();
            this.numericGroup.ResumeLayout(false);
            this.numericGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.multiplierNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookbackNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thresholdNumeric)).EndInit();
            this.filterGroup.ResumeLayout(false);
            this.filterGroup.PerformLayout();
            this.gridPanel.ResumeLayout(false);
            this.gridPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resultsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.devNumeric)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
