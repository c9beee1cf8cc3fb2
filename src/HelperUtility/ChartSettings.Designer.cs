using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;

namespace HelperUtility
{
    internal partial class ChartSettings : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBoxChartOptions;
        private System.Windows.Forms.Label labelPeriodTitle;
        /// <summary>
        /// Accepts 110 to 500 and starts at 110. Its caption reads "Width" and its designer name is
        /// "numericYAxis".
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericPeriodCount;
        private System.Windows.Forms.CheckBox chkShowStudyDescOnTooltip;
        /// <summary>
        /// Captioned "Show Auto Adjust Button" and wired to OnPricePointCheckChanged, so the field
        /// name does not match what the box shows.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxToolsEnabled;
        private System.Windows.Forms.CheckBox chk_FloatDataWin;
        private System.Windows.Forms.CheckBox chk_VolumeDisplay;
        private System.Windows.Forms.CheckBox chk_AvgRate;
        private System.Windows.Forms.CheckBox checkBox_Horizontal;
        private System.Windows.Forms.CheckBox checkBox_Vertical;
        private System.Windows.Forms.CheckBox checkBox_ChrtWin;
        private System.Windows.Forms.CheckBox checkBox_StudyParam;
        private System.Windows.Forms.CheckBox checkBox_Gap;
        private System.Windows.Forms.GroupBox groupBoxStudies;
        /// <summary>
        /// This has no handler of its own. Both scale buttons share a group box, so changing either
        /// one raises radioButton_Log's CheckedChanged.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButton_Airth;
        private System.Windows.Forms.RadioButton radioButton_Log;
        private System.Windows.Forms.Label labelGapTitle;
        private System.Windows.Forms.ComboBox comboBox_ChrtSty;
        private System.Windows.Forms.Label labelChartTypeTitle;
        private System.Windows.Forms.Button buttonGapSettings;
        private System.Windows.Forms.Button applyBtn;
        /// <summary>
        /// The minimum is left at the default 0 and the maximum is 100000.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericIntraDaysCnt;
        private System.Windows.Forms.Label labelTooltipTitle;
        private System.Windows.Forms.Label labelVolumeTitle;
        private System.Windows.Forms.Label labelAverageTitle;
        private System.Windows.Forms.Label labelIntraDaysTitle;
        private System.Windows.Forms.TabControl settingsTabControl;
        private System.Windows.Forms.TabPage tabPageChartStyle;
        private System.Windows.Forms.TabPage tabPageGeneral;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container holds only toolTip1, since that is the sole control
            // constructed with it. The other controls are disposed through the Controls tree.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBoxChartOptions = new System.Windows.Forms.GroupBox();
            this.cmbVolStyle = new System.Windows.Forms.ComboBox();
            this.chkAlwaysShowCrossHair = new System.Windows.Forms.CheckBox();
            this.chkShowIndicesOnHeader = new System.Windows.Forms.CheckBox();
            this.labelPeriodTitle = new System.Windows.Forms.Label();
            this.numericPeriodCount = new System.Windows.Forms.NumericUpDown();
            this.chkShowStudyDescOnTooltip = new System.Windows.Forms.CheckBox();
            this.checkBoxToolsEnabled = new System.Windows.Forms.CheckBox();
            this.chk_FloatDataWin = new System.Windows.Forms.CheckBox();
            this.chk_VolumeDisplay = new System.Windows.Forms.CheckBox();
            this.chk_AvgRate = new System.Windows.Forms.CheckBox();
            this.checkBox_Horizontal = new System.Windows.Forms.CheckBox();
            this.checkBox_Vertical = new System.Windows.Forms.CheckBox();
            this.checkBox_ChrtWin = new System.Windows.Forms.CheckBox();
            this.checkBox_StudyParam = new System.Windows.Forms.CheckBox();
            this.checkBox_Gap = new System.Windows.Forms.CheckBox();
            this.groupBoxStudies = new System.Windows.Forms.GroupBox();
            this.radioButton_Airth = new System.Windows.Forms.RadioButton();
            this.radioButton_Log = new System.Windows.Forms.RadioButton();
            this.labelGapTitle = new System.Windows.Forms.Label();
            this.comboBox_ChrtSty = new System.Windows.Forms.ComboBox();
            this.labelChartTypeTitle = new System.Windows.Forms.Label();
            this.buttonGapSettings = new System.Windows.Forms.Button();
            this.numericIntraDaysCnt = new System.Windows.Forms.NumericUpDown();
            this.labelTooltipTitle = new System.Windows.Forms.Label();
            this.labelVolumeTitle = new System.Windows.Forms.Label();
            this.labelAverageTitle = new System.Windows.Forms.Label();
            this.labelIntraDaysTitle = new System.Windows.Forms.Label();
            this.settingsTabControl = new System.Windows.Forms.TabControl();
            this.tabPageChartStyle = new System.Windows.Forms.TabPage();
            this.labelPivotHeader = new System.Windows.Forms.Label();
            this.labelSupportHeader = new System.Windows.Forms.Label();
            this.labelResistanceHeader = new System.Windows.Forms.Label();
            this.labelVolumeHeader = new System.Windows.Forms.Label();
            this.labelFontPreviewTitle = new System.Windows.Forms.Label();
            this.labelFontNameTitle = new System.Windows.Forms.Label();
            this.trackBarLineWidth = new System.Windows.Forms.TrackBar();
            this.labelTrackTitle = new System.Windows.Forms.Label();
            this.labelPickerTitle = new System.Windows.Forms.Label();
            this.colorPicker = new TestColorPicker.ColorPicker();
            this.labelStudiesTitle = new System.Windows.Forms.Label();
            this.labelSettingsTitle = new System.Windows.Forms.Label();
            this.labelPivotTitle = new System.Windows.Forms.Label();
            this.labelSupportTitle = new System.Windows.Forms.Label();
            this.checkBoxShowOpen = new System.Windows.Forms.CheckBox();
            this.checkBoxShowHigh = new System.Windows.Forms.CheckBox();
            this.checkBoxShowLow = new System.Windows.Forms.CheckBox();
            this.checkBoxShowClose = new System.Windows.Forms.CheckBox();
            this.labelFontSizeTitle = new System.Windows.Forms.Label();
            this.comboBox_FontSize = new System.Windows.Forms.ComboBox();
            this.labelFontTitle = new System.Windows.Forms.Label();
            this.comboBox_FontStyle = new System.Windows.Forms.ComboBox();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.groupBoxExtend = new System.Windows.Forms.GroupBox();
            this.chkExtendForward = new System.Windows.Forms.CheckBox();
            this.chkExtendBackward = new System.Windows.Forms.CheckBox();
            this.groupBoxLineType = new System.Windows.Forms.GroupBox();
            this.pointValueRadio = new System.Windows.Forms.RadioButton();
            this.pointPercentRadio = new System.Windows.Forms.RadioButton();
            this.listBoxTools = new System.Windows.Forms.ListBox();
            this.labelResistanceTitle = new System.Windows.Forms.Label();
            this.labelToolsTitle = new System.Windows.Forms.Label();
            this.comboBoxTools = new System.Windows.Forms.ComboBox();
            this.labelFontStyleTitle = new System.Windows.Forms.Label();
            this.comboBoxChartTypeTwo = new System.Windows.Forms.ComboBox();
            this.labelColorTitle = new System.Windows.Forms.Label();
            this.comboBoxPrimaryStyle = new System.Windows.Forms.ComboBox();
            this.labelStudyTitle = new System.Windows.Forms.Label();
            this.tabPageTools = new System.Windows.Forms.TabPage();
            this.labelThicknessTitle = new System.Windows.Forms.Label();
            this.comboBoxLineStyle = new System.Windows.Forms.ComboBox();
            this.labelBackColorTitle = new System.Windows.Forms.Label();
            this.comboBoxStudies = new System.Windows.Forms.ComboBox();
            this.downColorLabel = new System.Windows.Forms.Label();
            this.labelLineWidthTitle = new System.Windows.Forms.Label();
            this.labelGridTitle = new System.Windows.Forms.Label();
            this.labelAxisTitle = new System.Windows.Forms.Label();
            this.tabPageDisplay = new System.Windows.Forms.TabPage();
            this.checkBoxSyncPeriod = new System.Windows.Forms.CheckBox();
            this.checkBoxSyncScrip = new System.Windows.Forms.CheckBox();
            this.tabPageIndices = new System.Windows.Forms.TabPage();
            this.buttonFontColor = new System.Windows.Forms.Button();
            this.buttonIndex6Color = new System.Windows.Forms.Button();
            this.textBoxFontColor = new System.Windows.Forms.TextBox();
            this.chkShowIndex6 = new System.Windows.Forms.CheckBox();
            this.buttonBackColor = new System.Windows.Forms.Button();
            this.buttonIndex5Color = new System.Windows.Forms.Button();
            this.textBoxBackColor = new System.Windows.Forms.TextBox();
            this.chkShowIndex5 = new System.Windows.Forms.CheckBox();
            this.buttonForeColor = new System.Windows.Forms.Button();
            this.buttonIndex4Color = new System.Windows.Forms.Button();
            this.textBoxForeColor = new System.Windows.Forms.TextBox();
            this.chkShowIndex4 = new System.Windows.Forms.CheckBox();
            this.buttonGridColor = new System.Windows.Forms.Button();
            this.buttonIndex3Color = new System.Windows.Forms.Button();
            this.textBoxGridColor = new System.Windows.Forms.TextBox();
            this.chkShowIndex3 = new System.Windows.Forms.CheckBox();
            this.buttonAxisColor = new System.Windows.Forms.Button();
            this.buttonIndex2Color = new System.Windows.Forms.Button();
            this.textBoxAxisColor = new System.Windows.Forms.TextBox();
            this.chkShowIndex2 = new System.Windows.Forms.CheckBox();
            this.buttonLegendColor = new System.Windows.Forms.Button();
            this.buttonIndex1Color = new System.Windows.Forms.Button();
            this.textBoxLegendColor = new System.Windows.Forms.TextBox();
            this.chkShowIndex1 = new System.Windows.Forms.CheckBox();
            this.tabPageTiming = new System.Windows.Forms.TabPage();
            this.gridControlTimings = new DevExpress.XtraGrid.GridControl();
            this.gridViewTimings = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.columnTimingName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnTimingStart = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryTimeEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit();
            this.columnTimingEnd = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelTimingBack = new System.Windows.Forms.Panel();
            this.chkApplyMarketTimings = new System.Windows.Forms.CheckBox();
            this.tabPagePivots = new System.Windows.Forms.TabPage();
            this.groupBoxSupportResistance = new System.Windows.Forms.GroupBox();
            this.checkBox_Pivot = new System.Windows.Forms.CheckBox();
            this.checkBoxR4 = new System.Windows.Forms.CheckBox();
            this.checkBoxS4 = new System.Windows.Forms.CheckBox();
            this.checkBoxR3 = new System.Windows.Forms.CheckBox();
            this.checkBoxS3 = new System.Windows.Forms.CheckBox();
            this.checkBoxS2 = new System.Windows.Forms.CheckBox();
            this.checkBoxS1 = new System.Windows.Forms.CheckBox();
            this.checkBoxR2 = new System.Windows.Forms.CheckBox();
            this.checkBoxR1 = new System.Windows.Forms.CheckBox();
            this.groupBoxPivotPoints = new System.Windows.Forms.GroupBox();
            this.checkBox_Pclose = new System.Windows.Forms.CheckBox();
            this.checkBoxPOpen = new System.Windows.Forms.CheckBox();
            this.checkBoxPLow = new System.Windows.Forms.CheckBox();
            this.checkBoxPHigh = new System.Windows.Forms.CheckBox();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.panelBackColor = new System.Windows.Forms.Panel();
            this.panelFontPreview = new System.Windows.Forms.Panel();
            this.panelbottomChartSettingTab = new System.Windows.Forms.Panel();
            this.panelGridColor = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBoxChartOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericPeriodCount)).BeginInit();
            this.groupBoxStudies.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericIntraDaysCnt)).BeginInit();
            this.settingsTabControl.SuspendLayout();
            this.tabPageChartStyle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLineWidth)).BeginInit();
            this.tabPageGeneral.SuspendLayout();
            this.groupBoxExtend.SuspendLayout();
            this.groupBoxLineType.SuspendLayout();
            this.tabPageTools.SuspendLayout();
            this.tabPageDisplay.SuspendLayout();
            this.tabPageIndices.SuspendLayout();
            this.tabPageTiming.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlTimings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTimings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryTimeEdit)).BeginInit();
            this.panelTimingBack.SuspendLayout();
            this.tabPagePivots.SuspendLayout();
            this.groupBoxSupportResistance.SuspendLayout();
            this.groupBoxPivotPoints.SuspendLayout();
            this.panelBackColor.SuspendLayout();
            this.panelFontPreview.SuspendLayout();
            this.panelbottomChartSettingTab.SuspendLayout();
            this.panelGridColor.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxChartOptions
            // 
            this.groupBoxChartOptions.Controls.Add(this.cmbVolStyle);
            this.groupBoxChartOptions.Controls.Add(this.chkAlwaysShowCrossHair);
            this.groupBoxChartOptions.Controls.Add(this.chkShowIndicesOnHeader);
            this.groupBoxChartOptions.Controls.Add(this.labelPeriodTitle);
            this.groupBoxChartOptions.Controls.Add(this.numericPeriodCount);
            this.groupBoxChartOptions.Controls.Add(this.chkShowStudyDescOnTooltip);
            this.groupBoxChartOptions.Controls.Add(this.checkBoxToolsEnabled);
            this.groupBoxChartOptions.Controls.Add(this.chk_FloatDataWin);
            this.groupBoxChartOptions.Controls.Add(this.chk_VolumeDisplay);
            this.groupBoxChartOptions.Controls.Add(this.chk_AvgRate);
            this.groupBoxChartOptions.Controls.Add(this.checkBox_Horizontal);
            this.groupBoxChartOptions.Controls.Add(this.checkBox_Vertical);
            this.groupBoxChartOptions.Controls.Add(this.checkBox_ChrtWin);
            this.groupBoxChartOptions.Controls.Add(this.checkBox_StudyParam);
            this.groupBoxChartOptions.Controls.Add(this.checkBox_Gap);
            this.groupBoxChartOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxChartOptions.Location = new System.Drawing.Point(0, 70);
            this.groupBoxChartOptions.Name = "gbStudyChartWinDisplay";
            this.groupBoxChartOptions.Size = new System.Drawing.Size(404, 217);
            this.groupBoxChartOptions.TabIndex = 3;
            this.groupBoxChartOptions.TabStop = false;
            this.groupBoxChartOptions.Text = " ";
            // 
            // cmbVolStyle
            // 
            this.cmbVolStyle.FormattingEnabled = true;
            this.cmbVolStyle.Items.AddRange(new object[] {
            "Candle Color",
            "OnBalanceVolume"});
            this.cmbVolStyle.Location = new System.Drawing.Point(241, 61);
            this.cmbVolStyle.Name = "cmbVolStyle";
            this.cmbVolStyle.Size = new System.Drawing.Size(116, 21);
            this.cmbVolStyle.TabIndex = 32;
            this.cmbVolStyle.Visible = false;
            this.cmbVolStyle.SelectedIndexChanged += new System.EventHandler(this.OnVolumeStyleChanged);
            // 
            // chkAlwaysShowCrossHair
            // 
            this.chkAlwaysShowCrossHair.AutoSize = true;
            this.chkAlwaysShowCrossHair.Location = new System.Drawing.Point(9, 157);
            this.chkAlwaysShowCrossHair.Name = "chkAlwaysShowCrossHair";
            this.chkAlwaysShowCrossHair.Size = new System.Drawing.Size(140, 17);
            this.chkAlwaysShowCrossHair.TabIndex = 31;
            this.chkAlwaysShowCrossHair.Text = "Always Show Crosshair";
            this.chkAlwaysShowCrossHair.UseVisualStyleBackColor = true;
            // 
            // chkShowIndicesOnHeader
            // 
            this.chkShowIndicesOnHeader.AutoSize = true;
            this.chkShowIndicesOnHeader.Location = new System.Drawing.Point(10, 134);
            this.chkShowIndicesOnHeader.Name = "chkShowIndicesOnHeader";
            this.chkShowIndicesOnHeader.Size = new System.Drawing.Size(145, 17);
            this.chkShowIndicesOnHeader.TabIndex = 30;
            this.chkShowIndicesOnHeader.Text = "Show Added Indices On Head";
            this.chkShowIndicesOnHeader.UseVisualStyleBackColor = true;
            // 
            // labelPeriodTitle
            // 
            this.labelPeriodTitle.AutoSize = true;
            this.labelPeriodTitle.Location = new System.Drawing.Point(270, 117);
            this.labelPeriodTitle.Name = "label13";
            this.labelPeriodTitle.Size = new System.Drawing.Size(35, 13);
            this.labelPeriodTitle.TabIndex = 29;
            this.labelPeriodTitle.Text = "Width";
            // 
            // numericPeriodCount
            // 
            this.numericPeriodCount.Location = new System.Drawing.Point(307, 113);
            this.numericPeriodCount.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.numericPeriodCount.Minimum = new decimal(new int[] {
            110,
            0,
            0,
            0});
            this.numericPeriodCount.Name = "numericYAxis";
            this.numericPeriodCount.Size = new System.Drawing.Size(67, 20);
            this.numericPeriodCount.TabIndex = 9;
            this.numericPeriodCount.Value = new decimal(new int[] {
            110,
            0,
            0,
            0});
            // 
            // chkShowStudyDescOnTooltip
            // 
            this.chkShowStudyDescOnTooltip.AutoSize = true;
            this.chkShowStudyDescOnTooltip.Location = new System.Drawing.Point(10, 111);
            this.chkShowStudyDescOnTooltip.Name = "chkShowStudyDescOnTooltip";
            this.chkShowStudyDescOnTooltip.Size = new System.Drawing.Size(191, 17);
            this.chkShowStudyDescOnTooltip.TabIndex = 12;
            this.chkShowStudyDescOnTooltip.Text = "Show Study Description On Tooltip";
            this.chkShowStudyDescOnTooltip.UseVisualStyleBackColor = true;
            // 
            // checkBoxToolsEnabled
            // 
            this.checkBoxToolsEnabled.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxToolsEnabled.AutoSize = true;
            this.checkBoxToolsEnabled.Location = new System.Drawing.Point(221, 138);
            this.checkBoxToolsEnabled.Name = "chkAutoAdjustChartWin";
            this.checkBoxToolsEnabled.Size = new System.Drawing.Size(150, 17);
            this.checkBoxToolsEnabled.TabIndex = 11;
            this.checkBoxToolsEnabled.Text = "Show Auto Adjust Button";
            this.checkBoxToolsEnabled.UseVisualStyleBackColor = true;
            this.checkBoxToolsEnabled.CheckedChanged += new System.EventHandler(this.OnPricePointCheckChanged);
            // 
            // chk_FloatDataWin
            // 
            this.chk_FloatDataWin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chk_FloatDataWin.AutoSize = true;
            this.chk_FloatDataWin.Location = new System.Drawing.Point(221, 161);
            this.chk_FloatDataWin.Name = "chk_FloatDataWin";
            this.chk_FloatDataWin.Size = new System.Drawing.Size(131, 17);
            this.chk_FloatDataWin.TabIndex = 13;
            this.chk_FloatDataWin.Text = "Show Float Data Win";
            this.chk_FloatDataWin.UseVisualStyleBackColor = true;
            this.chk_FloatDataWin.CheckedChanged += new System.EventHandler(this.OnFloatDataWindowCheckChanged);
            // 
            // chk_VolumeDisplay
            // 
            this.chk_VolumeDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chk_VolumeDisplay.AutoSize = true;
            this.chk_VolumeDisplay.Location = new System.Drawing.Point(221, 42);
            this.chk_VolumeDisplay.Name = "chk_VolumeDisplay";
            this.chk_VolumeDisplay.Size = new System.Drawing.Size(115, 17);
            this.chk_VolumeDisplay.TabIndex = 5;
            this.chk_VolumeDisplay.Text = "Volume Display";
            this.chk_VolumeDisplay.UseVisualStyleBackColor = true;
            this.chk_VolumeDisplay.CheckedChanged += new System.EventHandler(this.OnVolumeDisplayCheckChanged);
            // 
            // chk_AvgRate
            // 
            this.chk_AvgRate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chk_AvgRate.AutoSize = true;
            this.chk_AvgRate.Location = new System.Drawing.Point(221, 19);
            this.chk_AvgRate.Name = "chk_AvgRate";
            this.chk_AvgRate.Size = new System.Drawing.Size(122, 17);
            this.chk_AvgRate.TabIndex = 3;
            this.chk_AvgRate.Text = "Show Average Rate";
            this.chk_AvgRate.UseVisualStyleBackColor = true;
            this.chk_AvgRate.CheckedChanged += new System.EventHandler(this.OnAvgLineCheckChanged);
            // 
            // checkBox_Horizontal
            // 
            this.checkBox_Horizontal.AutoSize = true;
            this.checkBox_Horizontal.Location = new System.Drawing.Point(9, 65);
            this.checkBox_Horizontal.Name = "checkBox_Horizontal";
            this.checkBox_Horizontal.Size = new System.Drawing.Size(125, 17);
            this.checkBox_Horizontal.TabIndex = 6;
            this.checkBox_Horizontal.Text = "Horizontal Gridline";
            this.checkBox_Horizontal.UseVisualStyleBackColor = true;
            this.checkBox_Horizontal.CheckedChanged += new System.EventHandler(this.OnHorizontalGridlinesCheckChanged);
            // 
            // checkBox_Vertical
            // 
            this.checkBox_Vertical.AutoSize = true;
            this.checkBox_Vertical.Location = new System.Drawing.Point(9, 88);
            this.checkBox_Vertical.Name = "checkBox_Vertical";
            this.checkBox_Vertical.Size = new System.Drawing.Size(113, 17);
            this.checkBox_Vertical.TabIndex = 8;
            this.checkBox_Vertical.Text = "Vertical Gridline";
            this.checkBox_Vertical.UseVisualStyleBackColor = true;
            this.checkBox_Vertical.CheckedChanged += new System.EventHandler(this.OnVerticalGridlinesCheckChanged);
            // 
            // checkBox_ChrtWin
            // 
            this.checkBox_ChrtWin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox_ChrtWin.AutoSize = true;
            this.checkBox_ChrtWin.Location = new System.Drawing.Point(221, 92);
            this.checkBox_ChrtWin.Name = "checkBox_ChrtWin";
            this.checkBox_ChrtWin.Size = new System.Drawing.Size(159, 17);
            this.checkBox_ChrtWin.TabIndex = 7;
            this.checkBox_ChrtWin.Text = "Show Chart Window Title";
            this.checkBox_ChrtWin.UseVisualStyleBackColor = true;
            this.checkBox_ChrtWin.CheckedChanged += new System.EventHandler(this.OnDataWindowCheckChanged);
            // 
            // checkBox_StudyParam
            // 
            this.checkBox_StudyParam.AutoSize = true;
            this.checkBox_StudyParam.Location = new System.Drawing.Point(9, 42);
            this.checkBox_StudyParam.Name = "checkBox_StudyParam";
            this.checkBox_StudyParam.Size = new System.Drawing.Size(139, 17);
            this.checkBox_StudyParam.TabIndex = 4;
            this.checkBox_StudyParam.Text = "Show Study Parameter";
            this.checkBox_StudyParam.UseVisualStyleBackColor = true;
            this.checkBox_StudyParam.CheckedChanged += new System.EventHandler(this.OnStudyParamCheckChanged);
            // 
            // checkBox_Gap
            // 
            this.checkBox_Gap.AutoSize = true;
            this.checkBox_Gap.Location = new System.Drawing.Point(9, 19);
            this.checkBox_Gap.Name = "checkBox_Gap";
            this.checkBox_Gap.Size = new System.Drawing.Size(126, 17);
            this.checkBox_Gap.TabIndex = 0;
            this.checkBox_Gap.Text = "Show Gap in Chart";
            this.checkBox_Gap.UseVisualStyleBackColor = true;
            this.checkBox_Gap.CheckedChanged += new System.EventHandler(this.OnGapCheckChanged);
            // 
            // groupBoxStudies
            // 
            this.groupBoxStudies.Controls.Add(this.radioButton_Airth);
            this.groupBoxStudies.Controls.Add(this.radioButton_Log);
            this.groupBoxStudies.Location = new System.Drawing.Point(221, 3);
            this.groupBoxStudies.Name = "CS_ChrtStyle";
            this.groupBoxStudies.Size = new System.Drawing.Size(159, 56);
            this.groupBoxStudies.TabIndex = 4;
            this.groupBoxStudies.TabStop = false;
            this.groupBoxStudies.Text = "Chart Scale";
            // 
            // radioButton_Airth
            // 
            this.radioButton_Airth.AutoSize = true;
            this.radioButton_Airth.Checked = true;
            this.radioButton_Airth.Location = new System.Drawing.Point(13, 35);
            this.radioButton_Airth.Name = "radioButton_Airth";
            this.radioButton_Airth.Size = new System.Drawing.Size(71, 17);
            this.radioButton_Airth.TabIndex = 1;
            this.radioButton_Airth.TabStop = true;
            this.radioButton_Airth.Text = "Arithmatic";
            this.radioButton_Airth.UseVisualStyleBackColor = true;
            // 
            // radioButton_Log
            // 
            this.radioButton_Log.AutoSize = true;
            this.radioButton_Log.Location = new System.Drawing.Point(13, 15);
            this.radioButton_Log.Name = "radioButton_Log";
            this.radioButton_Log.Size = new System.Drawing.Size(79, 17);
            this.radioButton_Log.TabIndex = 0;
            this.radioButton_Log.Text = "Logarithmic";
            this.radioButton_Log.UseVisualStyleBackColor = true;
            this.radioButton_Log.CheckedChanged += new System.EventHandler(this.OnScaleTypeChanged);
            // 
            // labelGapTitle
            // 
            this.labelGapTitle.AutoSize = true;
            this.labelGapTitle.Location = new System.Drawing.Point(36, 41);
            this.labelGapTitle.Name = "CS_ChrtSty_lbl";
            this.labelGapTitle.Size = new System.Drawing.Size(58, 13);
            this.labelGapTitle.TabIndex = 5;
            this.labelGapTitle.Text = "Chart Style";
            // 
            // comboBox_ChrtSty
            // 
            this.comboBox_ChrtSty.FormattingEnabled = true;
            this.comboBox_ChrtSty.Items.AddRange(new object[] {
            "Zig Zag",
            "Spline",
            "HeikinAshi"});
            this.comboBox_ChrtSty.Location = new System.Drawing.Point(99, 38);
            this.comboBox_ChrtSty.Name = "comboBox_ChrtSty";
            this.comboBox_ChrtSty.Size = new System.Drawing.Size(116, 21);
            this.comboBox_ChrtSty.TabIndex = 1;
            this.comboBox_ChrtSty.SelectedIndexChanged += new System.EventHandler(this.cbo_ChrtSty_SelChange);
            // 
            // labelChartTypeTitle
            // 
            this.labelChartTypeTitle.AutoSize = true;
            this.labelChartTypeTitle.Location = new System.Drawing.Point(12, 14);
            this.labelChartTypeTitle.Name = "label1";
            this.labelChartTypeTitle.Size = new System.Drawing.Size(82, 13);
            this.labelChartTypeTitle.TabIndex = 4;
            this.labelChartTypeTitle.Text = "Intraday Period";
            // 
            // buttonGapSettings
            // 
            this.buttonGapSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonGapSettings.Location = new System.Drawing.Point(178, 0);
            this.buttonGapSettings.Name = "ResetSettingsBtn";
            this.buttonGapSettings.Size = new System.Drawing.Size(75, 23);
            this.buttonGapSettings.TabIndex = 0;
            this.buttonGapSettings.Text = "Reset";
            this.buttonGapSettings.UseVisualStyleBackColor = false;
            this.buttonGapSettings.Click += new System.EventHandler(this.ResetSettingsBtn_Click);
            // 
            // numericIntraDaysCnt
            // 
            this.numericIntraDaysCnt.Location = new System.Drawing.Point(101, 11);
            this.numericIntraDaysCnt.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numericIntraDaysCnt.Name = "numericIntraDaysCnt";
            this.numericIntraDaysCnt.Size = new System.Drawing.Size(114, 20);
            this.numericIntraDaysCnt.TabIndex = 0;
            // 
            // labelTooltipTitle
            // 
            this.labelTooltipTitle.AutoSize = true;
            this.labelTooltipTitle.Location = new System.Drawing.Point(10, 113);
            this.labelTooltipTitle.Name = "lblIndicatorOffset";
            this.labelTooltipTitle.Size = new System.Drawing.Size(68, 13);
            this.labelTooltipTitle.TabIndex = 17;
            this.labelTooltipTitle.Text = "Indicator Up/ ";
            // 
            // labelVolumeTitle
            // 
            this.labelVolumeTitle.AutoSize = true;
            this.labelVolumeTitle.Location = new System.Drawing.Point(10, 86);
            this.labelVolumeTitle.Name = "lblOpacity";
            this.labelVolumeTitle.Size = new System.Drawing.Size(54, 13);
            this.labelVolumeTitle.TabIndex = 16;
            this.labelVolumeTitle.Text = "Opacity %";
            // 
            // labelAverageTitle
            // 
            this.labelAverageTitle.AutoSize = true;
            this.labelAverageTitle.Location = new System.Drawing.Point(10, 32);
            this.labelAverageTitle.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelAverageTitle.Name = "lblTranspScrip";
            this.labelAverageTitle.Size = new System.Drawing.Size(98, 13);
            this.labelAverageTitle.TabIndex = 20;
            this.labelAverageTitle.Text = "Scrip Name Settings";
            // 
            // labelIntraDaysTitle
            // 
            this.labelIntraDaysTitle.AutoSize = true;
            this.labelIntraDaysTitle.Location = new System.Drawing.Point(10, 59);
            this.labelIntraDaysTitle.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelIntraDaysTitle.Name = "lblStaticLines";
            this.labelIntraDaysTitle.Size = new System.Drawing.Size(94, 13);
            this.labelIntraDaysTitle.TabIndex = 22;
            this.labelIntraDaysTitle.Text = "Static Line Settings";
            // 
            // settingsTabControl
            // 
            this.settingsTabControl.Controls.Add(this.tabPageChartStyle);
            this.settingsTabControl.Controls.Add(this.tabPageGeneral);
            this.settingsTabControl.Controls.Add(this.tabPageTools);
            this.settingsTabControl.Controls.Add(this.tabPageDisplay);
            this.settingsTabControl.Controls.Add(this.tabPageIndices);
            this.settingsTabControl.Controls.Add(this.tabPageTiming);
            this.settingsTabControl.Controls.Add(this.tabPagePivots);
            this.settingsTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingsTabControl.Location = new System.Drawing.Point(0, 0);
            this.settingsTabControl.Name = "ChartSettingsTab";
            this.settingsTabControl.SelectedIndex = 0;
            this.settingsTabControl.Size = new System.Drawing.Size(402, 292);
            this.settingsTabControl.TabIndex = 25;
            // 
            // tabPageChartStyle
            // 
            this.tabPageChartStyle.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageChartStyle.Controls.Add(this.labelPivotHeader);
            this.tabPageChartStyle.Controls.Add(this.labelSupportHeader);
            this.tabPageChartStyle.Controls.Add(this.labelResistanceHeader);
            this.tabPageChartStyle.Controls.Add(this.labelVolumeHeader);
            this.tabPageChartStyle.Controls.Add(this.labelFontPreviewTitle);
            this.tabPageChartStyle.Controls.Add(this.labelFontNameTitle);
            this.tabPageChartStyle.Controls.Add(this.trackBarLineWidth);
            this.tabPageChartStyle.Controls.Add(this.labelTrackTitle);
            this.tabPageChartStyle.Controls.Add(this.labelPickerTitle);
            this.tabPageChartStyle.Controls.Add(this.colorPicker);
            this.tabPageChartStyle.Controls.Add(this.labelStudiesTitle);
            this.tabPageChartStyle.Controls.Add(this.labelSettingsTitle);
            this.tabPageChartStyle.Controls.Add(this.labelPivotTitle);
            this.tabPageChartStyle.Controls.Add(this.labelSupportTitle);
            this.tabPageChartStyle.Controls.Add(this.checkBoxShowOpen);
            this.tabPageChartStyle.Controls.Add(this.checkBoxShowHigh);
            this.tabPageChartStyle.Controls.Add(this.checkBoxShowLow);
            this.tabPageChartStyle.Controls.Add(this.checkBoxShowClose);
            this.tabPageChartStyle.Controls.Add(this.labelFontSizeTitle);
            this.tabPageChartStyle.Controls.Add(this.comboBox_FontSize);
            this.tabPageChartStyle.Controls.Add(this.labelFontTitle);
            this.tabPageChartStyle.Controls.Add(this.comboBox_FontStyle);
            this.tabPageChartStyle.Controls.Add(this.labelTooltipTitle);
            this.tabPageChartStyle.Controls.Add(this.labelVolumeTitle);
            this.tabPageChartStyle.Controls.Add(this.labelIntraDaysTitle);
            this.tabPageChartStyle.Controls.Add(this.labelAverageTitle);
            this.tabPageChartStyle.Location = new System.Drawing.Point(4, 22);
            this.tabPageChartStyle.Name = "settingsTab";
            this.tabPageChartStyle.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageChartStyle.Size = new System.Drawing.Size(394, 266);
            this.tabPageChartStyle.TabIndex = 0;
            this.tabPageChartStyle.Text = "Settings";
            // 
            // labelPivotHeader
            // 
            this.labelPivotHeader.BackColor = System.Drawing.Color.Red;
            this.labelPivotHeader.Location = new System.Drawing.Point(109, 220);
            this.labelPivotHeader.Name = "gwPriceRange";
            this.labelPivotHeader.Size = new System.Drawing.Size(77, 20);
            this.labelPivotHeader.TabIndex = 48;
            this.labelPivotHeader.Visible = false;
            this.labelPivotHeader.BackColorChanged += new System.EventHandler(this.OnVolumeDownColorChanged);
            this.labelPivotHeader.Click += new System.EventHandler(this.OnVolumeDownColorClick);
            // 
            // labelSupportHeader
            // 
            this.labelSupportHeader.AutoSize = true;
            this.labelSupportHeader.Location = new System.Drawing.Point(10, 226);
            this.labelSupportHeader.Name = "label7";
            this.labelSupportHeader.Size = new System.Drawing.Size(86, 13);
            this.labelSupportHeader.TabIndex = 49;
            this.labelSupportHeader.Text = "Intraday Up/Down";
            this.labelSupportHeader.Visible = false;
            // 
            // labelResistanceHeader
            // 
            this.labelResistanceHeader.BackColor = System.Drawing.Color.Lime;
            this.labelResistanceHeader.Location = new System.Drawing.Point(109, 192);
            this.labelResistanceHeader.Name = "label4";
            this.labelResistanceHeader.Size = new System.Drawing.Size(77, 20);
            this.labelResistanceHeader.TabIndex = 46;
            this.labelResistanceHeader.Visible = false;
            this.labelResistanceHeader.BackColorChanged += new System.EventHandler(this.OnVolumeUpColorChanged);
            this.labelResistanceHeader.Click += new System.EventHandler(this.OnVolumeUpColorClick);
            // 
            // labelVolumeHeader
            // 
            this.labelVolumeHeader.AutoSize = true;
            this.labelVolumeHeader.Location = new System.Drawing.Point(10, 198);
            this.labelVolumeHeader.Name = "label3";
            this.labelVolumeHeader.Size = new System.Drawing.Size(72, 13);
            this.labelVolumeHeader.TabIndex = 47;
            this.labelVolumeHeader.Text = "Minute Up/Down";
            this.labelVolumeHeader.Visible = false;
            // 
            // labelFontPreviewTitle
            // 
            this.labelFontPreviewTitle.BackColor = System.Drawing.Color.Red;
            this.labelFontPreviewTitle.Location = new System.Drawing.Point(109, 134);
            this.labelFontPreviewTitle.Name = "label2";
            this.labelFontPreviewTitle.Size = new System.Drawing.Size(77, 20);
            this.labelFontPreviewTitle.TabIndex = 12;
            this.labelFontPreviewTitle.BackColorChanged += new System.EventHandler(this.OnVolumeColorChanged);
            this.labelFontPreviewTitle.Click += new System.EventHandler(this.PickVolumeColor);
            // 
            // labelFontNameTitle
            // 
            this.labelFontNameTitle.AutoSize = true;
            this.labelFontNameTitle.Location = new System.Drawing.Point(10, 140);
            this.labelFontNameTitle.Name = "label8";
            this.labelFontNameTitle.Size = new System.Drawing.Size(75, 13);
            this.labelFontNameTitle.TabIndex = 45;
            this.labelFontNameTitle.Text = "Intraday Close ";
            // 
            // trackBarLineWidth
            // 
            this.trackBarLineWidth.Location = new System.Drawing.Point(271, 131);
            this.trackBarLineWidth.Maximum = 255;
            this.trackBarLineWidth.Name = "tckOpacity";
            this.trackBarLineWidth.Size = new System.Drawing.Size(87, 45);
            this.trackBarLineWidth.TabIndex = 14;
            this.trackBarLineWidth.Value = 100;
            this.trackBarLineWidth.Scroll += new System.EventHandler(this.OnTransparencyChanged);
            // 
            // labelTrackTitle
            // 
            this.labelTrackTitle.AutoSize = true;
            this.labelTrackTitle.Location = new System.Drawing.Point(193, 134);
            this.labelTrackTitle.Name = "label12";
            this.labelTrackTitle.Size = new System.Drawing.Size(72, 13);
            this.labelTrackTitle.TabIndex = 13;
            this.labelTrackTitle.Text = "Background";
            // 
            // labelPickerTitle
            // 
            this.labelPickerTitle.AutoSize = true;
            this.labelPickerTitle.Location = new System.Drawing.Point(10, 167);
            this.labelPickerTitle.Name = "label11";
            this.labelPickerTitle.Size = new System.Drawing.Size(63, 13);
            this.labelPickerTitle.TabIndex = 41;
            this.labelPickerTitle.Text = "Axis Font BG";
            // 
            // colorPicker
            // 
            this.colorPicker.BackColor = System.Drawing.Color.White;
            this.colorPicker.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.colorPicker.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.colorPicker.FormattingEnabled = true;
            this.colorPicker.Location = new System.Drawing.Point(109, 164);
            this.colorPicker.Name = "clrUptime";
            this.colorPicker.SelectedItem = null;
            this.colorPicker.SelectedValue = System.Drawing.Color.White;
            this.colorPicker.Size = new System.Drawing.Size(77, 21);
            this.colorPicker.TabIndex = 15;
            this.colorPicker.SelectionChangeCommitted += new System.EventHandler(this.OnPivotColorPickerClick);
            // 
            // labelStudiesTitle
            // 
            this.labelStudiesTitle.BackColor = System.Drawing.Color.Red;
            this.labelStudiesTitle.Location = new System.Drawing.Point(109, 107);
            this.labelStudiesTitle.Name = "label6";
            this.labelStudiesTitle.Size = new System.Drawing.Size(77, 20);
            this.labelStudiesTitle.TabIndex = 9;
            this.labelStudiesTitle.BackColorChanged += new System.EventHandler(this.OnDownColorChanged);
            this.labelStudiesTitle.Click += new System.EventHandler(this.PickDownColor);
            // 
            // labelSettingsTitle
            // 
            this.labelSettingsTitle.BackColor = System.Drawing.Color.Lime;
            this.labelSettingsTitle.Location = new System.Drawing.Point(109, 80);
            this.labelSettingsTitle.Name = "label5";
            this.labelSettingsTitle.Size = new System.Drawing.Size(77, 20);
            this.labelSettingsTitle.TabIndex = 6;
            this.labelSettingsTitle.BackColorChanged += new System.EventHandler(this.OnUpColorChanged);
            this.labelSettingsTitle.Click += new System.EventHandler(this.PickUpColor);
            // 
            // labelPivotTitle
            // 
            this.labelPivotTitle.BackColor = System.Drawing.Color.Silver;
            this.labelPivotTitle.Location = new System.Drawing.Point(109, 57);
            this.labelPivotTitle.Name = "lblDownTime_ClrPicker";
            this.labelPivotTitle.Size = new System.Drawing.Size(77, 20);
            this.labelPivotTitle.TabIndex = 3;
            this.labelPivotTitle.BackColorChanged += new System.EventHandler(this.OnForegroundColorChanged);
            this.labelPivotTitle.Click += new System.EventHandler(this.PickForegroundColor);
            // 
            // labelSupportTitle
            // 
            this.labelSupportTitle.BackColor = System.Drawing.Color.Black;
            this.labelSupportTitle.Location = new System.Drawing.Point(109, 32);
            this.labelSupportTitle.Name = "lblUpTime_ClrPicker";
            this.labelSupportTitle.Size = new System.Drawing.Size(77, 20);
            this.labelSupportTitle.TabIndex = 0;
            this.labelSupportTitle.BackColorChanged += new System.EventHandler(this.OnBackgroundColorChanged);
            this.labelSupportTitle.Click += new System.EventHandler(this.PickBackgroundColor);
            // 
            // checkBoxShowOpen
            // 
            this.checkBoxShowOpen.AutoSize = true;
            this.checkBoxShowOpen.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Strikeout, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxShowOpen.Location = new System.Drawing.Point(277, 105);
            this.checkBoxShowOpen.Name = "chkBold";
            this.checkBoxShowOpen.Size = new System.Drawing.Size(70, 17);
            this.checkBoxShowOpen.TabIndex = 11;
            this.checkBoxShowOpen.Text = "Strikeout";
            this.checkBoxShowOpen.UseVisualStyleBackColor = true;
            this.checkBoxShowOpen.CheckedChanged += new System.EventHandler(this.OnFontStyleCheckChanged);
            // 
            // checkBoxShowHigh
            // 
            this.checkBoxShowHigh.AutoSize = true;
            this.checkBoxShowHigh.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxShowHigh.Location = new System.Drawing.Point(277, 82);
            this.checkBoxShowHigh.Name = "chkStriked";
            this.checkBoxShowHigh.Size = new System.Drawing.Size(75, 17);
            this.checkBoxShowHigh.TabIndex = 8;
            this.checkBoxShowHigh.Text = "Underline";
            this.checkBoxShowHigh.UseVisualStyleBackColor = true;
            this.checkBoxShowHigh.CheckedChanged += new System.EventHandler(this.OnFontStyleCheckChanged);
            // 
            // checkBoxShowLow
            // 
            this.checkBoxShowLow.AutoSize = true;
            this.checkBoxShowLow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxShowLow.Location = new System.Drawing.Point(193, 106);
            this.checkBoxShowLow.Name = "chkItalic";
            this.checkBoxShowLow.Size = new System.Drawing.Size(48, 17);
            this.checkBoxShowLow.TabIndex = 10;
            this.checkBoxShowLow.Text = "Italic";
            this.checkBoxShowLow.UseVisualStyleBackColor = true;
            this.checkBoxShowLow.CheckedChanged += new System.EventHandler(this.OnFontStyleCheckChanged);
            // 
            // checkBoxShowClose
            // 
            this.checkBoxShowClose.AutoSize = true;
            this.checkBoxShowClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxShowClose.Location = new System.Drawing.Point(193, 83);
            this.checkBoxShowClose.Name = "chkUnderline";
            this.checkBoxShowClose.Size = new System.Drawing.Size(51, 17);
            this.checkBoxShowClose.TabIndex = 7;
            this.checkBoxShowClose.Text = "Bold";
            this.checkBoxShowClose.UseVisualStyleBackColor = true;
            this.checkBoxShowClose.CheckedChanged += new System.EventHandler(this.OnFontStyleCheckChanged);
            // 
            // labelFontSizeTitle
            // 
            this.labelFontSizeTitle.AutoSize = true;
            this.labelFontSizeTitle.Location = new System.Drawing.Point(193, 60);
            this.labelFontSizeTitle.Name = "label10";
            this.labelFontSizeTitle.Size = new System.Drawing.Size(57, 13);
            this.labelFontSizeTitle.TabIndex = 4;
            this.labelFontSizeTitle.Text = "Font Size ";
            // 
            // comboBox_FontSize
            // 
            this.comboBox_FontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_FontSize.FormattingEnabled = true;
            this.comboBox_FontSize.Location = new System.Drawing.Point(268, 56);
            this.comboBox_FontSize.Name = "comboBox_FontSize";
            this.comboBox_FontSize.Size = new System.Drawing.Size(96, 21);
            this.comboBox_FontSize.TabIndex = 5;
            this.comboBox_FontSize.SelectedIndexChanged += new System.EventHandler(this.OnFontSizeChanged);
            // 
            // labelFontTitle
            // 
            this.labelFontTitle.AutoSize = true;
            this.labelFontTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelFontTitle.Location = new System.Drawing.Point(193, 34);
            this.labelFontTitle.Name = "label9";
            this.labelFontTitle.Size = new System.Drawing.Size(60, 13);
            this.labelFontTitle.TabIndex = 1;
            this.labelFontTitle.Text = "Font Style";
            // 
            // comboBox_FontStyle
            // 
            this.comboBox_FontStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_FontStyle.FormattingEnabled = true;
            this.comboBox_FontStyle.Location = new System.Drawing.Point(268, 31);
            this.comboBox_FontStyle.Name = "comboBox_FontStyle";
            this.comboBox_FontStyle.Size = new System.Drawing.Size(96, 21);
            this.comboBox_FontStyle.TabIndex = 2;
            this.comboBox_FontStyle.SelectedIndexChanged += new System.EventHandler(this.OnFontFamilyChanged);
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageGeneral.Controls.Add(this.groupBoxExtend);
            this.tabPageGeneral.Controls.Add(this.groupBoxLineType);
            this.tabPageGeneral.Controls.Add(this.listBoxTools);
            this.tabPageGeneral.Controls.Add(this.labelResistanceTitle);
            this.tabPageGeneral.Controls.Add(this.labelToolsTitle);
            this.tabPageGeneral.Controls.Add(this.comboBoxTools);
            this.tabPageGeneral.Controls.Add(this.labelFontStyleTitle);
            this.tabPageGeneral.Controls.Add(this.comboBoxChartTypeTwo);
            this.tabPageGeneral.Controls.Add(this.labelColorTitle);
            this.tabPageGeneral.Controls.Add(this.comboBoxPrimaryStyle);
            this.tabPageGeneral.Controls.Add(this.labelStudyTitle);
            this.tabPageGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabPageGeneral.Name = "DispFeatures";
            this.tabPageGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGeneral.Size = new System.Drawing.Size(394, 266);
            this.tabPageGeneral.TabIndex = 1;
            this.tabPageGeneral.Text = "Display Features";
            // 
            // groupBoxExtend
            // 
            this.groupBoxExtend.Controls.Add(this.chkExtendForward);
            this.groupBoxExtend.Controls.Add(this.chkExtendBackward);
            this.groupBoxExtend.Location = new System.Drawing.Point(136, 123);
            this.groupBoxExtend.Name = "grpHeaderStyle";
            this.groupBoxExtend.Size = new System.Drawing.Size(210, 48);
            this.groupBoxExtend.TabIndex = 45;
            this.groupBoxExtend.TabStop = false;
            this.groupBoxExtend.Text = "Header Graphic Style";
            this.groupBoxExtend.Visible = false;
            // 
            // chkExtendForward
            // 
            this.chkExtendForward.AutoSize = true;
            this.chkExtendForward.Checked = true;
            this.chkExtendForward.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkExtendForward.Location = new System.Drawing.Point(60, 19);
            this.chkExtendForward.Name = "chkExtendForward";
            this.chkExtendForward.Size = new System.Drawing.Size(64, 17);
            this.chkExtendForward.TabIndex = 43;
            this.chkExtendForward.Text = "Forward";
            this.chkExtendForward.UseVisualStyleBackColor = true;
            this.chkExtendForward.CheckedChanged += new System.EventHandler(this.OnTrendLineOptionChanged);
            // 
            // chkExtendBackward
            // 
            this.chkExtendBackward.AutoSize = true;
            this.chkExtendBackward.Location = new System.Drawing.Point(130, 19);
            this.chkExtendBackward.Name = "chkExtendBackward";
            this.chkExtendBackward.Size = new System.Drawing.Size(74, 17);
            this.chkExtendBackward.TabIndex = 44;
            this.chkExtendBackward.Text = "Backward";
            this.chkExtendBackward.UseVisualStyleBackColor = true;
            this.chkExtendBackward.CheckedChanged += new System.EventHandler(this.OnTrendLineOptionChanged);
            // 
            // groupBoxLineType
            // 
            this.groupBoxLineType.Controls.Add(this.pointValueRadio);
            this.groupBoxLineType.Controls.Add(this.pointPercentRadio);
            this.groupBoxLineType.Location = new System.Drawing.Point(137, 119);
            this.groupBoxLineType.Name = "grpScaling";
            this.groupBoxLineType.Size = new System.Drawing.Size(212, 34);
            this.groupBoxLineType.TabIndex = 41;
            this.groupBoxLineType.TabStop = false;
            this.groupBoxLineType.Text = "Zooming";
            // 
            // pointValueRadio
            // 
            this.pointValueRadio.AutoSize = true;
            this.pointValueRadio.Location = new System.Drawing.Point(108, 13);
            this.pointValueRadio.Name = "rbVerticalZooming";
            this.pointValueRadio.Size = new System.Drawing.Size(80, 17);
            this.pointValueRadio.TabIndex = 1;
            this.pointValueRadio.TabStop = true;
            this.pointValueRadio.Tag = "vertical_scaling";
            this.pointValueRadio.Text = "Vertical Scaling";
            this.pointValueRadio.UseVisualStyleBackColor = true;
            this.pointValueRadio.CheckedChanged += new System.EventHandler(this.OnPointPercentChanged);
            // 
            // pointPercentRadio
            // 
            this.pointPercentRadio.AutoSize = true;
            this.pointPercentRadio.Checked = true;
            this.pointPercentRadio.Location = new System.Drawing.Point(6, 13);
            this.pointPercentRadio.Name = "rbHorizontalZooming";
            this.pointPercentRadio.Size = new System.Drawing.Size(54, 17);
            this.pointPercentRadio.TabIndex = 0;
            this.pointPercentRadio.TabStop = true;
            this.pointPercentRadio.Tag = "horz_zooming";
            this.pointPercentRadio.Text = "Fixed";
            this.pointPercentRadio.UseVisualStyleBackColor = true;
            this.pointPercentRadio.CheckedChanged += new System.EventHandler(this.OnPointPercentChanged);
            // 
            // listBoxTools
            // 
            this.listBoxTools.Dock = System.Windows.Forms.DockStyle.Left;
            this.listBoxTools.FormattingEnabled = true;
            this.listBoxTools.Location = new System.Drawing.Point(3, 3);
            this.listBoxTools.Name = "lstChartStyles";
            this.listBoxTools.Size = new System.Drawing.Size(129, 260);
            this.listBoxTools.TabIndex = 40;
            this.listBoxTools.SelectedIndexChanged += new System.EventHandler(this.OnToolListSelectedIndexChanged);
            // 
            // labelResistanceTitle
            // 
            this.labelResistanceTitle.BackColor = System.Drawing.Color.White;
            this.labelResistanceTitle.Location = new System.Drawing.Point(208, 42);
            this.labelResistanceTitle.Name = "label18";
            this.labelResistanceTitle.Size = new System.Drawing.Size(139, 20);
            this.labelResistanceTitle.TabIndex = 39;
            this.labelResistanceTitle.BackColorChanged += new System.EventHandler(this.OnToolColorChanged);
            this.labelResistanceTitle.Click += new System.EventHandler(this.PickToolColor);
            // 
            // labelToolsTitle
            // 
            this.labelToolsTitle.AutoSize = true;
            this.labelToolsTitle.Location = new System.Drawing.Point(143, 15);
            this.labelToolsTitle.Name = "label17";
            this.labelToolsTitle.Size = new System.Drawing.Size(39, 13);
            this.labelToolsTitle.TabIndex = 26;
            this.labelToolsTitle.Text = "On type";
            // 
            // comboBoxTools
            // 
            this.comboBoxTools.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTools.FormattingEnabled = true;
            this.comboBoxTools.Location = new System.Drawing.Point(208, 12);
            this.comboBoxTools.Name = "cmbCrosshairShowDataOn";
            this.comboBoxTools.Size = new System.Drawing.Size(139, 21);
            this.comboBoxTools.TabIndex = 27;
            this.comboBoxTools.SelectedIndexChanged += new System.EventHandler(this.OnToolSelectionChanged);
            // 
            // labelFontStyleTitle
            // 
            this.labelFontStyleTitle.AutoSize = true;
            this.labelFontStyleTitle.Location = new System.Drawing.Point(143, 98);
            this.labelFontStyleTitle.Name = "label16";
            this.labelFontStyleTitle.Size = new System.Drawing.Size(36, 13);
            this.labelFontStyleTitle.TabIndex = 37;
            this.labelFontStyleTitle.Text = "Color ";
            // 
            // comboBoxChartTypeTwo
            // 
            this.comboBoxChartTypeTwo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxChartTypeTwo.FormattingEnabled = true;
            this.comboBoxChartTypeTwo.Location = new System.Drawing.Point(208, 96);
            this.comboBoxChartTypeTwo.Name = "cmbCrosshairType";
            this.comboBoxChartTypeTwo.Size = new System.Drawing.Size(139, 21);
            this.comboBoxChartTypeTwo.TabIndex = 36;
            this.comboBoxChartTypeTwo.SelectedIndexChanged += new System.EventHandler(this.OnToolDashStyleChanged);
            // 
            // labelColorTitle
            // 
            this.labelColorTitle.AutoSize = true;
            this.labelColorTitle.Location = new System.Drawing.Point(143, 74);
            this.labelColorTitle.Name = "label15";
            this.labelColorTitle.Size = new System.Drawing.Size(62, 13);
            this.labelColorTitle.TabIndex = 35;
            this.labelColorTitle.Text = "Line Style ";
            // 
            // comboBoxPrimaryStyle
            // 
            this.comboBoxPrimaryStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPrimaryStyle.FormattingEnabled = true;
            this.comboBoxPrimaryStyle.Location = new System.Drawing.Point(208, 71);
            this.comboBoxPrimaryStyle.Name = "cmbIndicatorOffsetType";
            this.comboBoxPrimaryStyle.Size = new System.Drawing.Size(139, 21);
            this.comboBoxPrimaryStyle.TabIndex = 34;
            this.comboBoxPrimaryStyle.SelectedIndexChanged += new System.EventHandler(this.OnToolThicknessChanged);
            // 
            // labelStudyTitle
            // 
            this.labelStudyTitle.AutoSize = true;
            this.labelStudyTitle.Location = new System.Drawing.Point(143, 50);
            this.labelStudyTitle.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelStudyTitle.Name = "label14";
            this.labelStudyTitle.Size = new System.Drawing.Size(37, 13);
            this.labelStudyTitle.TabIndex = 32;
            this.labelStudyTitle.Text = "Show ";
            // 
            // tabPageTools
            // 
            this.tabPageTools.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageTools.Controls.Add(this.labelThicknessTitle);
            this.tabPageTools.Controls.Add(this.comboBoxLineStyle);
            this.tabPageTools.Controls.Add(this.labelBackColorTitle);
            this.tabPageTools.Controls.Add(this.comboBoxStudies);
            this.tabPageTools.Controls.Add(this.downColorLabel);
            this.tabPageTools.Controls.Add(this.labelLineWidthTitle);
            this.tabPageTools.Controls.Add(this.labelGridTitle);
            this.tabPageTools.Controls.Add(this.labelAxisTitle);
            this.tabPageTools.Location = new System.Drawing.Point(4, 22);
            this.tabPageTools.Name = "tabPageTools";
            this.tabPageTools.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTools.Size = new System.Drawing.Size(394, 266);
            this.tabPageTools.TabIndex = 3;
            this.tabPageTools.Text = "Study Settings";
            // 
            // labelThicknessTitle
            // 
            this.labelThicknessTitle.AutoSize = true;
            this.labelThicknessTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelThicknessTitle.Location = new System.Drawing.Point(52, 111);
            this.labelThicknessTitle.Name = "labelThicknessTitle";
            this.labelThicknessTitle.Size = new System.Drawing.Size(62, 13);
            this.labelThicknessTitle.TabIndex = 50;
            this.labelThicknessTitle.Text = "Line Style ";
            // 
            // comboBoxLineStyle
            // 
            this.comboBoxLineStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLineStyle.FormattingEnabled = true;
            this.comboBoxLineStyle.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.comboBoxLineStyle.Location = new System.Drawing.Point(134, 106);
            this.comboBoxLineStyle.Name = "comboBoxLineStyle";
            this.comboBoxLineStyle.Size = new System.Drawing.Size(121, 21);
            this.comboBoxLineStyle.TabIndex = 49;
            this.comboBoxLineStyle.SelectedIndexChanged += new System.EventHandler(this.OnStudyThicknessChanged);
            // 
            // labelBackColorTitle
            // 
            this.labelBackColorTitle.AutoSize = true;
            this.labelBackColorTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelBackColorTitle.Location = new System.Drawing.Point(52, 33);
            this.labelBackColorTitle.Name = "labelBackColorTitle";
            this.labelBackColorTitle.Size = new System.Drawing.Size(48, 13);
            this.labelBackColorTitle.TabIndex = 47;
            this.labelBackColorTitle.Text = "Study";
            // 
            // comboBoxStudies
            // 
            this.comboBoxStudies.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStudies.FormattingEnabled = true;
            this.comboBoxStudies.Location = new System.Drawing.Point(134, 30);
            this.comboBoxStudies.Name = "comboBoxStudies";
            this.comboBoxStudies.Size = new System.Drawing.Size(121, 21);
            this.comboBoxStudies.TabIndex = 48;
            this.comboBoxStudies.SelectedIndexChanged += new System.EventHandler(this.OnStudySelectionChanged);
            // 
            // downColorLabel
            // 
            this.downColorLabel.BackColor = System.Drawing.Color.Red;
            this.downColorLabel.Location = new System.Drawing.Point(134, 81);
            this.downColorLabel.Name = "downColorLabel";
            this.downColorLabel.Size = new System.Drawing.Size(121, 20);
            this.downColorLabel.TabIndex = 46;
            this.downColorLabel.BackColorChanged += new System.EventHandler(this.OnStudyDownColorChanged);
            this.downColorLabel.Click += new System.EventHandler(this.OnDownColorLabelClick);
            // 
            // labelLineWidthTitle
            // 
            this.labelLineWidthTitle.BackColor = System.Drawing.Color.Lime;
            this.labelLineWidthTitle.Location = new System.Drawing.Point(134, 56);
            this.labelLineWidthTitle.Name = "labelLineWidthTitle";
            this.labelLineWidthTitle.Size = new System.Drawing.Size(121, 20);
            this.labelLineWidthTitle.TabIndex = 45;
            this.labelLineWidthTitle.BackColorChanged += new System.EventHandler(this.OnStudyUpColorChanged);
            this.labelLineWidthTitle.Click += new System.EventHandler(this.OnUpColorLabelClick);
            // 
            // labelGridTitle
            // 
            this.labelGridTitle.AutoSize = true;
            this.labelGridTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelGridTitle.Location = new System.Drawing.Point(52, 83);
            this.labelGridTitle.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelGridTitle.Name = "labelGridTitle";
            this.labelGridTitle.Size = new System.Drawing.Size(68, 13);
            this.labelGridTitle.TabIndex = 44;
            this.labelGridTitle.Text = "Indicator Up/ ";
            // 
            // labelAxisTitle
            // 
            this.labelAxisTitle.AutoSize = true;
            this.labelAxisTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelAxisTitle.Location = new System.Drawing.Point(52, 58);
            this.labelAxisTitle.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelAxisTitle.Name = "labelAxisTitle";
            this.labelAxisTitle.Size = new System.Drawing.Size(54, 13);
            this.labelAxisTitle.TabIndex = 43;
            this.labelAxisTitle.Text = "Opacity %";
            // 
            // tabPageDisplay
            // 
            this.tabPageDisplay.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageDisplay.Controls.Add(this.checkBoxSyncPeriod);
            this.tabPageDisplay.Controls.Add(this.checkBoxSyncScrip);
            this.tabPageDisplay.Location = new System.Drawing.Point(4, 22);
            this.tabPageDisplay.Name = "syncGroupSettingsTab";
            this.tabPageDisplay.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDisplay.Size = new System.Drawing.Size(394, 266);
            this.tabPageDisplay.TabIndex = 4;
            this.tabPageDisplay.Text = "Synchronise Settings";
            // 
            // checkBoxSyncPeriod
            // 
            this.checkBoxSyncPeriod.AutoSize = true;
            this.checkBoxSyncPeriod.Location = new System.Drawing.Point(10, 17);
            this.checkBoxSyncPeriod.Name = "checkBoxSyncPeriod";
            this.checkBoxSyncPeriod.Size = new System.Drawing.Size(56, 17);
            this.checkBoxSyncPeriod.TabIndex = 5;
            this.checkBoxSyncPeriod.Text = "Period";
            this.checkBoxSyncPeriod.UseVisualStyleBackColor = true;
            // 
            // checkBoxSyncScrip
            // 
            this.checkBoxSyncScrip.AutoSize = true;
            this.checkBoxSyncScrip.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxSyncScrip.Location = new System.Drawing.Point(10, 49);
            this.checkBoxSyncScrip.Name = "checkBoxSyncScrip";
            this.checkBoxSyncScrip.Size = new System.Drawing.Size(50, 17);
            this.checkBoxSyncScrip.TabIndex = 4;
            this.checkBoxSyncScrip.Text = "Scrip";
            this.checkBoxSyncScrip.UseVisualStyleBackColor = false;
            this.checkBoxSyncScrip.Visible = false;
            // 
            // tabPageIndices
            // 
            this.tabPageIndices.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageIndices.Controls.Add(this.buttonFontColor);
            this.tabPageIndices.Controls.Add(this.buttonIndex6Color);
            this.tabPageIndices.Controls.Add(this.textBoxFontColor);
            this.tabPageIndices.Controls.Add(this.chkShowIndex6);
            this.tabPageIndices.Controls.Add(this.buttonBackColor);
            this.tabPageIndices.Controls.Add(this.buttonIndex5Color);
            this.tabPageIndices.Controls.Add(this.textBoxBackColor);
            this.tabPageIndices.Controls.Add(this.chkShowIndex5);
            this.tabPageIndices.Controls.Add(this.buttonForeColor);
            this.tabPageIndices.Controls.Add(this.buttonIndex4Color);
            this.tabPageIndices.Controls.Add(this.textBoxForeColor);
            this.tabPageIndices.Controls.Add(this.chkShowIndex4);
            this.tabPageIndices.Controls.Add(this.buttonGridColor);
            this.tabPageIndices.Controls.Add(this.buttonIndex3Color);
            this.tabPageIndices.Controls.Add(this.textBoxGridColor);
            this.tabPageIndices.Controls.Add(this.chkShowIndex3);
            this.tabPageIndices.Controls.Add(this.buttonAxisColor);
            this.tabPageIndices.Controls.Add(this.buttonIndex2Color);
            this.tabPageIndices.Controls.Add(this.textBoxAxisColor);
            this.tabPageIndices.Controls.Add(this.chkShowIndex2);
            this.tabPageIndices.Controls.Add(this.buttonLegendColor);
            this.tabPageIndices.Controls.Add(this.buttonIndex1Color);
            this.tabPageIndices.Controls.Add(this.textBoxLegendColor);
            this.tabPageIndices.Controls.Add(this.chkShowIndex1);
            this.tabPageIndices.Location = new System.Drawing.Point(4, 22);
            this.tabPageIndices.Name = "indicatorColoringTab";
            this.tabPageIndices.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageIndices.Size = new System.Drawing.Size(394, 266);
            this.tabPageIndices.TabIndex = 5;
            this.tabPageIndices.Text = "Indicator Coloring";
            // 
            // buttonFontColor
            // 
            this.buttonFontColor.Location = new System.Drawing.Point(306, 159);
            this.buttonFontColor.Name = "button1";
            this.buttonFontColor.Size = new System.Drawing.Size(29, 23);
            this.buttonFontColor.TabIndex = 54;
            this.buttonFontColor.Tag = "9";
            this.buttonFontColor.Text = "...";
            this.buttonFontColor.UseVisualStyleBackColor = true;
            this.buttonFontColor.Click += new System.EventHandler(this.OnResetIndexClick);
            // 
            // buttonIndex6Color
            // 
            this.buttonIndex6Color.Location = new System.Drawing.Point(42, 158);
            this.buttonIndex6Color.Name = "pickColor7";
            this.buttonIndex6Color.Size = new System.Drawing.Size(107, 23);
            this.buttonIndex6Color.TabIndex = 53;
            this.buttonIndex6Color.Tag = "9";
            this.buttonIndex6Color.Text = "Select Color";
            this.buttonIndex6Color.UseVisualStyleBackColor = true;
            this.buttonIndex6Color.Click += new System.EventHandler(this.OnIndexSelectClick);
            // 
            // textBoxFontColor
            // 
            this.textBoxFontColor.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.textBoxFontColor.Location = new System.Drawing.Point(155, 161);
            this.textBoxFontColor.Name = "txtSelectColor7";
            this.textBoxFontColor.ReadOnly = true;
            this.textBoxFontColor.Size = new System.Drawing.Size(145, 20);
            this.textBoxFontColor.TabIndex = 52;
            // 
            // chkShowIndex6
            // 
            this.chkShowIndex6.AutoSize = true;
            this.chkShowIndex6.Location = new System.Drawing.Point(25, 164);
            this.chkShowIndex6.Name = "chkShowIndex6";
            this.chkShowIndex6.Size = new System.Drawing.Size(15, 14);
            this.chkShowIndex6.TabIndex = 51;
            this.chkShowIndex6.Tag = "9";
            this.toolTip1.SetToolTip(this.chkShowIndex6, "On/OFf");
            this.chkShowIndex6.UseVisualStyleBackColor = true;
            this.chkShowIndex6.CheckedChanged += new System.EventHandler(this.OnIndexShowCheckedChanged);
            // 
            // buttonBackColor
            // 
            this.buttonBackColor.Location = new System.Drawing.Point(306, 130);
            this.buttonBackColor.Name = "pickColor6";
            this.buttonBackColor.Size = new System.Drawing.Size(29, 23);
            this.buttonBackColor.TabIndex = 50;
            this.buttonBackColor.Tag = "8";
            this.buttonBackColor.Text = "...";
            this.buttonBackColor.UseVisualStyleBackColor = true;
            this.buttonBackColor.Click += new System.EventHandler(this.OnResetIndexClick);
            // 
            // buttonIndex5Color
            // 
            this.buttonIndex5Color.Location = new System.Drawing.Point(42, 129);
            this.buttonIndex5Color.Name = "pickColor5";
            this.buttonIndex5Color.Size = new System.Drawing.Size(107, 23);
            this.buttonIndex5Color.TabIndex = 49;
            this.buttonIndex5Color.Tag = "8";
            this.buttonIndex5Color.Text = "Select Color";
            this.buttonIndex5Color.UseVisualStyleBackColor = true;
            this.buttonIndex5Color.Click += new System.EventHandler(this.OnIndexSelectClick);
            // 
            // textBoxBackColor
            // 
            this.textBoxBackColor.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.textBoxBackColor.Location = new System.Drawing.Point(155, 132);
            this.textBoxBackColor.Name = "txtSelectColor6";
            this.textBoxBackColor.ReadOnly = true;
            this.textBoxBackColor.Size = new System.Drawing.Size(145, 20);
            this.textBoxBackColor.TabIndex = 48;
            // 
            // chkShowIndex5
            // 
            this.chkShowIndex5.AutoSize = true;
            this.chkShowIndex5.Location = new System.Drawing.Point(25, 135);
            this.chkShowIndex5.Name = "chkShowIndex5";
            this.chkShowIndex5.Size = new System.Drawing.Size(15, 14);
            this.chkShowIndex5.TabIndex = 47;
            this.chkShowIndex5.Tag = "8";
            this.toolTip1.SetToolTip(this.chkShowIndex5, "On/Off");
            this.chkShowIndex5.UseVisualStyleBackColor = true;
            this.chkShowIndex5.CheckedChanged += new System.EventHandler(this.OnIndexShowCheckedChanged);
            // 
            // buttonForeColor
            // 
            this.buttonForeColor.Location = new System.Drawing.Point(306, 101);
            this.buttonForeColor.Name = "pickColor4";
            this.buttonForeColor.Size = new System.Drawing.Size(29, 23);
            this.buttonForeColor.TabIndex = 46;
            this.buttonForeColor.Tag = "3";
            this.buttonForeColor.Text = "...";
            this.buttonForeColor.UseVisualStyleBackColor = true;
            this.buttonForeColor.Click += new System.EventHandler(this.OnResetIndexClick);
            // 
            // buttonIndex4Color
            // 
            this.buttonIndex4Color.Location = new System.Drawing.Point(42, 100);
            this.buttonIndex4Color.Name = "pickColor3";
            this.buttonIndex4Color.Size = new System.Drawing.Size(107, 23);
            this.buttonIndex4Color.TabIndex = 45;
            this.buttonIndex4Color.Tag = "3";
            this.buttonIndex4Color.Text = "Select Color";
            this.buttonIndex4Color.UseVisualStyleBackColor = true;
            this.buttonIndex4Color.Click += new System.EventHandler(this.OnIndexSelectClick);
            // 
            // textBoxForeColor
            // 
            this.textBoxForeColor.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.textBoxForeColor.Location = new System.Drawing.Point(155, 103);
            this.textBoxForeColor.Name = "txtSelectColor4";
            this.textBoxForeColor.ReadOnly = true;
            this.textBoxForeColor.Size = new System.Drawing.Size(145, 20);
            this.textBoxForeColor.TabIndex = 44;
            // 
            // chkShowIndex4
            // 
            this.chkShowIndex4.AutoSize = true;
            this.chkShowIndex4.Location = new System.Drawing.Point(25, 106);
            this.chkShowIndex4.Name = "chkShowIndex4";
            this.chkShowIndex4.Size = new System.Drawing.Size(15, 14);
            this.chkShowIndex4.TabIndex = 43;
            this.chkShowIndex4.Tag = "3";
            this.toolTip1.SetToolTip(this.chkShowIndex4, "On/Off");
            this.chkShowIndex4.UseVisualStyleBackColor = true;
            this.chkShowIndex4.CheckedChanged += new System.EventHandler(this.OnIndexShowCheckedChanged);
            // 
            // buttonGridColor
            // 
            this.buttonGridColor.Location = new System.Drawing.Point(306, 72);
            this.buttonGridColor.Name = "pickColor2";
            this.buttonGridColor.Size = new System.Drawing.Size(29, 23);
            this.buttonGridColor.TabIndex = 42;
            this.buttonGridColor.Tag = "2";
            this.buttonGridColor.Text = "...";
            this.buttonGridColor.UseVisualStyleBackColor = true;
            this.buttonGridColor.Click += new System.EventHandler(this.OnResetIndexClick);
            // 
            // buttonIndex3Color
            // 
            this.buttonIndex3Color.Location = new System.Drawing.Point(42, 71);
            this.buttonIndex3Color.Name = "pickColor1";
            this.buttonIndex3Color.Size = new System.Drawing.Size(107, 23);
            this.buttonIndex3Color.TabIndex = 41;
            this.buttonIndex3Color.Tag = "2";
            this.buttonIndex3Color.Text = "Select Color";
            this.buttonIndex3Color.UseVisualStyleBackColor = true;
            this.buttonIndex3Color.Click += new System.EventHandler(this.OnIndexSelectClick);
            // 
            // textBoxGridColor
            // 
            this.textBoxGridColor.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.textBoxGridColor.Location = new System.Drawing.Point(155, 74);
            this.textBoxGridColor.Name = "txtSelectColor3";
            this.textBoxGridColor.ReadOnly = true;
            this.textBoxGridColor.Size = new System.Drawing.Size(145, 20);
            this.textBoxGridColor.TabIndex = 40;
            // 
            // chkShowIndex3
            // 
            this.chkShowIndex3.AutoSize = true;
            this.chkShowIndex3.Location = new System.Drawing.Point(25, 77);
            this.chkShowIndex3.Name = "chkShowIndex3";
            this.chkShowIndex3.Size = new System.Drawing.Size(15, 14);
            this.chkShowIndex3.TabIndex = 39;
            this.chkShowIndex3.Tag = "2";
            this.toolTip1.SetToolTip(this.chkShowIndex3, "On/Off");
            this.chkShowIndex3.UseVisualStyleBackColor = true;
            this.chkShowIndex3.CheckedChanged += new System.EventHandler(this.OnIndexShowCheckedChanged);
            // 
            // buttonAxisColor
            // 
            this.buttonAxisColor.Location = new System.Drawing.Point(306, 43);
            this.buttonAxisColor.Name = "pickcolor8";
            this.buttonAxisColor.Size = new System.Drawing.Size(29, 23);
            this.buttonAxisColor.TabIndex = 38;
            this.buttonAxisColor.Tag = "1";
            this.buttonAxisColor.Text = "...";
            this.buttonAxisColor.UseVisualStyleBackColor = true;
            this.buttonAxisColor.Click += new System.EventHandler(this.OnResetIndexClick);
            // 
            // buttonIndex2Color
            // 
            this.buttonIndex2Color.Location = new System.Drawing.Point(42, 42);
            this.buttonIndex2Color.Name = "pickColor9";
            this.buttonIndex2Color.Size = new System.Drawing.Size(107, 23);
            this.buttonIndex2Color.TabIndex = 37;
            this.buttonIndex2Color.Tag = "1";
            this.buttonIndex2Color.Text = "Select Color";
            this.buttonIndex2Color.UseVisualStyleBackColor = true;
            this.buttonIndex2Color.Click += new System.EventHandler(this.OnIndexSelectClick);
            // 
            // textBoxAxisColor
            // 
            this.textBoxAxisColor.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.textBoxAxisColor.Location = new System.Drawing.Point(155, 45);
            this.textBoxAxisColor.Name = "txtSelectColor5";
            this.textBoxAxisColor.ReadOnly = true;
            this.textBoxAxisColor.Size = new System.Drawing.Size(145, 20);
            this.textBoxAxisColor.TabIndex = 36;
            // 
            // chkShowIndex2
            // 
            this.chkShowIndex2.AutoSize = true;
            this.chkShowIndex2.Location = new System.Drawing.Point(25, 48);
            this.chkShowIndex2.Name = "chkShowIndex2";
            this.chkShowIndex2.Size = new System.Drawing.Size(15, 14);
            this.chkShowIndex2.TabIndex = 35;
            this.chkShowIndex2.Tag = "1";
            this.toolTip1.SetToolTip(this.chkShowIndex2, "On/Off");
            this.chkShowIndex2.UseVisualStyleBackColor = true;
            this.chkShowIndex2.CheckedChanged += new System.EventHandler(this.OnIndexShowCheckedChanged);
            // 
            // buttonLegendColor
            // 
            this.buttonLegendColor.Location = new System.Drawing.Point(306, 14);
            this.buttonLegendColor.Name = "metroHide";
            this.buttonLegendColor.Size = new System.Drawing.Size(29, 23);
            this.buttonLegendColor.TabIndex = 34;
            this.buttonLegendColor.Tag = "0";
            this.buttonLegendColor.Text = "...";
            this.buttonLegendColor.UseVisualStyleBackColor = true;
            this.buttonLegendColor.Click += new System.EventHandler(this.OnResetIndexClick);
            // 
            // buttonIndex1Color
            // 
            this.buttonIndex1Color.Location = new System.Drawing.Point(42, 13);
            this.buttonIndex1Color.Name = "pickColor10";
            this.buttonIndex1Color.Size = new System.Drawing.Size(107, 23);
            this.buttonIndex1Color.TabIndex = 33;
            this.buttonIndex1Color.Tag = "0";
            this.buttonIndex1Color.Text = "Select Color";
            this.buttonIndex1Color.UseVisualStyleBackColor = true;
            this.buttonIndex1Color.Click += new System.EventHandler(this.OnIndexSelectClick);
            // 
            // textBoxLegendColor
            // 
            this.textBoxLegendColor.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.textBoxLegendColor.Location = new System.Drawing.Point(155, 16);
            this.textBoxLegendColor.Name = "txtSelectColor2";
            this.textBoxLegendColor.ReadOnly = true;
            this.textBoxLegendColor.Size = new System.Drawing.Size(145, 20);
            this.textBoxLegendColor.TabIndex = 32;
            // 
            // chkShowIndex1
            // 
            this.chkShowIndex1.AutoSize = true;
            this.chkShowIndex1.Location = new System.Drawing.Point(25, 19);
            this.chkShowIndex1.Name = "chkShowIndex1";
            this.chkShowIndex1.Size = new System.Drawing.Size(15, 14);
            this.chkShowIndex1.TabIndex = 31;
            this.chkShowIndex1.Tag = "0";
            this.toolTip1.SetToolTip(this.chkShowIndex1, "On/Off");
            this.chkShowIndex1.UseVisualStyleBackColor = true;
            this.chkShowIndex1.CheckedChanged += new System.EventHandler(this.OnIndexShowCheckedChanged);
            // 
            // tabPageTiming
            // 
            this.tabPageTiming.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageTiming.Controls.Add(this.gridControlTimings);
            this.tabPageTiming.Controls.Add(this.panelTimingBack);
            this.tabPageTiming.Location = new System.Drawing.Point(4, 22);
            this.tabPageTiming.Name = "scanResultTab";
            this.tabPageTiming.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTiming.Size = new System.Drawing.Size(394, 266);
            this.tabPageTiming.TabIndex = 6;
            this.tabPageTiming.Text = "Scan History";
            // 
            // gridControlTimings
            // 
            this.gridControlTimings.Location = new System.Drawing.Point(3, 33);
            this.gridControlTimings.LookAndFeel.SkinName = "The Asphalt World";
            this.gridControlTimings.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gridControlTimings.MainView = this.gridViewTimings;
            this.gridControlTimings.Name = "gdScanHistory";
            this.gridControlTimings.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryTimeEdit});
            this.gridControlTimings.Size = new System.Drawing.Size(388, 232);
            this.gridControlTimings.TabIndex = 2;
            this.gridControlTimings.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewTimings});
            // 
            // gridViewTimings
            // 
            this.gridViewTimings.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.columnTimingName,
            this.columnTimingStart,
            this.columnTimingEnd});
            this.gridViewTimings.GridControl = this.gridControlTimings;
            this.gridViewTimings.Name = "gdVwScanHistory";
            this.gridViewTimings.OptionsFilter.AllowFilterEditor = false;
            this.gridViewTimings.OptionsView.ShowGroupPanel = false;
            this.gridViewTimings.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.OnGridValidateEditor);
            this.gridViewTimings.InvalidValueException += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.OnGridInvalidValue);
            // 
            // columnTimingName
            // 
            this.columnTimingName.Caption = "Number";
            this.columnTimingName.FieldName = "Number";
            this.columnTimingName.Name = "gdClNumber";
            this.columnTimingName.OptionsColumn.AllowEdit = false;
            this.columnTimingName.OptionsColumn.ReadOnly = true;
            this.columnTimingName.Visible = true;
            this.columnTimingName.VisibleIndex = 0;
            // 
            // columnTimingStart
            // 
            this.columnTimingStart.Caption = "Scrip";
            this.columnTimingStart.ColumnEdit = this.repositoryTimeEdit;
            this.columnTimingStart.FieldName = "Scrip";
            this.columnTimingStart.Name = "gdClScrip";
            this.columnTimingStart.Visible = true;
            this.columnTimingStart.VisibleIndex = 1;
            // 
            // repositoryTimeEdit
            // 
            this.repositoryTimeEdit.AutoHeight = false;
            this.repositoryTimeEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)});
            this.repositoryTimeEdit.Name = "repColorPicker";
            // 
            // columnTimingEnd
            // 
            this.columnTimingEnd.Caption = "Interval";
            this.columnTimingEnd.ColumnEdit = this.repositoryTimeEdit;
            this.columnTimingEnd.FieldName = "Interval";
            this.columnTimingEnd.Name = "gdClInterval";
            this.columnTimingEnd.Visible = true;
            this.columnTimingEnd.VisibleIndex = 2;
            // 
            // panelTimingBack
            // 
            this.panelTimingBack.BackColor = System.Drawing.SystemColors.Control;
            this.panelTimingBack.Controls.Add(this.chkApplyMarketTimings);
            this.panelTimingBack.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTimingBack.Location = new System.Drawing.Point(3, 3);
            this.panelTimingBack.Name = "panel3";
            this.panelTimingBack.Size = new System.Drawing.Size(388, 32);
            this.panelTimingBack.TabIndex = 1;
            // 
            // chkApplyMarketTimings
            // 
            this.chkApplyMarketTimings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkApplyMarketTimings.AutoSize = true;
            this.chkApplyMarketTimings.Location = new System.Drawing.Point(13, 7);
            this.chkApplyMarketTimings.Name = "chkApplyMarketTimings";
            this.chkApplyMarketTimings.Size = new System.Drawing.Size(127, 17);
            this.chkApplyMarketTimings.TabIndex = 14;
            this.chkApplyMarketTimings.Text = "Apply Market Timing";
            this.chkApplyMarketTimings.UseVisualStyleBackColor = true;
            // 
            // tabPagePivots
            // 
            this.tabPagePivots.BackColor = System.Drawing.SystemColors.Control;
            this.tabPagePivots.Controls.Add(this.groupBoxSupportResistance);
            this.tabPagePivots.Controls.Add(this.groupBoxPivotPoints);
            this.tabPagePivots.Location = new System.Drawing.Point(4, 22);
            this.tabPagePivots.Name = "stdBoxFeaturesTab";
            this.tabPagePivots.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePivots.Size = new System.Drawing.Size(394, 266);
            this.tabPagePivots.TabIndex = 7;
            this.tabPagePivots.Text = "Std Box/Features";
            // 
            // groupBoxSupportResistance
            // 
            this.groupBoxSupportResistance.Controls.Add(this.checkBox_Pivot);
            this.groupBoxSupportResistance.Controls.Add(this.checkBoxR4);
            this.groupBoxSupportResistance.Controls.Add(this.checkBoxS4);
            this.groupBoxSupportResistance.Controls.Add(this.checkBoxR3);
            this.groupBoxSupportResistance.Controls.Add(this.checkBoxS3);
            this.groupBoxSupportResistance.Controls.Add(this.checkBoxS2);
            this.groupBoxSupportResistance.Controls.Add(this.checkBoxS1);
            this.groupBoxSupportResistance.Controls.Add(this.checkBoxR2);
            this.groupBoxSupportResistance.Controls.Add(this.checkBoxR1);
            this.groupBoxSupportResistance.Location = new System.Drawing.Point(123, 18);
            this.groupBoxSupportResistance.Name = "grpPivotPoints";
            this.groupBoxSupportResistance.Size = new System.Drawing.Size(148, 134);
            this.groupBoxSupportResistance.TabIndex = 7;
            this.groupBoxSupportResistance.TabStop = false;
            this.groupBoxSupportResistance.Text = "Standard Box";
            // 
            // checkBox_Pivot
            // 
            this.checkBox_Pivot.AutoSize = true;
            this.checkBox_Pivot.Location = new System.Drawing.Point(20, 19);
            this.checkBox_Pivot.Name = "checkBox_Pivot";
            this.checkBox_Pivot.Size = new System.Drawing.Size(50, 17);
            this.checkBox_Pivot.TabIndex = 12;
            this.checkBox_Pivot.Text = "Pivot";
            this.checkBox_Pivot.UseVisualStyleBackColor = true;
            this.checkBox_Pivot.CheckedChanged += new System.EventHandler(this.OnPivotCheckChanged);
            // 
            // checkBoxR4
            // 
            this.checkBoxR4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxR4.AutoSize = true;
            this.checkBoxR4.Location = new System.Drawing.Point(20, 110);
            this.checkBoxR4.Name = "checkBoxR4";
            this.checkBoxR4.Size = new System.Drawing.Size(40, 17);
            this.checkBoxR4.TabIndex = 11;
            this.checkBoxR4.Text = "R4";
            this.checkBoxR4.UseVisualStyleBackColor = true;
            this.checkBoxR4.CheckedChanged += new System.EventHandler(this.OnR4CheckedChanged);
            // 
            // checkBoxS4
            // 
            this.checkBoxS4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxS4.AutoSize = true;
            this.checkBoxS4.Location = new System.Drawing.Point(81, 110);
            this.checkBoxS4.Name = "checkBoxS4";
            this.checkBoxS4.Size = new System.Drawing.Size(39, 17);
            this.checkBoxS4.TabIndex = 10;
            this.checkBoxS4.Text = "S4";
            this.checkBoxS4.UseVisualStyleBackColor = true;
            this.checkBoxS4.CheckedChanged += new System.EventHandler(this.OnS4CheckedChanged);
            // 
            // checkBoxR3
            // 
            this.checkBoxR3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxR3.AutoSize = true;
            this.checkBoxR3.Location = new System.Drawing.Point(20, 87);
            this.checkBoxR3.Name = "checkBoxR3";
            this.checkBoxR3.Size = new System.Drawing.Size(40, 17);
            this.checkBoxR3.TabIndex = 9;
            this.checkBoxR3.Text = "R3";
            this.checkBoxR3.UseVisualStyleBackColor = true;
            this.checkBoxR3.CheckedChanged += new System.EventHandler(this.OnR3CheckedChanged);
            // 
            // checkBoxS3
            // 
            this.checkBoxS3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxS3.AutoSize = true;
            this.checkBoxS3.Location = new System.Drawing.Point(81, 87);
            this.checkBoxS3.Name = "checkBoxS3";
            this.checkBoxS3.Size = new System.Drawing.Size(39, 17);
            this.checkBoxS3.TabIndex = 8;
            this.checkBoxS3.Text = "S3";
            this.checkBoxS3.UseVisualStyleBackColor = true;
            this.checkBoxS3.CheckedChanged += new System.EventHandler(this.OnS3CheckedChanged);
            // 
            // checkBoxS2
            // 
            this.checkBoxS2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxS2.AutoSize = true;
            this.checkBoxS2.Location = new System.Drawing.Point(81, 65);
            this.checkBoxS2.Name = "checkBoxS2";
            this.checkBoxS2.Size = new System.Drawing.Size(39, 17);
            this.checkBoxS2.TabIndex = 7;
            this.checkBoxS2.Text = "S2";
            this.checkBoxS2.UseVisualStyleBackColor = true;
            this.checkBoxS2.CheckedChanged += new System.EventHandler(this.OnS2CheckedChanged);
            // 
            // checkBoxS1
            // 
            this.checkBoxS1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxS1.AutoSize = true;
            this.checkBoxS1.Location = new System.Drawing.Point(81, 42);
            this.checkBoxS1.Name = "checkBoxS1";
            this.checkBoxS1.Size = new System.Drawing.Size(39, 17);
            this.checkBoxS1.TabIndex = 6;
            this.checkBoxS1.Text = "S1";
            this.checkBoxS1.UseVisualStyleBackColor = true;
            this.checkBoxS1.CheckedChanged += new System.EventHandler(this.OnS1CheckedChanged);
            // 
            // checkBoxR2
            // 
            this.checkBoxR2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxR2.AutoSize = true;
            this.checkBoxR2.Location = new System.Drawing.Point(20, 64);
            this.checkBoxR2.Name = "checkBoxR2";
            this.checkBoxR2.Size = new System.Drawing.Size(40, 17);
            this.checkBoxR2.TabIndex = 5;
            this.checkBoxR2.Text = "R2";
            this.checkBoxR2.UseVisualStyleBackColor = true;
            this.checkBoxR2.CheckedChanged += new System.EventHandler(this.OnR2CheckedChanged);
            // 
            // checkBoxR1
            // 
            this.checkBoxR1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxR1.AutoSize = true;
            this.checkBoxR1.Location = new System.Drawing.Point(20, 42);
            this.checkBoxR1.Name = "checkBoxR1";
            this.checkBoxR1.Size = new System.Drawing.Size(40, 17);
            this.checkBoxR1.TabIndex = 4;
            this.checkBoxR1.Text = "R1";
            this.checkBoxR1.UseVisualStyleBackColor = true;
            this.checkBoxR1.CheckedChanged += new System.EventHandler(this.OnR1CheckedChanged);
            // 
            // groupBoxPivotPoints
            // 
            this.groupBoxPivotPoints.Controls.Add(this.checkBox_Pclose);
            this.groupBoxPivotPoints.Controls.Add(this.checkBoxPOpen);
            this.groupBoxPivotPoints.Controls.Add(this.checkBoxPLow);
            this.groupBoxPivotPoints.Controls.Add(this.checkBoxPHigh);
            this.groupBoxPivotPoints.Location = new System.Drawing.Point(10, 18);
            this.groupBoxPivotPoints.Name = "grpOtherOptions";
            this.groupBoxPivotPoints.Size = new System.Drawing.Size(96, 114);
            this.groupBoxPivotPoints.TabIndex = 6;
            this.groupBoxPivotPoints.TabStop = false;
            this.groupBoxPivotPoints.Text = "OHLC Points";
            // 
            // checkBox_Pclose
            // 
            this.checkBox_Pclose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox_Pclose.AutoSize = true;
            this.checkBox_Pclose.Location = new System.Drawing.Point(22, 19);
            this.checkBox_Pclose.Name = "checkBox_Pclose";
            this.checkBox_Pclose.Size = new System.Drawing.Size(52, 17);
            this.checkBox_Pclose.TabIndex = 2;
            this.checkBox_Pclose.Text = "Close";
            this.checkBox_Pclose.UseVisualStyleBackColor = true;
            this.checkBox_Pclose.CheckedChanged += new System.EventHandler(this.OnPrevCloseCheckChanged);
            // 
            // checkBoxPOpen
            // 
            this.checkBoxPOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxPOpen.AutoSize = true;
            this.checkBoxPOpen.Location = new System.Drawing.Point(22, 88);
            this.checkBoxPOpen.Name = "checkBoxPOpen";
            this.checkBoxPOpen.Size = new System.Drawing.Size(52, 17);
            this.checkBoxPOpen.TabIndex = 5;
            this.checkBoxPOpen.Text = "Open";
            this.checkBoxPOpen.UseVisualStyleBackColor = true;
            this.checkBoxPOpen.CheckedChanged += new System.EventHandler(this.OnPrevOpenCheckedChanged);
            // 
            // checkBoxPLow
            // 
            this.checkBoxPLow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxPLow.AutoSize = true;
            this.checkBoxPLow.Location = new System.Drawing.Point(22, 42);
            this.checkBoxPLow.Name = "checkBoxPLow";
            this.checkBoxPLow.Size = new System.Drawing.Size(46, 17);
            this.checkBoxPLow.TabIndex = 3;
            this.checkBoxPLow.Text = "Low";
            this.checkBoxPLow.UseVisualStyleBackColor = true;
            this.checkBoxPLow.CheckedChanged += new System.EventHandler(this.OnPrevLowCheckedChanged);
            // 
            // checkBoxPHigh
            // 
            this.checkBoxPHigh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxPHigh.AutoSize = true;
            this.checkBoxPHigh.Location = new System.Drawing.Point(22, 65);
            this.checkBoxPHigh.Name = "checkBoxPHigh";
            this.checkBoxPHigh.Size = new System.Drawing.Size(48, 17);
            this.checkBoxPHigh.TabIndex = 4;
            this.checkBoxPHigh.Text = "High";
            this.checkBoxPHigh.UseVisualStyleBackColor = true;
            this.checkBoxPHigh.CheckedChanged += new System.EventHandler(this.OnPrevHighCheckedChanged);
            // 
            // panelBackColor
            // 
            this.panelBackColor.Controls.Add(this.groupBoxChartOptions);
            this.panelBackColor.Controls.Add(this.panelFontPreview);
            this.panelBackColor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBackColor.Location = new System.Drawing.Point(0, 0);
            this.panelBackColor.Name = "panel6";
            this.panelBackColor.Size = new System.Drawing.Size(404, 597);
            this.panelBackColor.TabIndex = 26;
            // 
            // panelFontPreview
            // 
            this.panelFontPreview.Controls.Add(this.labelChartTypeTitle);
            this.panelFontPreview.Controls.Add(this.comboBox_ChrtSty);
            this.panelFontPreview.Controls.Add(this.labelGapTitle);
            this.panelFontPreview.Controls.Add(this.numericIntraDaysCnt);
            this.panelFontPreview.Controls.Add(this.groupBoxStudies);
            this.panelFontPreview.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFontPreview.Location = new System.Drawing.Point(0, 0);
            this.panelFontPreview.Name = "panelTopChartSetting";
            this.panelFontPreview.Size = new System.Drawing.Size(404, 70);
            this.panelFontPreview.TabIndex = 1;
            // 
            // panelbottomChartSettingTab
            // 
            this.panelbottomChartSettingTab.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelbottomChartSettingTab.Controls.Add(this.settingsTabControl);
            this.panelbottomChartSettingTab.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelbottomChartSettingTab.Location = new System.Drawing.Point(0, 279);
            this.panelbottomChartSettingTab.Name = "panelbottomChartSettingTab";
            this.panelbottomChartSettingTab.Size = new System.Drawing.Size(404, 294);
            this.panelbottomChartSettingTab.TabIndex = 27;
            // 
            // panelGridColor
            // 
            this.panelGridColor.Controls.Add(this.buttonGapSettings);
            this.panelGridColor.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelGridColor.Location = new System.Drawing.Point(0, 573);
            this.panelGridColor.Name = "panelChartSettingsBottom";
            this.panelGridColor.Size = new System.Drawing.Size(404, 24);
            this.panelGridColor.TabIndex = 28;
            // 
            // ChartSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DarkGray;
            this.ClientSize = new System.Drawing.Size(404, 597);
            // applyBtn: saves the settings and applies them to the open charts (applyBtn_Click).
            this.applyBtn = new System.Windows.Forms.Button();
            this.applyBtn.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.applyBtn.Name = "applyBtn";
            this.applyBtn.Size = new System.Drawing.Size(404, 24);
            this.applyBtn.Text = "applyBtn";
            this.applyBtn.Click += new System.EventHandler(this.applyBtn_Click);
            this.Controls.Add(this.applyBtn);
            this.Controls.Add(this.panelbottomChartSettingTab);
            this.Controls.Add(this.panelGridColor);
            this.Controls.Add(this.panelBackColor);
            this.MaximumSize = new System.Drawing.Size(420, 650);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(420, 582);
            this.Name = "ChartSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ChartSettings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChartSettings_FormClosing);
            this.Load += new System.EventHandler(this.fnTabCtrl1_SelectedIndexChanged);
            this.groupBoxChartOptions.ResumeLayout(false);
            this.groupBoxChartOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericPeriodCount)).EndInit();
            this.groupBoxStudies.ResumeLayout(false);
            this.groupBoxStudies.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericIntraDaysCnt)).EndInit();
            this.settingsTabControl.ResumeLayout(false);
            this.tabPageChartStyle.ResumeLayout(false);
            this.tabPageChartStyle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLineWidth)).EndInit();
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageGeneral.PerformLayout();
            this.groupBoxExtend.ResumeLayout(false);
            this.groupBoxExtend.PerformLayout();
            this.groupBoxLineType.ResumeLayout(false);
            this.groupBoxLineType.PerformLayout();
            this.tabPageTools.ResumeLayout(false);
            this.tabPageTools.PerformLayout();
            this.tabPageDisplay.ResumeLayout(false);
            this.tabPageDisplay.PerformLayout();
            this.tabPageIndices.ResumeLayout(false);
            this.tabPageIndices.PerformLayout();
            this.tabPageTiming.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlTimings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTimings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryTimeEdit)).EndInit();
            this.panelTimingBack.ResumeLayout(false);
            this.panelTimingBack.PerformLayout();
            this.tabPagePivots.ResumeLayout(false);
            this.groupBoxSupportResistance.ResumeLayout(false);
            this.groupBoxSupportResistance.PerformLayout();
            this.groupBoxPivotPoints.ResumeLayout(false);
            this.groupBoxPivotPoints.PerformLayout();
            this.panelBackColor.ResumeLayout(false);
            this.panelFontPreview.ResumeLayout(false);
            this.panelFontPreview.PerformLayout();
            this.panelbottomChartSettingTab.ResumeLayout(false);
            this.panelGridColor.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ComboBox cmbVolStyle;
        private CheckBox chkAlwaysShowCrossHair;
        private CheckBox chkShowIndicesOnHeader;
        private Label labelFontNameTitle;
        private Label labelFontSizeTitle;
        private Label labelFontTitle;
        internal ComboBox comboBox_FontStyle;
        private Button buttonForeColor;
        private Button buttonIndex4Color;
        private TextBox textBoxForeColor;
        private CheckBox chkShowIndex3;
        private Button buttonGridColor;
        private Button buttonIndex3Color;
        private TextBox textBoxGridColor;
        private CheckBox chkShowIndex4;
        private Button buttonAxisColor;
        private Button buttonIndex2Color;
        private Button buttonLegendColor;
        private Button buttonIndex1Color;
        private TextBox textBoxAxisColor;
        private CheckBox chkShowIndex2;
        private TextBox textBoxLegendColor;
        /// <summary>
        /// Each index row's checkbox, "Select Color" button and "..." button carry the same Tag
        /// string ("0", "1", "2", "3", "8" or "9"). The shared handlers can only tell rows apart by
        /// that Tag, so keep the three Tags equal when editing a row.
        /// </summary>
        private CheckBox chkShowIndex1;
        private Button buttonBackColor;
        private Button buttonIndex5Color;
        private TextBox textBoxBackColor;
        private CheckBox chkShowIndex5;
        /// <summary>
        /// Hidden, but it keeps its Click and BackColorChanged handlers.
        /// </summary>
        private Label labelPivotHeader;
        private Label labelFontPreviewTitle;
        private Label labelSupportHeader;
        /// <summary>
        /// Hidden, but it keeps its Click and BackColorChanged handlers.
        /// </summary>
        private Label labelResistanceHeader;
        private Label labelVolumeHeader;
        private TestColorPicker.ColorPicker colorPicker;
        /// <summary>
        /// In the colour swatch labels, Click picks a colour and BackColorChanged applies it.
        /// Because of this, assigning BackColor in code also runs the apply handler.
        /// </summary>
        private Label labelStudiesTitle;
        private Label labelSettingsTitle;
        private Label labelPivotTitle;
        private Label labelSupportTitle;
        /// <summary>
        /// These four checkboxes share OnFontStyleCheckChanged, so the handler has to tell them
        /// apart by sender. Their captions and fonts do not follow their field names. For example,
        /// this box reads "Strikeout" in a strikeout font.
        /// </summary>
        private CheckBox checkBoxShowOpen;
        private CheckBox checkBoxShowHigh;
        private CheckBox checkBoxShowLow;
        private CheckBox checkBoxShowClose;
        internal ComboBox comboBox_FontSize;
        /// <summary>
        /// Ranges 0 to 255 with a default of 100 and is captioned "Background". It reacts only to
        /// Scroll, which fires on user movement and not when Value is set in code.
        /// </summary>
        private TrackBar trackBarLineWidth;
        private Label labelTrackTitle;
        private Label labelPickerTitle;
        private TabPage tabPageTools;
        private Label labelThicknessTitle;
        /// <summary>
        /// Items are the strings "1" to "10", so SelectedItem is text, not a number.
        /// </summary>
        private ComboBox comboBoxLineStyle;
        private Label labelBackColorTitle;
        private ComboBox comboBoxStudies;
        private Label downColorLabel;
        private Label labelLineWidthTitle;
        private Label labelGridTitle;
        private Label labelAxisTitle;
        private TabPage tabPageDisplay;
        private TabPage tabPageIndices;
        private TabPage tabPageTiming;
        private TabPage tabPagePivots;
        private GroupBox groupBoxSupportResistance;
        private CheckBox checkBox_Pivot;
        private CheckBox checkBoxR1;
        private CheckBox checkBoxR4;
        private CheckBox checkBoxS4;
        private CheckBox checkBoxR3;
        private CheckBox checkBoxS3;
        private CheckBox checkBoxS2;
        private CheckBox checkBoxS1;
        private CheckBox checkBoxR2;
        private GroupBox groupBoxPivotPoints;
        private CheckBox checkBox_Pclose;
        private CheckBox checkBoxPOpen;
        private CheckBox checkBoxPLow;
        private CheckBox checkBoxPHigh;
        private ColorDialog colorDialog1;
        /// <summary>
        /// The "Scrip" and "Interval" columns both edit through repositoryTimeEdit. Entries are
        /// checked by the view's ValidatingEditor and InvalidValueException handlers. The "Number"
        /// column is read-only.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn columnTimingStart;
        private DevExpress.XtraGrid.Columns.GridColumn columnTimingEnd;
        private DevExpress.XtraGrid.Columns.GridColumn columnTimingName;
        private Label labelStudyTitle;
        private Label labelResistanceTitle;
        private Label labelToolsTitle;
        private ComboBox comboBoxTools;
        private Label labelFontStyleTitle;
        private ComboBox comboBoxChartTypeTwo;
        private Label labelColorTitle;
        private ComboBox comboBoxPrimaryStyle;
        private ListBox listBoxTools;
        private GroupBox groupBoxLineType;
        /// <summary>
        /// Shares OnPointPercentChanged with pointValueRadio. The two are distinguished by their
        /// Tag strings.
        /// </summary>
        private RadioButton pointPercentRadio;
        private RadioButton pointValueRadio;
        private CheckBox checkBoxSyncPeriod;
        private CheckBox checkBoxSyncScrip;
        private DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit repositoryTimeEdit;
        private DevExpress.XtraGrid.GridControl gridControlTimings;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewTimings;
        private Panel panelTimingBack;
        private CheckBox chkApplyMarketTimings;
        private System.Windows.Forms.CheckBox chkShowIndex6;
        private GroupBox groupBoxExtend;
        private CheckBox chkExtendForward;
        private CheckBox chkExtendBackward;
        private Button buttonIndex6Color;
        private TextBox textBoxFontColor;
        private Button buttonFontColor;
        private ToolTip toolTip1;
        private Panel panelBackColor;
        private Panel panelFontPreview;
        private Panel panelbottomChartSettingTab;
        private Panel panelGridColor;
    }
}
