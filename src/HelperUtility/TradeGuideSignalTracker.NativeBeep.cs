/*
 * Plays a beep through one shared NativeBeep object: the static constructor builds that instance,
 * and PlayBeep passes the requested sound type straight to MessageBeep.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using WeifenLuo.WinFormsUI.Docking;
using System.Data.SqlClient;
using Microsoft.VisualBasic;
using RestSharp;
using Newtonsoft.Json;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.ServiceModel.Syndication;
namespace HelperUtility
{
    public partial class TradeGuideSignalTracker : DockContent
    {
        private sealed partial class NativeBeep
        {
            /// <summary>
            /// Runs once, before NativeBeep is first used, so Instance is already set when any
            /// caller reads it.
            /// </summary>
            static NativeBeep()
            {
                Instance = new NativeBeep();
            }

            /// <summary>
            /// Adds no checks and returns nothing; the type value reaches MessageBeep unchanged.
            /// </summary>
            internal void PlayBeep(OldBeepTypes type)
            {
                MessageBeep(type);
            }

            // OldBeepTypes is declared once, in TradeGuideSignalTracker.PanelsAndBeeps.cs.
        }
    }
}
