/*
 * Holds one spot instrument for an exchange: its code and name, set by the constructor, plus spot
 * price, previous close and previous last traded price, which start at zero and are assigned
 * afterwards through their setters.
 */
using System;
using System.Net.Sockets;

namespace OrionLiteApi
{
    class SpotMaster
    {
        APILibrary.tyeExchange _Exchange;
        /// <summary>
        /// Exchange Code
        /// </summary>
        public APILibrary.tyeExchange Exchange { get { return _Exchange; } set { _Exchange = value; } }

        /// <summary>
        /// Spot Code
        /// </summary>
        int _ScripCode;
        public int ScripCode { get { return _ScripCode; } set { _ScripCode = value; } }

        string _SpotName;
        /// <summary>
        /// Spot Name
        /// </summary>
        public string SpotName { get { return _SpotName; } set { _SpotName = value; } }

        /// <summary>
        /// These three prices are not set by the constructor, so each stays zero until it is
        /// assigned.
        /// </summary>
        decimal _SpotPrice;
        public decimal SpotPrice { get { return _SpotPrice; } set { _SpotPrice = value; } }
        decimal _PrevClose;
        public decimal PrevClose { get { return _PrevClose; } set { _PrevClose = value; } }
        decimal _LTPPrev;
        /// <summary>
        /// Last Traded Price Previous
        /// </summary>
        public decimal LTPPrev { get { return _LTPPrev; } set { _LTPPrev = value; } }

        public SpotMaster(byte pExchange, int pScripCode, string pSpotName)
        {
            // The byte is turned into its decimal digits and parsed as a numeric enum string. For
            // example, 2 becomes "2" and then value 2, even when no member has that value.
            // Case-insensitivity has no effect on digits.
            this.Exchange = (APILibrary.tyeExchange)Enum.Parse(typeof(APILibrary.tyeExchange), pExchange.ToString(), true);
            this.ScripCode = pScripCode;
            this.SpotName = pSpotName;
        }
    }
}
