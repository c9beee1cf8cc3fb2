/*
 * Defines plain data holders: a record of an open form with a normalized display name, three
 * lookup containers keyed by exchange, and a signal order parsed from a pipe-delimited string.
 * Only the form and order classes do any work, both in their constructors; the rest are public
 * fields that other code fills.
 */
using System;
using System.Collections.Generic;

namespace OrionLiteApi
{
    class FormsOpened
    {
        public string pFullClassName { get; set; }

        public string pDispalyName { get; set; }

        public IntPtr pHandle { get; set; }

        public FormsOpened(string strpFullClassName, string strpDispalyName, IntPtr intptrHandle)
        {
            pFullClassName = strpFullClassName;
            // Replace removes every occurrence of the prefix, not only a leading one, and the
            // result is then uppercased: "Trade Desk > Market Watch" becomes "MARKET WATCH".
            pDispalyName = strpDispalyName.Replace("Trade Desk > ", "").ToUpper();
            pHandle = intptrHandle;
        }
    }
    class DepthStoreExchange
    {
        public APILibrary.tyeExchange exchange;        
        public Dictionary<string,string> arrOptionType;        
        public Dictionary<string,string> arrInstrumentType;        
        public Dictionary<string, string> arrSpreadScrips;
    }
    class DepthStoreScrips
    {
        public APILibrary.tyeExchange exchange;
        public string InstrumentType;
        public Dictionary<string, string> arrScrips;
    }
    class DepthStoreStrikePrice
    {
        public APILibrary.tyeExchange exchange;        
        public string instrumentType;
        public string ScripName;
        public Dictionary<double, double> StrikePrice;
        public Dictionary<int, int> expiryDate;        
    }
    class TradeGuideSignalOrder
    {
        private APILibrary.tyeExchange exchangeCode;
        public APILibrary.tyeExchange ExchangeCode { get { return exchangeCode; } }

        public string BookType { get; set; }

        public ushort ScripCode { get; set; }

        public double Qty { get; set; }

        public double Price { get; set; }

        public string Product { get; set; }

        public string OrderLife { get; set; }

        public APILibrary.tyeOrderUnit OrderUnit { get; set; }

        public bool IsFoSegment { get; set; }

        /// <summary>
        /// Expects seven '|'-separated fields: exchange, book type, scrip code, quantity, price,
        /// product and order life. With any other field count nothing is set and ExchangeCode stays
        /// NONE. For example, "NSEFO|B|12|2|100.5|P|L" gives an FO-segment, lot-unit order with Qty
        /// 2 and Price 100.5.
        /// </summary>
        public TradeGuideSignalOrder(string pParameters)
        {
            exchangeCode = APILibrary.tyeExchange.NONE;
            String[] arrOrder = pParameters.Split('|');
            // When there are seven fields but the first one does not parse, TryParse still
            // overwrites exchangeCode with the enum's default value. This overload is
            // case-sensitive and also accepts numeric text.
            if (arrOrder.Length == 7 && Enum.TryParse<APILibrary.tyeExchange>(arrOrder[0], out exchangeCode))
            {
                switch (ExchangeCode)
                {
                    case APILibrary.tyeExchange.NSEFO:
                    case APILibrary.tyeExchange.BSEFO:
                    case APILibrary.tyeExchange.NCDEX:
                    case APILibrary.tyeExchange.MCX:
                        IsFoSegment = true;
                        OrderUnit = APILibrary.tyeOrderUnit.Lot;
                        break;
                    case APILibrary.tyeExchange.NSECD:
                    case APILibrary.tyeExchange.NSE:
                    case APILibrary.tyeExchange.BSE:
                    // Exchanges not listed above land here and are treated as non-FO orders
                    // counted in quantity.
                    default:
                        IsFoSegment = false;
                        OrderUnit = APILibrary.tyeOrderUnit.Qty;
                        break;
                }
                BookType = arrOrder[1].Trim();
                // These parses throw on bad text, so a malformed field aborts construction. ushort
                // limits the scrip code to 0–65535, and double.Parse follows the current culture.
                ScripCode = ushort.Parse(arrOrder[2].Trim());
                Qty = double.Parse(arrOrder[3].Trim());
                Price = double.Parse(arrOrder[4].Trim());
                Product = arrOrder[5].Trim();
                OrderLife = arrOrder[6].Trim();
            }
        }
    }
}
