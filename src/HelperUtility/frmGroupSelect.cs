/*
 * Shows a small dialog that lists groups in a grid and records the user's pick in static fields.
 * On load the grid is filled from three sources in order: the group list of each exchange slot,
 * the event-tracker enum values that map to a valid exchange, and the subfolders of the
 * IndPortfolio folder beside the executable. Two hidden columns carry a type and a code for each
 * visible name. Clicking a row or pressing Enter on it stores the type byte, code and name in
 * FType, FGrCode and FGrName, then closes the form. FillSGWithGroup and FillGridWithGroups refill
 * the grid from other sources and replace the loaded rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
namespace HelperUtility
{
    class frmGroupSelect : Form
    {
        /// <summary>
        /// Set during load to the group count of the last exchange slot that had a group list, not
        /// to a total across slots.
        /// </summary>
        public static int MaxGroupCate;
        /// <summary>
        /// The static result fields are shared by every instance, and the caller reads them after
        /// the dialog returns. Shown clears them, so each pick starts from zero and empty strings.
        /// </summary>
        public static byte FType;
        public static string FGrCode;
        public static string FGrName;
        /// <summary>
        /// Holds the group and member shortlists that FillSGWithGroup and the Enter-key path ask it
        /// to build.
        /// </summary>
        private GroupsMember FindGr = new GroupsMember();
        private ExchDataForIQS[] _exchangeData;
        private BroadCastConverterObj BroadCastObj;
        public static bool IsTwstemplate;
        /// <summary>
        /// A row cursor used only by wheel scrolling. It is kept apart from the grid's current cell
        /// and is not reset when the rows are refilled.
        /// </summary>
        private int wDelta = 0;
        private IContainer components;
        private Panel pnlGroupCate;
        private DataGridView gvGroupSelGrid;
        public ComboBox comboBoxGroupCate;
        private DataGridViewTextBoxColumn GroupName;
        private DataGridViewTextBoxColumn ExPos;
        private DataGridViewTextBoxColumn IndexCode;

        public frmGroupSelect(BroadCastConverterObj BCastObj)
        {
            InitializeComponent();
            BroadCastObj = BCastObj;
            // Only a reference to the exchange array is kept, so the load handler and
            // FillGridWithGroups read whatever the converter object holds at the time of their
            // call.
            _exchangeData = BCastObj.ExchData;
            gvGroupSelGrid.MouseWheel += gvGroupSelGrid_MouseWheel;
            UpdateFormProperties();
            pnlGroupCate.BackColor = Constants.MODULE_BACK_COLOR;
            pnlGroupCate.ForeColor = Constants.MODULE_FORE_COLOR;
            gvGroupSelGrid.Font = Constants.FONT_TYPE;
            gvGroupSelGrid.RowsDefaultCellStyle.BackColor = Constants.MODULE_BACK_2_COLOR;
            gvGroupSelGrid.RowsDefaultCellStyle.ForeColor = Constants.MODULE_FORE_COLOR;
            gvGroupSelGrid.AlternatingRowsDefaultCellStyle.BackColor = Constants.MODULE_BACK_COLOR;
            gvGroupSelGrid.DefaultCellStyle.SelectionForeColor = Constants.SELECTED_ITEM_COLOR;
            gvGroupSelGrid.DefaultCellStyle.SelectionBackColor = Constants.SELECTED_ITEM_BACKCOLOR;
            gvGroupSelGrid.MultiSelect = false;
            // This turns off grid-level read-only, but each column was made read-only in
            // InitializeComponent, so cells still cannot be edited.
            gvGroupSelGrid.ReadOnly = false;
            gvGroupSelGrid.AllowUserToResizeColumns = false;
            gvGroupSelGrid.BackgroundColor = Constants.MODULE_BACK_COLOR;
            gvGroupSelGrid.ColumnHeadersDefaultCellStyle.Font = Constants.FONT_TYPE_HEADER;
            gvGroupSelGrid.ColumnHeadersDefaultCellStyle.BackColor = Constants.MODULE_BACK_2_COLOR;
            gvGroupSelGrid.ColumnHeadersDefaultCellStyle.ForeColor = Constants.MODULE_FORE_COLOR;
        }

        private void frmGroupSelect1_Load(object sender, EventArgs e)
        {
            // Index of the last row added, shared by all three fill passes. It starts at -1, so
            // the first Rows.Add is written at row 0.
            var _Step = -1;
            comboBoxGroupCate.Items.Clear();
            gvGroupSelGrid.Rows.Clear();
            gvGroupSelGrid.Columns[0].Width = 200;
            // The key columns are made as narrow as a column may be (Windows Forms narrows a
            // smaller width to the minimum; Mono refuses it).
            gvGroupSelGrid.Columns[1].Width = gvGroupSelGrid.Columns[1].MinimumWidth;
            gvGroupSelGrid.Columns[2].Width = gvGroupSelGrid.Columns[2].MinimumWidth;
            var mydocpath = "";
            // Twelve exchange slots are walked. A missing slot, or an index past the end of the
            // array, throws inside the try, is logged, and affects only that slot.
            for (var exc = 0; exc < 12; exc++)
            {
                try
                {
                    if (_exchangeData[exc].GroupWiseMS == null)
                    {
                        continue;
                    }

                    MaxGroupCate = _exchangeData[exc].GroupWiseMS.Length;
                    for (var grpType = 0; grpType < MaxGroupCate; grpType++)
                    {
                        // The test does not depend on grpType, so it skips either all of an
                        // exchange's groups or none of them. Groups are skipped only when the
                        // exchange is invalid and CallLimitedIntraProperty is set.
                        if ((!IntellectExtensions.IsValidExchange((byte)IntellectExtensions.ToMOExchange((TNewExchangesIntellect)exc))) && BroadCastObj.CallLimitedIntraProperty)
                        {
                            continue;
                        }

                        _Step = _Step + 1;
                        gvGroupSelGrid.Rows.Add();
                        gvGroupSelGrid.Rows[_Step].Cells[0].Value = _exchangeData[exc].GroupWiseMS[grpType].GroupName;
                        gvGroupSelGrid.Rows[_Step].Cells[1].Value = _exchangeData[exc].GroupWiseMS[grpType].ExPos;
                        gvGroupSelGrid.Rows[_Step].Cells[2].Value = _exchangeData[exc].GroupWiseMS[grpType].GroupIndexCode;
                    }
                }
                catch (Exception ex)
                {
                    ex.Log();
                }
            }

            var grTypes = Enum.GetValues(typeof(TnewEventTrackerGroups)).Cast<TnewEventTrackerGroups>().ToList();
            for (var i = 0; i < grTypes.Count; i++)
            {
                // The enum value is cast to an exchange value to test it, so each event-tracker
                // group is listed only if its number is a valid exchange.
                if ((!IntellectExtensions.IsValidExchange((byte)IntellectExtensions.ToMOExchange((TNewExchangesIntellect)grTypes[i]))))
                {
                    continue;
                }

                _Step = _Step + 1;
                gvGroupSelGrid.Rows.Add();
                gvGroupSelGrid.Rows[_Step].Cells[0].Value = grTypes[i].ToString().Replace('_', ' ');
                // The hidden type column gets the enum's integer. A click later turns it into a
                // char and then a byte, so an enum value of 3 yields FType 3. The code column gets
                // -1.
                gvGroupSelGrid.Rows[_Step].Cells[1].Value = Convert.ToInt32(grTypes[i]);
                gvGroupSelGrid.Rows[_Step].Cells[2].Value = -1;
            }

            var localdocpath = Application.StartupPath + @"\IndPortfolio";
            if (System.IO.Directory.Exists(localdocpath))
            {
                var strFilesArr = System.IO.Directory.GetDirectories(localdocpath);
                foreach (var mydocpath_loopVariable in strFilesArr)
                {
                    mydocpath = mydocpath_loopVariable;
                    // The folder name is the text after the last backslash, and the VPROFILE
                    // folder is skipped in any letter case. These rows get a space as their type
                    // (FType 32) and -1 as their code.
                    var orgGrpName = mydocpath.Substring(mydocpath.LastIndexOf('\\') + 1);
                    if (orgGrpName.ToUpper() != "VPROFILE")
                    {
                        _Step = _Step + 1;
                        gvGroupSelGrid.Rows.Add();
                        gvGroupSelGrid.Rows[_Step].Cells[0].Value = orgGrpName.Trim();
                        gvGroupSelGrid.Rows[_Step].Cells[1].Value = ' ';
                        gvGroupSelGrid.Rows[_Step].Cells[2].Value = -1;
                    }
                }
            }

            // The key columns stay in the grid so the click and Enter handlers can read them, but
            // they are hidden once filled.
            gvGroupSelGrid.Columns[1].Visible = false;
            gvGroupSelGrid.Columns[2].Visible = false;
        }

        private void frmGroupSelect1_Shown(object sender, EventArgs e)
        {
            FType = 0;
            FGrCode = "";
            FGrName = "";
            // ComboBoxGroupCateChange indexes row 0, so it is called only when the grid has rows.
            if ((gvGroupSelGrid.RowCount > 0))
            {
                ComboBoxGroupCateChange(sender);
            }
        }

        public void ComboBoxGroupCateChange(object Sender)
        {
            // Scrolls to the top and selects the first cell. It throws if the grid is empty, and
            // callers other than Shown rely on their own try/catch.
            gvGroupSelGrid.FirstDisplayedScrollingRowIndex = 0;
            gvGroupSelGrid.Rows[0].Cells[0].Selected = true;
        }

        public void FillSGWithGroup(char GrTyp)
        {
            try
            {
                // Cuts the grid to one row and blanks it before the shortlist is built. If no
                // group matches, that single row remains: the watch-list entry for type 'D', blank
                // for any other type.
                gvGroupSelGrid.RowCount = 1;
                for (var LC = 0; LC < gvGroupSelGrid.RowCount; LC++)
                {
                    gvGroupSelGrid.Rows[LC].Cells[0].Value = "";
                    gvGroupSelGrid.Rows[LC].Cells[1].Value = ' ';
                    gvGroupSelGrid.Rows[LC].Cells[2].Value = "";
                }

                var ForGrpType = true;
                FindGr.ShortlistGroupOnType(GrTyp, ForGrpType);
                var GrpCnt = FindGr.GroupSel.Length;
                if (GrTyp == 'D')
                {
                    gvGroupSelGrid.Rows[0].Cells[0].Value = "WATCH LIST";
                    gvGroupSelGrid.Rows[0].Cells[1].Value = 'C';
                    gvGroupSelGrid.Rows[0].Cells[2].Value = "WL     ";
                }

                if ((GrpCnt == 0))
                {
                    return;
                }

                gvGroupSelGrid.RowCount = GrpCnt;
                for (var LC = 0; LC < GrpCnt; LC++)
                {
                    // The names and codes are fixed char buffers cut to their stored lengths. A
                    // buffer "NIFTY   " with GrNameLength 5 gives "NIFTY".
                    gvGroupSelGrid.Rows[LC].Cells[0].Value = (new string(FindGr.GroupSel[LC].GrName)).Substring(0, FindGr.GroupSel[LC].GrNameLength);
                    gvGroupSelGrid.Rows[LC].Cells[1].Value = Convert.ToString(FindGr.GroupSel[LC].GrType);
                    gvGroupSelGrid.Rows[LC].Cells[2].Value = (new string(FindGr.GroupSel[LC].GrCode)).Substring(0, FindGr.GroupSel[LC].GrCodeLength);
                }
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        public void FillGridWithGroups()
        {
            // The rows are those of exchange slot 0, as many as it has groups (MaxGroupCate holds
            // the count of the last exchange that the load loop read).
            gvGroupSelGrid.RowCount = _exchangeData[0].GroupWiseMS.Length;
            for (var LC = 0; LC < _exchangeData[0].GroupWiseMS.Length; LC++)
            {
                gvGroupSelGrid.Rows[LC].Cells[0].Value = _exchangeData[0].GroupWiseMS[LC].GroupName;
                gvGroupSelGrid.Rows[LC].Cells[1].Value = _exchangeData[0].GroupWiseMS[LC].GroupID;
                gvGroupSelGrid.Rows[LC].Cells[2].Value = _exchangeData[0].GroupWiseMS[LC].GroupIndexCode;
            }
        }

        /// <summary>
        /// The combo box is hidden, so this runs only if code changes its selection. It resets the
        /// grid to the top and moves focus to the grid.
        /// </summary>
        private void comboBoxGroupCate_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ComboBoxGroupCateChange(sender);
                gvGroupSelGrid.Select();
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        private void frmGroupSelect1_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Only closing by the owner really closes the form. Any other close is cancelled
                // and the form is hidden, so the static selection and the rows survive for the
                // next Show. A modal run ends by closing, which only hides the form (ending it by
                // hiding leaves its owners disabled under Mono).
                if ((e.CloseReason == CloseReason.FormOwnerClosing) || Modal)
                {
                    return;
                }

                e.Cancel = true;
                Hide();
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        private void gvGroupSelGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                return;
            }
            if (gvGroupSelGrid[0, e.RowIndex].Value == null)
            {
                return;
            }

            // The type cell may hold an int, a char or a string depending on which fill ran.
            // Convert.ToChar accepts an int as a character code and a string only if it is one
            // character long.
            var i = Convert.ToChar(gvGroupSelGrid[1, e.RowIndex].Value);
            FType = Convert.ToByte(i);
            FGrCode = Convert.ToString(gvGroupSelGrid[2, e.RowIndex].Value);
            FGrName = Convert.ToString(gvGroupSelGrid[0, e.RowIndex].Value);
            // IsTwstemplate is set only for a space type with the exact code "TWS", and it is
            // cleared on every other click.
            if ((i == ' ' & FGrCode == "TWS"))
                IsTwstemplate = true;
            else
                IsTwstemplate = false;
            // Closing (a modal run only hides the form) returns control to the caller, who then
            // reads FType, FGrCode and FGrName.
            Close();
        }

        private void gvGroupSelGrid_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar != '\r'))
                {
                    return;
                }

                // Attached to the combo box's KeyPress. Enter is turned into a Tab keystroke,
                // which moves focus onward.
                SendKeys.Send(Constants.KEY_TAB);
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        private void gvGroupSelGridKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if ((e.KeyCode != Keys.Enter))
                {
                    return;
                }

                // The key is taken as it goes down, while the current row is still the one it
                // was pressed on (the grid then moves to the next row, if there is one).
                var grdview = (DataGridView)sender;
                // With no rows, CurrentRow is null and the throw is caught and logged.
                if (gvGroupSelGrid[0, grdview.CurrentRow.Index].Value == null)
                {
                    return;
                }

                FType = Convert.ToByte(Convert.ToChar(gvGroupSelGrid[1, grdview.CurrentRow.Index].Value));
                FGrCode = Convert.ToString(gvGroupSelGrid[2, grdview.CurrentRow.Index].Value);
                FGrName = Convert.ToString(gvGroupSelGrid[0, grdview.CurrentRow.Index].Value);
                // Unlike the click path, Enter also asks FindGr to shortlist the members of the
                // chosen type and code, and it leaves IsTwstemplate unchanged.
                FindGr.ShortlistMemberOnTypeCode((char)FType, FGrCode);
                Close();
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        private void gvGroupSelGrid_MouseWheel(object sender, MouseEventArgs e)
        {
            // Each wheel notch moves the cursor by the system scroll-line count, clamped to the
            // first and last rows. With 3 lines and 5 rows, a cursor at 3 moves down to 6, is
            // clamped to 4, and row 4's first cell is selected.
            if (e.Delta < 0)
            {
                wDelta = wDelta + SystemInformation.MouseWheelScrollLines;
                if (wDelta > gvGroupSelGrid.RowCount - 1)
                    wDelta = gvGroupSelGrid.RowCount - 1;
                gvGroupSelGrid.Rows[wDelta].Cells[0].Selected = true;
            }
            else if (e.Delta > 0)
            {
                wDelta = wDelta - SystemInformation.MouseWheelScrollLines;
                if (wDelta < 0)
                    wDelta = 0;
                gvGroupSelGrid.Rows[wDelta].Cells[0].Selected = true;
            }
        }

        private void UpdateFormProperties()
        {
            BackColor = Constants.MODULE_BACK_COLOR;
            comboBoxGroupCate.FlatStyle = FlatStyle.Flat;
        }

        /// <summary>
        /// Frees the designer's component container, if one was created, before the base form is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a 219 by 206 fixed-size dialog: the hidden combo box sits in a 25-pixel top
        /// panel, and the grid fills the rest. The grid has three read-only text columns (name,
        /// type, code), no row headers and single-cell selection. KeyPreview lets the form see keys
        /// before its controls do.
        /// </summary>
        private void InitializeComponent()
        {
            var headerStyle = new DataGridViewCellStyle();
            comboBoxGroupCate = new ComboBox();
            pnlGroupCate = new Panel();
            gvGroupSelGrid = new DataGridView();
            GroupName = new DataGridViewTextBoxColumn();
            ExPos = new DataGridViewTextBoxColumn();
            IndexCode = new DataGridViewTextBoxColumn();
            pnlGroupCate.SuspendLayout();
            ((ISupportInitialize)gvGroupSelGrid).BeginInit();
            SuspendLayout();
            // 
            // comboBoxGroupCate
            // 
            comboBoxGroupCate.FormattingEnabled = true;
            comboBoxGroupCate.Location = new Point(1, 2);
            comboBoxGroupCate.Name = "comboBoxGroupCate";
            comboBoxGroupCate.Size = new Size(129, 21);
            comboBoxGroupCate.TabIndex = 0;
            comboBoxGroupCate.Visible = false;
            comboBoxGroupCate.SelectedIndexChanged += comboBoxGroupCate_SelectedIndexChanged;
            comboBoxGroupCate.KeyPress += gvGroupSelGrid_KeyPress;
            // 
            // pnlGroupCate
            // 
            pnlGroupCate.Controls.Add(comboBoxGroupCate);
            pnlGroupCate.Dock = DockStyle.Top;
            pnlGroupCate.Location = new Point(0, 0);
            pnlGroupCate.Name = "pnlGroupCate";
            pnlGroupCate.Size = new Size(219, 25);
            pnlGroupCate.TabIndex = 1;
            // 
            // gvGroupSelGrid
            // 
            gvGroupSelGrid.AllowUserToAddRows = false;
            gvGroupSelGrid.AllowUserToResizeRows = false;
            gvGroupSelGrid.BackgroundColor = Color.White;
            gvGroupSelGrid.CellBorderStyle = DataGridViewCellBorderStyle.Raised;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerStyle.ForeColor = Color.White;
            headerStyle.SelectionBackColor = SystemColors.HighlightText;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            gvGroupSelGrid.ColumnHeadersDefaultCellStyle = headerStyle;
            gvGroupSelGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            gvGroupSelGrid.Columns.AddRange(new DataGridViewColumn[] { GroupName, ExPos, IndexCode });
            gvGroupSelGrid.Dock = DockStyle.Fill;
            gvGroupSelGrid.EnableHeadersVisualStyles = false;
            gvGroupSelGrid.Location = new Point(0, 25);
            gvGroupSelGrid.MultiSelect = false;
            gvGroupSelGrid.Name = "gvGroupSelGrid";
            gvGroupSelGrid.ReadOnly = true;
            gvGroupSelGrid.RowHeadersVisible = false;
            gvGroupSelGrid.ScrollBars = ScrollBars.Vertical;
            gvGroupSelGrid.SelectionMode = DataGridViewSelectionMode.CellSelect;
            gvGroupSelGrid.Size = new Size(219, 181);
            gvGroupSelGrid.TabIndex = 0;
            gvGroupSelGrid.CellClick += gvGroupSelGrid_CellClick;
            gvGroupSelGrid.KeyDown += gvGroupSelGridKeyDown;
            // 
            // GroupName
            // 
            GroupName.HeaderText = "GroupName";
            GroupName.Name = "GroupName";
            GroupName.ReadOnly = true;
            // 
            // ExPos
            // 
            ExPos.HeaderText = "ExPos";
            ExPos.Name = "ExPos";
            ExPos.ReadOnly = true;
            // 
            // IndexCode
            // 
            IndexCode.HeaderText = "IndexCode";
            IndexCode.Name = "IndexCode";
            IndexCode.ReadOnly = true;
            // 
            // frmGroupSelect
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(219, 206);
            Controls.Add(gvGroupSelGrid);
            Controls.Add(pnlGroupCate);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmGroupSelect";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Select Group";
            FormClosing += frmGroupSelect1_FormClosing;
            Load += frmGroupSelect1_Load;
            Shown += frmGroupSelect1_Shown;
            pnlGroupCate.ResumeLayout(false);
            ((ISupportInitialize)gvGroupSelGrid).EndInit();
            ResumeLayout(false);
        }
    }
}
