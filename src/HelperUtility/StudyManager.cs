/*
 * Lists the studies held in the parent chart form's Studies array in a grid and lets the user add,
 * edit, hide, unhide, remove and import them through calls on that parent. ManageStudyArrayDisplay
 * rebuilds the grid from the array, one row per listed entry, and column 1 of each row carries the
 * entry's array index. The button handlers read the ticked rows, pass those indices to the parent,
 * then rebuild the grid so it matches the array again. The Select All box is copied into every
 * row's checkbox by updateCellsVisibility, and mParent.DeleteMode is set around the parent calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace HelperUtility
{
    class StudyManager : Form
    {
        /// <summary>
        /// The chart form this dialog drives; every action reads its Studies array or calls its
        /// methods. The constructor's cast throws InvalidCastException if the control passed in is
        /// not a FrmChartNew.
        /// </summary>
        FrmChartNew mParent;
        /// <summary>
        /// The parent's study selection form, read once in the constructor; Add and Edit set its
        /// tabs and captions before it is used.
        /// </summary>
        StudySelection mSS;
        /// <summary>
        /// Array index of the study last opened for modification, read from column 1 of the grid
        /// and handed to ModifyStudy1.
        /// </summary>
        private int lSelectedInputId;

        #region initialzie and other methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StudyManager(Control formControl)
        {
                InitializeComponent();
                mParent = (FrmChartNew)formControl;
                // Taken from the parent at construction, so a later change to the parent's
                // Selection is not seen here.
                mSS = mParent.Selection;
                btnAdd.BackColor = Constants.MODULE_BACK_COLOR;
                btnAdd.ForeColor = Constants.MODULE_FORE_COLOR;
                btnClose.BackColor = Constants.MODULE_BACK_COLOR;
                btnClose.ForeColor = Constants.MODULE_FORE_COLOR;
                butClearAll.BackColor = Constants.MODULE_BACK_COLOR;
                butClearAll.ForeColor = Constants.MODULE_FORE_COLOR;
                butEdit.BackColor = Constants.MODULE_BACK_COLOR;
                butEdit.ForeColor = Constants.MODULE_FORE_COLOR;
                butHide.BackColor = Constants.MODULE_BACK_COLOR;
                butHide.ForeColor = Constants.MODULE_FORE_COLOR;
                btnImport.BackColor = Constants.MODULE_BACK_COLOR;
                btnImport.ForeColor = Constants.MODULE_FORE_COLOR;
                butUnhide.BackColor = Constants.MODULE_BACK_COLOR;
                butUnhide.ForeColor = Constants.MODULE_FORE_COLOR;
                StudyGrid.AlternatingRowsDefaultCellStyle.BackColor = Constants.MODULE_BACK_COLOR;
                StudyGrid.RowsDefaultCellStyle.BackColor = Constants.MODULE_BACK_2_COLOR;
                StudyGrid.RowsDefaultCellStyle.ForeColor = Constants.MODULE_FORE_COLOR;
                StudyGrid.Font = Constants.FONT_TYPE;
                StudyGrid.ColumnHeadersDefaultCellStyle.Font = Constants.FONT_TYPE_HEADER;
                StudyGrid.ColumnHeadersDefaultCellStyle.BackColor = Constants.MODULE_BACK_2_COLOR;
                StudyGrid.ColumnHeadersDefaultCellStyle.ForeColor = Constants.MODULE_FORE_COLOR;
                StudyGrid.DefaultCellStyle.SelectionForeColor = Constants.SELECTED_ITEM_COLOR;
                StudyGrid.DefaultCellStyle.SelectionBackColor = Constants.SELECTED_ITEM_BACKCOLOR;
                StudyGrid.BackgroundColor = Constants.MODULE_BACK_COLOR;
                StudyGrid.AllowUserToResizeRows = false;
                // Row selection is single; actions on several studies rely on the checkboxes in
                // column 0 instead.
                StudyGrid.MultiSelect = false;
                this.BackColor = Constants.MODULE_BACK_COLOR;
                this.ForeColor = Constants.MODULE_FORE_COLOR;
                tabControl1.TabPages[0].BackColor = Constants.MODULE_BACK_COLOR;
                tabControl1.TabPages[0].ForeColor = Constants.MODULE_FORE_COLOR;
                panel1.BackColor = Constants.MODULE_BACK_COLOR;
                panel1.ForeColor = Constants.MODULE_FORE_COLOR;
                
        }
        #endregion

        #region Events
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnAdd_Click(object sender, EventArgs e)
        {
                // The caption AddStudy reads as "add" (any other caption modifies the selected study).
                mSS.buttonAddStudy.Text = "&Add";
                // Add path: reset the selection form, select its first tab and empty its second
                // tab before showing it.
                mSS.LblStudyName.Text = "Add Study";
                
                mSS.StudyNames.Visible = true;
                mParent.AddStudyNamesToRadioButtons();
                mSS.Reset();
                mSS.tabControlStudySel.SelectedTab = mSS.tabControlStudySel.TabPages[0];
                
                // Edit and double-click select this second tab before calling ModifyStudy1; here
                // every control on it is removed before the form is shown for adding.
                mSS.tabControlStudySel.TabPages[1].Controls.Clear();
                mSS.show(mParent);

                if (mParent.MdiParent != null)
                {
                    mParent.MdiParent.Focus();
                }

                if (Owner != null)
                {
                    Owner.Focus();
                }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void butEdit_Click(object sender, EventArgs e)
        {
                // DeleteMode is switched off so the parent treats the next call as a modification.
                mParent.DeleteMode = false;
                int count = 0;
                int index = -1;

                // Counts ticked rows and keeps the last one. Example: rows 0 and 3 ticked give
                // count 2 and a warning; only row 3 ticked gives index 3.
                for (int i = 0; i <= StudyGrid.RowCount - 1; i++)
                {

                    if (Convert.ToBoolean(StudyGrid.Rows[i].Cells[0].Value))
                    {
                        count++;
                        index = i;
                    }

                }
                if (count > 1)
                {

                    MessageBox.Show("Can't modify multiple Studies at a time.", "OneChart", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    //returns list back to original
                    ManageStudyArrayDisplay(mParent.Studies);
                    return;

                }
                // With no row ticked, nothing happens.
                if (index == -1)
                    return;
                // Column 1 holds the array index, not the grid position, so this is the Studies
                // index the parent expects.
                lSelectedInputId = Convert.ToInt32(StudyGrid[1, index].Value);
                mSS.tabControlStudySel.SelectedTab = mSS.tabControlStudySel.TabPages[1];
                mParent.ModifyStudy1(lSelectedInputId);

                if (Owner != null)
                {
                    Owner.Focus();
                }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ManageStudyArrayDisplay(TStudyDefinitionRecord[] Studies)
        {
                // The current cell and the first visible row are saved so the rebuild can restore
                // the user's place; they stay 0 when there is no current cell.
                int column = 0;
                int row = 0;
                int endrow = 0;
                if (StudyGrid.CurrentCell != null)
                {
                    column = StudyGrid.CurrentCell.ColumnIndex;
                    row = StudyGrid.CurrentCell.RowIndex;
                    endrow = StudyGrid.FirstDisplayedScrollingRowIndex;
                }
                StudyGrid.Rows.Clear();

                // Entries 0 and 1 are never listed. Example: entries at 2, 5 and 6 in use give
                // three rows whose Order column reads 2, 5 and 6.
                for (int i = 2; i < Studies.Length; i++)
                {
                    try
                    {
                        // An entry is skipped only when it is unassigned and its Reserved5 is
                        // zero; either one alone keeps it listed.
                        if (!Studies[i].isAssigned && Studies[i].Reserved5 == 0)
                        {
                            continue;
                        }
                        // The two checks are opposites, so each listed entry adds exactly one row,
                        // marked "Thumbnail" or "Hidden".
                        if (Convert.ToBoolean(Studies[i].isVisible))
                        {
                            // The leading 0 leaves the checkbox unticked; the visibility text in
                            // column 4 is what Hide and Unhide compare against.
                            StudyGrid.Rows.Add(0, i, mParent.MakeStudyDesc(i), Studies[i].SGNo, "Thumbnail");
                        }
                        if (!Convert.ToBoolean(Studies[i].isVisible))
                        {
                            StudyGrid.Rows.Add(0, i, mParent.MakeStudyDesc(i), Studies[i].SGNo, "Hidden");
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure on one entry is logged and the loop goes on, so that entry may
                        // be missing from the grid while the rest are listed.
                        ex.Log();
                    }
                }
                // New rows take the current Select All state.
                updateCellsVisibility();
                if (StudyGrid.Rows.Count > 0)
                {
                    // Clamps the saved row to the new row count. Example: row 7 saved and 5 rows
                    // now listed gives row 4.
                    row = row < StudyGrid.Rows.Count ? row : StudyGrid.Rows.Count - 1;
                    StudyGrid.Rows[StudyGrid.Rows.Count - 1].Selected = true;
                    StudyGrid.CurrentCell = StudyGrid[column, row];
                    // Falls back to the clamped row when the saved first visible row is outside
                    // the new grid.
                    StudyGrid.FirstDisplayedScrollingRowIndex = endrow >= 0 && endrow < StudyGrid.Rows.Count ? endrow : row;
                }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StudyManager_FormClosing(object sender, FormClosingEventArgs e)
        {
                // A real close is allowed only when the owner form is closing. Any other close
                // just hides the dialog, so the same instance and its grid state are reused; shown
                // as a dialog, the form is hidden and kept when it closes, and the close ends the
                // dialog (a hide does not, under Mono).
                if (e.CloseReason == CloseReason.FormOwnerClosing || this.Modal)
                {
                    e.Cancel = false;
                    return;
                }
                else
                {
                    e.Cancel = true;
                    this.Hide();
                    if (Owner != null)
                    {
                        Owner.Focus();
                    }
                }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void butHide_Click(object sender, EventArgs e)
        {
                // Only ticked rows whose visibility reads "Thumbnail" are passed to
                // HideUnhideStudy, with false.
                for (int i = 0; i <= StudyGrid.RowCount - 1; i++)
                {
                    if (Convert.ToBoolean(StudyGrid.Rows[i].Cells[0].Value))
                    {
                        if ((string)StudyGrid.Rows[i].Cells[4].Value == "Thumbnail")
                        {
                            mParent.HideUnhideStudy(Convert.ToInt32(StudyGrid.Rows[i].Cells[1].Value), false);
                        }
                    }
                }
                updateCellsVisibility();
                mParent.ClearPanel();
                // The rebuild applies Select All while it is still ticked; unticking it and
                // applying again leaves every row unticked.
                ManageStudyArrayDisplay(mParent.Studies);
                chkSelectAll.Checked = false;
                updateCellsVisibility();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void butClearAll_Click(object sender, EventArgs e)
        {
                // Confirmation is asked only when Select All is ticked, and No cancels everything;
                // with it unticked, ticked rows are removed without asking.
                if (chkSelectAll.Checked && MessageBox.Show(this, "Do you really want to Clear all the studies", "OneChart",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.No)
                {
                    return;
                }
                // The grid is not rebuilt inside this loop, so each row's column 1 still names the
                // array entry it was listed for.
                for (int i = 0; i <= StudyGrid.RowCount - 1; i++)
                {
                    if (chkSelectAll.Checked)
                    {
                        // With Select All ticked, every listed study's isInputCnt is set to zero,
                        // including rows that are not ticked.
                        mParent.Studies[Convert.ToInt32(StudyGrid.Rows[i].Cells[1].Value)].isInputCnt = 0;
                    }
                    if (Convert.ToBoolean(StudyGrid.Rows[i].Cells[0].Value))
                    {
                        // DeleteMode stays on for the hide and remove calls of each ticked row and
                        // is switched off after the loop.
                        mParent.DeleteMode = true;
                        mParent.HideUnhideStudy(Convert.ToInt32(StudyGrid.Rows[i].Cells[1].Value), true);
                        mParent.RemoveStudy(Convert.ToInt32(StudyGrid.Rows[i].Cells[1].Value), true);
                    }
                }
                // After all removals the parent recomputes its range, clears its panel and
                // repaints the main panel once.
                mParent.BasicsMinMax();

                mParent.ClearPanel();
                mParent.panelMainForm.Refresh();
                mParent.DeleteMode = false;
                if (Owner != null)
                {
                    Owner.Focus();
                }
                chkSelectAll.Checked = false;
                // Select All is unticked first so the rebuilt rows come up unticked.
                ManageStudyArrayDisplay(mParent.Studies);

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StudyGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
                // A double-click on the column header row has RowIndex -1 and is ignored.
                if (e.RowIndex < 0)
                {
                    return;
                }
                mParent.DeleteMode = false;
                // Same path as Edit, for the double-clicked row, without looking at the
                // checkboxes.
                lSelectedInputId = Convert.ToInt32(StudyGrid[1, e.RowIndex].Value);
                mSS.tabControlStudySel.SelectedTab = mSS.tabControlStudySel.TabPages[1];
                mParent.ModifyStudy1(lSelectedInputId);
                mParent.MdiParent.Focus();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StudyManager_Load(object sender, EventArgs e)
        {
                // Fills the grid the first time the form loads; after that each action rebuilds
                // it, and other code can call ManageStudyArrayDisplay because it is internal.
                ManageStudyArrayDisplay(mParent.Studies);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
                // Runs after the box has toggled, copying its new state into every row's checkbox.
                updateCellsVisibility();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void updateCellsVisibility()
        {
                // The two branches are opposites, so each row ends ticked or unticked to match
                // Select All.
                if (chkSelectAll.Checked)
                {
                    // This will select all the checkboxes
                    for (int i = 0; i <= StudyGrid.RowCount - 1; i++)
                    {
                        StudyGrid.Rows[i].Cells[0].Value = true;
                    }
                }
                if (!chkSelectAll.Checked)
                {
                    // This will deselect all the checkboxes
                    for (int i = 0; i <= StudyGrid.RowCount - 1; i++)
                    {
                        StudyGrid.Rows[i].Cells[0].Value = false;
                    }
                }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnClose_Click(object sender, EventArgs e)
        {
                // Only asks the parent to save the chart; the form itself stays open.
                mParent.SaveChartOnExitWithSaveDialogBox();
                if (Owner != null)
                {
                    Owner.Focus();
                }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void butImport_Click(object sender, EventArgs e)
        {
                // After the import the parent's panel is cleared and the grid is rebuilt from the
                // changed array.
                mParent.LoadStudiesOnLoadingWithOpenDialogBox();

                mParent.ClearPanel();
                if (Owner != null)
                {
                    Owner.Focus();
                }
                ManageStudyArrayDisplay(mParent.Studies);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnActivated(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StudyManagerOnVisible(object sender, EventArgs e)
        {
                // When the form is shown again, its checkboxes are brought back in line with
                // Select All.
                if (this.Visible)
                    updateCellsVisibility();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void butUnhide_Click(object sender, EventArgs e)
        {
                mParent.DeleteMode = false;
                // Mirrors Hide: only ticked rows whose visibility reads "Hidden" are passed, with
                // true.
                for (int i = 0; i <= StudyGrid.RowCount - 1; i++)
                {
                    if (Convert.ToBoolean(StudyGrid.Rows[i].Cells[0].Value))
                    {
                        if ((string)StudyGrid.Rows[i].Cells[4].Value == "Hidden")
                        {
                            mParent.HideUnhideStudy(Convert.ToInt32(StudyGrid.Rows[i].Cells[1].Value), true);
                        }
                    }
                }
                updateCellsVisibility();
                mParent.ClearPanel();
                ManageStudyArrayDisplay(mParent.Studies);
                chkSelectAll.Checked = false;
                updateCellsVisibility();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StudyGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
                // A click on a checkbox cell whose value reads true unticks Select All; setting
                // Checked in code does not raise Click, so the other rows keep their ticks.
                if (e.ColumnIndex == 0 && Convert.ToBoolean(StudyGrid.Rows[e.RowIndex].Cells[0].Value))
                {
                    chkSelectAll.Checked = false;
                }
        }

        #endregion
        #region Designer


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
        }

        

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.StudyGrid = new System.Windows.Forms.DataGridView();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.butClearAll = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.butHide = new System.Windows.Forms.Button();
            this.butUnhide = new System.Windows.Forms.Button();
            this.butEdit = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.HideColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.seq_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SG_slot = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.visibility = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataGrid_Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataGrid_SGSlot = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataGrid_Visibility = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StudyGrid)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.StudyGrid);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(628, 239);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Studies";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // StudyGrid
            // 
            this.StudyGrid.AllowUserToAddRows = false;
            this.StudyGrid.AllowUserToDeleteRows = false;
            this.StudyGrid.AllowUserToResizeRows = false;
            this.StudyGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.StudyGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.column,
            this.Column1,
            this.DataGrid_Description,
            this.DataGrid_SGSlot,
            this.DataGrid_Visibility});
            this.StudyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StudyGrid.Location = new System.Drawing.Point(3, 3);
            this.StudyGrid.Name = "StudyGrid";
            this.StudyGrid.RowHeadersVisible = false;
            this.StudyGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.StudyGrid.Size = new System.Drawing.Size(622, 233);
            this.StudyGrid.TabIndex = 0;
            this.StudyGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.StudyGrid_CellContentClick);
            this.StudyGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.StudyGrid_CellDoubleClick);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(636, 265);
            this.tabControl1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.butClearAll);
            this.panel1.Controls.Add(this.btnImport);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Controls.Add(this.chkSelectAll);
            this.panel1.Controls.Add(this.butHide);
            this.panel1.Controls.Add(this.butUnhide);
            this.panel1.Controls.Add(this.butEdit);
            this.panel1.Controls.Add(this.btnAdd);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 265);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(636, 41);
            this.panel1.TabIndex = 1;
            // 
            // butClearAll
            // 
            this.butClearAll.Location = new System.Drawing.Point(226, 8);
            this.butClearAll.Name = "butClearAll";
            this.butClearAll.Size = new System.Drawing.Size(60, 23);
            this.butClearAll.TabIndex = 4;
            this.butClearAll.Text = "Clear All";
            this.butClearAll.UseVisualStyleBackColor = true;
            this.butClearAll.Click += new System.EventHandler(this.butClearAll_Click);
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(440, 8);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(60, 23);
            this.btnImport.TabIndex = 7;
            this.btnImport.Text = "Import";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.butImport_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(369, 8);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(60, 23);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Location = new System.Drawing.Point(518, 12);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(98, 17);
            this.chkSelectAll.TabIndex = 8;
            this.chkSelectAll.Text = "Select All";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.Click += new System.EventHandler(this.chkSelectAll_Click);
            // 
            // butHide
            // 
            this.butHide.Location = new System.Drawing.Point(298, 8);
            this.butHide.Name = "butHide";
            this.butHide.Size = new System.Drawing.Size(60, 23);
            this.butHide.TabIndex = 5;
            this.butHide.Text = "Hide";
            this.butHide.UseVisualStyleBackColor = true;
            this.butHide.Click += new System.EventHandler(this.butHide_Click);
            // 
            // butUnhide
            // 
            this.butUnhide.Location = new System.Drawing.Point(156, 8);
            this.butUnhide.Name = "butUnhide";
            this.butUnhide.Size = new System.Drawing.Size(60, 23);
            this.butUnhide.TabIndex = 3;
            this.butUnhide.Text = "Unhide";
            this.butUnhide.UseVisualStyleBackColor = true;
            this.butUnhide.Click += new System.EventHandler(this.butUnhide_Click);
            // 
            // butEdit
            // 
            this.butEdit.Location = new System.Drawing.Point(84, 8);
            this.butEdit.Name = "butEdit";
            this.butEdit.Size = new System.Drawing.Size(60, 23);
            this.butEdit.TabIndex = 2;
            this.butEdit.Text = "Edit";
            this.butEdit.UseVisualStyleBackColor = true;
            this.butEdit.Click += new System.EventHandler(this.butEdit_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(12, 8);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(60, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // HideColumn
            // 
            this.HideColumn.HeaderText = "";
            this.HideColumn.Name = "Hide";
            this.HideColumn.ReadOnly = true;
            this.HideColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.HideColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.HideColumn.Width = 50;
            // 
            // seq_no
            // 
            this.seq_no.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.seq_no.HeaderText = "Order";
            this.seq_no.Name = "seq_no";
            this.seq_no.ReadOnly = true;
            this.seq_no.Width = 50;
            // 
            // Description
            // 
            this.Description.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Description.HeaderText = "Description";
            this.Description.Name = "Description";
            this.Description.ReadOnly = true;
            // 
            // SG_slot
            // 
            this.SG_slot.HeaderText = "SG_Slot";
            this.SG_slot.Name = "SG_slot";
            this.SG_slot.ReadOnly = true;
            this.SG_slot.Width = 50;
            // 
            // visibility
            // 
            this.visibility.HeaderText = "Visibility";
            this.visibility.Name = "visibility";
            this.visibility.ReadOnly = true;
            // 
            // column
            // 
            this.column.HeaderText = "";
            this.column.Name = "column";
            this.column.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.column.Width = 50;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column1.HeaderText = "Order";
            this.Column1.Name = "Order";
            this.Column1.ReadOnly = true;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column1.Width = 50;
            // 
            // DataGrid_Description
            // 
            this.DataGrid_Description.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DataGrid_Description.HeaderText = "Description";
            this.DataGrid_Description.Name = "DataGrid_Description";
            this.DataGrid_Description.ReadOnly = true;
            this.DataGrid_Description.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // DataGrid_SGSlot
            // 
            this.DataGrid_SGSlot.HeaderText = "SG_Slot";
            this.DataGrid_SGSlot.Name = "SG_Slot";
            this.DataGrid_SGSlot.ReadOnly = true;
            this.DataGrid_SGSlot.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DataGrid_SGSlot.Width = 50;
            // 
            // DataGrid_Visibility
            // 
            this.DataGrid_Visibility.HeaderText = "Visibility";
            this.DataGrid_Visibility.Name = "Visibility";
            this.DataGrid_Visibility.ReadOnly = true;
            this.DataGrid_Visibility.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // StudyManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(636, 306);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel1);
            this.Name = "StudyManager";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "StudyManager";
            this.Activated += new System.EventHandler(this.OnActivated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StudyManager_FormClosing);
            this.Load += new System.EventHandler(this.StudyManager_Load);
            this.VisibleChanged += new System.EventHandler(this.StudyManagerOnVisible);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.StudyGrid)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TabPage tabPage1;

        private System.Windows.Forms.TabControl tabControl1;

        private System.Windows.Forms.Panel panel1;

        private System.Windows.Forms.Button butHide;

        private System.Windows.Forms.Button butUnhide;

        private System.Windows.Forms.Button butEdit;

        private System.Windows.Forms.Button btnAdd;

        private System.Windows.Forms.DataGridViewTextBoxColumn seq_no;

        private System.Windows.Forms.DataGridViewTextBoxColumn Description;

        private System.Windows.Forms.DataGridViewTextBoxColumn SG_slot;

        private System.Windows.Forms.DataGridViewTextBoxColumn visibility;

        /// <summary>
        /// Grid columns in order are column, Column1, DataGrid_Description, DataGrid_SGSlot and
        /// DataGrid_Visibility; the handlers read cells by positions 0, 1 and 4, so reordering
        /// these columns breaks them.
        /// </summary>
        public System.Windows.Forms.DataGridView StudyGrid;

        private System.Windows.Forms.DataGridViewCheckBoxColumn HideColumn;

        /// <summary>
        /// Read by updateCellsVisibility to tick or untick all rows, and by Clear All to decide
        /// whether to confirm and reset isInputCnt.
        /// </summary>
        private System.Windows.Forms.CheckBox chkSelectAll;

        private System.Windows.Forms.Button btnImport;

        private System.Windows.Forms.Button btnClose;

        private System.Windows.Forms.Button butClearAll;

        /// <summary>
        /// Column 0, the only editable column: the checkbox the user ticks to pick studies.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn column;

        /// <summary>
        /// Column 1, headed Order, holding each study's index into the Studies array.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;

        private System.Windows.Forms.DataGridViewTextBoxColumn DataGrid_Description;

        private System.Windows.Forms.DataGridViewTextBoxColumn DataGrid_SGSlot;

        /// <summary>
        /// Column 4, holding the "Thumbnail" or "Hidden" text that Hide and Unhide test.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn DataGrid_Visibility;
    }
}
