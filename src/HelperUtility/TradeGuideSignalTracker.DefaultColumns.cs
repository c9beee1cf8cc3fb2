/*
 * Applies one fixed column layout to five grid views: allSignalsView, gridSecond,
 * thirdSignalsView, alertView and fifthSignalsView, in that order. It does this from a single
 * method that returns nothing. In every view, eleven core columns are shown and kept out of the
 * customization form. ADF_SF and thirty-four other columns are hidden but listed in that form, so
 * a user can bring them back. Twelve columns are given fixed positions from 2 to 13. The method
 * finds each column by its name string and has no check for a name that is missing from a view, so
 * all five views must already contain every named column when it runs. The enclosing class derives
 * from DockContent, so it is a panel of the WeifenLuo docking library.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace HelperUtility
{
	public partial class TradeGuideSignalTracker : DockContent
	{

		/// <summary>
		/// Each view block has the same four steps: show and unlist the core columns, place the
		/// twelve positioned columns, then hide and list the rest. NoInlining keeps the JIT from
		/// inlining this method, so it stays as its own frame in stack traces. Every line sets a
		/// property to a constant, so a second call sets the same visibility and customization
		/// flags again. It does not keep any layout change a user made between calls for these
		/// named columns; those settings are simply written over.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void defaultColumnSetting()
		{
			// allSignalsView comes first. Each core column gets a pair of settings: Visible true
			// puts it in the grid, and ShowInCustomizationForm false keeps it off the
			// customization form's list of columns.
			allSignalsView.Columns["News"].Visible = true;



			allSignalsView.Columns["News"].OptionsColumn.ShowInCustomizationForm = false;







			// ADF_5 follows News with the same show-and-unlist pair. ADF_5, ADF_F and ADF_10 later
			// take slots 3, 4 and 5 of the ordering run.
			allSignalsView.Columns["ADF_5"].Visible = true;



			allSignalsView.Columns["ADF_5"].OptionsColumn.ShowInCustomizationForm = false;







			// ADF_F is configured exactly like ADF_5. The only difference between these two
			// columns here is their slot in the ordering step, 4 rather than 3.
			allSignalsView.Columns["ADF_F"].Visible = true;



			allSignalsView.Columns["ADF_F"].OptionsColumn.ShowInCustomizationForm = false;







			allSignalsView.Columns["ADF_10"].Visible = true;



			allSignalsView.Columns["ADF_10"].OptionsColumn.ShowInCustomizationForm = false;







			// ADF_SF is the only column in the core group that gets the opposite pair: it is
			// hidden and listed in the customization form. It still holds slot 6 in the ordering
			// run below, between ADF_10 at 5 and ADF_S20 at 7.
			allSignalsView.Columns["ADF_SF"].Visible = false;



			allSignalsView.Columns["ADF_SF"].OptionsColumn.ShowInCustomizationForm = true;







			// ADF_S20 goes back to the core pattern. Together with STR_MOM_F and STR_ATTR_F, it
			// takes slots 7, 8 and 9.
			allSignalsView.Columns["ADF_S20"].Visible = true;



			allSignalsView.Columns["ADF_S20"].OptionsColumn.ShowInCustomizationForm = false;







			allSignalsView.Columns["STR_MOM_F"].Visible = true;



			allSignalsView.Columns["STR_MOM_F"].OptionsColumn.ShowInCustomizationForm = false;







			allSignalsView.Columns["STR_ATTR_F"].Visible = true;



			allSignalsView.Columns["STR_ATTR_F"].OptionsColumn.ShowInCustomizationForm = false;







			// LVL_PNCH_F and LVL_FRSH_ARW_F are shown and unlisted like the columns above, and
			// they are given slots 10 and 11.
			allSignalsView.Columns["LVL_PNCH_F"].Visible = true;



			allSignalsView.Columns["LVL_PNCH_F"].OptionsColumn.ShowInCustomizationForm = false;







			allSignalsView.Columns["LVL_FRSH_ARW_F"].Visible = true;



			allSignalsView.Columns["LVL_FRSH_ARW_F"].OptionsColumn.ShowInCustomizationForm = false;







			// Lot_Size is shown and unlisted. It ends the ascending run at slot 12.
			allSignalsView.Columns["Lot_Size"].Visible = true;



			allSignalsView.Columns["Lot_Size"].OptionsColumn.ShowInCustomizationForm = false;







			// MF_1 is the eleventh and last core column. The full shown-and-unlisted set is News,
			// ADF_5, ADF_F, ADF_10, ADF_S20, STR_MOM_F, STR_ATTR_F, LVL_PNCH_F, LVL_FRSH_ARW_F,
			// Lot_Size and MF_1.
			allSignalsView.Columns["MF_1"].Visible = true;



			allSignalsView.Columns["MF_1"].OptionsColumn.ShowInCustomizationForm = false;







			// Ordering starts by putting MF_1 at 13, the highest slot, before the ascending run
			// from 2 to 12. Setting a visible index moves a column among the columns already
			// shown, so a later assignment can shift one made earlier. The final order therefore
			// depends on the order of these lines as well as on the numbers. Keep this sequence
			// when adding or moving a column.
			allSignalsView.Columns["MF_1"].VisibleIndex = 13;



			// Slots 0 and 1 are not assigned here, so any columns the view already shows in those
			// places stay in front of News. From News the run climbs one slot per line: News 2,
			// ADF_5 3, ADF_F 4, ADF_10 5.
			allSignalsView.Columns["News"].VisibleIndex = 2;



			allSignalsView.Columns["ADF_5"].VisibleIndex = 3;



			allSignalsView.Columns["ADF_F"].VisibleIndex = 4;



			allSignalsView.Columns["ADF_10"].VisibleIndex = 5;



			// Slot 6 belongs to ADF_SF in this run, which is why ADF_S20 gets 7 rather than 6.
			allSignalsView.Columns["ADF_SF"].VisibleIndex = 6;



			allSignalsView.Columns["ADF_S20"].VisibleIndex = 7;



			// STR_MOM_F and STR_ATTR_F take 8 and 9, keeping the run one step apart per line.
			allSignalsView.Columns["STR_MOM_F"].VisibleIndex = 8;



			allSignalsView.Columns["STR_ATTR_F"].VisibleIndex = 9;



			allSignalsView.Columns["LVL_PNCH_F"].VisibleIndex = 10;



			allSignalsView.Columns["LVL_FRSH_ARW_F"].VisibleIndex = 11;



			// Lot_Size at 12 sits directly below MF_1's 13. A new positioned column added in the
			// middle of the run would need every later index raised by one, here and in the four
			// other views.
			allSignalsView.Columns["Lot_Size"].VisibleIndex = 12;



			// From here, the block hides the remaining thirty-four named columns and lists each
			// one in the customization form. They start off screen but can still be chosen.
			// Columns that this method never names keep whatever visibility and listing they
			// already had.
			allSignalsView.Columns["Spread"].Visible = false;



			allSignalsView.Columns["Spread"].OptionsColumn.ShowInCustomizationForm = true;



			allSignalsView.Columns["Candle_Scale_1D"].Visible = false;



			allSignalsView.Columns["Candle_Scale_1D"].OptionsColumn.ShowInCustomizationForm = true;



			allSignalsView.Columns["STR_TM"].Visible = false;



			allSignalsView.Columns["STR_TM"].OptionsColumn.ShowInCustomizationForm = true;



			allSignalsView.Columns["BID"].Visible = false;



			allSignalsView.Columns["BID"].OptionsColumn.ShowInCustomizationForm = true;



			// BID and ASK, like Spread and Candle_Scale_1D before them, get the hidden-and-listed
			// pair. Visible comes first and the form flag second, in every pair of this group.
			allSignalsView.Columns["ASK"].Visible = false;



			allSignalsView.Columns["ASK"].OptionsColumn.ShowInCustomizationForm = true;



			allSignalsView.Columns["FH_1D"].Visible = false;



			allSignalsView.Columns["FH_1D"].OptionsColumn.ShowInCustomizationForm = true;



			allSignalsView.Columns["FL_1D"].Visible = false;



			allSignalsView.Columns["FL_1D"].OptionsColumn.ShowInCustomizationForm = true;



			allSignalsView.Columns["FC_1D"].Visible = false;



			allSignalsView.Columns["FC_1D"].OptionsColumn.ShowInCustomizationForm = true;



			allSignalsView.Columns["Category"].Visible = false;



			allSignalsView.Columns["Category"].OptionsColumn.ShowInCustomizationForm = true;



			allSignalsView.Columns["OP"].Visible = false;



			allSignalsView.Columns["OP"].OptionsColumn.ShowInCustomizationForm = true;



			// HI, LO and CL continue the hidden-and-listed group after OP. Each needs both lines,
			// because hiding a column alone does not decide whether the form lists it.
			allSignalsView.Columns["HI"].Visible = false;



			allSignalsView.Columns["HI"].OptionsColumn.ShowInCustomizationForm = true;



			allSignalsView.Columns["LO"].Visible = false;



			allSignalsView.Columns["LO"].OptionsColumn.ShowInCustomizationForm = true;



			allSignalsView.Columns["CL"].Visible = false;



			allSignalsView.Columns["CL"].OptionsColumn.ShowInCustomizationForm = true;



			// Prev_High and Prev_Low are hidden and listed just like the OP, HI, LO and CL columns
			// above.
			allSignalsView.Columns["Prev_High"].Visible = false;



			allSignalsView.Columns["Prev_High"].OptionsColumn.ShowInCustomizationForm = true;



			allSignalsView.Columns["Prev_Low"].Visible = false;



			allSignalsView.Columns["Prev_Low"].OptionsColumn.ShowInCustomizationForm = true;



			allSignalsView.Columns["meta_info"].Visible = false;



			allSignalsView.Columns["meta_info"].OptionsColumn.ShowInCustomizationForm = true;



			allSignalsView.Columns["High_Timestamp"].Visible = false;



			allSignalsView.Columns["High_Timestamp"].OptionsColumn.ShowInCustomizationForm = true;



			allSignalsView.Columns["Low_Timestamp"].Visible = false;



			allSignalsView.Columns["Low_Timestamp"].OptionsColumn.ShowInCustomizationForm = true;



			// F7 and OP2 are set the same way as the other hidden columns. Use their names exactly
			// as written, because lookup is by string.
			allSignalsView.Columns["F7"].Visible = false;



			allSignalsView.Columns["F7"].OptionsColumn.ShowInCustomizationForm = true;



			allSignalsView.Columns["OP2"].Visible = false;



			allSignalsView.Columns["OP2"].OptionsColumn.ShowInCustomizationForm = true;



			allSignalsView.Columns["Volatility"].Visible = false;



			allSignalsView.Columns["Volatility"].OptionsColumn.ShowInCustomizationForm = true;



			allSignalsView.Columns["Volatility_Timestamp"].Visible = false;



			allSignalsView.Columns["Volatility_Timestamp"].OptionsColumn.ShowInCustomizationForm = true;



			allSignalsView.Columns["Fake_Volatility"].Visible = false;



			allSignalsView.Columns["Fake_Volatility"].OptionsColumn.ShowInCustomizationForm = true;



			allSignalsView.Columns["Ticks"].Visible = false;



			allSignalsView.Columns["Ticks"].OptionsColumn.ShowInCustomizationForm = true;



			// MF_1_ATR is a different column from MF_1: MF_1 is shown and unlisted above, while
			// MF_1_ATR is hidden and listed here. Renaming either one means checking both lists in
			// all five views.
			allSignalsView.Columns["MF_1_ATR"].Visible = false;



			allSignalsView.Columns["MF_1_ATR"].OptionsColumn.ShowInCustomizationForm = true;



			allSignalsView.Columns["d_oclhs"].Visible = false;



			allSignalsView.Columns["d_oclhs"].OptionsColumn.ShowInCustomizationForm = true;



			allSignalsView.Columns["m_oclhs"].Visible = false;



			allSignalsView.Columns["m_oclhs"].OptionsColumn.ShowInCustomizationForm = true;



			allSignalsView.Columns["s_oclhs"].Visible = false;



			allSignalsView.Columns["s_oclhs"].OptionsColumn.ShowInCustomizationForm = true;



			// News_Timestamp is likewise separate from the shown News column, and it is hidden and
			// listed with the other timestamp columns.
			allSignalsView.Columns["News_Timestamp"].Visible = false;



			allSignalsView.Columns["News_Timestamp"].OptionsColumn.ShowInCustomizationForm = true;



			allSignalsView.Columns["FH1W"].Visible = false;



			allSignalsView.Columns["FH1W"].OptionsColumn.ShowInCustomizationForm = true;



			allSignalsView.Columns["TN3W"].Visible = false;



			allSignalsView.Columns["TN3W"].OptionsColumn.ShowInCustomizationForm = true;



			allSignalsView.Columns["RHSide"].Visible = false;



			allSignalsView.Columns["RHSide"].OptionsColumn.ShowInCustomizationForm = true;



			allSignalsView.Columns["Sync_Up"].Visible = false;



			allSignalsView.Columns["Sync_Up"].OptionsColumn.ShowInCustomizationForm = true;



			// Sync_Up_1 is the last setting for allSignalsView. The next line starts the same
			// sequence for gridSecond.
			allSignalsView.Columns["Sync_Up_1"].Visible = false;



			allSignalsView.Columns["Sync_Up_1"].OptionsColumn.ShowInCustomizationForm = true;



			// gridSecond receives exactly the same settings as allSignalsView, column for column,
			// with the same slot numbers. Nothing shares the column lists between the five blocks,
			// so a change to one block has to be copied by hand to the other four for the views to
			// stay alike.
			gridSecond.Columns["News"].Visible = true;



			gridSecond.Columns["News"].OptionsColumn.ShowInCustomizationForm = false;







			gridSecond.Columns["ADF_5"].Visible = true;



			gridSecond.Columns["ADF_5"].OptionsColumn.ShowInCustomizationForm = false;







			gridSecond.Columns["ADF_F"].Visible = true;



			gridSecond.Columns["ADF_F"].OptionsColumn.ShowInCustomizationForm = false;







			gridSecond.Columns["ADF_10"].Visible = true;



			gridSecond.Columns["ADF_10"].OptionsColumn.ShowInCustomizationForm = false;







			// As in the first view, ADF_SF is the only core column in gridSecond that is hidden
			// and listed in the customization form.
			gridSecond.Columns["ADF_SF"].Visible = false;



			gridSecond.Columns["ADF_SF"].OptionsColumn.ShowInCustomizationForm = true;







			gridSecond.Columns["ADF_S20"].Visible = true;



			gridSecond.Columns["ADF_S20"].OptionsColumn.ShowInCustomizationForm = false;







			gridSecond.Columns["STR_MOM_F"].Visible = true;



			gridSecond.Columns["STR_MOM_F"].OptionsColumn.ShowInCustomizationForm = false;







			gridSecond.Columns["STR_ATTR_F"].Visible = true;



			gridSecond.Columns["STR_ATTR_F"].OptionsColumn.ShowInCustomizationForm = false;







			gridSecond.Columns["LVL_PNCH_F"].Visible = true;



			gridSecond.Columns["LVL_PNCH_F"].OptionsColumn.ShowInCustomizationForm = false;







			gridSecond.Columns["LVL_FRSH_ARW_F"].Visible = true;



			gridSecond.Columns["LVL_FRSH_ARW_F"].OptionsColumn.ShowInCustomizationForm = false;







			gridSecond.Columns["Lot_Size"].Visible = true;



			gridSecond.Columns["Lot_Size"].OptionsColumn.ShowInCustomizationForm = false;







			gridSecond.Columns["MF_1"].Visible = true;



			gridSecond.Columns["MF_1"].OptionsColumn.ShowInCustomizationForm = false;







			// gridSecond uses the same ordering as the first view: MF_1 is put at 13 first, then
			// the ascending run goes from News at 2 to Lot_Size at 12.
			gridSecond.Columns["MF_1"].VisibleIndex = 13;



			gridSecond.Columns["News"].VisibleIndex = 2;



			gridSecond.Columns["ADF_5"].VisibleIndex = 3;



			gridSecond.Columns["ADF_F"].VisibleIndex = 4;



			gridSecond.Columns["ADF_10"].VisibleIndex = 5;



			gridSecond.Columns["ADF_SF"].VisibleIndex = 6;



			gridSecond.Columns["ADF_S20"].VisibleIndex = 7;



			gridSecond.Columns["STR_MOM_F"].VisibleIndex = 8;



			gridSecond.Columns["STR_ATTR_F"].VisibleIndex = 9;



			gridSecond.Columns["LVL_PNCH_F"].VisibleIndex = 10;



			gridSecond.Columns["LVL_FRSH_ARW_F"].VisibleIndex = 11;



			gridSecond.Columns["Lot_Size"].VisibleIndex = 12;



			// gridSecond's hidden-and-listed group is the same thirty-four columns, in the same
			// order as in allSignalsView.
			gridSecond.Columns["Spread"].Visible = false;



			gridSecond.Columns["Spread"].OptionsColumn.ShowInCustomizationForm = true;



			gridSecond.Columns["Candle_Scale_1D"].Visible = false;



			gridSecond.Columns["Candle_Scale_1D"].OptionsColumn.ShowInCustomizationForm = true;



			gridSecond.Columns["STR_TM"].Visible = false;



			gridSecond.Columns["STR_TM"].OptionsColumn.ShowInCustomizationForm = true;



			gridSecond.Columns["BID"].Visible = false;



			gridSecond.Columns["BID"].OptionsColumn.ShowInCustomizationForm = true;



			gridSecond.Columns["ASK"].Visible = false;



			gridSecond.Columns["ASK"].OptionsColumn.ShowInCustomizationForm = true;



			gridSecond.Columns["FH_1D"].Visible = false;



			gridSecond.Columns["FH_1D"].OptionsColumn.ShowInCustomizationForm = true;



			gridSecond.Columns["FL_1D"].Visible = false;



			gridSecond.Columns["FL_1D"].OptionsColumn.ShowInCustomizationForm = true;



			gridSecond.Columns["FC_1D"].Visible = false;



			gridSecond.Columns["FC_1D"].OptionsColumn.ShowInCustomizationForm = true;



			gridSecond.Columns["Category"].Visible = false;



			gridSecond.Columns["Category"].OptionsColumn.ShowInCustomizationForm = true;



			gridSecond.Columns["OP"].Visible = false;



			gridSecond.Columns["OP"].OptionsColumn.ShowInCustomizationForm = true;



			gridSecond.Columns["HI"].Visible = false;



			gridSecond.Columns["HI"].OptionsColumn.ShowInCustomizationForm = true;



			gridSecond.Columns["LO"].Visible = false;



			gridSecond.Columns["LO"].OptionsColumn.ShowInCustomizationForm = true;



			gridSecond.Columns["CL"].Visible = false;



			gridSecond.Columns["CL"].OptionsColumn.ShowInCustomizationForm = true;



			gridSecond.Columns["Prev_High"].Visible = false;



			gridSecond.Columns["Prev_High"].OptionsColumn.ShowInCustomizationForm = true;



			gridSecond.Columns["Prev_Low"].Visible = false;



			gridSecond.Columns["Prev_Low"].OptionsColumn.ShowInCustomizationForm = true;



			gridSecond.Columns["meta_info"].Visible = false;



			gridSecond.Columns["meta_info"].OptionsColumn.ShowInCustomizationForm = true;



			// High_Timestamp and Low_Timestamp stay hidden and listed in gridSecond, matching the
			// first view.
			gridSecond.Columns["High_Timestamp"].Visible = false;



			gridSecond.Columns["High_Timestamp"].OptionsColumn.ShowInCustomizationForm = true;



			gridSecond.Columns["Low_Timestamp"].Visible = false;



			gridSecond.Columns["Low_Timestamp"].OptionsColumn.ShowInCustomizationForm = true;



			gridSecond.Columns["F7"].Visible = false;



			gridSecond.Columns["F7"].OptionsColumn.ShowInCustomizationForm = true;



			gridSecond.Columns["OP2"].Visible = false;



			gridSecond.Columns["OP2"].OptionsColumn.ShowInCustomizationForm = true;



			gridSecond.Columns["Volatility"].Visible = false;



			gridSecond.Columns["Volatility"].OptionsColumn.ShowInCustomizationForm = true;



			gridSecond.Columns["Volatility_Timestamp"].Visible = false;



			gridSecond.Columns["Volatility_Timestamp"].OptionsColumn.ShowInCustomizationForm = true;



			gridSecond.Columns["Fake_Volatility"].Visible = false;



			gridSecond.Columns["Fake_Volatility"].OptionsColumn.ShowInCustomizationForm = true;



			gridSecond.Columns["Ticks"].Visible = false;



			gridSecond.Columns["Ticks"].OptionsColumn.ShowInCustomizationForm = true;



			gridSecond.Columns["MF_1_ATR"].Visible = false;



			gridSecond.Columns["MF_1_ATR"].OptionsColumn.ShowInCustomizationForm = true;



			gridSecond.Columns["d_oclhs"].Visible = false;



			gridSecond.Columns["d_oclhs"].OptionsColumn.ShowInCustomizationForm = true;



			gridSecond.Columns["m_oclhs"].Visible = false;



			gridSecond.Columns["m_oclhs"].OptionsColumn.ShowInCustomizationForm = true;



			gridSecond.Columns["s_oclhs"].Visible = false;



			gridSecond.Columns["s_oclhs"].OptionsColumn.ShowInCustomizationForm = true;



			gridSecond.Columns["News_Timestamp"].Visible = false;



			gridSecond.Columns["News_Timestamp"].OptionsColumn.ShowInCustomizationForm = true;



			gridSecond.Columns["FH1W"].Visible = false;



			gridSecond.Columns["FH1W"].OptionsColumn.ShowInCustomizationForm = true;



			gridSecond.Columns["TN3W"].Visible = false;



			gridSecond.Columns["TN3W"].OptionsColumn.ShowInCustomizationForm = true;



			gridSecond.Columns["RHSide"].Visible = false;



			gridSecond.Columns["RHSide"].OptionsColumn.ShowInCustomizationForm = true;



			gridSecond.Columns["Sync_Up"].Visible = false;



			gridSecond.Columns["Sync_Up"].OptionsColumn.ShowInCustomizationForm = true;



			// Sync_Up_1 ends the gridSecond block, and the sequence starts again for
			// thirdSignalsView.
			gridSecond.Columns["Sync_Up_1"].Visible = false;



			gridSecond.Columns["Sync_Up_1"].OptionsColumn.ShowInCustomizationForm = true;



			// thirdSignalsView gets the same layout again. Per view, 11 columns end up shown and
			// unlisted, 35 are set hidden and listed, and 12 are given a position, which makes 46
			// distinct column names in total.
			thirdSignalsView.Columns["News"].Visible = true;



			thirdSignalsView.Columns["News"].OptionsColumn.ShowInCustomizationForm = false;







			thirdSignalsView.Columns["ADF_5"].Visible = true;



			thirdSignalsView.Columns["ADF_5"].OptionsColumn.ShowInCustomizationForm = false;







			thirdSignalsView.Columns["ADF_F"].Visible = true;



			thirdSignalsView.Columns["ADF_F"].OptionsColumn.ShowInCustomizationForm = false;







			thirdSignalsView.Columns["ADF_10"].Visible = true;



			thirdSignalsView.Columns["ADF_10"].OptionsColumn.ShowInCustomizationForm = false;







			// ADF_SF is hidden and listed in thirdSignalsView too, while the core columns around
			// it stay shown and unlisted.
			thirdSignalsView.Columns["ADF_SF"].Visible = false;



			thirdSignalsView.Columns["ADF_SF"].OptionsColumn.ShowInCustomizationForm = true;







			thirdSignalsView.Columns["ADF_S20"].Visible = true;



			thirdSignalsView.Columns["ADF_S20"].OptionsColumn.ShowInCustomizationForm = false;







			thirdSignalsView.Columns["STR_MOM_F"].Visible = true;



			thirdSignalsView.Columns["STR_MOM_F"].OptionsColumn.ShowInCustomizationForm = false;







			thirdSignalsView.Columns["STR_ATTR_F"].Visible = true;



			thirdSignalsView.Columns["STR_ATTR_F"].OptionsColumn.ShowInCustomizationForm = false;







			thirdSignalsView.Columns["LVL_PNCH_F"].Visible = true;



			thirdSignalsView.Columns["LVL_PNCH_F"].OptionsColumn.ShowInCustomizationForm = false;







			thirdSignalsView.Columns["LVL_FRSH_ARW_F"].Visible = true;



			thirdSignalsView.Columns["LVL_FRSH_ARW_F"].OptionsColumn.ShowInCustomizationForm = false;







			thirdSignalsView.Columns["Lot_Size"].Visible = true;



			thirdSignalsView.Columns["Lot_Size"].OptionsColumn.ShowInCustomizationForm = false;







			thirdSignalsView.Columns["MF_1"].Visible = true;



			thirdSignalsView.Columns["MF_1"].OptionsColumn.ShowInCustomizationForm = false;







			// The ordering step in thirdSignalsView also starts with MF_1 at 13. The same line
			// order as in the earlier views gives the same placement rules.
			thirdSignalsView.Columns["MF_1"].VisibleIndex = 13;



			thirdSignalsView.Columns["News"].VisibleIndex = 2;



			thirdSignalsView.Columns["ADF_5"].VisibleIndex = 3;



			thirdSignalsView.Columns["ADF_F"].VisibleIndex = 4;



			thirdSignalsView.Columns["ADF_10"].VisibleIndex = 5;



			thirdSignalsView.Columns["ADF_SF"].VisibleIndex = 6;



			thirdSignalsView.Columns["ADF_S20"].VisibleIndex = 7;



			thirdSignalsView.Columns["STR_MOM_F"].VisibleIndex = 8;



			thirdSignalsView.Columns["STR_ATTR_F"].VisibleIndex = 9;



			thirdSignalsView.Columns["LVL_PNCH_F"].VisibleIndex = 10;



			thirdSignalsView.Columns["LVL_FRSH_ARW_F"].VisibleIndex = 11;



			thirdSignalsView.Columns["Lot_Size"].VisibleIndex = 12;



			// thirdSignalsView's hidden-and-listed group begins with Spread, as in the earlier
			// views.
			thirdSignalsView.Columns["Spread"].Visible = false;



			thirdSignalsView.Columns["Spread"].OptionsColumn.ShowInCustomizationForm = true;



			thirdSignalsView.Columns["Candle_Scale_1D"].Visible = false;



			thirdSignalsView.Columns["Candle_Scale_1D"].OptionsColumn.ShowInCustomizationForm = true;



			thirdSignalsView.Columns["STR_TM"].Visible = false;



			thirdSignalsView.Columns["STR_TM"].OptionsColumn.ShowInCustomizationForm = true;



			thirdSignalsView.Columns["BID"].Visible = false;



			thirdSignalsView.Columns["BID"].OptionsColumn.ShowInCustomizationForm = true;



			thirdSignalsView.Columns["ASK"].Visible = false;



			thirdSignalsView.Columns["ASK"].OptionsColumn.ShowInCustomizationForm = true;



			thirdSignalsView.Columns["FH_1D"].Visible = false;



			thirdSignalsView.Columns["FH_1D"].OptionsColumn.ShowInCustomizationForm = true;



			thirdSignalsView.Columns["FL_1D"].Visible = false;



			thirdSignalsView.Columns["FL_1D"].OptionsColumn.ShowInCustomizationForm = true;



			thirdSignalsView.Columns["FC_1D"].Visible = false;



			thirdSignalsView.Columns["FC_1D"].OptionsColumn.ShowInCustomizationForm = true;



			thirdSignalsView.Columns["Category"].Visible = false;



			thirdSignalsView.Columns["Category"].OptionsColumn.ShowInCustomizationForm = true;



			thirdSignalsView.Columns["OP"].Visible = false;



			thirdSignalsView.Columns["OP"].OptionsColumn.ShowInCustomizationForm = true;



			thirdSignalsView.Columns["HI"].Visible = false;



			thirdSignalsView.Columns["HI"].OptionsColumn.ShowInCustomizationForm = true;



			thirdSignalsView.Columns["LO"].Visible = false;



			thirdSignalsView.Columns["LO"].OptionsColumn.ShowInCustomizationForm = true;



			thirdSignalsView.Columns["CL"].Visible = false;



			thirdSignalsView.Columns["CL"].OptionsColumn.ShowInCustomizationForm = true;



			thirdSignalsView.Columns["Prev_High"].Visible = false;



			thirdSignalsView.Columns["Prev_High"].OptionsColumn.ShowInCustomizationForm = true;



			thirdSignalsView.Columns["Prev_Low"].Visible = false;



			thirdSignalsView.Columns["Prev_Low"].OptionsColumn.ShowInCustomizationForm = true;



			thirdSignalsView.Columns["meta_info"].Visible = false;



			thirdSignalsView.Columns["meta_info"].OptionsColumn.ShowInCustomizationForm = true;



			thirdSignalsView.Columns["High_Timestamp"].Visible = false;



			thirdSignalsView.Columns["High_Timestamp"].OptionsColumn.ShowInCustomizationForm = true;



			thirdSignalsView.Columns["Low_Timestamp"].Visible = false;



			thirdSignalsView.Columns["Low_Timestamp"].OptionsColumn.ShowInCustomizationForm = true;



			thirdSignalsView.Columns["F7"].Visible = false;



			thirdSignalsView.Columns["F7"].OptionsColumn.ShowInCustomizationForm = true;



			thirdSignalsView.Columns["OP2"].Visible = false;



			thirdSignalsView.Columns["OP2"].OptionsColumn.ShowInCustomizationForm = true;



			thirdSignalsView.Columns["Volatility"].Visible = false;



			thirdSignalsView.Columns["Volatility"].OptionsColumn.ShowInCustomizationForm = true;



			thirdSignalsView.Columns["Volatility_Timestamp"].Visible = false;



			thirdSignalsView.Columns["Volatility_Timestamp"].OptionsColumn.ShowInCustomizationForm = true;



			thirdSignalsView.Columns["Fake_Volatility"].Visible = false;



			thirdSignalsView.Columns["Fake_Volatility"].OptionsColumn.ShowInCustomizationForm = true;



			thirdSignalsView.Columns["Ticks"].Visible = false;



			thirdSignalsView.Columns["Ticks"].OptionsColumn.ShowInCustomizationForm = true;



			// MF_1_ATR is hidden in thirdSignalsView while MF_1 stays shown at slot 13.
			thirdSignalsView.Columns["MF_1_ATR"].Visible = false;



			thirdSignalsView.Columns["MF_1_ATR"].OptionsColumn.ShowInCustomizationForm = true;



			thirdSignalsView.Columns["d_oclhs"].Visible = false;



			thirdSignalsView.Columns["d_oclhs"].OptionsColumn.ShowInCustomizationForm = true;



			thirdSignalsView.Columns["m_oclhs"].Visible = false;



			thirdSignalsView.Columns["m_oclhs"].OptionsColumn.ShowInCustomizationForm = true;



			thirdSignalsView.Columns["s_oclhs"].Visible = false;



			thirdSignalsView.Columns["s_oclhs"].OptionsColumn.ShowInCustomizationForm = true;



			thirdSignalsView.Columns["News_Timestamp"].Visible = false;



			thirdSignalsView.Columns["News_Timestamp"].OptionsColumn.ShowInCustomizationForm = true;



			thirdSignalsView.Columns["FH1W"].Visible = false;



			thirdSignalsView.Columns["FH1W"].OptionsColumn.ShowInCustomizationForm = true;



			thirdSignalsView.Columns["TN3W"].Visible = false;



			thirdSignalsView.Columns["TN3W"].OptionsColumn.ShowInCustomizationForm = true;



			thirdSignalsView.Columns["RHSide"].Visible = false;



			thirdSignalsView.Columns["RHSide"].OptionsColumn.ShowInCustomizationForm = true;



			thirdSignalsView.Columns["Sync_Up"].Visible = false;



			thirdSignalsView.Columns["Sync_Up"].OptionsColumn.ShowInCustomizationForm = true;



			// Sync_Up_1 ends the thirdSignalsView block.
			thirdSignalsView.Columns["Sync_Up_1"].Visible = false;



			thirdSignalsView.Columns["Sync_Up_1"].OptionsColumn.ShowInCustomizationForm = true;



			// alertView takes the same layout without change, even though its field name does not
			// follow the pattern of the other views. Every column name used here must therefore
			// exist in alertView too.
			alertView.Columns["News"].Visible = true;



			alertView.Columns["News"].OptionsColumn.ShowInCustomizationForm = false;







			alertView.Columns["ADF_5"].Visible = true;



			alertView.Columns["ADF_5"].OptionsColumn.ShowInCustomizationForm = false;







			alertView.Columns["ADF_F"].Visible = true;



			alertView.Columns["ADF_F"].OptionsColumn.ShowInCustomizationForm = false;







			alertView.Columns["ADF_10"].Visible = true;



			alertView.Columns["ADF_10"].OptionsColumn.ShowInCustomizationForm = false;







			// ADF_SF is again the hidden-and-listed exception in the alertView core group.
			alertView.Columns["ADF_SF"].Visible = false;



			alertView.Columns["ADF_SF"].OptionsColumn.ShowInCustomizationForm = true;







			alertView.Columns["ADF_S20"].Visible = true;



			alertView.Columns["ADF_S20"].OptionsColumn.ShowInCustomizationForm = false;







			alertView.Columns["STR_MOM_F"].Visible = true;



			alertView.Columns["STR_MOM_F"].OptionsColumn.ShowInCustomizationForm = false;







			alertView.Columns["STR_ATTR_F"].Visible = true;



			alertView.Columns["STR_ATTR_F"].OptionsColumn.ShowInCustomizationForm = false;







			alertView.Columns["LVL_PNCH_F"].Visible = true;



			alertView.Columns["LVL_PNCH_F"].OptionsColumn.ShowInCustomizationForm = false;







			alertView.Columns["LVL_FRSH_ARW_F"].Visible = true;



			alertView.Columns["LVL_FRSH_ARW_F"].OptionsColumn.ShowInCustomizationForm = false;







			alertView.Columns["Lot_Size"].Visible = true;



			alertView.Columns["Lot_Size"].OptionsColumn.ShowInCustomizationForm = false;







			alertView.Columns["MF_1"].Visible = true;



			alertView.Columns["MF_1"].OptionsColumn.ShowInCustomizationForm = false;







			// The ordering step in alertView matches the other views: MF_1 at 13 first, then News
			// at 2 up to Lot_Size at 12.
			alertView.Columns["MF_1"].VisibleIndex = 13;



			alertView.Columns["News"].VisibleIndex = 2;



			alertView.Columns["ADF_5"].VisibleIndex = 3;



			alertView.Columns["ADF_F"].VisibleIndex = 4;



			alertView.Columns["ADF_10"].VisibleIndex = 5;



			alertView.Columns["ADF_SF"].VisibleIndex = 6;



			alertView.Columns["ADF_S20"].VisibleIndex = 7;



			alertView.Columns["STR_MOM_F"].VisibleIndex = 8;



			alertView.Columns["STR_ATTR_F"].VisibleIndex = 9;



			alertView.Columns["LVL_PNCH_F"].VisibleIndex = 10;



			alertView.Columns["LVL_FRSH_ARW_F"].VisibleIndex = 11;



			alertView.Columns["Lot_Size"].VisibleIndex = 12;



			// alertView's hidden-and-listed group uses the same thirty-four columns as the first
			// three views.
			alertView.Columns["Spread"].Visible = false;



			alertView.Columns["Spread"].OptionsColumn.ShowInCustomizationForm = true;



			alertView.Columns["Candle_Scale_1D"].Visible = false;



			alertView.Columns["Candle_Scale_1D"].OptionsColumn.ShowInCustomizationForm = true;



			alertView.Columns["STR_TM"].Visible = false;



			alertView.Columns["STR_TM"].OptionsColumn.ShowInCustomizationForm = true;



			alertView.Columns["BID"].Visible = false;



			alertView.Columns["BID"].OptionsColumn.ShowInCustomizationForm = true;



			alertView.Columns["ASK"].Visible = false;



			alertView.Columns["ASK"].OptionsColumn.ShowInCustomizationForm = true;



			alertView.Columns["FH_1D"].Visible = false;



			alertView.Columns["FH_1D"].OptionsColumn.ShowInCustomizationForm = true;



			alertView.Columns["FL_1D"].Visible = false;



			alertView.Columns["FL_1D"].OptionsColumn.ShowInCustomizationForm = true;



			alertView.Columns["FC_1D"].Visible = false;



			alertView.Columns["FC_1D"].OptionsColumn.ShowInCustomizationForm = true;



			alertView.Columns["Category"].Visible = false;



			alertView.Columns["Category"].OptionsColumn.ShowInCustomizationForm = true;



			alertView.Columns["OP"].Visible = false;



			alertView.Columns["OP"].OptionsColumn.ShowInCustomizationForm = true;



			alertView.Columns["HI"].Visible = false;



			alertView.Columns["HI"].OptionsColumn.ShowInCustomizationForm = true;



			alertView.Columns["LO"].Visible = false;



			alertView.Columns["LO"].OptionsColumn.ShowInCustomizationForm = true;



			alertView.Columns["CL"].Visible = false;



			alertView.Columns["CL"].OptionsColumn.ShowInCustomizationForm = true;



			alertView.Columns["Prev_High"].Visible = false;



			alertView.Columns["Prev_High"].OptionsColumn.ShowInCustomizationForm = true;



			alertView.Columns["Prev_Low"].Visible = false;



			alertView.Columns["Prev_Low"].OptionsColumn.ShowInCustomizationForm = true;



			alertView.Columns["meta_info"].Visible = false;



			alertView.Columns["meta_info"].OptionsColumn.ShowInCustomizationForm = true;



			alertView.Columns["High_Timestamp"].Visible = false;



			alertView.Columns["High_Timestamp"].OptionsColumn.ShowInCustomizationForm = true;



			alertView.Columns["Low_Timestamp"].Visible = false;



			alertView.Columns["Low_Timestamp"].OptionsColumn.ShowInCustomizationForm = true;



			alertView.Columns["F7"].Visible = false;



			alertView.Columns["F7"].OptionsColumn.ShowInCustomizationForm = true;



			alertView.Columns["OP2"].Visible = false;



			alertView.Columns["OP2"].OptionsColumn.ShowInCustomizationForm = true;



			alertView.Columns["Volatility"].Visible = false;



			alertView.Columns["Volatility"].OptionsColumn.ShowInCustomizationForm = true;



			alertView.Columns["Volatility_Timestamp"].Visible = false;



			alertView.Columns["Volatility_Timestamp"].OptionsColumn.ShowInCustomizationForm = true;



			alertView.Columns["Fake_Volatility"].Visible = false;



			alertView.Columns["Fake_Volatility"].OptionsColumn.ShowInCustomizationForm = true;



			alertView.Columns["Ticks"].Visible = false;



			alertView.Columns["Ticks"].OptionsColumn.ShowInCustomizationForm = true;



			alertView.Columns["MF_1_ATR"].Visible = false;



			alertView.Columns["MF_1_ATR"].OptionsColumn.ShowInCustomizationForm = true;



			alertView.Columns["d_oclhs"].Visible = false;



			alertView.Columns["d_oclhs"].OptionsColumn.ShowInCustomizationForm = true;



			alertView.Columns["m_oclhs"].Visible = false;



			alertView.Columns["m_oclhs"].OptionsColumn.ShowInCustomizationForm = true;



			alertView.Columns["s_oclhs"].Visible = false;



			alertView.Columns["s_oclhs"].OptionsColumn.ShowInCustomizationForm = true;



			// News_Timestamp is hidden in alertView while News stays shown at slot 2.
			alertView.Columns["News_Timestamp"].Visible = false;



			alertView.Columns["News_Timestamp"].OptionsColumn.ShowInCustomizationForm = true;



			alertView.Columns["FH1W"].Visible = false;



			alertView.Columns["FH1W"].OptionsColumn.ShowInCustomizationForm = true;



			alertView.Columns["TN3W"].Visible = false;



			alertView.Columns["TN3W"].OptionsColumn.ShowInCustomizationForm = true;



			alertView.Columns["RHSide"].Visible = false;



			alertView.Columns["RHSide"].OptionsColumn.ShowInCustomizationForm = true;



			alertView.Columns["Sync_Up"].Visible = false;



			alertView.Columns["Sync_Up"].OptionsColumn.ShowInCustomizationForm = true;



			alertView.Columns["Sync_Up_1"].Visible = false;



			alertView.Columns["Sync_Up_1"].OptionsColumn.ShowInCustomizationForm = true;



			// fifthSignalsView is the last view to receive the layout, and its settings are the
			// same as in the four blocks before it.
			fifthSignalsView.Columns["News"].Visible = true;



			fifthSignalsView.Columns["News"].OptionsColumn.ShowInCustomizationForm = false;







			fifthSignalsView.Columns["ADF_5"].Visible = true;



			fifthSignalsView.Columns["ADF_5"].OptionsColumn.ShowInCustomizationForm = false;







			fifthSignalsView.Columns["ADF_F"].Visible = true;



			fifthSignalsView.Columns["ADF_F"].OptionsColumn.ShowInCustomizationForm = false;







			fifthSignalsView.Columns["ADF_10"].Visible = true;



			fifthSignalsView.Columns["ADF_10"].OptionsColumn.ShowInCustomizationForm = false;







			// ADF_SF in fifthSignalsView is hidden and listed, matching every other view.
			fifthSignalsView.Columns["ADF_SF"].Visible = false;



			fifthSignalsView.Columns["ADF_SF"].OptionsColumn.ShowInCustomizationForm = true;







			fifthSignalsView.Columns["ADF_S20"].Visible = true;



			fifthSignalsView.Columns["ADF_S20"].OptionsColumn.ShowInCustomizationForm = false;







			fifthSignalsView.Columns["STR_MOM_F"].Visible = true;



			fifthSignalsView.Columns["STR_MOM_F"].OptionsColumn.ShowInCustomizationForm = false;







			fifthSignalsView.Columns["STR_ATTR_F"].Visible = true;



			fifthSignalsView.Columns["STR_ATTR_F"].OptionsColumn.ShowInCustomizationForm = false;







			fifthSignalsView.Columns["LVL_PNCH_F"].Visible = true;



			fifthSignalsView.Columns["LVL_PNCH_F"].OptionsColumn.ShowInCustomizationForm = false;







			fifthSignalsView.Columns["LVL_FRSH_ARW_F"].Visible = true;



			fifthSignalsView.Columns["LVL_FRSH_ARW_F"].OptionsColumn.ShowInCustomizationForm = false;







			fifthSignalsView.Columns["Lot_Size"].Visible = true;



			fifthSignalsView.Columns["Lot_Size"].OptionsColumn.ShowInCustomizationForm = false;







			fifthSignalsView.Columns["MF_1"].Visible = true;



			fifthSignalsView.Columns["MF_1"].OptionsColumn.ShowInCustomizationForm = false;







			// The last ordering step again starts with MF_1 at 13 and then climbs from News at 2
			// to Lot_Size at 12.
			fifthSignalsView.Columns["MF_1"].VisibleIndex = 13;



			fifthSignalsView.Columns["News"].VisibleIndex = 2;



			fifthSignalsView.Columns["ADF_5"].VisibleIndex = 3;



			fifthSignalsView.Columns["ADF_F"].VisibleIndex = 4;



			fifthSignalsView.Columns["ADF_10"].VisibleIndex = 5;



			fifthSignalsView.Columns["ADF_SF"].VisibleIndex = 6;



			fifthSignalsView.Columns["ADF_S20"].VisibleIndex = 7;



			fifthSignalsView.Columns["STR_MOM_F"].VisibleIndex = 8;



			fifthSignalsView.Columns["STR_ATTR_F"].VisibleIndex = 9;



			fifthSignalsView.Columns["LVL_PNCH_F"].VisibleIndex = 10;



			fifthSignalsView.Columns["LVL_FRSH_ARW_F"].VisibleIndex = 11;



			fifthSignalsView.Columns["Lot_Size"].VisibleIndex = 12;



			// fifthSignalsView's hidden-and-listed group starts here, with the same thirty-four
			// columns in the same order.
			fifthSignalsView.Columns["Spread"].Visible = false;



			fifthSignalsView.Columns["Spread"].OptionsColumn.ShowInCustomizationForm = true;



			fifthSignalsView.Columns["Candle_Scale_1D"].Visible = false;



			fifthSignalsView.Columns["Candle_Scale_1D"].OptionsColumn.ShowInCustomizationForm = true;



			fifthSignalsView.Columns["STR_TM"].Visible = false;



			fifthSignalsView.Columns["STR_TM"].OptionsColumn.ShowInCustomizationForm = true;



			fifthSignalsView.Columns["BID"].Visible = false;



			fifthSignalsView.Columns["BID"].OptionsColumn.ShowInCustomizationForm = true;



			fifthSignalsView.Columns["ASK"].Visible = false;



			fifthSignalsView.Columns["ASK"].OptionsColumn.ShowInCustomizationForm = true;



			fifthSignalsView.Columns["FH_1D"].Visible = false;



			fifthSignalsView.Columns["FH_1D"].OptionsColumn.ShowInCustomizationForm = true;



			fifthSignalsView.Columns["FL_1D"].Visible = false;



			fifthSignalsView.Columns["FL_1D"].OptionsColumn.ShowInCustomizationForm = true;



			fifthSignalsView.Columns["FC_1D"].Visible = false;



			fifthSignalsView.Columns["FC_1D"].OptionsColumn.ShowInCustomizationForm = true;



			fifthSignalsView.Columns["Category"].Visible = false;



			fifthSignalsView.Columns["Category"].OptionsColumn.ShowInCustomizationForm = true;



			fifthSignalsView.Columns["OP"].Visible = false;



			fifthSignalsView.Columns["OP"].OptionsColumn.ShowInCustomizationForm = true;



			fifthSignalsView.Columns["HI"].Visible = false;



			fifthSignalsView.Columns["HI"].OptionsColumn.ShowInCustomizationForm = true;



			fifthSignalsView.Columns["LO"].Visible = false;



			fifthSignalsView.Columns["LO"].OptionsColumn.ShowInCustomizationForm = true;



			fifthSignalsView.Columns["CL"].Visible = false;



			fifthSignalsView.Columns["CL"].OptionsColumn.ShowInCustomizationForm = true;



			fifthSignalsView.Columns["Prev_High"].Visible = false;



			fifthSignalsView.Columns["Prev_High"].OptionsColumn.ShowInCustomizationForm = true;



			fifthSignalsView.Columns["Prev_Low"].Visible = false;



			fifthSignalsView.Columns["Prev_Low"].OptionsColumn.ShowInCustomizationForm = true;



			fifthSignalsView.Columns["meta_info"].Visible = false;



			fifthSignalsView.Columns["meta_info"].OptionsColumn.ShowInCustomizationForm = true;



			fifthSignalsView.Columns["High_Timestamp"].Visible = false;



			fifthSignalsView.Columns["High_Timestamp"].OptionsColumn.ShowInCustomizationForm = true;



			fifthSignalsView.Columns["Low_Timestamp"].Visible = false;



			fifthSignalsView.Columns["Low_Timestamp"].OptionsColumn.ShowInCustomizationForm = true;



			fifthSignalsView.Columns["F7"].Visible = false;



			fifthSignalsView.Columns["F7"].OptionsColumn.ShowInCustomizationForm = true;



			fifthSignalsView.Columns["OP2"].Visible = false;



			fifthSignalsView.Columns["OP2"].OptionsColumn.ShowInCustomizationForm = true;



			fifthSignalsView.Columns["Volatility"].Visible = false;



			fifthSignalsView.Columns["Volatility"].OptionsColumn.ShowInCustomizationForm = true;



			fifthSignalsView.Columns["Volatility_Timestamp"].Visible = false;



			fifthSignalsView.Columns["Volatility_Timestamp"].OptionsColumn.ShowInCustomizationForm = true;



			fifthSignalsView.Columns["Fake_Volatility"].Visible = false;



			fifthSignalsView.Columns["Fake_Volatility"].OptionsColumn.ShowInCustomizationForm = true;



			fifthSignalsView.Columns["Ticks"].Visible = false;



			fifthSignalsView.Columns["Ticks"].OptionsColumn.ShowInCustomizationForm = true;



			fifthSignalsView.Columns["MF_1_ATR"].Visible = false;



			fifthSignalsView.Columns["MF_1_ATR"].OptionsColumn.ShowInCustomizationForm = true;



			fifthSignalsView.Columns["d_oclhs"].Visible = false;



			fifthSignalsView.Columns["d_oclhs"].OptionsColumn.ShowInCustomizationForm = true;



			fifthSignalsView.Columns["m_oclhs"].Visible = false;



			fifthSignalsView.Columns["m_oclhs"].OptionsColumn.ShowInCustomizationForm = true;



			fifthSignalsView.Columns["s_oclhs"].Visible = false;



			fifthSignalsView.Columns["s_oclhs"].OptionsColumn.ShowInCustomizationForm = true;



			fifthSignalsView.Columns["News_Timestamp"].Visible = false;



			fifthSignalsView.Columns["News_Timestamp"].OptionsColumn.ShowInCustomizationForm = true;



			fifthSignalsView.Columns["FH1W"].Visible = false;



			fifthSignalsView.Columns["FH1W"].OptionsColumn.ShowInCustomizationForm = true;



			fifthSignalsView.Columns["TN3W"].Visible = false;



			fifthSignalsView.Columns["TN3W"].OptionsColumn.ShowInCustomizationForm = true;



			fifthSignalsView.Columns["RHSide"].Visible = false;



			fifthSignalsView.Columns["RHSide"].OptionsColumn.ShowInCustomizationForm = true;



			fifthSignalsView.Columns["Sync_Up"].Visible = false;



			fifthSignalsView.Columns["Sync_Up"].OptionsColumn.ShowInCustomizationForm = true;



			// Sync_Up_1 is the last setting in the method. No refresh or layout call follows it;
			// the method only sets column properties.
			fifthSignalsView.Columns["Sync_Up_1"].Visible = false;



			fifthSignalsView.Columns["Sync_Up_1"].OptionsColumn.ShowInCustomizationForm = true;
		}
	}
}
