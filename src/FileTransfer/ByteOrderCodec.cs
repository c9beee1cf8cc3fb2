namespace FileTransfer
{
	/// <summary>
	/// <para>Packs and unpacks integer values in a specific byte order.</para>
	/// </summary>
	internal abstract class ByteOrderCodec
	{
		/// <summary>Packs the value into the array using the proper packing scheme.</summary>
		/// <param name="value">The value to pack.</param>
		/// <param name="target">The array to pack into.</param>
		/// <param name="offset">The index to start packing into.</param>
		/// <param name="size">The number of bytes to pack into.</param>
		public abstract void PutValue(long value, byte[] target, int offset, int size);

		/// <summary>Unpacks the value from the array using the proper packing scheme.</summary>
		/// <param name="source">The array to unpack from.</param>
		/// <param name="offset">The index of the array to start unpacking from.</param>
		/// <param name="size">The number of bytes to unpack from.</param>
		/// <returns>The long representation of the object.</returns>
		public abstract long GetValue(byte[] source, int offset, int size);

		/// <summary>
		/// Subclasses supply a matching pair of PutValue and GetValue, so a value written can be
		/// read back by the same codec.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected ByteOrderCodec()
		{
		}
	}
}
