using System;

namespace FileTransfer
{
	/// <summary>Byte stream containing little-endian data.</summary>
	internal sealed class ReversedByteBuffer : ByteBuffer
	{
		/// <summary>Creates an empty <see cref="ReversedByteBuffer"/>.
		/// 	</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal ReversedByteBuffer()
		{
		}

		/// <summary> Creates a <see cref="ReversedByteBuffer"/> that wraps a part of the
		/// specified array.</summary>
		/// <param name="data"> Array of bytes containing the values of the initial buffer (wrapped).</param>
		/// <param name="offset"> The index of the first byte to read for a rappresentation of the buffer.</param>
		/// <param name="count"> The number of bytes to read for the a rappresentation of the buffer.
		/// 	</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal ReversedByteBuffer(byte[] data, int offset, int count) : this()
		{
			// Runs after the parameterless constructor, which has already chosen the reversed
			// codec through the virtual CreateCodec.
			this.Assign(data, offset, count);
		}

		/// <summary> Creates a <see cref="ReversedByteBuffer"/> that wraps the
		/// specified array.</summary>
		/// <param name="data"> Data array to use as the internal buffer (for wrapping).
		/// 	</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal ReversedByteBuffer(byte[] data) : this(data, 0, data.Length)
		{
		}

		/// <summary>Allocates packing values to use with default constructor</summary>
		/// <returns>An appropriate packing object.</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override ByteOrderCodec CreateCodec()
		{
			// Every constructor of this class goes through the base constructor, so all its
			// integer reads and writes use this codec.
			ByteOrderCodec codec = new ReversedCodec();
			return codec;
		}
	}
}
