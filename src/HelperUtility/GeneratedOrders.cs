using CommonTypes.EOD;
using System;
using System.Linq;

namespace HelperUtility
{
    public class GeneratedOrders
    {
        /// <summary>
        /// Represents the exchange to which order belongs.
        /// </summary>
        public TNewExchangesMO Exchange { set; get; }

        /// <summary>
        /// Represents the value asociated with every exchange.
        /// </summary>
        public byte ExchCode;

        /// <summary>
        /// Client code associated with order.
        /// </summary>
        public string ClientCode { set; get; }

        /// <summary>
        /// To represent the scrip name.
        /// </summary>
        public string ScripName { set; get; }

        /// <summary>
        ///Broker assigned Scrip Code.
        /// </summary>
        public int ScripCode { set; get; }

        /// <summary>
        ///To determine the buy or sell order.
        /// </summary>
        public string BuyOrSell { set; get; }

        /// <summary>
        /// To contain the quantity.
        /// </summary>
        public int OrderQty { set; get; }

        /// <summary>
        /// Order rate or price.
        /// </summary>
        public float OrderPrice { set; get; }

        /// <summary>
        /// Order number.
        /// </summary>
        public string OrderNo;
       
        /// <summary>
        /// To contain last traded price.
        /// </summary>
        public float LTP { set; get; }

        /// <summary>
        /// To contain execution price.
        /// </summary>
        public float ExecutionPrice;
        
        /// <summary>
        /// To contain client name.
        /// </summary>
        public string ClientName { set; get; }
        
        /// <summary>
        /// To contain unique order id.
        /// </summary>
        public string UniqueOrderId;
        
        /// <summary>
        /// To contain time on which it modified the time.
        /// </summary>
        public int LastModifiedTime;

        /// <summary>
        /// To contain discloused qty.
        /// </summary>
        public int DisclosedQty;

        /// <summary>
        /// Represents the product type.
        /// </summary>
        public int ProductType;

        /// <summary>
        /// Represents the trading terminal id.
        /// </summary>
        public string TerminalId;

        /// <summary>
        /// To distplay the total valuation.
        /// </summary>
        public float Valuation { set; get; }

        /// <summary>
        /// To contain the order date time.
        /// </summary>
        public DateTime OrderDateTime { set; get; }

        /// <summary>
        /// To contain the name of the person who placed the order.
        /// </summary>
        public string OrderPlacedBy { set; get; } 


        public GeneratedOrders(TEODOpportunityGeneratedOrder NewOrder, BroadCastConverterObj Bcast)
        {
            string nScripName="";

            string nClientCode="";
            string nAccountNo="";

            // The numeric exchange code is parsed into TNewExchangesMO through its string form,
            // and the enum's description together with the scrip code selects the ExchData slot
            // that every later lookup indexes.
            int nTerminalLocation = IntellectExtensions.GetExchPosOnCode(IntellectExtensions.GetDescription((TNewExchangesMO)Enum.Parse(typeof(TNewExchangesMO), NewOrder.ExchangeCode.ToString())), NewOrder.ScripCode);

            int nLocateScrip = Bcast.ExchData[nTerminalLocation].LocateScripByCode(NewOrder.ScripCode);

            Exchange = (TNewExchangesMO)Enum.Parse(typeof(TNewExchangesMO), NewOrder.ExchangeCode.ToString());

            // A negative index means the scrip code is not in this exchange's collection; the
            // constructor then logs and returns early, so only Exchange is set and every other
            // field keeps its default.
            if (nLocateScrip < 0) 
            {
                Bcast.WriteErrorLog4TWS("Scrip not found in the respective collection in the function InitGeneratedOrderExchangeObj() at location = " + nLocateScrip + "Exchange = " + Exchange + "Scrip Code = " + NewOrder.ScripCode);
                return;
            }

            // NSE and BSE scrips take their display text from Name; every other exchange uses
            // Desc. Only the first NameLength or DescLength characters are copied, so padding in
            // the rest of the buffer is dropped.
            if ((Exchange == TNewExchangesMO.NSE) || (Exchange == TNewExchangesMO.BSE))
            {
                nScripName = new string(Bcast.ExchData[nTerminalLocation].ScripData[nLocateScrip].Name, 0, 
                    Bcast.ExchData[nTerminalLocation].ScripData[nLocateScrip].NameLength);

            }
            else 
            {
                nScripName = new string(Bcast.ExchData[nTerminalLocation].ScripData[nLocateScrip].Desc, 0, 
                    Bcast.ExchData[nTerminalLocation].ScripData[nLocateScrip].DescLength);
            }


            ExchCode = NewOrder.ExchangeCode;
            
            // The fixed-width character buffer is trimmed so that padding does not end up in the
            // client code.
            nAccountNo = new string(NewOrder.ClientCode).Trim();
            if (nAccountNo.Contains("|"))
            {
                //We assign the clients's account and subaccount number with the code
                ClientCode = nAccountNo.Split('|')[0].Trim();
                //But if the sub account then we store it in another variable.
                nClientCode = nAccountNo.Split('|')[1].Trim();

            }
            else
                ClientCode = nAccountNo;

            // FirstOrDefault leaves ClientName null when no entry in the client list matches
            // ClientCode.
            ClientName = Bcast.ClientList.Where(n => n.Item1 == ClientCode).Select(n => n.Item2.Trim()).FirstOrDefault();

            ScripName = nScripName;
            
            ScripCode = NewOrder.ScripCode;
            // Any side character other than 'B' or 'S' gives an empty string.
            BuyOrSell = NewOrder.BuyOrSell == 'B' ? "Buy" : NewOrder.BuyOrSell == 'S' ? "Sell" : "";
            
            OrderNo = new string(NewOrder.OrderNo);
            OrderQty = NewOrder.OrderQty;
            OrderPrice = NewOrder.Price;
            LTP = Bcast.ExchData[nTerminalLocation].ScripData[nLocateScrip].LastTickRate;
            
            ExecutionPrice = NewOrder.SuggestedPrice;
            
            UniqueOrderId = new string(NewOrder.UniqueOrderId).Trim();
            LastModifiedTime = NewOrder.LastModifiedTime;

            DisclosedQty = NewOrder.DiscQty;
            ProductType = NewOrder.ProductType;

            TerminalId = new string(NewOrder.TerminalId).Trim();


            // The product is computed in float, for example 100 shares at 25.5 give a valuation of
            // 2550.
            Valuation = NewOrder.OrderQty * NewOrder.Price;

            OrderDateTime = IntellectExtensions.ToDateTime(NewOrder.LastModifiedTime);


            // The "MOB" sub-account is the only case that can yield "Client=>Mobile", and only
            // when the client code differs from the terminal id; every other order is reported as
            // "Dealer=>Mobile".
            if (nClientCode == "MOB")
                OrderPlacedBy = ClientCode == TerminalId ? "Dealer=>Mobile" : "Client=>Mobile";
            else
                OrderPlacedBy = "Dealer=>Mobile";

            // The key has the form "<exchange>-<scrip code>", for example "NSE-22". Each new order
            // for the same scrip overwrites the entry, so the dictionary always holds the latest
            // tick rate.
            Bcast.OppGenScripsDict[Exchange.ToString() + "-" + ScripCode] = Bcast.ExchData[nTerminalLocation].ScripData[nLocateScrip].LastTickRate;
        }
    }
}
