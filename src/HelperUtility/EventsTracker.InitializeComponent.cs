/*
 * Creates, lays out and wires the events to this docked window's controls and grids.
 */
using System.Windows.Forms;
using System;
using System.Drawing;

namespace HelperUtility
{
    public partial class EventsTracker : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        /// <summary>
        /// Layout stays suspended until every control is set up, then resumes once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            var timeCellStyle = new DataGridViewCellStyle();
            var quantityCellStyle = new DataGridViewCellStyle();
            var priceCellStyle = new DataGridViewCellStyle();
            var volumeCellStyle = new DataGridViewCellStyle();
            var statusCellStyle = new DataGridViewCellStyle();
            var messageCellStyle = new DataGridViewCellStyle();
            var actionCellStyle = new DataGridViewCellStyle();
            var dateCellStyle = new DataGridViewCellStyle();
            var headerCellStyle = new DataGridViewCellStyle();
            var gridCellStyle = new DataGridViewCellStyle();
            alertSettingsGroup = new System.Windows.Forms.GroupBox();
            BreakSupport3Check = new System.Windows.Forms.CheckBox();
            BreakResist3Check = new System.Windows.Forms.CheckBox();
            FilterOptionCheckBox19 = new System.Windows.Forms.CheckBox();
            FilterOptionCheckBox20 = new System.Windows.Forms.CheckBox();
            passUpCheck = new System.Windows.Forms.CheckBox();
            BreakSupport1Check = new System.Windows.Forms.CheckBox();
            BreakSupport2Check = new System.Windows.Forms.CheckBox();
            BreakResist2Check = new System.Windows.Forms.CheckBox();
            BreakResist1Check = new System.Windows.Forms.CheckBox();
            FilterOptionCheckBox1 = new System.Windows.Forms.CheckBox();
            FilterOptionCheckBox2 = new System.Windows.Forms.CheckBox();
            BelowVwapCheck = new System.Windows.Forms.CheckBox();
            AboveVwapCheck = new System.Windows.Forms.CheckBox();
            CheckBoxAtLowOfDay = new System.Windows.Forms.CheckBox();
            CheckBoxAtHighOfDay = new System.Windows.Forms.CheckBox();
            everyHighCheck = new System.Windows.Forms.CheckBox();
            FilterOptionCheckBox24 = new System.Windows.Forms.CheckBox();
            FilterOptionCheckBox22 = new System.Windows.Forms.CheckBox();
            recomputeCheck = new System.Windows.Forms.CheckBox();
            AbovePivotCheck = new System.Windows.Forms.CheckBox();
            FilterOptionCheckBox7 = new System.Windows.Forms.CheckBox();
            FilterOptionCheckBox8 = new System.Windows.Forms.CheckBox();
            FilterOptionCheckBox9 = new System.Windows.Forms.CheckBox();
            FilterOptionCheckBox10 = new System.Windows.Forms.CheckBox();
            FilledGapDownCheck = new System.Windows.Forms.CheckBox();
            FilledGapUpCheck = new System.Windows.Forms.CheckBox();
            FilterOptionCheckBox13 = new System.Windows.Forms.CheckBox();
            FilterOptionCheckBox14 = new System.Windows.Forms.CheckBox();
            priceRangeGroup = new System.Windows.Forms.GroupBox();
            actionsGroup = new System.Windows.Forms.GroupBox();
            logOnAlertCheck = new System.Windows.Forms.CheckBox();
            TurnoverBox = new System.Windows.Forms.TextBox();
            defenceButton = new System.Windows.Forms.Button();
            TurnoverFilterCheck = new System.Windows.Forms.CheckBox();
            emailOnAlertCheck = new System.Windows.Forms.CheckBox();
            browseButton = new System.Windows.Forms.Button();
            exportButton = new System.Windows.Forms.Button();
            cancelButton = new System.Windows.Forms.Button();
            ScanButton = new System.Windows.Forms.Button();
            startButton = new System.Windows.Forms.Button();
            rangeLabel = new System.Windows.Forms.Label();
            RangeHighBox = new System.Windows.Forms.TextBox();
            RangeLowBox = new System.Windows.Forms.TextBox();
            rangeCheck = new System.Windows.Forms.CheckBox();
            volumeGroup = new System.Windows.Forms.GroupBox();
            resetCheck = new System.Windows.Forms.CheckBox();
            notesBox = new System.Windows.Forms.TextBox();
            ScripFilterCheck = new System.Windows.Forms.CheckBox();
            symbolBox = new System.Windows.Forms.TextBox();
            settingsPanel = new System.Windows.Forms.Panel();
            resetButton = new System.Windows.Forms.Button();
            optionsGroup = new System.Windows.Forms.GroupBox();
            saveDialog = new System.Windows.Forms.SaveFileDialog();
            importFileDialog = new System.Windows.Forms.OpenFileDialog();
            filterPanel = new System.Windows.Forms.Panel();
            expandButton = new System.Windows.Forms.Button();
            timeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            quantityColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            priceColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            volumeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            statusColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            messageColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            actionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            columnGrid = new System.Windows.Forms.DataGridView();
            buttonPanel = new System.Windows.Forms.Panel();
            selectAllCheckBox = new System.Windows.Forms.CheckBox();
            entryGrid = new System.Windows.Forms.DataGridView();
            selectColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            nameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            countColumn = new System.Windows.Forms.DataGridViewButtonColumn();
            deleteColumn = new System.Windows.Forms.DataGridViewButtonColumn();
            valueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            gridPanel = new System.Windows.Forms.Panel();
            refreshButton = new System.Windows.Forms.Button();
            clearButton = new System.Windows.Forms.Button();
            colorDialog = new System.Windows.Forms.ColorDialog();
            alertSettingsGroup.SuspendLayout();
            priceRangeGroup.SuspendLayout();
            actionsGroup.SuspendLayout();
            volumeGroup.SuspendLayout();
            settingsPanel.SuspendLayout();
            optionsGroup.SuspendLayout();
            filterPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(columnGrid)).BeginInit();
            buttonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(entryGrid)).BeginInit();
            gridPanel.SuspendLayout();
            SuspendLayout();
            // alertSettingsGroup
            alertSettingsGroup.Controls.Add(BreakSupport3Check);
            alertSettingsGroup.Controls.Add(BreakResist3Check);
            alertSettingsGroup.Controls.Add(FilterOptionCheckBox19);
            alertSettingsGroup.Controls.Add(FilterOptionCheckBox20);
            alertSettingsGroup.Controls.Add(passUpCheck);
            alertSettingsGroup.Controls.Add(BreakSupport1Check);
            alertSettingsGroup.Controls.Add(BreakSupport2Check);
            alertSettingsGroup.Controls.Add(BreakResist2Check);
            alertSettingsGroup.Controls.Add(BreakResist1Check);
            alertSettingsGroup.Controls.Add(FilterOptionCheckBox1);
            alertSettingsGroup.Controls.Add(FilterOptionCheckBox2);
            alertSettingsGroup.Controls.Add(BelowVwapCheck);
            alertSettingsGroup.Controls.Add(AboveVwapCheck);
            alertSettingsGroup.Controls.Add(CheckBoxAtLowOfDay);
            alertSettingsGroup.Controls.Add(CheckBoxAtHighOfDay);
            alertSettingsGroup.Location = new System.Drawing.Point(1, 107);
            alertSettingsGroup.Name = "alertSettingsGroup";
            alertSettingsGroup.Size = new System.Drawing.Size(424, 114);
            alertSettingsGroup.TabIndex = 0;
            alertSettingsGroup.TabStop = false;
            alertSettingsGroup.Text = "Price Dependancy";
            // BreakSupport3Check
            BreakSupport3Check.AutoSize = true;
            BreakSupport3Check.ForeColor = System.Drawing.Color.Black;
            BreakSupport3Check.Location = new System.Drawing.Point(308, 66);
            BreakSupport3Check.Name = "BreakSupport3Check";
            BreakSupport3Check.Size = new System.Drawing.Size(103, 17);
            BreakSupport3Check.TabIndex = 43;
            BreakSupport3Check.Text = "At Low of today";
            BreakSupport3Check.UseVisualStyleBackColor = true;
            // BreakResist3Check
            BreakResist3Check.AutoSize = true;
            BreakResist3Check.ForeColor = System.Drawing.Color.Black;
            BreakResist3Check.Location = new System.Drawing.Point(199, 88);
            BreakResist3Check.Name = "BreakResist3Check";
            BreakResist3Check.Size = new System.Drawing.Size(95, 17);
            BreakResist3Check.TabIndex = 42;
            BreakResist3Check.Text = "At Pass Up BAR";
            BreakResist3Check.UseVisualStyleBackColor = true;
            // FilterOptionCheckBox19
            FilterOptionCheckBox19.AutoSize = true;
            FilterOptionCheckBox19.ForeColor = System.Drawing.Color.Black;
            FilterOptionCheckBox19.Location = new System.Drawing.Point(199, 19);
            FilterOptionCheckBox19.Name = "FilterOptionCheckBox19";
            FilterOptionCheckBox19.Size = new System.Drawing.Size(79, 17);
            FilterOptionCheckBox19.TabIndex = 38;
            FilterOptionCheckBox19.Text = "At Low BAR";
            FilterOptionCheckBox19.UseVisualStyleBackColor = true;
            // FilterOptionCheckBox20
            FilterOptionCheckBox20.AutoSize = true;
            FilterOptionCheckBox20.ForeColor = System.Drawing.Color.Black;
            FilterOptionCheckBox20.Location = new System.Drawing.Point(10, 88);
            FilterOptionCheckBox20.Name = "FilterOptionCheckBox20";
            FilterOptionCheckBox20.Size = new System.Drawing.Size(84, 17);
            FilterOptionCheckBox20.TabIndex = 37;
            FilterOptionCheckBox20.Text = "Pass Down";
            FilterOptionCheckBox20.UseVisualStyleBackColor = true;
            // passUpCheck
            passUpCheck.AutoSize = true;
            passUpCheck.ForeColor = System.Drawing.Color.Black;
            passUpCheck.Location = new System.Drawing.Point(111, 88);
            passUpCheck.Name = "passUpCheck";
            passUpCheck.Size = new System.Drawing.Size(71, 17);
            passUpCheck.TabIndex = 36;
            passUpCheck.Text = "Pass Up";
            passUpCheck.UseVisualStyleBackColor = true;
            // BreakSupport1Check
            BreakSupport1Check.AutoSize = true;
            BreakSupport1Check.ForeColor = System.Drawing.Color.Black;
            BreakSupport1Check.Location = new System.Drawing.Point(308, 19);
            BreakSupport1Check.Name = "BreakSupport1Check";
            BreakSupport1Check.Size = new System.Drawing.Size(103, 17);
            BreakSupport1Check.TabIndex = 35;
            BreakSupport1Check.Text = "At High of today";
            BreakSupport1Check.UseVisualStyleBackColor = true;
            // BreakSupport2Check
            BreakSupport2Check.AutoSize = true;
            BreakSupport2Check.ForeColor = System.Drawing.Color.Black;
            BreakSupport2Check.Location = new System.Drawing.Point(308, 42);
            BreakSupport2Check.Name = "BreakSupport2Check";
            BreakSupport2Check.Size = new System.Drawing.Size(103, 17);
            BreakSupport2Check.TabIndex = 34;
            BreakSupport2Check.Text = "At yesterday low";
            BreakSupport2Check.UseVisualStyleBackColor = true;
            // BreakResist2Check
            BreakResist2Check.AutoSize = true;
            BreakResist2Check.ForeColor = System.Drawing.Color.Black;
            BreakResist2Check.Location = new System.Drawing.Point(199, 65);
            BreakResist2Check.Name = "BreakResist2Check";
            BreakResist2Check.Size = new System.Drawing.Size(95, 17);
            BreakResist2Check.TabIndex = 33;
            BreakResist2Check.Text = "At Blow DOWN";
            BreakResist2Check.UseVisualStyleBackColor = true;
            // BreakResist1Check
            BreakResist1Check.AutoSize = true;
            BreakResist1Check.ForeColor = System.Drawing.Color.Black;
            BreakResist1Check.Location = new System.Drawing.Point(199, 42);
            BreakResist1Check.Name = "BreakResist1Check";
            BreakResist1Check.Size = new System.Drawing.Size(95, 17);
            BreakResist1Check.TabIndex = 32;
            BreakResist1Check.Text = "At Blow UPPER";
            BreakResist1Check.UseVisualStyleBackColor = true;
            // FilterOptionCheckBox1
            FilterOptionCheckBox1.AutoSize = true;
            FilterOptionCheckBox1.ForeColor = System.Drawing.Color.Black;
            FilterOptionCheckBox1.Location = new System.Drawing.Point(111, 42);
            FilterOptionCheckBox1.Name = "FilterOptionCheckBox1";
            FilterOptionCheckBox1.Size = new System.Drawing.Size(87, 17);
            FilterOptionCheckBox1.TabIndex = 31;
            FilterOptionCheckBox1.Text = "At yesterday";
            FilterOptionCheckBox1.UseVisualStyleBackColor = true;
            // FilterOptionCheckBox2
            FilterOptionCheckBox2.AutoSize = true;
            FilterOptionCheckBox2.ForeColor = System.Drawing.Color.Black;
            FilterOptionCheckBox2.Location = new System.Drawing.Point(10, 42);
            FilterOptionCheckBox2.Name = "FilterOptionCheckBox2";
            FilterOptionCheckBox2.Size = new System.Drawing.Size(82, 17);
            FilterOptionCheckBox2.TabIndex = 30;
            FilterOptionCheckBox2.Text = "Update Low";
            FilterOptionCheckBox2.UseVisualStyleBackColor = true;
            // BelowVwapCheck
            BelowVwapCheck.AutoSize = true;
            BelowVwapCheck.ForeColor = System.Drawing.Color.Black;
            BelowVwapCheck.Location = new System.Drawing.Point(111, 65);
            BelowVwapCheck.Name = "BelowVwapCheck";
            BelowVwapCheck.Size = new System.Drawing.Size(90, 17);
            BelowVwapCheck.TabIndex = 27;
            BelowVwapCheck.Text = "At Tommorow";
            BelowVwapCheck.UseVisualStyleBackColor = true;
            // AboveVwapCheck
            AboveVwapCheck.AutoSize = true;
            AboveVwapCheck.ForeColor = System.Drawing.Color.Black;
            AboveVwapCheck.Location = new System.Drawing.Point(10, 65);
            AboveVwapCheck.Name = "AboveVwapCheck";
            AboveVwapCheck.Size = new System.Drawing.Size(92, 17);
            AboveVwapCheck.TabIndex = 26;
            AboveVwapCheck.Text = "Update High";
            AboveVwapCheck.UseVisualStyleBackColor = true;
            // CheckBoxAtLowOfDay
            CheckBoxAtLowOfDay.AutoSize = true;
            CheckBoxAtLowOfDay.ForeColor = System.Drawing.Color.Black;
            CheckBoxAtLowOfDay.Location = new System.Drawing.Point(111, 19);
            CheckBoxAtLowOfDay.Name = "CheckBoxAtLowOfDay";
            CheckBoxAtLowOfDay.Size = new System.Drawing.Size(82, 17);
            CheckBoxAtLowOfDay.TabIndex = 17;
            CheckBoxAtLowOfDay.Text = "Low Of day";
            CheckBoxAtLowOfDay.UseVisualStyleBackColor = false;
            // CheckBoxAtHighOfDay
            CheckBoxAtHighOfDay.AutoSize = true;
            CheckBoxAtHighOfDay.ForeColor = System.Drawing.Color.Black;
            CheckBoxAtHighOfDay.Location = new System.Drawing.Point(10, 19);
            CheckBoxAtHighOfDay.Name = "CheckBoxAtHighOfDay";
            CheckBoxAtHighOfDay.Size = new System.Drawing.Size(84, 17);
            CheckBoxAtHighOfDay.TabIndex = 16;
            CheckBoxAtHighOfDay.Text = "High Of day";
            CheckBoxAtHighOfDay.UseVisualStyleBackColor = true;
            // everyHighCheck
            everyHighCheck.AutoSize = true;
            everyHighCheck.ForeColor = System.Drawing.Color.Black;
            everyHighCheck.Location = new System.Drawing.Point(344, 19);
            everyHighCheck.Name = "everyHighCheck";
            everyHighCheck.Size = new System.Drawing.Size(103, 17);
            everyHighCheck.TabIndex = 41;
            everyHighCheck.Text = "At High of every";
            everyHighCheck.UseVisualStyleBackColor = true;
            // FilterOptionCheckBox24
            FilterOptionCheckBox24.AutoSize = true;
            FilterOptionCheckBox24.ForeColor = System.Drawing.Color.Black;
            FilterOptionCheckBox24.Location = new System.Drawing.Point(234, 88);
            FilterOptionCheckBox24.Name = "FilterOptionCheckBox24";
            FilterOptionCheckBox24.Size = new System.Drawing.Size(107, 17);
            FilterOptionCheckBox24.TabIndex = 40;
            FilterOptionCheckBox24.Text = "At Pass Down V";
            FilterOptionCheckBox24.UseVisualStyleBackColor = true;
            // FilterOptionCheckBox22
            FilterOptionCheckBox22.AutoSize = true;
            FilterOptionCheckBox22.ForeColor = System.Drawing.Color.Black;
            FilterOptionCheckBox22.Location = new System.Drawing.Point(234, 66);
            FilterOptionCheckBox22.Name = "FilterOptionCheckBox22";
            FilterOptionCheckBox22.Size = new System.Drawing.Size(93, 17);
            FilterOptionCheckBox22.TabIndex = 39;
            FilterOptionCheckBox22.Text = "At Pass Up V";
            FilterOptionCheckBox22.UseVisualStyleBackColor = true;
            // recomputeCheck
            recomputeCheck.AutoSize = true;
            recomputeCheck.ForeColor = System.Drawing.Color.Black;
            recomputeCheck.Location = new System.Drawing.Point(111, 42);
            recomputeCheck.Name = "recomputeCheck";
            recomputeCheck.Size = new System.Drawing.Size(82, 17);
            recomputeCheck.TabIndex = 29;
            recomputeCheck.Text = "Re Compute";
            recomputeCheck.UseVisualStyleBackColor = true;
            // AbovePivotCheck
            AbovePivotCheck.AutoSize = true;
            AbovePivotCheck.ForeColor = System.Drawing.Color.Black;
            AbovePivotCheck.Location = new System.Drawing.Point(111, 19);
            AbovePivotCheck.Name = "AbovePivotCheck";
            AbovePivotCheck.Size = new System.Drawing.Size(84, 17);
            AbovePivotCheck.TabIndex = 28;
            AbovePivotCheck.Text = "Steady UPDN";
            AbovePivotCheck.UseVisualStyleBackColor = true;
            // FilterOptionCheckBox7
            FilterOptionCheckBox7.AutoSize = true;
            FilterOptionCheckBox7.ForeColor = System.Drawing.Color.Black;
            FilterOptionCheckBox7.Location = new System.Drawing.Point(13, 42);
            FilterOptionCheckBox7.Name = "FilterOptionCheckBox7";
            FilterOptionCheckBox7.Size = new System.Drawing.Size(78, 17);
            FilterOptionCheckBox7.TabIndex = 25;
            FilterOptionCheckBox7.Text = "Update High";
            FilterOptionCheckBox7.UseVisualStyleBackColor = true;
            // FilterOptionCheckBox8
            FilterOptionCheckBox8.AutoSize = true;
            FilterOptionCheckBox8.ForeColor = System.Drawing.Color.Black;
            FilterOptionCheckBox8.Location = new System.Drawing.Point(13, 19);
            FilterOptionCheckBox8.Name = "FilterOptionCheckBox8";
            FilterOptionCheckBox8.Size = new System.Drawing.Size(80, 17);
            FilterOptionCheckBox8.TabIndex = 24;
            FilterOptionCheckBox8.Text = "Update Low";
            FilterOptionCheckBox8.UseVisualStyleBackColor = true;
            // FilterOptionCheckBox9
            FilterOptionCheckBox9.AutoSize = true;
            FilterOptionCheckBox9.ForeColor = System.Drawing.Color.Black;
            FilterOptionCheckBox9.Location = new System.Drawing.Point(234, 42);
            FilterOptionCheckBox9.Name = "FilterOptionCheckBox9";
            FilterOptionCheckBox9.Size = new System.Drawing.Size(69, 17);
            FilterOptionCheckBox9.TabIndex = 23;
            FilterOptionCheckBox9.Text = "At Low of";
            FilterOptionCheckBox9.UseVisualStyleBackColor = true;
            // FilterOptionCheckBox10
            FilterOptionCheckBox10.AutoSize = true;
            FilterOptionCheckBox10.ForeColor = System.Drawing.Color.Black;
            FilterOptionCheckBox10.Location = new System.Drawing.Point(234, 19);
            FilterOptionCheckBox10.Name = "FilterOptionCheckBox10";
            FilterOptionCheckBox10.Size = new System.Drawing.Size(70, 17);
            FilterOptionCheckBox10.TabIndex = 22;
            FilterOptionCheckBox10.Text = "At High of";
            FilterOptionCheckBox10.UseVisualStyleBackColor = true;
            // FilledGapDownCheck
            FilledGapDownCheck.AutoSize = true;
            FilledGapDownCheck.ForeColor = System.Drawing.Color.Black;
            FilledGapDownCheck.Location = new System.Drawing.Point(111, 88);
            FilledGapDownCheck.Name = "FilledGapDownCheck";
            FilledGapDownCheck.Size = new System.Drawing.Size(104, 17);
            FilledGapDownCheck.TabIndex = 21;
            FilledGapDownCheck.Text = "2 Reload Logic";
            FilledGapDownCheck.UseVisualStyleBackColor = true;
            // FilledGapUpCheck
            FilledGapUpCheck.AutoSize = true;
            FilledGapUpCheck.ForeColor = System.Drawing.Color.Black;
            FilledGapUpCheck.Location = new System.Drawing.Point(111, 65);
            FilledGapUpCheck.Name = "FilledGapUpCheck";
            FilledGapUpCheck.Size = new System.Drawing.Size(90, 17);
            FilledGapUpCheck.TabIndex = 20;
            FilledGapUpCheck.Text = "Allow reload";
            FilledGapUpCheck.UseVisualStyleBackColor = true;
            // FilterOptionCheckBox13
            FilterOptionCheckBox13.AutoSize = true;
            FilterOptionCheckBox13.ForeColor = System.Drawing.Color.Black;
            FilterOptionCheckBox13.Location = new System.Drawing.Point(13, 88);
            FilterOptionCheckBox13.Name = "FilterOptionCheckBox13";
            FilterOptionCheckBox13.Size = new System.Drawing.Size(77, 17);
            FilterOptionCheckBox13.TabIndex = 19;
            FilterOptionCheckBox13.Text = "Continous";
            FilterOptionCheckBox13.UseVisualStyleBackColor = true;
            // FilterOptionCheckBox14
            FilterOptionCheckBox14.AutoSize = true;
            FilterOptionCheckBox14.ForeColor = System.Drawing.Color.Black;
            FilterOptionCheckBox14.Location = new System.Drawing.Point(13, 65);
            FilterOptionCheckBox14.Name = "FilterOptionCheckBox14";
            FilterOptionCheckBox14.Size = new System.Drawing.Size(63, 17);
            FilterOptionCheckBox14.TabIndex = 18;
            FilterOptionCheckBox14.Text = "Recycle";
            FilterOptionCheckBox14.UseVisualStyleBackColor = true;
            // priceRangeGroup
            priceRangeGroup.Controls.Add(actionsGroup);
            priceRangeGroup.Controls.Add(volumeGroup);
            priceRangeGroup.Location = new System.Drawing.Point(3, 6);
            priceRangeGroup.Name = "priceRangeGroup";
            priceRangeGroup.Size = new System.Drawing.Size(794, 101);
            priceRangeGroup.TabIndex = 2;
            priceRangeGroup.TabStop = false;
            priceRangeGroup.Text = "Order Parameters";
            // actionsGroup
            actionsGroup.Controls.Add(logOnAlertCheck);
            actionsGroup.Controls.Add(TurnoverBox);
            actionsGroup.Controls.Add(defenceButton);
            actionsGroup.Controls.Add(TurnoverFilterCheck);
            actionsGroup.Controls.Add(emailOnAlertCheck);
            actionsGroup.Controls.Add(browseButton);
            actionsGroup.Controls.Add(exportButton);
            actionsGroup.Controls.Add(cancelButton);
            actionsGroup.Controls.Add(ScanButton);
            actionsGroup.Controls.Add(startButton);
            actionsGroup.Controls.Add(rangeLabel);
            actionsGroup.Controls.Add(RangeHighBox);
            actionsGroup.Controls.Add(RangeLowBox);
            actionsGroup.Controls.Add(rangeCheck);
            actionsGroup.Location = new System.Drawing.Point(260, 15);
            actionsGroup.Name = "actionsGroup";
            actionsGroup.Size = new System.Drawing.Size(528, 76);
            actionsGroup.TabIndex = 4;
            actionsGroup.TabStop = false;
            actionsGroup.Text = "Trailer";
            // logOnAlertCheck
            logOnAlertCheck.AutoSize = true;
            logOnAlertCheck.Location = new System.Drawing.Point(399, 52);
            logOnAlertCheck.Name = "logOnAlertCheck";
            logOnAlertCheck.Size = new System.Drawing.Size(110, 17);
            logOnAlertCheck.TabIndex = 41;
            logOnAlertCheck.Text = "Trail to last price";
            logOnAlertCheck.UseVisualStyleBackColor = true;
            logOnAlertCheck.Visible = false;
            // TurnoverBox
            TurnoverBox.Location = new System.Drawing.Point(386, 20);
            TurnoverBox.Name = "TurnoverBox";
            TurnoverBox.Size = new System.Drawing.Size(48, 20);
            TurnoverBox.TabIndex = 39;
            TurnoverBox.Text = "0";
            TurnoverBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            TurnoverBox.Leave += new System.EventHandler(this.txtGenericGroup_Leave);
            // defenceButton
            defenceButton.Location = new System.Drawing.Point(286, 49);
            defenceButton.Name = "defenceButton";
            defenceButton.Size = new System.Drawing.Size(104, 25);
            defenceButton.TabIndex = 41;
            defenceButton.Text = "Benefit Defence";
            defenceButton.UseVisualStyleBackColor = true;
            defenceButton.Click += new System.EventHandler(this.ExportGridRows);
            // TurnoverFilterCheck
            TurnoverFilterCheck.AutoSize = true;
            TurnoverFilterCheck.Location = new System.Drawing.Point(220, 21);
            TurnoverFilterCheck.Name = "TurnoverFilterCheck";
            TurnoverFilterCheck.Size = new System.Drawing.Size(147, 17);
            TurnoverFilterCheck.TabIndex = 38;
            TurnoverFilterCheck.Text = "Benefit Trailing Defence";
            TurnoverFilterCheck.UseVisualStyleBackColor = true;
            TurnoverFilterCheck.CheckedChanged += new System.EventHandler(this.UpdateSecondaryEnabled);
            // emailOnAlertCheck
            emailOnAlertCheck.AutoSize = true;
            emailOnAlertCheck.Location = new System.Drawing.Point(444, 21);
            emailOnAlertCheck.Name = "emailOnAlertCheck";
            emailOnAlertCheck.Size = new System.Drawing.Size(70, 17);
            emailOnAlertCheck.TabIndex = 40;
            emailOnAlertCheck.Text = "Hi - Price";
            emailOnAlertCheck.UseVisualStyleBackColor = true;
            emailOnAlertCheck.CheckedChanged += new System.EventHandler(this.OnSelectAllChanged);
            // browseButton
            browseButton.Location = new System.Drawing.Point(234, 49);
            browseButton.Name = "browseButton";
            browseButton.Size = new System.Drawing.Size(49, 25);
            browseButton.TabIndex = 37;
            browseButton.Text = "HF";
            browseButton.UseVisualStyleBackColor = true;
            browseButton.Click += new System.EventHandler(this.btnConfig_Click);
            // exportButton
            exportButton.Location = new System.Drawing.Point(176, 49);
            exportButton.Name = "exportButton";
            exportButton.Size = new System.Drawing.Size(49, 25);
            exportButton.TabIndex = 36;
            exportButton.Text = "3/4";
            exportButton.UseVisualStyleBackColor = true;
            exportButton.Click += new System.EventHandler(this.OpenSettingsClick);
            // cancelButton
            cancelButton.Location = new System.Drawing.Point(121, 49);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new System.Drawing.Size(49, 25);
            cancelButton.TabIndex = 35;
            cancelButton.Text = "1/2";
            cancelButton.UseVisualStyleBackColor = true;
            cancelButton.Click += new System.EventHandler(this.ClearAlertsGrid);
            // ScanButton
            ScanButton.Location = new System.Drawing.Point(61, 49);
            ScanButton.Name = "ScanButton";
            ScanButton.Size = new System.Drawing.Size(56, 25);
            ScanButton.TabIndex = 34;
            ScanButton.Text = "1/4th";
            ScanButton.UseVisualStyleBackColor = true;
            ScanButton.Click += new System.EventHandler(this.OnStopClicked);
            // startButton
            startButton.Location = new System.Drawing.Point(6, 49);
            startButton.Name = "startButton";
            startButton.Size = new System.Drawing.Size(51, 25);
            startButton.TabIndex = 33;
            startButton.Text = "O / O";
            startButton.UseVisualStyleBackColor = true;
            startButton.Click += new System.EventHandler(this.ValidateAndStart);
            // rangeLabel
            rangeLabel.AutoSize = true;
            rangeLabel.Location = new System.Drawing.Point(129, 23);
            rangeLabel.Name = "rangeLabel";
            rangeLabel.Size = new System.Drawing.Size(20, 13);
            rangeLabel.TabIndex = 32;
            rangeLabel.Text = "To";
            // RangeHighBox
            RangeHighBox.Location = new System.Drawing.Point(152, 19);
            RangeHighBox.Name = "RangeHighBox";
            RangeHighBox.Size = new System.Drawing.Size(60, 20);
            RangeHighBox.TabIndex = 4;
            RangeHighBox.Text = "0.001";
            RangeHighBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            RangeHighBox.Leave += new System.EventHandler(this.ValidateSecondThresholdInput);
            // RangeLowBox
            RangeLowBox.Location = new System.Drawing.Point(67, 19);
            RangeLowBox.Name = "RangeLowBox";
            RangeLowBox.Size = new System.Drawing.Size(60, 20);
            RangeLowBox.TabIndex = 3;
            RangeLowBox.Text = "0";
            RangeLowBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            RangeLowBox.Leave += new System.EventHandler(this.ValidateFirstThresholdInput);
            // rangeCheck
            rangeCheck.AutoSize = true;
            rangeCheck.Location = new System.Drawing.Point(5, 21);
            rangeCheck.Name = "rangeCheck";
            rangeCheck.Size = new System.Drawing.Size(59, 17);
            rangeCheck.TabIndex = 2;
            rangeCheck.Text = "Until @";
            rangeCheck.UseVisualStyleBackColor = true;
            rangeCheck.CheckedChanged += new System.EventHandler(this.ToggleControlsEnabled);
            // volumeGroup
            volumeGroup.Controls.Add(resetCheck);
            volumeGroup.Controls.Add(notesBox);
            volumeGroup.Controls.Add(ScripFilterCheck);
            volumeGroup.Controls.Add(symbolBox);
            volumeGroup.Location = new System.Drawing.Point(8, 14);
            volumeGroup.Name = "volumeGroup";
            volumeGroup.Size = new System.Drawing.Size(246, 75);
            volumeGroup.TabIndex = 3;
            volumeGroup.TabStop = false;
            // resetCheck
            resetCheck.AutoSize = true;
            resetCheck.Location = new System.Drawing.Point(6, 38);
            resetCheck.Name = "resetCheck";
            resetCheck.Size = new System.Drawing.Size(82, 30);
            resetCheck.TabIndex = 42;
            resetCheck.Text = "Agency \r\nReference";
            resetCheck.UseVisualStyleBackColor = true;
            resetCheck.CheckedChanged += new System.EventHandler(this.OnLoadFileChanged);
            // notesBox
            notesBox.Enabled = false;
            notesBox.Location = new System.Drawing.Point(93, 44);
            notesBox.Name = "notesBox";
            notesBox.ReadOnly = true;
            notesBox.Size = new System.Drawing.Size(143, 20);
            notesBox.TabIndex = 43;
            notesBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // ScripFilterCheck
            ScripFilterCheck.AutoSize = true;
            ScripFilterCheck.Location = new System.Drawing.Point(6, 15);
            ScripFilterCheck.Name = "ScripFilterCheck";
            ScripFilterCheck.Size = new System.Drawing.Size(74, 17);
            ScripFilterCheck.TabIndex = 5;
            ScripFilterCheck.Text = "Add Info :";
            ScripFilterCheck.UseVisualStyleBackColor = true;
            ScripFilterCheck.CheckedChanged += new System.EventHandler(this.OnGroupSelectChanged);
            // symbolBox
            symbolBox.Enabled = false;
            symbolBox.Location = new System.Drawing.Point(93, 14);
            symbolBox.Name = "symbolBox";
            symbolBox.ReadOnly = true;
            symbolBox.Size = new System.Drawing.Size(143, 20);
            symbolBox.TabIndex = 10;
            symbolBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // settingsPanel
            settingsPanel.Controls.Add(resetButton);
            settingsPanel.Controls.Add(optionsGroup);
            settingsPanel.Controls.Add(priceRangeGroup);
            settingsPanel.Controls.Add(alertSettingsGroup);
            settingsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            settingsPanel.Location = new System.Drawing.Point(0, 0);
            settingsPanel.Name = "settingsPanel";
            settingsPanel.Size = new System.Drawing.Size(886, 224);
            settingsPanel.TabIndex = 40;
            settingsPanel.Click += new System.EventHandler(this.FocusFilterPanel);
            // resetButton
            resetButton.Location = new System.Drawing.Point(799, 73);
            resetButton.Name = "resetButton";
            resetButton.Size = new System.Drawing.Size(77, 21);
            resetButton.TabIndex = 34;
            resetButton.Text = "Export";
            resetButton.UseVisualStyleBackColor = true;
            resetButton.Click += new System.EventHandler(this.SaveSettingsClick);
            // optionsGroup
            optionsGroup.Controls.Add(FilterOptionCheckBox8);
            optionsGroup.Controls.Add(FilterOptionCheckBox7);
            optionsGroup.Controls.Add(everyHighCheck);
            optionsGroup.Controls.Add(FilterOptionCheckBox24);
            optionsGroup.Controls.Add(FilterOptionCheckBox14);
            optionsGroup.Controls.Add(FilterOptionCheckBox22);
            optionsGroup.Controls.Add(FilterOptionCheckBox13);
            optionsGroup.Controls.Add(FilterOptionCheckBox9);
            optionsGroup.Controls.Add(FilterOptionCheckBox10);
            optionsGroup.Controls.Add(FilledGapDownCheck);
            optionsGroup.Controls.Add(FilledGapUpCheck);
            optionsGroup.Controls.Add(AbovePivotCheck);
            optionsGroup.Controls.Add(recomputeCheck);
            optionsGroup.Enabled = false;
            optionsGroup.Location = new System.Drawing.Point(423, 107);
            optionsGroup.Name = "optionsGroup";
            optionsGroup.Size = new System.Drawing.Size(460, 114);
            optionsGroup.TabIndex = 3;
            optionsGroup.TabStop = false;
            optionsGroup.Text = "Order Book Computation";
            // filterPanel
            filterPanel.Controls.Add(expandButton);
            filterPanel.Dock = System.Windows.Forms.DockStyle.Top;
            filterPanel.Location = new System.Drawing.Point(0, 224);
            filterPanel.Margin = new System.Windows.Forms.Padding(0);
            filterPanel.Name = "filterPanel";
            filterPanel.Size = new System.Drawing.Size(886, 21);
            filterPanel.TabIndex = 45;
            // expandButton
            expandButton.BackColor = System.Drawing.Color.White;
            expandButton.Dock = System.Windows.Forms.DockStyle.Top;
            expandButton.Image = global::HelperUtility.Properties.Resources.Exp_Up;
            expandButton.Location = new System.Drawing.Point(0, 0);
            expandButton.Margin = new System.Windows.Forms.Padding(0);
            expandButton.Name = "expandButton";
            expandButton.Size = new System.Drawing.Size(886, 18);
            expandButton.TabIndex = 50;
            expandButton.UseVisualStyleBackColor = false;
            expandButton.Click += new System.EventHandler(this.ToggleExpandPanel);
            // timeColumn
            timeColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            timeCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            timeColumn.DefaultCellStyle = timeCellStyle;
            timeColumn.FillWeight = 30.99102F;
            timeColumn.HeaderText = "Order ID";
            timeColumn.Name = "timeColumn";
            timeColumn.ReadOnly = true;
            // quantityColumn
            quantityColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            quantityCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            quantityColumn.DefaultCellStyle = quantityCellStyle;
            quantityColumn.FillWeight = 71.89197F;
            quantityColumn.HeaderText = "Req Qty";
            quantityColumn.Name = "quantityColumn";
            quantityColumn.ReadOnly = true;
            // priceColumn
            priceColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            priceCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            priceColumn.DefaultCellStyle = priceCellStyle;
            priceColumn.FillWeight = 52.20024F;
            priceColumn.HeaderText = "Action";
            priceColumn.Name = "priceColumn";
            priceColumn.ReadOnly = true;
            // volumeColumn
            volumeColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            volumeCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            volumeColumn.DefaultCellStyle = volumeCellStyle;
            volumeColumn.FillWeight = 86.46088F;
            volumeColumn.HeaderText = "Symbol";
            volumeColumn.Name = "volumeColumn";
            volumeColumn.ReadOnly = true;
            // statusColumn
            statusColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            statusCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            statusCellStyle.Format = "0.00##";
            statusCellStyle.NullValue = null;
            statusColumn.DefaultCellStyle = statusCellStyle;
            statusColumn.FillWeight = 53.88733F;
            statusColumn.HeaderText = "Req Price";
            statusColumn.Name = "statusColumn";
            statusColumn.ReadOnly = true;
            // messageColumn
            messageColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            messageCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            messageColumn.DefaultCellStyle = messageCellStyle;
            messageColumn.FillWeight = 304.5685F;
            messageColumn.HeaderText = "Order Status";
            messageColumn.Name = "messageColumn";
            messageColumn.ReadOnly = true;
            // actionColumn
            actionColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            actionCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            actionColumn.DefaultCellStyle = actionCellStyle;
            actionColumn.FillWeight = 355.33F;
            actionColumn.HeaderText = "Order Status";
            actionColumn.Name = "actionColumn";
            actionColumn.ReadOnly = true;
            // dateColumn
            dateColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dateCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dateColumn.DefaultCellStyle = dateCellStyle;
            dateColumn.FillWeight = 207.8819F;
            dateColumn.HeaderText = "Order Status";
            dateColumn.Name = "dateColumn";
            // columnGrid
            columnGrid.AllowUserToAddRows = false;
            columnGrid.AllowUserToOrderColumns = true;
            headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            headerCellStyle.BackColor = System.Drawing.SystemColors.Control;
            headerCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            headerCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            columnGrid.ColumnHeadersDefaultCellStyle = headerCellStyle;
            columnGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            gridCellStyle.BackColor = System.Drawing.SystemColors.Window;
            gridCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            gridCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            gridCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            gridCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            gridCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            columnGrid.DefaultCellStyle = gridCellStyle;
            columnGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            columnGrid.Location = new System.Drawing.Point(0, 245);
            columnGrid.Name = "columnGrid";
            columnGrid.RowHeadersVisible = false;
            columnGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            columnGrid.Size = new System.Drawing.Size(886, 224);
            columnGrid.TabIndex = 58;
            columnGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnSymbolCellClick);
            columnGrid.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.OnGridSortCompare);
            // buttonPanel
            buttonPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            buttonPanel.Controls.Add(selectAllCheckBox);
            buttonPanel.Controls.Add(entryGrid);
            buttonPanel.Controls.Add(gridPanel);
            buttonPanel.Location = new System.Drawing.Point(455, 284);
            buttonPanel.Name = "buttonPanel";
            buttonPanel.Size = new System.Drawing.Size(419, 182);
            buttonPanel.TabIndex = 42;
            buttonPanel.Visible = false;
            buttonPanel.VisibleChanged += new System.EventHandler(this.ApplyFilter);
            buttonPanel.Leave += new System.EventHandler(this.HideFilterPopup);
            // selectAllCheckBox
            selectAllCheckBox.BackColor = System.Drawing.Color.Transparent;
            selectAllCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            selectAllCheckBox.ForeColor = System.Drawing.Color.Transparent;
            selectAllCheckBox.Location = new System.Drawing.Point(9, 5);
            selectAllCheckBox.Name = "selectAllCheckBox";
            selectAllCheckBox.Size = new System.Drawing.Size(15, 14);
            selectAllCheckBox.TabIndex = 3;
            selectAllCheckBox.UseVisualStyleBackColor = false;
            selectAllCheckBox.CheckedChanged += new System.EventHandler(this.SelectAllVisibleEntries);
            // entryGrid
            entryGrid.AllowUserToAddRows = false;
            entryGrid.AllowUserToDeleteRows = false;
            entryGrid.AllowUserToResizeColumns = false;
            entryGrid.AllowUserToResizeRows = false;
            entryGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            entryGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            entryGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            selectColumn,
            nameColumn,
            countColumn,
            deleteColumn,
            valueColumn});
            entryGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            entryGrid.Location = new System.Drawing.Point(0, 0);
            entryGrid.Name = "entryGrid";
            entryGrid.RowHeadersVisible = false;
            entryGrid.ShowRowErrors = false;
            entryGrid.Size = new System.Drawing.Size(417, 150);
            entryGrid.TabIndex = 0;
            entryGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnColorCellClick);
            // selectColumn
            selectColumn.FillWeight = 30.01545F;
            selectColumn.HeaderText = "";
            selectColumn.Name = "selectColumn";
            // nameColumn
            nameColumn.FillWeight = 192.8934F;
            nameColumn.HeaderText = "Order Status";
            nameColumn.Name = "nameColumn";
            nameColumn.ReadOnly = true;
            // countColumn
            countColumn.FillWeight = 88.54557F;
            countColumn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            countColumn.HeaderText = "Despatch Count";
            countColumn.Name = "countColumn";
            countColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            countColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // deleteColumn
            deleteColumn.FillWeight = 88.54557F;
            deleteColumn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            deleteColumn.HeaderText = "Sucessfull Count";
            deleteColumn.Name = "deleteColumn";
            deleteColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            deleteColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // valueColumn
            valueColumn.HeaderText = "Qty";
            valueColumn.Name = "valueColumn";
            valueColumn.ReadOnly = true;
            valueColumn.Visible = false;
            // gridPanel
            gridPanel.Controls.Add(refreshButton);
            gridPanel.Controls.Add(clearButton);
            gridPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            gridPanel.Location = new System.Drawing.Point(0, 150);
            gridPanel.Name = "gridPanel";
            gridPanel.Size = new System.Drawing.Size(417, 30);
            gridPanel.TabIndex = 4;
            // refreshButton
            refreshButton.Location = new System.Drawing.Point(124, 3);
            refreshButton.Name = "refreshButton";
            refreshButton.Size = new System.Drawing.Size(75, 23);
            refreshButton.TabIndex = 1;
            refreshButton.Text = "HF";
            refreshButton.UseVisualStyleBackColor = true;
            refreshButton.Click += new System.EventHandler(this.SaveAndHideFilterPopup);
            // clearButton
            clearButton.Location = new System.Drawing.Point(234, 4);
            clearButton.Name = "clearButton";
            clearButton.Size = new System.Drawing.Size(75, 23);
            clearButton.TabIndex = 2;
            clearButton.Text = "Despatch All";
            clearButton.UseVisualStyleBackColor = true;
            clearButton.Click += new System.EventHandler(this.ResetAllSelections);
            // EventsTracker
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(886, 469);
            Controls.Add(buttonPanel);
            Controls.Add(columnGrid);
            Controls.Add(filterPanel);
            Controls.Add(settingsPanel);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            MinimumSize = new System.Drawing.Size(734, 496);
            Name = "EventsTracker";
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = "Interactive Orders";
            FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
            Load += new System.EventHandler(this.ApplyInstanceLimit);
            alertSettingsGroup.ResumeLayout(false);
            alertSettingsGroup.PerformLayout();
            priceRangeGroup.ResumeLayout(false);
            actionsGroup.ResumeLayout(false);
            actionsGroup.PerformLayout();
            volumeGroup.ResumeLayout(false);
            volumeGroup.PerformLayout();
            settingsPanel.ResumeLayout(false);
            optionsGroup.ResumeLayout(false);
            optionsGroup.PerformLayout();
            filterPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(columnGrid)).EndInit();
            buttonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(entryGrid)).EndInit();
            gridPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
