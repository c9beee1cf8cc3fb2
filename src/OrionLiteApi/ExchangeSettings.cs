/*
 * Holds per-exchange order settings: the exchange code, lists of key/value choices for book type,
 * order life, spread order life and products, and numeric defaults for lot retention, price
 * decimals and disclosed quantity. The constructor derives PriceScale and IsFoSegment from the
 * exchange code alone. The lists start empty, and the constructor adds no entries to them.
 * NameExch pairs an integer sID with a string sVALUE.
 */
using System.Collections.Generic;
using System.Net.Sockets;
using System.Windows.Forms;

namespace OrionLiteApi
{
    class ExchangeSettings
    {
        APILibrary.tyeExchange _ExchangeCode;
        public APILibrary.tyeExchange ExchangeCode { get { return _ExchangeCode; } set { _ExchangeCode = value; } }

        List<KeyValuePair<string, string>> _BookType;
        public List<KeyValuePair<string, string>> BookType { get { return _BookType; } set { _BookType = value; } }

        List<KeyValuePair<string, string>> _OrderLife;
        public List<KeyValuePair<string, string>> OrderLife { get { return _OrderLife; } set { _OrderLife = value; } }

        List<KeyValuePair<string, string>> _ProductList;
        public List<KeyValuePair<string, string>> ProductList { get { return _ProductList; } set { _ProductList = value; } }

        APILibrary.tyeOrderUnit _OrderUnit;
        public APILibrary.tyeOrderUnit OrderUnit { get { return _OrderUnit; } set { _OrderUnit = value; } }

        int _RetainLot;
        public int RetainLot { get { return _RetainLot; } set { _RetainLot = value; } }

        ushort _PriceScale;
        public ushort PriceScale { get { return _PriceScale; } set { _PriceScale = value; } }

        double _DisclosedQtyPer;
        public double DisclosedQtyPer { get { return _DisclosedQtyPer; } set { _DisclosedQtyPer = value; } }

        bool _IsFoSegment;
        public bool IsFoSegment { get { return _IsFoSegment; } set { _IsFoSegment = value; } }

        List<KeyValuePair<string, string>> _SpreadOrderLife;
        public List<KeyValuePair<string, string>> SpreadOrderLife { get { return _SpreadOrderLife; } set { _SpreadOrderLife = value; } }

        /// <summary>
        /// The int is cast straight to tyeExchange without checking that it names a defined member,
        /// so codes that no case lists fall to the default branches.
        /// </summary>
        public ExchangeSettings(int pExchange)
        {
            this.ExchangeCode = (APILibrary.tyeExchange)pExchange;
            this.BookType = new List<KeyValuePair<string, string>>();
            this.OrderLife = new List<KeyValuePair<string, string>>();
            this.SpreadOrderLife = new List<KeyValuePair<string, string>>();
            this.ProductList = new List<KeyValuePair<string, string>>();
            // RetainLot starts at 1, while OrderUnit and DisclosedQtyPer keep their default zero
            // values.
            this.RetainLot = 1;
            // Codes 3, 4 and BSECD give four price decimals, and every other code gives two. For
            // example, code 3 gives PriceScale 4 and code 6 gives 2.
            switch (this.ExchangeCode)
            {
                case (APILibrary.tyeExchange)3:
                case (APILibrary.tyeExchange)4:
                case APILibrary.tyeExchange.BSECD:
                    this.PriceScale = 4;
                    break;
                default:
                    this.PriceScale = 2;
                    break;
            }
            // Codes 2, 3 and 5 through 9 set IsFoSegment. This switch is independent of the one
            // above, so code 3 gets both PriceScale 4 and IsFoSegment true, while code 4 gets
            // PriceScale 4 and IsFoSegment false.
            switch (this.ExchangeCode)
            {
                case (APILibrary.tyeExchange)2:
                case (APILibrary.tyeExchange)3:
                case (APILibrary.tyeExchange)5:
                case (APILibrary.tyeExchange)6:
                case (APILibrary.tyeExchange)7:
                case (APILibrary.tyeExchange)8:
                case (APILibrary.tyeExchange)9:
                    this.IsFoSegment = true;
                    break;
                default:
                    this.IsFoSegment = false;
                    break;
            }
        }
    }

    class NameExch
    {
        int _sID;
        string _sVALUE;
        public int sID { get { return _sID; } set { _sID = value; } }
        public string sVALUE { get { return _sVALUE; } set { _sVALUE = value; } }
    }
}
