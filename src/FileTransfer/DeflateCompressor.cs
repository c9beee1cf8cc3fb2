/*
 * Compresses bytes into deflate blocks using a 65535-byte sliding window whose three-byte prefixes
 * are chained through a 16384-bucket hash table. Write first drains any bits already in Pending,
 * then FillWindow copies input into the window, sliding it back when it would overflow.
 * CompressLazy walks StringStart forward, searches hash chains with FindLongestMatch and hands
 * literals and matches to the BlockEncoder. When an AddLiteral or AddMatch call returns true, or
 * the input runs out, Write has the encoder write a block into Pending and returns from there.
 * HashHead, HashPrev, StringStart, MatchLength and MatchPosition are shared across these calls,
 * and positions read from the short tables are masked back to 16 bits.
 */
using System;

namespace FileTransfer
{
	/// <summary>
	/// Low level compression engine for deflate algorithm which uses a 32K sliding window
	/// with secondary compression from Huffman/Shannon-Fano codes.
	/// </summary>
	internal sealed class DeflateCompressor : DeflateEngineBase
	{
		/// <summary>
		/// Hash chain search budgets for levels 1 to 6, indexed by level minus one.
		/// </summary>
		private int[] chainLimits;
		internal BlockEncoder Emitter; // Huffman encoder
		/// <summary>
		/// Sets the compression level, which selects how many hash chain entries are searched for a match
		/// </summary>
		public void SetCompressionLevel(int level)
		{
			// Out-of-range levels are clamped, so 0 acts as level 1 and 9 as level 6; level 3
			// gives a budget of 45 chain entries.
			if (level < 1)
				level = 1;

			if (level > 6)
				level = 6;

			ChainLimit = chainLimits[level - 1];
		}

		/// <summary>
		/// Chain entries FindLongestMatch may examine per search; 80 until a level is set.
		/// </summary>
		internal int ChainLimit;
		/// <summary>
		/// Maximum length of a match
		/// </summary>
		internal int WindowEnd;
		/// <summary>
		/// Number of hash buckets, matching the 0x3fff mask used when hashing.
		/// </summary>
		public static int WindowSize;
		// Hashtable, hashing three characters to an index for window
		internal short[] HashHead;
		// Previous position with the same hash; NoPosition ends the chain.
		internal short[] HashPrev;

		/// <summary>
		/// Best match length so far; callers zero it before a fresh search, and a lazy search at
		/// the next position keeps it so only a longer match replaces it.
		/// </summary>
		internal int MatchLength;
		/// <summary>
		/// Start position of the matched string
		/// </summary>
		internal int MatchPosition;

		/// <summary>
		/// Construct a compressor with a 64K window and a 16K entry hash table
		/// </summary>
		public DeflateCompressor()
		{
			chainLimits = new int[6];
			ChainLimit = 80;
			chainLimits[0] = 6;
			chainLimits[1] = 20;
			chainLimits[2] = 45;
			chainLimits[3] = 80;
			chainLimits[4] = 200;
			chainLimits[5] = 1000;

			this.Emitter = new BlockEncoder();
			Pending = new BitWriter();
			State = 0;
			TotalIn = 0;
			// One byte short of 64K, so positions 0 to 65534 never collide with the masked value
			// 65535 that ends a chain.
			Window = new byte[65535];
			StringStart = 0;
			WindowFill = 0;
			HashHead = new short[WindowSize];
			for (int i = 0; i < WindowSize; ++i)
			{
				HashHead[i] = NoPosition;
			}
			// One link per window position, pointing to the previous position with the same hash.
			HashPrev = new short[65535];
			for (int i = 0; i < 65535; ++i)
			{
				HashPrev[i] = NoPosition;
			}
			Reset();
		}
		/// <summary>
		/// Makes the object reuseable.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			Emitter.Reset();
			for (int i = 0; i < WindowSize; ++i)
			{
				HashHead[i] = NoPosition;
			}
			for (int i = 0; i < 65535; ++i)
			{
				HashPrev[i] = NoPosition;
			}
		}

		// Tries to find a match inside of the sliding window
		private void FindLongestMatch(int hash, int offset)
		{
			int chainLength = ChainLimit;
			// Masking recovers the unsigned position from the short; 65535 means the bucket is
			// empty.
			int current = HashHead[hash] & 65535;
			int scan = StringStart + offset;
			// Candidates more than 32768 bytes behind the scan position are rejected, which also
			// ends the walk because chains run from newest to oldest.
			if (current != 65535
				&& current >= scan - 32768 && chainLength-- > 0)
			{
				do
				{
					// Quick reject: a candidate can only beat the current best if it also agrees
					// at the byte just past the current best length.
					if (Window[current + MatchLength] == Window[scan + MatchLength])
					{
						int length;
						// Counts equal bytes up to WindowEnd, the longest match the caller allows.
						for (length = 0; length < WindowEnd && Window[current + length] == Window[scan + length]; length++)
						{
						}

						if (length > MatchLength)
						{
							MatchLength = length;
							MatchPosition = current;
							if (length == WindowEnd)
								break;
						}
					}

					// When the budget runs out the chain is cut here, so later searches through
					// this entry stop at it too.
					if (--chainLength == 0)
					{
						HashPrev[current] = NoPosition;
						break;
					}
				}
				while ((current = HashPrev[current] & 65535) != 65535 && current >= scan - 32768 && chainLength-- > 0);
			}
		}

		// Best compression mode utilizing lazy matching
		private bool CompressLazy(bool finish)
		{
			bool result = false;
			// Keeps every read inside filled data: with WindowFill 1000 the limit is 741, and the
			// farthest byte a lazy search at 740 can touch is 740 + 1 + 258 = 999.
			int limit = base.WindowFill - 257 - 2;
            // 258 is the longest match deflate can encode.
            WindowEnd = 258;
			int hash;
			int matchEnd;
			while (StringStart < limit)
			{
				hash = ComputeHash(Window[StringStart], Window[StringStart + 1], Window[StringStart + 2]);
                MatchLength = 0;
                if (HashHead[hash] != NoPosition)
                {
                    FindLongestMatch(hash, 0);
                }
				if (MatchLength > 2)
				{
					int previousLength = MatchLength;
					// Lazy step: search from the next position; MatchLength still holds the
					// current best, so only a strictly longer match is recorded.
					hash = ComputeHash(Window[StringStart + 1], Window[StringStart + 2], Window[StringStart + 3]);
					if (HashHead[hash] != NoPosition)
					{
						FindLongestMatch(hash, 1);
						// A longer match one byte later wins: the current byte goes out as a
						// literal, and the longer match, whose MatchPosition fits the advanced
						// StringStart, is emitted below.
						if (previousLength < MatchLength)
						{
							InsertString(Window[StringStart], Window[StringStart + 1], Window[StringStart + 2], StringStart);
							if (Emitter.AddLiteral(Window[StringStart++] & 255))
							{
								return true;
							}
						}
					}

					InsertString(Window[StringStart], Window[StringStart + 1], Window[StringStart + 2], StringStart);
					result = Emitter.AddMatch(MatchLength, StringStart - MatchPosition);
					matchEnd = StringStart + MatchLength;
					StringStart++;
					// When AddMatch returns true, StringStart jumps past the match without hashing
					// its inner positions and control returns to Write.
					if (result)
					{
						StringStart = matchEnd;
						return true;
					}
					// Hashes each position covered by the match so later searches can find it;
					// this is InsertString written out.
					for (; StringStart < matchEnd; StringStart++)
					{
						// inlined string insertion
						int slot;
						slot = ((Window[StringStart] << 3 ^ Window[StringStart + 1]) << 3 ^ Window[StringStart + 2]) & 0x3fff;
						int previous;
						previous = HashHead[slot]; ;
						HashHead[slot] = (short)StringStart;
						HashPrev[StringStart] = (short)previous;
					}
					continue;
				}

				// No match of three or more bytes: hash this position and emit its byte as a
				// literal.
				int slot2;
				slot2 = ((Window[StringStart] << 3 ^ Window[StringStart + 1]) << 3 ^ Window[StringStart + 2]) & 0x3fff;
				int previous2;
				previous2 = HashHead[slot2];
				HashHead[slot2] = (short)StringStart;
				HashPrev[StringStart] = (short)previous2;

				if (Emitter.AddLiteral(Window[StringStart++] & 255))
				{
					return true;
				}
			}
			// With finish set, the bytes past the lookahead limit are still encoded, greedily.
			if (!finish)
			{
				result = false;
			}
			else
			{
				FlushRemaining();
				result = true;
			}
			return result;
		}
		// Greedy matching for the remaining input
		private void FlushRemaining()
		{
			bool flag = true;
			// Three bytes must remain to form a hash.
			while (StringStart < base.WindowFill - 2)
			{
				int hash = ComputeHash(Window[StringStart], Window[StringStart + 1], Window[StringStart + 2]);
				MatchLength = 0;
				if (HashHead[hash] != NoPosition)
				{
					// Matches are capped by the bytes left; WindowFill 1000 and StringStart 900
					// give WindowEnd 100.
					WindowEnd = ((base.WindowFill - StringStart < 258) ? (base.WindowFill - StringStart) : 258);
					FindLongestMatch(hash, 0);
				}
				InsertString(Window[StringStart], Window[StringStart + 1], Window[StringStart + 2], StringStart);
				if (MatchLength >= 3)
				{
					flag = Emitter.AddMatch(MatchLength, StringStart - MatchPosition);
					int matchEnd = StringStart + MatchLength;
					StringStart++;
					for (; StringStart < matchEnd; StringStart++)
					{
						// Positions inside the match are hashed only while three bytes remain from
						// them.
						if (StringStart < base.WindowFill - 2)
						{
							InsertString(Window[StringStart], Window[StringStart + 1], Window[StringStart + 2], StringStart);
						}
					}
				}
				else
				{
					flag = Emitter.AddLiteral(Window[StringStart++] & 255);
				}
				if (flag)
				{
					return;
				}
			}
			// The last one or two bytes cannot be hashed and go out as literals.
			while (StringStart < base.WindowFill)
			{
				flag = Emitter.AddLiteral(Window[StringStart++] & 255);
				if (flag)
				{
					return;
				}
			}
		}


		// Compress the data
		public override int Write(byte[] output, int offset, int length)
		{
			// Bytes already encoded into Pending are drained before any new compression.
			if (Pending.IsFlushed())
			{
				if (base.InputOffset < base.InputEnd)
				{
					FillWindow();
				}
				// Compresses only with a full 257-byte lookahead; CompressLazy with finish set
				// returns true on every path, so a non-final block is written.
				if (StringStart + 257 <= base.WindowFill)
				{
					bool flag = CompressLazy(true);
					if (flag)
					{
						this.Emitter.WriteCompressedBlock(Pending, false);
						this.Emitter.Reset();
						return ReadPending(output, offset, length);
					}
				}
				// States 1 and 3 compress what remains; blocks stay non-final until StringStart
				// reaches WindowFill.
				if (base.State == 1 || base.State == 3)
				{
					CompressLazy(true);
					if (StringStart != base.WindowFill)
					{
						this.Emitter.WriteCompressedBlock(Pending, false);
						this.Emitter.Reset();
						return ReadPending(output, offset, length);
					}
					// Only state 1 marks the block final and pads Pending to a byte boundary, then
					// moves to state 2; state 3 returns to 0.
					this.Emitter.WriteCompressedBlock(Pending, base.State == 1);
					this.Emitter.Reset();
					if (base.State == 1)
					{
						Pending.AlignToByte();
					}
					base.State = ((base.State != 1) ? 0 : 2);
					return ReadPending(output, offset, length);
				}
				// State 2 only drains Pending; any other state with too little lookahead returns
				// 0.
				if (base.State == 2)
				{
					return ReadPending(output, offset, length);
				}
				else
				{
					return 0;
				}
			}
			else
			{
				return ReadPending(output, offset, length);
			}
		}

		// Moves the sliding window if necessary
		private void FillWindow()
		{
			// Slides only when new input would fill the window and more than 32768 bytes lie
			// behind StringStart, keeping exactly 32768, the farthest distance FindLongestMatch
			// accepts; StringStart 40000 gives shift 7232 and moves StringStart to 32768.
			if (base.WindowFill + base.InputEnd - base.InputOffset >= 65535 && StringStart > 32768)
			{
				int shift = StringStart - 32768;
				Utilities.CopyArray(Window, shift, Window, 0, base.WindowFill - shift);
                SlideHashTables(shift);
				StringStart -= shift;
				base.WindowFill -= shift;
			}
			// Copies only what fits between WindowFill and the end of the window; leftover input
			// stays for a later call.
			int count = Math.Min(65535 - base.WindowFill, base.InputEnd - base.InputOffset);
			Utilities.CopyArray(Input, base.InputOffset, Window, base.WindowFill, count);
			base.WindowFill += count;
			base.InputOffset += count;
		}

        /// <summary>
        /// Rebases hash entries after the window moves down by shift: heads below shift are
        /// dropped, and links for positions shift to StringStart - 1, the ones already hashed, move
        /// down with their bytes and are cut where the older link fell out.
        /// </summary>
        private void SlideHashTables(int shift)
        {
            int i;
			for (i = 0; i < WindowSize; i++)
			{
				int head = HashHead[i] & 0xFFFF;
				if (head != 65535)
				{
					if (head >= shift)
					{
						HashHead[i] -= (short)shift;
					}
					else
					{
						HashHead[i] = NoPosition;
					}
				}
			}


			for (i = shift; i < StringStart; i++)
			{
				int prev = HashPrev[i] & 0xFFFF;
                if (prev != 65535 && prev >= shift)
				{
					HashPrev[i - shift] = (short)(prev - shift);
				}
				else
				{
					HashPrev[i - shift] = NoPosition;
				}
			}
		}

		/// <summary>
		/// Mixes three bytes into a 14-bit bucket index; 1, 2, 3 give ((8 ^ 2) &lt;&lt; 3) ^ 3 =
		/// 83.
		/// </summary>
		private int ComputeHash(int a, int b, int c)
		{
            int h = ((((a << 3) ^ b) << 3) ^ c) & 0x3fff;// 16K mask
			return h;
		}

		/// <summary>
		/// Pushes position onto the front of its chain, linking it to the previous head through
		/// HashPrev; the hash matches ComputeHash.
		/// </summary>
		private void InsertString(int a, int b, int c, int position)
		{
            int h = ((((a << 3) ^ b) << 3) ^ c) & 0x3fff;
			short previous = HashHead[h];
			HashHead[h] = (short)position;
			HashPrev[position] = previous;
		}

		static DeflateCompressor()
		{
			// 16384 buckets, one per value of the 14-bit hash.
			WindowSize = 16384;
		}
	}
}
