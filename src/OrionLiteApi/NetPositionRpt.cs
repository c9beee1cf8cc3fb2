/*
 * Turns a TPositionData snapshot into one net-position report row, adding overall bought, sold and
 * net figures to the day-level fields inherited from DayNetPositionRpt. The constructor first
 * resolves the exchange's price scale and then rounds every amount to it. It then looks up the
 * scrip master entry, whose multiplier turns amounts into per-unit rates and scales profit
 * figures. calcM2M reads the bought and sold fields, so it runs only after they are filled. The
 * six NaN-guarded properties hold adjusted-average figures, which are computed only for F&O scrips
 * on the Normal product and are zero otherwise.
 */
using System;
using APILibrary;

namespace OrionLiteApi
{
    public class NetPositionRpt : DayNetPositionRpt
    {
        private double _MyNetAvgPrice;
        private double _MyNetAdjPrice;
        private double _NetValue;
        private double _NetAdjValue;
        private double _MTMMyAvgPrice;
        private double _MTMMyAdjPrice;

        public long BotQty { get; set; }
        public double BotRate { get; set; }
        public double BotAmount { get; set; }
        public long SoldQty { get; set; }
        public double SoldRate { get; set; }
        public double SoldAmount { get; set; }
        public double MarkToMarket { get; set; }
        public double BPL { get; set; }
        public long NetQty { get; set; }
        public double NetRate { get; set; }
        public long DayBotOrderQty { get; set; }
        public double DayBotOrderAmount { get; set; }
        public long DaySoldOrderQty { get; set; }
        public double DaySoldOrderAmount { get; set; }
        public long RMSSellingQty { get; set; }
        /// <summary>
        /// The setter stores 0 instead of NaN, so a NaN produced by the constructor's arithmetic
        /// reaches the report as 0; the five properties below follow the same rule.
        /// </summary>
        public double MyNetAvgPrice
        {
            get
            {
                return this._MyNetAvgPrice;
            }
            set
            {
                this._MyNetAvgPrice = (double.IsNaN(value) ? 0 : value);
            }
        }
        public double MyNetAdjPrice
        {
            get
            {
                return this._MyNetAdjPrice;
            }
            set
            {
                this._MyNetAdjPrice = (double.IsNaN(value) ? 0 : value);
            }
        }
        public double NetValue
        {
            get
            {
                return this._NetValue;
            }
            set
            {
                this._NetValue = (double.IsNaN(value) ? 0 : value);
            }
        }
        public double NetAdjValue
        {
            get
            {
                return this._NetAdjValue;
            }
            set
            {
                this._NetAdjValue = (double.IsNaN(value) ? 0 : value);
            }
        }
        public double MTMMyAvgPrice
        {
            get
            {
                return this._MTMMyAvgPrice;
            }
            set
            {
                this._MTMMyAvgPrice = (double.IsNaN(value) ? 0 : value);
            }
        }
        public double MTMMyAdjPrice
        {
            get
            {
                return this._MTMMyAdjPrice;
            }
            set
            {
                this._MTMMyAdjPrice = (double.IsNaN(value) ? 0 : value);
            }
        }

        /// <summary>
        /// Builds one report row from a position snapshot. Later steps read values set earlier:
        /// PriceScale must be set before any rounding, and the scrip lookup before the M2M and rate
        /// steps, which treat a missing scrip as a multiplier of 1 with no expiry.
        /// </summary>
        public NetPositionRpt(TPositionData pPositionData)
        {
            boolSqOffRequestSent = false;

            ScripCode = pPositionData.ScripCode;
            ScripName = Utils.SanitizeString(pPositionData.ScripName).Trim();
            // Enum.Parse matches the trimmed text case-insensitively and throws if it names no
            // tyeExchange member.
            ExchangeCode = (tyeExchange)Enum.Parse(typeof(tyeExchange),
                      pPositionData.ExchangeCode.ToString().Trim(), true);
            ExchangeCodeByt = (byte)ExchangeCode;
            ExchangeSettings oExgSetting;
            // Settings are keyed by the enum's name, and an exchange with no entry falls back to 2
            // decimal places.
            if (InteractiveController.Instance.ExhangeWiseSettings.TryGetValue
                    (ExchangeCode.ToString().Trim(), out oExgSetting))
            {
                PriceScale = oExgSetting.PriceScale;
            }
            else
            {
                PriceScale = 2;
            }

            // Math.Round uses banker's rounding by default, so at scale 2 the value 101.2345
            // becomes 101.23 and 2.125 becomes 2.12.
            LTP = Math.Round((decimal)pPositionData.LTP, PriceScale);

            MemberCode = Utils.SanitizeString(pPositionData.MemberCode).Trim();
            ProductCode = (tyeProductType)Enum.Parse(typeof(tyeProductType),
                            pPositionData.ProductCode.ToString().Trim(), true);

            BotQty = pPositionData.BotQty;
            BotAmount = Math.Round(pPositionData.BotAmount, PriceScale);

            SoldQty = pPositionData.SoldQty;
            SoldAmount = Math.Round(pPositionData.SoldAmount, PriceScale);

            DayBotQty = pPositionData.DayBotQty;
            DayBotAmount = Math.Round(pPositionData.DayBotAmount, PriceScale);

            DaySoldQty = pPositionData.DaySoldQty;
            DaySoldAmount = Math.Round(pPositionData.DaySoldAmount, PriceScale);

            DayBotOrderQty = pPositionData.DayBotOrderQty;
            DayBotOrderAmount = Math.Round(pPositionData.DayBotOrderAmount, PriceScale);
            DaySoldOrderQty = pPositionData.DaySoldOrderQty;
            DaySoldOrderAmount = Math.Round(pPositionData.DaySoldOrderAmount, PriceScale);

            BPL = Math.Round(pPositionData.BPL, PriceScale);

            ScripMaster oScrip = CommonUtils.GetScripItemFromScripMasterByCode
                                    (CommonUtils.ScripMasterKey((byte)pPositionData.ExchangeCode, pPositionData.ScripCode));
            double dMultiplier = (oScrip == null) ? 1 : oScrip.Multiplier;
            // calcM2M works out its own net quantity, so it does not depend on NetQty, which is
            // assigned only further down.
            MarkToMarket = Math.Round(calcM2M(oScrip), PriceScale);
            DayM2M = Math.Round(calcDayM2M(oScrip), PriceScale);            
            DayBPL = Math.Round(calcDayBPL(), PriceScale); 

            NetQty = BotQty - SoldQty;
            // Each rate is amount / quantity / multiplier, for example BotAmount 10000, BotQty 4
            // and multiplier 25 give 100; a zero amount gives a rate of 0.
            DayBotRate = Math.Round((DayBotAmount == 0) ? 0 : DayBotAmount / DayBotQty / dMultiplier, PriceScale);
            DaySoldRate = Math.Round((DaySoldAmount == 0) ? 0 : DaySoldAmount / DaySoldQty / dMultiplier, PriceScale);
            BotRate = Math.Round((BotAmount == 0) ? 0 : BotAmount / BotQty / dMultiplier, PriceScale);
            SoldRate = Math.Round((SoldAmount == 0) ? 0 : SoldAmount / SoldQty / dMultiplier, PriceScale);
            // A long position takes the bought rate, a short one takes the sold rate, and a flat
            // one takes 0.
            NetRate = Math.Round((NetQty == 0) ? 0 : ((NetQty > 0) ? BotRate : SoldRate), PriceScale);
            DayNetQty = DayBotQty - DaySoldQty;
            // This has no separate flat case, so a zero DayNetQty picks DaySoldRate, but
            // DayNetValue is still 0 because it is multiplied by the zero quantity.
            DayNetRate = Math.Round((DayNetQty > 0) ? DayBotRate : DaySoldRate, PriceScale);
            DayNetValue = Math.Round(DayNetQty * DayNetRate * dMultiplier, PriceScale);

            if (oScrip != null && oScrip.IsFOScrip && ProductCode == tyeProductType.Normal)
            {
                // Actual amounts plus the day amounts are averaged over the side that matches the
                // net direction; for example BotQty 3, SoldQty 1, iActNBA 600 and multiplier 50
                // give 600/3/50 = 4.
                double iActNBA = pPositionData.ActualBotAmount + DayBotAmount;
                double iActNSA = pPositionData.ActualSoldAmount + DaySoldAmount;
                double pAvgPrice = (NetQty == 0) ? 0 : ((NetQty > 0) ? iActNBA / (double)BotQty / oScrip.Multiplier :
                                                 iActNSA / (double)SoldQty / oScrip.Multiplier);
                MyNetAvgPrice = pAvgPrice = Math.Round(pAvgPrice, PriceScale);
                // Gain/loss plus BPL is spread per net unit; long positions subtract it from the
                // average and short positions add it, so average 100, total 30 and NetQty 3 give
                // 90 when long and 110 when short.
                double iAdjNBA = (NetQty == 0) ? 0 :
                   Math.Round((pPositionData.ActualGainloss + pPositionData.BPL) /
                        Math.Abs(NetQty), PriceScale);
                double pAdjPrice = (NetQty >= 0) ? (MyNetAvgPrice - iAdjNBA) : (iAdjNBA +
                   MyNetAvgPrice);
                MyNetAdjPrice = Math.Round(pAdjPrice, PriceScale);
                // A negative adjusted price is clamped to 0, and that 0 then makes MTMMyAdjPrice 0
                // below.
                MyNetAdjPrice = (MyNetAdjPrice < 0) ? 0 : MyNetAdjPrice;
                NetValue = Math.Round((NetQty * MyNetAvgPrice) * oScrip.Multiplier, PriceScale);
                NetAdjValue = Math.Round((NetQty * MyNetAdjPrice) * oScrip.Multiplier, PriceScale);
                // Profit against each reference price is NetQty × (LTP − price) × multiplier, for
                // example NetQty −2, LTP 95, price 100 and multiplier 1 give 10; it is 0 when
                // either price is 0.
                MTMMyAdjPrice = Math.Round((LTP == 0 || MyNetAdjPrice == 0) ? 0 : NetQty * ((double)LTP - MyNetAdjPrice) * oScrip.Multiplier, PriceScale);
                MTMMyAvgPrice = Math.Round((LTP == 0 || MyNetAvgPrice == 0) ? 0 : NetQty * ((double)LTP - MyNetAvgPrice) * oScrip.Multiplier, PriceScale);
            }
            else
            {
                // For other scrips or products all six figures are zero.
                MyNetAvgPrice = Math.Round(0.00, PriceScale);
                MyNetAdjPrice = Math.Round(0.00, PriceScale);
                NetValue = Math.Round(0.00, PriceScale);
                NetAdjValue = Math.Round(0.00, PriceScale);
                MTMMyAvgPrice = Math.Round(0.00, PriceScale);
                MTMMyAdjPrice = Math.Round(0.00, PriceScale);
            }

            // The expiry is kept as the first 11 characters of the formatted seconds value, and it
            // is empty when there is no scrip or no positive expiry.
            if (oScrip != null && oScrip.ExpiryDate > 0)
                ExpiryDate = CommonUtils.SecondsToDateTimeString(oScrip.ExpiryDate).Substring(0, 11);
            else
                ExpiryDate = "";
        }

        /// <summary>
        /// Compares LTP with the per-unit average of the side the position is on, and a missing
        /// scrip gives 0. The difference is rounded before it is multiplied, for example BotQty 10,
        /// SoldQty 4, BotAmount 5000 and multiplier 5 give a reference of 100, so LTP 104 gives 6 ×
        /// 4 = 24 and then 120.
        /// </summary>
        internal double calcM2M(ScripMaster ScripItem)
        {
            if (ScripItem == null)
                return 0;
            long lNetQty = 0;
            decimal ltpTemp = 0;

            lNetQty = BotQty - SoldQty;

            if (lNetQty > 0)
            {
                ltpTemp = (decimal)BotAmount / BotQty;
                ltpTemp = ltpTemp / (decimal)ScripItem.Multiplier;
            }
            else if (lNetQty < 0)
            {
                ltpTemp = (decimal)SoldAmount / SoldQty;
                ltpTemp = ltpTemp / (decimal)ScripItem.Multiplier;
            }
            else
            {
                // A flat position uses LTP as its own reference, so the result is 0.
                ltpTemp = LTP;
            }

            // An LTP of 0 means no price, and the result is 0 instead of a loss for the whole
            // position.
            double Amt = (LTP == 0) ? 0 : (double)lNetQty * ((double)LTP - (double)ltpTemp);
            return Math.Round(Amt, PriceScale) * ScripItem.Multiplier;
        }
    }
}
