/*
 * Computes SHA-1, SHA-256 and SHA-224 digests as System.Security.Cryptography.HashAlgorithm
 * subclasses, so callers drive them through the base class's ComputeHash or TransformBlock calls.
 * Each instance copies input bytes into a 64-byte buffer in HashCore, keeps the message length in
 * bits as a 64-bit count split over two uints, and compresses the buffer into its state words each
 * time it fills. HashFinal appends the padding and length, runs the last compression, and writes
 * the state words out big-endian. Sha224Algorithm reuses Sha256Algorithm and changes only the
 * starting state and the output size.
 */
namespace FileTransfer
{

	/// <summary>
	/// SHA-1 with a 160-bit result; only the first five entries of state are read or written by the
	/// hashing code.
	/// </summary>
	internal sealed class Sha1Algorithm : System.Security.Cryptography.HashAlgorithm
	{
		private static uint[] roundConstants;
		private uint[] state;

		private int bufferLength;

		private byte[] buffer;

		/// <summary>
		/// bitCountHigh and bitCountLow together hold the message length in bits, low word carrying
		/// into high word.
		/// </summary>
		private uint bitCountHigh;

		private uint bitCountLow;

		private bool finalized;

		/// <summary>
		/// Set once the 64-bit bit count wraps; HashCore then stops taking further input bytes.
		/// </summary>
		private bool overflow;

		/// <summary>
		/// Kept as a field and reused for every block, so ProcessBlock fills all 80 entries each
		/// time before reading any.
		/// </summary>
		private uint[] schedule;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Sha1Algorithm()
		{
			state = new uint[20];
			bufferLength = 0;
			buffer = new byte[64];
			bitCountHigh = 0u;
			bitCountLow = 0u;
			finalized = false;
			overflow = false;
			schedule = new uint[80];
			HashSizeValue = 160;
			try
			{
				Initialize();
			}
			catch (System.Exception)
			{
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void Initialize()
		{
			bitCountLow = 0u;
			bitCountHigh = 0u;
			bufferLength = 0;
			// The standard SHA-1 starting values; resetting them here with the counters makes one
			// instance reusable for a new message.
			state[0] = 1732584193u;
			state[1] = 4023233417u;
			state[2] = 2562383102u;
			state[3] = 271733878u;
			state[4] = 3285377520u;
			finalized = false;
			overflow = false;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override byte[] HashFinal()
		{
			// The finalized guard means a second HashFinal without Initialize skips padding and
			// re-emits the same state words.
			if (!finalized)
			{
				PadAndProcessFinalBlock();

				for (int index = 0; index < 64; index++)
				{
					buffer[index] = 0;
				}
				bitCountLow = 0u;
				bitCountHigh = 0u;
				finalized = true;
			}

			HashValue = new byte[20];

			for (int index = 0; index < 20; index++)
			{
				// Writes each state word big-endian: index 5 reads state[1] shifted right by
				// 8*(3-1)=16, giving its second-highest byte.
				HashValue[index] = (byte)(state[index >> 2] >> 8 * (3 - (index & 3)));
			}

			return HashValue;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void HashCore(byte[] array, int offset, int count)
		{
			if (array == null)
			{
				throw new System.ArgumentNullException(StringTable.StringLookup.GetString(198222));
			}

			// Copies one byte at a time so a block is compressed exactly when the 64th byte lands,
			// whatever offset and count the caller passes.
			while (count > 0 && !overflow)
			{
				count = count - 1;

				buffer[bufferLength++] = array[offset++];

				bitCountLow = bitCountLow + 8u;

				// Adding 8 bits wraps the low word to zero only on a carry, which is then moved
				// into the high word.
				if (bitCountLow == 0u)
				{
					bitCountHigh = bitCountHigh + 1u;

					if (bitCountHigh == 0u)
					{
						overflow = true;
					}
				}

				// ProcessBlock resets bufferLength to zero, so the buffer never holds 64
				// unprocessed bytes between calls.
				if (bufferLength == 64)
				{
					ProcessBlock();
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ProcessBlock()
		{
			int index;

			// Packs each group of four buffer bytes into one big-endian word; the masks keep only
			// the byte placed at that position.
			for (index = 0; index < 16; index++)
			{
				schedule[index] = (uint)(buffer[index * 4] << 24 & 4278190080L);
				schedule[index] = schedule[index] | (uint)buffer[index * 4 + 1] << 16 & 16711680u;
				schedule[index] = schedule[index] | (uint)buffer[index * 4 + 2] << 8 & 65280u;
				schedule[index] = schedule[index] | buffer[index * 4 + 3] & 255u;
			}

			uint temp;

			// Expands the 16 message words to 80 by XORing four earlier words and rotating the
			// result left by one bit.
			for (index = 16; index < 80; index++)
			{
				temp = schedule[index - 3] ^ schedule[index - 8] ^ schedule[index - 14] ^ schedule[index - 16];
				schedule[index] = temp << 1 | temp >> 31;
			}

			uint a = state[0];

			uint b = state[1];

			uint c = state[2];

			uint d = state[3];

			uint e = state[4];

			// Rounds 0 to 19 use the choice function: bits of c where b is 1, bits of d where b is
			// 0.
			for (index = 0; index < 20; index++)
			{
				temp = (a << 5 | a >> 27) + (b & c | ~b & d) + e + schedule[index] + roundConstants[0];
				e = d;
				d = c;
				c = b << 30 | b >> 2;
				b = a;
				a = temp;
			}

			// Rounds 20 to 39 and 60 to 79 use plain XOR parity of b, c and d, each with its own
			// constant.
			for (index = 20; index < 40; index++)
			{
				temp = (a << 5 | a >> 27) + (b ^ c ^ d) + e + schedule[index] + roundConstants[1];
				e = d;
				d = c;
				c = b << 30 | b >> 2;
				b = a;
				a = temp;
			}

			// Rounds 40 to 59 use the majority function, which takes each bit that at least two of
			// b, c and d share.
			for (index = 40; index < 60; index++)
			{
				temp = (a << 5 | a >> 27) + (b & c | b & d | c & d) + e + schedule[index] + roundConstants[2];
				e = d;
				d = c;
				c = b << 30 | b >> 2;
				b = a;
				a = temp;
			}

			for (index = 60; index < 80; index++)
			{
				temp = (a << 5 | a >> 27) + (b ^ c ^ d) + e + schedule[index] + roundConstants[3];
				e = d;
				d = c;
				c = b << 30 | b >> 2;
				b = a;
				a = temp;
			}

			// Adds the round results back into the chaining state, so each block builds on all
			// earlier ones.
			state[0] = state[0] + a;
			state[1] = state[1] + b;
			state[2] = state[2] + c;
			state[3] = state[3] + d;
			state[4] = state[4] + e;

			// Marks the buffer empty; PadAndProcessFinalBlock relies on this to start a fresh
			// block after its first ProcessBlock.
			bufferLength = 0;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void PadAndProcessFinalBlock()
		{
			// The 0x80 marker and 8-byte length need 9 free bytes, so with 56 or more bytes
			// buffered they need a second block. For 60 buffered bytes, byte 60 gets 128, bytes 61
			// to 63 get zero, that block is compressed, and a new block is zeroed up to 56.
			if (bufferLength > 55)
			{
				buffer[bufferLength++] = 128;

				while (bufferLength < 64)
				{
					buffer[bufferLength++] = 0;
				}

				ProcessBlock();

				while (bufferLength < 56)
				{
					buffer[bufferLength++] = 0;
				}
			}
			else
			{
				// For 10 buffered bytes, byte 10 gets 128 and bytes 11 to 55 are zeroed; with 55
				// buffered, the marker fills byte 55 exactly.
				buffer[bufferLength++] = 128;

				while (bufferLength < 56)
				{
					buffer[bufferLength++] = 0;
				}
			}

			// Stores the 64-bit bit length big-endian in the last eight bytes, high word first.
			buffer[56] = (byte)(bitCountHigh >> 24);

			buffer[57] = (byte)(bitCountHigh >> 16);

			buffer[58] = (byte)(bitCountHigh >> 8);

			buffer[59] = (byte)bitCountHigh;

			buffer[60] = (byte)(bitCountLow >> 24);

			buffer[61] = (byte)(bitCountLow >> 16);

			buffer[62] = (byte)(bitCountLow >> 8);

			buffer[63] = (byte)bitCountLow;

			ProcessBlock();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static Sha1Algorithm()
		{
			// One additive constant for each of the four 20-round stages in ProcessBlock.
			roundConstants = new uint[4]
			{
			1518500249u,
			1859775393u,
			2400959708u,
			3395469782u
			};
		}
	}

	/// <summary>
	/// SHA-256 with a 256-bit result; not sealed, so Sha224Algorithm can replace the starting state
	/// and output length.
	/// </summary>
	internal class Sha256Algorithm : System.Security.Cryptography.HashAlgorithm
	{
		public static uint[] Sha256RoundConstants;

		/// <summary>
		/// Protected so a subclass can overwrite the eight starting words after base Initialize
		/// runs.
		/// </summary>
		protected uint[] hashState;

		private int bufferLength;

		private byte[] buffer;

		private uint bitCountHigh;

		private uint bitCountLow;

		private bool finalized;

		private bool overflow;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Sha256Algorithm()
		{
			this.hashState = new uint[8];
			bufferLength = 0;
			buffer = new byte[64];
			bitCountHigh = 0u;
			bitCountLow = 0u;
			finalized = false;
			overflow = false;
			HashSizeValue = 256;
			try
			{
				Initialize();
			}
			catch (System.Exception)
			{
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void Initialize()
		{
			bitCountLow = 0u;
			bitCountHigh = 0u;
			bufferLength = 0;
			// The standard SHA-256 starting values, set together with cleared counters and flags.
			this.hashState[0] = 1779033703u;
			this.hashState[1] = 3144134277u;
			this.hashState[2] = 1013904242u;
			this.hashState[3] = 2773480762u;
			this.hashState[4] = 1359893119u;
			this.hashState[5] = 2600822924u;
			this.hashState[6] = 528734635u;
			this.hashState[7] = 1541459225u;
			finalized = false;
			overflow = false;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private uint RotateRight(uint value, int bits)
		{
			// Rotates right by bits; every caller in this class passes a count between 2 and 25.
			uint result = value >> bits | value << 32 - bits;

			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override byte[] HashFinal()
		{
			if (!finalized)
			{
				PadAndProcessFinalBlock();

				for (int index = 0; index < buffer.Length; index++)
				{
					buffer[index] = 0;
				}
				bitCountLow = 0u;
				bitCountHigh = 0u;
				finalized = true;
			}

			// The output length follows HashSizeValue, so 256 gives 32 bytes from all eight words
			// and 224 gives 28 bytes from the first seven.
			HashValue = new byte[HashSizeValue / 8];

			for (int index = 0; index < HashValue.Length; index++)
			{
				// Subtraction binds before &, so this is ((3 - index) & 3) * 8; for index 5,
				// (3-5)&3 = 2, a 16-bit shift, matching the SHA-1 ordering.
				HashValue[index] = (byte)(this.hashState[index >> 2] >> ((3 - index & 3) << 3));
			}

			return HashValue;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void HashCore(byte[] array, int offset, int count)
		{
			if (array == null)
			{
				throw new System.ArgumentNullException(StringTable.StringLookup.GetString(198222));
			}

			while (count > 0 && !overflow)
			{
				count = count - 1;

				buffer[bufferLength++] = array[offset++];

				bitCountLow = bitCountLow + 8u;

				if (bitCountLow == 0u)
				{
					bitCountHigh = bitCountHigh + 1u;

					if (bitCountHigh == 0u)
					{
						overflow = true;
					}
				}

				if (bufferLength == 64)
				{
					ProcessBlock();
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ProcessBlock()
		{
			// A new 64-word schedule is allocated for each block rather than kept as a field.
			uint[] schedule = new uint[64];

			uint a;

			uint b;

			uint c;

			uint d;

			uint e;

			uint f;

			uint g;

			uint h;

			uint sigma0;

			uint sigma1;

			uint choice;

			uint majority;

			uint temp1;

			uint temp2;

			int index;

			for (index = 0; index < 16; index++)
			{
				schedule[index] = (uint)(buffer[index * 4] << 24 & 4278190080L);
				schedule[index] = schedule[index] | (uint)buffer[index * 4 + 1] << 16 & 16711680u;
				schedule[index] = schedule[index] | (uint)buffer[index * 4 + 2] << 8 & 65280u;
				schedule[index] = schedule[index] | buffer[index * 4 + 3] & 255u;
			}

			// Extends the 16 message words to 64 using two rotate-and-shift mixes of earlier words
			// plus words 16 and 7 back.
			for (index = 16; index < 64; index++)
			{
				sigma0 = RotateRight(schedule[index - 15], 7) ^ RotateRight(schedule[index - 15], 18) ^ (schedule[index - 15] >> 3);

				sigma1 = RotateRight(schedule[index - 2], 17) ^ RotateRight(schedule[index - 2], 19) ^ (schedule[index - 2] >> 10);
				schedule[index] = schedule[index - 16] + sigma0 + schedule[index - 7] + sigma1;
			}

			a = this.hashState[0];

			b = this.hashState[1];

			c = this.hashState[2];

			d = this.hashState[3];

			e = this.hashState[4];

			f = this.hashState[5];

			g = this.hashState[6];

			h = this.hashState[7];

			// Each of the 64 rounds mixes a with the majority function and e with the choice
			// function, then moves every working variable down one place.
			for (index = 0; index < 64; index++)
			{
				sigma0 = RotateRight(a, 2) ^ RotateRight(a, 13) ^ RotateRight(a, 22);

				majority = (a & b) ^ (a & c) ^ (b & c);

				temp2 = sigma0 + majority;

				sigma1 = RotateRight(e, 6) ^ RotateRight(e, 11) ^ RotateRight(e, 25);

				choice = (e & f) ^ (~e & g);

				// temp1 draws on the round constant and schedule word of the same index, so both
				// arrays must hold 64 entries.
				temp1 = h + sigma1 + choice + Sha256RoundConstants[index] + schedule[index];

				h = g;
				g = f;
				f = e;

				// Only e and a take new values; the others are copies of their neighbours from the
				// previous round.
				e = d + temp1;

				d = c;
				c = b;
				b = a;

				a = temp1 + temp2;
			}

			// Adds the working variables back into the chaining state, as at the end of the SHA-1
			// compression.
			this.hashState[0] = this.hashState[0] + a;
			this.hashState[1] = this.hashState[1] + b;
			this.hashState[2] = this.hashState[2] + c;
			this.hashState[3] = this.hashState[3] + d;
			this.hashState[4] = this.hashState[4] + e;
			this.hashState[5] = this.hashState[5] + f;
			this.hashState[6] = this.hashState[6] + g;
			this.hashState[7] = this.hashState[7] + h;

			bufferLength = 0;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void PadAndProcessFinalBlock()
		{
			// Same padding as the SHA-1 class: a second block is used when more than 55 bytes are
			// already buffered.
			if (bufferLength > 55)
			{
				buffer[bufferLength++] = 128;

				while (bufferLength < 64)
				{
					buffer[bufferLength++] = 0;
				}

				ProcessBlock();

				while (bufferLength < 56)
				{
					buffer[bufferLength++] = 0;
				}
			}
			else
			{
				buffer[bufferLength++] = 128;

				while (bufferLength < 56)
				{
					buffer[bufferLength++] = 0;
				}
			}

			buffer[56] = (byte)(bitCountHigh >> 24);

			buffer[57] = (byte)(bitCountHigh >> 16);

			buffer[58] = (byte)(bitCountHigh >> 8);

			buffer[59] = (byte)bitCountHigh;

			buffer[60] = (byte)(bitCountLow >> 24);

			buffer[61] = (byte)(bitCountLow >> 16);

			buffer[62] = (byte)(bitCountLow >> 8);

			buffer[63] = (byte)bitCountLow;

			ProcessBlock();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static Sha256Algorithm()
		{
			// 64 round constants, read in order by index in ProcessBlock's main loop.
			Sha256RoundConstants = new uint[64]
			{
			1116352408u,
			1899447441u,
			3049323471u,
			3921009573u,
			961987163u,
			1508970993u,
			2453635748u,
			2870763221u,
			3624381080u,
			310598401u,
			607225278u,
			1426881987u,
			1925078388u,
			2162078206u,
			2614888103u,
			3248222580u,
			3835390401u,
			4022224774u,
			264347078u,
			604807628u,
			770255983u,
			1249150122u,
			1555081692u,
			1996064986u,
			2554220882u,
			2821834349u,
			2952996808u,
			3210313671u,
			3336571891u,
			3584528711u,
			113926993u,
			338241895u,
			666307205u,
			773529912u,
			1294757372u,
			1396182291u,
			1695183700u,
			1986661051u,
			2177026350u,
			2456956037u,
			2730485921u,
			2820302411u,
			3259730800u,
			3345764771u,
			3516065817u,
			3600352804u,
			4094571909u,
			275423344u,
			430227734u,
			506948616u,
			659060556u,
			883997877u,
			958139571u,
			1322822218u,
			1537002063u,
			1747873779u,
			1955562222u,
			2024104815u,
			2227730452u,
			2361852424u,
			2428436474u,
			2756734187u,
			3204031479u,
			3329325298u
			};
		}
	}

	/// <summary>
	/// SHA-224 keeps the SHA-256 buffer, counters and compression and changes only the starting
	/// words and the output size.
	/// </summary>
	internal sealed class Sha224Algorithm : Sha256Algorithm
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Sha224Algorithm()
		{
			// The base constructor leaves HashSizeValue at 256, so it is set to 224 here to trim
			// the output to seven words.
			HashSizeValue = 224;
			try
			{
				// The base constructor's Initialize call already dispatches to this override, so
				// this second call only starts the same state afresh.
				Initialize();
			}
			catch (System.Exception)
			{
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void Initialize()
		{
			// Clears counters, flags and buffer position through the base method first, then
			// replaces all eight words with the SHA-224 starting values.
			base.Initialize();
			this.hashState[0] = 3238371032u;
			this.hashState[1] = 914150663u;
			this.hashState[2] = 812702999u;
			this.hashState[3] = 4144912697u;
			this.hashState[4] = 4290775857u;
			this.hashState[5] = 1750603025u;
			this.hashState[6] = 1694076839u;
			this.hashState[7] = 3204075428u;
		}
	}
}
