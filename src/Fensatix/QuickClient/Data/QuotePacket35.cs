/*
 * Extends the QuotePacket39 view with getter-only LowerCircuit and UpperCircuit, forwarded to the
 * same wrapped QuotePacket.
 */
using System.Runtime.CompilerServices;

namespace Fensatix.QuickClient.Data
{
    public class QuotePacket35 : QuotePacket39
	{
		private QuotePacket quotePacket;

		/// <summary>
		/// The same packet goes to the base constructor and into this class's own field, because
		/// QuotePacket39 keeps its reference private.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]public QuotePacket35(QuotePacket quotePacket) : base(quotePacket)
        {
            this.quotePacket = quotePacket;
        }

        // Properties
		public int LowerCircuit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get {  return this.quotePacket.LowerCircuit; }
        }

		public int UpperCircuit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get {   return this.quotePacket.UpperCircuit; }
        }
    }
}
