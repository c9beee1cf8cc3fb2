/*
 * Wraps a QuotePacket in a getter-only view that forwards most of its quote fields, including best
 * buy and sell price and quantity, open, close, weighted average, both int and double buy/sell
 * totals and the previous-day values. Every getter reads the wrapped instance at call time, so the
 * view never goes stale and adds no state of its own besides the reference. QuotePacket35 builds
 * on it to add the circuit limits.
 */
using System.Runtime.CompilerServices;

namespace Fensatix.QuickClient.Data
{
    public class QuotePacket39 : Packet
	{
		/// <summary>
		/// Private, so subclasses such as QuotePacket35 cannot reach it and store their own
		/// reference.
		/// </summary>
		private QuotePacket quotePacket;

		/// <summary>
		/// Stores the reference without a null check; passing null makes every later getter throw
		/// NullReferenceException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]public QuotePacket39(QuotePacket quotePacket)
        {
            this.quotePacket = quotePacket;
        }

        // Properties
		public override string ScripCode
        {
            // Overrides the Packet member so ScripCode comes from the wrapped packet, not from
            // this wrapper's own Packet state.
            [MethodImpl(MethodImplOptions.NoInlining)]get {  return this.quotePacket.ScripCode; }
        }

		public int LastTradedPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return this.quotePacket.LastTradedPrice; }
        }

		public int ClosePrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return this.quotePacket.ClosePrice; }
        }

		public int TotalTradedQty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get {  return this.quotePacket.TotalTradedQty; }
        }

		public int HighPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return this.quotePacket.HighPrice; }
        }

		public int LowPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return this.quotePacket.LowPrice; }
        }

		public int OpenPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return this.quotePacket.OpenPrice; }
        }

		public int WeightedAveragePrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return this.quotePacket.WeightedAveragePrice; }
        }

		public int BestBuyPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get {  return this.quotePacket.BestBuyPrice; }
        }

		public int BestBuyQty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get {  return this.quotePacket.BestBuyQty; }
        }

		public int BestSellPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get {  return this.quotePacket.BestSellPrice; }
        }

		public int BestSellQty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get {  return this.quotePacket.BestSellQty; }
        }

		public int TotalBuy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get {  return this.quotePacket.TotalBuy; }
        }

		public int TotalSell
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return this.quotePacket.TotalSell; }
        }

		/// <summary>
		/// TotalBuyD and TotalSellD forward the separate double fields; they are not computed from
		/// TotalBuy and TotalSell.
		/// </summary>
		public double TotalBuyD
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get {  return this.quotePacket.TotalBuyD; }
        }

		public double TotalSellD
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get {  return this.quotePacket.TotalSellD; }
        }

		/// <summary>
		/// Overridden the same way as ScripCode, so it reports the wrapped packet's Timestamp
		/// rather than one kept by this wrapper.
		/// </summary>
		public override long Timestamp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return this.quotePacket.Timestamp; }
        }

		public int LastTradedQty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return this.quotePacket.LastTradedQty; }
        }

		/// <summary>
		/// CurrentClosePrice and ClosePrice come from two distinct fields and may differ.
		/// </summary>
		public int CurrentClosePrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return this.quotePacket.CurrentClosePrice; }
        }

		public int PrevDayHighPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get {  return this.quotePacket.PrevDayHighPrice; }
        }

		public int PrevDayLowPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get {  return this.quotePacket.PrevDayLowPrice; }
        }

		public int PrevTotalTradedQty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return this.quotePacket.PrevTotalTradedQty; }
        }

		public int PrevDayOpenPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return this.quotePacket.PrevDayOpenPrice; }
        }
    }
}
