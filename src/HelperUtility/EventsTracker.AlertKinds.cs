/*
 * Declares two private nested types for the EventsTracker docking panel: a record of row-highlight
 * settings and a numbered list of alert kinds. Each alert kind pairs its number with a Description
 * string. Code that reads either value must match the number or the text exactly as written here.
 */
#region References...

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

using WeifenLuo.WinFormsUI.Docking;
using Newtonsoft.Json.Linq;


#endregion
namespace HelperUtility
{
    public partial class EventsTracker : DockContent
    {
        /// <summary>
        /// This is a struct, so a copy read from a collection or property is a separate value.
        /// Setting fields on that copy leaves the stored one unchanged.
        /// </summary>
        private struct RowHighlight
        {
            public Boolean IsEnabled;
            public string Title;
            public Color BackColor;
            public Color TextColor;
        }

        /// <summary>
        /// The numbers run without gaps from 1 to 28, so default(AlertKind), which is 0, is not a
        /// named member. Code that casts stored integers back to this enum has to treat 0 and
        /// anything above 28 as unknown.
        /// </summary>
        private enum AlertKind
        {
            /// <summary>
            /// The Description text is separate from the member name and is case-sensitive in
            /// ordinal string comparisons. Renaming a member leaves it unchanged, and editing it
            /// leaves the number unchanged.
            /// </summary>
            [Description("CheckBoxAtHighOfDay")]
            High_of_Day = 1,
            [Description("CheckBoxAtLowOfDay")]
            Low_of_Day = 2,
            [Description("chk_OIInc")]
            Open_Int_Inc = 3,
            [Description("chk_OIDec")]
            Open_Int_Dec = 4,
            [Description("chk_AboveVWAP")]
            Above_VWAP = 5,
            [Description("Chk_BelowVWAP")]
            Below_VWAP = 6,
            [Description("chk_LargeTrade")]
            Large_Trade = 7,
            [Description("chk_LargeBid")]
            Large_Bid = 8,
            [Description("chk_LargeOffer")]
            Large_Offer = 9,
            [Description("chk_BrkResist1")]
            Break_Resist_1 = 10,
            [Description("chk_BrkResist2")]
            Break_Resist_2 = 11,
            [Description("chk_BrkResist3")]
            Break_Resist_3 = 12,
            [Description("chk_BrkSupp1")]
            Break_Support_1 = 13,
            [Description("chk_BrkSupp2")]
            Break_Support_2 = 14,
            [Description("chk_BrkSupp3")]
            Break_Support_3 = 15,
            [Description("chk_YearHigh")]
            Yearly_High = 16,
            [Description("chk_YearLow")]
            Yearly_Low = 17,
            [Description("chkbx_GapUp")]
            Gap_Up = 18,
            [Description("chkbx_GapDwn")]
            Gap_Down = 19,
            [Description("chk_AbovePivot")]
            Above_Pivot = 20,
            [Description("chk_BelowPivot")]
            Below_Pivot = 21,
            [Description("chk_FilledGapUp")]
            Filled_Gap_Up = 22,
            [Description("chk_FilledGapDwn")]
            Filled_Gap_Down = 23,
            [Description("chk_NoBuyer")]
            No_Buyer = 24,
            [Description("chk_NoSeller")]
            No_Seller = 25,
            [Description("chk_VolInc")]
            Vol_Greater_Prev_Vol = 26,
            [Description("chk_BrkPrevHigh")]
            High_Greater_Prev_High = 27,
            /// <summary>
            /// To add a kind, give it the next number, 29, so the existing numbers keep their
            /// meaning.
            /// </summary>
            [Description("chk_BrkPrevLow")]
            Low_Lesser_Prev_Low = 28,
        }
    }
}
