using System;

namespace FileTransfer
{
	/// <summary>
	/// <para>A simple byte stream abstraction.</para>
	/// </summary>
	internal class ByteBuffer
	{
		/// <summary>
		/// <para>The underlying buffer.</para>
		/// </summary>
		protected internal byte[] Data;

		/// <summary>
		/// <para>Length of data only, can be smaller than the buffer.</para>
		/// </summary>
		/// <remarks>
		/// Length of data only, can be smaller than the buffer.
		/// </remarks>
		protected internal int Length;

		/// <summary>
		/// <para>Pack the values as bigger or little endians</para>
		/// </summary>
		protected internal ByteOrderCodec Codec;

		/// <summary>
		/// <para>Current reading/writing position in the buffer. </para>
		/// </summary>
		protected internal int Position;

		/// <summary>Creates an empty <see cref="ByteBuffer"/>.</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal ByteBuffer()
		{
			// Starts on a shared empty array so the first write grows it through EnsureCapacity
			// instead of allocating up front.
			this.Data = IEngineAccess.EmptyBuffer;
			Length = 0;
			Codec = null;
			this.Position = 0;
			// CreateCodec is virtual, so a subclass picks the byte order here; it runs before the
			// subclass constructor body, so an override must not rely on subclass fields.
			Codec = CreateCodec();
		}

		/// <summary>Creates a <see cref="ByteBuffer"/> that wraps a part of the
		/// specified array.</summary>
		/// <param name="data">Array of bytes containing the values of the initial buffer (wrapped).</param>
		/// <param name="offset">
		/// The index of the first byte to read for a rappresentation of the <see cref="ByteBuffer"/>.
		/// </param>
		/// <param name="count">
		/// The number of bytes to read for the a rappresentation of the <see cref="ByteBuffer"/>.
		/// </param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal ByteBuffer(byte[] data, int offset, int count) : this()
		{
			// Wrapping leaves Position at 0, so the buffer is ready to read from the start of the
			// wrapped bytes.
			this.Assign(data, offset, count);
		}

		/// <summary>Creates a <see cref="ByteBuffer"/> that wraps the specified array.</summary>
		/// <param name="data">
		/// Data array to use as the internal buffer (for wrapping).
		/// </param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal ByteBuffer(byte[] data) : this(data, 0, data.Length)
		{
		}

		/// <summary>Allocates packing values</summary>
		/// <returns>An appropriate packing object.</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal virtual ByteOrderCodec CreateCodec()
		{
			ByteOrderCodec codec = new DefaultCodec();
			return codec;
		}

		/// <summary><c>Wrap</c> allows the reuse of a <see cref="ByteBuffer"/> object to reduce the
		/// amount of garbage collected. It allows you to wrap a byte array
		/// without allocating a new <see cref="ByteBuffer"/> object.</summary>
		/// <param name="data">Byte array containing the packets to wrap.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetData(byte[] data)
		{
			// The array is kept by reference, not copied, so later changes by the caller show
			// through. Position is left unchanged, so it may point past the new data.
			this.Data = data;
			// Length covers the whole array; any spare space at the end counts as data.
			Length = data.Length;
		}

		/// <summary>Wraps a subset of an array into a <see cref="ByteBuffer"/>.</summary>
		/// <param name="data">Array of bytes containing the values of the initial buffer (wrapped).</param>
		/// <param name="offset">
		/// The index of the first byte to read for a rappresentation of the <see cref="ByteBuffer"/>.
		/// </param>
		/// <param name="count">
		/// The number of bytes to read for the a rappresentation of the <see cref="ByteBuffer"/>.
		/// </param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Assign(byte[] data, int offset, int count)
		{
			bool partial;
			// Only a range covering the whole array is wrapped directly; any other range is copied
			// out so the buffer always starts at index 0.
			if (offset == 0)
			{
				partial = !(count == data.Length);
			}
			else
			{
				partial = true;
			}
			bool isPartial = partial;
			if (!isPartial)
			{
				SetData(data);
			}
			else
			{
				SetData(StringUtil.SafeSubarray(data, offset, count));
			}
		}

		/// <summary>Gets the <code>byte</code> in the buffer.</summary>
		/// <remarks>
		/// <para>Gets the <code>byte</code> in the buffer.</para>
		/// </remarks>
		/// <param name="index">The index in the buffer of the value to read.</param>
		/// <returns>Value of the <code>byte</code>.</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public byte GetByte(int index)
		{
			byte value = this.Data[index];
			return value;
		}

		/// <summary>Write a value in the buffer without changing the current
		/// position.</summary>
		/// <param name="index">An index in the buffer where to set value.</param>
		/// <param name="value">A value to write.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void PutInt16(int index, long value)
		{
			// Absolute write: Position and Length stay unchanged, so the index must already lie
			// inside written data, for example to patch a length field after the body is written.
			Codec.PutValue(value, this.Data, index, 2);
		}

		/// <summary>Write a value in the buffer without changing the current
		/// position.</summary>
		/// <param name="index">An index in the buffer where to set value</param>
		/// <param name="value">A value to write</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void PutInt32(int index, long value)
		{
			Codec.PutValue(value, this.Data, index, 4);
		}

		/// <summary>Get a part of the buffer from the specified position.</summary>
		/// <param name="offset">The index of the first byte to get.</param>
		/// <param name="count">The number of bytes to get.</param>
		/// <returns>
		/// A byte array with the subset of values from the specified position.
		/// </returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public byte[] Slice(int offset, int count)
		{
			byte[] result = StringUtil.SafeSubarray(this.Data, offset, count);
			return result;
		}

		/// <summary>Size of the raw packet</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual int GetLength()
		{
			int result = Length;
			return result;
		}

		/// <summary>Copy to a specified byte[] array.</summary>
		/// <param name="offset">The index where to start copying in the buffer.</param>
		/// <param name="count">The number of bytes to copy.</param>
		/// <param name="target">The destination byte array.</param>
		/// <param name="targetOffset">Index of the target byte array where to begin copy.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void CopyTo(int offset, int count, byte[] target, int targetOffset)
		{
			// Clamps the count to the data left after offset and the room left in the target. For
			// example, Length 10, offset 8, count 5 and a target with room for 4 copies 2 bytes.
			count = System.Math.Min(Length - offset, count);
			count = System.Math.Min(target.Length - targetOffset, count);
			Utilities.CopyArray(this.Data, offset, target, targetOffset, count);
		}

		/// <summary>Position in the buffer used for reading and writing.</summary>
		/// <returns>
		/// <para>The position in the buffer.</para>
		/// </returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int GetPosition()
		{
			int result = this.Position;
			return result;
		}

		/// <summary>Returns the internal buffer without any padding.</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual byte[] ToArray()
		{
			byte[] result;
			// When the array has no spare space, the internal array itself is returned, so writes
			// to the result change this buffer.
			bool padded = !(Length == this.Data.Length);
			if (!padded)
			{
				result = this.Data;
			}
			else
			{
				result = StringUtil.SafeSubarray(this.Data, 0, Length);
			}
			return result;
		}

		/// <summary>
		/// <para>Ensures that we have enough space to store specified number of
		/// bytes.</para>
		/// </summary>
		/// <remarks>
		/// <para>Ensures that we have enough space to store specified number of
		/// bytes.</para>
		/// <para>You should ensure that there is enough space before writing a
		/// value which will increase the length of the buffer, or take a big chunk
		/// of data.</para>
		/// </remarks>
		/// <param name="count">The number of bytes expected.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal void EnsureCapacity(int count)
		{
			// Grows to exactly the needed size, with no spare room, so many small writes each
			// reallocate. For example, Data length 8, Position 6 and count 4 give missing 2 and a
			// new array of 10.
			int missing = this.Position + count - this.Data.Length;
			byte[] grown;
			bool enough = missing <= 0;
			if (!enough)
			{
				grown = new byte[this.Data.Length + missing];
				// Only bytes before Position are kept, so data written past Position by absolute
				// puts is lost when the array grows.
				Utilities.CopyArray(this.Data, 0, grown, 0, this.Position);
				this.Data = grown;
			}
		}

		/// <summary>Write a packet in the buffer.</summary>
		/// <param name="data">An array of bytes with a packet to write.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void WriteBytes(byte[] data)
		{
			WriteRange(data, 0, data.Length);
		}

		/// <summary>Write a subset of an array of bytes as packet into the buffer.
		/// 	</summary>
		/// <param name="data">The array of bytes from which to get the packet.</param>
		/// <param name="offset">The starting index from where to take the packet.</param>
		/// <param name="count">The maximum number of bytes to take.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void WriteRange(byte[] data, int offset, int count)
		{
			// Writes are treated as appends: Length grows by count even if Position was moved back
			// into existing data.
			EnsureCapacity(count);
			Utilities.CopyArray(data, offset, this.Data, this.Position, count);
			this.Position = this.Position + count;
			Length = Length + count;
		}

		/// <summary>Write a string in the buffer, in the default encoding, plus a trailing 0.
		/// 	</summary>
		/// <param name="text">The string to write.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void WriteCString(string text)
		{
			byte[] bytes = StringUtil.EncodeDefault(text);
			int count = 0;
			// Stops at the first zero byte in the encoded text, because a reader would end the
			// string there.
			while (count < bytes.Length && bytes[count] != 0)
			{
				count++;
			}
			WriteRange(bytes, 0, count);
			// The terminator is written also where an embedded zero cut the text short, since that
			// zero is not among the bytes written.
			WriteByteValue(0);
		}

		/// <summary>Write a boolean in the buffer.</summary>
		/// <param name="value">The boolean to write (stored with a single byte).</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void WriteBool(bool value)
		{
			ByteBuffer buffer = this;
			int flag;
			if (!value)
			{
				flag = 0;
			}
			else
			{
				flag = 1;
			}
			// True is always stored as 1 and false as 0; ReadBool accepts any nonzero byte as
			// true.
			buffer.WriteByte((byte)flag);
		}

		/// <summary>Write an integer value in the buffer.</summary>
		/// <param name="value">The 8-bit (1 byte) integer value to write.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void WriteByteValue(int value)
		{
			// Only the low 8 bits are kept; for example, 300 is written as 44.
			WriteByte((byte)value);
		}

		/// <summary>Write a <code>byte</code> in the buffer.</summary>
		/// <param name="value">The byte value to write.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void WriteByte(byte value)
		{
			EnsureCapacity(1);
			byte[] data = this.Data;
			ByteBuffer buffer = this;
			int position = this.Position;
			int index = position;
			buffer.Position = position + 1;
			data[index] = value;
			Length = Length + 1;
		}

		/// <summary>Write an integer value in the buffer.</summary>
		/// <param name="value">The 16-bit (2-byte) integer value to write.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void WriteInt16(int value)
		{
			WriteInteger(value, 2);
		}

		/// <summary>Write an integer value in the buffer.</summary>
		/// <param name="value">The 32-bit (4-byte) integer value to write.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void WriteInt32(int value)
		{
			WriteInteger(value, 4);
		}

		/// <summary>Write a long value in the buffer.</summary>
		/// <param name="value">The 64-bit (8-byte) integer value to write.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void WriteInt64(long value)
		{
			WriteInteger(value, 8);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void WriteInteger(long value, int size)
		{
			EnsureCapacity(size);
			// The codec decides the byte order; sizes 2, 4 and 8 are used by the callers shown
			// here.
			Codec.PutValue(value, this.Data, Position, size);
			Position = Position + size;
			Length = Length + size;
		}

		/// <summary>Write an array of bytes in the buffer.</summary>
		/// <param name="data">The array of bytes to write.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void WriteBlock(byte[] data)
		{
			WriteBlockRange(data, 0, data.Length);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void WriteBlockRange(byte[] data, int offset, int count)
		{
			// Reserves room for the 4-byte length and the payload at once, so the array grows only
			// once.
			EnsureCapacity(count + 4);
			// The block layout is a 4-byte length in the buffer's byte order, then the raw bytes.
			// An empty block is just the length 0.
			WriteInt32(count);
			WriteRange(data, offset, count);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal void CheckAvailable(int count)
		{
			// Reads are bounded by Length, not by the array size, so spare space at the end is
			// never read as data.
			bool available = this.Position + count <= Length;
			if (!available)
			{
				throw new ProtocolException(0, StringTable.StringLookup.GetString(307422));
			}
		}

		/// <summary>Copies bytes from the current position into an array.</summary>
		/// <param name="target">The array of bytes in which the remaining value will be stored.
		/// 	</param>
		/// <param name="offset">Array index from start to copy.</param>
		/// <param name="count">Number of bytes of the buffer (from the current position).</param>
		/// <returns>The number of bytes read.</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int ReadInto(byte[] target, int offset, int count)
		{
			// Copies fewer bytes than asked when fewer are left; the returned count tells the
			// caller how many were read.
			count = System.Math.Min(Length - this.Position, count);
			Utilities.CopyArray(this.Data, this.Position, target, offset, count);
			this.Position = this.Position + count;
			int result = count;
			return result;
		}

		/// <summary>Reads a subset of the bytes in the buffer.</summary>
		/// <param name="count">The number of bytes to read.</param>
		/// <returns>The read bytes.</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public byte[] ReadBytes(int count)
		{
			// A negative count passes this check and then fails when the array is allocated.
			CheckAvailable(count);
			byte[] bytes = new byte[count];
			ReadInto(bytes, 0, count);
			byte[] result = bytes;
			return result;
		}

		/// <summary>Reads a string from the buffer.</summary>
		/// <remarks>
		/// <para>Reads a string terminated by a 0 from the buffer.</para>
		/// </remarks>
		/// <returns>The decoded string.</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string ReadCString()
		{
			int end = 0;
			end = this.Position;
			// Scans for the terminator only up to Length, so a missing terminator stops the scan
			// at Length.
			while (end < Length && this.Data[end] != 0)
			{
				end++;
			}
			bool inside = end <= Length;
			if (!inside)
			{
				string message = StringTable.StringLookup.GetString(307460);
				throw new ProtocolException(0, message);
			}
			string decoded = StringUtil.DecodeDefaultRange(this.Data, this.Position, end - this.Position);
			// Moves past the terminator. If the scan hit Length without finding one, Position ends
			// one past Length and later reads fail the available check.
			this.Position = end + 1;
			string result = decoded;
			return result;
		}

		/// <summary>Reads a <code>boolean</code> from the buffer.</summary>
		/// <returns>A boolean value: <code>true</code> if the read value is
		/// not 0, <code>false</code> otherwise.</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool ReadBool()
		{
			bool result = !(ReadByte() == 0);
			return result;
		}

		/// <summary>Reads a <code>byte</code> from the buffer.</summary>
		/// <returns>A byte from the buffer.</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public byte ReadByte()
		{
			CheckAvailable(1);
			byte[] data = this.Data;
			ByteBuffer buffer = this;
			int position = this.Position;
			byte value;
			int index = position;
			buffer.Position = position + 1;
			value = data[index];
			return value;
		}

		/// <summary>Reads an integer of the specified number of bytes from the buffer.</summary>
		/// <param name="size">The number of bytes to read.</param>
		/// <returns>The read value.</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public long ReadInteger(int size)
		{
			CheckAvailable(size);
			long value = Codec.GetValue(this.Data, Position, size);
			Position = Position + size;
			long result = value;
			return result;
		}

		/// <summary>Reads a <code>short</code> from the buffer.</summary>
		/// <returns>The value read.</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public short ReadInt16()
		{
			// Reads two bytes and then narrows; the codec's result is cut to 16 bits.
			short result = (short)ReadInteger(2);
			return result;
		}

		/// <summary>Reads an <code>int</code> from the buffer.</summary>
		/// <returns>The value read.</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int ReadInt32()
		{
			int result = (int)ReadInteger(4);
			return result;
		}

		/// <summary>Reads a string from the buffer.</summary>
		/// <returns>The string read.</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string ReadString()
		{
			string result = StringUtil.DecodeDefault(ReadBlock());
			return result;
		}

		/// <summary>Reads an array of bytes from the buffer.</summary>
		/// <returns>The read value.</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual byte[] ReadBlock()
		{
			// The length prefix comes first in the buffer's byte order, then the payload, as
			// written by WriteBlockRange.
			byte[] result = ReadBytes(ReadInt32());
			return result;
		}

		/// <summary>Reads an array of bytes whose length is given in bits.</summary>
		/// <returns>The bytes read.</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual byte[] ReadBitBlock()
		{
			// The prefix counts bits, rounded up to whole bytes; for example, 9 bits read 2 bytes
			// and 0 bits read none.
			byte[] result = ReadBytes((ReadInt32() + 7) / 8);
			return result;
		}
	}
}
