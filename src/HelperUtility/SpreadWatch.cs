/*
 * Shows a watch grid for one group of scrips. For each member it finds up to three contracts of
 * the same name in ExData[1], one per listed expiry, and subscribes to their quotes; on Apply it
 * fills in prices, price differences and days to expiry. ApplySelection rebuilds BCastDataInfo and
 * the grid row for row, sends a subscribe or unsubscribe for each scrip it touches, and calls
 * SPWatchDefualtBundleToExchGrid to fill each row's contract slots. The current group lives in
 * FType, GCode and GName. Before a new group is applied, whether it comes from the group dialog or
 * a loaded skeleton file, the old group is replayed with subscribe false, and closing the form
 * does the same. btnSelect_Click reads prices only through the indexes ApplySelection stored, so
 * it fills nothing until a group has been applied.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace HelperUtility
{
    #region SpreadWatch Class

    /// <summary>
    /// A dockable window. The static FormCount and the two colors are shared by all instances;
    /// everything else, including the group dialog and the Subscription form, belongs to each
    /// instance.
    /// </summary>
    public class SpreadWatch : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        
        #region Variable Declaration

        #region struct

        /// <summary>
        /// Holds one contract's indexes, its expiries and the three numbers Apply computes. Fields
        /// are laid out in declaration order with no padding. Going by btnSelect_Click, PrevClose
        /// holds another contract's price that is subtracted, not an earlier close, and Change is
        /// LastPrice minus PrevClose.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct QuoteSlot
        {
            /// <summary>
            /// The exchange char; N is the only one SPWatchDefualtBundleToExchGrid acts on.
            /// </summary>
            public char Exchange;
            public int ScripCode;
            public int ContractCode;
            /// <summary>
            /// Index into a ScripData array: for FrontMonth it is the group member position, which
            /// Apply reads from ExData[0]; for FarMonth and MidOption it is a position in
            /// ExData[1].
            /// </summary>
            public int ScripIndex;
            /// <summary>
            /// Position in ExData[1].ScripData recorded by SPWatchDefualtBundleToExchGrid; Apply
            /// reads only MidOption's, which is the third-expiry contract.
            /// </summary>
            public int ListIndex;
            /// <summary>
            /// Raw integer expiry, converted by IntellectExtensions.ToDateTime when Apply writes
            /// dates and day counts.
            /// </summary>
            public int ExpiryDate;
            public int NextExpiryDate;
            public float LastPrice;
            public float PrevClose;
            public float Change;
        }

        /// <summary>
        /// Per-row key of the group member; ApplySelection fills Exchange, ScripCode and
        /// ScripIndex, the index being into the ScripData of the data set named by the group's
        /// ExPos.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct ScripKey
        {
            public char Exchange;
            public char Segment;
            public int ScripCode;
            public int Token;
            public int ScripIndex;
            public int LotSize;
            public float Bid;
            public float Ask;
            public float Ltp;
        }

        /// <summary>
        /// One entry per grid row: BCastDataInfo[i] belongs to grid row i, and btnSelect_Click
        /// depends on that pairing. FrontMonth and MidMonth point at the group member; the other
        /// slots and the ListIndex fields point at contracts by expiry, as
        /// SPWatchDefualtBundleToExchGrid records them.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct WatchRow
        {
            public string ScripName;
            public QuoteSlot FrontMonth;
            public QuoteSlot MidMonth;
            public QuoteSlot FarMonth;
            public QuoteSlot FrontOption;
            public QuoteSlot MidOption;
            public ScripKey Key;
        };

        #endregion

        #region public variables
        /// <summary>
        /// Broadcast source, used for quote subscriptions, instance counts and the exchange data.
        /// </summary>
        BroadCastConverterObj ServerObj;  
        /// <summary>
        /// Built once in the constructor and reused, so every click shows the same dialog; its
        /// result is read from frmGroupSelect's FGrCode, FGrName and FType.
        /// </summary>
        frmGroupSelect   FrmGroupMSFrmSelect;        
        /// <summary>
        /// Foreground for a difference above zero; NegativeColor is used for zero and below.
        /// </summary>
        static Color PositiveColor = ColorTranslator.FromHtml("#00FF00");
        static Color NegativeColor = ColorTranslator.FromHtml("#FF0000");
        /// <summary>
        /// Exchange data sets read by position: ApplySelection walks all of them,
        /// SPWatchDefualtBundleToExchGrid searches index 1, and Apply reads prices from 0 and 1.
        /// </summary>
        ExchDataForIQS[] ExData;
        #endregion

        #region Private variables
        /// <summary>
        /// True while the top selection panel is visible, matching the designer's initial Exp_Up
        /// image.
        /// </summary>
        private bool Expanded = true;

        /// <summary>
        /// Starts empty, so Apply before any group loops zero times.
        /// </summary>
        private WatchRow[] BCastDataInfo = new WatchRow[0];

        /// <summary>
        /// The group type char stored as its byte code by ApplySelection and turned back with
        /// Convert.ToChar whenever the group is replayed.
        /// </summary>
        private byte FType;
        /// <summary>
        /// GName and GCode stay null until a group is applied; the null checks before each replay
        /// use this to skip unsubscribing when no group is set.
        /// </summary>
        private string GName;
        private string GCode;

        /// <summary>
        /// Grid column Names in the grid's column order. Code indexes this array (0 to 17) instead
        /// of naming columns, so each entry must equal a column Name set in InitializeComponent,
        /// and the order must not change.
        /// </summary>
        static string[] GridCommVariables = { "Exch", "Scrip", "Name", "Fut-LTP", "Opt-LTP", "Op-LTP", "Fut-PL",
                        "Opt-PL", "Op-PL", "Expiry1Days", "Expiry2Days", "Expiry3Days",
                        "Expiry1Date", "Expiry2Date", "Expiry3Date", "F-DTE", "O-DTE", "C-DTE" };
        /// <summary>
        /// Shared by all instances; incremented once for each form constructed.
        /// </summary>
        static int FormCount;
        /// <summary>
        /// Shown again when this form closes and ETDBInstances is zero.
        /// </summary>
        private Subscription FormSubscription;  

        /// <summary>
        /// INI section used by both btnSave_Click and LoadSkeleton; renaming it means LoadSkeleton
        /// no longer finds the values in files saved earlier.
        /// </summary>
        private const string SkeletonSection = "SkeletonColSelect";

        #endregion

        #region Controls

        private IContainer components;
        private Label lblExch;
        private ComboBox cmbExch;
        private GroupBox gbPathSelect;
        /// <summary>
        /// Holds chkCol6 to chkCol9; disabled at load and enabled by Apply.
        /// </summary>
        private GroupBox gbPComumn8_16;
        private CheckBox chkCol8;
        private CheckBox chkCol6;
        private GroupBox gbGroupSelect;
        private Label lblOpRate;
        private TextBox txtOpRate;
        private TextBox txtFtRate;
        private CheckBox chkAutoSave;
        /// <summary>
        /// Holds chkCol1 to chkCol5; enabled by Apply together with gbPComumn8_16.
        /// </summary>
        private GroupBox gbColSelection;
        private CheckBox chkCol5;
        private CheckBox chkCol4;
        private CheckBox chkCol3;
        private CheckBox chkCol2;
        private CheckBox chkCol1;
        private CheckBox chkCol9;
        private CheckBox chkCol7;
        private Button btnSelect;
        /// <summary>
        /// Rows are added only by ApplySelection, one for each BCastDataInfo entry.
        /// </summary>
        private DataGridView gvSelectedScripsInfo;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        /// <summary>
        /// Shows the group name and is read-only at runtime; btnSave_Click saves its text as the
        /// group name.
        /// </summary>
        private TextBox txtGrMem;
        private Button btnGroupSelect;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn18;
        private Button btnSave;
        private Button btnSkeletonSelect;
        private SaveFileDialog SaveSkeletonDialog;
        private OpenFileDialog OpenSkeletonDialog;
        private Panel pnlColShow;
        /// <summary>
        /// Clicking it collapses or expands gbPathSelect; see txtColShow_Click.
        /// </summary>
        private Button txtColShow;
        private Label lblDate1;
        private Label lblDate2;
        private Label lblDate3;
        private DataGridViewTextBoxColumn colExch;
        private DataGridViewTextBoxColumn colScrip;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colFutLtp;
        private DataGridViewTextBoxColumn colOptLtp;
        private DataGridViewTextBoxColumn colOpLtp;
        private DataGridViewTextBoxColumn colFutPl;
        private DataGridViewTextBoxColumn colOptPl;
        private DataGridViewTextBoxColumn colOpPl;
        private DataGridViewTextBoxColumn colExpiry1Days;
        private DataGridViewTextBoxColumn colExpiry2Days;
        private DataGridViewTextBoxColumn colExpiry3Days;
        private DataGridViewTextBoxColumn colExpiry1Date;
        private DataGridViewTextBoxColumn colExpiry2Date;
        private DataGridViewTextBoxColumn colExpiry3Date;
        private DataGridViewTextBoxColumn colFDte;
        private DataGridViewTextBoxColumn colODte;
        private DataGridViewTextBoxColumn colCDte;
        private ToolTip toolTipColumns;

        #endregion

        #endregion     

        #region constructor

        /// <summary>
        /// ApplyDisplaySettings must follow InitializeComponent because it styles controls created
        /// there. The group dialog and the Subscription form are both built from the same broadcast
        /// object.
        /// </summary>
        public SpreadWatch(BroadCastConverterObj BCastObj)
        {
            InitializeComponent();
            FormCount ++;
            ApplyDisplaySettings();         
            ServerObj = BCastObj;
            ExData = BCastObj.ExchData;
            FrmGroupMSFrmSelect = new frmGroupSelect(BCastObj);
            FormSubscription = new Subscription(BCastObj);
        }

        #endregion

        #region Persistence

        /// <summary>
        /// Used by the dock panel's layout saving to identify this content: the full type name, a
        /// comma, then the caption, for example HelperUtility.SpreadWatch,Portfolio Watch Module.
        /// </summary>
        protected override string GetPersistString()
        {
            return this.GetType().ToString() + "," + this.Text;
        }

        #endregion

        #region OnLoad

        /// <summary>
        /// If no instance of this view is allowed, the form closes itself. The close is queued with
        /// BeginInvoke, because closing directly from inside Load is not allowed. featureCode is set to 3
        /// first, for the Subscription form that is shown again when this form closes.
        /// </summary>
        private void SpreadWatchForm_Load(object sender, EventArgs e)
        {
            if (ServerObj.SWDBInstances == 0)
            {
                FormSubscription.featureCode = 3;
                this.BeginInvoke(new MethodInvoker(Close));
                return;
            }

            chkAutoSave.Checked = false;            
            // N is the only exchange offered, and the only one SPWatchDefualtBundleToExchGrid
            // handles.
            cmbExch.Items.Add("N");
            cmbExch.SelectedIndex = 0;
            // The column checkbox groups stay disabled until Apply has filled the computed
            // columns.
            gbPComumn8_16.Enabled = false;
            gbColSelection.Enabled = false;
            txtGrMem.ReadOnly = true;
            chkAutoSave.Visible = false;
            txtFtRate.Visible = false;
            txtOpRate.Visible = false;
            lblOpRate.Visible = false;
        }

        #endregion

        #region OnClosed

        /// <summary>
        /// On close, the current group's quotes are sent again with subscribe false, so closing the
        /// form releases them. The Subscription window is shown again only when ETDBInstances is
        /// zero. Run as the form closes, while its grid still has its columns: Mono disposes an
        /// MDI child before its FormClosed.
        /// </summary>
        private void SpreadWatchForm_Closed(object sender, FormClosingEventArgs e)
        {
            if (GCode != null && GName != null)
            {
                // showName false leaves the name box alone. This call still rebuilds the grid with
                // the old group's rows while it unsubscribes them.
                ApplySelection(Convert.ToChar(FType), GCode, GName, false,false);
            }
            if (ServerObj.ETDBInstances == 0)
            {
                // A visible Subscription form is focused and is then still passed to Show below.
                if (FormSubscription.Visible)
                {
                    FormSubscription.Focus();
                }

                // A host without a dock panel shows its windows as MDI children.

                if (this.DockPanel == null) { FormSubscription.MdiParent = this.MdiParent; FormSubscription.Show(); }

                else FormSubscription.Show(this.DockPanel);
            }
        }

        #endregion

        #region Escape Key event

        /// <summary>
        /// Escape closes the form. Every key, Escape included, returns false, and
        /// base.ProcessCmdKey is never called, so no other command key is handled here.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                this.Close();
            }
            return false;
        }
        #endregion

        #region Initialize Display Properties

        /// <summary>
        /// Called from the constructor after InitializeComponent, so every control exists.
        /// Cell-level styles set later in ApplySelection and Apply take precedence over the row
        /// colors set here.
        /// </summary>
        private void ApplyDisplaySettings()
        {
            //======================== Setting Colors ============================
            this.BackColor = Constants.MODULE_BACK_COLOR;           

            gbPathSelect.ForeColor = Constants.MODULE_FORE_COLOR;
            gbPathSelect.Font = Constants.FONT_TYPE_HEADER;

            gbGroupSelect.ForeColor = Constants.MODULE_FORE_COLOR;
            gbGroupSelect.Font = Constants.FONT_TYPE;

            gbColSelection.ForeColor = Constants.MODULE_FORE_COLOR;
            gbColSelection.Font = Constants.FONT_TYPE_HEADER;

            gbPComumn8_16.ForeColor = Constants.MODULE_FORE_COLOR;
            gbPComumn8_16.Font = Constants.FONT_TYPE_HEADER;

            lblDate3.ForeColor = Constants.MODULE_FORE_COLOR;
            lblDate3.Font = Constants.FONT_TYPE;

            lblDate2.ForeColor = Constants.MODULE_FORE_COLOR;
            lblDate2.Font = Constants.FONT_TYPE;

            lblDate1.ForeColor = Constants.MODULE_FORE_COLOR;
            lblDate1.Font = Constants.FONT_TYPE;

            lblOpRate.ForeColor = Constants.MODULE_FORE_COLOR;
            lblOpRate.Font = Constants.FONT_TYPE;

            lblExch.ForeColor = Constants.MODULE_FORE_COLOR;
            lblExch.Font = Constants.FONT_TYPE;

            btnSave.BackColor = Constants.MODULE_BACK_COLOR;
            btnSave.ForeColor = Constants.MODULE_FORE_COLOR;
            btnSkeletonSelect.ForeColor = Constants.MODULE_FORE_COLOR;
            btnSkeletonSelect.BackColor = Constants.MODULE_BACK_COLOR;
            btnSelect.ForeColor = Constants.MODULE_FORE_COLOR;
            btnSelect.BackColor = Constants.MODULE_BACK_COLOR;
            btnGroupSelect.ForeColor = Constants.MODULE_FORE_COLOR;
            btnGroupSelect.BackColor = Constants.MODULE_BACK_COLOR;

            chkCol1.ForeColor = Constants.MODULE_FORE_COLOR;
            chkCol2.ForeColor = Constants.MODULE_FORE_COLOR;
            chkCol3.ForeColor = Constants.MODULE_FORE_COLOR;
            chkCol4.ForeColor = Constants.MODULE_FORE_COLOR;
            chkCol5.ForeColor = Constants.MODULE_FORE_COLOR;
            chkCol6.ForeColor = Constants.MODULE_FORE_COLOR;
            chkCol7.ForeColor = Constants.MODULE_FORE_COLOR;
            chkCol8.ForeColor = Constants.MODULE_FORE_COLOR;
            chkCol9.ForeColor = Constants.MODULE_FORE_COLOR;
            chkAutoSave.ForeColor = Constants.MODULE_FORE_COLOR;

            chkCol1.Font = Constants.FONT_TYPE;
            chkCol2.Font = Constants.FONT_TYPE;
            chkCol3.Font = Constants.FONT_TYPE;
            chkCol4.Font = Constants.FONT_TYPE;
            chkCol5.Font = Constants.FONT_TYPE;
            chkCol6.Font = Constants.FONT_TYPE;
            chkCol7.Font = Constants.FONT_TYPE;
            chkCol8.Font = Constants.FONT_TYPE;
            chkCol9.Font = Constants.FONT_TYPE;
            chkAutoSave.Font = Constants.FONT_TYPE;

            // Alternate rows use the module back color and the others MODULE_BACK_2_COLOR. These
            // defaults show only where a cell has no style of its own, and ApplySelection gives
            // each cell a black background.
            gvSelectedScripsInfo.AlternatingRowsDefaultCellStyle.BackColor = Constants.MODULE_BACK_COLOR;
            gvSelectedScripsInfo.RowsDefaultCellStyle.BackColor = Constants.MODULE_BACK_2_COLOR;
            gvSelectedScripsInfo.RowsDefaultCellStyle.ForeColor = Constants.MODULE_FORE_COLOR;
            gvSelectedScripsInfo.Font = Constants.FONT_TYPE;

            gvSelectedScripsInfo.ColumnHeadersDefaultCellStyle.Font = Constants.FONT_TYPE_HEADER;
            gvSelectedScripsInfo.ColumnHeadersDefaultCellStyle.BackColor = Constants.MODULE_BACK_2_COLOR;
            gvSelectedScripsInfo.ColumnHeadersDefaultCellStyle.ForeColor = Constants.MODULE_FORE_COLOR;

            gvSelectedScripsInfo.DefaultCellStyle.SelectionForeColor = Constants.SELECTED_ITEM_COLOR;
            gvSelectedScripsInfo.DefaultCellStyle.SelectionBackColor = Constants.SELECTED_ITEM_BACKCOLOR;
            gvSelectedScripsInfo.BackgroundColor = Constants.MODULE_BACK_COLOR;
            // Values change only through code.
            gvSelectedScripsInfo.ReadOnly = true;
            gvSelectedScripsInfo.AllowUserToResizeRows = false;

            gvSelectedScripsInfo.MultiSelect = false;
        }

        #endregion

        #region Function KeyTouchEvent

        #region Group Member Select

        /// <summary>
        /// Shows the group dialog modally and then reads its results. An empty code or name leaves
        /// the current group and its subscriptions as they are. Otherwise the old group is replayed
        /// with subscribe false before the new one is applied with subscribe true; the order
        /// matters because ApplySelection overwrites FType, GCode and GName.
        /// </summary>
        private void GroupSelect_Click(object sender, EventArgs e)
        {
            FrmGroupMSFrmSelect.ShowDialog(this);
            if (frmGroupSelect.FGrCode != "" && frmGroupSelect.FGrName != "")
            {
                if (GCode != null && GName != null)
                {
                    ApplySelection(Convert.ToChar(FType), GCode, GName, false,false);
                }
                // showName true writes the new group's name into txtGrMem.
                ApplySelection((char)frmGroupSelect.FType, frmGroupSelect.FGrCode, frmGroupSelect.FGrName,true, true);
            }
        }

        #endregion

        #region Apply Button select

        /// <summary>
        /// Fills the price, difference and expiry columns for each row from current LastTickRate
        /// values, using indexes stored by ApplySelection. Let A be the member's price in
        /// ExData[0], and B, C and D the prices of the first-, second- and third-expiry contracts
        /// in ExData[1]. Columns 3 to 6 get A, B, C and D, and columns 7 to 11 get A-B, A-C, B-C,
        /// B-D and C-D. With A 105, B 102, C 103 and D 101 they read 3, 2, -1, 1 and 2.
        /// </summary>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            gbPComumn8_16.Enabled = true;
            gbColSelection.Enabled = true;
            // Fixed indexes: ExData[0] gives the member price and ExData[1] the contract prices;
            // the GRInd found in ApplySelection is not used here.
            int ExStart = 0; int ExEnd = 1;
            int i;
            for (i = 0; i < BCastDataInfo.Length; i++)
            {
                BCastDataInfo[i].FrontMonth.LastPrice = ExData[ExStart].ScripData[(BCastDataInfo[i].FrontMonth.ScripIndex)].LastTickRate;
                BCastDataInfo[i].MidMonth.LastPrice = BCastDataInfo[i].FrontMonth.LastPrice;


                // B, the first-expiry contract, whose position SPWatchDefualtBundleToExchGrid
                // stored in FarMonth.ScripIndex.
                BCastDataInfo[i].FarMonth.LastPrice = ExData[ExEnd].ScripData[BCastDataInfo[i].FarMonth.ScripIndex].LastTickRate;
                BCastDataInfo[i].FrontMonth.PrevClose = BCastDataInfo[i].FarMonth.LastPrice;

                BCastDataInfo[i].FrontOption.LastPrice = BCastDataInfo[i].FarMonth.LastPrice;


                // C, the second-expiry contract, stored in MidOption.ScripIndex.
                BCastDataInfo[i].MidOption.LastPrice = ExData[ExEnd].ScripData[BCastDataInfo[i].MidOption.ScripIndex].LastTickRate;
                BCastDataInfo[i].MidMonth.PrevClose = BCastDataInfo[i].MidOption.LastPrice;


                BCastDataInfo[i].FarMonth.PrevClose = BCastDataInfo[i].MidOption.LastPrice;
                // D, the third-expiry contract, stored in MidOption.ListIndex.
                BCastDataInfo[i].MidOption.PrevClose = ExData[ExEnd].ScripData[BCastDataInfo[i].MidOption.ListIndex].LastTickRate;
                BCastDataInfo[i].FrontOption.PrevClose = BCastDataInfo[i].MidOption.PrevClose;


                // Each Change is LastPrice minus PrevClose, so FrontMonth gives A-B, MidMonth A-C,
                // FarMonth B-C, FrontOption B-D and MidOption C-D.
                BCastDataInfo[i].FrontMonth.Change = BCastDataInfo[i].FrontMonth.LastPrice - BCastDataInfo[i].FrontMonth.PrevClose;
                BCastDataInfo[i].MidMonth.Change = BCastDataInfo[i].MidMonth.LastPrice - BCastDataInfo[i].MidMonth.PrevClose;
                BCastDataInfo[i].FarMonth.Change = BCastDataInfo[i].FarMonth.LastPrice - BCastDataInfo[i].FarMonth.PrevClose;
                BCastDataInfo[i].FrontOption.Change = BCastDataInfo[i].FrontOption.LastPrice - BCastDataInfo[i].FrontOption.PrevClose;
                BCastDataInfo[i].MidOption.Change = BCastDataInfo[i].MidOption.LastPrice - BCastDataInfo[i].MidOption.PrevClose;


                // Index 3 is Fut-LTP (A); 4 to 6 are Opt-LTP, Op-LTP and Fut-PL (B, C, D); 7 to 11
                // take the five differences in the order above.
                this.gvSelectedScripsInfo[GridCommVariables[3], i].Value = (object)BCastDataInfo[i].FrontMonth.LastPrice;
                this.gvSelectedScripsInfo[GridCommVariables[4], i].Value = (object)BCastDataInfo[i].FrontMonth.PrevClose;
                this.gvSelectedScripsInfo[GridCommVariables[5], i].Value = (object)BCastDataInfo[i].MidMonth.PrevClose;
                this.gvSelectedScripsInfo[GridCommVariables[6], i].Value = (object)BCastDataInfo[i].MidOption.PrevClose;
                this.gvSelectedScripsInfo[GridCommVariables[7], i].Value = (object)BCastDataInfo[i].FrontMonth.Change;
                this.gvSelectedScripsInfo[GridCommVariables[8], i].Value = (object)BCastDataInfo[i].MidMonth.Change;
                this.gvSelectedScripsInfo[GridCommVariables[9], i].Value = (object)BCastDataInfo[i].FarMonth.Change;
                this.gvSelectedScripsInfo[GridCommVariables[10], i].Value = (object)BCastDataInfo[i].FrontOption.Change;
                this.gvSelectedScripsInfo[GridCommVariables[11], i].Value = (object)BCastDataInfo[i].MidOption.Change;

                // Zero counts as negative: only a difference above 0 is drawn in PositiveColor.
                // The color goes on the cell style and replaces the white foreground that
                // ApplySelection set.
                if (BCastDataInfo[i].FrontMonth.Change > 0)
                {
                    this.gvSelectedScripsInfo[GridCommVariables[7], i].Style.ForeColor = PositiveColor;
                }
                else
                {
                    this.gvSelectedScripsInfo[GridCommVariables[7], i].Style.ForeColor = NegativeColor;
                }
                if (BCastDataInfo[i].MidMonth.Change > 0)
                {
                    this.gvSelectedScripsInfo[GridCommVariables[8], i].Style.ForeColor = PositiveColor;
                }
                else
                {
                    this.gvSelectedScripsInfo[GridCommVariables[8], i].Style.ForeColor = NegativeColor;
                }
                if (BCastDataInfo[i].FarMonth.Change > 0)
                {
                    this.gvSelectedScripsInfo[GridCommVariables[9], i].Style.ForeColor = PositiveColor;
                }
                else
                {
                    this.gvSelectedScripsInfo[GridCommVariables[9], i].Style.ForeColor = NegativeColor;
                }
                if (BCastDataInfo[i].FrontOption.Change > 0)
                {
                    this.gvSelectedScripsInfo[GridCommVariables[10], i].Style.ForeColor = PositiveColor;
                }
                else
                {
                    this.gvSelectedScripsInfo[GridCommVariables[10], i].Style.ForeColor = NegativeColor;
                }
                if (BCastDataInfo[i].MidOption.Change > 0)
                {
                    this.gvSelectedScripsInfo[GridCommVariables[11], i].Style.ForeColor = PositiveColor;
                }
                else
                {
                    this.gvSelectedScripsInfo[GridCommVariables[11], i].Style.ForeColor = NegativeColor;
                }
                // Expiry1Date to Expiry3Date get the first, second and third expiries, taken from
                // FarMonth.ExpiryDate, FarMonth.NextExpiryDate and MidOption.NextExpiryDate,
                // formatted as day, month abbreviation and year.
                this.gvSelectedScripsInfo[GridCommVariables[12], i].Value = IntellectExtensions.ToDateTime(BCastDataInfo[i].FarMonth.ExpiryDate).ToString("dd-MMM-yyyy");
                this.gvSelectedScripsInfo[GridCommVariables[13], i].Value = IntellectExtensions.ToDateTime(BCastDataInfo[i].FarMonth.NextExpiryDate).ToString("dd-MMM-yyyy");
                this.gvSelectedScripsInfo[GridCommVariables[14], i].Value = IntellectExtensions.ToDateTime(BCastDataInfo[i].MidOption.NextExpiryDate).ToString("dd-MMM-yyyy");
                // Days to expiry against the current local time, rounded up: an expiry 2.25 days
                // ahead shows 3, and one 1.5 days past shows -1.
                this.gvSelectedScripsInfo[GridCommVariables[15], i].Value = Math.Ceiling(IntellectExtensions.ToDateTime(BCastDataInfo[i].FarMonth.ExpiryDate).Subtract(DateTime.Now).TotalDays);
                this.gvSelectedScripsInfo[GridCommVariables[16], i].Value = Math.Ceiling(IntellectExtensions.ToDateTime(BCastDataInfo[i].FarMonth.NextExpiryDate).Subtract(DateTime.Now).TotalDays);
                this.gvSelectedScripsInfo[GridCommVariables[17], i].Value = Math.Ceiling(IntellectExtensions.ToDateTime(BCastDataInfo[i].MidOption.NextExpiryDate).Subtract(DateTime.Now).TotalDays);
            }
        }
        #endregion

        #region Column Hide/Unhide

        /// <summary>
        /// Expanded flips after the change, so it always describes the state now shown.
        /// </summary>
        private void txtColShow_Click(object sender, EventArgs e)
        {
            if (Expanded == true)
            {
                txtColShow.Image = Properties.Resources.Exp_Down;
                gbPathSelect.Visible = false;
            }
            else
            {
                txtColShow.Image = Properties.Resources.Exp_Up;
                gbPathSelect.Visible = true;
            }
            Expanded = !Expanded;
        }

        #endregion

        #region Select Ranges

        /// <summary>
        /// Rebuilds the grid and BCastDataInfo for the group whose name equals groupName or whose
        /// GroupIndexCode, as a string, equals groupCode. Each scrip touched is subscribed or
        /// unsubscribed according to subscribe. The same rebuild runs when unsubscribing, so the
        /// grid always ends up showing the last group passed in.
        /// </summary>
        private void ApplySelection(char groupType, string groupCode, string groupName, bool showName, bool subscribe)
        {
            int ExEnd = 1;
            int i = 0;
            if (showName)
            {
                txtGrMem.Text = groupName;
            }

            // Stored before searching, so even a group that matches nothing becomes the one
            // replayed later.
            FType = Convert.ToByte(groupType);
            GCode = groupCode; GName = groupName;

            // The grid and BCastDataInfo are both cleared. BCastDataInfo is resized to the new row
            // count as rows are added, so it always matches the grid.
            gvSelectedScripsInfo.Rows.Clear();
            BCastDataInfo = new WatchRow[0];
            int GRInd; int SCInd;
            // Every exchange data set is scanned. Within each set only the first matching group
            // entry is used, but a match in a second set adds its members as well.
            for (int j = 0; j < ExData.Length; j++)
            {
                if (ExData[j].GroupWiseMS != null && ExData[j].GroupWiseMS.Length != 0)
                {
                    for (int l = 0; l < ExData[j].GroupWiseMS.Length; l++)
                    {
                        // Name or code alone is enough, so an entry that shares only the name with
                        // the wanted group is accepted too.
                        if (ExData[j].GroupWiseMS[l].GroupName == GName || Convert.ToString(ExData[j].GroupWiseMS[l].GroupIndexCode) == GCode)
                        {
                            // ExPos names the data set whose ScripData holds this group's members.
                            GRInd = ExData[j].GroupWiseMS[l].ExPos;
                            // A matched group without member positions stops the whole rebuild
                            // with a message; rows added from earlier data sets stay in the grid.
                            if (ExData[j].GroupWiseMS[l].ScPos == null)
                            {
                                MessageBox.Show("Please select correct group name.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                            for (int k = 0; k < ExData[j].GroupWiseMS[l].ScPos.Length; k++)
                            {
                                SCInd = ExData[j].GroupWiseMS[l].ScPos[k];
                                // Negative positions are skipped, so the row count equals the
                                // number of non-negative ScPos entries.
                                if (SCInd >= 0)
                                {
                                    i = i + 1;
                                    // Grows by one for each member, so BCastDataInfo.Length always
                                    // equals the grid's row count; the new entry starts with every
                                    // field zero or null.
                                    Array.Resize<WatchRow>(ref BCastDataInfo, i);

                                    // Subscribes or unsubscribes the member itself; its contracts
                                    // are handled inside SPWatchDefualtBundleToExchGrid.
                                    ServerObj.SendScripCodeToIQSIfSelective(ExData[GRInd].ScripData[SCInd].Exch, ExData[GRInd].ScripData[SCInd].Code, subscribe);

                                    gvSelectedScripsInfo.Rows.Add();
                                    gvSelectedScripsInfo[GridCommVariables[0], i - 1].Value = ExData[GRInd].ScripData[SCInd].Exch;
                                    gvSelectedScripsInfo[GridCommVariables[1], i - 1].Value = ExData[GRInd].ScripData[SCInd].Code;
                                    // The trimmed name written here is also the text
                                    // SPWatchDefualtBundleToExchGrid compares contract names
                                    // against.
                                    gvSelectedScripsInfo[GridCommVariables[2], i - 1].Value = (object) new string(ExData[GRInd].ScripData[SCInd].Name).Trim();

                                    BCastDataInfo[i - 1].ScripName = new string(ExData[GRInd].ScripData[SCInd].Name).Trim();

                                    BCastDataInfo[i - 1].FrontMonth.Exchange = ExData[GRInd].ScripData[SCInd].Exch;
                                    BCastDataInfo[i - 1].FrontMonth.ScripCode = ExData[GRInd].ScripData[SCInd].Code;
                                    BCastDataInfo[i - 1].FrontMonth.ScripIndex = SCInd;

                                    BCastDataInfo[i - 1].MidMonth.Exchange = ExData[GRInd].ScripData[SCInd].Exch;
                                    BCastDataInfo[i - 1].MidMonth.ScripCode = ExData[GRInd].ScripData[SCInd].Code;
                                    BCastDataInfo[i - 1].MidMonth.ScripIndex = SCInd;

                                    BCastDataInfo[i - 1].Key.Exchange = ExData[GRInd].ScripData[SCInd].Exch;
                                    BCastDataInfo[i - 1].Key.ScripCode = ExData[GRInd].ScripData[SCInd].Code;
                                    BCastDataInfo[i - 1].Key.ScripIndex = SCInd;


                                    // Always passes exchange index 1, the only one that method
                                    // handles; it fills this row's contract slots and subscribes
                                    // them.
                                    SPWatchDefualtBundleToExchGrid(ExData[GRInd].ScripData[SCInd].Exch, ExData[GRInd].ScripData[SCInd].Code, ExEnd, i - 1, BCastDataInfo[i - 1].ScripName, subscribe);
                                    
                                    // Black background and white text on every cell. Cell styles
                                    // take precedence over the grid's row defaults, and Apply
                                    // later replaces the foreground of columns 7 to 11.
                                    for (int color = 0; color < gvSelectedScripsInfo.Columns.Count; color++)
                                    {
                                        gvSelectedScripsInfo.Rows[i - 1].Cells[color].Style.BackColor = Color.Black;
                                        gvSelectedScripsInfo.Rows[i - 1].Cells[color].Style.ForeColor = Color.White;
                                    }
                                }
                            }
                            // Stops scanning this data set's groups after the first match.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds contracts in ExData[1] for one group member and records them in
        /// BCastDataInfo[row]; only exchange N with exchIndex 1 does anything. A contract counts
        /// when its name, cut to NameLength, equals scripName exactly, its OFISType is 1 or 3 and
        /// its CPType is 0. Its expiry then picks the slot by matching ExpiryDates[0], [1] or [2],
        /// and the contract is subscribed or unsubscribed. When two contracts share an expiry, the
        /// later one overwrites the earlier one's indexes, though both are subscribed. An expiry
        /// with no match leaves its fields at zero.
        /// </summary>
        private void     SPWatchDefualtBundleToExchGrid( char exch, int scripCode, int exchIndex, int row, string scripName, bool subscribe)
        {
            int i;
            
            string UserName = string.Empty;
            if (exch == 'N')
            {
                if (exchIndex == 1)
                {
                    if (UserName == string.Empty)
                    {
                        // Only the first ScripCnt entries are searched, not the whole array.
                        for (i = 0; i < ExData[1].ScripCnt; i++)
                        {
                            if (scripName == new string((char[])ExData[1].ScripData[i].Name, 0, ExData[1].ScripData[i].NameLength))
                            {
                                if ((ExData[1].ScripData[i].OFISType == 1) || (ExData[1].ScripData[i].OFISType == 3))
                                {
                                    if (ExData[1].ScripData[i].CPType == 0)
                                    {
                                        // First expiry: FarMonth.ScripIndex and
                                        // FarMonth.ExpiryDate become Apply's B price and
                                        // Expiry1Date; FrontOption.ScripIndex points at the same
                                        // contract.
                                        if (ExData[1].ScripData[i].ExpiryDate == ExData[1].ExpiryDates[0])
                                        {
                                            BCastDataInfo[row].FrontMonth.ContractCode  = ExData[1].ScripData[i].Code;
                                            BCastDataInfo[row].FrontMonth.ListIndex =  i;

                                            BCastDataInfo[row].FrontOption.Exchange = exch;
                                            BCastDataInfo[row].FrontOption.ScripCode = ExData[1].ScripData[i].Code;
                                            BCastDataInfo[row].FrontOption.ScripIndex = i;

                                            BCastDataInfo[row].FarMonth.Exchange = exch;
                                            BCastDataInfo[row].FarMonth.ScripCode = ExData[1].ScripData[i].Code;
                                            BCastDataInfo[row].FarMonth.ScripIndex = i;
                                            BCastDataInfo[row].FarMonth.ExpiryDate = ExData[1].ScripData[i].ExpiryDate;

                                            ServerObj.SendScripCodeToIQSIfSelective(exch, ExData[1].ScripData[i].Code, subscribe);
                                        }
                                        else if (ExData[1].ScripData[i].ExpiryDate == ExData[1].ExpiryDates[1])
                                        {
                                            // Second expiry: MidOption.ScripIndex gives Apply's C
                                            // price. Its date goes to MidOption.ExpiryDate and to
                                            // FarMonth.NextExpiryDate, which is shown as
                                            // Expiry2Date.
                                            BCastDataInfo[row].MidMonth.ContractCode = ExData[1].ScripData[i].Code;
                                            BCastDataInfo[row].MidMonth.ListIndex = i;

                                            BCastDataInfo[row].FarMonth.ContractCode = ExData[1].ScripData[i].Code;
                                            BCastDataInfo[row].FarMonth.ListIndex = i;

                                            BCastDataInfo[row].MidOption.Exchange = exch;
                                            BCastDataInfo[row].MidOption.ScripCode = ExData[1].ScripData[i].Code;
                                            BCastDataInfo[row].MidOption.ScripIndex = i;
                                            BCastDataInfo[row].MidOption.ExpiryDate = ExData[1].ScripData[i].ExpiryDate;
                                            BCastDataInfo[row].FarMonth.NextExpiryDate = ExData[1].ScripData[i].ExpiryDate;

                                            ServerObj.SendScripCodeToIQSIfSelective(exch, ExData[1].ScripData[i].Code, subscribe);
                                        }
                                        else if (ExData[1].ScripData[i].ExpiryDate == ExData[1].ExpiryDates[2])
                                        {
                                            // Third expiry: MidOption.ListIndex gives Apply's D
                                            // price, and MidOption.NextExpiryDate is shown as
                                            // Expiry3Date.
                                            BCastDataInfo[row].FrontOption.ContractCode   =  ExData[1].ScripData[i].Code;
                                            BCastDataInfo[row].FrontOption.ListIndex =  i;

                                            BCastDataInfo[row].MidOption.ContractCode  = ExData[1].ScripData[i].Code;
                                            BCastDataInfo[row].MidOption.ListIndex = i;
                                            BCastDataInfo[row].MidOption.NextExpiryDate = ExData[1].ScripData[i].ExpiryDate;

                                            ServerObj.SendScripCodeToIQSIfSelective(exch, ExData[1].ScripData[i].Code, subscribe);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Check box column click
        /// <summary>
        /// Runs on chkCol1's CheckedChanged and shows or hides Opt-PL, the A-B column. Each column
        /// is compared by reference with the one found by name, so only that column changes;
        /// chkCol2 to chkCol7 follow the same pattern. Because these handlers run on
        /// CheckedChanged, setting Checked in LoadSkeleton toggles columns too, but only when the
        /// value actually changes.
        /// </summary>
        private void PathColSelect_Click(object sender, EventArgs e)
        {
            if (chkCol1.Checked)
            {
                for (int i = 0; i < gvSelectedScripsInfo.ColumnCount; i++)
                {
                    if (gvSelectedScripsInfo.Columns[i] == gvSelectedScripsInfo.Columns[GridCommVariables[7]])
                    {
                        gvSelectedScripsInfo.Columns[i].Visible = true;
                    }
                }
            }
            else if (!chkCol1.Checked)
            {
                for (int i = 0; i < gvSelectedScripsInfo.ColumnCount; i++)
                {
                    if (gvSelectedScripsInfo.Columns[i] == gvSelectedScripsInfo.Columns[GridCommVariables[7]])
                    {
                        gvSelectedScripsInfo.Columns[i].Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// chkCol2 controls Op-PL, the A-C column.
        /// </summary>
        private void chkCol2_Click(object sender, EventArgs e)
        {
            if (chkCol2.Checked)
            {
                for (int i = 0; i < gvSelectedScripsInfo.ColumnCount; i++)
                {
                    if (gvSelectedScripsInfo.Columns[i] == gvSelectedScripsInfo.Columns[GridCommVariables[8]])
                    {
                        gvSelectedScripsInfo.Columns[i].Visible = true;
                    }
                }
            }
            else if (!chkCol2.Checked)
            {
                for (int i = 0; i < gvSelectedScripsInfo.ColumnCount; i++)
                {
                    if (gvSelectedScripsInfo.Columns[i] == gvSelectedScripsInfo.Columns[GridCommVariables[8]])
                    {
                        gvSelectedScripsInfo.Columns[i].Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// chkCol3 controls Expiry1Days, which Apply fills with the B-C difference.
        /// </summary>
        private void chkCol3_Click(object sender, EventArgs e)
        {
            if (chkCol3.Checked)
            {
                for (int i = 0; i < gvSelectedScripsInfo.ColumnCount; i++)
                {
                    if (gvSelectedScripsInfo.Columns[i] == gvSelectedScripsInfo.Columns[GridCommVariables[9]])
                    {
                        gvSelectedScripsInfo.Columns[i].Visible = true;
                    }
                }
            }
            else if (!chkCol3.Checked)
            {
                for (int i = 0; i < gvSelectedScripsInfo.ColumnCount; i++)
                {
                    if (gvSelectedScripsInfo.Columns[i] == gvSelectedScripsInfo.Columns[GridCommVariables[9]])
                    {
                        gvSelectedScripsInfo.Columns[i].Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// chkCol4 controls Expiry2Days, filled with B-D.
        /// </summary>
        private void chkCol4_Click(object sender, EventArgs e)
        {
            if (chkCol4.Checked)
            {
                for (int i = 0; i < gvSelectedScripsInfo.ColumnCount; i++)
                {
                    if (gvSelectedScripsInfo.Columns[i] == gvSelectedScripsInfo.Columns[GridCommVariables[10]])
                    {
                        gvSelectedScripsInfo.Columns[i].Visible = true;
                    }
                }
            }
            else if (!chkCol4.Checked)
            {
                for (int i = 0; i < gvSelectedScripsInfo.ColumnCount; i++)
                {
                    if (gvSelectedScripsInfo.Columns[i] == gvSelectedScripsInfo.Columns[GridCommVariables[10]])
                    {
                        gvSelectedScripsInfo.Columns[i].Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// chkCol5 controls Expiry3Days, filled with C-D.
        /// </summary>
        private void chkCol5_Click(object sender, EventArgs e)
        {
            if (chkCol5.Checked)
            {
                for (int i = 0; i < gvSelectedScripsInfo.ColumnCount; i++)
                {
                    if (gvSelectedScripsInfo.Columns[i] == gvSelectedScripsInfo.Columns[GridCommVariables[11]])
                    {
                        gvSelectedScripsInfo.Columns[i].Visible = true;
                    }
                }
            }
            else if (!chkCol5.Checked)
            {
                for (int i = 0; i < gvSelectedScripsInfo.ColumnCount; i++)
                {
                    if (gvSelectedScripsInfo.Columns[i] == gvSelectedScripsInfo.Columns[GridCommVariables[11]])
                    {
                        gvSelectedScripsInfo.Columns[i].Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// chkCol6 controls the three day-count columns F-DTE, O-DTE and C-DTE together.
        /// </summary>
        private void chkCol6_Click(object sender, EventArgs e)
        {
            if (chkCol6.Checked)
            {
                for (int i = 0; i < gvSelectedScripsInfo.ColumnCount; i++)
                {
                    if (gvSelectedScripsInfo.Columns[i] == gvSelectedScripsInfo.Columns[GridCommVariables[15]] ||
                       gvSelectedScripsInfo.Columns[i] == gvSelectedScripsInfo.Columns[GridCommVariables[16]] ||
                       gvSelectedScripsInfo.Columns[i] == gvSelectedScripsInfo.Columns[GridCommVariables[17]])
                    {
                        gvSelectedScripsInfo.Columns[i].Visible = true;
                    }
                }
            }
            else if (!chkCol6.Checked)
            {
                for (int i = 0; i < gvSelectedScripsInfo.ColumnCount; i++)
                {
                    if (gvSelectedScripsInfo.Columns[i] == gvSelectedScripsInfo.Columns[GridCommVariables[15]] ||
                        gvSelectedScripsInfo.Columns[i] == gvSelectedScripsInfo.Columns[GridCommVariables[16]] ||
                        gvSelectedScripsInfo.Columns[i] == gvSelectedScripsInfo.Columns[GridCommVariables[17]])
                    {
                        gvSelectedScripsInfo.Columns[i].Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// chkCol7 controls the three expiry date columns together.
        /// </summary>
        private void chkCol7_Click(object sender, EventArgs e)
        {
            if (chkCol7.Checked)
            {
                for (int i = 0; i < gvSelectedScripsInfo.ColumnCount; i++)
                {
                    if (gvSelectedScripsInfo.Columns[i] == gvSelectedScripsInfo.Columns[GridCommVariables[12]] ||
                        gvSelectedScripsInfo.Columns[i] == gvSelectedScripsInfo.Columns[GridCommVariables[13]] ||
                        gvSelectedScripsInfo.Columns[i] == gvSelectedScripsInfo.Columns[GridCommVariables[14]])
                    {
                        gvSelectedScripsInfo.Columns[i].Visible = true;
                    }
                }
            }
            else if (!chkCol7.Checked)
            {
                for (int i = 0; i < gvSelectedScripsInfo.ColumnCount; i++)
                {
                    if (gvSelectedScripsInfo.Columns[i] == gvSelectedScripsInfo.Columns[GridCommVariables[12]] ||
                        gvSelectedScripsInfo.Columns[i] == gvSelectedScripsInfo.Columns[GridCommVariables[13]] ||
                        gvSelectedScripsInfo.Columns[i] == gvSelectedScripsInfo.Columns[GridCommVariables[14]])
                    {
                        gvSelectedScripsInfo.Columns[i].Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Runs on chkAutoSave's CheckedChanged: checking enables both rate boxes, while unchecking
        /// resets them to 0 and disables them. Load hides the checkbox, so the user cannot change
        /// it, but LoadSkeleton can by setting Checked.
        /// </summary>
        private void txtPosition_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAutoSave.Checked)
            {
                txtOpRate.Enabled = true;
                txtFtRate.Enabled = true;
            }
            else if (!chkAutoSave.Checked)
            {
                txtFtRate.Text = Convert.ToString(0);
                txtOpRate.Text = Convert.ToString(0);
                txtFtRate.Enabled = false;
                txtOpRate.Enabled = false;
            }
        }
        #endregion

        #region Skeleton Select/Save

        /// <summary>
        /// Writes the current group and all checkbox and rate states to the chosen INI file under
        /// SkeletonSection. Booleans are written as True or False and FType as its decimal byte
        /// value, the forms LoadSkeleton reads back. Each value has its own key, so write order
        /// does not matter to LoadSkeleton.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {

            string SettingDir = HelperUtility.BroadCastConverterObj.SettingPath;
            SaveSkeletonDialog.InitialDirectory = SettingDir;
            SaveSkeletonDialog.Filter = "Files|*.intell;*.ini";
            SaveSkeletonDialog.Title = "Please select path to save skeleton.";

            if (SaveSkeletonDialog.ShowDialog() == DialogResult.OK)
            {
                Ini.IniFile IS = new Ini.IniFile(SaveSkeletonDialog.FileName);

                IS.IniWriteValue(SkeletonSection, "SkeletonGroupSelectType", FType.ToString());
                // The group code goes under SkeletonGroupSelectFilePath, the key LoadSkeleton
                // reads it from.
                IS.IniWriteValue(SkeletonSection, "SkeletonGroupSelectFilePath", GCode);
                // The saved name is the text box's current text, and GName is updated to match it.
                GName = txtGrMem.Text;
                IS.IniWriteValue(SkeletonSection, "SkeletonGroupSelectFileName", GName);
                IS.IniWriteValue(SkeletonSection, "SkeletonChkBoxEx1", chkAutoSave.Checked.ToString());
                IS.IniWriteValue(SkeletonSection, "SkeletonTxtBoxFt", txtFtRate.Text);
                IS.IniWriteValue(SkeletonSection, "SkeletonTxtBoxOp", txtOpRate.Text);
                IS.IniWriteValue(SkeletonSection, "SkeletonMarketCol01", chkCol1.Checked.ToString());
                IS.IniWriteValue(SkeletonSection, "SkeletonMarketCol02", chkCol2.Checked.ToString());
                IS.IniWriteValue(SkeletonSection, "SkeletonMarketCol05", chkCol5.Checked.ToString());
                IS.IniWriteValue(SkeletonSection, "SkeletonMarketCol03", chkCol3.Checked.ToString());
                IS.IniWriteValue(SkeletonSection, "SkeletonMarketCol04", chkCol4.Checked.ToString());
                IS.IniWriteValue(SkeletonSection, "SkeletonMarketCol08", chkCol8.Checked.ToString());
                IS.IniWriteValue(SkeletonSection, "SkeletonMarketCol09", chkCol9.Checked.ToString());
                IS.IniWriteValue(SkeletonSection, "SkeletonMarketCol07", chkCol7.Checked.ToString());
                IS.IniWriteValue(SkeletonSection, "SkeletonMarketCol06", chkCol6.Checked.ToString());

                MessageBox.Show("FO Skeleton Settings Saved Successfully !", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// A new OpenFileDialog replaces the designer's one on each click; the chosen file goes to
        /// LoadSkeleton.
        /// </summary>
        private void btnSkeletonSelect_Click(object sender, EventArgs e)
        {
            OpenSkeletonDialog = new OpenFileDialog();
            OpenSkeletonDialog.InitialDirectory = BroadCastConverterObj.SettingPath;
            OpenSkeletonDialog.Filter = "Files|*.intell;*.ini";
            OpenSkeletonDialog.Title = "Please select skeleton from above paths.";

            if (OpenSkeletonDialog.ShowDialog() == DialogResult.OK)
            {
                LoadSkeleton(OpenSkeletonDialog.FileName);
            }
        }

        /// <summary>
        /// Replays a saved skeleton: unsubscribes the current group, restores the type, code, name,
        /// rate and checkbox values, then applies and subscribes the saved group. A missing file
        /// changes nothing. Convert.ToBoolean throws FormatException for a value other than True or
        /// False in any case, and Convert.ToByte throws for a type that is not a number from 0 to
        /// 255; such an exception leaves the old group already unsubscribed.
        /// </summary>
        private void LoadSkeleton(string fileName)
        {
            Ini.IniFile IS = new Ini.IniFile(fileName);
            if (File.Exists(fileName))
            {
                // Uses the old FType, GCode and GName, so it must run before they are overwritten
                // below.
                if (GCode != null && GName != null)
                {
                    ApplySelection(Convert.ToChar(FType), GCode, GName, false, false);
                }
                FType = Convert.ToByte(IS.IniReadValue(SkeletonSection, "SkeletonGroupSelectType"));
                GCode = IS.IniReadValue(SkeletonSection, "SkeletonGroupSelectFilePath");
                GName = IS.IniReadValue(SkeletonSection, "SkeletonGroupSelectFileName");
                txtGrMem.Text = GName;

                chkAutoSave.Checked = Convert.ToBoolean(IS.IniReadValue(SkeletonSection, "SkeletonChkBoxEx1"));
                txtFtRate.Text = IS.IniReadValue(SkeletonSection, "SkeletonTxtBoxFt");
                txtOpRate.Text = IS.IniReadValue(SkeletonSection, "SkeletonTxtBoxOp");
                // Setting Checked raises CheckedChanged, which shows or hides the matching grid
                // columns.
                chkCol1.Checked = Convert.ToBoolean(IS.IniReadValue(SkeletonSection, "SkeletonMarketCol01"));
                chkCol2.Checked = Convert.ToBoolean(IS.IniReadValue(SkeletonSection, "SkeletonMarketCol02"));
                chkCol5.Checked = Convert.ToBoolean(IS.IniReadValue(SkeletonSection, "SkeletonMarketCol05"));
                chkCol3.Checked = Convert.ToBoolean(IS.IniReadValue(SkeletonSection, "SkeletonMarketCol03"));
                chkCol4.Checked = Convert.ToBoolean(IS.IniReadValue(SkeletonSection, "SkeletonMarketCol04"));
                chkCol8.Checked = Convert.ToBoolean(IS.IniReadValue(SkeletonSection, "SkeletonMarketCol08"));
                chkCol9.Checked = Convert.ToBoolean(IS.IniReadValue(SkeletonSection, "SkeletonMarketCol09"));
                chkCol7.Checked = Convert.ToBoolean(IS.IniReadValue(SkeletonSection, "SkeletonMarketCol07"));
                chkCol6.Checked = Convert.ToBoolean(IS.IniReadValue(SkeletonSection, "SkeletonMarketCol06"));

                // showName false because txtGrMem was already set from the file.
                ApplySelection(Convert.ToChar(FType), GCode, GName, false, true);
            }
        }
        #endregion

        #endregion

        #region Dispose

        /// <summary>
        /// Disposes the designer's component container, which owns the tooltip, before the base
        /// form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates and places all controls, gives each grid column the Name that GridCommVariables
        /// looks up, and wires the Click, CheckedChanged, Load and FormClosing handlers. chkCol8
        /// and chkCol9 start checked and disabled with no handler. Of the computed columns only
        /// Fut-LTP, Opt-LTP, Op-LTP and Fut-PL start visible, which matches the column checkboxes
        /// starting unchecked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle14 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle15 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle16 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle17 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle18 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle19 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle20 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle21 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle22 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle23 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle24 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle25 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle26 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle27 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle28 = new DataGridViewCellStyle();
            this.lblExch = new Label();
            this.cmbExch = new ComboBox();
            this.gbPathSelect = new GroupBox();
            this.lblDate1 = new Label();
            this.lblDate2 = new Label();
            this.lblDate3 = new Label();
            this.gbPComumn8_16 = new GroupBox();
            this.chkCol9 = new CheckBox();
            this.chkCol7 = new CheckBox();
            this.chkCol8 = new CheckBox();
            this.chkCol6 = new CheckBox();
            this.gbGroupSelect = new GroupBox();
            this.btnSave = new Button();
            this.btnSkeletonSelect = new Button();
            this.txtGrMem = new TextBox();
            this.btnGroupSelect = new Button();
            this.btnSelect = new Button();
            this.chkAutoSave = new CheckBox();
            this.lblOpRate = new Label();
            this.txtOpRate = new TextBox();
            this.txtFtRate = new TextBox();
            this.gbColSelection = new GroupBox();
            this.chkCol5 = new CheckBox();
            this.chkCol4 = new CheckBox();
            this.chkCol3 = new CheckBox();
            this.chkCol2 = new CheckBox();
            this.chkCol1 = new CheckBox();
            this.gvSelectedScripsInfo = new DataGridView();
            this.colExch = new DataGridViewTextBoxColumn();
            this.colScrip = new DataGridViewTextBoxColumn();
            this.colName = new DataGridViewTextBoxColumn();
            this.colFutLtp = new DataGridViewTextBoxColumn();
            this.colOptLtp = new DataGridViewTextBoxColumn();
            this.colOpLtp = new DataGridViewTextBoxColumn();
            this.colFutPl = new DataGridViewTextBoxColumn();
            this.colOptPl = new DataGridViewTextBoxColumn();
            this.colOpPl = new DataGridViewTextBoxColumn();
            this.colExpiry1Days = new DataGridViewTextBoxColumn();
            this.colExpiry2Days = new DataGridViewTextBoxColumn();
            this.colExpiry3Days = new DataGridViewTextBoxColumn();
            this.colExpiry1Date = new DataGridViewTextBoxColumn();
            this.colExpiry2Date = new DataGridViewTextBoxColumn();
            this.colExpiry3Date = new DataGridViewTextBoxColumn();
            this.colFDte = new DataGridViewTextBoxColumn();
            this.colODte = new DataGridViewTextBoxColumn();
            this.colCDte = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn12 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn13 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn14 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn15 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn16 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn17 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn18 = new DataGridViewTextBoxColumn();
            this.SaveSkeletonDialog = new SaveFileDialog();
            this.OpenSkeletonDialog = new OpenFileDialog();
            this.pnlColShow = new Panel();
            this.txtColShow = new Button();
            this.toolTipColumns = new ToolTip(this.components);
            this.gbPathSelect.SuspendLayout();
            this.gbPComumn8_16.SuspendLayout();
            this.gbGroupSelect.SuspendLayout();
            this.gbColSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvSelectedScripsInfo)).BeginInit();
            this.pnlColShow.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblExch
            // 
            this.lblExch.AutoSize = true;
            this.lblExch.Location = new Point(209, 17);
            this.lblExch.Name = "lblExch";
            this.lblExch.Size = new Size(46, 13);
            this.lblExch.TabIndex = 2;
            this.lblExch.Text = "Exchange Select";
            // 
            // cmbExch
            // 
            this.cmbExch.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbExch.FormattingEnabled = true;
            this.cmbExch.Location = new Point(264, 14);
            this.cmbExch.Name = "cmbExch";
            this.cmbExch.Size = new Size(109, 21);
            this.cmbExch.TabIndex = 3;
            // 
            // gbPathSelect
            // 
            this.gbPathSelect.Controls.Add(this.lblDate1);
            this.gbPathSelect.Controls.Add(this.lblDate2);
            this.gbPathSelect.Controls.Add(this.lblDate3);
            this.gbPathSelect.Controls.Add(this.gbPComumn8_16);
            this.gbPathSelect.Controls.Add(this.gbGroupSelect);
            this.gbPathSelect.Controls.Add(this.gbColSelection);
            this.gbPathSelect.Dock = DockStyle.Top;
            this.gbPathSelect.Location = new Point(0, 0);
            this.gbPathSelect.Name = "gbPathSelect";
            this.gbPathSelect.Size = new Size(741, 179);
            this.gbPathSelect.TabIndex = 4;
            this.gbPathSelect.TabStop = false;
            this.gbPathSelect.Text = "Portfolio Selection";
            // 
            // lblDate1
            // 
            this.lblDate1.AutoSize = true;
            this.lblDate1.Location = new Point(549, 150);
            this.lblDate1.Name = "lblDate1";
            this.lblDate1.Size = new Size(171, 13);
            this.lblDate1.TabIndex = 12;
            this.lblDate1.Text = "Date 1";
            // 
            // lblDate2
            // 
            this.lblDate2.AutoSize = true;
            this.lblDate2.Location = new Point(549, 123);
            this.lblDate2.Name = "lblDate2";
            this.lblDate2.Size = new Size(138, 13);
            this.lblDate2.TabIndex = 11;
            this.lblDate2.Text = "Date 2";
            // 
            // lblDate3
            // 
            this.lblDate3.AutoSize = true;
            this.lblDate3.Location = new Point(549, 96);
            this.lblDate3.Name = "lblDate3";
            this.lblDate3.Size = new Size(144, 13);
            this.lblDate3.TabIndex = 10;
            this.lblDate3.Text = "Date 3";
            // 
            // gbPComumn8_16
            // 
            this.gbPComumn8_16.Controls.Add(this.chkCol9);
            this.gbPComumn8_16.Controls.Add(this.chkCol7);
            this.gbPComumn8_16.Controls.Add(this.chkCol8);
            this.gbPComumn8_16.Controls.Add(this.chkCol6);
            this.gbPComumn8_16.Location = new Point(310, 100);
            this.gbPComumn8_16.Name = "gbPComumn8_16";
            this.gbPComumn8_16.Size = new Size(233, 67);
            this.gbPComumn8_16.TabIndex = 6;
            this.gbPComumn8_16.TabStop = false;
            this.gbPComumn8_16.Text = "Expiry Select";
            // 
            // chkCol9
            // 
            this.chkCol9.AutoSize = true;
            this.chkCol9.Checked = true;
            this.chkCol9.CheckState = CheckState.Checked;
            this.chkCol9.Enabled = false;
            this.chkCol9.Location = new Point(112, 21);
            this.chkCol9.Name = "chkCol9";
            this.chkCol9.Size = new Size(54, 17);
            this.chkCol9.TabIndex = 15;
            this.chkCol9.Text = "Exp3_Val";
            this.chkCol9.UseVisualStyleBackColor = true;
            // 
            // chkCol7
            // 
            this.chkCol7.AutoSize = true;
            this.chkCol7.Location = new Point(11, 44);
            this.chkCol7.Name = "chkCol7";
            this.chkCol7.Size = new Size(85, 17);
            this.chkCol7.TabIndex = 14;
            this.chkCol7.Text = "Exp1_Ex_T";
            this.chkCol7.UseVisualStyleBackColor = true;
            this.chkCol7.CheckedChanged += new EventHandler(this.chkCol7_Click);
            // 
            // chkCol8
            // 
            this.chkCol8.AutoSize = true;
            this.chkCol8.Checked = true;
            this.chkCol8.CheckState = CheckState.Checked;
            this.chkCol8.Enabled = false;
            this.chkCol8.Location = new Point(11, 21);
            this.chkCol8.Name = "chkCol8";
            this.chkCol8.Size = new Size(60, 17);
            this.chkCol8.TabIndex = 13;
            this.chkCol8.Text = "Exp1_Val";
            this.chkCol8.UseVisualStyleBackColor = true;
            // 
            // chkCol6
            // 
            this.chkCol6.AutoSize = true;
            this.chkCol6.Location = new Point(112, 44);
            this.chkCol6.Name = "chkCol6";
            this.chkCol6.Size = new Size(97, 17);
            this.chkCol6.TabIndex = 12;
            this.chkCol6.Text = "OP_PI";
            this.chkCol6.UseVisualStyleBackColor = true;
            this.chkCol6.CheckedChanged += new EventHandler(this.chkCol6_Click);
            // 
            // gbGroupSelect
            // 
            this.gbGroupSelect.Controls.Add(this.btnSave);
            this.gbGroupSelect.Controls.Add(this.btnSkeletonSelect);
            this.gbGroupSelect.Controls.Add(this.txtGrMem);
            this.gbGroupSelect.Controls.Add(this.btnGroupSelect);
            this.gbGroupSelect.Controls.Add(this.btnSelect);
            this.gbGroupSelect.Controls.Add(this.lblExch);
            this.gbGroupSelect.Controls.Add(this.chkAutoSave);
            this.gbGroupSelect.Controls.Add(this.lblOpRate);
            this.gbGroupSelect.Controls.Add(this.txtOpRate);
            this.gbGroupSelect.Controls.Add(this.txtFtRate);
            this.gbGroupSelect.Controls.Add(this.cmbExch);
            this.gbGroupSelect.Location = new Point(13, 23);
            this.gbGroupSelect.Name = "gbGroupSelect";
            this.gbGroupSelect.Size = new Size(530, 71);
            this.gbGroupSelect.TabIndex = 9;
            this.gbGroupSelect.TabStop = false;
            // 
            // btnSave
            // 
            this.btnSave.Location = new Point(239, 40);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(63, 25);
            this.btnSave.TabIndex = 11;
            this.btnSave.Text = "Export";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnSkeletonSelect
            // 
            this.btnSkeletonSelect.Location = new Point(168, 41);
            this.btnSkeletonSelect.Name = "btnSkeletonSelect";
            this.btnSkeletonSelect.Size = new Size(62, 25);
            this.btnSkeletonSelect.TabIndex = 10;
            this.btnSkeletonSelect.Text = "Import";
            this.btnSkeletonSelect.UseVisualStyleBackColor = true;
            this.btnSkeletonSelect.Click += new EventHandler(this.btnSkeletonSelect_Click);
            // 
            // txtGrMem
            // 
            this.txtGrMem.Location = new Point(92, 14);
            this.txtGrMem.Name = "txtGrMem";
            this.txtGrMem.Size = new Size(109, 20);
            this.txtGrMem.TabIndex = 9;
            this.txtGrMem.TextAlign = HorizontalAlignment.Center;
            // 
            // btnGroupSelect
            // 
            this.btnGroupSelect.Location = new Point(6, 16);
            this.btnGroupSelect.Name = "btnGroupSelect";
            this.btnGroupSelect.Size = new Size(78, 35);
            this.btnGroupSelect.TabIndex = 6;
            this.btnGroupSelect.Text = "Portfolio Member";
            this.btnGroupSelect.UseVisualStyleBackColor = true;
            this.btnGroupSelect.Click += new EventHandler(this.GroupSelect_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.Location = new Point(92, 41);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new Size(68, 25);
            this.btnSelect.TabIndex = 5;
            this.btnSelect.Text = "Apply";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new EventHandler(this.btnSelect_Click);
            // 
            // chkAutoSave
            // 
            this.chkAutoSave.AutoSize = true;
            this.chkAutoSave.Location = new Point(386, 14);
            this.chkAutoSave.Name = "chkAutoSave";
            this.chkAutoSave.Size = new Size(120, 17);
            this.chkAutoSave.TabIndex = 6;
            this.chkAutoSave.Text = "Send Position";
            this.chkAutoSave.UseVisualStyleBackColor = true;
            this.chkAutoSave.Visible = false;
            this.chkAutoSave.CheckedChanged += new EventHandler(this.txtPosition_CheckedChanged);
            // 
            // lblOpRate
            // 
            this.lblOpRate.AutoSize = true;
            this.lblOpRate.Location = new Point(438, 46);
            this.lblOpRate.Name = "lblOpRate";
            this.lblOpRate.Size = new Size(20, 13);
            this.lblOpRate.TabIndex = 5;
            this.lblOpRate.Text = "Rate";
            this.lblOpRate.Visible = false;
            // 
            // txtOpRate
            // 
            this.txtOpRate.Location = new Point(461, 43);
            this.txtOpRate.Name = "txtOpRate";
            this.txtOpRate.Size = new Size(59, 20);
            this.txtOpRate.TabIndex = 8;
            this.txtOpRate.Text = "0";
            this.txtOpRate.TextAlign = HorizontalAlignment.Right;
            this.txtOpRate.Visible = false;
            // 
            // txtFtRate
            // 
            this.txtFtRate.Location = new Point(373, 43);
            this.txtFtRate.Name = "txtFtRate";
            this.txtFtRate.Size = new Size(59, 20);
            this.txtFtRate.TabIndex = 7;
            this.txtFtRate.Text = "0";
            this.txtFtRate.TextAlign = HorizontalAlignment.Right;
            this.txtFtRate.Visible = false;
            // 
            // gbColSelection
            // 
            this.gbColSelection.Controls.Add(this.chkCol5);
            this.gbColSelection.Controls.Add(this.chkCol4);
            this.gbColSelection.Controls.Add(this.chkCol3);
            this.gbColSelection.Controls.Add(this.chkCol2);
            this.gbColSelection.Controls.Add(this.chkCol1);
            this.gbColSelection.Location = new Point(12, 100);
            this.gbColSelection.Name = "gbColSelection";
            this.gbColSelection.Size = new Size(295, 67);
            this.gbColSelection.TabIndex = 5;
            this.gbColSelection.TabStop = false;
            this.gbColSelection.Text = "Colum Index";
            // 
            // chkCol5
            // 
            this.chkCol5.AutoSize = true;
            this.chkCol5.Location = new Point(210, 22);
            this.chkCol5.Name = "chkCol5";
            this.chkCol5.Size = new Size(66, 17);
            this.chkCol5.TabIndex = 11;
            this.chkCol5.Text = "OP_PI";
            this.toolTipColumns.SetToolTip(this.chkCol5, "Click to Hide/Show Columns");
            this.chkCol5.UseVisualStyleBackColor = true;
            this.chkCol5.CheckedChanged += new EventHandler(this.chkCol5_Click);
            // 
            // chkCol4
            // 
            this.chkCol4.AutoSize = true;
            this.chkCol4.Location = new Point(115, 44);
            this.chkCol4.Name = "chkCol4";
            this.chkCol4.Size = new Size(67, 17);
            this.chkCol4.TabIndex = 10;
            this.chkCol4.Text = "FI_PI";
            this.toolTipColumns.SetToolTip(this.chkCol4, "Click to Hide/Show Columns");
            this.chkCol4.UseVisualStyleBackColor = true;
            this.chkCol4.CheckedChanged += new EventHandler(this.chkCol4_Click);
            // 
            // chkCol3
            // 
            this.chkCol3.AutoSize = true;
            this.chkCol3.Location = new Point(115, 20);
            this.chkCol3.Name = "chkCol3";
            this.chkCol3.Size = new Size(74, 17);
            this.chkCol3.TabIndex = 9;
            this.chkCol3.Text = "OP_LTP";
            this.toolTipColumns.SetToolTip(this.chkCol3, "Click to Hide/Show Columns");
            this.chkCol3.UseVisualStyleBackColor = true;
            this.chkCol3.CheckedChanged += new EventHandler(this.chkCol3_Click);
            // 
            // chkCol2
            // 
            this.chkCol2.AutoSize = true;
            this.chkCol2.Location = new Point(6, 44);
            this.chkCol2.Name = "chkCol2";
            this.chkCol2.Size = new Size(73, 17);
            this.chkCol2.TabIndex = 8;
            this.chkCol2.Text = "OP_LTP";
            this.toolTipColumns.SetToolTip(this.chkCol2, "Click to Hide/Show Columns");
            this.chkCol2.UseVisualStyleBackColor = true;
            this.chkCol2.CheckedChanged += new EventHandler(this.chkCol2_Click);
            // 
            // chkCol1
            // 
            this.chkCol1.AutoSize = true;
            this.chkCol1.Location = new Point(6, 20);
            this.chkCol1.Name = "chkCol1";
            this.chkCol1.Size = new Size(74, 17);
            this.chkCol1.TabIndex = 7;
            this.chkCol1.Text = "FI_LTP";
            this.toolTipColumns.SetToolTip(this.chkCol1, "Click to Hide/Show Columns");
            this.chkCol1.UseVisualStyleBackColor = true;
            this.chkCol1.CheckedChanged += new EventHandler(this.PathColSelect_Click);
            // 
            // gvSelectedScripsInfo
            // 
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.gvSelectedScripsInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gvSelectedScripsInfo.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvSelectedScripsInfo.Columns.AddRange(new DataGridViewColumn[] {
            this.colExch,
            this.colScrip,
            this.colName,
            this.colFutLtp,
            this.colOptLtp,
            this.colOpLtp,
            this.colFutPl,
            this.colOptPl,
            this.colOpPl,
            this.colExpiry1Days,
            this.colExpiry2Days,
            this.colExpiry3Days,
            this.colExpiry1Date,
            this.colExpiry2Date,
            this.colExpiry3Date,
            this.colFDte,
            this.colODte,
            this.colCDte});
            this.gvSelectedScripsInfo.Cursor = Cursors.Hand;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.gvSelectedScripsInfo.DefaultCellStyle = dataGridViewCellStyle2;
            this.gvSelectedScripsInfo.Dock = DockStyle.Fill;
            this.gvSelectedScripsInfo.Location = new Point(0, 200);
            this.gvSelectedScripsInfo.Name = "gvSelectedScripsInfo";
            this.gvSelectedScripsInfo.RowHeadersVisible = false;
            this.gvSelectedScripsInfo.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gvSelectedScripsInfo.Size = new Size(741, 286);
            this.gvSelectedScripsInfo.TabIndex = 5;
            // 
            // colExch
            // 
            this.colExch.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colExch.HeaderText = "Exch";
            this.colExch.Name = "Exch";
            this.colExch.Visible = false;
            // 
            // colScrip
            // 
            this.colScrip.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colScrip.HeaderText = "Scrip";
            this.colScrip.Name = "Scrip";
            this.colScrip.Visible = false;
            // 
            // colName
            // 
            this.colName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.colName.DefaultCellStyle = dataGridViewCellStyle3;
            this.colName.HeaderText = "Scrip Name";
            this.colName.Name = "Name";
            // 
            // colFutLtp
            // 
            this.colFutLtp.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Format = "0.00";
            dataGridViewCellStyle4.NullValue = null;
            this.colFutLtp.DefaultCellStyle = dataGridViewCellStyle4;
            this.colFutLtp.HeaderText = "Fut LTP";
            this.colFutLtp.Name = "Fut-LTP";
            // 
            // colOptLtp
            // 
            this.colOptLtp.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "0.00";
            dataGridViewCellStyle5.NullValue = null;
            this.colOptLtp.DefaultCellStyle = dataGridViewCellStyle5;
            this.colOptLtp.HeaderText = "Opt LTP";
            this.colOptLtp.Name = "Opt-LTP";
            // 
            // colOpLtp
            // 
            this.colOpLtp.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "0.00";
            dataGridViewCellStyle6.NullValue = null;
            this.colOpLtp.DefaultCellStyle = dataGridViewCellStyle6;
            this.colOpLtp.HeaderText = "Op LTP";
            this.colOpLtp.Name = "Op-LTP";
            // 
            // colFutPl
            // 
            this.colFutPl.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "0.00";
            dataGridViewCellStyle7.NullValue = null;
            this.colFutPl.DefaultCellStyle = dataGridViewCellStyle7;
            this.colFutPl.HeaderText = "Fut P/L";
            this.colFutPl.Name = "Fut-PL";
            // 
            // colOptPl
            // 
            this.colOptPl.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = "0.00";
            dataGridViewCellStyle8.NullValue = null;
            this.colOptPl.DefaultCellStyle = dataGridViewCellStyle8;
            this.colOptPl.HeaderText = "Opt P/L";
            this.colOptPl.Name = "Opt-PL";
            this.colOptPl.Visible = false;
            // 
            // colOpPl
            // 
            this.colOpPl.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.Format = "0.00";
            dataGridViewCellStyle9.NullValue = null;
            this.colOpPl.DefaultCellStyle = dataGridViewCellStyle9;
            this.colOpPl.HeaderText = "Op P/L";
            this.colOpPl.Name = "Op-PL";
            this.colOpPl.Visible = false;
            // 
            // colExpiry1Days
            // 
            this.colExpiry1Days.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.Format = "0.00";
            dataGridViewCellStyle10.NullValue = null;
            this.colExpiry1Days.DefaultCellStyle = dataGridViewCellStyle10;
            this.colExpiry1Days.HeaderText = "Expiry1 Days";
            this.colExpiry1Days.Name = "Expiry1Days";
            this.colExpiry1Days.Visible = false;
            // 
            // colExpiry2Days
            // 
            this.colExpiry2Days.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.Format = "0.00";
            dataGridViewCellStyle11.NullValue = null;
            this.colExpiry2Days.DefaultCellStyle = dataGridViewCellStyle11;
            this.colExpiry2Days.HeaderText = "Expiry2 Days";
            this.colExpiry2Days.Name = "Expiry2Days";
            this.colExpiry2Days.Visible = false;
            // 
            // colExpiry3Days
            // 
            this.colExpiry3Days.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle12.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.Format = "0.00";
            dataGridViewCellStyle12.NullValue = null;
            this.colExpiry3Days.DefaultCellStyle = dataGridViewCellStyle12;
            this.colExpiry3Days.HeaderText = "Expiry3 Days";
            this.colExpiry3Days.Name = "Expiry3Days";
            this.colExpiry3Days.Visible = false;
            // 
            // colExpiry1Date
            // 
            this.colExpiry1Date.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colExpiry1Date.HeaderText = "Expiry1 Date";
            this.colExpiry1Date.Name = "Expiry1Date";
            this.colExpiry1Date.Visible = false;
            // 
            // colExpiry2Date
            // 
            this.colExpiry2Date.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colExpiry2Date.HeaderText = "Expiry2 Date";
            this.colExpiry2Date.Name = "Expiry2Date";
            this.colExpiry2Date.Visible = false;
            // 
            // colExpiry3Date
            // 
            this.colExpiry3Date.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colExpiry3Date.HeaderText = "Expiry3 Date";
            this.colExpiry3Date.Name = "Expiry3Date";
            this.colExpiry3Date.Visible = false;
            // 
            // colFDte
            // 
            this.colFDte.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle13.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.colFDte.DefaultCellStyle = dataGridViewCellStyle13;
            this.colFDte.HeaderText = "F-DTE";
            this.colFDte.Name = "F-DTE";
            this.colFDte.Visible = false;
            // 
            // colODte
            // 
            this.colODte.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle14.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.colODte.DefaultCellStyle = dataGridViewCellStyle14;
            this.colODte.HeaderText = "O-DTE";
            this.colODte.Name = "O-DTE";
            this.colODte.Visible = false;
            // 
            // colCDte
            // 
            this.colCDte.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle15.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.colCDte.DefaultCellStyle = dataGridViewCellStyle15;
            this.colCDte.HeaderText = "C-DTE";
            this.colCDte.Name = "C-DTE";
            this.colCDte.Visible = false;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.HeaderText = "Scrip Name";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Visible = false;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.HeaderText = "Fut LTP";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Visible = false;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle16.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle16;
            this.dataGridViewTextBoxColumn3.HeaderText = "Scrip";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle17.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle17.Format = "0.00";
            dataGridViewCellStyle17.NullValue = null;
            this.dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle17;
            this.dataGridViewTextBoxColumn4.HeaderText = "Opt LTP";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle18.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle18.Format = "0.00";
            dataGridViewCellStyle18.NullValue = null;
            this.dataGridViewTextBoxColumn5.DefaultCellStyle = dataGridViewCellStyle18;
            this.dataGridViewTextBoxColumn5.HeaderText = "Fut P/L";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle19.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle19.Format = "0.00";
            dataGridViewCellStyle19.NullValue = null;
            this.dataGridViewTextBoxColumn6.DefaultCellStyle = dataGridViewCellStyle19;
            this.dataGridViewTextBoxColumn6.HeaderText = "Spread 1";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle20.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle20.Format = "0.00";
            dataGridViewCellStyle20.NullValue = null;
            this.dataGridViewTextBoxColumn7.DefaultCellStyle = dataGridViewCellStyle20;
            this.dataGridViewTextBoxColumn7.HeaderText = "Spread 2";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle21.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle21.Format = "0.00";
            dataGridViewCellStyle21.NullValue = null;
            this.dataGridViewTextBoxColumn8.DefaultCellStyle = dataGridViewCellStyle21;
            this.dataGridViewTextBoxColumn8.HeaderText = "Spread 3";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle22.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle22.Format = "0.00";
            dataGridViewCellStyle22.NullValue = null;
            this.dataGridViewTextBoxColumn9.DefaultCellStyle = dataGridViewCellStyle22;
            this.dataGridViewTextBoxColumn9.HeaderText = "Spread 2";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle23.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle23.Format = "0.00";
            dataGridViewCellStyle23.NullValue = null;
            this.dataGridViewTextBoxColumn10.DefaultCellStyle = dataGridViewCellStyle23;
            this.dataGridViewTextBoxColumn10.HeaderText = "Spread 3";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle24.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle24.Format = "0.00";
            dataGridViewCellStyle24.NullValue = null;
            this.dataGridViewTextBoxColumn11.DefaultCellStyle = dataGridViewCellStyle24;
            this.dataGridViewTextBoxColumn11.HeaderText = "Spread 4";
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn12
            // 
            this.dataGridViewTextBoxColumn12.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle25.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle25.Format = "0.00";
            dataGridViewCellStyle25.NullValue = null;
            this.dataGridViewTextBoxColumn12.DefaultCellStyle = dataGridViewCellStyle25;
            this.dataGridViewTextBoxColumn12.HeaderText = "Expiry2 Days";
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn13
            // 
            this.dataGridViewTextBoxColumn13.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn13.HeaderText = "Expiry";
            this.dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
            this.dataGridViewTextBoxColumn13.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn14
            // 
            this.dataGridViewTextBoxColumn14.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn14.HeaderText = "Expiry1 Date";
            this.dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
            this.dataGridViewTextBoxColumn14.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn15
            // 
            this.dataGridViewTextBoxColumn15.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn15.HeaderText = "Expiry3 Date";
            this.dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
            this.dataGridViewTextBoxColumn15.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn16
            // 
            this.dataGridViewTextBoxColumn16.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle26.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn16.DefaultCellStyle = dataGridViewCellStyle26;
            this.dataGridViewTextBoxColumn16.HeaderText = "DTE";
            this.dataGridViewTextBoxColumn16.Name = "dataGridViewTextBoxColumn16";
            this.dataGridViewTextBoxColumn16.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn17
            // 
            this.dataGridViewTextBoxColumn17.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle27.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn17.DefaultCellStyle = dataGridViewCellStyle27;
            this.dataGridViewTextBoxColumn17.HeaderText = "F-DTE";
            this.dataGridViewTextBoxColumn17.Name = "dataGridViewTextBoxColumn17";
            this.dataGridViewTextBoxColumn17.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn18
            // 
            this.dataGridViewTextBoxColumn18.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle28.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn18.DefaultCellStyle = dataGridViewCellStyle28;
            this.dataGridViewTextBoxColumn18.HeaderText = "C-DTE";
            this.dataGridViewTextBoxColumn18.Name = "dataGridViewTextBoxColumn18";
            this.dataGridViewTextBoxColumn18.ReadOnly = true;
            // 
            // OpenSkeletonDialog
            // 
            this.OpenSkeletonDialog.FileName = "openFileDialog1";
            // 
            // pnlColShow
            // 
            this.pnlColShow.Controls.Add(this.txtColShow);
            this.pnlColShow.Dock = DockStyle.Top;
            this.pnlColShow.Location = new Point(0, 179);
            this.pnlColShow.Margin = new Padding(0);
            this.pnlColShow.Name = "pnlColShow";
            this.pnlColShow.Size = new Size(741, 21);
            this.pnlColShow.TabIndex = 6;
            // 
            // txtColShow
            // 
            this.txtColShow.BackColor = Color.White;
            this.txtColShow.Dock = DockStyle.Top;
            this.txtColShow.Image = Properties.Resources.Exp_Up;
            this.txtColShow.Location = new Point(0, 0);
            this.txtColShow.Margin = new Padding(0);
            this.txtColShow.Name = "txtColShow";
            this.txtColShow.Size = new Size(741, 18);
            this.txtColShow.TabIndex = 1;
            this.txtColShow.UseVisualStyleBackColor = false;
            this.txtColShow.Click += new EventHandler(this.txtColShow_Click);
            // 
            // SpreadWatch
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(741, 486);
            this.Controls.Add(this.gvSelectedScripsInfo);
            this.Controls.Add(this.pnlColShow);
            this.Controls.Add(this.gbPathSelect);
            this.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.MinimumSize = new Size(558, 513);
            this.Name = "SpreadWatch";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Portfolio Watch Module";
            this.FormClosing += new FormClosingEventHandler(this.SpreadWatchForm_Closed);
            this.Load += new EventHandler(this.SpreadWatchForm_Load);
            this.gbPathSelect.ResumeLayout(false);
            this.gbPathSelect.PerformLayout();
            this.gbPComumn8_16.ResumeLayout(false);
            this.gbPComumn8_16.PerformLayout();
            this.gbGroupSelect.ResumeLayout(false);
            this.gbGroupSelect.PerformLayout();
            this.gbColSelection.ResumeLayout(false);
            this.gbColSelection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvSelectedScripsInfo)).EndInit();
            this.pnlColShow.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
    #endregion
}
