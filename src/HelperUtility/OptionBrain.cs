/*
 * A dockable window that shows option advice signals in two DevExpress grids (intraday and
 * positional), two performance pie charts, and two commentary text boxes. On load it binds the
 * grids to binding lists and starts a background thread. That thread posts requests to the advice
 * server, turns each JSON reply into a DataTable with a string splitter, and hands the results to
 * the UI thread through Invoke. After that, broadcast records update the last traded price in both
 * lists through a helper object. Grid events format and colour cells, keep column customisation
 * the same in both grids, and turn clicks on BUY/SELL cells into order messages raised on the
 * broadcast object.
 */
using CommonTypes.EOD;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.Customization;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace HelperUtility
{
    /// <summary>
    /// To inherit base methods and properties.
    /// </summary>
    public partial class OptionBrain : DockContent
    {
        #region GLOBAL DECLARATIONS

        /// <summary>
        /// The advice server's base address, from the program's setting OptionBrainApi.
        /// </summary>
        internal static string ApiAddress = System.Configuration.ConfigurationManager.AppSettings["OptionBrainApi"] ?? "https://tradeapi.example/api/";

        /// <summary>
        /// Broadcast object passed to the constructor. It supplies exchange data, the last data
        /// time and subscription status, raises BMDataOut for live records, and carries every
        /// outgoing message raised through RaiseOutMsgEventForTWS.
        /// </summary>
        BroadCastConverterObj ObjBCast;

        /// <summary>
        /// Exchange data array taken from the broadcast object and indexed by the exchange position
        /// that GetExchPosOnCode returns; index 1 is where future contracts for scrip codes
        /// 26000–26099 are looked up.
        /// </summary>
        ExchDataForIQS[] ExchDataIQS;

        internal MyParser ObjMyParser;

        bool IsMaximised = false;

        /// <summary>
        /// totalHeightIntraday and totalHeightPositional are captured in OptionBrain_Load once the
        /// designer layout is applied; the btn_max branch of MinimizeButton_Click restores both
        /// panels to these heights.
        /// </summary>
        int totalHeightSplitContainer = 0, totalHeightIntraday = 0, totalHeightPositional = 0;

        private List<Tuple<char, int>> SubscribedList = new List<Tuple<char, int>>();

        /// <summary>
        /// ColorBUY and ColorSELL colour the text of whole buy and sell rows and the BUY/SELL
        /// button captions; ColorLONG and ColorSHORT fill only the Status cell behind white text.
        /// </summary>
        private static Color ColorLONG = Color.FromArgb(44, 171, 64);
        private static Color ColorBUY = Color.Lime;
        private static Color ColorSELL = Color.Red;
        private static Color ColorSHORT = Color.FromArgb(232, 46, 36);


        /// <summary>
        /// Two popup notifiers set up in the constructor, the first with the green dialogue bitmap
        /// and the second with the red one, both drawing their text in the same 400x100 content
        /// area.
        /// </summary>
        private FrmTaskbarNotifier fmTaskbarNotifier = new FrmTaskbarNotifier();
        private FrmTaskbarNotifier fmTaskbarNotifier1 = new FrmTaskbarNotifier();


        private static MessageBeepPInvoke ObjMessageBeepPInvoke = MessageBeepPInvoke.theMessageBeepPInvoke;


        List<Tuple<string, string>> FavList = new List<Tuple<string, string>>();
        Dictionary<string, string> ExportedButton = new Dictionary<string, string>();
        string activeAdapter = "";
        string TraderID = "";

        private static readonly object LockObject = new object();

        internal string filterCondition = string.Empty;


        /// <summary>
        /// Broker action entries as caption/code pairs. Codes 63 and 64 are the same codes that
        /// GetGridViewForAction and GetSourceForAction map to the intraday and positional grid and
        /// list.
        /// </summary>
        private readonly BindingList<KeyValuePair<string, byte>> _cmbAction = new BindingList<KeyValuePair<string, byte>>();


        /// <summary>
        /// Created with argument 1 in the constructor and shut down by CleanupThreads when the form
        /// closes.
        /// </summary>
        private Threading ObjThreading;
        /// <summary>
        /// Helper that owns the master signal list, decides whether a broadcast record is
        /// subscribed, adds or updates signals from a DataTable row, and pushes new prices into a
        /// list.
        /// </summary>
        OptionBrainHelper ObjOptionBrainTrdGuide;

        /// <summary>
        /// TGSOBMasterList is shown in both grids only by ShowMasterList and is the fallback list
        /// of GetSourceForAction; IntraDaySource and PositionalSource are the lists SetDataSource
        /// binds to the intraday and positional grids.
        /// </summary>
        BindingList<TGSOBSignalBase> TGSOBMasterList = new BindingList<TGSOBSignalBase>();
        BindingList<TGSOBSignalBase> IntraDaySource = new BindingList<TGSOBSignalBase>();
        BindingList<TGSOBSignalBase> PositionalSource = new BindingList<TGSOBSignalBase>();


        /// <summary>
        /// True while ShowMasterList has both grids on the master list, false after
        /// ShowIntradayList.
        /// </summary>
        bool isImmediate = true;

        bool isTraderDuplicate = false;

        /// <summary>
        /// Set when a column is dropped or double-clicked in a customisation form;
        /// GridView_ColumnFilterChanged acts on it once and then clears it together with
        /// CurrentWindowList.
        /// </summary>
        public bool DragDropFlag;

        /// <summary>
        /// LastSessionList supplies the values offered for Status in the filter editor;
        /// CurrentWindowList collects field names of columns changed while a customisation form was
        /// open.
        /// </summary>
        List<string> LastSessionList = new List<string>();
        List<string> CurrentWindowList = new List<string>();

        /// <summary>
        /// Values offered for the Action property in the filter editor combobox.
        /// </summary>
        List<string> BuySellButtonList = new List<string>
            {
                "BUY",
                "SELL"
            };

        /// <summary>
        /// Button editors that GridView_CustomRowCellEdit assigns to the Action cell, chosen by the
        /// signal's action; both send clicks to ActionButton_ButtonClick, and ApplyGridFont keeps
        /// their caption font in line with the grids.
        /// </summary>
        RepositoryItemButtonEdit editBuy = new RepositoryItemButtonEdit();
        RepositoryItemButtonEdit editSell = new RepositoryItemButtonEdit();

        #endregion

        DataGridViewComboBoxColumn comboActionColumns;

        /// <summary>
        /// Dictionary holding panel controls and their visibility aspects.
        /// </summary>
        public Dictionary<string, Panel> prdList = new Dictionary<string, Panel>();

        /// <summary>
        /// Container for splitter instances.
        /// </summary>
        List<Splitter> PanelSplitList = new List<Splitter>();

        private TGSOBSignalBase latestSignal = null;

        /// <summary>
        /// Total height of screen for getting response.
        /// </summary>
        private int WindowHeight;

        /// <summary>
        /// Backing field of SignalTimeToSetProperty; zero or below means no minimum signal time has
        /// been set yet.
        /// </summary>
        int signalTimeToSet = 0;
        int savedHeightIntraday = 0;
        int savedHeightPositional = 0;
        bool MaxMinIntraday = false;
        bool MaxMinPositional = false;

        /// <summary>
        /// InitializeComponent must run first because every later step uses designer controls. If
        /// any step throws, the exception is logged and construction stops there, so fields
        /// assigned later in the block, including the parser and the helper, stay null.
        /// </summary>
        public OptionBrain(BroadCastConverterObj BCastObj) //Constructor to get enit data and Bcast Object
        {
            // Starting value only; OptionBrain_Resize replaces it with the dock panel height once
            // the window is docked.
            WindowHeight = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height;
            try
            {
                InitializeComponent();

                #region Initialization
                ObjBCast = BCastObj;
                ExchDataIQS = BCastObj.ExchData;

                ObjThreading = new Threading(1);

                SetGUIProperties();
                gridScrollSelect();


                // Registers this window on the broadcast object so code holding that object can
                // reach it.
                ObjBCast.OptionBrain_Instance = this;

                // Forces the window handle into existence now; Invoke, used by the API methods on
                // the loader thread, needs a handle to post to.
                this.CreateHandle();
                InitPanelList();
                // This is a static property, so it turns off cross-thread checks for every control
                // in the process, not only for this form.
                System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
                #endregion

                #region Taskbar|Popup Properties

                //Green Taskbar
                fmTaskbarNotifier.SetBackgroundBitmap(Properties.Resources.Green_dialogue_box, Color.White);
                // Text inside the notifier is drawn in a 400x100 rectangle offset 15,12 from the
                // bitmap's top left corner.
                fmTaskbarNotifier.ContentRectangle = new Rectangle(15, 12, 400, 100);

                fmTaskbarNotifier1.SetBackgroundBitmap(Properties.Resources.Red_dialogue_box, Color.White);
                fmTaskbarNotifier1.ContentRectangle = new Rectangle(15, 12, 400, 100);
                #endregion


                // Created last in the constructor; OptionBrain_Load calls the helper straight
                // away, so these two must exist before the form is shown.
                ObjMyParser = new MyParser();
                ObjOptionBrainTrdGuide = new OptionBrainHelper(BCastObj);

            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// Keys match the Tag values that InitializeComponent gives panelIntraday and
        /// panelPositional. Dictionary.Add throws on a duplicate key, so this runs only once, from
        /// the constructor.
        /// </summary>
        private void InitPanelList()
        {
            prdList.Add("optionBrainTradeGuide", this.panelIntraday);
            prdList.Add("panelOptBrain", this.panelPositional);
        }

        /// <summary>
        /// Runs every time the form becomes visible. The Contains checks compare both caption and
        /// code, so repeated calls add each broker entry at most once: intraday goes to the front
        /// and positional to the end, and only when the subscription has the certificate.
        /// </summary>
        private void AddBrokerActions()
        {
            try
            {
                if (ObjBCast.SubscriptionStatus.HasSBCertificate)
                {
                    if (!this._cmbAction.Contains(new KeyValuePair<string, byte>("Broker INTRADAY", (byte)63)))
                    {
                        this._cmbAction.Insert(0, new KeyValuePair<string, byte>("Broker INTRADAY", (byte)63));
                    }

                    if (!this._cmbAction.Contains(new KeyValuePair<string, byte>("Broker POSITIONAL", (byte)64)))
                    {
                        this._cmbAction.Add(new KeyValuePair<string, byte>("Broker POSITIONAL", (byte)64));
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// Order matters here. The lists are bound before SetupGrids, which looks columns up by
        /// field name. The loader thread can start early because its Invoke calls wait until this
        /// handler has returned on the UI thread. Live data is subscribed only after the grids are
        /// set up, and the panel heights are recorded last for the restore button.
        /// </summary>
        private void OptionBrain_Load(object sender, EventArgs e)
        {
            try
            {
                SetDataSource();
                new Thread(LoadAllDataThread).Start();
                // TraderID is still its empty initial value at this point.
                ObjOptionBrainTrdGuide.SetTraderId(TraderID);

                SetupGrids();

                ObjBCast.BMDataOut += OnBroadcastData;
                totalHeightIntraday = panelIntraday.Height;
                totalHeightPositional = panelPositional.Height;
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }
        private void SetDataSource()
        {
            try
            {
                // The intraday grid shows IntraDaySource and the positional grid shows
                // PositionalSource; ShowMasterList and ShowIntradayList rebind both grids later.
                gridControl.DataSource = this.IntraDaySource;
                gridControlPositionalGrid.DataSource = this.PositionalSource;
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// While the field is zero or below, the setter ignores the value it is given and stores
        /// LastDataTime rounded down to a multiple of 180. Once the field is positive, later sets
        /// store the value as given.
        /// </summary>
        private int SignalTimeToSetProperty
        {
            get { return signalTimeToSet; }
            set
            {
                if (signalTimeToSet <= 0)
                {
                    // Rounds down to a 180-unit boundary: LastDataTime 1000 gives 1000 − (1000 %
                    // 180) = 1000 − 100 = 900.
                    signalTimeToSet = ObjBCast.LastDataTime - (ObjBCast.LastDataTime % 180);
                }
                else
                {
                    signalTimeToSet = value;
                }
            }
        }

        #region SET APPEARANCE
        /// <summary>
        /// For setting GUI properties.
        /// </summary>
        private void SetGUIProperties()
        {
            try
            {
                this.BackColor = Constants.MODULE_BACK_COLOR;
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// Method for Enabling row selection in grids by clicking on row.
        /// </summary>
        internal void gridScrollSelect()
        {
        }
        #endregion

        /// <summary>
        /// Tracks the dock panel's height; when the form is not docked, WindowHeight keeps its last
        /// value.
        /// </summary>
        private void OptionBrain_Resize(object sender, EventArgs e)
        {
            try
            {
                //Getting the height of control.
                if (this.DockPanel != null)
                {
                    WindowHeight = this.DockPanel.Height;

                }
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        internal void MaximiseSetup()
        {
            try
            {
                if (this.DockPanel != null)
                {
                    if (!panelIntraday.Visible)
                    {
                        panelIntraday.Visible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// Save all grids to the file.
        /// </summary>
        public void SaveAllGrids()
        {
            try
            {
                // Both exports go to ExportFilePath with the current day in day-month-year form in
                // the file name, so every export on the same day targets the same two paths.
                string itradegui = BroadCastConverterObj.ExportFilePath + @"\Option Brain Grid_INTRADAY_" + DateTime.Today.ToString("dd-MM-yyyy") + ".csv";
                string itrader = BroadCastConverterObj.ExportFilePath + @"\Option Brain Grid_POSITIONAL_" + DateTime.Today.ToString("dd-MM-yyyy") + ".csv";

                gridControl.ExportToCsv(itradegui);
                gridControlPositionalGrid.ExportToCsv(itrader);

                DialogResult rs = MessageBox.Show("Option Brain Grid locates in Interactive\\Help\\MELNONOOpBrain. Do you want to view the files?", "OptionBrain", MessageBoxButtons.YesNo);
                // Process.Start with a .csv path opens each file in whatever application the shell
                // associates with that extension.
                if (rs == DialogResult.Yes)
                {
                    Process.Start(itradegui);
                    Process.Start(itrader);
                }
            }
            catch (Exception ex)
            {
                ex.Log();
            }


        }

        /// <summary>
        /// Broker actions depend on subscription status, so they are re-checked each time the
        /// window is shown, not only at load.
        /// </summary>
        private void OptionBrain_VisibleChanged(object sender, EventArgs e)
        {
            try
            {

                if (this.Visible)
                {
                    AddBrokerActions();
                }
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// The action code picks the grid. StrFilter is added only if it is not already a substring
        /// of the active filter, and it is joined with AND, so an active "[Action]='B'" plus
        /// "[Status]='ACTIVE'" becomes "[Action]='B' AND [Status]='ACTIVE'". An empty filter simply
        /// takes StrFilter, and the view is refreshed either way.
        /// </summary>
        private void ApplyFilter(byte Action, string StrFilter)
        {
            try
            {
                DevExpress.XtraGrid.Views.Grid.GridView View = GetGridViewForAction(Action);

                if (!View.ActiveFilterString.Contains(StrFilter))
                {
                    if (string.IsNullOrEmpty(View.ActiveFilterString))
                    {
                        View.ActiveFilterString = StrFilter;
                    }
                    else
                    {
                        View.ActiveFilterString = View.ActiveFilterString + " AND " + StrFilter;
                    }
                }
                View.RefreshData();
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }
        internal string GetOrderLogPath()
        {
            // Builds SettingPath + logged-in user + \HelperUtility\OrderLog\ + the day's date
            // folder, creates it if missing, and returns it without a trailing backslash.
            var path = BroadCastConverterObj.SettingPath + ObjBCast.LoggedinUser + @"\HelperUtility\OrderLog\" + DateTime.Today.ToString("dd-MM-yyyy");
            if (!Directory.Exists(path)) Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Builds the order payload "exchange|name|price|code" from a signal. For example, position
        /// 2, name X, LTP 101.5 and code 500 give "2|X|101.5|500".
        /// </summary>
        private string CreateOrderCMD(TGSOBSignalBase sig)
        {
            // Codes 26000–26099 are replaced by the code of the contract that GetFutureContracts
            // returns on exchange 1. The replacement is written back into the signal itself, so
            // the row keeps the contract code after this call.
            if (sig.ScripCode >= 26000 && sig.ScripCode <= 26099)
            {
                sig.ScripCode = ExchDataIQS[1].GetFutureContracts(sig.ScripCode, 0).Code;
            }

            int pos = Convert.ToChar(sig.Exch).GetExchPosOnCode(sig.ScripCode);
            string SName = ExchDataIQS[pos].GetScripNameByCode(sig.ScripCode).ToString();
            // The position found for the exchange is converted from the TNewExchangesIntellect
            // numbering to TNewExchangesMO, and that number is the one written into the payload.
            TNewExchangesMO NewPos = ((TNewExchangesIntellect)pos).ToMOExchange();
            pos = (int)NewPos;

            string cmd = pos + "|" + SName + "|" + sig.LTP + "|" + sig.ScripCode;

            return cmd;
        }

        /// <summary>
        /// Rejects a signal when its exchange is not open or when its time is earlier than a
        /// minimum. The minimum is LastDataTime rounded down to 180 when no signal time is set and
        /// data has arrived; otherwise it is the signal time rounded down to 60.
        /// </summary>
        private bool IsValidSignal(CommonTypes.EOD.TradeGuideSignalRecord SR)
        {
            int staticMinimumTime = 0;
            int pos = ((char)SR.Exch).GetExchPosOnCode(SR.Code);
            if (ExchDataIQS[pos].ExchangeStatus != TNewExchangeStatus.nesOpen)
                return false;

            if (SignalTimeToSetProperty <= 0 && ObjBCast.LastDataTime > 0)
            {
                staticMinimumTime = ObjBCast.LastDataTime - (ObjBCast.LastDataTime % 180);
            }
            else
            {
                // For example, a signal time of 1000 gives 1000 − 40 = 960. When both the property
                // and LastDataTime are zero, this branch runs and the minimum is 0, so only the
                // exchange status can reject.
                staticMinimumTime = SignalTimeToSetProperty - SignalTimeToSetProperty % 60;
            }

            if (SR.SignalTime < staticMinimumTime)
                return false;

            return true;
        }

        /// <summary>
        /// 'B' maps to BUY and 'S' to SELL; every other character, including lower case, maps to
        /// HOLD.
        /// </summary>
        private string GetCMDActionFromChar(char Action)
        {
            string ActionCMD;
            if (Action == 'B')
            {
                ActionCMD = "BUY";
            }
            else if (Action == 'S')
            {
                ActionCMD = "SELL";
            }
            else
            {
                ActionCMD = "HOLD";
            }

            return ActionCMD;
        }

        /// <summary>
        /// For any exchange character other than 'N', the token is replaced by its underlying token
        /// from the broadcast exchange data. pos is a by-value parameter, so the caller sees only
        /// the token change, and the method returns false on every path.
        /// </summary>
        private bool ConvertTokenType(char ext, ref int scriptoken, int pos)
        {
            if (ext != 'N')
            {
                pos = ext.GetExchPosOnCode(scriptoken);

                ExchDataIQS[pos].LocateScripByCode(scriptoken);
                scriptoken = ObjBCast.ExchData[pos].GetULTokenForScCode(scriptoken);
            }

            return false;
        }

        internal void CleanupThreads()
        {
            if (ObjThreading != null)
                ObjThreading.Shutdown(false, false);
        }

        /// <summary>
        /// Stops the worker threads when the form closes; HideOnClose is set in the designer, so
        /// this handler is where the threads are shut down.
        /// </summary>
        private void OptionBrain_FormClosing(object sender, FormClosingEventArgs e)
        {
            CleanupThreads();
        }

        private void GridCell_DoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            MessageBox.Show("Double click any row in the price column to place order", "TradePlannerOption", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// UTF-8 bytes of the text as Base64; "ab" becomes "YWI=".
        /// </summary>
        public static string Base64Encode(string plainText)
        {
            var plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            return System.Convert.ToBase64String(plainTextBytes);
        }


        /// <summary>
        /// To paint splitters with BLUE colour.
        /// </summary>
        private void SplitContainer_Paint(object sender, PaintEventArgs e)
        {
            // Fills only the splitter strip of the sending SplitContainer with the colour ARGB
            // 204,101,17; other senders are ignored.
            SplitContainer sc = sender as SplitContainer;
            if (sc != null)
                e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(204, 101, 17)), sc.SplitterRectangle.X, sc.SplitterRectangle.Y, sc.SplitterRectangle.Width, sc.SplitterRectangle.Height);
        }

        private void DisclaimerLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Asks the host to show the disclaimer; this message carries no payload.
            ObjBCast.RaiseOutMsgEventForTWS(TNewMsgTypeOut.PlannerDisclaimer, null);
        }

        /// <summary>
        /// A column dragged in either grid is mirrored in both. The column with the same field name
        /// takes the dragged column's visibility, moves to the drop index if visible, and is listed
        /// in the customisation form only while hidden.
        /// </summary>
        private void GridView_DragObjectDrop(object sender, DragObjectDropEventArgs e)
        {
            string FN = string.Empty;
            GridColumn gc = e.DragObject as GridColumn;

            if (gc != null)
            {

                FN = gc.FieldName;
                var visible = gc.Visible;
                GridColumn gc2 = null;
                if ((gc2 = gridView.Columns.ColumnByFieldName(FN)) != null)
                {
                    if (visible)
                    {
                        gc2.VisibleIndex = e.DropInfo.Index;
                    }
                    gc2.OptionsColumn.ShowInCustomizationForm = !visible;
                    gc2.Visible = visible;
                }

                if ((gc2 = gridViewPositionalGrid.Columns.ColumnByFieldName(FN)) != null)
                {
                    if (visible)
                    {
                        gc2.VisibleIndex = e.DropInfo.Index;
                    }
                    gc2.OptionsColumn.ShowInCustomizationForm = !visible;
                    gc2.Visible = visible;
                }
            }

            // Only a drop made while the sender's customisation form is open records the field
            // name; if the dragged object was not a column, the recorded name is empty.
            GridView gcl = (sender as GridView);
            if ((gcl != null) && (gcl != null) && (gcl.CustomizationForm != null) && (!gcl.CustomizationForm.IsDisposed))
            {
                CurrentWindowList.Add(FN);
            }

            // Marks a pending layout change for GridView_ColumnFilterChanged; every drop sets it,
            // whether or not a column was involved.
            DragDropFlag = true; //Setting this property so as to ensure Excel Header saving once DragDrop occurs  
        }

        /// <summary>
        /// Code 63 selects the intraday view and 64 the positional view; any other code falls back
        /// to the intraday view.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView GetGridViewForAction(byte Action)
        {
            DevExpress.XtraGrid.Views.Grid.GridView View;
            switch (Action)
            {
                case 63:
                    View = this.gridView;
                    break;
                case 64:
                    View = this.gridViewPositionalGrid;
                    break;
                default:
                    View = this.gridView;
                    break;
            }

            return View;
        }
        /// <summary>
        /// Same codes as GetGridViewForAction, but any other code returns the master list rather
        /// than the intraday list.
        /// </summary>
        private BindingList<TGSOBSignalBase> GetSourceForAction(byte Action)
        {
            BindingList<TGSOBSignalBase> View;
            switch (Action)
            {
                case 63:
                    View = this.IntraDaySource;
                    break;
                case 64:
                    View = this.PositionalSource;
                    break;
                default:
                    View = this.TGSOBMasterList;
                    break;
            }

            return View;
        }
        /// <summary>
        /// Serves two events. As the intraday grid's ShowCustomizationForm handler, it attaches
        /// itself to the double-click of the form's first control, removing the handler first so
        /// repeated openings do not stack it. When that double-click fires, the sender is the list
        /// box, and the pressed column is shown in the positional grid.
        /// </summary>
        private void GridViewIntraday_ShowCustomizationForm(object sender, EventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (view != null)
            {
                view.CustomizationForm.Controls[0].DoubleClick -= new EventHandler(GridViewIntraday_ShowCustomizationForm);
                view.CustomizationForm.Controls[0].DoubleClick += new EventHandler(GridViewIntraday_ShowCustomizationForm);
                return;
            }
            // This cast throws for any sender that is neither a GridView nor a
            // CustomCustomizationListBox.
            DevExpress.XtraGrid.Columns.GridColumn gridColumn = ((CustomCustomizationListBox)sender).CustomizationForm.PressedItem as DevExpress.XtraGrid.Columns.GridColumn;
            if (gridColumn != null)
            {
                GridColumn column = null;

                if ((column = gridViewPositionalGrid.Columns.ColumnByFieldName(gridColumn.FieldName)) != null)
                {
                    column.OptionsColumn.ShowInCustomizationForm = false;
                    column.Visible = true;
                }

                // The name is recorded only when the positional grid has a column with that field
                // name; the flag is set for any pressed column.
                if (column != null)
                {
                    CurrentWindowList.Add(gridColumn.FieldName);
                }
                DragDropFlag = true;
            }
        }

        /// <summary>
        /// Mirror of GridViewIntraday_ShowCustomizationForm. The double-click comes from the
        /// positional grid's form, and the column is made visible in the intraday grid.
        /// </summary>
        private void GridViewPositional_ShowCustomizationForm(object sender, EventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (view != null)
            {
                view.CustomizationForm.Controls[0].DoubleClick -= new EventHandler(GridViewPositional_ShowCustomizationForm);
                view.CustomizationForm.Controls[0].DoubleClick += new EventHandler(GridViewPositional_ShowCustomizationForm);
                return;
            }
            DevExpress.XtraGrid.Columns.GridColumn gridColumn = ((CustomCustomizationListBox)sender).CustomizationForm.PressedItem as DevExpress.XtraGrid.Columns.GridColumn;
            if (gridColumn != null)
            {
                GridColumn column = null;

                if ((column = gridView.Columns.ColumnByFieldName(gridColumn.FieldName)) != null)
                {
                    column.OptionsColumn.ShowInCustomizationForm = false;
                    column.Visible = true;
                }

                if (column != null)
                {
                    CurrentWindowList.Add(gridColumn.FieldName);
                }
                DragDropFlag = true;
            }
        }

        /// <summary>
        /// Formats cells only for data rows (handle above −1) whose object is a TGSSignalBase. The
        /// number pattern is "+##0.00" followed by a per-exchange suffix, with commas stripped from
        /// the result. Time and ExitDateTime show day/month/year and 24-hour time, or are blank
        /// when the signal's matching time field is zero.
        /// </summary>
        private void GridView_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            ColumnView View = sender as ColumnView;

            try
            {
                if (e.RowHandle > -1)
                {
                    var row = View.GetRow(e.RowHandle);
                    if (row == null) return;
                    TGSSignalBase signalRow = null;
                    if (row is TGSSignalBase)
                    {
                        signalRow = row as TGSSignalBase;
                    }
                    if (signalRow == null) return;

                    char Exch = signalRow.Exch;
                    string format = "#0.00";

                    // Exchanges 'C' and 'E' use the four-decimal suffix; every other exchange uses
                    // the two-decimal suffix.
                    switch (Exch)
                    {
                        case 'C':
                        case 'E':
                            format = "#0.0000";
                            break;
                        default:
                            format = "#0.00";
                            break;
                    }

                    // Dispatches on the column's CLR type name upper-cased, for example DOUBLE for
                    // System.Double, so every column of those three types is formatted, whatever
                    // its field.
                    string ColType = e.Column.ColumnType.Name.ToString().ToUpper();
                    switch (ColType)
                    {
                        case "DOUBLE":
                            double DoubleValue = (double)View.GetRowCellValue(e.RowHandle, e.Column.FieldName);
                            e.DisplayText = DoubleValue.ToString("+##0.00" + format).Replace(",", "");
                            break;
                        case "DECIMAL":
                            decimal DecimalValue = (decimal)View.GetRowCellValue(e.RowHandle, e.Column.FieldName);
                            e.DisplayText = DecimalValue.ToString("+##0.00" + format).Replace(",", "");
                            break;
                        case "SINGLE":
                            float SingleValue = (float)View.GetRowCellValue(e.RowHandle, e.Column.FieldName);
                            e.DisplayText = SingleValue.ToString("+##0.00" + format).Replace(",", "");
                            break;
                        default:
                            // Columns of other types are formatted only for these seven fields,
                            // and their value is unboxed as float. An unboxing cast that does not
                            // match the stored type throws; the catch logs it and the cell keeps
                            // its default text.
                            if (e.Column.FieldName == "LTP" ||
                                e.Column.FieldName == "CHG" ||
                                e.Column.FieldName == "ZZSLHit" ||
                                e.Column.FieldName == "Target" ||
                                e.Column.FieldName == "SL" ||
                                e.Column.FieldName == "SlipPg" ||
                                e.Column.FieldName == "Upside")
                            {
                                float FloatValue = (float)View.GetRowCellValue(e.RowHandle, e.Column.FieldName);
                                e.DisplayText = FloatValue.ToString("+##0.00" + format).Replace(",", "");
                            }
                            break;
                    }

                    if (e.Column.FieldName == "Time")
                    {
                        DateTime Time = (DateTime)View.GetRowCellValue(e.RowHandle, e.Column.FieldName);
                        // A zero EntryTime means the row has no entry yet, so the cell is left
                        // blank whatever the DateTime value is.
                        if (signalRow.EntryTime != 0)
                            e.DisplayText = Time.ToString("dd/MM/yyyy HH:mm:ss");
                        else
                            e.DisplayText = "";
                    }
                    if (e.Column.FieldName == "ExitDateTime")
                    {
                        var abc = View.GetRowCellValue(e.RowHandle, e.Column.FieldName);
                        // The value is cast to DateTime only when ExitTime is non-zero, so a null
                        // or other value in a row that has not exited is never cast.
                        if (signalRow.ExitTime != 0)
                        {

                            DateTime ExitTime = (DateTime)abc;
                            e.DisplayText = ExitTime.ToString("dd/MM/yyyy HH:mm:ss");
                        }
                        else
                            e.DisplayText = "";
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// On column header menus, removes clear-filter, grouping, group box, both best-fit items,
        /// filter, filter editor and auto filter row, so users can only sort, hide and customise.
        /// On any other menu, a right click on a data row focuses that row first.
        /// </summary>
        private void GridView_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            try
            {
                if (e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Column)
                {
                    DXMenuItem MenuItem = GetMenuItem(e.Menu, DevExpress.XtraGrid.Localization.GridStringId.MenuColumnClearFilter);
                    if (MenuItem != null)
                    {
                        MenuItem.Visible = false;
                        e.Menu.Items.Remove(MenuItem);
                    }

                    MenuItem = GetMenuItem(e.Menu, DevExpress.XtraGrid.Localization.GridStringId.MenuColumnGroup);
                    if (MenuItem != null)
                    {
                        MenuItem.Enabled = false;
                        e.Menu.Items.Remove(MenuItem);
                    }

                    MenuItem = GetMenuItem(e.Menu, DevExpress.XtraGrid.Localization.GridStringId.MenuColumnGroupBox);
                    if (MenuItem != null)
                    {
                        MenuItem.Enabled = false;
                        e.Menu.Items.Remove(MenuItem);
                    }

                    MenuItem = GetMenuItem(e.Menu, DevExpress.XtraGrid.Localization.GridStringId.MenuColumnBestFit);
                    if (MenuItem != null)
                    {
                        MenuItem.Enabled = false;
                        e.Menu.Items.Remove(MenuItem);
                    }

                    MenuItem = GetMenuItem(e.Menu, DevExpress.XtraGrid.Localization.GridStringId.MenuColumnFilter);
                    if (MenuItem != null)
                    {
                        MenuItem.Enabled = false;
                        e.Menu.Items.Remove(MenuItem);
                    }

                    MenuItem = GetMenuItem(e.Menu, DevExpress.XtraGrid.Localization.GridStringId.MenuColumnFilterEditor);
                    if (MenuItem != null)
                    {
                        MenuItem.Enabled = false;
                        e.Menu.Items.Remove(MenuItem);
                    }

                    MenuItem = GetMenuItem(e.Menu, DevExpress.XtraGrid.Localization.GridStringId.MenuColumnAutoFilterRow);
                    if (MenuItem != null)
                    {
                        MenuItem.Enabled = false;
                        e.Menu.Items.Remove(MenuItem);
                    }

                    MenuItem = GetMenuItem(e.Menu, DevExpress.XtraGrid.Localization.GridStringId.MenuColumnBestFitAllColumns);
                    if (MenuItem != null)
                    {
                        MenuItem.Enabled = false;
                        e.Menu.Items.Remove(MenuItem);
                    }
                }
                else
                {
                    DevExpress.XtraGrid.Views.Grid.GridView vv = sender as DevExpress.XtraGrid.Views.Grid.GridView;
                    GridHitInfo hitInfo = e.HitInfo;
                    if (hitInfo.InRow && hitInfo.RowHandle >= 0)
                        vv.FocusedRowHandle = hitInfo.RowHandle;

                }
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// Walks the menu's items and returns the first whose Tag, cast to GridStringId, equals id,
        /// or null when none does.
        /// </summary>
        private DXMenuItem GetMenuItem(DXPopupMenu menu, GridStringId id)
        {
            foreach (DXMenuItem item in ((DXSubMenuItem)menu).Items)
                if ((GridStringId)item.Tag == id) return item;
            return null;
        }
        /// <summary>
        /// Colours follow the signal's Action. The whole row gets the buy or sell text colour
        /// first, then single columns override it. Status gets white text on the long/short fill.
        /// LTP turns white once the target is hit and otherwise yellow for buys and ARGB 255,0,196
        /// for sells. ZZSLHit turns white once the custom SL is hit, and rows with any other action
        /// are white.
        /// </summary>
        private void GridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {

            try
            {
                DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
                if (view != null)
                {
                    var row = view.GetRow(e.RowHandle);
                    if (row is TGSOBSignalBase)
                    {
                        var OBSignal = row as TGSOBSignalBase;
                        if (OBSignal.Action == 'B')
                        {
                            e.Appearance.ForeColor = ColorBUY;
                            if (e.Column.FieldName == "Status")
                            {
                                e.Appearance.BackColor = ColorLONG;
                                e.Appearance.ForeColor = System.Drawing.Color.White;
                            }
                            if (e.Column.FieldName == "LTP")
                            {
                                if (OBSignal.FlagTargetHit)
                                {
                                    e.Appearance.ForeColor = System.Drawing.Color.White;
                                }
                                else
                                {
                                    e.Appearance.ForeColor = System.Drawing.Color.Yellow;
                                }
                            }
                            if (e.Column.FieldName == "ZZSLHit" && OBSignal.FlagCustomSLHit)
                            {
                                e.Appearance.ForeColor = System.Drawing.Color.White;
                            }
                        }
                        else if (OBSignal.Action == 'S')
                        {
                            e.Appearance.ForeColor = ColorSELL;
                            if (e.Column.FieldName == "Status")
                            {
                                e.Appearance.BackColor = ColorSHORT;
                                e.Appearance.ForeColor = System.Drawing.Color.White;
                            }
                            if (e.Column.FieldName == "LTP")
                            {
                                if (OBSignal.FlagTargetHit)
                                {
                                    e.Appearance.ForeColor = System.Drawing.Color.White;
                                }
                                else
                                {
                                    e.Appearance.ForeColor = System.Drawing.Color.FromArgb(255, 0, 196);
                                }
                            }
                            if (e.Column.FieldName == "ZZSLHit" && OBSignal.FlagCustomSLHit)
                            {
                                e.Appearance.ForeColor = System.Drawing.Color.White;
                            }
                        }
                        else
                        {
                            e.Appearance.ForeColor = System.Drawing.Color.White;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// A click in the Status column loads commentary for the focused row. The request runs here
        /// on the UI thread, so the window waits for the reply.
        /// </summary>
        private void GridView_RowCellClick(object sender, DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs e)
        {
            if (e.Column.FieldName == "Status")
            {
                DevExpress.XtraGrid.Views.Grid.GridView grid = sender as DevExpress.XtraGrid.Views.Grid.GridView;
                // A negative handle means no data row is focused, for example a group or filter
                // row.
                if (grid.FocusedRowHandle < 0) return;
                TGSOBSignalBase dr = grid.GetRow(grid.FocusedRowHandle) as TGSOBSignalBase;
                APICallingCallCommentry(dr);
            }
        }

        /// <summary>
        /// A right click on a row focuses that row, so its colours and the row menu follow it.
        /// </summary>
        private void GridView_MouseDown(object sender, MouseEventArgs e)
        {
            // Only right clicks are handled, and only when they land inside a row.
            GridView view = sender as GridView;
            if (view == null || e.Button != MouseButtons.Right) return;
            var hit = view.CalcHitInfo(e.Location);
            if (hit.InRow) view.FocusedRowHandle = hit.RowHandle;
        }

        /// <summary>
        /// The filter editor picks its value editors through FilterControl_ShowValueEditor.
        /// </summary>
        private void GridView_FilterEditorCreated(object sender, FilterControlEventArgs e)
        {
            e.FilterControl.ShowValueEditor -= FilterControl_ShowValueEditor;
            e.FilterControl.ShowValueEditor += FilterControl_ShowValueEditor;
        }

        /// <summary>
        /// Moves focus back to the first row (handle 0) after every sort.
        /// </summary>
        private void GridView_EndSorting(object sender, EventArgs e)
        {
            try
            {
                if (sender is GridView)
                {
                    (sender as GridView).FocusedRowHandle = 0;
                }
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// Time and ExitDateTime get a date picker, Status a dropdown of LastSessionList, and
        /// Action a BUY/SELL dropdown; any other property keeps the filter control's default
        /// editor.
        /// </summary>
        private void FilterControl_ShowValueEditor(object sender, ShowValueEditorEventArgs e)
        {
            if (e.CurrentNode.Property.Name == "Time" || e.CurrentNode.Property.Name == "ExitDateTime")
            {
                e.CustomRepositoryItem = new RepositoryItemDateEdit();
            }
            else if (e.CurrentNode.Property.Name == "Status")
            {
                e.CustomRepositoryItem = new RepositoryItemComboBox();
                (e.CustomRepositoryItem as RepositoryItemComboBox).Items.AddRange(LastSessionList.ToArray());
            }
            else if (e.CurrentNode.Property.Name == "Action")
            {
                e.CustomRepositoryItem = new RepositoryItemComboBox();
                (e.CustomRepositoryItem as RepositoryItemComboBox).Items.AddRange(BuySellButtonList.ToArray());
            }
        }

        /// <summary>
        /// Acts only for a button editor hosted in a grid, with a data row focused and the focused
        /// column at visible index 0, which is where SetupGrids pins the Action column. An ACTIVE
        /// signal needs a Yes in a confirmation box before the order goes out; any other status
        /// sends it straight away.
        /// </summary>
        private void ActionButton_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (sender is ButtonEdit)
            {
                ButtonEdit rSender = sender as ButtonEdit;
                if (rSender.Parent is GridControl)
                {
                    DevExpress.XtraGrid.Views.Grid.GridView view = ((sender as ButtonEdit).Parent as GridControl).MainView as DevExpress.XtraGrid.Views.Grid.GridView;
                    if (view.FocusedRowHandle < 0) return;
                    if (view.FocusedColumn.VisibleIndex != 0) return;

                    TGSOBSignalBase dr = view.GetRow(view.FocusedRowHandle) as TGSOBSignalBase;
                    if (dr.Status == "ACTIVE")
                    {
                        if (System.Windows.Forms.MessageBox.Show("Do you want to place morder on " + dr.ScripName + "?", "Option Brain", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            OrderButton_Execute(dr);
                        }
                    }
                    else
                        OrderButton_Execute(dr);
                }
            }
        }
        /// <summary>
        /// Field name is the caption with spaces removed and upper-cased, so "Signal SLHi T"
        /// becomes "SIGNALSLHIT". The column is added only when no column already has that field
        /// name, and setting VisibleIndex to the column count places it last. Any exception is
        /// logged and no column is added.
        /// </summary>
        private void AddUnboundColumn(DevExpress.XtraGrid.Views.Grid.GridView View, string caption, string expression,
                                DevExpress.Data.UnboundColumnType type)
        {
            try
            {
                DevExpress.XtraGrid.Columns.GridColumn gridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
                gridColumn.FieldName = caption.Replace(" ", "").Trim().ToUpper();
                gridColumn.Caption = caption;
                gridColumn.OptionsColumn.AllowEdit = false;
                gridColumn.UnboundType = type;
                gridColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.None;
                gridColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
                gridColumn.Width = 200;
                if (!string.IsNullOrEmpty(expression)) gridColumn.UnboundExpression = expression;
                if (View.Columns.ColumnByFieldName(gridColumn.FieldName) == null)
                {
                    gridColumn.ShowUnboundExpressionMenu = true;
                    View.Columns.Add(gridColumn);
                    gridColumn.VisibleIndex = View.Columns.Count;
                }
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// Same payload shape as CreateOrderCMD, but the signal is not changed and the price is CMP
        /// instead of LTP. Outside 26000–26099 the stored ExchPos is used as the position instead
        /// of being looked up from the exchange character.
        /// </summary>
        string CreateExportCMDPanel(TGSSignalBase sig)
        {
            int pos;
            int scripCode = 0;

            if (sig.ScripCode >= 26000 && sig.ScripCode <= 26099)
            {
                scripCode = ExchDataIQS[1].GetFutureContracts(sig.ScripCode, 0).Code;
                pos = sig.Exch.GetExchPosOnCode(scripCode);
            }
            else
            {
                pos = sig.ExchPos;
                scripCode = sig.ScripCode;
            }

            string SName = ExchDataIQS[pos].GetScripNameByCode(scripCode).ToString();

            TNewExchangesMO NewPos = ((TNewExchangesIntellect)pos).ToMOExchange();
            pos = (int)NewPos;

            string cmd = pos + "|" + SName + "|" + sig.CMP + "|" + scripCode;

            return cmd;
        }

        /// <summary>
        /// Applies one font to both grids and to the BUY and SELL button captions so they stay the
        /// same size.
        /// </summary>
        public void ApplyGridFont(Font font)
        {
            this.gridView.ApplyFont(font);
            this.gridViewPositionalGrid.ApplyFont(font);
            editBuy.Buttons[0].Appearance.Font = font;
            editSell.Buttons[0].Appearance.Font = font;
        }

        /// <summary>
        /// Points both grids at the same master list; ShowIntradayList below points both at the
        /// intraday list instead.
        /// </summary>
        private void ShowMasterList()
        {
            gridControl.DataSource = this.TGSOBMasterList;
            gridControlPositionalGrid.DataSource = this.TGSOBMasterList;
            isImmediate = true;
        }

        private void ShowIntradayList()
        {
            gridControlPositionalGrid.DataSource = this.IntraDaySource;
            gridControl.DataSource = this.IntraDaySource;
            isImmediate = false;
        }

        /// <summary>
        /// Adds one blank line to each commentary box.
        /// </summary>
        private void AppendCommentaryLines()
        {
            richTeleTradeWinday.AppendText(Environment.NewLine);
            richTradeHistory.AppendText(Environment.NewLine);
        }

        /// <summary>
        /// One-time grid setup run from OptionBrain_Load; running it twice would attach every
        /// handler a second time. Both grids get the same options: the focus rectangle is drawn on
        /// the cell, odd and even rows use alternating module colours, and layouts store all
        /// options and appearance.
        /// </summary>
        private void SetupGrids()
        {
            gridView.OptionsSelection.EnableAppearanceFocusedCell = true;
            gridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            gridViewPositionalGrid.OptionsSelection.EnableAppearanceFocusedCell = true;
            gridViewPositionalGrid.OptionsSelection.EnableAppearanceFocusedRow = false;
            gridViewPositionalGrid.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            gridView.OptionsView.ShowIndicator = false;
            gridViewPositionalGrid.OptionsView.ShowIndicator = false;
            // Editors open on mouse down, so a single click on an Action cell shows and presses
            // the BUY/SELL button.
            gridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            gridViewPositionalGrid.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;

            gridView.OptionsView.ShowHorizontalLines = DefaultBoolean.True;
            gridView.OptionsView.ShowVerticalLines = DefaultBoolean.True;
            gridViewPositionalGrid.OptionsView.ShowHorizontalLines = DefaultBoolean.True;
            gridViewPositionalGrid.OptionsView.ShowVerticalLines = DefaultBoolean.True;

            gridView.OptionsView.EnableAppearanceOddRow = true;
            gridViewPositionalGrid.OptionsView.EnableAppearanceOddRow = true;

            gridView.Appearance.EvenRow.BackColor = Constants.MODULE_BACK_2_COLOR;
            gridViewPositionalGrid.Appearance.EvenRow.BackColor = Constants.MODULE_BACK_2_COLOR;
            gridView.Appearance.EvenRow.ForeColor = Constants.MODULE_FORE_COLOR;
            gridViewPositionalGrid.Appearance.EvenRow.ForeColor = Constants.MODULE_FORE_COLOR;

            gridView.Appearance.OddRow.BackColor = Constants.MODULE_BACK_COLOR;
            gridViewPositionalGrid.Appearance.OddRow.BackColor = Constants.MODULE_BACK_COLOR;
            gridView.Appearance.OddRow.ForeColor = Constants.MODULE_FORE_COLOR;
            gridViewPositionalGrid.Appearance.OddRow.ForeColor = Constants.MODULE_FORE_COLOR;

            gridView.OptionsLayout.StoreAllOptions = true;
            gridViewPositionalGrid.OptionsLayout.StoreAllOptions = true;
            gridView.OptionsLayout.StoreAppearance = true;
            gridViewPositionalGrid.OptionsLayout.StoreAppearance = true;

            #region FUNCTION CALL
            this.gridView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.GridView_CustomColumnDisplayText);
            this.gridViewPositionalGrid.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.GridView_CustomColumnDisplayText);
            //rows -> right click : color change
            gridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GridView_MouseDown);
            gridViewPositionalGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GridView_MouseDown);
            this.gridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.GridView_PopupMenuShowing);
            this.gridViewPositionalGrid.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.GridView_PopupMenuShowing);
            //row selector
            this.gridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.GridView_RowCellStyle);
            this.gridViewPositionalGrid.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.GridView_RowCellStyle);

            this.gridView.EndSorting += new EventHandler(this.GridView_EndSorting);
            this.gridViewPositionalGrid.EndSorting += new EventHandler(this.GridView_EndSorting);
            //trading guide click status 
            this.gridView.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.GridView_RowCellClick);
            this.gridViewPositionalGrid.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.GridView_RowCellClick);
            //exprn filter
            this.gridView.FilterEditorCreated += new FilterControlEventHandler(this.GridView_FilterEditorCreated);
            //filter
            this.gridViewPositionalGrid.FilterEditorCreated += new FilterControlEventHandler(this.GridView_FilterEditorCreated);
            //Add button
            this.gridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.GridView_CustomRowCellEdit);
            //Add button
            this.gridViewPositionalGrid.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.GridView_CustomRowCellEdit);
            this.gridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GridView_KeyDown);
            this.gridViewPositionalGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GridView_KeyDown);

            this.gridView.ColumnFilterChanged += new EventHandler(this.GridView_ColumnFilterChanged);
            this.gridViewPositionalGrid.ColumnFilterChanged += new EventHandler(this.GridView_ColumnFilterChanged);
            #endregion
            // The unbound expression yields ZZSLHit when Status is 'B' or 'S' and 0 for any other
            // status.
            AddUnboundColumn(gridView, "Signal SLHi T", "IIF([Status]='B',[ZZSLHit],IIF([Status]='S',[ZZSLHit],0))", UnboundColumnType.String);
            AddUnboundColumn(gridViewPositionalGrid, "Signal SLHi T", "IIF([Status]='B',[ZZSLHit],IIF([Status]='S',[ZZSLHit],0))", UnboundColumnType.String);

            // The Action column is pinned left at index 0 because ActionButton_ButtonClick only
            // accepts clicks when the focused column has visible index 0.
            this.gridView.Columns["Action"].VisibleIndex = 0;
            this.gridView.Columns["Action"].Fixed = FixedStyle.Left;
            this.gridView.Columns["Action"].OptionsColumn.AllowEdit = true;
            this.gridView.Columns["Action"].OptionsColumn.AllowMove = false;
            this.gridView.Columns["Action"].OptionsColumn.AllowSize = false;
            this.gridView.Columns["Action"].Width = 70;
            this.gridView.Columns["Status"].Fixed = FixedStyle.Left;
            this.gridView.Columns["Status"].OptionsColumn.AllowMove = false;
            this.gridView.Columns["Signal SLHi T"].Visible = false;
            this.gridView.Columns["Signal SLHi T"].OptionsColumn.ShowInCustomizationForm = false;

            this.gridViewPositionalGrid.Columns["Action"].VisibleIndex = 0;
            this.gridViewPositionalGrid.Columns["Action"].Fixed = FixedStyle.Left;
            this.gridViewPositionalGrid.Columns["Action"].OptionsColumn.AllowEdit = true;
            this.gridViewPositionalGrid.Columns["Action"].OptionsColumn.AllowMove = false;
            this.gridViewPositionalGrid.Columns["Action"].OptionsColumn.AllowSize = false;
            this.gridViewPositionalGrid.Columns["Action"].Width = 70;
            this.gridViewPositionalGrid.Columns["Status"].Fixed = FixedStyle.Left;
            this.gridViewPositionalGrid.Columns["Status"].OptionsColumn.AllowMove = false;
            this.gridViewPositionalGrid.Columns["Signal SLHi T"].Visible = false;
            this.gridViewPositionalGrid.Columns["Signal SLHi T"].OptionsColumn.ShowInCustomizationForm = false;

            // The BUY and SELL editors look alike except for caption and colour; text editing is
            // disabled so a click in the cell only presses the button.
            editBuy.Buttons[0].Caption = "BUY";
            editBuy.Buttons[0].Appearance.ForeColor = ColorBUY;
            editBuy.Buttons[0].Appearance.BackColor = Constants.MODULE_BACK_COLOR;
            editBuy.Buttons[0].Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph;
            editBuy.Buttons[0].ToolTip = "Place A Morder";
            editBuy.TextEditStyle = TextEditStyles.DisableTextEditor;
            editBuy.ButtonsStyle = BorderStyles.Style3D;
            editBuy.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ActionButton_ButtonClick);


            editSell.Buttons[0].Caption = "SELL";
            editSell.Buttons[0].Appearance.ForeColor = ColorSELL;
            editSell.Buttons[0].Appearance.BackColor = Constants.MODULE_BACK_COLOR;
            editSell.Buttons[0].Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph;
            editSell.Buttons[0].ToolTip = "Place A Morder";
            editSell.TextEditStyle = TextEditStyles.DisableTextEditor;
            editSell.ButtonsStyle = BorderStyles.Style3D;
            editSell.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ActionButton_ButtonClick);

            #region EXPRESSIONS
            //INTRADAY
            this.gridView.Columns["Status"].Caption = ""; //Call Info
            this.gridView.Columns["ScripName"].Caption = "Scrip Name";
            this.gridView.Columns["CMP"].Caption = "CMP";
            this.gridView.Columns["SL"].Caption = "SL";
            this.gridView.Columns["LTP"].Caption = "SCRIP CMP";
            this.gridView.Columns["ZZSLHit"].Caption = "Signal SL";
            this.gridView.Columns["CHG"].Caption = "CHG";
            this.gridView.Columns["Target"].Caption = "Target";
            this.gridView.Columns["SlipPg"].Caption = "Last Feed Age";

            //POSITIONAL
            this.gridViewPositionalGrid.Columns["Status"].Caption = "";
            this.gridViewPositionalGrid.Columns["ScripName"].Caption = "Scrip Name";
            this.gridViewPositionalGrid.Columns["CMP"].Caption = "CMP";
            this.gridViewPositionalGrid.Columns["SL"].Caption = "SL";
            this.gridViewPositionalGrid.Columns["LTP"].Caption = "SCRIP CMP";
            this.gridViewPositionalGrid.Columns["ZZSLHit"].Caption = "Signal SL";
            this.gridViewPositionalGrid.Columns["CHG"].Caption = "CHG";
            this.gridViewPositionalGrid.Columns["Target"].Caption = "Target";
            this.gridViewPositionalGrid.Columns["SlipPg"].Caption = "Last Feed Age";
            #endregion

            //Hide empty column
            this.gridView.Columns["TraderInfo"].Visible = false;
            this.gridViewPositionalGrid.Columns["TraderInfo"].Visible = false;

            ApplyGridFont(Constants.FONT_TGS_GRID);

            gridView.HorzScrollVisibility = ScrollVisibility.Never;
            gridViewPositionalGrid.HorzScrollVisibility = ScrollVisibility.Never;

            // Sets width and position in both grids, in ascending index order so each column ends
            // up at the index requested; the width of 85 given to Action here replaces the 70 set
            // above.
            prepareTGSGridLayout("Action", 85, false, 0);
            prepareTGSGridLayout("Status", 110, false, 1);
            prepareTGSGridLayout("ScripName", 105, false, 2);
            prepareTGSGridLayout("LTP", 105, false, 3);
            prepareTGSGridLayout("CMP", 105, false, 4);
            prepareTGSGridLayout("Upside", 105, false, 5);
            prepareTGSGridLayout("Target", 105, false, 6);
            prepareTGSGridLayout("CALLNAME", 105, false, 7);
            prepareTGSGridLayout("ZZSLHit", 105, false, 8);
            prepareTGSGridLayout("SL", 105, false, 9);
            prepareTGSGridLayout("SlipPg", 105, false, 10);
            prepareTGSGridLayout("CHG", 105, false, 11);
            prepareTGSGridLayout("LOT", 70, false, 12);
            prepareTGSGridLayout("BlockDiff", 100, false, 13);

            this.gridView.Columns["Signal SLHi T"].Visible = false;
            this.gridViewPositionalGrid.Columns["Signal SLHi T"].Visible = false;

            // Walks the intraday grid's columns and uses the same index i for the positional grid,
            // so both column collections must list the same fields in the same order. Every column
            // except Action is made read-only; date columns get the date-range filter popup and
            // the listed fields the checked-list popup.
            for (int i = 0; i < this.gridView.Columns.Count; i++)
            {
                if (this.gridView.Columns[i].FieldName == "Action")
                {
                    gridView.Columns[i].OptionsFilter.FilterPopupMode = FilterPopupMode.CheckedList;
                    gridViewPositionalGrid.Columns[i].OptionsFilter.FilterPopupMode = FilterPopupMode.CheckedList;
                }
                else
                {
                    // disable filtering and editing, allow filtering in the FilterEditor dialog
                    gridView.Columns[i].OptionsColumn.AllowEdit = false;
                    gridViewPositionalGrid.Columns[i].OptionsColumn.AllowEdit = false;
                    if (this.gridView.Columns[i].FieldName == "ExitDateTime" || this.gridView.Columns[i].FieldName == "Time")
                    {
                        gridView.Columns[i].OptionsFilter.FilterPopupMode = FilterPopupMode.DateAlt;
                        gridViewPositionalGrid.Columns[i].OptionsFilter.FilterPopupMode = FilterPopupMode.DateAlt;
                    }
                    else if (this.gridView.Columns[i].FieldName == "Signal SLHi T" || this.gridView.Columns[i].FieldName == "Action" || this.gridView.Columns[i].FieldName == "Status" || this.gridView.Columns[i].FieldName == "LOT" || this.gridView.Columns[i].FieldName == "SL" || this.gridView.Columns[i].FieldName == "LTP")
                    {
                        gridView.Columns[i].OptionsFilter.FilterPopupMode = FilterPopupMode.CheckedList;
                        gridViewPositionalGrid.Columns[i].OptionsFilter.FilterPopupMode = FilterPopupMode.CheckedList;
                    }
                }
            }

            // Fixed 21-pixel rows, with no find panel and no column resizing in either grid.
            gridView.RowHeight = 21;
            gridViewPositionalGrid.RowHeight = 21;

            gridView.OptionsFind.AlwaysVisible = false;
            gridViewPositionalGrid.OptionsFind.AlwaysVisible = false;

            #region HIDED OPTIONS
            this.gridView.OptionsFind.AllowFindPanel = false; //Allow Find Panels
            this.gridViewPositionalGrid.OptionsFind.AllowFindPanel = false; //Allow Find Panel

            gridView.OptionsNavigation.AutoFocusNewRow = true;
            gridViewPositionalGrid.OptionsNavigation.AutoFocusNewRow = true;

            gridView.OptionsCustomization.AllowColumnResizing = false;
            gridViewPositionalGrid.OptionsCustomization.AllowColumnResizing = false;
            #endregion


        }
        #region REMEMBER LAYOUT
        /// <summary>
        /// After a drop or customisation double-click, the columns recorded in CurrentWindowList
        /// are listed again in the customisation form of both grids. The flag and list are then
        /// cleared, so this runs once per change.
        /// </summary>
        private void GridView_ColumnFilterChanged(object sender, EventArgs e)
        {
            try
            {

                if (DragDropFlag) //Condition set due to triggering issues.
                {
                    foreach (var s in CurrentWindowList)
                    {
                        this.gridView.Columns[s.ToString()].OptionsColumn.ShowInCustomizationForm = true;
                        this.gridViewPositionalGrid.Columns[s.ToString()].OptionsColumn.ShowInCustomizationForm = true;
                    }
                    DragDropFlag = false;
                    CurrentWindowList.Clear();
                }
            }
            catch (Exception ex)
            {

                ex.Log();
            }
        }


        #endregion

        /// <summary>
        /// Function to perform Keyboard Short Cut operations.
        /// </summary>
        private void GridView_KeyDown(object sender, KeyEventArgs e)
        {
            // Left on the first visible column and Right on the last are marked handled, so the
            // grid does not act on them there. Ctrl+Y, without Shift or Alt, exports both grids.
            switch (e.KeyCode)
            {
                case Keys.Left:
                    if ((sender as GridView).FocusedColumn == (sender as GridView).VisibleColumns[0])
                    {
                        e.Handled = true;
                        return;
                    }
                    break;
                case Keys.Right:
                    if ((sender as GridView).FocusedColumn == (sender as GridView).VisibleColumns[((sender as GridView).VisibleColumns.Count - 1)])
                    {
                        e.Handled = true;
                        return;
                    }
                    break;
                case Keys.Y:
                    if (e.Control && !e.Shift && !e.Alt)
                    {
                        SaveAllGrids();
                        return;
                    }
                    break;
            }
        }

        /// <summary>
        /// Function to set properties during RowCellEdit event.
        /// </summary>
        private void GridView_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            // Only data rows holding a TGSOBSignalBase are handled; in the Action column, 'B' gets
            // the BUY editor, 'S' the SELL editor, and any other action keeps the column's default
            // editor.
            if (e.RowHandle < 0) return;
            var row = (sender as GridView).GetRow(e.RowHandle);
            if (row == null) return;
            TGSOBSignalBase signalRow = null;
            if (row is TGSOBSignalBase)
            {
                signalRow = row as TGSOBSignalBase;
            }
            if (signalRow == null) return;
            if (e.Column.FieldName == "Action")
            {
                if (signalRow.Action == 'B')
                {
                    e.RepositoryItem = editBuy;
                }
                else if (signalRow.Action == 'S')
                {
                    e.RepositoryItem = editSell;
                }
            }
        }

        /// <summary>
        /// With bestFit true, width and visibleIndex are ignored and both grids size the column to
        /// its content; with false, both grids take the given width and position. Every call in
        /// SetupGrids passes false.
        /// </summary>
        private void prepareTGSGridLayout(string fieldName, int width, bool bestFit = true, int visibleIndex = 2)
        {
            if (bestFit)
            {
                this.gridView.Columns[fieldName].BestFit();
                this.gridViewPositionalGrid.Columns[fieldName].BestFit();
            }
            else
            {
                this.gridView.Columns[fieldName].Width = width;
                this.gridViewPositionalGrid.Columns[fieldName].Width = width;
                this.gridView.Columns[fieldName].VisibleIndex = visibleIndex;
                this.gridViewPositionalGrid.Columns[fieldName].VisibleIndex = visibleIndex;
            }
        }

        /// <summary>
        /// Switches both grid controls from their designer skin to the named skin.
        /// </summary>
        public void ApplyGridTheme(String value)
        {
            gridControl.LookAndFeel.Style = LookAndFeelStyle.Skin;
            gridControl.LookAndFeel.SkinName = value;
            gridControlPositionalGrid.LookAndFeel.Style = LookAndFeelStyle.Skin;
            gridControlPositionalGrid.LookAndFeel.SkinName = value;
        }

        #region ORDER MANAGEMENT
        /// <summary>
        /// Returns false only when the limited-intraday flag is set and the client type is 0; true
        /// in every other case.
        /// </summary>
        private bool IsTradeActive()
        {
            if (ObjBCast.CallLimitedIntraProperty)
            {
                if (ObjBCast.TWSClientType == 0) return false;
            }
            return true;
        }

        /// <summary>
        /// 'B' raises a BUY message and every other action raises SELL, each carrying the payload
        /// from CreateOrderCMD, which may rewrite the signal's scrip code.
        /// </summary>
        private void OrderButton_Execute(TGSOBSignalBase OBSignal)
        {
            string Trn = OBSignal.Action == 'B' ? "BUY" : "SELL";
            if (Trn.Equals("BUY") || Trn.Equals("LONG"))
                ObjBCast.RaiseOutMsgEventForTWS(TNewMsgTypeOut.BUY, this.CreateOrderCMD(OBSignal));
            else if (Trn.Equals("SELL") || Trn.Equals("SHORT"))
                ObjBCast.RaiseOutMsgEventForTWS(TNewMsgTypeOut.SELL, this.CreateOrderCMD(OBSignal));
        }
        #endregion

        /// <summary>
        /// Runs on the loader or refresh thread. It posts to GetTradeSheetBackProduct, converts the
        /// reply into a DataTable, then rebuilds both grid lists on the UI thread. A failure in the
        /// request or parsing, or one rethrown from the Invoke block, is logged here and leaves the
        /// lists as they were before the call, or partly rebuilt if the failure came during the
        /// rebuild.
        /// </summary>
        internal void APICallingOptionBrainCall()
        {
            try
            {
                // ApiAddress comes from the OptionBrainApi app setting, with a fixed fallback when
                // that setting is absent.
                var client = new RestClient(ApiAddress + "GetTradeSheetBackProduct");
                client.Timeout = -1;
                var request = new RestRequest(Method.POST);
                request.AddHeader("Authorization", "Authorization");
                var myObject = JsonConvert.SerializeObject(new
                {
                    AdviserId = "<ADVISER_ID>",
                    Authorization = "<API_AUTHORIZATION>",
                    ts_user_id = "<TS_USER_ID>"
                });
                request.AddParameter("Authorization", myObject, ParameterType.RequestBody);
                IRestResponse response = client.Execute(request);
                var DeserializedObject = JsonConvert.DeserializeObject(response.Content);
                // The parsed reply is turned back into JSON text because
                // ConvertJsonToDatatablecode works on a string.
                string tt = Convert.ToString(DeserializedObject);
                DataTable dt = ConvertJsonToDatatablecode(tt);
                // The grids are the window's: the rows go in on its thread (the loader only asks),
                // and a row that throws comes back here to be logged.
                Invoke((MethodInvoker)delegate
                {
                    // All three lists are emptied before refilling, so each call replaces the
                    // signals rather than adding to them.
                    IntraDaySource.Clear();
                    PositionalSource.Clear();
                    if (ObjOptionBrainTrdGuide.TGSOBSignalMasterList != null)
                    {
                        ObjOptionBrainTrdGuide.TGSOBSignalMasterList.Clear();
                    }

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // A row with Duration above zero goes to the intraday list, and any other
                        // row to the positional list. For example, Duration "15" goes to intraday
                        // and "0" to positional; a Duration that does not convert to a number
                        // throws and ends the rebuild at that row.
                        if (Convert.ToDecimal(dt.Rows[i]["Duration"]) > 0 && dt.Rows[i]["StrPrice"] != null)
                        {
                            BindingList<TGSOBSignalBase> intradayList = IntraDaySource;
                            TGSOBSignalBase intradaySignal;
                            // The helper adds a new signal or updates the matching one in the list
                            // it is given and passes it back in the out parameter, which this loop
                            // does not use.
                            ObjOptionBrainTrdGuide.AddOrUpdateSignalToOptionBrain(ref dt, i, ref intradayList, out intradaySignal);
                        }
                        else
                        {
                            BindingList<TGSOBSignalBase> positionalList = PositionalSource;
                            TGSOBSignalBase positionalSignal;
                            ObjOptionBrainTrdGuide.AddOrUpdateSignalToOptionBrain(ref dt, i, ref positionalList, out positionalSignal);
                        }
                    }
                    gridControl.Refresh();
                    gridControlPositionalGrid.Refresh();
                });

            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// Posts the same request as APICallingPerformanceSummeryIntraday to GetPerformanceSummery;
        /// the only difference is that the result is drawn in the positional chart.
        /// </summary>
        internal void APICallingPerformanceSummeryPositional()
        {
            try
            {
                var client = new RestClient(ApiAddress + "GetPerformanceSummery");
                client.Timeout = -1;
                var request = new RestRequest(Method.POST);
                request.AddHeader("Authorization", "Authorization");
                var myObject = JsonConvert.SerializeObject(new
                {
                    AdviserId = "<ADVISER_ID>",
                    Authorization = "<API_AUTHORIZATION>",
                    ts_user_id = "<TS_USER_ID>"
                });
                request.AddParameter("Authorization", myObject, ParameterType.RequestBody);
                IRestResponse response = client.Execute(request);

                var DeserializedObject = JsonConvert.DeserializeObject(response.Content);
                string tt = Convert.ToString(DeserializedObject);

                DataTable dt = ConvertJsonToDatatablecode(tt);
                // Chart controls belong to the UI thread, so the DataTable is handed over through
                // Invoke.
                Invoke((MethodInvoker)(() => bindingPieChartPositional(dt)));

            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }
        internal void APICallingPerformanceSummeryIntraday()
        {
            try
            {
                var client = new RestClient(ApiAddress + "GetPerformanceSummery");
                client.Timeout = -1;
                var request = new RestRequest(Method.POST);
                request.AddHeader("Authorization", "Authorization");
                var myObject = JsonConvert.SerializeObject(new
                {
                    AdviserId = "<ADVISER_ID>",
                    Authorization = "<API_AUTHORIZATION>",
                    ts_user_id = "<TS_USER_ID>"
                });
                request.AddParameter("Authorization", myObject, ParameterType.RequestBody);
                IRestResponse response = client.Execute(request);
                var DeserializedObject = JsonConvert.DeserializeObject(response.Content);
                string tt = Convert.ToString(DeserializedObject);

                DataTable dt = ConvertJsonToDatatablecode(tt);
                Invoke((MethodInvoker)(() => bindingPieChartIntraday(dt)));
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// Posts to GetMarketCommentary and rewrites richTradeHistory, the box under the "Mkt
        /// Commentries" heading. Each row becomes "column 2 ~ column 1", with columns numbered in
        /// the key order of the first JSON object in the reply.
        /// </summary>
        internal void APICallingMarketCommentry()
        {
            try
            {
                var client = new RestClient(ApiAddress + "GetMarketCommentary");
                client.Timeout = -1;
                var request = new RestRequest(Method.POST);
                request.AddHeader("Authorization", "Authorization");
                var myObject = JsonConvert.SerializeObject(new
                {
                    AdviserId = "<ADVISER_ID>",
                    Auth = 0,
                    Authorization = ""
                });
                request.AddParameter("Authorization", myObject, ParameterType.RequestBody);
                IRestResponse response = client.Execute(request);
                var DeserializedObject = JsonConvert.DeserializeObject(response.Content);
                string tt = Convert.ToString(DeserializedObject);
                DataTable dt = ConvertJsonToDatatablecode(tt);
                Invoke((MethodInvoker)delegate
                {
                    richTradeHistory.Clear();
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        richTradeHistory.AppendText(dt.Rows[i].Field<string>(2) + " ~ " + dt.Rows[i].Field<string>(1) + Environment.NewLine);
                    }
                });
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }
        /// <summary>
        /// Called from GridView_RowCellClick on the UI thread, so it writes richTeleTradeWinday
        /// directly. Each reply row becomes "ScripName ~ column 0 ~ column 1 ~ column 2".
        /// </summary>
        internal void APICallingCallCommentry(TGSOBSignalBase OBSignal)
        {
            try
            {
                var client = new RestClient(ApiAddress + "GetCallCommentary");
                client.Timeout = -1;
                var request = new RestRequest(Method.POST);
                request.AddHeader("Authorization", "Authorization");
                // CallId goes through decimal to int, which drops any fraction: "12.7" becomes 12.
                // A CallId that does not convert throws before the request is sent, and the
                // exception is logged.
                var myObject = JsonConvert.SerializeObject(new
                {
                    id = (int)Convert.ToDecimal(OBSignal.CallId)
                });
                request.AddParameter("Authorization", myObject, ParameterType.RequestBody);
                IRestResponse response = client.Execute(request);
                var DeserializedObject = JsonConvert.DeserializeObject(response.Content);
                string tt = Convert.ToString(DeserializedObject);
                DataTable dt = ConvertJsonToDatatablecode(tt);
                richTeleTradeWinday.Clear();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    richTeleTradeWinday.AppendText(OBSignal.ScripName + " ~ " + dt.Rows[i].Field<string>(0) + " ~ " + dt.Rows[i].Field<string>(1) + " ~ " + dt.Rows[i].Field<string>(2) + Environment.NewLine);
                }
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// Runs on the thread started in OptionBrain_Load, with the four requests one after
        /// another. Each method logs its own exceptions, so one failure does not stop the rest.
        /// </summary>
        private void LoadAllData()
        {
            APICallingPerformanceSummeryIntraday();
            APICallingPerformanceSummeryPositional();
            APICallingOptionBrainCall();
            APICallingMarketCommentry();
        }

        /// <summary>
        /// Parses a JSON object and takes the first array found among its descendants in document
        /// order; if there is none, First() throws. Only object elements of that array are kept,
        /// each stripped to its scalar properties, before conversion: {"d":[{"a":1,"b":{"x":2}}]}
        /// gives a table with column a only.
        /// </summary>
        internal static DataTable ConvertJsonToDatatable(string jsonString)
        {
            var jsonLinq = Newtonsoft.Json.Linq.JObject.Parse(jsonString);

            // Find the first array using Linq
            var srcArray = jsonLinq.Descendants().Where(d => d is Newtonsoft.Json.Linq.JArray).First();
            var trgArray = new Newtonsoft.Json.Linq.JArray();
            foreach (Newtonsoft.Json.Linq.JObject row in srcArray.Children<Newtonsoft.Json.Linq.JObject>())
            {
                var cleanRow = new Newtonsoft.Json.Linq.JObject();
                foreach (Newtonsoft.Json.Linq.JProperty column in row.Properties())
                {
                    // Only include JValue types
                    if (column.Value is Newtonsoft.Json.Linq.JValue)
                    {
                        cleanRow.Add(column.Name, column.Value);
                    }
                }

                trgArray.Add(cleanRow);
            }

            return JsonConvert.DeserializeObject<DataTable>(trgArray.ToString());
        }

        /// <summary>
        /// Reloads signals and market commentary on two separate threads, so the two requests run
        /// at the same time; the charts are not reloaded.
        /// </summary>
        private void RefreshButton_Click(object sender, EventArgs e)
        {
            Thread Thread1 = new Thread(LoadOptionBrainCalls);
            Thread1.Start();
            Thread Thread2 = new Thread(LoadMarketCommentary);
            Thread2.Start();
        }
        /// <summary>
        /// Handles three buttons. Intraday min toggles the intraday panel between an 18-pixel
        /// header and its saved height. Positional min saves both heights and stretches the
        /// intraday panel to the container height minus the splitter and 18 pixels. btn_max
        /// restores the heights recorded at load. Both toggles write savedHeightIntraday, so the
        /// later toggle's value is the one restored.
        /// </summary>
        private void MinimizeButton_Click(object sender, EventArgs e)
        {
            Button Sender = (Button)sender;
            if (Sender.Name == btnIntradayMin.Name)
            {
                if (!MaxMinIntraday)
                {
                    savedHeightIntraday = panelIntraday.Height;
                    panelIntraday.Height = 18;
                    MaxMinIntraday = true;
                }
                else
                {
                    panelIntraday.Height = savedHeightIntraday;
                    MaxMinIntraday = false;
                }
            }
            else if (Sender.Name == btnPositonalMin.Name)
            {
                if (!MaxMinPositional)
                {
                    savedHeightIntraday = panelIntraday.Height;

                    savedHeightPositional = panelPositional.Height;
                    // With the designer sizes, 408 − (3 + 18) = 387 pixels go to the intraday
                    // panel.
                    panelIntraday.Height = panelOptBrain.Height - (splitter1.Height + 18);
                    MaxMinPositional = true;
                }
                else
                {
                    panelIntraday.Height = savedHeightIntraday;
                    panelPositional.Height = savedHeightPositional;
                    MaxMinPositional = false;
                }
            }
            else if (Sender.Name == btn_max.Name)
            {
                panelIntraday.Height = totalHeightIntraday;
                panelPositional.Height = totalHeightPositional;
            }
        }
        /// <summary>
        /// Shows the chosen panel and gives it the container height minus the splitter and 18
        /// pixels (387 with the designer sizes), and shrinks the other panel to its 18-pixel
        /// header.
        /// </summary>
        private void MaximizeButton_Click(object sender, EventArgs e)
        {
            Button Sender = (Button)sender;
            if (Sender.Name == btnIntradayMax.Name)
            {
                panelIntraday.Visible = true;
                panelIntraday.Height = panelOptBrain.Height - (splitter1.Height + 18);
                panelPositional.Height = 18;
            }
            else if (Sender.Name == btnPositionalMax.Name)
            {
                panelPositional.Visible = true;
                panelPositional.Height = panelOptBrain.Height - (splitter1.Height + 18);
                panelIntraday.Height = 18;
            }
        }
        private void CommentaryLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Asks the host for the detailed report, passing "Title" as the payload.
            this.ObjBCast.RaiseOutMsgEventForTWS(TNewMsgTypeOut.TGSOBDetailedReport, "Title");
        }

        /// <summary>
        /// Splits JSON text by hand instead of parsing it. All square brackets are removed and the
        /// text is split on "},{" into objects; only the first object defines columns. In each
        /// "key":value piece, the name is the text before the first colon minus its last character,
        /// with quotes removed, and the value is the rest with quotes removed. Every cell is stored
        /// as a string.
        /// </summary>
        protected DataTable ConvertJsonToDatatablecode(string jsonString)
        {
            DataTable dt = new DataTable();  //making a blank dt
            // Commas inside values are split too, so such a value is cut at its first comma. For
            // example, [{"a":"1","b":"x"},{"a":"2"}] gives columns a and b and rows (1, x) and (2,
            // empty).
            string[] jsonStringArray = Regex.Split(jsonString.Replace("[", "").Replace("]", ""), "},{");
            List<string> ColumnsName = new List<string>();
            foreach (string jSA in jsonStringArray)
            {
                string[] jsonStringData = Regex.Split(jSA.Replace("{", "").Replace("}", ""), ",");
                foreach (string ColumnsNameData in jsonStringData)
                {
                    try
                    {
                        int idx = ColumnsNameData.IndexOf(":");
                        // For "\"a\":1", idx is 3 and Substring(0, 2) is "\"a", which becomes a
                        // once the quote is removed. A piece without a colon makes idx −1 and the
                        // length −2, which throws, and is rethrown with the piece in the message;
                        // empty input fails here the same way.
                        string ColumnsNameString = ColumnsNameData.Substring(0, idx - 1);
                        string ColumnsValue = ColumnsNameData.Substring(idx + 1);
                        if (!ColumnsName.Contains(ColumnsNameString))
                        {
                            ColumnsName.Add(ColumnsNameString.Replace("\"", ""));
                        }
                    }
                    catch (Exception)
                    {
                        throw new Exception(string.Format("Error Parsing Column Name : {0}", ColumnsNameData));
                    }

                }
                // Column names come from the first object only; keys that appear only in later
                // objects have no column.
                break;
            }
            foreach (string AddColumnName in ColumnsName)
            {
                dt.Columns.Add(AddColumnName);
            }
            foreach (string jSA in jsonStringArray)
            {
                string[] RowData = Regex.Split(jSA.Replace("{", "").Replace("}", ""), ",");
                DataRow nr = dt.NewRow();
                foreach (string rowData in RowData)
                {
                    try
                    {
                        int idx = rowData.IndexOf(":");
                        string RowColumns = rowData.Substring(0, idx - 1).Replace("\"", "");
                        string RowDataString = rowData.Substring(idx + 1).Replace("\"", "");
                        // A key with no matching column, or a piece without a colon, throws and is
                        // skipped by the catch below, so rows keep only the fields that fit the
                        // first object's columns.
                        nr[RowColumns] = RowDataString;
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                }
                dt.Rows.Add(nr);
            }
            return dt;
        }

        /// <summary>
        /// Turns on 3D and adds four pie slices from the first row: "Profit %", "Loss %",
        /// "AvgProfit %" and "AvgLoss %". Points are added, never cleared, so each call appends
        /// four more slices. An empty table throws on Rows[0], and Invoke passes the exception back
        /// to the calling API method, which logs it.
        /// </summary>
        internal void bindingPieChartIntraday(DataTable dt)
        {
            chart2.ChartAreas["ChartArea1"].Area3DStyle.Enable3D = true;
            chart2.ChartAreas["ChartArea1"].BackColor = System.Drawing.Color.Transparent;
            chart2.Series["Series1"].IsValueShownAsLabel = true;
            chart2.Series["Series1"].Points.AddXY("Profit %", Convert.ToDecimal(dt.Rows[0]["Profit %"]));
            chart2.Series["Series1"].Points.AddXY("Loss %", Convert.ToDecimal(dt.Rows[0]["Loss %"]));
            chart2.Series["Series1"].Points.AddXY("AvgProfit %", Convert.ToDecimal(dt.Rows[0]["AvgProfit %"]));
            chart2.Series["Series1"].Points.AddXY("AvgLoss %", Convert.ToDecimal(dt.Rows[0]["AvgLoss %"]));
        }

        /// <summary>
        /// Same as bindingPieChartIntraday, but drawn in chart1, the chart titled Positional.
        /// </summary>
        internal void bindingPieChartPositional(DataTable dt)
        {
            chart1.ChartAreas["ChartArea1"].Area3DStyle.Enable3D = true;
            chart1.ChartAreas["ChartArea1"].BackColor = System.Drawing.Color.Transparent;
            chart1.Series["Series1"].IsValueShownAsLabel = true;
            chart1.Series["Series1"].Points.AddXY("Profit %", Convert.ToDecimal(dt.Rows[0]["Profit %"]));
            chart1.Series["Series1"].Points.AddXY("Loss %", Convert.ToDecimal(dt.Rows[0]["Loss %"]));
            chart1.Series["Series1"].Points.AddXY("AvgProfit %", Convert.ToDecimal(dt.Rows[0]["AvgProfit %"]));
            chart1.Series["Series1"].Points.AddXY("AvgLoss %", Convert.ToDecimal(dt.Rows[0]["AvgLoss %"]));
        }

        /// <summary>
        /// Handles every BMDataOut record on the thread that raises it, with no Invoke. Records are
        /// ignored unless their ZJunk3 marker is 'A' or 'H' and the helper reports them as
        /// subscribed; the new price is then pushed into both the intraday and positional lists.
        /// </summary>
        private void OnBroadcastData(IBcastCompleteRec a)
        {
            //Receiving BCast Data
            if (a.ZJunk3 != 'A' && a.ZJunk3 != 'H')
                //Only receiving Last trade records
                return;

            if (!ObjOptionBrainTrdGuide.IsBCastSubscribed(a))
                //MWatchRelatedRecord is not subscribed, so return immediately
                return;

            try
            {
                ObjOptionBrainTrdGuide.UpdateLTPToOptionBrain(a, ref IntraDaySource);
                ObjOptionBrainTrdGuide.UpdateLTPToOptionBrain(a, ref PositionalSource);
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// Thread entry points with an object parameter, so they fit the Thread constructor's
        /// parameterised start delegate; the state passed in is not used.
        /// </summary>
        private void LoadAllDataThread(object state)
        {
            LoadAllData();
        }

        private void LoadOptionBrainCalls(object state)
        {
            APICallingOptionBrainCall();
        }

        private void LoadMarketCommentary(object state)
        {
            APICallingMarketCommentry();
        }

        /// <summary>
        /// Disposes the designer container, and with it the timer and tooltip, before the base
        /// class disposes the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the layout. A main split container holds the intraday and positional grid panels
        /// on the left (separated by splitter1) and call commentary on the right; a bottom split
        /// holds the intraday and positional pie charts beside market commentary. The panel Tags
        /// match InitPanelList's keys, and the form's Load, VisibleChanged, Resize and FormClosing
        /// handlers are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionBrain));
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title2 = new System.Windows.Forms.DataVisualization.Charting.Title();
            timerSubscriber = new System.Windows.Forms.Timer(this.components);
            tooltipOBBondary = new System.Windows.Forms.ToolTip(this.components);
            btn_max = new System.Windows.Forms.Button();
            btnRefreshIntraday = new System.Windows.Forms.Button();
            Signal_SLHi_T = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            Action = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            Status = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            DayLo = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            StartRate = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            sbOBTradeGuide = new System.Windows.Forms.LinkLabel();
            tgOption = new System.Windows.Forms.Panel();
            Block = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Upside = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ZZSLHit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            CMP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            SL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            CALLNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            CHG = new System.Windows.Forms.DataGridViewTextBoxColumn();
            LOT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            SlipPg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Duration = new System.Windows.Forms.DataGridViewTextBoxColumn();
            BlockDiff = new System.Windows.Forms.DataGridViewTextBoxColumn();
            MarketComm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ActionCC = new System.Windows.Forms.DataGridViewImageColumn();
            panelOptBrain = new System.Windows.Forms.Panel();
            panelPositional = new System.Windows.Forms.Panel();
            gridControlPositionalGrid = new DevExpress.XtraGrid.GridControl();
            gridViewPositionalGrid = new DevExpress.XtraGrid.Views.Grid.GridView();
            PositionalGrid = new DevExpress.XtraGrid.Views.Grid.GridView();
            panel2 = new System.Windows.Forms.Panel();
            btnPositionalMax = new System.Windows.Forms.Button();
            btnPositonalMin = new System.Windows.Forms.Button();
            label1 = new System.Windows.Forms.Label();
            splitter1 = new System.Windows.Forms.Splitter();
            panelIntraday = new System.Windows.Forms.Panel();
            gridControl = new DevExpress.XtraGrid.GridControl();
            gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridTradeGuide = new DevExpress.XtraGrid.Views.Grid.GridView();
            PositionalGrid2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            panelCallview = new System.Windows.Forms.Panel();
            btnIntradayMax = new System.Windows.Forms.Button();
            btnIntradayMin = new System.Windows.Forms.Button();
            label2 = new System.Windows.Forms.Label();
            panel3 = new System.Windows.Forms.Panel();
            splitContainerBottom = new System.Windows.Forms.SplitContainer();
            linkLabel1 = new System.Windows.Forms.LinkLabel();
            chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            chart2 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            panelPerformance = new System.Windows.Forms.Panel();
            label3 = new System.Windows.Forms.Label();
            richTradeHistory = new System.Windows.Forms.RichTextBox();
            panel4 = new System.Windows.Forms.Panel();
            label5 = new System.Windows.Forms.Label();
            richTeleTradeWinday = new System.Windows.Forms.RichTextBox();
            panel1 = new System.Windows.Forms.Panel();
            splitContainerMain = new System.Windows.Forms.SplitContainer();
            panel5 = new System.Windows.Forms.Panel();
            label4 = new System.Windows.Forms.Label();
            panelOptBrain.SuspendLayout();
            panelPositional.SuspendLayout();
            ((ISupportInitialize)gridControlPositionalGrid).BeginInit();
            ((ISupportInitialize)gridViewPositionalGrid).BeginInit();
            ((ISupportInitialize)PositionalGrid).BeginInit();
            panel2.SuspendLayout();
            panelIntraday.SuspendLayout();
            ((ISupportInitialize)gridControl).BeginInit();
            ((ISupportInitialize)gridView).BeginInit();
            ((ISupportInitialize)gridTradeGuide).BeginInit();
            ((ISupportInitialize)PositionalGrid2).BeginInit();
            panelCallview.SuspendLayout();
            panel3.SuspendLayout();
            ((ISupportInitialize)splitContainerBottom).BeginInit();
            splitContainerBottom.Panel1.SuspendLayout();
            splitContainerBottom.Panel2.SuspendLayout();
            splitContainerBottom.SuspendLayout();
            ((ISupportInitialize)chart1).BeginInit();
            ((ISupportInitialize)chart2).BeginInit();
            panelPerformance.SuspendLayout();
            panel4.SuspendLayout();
            panel1.SuspendLayout();
            ((ISupportInitialize)splitContainerMain).BeginInit();
            splitContainerMain.Panel1.SuspendLayout();
            splitContainerMain.Panel2.SuspendLayout();
            splitContainerMain.SuspendLayout();
            panel5.SuspendLayout();
            SuspendLayout();
            // 
            // tooltipOBBondary
            // 
            tooltipOBBondary.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            tooltipOBBondary.IsBalloon = true;
            tooltipOBBondary.ShowAlways = true;
            // 
            // btn_max
            // 
            btn_max.BackgroundImage = Properties.Resources.hot_log;
            btn_max.Dock = System.Windows.Forms.DockStyle.Right;
            btn_max.Location = new System.Drawing.Point(463, 0);
            btn_max.Name = "btn_max";
            btn_max.Size = new System.Drawing.Size(28, 19);
            btn_max.TabIndex = 10021;
            tooltipOBBondary.SetToolTip(btn_max, "View Logs No Logs Yet");
            btn_max.UseVisualStyleBackColor = true;
            btn_max.Click += new System.EventHandler(this.MinimizeButton_Click);
            // 
            // btnRefreshIntraday
            // 
            btnRefreshIntraday.BackgroundImage = Properties.Resources.refresh;
            btnRefreshIntraday.Dock = System.Windows.Forms.DockStyle.Right;
            btnRefreshIntraday.Location = new System.Drawing.Point(292, 0);
            btnRefreshIntraday.Name = "btnRefreshIntraday";
            btnRefreshIntraday.Size = new System.Drawing.Size(36, 28);
            btnRefreshIntraday.TabIndex = 10019;
            tooltipOBBondary.SetToolTip(btnRefreshIntraday, "Manual Refresh");
            btnRefreshIntraday.UseVisualStyleBackColor = true;
            btnRefreshIntraday.Click += new System.EventHandler(this.RefreshButton_Click);
            // 
            // Signal_SLHi_T
            // 
            Signal_SLHi_T.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.NullValue = "false";
            Signal_SLHi_T.DefaultCellStyle = dataGridViewCellStyle1;
            Signal_SLHi_T.HeaderText = "Action";
            Signal_SLHi_T.Name = "Signal_SLHi_T";
            Signal_SLHi_T.Resizable = DataGridViewTriState.False;
            Signal_SLHi_T.Width = 80;
            // 
            // Action
            // 
            Action.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            Action.HeaderText = "Action";
            Action.Name = "Action";
            Action.Resizable = DataGridViewTriState.False;
            Action.Width = 80;
            // 
            // Status
            // 
            Status.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            Status.HeaderText = "Action";
            Status.Name = "Status";
            Status.Resizable = DataGridViewTriState.False;
            Status.Width = 80;
            // 
            // DayLo
            // 
            DayLo.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            DayLo.HeaderText = "Action";
            DayLo.Name = "DayLo";
            DayLo.Resizable = DataGridViewTriState.False;
            DayLo.Width = 80;
            // 
            // StartRate
            // 
            StartRate.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            StartRate.HeaderText = "Action";
            StartRate.Name = "StartRate";
            StartRate.Resizable = DataGridViewTriState.False;
            StartRate.SortMode = DataGridViewColumnSortMode.Automatic;
            StartRate.Width = 110;
            // 
            // sbOBTradeGuide
            // 
            sbOBTradeGuide.BackColor = System.Drawing.Color.DimGray;
            sbOBTradeGuide.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            sbOBTradeGuide.LinkColor = System.Drawing.Color.White;
            sbOBTradeGuide.Location = new System.Drawing.Point(1150, 8);
            sbOBTradeGuide.Name = "sbOBTradeGuide";
            sbOBTradeGuide.Size = new System.Drawing.Size(80, 23);
            sbOBTradeGuide.TabIndex = 1;
            sbOBTradeGuide.TabStop = true;
            sbOBTradeGuide.Text = "Save View";
            // 
            // tgOption
            // 
            tgOption.Location = new System.Drawing.Point(0, 0);
            tgOption.Name = "tgOption";
            tgOption.Size = new System.Drawing.Size(200, 100);
            tgOption.TabIndex = 1;
            // 
            // Block
            // 
            Block.HeaderText = "Block";
            Block.MaxInputLength = 9;
            Block.Name = "Block";
            Block.Resizable = DataGridViewTriState.False;
            Block.SortMode = DataGridViewColumnSortMode.NotSortable;
            Block.Width = 93;
            // 
            // Upside
            // 
            Upside.HeaderText = "Target";
            Upside.MaxInputLength = 6;
            Upside.Name = "Upside";
            Upside.ReadOnly = true;
            Upside.Resizable = DataGridViewTriState.False;
            Upside.SortMode = DataGridViewColumnSortMode.NotSortable;
            Upside.Width = 120;
            // 
            // Qty
            // 
            Qty.HeaderText = "LOT";
            Qty.MaxInputLength = 6;
            Qty.Name = "Qty";
            Qty.Resizable = DataGridViewTriState.False;
            Qty.SortMode = DataGridViewColumnSortMode.NotSortable;
            Qty.Width = 40;
            // 
            // Time
            // 
            Time.HeaderText = "SL";
            Time.MaxInputLength = 6;
            Time.Name = "Time";
            Time.Resizable = DataGridViewTriState.False;
            Time.SortMode = DataGridViewColumnSortMode.NotSortable;
            Time.Visible = false;
            Time.Width = 70;
            // 
            // ZZSLHit
            // 
            ZZSLHit.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            ZZSLHit.HeaderText = "SIGNAL SL";
            ZZSLHit.MinimumWidth = 20;
            ZZSLHit.Name = "ZZSLHit";
            ZZSLHit.ReadOnly = true;
            ZZSLHit.Resizable = DataGridViewTriState.False;
            ZZSLHit.Width = 212;
            // 
            // CMP
            // 
            CMP.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            CMP.HeaderText = "SCRIP";
            CMP.MinimumWidth = 20;
            CMP.Name = "CMP";
            // 
            // SL
            // 
            SL.FillWeight = 80F;
            SL.HeaderText = "CMP";
            SL.Name = "SL";
            SL.ReadOnly = true;
            SL.Width = 65;
            // 
            // CALLNAME
            // 
            CALLNAME.FillWeight = 66.81472F;
            CALLNAME.HeaderText = "SIGNAL SL";
            CALLNAME.Name = "CALLNAME";
            CALLNAME.ReadOnly = true;
            CALLNAME.Width = 65;
            // 
            // CHG
            // 
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            CHG.DefaultCellStyle = dataGridViewCellStyle2;
            CHG.HeaderText = "CHG";
            CHG.Name = "CHG";
            CHG.ReadOnly = true;
            CHG.SortMode = DataGridViewColumnSortMode.NotSortable;
            CHG.Width = 150;
            // 
            // LOT
            // 
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            LOT.DefaultCellStyle = dataGridViewCellStyle3;
            LOT.HeaderText = "LOT";
            LOT.Name = "LOT";
            LOT.ReadOnly = true;
            LOT.SortMode = DataGridViewColumnSortMode.NotSortable;
            LOT.Width = 115;
            // 
            // SlipPg
            // 
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            SlipPg.DefaultCellStyle = dataGridViewCellStyle4;
            SlipPg.HeaderText = "Last Feed Age";
            SlipPg.Name = "SlipPg";
            SlipPg.ReadOnly = true;
            SlipPg.SortMode = DataGridViewColumnSortMode.NotSortable;
            SlipPg.Width = 117;
            // 
            // Duration
            // 
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.True;
            Duration.DefaultCellStyle = dataGridViewCellStyle5;
            Duration.HeaderText = "BlockDiff%";
            Duration.Name = "Duration";
            Duration.ReadOnly = true;
            Duration.SortMode = DataGridViewColumnSortMode.NotSortable;
            Duration.Visible = false;
            Duration.Width = 117;
            // 
            // BlockDiff
            // 
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.True;
            BlockDiff.DefaultCellStyle = dataGridViewCellStyle6;
            BlockDiff.HeaderText = "Block Diff";
            BlockDiff.Name = "BlockDiff";
            BlockDiff.ReadOnly = true;
            BlockDiff.SortMode = DataGridViewColumnSortMode.NotSortable;
            BlockDiff.Width = 117;
            // 
            // MarketComm
            // 
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleCenter;
            MarketComm.DefaultCellStyle = dataGridViewCellStyle7;
            MarketComm.FillWeight = 80F;
            MarketComm.HeaderText = "Market Comm";
            MarketComm.Name = "MarketComm";
            MarketComm.ReadOnly = true;
            MarketComm.Width = 93;
            // 
            // ActionCC
            // 
            ActionCC.FillWeight = 66.81472F;
            ActionCC.HeaderText = "Action";
            ActionCC.Image = Properties.Resources.Delete1;
            ActionCC.Name = "ActionCC";
            ActionCC.ReadOnly = true;
            ActionCC.Width = 73;
            // 
            // panelOptBrain
            // 
            panelOptBrain.Controls.Add(panelPositional);
            panelOptBrain.Controls.Add(splitter1);
            panelOptBrain.Controls.Add(panelIntraday);
            panelOptBrain.Dock = System.Windows.Forms.DockStyle.Fill;
            panelOptBrain.Location = new System.Drawing.Point(0, 0);
            panelOptBrain.Margin = new System.Windows.Forms.Padding(2);
            panelOptBrain.Name = "panelOptBrain";
            panelOptBrain.Size = new System.Drawing.Size(550, 408);
            panelOptBrain.TabIndex = 0;
            // 
            // panelPositional
            // 
            panelPositional.AccessibleDescription = "";
            panelPositional.BackColor = System.Drawing.Color.Black;
            panelPositional.Controls.Add(gridControlPositionalGrid);
            panelPositional.Controls.Add(panel2);
            panelPositional.Dock = System.Windows.Forms.DockStyle.Top;
            panelPositional.Location = new System.Drawing.Point(0, 187);
            panelPositional.Margin = new System.Windows.Forms.Padding(2);
            panelPositional.Name = "panelPositional";
            panelPositional.Size = new System.Drawing.Size(550, 220);
            panelPositional.TabIndex = 56;
            panelPositional.Tag = "panelOptBrain";
            // 
            // gridControlPositionalGrid
            // 
            gridControlPositionalGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            gridControlPositionalGrid.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(2);
            gridControlPositionalGrid.Location = new System.Drawing.Point(0, 20);
            gridControlPositionalGrid.LookAndFeel.SkinName = "Springtime";
            gridControlPositionalGrid.LookAndFeel.UseDefaultLookAndFeel = false;
            gridControlPositionalGrid.MainView = gridViewPositionalGrid;
            gridControlPositionalGrid.Margin = new System.Windows.Forms.Padding(2);
            gridControlPositionalGrid.Name = "gridControlPositionalGrid";
            gridControlPositionalGrid.Size = new System.Drawing.Size(550, 200);
            gridControlPositionalGrid.TabIndex = 43;
            gridControlPositionalGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewPositionalGrid, PositionalGrid });
            // 
            // gridViewPositionalGrid
            // 
            gridViewPositionalGrid.GridControl = gridControlPositionalGrid;
            gridViewPositionalGrid.Name = "gridViewPositionalGrid";
            gridViewPositionalGrid.OptionsBehavior.ReadOnly = true;
            gridViewPositionalGrid.OptionsLayout.StoreAllOptions = true;
            gridViewPositionalGrid.OptionsLayout.StoreAppearance = true;
            gridViewPositionalGrid.OptionsView.ColumnAutoWidth = false;
            gridViewPositionalGrid.OptionsView.ShowDetailButtons = false;
            gridViewPositionalGrid.OptionsView.ShowGroupPanel = false;
            gridViewPositionalGrid.DragObjectDrop += new DevExpress.XtraGrid.Views.Base.DragObjectDropEventHandler(this.GridView_DragObjectDrop);
            gridViewPositionalGrid.ShowCustomizationForm += new EventHandler(this.GridViewPositional_ShowCustomizationForm);
            // 
            // PositionalGrid
            // 
            PositionalGrid.GridControl = gridControlPositionalGrid;
            PositionalGrid.Name = "PositionalGrid";
            // 
            // panel2
            // 
            panel2.BackColor = System.Drawing.Color.Gray;
            panel2.BackgroundImage = (System.Drawing.Image)resources.GetObject("panel2.BackgroundImage");
            panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            panel2.Controls.Add(btnPositionalMax);
            panel2.Controls.Add(btnPositonalMin);
            panel2.Controls.Add(label1);
            panel2.Dock = System.Windows.Forms.DockStyle.Top;
            panel2.Location = new System.Drawing.Point(0, 0);
            panel2.Margin = new System.Windows.Forms.Padding(2);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(550, 20);
            panel2.TabIndex = 42;
            // 
            // btnPositionalMax
            // 
            btnPositionalMax.BackgroundImage = Properties.Resources.icMax;
            btnPositionalMax.Dock = System.Windows.Forms.DockStyle.Right;
            btnPositionalMax.Location = new System.Drawing.Point(491, 0);
            btnPositionalMax.Name = "btnPositionalMax";
            btnPositionalMax.Size = new System.Drawing.Size(28, 20);
            btnPositionalMax.TabIndex = 10022;
            btnPositionalMax.UseVisualStyleBackColor = true;
            btnPositionalMax.Click += new System.EventHandler(this.MaximizeButton_Click);
            // 
            // btnPositonalMin
            // 
            btnPositonalMin.BackgroundImage = Properties.Resources.icMin;
            btnPositonalMin.Dock = System.Windows.Forms.DockStyle.Right;
            btnPositonalMin.Location = new System.Drawing.Point(519, 0);
            btnPositonalMin.Name = "btnPositonalMin";
            btnPositonalMin.Size = new System.Drawing.Size(31, 20);
            btnPositonalMin.TabIndex = 10021;
            btnPositonalMin.UseVisualStyleBackColor = true;
            btnPositonalMin.Click += new System.EventHandler(this.MinimizeButton_Click);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.BackColor = System.Drawing.Color.Black;
            label1.ForeColor = System.Drawing.Color.FromArgb(255, 153, 3);
            label1.Location = new System.Drawing.Point(276, 0);
            label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(58, 13);
            label1.TabIndex = 10018;
            label1.Text = "POSITIONAL";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // splitter1
            // 
            splitter1.BackColor = System.Drawing.Color.FromArgb(255, 153, 3);
            splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            splitter1.Location = new System.Drawing.Point(0, 184);
            splitter1.Name = "splitter1";
            splitter1.Size = new System.Drawing.Size(550, 3);
            splitter1.TabIndex = 56;
            splitter1.TabStop = false;
            // 
            // panelIntraday
            // 
            panelIntraday.AccessibleDescription = "";
            panelIntraday.BackColor = System.Drawing.Color.Black;
            panelIntraday.Controls.Add(gridControl);
            panelIntraday.Controls.Add(panelCallview);
            panelIntraday.Dock = System.Windows.Forms.DockStyle.Top;
            panelIntraday.Location = new System.Drawing.Point(0, 0);
            panelIntraday.Margin = new System.Windows.Forms.Padding(2);
            panelIntraday.Name = "panelIntraday";
            panelIntraday.Size = new System.Drawing.Size(550, 184);
            panelIntraday.TabIndex = 54;
            panelIntraday.Tag = "optionBrainTradeGuide";
            // 
            // gridControl
            // 
            gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            gridControl.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(2);
            gridControl.Location = new System.Drawing.Point(0, 19);
            gridControl.LookAndFeel.SkinName = "Springtime";
            gridControl.LookAndFeel.UseDefaultLookAndFeel = false;
            gridControl.MainView = gridView;
            gridControl.Margin = new System.Windows.Forms.Padding(2);
            gridControl.Name = "gridControl";
            gridControl.Size = new System.Drawing.Size(550, 165);
            gridControl.TabIndex = 0;
            gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView, gridTradeGuide, PositionalGrid2 });
            // 
            // gridView
            // 
            gridView.GridControl = gridControl;
            gridView.Name = "gridView";
            gridView.OptionsBehavior.ReadOnly = true;
            gridView.OptionsLayout.StoreAllOptions = true;
            gridView.OptionsLayout.StoreAppearance = true;
            gridView.OptionsView.ColumnAutoWidth = false;
            gridView.OptionsView.ShowDetailButtons = false;
            gridView.OptionsView.ShowGroupPanel = false;
            gridView.DragObjectDrop += new DevExpress.XtraGrid.Views.Base.DragObjectDropEventHandler(this.GridView_DragObjectDrop);
            gridView.ShowCustomizationForm += new EventHandler(this.GridViewIntraday_ShowCustomizationForm);
            // 
            // gridTradeGuide
            // 
            gridTradeGuide.GridControl = gridControl;
            gridTradeGuide.Name = "gridTradeGuide";
            // 
            // PositionalGrid2
            // 
            PositionalGrid2.GridControl = gridControl;
            PositionalGrid2.Name = "PositionalGrid2";
            // 
            // panelCallview
            // 
            panelCallview.BackColor = System.Drawing.Color.Gray;
            panelCallview.BackgroundImage = (System.Drawing.Image)resources.GetObject("panelCallview.BackgroundImage");
            panelCallview.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            panelCallview.Controls.Add(btn_max);
            panelCallview.Controls.Add(btnIntradayMax);
            panelCallview.Controls.Add(btnIntradayMin);
            panelCallview.Controls.Add(label2);
            panelCallview.Dock = System.Windows.Forms.DockStyle.Top;
            panelCallview.Location = new System.Drawing.Point(0, 0);
            panelCallview.Margin = new System.Windows.Forms.Padding(2);
            panelCallview.Name = "panelCallview";
            panelCallview.Size = new System.Drawing.Size(550, 19);
            panelCallview.TabIndex = 39;
            // 
            // btnIntradayMax
            // 
            btnIntradayMax.BackgroundImage = Properties.Resources.icMax;
            btnIntradayMax.Dock = System.Windows.Forms.DockStyle.Right;
            btnIntradayMax.Location = new System.Drawing.Point(491, 0);
            btnIntradayMax.Name = "btnIntradayMax";
            btnIntradayMax.Size = new System.Drawing.Size(28, 19);
            btnIntradayMax.TabIndex = 10020;
            btnIntradayMax.UseVisualStyleBackColor = true;
            btnIntradayMax.Click += new System.EventHandler(this.MaximizeButton_Click);
            // 
            // btnIntradayMin
            // 
            btnIntradayMin.BackgroundImage = Properties.Resources.icMin;
            btnIntradayMin.Dock = System.Windows.Forms.DockStyle.Right;
            btnIntradayMin.Location = new System.Drawing.Point(519, 0);
            btnIntradayMin.Name = "btnIntradayMin";
            btnIntradayMin.Size = new System.Drawing.Size(31, 19);
            btnIntradayMin.TabIndex = 10019;
            btnIntradayMin.UseVisualStyleBackColor = true;
            btnIntradayMin.Click += new System.EventHandler(this.MinimizeButton_Click);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.BackColor = System.Drawing.Color.Black;
            label2.ForeColor = System.Drawing.Color.FromArgb(255, 153, 3);
            label2.Location = new System.Drawing.Point(276, 1);
            label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(55, 13);
            label2.TabIndex = 10018;
            label2.Text = "INTRADAY";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel3
            // 
            panel3.BackColor = System.Drawing.Color.Black;
            panel3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            panel3.Controls.Add(splitContainerBottom);
            panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel3.Location = new System.Drawing.Point(0, 408);
            panel3.Margin = new System.Windows.Forms.Padding(2);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(882, 176);
            panel3.TabIndex = 53;
            // 
            // splitContainerBottom
            // 
            splitContainerBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainerBottom.Location = new System.Drawing.Point(0, 0);
            splitContainerBottom.Name = "splitContainerBottom";
            splitContainerBottom.Panel1.Controls.Add(linkLabel1);
            splitContainerBottom.Panel1.Controls.Add(chart1);
            splitContainerBottom.Panel1.Controls.Add(chart2);
            splitContainerBottom.Panel1.Controls.Add(panelPerformance);
            splitContainerBottom.Panel2.Controls.Add(richTradeHistory);
            splitContainerBottom.Panel2.Controls.Add(panel4);
            splitContainerBottom.Size = new System.Drawing.Size(882, 176);
            splitContainerBottom.SplitterDistance = 551;
            splitContainerBottom.TabIndex = 10023;
            // 
            // linkLabel1
            // 
            linkLabel1.ActiveLinkColor = System.Drawing.Color.Yellow;
            linkLabel1.AutoSize = true;
            linkLabel1.Dock = System.Windows.Forms.DockStyle.Right;
            linkLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
            linkLabel1.LinkArea = new LinkArea(0, 15);
            linkLabel1.LinkColor = System.Drawing.Color.Yellow;
            linkLabel1.Location = new System.Drawing.Point(455, 23);
            linkLabel1.Name = "linkLabel1";
            linkLabel1.Size = new System.Drawing.Size(96, 13);
            linkLabel1.TabIndex = 10021;
            linkLabel1.TabStop = true;
            linkLabel1.Text = "View Commentries";
            linkLabel1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            linkLabel1.VisitedLinkColor = System.Drawing.Color.FromArgb(255, 255, 128);
            linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.CommentaryLink_LinkClicked);
            // 
            // chart1
            // 
            chart1.BackColor = System.Drawing.Color.Transparent;
            chartArea1.Name = "ChartArea1";
            chart1.ChartAreas.Add(chartArea1);
            chart1.Dock = System.Windows.Forms.DockStyle.Left;
            legend1.Name = "Legend1";
            chart1.Legends.Add(legend1);
            chart1.Location = new System.Drawing.Point(263, 23);
            chart1.Name = "chart1";
            chart1.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Berry;
            series1.BackImageTransparentColor = System.Drawing.Color.Maroon;
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Pie;
            series1.Color = System.Drawing.SystemColors.ControlText;
            series1.LabelForeColor = System.Drawing.Color.Maroon;
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            series1.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.EarthTones;
            chart1.Series.Add(series1);
            chart1.Size = new System.Drawing.Size(263, 153);
            chart1.TabIndex = 10020;
            chart1.Text = "chart1";
            title1.ForeColor = System.Drawing.Color.FromArgb(255, 153, 3);
            title1.Name = "Positional";
            title1.Text = "Positional";
            chart1.Titles.Add(title1);
            // 
            // chart2
            // 
            chart2.BackColor = System.Drawing.Color.Transparent;
            chartArea2.Name = "ChartArea1";
            chart2.ChartAreas.Add(chartArea2);
            chart2.Dock = System.Windows.Forms.DockStyle.Left;
            legend2.Name = "Legend1";
            chart2.Legends.Add(legend2);
            chart2.Location = new System.Drawing.Point(0, 23);
            chart2.Name = "chart2";
            chart2.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Fire;
            series2.BackImageTransparentColor = System.Drawing.Color.Maroon;
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Pie;
            series2.Color = System.Drawing.SystemColors.ControlText;
            series2.LabelForeColor = System.Drawing.Color.Maroon;
            series2.Legend = "Legend1";
            series2.Name = "Series1";
            series2.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.EarthTones;
            chart2.Series.Add(series2);
            chart2.Size = new System.Drawing.Size(263, 153);
            chart2.TabIndex = 10019;
            chart2.Text = "chart2";
            title2.ForeColor = System.Drawing.Color.FromArgb(255, 153, 3);
            title2.Name = "Positional";
            title2.Text = "Intraday";
            chart2.Titles.Add(title2);
            // 
            // panelPerformance
            // 
            panelPerformance.BackColor = System.Drawing.Color.Black;
            panelPerformance.BackgroundImage = (System.Drawing.Image)resources.GetObject("panelPerformance.BackgroundImage");
            panelPerformance.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            panelPerformance.Controls.Add(label3);
            panelPerformance.Dock = System.Windows.Forms.DockStyle.Top;
            panelPerformance.Location = new System.Drawing.Point(0, 0);
            panelPerformance.Margin = new System.Windows.Forms.Padding(2);
            panelPerformance.Name = "panelPerformance";
            panelPerformance.Size = new System.Drawing.Size(551, 23);
            panelPerformance.TabIndex = 10018;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.BackColor = System.Drawing.Color.Black;
            label3.ForeColor = System.Drawing.Color.FromArgb(255, 153, 3);
            label3.Location = new System.Drawing.Point(276, 3);
            label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(180, 13);
            label3.TabIndex = 10017;
            label3.Text = "Call Commentries";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // richTradeHistory
            // 
            richTradeHistory.BackColor = System.Drawing.SystemColors.ControlText;
            richTradeHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            richTradeHistory.ForeColor = System.Drawing.Color.Gold;
            richTradeHistory.Location = new System.Drawing.Point(0, 23);
            richTradeHistory.Margin = new System.Windows.Forms.Padding(2);
            richTradeHistory.Name = "richTradeHistory";
            richTradeHistory.Size = new System.Drawing.Size(327, 153);
            richTradeHistory.TabIndex = 10022;
            richTradeHistory.Text = "";
            // 
            // panel4
            // 
            panel4.BackColor = System.Drawing.Color.Black;
            panel4.BackgroundImage = (System.Drawing.Image)resources.GetObject("panel4.BackgroundImage");
            panel4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            panel4.Controls.Add(label5);
            panel4.Dock = System.Windows.Forms.DockStyle.Top;
            panel4.Location = new System.Drawing.Point(0, 0);
            panel4.Margin = new System.Windows.Forms.Padding(2);
            panel4.Name = "panel4";
            panel4.Size = new System.Drawing.Size(327, 23);
            panel4.TabIndex = 10023;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.BackColor = System.Drawing.Color.Black;
            label5.ForeColor = System.Drawing.Color.FromArgb(255, 153, 3);
            label5.Location = new System.Drawing.Point(151, 1);
            label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(95, 13);
            label5.TabIndex = 10018;
            label5.Text = "Mkt Commentries";
            label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // richTeleTradeWinday
            // 
            richTeleTradeWinday.BackColor = System.Drawing.SystemColors.ControlText;
            richTeleTradeWinday.Dock = System.Windows.Forms.DockStyle.Fill;
            richTeleTradeWinday.ForeColor = System.Drawing.Color.Gold;
            richTeleTradeWinday.Location = new System.Drawing.Point(0, 28);
            richTeleTradeWinday.Margin = new System.Windows.Forms.Padding(2);
            richTeleTradeWinday.Name = "richTeleTradeWinday";
            richTeleTradeWinday.Size = new System.Drawing.Size(328, 380);
            richTeleTradeWinday.TabIndex = 10020;
            richTeleTradeWinday.Text = "";
            // 
            // panel1
            // 
            panel1.Controls.Add(splitContainerMain);
            panel1.Controls.Add(panel3);
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Margin = new System.Windows.Forms.Padding(2);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(882, 584);
            panel1.TabIndex = 0;
            // 
            // splitContainerMain
            // 
            splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainerMain.Location = new System.Drawing.Point(0, 0);
            splitContainerMain.Name = "splitContainerMain";
            splitContainerMain.Panel1.Controls.Add(panelOptBrain);
            splitContainerMain.Panel2.Controls.Add(richTeleTradeWinday);
            splitContainerMain.Panel2.Controls.Add(panel5);
            splitContainerMain.Size = new System.Drawing.Size(882, 408);
            splitContainerMain.SplitterDistance = 550;
            splitContainerMain.TabIndex = 54;
            // 
            // panel5
            // 
            panel5.BackColor = System.Drawing.Color.Gray;
            panel5.BackgroundImage = (System.Drawing.Image)resources.GetObject("panel5.BackgroundImage");
            panel5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            panel5.Controls.Add(btnRefreshIntraday);
            panel5.Controls.Add(label4);
            panel5.Dock = System.Windows.Forms.DockStyle.Top;
            panel5.Location = new System.Drawing.Point(0, 0);
            panel5.Margin = new System.Windows.Forms.Padding(2);
            panel5.Name = "panel5";
            panel5.Size = new System.Drawing.Size(328, 28);
            panel5.TabIndex = 10021;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.BackColor = System.Drawing.Color.Black;
            label4.ForeColor = System.Drawing.Color.FromArgb(255, 153, 3);
            label4.Location = new System.Drawing.Point(152, 9);
            label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(79, 13);
            label4.TabIndex = 10018;
            label4.Text = "Call Commentries";
            label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // OptionBrain
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.Black;
            ClientSize = new System.Drawing.Size(882, 584);
            Controls.Add(panel1);
            DoubleBuffered = true;
            Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            HideOnClose = true;
            KeyPreview = true;
            Margin = new System.Windows.Forms.Padding(2);
            MinimumSize = new System.Drawing.Size(379, 315);
            Name = "OptionBrain";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "OptionBrain";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OptionBrain_FormClosing);
            Load += new EventHandler(this.OptionBrain_Load);
            VisibleChanged += new EventHandler(this.OptionBrain_VisibleChanged);
            Resize += new EventHandler(this.OptionBrain_Resize);
            panelOptBrain.ResumeLayout(false);
            panelPositional.ResumeLayout(false);
            ((ISupportInitialize)gridControlPositionalGrid).EndInit();
            ((ISupportInitialize)gridViewPositionalGrid).EndInit();
            ((ISupportInitialize)PositionalGrid).EndInit();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            panelIntraday.ResumeLayout(false);
            ((ISupportInitialize)gridControl).EndInit();
            ((ISupportInitialize)gridView).EndInit();
            ((ISupportInitialize)gridTradeGuide).EndInit();
            ((ISupportInitialize)PositionalGrid2).EndInit();
            panelCallview.ResumeLayout(false);
            panelCallview.PerformLayout();
            panel3.ResumeLayout(false);
            splitContainerBottom.Panel1.ResumeLayout(false);
            splitContainerBottom.Panel1.PerformLayout();
            splitContainerBottom.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainerBottom).EndInit();
            splitContainerBottom.ResumeLayout(false);
            ((ISupportInitialize)chart1).EndInit();
            ((ISupportInitialize)chart2).EndInit();
            panelPerformance.ResumeLayout(false);
            panelPerformance.PerformLayout();
            panel4.ResumeLayout(false);
            panel4.PerformLayout();
            panel1.ResumeLayout(false);
            splitContainerMain.Panel1.ResumeLayout(false);
            splitContainerMain.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainerMain).EndInit();
            splitContainerMain.ResumeLayout(false);
            panel5.ResumeLayout(false);
            panel5.PerformLayout();
            ResumeLayout(false);

        }

        #region GLOBAL DECLARATIONS 
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Created in the designer container and disposed with it.
        /// </summary>
        private System.Windows.Forms.Timer timerSubscriber;
        private ToolTip tooltipOBBondary;
        private DataGridViewTextBoxColumn Block;
        private DataGridViewTextBoxColumn Upside;
        private DataGridViewTextBoxColumn Qty;
        private DataGridViewTextBoxColumn Time;
        private DataGridViewTextBoxColumn ZZSLHit;
        private DataGridViewCheckBoxColumn Signal_SLHi_T;
        private DataGridViewCheckBoxColumn Action;
        private DataGridViewCheckBoxColumn Status;
        private DataGridViewCheckBoxColumn DayLo;
        private DataGridViewCheckBoxColumn StartRate;
        private DataGridViewTextBoxColumn CMP;
        private DataGridViewTextBoxColumn SL;
        private DataGridViewTextBoxColumn CALLNAME;
        private DataGridViewTextBoxColumn CHG;
        private DataGridViewTextBoxColumn LOT;
        private DataGridViewTextBoxColumn SlipPg;
        private DataGridViewTextBoxColumn Duration;
        private DataGridViewImageColumn ActionCC;
        private LinkLabel sbOBTradeGuide;
        private Panel tgOption;
        private DataGridViewTextBoxColumn BlockDiff;
        private DataGridViewTextBoxColumn MarketComm;
        private Panel panelOptBrain;
        private Panel panelPositional;
        private DevExpress.XtraGrid.GridControl gridControlPositionalGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewPositionalGrid;
        private Panel panel2;
        private Panel panel3;
        private Label label3;
        private DevExpress.XtraGrid.Views.Grid.GridView PositionalGrid;
        private Panel panel1;
        private Panel panelPerformance;
        private Label label1;
        /// <summary>
        /// Call commentary box, filled by APICallingCallCommentry; richTradeHistory below holds
        /// market commentary from APICallingMarketCommentry.
        /// </summary>
        private RichTextBox richTeleTradeWinday;
        private RichTextBox richTradeHistory;
        private SplitContainer splitContainerMain;
        private SplitContainer splitContainerBottom;
        private Panel panel4;
        private Label label5;
        private Panel panel5;
        private Label label4;
        private Splitter splitter1;
        private Panel panelIntraday;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        /// <summary>
        /// Extra views registered in the intraday grid's view collection; gridView remains its main
        /// view.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gridTradeGuide;
        private Panel panelCallview;
        private Label label2;
        private DevExpress.XtraGrid.Views.Grid.GridView PositionalGrid2;
        /// <summary>
        /// chart2 carries the Intraday title and chart1 the Positional title; both use a series
        /// named Series1 in an area named ChartArea1, which the binding methods look up by name.
        /// </summary>
        private System.Windows.Forms.DataVisualization.Charting.Chart chart2;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private Button btnRefreshIntraday;
        private Button btnPositionalMax;
        private Button btnPositonalMin;
        private Button btnIntradayMax;
        private Button btnIntradayMin;
        /// <summary>
        /// Despite its name, this is wired to MinimizeButton_Click, where it restores both panels
        /// to the heights recorded at load.
        /// </summary>
        private Button btn_max;
        private LinkLabel linkLabel1;
        #endregion
    }
}
