/*
 * Shows a fixed, read-only two-column table of text pairs in a small dialog, with every cell,
 * header, name and caption read from StringTable by numeric id. The constructor runs
 * InitializeComponent first, which creates the grid and its two fill-width columns and docks the
 * grid over the client area. It then runs FormHotKeys_Load, which sizes the grid to 17 rows, fills
 * them and applies the shared Constants colours and fonts. That order matters because the load
 * step indexes cells of gridHotKeys, which is null until InitializeComponent has run.
 */
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace HelperUtility
{
	internal class FormHotKeys : Form
	{
		/// <summary>
		/// Disposed by Dispose only when it is non-null and disposing is true.
		/// </summary>
		private IContainer components;

		private DataGridView gridHotKeys;

		/// <summary>
		/// Added first in InitializeComponent, so its cells are column index 0 in the [column, row]
		/// indexing used by FormHotKeys_Load.
		/// </summary>
		private DataGridViewTextBoxColumn columnAction;

		/// <summary>
		/// Added second, so its cells are column index 1.
		/// </summary>
		private DataGridViewTextBoxColumn columnKey;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public FormHotKeys(FrmChartNew FN)
		{
			// Must come before FormHotKeys_Load, since that method dereferences gridHotKeys and
			// its cells.
			this.InitializeComponent();
			this.FormHotKeys_Load();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FormHotKeys_Load()
		{
			// Creates the rows before they are filled; the assignments below address rows 0 to 16
			// by index.
			this.gridHotKeys.RowCount = 17;
			// Each row pairs a text in column 0 with a text in column 1. Only the column 1 cell is
			// given centred alignment, so column 0 cells keep the grid's default alignment.
			this.gridHotKeys[0, 0].Value = StringTable.StringTable.Get(60612);
			this.gridHotKeys[1, 0].Value = StringTable.StringTable.Get(5812);
			this.gridHotKeys[1, 0].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.gridHotKeys[0, 1].Value = StringTable.StringTable.Get(60632);
			this.gridHotKeys[1, 1].Value = StringTable.StringTable.Get(36432);
			this.gridHotKeys[1, 1].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.gridHotKeys[0, 2].Value = StringTable.StringTable.Get(60646);
			this.gridHotKeys[1, 2].Value = StringTable.StringTable.Get(60662);
			this.gridHotKeys[1, 2].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.gridHotKeys[0, 3].Value = StringTable.StringTable.Get(60668);
			this.gridHotKeys[1, 3].Value = StringTable.StringTable.Get(60686);
			this.gridHotKeys[1, 3].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.gridHotKeys[0, 4].Value = StringTable.StringTable.Get(60692);
			this.gridHotKeys[1, 4].Value = StringTable.StringTable.Get(60712);
			this.gridHotKeys[1, 4].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.gridHotKeys[0, 5].Value = StringTable.StringTable.Get(60718);
			this.gridHotKeys[1, 5].Value = StringTable.StringTable.Get(60744);
			this.gridHotKeys[1, 5].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.gridHotKeys[0, 6].Value = StringTable.StringTable.Get(60750);
			this.gridHotKeys[1, 6].Value = StringTable.StringTable.Get(7132);
			this.gridHotKeys[1, 6].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.gridHotKeys[0, 7].Value = StringTable.StringTable.Get(60766);
			this.gridHotKeys[1, 7].Value = StringTable.StringTable.Get(60790);
			this.gridHotKeys[1, 7].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.gridHotKeys[0, 8].Value = StringTable.StringTable.Get(60810);
			this.gridHotKeys[1, 8].Value = StringTable.StringTable.Get(60852);
			this.gridHotKeys[1, 8].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.gridHotKeys[0, 9].Value = StringTable.StringTable.Get(60858);
			this.gridHotKeys[1, 9].Value = StringTable.StringTable.Get(27674);
			this.gridHotKeys[1, 9].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.gridHotKeys[0, 10].Value = StringTable.StringTable.Get(60886);
			this.gridHotKeys[1, 10].Value = StringTable.StringTable.Get(1402);
			this.gridHotKeys[1, 10].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.gridHotKeys[0, 11].Value = StringTable.StringTable.Get(60912);
			this.gridHotKeys[1, 11].Value = StringTable.StringTable.Get(27480);
			this.gridHotKeys[1, 11].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.gridHotKeys[0, 12].Value = StringTable.StringTable.Get(60954);
			this.gridHotKeys[1, 12].Value = StringTable.StringTable.Get(60954);
			this.gridHotKeys[1, 12].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.gridHotKeys[0, 13].Value = StringTable.StringTable.Get(60966);
			this.gridHotKeys[1, 13].Value = StringTable.StringTable.Get(60966);
			this.gridHotKeys[1, 13].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.gridHotKeys[0, 14].Value = StringTable.StringTable.Get(60976);
			this.gridHotKeys[1, 14].Value = StringTable.StringTable.Get(61002);
			this.gridHotKeys[1, 14].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.gridHotKeys[0, 15].Value = StringTable.StringTable.Get(61014);
			this.gridHotKeys[1, 15].Value = StringTable.StringTable.Get(61042);
			this.gridHotKeys[1, 15].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.gridHotKeys[0, 16].Value = StringTable.StringTable.Get(61056);
			this.gridHotKeys[1, 16].Value = StringTable.StringTable.Get(61076);
			this.gridHotKeys[1, 16].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			// Alternating rows use MODULE_BACK_COLOR and the others MODULE_BACK_2_COLOR, giving a
			// striped grid.
			this.gridHotKeys.AlternatingRowsDefaultCellStyle.BackColor = Constants.MODULE_BACK_COLOR;
			this.gridHotKeys.RowsDefaultCellStyle.BackColor = Constants.MODULE_BACK_2_COLOR;
			this.gridHotKeys.RowsDefaultCellStyle.ForeColor = Constants.MODULE_FORE_COLOR;
			this.gridHotKeys.Font = Constants.FONT_TYPE;
			// With the next two lines, replaces the header font and colours that
			// InitializeComponent set, while the centred alignment and wrapping set there stay.
			this.gridHotKeys.ColumnHeadersDefaultCellStyle.Font = Constants.FONT_TYPE_HEADER;
			this.gridHotKeys.ColumnHeadersDefaultCellStyle.BackColor = Constants.MODULE_BACK_2_COLOR;
			this.gridHotKeys.ColumnHeadersDefaultCellStyle.ForeColor = Constants.MODULE_FORE_COLOR;
			this.gridHotKeys.DefaultCellStyle.SelectionForeColor = Constants.SELECTED_ITEM_COLOR;
			this.gridHotKeys.DefaultCellStyle.SelectionBackColor = Constants.SELECTED_ITEM_BACKCOLOR;
			this.gridHotKeys.BackgroundColor = Constants.MODULE_BACK_COLOR;
			// Together with FullRowSelect from InitializeComponent and MultiSelect false, cells
			// cannot be edited and one whole row is selected at a time.
			this.gridHotKeys.ReadOnly = true;
			this.gridHotKeys.AllowUserToResizeRows = false;
			this.gridHotKeys.MultiSelect = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// The disposing check limits freeing components to an explicit Dispose call, not
			// finalization.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			// Form's own Dispose then releases the window and its child controls, including
			// gridHotKeys.
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets properties between BeginInit/SuspendLayout and EndInit/ResumeLayout(false), so the
		/// grid applies them together rather than re-laying out after each one. The form gets a 292
		/// by 272 client area, opens centred on screen, and has no icon, taskbar button, minimize
		/// box or maximize box.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
			this.gridHotKeys = new DataGridView();
			this.columnAction = new DataGridViewTextBoxColumn();
			this.columnKey = new DataGridViewTextBoxColumn();
			((ISupportInitialize)this.gridHotKeys).BeginInit();
			base.SuspendLayout();
			dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle.BackColor = SystemColors.Control;
			dataGridViewCellStyle.Font = new Font(StringTable.StringTable.Get(28156), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle.WrapMode = DataGridViewTriState.True;
			this.gridHotKeys.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
			this.gridHotKeys.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gridHotKeys.Columns.AddRange(new DataGridViewColumn[]
			{
				this.columnAction,
				this.columnKey
			});
			this.gridHotKeys.Dock = DockStyle.Fill;
			this.gridHotKeys.Location = new Point(0, 0);
			this.gridHotKeys.Name = StringTable.StringTable.Get(61090);
			this.gridHotKeys.ReadOnly = true;
			this.gridHotKeys.RowHeadersVisible = false;
			this.gridHotKeys.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.gridHotKeys.Size = new Size(292, 272);
			this.gridHotKeys.TabIndex = 0;
			this.columnAction.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.columnAction.HeaderText = StringTable.StringTable.Get(61114);
			this.columnAction.Name = StringTable.StringTable.Get(61144);
			this.columnAction.ReadOnly = true;
			this.columnKey.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.columnKey.HeaderText = StringTable.StringTable.Get(2416);
			this.columnKey.Name = StringTable.StringTable.Get(61170);
			this.columnKey.ReadOnly = true;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(292, 272);
			base.Controls.Add(this.gridHotKeys);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = StringTable.StringTable.Get(61186);
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = StringTable.StringTable.Get(61212);
			((ISupportInitialize)this.gridHotKeys).EndInit();
			base.ResumeLayout(false);
		}
	}
}
