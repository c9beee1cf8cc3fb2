using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace OrionLiteApi
{
    /// <summary>
    /// Holds one index quote together with the scrips that belong to it. IndexPosition gives its
    /// place in the sort order.
    /// </summary>
    class IndicesMaster
    {
        APILibrary.tyeExchange _Exchange;
        /// <summary>
        /// Exchange Code
        /// </summary>
        public APILibrary.tyeExchange Exchange { get { return _Exchange; } set { _Exchange = value; } }

        /// <summary>
        /// Index Code
        /// </summary>
        public int IndexCode;

        string _IndexName;
        /// <summary>
        /// Index Name
        /// </summary>
        public string IndexName { get { return _IndexName; } set { _IndexName = value; } }
        decimal _Close;
        /// <summary>
        /// Close Price of the Index
        /// </summary>
        public decimal Close { get { return _Close; } set { _Close = value; } }
        decimal _Open;
        /// <summary>
        /// Open Price of the Index
        /// </summary>
        public decimal Open { get { return _Open; } set { _Open = value; } }
        decimal _High;
        /// <summary>
        /// High Price
        /// </summary>
        public decimal High { get { return _High; } set { _High = value; } }
        decimal _Low;
        /// <summary>
        /// Low Price
        /// </summary>
        public decimal Low { get { return _Low; } set { _Low = value; } }
        decimal _LTP;
        /// <summary>
        /// Last Traded Price
        /// </summary>
        public decimal LTP { get { return _LTP; } set { _LTP = value; } }
        decimal _YearLow;
        /// <summary>
        /// 52 Week Low
        /// </summary>
        public decimal YearLow { get { return _YearLow; } set { _YearLow = value; } }
        decimal _YearHigh;
        /// <summary>
        /// 52 Week High
        /// </summary>
        public decimal YearHigh { get { return _YearHigh; } set { _YearHigh = value; } }
        /// <summary>
        /// The previous last traded price is kept apart from LTP so that the change between two
        /// updates can be worked out.
        /// </summary>
        decimal _LTPPrev;
        /// <summary>
        ///  Previous Last traded Price
        /// </summary>
        public decimal LTPPrev { get { return _LTPPrev; } set { _LTPPrev = value; } }
        decimal _NetChange;
        /// <summary>
        /// Net Change
        /// </summary>
        public decimal NetChange { get { return _NetChange; } set { _NetChange = value; } }
        decimal _PercentChange;
        /// <summary>
        /// Percentage change
        /// </summary>
        public decimal PercentChange { get { return _PercentChange; } set { _PercentChange = value; } }
        /// <summary>
        /// Index Position to sort the Index
        /// </summary>
        public int IndexPosition;

        /// <summary>
        /// Scrips of the Index
        /// </summary>
        public List<ScripMaster> ScripList;

        /// <summary>
        /// Converts the raw exchange byte to its enum by name, e.g. byte 1 becomes the string "1",
        /// which Enum.Parse reads as the numeric value 1. Any byte parses, even one with no named
        /// member, so no range check happens here.
        /// </summary>
        public IndicesMaster(byte pExchange, int pIndexCode, string pIndexName, int pIndexPosition)
        {
            this.Exchange = (APILibrary.tyeExchange)Enum.Parse(typeof(APILibrary.tyeExchange), pExchange.ToString(), true);
            this.IndexCode = pIndexCode;
            this.IndexName = pIndexName;
            this.IndexPosition = pIndexPosition;
            // The scrip list always starts empty rather than null, so callers can add member
            // scrips without a null check.
            this.ScripList = new List<ScripMaster>();
        }
    }
}
