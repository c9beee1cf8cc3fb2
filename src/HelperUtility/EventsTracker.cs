/*
 * Lets the user set up and run price alerts in a dockable panel driven by a shared
 * BroadCastConverterObj. The constructor registers the panel with that converter, both as its
 * current EventsTracker_Instance and in its ET_Inst list. It also hooks ProcessBroadcast to the
 * converter's BMDataOut event, so broadcast data flows into this panel from then on. The start
 * button's handler, ValidateAndStart, parses the optional price range and turnover filters into
 * fields, then unlocks the alert and option groups and the scan button; OnStopClicked swaps the
 * two buttons back. ApplyInstanceLimit compares the converter's registered panel count with its
 * allowed count and either closes the panel or locks its editing controls and loads saved
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
namespace HelperUtility
{
    public partial class EventsTracker : DockContent
    {
        /// <summary>
        /// Shared converter passed to the constructor. The constructor registers this panel on it,
        /// and ApplyInstanceLimit reads ETDBInstances and ET_Inst.Count from it to decide whether
        /// the panel may stay open.
        /// </summary>
        BroadCastConverterObj converter;
        frmGroupSelect fGrpSel;
        ExchDataForIQS[] ED;
        float atLowOfDay;
        double firstLevel, secondLevel, resistance2, s2alert, fifthLevel, s3alert;
        /// <summary>
        /// ValidateAndStart parses straight into minRange and maxRange, but only when the range box
        /// is ticked. Because float.TryParse writes 0 on failure and the || short-circuits, a bad
        /// low value leaves minRange at 0 and maxRange unchanged. exitValue is written only from a
        /// successfully parsed turnover.
        /// </summary>
        float minRange, maxRange, exitValue, stepSize;
        /// <summary>
        /// Starts true to match the panel being shown at load. ToggleExpandPanel reads it before
        /// flipping it, so it always describes the state before the click.
        /// </summary>
        bool isExpanded =true;
        bool isLoaded;
        byte groupType;
        string groupCode, accountName;
        private static Color HighlightColor;
        private static Color AlternateColor;

        private static string[] ColumnNames;
        /// <summary>
        /// Static, so it is shared by every EventsTracker. It is incremented once per constructor
        /// call, not per open window.
        /// </summary>
        private static int instanceCount;

        Subscription s;
        /// <summary>
        /// Selection state kept alongside the grids; entries are plain indexes and names with no
        /// link to the rows themselves.
        /// </summary>
        List<int> selectedIndexes = new List<int>();
        List<string> selectedNames = new List<string>();
        char selectedExchChar;
        /// <summary>
        /// Set to an empty array as the constructor's first step, so code reading its Length sees 0
        /// rather than null before any highlights exist.
        /// </summary>
        RowHighlight[] rowHighlights;
        bool isDirty;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox alertSettingsGroup;
        private System.Windows.Forms.CheckBox FilterOptionCheckBox1;
        private System.Windows.Forms.CheckBox FilterOptionCheckBox2;
        private System.Windows.Forms.CheckBox FilterOptionCheckBox3;
        private System.Windows.Forms.CheckBox AbovePivotCheck;
        private System.Windows.Forms.CheckBox BelowVwapCheck;
        private System.Windows.Forms.CheckBox AboveVwapCheck;
        private System.Windows.Forms.CheckBox FilterOptionCheckBox7;
        private System.Windows.Forms.CheckBox FilterOptionCheckBox8;
        private System.Windows.Forms.CheckBox FilterOptionCheckBox9;
        private System.Windows.Forms.CheckBox FilterOptionCheckBox10;
        private System.Windows.Forms.CheckBox FilledGapDownCheck;
        private System.Windows.Forms.CheckBox FilledGapUpCheck;
        private System.Windows.Forms.CheckBox FilterOptionCheckBox13;
        private System.Windows.Forms.CheckBox FilterOptionCheckBox14;
        public System.Windows.Forms.CheckBox CheckBoxAtLowOfDay;
        public System.Windows.Forms.CheckBox CheckBoxAtHighOfDay;
        private System.Windows.Forms.GroupBox priceRangeGroup;
        private System.Windows.Forms.GroupBox volumeGroup;
        private System.Windows.Forms.CheckBox priceRangeCheck;
        private System.Windows.Forms.GroupBox actionsGroup;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button ScanButton;
        private System.Windows.Forms.Button startButton;
        private System.Windows.Forms.Label rangeLabel;
        private System.Windows.Forms.TextBox RangeHighBox;
        private System.Windows.Forms.TextBox RangeLowBox;
        private System.Windows.Forms.TextBox symbolBox;
        private System.Windows.Forms.DataGridViewTextBoxColumn timeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn symbolColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn priceColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn volumeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn statusColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn messageColumn;
        private System.Windows.Forms.CheckBox BreakSupport1Check;
        private System.Windows.Forms.CheckBox BreakSupport2Check;
        private System.Windows.Forms.CheckBox BreakResist2Check;
        private System.Windows.Forms.CheckBox BreakResist1Check;
        private System.Windows.Forms.CheckBox FilterOptionCheckBox19;
        private System.Windows.Forms.CheckBox FilterOptionCheckBox20;
        private System.Windows.Forms.CheckBox FilterOptionCheckBox21;
        private System.Windows.Forms.CheckBox FilterOptionCheckBox22;
        private System.Windows.Forms.Panel collapsiblePanel;
        private System.Windows.Forms.CheckBox FilterOptionCheckBox23;
        private System.Windows.Forms.CheckBox FilterOptionCheckBox24;
        private System.Windows.Forms.DataGridViewTextBoxColumn actionColumn;
        private System.Windows.Forms.Button browseButton;
        private System.Windows.Forms.Button exportButton;
        private System.Windows.Forms.SaveFileDialog saveDialog;
        private System.Windows.Forms.OpenFileDialog importFileDialog;
        private System.Windows.Forms.CheckBox ScripFilterCheck;
        private System.Windows.Forms.Panel filterPanel;
        private System.Windows.Forms.Button expandButton;
        private System.Windows.Forms.CheckBox TurnoverFilterCheck;
        private System.Windows.Forms.DataGridViewTextBoxColumn dateColumn;
        private System.Windows.Forms.TextBox TurnoverBox;
        private System.Windows.Forms.Button targetButton;
        private System.Windows.Forms.CheckBox BreakSupport3Check;
        private System.Windows.Forms.CheckBox BreakResist3Check;
        private System.Windows.Forms.CheckBox emailOnAlertCheck;
        private System.Windows.Forms.CheckBox logOnAlertCheck;
        private System.Windows.Forms.CheckBox resetCheck;
        private System.Windows.Forms.TextBox notesBox;
        private System.Windows.Forms.DataGridView columnGrid;
        private System.Windows.Forms.GroupBox optionsGroup;
        private System.Windows.Forms.Button resetButton;
        private System.Windows.Forms.Panel buttonPanel;
        private System.Windows.Forms.Button clearButton;
        private System.Windows.Forms.Button refreshButton;
        private System.Windows.Forms.DataGridView entryGrid;
        private System.Windows.Forms.CheckBox selectAllCheckBox;
        private System.Windows.Forms.Panel gridPanel;
        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.DataGridViewCheckBoxColumn selectColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn nameColumn;
        private System.Windows.Forms.DataGridViewButtonColumn editColumn;
        private System.Windows.Forms.DataGridViewButtonColumn deleteColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn valueColumn;

        /// <summary>
        /// DockPanel Suite saves and restores layouts by this string. It joins the runtime type
        /// name, a resource string and the window Text, so two panels with different titles get
        /// different persist strings.
        /// </summary>
        protected override string GetPersistString()
        {
            return this.GetType().ToString() + StringResources.Strings.Get(9092) + this.Text;
        }
        /// <summary>
        /// Order matters here. InitializeComponent must run before ApplyTheme and dttblini because
        /// both touch designer-created controls. The converter reference is stored before the
        /// registration lines use it, and the BMDataOut handler is attached only after s exists.
        /// OnLoad_Latest runs last, once everything else is wired.
        /// </summary>
        public EventsTracker(BroadCastConverterObj BCastObj)     // passing underlying instance so that further instance can be accessed
        {
            rowHighlights = new RowHighlight[0];
            instanceCount += 1;
            InitializeComponent();
            converter = BCastObj;    // passing underlying instance so that further instance can be accessed
            ED = BCastObj.ExchData;
            fGrpSel = new frmGroupSelect(BCastObj);
            // Each new panel overwrites this single slot, so it refers to the most recently
            // constructed panel, while ET_Inst below accumulates every panel that is added.
            converter.EventsTracker_Instance = this;
            ApplyTheme();
            dttblini();
            // Adding here makes this panel count towards ET_Inst.Count, which ApplyInstanceLimit
            // compares against ETDBInstances.
            converter.ET_Inst.Add(this);
            s = new Subscription(BCastObj);               // for the purpose of subscription
            // From here on, each raise of BMDataOut calls ProcessBroadcast on this instance.
            converter.BMDataOut += new BMDataOutDelegate(ProcessBroadcast);
            OnLoad_Latest();
        }

        // keydown event
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            // Escape is the only key acted on and it closes the panel. The method returns false
            // for every key, including Escape, so each key is reported as unprocessed and
            // continues to normal handling.
            switch (keyData)
            {
                case System.Windows.Forms.Keys.Escape:
                    Close();
                    break;
            }
            return false;
        }

        /// <summary>
        /// Worked case: with ETDBInstances = 2 and three panels registered, Count 3 &gt; 2 and the
        /// panel closes. ETDBInstances = 0 closes it regardless of count. Otherwise the panel stays
        /// open but read-only and loads its saved settings.
        /// </summary>
        void ApplyInstanceLimit(object sender, EventArgs e)
        {
            if (converter.ETDBInstances == 0 || converter.ET_Inst.Count > converter.ETDBInstances)
            {
                // featureCode on the subscription object is set to 1 before the close is queued.
                s.featureCode = 1;
                // BeginInvoke queues Close on the UI thread's message loop, so the current event
                // handler finishes before the form starts closing and disposing.
                this.BeginInvoke((MethodInvoker)Close);
            }
            else
            {
                // Disable ALL controls...
                ScanButton.Enabled = false;
                // Only the scan button, turnover box and alert settings group are disabled. The
                // start button, the options group and the price range inputs keep whatever state
                // they already had.
                TurnoverBox.Enabled = false;                
                alertSettingsGroup.Enabled = false;

                // Disable Alerts
                symbolBox.ReadOnly = true;
                // ReadOnly keeps the text visible and selectable but not editable, unlike Enabled
                // = false used on the controls above.
                notesBox.ReadOnly = true;

                columnGrid.DefaultCellStyle.BackColor = System.Drawing.Color.Black;
                columnGrid.DefaultCellStyle.ForeColor = System.Drawing.Color.White;
                // Settings are loaded only on the stay-open branch, after the controls are locked,
                // so the loaded values populate controls the user cannot edit.
                LoadSettings();
            }
        }

        /// <summary>
        /// Called from the constructor after InitializeComponent, so the colours and fonts from
        /// Constants replace those set in the designer. Group boxes and column headers use the
        /// header font; other controls use the normal font.
        /// </summary>
        void ApplyTheme()
        {
            this.BackColor = Constants.MODULE_BACK_COLOR;


         
            this.ScripFilterCheck.ForeColor = Constants.MODULE_FORE_COLOR;
            ScripFilterCheck.Font = Constants.FONT_TYPE;
            resetCheck.ForeColor = Constants.MODULE_FORE_COLOR;
            resetCheck.Font = Constants.FONT_TYPE;

            priceRangeGroup.ForeColor = Constants.MODULE_FORE_COLOR;
            priceRangeGroup.Font = Constants.FONT_TYPE_HEADER;
            
            actionsGroup.ForeColor = Constants.MODULE_FORE_COLOR;
            actionsGroup.Font = Constants.FONT_TYPE;
            
            alertSettingsGroup.ForeColor = Constants.MODULE_FORE_COLOR;
            alertSettingsGroup.Font = Constants.FONT_TYPE_HEADER;
            
            priceRangeCheck.ForeColor = Constants.MODULE_FORE_COLOR;
            priceRangeCheck.Font = Constants.FONT_TYPE;
            rangeLabel.ForeColor = Constants.MODULE_FORE_COLOR;
            rangeLabel.Font = Constants.FONT_TYPE;
            TurnoverFilterCheck.ForeColor = Constants.MODULE_FORE_COLOR;
            TurnoverFilterCheck.Font = Constants.FONT_TYPE;
            emailOnAlertCheck.ForeColor = Constants.MODULE_FORE_COLOR;
            emailOnAlertCheck.Font = Constants.FONT_TYPE;
            logOnAlertCheck.ForeColor = Constants.MODULE_FORE_COLOR;
            logOnAlertCheck.Font = Constants.FONT_TYPE;
            
            startButton.Font = Constants.FONT_TYPE;
            ScanButton.Font = Constants.FONT_TYPE;
            cancelButton.Font = Constants.FONT_TYPE;
            exportButton.Font = Constants.FONT_TYPE;
            targetButton.Font = Constants.FONT_TYPE;
            
            CheckBoxAtHighOfDay.ForeColor = Constants.MODULE_FORE_COLOR;
            CheckBoxAtLowOfDay.ForeColor = Constants.MODULE_FORE_COLOR;
            FilledGapUpCheck.ForeColor = Constants.MODULE_FORE_COLOR;
            FilledGapDownCheck.ForeColor = Constants.MODULE_FORE_COLOR;
            AboveVwapCheck.ForeColor = Constants.MODULE_FORE_COLOR;
            BelowVwapCheck.ForeColor = Constants.MODULE_FORE_COLOR;
            FilterOptionCheckBox10.ForeColor = Constants.MODULE_FORE_COLOR;
            FilterOptionCheckBox9.ForeColor = Constants.MODULE_FORE_COLOR;
            FilterOptionCheckBox8.ForeColor = Constants.MODULE_FORE_COLOR;
            FilterOptionCheckBox7.ForeColor = Constants.MODULE_FORE_COLOR;
            AbovePivotCheck.ForeColor = Constants.MODULE_FORE_COLOR;
            FilterOptionCheckBox3.ForeColor = Constants.MODULE_FORE_COLOR;
            BreakResist1Check.ForeColor = Constants.MODULE_FORE_COLOR;
            BreakSupport1Check.ForeColor = Constants.MODULE_FORE_COLOR;
            BreakResist2Check.ForeColor = Constants.MODULE_FORE_COLOR;
            BreakSupport2Check.ForeColor = Constants.MODULE_FORE_COLOR;
            FilterOptionCheckBox21.ForeColor = Constants.MODULE_FORE_COLOR;
            FilterOptionCheckBox19.ForeColor = Constants.MODULE_FORE_COLOR;
            FilterOptionCheckBox20.ForeColor = Constants.MODULE_FORE_COLOR;
            FilterOptionCheckBox22.ForeColor = Constants.MODULE_FORE_COLOR;
            FilterOptionCheckBox24.ForeColor = Constants.MODULE_FORE_COLOR;
            FilterOptionCheckBox23.ForeColor = Constants.MODULE_FORE_COLOR;
            FilterOptionCheckBox14.ForeColor = Constants.MODULE_FORE_COLOR;
            FilterOptionCheckBox13.ForeColor = Constants.MODULE_FORE_COLOR;
            FilterOptionCheckBox2.ForeColor = Constants.MODULE_FORE_COLOR;
            FilterOptionCheckBox1.ForeColor = Constants.MODULE_FORE_COLOR;
            BreakResist3Check.ForeColor = Constants.MODULE_FORE_COLOR;
            BreakSupport3Check.ForeColor = Constants.MODULE_FORE_COLOR;
            CheckBoxAtHighOfDay.Font = Constants.FONT_TYPE;
            CheckBoxAtLowOfDay.Font = Constants.FONT_TYPE;
            FilledGapUpCheck.Font = Constants.FONT_TYPE;
            FilledGapDownCheck.Font = Constants.FONT_TYPE;
            AboveVwapCheck.Font = Constants.FONT_TYPE;
            BelowVwapCheck.Font = Constants.FONT_TYPE;
            FilterOptionCheckBox10.Font = Constants.FONT_TYPE;
            FilterOptionCheckBox9.Font = Constants.FONT_TYPE;
            FilterOptionCheckBox8.Font = Constants.FONT_TYPE;
            FilterOptionCheckBox7.Font = Constants.FONT_TYPE;
            AbovePivotCheck.Font = Constants.FONT_TYPE;
            FilterOptionCheckBox3.Font = Constants.FONT_TYPE;
            BreakResist1Check.Font = Constants.FONT_TYPE;
            BreakSupport1Check.Font = Constants.FONT_TYPE;
            BreakResist2Check.Font = Constants.FONT_TYPE;
            BreakSupport2Check.Font = Constants.FONT_TYPE;
            FilterOptionCheckBox21.Font = Constants.FONT_TYPE;
            FilterOptionCheckBox19.Font = Constants.FONT_TYPE;
            FilterOptionCheckBox20.Font = Constants.FONT_TYPE;
            FilterOptionCheckBox22.Font = Constants.FONT_TYPE;
            FilterOptionCheckBox24.Font = Constants.FONT_TYPE;
            FilterOptionCheckBox23.Font = Constants.FONT_TYPE;
            FilterOptionCheckBox14.Font = Constants.FONT_TYPE;
            FilterOptionCheckBox13.Font = Constants.FONT_TYPE;
            FilterOptionCheckBox2.Font = Constants.FONT_TYPE;
            FilterOptionCheckBox1.Font = Constants.FONT_TYPE;
            BreakResist3Check.Font = Constants.FONT_TYPE;
            BreakSupport3Check.Font = Constants.FONT_TYPE;
            
            // The options group takes a fixed white fore colour, not the shared module fore colour
            // used everywhere else.
            optionsGroup.ForeColor = Color.White;

            this.columnGrid.AlternatingRowsDefaultCellStyle.BackColor = Constants.MODULE_BACK_COLOR;
            this.columnGrid.RowsDefaultCellStyle.BackColor = Constants.MODULE_BACK_2_COLOR;
            this.columnGrid.RowsDefaultCellStyle.ForeColor = Constants.MODULE_FORE_COLOR;
            this.columnGrid.Font = Constants.FONT_TYPE;
            this.columnGrid.ColumnHeadersDefaultCellStyle.Font = Constants.FONT_TYPE_HEADER;
            this.columnGrid.ColumnHeadersDefaultCellStyle.BackColor = Constants.MODULE_BACK_2_COLOR;
            this.columnGrid.ColumnHeadersDefaultCellStyle.ForeColor = Constants.MODULE_FORE_COLOR;
            this.columnGrid.DefaultCellStyle.SelectionForeColor = Constants.SELECTED_ITEM_COLOR;
            this.columnGrid.DefaultCellStyle.SelectionBackColor = Constants.SELECTED_ITEM_BACKCOLOR;
            this.columnGrid.BackgroundColor = Constants.MODULE_BACK_COLOR;
            // The alerts grid is read-only, has fixed row heights and allows one selection at a
            // time. entryGrid below gets the same sizing and selection rules, but its ReadOnly
            // value is left as the designer set it.
            this.columnGrid.ReadOnly = true;
            columnGrid.AllowUserToResizeRows = false;
            this.columnGrid.MultiSelect = false;

            this.entryGrid.AlternatingRowsDefaultCellStyle.BackColor = Constants.MODULE_BACK_COLOR;
            this.entryGrid.RowsDefaultCellStyle.BackColor = Constants.MODULE_BACK_2_COLOR;
            this.entryGrid.RowsDefaultCellStyle.ForeColor = Constants.MODULE_FORE_COLOR;
            this.entryGrid.ColumnHeadersDefaultCellStyle.BackColor = Constants.MODULE_BACK_2_COLOR;
            this.entryGrid.ColumnHeadersDefaultCellStyle.ForeColor = Constants.MODULE_FORE_COLOR;
            this.entryGrid.DefaultCellStyle.SelectionForeColor = Constants.SELECTED_ITEM_COLOR;
            this.entryGrid.DefaultCellStyle.SelectionBackColor = Constants.SELECTED_ITEM_BACKCOLOR;
            this.entryGrid.BackgroundColor = Constants.MODULE_BACK_COLOR;
            entryGrid.AllowUserToResizeRows = false;
            this.entryGrid.MultiSelect = false;
        }
        #region New layout
        // Event handler to clear the alerts DataGridView.
        void ClearAlertsGrid(object sender, EventArgs e)
        {
            // Clears every row of columnGrid only. entryGrid and the rowHighlights array are left
            // as they are.
            columnGrid.Rows.Clear();
        }

        /// <summary>
        /// Reads the price range only when its check box is ticked. An empty or non-numeric box
        /// shows the warning and leaves scanning stopped.
        /// </summary>
        void ValidateAndStart(object sender, EventArgs e)
        {
            // The range is accepted only when both bounds parse. For example, low "100" and high
            // "abc" fail the parse; low "100" and high "90" fail the order check below.
            if (priceRangeCheck.Checked)
            {
                if (!float.TryParse(RangeLowBox.Text, out minRange) || !float.TryParse(RangeHighBox.Text, out maxRange))
                {
                    MessageBox.Show(StringResources.Strings.Get(52610), StringResources.Strings.Get(52684), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Equal bounds are rejected too, so "50" and "50" show the same warning as a
                // reversed range.
                if (maxRange <= minRange)
                {
                    MessageBox.Show(StringResources.Strings.Get(52610), StringResources.Strings.Get(52684), MessageBoxButtons.OK, MessageBoxIcon.Warning);                    
                    return;
                }
            }
            if (TurnoverFilterCheck.Checked)
            {
                // Parsed into a local first, so exitValue keeps its previous value when the text
                // does not parse, unlike the range fields above.
                float turnover;
                if (!float.TryParse(TurnoverBox.Text, out turnover))
                {
                    MessageBox.Show(StringResources.Strings.Get(52610), StringResources.Strings.Get(52684), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                exitValue = turnover;
            }
            // Reached only when every ticked filter parsed, so a warning always leaves startButton
            // enabled and ScanButton as it was.
            alertSettingsGroup.Enabled = true;
            optionsGroup.Enabled = true;
            startButton.Enabled = false;
            ScanButton.Enabled = true;
        }

        /// <summary>
        /// Swaps the two buttons back. The alert and option groups stay enabled, and the parsed
        /// range and turnover fields keep their values for the next start.
        /// </summary>
        void OnStopClicked(object sender, EventArgs e)
        {
            ScanButton.Enabled = false;
            startButton.Enabled = true;
        }
        /// <summary>
        /// The new image reflects the state after the click: collapsing shows Exp_Down and
        /// expanding shows Exp_Up. The flag flips last, so the test reads the state the panel was
        /// in before the click.
        /// </summary>
        void ToggleExpandPanel(object sender, EventArgs e)
        {
            if (isExpanded)
            {
                expandButton.Image = global::HelperUtility.Properties.Resources.Exp_Down;
        
                collapsiblePanel.Visible = false;
            }
            else
            {
                expandButton.Image = global::HelperUtility.Properties.Resources.Exp_Up;
         
                collapsiblePanel.Visible = true;
            }
            isExpanded = !isExpanded;
            
        }

        #endregion
    }
}
