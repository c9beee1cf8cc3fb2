/*
 * Holds a headline index for an exchange, with its code and name and both the current and previous
 * index value, so callers can compare the two readings.
 */
using System;
using System.Net.Sockets;

namespace OrionLiteApi
{
    class TopIndexMaster
    {
        public APILibrary.tyeExchange Exchange;

        /// <summary>
        /// Index Code
        /// </summary>
        public int IndexCode;

        string _IndexName;
        /// <summary>
        /// Index Name
        /// </summary>
        public string IndexName { get { return _IndexName; } set { _IndexName = value; } }

        decimal _IndexValue;
        /// <summary>
        /// Index Value
        /// </summary>
        public decimal IndexValue { get { return _IndexValue; } set { _IndexValue = value; } }
        decimal _IndexValuePrev;
        /// <summary>
        /// Previous Index Value
        /// </summary>
        public decimal IndexValuePrev { get { return _IndexValuePrev; } set { _IndexValuePrev = value; } }

        /// <summary>
        /// The parameterless constructor leaves Exchange at its zero value, IndexCode at 0 and
        /// IndexName null.
        /// </summary>
        public TopIndexMaster()
        {

        }

        public TopIndexMaster(byte pExchange, int pIndexCode, string pScripName)
        {
            // Parses the byte's digits as a numeric enum value, so any byte is accepted.
            this.Exchange = (APILibrary.tyeExchange)Enum.Parse(typeof(APILibrary.tyeExchange), pExchange.ToString(), true);
            this.IndexCode = pIndexCode;
            // The pScripName argument is stored as the index name.
            this.IndexName = pScripName;
        }
    }
}
