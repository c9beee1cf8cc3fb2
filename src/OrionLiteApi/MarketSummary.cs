/*
 * Holds one scrip's market summary row: exchange, scrip code, a name resolved at construction, and
 * value and percentage change rounded to two places, with the last traded price kept as given.
 */
using System;
using System.Net.Sockets;
using APILibrary;

namespace OrionLiteApi
{
    class MarketSummary
    {
        public tyeExchange ExchangeCode;
        public int ScripCode;

        string _ScripName;
        public string ScripName { get { return _ScripName; } set { _ScripName = value; } }
        decimal _Value;
        public decimal Value { get { return _Value; } set { _Value = value; } }
        decimal _ChangePer;
        public decimal ChangePer { get { return _ChangePer; } set { _ChangePer = value; } }
        decimal _LTP;
        public decimal LTP { get { return _LTP; } set { _LTP = value; } }

        public MarketSummary(tyeExchange pExchangeCode, int pScripCode, decimal pValue, decimal pChangePer, decimal pLTP)
        {
            this.ExchangeCode = pExchangeCode;
            this.ScripCode = pScripCode;
            // The lookup key is the exchange's byte value followed by the scrip code. For example,
            // exchange 1 and scrip 500 give "1500".
            this.ScripName = OrionLiteApi.CommonUtils.GetScripItemFromScripMasterByCode(((byte)pExchangeCode) + pScripCode.ToString()).ScripName;
            // Math.Round with two digits rounds a midpoint to the even digit, so 2.345 becomes
            // 2.34.
            this.Value = Math.Round(pValue, 2);
            this.ChangePer = Math.Round(pChangePer, 2);
            this.LTP = pLTP;
        }
    }
}
