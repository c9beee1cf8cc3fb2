/*
 * Wraps a QuotePacket in a getter-only view that forwards eight values, ScripCode, Timestamp, last
 * traded price, high, low, total buy, total sell and traded quantity, to the wrapped instance.
 */
using System.Runtime.CompilerServices;

namespace Fensatix.QuickClient.Data
{
    public class QuotePacket2 : Packet
	{
		/// <summary>
		/// Holds a reference, not a copy, so a later change through the QuotePacket setters, say
		/// LastTradedPrice = 1500, is what LastTradedPrice here returns next.
		/// </summary>
		private QuotePacket quotePacket;

		/// <summary>
		/// No null check: a null packet is accepted and the first getter call then throws
		/// NullReferenceException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]public QuotePacket2(QuotePacket quotePacket)
        {
            this.quotePacket = quotePacket;
        }

        // Properties
		public override string ScripCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get {   return this.quotePacket.ScripCode; }
        }

		public int LastTradedPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get {   return this.quotePacket.LastTradedPrice; }
        }

		public int HighPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get {   return this.quotePacket.HighPrice; }
        }

		public int TotalBuy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get {   return this.quotePacket.TotalBuy; }
        }

		public int LowPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return this.quotePacket.LowPrice; }
        }

		public int TotalSell
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get {   return this.quotePacket.TotalSell; }
        }

		public int TotalTradedQty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get {   return this.quotePacket.TotalTradedQty; }
        }

		public override long Timestamp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get {  return this.quotePacket.Timestamp; }
        }
    }
}
