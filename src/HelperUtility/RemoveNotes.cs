/*
 * Shows each note in the static FrmChartNew.NotesListing as a grid row with a tick box, a display
 * text and a hidden NoteId. The Load handler fills the grid from the list. The button handler
 * takes each ticked row's hidden id and removes the matching note from that shared list, so the
 * change lands on the list directly. The constructor restyles the controls only after
 * InitializeComponent has built them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace HelperUtility
{
    /// <summary>
    /// Dialog listing the shared FrmChartNew.NotesListing with a tick box per row; pressing the
    /// button deletes the ticked notes from that static list and ends the dialog.
    /// </summary>
    class RemoveNotes : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RemoveNotes(FrmChartNew Chart)
        {
            // The controls are created here, so every styling line below must come after this
            // call.
            InitializeComponent();
            this.BackColor = Constants.MODULE_BACK_COLOR;
            this.ForeColor = Constants.MODULE_FORE_COLOR;
            removeButton.BackColor = Constants.MODULE_BACK_COLOR;
            removeButton.ForeColor = Constants.MODULE_FORE_COLOR;
            notesGrid.AlternatingRowsDefaultCellStyle.BackColor = Constants.MODULE_BACK_COLOR;
            notesGrid.RowsDefaultCellStyle.BackColor = Constants.MODULE_BACK_2_COLOR;
            notesGrid.RowsDefaultCellStyle.ForeColor = Constants.MODULE_FORE_COLOR;
            notesGrid.Font = Constants.FONT_TYPE;
            notesGrid.ColumnHeadersDefaultCellStyle.Font = Constants.FONT_TYPE_HEADER;
            notesGrid.ColumnHeadersDefaultCellStyle.BackColor = Constants.MODULE_BACK_2_COLOR;
            notesGrid.ColumnHeadersDefaultCellStyle.ForeColor = Constants.MODULE_FORE_COLOR;
            notesGrid.DefaultCellStyle.SelectionForeColor = Color.Aqua;
            notesGrid.DefaultCellStyle.SelectionBackColor = Constants.SELECTED_ITEM_BACKCOLOR;
            notesGrid.BackgroundColor = Constants.MODULE_BACK_COLOR;
            notesGrid.AllowUserToResizeRows = false;
            notesGrid.MultiSelect = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveButton_Click(Object sender, EventArgs e)
        {
            int rowIndex = 0;
            for (rowIndex = 0; rowIndex < notesGrid.Rows.Count; rowIndex += 1)
            {
                // Load adds every row with false in this cell, so only rows the user ticked pass
                // this test.
                if (Convert.ToBoolean(notesGrid[0, rowIndex].Value) == true)
                {
                    for (int noteIndex = 0; noteIndex < FrmChartNew.NotesListing.Count; noteIndex += 1)
                    {
                        // The hidden column 2 holds the id, so a note is found by id and not by
                        // position. For ticked ids 5 and 9 in a list 5, 7, 9, removing 5 shifts 9
                        // to index 1, and the search still finds it.
                        if (Convert.ToInt32(notesGrid[2, rowIndex].Value) == FrmChartNew.NotesListing[noteIndex].NoteId)
                        {
                            FrmChartNew.NotesListing.RemoveAt(noteIndex);
                            // The search stops at the first note with this id, so if two notes
                            // share an id, one ticked row removes only one of them.
                            break;
                        }
                    }
                }
            }
            // The dialog result ends the modal run and hides the form, kept for reuse (Load then
            // runs only on first show); unlike a bare Hide, it enables the owners again under Mono.
            this.DialogResult = DialogResult.OK;
        }

        DataGridViewCheckBoxColumn selectColumn;
        DataGridViewTextBoxColumn noteColumn;
        /// <summary>
        /// Hidden column that carries NoteId as the key for removal.
        /// </summary>
        DataGridViewTextBoxColumn noteIdColumn;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveNotes_Load(Object sender, EventArgs e)
        {
            // Emptying the grid first keeps a repeat load from adding the rows twice.
            notesGrid.Rows.Clear();
            for (int noteIndex = 0; noteIndex < FrmChartNew.NotesListing.Count; noteIndex += 1)
            {
                // The cells follow the column order: tick box unticked; exchange, script name and
                // text joined by the same separator string; then the id.
                notesGrid.Rows.Add(false, FrmChartNew.NotesListing[noteIndex].Exch.ToString() + StringResources.Strings.GetString(78306) + FrmChartNew.NotesListing[noteIndex].ScripName.Trim() + StringResources.Strings.GetString(78306) + FrmChartNew.NotesListing[noteIndex].Text.Trim(), FrmChartNew.NotesListing[noteIndex].NoteId);
            }
        }
        #region Designer
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Disposes the component container only on an explicit dispose, and only when it
            // exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        System.ComponentModel.IContainer components;
        DataGridView notesGrid;
        Button removeButton;
        Panel buttonPanel;
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            notesGrid = new DataGridView();
            selectColumn = new DataGridViewCheckBoxColumn();
            noteColumn = new DataGridViewTextBoxColumn();
            noteIdColumn = new DataGridViewTextBoxColumn();
            removeButton = new Button();
            buttonPanel = new Panel();
            ((System.ComponentModel.ISupportInitialize)(notesGrid)).BeginInit();
            buttonPanel.SuspendLayout();
            SuspendLayout();
            notesGrid.AllowUserToAddRows = false;
            notesGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            notesGrid.Columns.AddRange(new DataGridViewColumn[] { selectColumn, noteColumn, noteIdColumn });
            notesGrid.Dock = DockStyle.Fill;
            notesGrid.Location = new Point(0, 0);
            notesGrid.Name = StringResources.Strings.GetString(109914);
            notesGrid.RowHeadersVisible = false;
            notesGrid.Size = new System.Drawing.Size(249, 188);
            notesGrid.TabIndex = 0;
            selectColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            selectColumn.HeaderText = StringResources.Strings.GetString(16492);
            selectColumn.Name = StringResources.Strings.GetString(52304);
            selectColumn.Width = 44;
            noteColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            noteColumn.HeaderText = StringResources.Strings.GetString(109936);
            noteColumn.Name = StringResources.Strings.GetString(52286);
            noteIdColumn.HeaderText = StringResources.Strings.GetString(109948);
            noteIdColumn.Name = StringResources.Strings.GetString(109970);
            noteIdColumn.Visible = false;
            removeButton.Location = new Point(77, 3);
            removeButton.Name = StringResources.Strings.GetString(40296);
            removeButton.Size = new System.Drawing.Size(107, 23);
            removeButton.TabIndex = 1;
            removeButton.Text = StringResources.Strings.GetString(86276);
            removeButton.UseVisualStyleBackColor = true;
            removeButton.Click += new EventHandler(RemoveButton_Click);
            buttonPanel.Controls.Add(removeButton);
            buttonPanel.Dock = DockStyle.Bottom;
            buttonPanel.Location = new Point(0, 160);
            buttonPanel.Name = StringResources.Strings.GetString(38636);
            buttonPanel.Size = new System.Drawing.Size(249, 28);
            buttonPanel.TabIndex = 2;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(249, 188);
            Controls.Add(buttonPanel);
            Controls.Add(notesGrid);
            Name = StringResources.Strings.GetString(109992);
            Text = StringResources.Strings.GetString(109992);
            Load += new EventHandler(RemoveNotes_Load);
            ((System.ComponentModel.ISupportInitialize)(notesGrid)).EndInit();
            buttonPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
