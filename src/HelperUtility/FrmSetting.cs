// The trade-guide tracker's settings dialog: the signal beep and open-position switches, the
// products (strategy panels) shown, and the MIS report's segments and round-trip costs. It also
// holds the date-wise TGS master sheet that the MIS report reads per scrip. No file of the first
// commit declared it; its members are the ones the tracker and TGSHelper call.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace HelperUtility
{
    public partial class FrmSetting : Form
    {
        // The strategy codes of the five products, in the order of the tracker's panels.
        private static readonly byte[] ProductTypes = { 63, 64, 65, 66, 67 };

        private readonly TradeGuideSignalTracker tracker;
        private readonly Dictionary<string, TGSHelper.StockSelection> stockSelections;
        private readonly BroadCastConverterObj broadCastConverter;
        private readonly DataTable masterSheet = new DataTable();

        internal TabControl tabControl1;
        internal CheckBox chk_GlobalBeep;
        internal CheckBox chkShowOpenPositions;
        private CheckedListBox productList;
        private CheckBox chkEquityExport;
        private CheckBox chkCurrencyExport;
        private CheckBox chkCommodityExport;
        private NumericUpDown equityCost;
        private NumericUpDown currencyCost;
        private NumericUpDown commodityCost;

        /// <summary>The column the tracker's grids are sorted by; the tracker saves and loads it.</summary>
        internal string GridSortColName = "Code";

        /// <summary>The day whose master sheet is read and whose MIS report is written.</summary>
        internal DateTime TodayDate = DateTime.Today;

        internal bool FlagEquityExport => chkEquityExport.Checked;
        internal bool FlagCurrencyExport => chkCurrencyExport.Checked;
        internal bool FlagCommodityExport => chkCommodityExport.Checked;

        public FrmSetting(TradeGuideSignalTracker signalTracker, Dictionary<string, TGSHelper.StockSelection> selections, BroadCastConverterObj bcastObj)
        {
            tracker = signalTracker;
            stockSelections = selections;
            broadCastConverter = bcastObj;
            foreach (string column in MasterSheetColumns)
                masterSheet.Columns.Add(column);
            InitializeComponent();
        }

        /// <summary>The columns of a master sheet file, one row per date, exchange, scrip and product.</summary>
        internal static readonly string[] MasterSheetColumns =
        {
            "Date", "Exchange", "ScripCode", "ProductType", "Segment", "Sector", "TGS20", "RiskReward",
            "BestBuy", "BestSell", "BuyStrikeTarget", "SellStrikeTarget", "BuyStrikeTrend", "SellStrikeTrend",
            "BuyStrikeRate", "SellStrikeRate", "NonPerforming"
        };

        /// <summary>The master sheet of a day: TGSMasterSheet_yyyyMMdd.csv in the settings folder.</summary>
        internal static string MasterSheetPath(DateTime date)
        {
            return BroadCastConverterObj.SettingPath + "TGSMasterSheet_" + date.ToString("yyyyMMdd") + ".csv";
        }

        /// <summary>
        /// Reads the master sheet of TodayDate (header line first, comma-separated), non-performing
        /// flags included. A missing file leaves the sheet empty, so every lookup gives "-".
        /// </summary>
        internal void LoadDateWiseTGSMasterSheetAndNonPerforming()
        {
            masterSheet.Rows.Clear();
            string path = MasterSheetPath(TodayDate);
            if (!File.Exists(path))
                return;
            foreach (string line in File.ReadAllLines(path).Skip(1))
            {
                if (line.Trim().Length == 0)
                    continue;
                string[] fields = line.Split(',');
                DataRow row = masterSheet.NewRow();
                for (int i = 0; i < MasterSheetColumns.Length && i < fields.Length; i++)
                    row[i] = fields[i].Trim();
                masterSheet.Rows.Add(row);
            }
        }

        private DataRow FindMasterRow(DateTime statusDate, int moExchange, int scripCode, byte productType)
        {
            string date = statusDate.ToString("yyyyMMdd");
            return masterSheet.AsEnumerable().FirstOrDefault(r => r.Field<string>("Date") == date
                && r.Field<string>("Exchange") == moExchange.ToString()
                && r.Field<string>("ScripCode") == scripCode.ToString()
                && (r.Field<string>("ProductType") == productType.ToString() || productType == 0));
        }

        private string MasterValue(DateTime statusDate, int moExchange, int scripCode, byte productType, string column)
        {
            DataRow row = FindMasterRow(statusDate, moExchange, scripCode, productType);
            string value = row == null ? null : row.Field<string>(column);
            return string.IsNullOrEmpty(value) ? "-" : value;
        }

        private static string BySide(char action, string buyColumn, string sellColumn)
        {
            return action == 'B' ? buyColumn : sellColumn;
        }

        internal string GetTGS20ForScrip(DateTime statusDate, int moExchange, int scripCode, byte productType)
        {
            return MasterValue(statusDate, moExchange, scripCode, productType, "TGS20");
        }

        /// <summary>The target of a signal in percent: the scrip's risk-reward times its stop-loss percent.</summary>
        internal string GetTargetPercentForScrip(DateTime statusDate, int moExchange, int scripCode, byte productType, float stopLossPer)
        {
            float riskReward;
            string value = MasterValue(statusDate, moExchange, scripCode, productType, "RiskReward");
            return float.TryParse(value, out riskReward) ? Math.Round(riskReward * stopLossPer, 2).ToString() : value;
        }

        internal string GetNonPerformingForScrip(DateTime statusDate, int moExchange, int scripCode, byte productType)
        {
            return MasterValue(statusDate, moExchange, scripCode, productType, "NonPerforming");
        }

        internal string GetBestBuyForScrip(DateTime statusDate, int moExchange, int scripCode, byte productType)
        {
            return MasterValue(statusDate, moExchange, scripCode, productType, "BestBuy");
        }

        internal string GetBestSellForScrip(DateTime statusDate, int moExchange, int scripCode, byte productType)
        {
            return MasterValue(statusDate, moExchange, scripCode, productType, "BestSell");
        }

        internal string GetStrikeTargetForScrip(DateTime statusDate, int moExchange, int scripCode, byte productType, char action)
        {
            return MasterValue(statusDate, moExchange, scripCode, productType, BySide(action, "BuyStrikeTarget", "SellStrikeTarget"));
        }

        internal string GetStrikeTrendForScrip(DateTime statusDate, int moExchange, int scripCode, byte productType, char action)
        {
            return MasterValue(statusDate, moExchange, scripCode, productType, BySide(action, "BuyStrikeTrend", "SellStrikeTrend"));
        }

        internal string GetTotalStrikeRateForScrip(DateTime statusDate, int moExchange, int scripCode, byte productType, char action)
        {
            return MasterValue(statusDate, moExchange, scripCode, productType, BySide(action, "BuyStrikeRate", "SellStrikeRate"));
        }

        internal string GetSegmentForScrip(DateTime statusDate, int moExchange, int scripCode)
        {
            return MasterValue(statusDate, moExchange, scripCode, 0, "Segment");
        }

        internal string GetSectorForScrip(DateTime statusDate, int moExchange, int scripCode)
        {
            return MasterValue(statusDate, moExchange, scripCode, 0, "Sector");
        }

        /// <summary>
        /// The round-trip cost the MIS report takes off each trade: an amount for currency ('C'),
        /// a percent of the value for commodities ('M') and equity.
        /// </summary>
        internal double GetRoundTripCostForScrip(char exch, byte productType)
        {
            if (exch == 'C')
                return (double)currencyCost.Value;
            if (exch == 'M')
                return (double)commodityCost.Value;
            return (double)equityCost.Value;
        }

        /// <summary>Ticks the products whose panel the tracker shows.</summary>
        internal void FillProductSelection()
        {
            productList.Items.Clear();
            for (int i = 0; i < ProductTypes.Length; i++)
                productList.Items.Add(ProductTypes[i].GetStrategyName(), tracker.IsProductShown(i));
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            for (int i = 0; i < productList.Items.Count; i++)
                tracker.ShowProduct(i, productList.GetItemChecked(i));
            DialogResult = DialogResult.OK;
            Hide();
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Hide();
        }

        private void InitializeComponent()
        {
            tabControl1 = new TabControl { Dock = DockStyle.Fill, Name = "tabControl1" };
            TabPage generalPage = new TabPage("General");
            TabPage reportPage = new TabPage("MIS Report");
            chk_GlobalBeep = new CheckBox { Name = "chk_GlobalBeep", Text = "Signal beep", Location = new Point(12, 12), AutoSize = true };
            chkShowOpenPositions = new CheckBox { Name = "chkShowOpenPositions", Text = "Show open positions", Location = new Point(12, 38), AutoSize = true };
            productList = new CheckedListBox { Name = "productList", Location = new Point(12, 66), Size = new Size(240, 100), CheckOnClick = true };
            generalPage.Controls.AddRange(new Control[] { chk_GlobalBeep, chkShowOpenPositions, productList });
            chkEquityExport = new CheckBox { Name = "chkEquityExport", Text = "Equity", Location = new Point(12, 12), AutoSize = true, Checked = true };
            chkCurrencyExport = new CheckBox { Name = "chkCurrencyExport", Text = "Currency", Location = new Point(12, 38), AutoSize = true };
            chkCommodityExport = new CheckBox { Name = "chkCommodityExport", Text = "Commodity", Location = new Point(12, 64), AutoSize = true };
            equityCost = new NumericUpDown { Name = "equityCost", Location = new Point(130, 10), DecimalPlaces = 2, Maximum = 100000 };
            currencyCost = new NumericUpDown { Name = "currencyCost", Location = new Point(130, 36), DecimalPlaces = 2, Maximum = 100000 };
            commodityCost = new NumericUpDown { Name = "commodityCost", Location = new Point(130, 62), DecimalPlaces = 2, Maximum = 100000 };
            reportPage.Controls.AddRange(new Control[] { chkEquityExport, chkCurrencyExport, chkCommodityExport, equityCost, currencyCost, commodityCost });
            tabControl1.TabPages.AddRange(new[] { generalPage, reportPage });
            Button okButton = new Button { Name = "okButton", Text = "OK", Dock = DockStyle.Right };
            Button cancelButton = new Button { Name = "cancelButton", Text = "Cancel", Dock = DockStyle.Right };
            okButton.Click += OnOkClick;
            cancelButton.Click += OnCancelClick;
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.AddRange(new Control[] { okButton, cancelButton });
            Controls.Add(tabControl1);
            Controls.Add(buttons);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(300, 240);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Settings";
        }
    }
}
