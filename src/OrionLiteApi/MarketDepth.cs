/*
 * Holds one shared snapshot of quote data for two instruments side by side: a primary set of
 * properties and a parallel set whose names end in 2 or start with Second. Callers reach the
 * single object through Instance and key a set with the two-argument SetMarketDepth or
 * SetMarketDepth2. They then copy a broadcast record into that set with the record overload, which
 * also fills the set's five-slot bid/offer ladder. ClearMarketDepth zeroes both sets at once.
 * Every update method writes through the static instance field, so each one acts on the same
 * shared object.
 */
using System;
using System.Linq;
using System.ComponentModel;
using APILibrary;
using HelperUtility;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace OrionLiteApi
{
  /// <summary>
  /// Only one object can exist, because the constructor is private and Instance is the only code
  /// that calls it; readers see whatever the last Set or Clear call left, not a copy.
  /// </summary>
  class MarketDepth
  {
     /// <summary>
     /// Creates the object on the first read and returns that same object on every later read, so
     /// nothing is built until something asks for it.
     /// </summary>
     public static MarketDepth Instance
     {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
             if (instance == null)
             {
                 instance = new MarketDepth();
             }
             return instance;
         }
     }
     
     [MethodImpl(MethodImplOptions.NoInlining)]
     private MarketDepth()
     {
         // Both ladders get exactly five slots here. BcastBidOfferRec is a struct, so every slot
         // starts zeroed, with No equal to 0 until a Set or Clear loop numbers it.
         BidOffer = new BcastBidOfferRec[5];
         // The trade-time strings start empty, while ClearMarketDepth later writes a formatted
         // base date into them, so an untouched snapshot and a cleared one show different text.
         LastTradeTime = string.Empty;
         BidOffer2 = new MarketDepth.BcastBidOfferRec[5];
         LastTradeTime2 = string.Empty;
     }

     /// <summary>
     /// Only the two-argument SetMarketDepth sets this; the record overload and ClearMarketDepth
     /// leave it as it was.
     /// </summary>
     public tyeExchange ExchangeCode
     {
         get
         {
             return exchangeCode;
         }
         set
         {
             exchangeCode = value;
         }
     }
     public int ScripCode
     {
         get
         {
             return scripCode;
         }
         set
         {
             scripCode = value;
         }
     }
     /// <summary>
     /// DefaultValue is metadata read by designers and property grids; it does not initialize the
     /// field, which starts at the CLR default of zero.
     /// </summary>
     [DefaultValue(0)] 
     public int LastQty
     {
         get
         {
             return lastQty;
         }
         set
         {
             lastQty = value;
         }
     }
     [DefaultValue(0)] public float LastPrice
     {
         get
         {
             return lastPrice;
         }
         set
         {
             lastPrice = value;
         }
     }
     [DefaultValue(0)] public uint TotalBuy
     {
         get
         {
             return totalBuy;
         }
         set
         {
             totalBuy = value;
         }
     }
     [DefaultValue(0)] public uint TotalSell { get
     {
         return totalSell;
     }
     set
     {
         totalSell = value;
     } }
     [DefaultValue(0)] public decimal High52 { get
     {
         return high52;
     }
     set
     {
         high52 = value;
     } }
     [DefaultValue(0)] public decimal Open { get
     {
         return open;
     }
     set
     {
         open = value;
     } }
     [DefaultValue(0)] public float High { get
     {
         return high;
     }
     set
     {
         high = value;
     } }
     [DefaultValue(0)] public float Low { get
     {
         return low;
     }
     set
     {
         low = value;
     } }
     [DefaultValue(0)] public float Close { get
     {
         return close;
     }
     set
     {
         close = value;
     } }
     [DefaultValue(0)] public decimal Low52 { get
     {
         return low52;
     }
     set
     {
         low52 = value;
     } }
     [DefaultValue(0)] public decimal LCL { get
     {
         return lcl;
     }
     set
     {
         lcl = value;
     } }
     [DefaultValue(0)] public decimal UCL { get
     {
         return ucl;
     }
     set
     {
         ucl = value;
     } }
     [DefaultValue(0)] public decimal WtAvg { get
     {
         return wtAvg;
     }
     set
     {
         wtAvg = value;
     } }
     [DefaultValue(0)] public decimal ChangePer { get
     {
         return changePer;
     }
     set
     {
         changePer = value;
     } }
     [DefaultValue(0)]
     public decimal ChangeAmt
     {
         get
         {
             return changeAmt;
         }
         set
         {
             changeAmt = value;
         }
     }
     [DefaultValue(0)]
     public long TotalVolume
     {
         get
         {
             return totalVolume;
         }
         set
         {
             totalVolume = value;
         }
     }
     [DefaultValue(0)]
     public decimal TotalValue
     {
         get
         {
             return totalValue;
         }
         set
         {
             totalValue = value;
         }
     }
     [DefaultValue("")]
     public string LastTradeTime
     {
         get
         {
             return lastTradeTime;
         }
         set
         {
             lastTradeTime = value;
         }
     }
     /// <summary>
     /// ClearMarketDepth does not reset OpenInt, so it keeps the last record's value after a clear.
     /// </summary>
     [DefaultValue(0)]
     public decimal OpenInt
     {
         get
         {
             return openInt;
         }
         set
         {
             openInt = value;
         }
     }
     /// <summary>
     /// The attribute names '-', but the field actually starts as the null character until
     /// SetMarketDepth runs, and ClearMarketDepth leaves it unchanged.
     /// </summary>
     [DefaultValue('-')]
     public char CorporateActionFlag
     {
         get
         {
             return corporateActionFlag;
         }
         set
         {
             corporateActionFlag = value;
         }
     }
     /// <summary>
     /// Returns the live array, not a copy, so callers can change slot fields in place. Assigning a
     /// new array replaces the ladder that the Set and Clear loops write to, and those loops index
     /// it by incoming position.
     /// </summary>
     public BcastBidOfferRec[] BidOffer
     {
         get
         {
             return bidOffer;
         }
         set
         {
             bidOffer = value;
         }
     }
     /// <summary>
     /// The second instrument's set starts here. Each property below mirrors a primary one field
     /// for field; SetMarketDepth2 fills it and the second half of ClearMarketDepth zeroes it.
     /// </summary>
     public tyeExchange ExchangeCode2
     {
         get
         {
             return exchangeCode2;
         }
         set
         {
             exchangeCode2 = value;
         }
     }
     public int ScripCode2
     {
         get
         {
             return scripCode2;
         }
         set
         {
             scripCode2 = value;
         }
     }
     [DefaultValue(0)]
     public int LastQty2
     {
         get
         {
             return lastQty2;
         }
         set
         {
             lastQty2 = value;
         }
     }
     [DefaultValue(0)]
     public float LastPrice2
     {
         get
         {
             return lastPrice2;
         }
         set
         {
             lastPrice2 = value;
         }
     }
     [DefaultValue(0)]
     public uint TotalBuy2
     {
         get
         {
             return totalBuy2;
         }
         set
         {
             totalBuy2 = value;
         }
     }
     [DefaultValue(0)]
     public uint TotalSell2
     {
         get
         {
             return totalSell2;
         }
         set
         {
             totalSell2 = value;
         }
     }
     [DefaultValue(0)]
     public decimal High522
     {
         get
         {
             return high522;
         }
         set
         {
             high522 = value;
         }
     }
     [DefaultValue(0)]
     public decimal Open2
     {
         get
         {
             return open2;
         }
         set
         {
             open2 = value;
         }
     }
     [DefaultValue(0)]
     public float High2
     {
         get
         {
             return high2;
         }
         set
         {
             high2 = value;
         }
     }
     /// <summary>
     /// SecondLow is the second set's counterpart of Low and receives the record's Low value.
     /// </summary>
     [DefaultValue(0)]
     public float SecondLow
     {
         get
         {
             return secondLow;
         }
         set
         {
             secondLow = value;
         }
     }
     [DefaultValue(0)]
     public float Close2
     {
         get
         {
             return close2;
         }
         set
         {
             close2 = value;
         }
     }
     [DefaultValue(0)]
     public decimal SecondLow52
     {
         get
         {
             return secondLow52;
         }
         set
         {
             secondLow52 = value;
         }
     }
     [DefaultValue(0)]
     public decimal SecondLcl
     {
         get
         {
             return secondLcl;
         }
         set
         {
             secondLcl = value;
         }
     }
     [DefaultValue(0)]
     public decimal SecondUcl
     {
         get
         {
             return secondUcl;
         }
         set
         {
             secondUcl = value;
         }
     }
     [DefaultValue(0)]
     public decimal SecondWeightedAverage
     {
         get
         {
             return secondWeightedAverage;
         }
         set
         {
             secondWeightedAverage = value;
         }
     }
     [DefaultValue(0)]
     public decimal ChangePer2
     {
         get
         {
             return changePer2;
         }
         set
         {
             changePer2 = value;
         }
     }
     [DefaultValue(0)]
     public decimal ChangeAmt2
     {
         get
         {
             return changeAmt2;
         }
         set
         {
             changeAmt2 = value;
         }
     }
     [DefaultValue(0)]
     public long TotalVolume2
     {
         get
         {
             return totalVolume2;
         }
         set
         {
             totalVolume2 = value;
         }
     }
     [DefaultValue(0)]
     public decimal TotalValue2
     {
         get
         {
             return totalValue2;
         }
         set
         {
             totalValue2 = value;
         }
     }
     [DefaultValue("")]
     public string LastTradeTime2
     {
         get
         {
             return lastTradeTime2;
         }
         set
         {
             lastTradeTime2 = value;
         }
     }
     [DefaultValue(0)]
     public decimal OpenInt2
     {
         get
         {
             return openInt2;
         }
         set
         {
             openInt2 = value;
         }
     }
     [DefaultValue('-')]
     public char SecondCorporateActionFlag
     {
         get
         {
             return secondCorporateActionFlag;
         }
         set
         {
             secondCorporateActionFlag = value;
         }
     }
     public BcastBidOfferRec[] BidOffer2
     {
         get
         {
             return bidOffer2;
         }
         set
         {
             bidOffer2 = value;
         }
     }
    /// <summary>
    /// Records only which instrument the primary set belongs to. No quote field changes, so the
    /// previous instrument's values stay visible until the record overload runs.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
         public void SetMarketDepth(tyeExchange pExchange, int pScripCode)
    {
      MarketDepth.instance.ExchangeCode = pExchange;
      MarketDepth.instance.ScripCode = pScripCode;
    }

    /// <summary>
    /// Keys the second set the same way; ExchangeCode2 is written nowhere else in this class.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetMarketDepth2(tyeExchange pExchange, int pScripCode)
    {
      MarketDepth.instance.ExchangeCode2 = pExchange;
      MarketDepth.instance.ScripCode2 = pScripCode;
    }

    /// <summary>
    /// Copies one broadcast record into the primary set. ScripCode comes from the record, but
    /// ExchangeCode is not touched, so it keeps whatever the two-argument overload last stored.
    /// Decimal-typed properties are filled through Convert.ToDecimal, while the float and integer
    /// ones take the record values directly.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetMarketDepth(IBcastCompleteRec pBcastCompleteRec)
    {
      MarketDepth.instance.ScripCode = pBcastCompleteRec.ScripCode;
      MarketDepth.instance.LastQty = pBcastCompleteRec.LTQ;
      MarketDepth.instance.LastPrice = pBcastCompleteRec.LTP;
      MarketDepth.instance.TotalBuy = pBcastCompleteRec.TotalBuyQty;
      MarketDepth.instance.TotalSell = pBcastCompleteRec.TotalSellQty;
      MarketDepth.instance.High52 = Convert.ToDecimal(pBcastCompleteRec.YearlyHigh);
      MarketDepth.instance.Open = Convert.ToDecimal(pBcastCompleteRec.Open);
      MarketDepth.instance.High = pBcastCompleteRec.High;
      MarketDepth.instance.Low = pBcastCompleteRec.Low;
      MarketDepth.instance.Close = pBcastCompleteRec.PrevDayClose;
      MarketDepth.instance.Low52 = Convert.ToDecimal(pBcastCompleteRec.YearlyLow);
      MarketDepth.instance.LCL = Convert.ToDecimal(pBcastCompleteRec.LowerCktLimit);
      MarketDepth.instance.UCL = Convert.ToDecimal(pBcastCompleteRec.UpperCktLimit);
      MarketDepth.instance.WtAvg = Convert.ToDecimal(pBcastCompleteRec.ATP);
      MarketDepth.instance.ChangePer = Convert.ToDecimal(pBcastCompleteRec.PercentChange);
      MarketDepth.instance.ChangeAmt = Convert.ToDecimal(pBcastCompleteRec.PointsChange);
      MarketDepth.instance.TotalVolume = pBcastCompleteRec.CumQty;
      MarketDepth.instance.TotalValue = Convert.ToDecimal(pBcastCompleteRec.ExchValue);
      // CommonUtils.SecondsToDateTimeString turns the record's LTT into display text, so this
      // property holds a string rather than a DateTime.
      MarketDepth.instance.LastTradeTime = CommonUtils.SecondsToDateTimeString(pBcastCompleteRec.LTT);
      MarketDepth.instance.OpenInt = Convert.ToDecimal(pBcastCompleteRec.OpenInterest);
      // Looks the scrip up in the scrip master by a key built from the exchange, cast to byte, and
      // the scrip code. The flag becomes 'Y' only when that item's CA is 'Y'; any other value,
      // such as 'N' or a blank, gives '-'.
      MarketDepth.instance.CorporateActionFlag = CommonUtils.GetScripItemFromScripMasterByCode(CommonUtils.ScripMasterKey((byte) pBcastCompleteRec.Exch, pBcastCompleteRec.ScripCode)).CA != 'Y' ? '-' : 'Y';

      // Copies level by level, using the incoming position as the slot index, so level 0 lands in
      // slot 0 and is numbered 1. Incoming ladders are expected to hold no more than the five
      // slots allocated. When a ladder holds fewer, the slots past its length keep whatever they
      // held before.
      for (int i = 0; i < pBcastCompleteRec.BidOffer.Count<IBcastBidOfferRec>(); i++)
      {
        // Assigning to a field of BidOffer[i] works because the property returns the array itself
        // and an array element is a variable. With a List of these structs, the same line would
        // not compile.
        MarketDepth.instance.BidOffer[i].No = i + 1;
        MarketDepth.instance.BidOffer[i].BidOrder = pBcastCompleteRec.BidOffer[i].BidOrder;
        MarketDepth.instance.BidOffer[i].BidQty = pBcastCompleteRec.BidOffer[i].BidQty;
        MarketDepth.instance.BidOffer[i].BidRate = pBcastCompleteRec.BidOffer[i].BidRate;
        MarketDepth.instance.BidOffer[i].OfferOrder = pBcastCompleteRec.BidOffer[i].OfferOrder;
        MarketDepth.instance.BidOffer[i].OfferQty = pBcastCompleteRec.BidOffer[i].OfferQty;
        MarketDepth.instance.BidOffer[i].OfferRate = pBcastCompleteRec.BidOffer[i].OfferRate;
        // The record's exchange is turned to text and parsed into tyeExchange. That succeeds when
        // the text is a tyeExchange member name or a number; otherwise Enum.Parse throws
        // ArgumentException. The result is the same on every pass.
        MarketDepth.instance.BidOffer[i].Exchange = (tyeExchange) Enum.Parse(typeof (tyeExchange), pBcastCompleteRec.Exch.ToString());
        // Every slot carries the same scrip code and last traded price, taken from the record
        // rather than from the level.
        MarketDepth.instance.BidOffer[i].ScripCode = pBcastCompleteRec.ScripCode;
        MarketDepth.instance.BidOffer[i].LTP = pBcastCompleteRec.LTP;
      }
    }

    /// <summary>
    /// Performs the same copy as the record overload of SetMarketDepth, but into the second set and
    /// BidOffer2. It likewise leaves ExchangeCode2 untouched and indexes the five-slot ladder by
    /// incoming position.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetMarketDepth2(IBcastCompleteRec pBcastCompleteRec)
    {
      MarketDepth.instance.ScripCode2 = pBcastCompleteRec.ScripCode;
      MarketDepth.instance.LastQty2 = pBcastCompleteRec.LTQ;
      MarketDepth.instance.LastPrice2 = pBcastCompleteRec.LTP;
      MarketDepth.instance.TotalBuy2 = pBcastCompleteRec.TotalBuyQty;
      MarketDepth.instance.TotalSell2 = pBcastCompleteRec.TotalSellQty;
      MarketDepth.instance.High522 = Convert.ToDecimal(pBcastCompleteRec.YearlyHigh);
      MarketDepth.instance.Open2 = Convert.ToDecimal(pBcastCompleteRec.Open);
      MarketDepth.instance.High2 = pBcastCompleteRec.High;
      MarketDepth.instance.SecondLow = pBcastCompleteRec.Low;
      MarketDepth.instance.Close2 = pBcastCompleteRec.PrevDayClose;
      MarketDepth.instance.SecondLow52 = Convert.ToDecimal(pBcastCompleteRec.YearlyLow);
      MarketDepth.instance.SecondLcl = Convert.ToDecimal(pBcastCompleteRec.LowerCktLimit);
      MarketDepth.instance.SecondUcl = Convert.ToDecimal(pBcastCompleteRec.UpperCktLimit);
      MarketDepth.instance.SecondWeightedAverage = Convert.ToDecimal(pBcastCompleteRec.ATP);
      MarketDepth.instance.ChangePer2 = Convert.ToDecimal(pBcastCompleteRec.PercentChange);
      MarketDepth.instance.ChangeAmt2 = Convert.ToDecimal(pBcastCompleteRec.PointsChange);
      MarketDepth.instance.TotalVolume2 = pBcastCompleteRec.CumQty;
      MarketDepth.instance.TotalValue2 = Convert.ToDecimal(pBcastCompleteRec.ExchValue);
      MarketDepth.instance.LastTradeTime2 = CommonUtils.SecondsToDateTimeString(pBcastCompleteRec.LTT);
      MarketDepth.instance.OpenInt2 = Convert.ToDecimal(pBcastCompleteRec.OpenInterest);
      // This uses the same scrip-master lookup and 'Y'-or-'-' rule as the primary set, applied to
      // this record's exchange and scrip code.
      MarketDepth.instance.SecondCorporateActionFlag = CommonUtils.GetScripItemFromScripMasterByCode(CommonUtils.ScripMasterKey((byte) pBcastCompleteRec.Exch, pBcastCompleteRec.ScripCode)).CA != 'Y' ? '-' : 'Y';
      
      for (int i = 0; i < pBcastCompleteRec.BidOffer.Count<IBcastBidOfferRec>(); i++)
      {
        MarketDepth.instance.BidOffer2[i].No = i + 1;
        MarketDepth.instance.BidOffer2[i].BidOrder = pBcastCompleteRec.BidOffer[i].BidOrder;
        MarketDepth.instance.BidOffer2[i].BidQty = pBcastCompleteRec.BidOffer[i].BidQty;
        MarketDepth.instance.BidOffer2[i].BidRate = pBcastCompleteRec.BidOffer[i].BidRate;
        MarketDepth.instance.BidOffer2[i].OfferOrder = pBcastCompleteRec.BidOffer[i].OfferOrder;
        MarketDepth.instance.BidOffer2[i].OfferQty = pBcastCompleteRec.BidOffer[i].OfferQty;
        MarketDepth.instance.BidOffer2[i].OfferRate = pBcastCompleteRec.BidOffer[i].OfferRate;
        MarketDepth.instance.BidOffer2[i].Exchange = (tyeExchange) Enum.Parse(typeof (tyeExchange), pBcastCompleteRec.Exch.ToString());
        MarketDepth.instance.BidOffer2[i].ScripCode = pBcastCompleteRec.ScripCode;
        MarketDepth.instance.BidOffer2[i].LTP = pBcastCompleteRec.LTP;
      }
    }

    /// <summary>
    /// Zeroes the quote fields of both sets in one call. ExchangeCode, ExchangeCode2, both OpenInt
    /// values and both corporate action flags are not reset, so they keep the last values written.
    /// Each of those would need its own line here if a clear should wipe it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ClearMarketDepth()
    {
      MarketDepth.instance.ScripCode = 0;
      MarketDepth.instance.LastQty = 0;
      MarketDepth.instance.LastPrice = 0.0f;
      MarketDepth.instance.TotalBuy = 0U;
      MarketDepth.instance.TotalSell = 0U;
      MarketDepth.instance.High52 = 0M;
      MarketDepth.instance.Open = 0M;
      MarketDepth.instance.High = 0.0f;
      MarketDepth.instance.Low = 0.0f;
      MarketDepth.instance.Close = 0.0f;
      MarketDepth.instance.Low52 = 0M;
      MarketDepth.instance.LCL = 0M;
      MarketDepth.instance.UCL = 0M;
      MarketDepth.instance.WtAvg = 0M;
      MarketDepth.instance.ChangePer = 0M;
      MarketDepth.instance.ChangeAmt = 0M;
      MarketDepth.instance.TotalVolume = 0L;
      MarketDepth.instance.TotalValue = 0M;
      // The trade time is reset to Utils.BASE_DATE passed through Convert.ToDateTime and formatted
      // by DateTime.ToString with the current culture's default pattern, so the text differs
      // between machine cultures.
      MarketDepth.instance.LastTradeTime = Convert.ToDateTime(Utils.BASE_DATE).ToString();
        // Loops over the slot array's own length, not a record's, so every slot is reset and
        // renumbered 1 through 5 no matter how many levels the last record carried. Exchange
        // becomes tyeExchange.NONE.
        for (int i = 0; i < MarketDepth.instance.BidOffer.Count<BcastBidOfferRec>(); i++)
      {
        MarketDepth.instance.BidOffer[i].No = i + 1;
        MarketDepth.instance.BidOffer[i].BidOrder = (ushort) 0;
        MarketDepth.instance.BidOffer[i].BidQty = 0;
        MarketDepth.instance.BidOffer[i].BidRate = 0.0f;
        MarketDepth.instance.BidOffer[i].OfferOrder = (ushort) 0;
        MarketDepth.instance.BidOffer[i].OfferQty = 0;
        MarketDepth.instance.BidOffer[i].OfferRate = 0.0f;
        MarketDepth.instance.BidOffer[i].Exchange = tyeExchange.NONE;
        MarketDepth.instance.BidOffer[i].ScripCode = 0;
        MarketDepth.instance.BidOffer[i].LTP = 0.0f;
      }

      // The second set is reset with the same values and the same omissions as the primary set
      // above.
      MarketDepth.instance.ScripCode2 = 0;
      MarketDepth.instance.LastQty2 = 0;
      MarketDepth.instance.LastPrice2 = 0.0f;
      MarketDepth.instance.TotalBuy2 = 0U;
      MarketDepth.instance.TotalSell2 = 0U;
      MarketDepth.instance.High522 = 0M;
      MarketDepth.instance.Open2 = 0M;
      MarketDepth.instance.High2 = 0.0f;
      MarketDepth.instance.SecondLow = 0.0f;
      MarketDepth.instance.Close2 = 0.0f;
      MarketDepth.instance.SecondLow52 = 0M;
      MarketDepth.instance.SecondLcl = 0M;
      MarketDepth.instance.SecondUcl = 0M;
      MarketDepth.instance.SecondWeightedAverage = 0M;
      MarketDepth.instance.ChangePer2 = 0M;
      MarketDepth.instance.ChangeAmt2 = 0M;
      MarketDepth.instance.TotalVolume2 = 0L;
      MarketDepth.instance.TotalValue2 = 0M;
      MarketDepth.instance.LastTradeTime2 = Convert.ToDateTime(Utils.BASE_DATE).ToString();
      // Resets and renumbers all five BidOffer2 slots, exactly as the primary loop does.
      for (int i = 0; i < MarketDepth.instance.BidOffer2.Count<BcastBidOfferRec>(); i++)
      {
        MarketDepth.instance.BidOffer2[i].No = i + 1;
        MarketDepth.instance.BidOffer2[i].BidOrder = (ushort) 0;
        MarketDepth.instance.BidOffer2[i].BidQty = 0;
        MarketDepth.instance.BidOffer2[i].BidRate = 0.0f;
        MarketDepth.instance.BidOffer2[i].OfferOrder = (ushort) 0;
        MarketDepth.instance.BidOffer2[i].OfferQty = 0;
        MarketDepth.instance.BidOffer2[i].OfferRate = 0.0f;
        MarketDepth.instance.BidOffer2[i].Exchange = tyeExchange.NONE;
        MarketDepth.instance.BidOffer2[i].ScripCode = 0;
        MarketDepth.instance.BidOffer2[i].LTP = 0.0f;
      }
    }

    /// <summary>
    /// This is the backing field for Instance. It stays null until the first read and is the target
    /// of every write in the Set and Clear methods.
    /// </summary>
    private static MarketDepth instance;
    /// <summary>
    /// These are the primary set's backing fields. Every write in this class goes through the
    /// matching property, so each field changes only when its property's setter runs.
    /// </summary>
    private tyeExchange exchangeCode;
    private int scripCode;
    private int lastQty;
    private float lastPrice;
    private uint totalBuy;
    private uint totalSell;
    private decimal high52;
    private decimal open;
    private float high;
    private float low;
    private float close;
    private decimal low52;
    private decimal lcl;
    private decimal ucl;
    private decimal wtAvg;
    private decimal changePer;
    private decimal changeAmt;
    private long totalVolume;
    private decimal totalValue;
    private string lastTradeTime;
    private decimal openInt;
    private char corporateActionFlag;
    /// <summary>
    /// From construction on this holds a five-slot array, unless a caller assigns another through
    /// BidOffer.
    /// </summary>
    private MarketDepth.BcastBidOfferRec[] bidOffer;
    /// <summary>
    /// These are the second set's backing fields, in the same order and with the same types as the
    /// primary ones above.
    /// </summary>
    private tyeExchange exchangeCode2;
    private int scripCode2;
    private int lastQty2;
    private float lastPrice2;
    private uint totalBuy2;
    private uint totalSell2;
    private decimal high522;
    private decimal open2;
    private float high2;
    private float secondLow;
    private float close2;
    private decimal secondLow52;
    private decimal secondLcl;
    private decimal secondUcl;
    private decimal secondWeightedAverage;
    private decimal changePer2;
    private decimal changeAmt2;
    private long totalVolume2;
    private decimal totalValue2;
    private string lastTradeTime2;
    private decimal openInt2;
    private char secondCorporateActionFlag;
    private MarketDepth.BcastBidOfferRec[] bidOffer2;

    /// <summary>
    /// Represents one ladder level. As a struct it lives inline in the array, so copying a slot
    /// into a local gives a copy whose changes do not reach the array. No is the 1-based level
    /// number written by the Set and Clear loops. Exchange, ScripCode and LTP repeat the record's
    /// values in every level.
    /// </summary>
    public struct BcastBidOfferRec
    {
      public int No;
      /// <summary>
      /// Order counts are ushort, so they range from 0 to 65535. Quantities are int and rates are
      /// float.
      /// </summary>
      private ushort bidOrder;
      private int bidQty;
      private float bidRate;
      private float offerRate;
      private int offerQty;
      private ushort offerOrder;
      public tyeExchange Exchange;
      public int ScripCode;
      public float LTP;

      /// <summary>
      /// The six properties are plain pass-throughs with no checks, so any value, negative or zero
      /// included, is stored exactly as given.
      /// </summary>
      public ushort BidOrder
      {
          get
          {
              return bidOrder;
          }
          set
          {
              bidOrder = value;
          }
      }
      public int BidQty
      {
          get
          {
              return bidQty;
          }
          set
          {
              bidQty = value;
          }
      }
      public float BidRate
      {
          get
          {
              return bidRate;
          }
          set
          {
              bidRate = value;
          }
      }
      public float OfferRate
      {
          get
          {
              return offerRate;
          }
          set
          {
              offerRate = value;
          }
      }
      public int OfferQty
      {
          get
          {
              return offerQty;
          }
          set
          {
              offerQty = value;
          }
      }
      public ushort OfferOrder
      {
          get
          {
              return offerOrder;
          }
          set
          {
              offerOrder = value;
          }
      }
    }
  }
}
