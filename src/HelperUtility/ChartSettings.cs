/*
 * Drives a chart settings dialog whose controls edit a chart form and the static tool array shared
 * across charts. The constructor themes every tab and colour button with the module colours, fills
 * the tool and study lists, then loads saved settings. A tab change snapshots the shared
 * ToolsArray and the active chart's Studies into mirror arrays. Closing copies those mirrors back,
 * discarding edits made since the last snapshot, while Apply saves and re-snapshots so applied
 * edits survive the close. Closing hides the form unless the owner is closing it or it is shown
 * modally.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TestColorPicker;
using System.Linq;
using System.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
namespace HelperUtility
{
    internal partial class ChartSettings : Form
    {
        /// <summary>
        /// Source of the active chart instance; fnTabCtrl1_SelectedIndexChanged re-reads chartForm
        /// from it.
        /// </summary>
        private BroadCastConverterObj broadCastConverter;

        private FrmChartNew chartForm;
        private FontStyle fontStyle;
        private float foregroundFontSize;
        private float lineThickness;
        private string fontFaceName;
        private string fontFamilyName;
        /// <summary>
        /// True only while LoadChartSetting runs from the constructor or a tab change.
        /// </summary>
        private bool isLoadingSettings;
        /// <summary>
        /// Snapshots restored into the live arrays on close; both stay null until the first tab
        /// change, and the close handler checks for that.
        /// </summary>
        internal DrawingTools[] ToolsArrayMirror;
        internal TStudyDefinitionRecord[] StudiesMirror;
        private FormScripSelection  scripSelection;
        private DataTable dataTable;
        // The designer fields are declared once, in ChartSettings.Designer.cs.
        private ColorDialog colorDialog;
        private Label labelLineStyleTitle;
        private Panel panelForeColor;
        private ToolTip toolTip;
        #region "Initialize"
        
        /// <summary>
        /// Font fields are set before MakeFont, and chartForm is assigned before boardcast, which
        /// reads chartForm.Studies.
        /// </summary>
        public ChartSettings(FrmChartNew FN, BroadCastConverterObj bc)
        {
            InitializeComponent();
            foregroundFontSize = 10;
            lineThickness = 10;
            fontFaceName = "STKCODE";
            fontFamilyName = "STKCODE";
            MakeFont();
            broadCastConverter = bc;
            chartForm = FN;
            this.BackColor = Constants.MODULE_BACK_COLOR;
            this.ForeColor = Constants.MODULE_FORE_COLOR;
            tabPageGeneral.BackColor = this.BackColor;
            tabPageGeneral.ForeColor = this.ForeColor;
            tabPageChartStyle.BackColor =  this.BackColor;
            tabPageChartStyle.ForeColor = this.ForeColor;
            tabPageTools.BackColor = this.BackColor;
            tabPageTools.ForeColor = this.ForeColor;
            tabPageDisplay.BackColor = this.BackColor;
            tabPageDisplay.ForeColor = this.ForeColor;
            tabPageIndices.BackColor = this.BackColor;
            tabPageIndices.ForeColor = this.ForeColor;


            buttonIndex1Color.BackColor = this.BackColor;
            buttonIndex1Color.ForeColor = this.ForeColor;
            buttonIndex2Color.BackColor = this.BackColor;
            buttonIndex2Color.ForeColor = this.ForeColor;
            buttonIndex3Color.BackColor = this.BackColor;
            buttonIndex3Color.ForeColor = this.ForeColor;
            buttonIndex4Color.BackColor = this.BackColor;
            buttonIndex4Color.ForeColor = this.ForeColor;
            buttonIndex5Color.BackColor = this.BackColor;
            buttonIndex5Color.ForeColor = this.ForeColor;
            buttonIndex6Color.BackColor = this.BackColor;
            buttonIndex6Color.ForeColor = this.ForeColor;
            buttonLegendColor.BackColor = this.BackColor;
            buttonLegendColor.ForeColor = this.ForeColor;
            buttonAxisColor.BackColor = this.BackColor;
            buttonAxisColor.ForeColor = this.ForeColor;
            buttonGridColor.BackColor = this.BackColor;
            buttonGridColor.ForeColor = this.ForeColor;
            buttonForeColor.BackColor = this.BackColor;
            buttonForeColor.ForeColor = this.ForeColor;
            buttonBackColor.BackColor = this.BackColor;
            buttonBackColor.ForeColor = this.ForeColor;
            buttonFontColor.BackColor = this.BackColor;
            buttonFontColor.ForeColor = this.ForeColor;

            listBoxTools.BackColor =  Constants.MODULE_BACK_COLOR;
            listBoxTools.ForeColor =  Constants.MODULE_FORE_COLOR;
            panelTimingBack.BackColor = Constants.MODULE_BACK_COLOR;
            panelTimingBack.ForeColor = Constants.MODULE_FORE_COLOR;
            tabPagePivots.BackColor = Constants.MODULE_BACK_COLOR;
            tabPagePivots.ForeColor = Constants.MODULE_FORE_COLOR;
            groupBoxPivotPoints.ForeColor= Constants.MODULE_FORE_COLOR;
            groupBoxSupportResistance.ForeColor= Constants.MODULE_FORE_COLOR;
            PopulateFontAndStyleLists();
            initDefaultTool();
            scripSelection = new FormScripSelection(bc);
            boardcast();
            SubscribeIndexScrips();
            InitExchangeTable();
            ResetExchangeDisplay();
            // The flag brackets LoadChartSetting so the load is marked as loading rather than as
            // user input.
            isLoadingSettings = true;
            LoadChartSetting();
            isLoadingSettings = false;
            // With the limited intraday property set, the intraday day count cannot exceed 30.
            if (broadCastConverter.CallLimitedIntraProperty)
            {
                numericIntraDaysCnt.Maximum = 30;
            }
        }

        #endregion

        #region "TabControl & BoardCasr"

        private void fnTabCtrl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.isLoadingSettings = true;
            LoadChartSetting();
            isLoadingSettings = false;
            boardcast();
            // The mirrors are reallocated on each tab change so their lengths match the current
            // arrays.
            ToolsArrayMirror = new DrawingTools[FrmChartNew.ToolsArray.Length];
            StudiesMirror = new TStudyDefinitionRecord[chartForm.Studies.Length];
            // chartForm is switched to the converter's current chart before Studies is copied, so
            // the snapshot follows whichever chart is active at that moment.
            chartForm = broadCastConverter.ChartInstance;
            Array.Copy(FrmChartNew.ToolsArray, ToolsArrayMirror, FrmChartNew.ToolsArray.Length);
            Array.Copy(chartForm.Studies, StudiesMirror, chartForm.Studies.Length);
            settingsTabControl.SelectedIndex = 0;
        }

        /// <summary>
        /// Rebuilds the tool and study lists; every list is cleared first, so repeated calls do not
        /// duplicate entries.
        /// </summary>
        private void boardcast()
        {
            comboBoxTools.Items.Clear();
            // String resource 28228 is the first entry and stays selected at index 0, ahead of any
            // real tool.
            comboBoxTools.Items.Add(StringResources.Strings.Get(28228));



            listBoxTools.Items.Clear();
            // Tool names come from the TnewToolsValues enum; four named values are removed before
            // display, and each IndexOf check skips a name that is absent.
            List<string> toolstype = Enum.GetNames(typeof(TnewToolsValues)).ToList<string>();
            int index = toolstype.IndexOf("TOOLFIBO_REVERSE");
            if (index >= 0)
                toolstype.RemoveAt(index);

            index = toolstype.IndexOf("TOOL_CONVERSION_LINE");
            if (index >= 0)
                toolstype.RemoveAt(index);


            index = toolstype.IndexOf("TOOL_SL_TARGET");
            if (index >= 0)
                toolstype.RemoveAt(index);

            index = toolstype.IndexOf("TOOLHORZ_POINTERS");
            if (index >= 0)
                toolstype.RemoveAt(index);


            for (int i = 0; i < toolstype.Count; i++)
            {
                // Underscores become spaces for display, so a name "A_B" is listed as "A B".
                toolstype[i] = toolstype[i].Replace('_', ' ');
            }

            listBoxTools.Items.AddRange(toolstype.ToArray());
            listBoxTools.SelectedIndex = 0;

            comboBoxTools.SelectedIndex = 0;


            comboBoxStudies.Items.Clear();
            comboBoxStudies.Items.Add(StringResources.Strings.Get(28228));
            comboBoxStudies.SelectedIndex = 0;
            // The scan starts at slot 2, so the first two study slots never appear. A slot is
            // listed when it is assigned or its Reserved5 is nonzero, and also visible; slot 5
            // would show as "5." followed by MakeStudyDesc(5).
            for (int h = 2; h < chartForm.Studies.Length; h++)
            {
                if (chartForm.Studies[h].isAssigned || chartForm.Studies[h].Reserved5 != 0)
                {
                    if (Convert.ToBoolean(chartForm.Studies[h].isVisible))
                    {
                        comboBoxStudies.Items.Add(h.ToString() + "." + chartForm.MakeStudyDesc(h));
                    }
                }
            }
        }

        /// <summary>
        /// Copying the mirrors back reverts tool and study edits made after the last snapshot (tab
        /// change or Apply). The charts are then reloaded and redrawn.
        /// </summary>
        private void ChartSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (ToolsArrayMirror != null)
                Array.Copy(ToolsArrayMirror, FrmChartNew.ToolsArray, ToolsArrayMirror.Length);
            if (StudiesMirror != null)
                Array.Copy(StudiesMirror, chartForm.Studies, StudiesMirror.Length);
            // Selections are cleared before the reload.
            listBoxTools.SelectedIndex = -1;
            comboBoxTools.SelectedIndex = -1;
            comboBoxStudies.SelectedIndex = -1;
            LoadChartSetting();
            RefreshAllCharts();
            // Only an owner-driven close may really dispose the form; every other reason, the
            // close button included, becomes a hide. Shown as a dialog, the form is hidden and
            // kept when it closes, and the close ends the dialog (a hide does not, under Mono).
            if (e.CloseReason == CloseReason.FormOwnerClosing || this.Modal)
            {
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
                this.Hide();
                if (Owner != null)
                    Owner.Focus();
            }
        }

        /// <summary>
        /// The font is rebuilt from the current fields, the day count is stored globally, and the
        /// settings are persisted before any chart reloads.
        /// </summary>
        private void applyBtn_Click(object sender, EventArgs e)
        {
            MakeFont();
            Constants.USER_CHART_DAY_COUNT = Convert.ToInt32(numericIntraDaysCnt.Value);
            Saveini();

            // Re-snapshotting here makes the copy-back on close restore the applied state instead
            // of the older one.
            Array.Copy(FrmChartNew.ToolsArray, ToolsArrayMirror, FrmChartNew.ToolsArray.Length);
            Array.Copy(chartForm.Studies, StudiesMirror, chartForm.Studies.Length);
            if (Owner != null)
                Owner.Focus();
            listBoxTools.SelectedIndex = -1;
            comboBoxTools.SelectedIndex = -1;
            // Every chart reloads its settings, the loading flag is cleared, and the charts are
            // redrawn.
            chartForm.LoadChartSettingforAll();
            chartForm.LoadingStarted = false;
            RefreshAllCharts();
            // Apply ends the dialog once the settings are saved and applied; the result hides it
            // and, unlike a bare Hide, enables the owner windows again under Mono.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Maps the combo index through chartForm.ChartStyle into the static FrmChartNew.ChartType,
        /// which is shared by all charts, and redraws them all at once.
        /// </summary>
        private void cbo_ChrtSty_SelChange(object sender, EventArgs e)
        {

            int index = comboBox_ChrtSty.SelectedIndex;
            FrmChartNew.ChartType = chartForm.ChartStyle(index);
            RefreshAllCharts();
        }
        #endregion
    }
}
