/*
 * Rebuilds columnGrid as eight text columns from "name,position" entries and orders them, and
 * separately tests whether a broadcast record's exchange character and scrip code fall in one of
 * two fixed code ranges. The two methods share no state.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace HelperUtility
{
    public partial class EventsTracker : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildColumns(string[] a)
        {
            try
            {
                // Clearing first makes repeated calls replace the column set rather than add to
                // it.
                columnGrid.Columns.Clear();


                DataGridViewTextBoxColumn colScripCode = new DataGridViewTextBoxColumn();
                colScripCode.Name = a[0].Split(',')[0];
                colScripCode.HeaderText = a[0].Split(',')[0];


                DataGridViewTextBoxColumn colDecriptor = new DataGridViewTextBoxColumn();
                colDecriptor.HeaderText = a[1].Split(',')[0];
                colDecriptor.Name = a[1].Split(',')[0];

                DataGridViewTextBoxColumn colClose = new DataGridViewTextBoxColumn();
                colClose.HeaderText = a[2].Split(',')[0];
                colClose.Name = a[2].Split(',')[0];



                DataGridViewTextBoxColumn colHighrange = new DataGridViewTextBoxColumn();
                colHighrange.HeaderText = a[3].Split(',')[0];
                colHighrange.Name = a[3].Split(',')[0];


                DataGridViewTextBoxColumn colLowRange = new DataGridViewTextBoxColumn();
                colLowRange.HeaderText = a[4].Split(',')[0];
                colLowRange.Name = a[4].Split(',')[0];


                DataGridViewTextBoxColumn colLowDPR = new DataGridViewTextBoxColumn();
                colLowDPR.HeaderText = a[5].Split(',')[0];
                colLowDPR.Name = a[5].Split(',')[0];

                DataGridViewTextBoxColumn colHighDPR = new DataGridViewTextBoxColumn();
                colHighDPR.HeaderText = a[6].Split(',')[0];
                colHighDPR.Name = a[6].Split(',')[0];

                DataGridViewTextBoxColumn LastUpdated = new DataGridViewTextBoxColumn();
                LastUpdated.HeaderText = a[7].Split(',')[0];
                LastUpdated.Name = a[7].Split(',')[0];


                // Columns are added in entry order, so index 7 below is the column built from
                // a[7].
                columnGrid.Columns.AddRange(new DataGridViewColumn[] { colScripCode, colDecriptor, colClose, colHighrange, colLowRange, colLowDPR, colHighDPR, LastUpdated });
                columnGrid.Columns[7].Width = 500;
                // Each column is found by a name taken from the string resources, and its
                // DisplayIndex must lie from zero to seven, or the assignment throws.
                columnGrid.Columns[StringResources.Strings.GetString(40598)].DisplayIndex = Convert.ToInt16(a[0].Split(',')[1]);
                columnGrid.Columns[StringResources.Strings.GetString(53670)].DisplayIndex = Convert.ToInt16(a[1].Split(',')[1]);
                columnGrid.Columns[StringResources.Strings.GetString(38808)].DisplayIndex = Convert.ToInt16(a[2].Split(',')[1]);
                columnGrid.Columns[StringResources.Strings.GetString(53694)].DisplayIndex = Convert.ToInt16(a[3].Split(',')[1]);
                columnGrid.Columns[StringResources.Strings.GetString(47412)].DisplayIndex = Convert.ToInt16(a[4].Split(',')[1]);
                columnGrid.Columns[StringResources.Strings.GetString(38820)].DisplayIndex = Convert.ToInt16(a[5].Split(',')[1]);
                columnGrid.Columns[StringResources.Strings.GetString(53718)].DisplayIndex = Convert.ToInt16(a[6].Split(',')[1]);

                columnGrid.Columns[StringResources.Strings.GetString(53738)].DisplayIndex = Convert.ToInt16(a[7].Split(',')[1]);


            }
            catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool IsIndexRec(IBcastCompleteRec SH1Rec)
        {
            if (SH1Rec.ExchChar=='N' &&  SH1Rec.ScripCode >= 26000 && SH1Rec.ScripCode <= 26099)
            {
                return true;
            }
            if (SH1Rec.ExchChar == 'B' &&  SH1Rec.ScripCode >= 999901 && SH1Rec.ScripCode <= 999999)
            {
                return true;
            }
            return false;

        }

    }
}
