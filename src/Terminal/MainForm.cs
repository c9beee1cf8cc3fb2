using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HelperUtility;
using WeifenLuo.WinFormsUI.Docking;

namespace Terminal
{
    /// <summary>
    /// The client's main window: an MDI container. It creates the hub (BroadCastConverterObj), which
    /// opens the client's windows as MDI children, loads the masters, connects to the feed (IQS) and to
    /// the EOD/chart servers named in the settings, and opens each window from the Windows menu.
    /// </summary>
    public class MainForm : Form
    {
        internal readonly MenuStrip Menu = new MenuStrip();
        internal readonly ToolStripMenuItem FileMenu = new ToolStripMenuItem("&File");
        internal readonly ToolStripMenuItem WindowsMenu = new ToolStripMenuItem("&Windows");
        internal readonly StatusStrip Status = new StatusStrip();
        internal readonly ToolStripStatusLabel StatusText = new ToolStripStatusLabel();

        /// <summary>The hub, or null when it refused to start.</summary>
        internal BroadCastConverterObj Hub;

        public MainForm()
        {
            Text = "Terminal";
            IsMdiContainer = true;
            Size = new System.Drawing.Size(1024, 700);
            WindowState = FormWindowState.Maximized;
            FileMenu.DropDownItems.Add("E&xit", null, (s, e) => Close());
            // The hub asks for the scrip and shows the chart itself.
            WindowsMenu.DropDownItems.Add("&Chart", null, (s, e) => Hub.ShowChartFor(DockState.Document));
            AddWindow("&Option Brain", () => new OptionBrain(Hub));
            AddWindow("&Strategy", () => new StrategyForm(Hub));
            // The hub's one strategy settings window, which the chart's back-test reads; closing hides it.
            AddWindow("Strategy Settin&gs", () => Hub.StrategySettings);
            AddWindow("&Trade Guide Signal Tracker", () => new TradeGuideSignalTracker(Hub));
            AddWindow("&Events Tracker", () => new EventsTracker(Hub));
            AddWindow("Con&dition Tracker", () => new Condition_Tracker(Hub));
            AddWindow("S&hifting Tracker", () => new FormShiftingTracker(Hub));
            AddWindow("&Market Movement", () => new MarketMovement(Hub));
            AddWindow("O&I Market Movement", () => new OIMarketMovement(Hub));
            AddWindow("Spread &Watch", () => new SpreadWatch(Hub));
            AddWindow("&Price Alerts", () => new frmPriceAlerts(Hub));
            AddWindow("Ch&at", () => new FrmChatBox(Hub));
            AddWindow("&Find Scrip", () => new FindScripCodeByScripName(Hub));
            Menu.Items.Add(FileMenu);
            Menu.Items.Add(WindowsMenu);
            MainMenuStrip = Menu;
            Status.Items.Add(StatusText);
            Controls.Add(Status);
            Controls.Add(Menu);
            Load += (s, e) => StartHub();
        }

        /// <summary>
        /// Closing the main window ends the program with any window open: a child that cancels
        /// its close (the shifting tracker hides itself instead) does not keep the program up.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            e.Cancel = false;
        }

        /// <summary>
        /// The program ends with its windows: the hub saves its open charts and stops the strategy
        /// window's and the trade-guide tracker's workers, and the quick feed's link closes.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (Hub == null)
                return;
            Hub.Dispose();
            Hub.Disconnect_FensatixBcast();
        }

        /// <summary>A menu item that opens one of the client's windows as a child of this one.</summary>
        private void AddWindow(string text, Func<object> open)
        {
            WindowsMenu.DropDownItems.Add(text, null, (s, e) => ShowWindow(open()));
        }

        internal void ShowWindow(object window)
        {
            Form form = window as Form;
            if (form == null)
                return;
            form.MdiParent = this;
            form.Show();
        }

        /// <summary>
        /// Creates the hub and sets it going. Without a runtime licence key for the network
        /// components the hub refuses (its links check the licence at once): the refusal is shown and
        /// the client's windows stay closed.
        /// </summary>
        internal void StartHub()
        {
            try
            {
                Hub = new BroadCastConverterObj();
            }
            catch (LicenseException ex)
            {
                Hub = null;
                WindowsMenu.Enabled = false;
                StatusText.Text = ex.Message;
                return;
            }
            Hub.ChartIsMdi = true;
            Hub.MdiParent = this;
            // The out-messages for the program that carries the client (orders, links, signals):
            // this start shows each, its type and its data, in the status bar.
            Hub.MsgOut += (type, message) => BeginInvoke((Action)(() => StatusText.Text = type + ": " + AsText(message)));
            // The exchanges the user has rights to (a bit per exchange) and the quick feed's history
            // server, as a broker login sets them.
            BroadCastConverterObj.BCExchangeRule = int.Parse(Setting("ExchangeRights", "0"));
            BroadCastConverterObj.Fensatix_IntraHistIp = Setting("FensatixHistoryHost", "127.0.0.1");
            BroadCastConverterObj.Fensatix_IntraHistPort = int.Parse(Setting("FensatixHistoryPort", "7002"));
            // "N": the hub's full variant (its system studies and the chart's back-test), as a host sets it.
            Hub.CallLimitedIntraProperty = Setting("LimitedIntraData", "Y") == "Y";
            Hub.StratServerIP = Setting("ServerHost", "127.0.0.1");
            Hub.StratServerPort1 = int.Parse(Setting("StrategyServerPort", "20001"));
            Hub.StratServerPort2 = int.Parse(Setting("ChartServerPort", "20002"));

            TNewErrors error;
            Hub.UpdateMasters(Path.Combine(Application.StartupPath, Setting("MastersFile", "MASTER_FILE.txt")), Setting("MastersPassword", ""), out error);
            StatusText.Text = "Masters: " + error;

            IClientInfoToIQSRecord login = new IClientInfoToIQSRecord();
            // 'Q' is the hub's login header for a fresh connection (its own timer reconnects send 'q').
            login.Header.MsgType = 'Q';
            string user = Setting("UserId", "");
            login.FEUserID = user.PadRight(15).ToCharArray(0, 15);
            login.FEUserIDLength = (byte) Math.Min(user.Length, 15);
            login.FEUserName = login.FEUserID.Clone() as char[];
            Array.Resize(ref login.FEUserName, 30);
            login.FEUserNameLength = login.FEUserIDLength;
            login.Version = new char[10];
            login.Junk = new byte[43];
            // "Y": the feed is the quick feed (Fensatix) behind its cache service, as a broker login sets it.
            BroadCastConverterObj.IsBcastFensatix = Setting("BcastFensatix", "N") == "Y";
            // A refusal of the feed or its cache service shows in the status bar.
            Hub.TcpConnectToIQS(Setting("IqsHost", "127.0.0.1"), int.Parse(Setting("IqsPort", "7100")), login, (records, error) => { },
                (code, description) => BeginInvoke((Action)(() => StatusText.Text = "Feed error " + code + ": " + description)));
        }

        /// <summary>An out-message's data as text: a list's items joined, anything else as it prints.</summary>
        internal static string AsText(object message)
        {
            IEnumerable items = message as IEnumerable;
            return items == null || message is string ? Convert.ToString(message) : "(" + string.Join("; ", items.Cast<object>().Select(AsText)) + ")";
        }

        /// <summary>A setting of the exe's .config, or the default when it holds none.</summary>
        internal static string Setting(string key, string defaultValue)
        {
            return ConfigurationManager.AppSettings[key] ?? defaultValue;
        }
    }
}
