/*
 * A docked WinForms dialog that lets the user pick one scrip from per-exchange data taken from a
 * BroadCastConverterObj and reports the choice through public fields. Choosing an exchange in
 * cmbExch runs LoadScripTypes, which fills cmbType with that exchange's instrument types; a type
 * change rebuilds the text box autocomplete from "description|code" entries. OK, or Enter in the
 * text box, reads the code after the pipe and looks it up in the current exchange. A hit copies
 * exchange and scrip details into FExchType, FExch, FCode, FName and FDesc and sets DialogResult
 * to Yes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using WeifenLuo.WinFormsUI.Docking;

namespace HelperUtility
{
    public class FormScripSelection : DockContent
    {
        /// <summary>
        /// Indexed by FExchPos, which is the integer value of the TNewExchangesIntellect member
        /// named in cmbExch, not the combo index. This is the array held by the BCastObj passed in,
        /// assigned by reference.
        /// </summary>
        private ExchDataForIQS[] exchData;
        public int FExchPos;
        public int FCode;
        /// <summary>
        /// Index into the current exchange's ScripData for the last lookup. It starts at -1, and a
        /// negative value after OK means the code was not found.
        /// </summary>
        public int FScripPos;
        public char FExch;
        public string FExchType;
        public string FName;
        public string FDesc;
        public bool Newwindow;
        public char DefaultChartPeriod;
        private IContainer components;
        private Label lblScripName;
        private Label lblExch;
        private ComboBox cmbExch;
        private Panel pnlMain;
        private TextBox txtScrip;
        private Button btnOk;
        private Label lblType;
        private ComboBox cmbType;
        private CheckBox chkNewWindow;
        private Label lblDefault;
        internal ComboBox cmb_Default;
        /// <summary>
        /// The docking library uses this string to identify the content when a layout is saved; it
        /// is the full type name and the caption joined by a comma.
        /// </summary>
        protected override string GetPersistString()
        {
            return this.GetType().ToString() + "," + Text;
        }

        /// <summary>
        /// exchData must be assigned before cmbExch.SelectedIndex is set, because that assignment
        /// raises SelectedIndexChanged and LoadScripTypes indexes exchData at once.
        /// </summary>
        public FormScripSelection(BroadCastConverterObj BCastObj)
        {
            FScripPos = -1;
            InitializeComponent();
            // This is set before exchData is loaded. SelectedValueChanged fires here and sets
            // DefaultChartPeriod to '7' for index 0.
            cmb_Default.SelectedItem = "5d";
            exchData = BCastObj.ExchData;
            foreach (TNewExchangesIntellect exchange in Enum.GetValues(typeof (TNewExchangesIntellect)))
            {
                // These members are left out of the list, so combo positions drift from enum
                // values; later code parses the text back to the enum rather than using the index.
                if (exchange != TNewExchangesIntellect.None &&
                    exchange != TNewExchangesIntellect.NSESLB &&
                    exchange != TNewExchangesIntellect.BSEFO &&
                    exchange != TNewExchangesIntellect.MCXSXCD)
                    cmbExch.Items.Add(exchange.ToString());
            }
            cmbExch.SelectedIndex = 0;
            txtScrip.Select();
            BackColor = Constants.MODULE_BACK_COLOR;
            ForeColor = Constants.MODULE_FORE_COLOR;
        }

        /// <summary>
        /// When the owner is closing, the handler returns untouched so the close runs normally. In
        /// every other case it hides the form and gives focus back to the owner.
        /// </summary>
        private void FormScripSelection_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.FormOwnerClosing)
                return;
            e.Cancel = false;
            Hide();
            if (Owner != null)
                Owner.Select();
        }

        private void OnExchangeChanged(int exchange)
        {
        }

        /// <summary>
        /// Parses with float.TryParse in the current culture, so "12.5" gives true and "abc" gives
        /// false.
        /// </summary>
        private static bool IsNumeric(string text)
        {
            float value;
            return float.TryParse(text, out value);
        }

        private void ExchangeSelected(object sender, EventArgs e)
        {
            var text = cmbExch.Text;
            // Enum.Parse throws ArgumentException if the combo text is not a member name.
            var exchPos = (int) Enum.Parse(typeof (TNewExchangesIntellect), text);
            OnExchangeChanged(exchPos);
        }

        private static int GetCheckedRadioIndex(GroupBox group)
        {
            return group.Controls.OfType<RadioButton>().SingleOrDefault(rad => rad.Checked).TabIndex;
        }

        private void cmbExch_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadScripTypes();
        }

        /// <summary>
        /// The parsed enum value is used directly as the exchData index, so exchData must be laid
        /// out in TNewExchangesIntellect order.
        /// </summary>
        private void LoadScripTypes()
        {
            var exchPos = (int) Enum.Parse(typeof (TNewExchangesIntellect), cmbExch.Text.Trim());
            txtScrip.Text = "";
            FExchPos = exchPos;
            // A "CR" exchange gets a single disabled FUT type. Its autocomplete is built by name
            // rather than by type, and it returns before the shared SelectedIndex step below.
            if (exchData[FExchPos].ExchType == "CR")
            {
                cmbType.Items.Clear();
                cmbType.Items.Add("FUT");
                cmbType.Text = "FUT";
                cmbType.Enabled = false;
                FillAutoCompleteByName();
                return;
            }
            cmbType.Enabled = true;
            cmbType.Items.Clear();
            if (exchData[FExchPos].ThisExch == TNewExchangesMO.NSEFO)
            {
                cmbType.Items.Add("CE");
                cmbType.Items.Add("CAL");
                cmbType.Items.Add("EQ");
                cmbType.Items.Add("FUT");
                cmbType.Items.Add("PE");
                cmbType.Text = "CE";
            }
            else if (exchData[FExchPos].ThisExch == TNewExchangesMO.NSECD)
            {
                cmbType.Items.Add("FU");
                cmbType.Items.Add("FV");
                cmbType.Text = "FU";
            }
            else if (exchData[FExchPos].ThisExch == TNewExchangesMO.NCDEX ||
                     exchData[FExchPos].ThisExch == TNewExchangesMO.MCX)
            {
                cmbType.Items.Add("EQ");
                cmbType.Text = "EQ";
                cmbType.Enabled = false;
            }
            else if (exchData[FExchPos].ThisExch == TNewExchangesMO.NSECO)
            {
                cmbType.Items.Add("AA");
                cmbType.Items.Add("AB");
                cmbType.Items.Add("C");
                cmbType.Items.Add("K");
                cmbType.Text = "AA";
            }
            else if (exchData[FExchPos].ThisExch == TNewExchangesMO.BSECO)
            {
                cmbType.Items.Add("EQ");
                cmbType.Items.Add("FW");
                cmbType.Text = "EQ";
            }
            else if (exchData[FExchPos].ThisExch == TNewExchangesMO.BSECD)
            {
                cmbType.Items.Add("FU");
                cmbType.Items.Add("FUR");
                cmbType.Items.Add("OP");
                cmbType.Items.Add("FV");
                cmbType.Text = "FU";
            }
            // Setting this raises cmbType_SelectedIndexChanged, which rebuilds autocomplete for
            // the selected type. An exchange matching no branch (NSE and BSE cash) has no types.
            if (cmbType.Items.Count > 0)
                cmbType.SelectedIndex = 0;
        }

        /// <summary>
        /// Each scrip contributes the part of its description before the first '-'. Scrips whose
        /// code lies outside IndexCodeStart..IndexCodeEnd also contribute the part after it. For
        /// example, description "ABC-XYZ" with code 101 outside the index range gives "ABC|101" and
        /// "XYZ|101".
        /// </summary>
        private void FillAutoCompleteByName()
        {
            var items = new List<string>();
            string item;
            for (var i = 0; i < exchData[FExchPos].ScripCnt; i++)
            {
                item = new string(exchData[FExchPos].ScripData[i].Desc, 0,
                    exchData[FExchPos].ScripData[i].DescLength).Split(new[] {'-'})[0] + "|" +
                          exchData[FExchPos].ScripData[i].Code;
                items.Add(item);
                if (exchData[FExchPos].ScripData[i].Code < exchData[FExchPos].IndexCodeStart ||
                    exchData[FExchPos].ScripData[i].Code > exchData[FExchPos].IndexCodeEnd)
                {
                    // Descriptions of non-index scrips need at least one '-'; without one, index 1
                    // of the split result is out of range and throws.
                    item = new string(exchData[FExchPos].ScripData[i].Desc, 0,
                        exchData[FExchPos].ScripData[i].DescLength).Split(new[] {'-'})[1] + "|" +
                              exchData[FExchPos].ScripData[i].Code;
                    items.Add(item);
                }
            }
            // When no entry is built, txtScrip keeps whatever autocomplete source it had from the
            // previous exchange or type.
            if (items.Count > 0)
            {
                var source =
                    new AutoCompleteStringCollection();
                source.AddRange(items.ToArray());
                txtScrip.AutoCompleteSource = AutoCompleteSource.CustomSource;
                txtScrip.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                txtScrip.AutoCompleteCustomSource = source;
            }
        }

        /// <summary>
        /// Keeps scrips whose OFISType equals the position of the selected type text in
        /// Constants.ArrayOFISType. Text missing from that array gives -1. Unlike the by-name list,
        /// each entry holds the whole description.
        /// </summary>
        private void FillAutoCompleteByType()
        {
            var items = new List<string>();
            string item;
            for (var i = 0; i < exchData[FExchPos].ScripCnt; i++)
            {
                if (exchData[FExchPos].ScripData[i].OFISType == Array.IndexOf(Constants.ArrayOFISType, cmbType.Text))
                {
                    item = new string(exchData[FExchPos].ScripData[i].Desc, 0,
                        exchData[FExchPos].ScripData[i].DescLength) + "|" + exchData[FExchPos].ScripData[i].Code;
                    items.Add(item);
                }
            }
            if (items.Count > 0)
            {
                var source =
                    new AutoCompleteStringCollection();
                source.AddRange(items.ToArray());
                txtScrip.AutoCompleteSource = AutoCompleteSource.CustomSource;
                txtScrip.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                txtScrip.AutoCompleteCustomSource = source;
            }
        }

        private void BlockKeyPress(object sender, KeyPressEventArgs e)
        {
            // Marks every key press handled, so the character never reaches any control this is
            // attached to.
            e.Handled = true;
        }

        public void FillGridWithScrips()
        {
        }

        private void GridCellClick(object sender, DataGridViewCellEventArgs e)
        {
            var num = e.RowIndex;
        }

        private void txtScrip_TextChanged(object sender, EventArgs e)
        {
            RefreshScrips();
        }

        private void RefreshScrips()
        {
        }

        /// <summary>
        /// Runs on both showing and hiding the form.
        /// </summary>
        private void FormScripSelection_VisibleChanged(object sender, EventArgs e)
        {
            RefreshScrips();
        }

        private void txtScrip_KeyDown(object sender, KeyEventArgs e)
        {
            // Blank or whitespace-only text is ignored, so Enter only submits when something has
            // been typed.
            if (Keys.Return == e.KeyCode && txtScrip.Text.Trim() != "")
                btnOk.PerformClick();
        }

        /// <summary>
        /// The text must be "label|code". With fewer than two parts, an unparsable code or an
        /// unknown code, the handler returns early, DialogResult stays unchanged and the output
        /// fields keep their old values. FCode is the exception: it already holds any code that
        /// parsed.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            var parts = txtScrip.Text.Trim().Split(new[] {'|'});
            if (parts.Length < 2)
                return;
            try
            {
                // For "ABC EQ|1234", parts[1] is "1234" and FCode becomes 1234. A non-numeric or
                // out-of-range part throws and goes to the catch.
                FCode = Convert.ToInt32(parts[1]);
            }
            catch (Exception exception)
            {
                exception.Log();
                return;
            }
            // The lookup is limited to the exchange currently selected, so a code copied from
            // another exchange's list is not found here.
            FScripPos = exchData[FExchPos].LocateScripByCode(FCode);
            if (FScripPos < 0)
                return;
            DialogResult = DialogResult.Yes;
            FExchType = exchData[FExchPos].ExchType;
            FExch = exchData[FExchPos].Exch;
            // FCode is read back from the located record, so the output matches the record stored
            // at FScripPos.
            FCode = exchData[FExchPos].ScripData[FScripPos].Code;
            FName = new string(exchData[FExchPos].ScripData[FScripPos].Name, 0,
                exchData[FExchPos].ScripData[FScripPos].NameLength);
            FDesc = new string(exchData[FExchPos].ScripData[FScripPos].Desc, 0,
                exchData[FExchPos].ScripData[FScripPos].DescLength);
            // Clearing the text raises TextChanged, which runs RefreshScrips again.
            txtScrip.Text = "";
        }

        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillAutoCompleteByType();
        }

        private void chkNewWindow_Click(object sender, EventArgs e)
        {
            // Newwindow follows the check state as it stands after the click.
            if (chkNewWindow.Checked)
            {
                Newwindow = true;
                return;
            }
            Newwindow = false;
        }

        /// <summary>
        /// An index outside 0 to 2, such as -1 when nothing is selected, leaves DefaultChartPeriod
        /// unchanged.
        /// </summary>
        private void cmb_Default_SelectedValueChanged(object sender, EventArgs e)
        {
            // Indices follow the designer item order "5d", "1d", "1m": the days of intraday bars
            // the server keeps ('7'), today's trades ('I'), the daily bars ('D'). Reordering those
            // items changes which period character is produced.
            if (cmb_Default.SelectedIndex == 0)
            {
                DefaultChartPeriod = '7';
            }
            if (cmb_Default.SelectedIndex == 1)
            {
                DefaultChartPeriod = 'I';
            }
            if (cmb_Default.SelectedIndex == 2)
            {
                DefaultChartPeriod = 'D';
            }
        }
        #region Auto Generated

        /// <summary>
        /// Disposes designer-tracked components only on an explicit dispose, then lets the base
        /// class release the docking content.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the handlers the class depends on. These are the exchange and type combo changes,
        /// the text box text and key events, the OK click, the New Window click, the Default combo
        /// change, and form closing and visibility.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblScripName = new System.Windows.Forms.Label();
            this.lblExch = new System.Windows.Forms.Label();
            this.cmbExch = new System.Windows.Forms.ComboBox();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.lblDefault = new System.Windows.Forms.Label();
            this.cmb_Default = new System.Windows.Forms.ComboBox();
            this.chkNewWindow = new System.Windows.Forms.CheckBox();
            this.lblType = new System.Windows.Forms.Label();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.txtScrip = new System.Windows.Forms.TextBox();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblScripName
            // 
            this.lblScripName.AutoSize = true;
            this.lblScripName.Location = new System.Drawing.Point(145, 10);
            this.lblScripName.Name = "lblScripName";
            this.lblScripName.Size = new System.Drawing.Size(62, 13);
            this.lblScripName.TabIndex = 58;
            this.lblScripName.Text = "Scrip Name";
            // 
            // lblExch
            // 
            this.lblExch.AutoSize = true;
            this.lblExch.Location = new System.Drawing.Point(7, 10);
            this.lblExch.Name = "lblExch";
            this.lblExch.Size = new System.Drawing.Size(31, 13);
            this.lblExch.TabIndex = 57;
            this.lblExch.Text = "Exch";
            // 
            // cmbExch
            // 
            this.cmbExch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExch.FormattingEnabled = true;
            this.cmbExch.Location = new System.Drawing.Point(44, 7);
            this.cmbExch.Name = "cmbExch";
            this.cmbExch.Size = new System.Drawing.Size(72, 21);
            this.cmbExch.TabIndex = 56;
            this.cmbExch.SelectedIndexChanged += new System.EventHandler(this.cmbExch_SelectedIndexChanged);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.lblDefault);
            this.pnlMain.Controls.Add(this.cmb_Default);
            this.pnlMain.Controls.Add(this.chkNewWindow);
            this.pnlMain.Controls.Add(this.lblType);
            this.pnlMain.Controls.Add(this.cmbType);
            this.pnlMain.Controls.Add(this.btnOk);
            this.pnlMain.Controls.Add(this.txtScrip);
            this.pnlMain.Controls.Add(this.lblExch);
            this.pnlMain.Controls.Add(this.cmbExch);
            this.pnlMain.Controls.Add(this.lblScripName);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(514, 63);
            this.pnlMain.TabIndex = 60;
            // 
            // lblDefault
            // 
            this.lblDefault.AutoSize = true;
            this.lblDefault.Location = new System.Drawing.Point(275, 37);
            this.lblDefault.Name = "lblDefault";
            this.lblDefault.Size = new System.Drawing.Size(46, 13);
            this.lblDefault.TabIndex = 66;
            this.lblDefault.Text = "Default";
            // 
            // cmb_Default
            // 
            this.cmb_Default.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Default.FormattingEnabled = true;
            this.cmb_Default.Items.AddRange(new object[] {
            "5d",
            "1d",
            "1m"});
            this.cmb_Default.Location = new System.Drawing.Point(327, 34);
            this.cmb_Default.Name = "cmb_Default";
            this.cmb_Default.Size = new System.Drawing.Size(84, 21);
            this.cmb_Default.TabIndex = 65;
            this.cmb_Default.SelectedValueChanged += new System.EventHandler(this.cmb_Default_SelectedValueChanged);
            // 
            // chkNewWindow
            // 
            this.chkNewWindow.AutoSize = true;
            this.chkNewWindow.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkNewWindow.Location = new System.Drawing.Point(136, 36);
            this.chkNewWindow.Name = "chkNewWindow";
            this.chkNewWindow.Size = new System.Drawing.Size(90, 17);
            this.chkNewWindow.TabIndex = 64;
            this.chkNewWindow.Text = "New Window";
            this.chkNewWindow.UseVisualStyleBackColor = true;
            this.chkNewWindow.Click += new System.EventHandler(this.chkNewWindow_Click);
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(7, 37);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(31, 13);
            this.lblType.TabIndex = 63;
            this.lblType.Text = "Type";
            // 
            // cmbType
            // 
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Location = new System.Drawing.Point(44, 34);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(72, 21);
            this.cmbType.TabIndex = 62;
            this.cmbType.SelectedIndexChanged += new System.EventHandler(this.cmbType_SelectedIndexChanged);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(430, 34);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(63, 23);
            this.btnOk.TabIndex = 61;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // txtScrip
            // 
            this.txtScrip.Location = new System.Drawing.Point(211, 6);
            this.txtScrip.Name = "txtScrip";
            this.txtScrip.Size = new System.Drawing.Size(200, 20);
            this.txtScrip.TabIndex = 60;
            this.txtScrip.TextChanged += new System.EventHandler(this.txtScrip_TextChanged);
            this.txtScrip.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtScrip_KeyDown);
            // 
            // FormScripSelection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(514, 63);
            this.Controls.Add(this.pnlMain);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormScripSelection";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Scrip Selection";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormScripSelection_FormClosing);
            this.VisibleChanged += new System.EventHandler(this.FormScripSelection_VisibleChanged);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
