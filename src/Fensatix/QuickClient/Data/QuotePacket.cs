/*
 * Holds one quote snapshot as a mutable object: a flat set of int price and quantity fields plus
 * two double totals, each reached only through its get/set property. The setters store values as
 * given, with no range or consistency checks, and no member computes one field from another, so
 * the code that fills the packet keeps the fields consistent. ScripCode and Timestamp are not
 * declared here and come from Packet. QuotePacket2, QuotePacket39 and QuotePacket35 wrap an
 * instance and forward selected getters to it.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Fensatix.QuickClient.Data
{
    /// <summary>
    /// Fields left unset keep the default of 0, so a reader cannot tell an unset price from a real
    /// zero; a new packet with only LastTradedPrice = 1500 set still reports HighPrice and LowPrice
    /// as 0.
    /// </summary>
    public class QuotePacket : Packet
    {
	/// <summary>
	/// Takes no arguments and sets nothing, so every field starts at 0 until the caller fills it
	/// through the setters.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]public QuotePacket()
        {
        }

	/// <summary>
	/// Each backing field carries DebuggerBrowsable Never, which hides it from debugger variable
	/// windows so only the matching property shows; a new field added in this pattern needs the
	/// same attribute to stay hidden.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]private int lastTradedPrice;

	public int LastTradedPrice
        {
            // NoInlining on every accessor makes the JIT keep each getter and setter a real method
            // call instead of folding the field access into the caller; the wrapper classes use
            // the same attribute on their forwarding getters.
            [MethodImpl(MethodImplOptions.NoInlining)]get{ return this.lastTradedPrice;}
            // Stores the value as given: nothing stops, say, LowPrice being set above HighPrice or
            // a quantity going negative, and no other field changes with it.
            [MethodImpl(MethodImplOptions.NoInlining)]set{ this.lastTradedPrice = value;}
        }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]private int closePrice;

	public int ClosePrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get{ return this.closePrice;}
            [MethodImpl(MethodImplOptions.NoInlining)]set{ this.closePrice = value;}
        }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]private int bestBuyPrice;

	public int BestBuyPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get{ return this.bestBuyPrice;}
            [MethodImpl(MethodImplOptions.NoInlining)]set{ this.bestBuyPrice = value;}
        }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]private int bestBuyQty;

	public int BestBuyQty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get{ return this.bestBuyQty;}
            [MethodImpl(MethodImplOptions.NoInlining)]set{ this.bestBuyQty = value;}
        }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]private int bestSellPrice;

	public int BestSellPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get{ return this.bestSellPrice;}
            [MethodImpl(MethodImplOptions.NoInlining)]set{ this.bestSellPrice = value;}
        }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]private int bestSellQty;

	public int BestSellQty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get{ return this.bestSellQty;}
            [MethodImpl(MethodImplOptions.NoInlining)]set{ this.bestSellQty = value;}
        }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]private int highPrice;

	public int HighPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get{ return this.highPrice;}
            [MethodImpl(MethodImplOptions.NoInlining)]set{ this.highPrice = value;}
        }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]private int lowPrice;

	public int LowPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get{ return this.lowPrice;}
            [MethodImpl(MethodImplOptions.NoInlining)]set{ this.lowPrice = value;}
        }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]private int openPrice;

	public int OpenPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get{ return this.openPrice;}
            [MethodImpl(MethodImplOptions.NoInlining)]set{ this.openPrice = value;}
        }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]private int lastTradedQty;

	public int LastTradedQty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get{ return this.lastTradedQty;}
            [MethodImpl(MethodImplOptions.NoInlining)]set{ this.lastTradedQty = value;}
        }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]private int totalTradedQty;

	public int TotalTradedQty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get{ return this.totalTradedQty;}
            [MethodImpl(MethodImplOptions.NoInlining)]set{ this.totalTradedQty = value;}
        }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]private int weightedAveragePrice;

	public int WeightedAveragePrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get{ return this.weightedAveragePrice;}
            [MethodImpl(MethodImplOptions.NoInlining)]set{ this.weightedAveragePrice = value;}
        }
	/// <summary>
	/// TotalBuy is an int and TotalBuyD a separate double field; nothing here copies one into the
	/// other, so each is set on its own and they can disagree.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]private int totalBuy;

	public int TotalBuy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get{ return this.totalBuy;}
            [MethodImpl(MethodImplOptions.NoInlining)]set{ this.totalBuy = value;}
        }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]private int totalSell;

	public int TotalSell
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get{ return this.totalSell;}
            [MethodImpl(MethodImplOptions.NoInlining)]set{ this.totalSell = value;}
        }
	/// <summary>
	/// Set independently; nothing derives it from TotalTradedQty and WeightedAveragePrice.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]private int totalTradedValue;

	public int TotalTradedValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get{ return this.totalTradedValue;}
            [MethodImpl(MethodImplOptions.NoInlining)]set{ this.totalTradedValue = value;}
        }
	/// <summary>
	/// Among the wrapper classes, only QuotePacket35 exposes LowerCircuit and UpperCircuit again.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]private int lowerCircuit;

	public int LowerCircuit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get{ return this.lowerCircuit;}
            [MethodImpl(MethodImplOptions.NoInlining)]set{ this.lowerCircuit = value;}
        }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]private int upperCircuit;

	public int UpperCircuit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get{ return this.upperCircuit;}
            [MethodImpl(MethodImplOptions.NoInlining)]set{ this.upperCircuit = value;}
        }
	/// <summary>
	/// LifeHigh, LifeLow, WeekHigh52 and WeekLow52 have no forwarding getter in any wrapper class,
	/// so they are read only from a QuotePacket itself.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]private int lifeHigh;

	public int LifeHigh
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get{ return this.lifeHigh;}
            [MethodImpl(MethodImplOptions.NoInlining)]set{ this.lifeHigh = value;}
        }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]private int lifeLow;

	public int LifeLow
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get{ return this.lifeLow;}
            [MethodImpl(MethodImplOptions.NoInlining)]set{ this.lifeLow = value;}
        }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]private int weekHigh52;

	public int WeekHigh52
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get{ return this.weekHigh52;}
            [MethodImpl(MethodImplOptions.NoInlining)]set{ this.weekHigh52 = value;}
        }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]private int weekLow52;

	public int WeekLow52
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get{ return this.weekLow52;}
            [MethodImpl(MethodImplOptions.NoInlining)]set{ this.weekLow52 = value;}
        }
	/// <summary>
	/// TotalBuyD and TotalSellD are forwarded by QuotePacket39, and so by QuotePacket35, but not by
	/// QuotePacket2.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]private double totalBuyD;

	public double TotalBuyD
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get{ return this.totalBuyD;}
            [MethodImpl(MethodImplOptions.NoInlining)]set{ this.totalBuyD = value;}
        }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]private double totalSellD;

	public double TotalSellD
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get{ return this.totalSellD;}
            [MethodImpl(MethodImplOptions.NoInlining)]set{ this.totalSellD = value;}
        }
	/// <summary>
	/// A field of its own beside ClosePrice; setting one leaves the other unchanged.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]private int currentClosePrice;

	public int CurrentClosePrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get{ return this.currentClosePrice;}
            [MethodImpl(MethodImplOptions.NoInlining)]set{ this.currentClosePrice = value;}
        }
	/// <summary>
	/// The PrevDay fields and PrevTotalTradedQty are separate from HighPrice, LowPrice, OpenPrice
	/// and TotalTradedQty; nothing here moves current values into them, so they change only through
	/// their own setters.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]private int prevDayHighPrice;

	public int PrevDayHighPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get{ return this.prevDayHighPrice;}
            [MethodImpl(MethodImplOptions.NoInlining)]set{ this.prevDayHighPrice = value;}
        }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]private int prevDayLowPrice;

	public int PrevDayLowPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get{ return this.prevDayLowPrice;}
            [MethodImpl(MethodImplOptions.NoInlining)]set{ this.prevDayLowPrice = value;}
        }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]private int prevTotalTradedQty;

	public int PrevTotalTradedQty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get{ return this.prevTotalTradedQty;}
            [MethodImpl(MethodImplOptions.NoInlining)]set{ this.prevTotalTradedQty = value;}
        }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]private int prevDayOpenPrice;

	public int PrevDayOpenPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get{ return this.prevDayOpenPrice;}
            [MethodImpl(MethodImplOptions.NoInlining)]set{ this.prevDayOpenPrice = value;}
        }
    }
}
