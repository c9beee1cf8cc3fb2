/*
 * Holds one row of a day-wise net position report for a scrip and member, built from a single
 * trade message. The trade constructor looks up the scrip master entry and picks the price scale
 * from per-exchange settings. It then fills the buy or sell side and derives net quantity,
 * mark-to-market, booked profit and loss, and the rates and values from them. calcDayM2M and
 * calcDayBPL read the quantity, amount and LTP fields, so those must be set before either is
 * called, as the constructor does. The square-off and expiry members are plain storage.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using APILibrary;

namespace OrionLiteApi
{
    public class DayNetPositionRpt
    {
        private int _ScripCode;
        private string _ScripName;
        private tyeExchange _ExchangeCode;
        /// <summary>
        /// Not filled by the trade constructor; it keeps whatever a caller assigns.
        /// </summary>
        private byte _ExchangeCodeByt;
        private string _MemberCode;
        private tyeProductType _ProductCode;
        private long _DayBotQty;
        private double _DayBotRate;
        private double _DayBotAmount;
        private long _DaySoldQty;
        private double _DaySoldRate;
        private double _DaySoldAmount;
        private double _DayM2M;
        private double _DayBPL;
        private long _DayNetQty;
        private double _DayNetRate;
        private double _DayNetValue;
        private double _DayAdjNetRate;
        private double _DayAdjNetValue;
        /// <summary>
        /// Held as decimal, unlike the other prices, so calcDayM2M works in decimal against it.
        /// </summary>
        private decimal _LTP;
        private bool _IsTradeForTradeSegment;
        private long _SquareOffQty;
        private double _SquareOffPrice;
        private bool _boolSqOffRequestSent;
        private string _strExpiryDate;
        /// <summary>
        /// Number of decimal places used for rounding. It is set only by the trade constructor and
        /// stays 0 after the parameterless one.
        /// </summary>
        public int PriceScale;
        public int ScripCode { get { return _ScripCode; } set { _ScripCode = value; } }
        public string ScripName { get { return _ScripName; } set { _ScripName = value; } }
        public tyeExchange ExchangeCode { get { return _ExchangeCode; } set { _ExchangeCode = value; } }
        public byte ExchangeCodeByt { get { return _ExchangeCodeByt; } set { _ExchangeCodeByt = value; } }
        public string MemberCode { get { return _MemberCode; } set { _MemberCode = value; } }
        public tyeProductType ProductCode { get { return _ProductCode; } set { _ProductCode = value; } }
        public long DayBotQty { get { return _DayBotQty; } set { _DayBotQty = value; } }
        public double DayBotRate { get { return _DayBotRate; } set { _DayBotRate = value; } }
        public double DayBotAmount { get { return _DayBotAmount; } set { _DayBotAmount = value; } }
        public long DaySoldQty { get { return _DaySoldQty; } set { _DaySoldQty = value; } }
        public double DaySoldRate { get { return _DaySoldRate; } set { _DaySoldRate = value; } }
        public double DaySoldAmount { get { return _DaySoldAmount; } set { _DaySoldAmount = value; } }
        public double DayM2M { get { return _DayM2M; } set { _DayM2M = value; } }
        public double DayBPL { get { return _DayBPL; } set { _DayBPL = value; } }
        public long DayNetQty { get { return _DayNetQty; } set { _DayNetQty = value; } }
        public double DayNetRate { get { return _DayNetRate; } set { _DayNetRate = value; } }
        public double DayNetValue { get { return _DayNetValue; } set { _DayNetValue = value; } }
        /// <summary>
        /// Computed on every read as unbooked M2M plus booked profit and loss.
        /// </summary>
        public double DayTotalM2M { get { return DayM2M + DayBPL; } }
        /// <summary>
        /// Gross traded value of both sides, not a net figure.
        /// </summary>
        public double DayTurnOver { get { return DayBotAmount + DaySoldAmount; } }
        public double DayAdjNetRate { get { return _DayAdjNetRate; } set { _DayAdjNetRate = value; } }
        public double DayAdjNetValue { get { return _DayAdjNetValue; } set { _DayAdjNetValue = value; } }
        public decimal LTP { get { return _LTP; } set { _LTP = value; } }
        public bool IsTradeForTradeSegment { get { return _IsTradeForTradeSegment; } set { _IsTradeForTradeSegment = value; } }

        #region "Method"

        public DayNetPositionRpt()
        {
        }
        /// <summary>
        /// If the scrip master has no entry for the exchange and scrip key, every field keeps its
        /// default, including a null ScripName and a PriceScale of 0.
        /// </summary>
        public DayNetPositionRpt(APILibrary.TTradeMessage TradePacket)
        {
            ScripMaster ScripItem;

            ScripItem = CommonUtils.GetScripItemFromScripMasterByCode(CommonUtils.ScripMasterKey(TradePacket.Trade.ExchangeCode, TradePacket.Trade.ScripCode));

            if (ScripItem != null)
            {
                IsTradeForTradeSegment = ScripItem.IsTradeForTradeSegment;
                ScripCode = TradePacket.Trade.ScripCode;
                // Parses the text of the trade's exchange code case-insensitively; Enum.Parse
                // throws if it matches no tyeExchange member.
                ExchangeCode = (tyeExchange)Enum.Parse(typeof(tyeExchange), TradePacket.Trade.ExchangeCode.ToString().Trim(), true);
                MemberCode = Utils.SanitizeString(TradePacket.Trade.ClientCode).Trim();
                ProductCode = (tyeProductType)Enum.Parse(typeof(tyeProductType), TradePacket.Trade.ProductCode.ToString().Trim(), true);

                ExchangeSettings objSettings;
                Dictionary<string, ExchangeSettings> ExchangeWiseSettings = InteractiveController.Instance.ExhangeWiseSettings;
                if (ExchangeWiseSettings.TryGetValue(this.ExchangeCode.ToString(), out objSettings))
                {
                    this.PriceScale = objSettings.PriceScale;
                }
                else
                {
                    // Falls back to two decimals when the exchange has no settings entry.
                    this.PriceScale = 2;
                }

                // Any side code other than 'B' is booked as a sell.
                if (TradePacket.Trade.BuyOrSell == 'B')
                {
                    DayBotQty = TradePacket.Trade.TradeQty;
                    // The trade price arrives as a scaled integer. For example, TradePrice 12345
                    // with NumberOfDecimals 2 is 123.45, so 10 units give 1234.5 before the
                    // multiplier is applied.
                    DayBotAmount = Math.Round(TradePacket.Trade.TradeQty * (TradePacket.Trade.TradePrice / Math.Pow(10, TradePacket.MessageHeader.NumberOfDecimals)), PriceScale);
                    DayBotAmount = Math.Round(DayBotAmount * ScripItem.Multiplier, PriceScale);
                }
                else
                {
                    DaySoldQty = TradePacket.Trade.TradeQty;
                    DaySoldAmount = Math.Round(TradePacket.Trade.TradeQty * (TradePacket.Trade.TradePrice / Math.Pow(10, TradePacket.MessageHeader.NumberOfDecimals)), PriceScale);
                    DaySoldAmount = Math.Round(DaySoldAmount * ScripItem.Multiplier, PriceScale);
                }
                // A single trade fills only one side, so net quantity is either +TradeQty or
                // -TradeQty here.
                DayNetQty = DayBotQty - DaySoldQty;
                // LTP must be assigned before calcDayM2M runs, because that method reads it.
                LTP = ScripItem.LTP;
                DayM2M = Math.Round(calcDayM2M(ScripItem), PriceScale);
                DayBPL = Math.Round(calcDayBPL(), PriceScale);
                ScripName = ScripItem.ScripName.Trim();

                // Reverses the multiplier step to get a per-unit rate. The zero-amount check keeps
                // the empty side at 0 instead of dividing by a zero quantity.
                DayBotRate = (DayBotAmount != 0 ? Math.Round(DayBotAmount / DayBotQty / ScripItem.Multiplier, PriceScale) : 0);
                DaySoldRate = (DaySoldAmount != 0 ? Math.Round(DaySoldAmount / DaySoldQty / ScripItem.Multiplier, PriceScale) : 0);
                // A long position takes the buy rate, a short one the sell rate, and a flat one 0.
                DayNetRate = Math.Round((DayNetQty == 0 ? 0 : (DayNetQty > 0 ? DayBotRate : DaySoldRate)), PriceScale);
                DayNetValue = Math.Round(DayNetQty * DayNetRate * ScripItem.Multiplier, PriceScale);
                // Spreads the whole cash difference over the net quantity. For example, buying 10
                // for 1000 and selling 4 for 440 with multiplier 1 gives 560 / 6 = 93.33.
                DayAdjNetRate = Math.Round(DayNetQty == 0 ? 0 : (DayBotAmount - DaySoldAmount) / (DayNetQty) / ScripItem.Multiplier, PriceScale);
                DayAdjNetValue = Math.Round(DayNetQty * DayAdjNetRate * ScripItem.Multiplier, PriceScale);
                // Keeps the first 11 characters of the formatted expiry; an expiry of 0 or less
                // gives an empty string.
                ExpiryDate = ScripItem.ExpiryDate > 0 ? CommonUtils.SecondsToDateTimeString(ScripItem.ExpiryDate).Substring(0, 11) : "";
            }
        }
        /// <summary>
        /// Uses the average price of the open side, per unit of multiplier, and returns 0 when
        /// ScripItem is null. For example, long 10 with amount 1000, multiplier 1 and LTP 105 gives
        /// an average of 100 and 10 * 5 = 50. A flat position uses LTP as its average, so it yields
        /// 0.
        /// </summary>
        public double calcDayM2M(ScripMaster ScripItem)
        {
            if (ScripItem == null)
            {
                return 0;
            }
            long NetQty = 0;
            decimal Avg = default(decimal);
            NetQty = (DayBotQty - DaySoldQty);
            if (NetQty > 0)
            {
                Avg = (decimal)DayBotAmount / (decimal)DayBotQty;
                Avg = Avg / (decimal)ScripItem.Multiplier;
            }
            else if (NetQty < 0)
            {
                Avg = (decimal)DaySoldAmount / (decimal)DaySoldQty;
                Avg = Avg / (decimal)ScripItem.Multiplier;
            }
            else
            {
                Avg = LTP;
            }
            // An LTP of 0 yields 0. The figure is rounded before the multiplier is applied, so the
            // caller rounds the product again.
            return Math.Round((LTP != 0 ? (double)(NetQty * (LTP - Avg)) : 0), PriceScale) * ScripItem.Multiplier;
        }

        /// <summary>
        /// Plain storage; nothing in this class reads or writes it.
        /// </summary>
        public long SquareOffQty
        {
            get { return _SquareOffQty; }
            set { _SquareOffQty = value; }
        }

        public double SquareOffPrice
        {
            get { return _SquareOffPrice; }
            set { _SquareOffPrice = value; }
        }

        /// <summary>
        /// Plain flag with no logic attached here; callers decide when it is set.
        /// </summary>
        public bool boolSqOffRequestSent
        {
            get { return _boolSqOffRequestSent; }
            set { _boolSqOffRequestSent = value; }
        }

        [DefaultValue(0)]
        public string ExpiryDate
        {
            get { return _strExpiryDate; }
            set { _strExpiryDate = value; }
        }

        #region "Logic for Book Profit and Loss Used for Display and for creating text file"


        /// <summary>
        /// Books profit only on the matched quantity, valued at the average price of the larger
        /// side. For example, buying 10 for 1000 and selling 4 for 440 gives 440 - 100 * 4 = 40.
        /// SellFromDP products always return 0.
        /// </summary>
        public double calcDayBPL()
        {
            if (this.ProductCode == tyeProductType.SellFromDP)
            { return 0; }

            double profitloss = 0;
            long totalbuyqty = this.DayBotQty;
            long totalsellqty = this.DaySoldQty;
            double totalbuyvalue = this.DayBotAmount;
            double totalsellvalue = this.DaySoldAmount;

            if (totalbuyqty > totalsellqty)
            {
                profitloss = (totalsellvalue - (totalbuyvalue / totalbuyqty) * totalsellqty);

            }
            else if (totalbuyqty < totalsellqty)
            {
                // When more was sold than bought, the sell average is applied to the bought
                // quantity.
                profitloss = (totalsellvalue / totalsellqty * totalbuyqty - totalbuyvalue);
            }
            else
                profitloss = totalsellvalue - totalbuyvalue;
            // Rounds to two places regardless of PriceScale; the constructor then rounds again to
            // PriceScale.
            return Math.Round(profitloss, 2);
        }
        #endregion
        #endregion
    }
}
