/*
 * Turns symbol frequencies into a length-limited canonical prefix code and writes symbols with it.
 * Build merges the two lightest nodes from a HuffmanHeap until one root remains, reads each leaf's
 * depth into CodeLengths, clamps depths above MaxCodeLength and rebalances the per-length counts,
 * then assigns canonical codes stored bit-reversed in Codes. When fewer than two symbols have a
 * nonzero frequency, the heap throws error 132 and a single one-bit length is assigned instead.
 * Callers fill Frequencies and call Build, and must call SetOutput before WriteSymbol.
 */
namespace FileTransfer
{
    /// <summary>
    ///   Compression tree map for data compression compliant with RFC 1951 3.2.7 and greater.
    /// </summary>
    internal class HuffmanTree
    {
        /// <summary>
        ///   The maximum code length in bits.
        /// </summary>
        public byte MaxCodeLength;
        /// <summary>
        ///   The frequency of each symbol.
        /// </summary>
        public short[] Frequencies;
        /// <summary>
        ///   The bit-reversed code of each symbol.
        /// </summary>
        public short[] Codes;

        /// <summary>
        ///   The code length of each symbol.
        /// </summary>
        public byte[] CodeLengths;
        /// <summary>
        /// Destination for WriteSymbol; null until SetOutput is called.
        /// </summary>
        private BitWriter output;
        private static byte[] reversedNibbles;

        /// <summary>
        /// Fills the 4-bit reversal table: entries 0 to 3 are set directly, and a higher input bit
        /// adds its mirrored low bit, so 6 = 0110 becomes reversed[2] + 2 = 6 and 1 = 0001 maps to
        /// 8 = 1000.
        /// </summary>
        static HuffmanTree()
        {
            reversedNibbles = null;
            reversedNibbles = new byte[16];
            reversedNibbles[0] = 0;
            reversedNibbles[1] = 8;
            reversedNibbles[2] = 4;
            reversedNibbles[3] = 12;
            for (int i = 0; i < 4; ++i)
            {
                reversedNibbles[4 + i] = (byte)(reversedNibbles[i] + 2 & 15);
                reversedNibbles[8 + i] = (byte)(reversedNibbles[i] + 1 & 15);
                reversedNibbles[12 + i] = (byte)(reversedNibbles[i] + 3 & 15);
            }
        }
        /// <summary>
        /// Reverses the 16 bits of the given value.
        /// </summary>
        public static short ReverseBits(int value)
        {
            // Reverses each nibble and swaps nibble positions, so 0x0001 becomes 0x8000 and 0xC000
            // becomes 0x0003.
            short result = (short)(reversedNibbles[value & 15] << 12 | reversedNibbles[value >> 4 & 15] << 8 | reversedNibbles[value >> 8 & 15] << 4 | reversedNibbles[value >> 12] & 15);
            return result;
        }

        public HuffmanTree(int symbolCount, int maxLength)
        {
            this.MaxCodeLength = 15;
            output = null;
            this.MaxCodeLength = (byte)maxLength;
            Frequencies = new short[symbolCount];
            this.Codes = new short[symbolCount];
            CodeLengths = new byte[symbolCount];

            for (int i = 0; i < symbolCount; ++i)
            {
                Frequencies[i] = 0;
                this.Codes[i] = 0;
                CodeLengths[i] = 0;
            }
        }

        public void Build()
        {
            try
            {
                HuffmanNode root = BuildTree(Frequencies);
                // Leaf depths become code lengths; zero-frequency symbols are not leaves, so their
                // entries are left untouched.
                root.SetLengths(CodeLengths, 0);
                short[] lengthCounts = CountLengths(CodeLengths);
                AssignCodes(CodeLengths, lengthCounts);
            }
            catch (ProtocolException e)
            {
                // Error 132 comes from HuffmanHeap when fewer than two symbols are used; any other
                // failure propagates.
                if (e.GetErrorCode() == 132)
                {
                    AssignSingleCode();
                }
                else
                {
                    throw e;
                }
            }
        }

        public void SetOutput(BitWriter output)
        {
            this.output = output;
        }

        public void WriteSymbol(int symbol)
        {
            // Emits CodeLengths[symbol] bits of the bit-reversed code.
            output.WriteBits(Codes[symbol], CodeLengths[symbol]);
        }
        /// <summary>
        /// Returns the number of symbols up to the last one that has a code.
        /// </summary>
        public int GetCodeCount()
        {
            int i;
            // Scans back from the last symbol and stops at index 0, so lengths 3,0,2,0,0 give 3
            // and an all-zero table gives 1.
            for (i = this.CodeLengths.Length - 1; this.CodeLengths[i] == 0 && i > 0; i--)
            {
            }
            return i + 1;
        }

        private HuffmanNode BuildTree(short[] frequencies)
        {
            // Every merge pops two nodes and pushes one, so the heap never grows past its initial
            // count.
            HuffmanHeap heap = new HuffmanHeap(frequencies, frequencies.Length);
            while (heap.Count > 1)
            {
                // The lighter node becomes the left child; the last remaining node is the root,
                // weighing the total frequency.
                HuffmanNode first = heap.Pop();
                HuffmanNode second = heap.Pop();
                heap.Push(new HuffmanNode(first, second));
            }
            HuffmanNode root = heap.Pop();
            return root;
        }

        /// <summary>
        /// Repeatedly lengthens a code from the deepest nonempty length below MaxCodeLength,
        /// subtracting 1 &lt;&lt; (MaxCodeLength - length) from overflow. With MaxCodeLength 2 and
        /// depths 1, 2, 3, 3, clamping gives one length-1 and three length-2 codes with overflow 2;
        /// moving the length-1 code subtracts 2 and leaves four length-2 codes.
        /// </summary>
        private void LimitCodeLengths(byte[] lengths, short[] lengthCounts, int overflow)
        {
            int length = this.MaxCodeLength;
            do
            {
                while (lengthCounts[--length] == 0)
                {
                }
                do
                {
                    lengthCounts[length]--;
                    ++lengthCounts[length + 1];
                    overflow -= 1 << (this.MaxCodeLength - length);
                }
                while (++length < this.MaxCodeLength && overflow > 0);
            }
            while (overflow > 0);
            // An overshoot is undone by shortening -overflow / 2 codes from MaxCodeLength to
            // MaxCodeLength - 1.
            if (overflow < 0)
            {
                lengthCounts[(int)this.MaxCodeLength] += (short)(overflow / 2);
                lengthCounts[(int)this.MaxCodeLength - 1] -= (short)(overflow / 2);
            }
            try
            {
                // Lengths are handed out again, longest first, to symbols popped lightest first,
                // so frequent symbols get short codes; this needs the counts for lengths 1 to
                // MaxCodeLength to sum to the number of used symbols.
                HuffmanHeap heap = new HuffmanHeap(Frequencies, Frequencies.Length);
                for (length = this.MaxCodeLength; length >= 1; length--)
                {
                    for (int i = 0; i < lengthCounts[length]; i++)
                    {
                        HuffmanNode node = heap.Pop();
                        lengths[(int)node.Symbol] = (byte)length;
                    }
                }
            }
            catch (ProtocolException ex)
            {
                // A 132 here is reported as 199 so Build does not take it for the single-symbol
                // case.
                if (ex.GetErrorCode() != 132)
                {
                    throw ex;
                }
                throw new ProtocolException(199, StringTable.StringLookup.GetString(0x646A2));
            }
        }

        private int CountOverflow(byte[] overflowCounts)
        {
            int total = 0;
            int carry = 0;
            // Walks from depth MaxCodeLength + 99 up, halving the carry each level as two deeper
            // codes fold into one; an odd carry raises error 199. Two symbols at depth 3 over
            // MaxCodeLength 2 give 2.
            for (int i = this.MaxCodeLength + 100 - 1; i >= this.MaxCodeLength + 1; i--)
            {
                if (carry % 2 != 0)
                {
                    throw new ProtocolException(199, StringTable.StringLookup.GetString(0x646D6));
                }
                carry /= 2;
                total += overflowCounts[i] + carry;
                carry += overflowCounts[i];
            }
            return total;
        }

        /// <summary>
        /// Counts symbols per length, unused ones at index 0, clamps lengths above MaxCodeLength in
        /// place and, if any were clamped, rebalances through LimitCodeLengths.
        /// </summary>
        private short[] CountLengths(byte[] lengths)
        {
            // Sized to record overlong depths up to MaxCodeLength + 99.
            byte[] overflowCounts = new byte[this.MaxCodeLength + 100];
            for (int i = 0; i < this.MaxCodeLength + 100; ++i)
            {
                overflowCounts[i] = 0;
            }
            bool overflowed = false;
            short[] lengthCounts = new short[this.MaxCodeLength + 1];
            int j = 0;
            while (j <= this.MaxCodeLength)
            {
                lengthCounts[j] = 0;
                j++;
            }
            for (int i = 0; i < lengths.Length; ++i)
            {
                if (lengths[i] > this.MaxCodeLength)
                {
                    overflowCounts[(int)lengths[i]]++;
                    lengths[i] = this.MaxCodeLength;
                    overflowed = true;
                }
                lengthCounts[(int)lengths[i]]++;
            }
            if (overflowed)
            {
                LimitCodeLengths(lengths, lengthCounts, CountOverflow(overflowCounts));
            }
            return lengthCounts;
        }

        /// <summary>
        /// nextCode[i] is the first code of length i, left-aligned in 16 bits, and the counts must
        /// fill exactly 65536. Lengths A:1, B:2, C:2 give A 0, B 32768 reversed to 1, C 49152
        /// reversed to 3; within a length, codes follow symbol order.
        /// </summary>
        private void AssignCodes(byte[] lengths, short[] lengthCounts)
        {
            int code = 0;
            lengthCounts[0] = 0;
            int[] nextCode = new int[this.MaxCodeLength + 1];
            for (int i = 1; i <= this.MaxCodeLength; i++)
            {
                nextCode[i] = code;
                code += lengthCounts[i] << 16 - i;
            }
            if (code != 65536)
            {
                throw new ProtocolException(199, StringTable.StringLookup.GetString(0x646FA));
            }
            for (int j = 0; j < lengths.Length; j++)
            {
                if (lengths[j] != 0)
                {
                    this.Codes[j] = ReverseBits(nextCode[(int)lengths[j]]);
                    // advance to the next code of this length.
                    nextCode[(int)lengths[j]] += 1 << 16 - lengths[j];
                }
            }
        }

        /// <summary>
        /// Fallback for fewer than two used symbols: the first nonzero-frequency symbol gets length
        /// 1 and its code entry is left as it is; with none, nothing changes.
        /// </summary>
        private void AssignSingleCode()
        {
            long index;
            for (index = 0L; index < Frequencies.Length && Frequencies[index] == 0; index++)
            {
            }
            if (index != Frequencies.Length)
            {
                CodeLengths[index] = 1;
            }
        }
    }
}
