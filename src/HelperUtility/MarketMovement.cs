/*
 * Shows a docked grid of intraday price bars for one scrip, built from trade data held in the
 * shared broadcast object. The user picks an exchange, which fills name suggestions. The user then
 * enters a "name | code" scrip and an interval in minutes. Show parses these, asks the broadcast
 * object for intraday history, and then SetScrip rebuilds the bars. Process_record_data sorts
 * stored history trades into fixed-width time buckets, and merges live ticks when not in
 * IsBcastFensatix mode; when no bars result it copies stored summary bars instead. UpdateRecord
 * writes the bars newest first, and the Export menu saves the grid to file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace HelperUtility
{
    public class MarketMovement : DockContent
    {
        /// <summary>
        /// Shared broadcast object that supplies the exchange data and serves the history requests.
        /// </summary>
        private readonly BroadCastConverterObj _bc;
        /// <summary>
        /// Per-exchange data indexed by the numeric exchange position; taken once from the
        /// broadcast object in the constructor.
        /// </summary>
        private readonly ExchDataForIQS[] _exchData;
        /// <summary>
        /// Bars built by Process_record_data; SetScrip trims the array to _mmRecordCount + 1
        /// entries.
        /// </summary>
        private ChartRecordForMM[] _mmData;
        /// <summary>
        /// Bar width in seconds, at least 1, derived from the interval box in minutes.
        /// </summary>
        private int _interval;
        /// <summary>
        /// Index into _exchData of the current exchange; set both by the exchange combo and by
        /// SetScrip.
        /// </summary>
        private int _exch;
        /// <summary>
        /// Index of the scrip within ScripData of _exchData[_exch].
        /// </summary>
        private int _scrip;
        /// <summary>
        /// Index of the last filled bar in _mmData, so -1 means no bars and the bar count is this
        /// plus one.
        /// </summary>
        private int _mmRecordCount;
        /// <summary>
        /// Exchange char and code of the scrip last passed to SetScrip.
        /// </summary>
        internal char FExch;
        internal int FCode;

        private System.ComponentModel.IContainer components = null;
        private Panel panel1;
        private DataGridView dgPndngorders;
        private Panel panel2;
        private ComboBox cmbScrip;
        private Label label4;
        private Label label2;
        private TextBox txtInterval;
        private Label label1;
        private Button Btn_Show;
        private TextBox txtName;
        private ComboBox Combo_Exchange;
        private SaveFileDialog saveFileDialog1;
        private MenuButton btnOther;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem saveToExcelToolStripMenuItem;
        private ToolStripMenuItem saveAsCsvToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem;

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public MarketMovement(BroadCastConverterObj bc)
        {
            // Controls must exist before SetColors styles them and adds the grid columns.
            InitializeComponent();
            SetColors();
            _bc = bc;
            _exchData = bc.ExchData;
            // Registers this window on the broadcast object, replacing any window registered
            // before it.
            bc.MarketMovement_Instance = this;
            foreach (TNewExchangesIntellect Exch in Enum.GetValues(typeof(TNewExchangesIntellect)))
            {
                // Every exchange value except None and NSESLB becomes a choice; the combo holds
                // enum values, so its Text is the enum name that the later handlers parse back.
                if (Exch != TNewExchangesIntellect.None && Exch != TNewExchangesIntellect.NSESLB)
                    Combo_Exchange.Items.Add(Exch);
            }
        }

        public MarketMovement(BroadCastConverterObj bc1, string Exchange, int Code)
        {
            InitializeComponent();
            SetColors();
            _bc = bc1;
            _exchData = bc1.ExchData;
            _bc.MarketMovement_Instance = this;
            foreach (TNewExchangesIntellect Exch in Enum.GetValues(typeof(TNewExchangesIntellect)))
            {
                if (Exch != TNewExchangesIntellect.None && Exch != TNewExchangesIntellect.NSESLB)
                    Combo_Exchange.Items.Add(Exch);
            }
            // Preselects the exchange and scrip and shows their bars at once.
            SetScripOnActivated(Exchange, Code);
        }

        #endregion

        #region methods

        /// <summary>
        /// Selects an exchange and scrip from outside the window and shows them. The exchange name
        /// is matched case-insensitively, and an unknown name or code ends the call with the bars
        /// unchanged.
        /// </summary>
        public void SetScripOnActivated(string Exchange, int Code)
        {
            TNewExchangesIntellect ExchIntellect;
            if (!Enum.TryParse(Exchange, true, out ExchIntellect))
                return;
            // Must come before txtName is set, because a changed selection fires
            // cmbExchange_SelectedIndexChanged, which clears txtName.
            Combo_Exchange.SelectedIndex = Combo_Exchange.Items.IndexOf(ExchIntellect);
            var Scrip = _exchData[(int)ExchIntellect].LocateScripByCode(Code);
            if (Scrip < 0) return;
            // Puts the scrip into the "description | code" form that the Show handler splits on
            // '|'.
            if (_exchData[(int)ExchIntellect].ExchType == "C")
                txtName.Text = new string(_exchData[(int)ExchIntellect].ScripData[Scrip].Desc, 0, _exchData[(int)ExchIntellect].ScripData[Scrip].DescLength) + " | " + _exchData[(int)ExchIntellect].ScripData[Scrip].Code;
            else
                txtName.Text = new string(_exchData[(int)ExchIntellect].ScripData[Scrip].Desc, 0, _exchData[(int)ExchIntellect].ScripData[Scrip].DescLength) + " | " + _exchData[(int)ExchIntellect].ScripData[Scrip].Code;
            // Runs the Show handler directly, using the current interval box value.
            btnShowClick_Changed(null, null);
        }

        /// <summary>
        /// Fills the scrip name suggestions for the selected exchange
        /// </summary>
        private void cmbExchange_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the name first keeps a scrip of the previous exchange from being shown
            // under the new one.
            txtName.Text = "";
            txtName.AutoCompleteCustomSource = null;
            TNewExchangesIntellect exchangeintellect;
            // The combo text is the enum name; this parse is case-sensitive, unlike the one in
            // SetScripOnActivated.
            if (!Enum.TryParse(Combo_Exchange.Text, out exchangeintellect))
                return;
            _exch = (int)exchangeintellect;
            // Cash exchanges list every scrip by Name; others list only scrips with CPType of zero
            // or more, by Desc. Both give "text | code", for example "ABC | 500123", which the
            // Show handler parses.
            List<string> scName = _exchData[_exch].ExchType == "C"
                                                        ? _exchData[_exch].ScripData.AsEnumerable().Select(ScDat => new string(ScDat.Name, 0, ScDat.NameLength) + " | " + ScDat.Code).ToList()
                                                        : _exchData[_exch].ScripData.AsEnumerable().Where(ScDat => (ScDat.CPType >= 0)).Select(ScDat => new string(ScDat.Desc, 0, ScDat.DescLength) + " | " + ScDat.Code).ToList();
            if (scName == null)
                return;
            // With no scrips the suggestions stay off, because the custom source was set to null
            // above.
            if (scName.Count > 0)
            {
                var source = new AutoCompleteStringCollection();
                source.AddRange(scName.ToArray());
                txtName.AutoCompleteSource = AutoCompleteSource.CustomSource;
                txtName.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                txtName.AutoCompleteCustomSource = source;
            }
        }

        /// <summary>
        /// Shows the market movement of the entered scrip
        /// </summary>
        private void btnShowClick_Changed(object sender, EventArgs e)
        {
            // Any empty box, unparsable number or unknown exchange ends the click without changing
            // the grid.
            if (Combo_Exchange.Text.Trim() == "") return;
            if (txtName.Text.Trim() == "") return;
            if (txtInterval.Text.Trim() == "") return;
            float mins;
            if (!float.TryParse(txtInterval.Text, out mins))
                return;
            TNewExchangesMO exchMO;
            // The same combo text is parsed as TNewExchangesMO, whose description gives the
            // exchange char passed on.
            if (!Enum.TryParse(Combo_Exchange.Text, out exchMO))
                return;
            // Converts minutes to whole seconds, with a floor of 1: an interval of 1.5 gives 90,
            // and 0.005 gives 0.3, which truncates to 0 and is raised to 1.
            _interval = (int)Math.Max(1, Math.Truncate(mins * 60));
            if (_interval < 0) _interval = 0;
            var exch = exchMO.GetDescription();
            // For "ABC | 500123" the second part is " 500123", and int.TryParse accepts the
            // leading space.
            var data = txtName.Text.Split('|');
            if (data.Length < 2)
                return;
            int code;
            if (!int.TryParse(data[1], out code))
                return;
            ShowMarketMovement(exch, code);
        }

        /// <summary>
        /// Finds the exchange position from the char and code and asks the broadcast object for the
        /// scrip's intraday history. It then shows whatever bars the stored data gives at that
        /// point; an unknown code does nothing.
        /// </summary>
        internal void ShowMarketMovement(char Exch, int Code)
        {
            var Exchpos = IntellectExtensions.GetExchPosOnCode(Exch, Code);
            var scrip = _exchData[Exchpos].LocateScripByCode(Code);
            if (scrip < 0)
                return;
            // IsBcastFensatix picks which history request is sent; the same flag decides in
            // Process_record_data whether live ticks are merged.
            if (BroadCastConverterObj.IsBcastFensatix)
                _bc.SendRequestForIntraDayHistory(Exchpos, Exch, Code);
            else _bc.RequestForIdayTbtHistory(Exch, Code, Exchpos, scrip);
            SetScrip(Exch, Code);
        }

        /// <summary>
        /// Makes the given scrip current and rebuilds the grid from its stored data;
        /// ShowMarketMovement checks that LocateScripByCode finds the code before calling here.
        /// </summary>
        internal void SetScrip(char Exch, int Code)
        {
            FExch = Exch;
            FCode = Code;
            _exch = IntellectExtensions.GetExchPosOnCode(Exch, Code);
            _scrip = _exchData[_exch].LocateScripByCode(Code);
            // Clears the old rows first, so the grid is left empty when no bars are built.
            dgPndngorders.RowCount = 0;
            Process_record_data();
            if (_mmRecordCount < 0)
                return;
            // Shrinks the large working buffer to just the filled bars.
            Array.Resize(ref _mmData, _mmRecordCount + 1);
            UpdateRecord();
        }

        /// <summary>
        /// Builds bars of _interval seconds into _mmData and sets _mmRecordCount to the last bar's
        /// index. Each trade's DtTm divided by _interval names its bucket, and a change of bucket
        /// from the previous trade starts a new bar.
        /// </summary>
        private void Process_record_data()
        {
            // A fresh array for each build, so TradedValue, which is added to with +=, starts at
            // zero.
            _mmData = new ChartRecordForMM[400000];
            int Interval;
            // cntr is the index of the current bar, and IntervalTmp is that bar's bucket number.
            int cntr = -1, IntervalTmp = 0;
            // cumulativeQty is the total volume seen so far; live ticks carry a running total, so
            // their volume is the rise over this figure.
            uint cumulativeQty = 0;
            uint diffQty = 0;
            // History is used only when fully received, that is when HistoryRecCnt equals
            // HistoryRcvdUptoCnt + 1; otherwise no trades are read and only the fallback below can
            // fill bars.
            if (_exchData[_exch].ScripData[_scrip].HistoryRecCnt > -1 && _exchData[_exch].ScripData[_scrip].HistoryRecCnt == _exchData[_exch].ScripData[_scrip].HistoryRcvdUptoCnt + 1)
            {
                //Pickup Hstory data first
                for (var k = 0; k < _exchData[_exch].ScripData[_scrip].HistoryRecCnt; k++)
                {
                    // For cash exchanges, trades whose seconds into the day (DtTm % 86400) fall
                    // before ExchStartTimeCash are left out.
                    if (_exchData[_exch].ExchType == "C" && _exchData[_exch].ScripData[_scrip].HistoryTrades[k].DtTm % 86400 < Constants.ExchStartTimeCash)
                        continue;
                    // With _interval 60, DtTm 3630 and 3659 both give bucket 60 and share a bar,
                    // while 3660 gives bucket 61 and opens the next bar.
                    Interval = _exchData[_exch].ScripData[_scrip].HistoryTrades[k].DtTm / _interval;
                    if (Interval != IntervalTmp)
                    {
                        IntervalTmp = Interval;
                        cntr++;
                        // A new bar takes this trade's time and rate for all four prices and its
                        // quantity as the starting volume.
                        _mmData[cntr].TradeDate = _exchData[_exch].ScripData[_scrip].HistoryTrades[k].DtTm;
                        _mmData[cntr].Open = _exchData[_exch].ScripData[_scrip].HistoryTrades[k].Rate;
                        _mmData[cntr].High = _exchData[_exch].ScripData[_scrip].HistoryTrades[k].Rate;
                        _mmData[cntr].Low = _exchData[_exch].ScripData[_scrip].HistoryTrades[k].Rate;
                        _mmData[cntr].Close = _exchData[_exch].ScripData[_scrip].HistoryTrades[k].Rate;
                        _mmData[cntr].Qty = _exchData[_exch].ScripData[_scrip].HistoryTrades[k].Qty;
                        diffQty = _exchData[_exch].ScripData[_scrip].HistoryTrades[k].Qty;
                        _mmData[cntr].TradedValue += _exchData[_exch].ScripData[_scrip].HistoryTrades[k].Rate * _exchData[_exch].ScripData[_scrip].HistoryTrades[k].Qty;
                        _mmData[cntr].AvgPrice = _mmData[cntr].TradedValue / _mmData[cntr].Qty; // Avg Price
                    }
                    else
                    {
                        // The bar's time follows its latest trade, so TradeDate ends as the last
                        // trade's time in the bucket, not the bucket start.
                        _mmData[cntr].TradeDate = _exchData[_exch].ScripData[_scrip].HistoryTrades[k].DtTm;
                        if (_mmData[cntr].High < _exchData[_exch].ScripData[_scrip].HistoryTrades[k].Rate) _mmData[cntr].High = _exchData[_exch].ScripData[_scrip].HistoryTrades[k].Rate;
                        if (_mmData[cntr].Low > _exchData[_exch].ScripData[_scrip].HistoryTrades[k].Rate) _mmData[cntr].Low = _exchData[_exch].ScripData[_scrip].HistoryTrades[k].Rate;
                        _mmData[cntr].Close = _exchData[_exch].ScripData[_scrip].HistoryTrades[k].Rate;
                        diffQty = _exchData[_exch].ScripData[_scrip].HistoryTrades[k].Qty;
                        _mmData[cntr].Qty = diffQty + _mmData[cntr].Qty;
                        _mmData[cntr].TradedValue += _exchData[_exch].ScripData[_scrip].HistoryTrades[k].Rate * _exchData[_exch].ScripData[_scrip].HistoryTrades[k].Qty;
                        // The average price is bar value over bar volume, recomputed after each
                        // trade.
                        _mmData[cntr].AvgPrice = _mmData[cntr].TradedValue / _mmData[cntr].Qty; // Avg Price
                    }
                    // History quantities are per trade, so they are summed into the running total.
                    cumulativeQty += diffQty;
                }
                // The live trade array is merged in only when the broadcast is not in
                // IsBcastFensatix mode.
                if (!BroadCastConverterObj.IsBcastFensatix)
                {
                    // TradeArrayUpto is the last filled index, so the loop is inclusive and -1
                    // means no ticks.
                    if (_exchData[_exch].ScripData[_scrip].TradeArrayUpto > -1)
                    {
                        for (var k = 0; k <= _exchData[_exch].ScripData[_scrip].TradeArrayUpto; k++)
                        {
                            if (_exchData[_exch].ExchType == "C" && _exchData[_exch].ScripData[_scrip].TradeArray[k].DtTm % 86400 < Constants.ExchStartTimeCash)
                                continue;
                            // Bucket numbers continue from the history, so a tick in the same
                            // bucket as the last history trade extends that bar.
                            Interval = _exchData[_exch].ScripData[_scrip].TradeArray[k].DtTm / _interval;
                            if (Interval != IntervalTmp)
                            {
                                IntervalTmp = Interval;
                                cntr++;
                                _mmData[cntr].TradeDate = _exchData[_exch].ScripData[_scrip].TradeArray[k].DtTm;
                                _mmData[cntr].Open = _exchData[_exch].ScripData[_scrip].TradeArray[k].Rate;
                                _mmData[cntr].High = _exchData[_exch].ScripData[_scrip].TradeArray[k].Rate;
                                _mmData[cntr].Low = _exchData[_exch].ScripData[_scrip].TradeArray[k].Rate;
                                _mmData[cntr].Close = _exchData[_exch].ScripData[_scrip].TradeArray[k].Rate;
                                // Tick quantity is a running total: with 500 seen so far, a tick
                                // of 520 adds 20, and a tick of 510 adds 0 because it is not
                                // greater.
                                if (_exchData[_exch].ScripData[_scrip].TradeArray[k].Qty > cumulativeQty)
                                    diffQty = _exchData[_exch].ScripData[_scrip].TradeArray[k].Qty - cumulativeQty;
                                else diffQty = 0;
                                _mmData[cntr].Qty = diffQty;
                                _mmData[cntr].TradedValue += _exchData[_exch].ScripData[_scrip].TradeArray[k].Rate * diffQty;
                                // A bar whose opening tick adds no volume gets an average of 0
                                // rather than a division by zero.
                                _mmData[cntr].AvgPrice = diffQty != 0 ? _mmData[cntr].TradedValue / _mmData[cntr].Qty : 0; // Avg Price
                            }
                            else
                            {
                                _mmData[cntr].TradeDate = _exchData[_exch].ScripData[_scrip].TradeArray[k].DtTm;
                                if (_mmData[cntr].High < _exchData[_exch].ScripData[_scrip].TradeArray[k].Rate) _mmData[cntr].High = _exchData[_exch].ScripData[_scrip].TradeArray[k].Rate;
                                if (_mmData[cntr].Low > _exchData[_exch].ScripData[_scrip].TradeArray[k].Rate) _mmData[cntr].Low = _exchData[_exch].ScripData[_scrip].TradeArray[k].Rate;
                                _mmData[cntr].Close = _exchData[_exch].ScripData[_scrip].TradeArray[k].Rate;
                                if (_exchData[_exch].ScripData[_scrip].TradeArray[k].Qty > cumulativeQty)
                                    diffQty = _exchData[_exch].ScripData[_scrip].TradeArray[k].Qty - cumulativeQty;
                                else diffQty = 0;
                                _mmData[cntr].Qty = diffQty + _mmData[cntr].Qty;
                                _mmData[cntr].TradedValue += _exchData[_exch].ScripData[_scrip].TradeArray[k].Rate * diffQty;
                                // A tick that adds no volume leaves the bar's average as it
                                // was instead of dividing by the bar's
                                // quantity.
                                _mmData[cntr].AvgPrice = diffQty != 0 ? _mmData[cntr].TradedValue / _mmData[cntr].Qty : _mmData[cntr].AvgPrice; // Avg Price
                            }
                            // The running total is set to this tick's value even when that value
                            // went down, so the next tick is measured from it.
                            cumulativeQty = _exchData[_exch].ScripData[_scrip].TradeArray[k].Qty;
                        }
                    }
                }
            }
            _mmRecordCount = cntr;
            // When no trade gave a bar, the stored summary bars are copied as they are; their
            // width comes from that store, not from _interval.
            if (_mmRecordCount < 0 && _exchData[_exch].ScripData[_scrip].MktMovmentCnt > 0)
            {
                int k;
                for (k = 0; k < _exchData[_exch].ScripData[_scrip].MktMovmentCnt; k++)
                {
                    _mmData[k].TradeDate = _exchData[_exch].ScripData[_scrip].MarketMovement[k].Time;
                    _mmData[k].Open = _exchData[_exch].ScripData[_scrip].MarketMovement[k].Open;
                    _mmData[k].High = _exchData[_exch].ScripData[_scrip].MarketMovement[k].High;
                    _mmData[k].Low = _exchData[_exch].ScripData[_scrip].MarketMovement[k].Low;
                    _mmData[k].Close = _exchData[_exch].ScripData[_scrip].MarketMovement[k].Close;
                    _mmData[k].Qty = _exchData[_exch].ScripData[_scrip].MarketMovement[k].Qty;
                    _mmData[k].TradedValue = _exchData[_exch].ScripData[_scrip].MarketMovement[k].Value;
                    _mmData[k].AvgPrice = _exchData[_exch].ScripData[_scrip].MarketMovement[k].ATP;
                }
                // k ends at MktMovmentCnt, so the last index is k - 1.
                _mmRecordCount = k - 1;
            }
        }

        /// <summary>
        /// Writes the bars to the grid newest first: row j shows _mmData[_mmRecordCount - j], so
        /// with 3 bars row 0 is bar 2 and row 2 is bar 0.
        /// </summary>
        private void UpdateRecord()
        {
            dgPndngorders.RowCount = _mmRecordCount + 1;
            var i = _mmRecordCount;
            for (var j = 0; j <= _mmRecordCount; j++)
            {
                // ToDateTime turns the stored time into a DateTime, which is shown to the minute.
                dgPndngorders[0, j].Value = IntellectExtensions.ToDateTime(_mmData[i].TradeDate).ToString("dd/MMM/yy HH:mm");
                // Prices are formatted with the exchange's Precision format string.
                dgPndngorders[1, j].Value = _mmData[i].Open.ToString(_exchData[_exch].Precision);
                dgPndngorders[2, j].Value = _mmData[i].High.ToString(_exchData[_exch].Precision);
                dgPndngorders[3, j].Value = _mmData[i].Low.ToString(_exchData[_exch].Precision);
                dgPndngorders[4, j].Value = _mmData[i].Close.ToString(_exchData[_exch].Precision);
                dgPndngorders[5, j].Value = _mmData[i].Qty;
                // Dividing the value by 100000 gives lakhs, matching the "Turn Over in Lakhs"
                // header; for example, 2500000 shows as 25.
                dgPndngorders[6, j].Value = (_mmData[i].TradedValue / 100000).ToString(_exchData[_exch].Precision);
                dgPndngorders[7, j].Value = _mmData[i].AvgPrice.ToString(_exchData[_exch].Precision);
                i--;
            }
            // Selecting the first row highlights the newest bar.
            if (dgPndngorders.RowCount > 0)
                dgPndngorders.Rows[0].Selected = true;
        }

        /// <summary>
        /// To get current persist string
        /// </summary>
        protected override string GetPersistString()
        {
            // The docking library's layout saving uses this string, which joins the type name and
            // the window caption with a comma.
            return GetType() + "," + Text;
        }
        #endregion

        /// <summary>
        /// Applies the module colors and fonts. It also adds the eight grid columns in the order
        /// UpdateRecord fills them: time, the four prices, volume, turnover and average price.
        /// </summary>
        private void SetColors()
        {
            BackColor = Constants.MODULE_BACK_COLOR;
            ForeColor = Constants.MODULE_FORE_COLOR;

            Combo_Exchange.FlatStyle = FlatStyle.Flat;
            Combo_Exchange.Font = Constants.FONT_TYPE;
            txtName.Font = Constants.FONT_TYPE;

            label2.ForeColor = Constants.MODULE_FORE_COLOR;
            label2.Font = Constants.FONT_TYPE;

            label1.ForeColor = Constants.MODULE_FORE_COLOR;
            label1.Font = Constants.FONT_TYPE;

            label4.ForeColor = Constants.MODULE_FORE_COLOR;
            label4.Font = Constants.FONT_TYPE;

            Btn_Show.FlatStyle = FlatStyle.Flat;
            Btn_Show.Font = Constants.FONT_TYPE;
            Btn_Show.ForeColor = Constants.MODULE_FORE_COLOR;
            Btn_Show.Enabled = true;

            btnOther.FlatStyle = FlatStyle.Flat;
            btnOther.Font = Constants.FONT_TYPE;
            btnOther.ForeColor = Constants.MODULE_FORE_COLOR;
            btnOther.Enabled = true;

            dgPndngorders.EnableHeadersVisualStyles = false;
            dgPndngorders.AlternatingRowsDefaultCellStyle.BackColor = Constants.MODULE_BACK_COLOR;
            dgPndngorders.RowsDefaultCellStyle.BackColor = Constants.MODULE_BACK_2_COLOR;
            dgPndngorders.RowsDefaultCellStyle.ForeColor = Constants.MODULE_FORE_COLOR;
            dgPndngorders.Font = Constants.FONT_TYPE;
            dgPndngorders.ColumnHeadersDefaultCellStyle.Font = Constants.FONT_TYPE_HEADER;
            dgPndngorders.ColumnHeadersDefaultCellStyle.BackColor = Constants.MODULE_BACK_2_COLOR;
            dgPndngorders.ColumnHeadersDefaultCellStyle.ForeColor = Constants.MODULE_FORE_COLOR;
            dgPndngorders.DefaultCellStyle.SelectionForeColor = Constants.SELECTED_ITEM_COLOR;
            dgPndngorders.DefaultCellStyle.SelectionBackColor = Constants.SELECTED_ITEM_BACKCOLOR;
            dgPndngorders.BackgroundColor = Constants.MODULE_BACK_COLOR;
            dgPndngorders.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgPndngorders.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgPndngorders.ReadOnly = true;
            dgPndngorders.AllowUserToResizeRows = false;
            dgPndngorders.MultiSelect = false;
            var dtmTime = new DataGridViewTextBoxColumn { HeaderText = "Time" };
            var open = new DataGridViewTextBoxColumn { HeaderText = "Open" };
            var high = new DataGridViewTextBoxColumn { HeaderText = "High" };
            var low = new DataGridViewTextBoxColumn { HeaderText = "Low" };
            var close = new DataGridViewTextBoxColumn { HeaderText = "Close" };
            var volume = new DataGridViewTextBoxColumn { HeaderText = "Volume" };
            var turnover = new DataGridViewTextBoxColumn { HeaderText = "Turn Over in Lakhs", Width = 130 };
            var atp = new DataGridViewTextBoxColumn { HeaderText = "ATP" };
            dgPndngorders.Columns.AddRange(new DataGridViewColumn[] { dtmTime, open, high, low, close, volume, turnover, atp });
        }

        /// <summary>
        /// Sorts the price and number columns by value and the time column as a date, instead of as
        /// text. Cells are parsed from their shown strings; a parse failure is logged, and the
        /// grid's default order is used for that pair because Handled stays false.
        /// </summary>
        private void dgPndngorders_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            try
            {
                // When both values are null, the comparison is left unhandled.
                if (e.CellValue1 == DBNull.Value && e.CellValue2 == DBNull.Value) return;
                if (e.Column.Index >= 1 && e.Column.Index < dgPndngorders.Columns.Count)
                {
                    if (float.Parse(e.CellValue1.ToString()) > float.Parse(e.CellValue2.ToString())) e.SortResult = 1;
                    else if (float.Parse(e.CellValue1.ToString()) < float.Parse(e.CellValue2.ToString())) e.SortResult = -1;
                    else e.SortResult = 0;
                    e.Handled = true;
                }
                // Only the time column goes on to the date comparison.
                if (e.Column.Index != 0) return;
                if (e.CellValue1 == DBNull.Value || e.CellValue2 == DBNull.Value) return;
                if (DateTime.Parse(e.CellValue1.ToString()) > DateTime.Parse(e.CellValue2.ToString())) e.SortResult = 1;
                else if (DateTime.Parse(e.CellValue1.ToString()) < DateTime.Parse(e.CellValue2.ToString())) e.SortResult = -1;
                else e.SortResult = 0;
                e.Handled = true;
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>
        /// Export the grid to an Excel file
        /// </summary>
        private void savetoexcelclick(object sender, EventArgs e)
        {
            // Each export handler reuses the one SaveFileDialog, so each sets every property
            // again; Cancel ends without writing.
            saveFileDialog1.DefaultExt = "*.xls";
            saveFileDialog1.InitialDirectory = BroadCastConverterObj.ExportFilePath;
            saveFileDialog1.Title = "Save The Data To Excel";
            saveFileDialog1.Filter = @"Excel Files (*.xls)|*.xls|All Files (*.*)|*.*";
            saveFileDialog1.FilterIndex = 1;
            if (saveFileDialog1.ShowDialog(this) == DialogResult.Cancel) return;
            dgPndngorders.SaveXLSFile(saveFileDialog1.FileName);
        }

        /// <summary>
        /// Export the grid to a CSV file
        /// </summary>
        private void saveascsv(object sender, EventArgs e)
        {
            saveFileDialog1.DefaultExt = "*.csv";
            saveFileDialog1.InitialDirectory = BroadCastConverterObj.ExportFilePath;
            saveFileDialog1.Title = "Save The Data To CSV File";
            saveFileDialog1.Filter = "CSV Files (*.csv)|*.csv";
            saveFileDialog1.FilterIndex = 1;
            if (saveFileDialog1.ShowDialog(this) == DialogResult.Cancel) return;
            dgPndngorders.SaveCsvFile(saveFileDialog1.FileName);
        }

        // Export the grid to a copy file
        private void copytoclipboardclick(object sender, EventArgs e)
        {
            // Writes the same CSV content as "Save as CSV", but under a .copy extension.
            saveFileDialog1.DefaultExt = "*.csv";
            saveFileDialog1.InitialDirectory = BroadCastConverterObj.ExportFilePath;
            saveFileDialog1.Title = "Data Copy file";
            saveFileDialog1.Filter = @"Excel Image Files (*.copy)|*.copy";
            saveFileDialog1.FilterIndex = 1;
            if (saveFileDialog1.ShowDialog(this) == DialogResult.Cancel) return;
            dgPndngorders.SaveCsvFile(saveFileDialog1.FileName);
        }

        protected override void Dispose(bool disposing)
        {
            // Frees the container that owns the export menu, then lets the base dock content
            // dispose the controls.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls: a top bar with the exchange combo, the name box, the interval box
        /// preset to "1" minute, and the Show and Export buttons, above a grid that fills the rest.
        /// cmbScrip sits under txtName but is hidden, so txtName is the scrip input.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var columnHeaderStyle = new DataGridViewCellStyle();
            var rowHeaderStyle = new DataGridViewCellStyle();
            panel1 = new Panel();
            dgPndngorders = new DataGridView();
            panel2 = new Panel();
            btnOther = new MenuButton();
            contextMenuStrip1 = new ContextMenuStrip(components);
            saveToExcelToolStripMenuItem = new ToolStripMenuItem();
            saveAsCsvToolStripMenuItem = new ToolStripMenuItem();
            copyToolStripMenuItem = new ToolStripMenuItem();
            txtName = new TextBox();
            Btn_Show = new Button();
            cmbScrip = new ComboBox();
            label4 = new Label();
            Combo_Exchange = new ComboBox();
            label2 = new Label();
            txtInterval = new TextBox();
            label1 = new Label();
            saveFileDialog1 = new SaveFileDialog();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgPndngorders).BeginInit();
            panel2.SuspendLayout();
            contextMenuStrip1.SuspendLayout();
            SuspendLayout();
            // panel1
            panel1.Controls.Add(dgPndngorders);
            panel1.Controls.Add(panel2);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(771, 337);
            panel1.TabIndex = 0;
            // dgPndngorders
            dgPndngorders.AllowUserToAddRows = false;
            columnHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnHeaderStyle.BackColor = System.Drawing.SystemColors.HighlightText;
            columnHeaderStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            columnHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            columnHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            columnHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            columnHeaderStyle.WrapMode = DataGridViewTriState.True;
            dgPndngorders.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            dgPndngorders.ColumnHeadersHeight = 20;
            dgPndngorders.Dock = DockStyle.Fill;
            dgPndngorders.Location = new System.Drawing.Point(0, 39);
            dgPndngorders.Name = "dgPndngorders";
            rowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyle.BackColor = System.Drawing.SystemColors.InactiveBorder;
            rowHeaderStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            rowHeaderStyle.ForeColor = System.Drawing.SystemColors.Desktop;
            rowHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            rowHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            rowHeaderStyle.WrapMode = DataGridViewTriState.True;
            dgPndngorders.RowHeadersDefaultCellStyle = rowHeaderStyle;
            dgPndngorders.RowHeadersVisible = false;
            dgPndngorders.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgPndngorders.Size = new System.Drawing.Size(771, 298);
            dgPndngorders.TabIndex = 1;
            dgPndngorders.SortCompare += dgPndngorders_SortCompare;
            // panel2
            panel2.Controls.Add(btnOther);
            panel2.Controls.Add(txtName);
            panel2.Controls.Add(Btn_Show);
            panel2.Controls.Add(cmbScrip);
            panel2.Controls.Add(label4);
            panel2.Controls.Add(Combo_Exchange);
            panel2.Controls.Add(label2);
            panel2.Controls.Add(txtInterval);
            panel2.Controls.Add(label1);
            panel2.Dock = DockStyle.Top;
            panel2.Location = new System.Drawing.Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(771, 39);
            panel2.TabIndex = 0;
            // btnOther
            btnOther.Location = new System.Drawing.Point(638, 7);
            btnOther.Menu = contextMenuStrip1;
            btnOther.Name = "btnOther";
            btnOther.Size = new System.Drawing.Size(74, 23);
            btnOther.TabIndex = 8;
            btnOther.Text = "Export";
            btnOther.UseVisualStyleBackColor = true;
            // contextMenuStrip1
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { saveToExcelToolStripMenuItem, saveAsCsvToolStripMenuItem, copyToolStripMenuItem });
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new System.Drawing.Size(113, 70);
            // saveToExcelToolStripMenuItem
            saveToExcelToolStripMenuItem.Name = "saveToExcelToolStripMenuItem";
            saveToExcelToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            saveToExcelToolStripMenuItem.Text = "Save to Excel";
            saveToExcelToolStripMenuItem.Click += savetoexcelclick;
            // saveAsCsvToolStripMenuItem
            saveAsCsvToolStripMenuItem.Name = "saveAsCsvToolStripMenuItem";
            saveAsCsvToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            saveAsCsvToolStripMenuItem.Text = "Save as CSV";
            saveAsCsvToolStripMenuItem.Click += saveascsv;
            // copyToolStripMenuItem
            copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            copyToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            copyToolStripMenuItem.Text = "Copy";
            copyToolStripMenuItem.Click += copytoclipboardclick;
            // txtName
            txtName.Location = new System.Drawing.Point(192, 11);
            txtName.Name = "txtName";
            txtName.Size = new System.Drawing.Size(224, 20);
            txtName.TabIndex = 7;
            // Btn_Show
            Btn_Show.Location = new System.Drawing.Point(556, 7);
            Btn_Show.Name = "Btn_Show";
            Btn_Show.Size = new System.Drawing.Size(74, 23);
            Btn_Show.TabIndex = 6;
            Btn_Show.Text = "Show";
            Btn_Show.UseVisualStyleBackColor = true;
            Btn_Show.Click += btnShowClick_Changed;
            // cmbScrip
            cmbScrip.FormattingEnabled = true;
            cmbScrip.Location = new System.Drawing.Point(192, 10);
            cmbScrip.Name = "cmbScrip";
            cmbScrip.Size = new System.Drawing.Size(224, 21);
            cmbScrip.TabIndex = 5;
            cmbScrip.Visible = false;
            // label4
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(155, 14);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(31, 13);
            label4.TabIndex = 4;
            label4.Text = "Scrip";
            // Combo_Exchange
            Combo_Exchange.FormattingEnabled = true;
            Combo_Exchange.Location = new System.Drawing.Point(75, 9);
            Combo_Exchange.Name = "Combo_Exchange";
            Combo_Exchange.Size = new System.Drawing.Size(69, 21);
            Combo_Exchange.TabIndex = 3;
            Combo_Exchange.SelectedIndexChanged += cmbExchange_SelectedIndexChanged;
            // label2
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(12, 13);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(55, 13);
            label2.TabIndex = 2;
            label2.Text = "Exchange";
            // txtInterval
            txtInterval.Location = new System.Drawing.Point(492, 10);
            txtInterval.Name = "txtInterval";
            txtInterval.Size = new System.Drawing.Size(36, 20);
            txtInterval.TabIndex = 1;
            txtInterval.Text = "1";
            // label1
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(422, 13);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(63, 13);
            label1.TabIndex = 0;
            label1.Text = "Interval(Min)";
            // MarketMovement
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(771, 337);
            Controls.Add(panel1);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Name = "MarketMovement";
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = "Market Movement";
            panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgPndngorders).EndInit();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            contextMenuStrip1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
