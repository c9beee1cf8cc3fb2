namespace HelperUtility
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using WeifenLuo.WinFormsUI.Docking;

    // The chart window's designer code: the controls declared in FrmChartNew.cs, with the handlers
    // that the window's files define. There is no .resx, so no images; a command item shows the
    // name of the handler (or drawing tool) it runs, every other control its own name.
    // The constructor creates panelMainForm and then adds panelMainForm and LeftPanel to the form
    // in that order, so LeftPanel is docked first: it is built here but not added to the form.
    partial class FrmChartNew : DockContent
    {
        private void InitializeComponent()
        {
            this.Components = new System.ComponentModel.Container();

            // A menu item that runs a handler (click == null: an item without one, not shown).
            ToolStripMenuItem Item(string name, string text, EventHandler click)
            {
                ToolStripMenuItem item = new ToolStripMenuItem();
                item.Name = name;
                item.Text = text;
                if (click != null)
                {
                    item.Click += click;
                    item.MouseEnter += new EventHandler(this.HighlightMenuItem);
                    item.MouseLeave += new EventHandler(this.ResetMenuItemColor);
                }
                return item;
            }
            // A drawing tool: ToolsMenuItemClicked reads the tool's one-character id from
            // AccessibleDescription.
            ToolStripMenuItem ToolItem(string name, TnewToolsValues tool)
            {
                ToolStripMenuItem item = Item(name, tool.ToString(), new EventHandler(this.ToolsMenuItemClicked));
                item.AccessibleDescription = ((char)tool).ToString();
                return item;
            }
            Button ToolButton(string name, TnewToolsValues tool)
            {
                Button button = new Button();
                button.Name = name;
                button.Text = name;
                button.AutoSize = true;
                button.AccessibleDescription = ((char)tool).ToString();
                button.Click += new EventHandler(this.ToolsMenuItemClicked);
                return button;
            }
            // A chart navigation button: btnZoomOut_Click reads the mouse button and the Tag.
            Button NavButton(string name, string tag, int x, int y)
            {
                Button button = new Button();
                button.Name = name;
                button.Tag = tag;
                button.Text = tag;
                button.Location = new Point(x, y);
                button.Size = new Size(85, 23);
                button.MouseClick += new MouseEventHandler(this.btnZoomOut_Click);
                return button;
            }

            this.ChartContextMenu = new ContextMenuStrip(this.Components);
            this.SubMenuA = new ToolStripDropDownMenu();
            this.SubMenuB = new ToolStripDropDownMenu();
            this.TrendMenu = new ToolStripDropDownMenu();
            this.StudyContextMenu = new ContextMenuStrip(this.Components);
            this.DrawingContextMenu = new ContextMenuStrip(this.Components);
            this.LeftPanel = new Panel();
            this.DrawingPanel = new Panel();
            this.DrawingToolsFlowPanel = new FlowLayoutPanel();
            this.ToolPanel = new Panel();
            this.DataGridTable = new DataGridView();
            this.ZoomPanel = new Panel();
            this.ZoomNumericUpDown = new NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZoomNumericUpDown)).BeginInit();
            this.LeftPanel.SuspendLayout();
            this.DrawingPanel.SuspendLayout();
            this.ToolPanel.SuspendLayout();
            this.ZoomPanel.SuspendLayout();
            this.SuspendLayout();

            // The chart menu (panelMainForm.ContextMenuStrip); UpdatePeriodMenuVisibility hides
            // ChartMenuItem20 on intraday charts. TradeGuideMenuItem (shown unless the chart is the
            // trade guide's or the hub limited) lists the studies for the order feedback,
            // DataGridMenuItem opens the study data grid.
            this.ChartMenuItem01 = Item("ChartMenuItem01", "RefreshChartOnClick", new EventHandler(this.RefreshChartOnClick));
            this.ChartMenuItem02 = Item("ChartMenuItem02", "SubMenuA", null);
            this.ChartMenuItem03 = Item("ChartMenuItem03", "ShowIdBarSelect2", new EventHandler(this.ShowIdBarSelect2));
            this.ChartMenuItem04 = Item("ChartMenuItem04", "RefreshChartOnLoad", new EventHandler(this.RefreshChartOnLoad));
            this.ChartMenuItem05 = Item("ChartMenuItem05", "ShowStudyManager", new EventHandler(this.ShowStudyManager));
            this.ChartMenuItem06 = Item("ChartMenuItem06", "ShowDataListing", new EventHandler(this.ShowDataListing));
            this.ChartMenuItem07 = Item("ChartMenuItem07", "ShowChartToolBox", new EventHandler(this.ShowChartToolBox));
            this.ChartMenuItem08 = Item("ChartMenuItem08", "SubMenuB", null);
            this.ChartMenuItem09 = Item("ChartMenuItem09", "TrendMenu", null);
            this.ChartMenuItem10 = Item("ChartMenuItem10", "ShowElementDialog", new EventHandler(this.ShowElementDialog));
            this.ChartMenuItem11 = Item("ChartMenuItem11", "ShowElementDialogAlt", new EventHandler(this.ShowElementDialogAlt));
            this.ChartMenuItem12 = Item("ChartMenuItem12", "RunFuAction", new EventHandler(this.OnToggleScaleTypeClicked));
            this.ChartMenuItem13 = Item("ChartMenuItem13", "ToggleDataWindow", new EventHandler(this.ToggleDataWindow));
            this.ChartMenuItem14 = Item("ChartMenuItem14", "SaveImageClicked", new EventHandler(this.SaveImageClicked));
            this.ChartMenuItem15 = Item("ChartMenuItem15", "OnSaveChartClicked", new EventHandler(this.OnSaveChartClicked));
            this.ChartMenuItem16 = Item("ChartMenuItem16", "OnLoadStudiesClicked", new EventHandler(this.OnLoadStudiesClicked));
            this.ChartMenuItem17 = Item("ChartMenuItem17", "OnMenuActionOne", new EventHandler(this.OnStudyStatisticsClicked));
            this.ChartMenuItem18 = Item("ChartMenuItem18", "OnAoTMenuClicked", new EventHandler(this.OnNewChartClicked));
            this.ChartMenuItem19 = Item("ChartMenuItem19", "RunL4Action", new EventHandler(this.OnSaveToolsClicked));
            this.ChartMenuItem20 = Item("ChartMenuItem20", "ToggleEodScrip", new EventHandler(this.ToggleEodScrip));
            this.ChartMenuItem21 = Item("ChartMenuItem21", "RunFlaAction", new EventHandler(this.OnLoadToolsClicked));
            this.ChartMenuItem22 = Item("ChartMenuItem22", "OnClearToolsClicked", new EventHandler(this.OnClearToolsClicked));
            this.ChartMenuItem23 = Item("ChartMenuItem23", "ShowHotKeys", new EventHandler(this.ShowHotKeys));
            this.ChartMenuItem24 = Item("ChartMenuItem24", "StrategyManagerForm", new EventHandler(this.OnStrategyManagerClick));
            this.ChartMenuItem25 = Item("ChartMenuItem25", "ChartMenuItem25", null);
            this.ChartMenuItem26 = Item("ChartMenuItem26", "ChartMenuItem26", null);
            this.ChartMenuItem27 = Item("ChartMenuItem27", "ChartMenuItem27", null);
            this.ChartMenuItem28 = Item("ChartMenuItem28", "ChartMenuItem28", null);
            this.ChartMenuItem29 = Item("ChartMenuItem29", "ChartMenuItem29", null);
            this.ChartMenuItem30 = Item("ChartMenuItem30", "ChartMenuItem30", null);
            this.ChartMenuItem31 = Item("ChartMenuItem31", "ChartMenuItem31", null);
            this.ChartMenuItem32 = Item("ChartMenuItem32", "ChartMenuItem32", null);
            this.ChartMenuItem33 = Item("ChartMenuItem33", "ChartMenuItem33", null);
            this.ChartMenuItem34 = Item("ChartMenuItem34", "ChartMenuItem34", null);
            this.ChartMenuItem35 = Item("ChartMenuItem35", "ChartMenuItem35", null);
            this.ChartMenuItem36 = Item("ChartMenuItem36", "ChartMenuItem36", null);
            this.ChartMenuItem37 = Item("ChartMenuItem37", "ChartMenuItem37", null);
            this.ChartMenuItem38 = Item("ChartMenuItem38", "ChartMenuItem38", null);
            this.ChartMenuItem39 = Item("ChartMenuItem39", "ChartMenuItem39", null);
            this.ChartMenuItem40 = Item("ChartMenuItem40", "ChartMenuItem40", null);
            this.TradeGuideMenuItem = Item("TradeGuideMenuItem", "ShowOrderFeedBack", new EventHandler(this.OnOrderFeedBackClick));
            this.DataGridMenuItem = Item("DataGridMenuItem", "OnStudyDataClick", new EventHandler(this.OnStudyDataClick));
            this.ChartContextMenu.Name = "ChartContextMenu";
            this.ChartContextMenu.Items.AddRange(new ToolStripItem[] {
                this.ChartMenuItem01, this.ChartMenuItem02, this.ChartMenuItem03, this.ChartMenuItem04,
                this.ChartMenuItem05, this.ChartMenuItem06, this.ChartMenuItem07, this.ChartMenuItem08,
                this.ChartMenuItem09, this.ChartMenuItem10, this.ChartMenuItem11, this.ChartMenuItem12,
                this.ChartMenuItem13, this.ChartMenuItem14, this.ChartMenuItem15, this.ChartMenuItem16,
                this.ChartMenuItem17, this.ChartMenuItem18, this.ChartMenuItem19, this.ChartMenuItem20,
                this.ChartMenuItem21, this.ChartMenuItem22, this.ChartMenuItem23, this.TradeGuideMenuItem,
                this.DataGridMenuItem, this.ChartMenuItem24 });
            this.ChartContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.UpdatePeriodMenuVisibility);

            // Periods (SubMenuA under ChartMenuItem02).
            this.SubMenuAItem01 = Item("SubMenuAItem01", "ShowDailyChart", new EventHandler(this.ShowDailyChart));
            this.SubMenuAItem02 = Item("SubMenuAItem02", "ShowWeeklyChart", new EventHandler(this.ShowWeeklyChart));
            this.SubMenuAItem03 = Item("SubMenuAItem03", "ShowMonthlyChart", new EventHandler(this.ShowMonthlyChart));
            this.SubMenuAItem04 = Item("SubMenuAItem04", "ShowQuarterlyChart", new EventHandler(this.ShowQuarterlyChart));
            this.SubMenuAItem05 = Item("SubMenuAItem05", "ShowHourlyChart", new EventHandler(this.ShowHourlyChart));
            this.SubMenuAItem06 = Item("SubMenuAItem06", "ShowYearlyChart", new EventHandler(this.ShowYearlyChart));
            this.SubMenuAItem07 = Item("SubMenuAItem07", "SubMenuAItem07", null);
            this.SubMenuAItem08 = Item("SubMenuAItem08", "SubMenuAItem08", null);
            this.SubMenuAItem09 = Item("SubMenuAItem09", "SubMenuAItem09", null);
            this.SubMenuAItem10 = Item("SubMenuAItem10", "SubMenuAItem10", null);
            this.SubMenuA.Name = "SubMenuA";
            this.SubMenuA.Items.AddRange(new ToolStripItem[] {
                this.SubMenuAItem01, this.SubMenuAItem02, this.SubMenuAItem03,
                this.SubMenuAItem04, this.SubMenuAItem05, this.SubMenuAItem06 });
            this.ChartMenuItem02.DropDown = this.SubMenuA;

            // Drawing tools (SubMenuB under ChartMenuItem08): the tools ToolsMenuItemClicked starts.
            this.SubMenuBItem01 = ToolItem("SubMenuBItem01", TnewToolsValues.FreeHandDrawLine);
            this.SubMenuBItem02 = ToolItem("SubMenuBItem02", TnewToolsValues.FreeHandDrawCurve);
            this.SubMenuBItem03 = ToolItem("SubMenuBItem03", TnewToolsValues.TimeCycles);
            this.SubMenuBItem04 = ToolItem("SubMenuBItem04", TnewToolsValues.TimePeriodsRatio);
            this.SubMenuBItem05 = ToolItem("SubMenuBItem05", TnewToolsValues.TimeSquare);
            this.SubMenuBItem06 = ToolItem("SubMenuBItem06", TnewToolsValues.Retracements);
            this.SubMenuBItem07 = ToolItem("SubMenuBItem07", TnewToolsValues.TrendLines);
            this.SubMenuBItem08 = ToolItem("SubMenuBItem08", TnewToolsValues.Rectangle);
            this.SubMenuBItem09 = ToolItem("SubMenuBItem09", TnewToolsValues.HorizontalLine);
            this.SubMenuBItem10 = ToolItem("SubMenuBItem10", TnewToolsValues.Vertical_Line);
            this.SubMenuBItem11 = ToolItem("SubMenuBItem11", TnewToolsValues.ChannelLine);
            this.SubMenuBItem12 = ToolItem("SubMenuBItem12", TnewToolsValues.FibExpansion);
            this.SubMenuBItem13 = ToolItem("SubMenuBItem13", TnewToolsValues.RaffRegression);
            this.SubMenuBItem14 = ToolItem("SubMenuBItem14", TnewToolsValues.Profit);
            this.SubMenuBItem15 = ToolItem("SubMenuBItem15", TnewToolsValues.Triangle);
            this.SubMenuBItem16 = ToolItem("SubMenuBItem16", TnewToolsValues.Arrow_Line);
            this.SubMenuBItem17 = ToolItem("SubMenuBItem17", TnewToolsValues.Risk_Rew_Long);
            this.SubMenuBItem18 = ToolItem("SubMenuBItem18", TnewToolsValues.Risk_Rew_Short);
            this.SubMenuBItem19 = ToolItem("SubMenuBItem19", TnewToolsValues.Ellipse);
            this.TrendMenuItem11 = ToolItem("TrendMenuItem11", TnewToolsValues.FibonnaciFan);
            this.TrendMenuItem12 = ToolItem("TrendMenuItem12", TnewToolsValues.DateRange);
            this.SubMenuB.Name = "SubMenuB";
            this.SubMenuB.Items.AddRange(new ToolStripItem[] {
                this.SubMenuBItem01, this.SubMenuBItem02, this.SubMenuBItem03, this.SubMenuBItem04,
                this.SubMenuBItem05, this.SubMenuBItem06, this.SubMenuBItem07, this.SubMenuBItem08,
                this.SubMenuBItem09, this.SubMenuBItem10, this.SubMenuBItem11, this.SubMenuBItem12,
                this.SubMenuBItem13, this.SubMenuBItem14, this.SubMenuBItem15, this.SubMenuBItem16,
                this.SubMenuBItem17, this.SubMenuBItem18, this.SubMenuBItem19, this.TrendMenuItem11,
                this.TrendMenuItem12 });
            this.ChartMenuItem08.DropDown = this.SubMenuB;

            // Notes (TrendMenu under ChartMenuItem09). TrendMenuItem09 pastes a copied note (enabled
            // by HandleChartMouseDown); TrendMenuItem10 copies the note under the mouse and is the
            // one item of StudyContextMenu that stays visible over a note.
            this.TrendMenuItem01 = Item("TrendMenuItem01", "MarkChartModified", new EventHandler(this.MarkChartModified));
            this.TrendMenuItem02 = Item("TrendMenuItem02", "ShowNotesDialog", new EventHandler(this.ShowNotesDialog));
            this.TrendMenuItem03 = Item("TrendMenuItem03", "SaveNotesToFile", new EventHandler(this.SaveNotesToFile));
            this.TrendMenuItem04 = Item("TrendMenuItem04", "LoadNotesFromFile", new EventHandler(this.LoadNotesFromFile));
            this.TrendMenuItem05 = Item("TrendMenuItem05", "TrendMenuItem05", null);
            this.TrendMenuItem06 = Item("TrendMenuItem06", "TrendMenuItem06", null);
            this.TrendMenuItem07 = Item("TrendMenuItem07", "TrendMenuItem07", null);
            this.TrendMenuItem08 = Item("TrendMenuItem08", "TrendMenuItem08", null);
            this.TrendMenuItem09 = Item("TrendMenuItem09", "PasteNote", new EventHandler(this.PasteNote));
            this.TrendMenuItem10 = Item("TrendMenuItem10", "CopyNote", new EventHandler(this.CopyNote));
            this.TrendMenu.Name = "TrendMenu";
            this.TrendMenu.Items.AddRange(new ToolStripItem[] {
                this.TrendMenuItem01, this.TrendMenuItem02, this.TrendMenuItem03,
                this.TrendMenuItem04, this.TrendMenuItem09 });
            this.ChartMenuItem09.DropDown = this.TrendMenu;

            this.StudyMenuItem01 = Item("StudyMenuItem01", "StudyMenuItem01", null);
            this.StudyMenuItem02 = Item("StudyMenuItem02", "StudyMenuItem02", null);
            this.StudyMenuItem03 = Item("StudyMenuItem03", "StudyMenuItem03", null);
            this.StudyMenuItem04 = Item("StudyMenuItem04", "StudyMenuItem04", null);
            this.StudyMenuItem05 = Item("StudyMenuItem05", "StudyMenuItem05", null);
            this.StudyMenuItem06 = Item("StudyMenuItem06", "StudyMenuItem06", null);
            this.StudyMenuItem07 = Item("StudyMenuItem07", "StudyMenuItem07", null);
            this.StudyContextMenu.Name = "StudyContextMenu";
            this.StudyContextMenu.Items.AddRange(new ToolStripItem[] { this.TrendMenuItem10 });

            this.DrawingMenuItem01 = Item("DrawingMenuItem01", "DrawingMenuItem01", null);
            this.DrawingMenuItem02 = Item("DrawingMenuItem02", "DrawingMenuItem02", null);
            this.DrawingContextMenu.Name = "DrawingContextMenu";
            this.DrawingContextMenu.Items.AddRange(new ToolStripItem[] { this.DrawingMenuItem01, this.DrawingMenuItem02 });

            // LeftPanel: the drawing tools, the study category (PeriodComboBox) and study
            // (ExchangeComboBox) lists, buy/sell and the navigation buttons.
            this.btn_Trendline = ToolButton("btn_Trendline", TnewToolsValues.TrendLines);
            this.btn_NormalLine = ToolButton("btn_NormalLine", TnewToolsValues.Normal_Line);
            this.btn_Support_Resistance = ToolButton("btn_Support_Resistance", TnewToolsValues.HorizontalLine);
            this.btn_PriceExtension = ToolButton("btn_PriceExtension", TnewToolsValues.FibExpansion);
            this.btn_PriceRetracement = ToolButton("btn_PriceRetracement", TnewToolsValues.Retracements);
            this.btn_FibonacciTimeCycle = ToolButton("btn_FibonacciTimeCycle", TnewToolsValues.TimeCycles);
            this.btn_AndrewPitchfork = ToolButton("btn_AndrewPitchfork", TnewToolsValues.Andrew_Pitchfork);
            this.btn_Channel = ToolButton("btn_Channel", TnewToolsValues.ChannelLine);
            this.btn_GannFan = ToolButton("btn_GannFan", TnewToolsValues.Gann_Fan);
            this.btn_SpeedLines = ToolButton("btn_SpeedLines", TnewToolsValues.Speed_Lines);
            this.btn_DiffLines = ToolButton("btn_DiffLines", TnewToolsValues.Diff_Lines);
            this.btn_FairBand = ToolButton("btn_FairBand", TnewToolsValues.Fair_Band);
            this.btn_ArrowLine = ToolButton("btn_ArrowLine", TnewToolsValues.Arrow_Line);
            this.btn_Vertical_line = ToolButton("btn_Vertical_line", TnewToolsValues.Vertical_Line);
            this.btn_Circle = ToolButton("btn_Circle", TnewToolsValues.Ellipse);
            this.btn_Rectangle = ToolButton("btn_Rectangle", TnewToolsValues.Rectangle);
            this.btn_Support_Band = ToolButton("btn_Support_Band", TnewToolsValues.Support_Band);
            this.btn_Resistance_Band = ToolButton("btn_Resistance_Band", TnewToolsValues.Resistance_Band);
            this.btn_RiskRewLong = ToolButton("btn_RiskRewLong", TnewToolsValues.Risk_Rew_Long);
            this.btn_RiskRewShort = ToolButton("btn_RiskRewShort", TnewToolsValues.Risk_Rew_Short);
            this.DrawingToolsFlowPanel.Name = "DrawingToolsFlowPanel";
            this.DrawingToolsFlowPanel.Dock = DockStyle.Fill;
            this.DrawingToolsFlowPanel.AutoScroll = true;
            this.DrawingToolsFlowPanel.Controls.AddRange(new Control[] {
                this.btn_Trendline, this.btn_NormalLine, this.btn_Support_Resistance, this.btn_PriceExtension,
                this.btn_PriceRetracement, this.btn_FibonacciTimeCycle, this.btn_AndrewPitchfork, this.btn_Channel,
                this.btn_GannFan, this.btn_SpeedLines, this.btn_DiffLines, this.btn_FairBand, this.btn_ArrowLine,
                this.btn_Vertical_line, this.btn_Circle, this.btn_Rectangle, this.btn_Support_Band,
                this.btn_Resistance_Band, this.btn_RiskRewLong, this.btn_RiskRewShort });
            this.DrawingPanel.Name = "DrawingPanel";
            this.DrawingPanel.Dock = DockStyle.Top;
            this.DrawingPanel.Size = new Size(180, 250);
            this.DrawingPanel.Controls.Add(this.DrawingToolsFlowPanel);

            this.PeriodLabel = new Label();
            this.PeriodLabel.Name = "PeriodLabel";
            this.PeriodLabel.Text = "PeriodLabel";
            this.PeriodLabel.AutoSize = true;
            this.PeriodLabel.Location = new Point(5, 256);
            this.PeriodComboBox = new ComboBox();
            this.PeriodComboBox.Name = "PeriodComboBox";
            this.PeriodComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.PeriodComboBox.Location = new Point(5, 273);
            this.PeriodComboBox.Size = new Size(170, 21);
            this.PeriodComboBox.SelectedIndexChanged += new EventHandler(this.OnFormActivatedResetFocus);
            this.PeriodComboBox.Enter += new EventHandler(this.DisableKeyPreview);
            this.PeriodComboBox.Leave += new EventHandler(this.EnableKeyPreview);
            this.ScripLabel = new Label();
            this.ScripLabel.Name = "ScripLabel";
            this.ScripLabel.Text = "ScripLabel";
            this.ScripLabel.AutoSize = true;
            this.ScripLabel.Location = new Point(5, 300);
            this.ExchangeComboBox = new ComboBox();
            this.ExchangeComboBox.Name = "ExchangeComboBox";
            this.ExchangeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ExchangeComboBox.Location = new Point(5, 317);
            this.ExchangeComboBox.Size = new Size(170, 21);
            this.ExchangeComboBox.SelectionChangeCommitted += new EventHandler(this.OnStudySelectionCommitted);
            this.ExchangeComboBox.Enter += new EventHandler(this.DisableKeyPreview);
            this.ExchangeComboBox.Leave += new EventHandler(this.EnableKeyPreview);
            this.ExchangeComboBox.Leave += new EventHandler(this.ResetStudyComboSelection);
            this.btnBuy = new Button();
            this.btnBuy.Name = "btnBuy";
            this.btnBuy.Text = "btnBuy";
            this.btnBuy.Location = new Point(5, 346);
            this.btnBuy.Size = new Size(82, 23);
            this.btnBuy.Click += new EventHandler(this.OnBuyClick);
            this.btnSell = new Button();
            this.btnSell.Name = "btnSell";
            this.btnSell.Text = "btnSell";
            this.btnSell.Location = new Point(93, 346);
            this.btnSell.Size = new Size(82, 23);
            this.btnSell.Click += new EventHandler(this.OnSellClick);

            // Navigation: LeftShiftBtn and RightShiftBtn also pan step by step while held
            // (RefreshTimer).
            this.ToolButton01 = NavButton("ToolButton01", "FullResetBtn", 3, 3);
            this.ToolButton02 = NavButton("ToolButton02", "LeftShiftBtn", 3, 29);
            this.ToolButton02.MouseDown += new MouseEventHandler(this.OnBackButtonMouseDown);
            this.ToolButton02.MouseUp += new MouseEventHandler(this.OnBackButtonMouseUp);
            this.ToolButton03 = NavButton("ToolButton03", "LeftResetBtn", 3, 55);
            this.ToolButton04 = NavButton("ToolButton04", "RightResetBtn", 3, 81);
            this.ToolButton05 = NavButton("ToolButton05", "ZoomOut", 91, 3);
            this.ToolButton06 = NavButton("ToolButton06", "RightShiftBtn", 91, 29);
            this.ToolButton06.MouseDown += new MouseEventHandler(this.OnForwardButtonMouseDown);
            this.ToolButton06.MouseUp += new MouseEventHandler(this.OnForwardButtonMouseUp);
            this.ToolButton07 = NavButton("ToolButton07", "ResetImgBtn", 91, 55);
            this.ZoomPanel.Name = "ZoomPanel";
            this.ZoomPanel.Dock = DockStyle.Bottom;
            this.ZoomPanel.Size = new Size(180, 108);
            this.ZoomPanel.Controls.AddRange(new Control[] {
                this.ToolButton01, this.ToolButton02, this.ToolButton03, this.ToolButton04,
                this.ToolButton05, this.ToolButton06, this.ToolButton07 });
            this.RefreshTimer = new Timer(this.Components);
            this.RefreshTimer.Tick += new EventHandler(this.OnRepeatTimerTick);

            this.LeftPanel.Name = "LeftPanel";
            this.LeftPanel.Dock = DockStyle.Left;
            this.LeftPanel.Size = new Size(180, 550);
            this.LeftPanel.Controls.AddRange(new Control[] {
                this.PeriodLabel, this.PeriodComboBox, this.ScripLabel, this.ExchangeComboBox,
                this.btnBuy, this.btnSell, this.ZoomPanel, this.DrawingPanel });

            // ToolPanel: the studies of the chart with a delete button each, shown while the mouse
            // is over the price study's caption.
            this.GridNameColumn = new DataGridViewTextBoxColumn();
            this.GridNameColumn.Name = "GridNameColumn";
            this.GridNameColumn.HeaderText = "GridNameColumn";
            this.GridNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.GridButtonColumn = new DataGridViewButtonColumn();
            this.GridButtonColumn.Name = "GridButtonColumn";
            this.GridButtonColumn.HeaderText = "GridButtonColumn";
            this.GridValueColumn = new DataGridViewTextBoxColumn();
            this.GridValueColumn.Name = "GridValueColumn";
            this.GridValueColumn.Visible = false;
            this.DataGridTable.Name = "DataGridTable";
            this.DataGridTable.Dock = DockStyle.Fill;
            this.DataGridTable.AllowUserToAddRows = false;
            this.DataGridTable.Columns.AddRange(new DataGridViewColumn[] {
                this.GridNameColumn, this.GridButtonColumn, this.GridValueColumn });
            this.DataGridTable.CellClick += new DataGridViewCellEventHandler(this.OnStudyRowClicked);
            this.ToolPanel.Name = "ToolPanel";
            this.ToolPanel.Location = new Point(185, 30);
            this.ToolPanel.Size = new Size(320, 120);
            this.ToolPanel.Visible = false;
            this.ToolPanel.Controls.Add(this.DataGridTable);
            this.ToolPanel.VisibleChanged += new EventHandler(this.RefreshStudyRows);

            // The columns of a notes grid that the form no longer shows.
            this.NoteTextColumn = new DataGridViewTextBoxColumn();
            this.NoteTextColumn.Name = "NoteTextColumn";
            this.NoteButtonColumn = new DataGridViewButtonColumn();
            this.NoteButtonColumn.Name = "NoteButtonColumn";
            this.NoteDateColumn = new DataGridViewTextBoxColumn();
            this.NoteDateColumn.Name = "NoteDateColumn";

            // The price editor of a horizontal line (ShowToolValueEditor places it).
            this.ZoomNumericUpDown.Name = "ZoomNumericUpDown";
            this.ZoomNumericUpDown.DecimalPlaces = 2;
            this.ZoomNumericUpDown.Size = new Size(90, 20);
            this.ZoomNumericUpDown.Visible = false;
            this.ZoomNumericUpDown.Leave += new EventHandler(this.ApplyToolValueChange);
            this.ZoomNumericUpDown.KeyDown += new KeyEventHandler(this.OnValueEditorKeyDown);

            // The period label at the chart's bottom right (OnChartResize places it); clicking it
            // opens the intraday bar selection.
            this.labelChartType = new Label();
            this.labelChartType.Name = "labelChartType";
            this.labelChartType.AutoSize = true;
            this.labelChartType.Location = new Point(780, 530);
            this.labelChartType.Click += new EventHandler(this.ShowIdBarSelect);
            this.labelChartType.MouseEnter += new EventHandler(this.ShowNoDataLabel);
            this.labelChartType.MouseLeave += new EventHandler(this.HideNoDataLabel);
            this.lbl_No_Data_Informer = new Label();
            this.lbl_No_Data_Informer.Name = "lbl_No_Data_Informer";
            this.lbl_No_Data_Informer.Text = "lbl_No_Data_Informer";
            this.lbl_No_Data_Informer.AutoSize = true;
            this.lbl_No_Data_Informer.Visible = false;

            this.ImportFileDialog = new OpenFileDialog();
            this.ColorPickerDialog = new ColorDialog();
            this.saveFileDialog1 = new SaveFileDialog();
            this.TooltipRefreshTimer = new Timer(this.Components);
            this.HoverToolTip = new ToolTip(this.Components);

            this.Name = "FrmChartNew";
            this.Text = "FrmChartNew";
            this.ClientSize = new Size(900, 550);
            this.Controls.Add(this.ToolPanel);
            this.Controls.Add(this.lbl_No_Data_Informer);
            this.Controls.Add(this.labelChartType);
            this.Load += new EventHandler(this.OnFormLoad);
            this.Load += new EventHandler(this.OnLoadEnableKeyPreview);
            this.Activated += new EventHandler(this.OnFormActivatedResetFocus);
            this.Enter += new EventHandler(this.OnEnterClearActiveControl);
            this.Resize += new EventHandler(this.OnChartResize);
            this.KeyDown += new KeyEventHandler(this.OnKeyDownForward);
            this.FormClosing += new FormClosingEventHandler(this.OnChartFormClosing);
            this.FormClosed += new FormClosedEventHandler(this.OnChartFormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZoomNumericUpDown)).EndInit();
            this.ZoomPanel.ResumeLayout(false);
            this.ToolPanel.ResumeLayout(false);
            this.DrawingPanel.ResumeLayout(false);
            this.LeftPanel.ResumeLayout(false);
            this.LeftPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
