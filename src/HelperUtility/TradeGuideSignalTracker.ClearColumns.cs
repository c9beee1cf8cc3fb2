/*
 * Hides a fixed set of columns in each of the tracker's five grid views, while keeping them listed
 * in the column customization form so they can be shown again.
 */
using System.Runtime.CompilerServices;
using DevExpress.XtraGrid.Views.Base;
using WeifenLuo.WinFormsUI.Docking;

namespace HelperUtility
{
	public partial class TradeGuideSignalTracker : DockContent
	{
		/// <summary>
		/// Keys are turned into column names by StringResources.Strings.Get, and each name is
		/// applied to every view below.
		/// </summary>
		private static readonly int[] ClearableColumnKeys =
		{
			40632, 40648, 160486, 160512, 104288, 59672, 59712, 59732, 59846, 104328,
			99250, 160428, 160454, 59742, 59924, 59696, 59760, 59778, 59794, 59816,
			59868, 59892, 40598, 59950, 59984, 60004, 60024, 160644, 160666, 40712,
			40738, 160744, 160794, 160844, 160898, 160768, 160818, 160870, 160924, 40906,
			40920, 40936, 40952, 40974, 40992, 41012
		};

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ClearAllColumn()
		{
			ColumnView[] views = { this.allSignalsView, this.gridSecond, this.thirdSignalsView, this.alertView, this.fifthSignalsView };
			foreach (ColumnView view in views)
			{
				foreach (int key in ClearableColumnKeys)
				{
					view.Columns[StringResources.Strings.Get(key)].Visible = false;
					// Leaving the hidden column in the customization form lets the user bring it
					// back.
					view.Columns[StringResources.Strings.Get(key)].OptionsColumn.ShowInCustomizationForm = true;
				}
			}
		}
	}
}
