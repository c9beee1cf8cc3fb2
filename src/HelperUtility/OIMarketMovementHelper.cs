/*
 * Shows a docked grid of open-interest bars for one scrip, grouped into an interval the user
 * enters in minutes. The constructors fill the exchange list from the exchange data held by a
 * BroadCastConverterObj and store the form in it. Picking an exchange builds the scrip
 * autocomplete list. The Show button or SetScripOnActivated runs GetDetails, then
 * ShowMarketMovement, which sends a history request and calls SetScrip. SetScrip runs LoadData to
 * fold the scrip's stored records into Rec, then ShowData to write them into the grid. LoadData
 * relies on nBarInterval from GetDetails and on nExchPos and nScripPos from SetScrip, so those
 * must be set first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using WeifenLuo.WinFormsUI.Docking;
using DevExpress.XtraGrid.Columns;
using DXUTILS = DevExpress.Utils;


namespace HelperUtility
{
    public partial class OIMarketMovement : DockContent
    {
        /// <summary>
        /// Bar width used by LoadData as the divisor on record times. It is the minutes typed in
        /// txtGroupedMinute times 60, truncated and never below 1: "1.5" gives 90 and "0.01" gives
        /// 1.
        /// </summary>
        private int nBarInterval;
        /// <summary>
        /// Index into Cx of the exchange being shown. Both the exchange combo handler and SetScrip
        /// write it.
        /// </summary>
        private int nExchPos;
        /// <summary>
        /// Index of the shown scrip within that exchange's ScripData, found by SetScrip.
        /// </summary>
        private int nScripPos;
        /// <summary>
        /// Index of the last filled bar in Rec, or -1 when LoadData found nothing to show.
        /// </summary>
        private int nChartLast;
        /// <summary>
        /// Exchange character and code of the scrip last passed to SetScrip.
        /// </summary>
        internal char FExch;
        internal int FCode;

        /// <summary>
        /// Converter that holds the exchange data and sends the history requests.
        /// </summary>
        private BroadCastConverterObj Bc;
        /// <summary>
        /// Exchange array taken from Bc, indexed by the integer value of an exchange enum.
        /// </summary>
        private ExchDataForIQS[] Cx;
        /// <summary>
        /// Bars built by LoadData. SetScrip trims the array to nChartLast + 1 entries before
        /// ShowData reads it.
        /// </summary>
        private ChartRecordForMM[] Rec;

        #region CONSTRUCTOR

        /// <summary>
        /// Lists only exchanges that are not None or NSESLB and whose ExchType is not EQUITY, so
        /// equity exchanges cannot be picked.
        /// </summary>
        public OIMarketMovement(BroadCastConverterObj bc)
        {
            InitializeComponent();
            // ApplyLayout must follow InitializeComponent because it styles the controls created
            // there. It also adds the five grid columns that ShowData fills by index.
            ApplyLayout();
            Bc = bc;
            Cx = bc.ExchData;
            bc.OIMarketMovement_Instance = this;
            foreach (TNewExchangesIntellect EXC in Enum.GetValues(typeof(TNewExchangesIntellect)))
            {
                if (EXC == TNewExchangesIntellect.None || EXC == TNewExchangesIntellect.NSESLB || Cx[(int)EXC].ExchType == Constants.EQUITY) continue;
                cmbExchange.Items.Add(EXC);
            }
        }

        /// <summary>
        /// Does the same setup as the first constructor, then opens the given scrip at once through
        /// SetScripOnActivated.
        /// </summary>
        public OIMarketMovement(BroadCastConverterObj bc1, string Exchange, int Code)
        {
            InitializeComponent();
            ApplyLayout();
            Bc = bc1;
            Cx = bc1.ExchData;
            Bc.OIMarketMovement_Instance = this;

            foreach (TNewExchangesIntellect EXC in Enum.GetValues(typeof(TNewExchangesIntellect)))
            {
                if ((EXC == TNewExchangesIntellect.None || EXC == TNewExchangesIntellect.NSESLB || Cx[(int)EXC].ExchType == Constants.EQUITY)) continue;
                cmbExchange.Items.Add(EXC);
            }

            SetScripOnActivated(Exchange, Code);
        }

        /// <summary>
        /// The name is parsed case-insensitively. The method returns quietly for an unknown name,
        /// an equity exchange or a code with no scrip.
        /// </summary>
        public void SetScripOnActivated(string Exchange, int Code)
        {
            TNewExchangesIntellect eExc;
            if (!Enum.TryParse(Exchange, true, out eExc)) return;
            if (Cx[(int)eExc].ExchType == Constants.EQUITY) return;
            // This assignment fires cmbExchange_SelectedIndexChanged when the index changes, and
            // that handler clears txtScrip, so the scrip text is written only after it. If the
            // exchange is not in the list, IndexOf gives -1 and the selection is cleared.
            cmbExchange.SelectedIndex = cmbExchange.Items.IndexOf(eExc);
            int nSno = Cx[(int)eExc].LocateScripByCode(Code);
            if (nSno < 0) return;
            // Builds "Desc | Code", the same format the autocomplete list uses and GetDetails
            // splits on '|'.
            txtScrip.Text = new string(Cx[(int)eExc].ScripData[nSno].Desc, 0, (int)Cx[(int)eExc].ScripData[nSno].DescLength) + " | " + Cx[(int)eExc].ScripData[nSno].Code.ToString();
            // Passing null sender and args runs the same path as pressing Show.
            GetDetails(null, null);
        }

        #endregion

        #region EVENT HANDLERS

        /// <summary>
        /// Clears the scrip text and its suggestions, then rebuilds them for the newly chosen
        /// exchange. For an equity exchange the suggestions stay empty.
        /// </summary>
        private void cmbExchange_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtScrip.Text = "";
            txtScrip.AutoCompleteCustomSource = null;
            List<string> strScrip;
            TNewExchangesIntellect eExc;
            if (!Enum.TryParse(cmbExchange.Text, out eExc)) return;
            nExchPos = (int)eExc;
            if (Cx[nExchPos].ExchType == Constants.EQUITY) return;
            // Offers only scrips with CPType >= 0. Each entry is "Desc | Code".
            strScrip = Cx[nExchPos].ScripData.Where(ScDat => ScDat.CPType >= 0).Select(ScDat => new string(ScDat.Desc, 0, (int)ScDat.DescLength) + " | " + ScDat.Code.ToString()).ToList();
            if (strScrip == null) return;
            // With no matching scrips the autocomplete source stays cleared from above.
            if (strScrip.Count > 0)
            {
                AutoCompleteStringCollection strOption = new AutoCompleteStringCollection();
                strOption.AddRange(strScrip.ToArray());

                txtScrip.AutoCompleteSource = AutoCompleteSource.CustomSource;
                txtScrip.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                txtScrip.AutoCompleteCustomSource = strOption;
            }
        }

        /// <summary>
        /// Reads the exchange, scrip text and interval and returns silently on any empty field or
        /// failed parse. No message is shown.
        /// </summary>
        private void GetDetails(object sender, EventArgs e)
        {

            if (cmbExchange.Text.Trim() == "") return;
            if (txtScrip.Text.Trim() == "") return;
            if (txtGroupedMinute.Text.Trim() == "") return;
            float flBarInterval;
            if (!float.TryParse(txtGroupedMinute.Text, out flBarInterval)) return;
            TNewExchangesMO eExc;
            // Parses the same combo text into TNewExchangesMO rather than TNewExchangesIntellect.
            // Its GetDescription gives the exchange character passed on.
            if (!Enum.TryParse(cmbExchange.Text, out eExc)) return;
            nBarInterval = (int)Math.Max(1, Math.Truncate(flBarInterval * 60));
            if (nBarInterval < 0) nBarInterval = 0;

            char Exch = eExc.GetDescription();
            // "ABC | 35001" splits into "ABC " and " 35001". Text without a '|' leaves one part
            // and stops below.
            string[] strScDetails = txtScrip.Text.Split(new char[] { '|' });
            if (strScDetails.Length < 2) return;

            // int.TryParse accepts the spaces around the code that the " | " separator leaves.
            int nCode;
            if (!int.TryParse(strScDetails[1], out nCode)) return;
            ShowMarketMovement(Exch, nCode);
        }

        /// <summary>
        /// Finds the scrip, sends an open-interest history request for it, then fills the grid.
        /// </summary>
        internal void ShowMarketMovement(char Exch, int Code)
        {
            int nExch = IntellectExtensions.GetExchPosOnCode(Exch, Code);
            int Sno = Cx[nExch].LocateScripByCode(Code);
            TNewExchangesMO val = Exch.GetValuefromDesc(Code);
            int exchnew = (int)val;
            // The exchange position and enum value are computed before this check. An unknown code
            // stops here, sends no request and leaves the grid untouched.
            if (Sno < 0) return;

            // Which history request is sent depends on the IsBcastFensatix flag.
            if (BroadCastConverterObj.IsBcastFensatix) { Bc.SendRequestForIntraDayHistory_OI(exchnew, Code); }
            else { Bc.RequestForIdayTbtHistoryOI(Exch, Code, nExch, Sno); }
            // SetScrip runs right after the request is sent, so it shows only the records the
            // scrip data holds at this moment.
            SetScrip(Exch, Code);
        }

        /// <summary>
        /// Records the scrip, locates it in Cx and rebuilds the grid from its data.
        /// </summary>
        internal void SetScrip(char Exch, int Code)
        {
            FExch = Exch;
            FCode = Code;
            nExchPos = IntellectExtensions.GetExchPosOnCode(Exch, Code);
            nScripPos = Cx[nExchPos].LocateScripByCode(Code);
            // Clearing rows first means a scrip with no bars leaves an empty grid, not the
            // previous scrip's bars.
            chartSOpenInt.RowCount = 0;
            LoadData();
            if (nChartLast < 0) return;
            // Trimming Rec leaves only the bars that were filled.
            Array.Resize(ref Rec, nChartLast + 1);
            ShowData();
        }

        /// <summary>
        /// Fills Rec from the scrip's records and sets nChartLast.
        /// </summary>
        private void LoadData()
        {
            // A fresh array is allocated on each call, so bars from an earlier scrip never carry
            // over.
            Rec = new ChartRecordForMM[400000];
            long nTime;
            int nBarTime = 0;
            int nChartOn = -1;

            #region FOR BARS FORMATTING GROUPED

            // Grouping is used only when OIRecCnt equals OIRcvdUptoCnt + 1. Otherwise both the
            // history and the current records are skipped and the fallback below applies.
            if (Cx[nExchPos].ScripData[nScripPos].OIRecCnt > -1 && Cx[nExchPos].ScripData[nScripPos].OIRecCnt == Cx[nExchPos].ScripData[nScripPos].OIRcvdUptoCnt + 1)
            {
                for (int i = 0; i < Cx[nExchPos].ScripData[nScripPos].OIRecCnt; i++)
                {
                    // A record's bucket is DtTm / nBarInterval. A new bar starts whenever the
                    // bucket changes. With nBarInterval 60, times 120, 150 and 185 give buckets 2,
                    // 2 and 3: one bar from the first two records, then a new bar.
                    nTime = Cx[nExchPos].ScripData[nScripPos].HistoryOpenIntrests[i].DtTm / nBarInterval;
                    if (nTime != nBarTime)
                    {
                        nBarTime = (int)nTime;
                        nChartOn++;
                        Rec[nChartOn].TradeDate = Cx[nExchPos].ScripData[nScripPos].HistoryOpenIntrests[i].DtTm;
                        Rec[nChartOn].Open = Cx[nExchPos].ScripData[nScripPos].HistoryOpenIntrests[i].Qty;
                        Rec[nChartOn].High = Cx[nExchPos].ScripData[nScripPos].HistoryOpenIntrests[i].Qty;
                        Rec[nChartOn].Low = Cx[nExchPos].ScripData[nScripPos].HistoryOpenIntrests[i].Qty;
                        Rec[nChartOn].Close = Cx[nExchPos].ScripData[nScripPos].HistoryOpenIntrests[i].Qty;
                    }
                    else
                    {
                        // TradeDate is overwritten by each later record in the same bucket, so it
                        // ends as the time of the bar's last record.
                        Rec[nChartOn].TradeDate = Cx[nExchPos].ScripData[nScripPos].HistoryOpenIntrests[i].DtTm;
                        if (Rec[nChartOn].High < Cx[nExchPos].ScripData[nScripPos].HistoryOpenIntrests[i].Qty) Rec[nChartOn].High = Cx[nExchPos].ScripData[nScripPos].HistoryOpenIntrests[i].Qty;
                        if (Rec[nChartOn].Low > Cx[nExchPos].ScripData[nScripPos].HistoryOpenIntrests[i].Qty) Rec[nChartOn].Low = Cx[nExchPos].ScripData[nScripPos].HistoryOpenIntrests[i].Qty;
                        Rec[nChartOn].Close = Cx[nExchPos].ScripData[nScripPos].HistoryOpenIntrests[i].Qty;
                    }
                }

                // The loop continues with nBarTime and nChartOn carried over. A current record in
                // the same bucket as the last history record therefore extends that bar rather
                // than starting a new one. The bound includes CurrOIUpto itself.
                if (Cx[nExchPos].ScripData[nScripPos].CurrOIUpto > -1)
                {
                    for (int i = 0; i <= Cx[nExchPos].ScripData[nScripPos].CurrOIUpto; i++)
                    {
                        nTime = Cx[nExchPos].ScripData[nScripPos].CurrentOpenIntrests[i].DtTm / nBarInterval;
                        if (nTime != nBarTime)
                        {
                            nBarTime = (int)nTime;
                            nChartOn++;
                            Rec[nChartOn].TradeDate = Cx[nExchPos].ScripData[nScripPos].CurrentOpenIntrests[i].DtTm;
                            Rec[nChartOn].Open = Cx[nExchPos].ScripData[nScripPos].CurrentOpenIntrests[i].Qty;
                            Rec[nChartOn].High = Cx[nExchPos].ScripData[nScripPos].CurrentOpenIntrests[i].Qty;
                            Rec[nChartOn].Low = Cx[nExchPos].ScripData[nScripPos].CurrentOpenIntrests[i].Qty;
                            Rec[nChartOn].Close = Cx[nExchPos].ScripData[nScripPos].CurrentOpenIntrests[i].Qty;
                        }
                        else
                        {
                            Rec[nChartOn].TradeDate = Cx[nExchPos].ScripData[nScripPos].CurrentOpenIntrests[i].DtTm;
                            if (Rec[nChartOn].High < Cx[nExchPos].ScripData[nScripPos].CurrentOpenIntrests[i].Qty) Rec[nChartOn].High = Cx[nExchPos].ScripData[nScripPos].CurrentOpenIntrests[i].Qty;
                            if (Rec[nChartOn].Low > Cx[nExchPos].ScripData[nScripPos].CurrentOpenIntrests[i].Qty) Rec[nChartOn].Low = Cx[nExchPos].ScripData[nScripPos].CurrentOpenIntrests[i].Qty;
                            Rec[nChartOn].Close = Cx[nExchPos].ScripData[nScripPos].CurrentOpenIntrests[i].Qty;
                        }
                    }
                }
            }
            nChartLast = nChartOn;

            // Fallback: copies the OpenInterestVsat bars one for one. The chosen interval is
            // ignored here.
            if (nChartOn < 0 && Cx[nExchPos].ScripData[nScripPos].OpenIntrestCnt > 0)
            {
                int i;
                for (i = 0; i < Cx[nExchPos].ScripData[nScripPos].OpenIntrestCnt; i++)
                {
                    Rec[i].TradeDate = Cx[nExchPos].ScripData[nScripPos].OpenInterestVsat[i].Time;
                    Rec[i].Open = Cx[nExchPos].ScripData[nScripPos].OpenInterestVsat[i].Open;
                    Rec[i].High = Cx[nExchPos].ScripData[nScripPos].OpenInterestVsat[i].High;
                    Rec[i].Low = Cx[nExchPos].ScripData[nScripPos].OpenInterestVsat[i].Low;
                    Rec[i].Close = Cx[nExchPos].ScripData[nScripPos].OpenInterestVsat[i].Close;
                }
                // After the loop, i equals OpenIntrestCnt, so this is the index of the last copied
                // bar.
                nChartLast = i - 1;
            }

            #endregion
        }

        /// <summary>
        /// Writes bars newest first. With nChartLast 2, rows 0, 1 and 2 get Rec[2], Rec[1] and
        /// Rec[0]. The first row, the latest bar, is then selected.
        /// </summary>
        private void ShowData()
        {
            chartSOpenInt.RowCount = nChartLast + 1;
            int Item = nChartLast;
            for (int i = 0; i <= nChartLast; i++)
            {
                // Columns 0 to 4 are time, open, high, low and close, matching the column order
                // from ApplyLayout.
                chartSOpenInt[0, i].Value = IntellectExtensions.ToDateTime(Rec[Item].TradeDate).ToString("yyyyMMdd-HH:mm:ss");
                chartSOpenInt[1, i].Value = Convert.ToInt32(Rec[Item].Open);
                chartSOpenInt[2, i].Value = Convert.ToInt32(Rec[Item].High);
                chartSOpenInt[3, i].Value = Convert.ToInt32(Rec[Item].Low);
                chartSOpenInt[4, i].Value = Convert.ToInt32(Rec[Item].Close);
                Item--;
            }
            if (chartSOpenInt.RowCount > 0)
            {
                chartSOpenInt.Rows[0].Selected = true;
            }
        }

        /// <summary>
        /// DockPanel saves this string with its layout. Here it is the type name and the caption,
        /// for example "HelperUtility.OIMarketMovement,MARKET MOVEMENT".
        /// </summary>
        protected override string GetPersistString()
        {
            return GetType().ToString() + "," + Text;
        }

        /// <summary>
        /// Applies the module colours and fonts, makes the grid read-only with single full-row
        /// selection, and adds its columns.
        /// </summary>
        private void ApplyLayout()
        {
            BackColor = Constants.MODULE_BACK_COLOR;
            ForeColor = Constants.MODULE_FORE_COLOR;
            cmbExchange.FlatStyle = FlatStyle.Flat;

            cmbExchange.Font = Constants.FONT_TYPE;
            txtScrip.Font = Constants.FONT_TYPE;
            label10.ForeColor = Constants.MODULE_FORE_COLOR;
            label10.Font = Constants.FONT_TYPE;

            label11.ForeColor = Constants.MODULE_FORE_COLOR;
            label11.Font = Constants.FONT_TYPE;

            label9.ForeColor = Constants.MODULE_FORE_COLOR;
            label9.Font = Constants.FONT_TYPE;

            btnShow.FlatStyle = FlatStyle.Flat;
            btnShow.Font = Constants.FONT_TYPE;
            btnShow.ForeColor = Constants.MODULE_FORE_COLOR;
            btnShow.Enabled = true;

            chartSOpenInt.EnableHeadersVisualStyles = false;
            chartSOpenInt.AlternatingRowsDefaultCellStyle.BackColor = Constants.MODULE_BACK_COLOR;
            chartSOpenInt.RowsDefaultCellStyle.BackColor = Constants.MODULE_BACK_2_COLOR;
            chartSOpenInt.RowsDefaultCellStyle.ForeColor = Constants.MODULE_FORE_COLOR;
            chartSOpenInt.Font = Constants.FONT_TYPE;
            chartSOpenInt.ColumnHeadersDefaultCellStyle.Font = Constants.FONT_TYPE_HEADER;
            chartSOpenInt.ColumnHeadersDefaultCellStyle.BackColor = Constants.MODULE_BACK_2_COLOR;
            chartSOpenInt.ColumnHeadersDefaultCellStyle.ForeColor = Constants.MODULE_FORE_COLOR;
            chartSOpenInt.DefaultCellStyle.SelectionForeColor = Constants.SELECTED_ITEM_COLOR;
            chartSOpenInt.DefaultCellStyle.SelectionBackColor = Constants.SELECTED_ITEM_BACKCOLOR;
            chartSOpenInt.BackgroundColor = Constants.MODULE_BACK_COLOR;
            chartSOpenInt.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            chartSOpenInt.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            chartSOpenInt.ReadOnly = true;
            chartSOpenInt.AllowUserToResizeRows = false;
            chartSOpenInt.MultiSelect = false;
            DataGridViewTextBoxColumn colTradeDate = new DataGridViewTextBoxColumn();
            colTradeDate.HeaderText = "Trading Time";
            DataGridViewTextBoxColumn colOpen = new DataGridViewTextBoxColumn();
            colOpen.HeaderText = "Open";
            DataGridViewTextBoxColumn colHigh = new DataGridViewTextBoxColumn();
            colHigh.HeaderText = "High";
            DataGridViewTextBoxColumn colLow = new DataGridViewTextBoxColumn();
            colLow.HeaderText = "Low";
            DataGridViewTextBoxColumn colClose = new DataGridViewTextBoxColumn();
            colClose.HeaderText = "Close";
            // Column order sets the indices 0 to 4 that ShowData writes and
            // chartSOpenInt_SortCompare tests.
            chartSOpenInt.Columns.AddRange(new DataGridViewColumn[] { colTradeDate, colOpen, colHigh, colLow, colClose });
        }

        /// <summary>
        /// Sorts the price columns numerically and the time column as dates instead of as text.
        /// </summary>
        private void chartSOpenInt_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            try
            {
                // When both cells are DBNull, Handled stays false and the grid's default
                // comparison applies.
                if (e.CellValue1 == DBNull.Value && e.CellValue2 == DBNull.Value) return;
                // Columns 1 and up hold the integers written by ShowData. They are compared by
                // parsing their text as float.
                if (e.Column.Index >= 1 && e.Column.Index < chartSOpenInt.Columns.Count)
                {
                    if (float.Parse(e.CellValue1.ToString()) > float.Parse(e.CellValue2.ToString()))
                        e.SortResult = 1;
                    else if (float.Parse(e.CellValue1.ToString()) < float.Parse(e.CellValue2.ToString()))
                        e.SortResult = -1;
                    else
                        e.SortResult = 0;
                    e.Handled = true;
                }
                // Column 0 text is compared with DateTime.Parse. If either value is DBNull, or a
                // parse throws, Handled stays false and the default comparison applies. The catch
                // below logs the exception.
                if (e.Column.Index == 0)
                {
                    if (e.CellValue1 == DBNull.Value || e.CellValue2 == DBNull.Value) return;
                    if (DateTime.Parse(e.CellValue1.ToString()) > DateTime.Parse(e.CellValue2.ToString()))
                        e.SortResult = 1;
                    else if (DateTime.Parse(e.CellValue1.ToString()) < DateTime.Parse(e.CellValue2.ToString()))
                        e.SortResult = -1;
                    else
                        e.SortResult = 0;
                    e.Handled = true;
                }
            }
            catch (Exception exc) { exc.Log(); }
        }
        #endregion
    }
}
