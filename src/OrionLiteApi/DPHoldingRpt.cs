/*
 * Holds one row of a client's depository holding report for a single scrip, built from an
 * APILibrary.TDPHoldingData record. The constructor passes the three text fields through
 * APILibrary.Utils.SanitizeString and then trims them, and copies the numeric fields as they are.
 * Three read-only properties are worked out on every read rather than stored: AvailableQty, then
 * HoldingValue from it, then MyProfitLoss from that. Because of this, later setter changes to
 * DPQty, BlockedQty, BuyAvgPrice or ValueAtLTP show up in them at once. The class itself only ever
 * sets the server-request flag to false.
 */
using System;
using System.IO;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors;

namespace OrionLiteApi
{
    /// <summary>
    /// This class is defined to display the Boid Holding Report
    /// </summary>
    public class DPHoldingRpt
    {
        /// <summary>
        /// Private backing fields, each read and written through the matching public property. The
        /// constructor also assigns them through those properties, never directly.
        /// </summary>
        string strClientCode;                       //client code
        string strScripIsInNo;                      //scrip is in no
        long lngDPQty;                              //boid holding qty
        long lngBlockedQty;                         //blcked qty
        long lngTradedQty;                          //traded qty
        long lngPOAQty;                             //poa qty
        long lngCollateralQty;                      //collatral qty
        long lngOutStandingQty;                     //outstanding qty
        long lngDebitStockQty;                      //debit stock qty
        string strScripName;                        //Scrip Name
        double dblHairCut;                          //haircut
        double dblLTP;                              //latest trading price
        double dblValueAtLTP;                       //vlue ar current ltp
        ulong lngSellQty;                            //sell qty
        double dblSellPrice;                        //selling price
        double dblBuyAvgPrice;                      //buy average price
        double dblNonPoaQty;                        //Non poa qty
        /// <summary>
        /// Backs boolServerRequestSent. It starts false in the constructor, and nothing in this
        /// class sets it to true.
        /// </summary>
        bool blnServerRequestSent;                  //server request flag shows weather the request for client's boid holding is sent or not
        double dblRmsSellingQty;                    //Rms selling qty
        long lngCommodityQty;
        double dblClosePrice;
        double dblDPValueAHC;
        long lngMTFDebitQty;
        long lngMTFOutStandingQty;
        double dblCFSReceived;
        long lngBTSTQty;
        long lngBTSTTradedQty;
        long lngBTSTBlockedQty;
        long lngBuyBackQty;
        long lngTPinQty;
        long lngSlbmQty;
        long lngNbfcQty;

        /// <summary>
        /// properties
        /// </summary>
        #region Byte Stream

        public string ClientCode
        {
            get { return strClientCode; }
            set { strClientCode = value; }
        }
        public string ScripIsInNo
        {
            get { return strScripIsInNo; }
            set { strScripIsInNo = value; }
        }
        public Int64 DPQty
        {
            get { return lngDPQty; }
            set { lngDPQty = value; }
        }
        public Int64 BlockedQty
        {
            get { return lngBlockedQty; }
            set { lngBlockedQty = value; }
        }
        public Int64 TradedQty
        {
            get { return lngTradedQty; }
            set { lngTradedQty = value; }
        }
        /// <summary>
        /// Computed on each read as DPQty minus BlockedQty and never stored. For example, DPQty 100
        /// with BlockedQty 30 gives 70. No clamping is applied, so a BlockedQty above DPQty yields
        /// a negative value.
        /// </summary>
        public Int64 AvailableQty
        {
            get { return DPQty - BlockedQty; }
        }

        public Int64 POAQty
        {
            get { return lngPOAQty; }
            set { lngPOAQty = value; }
        }
        public Int64 CollateralQty
        {
            get { return lngCollateralQty; }
            set { lngCollateralQty = value; }
        }
        public Int64 OutStandingQty
        {
            get { return lngOutStandingQty; }
            set { lngOutStandingQty = value; }
        }
        public Int64 DebitStockQty
        {
            get { return lngDebitStockQty; }
            set { lngDebitStockQty = value; }
        }
        public string ScripName
        {
            get { return strScripName; }
            set { strScripName = value; }
        }
        public double HairCut
        {
            get { return dblHairCut; }
            set { dblHairCut = value; }
        }
        public double LTP
        {
            get { return dblLTP; }
            set { dblLTP = value; }
        }
        public double ValueAtLTP
        {
            get { return dblValueAtLTP; }
            set { dblValueAtLTP = value; }
        }
        /// <summary>
        /// SellQty and SellPrice are not filled by the constructor, so they hold 0 until a caller
        /// sets them.
        /// </summary>
        public ulong SellQty
        {
            get { return lngSellQty; }
            set { lngSellQty = value; }
        }
        public double SellPrice
        {
            get { return dblSellPrice; }
            set { dblSellPrice = value; }
        }
        public double BuyAvgPrice
        {
            get { return dblBuyAvgPrice; }
            set { dblBuyAvgPrice = value; }
        }

        /// <summary>
        /// AvailableQty times BuyAvgPrice, with the long quantity widened to double. For example,
        /// 70 available at an average of 12.5 gives 875. A negative AvailableQty makes this
        /// negative too.
        /// </summary>
        public double HoldingValue
        {
            get { return AvailableQty * BuyAvgPrice; }
        }


        /// <summary>
        /// ValueAtLTP minus HoldingValue. ValueAtLTP is the stored figure from the record, not LTP
        /// times a quantity, so setting LTP alone does not change this result. For example,
        /// ValueAtLTP 1000 against HoldingValue 875 gives 125.
        /// </summary>
        public double MyProfitLoss
        {
            get { return ValueAtLTP - HoldingValue; }
        }

        public double NonPoaQty
        {
            get { return dblNonPoaQty; }
            set { dblNonPoaQty = value; }
        }

        /// <summary>
        /// Public flag for whether a holding request for this client has gone to the server.
        /// Callers set it; the class does not.
        /// </summary>
        public bool boolServerRequestSent
        {
            get { return blnServerRequestSent; }
            set { blnServerRequestSent = value; }
        }
        public double RmsSellingQty
        {
            get { return dblRmsSellingQty; }
            set { dblRmsSellingQty = value; }
        }
        /// <summary>
        /// Plain pass-through properties in expression-bodied form. They behave like the longer
        /// ones above, with no checks or conversions.
        /// </summary>
        public long CommodityQty { get => lngCommodityQty; set => lngCommodityQty = value; }
        public double ClosePrice { get => dblClosePrice; set => dblClosePrice = value; }
        public double DPValueAHC { get => dblDPValueAHC; set => dblDPValueAHC = value; }
        public long MTFDebitQty { get => lngMTFDebitQty; set => lngMTFDebitQty = value; }
        public long MTFOutStandingQty { get => lngMTFOutStandingQty; set => lngMTFOutStandingQty = value; }
        public double CFSReceived { get => dblCFSReceived; set => dblCFSReceived = value; }
        public long BTSTQty { get => lngBTSTQty; set => lngBTSTQty = value; }
        public long BTSTTradedQty { get => lngBTSTTradedQty; set => lngBTSTTradedQty = value; }
        public long BTSTBlockedQty { get => lngBTSTBlockedQty; set => lngBTSTBlockedQty = value; }
        public long BuyBackQty { get => lngBuyBackQty; set => lngBuyBackQty = value; }
        public long TPinQty { get => lngTPinQty; set => lngTPinQty = value; }
        public long SlbmQty { get => lngSlbmQty; set => lngSlbmQty = value; }
        public long NbfcQty { get => lngNbfcQty; set => lngNbfcQty = value; }

        #endregion
        
        //constructor of the class sets the reference values for any new object
        /// <summary>
        /// constructor for the class that assigns the value for any new object
        /// inn this case we are initially assigning the flag that is boolServerRequestSent to false;
        /// </summary>
        public DPHoldingRpt(APILibrary.TDPHoldingData pDPHoldingData)
        {
            // The flag is reset before any field is copied, so every new row starts with no
            // request marked as sent.
            boolServerRequestSent = false;
            // Each text field is sanitized first and then trimmed, so the stored client code, ISIN
            // and scrip name carry no leading or trailing whitespace.
            this.ClientCode = APILibrary.Utils.SanitizeString(pDPHoldingData.ClientCode).Trim();
            this.ScripIsInNo = APILibrary.Utils.SanitizeString(pDPHoldingData.ScripIsInNo).Trim();
            // Quantities are copied without checks. DPQty and BlockedQty feed AvailableQty, which
            // in turn feeds HoldingValue and MyProfitLoss.
            this.DPQty = pDPHoldingData.DPQty;
            this.BlockedQty = pDPHoldingData.BlockedQty;
            this.TradedQty = pDPHoldingData.TradedQty;
            this.ScripName = APILibrary.Utils.SanitizeString(pDPHoldingData.ScripName).Trim();
            this.HairCut = pDPHoldingData.HairCut;
            this.LTP = pDPHoldingData.LTP;
            // ValueAtLTP is taken from the record as given, which keeps it independent of the LTP
            // copied on the line above.
            this.ValueAtLTP = pDPHoldingData.ValueAtLTP;
            // BuyAvgPrice is the only price used by HoldingValue, so it drives the profit-and-loss
            // figure together with ValueAtLTP.
            this.BuyAvgPrice = pDPHoldingData.BuyAvgPrice;
            this.POAQty = pDPHoldingData.POAQty;
            this.CollateralQty = pDPHoldingData.CollateralQty;
            this.OutStandingQty = pDPHoldingData.OutStandingQty;
            this.DebitStockQty = pDPHoldingData.DebitStockQty;
            this.NonPoaQty = pDPHoldingData.NonPoaQty;
            this.RmsSellingQty = pDPHoldingData.RmsSellingQty;
            // The record's CommodtyQty member is stored in CommodityQty.
            this.CommodityQty = pDPHoldingData.CommodtyQty;
            this.ClosePrice = pDPHoldingData.ClosePrice;
            this.DPValueAHC = pDPHoldingData.DPValueAHC;
            this.MTFDebitQty = pDPHoldingData.MTFDebitQty;
            this.MTFOutStandingQty = pDPHoldingData.MTFOutStandingQty;
            this.CFSReceived = pDPHoldingData.CFSReceived;
            this.BTSTQty = pDPHoldingData.BTSTQty;
            this.BTSTTradedQty = pDPHoldingData.BTSTTradedQty;
            this.BTSTBlockedQty = pDPHoldingData.BTSTBlockedQty;
            this.BuyBackQty = pDPHoldingData.BuyBackQty;
            this.TPinQty = pDPHoldingData.TPinQty;
            this.SlbmQty = pDPHoldingData.SlbmQty;
            // After this last copy, every value comes from the record except SellQty and
            // SellPrice, which stay 0, and the server-request flag, which stays false.
            this.NbfcQty = pDPHoldingData.NbfcQty;
            
        }
    }
}
