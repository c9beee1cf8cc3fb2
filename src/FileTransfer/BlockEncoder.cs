/*
 * Buffers literals and back-references for one DEFLATE block, counts symbol frequencies as they
 * arrive, and then writes the block with dynamic Huffman codes through a BitWriter. AddLiteral and
 * AddMatch fill two parallel buffers and the frequency arrays of LiteralTree and DistanceTree.
 * Either method returns true once the buffers are full, which is the point to call
 * WriteCompressedBlock. That method builds the trees from the counts, writes the block header and
 * code tables, and replays the buffered symbols. Writing does not clear SymbolCount, so Reset must
 * run before the next block.
 */
namespace FileTransfer
{
    using System.Runtime.CompilerServices;
    using System.Security.Permissions;

    internal sealed class BlockEncoder
    {
        /// <summary>
        /// Order in which the 19 code-length code lengths are sent, as DEFLATE fixes it;
        /// WriteCompressedBlock uses it both to decide how many lengths to send and to send them.
        /// </summary>
        internal byte[] BitLengthOrder;
        internal HuffmanCodeEncoder LiteralTree;
        internal HuffmanCodeEncoder DistanceTree;
        internal HuffmanTree CodeLengthTree;
        /// <summary>
        /// Parallel to DistanceBuffer and indexed by SymbolCount: a distance of 0 marks a literal
        /// byte, otherwise the entry is a match whose length minus 3 is stored here.
        /// </summary>
        internal byte[] LiteralBuffer;
        internal short[] DistanceBuffer;
        /// <summary>
        /// Number of buffered symbols, which is also the next free index in both buffers.
        /// </summary>
        internal int SymbolCount;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BlockEncoder()
        {
            this.BitLengthOrder = new byte[] { 0x10, 0x11, 0x12, 0, 8, 7, 9, 6, 10, 5, 11, 4, 12, 3, 13, 2, 14, 1, 15 };
            // Alphabet sizes: 286 literal/length symbols (0x11e), 30 distance codes and 19
            // code-length symbols (0x13).
            this.LiteralTree = new HuffmanCodeEncoder(0x11e, 15);
            this.DistanceTree = new HuffmanCodeEncoder(30, 15);
            this.CodeLengthTree = new HuffmanTree(0x13, 7);
            this.LiteralBuffer = new byte[0x4000];
            this.DistanceBuffer = new short[0x4000];
            this.SymbolCount = 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Reset()
        {
            this.LiteralTree = new HuffmanCodeEncoder(0x11e, 15);
            this.DistanceTree = new HuffmanCodeEncoder(30, 15);
            this.CodeLengthTree = new HuffmanTree(0x13, 7);
            // Clears both buffers in full, although only the first SymbolCount entries are ever
            // read.
            for (int i = 0; i < 0x4000; i++)
            {
                this.LiteralBuffer[i] = 0;
                this.DistanceBuffer[i] = 0;
            }
            this.SymbolCount = 0;
        }

        /// <summary>
        /// Maps a match length already reduced by 3 (0 to 255) to a DEFLATE length code from 257 to
        /// 285. Each halving while the value is 8 or more moves up one group of four codes.
        /// Example: 10 (match length 13) becomes 5 with code 261, giving 266. 255 (length 258) is
        /// special-cased to 285 because the loop would give 284.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int GetLengthCode(int length)
        {
            if (length == 0xff)
            {
                return 0x11d;
            }
            int code = 0x101;
            while (length >= 8)
            {
                code += 4;
                length = length >> 1;
            }
            return (code + length);
        }

        /// <summary>
        /// Maps a distance of 1 to 32768 to a distance code from 0 to 29. It shifts distance minus
        /// 1 down by 8, 4, 2 and 1 bits and adds 16, 8, 4 and 2 to the code at each step. Example:
        /// 100 becomes 99, passes the 0x1f test (code 8, value 6) and the 3 test (code 10, value
        /// 3), giving 13.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int GetDistanceCode(int distance)
        {
            distance--;
            int code = 0;
            if (distance > 0x1ff)
            {
                code = 0x10;
                distance = distance >> 8;
            }
            if (distance > 0x1f)
            {
                code += 8;
                distance = distance >> 4;
            }
            if (distance > 7)
            {
                code += 4;
                distance = distance >> 2;
            }
            if (distance > 3)
            {
                code += 2;
                distance = distance >> 1;
            }
            return (code + distance);
        }

        /// <summary>
        /// Buffers one literal byte and counts it; a true result means the 0x4000-entry buffers are
        /// full and no further symbol fits until Reset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool AddLiteral(int literal)
        {
            this.LiteralBuffer[this.SymbolCount] = (byte) literal;
            this.DistanceBuffer[this.SymbolCount] = 0;
            this.SymbolCount++;
            this.LiteralTree.Frequencies[literal] = (short) (this.LiteralTree.Frequencies[literal] + 1);
            return (this.SymbolCount == 0x4000);
        }

        /// <summary>
        /// Buffers a match of length 3 to 258 and distance 1 to 32768, and counts its length and
        /// distance codes. A distance of 32768 turns negative in the short cast and is restored by
        /// the 0xffff mask when the block is written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool AddMatch(int length, int distance)
        {
            this.LiteralBuffer[this.SymbolCount] = (byte) (length - 3);
            this.DistanceBuffer[this.SymbolCount] = (short) distance;
            this.SymbolCount++;
            this.LiteralTree.Frequencies[this.GetLengthCode(length - 3)] = (short) (this.LiteralTree.Frequencies[this.GetLengthCode(length - 3)] + 1);
            this.DistanceTree.Frequencies[this.GetDistanceCode(distance)] = (short) (this.DistanceTree.Frequencies[this.GetDistanceCode(distance)] + 1);
            return (this.SymbolCount == 0x4000);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteCompressedBlock(BitWriter writer, bool isFinal)
        {
            // Counts end-of-block symbol 256 once, since it is written once after all buffered
            // symbols.
            this.LiteralTree.Frequencies[0x100] = (short) (this.LiteralTree.Frequencies[0x100] + 1);
            ((HuffmanTree) this.LiteralTree).Build();
            ((HuffmanTree) this.DistanceTree).Build();
            this.LiteralTree.Build();
            this.DistanceTree.Build();
            // CountFrequencies feeds each tree's code lengths into CodeLengthTree, so
            // CodeLengthTree can only be built after both trees and both counts.
            this.LiteralTree.CountFrequencies(this.CodeLengthTree);
            this.DistanceTree.CountFrequencies(this.CodeLengthTree);
            this.CodeLengthTree.Build();
            // Sends as many code-length code lengths as reach the highest index in BitLengthOrder
            // with a non-zero length, and never fewer than 4. The loop stops at the first hit,
            // because i then no longer exceeds the count.
            int codeLengthCount = 4;
            for (int i = 0x12; i > codeLengthCount; i--)
            {
                if (this.CodeLengthTree.CodeLengths[this.BitLengthOrder[i]] != 0)
                {
                    codeLengthCount = i + 1;
                }
            }
            // Block header: final flag, block type 2 (dynamic Huffman codes), the literal and
            // distance code counts less 257 and 1, and the code-length count less 4.
            writer.WriteBits(isFinal ? 1 : 0, 1);
            writer.WriteBits(2, 2);
            writer.WriteBits(this.LiteralTree.GetCodeCount() - 0x101, 5);
            writer.WriteBits(this.DistanceTree.GetCodeCount() - 1, 5);
            writer.WriteBits(codeLengthCount - 4, 4);
            for (int j = 0; j < codeLengthCount; j++)
            {
                writer.WriteBits(this.CodeLengthTree.CodeLengths[this.BitLengthOrder[j]], 3);
            }
            this.LiteralTree.WriteTree(writer, this.CodeLengthTree);
            this.DistanceTree.WriteTree(writer, this.CodeLengthTree);
            this.LiteralTree.SetOutput(writer);
            this.DistanceTree.SetOutput(writer);
            for (int k = 0; k < this.SymbolCount; k++)
            {
                // Real distances are at least 1, so 0 can mark a literal.
                if (this.DistanceBuffer[k] == 0)
                {
                    this.LiteralTree.WriteSymbol(this.LiteralBuffer[k] & 0xff);
                }
                else
                {
                    int length = this.LiteralBuffer[k] & 0xff;
                    int distance = this.DistanceBuffer[k] & 0xffff;
                    int lengthCode = this.GetLengthCode(length);
                    int distanceCode = this.GetDistanceCode(distance);
                    this.LiteralTree.WriteSymbol(lengthCode);
                    // Extra bits rise by one every four codes from 265 on; for example, code 266
                    // gives (266-261)/4 = 1 bit.
                    if ((lengthCode >= 0x105) && (lengthCode <= 0x11c))
                    {
                        int lengthExtraBits = (lengthCode - 0x105) / 4;
                        writer.WriteBits(length & ((1 << lengthExtraBits) - 1), lengthExtraBits);
                    }
                    this.DistanceTree.WriteSymbol(distanceCode);
                    // Distance codes 0 to 3 carry no extra bits; code 13 from the distance-100
                    // example gives (13-2)/2 = 5 bits holding 99 & 31 = 3.
                    if (distanceCode >= 4)
                    {
                        int distanceExtraBits = (distanceCode - 2) / 2;
                        writer.WriteBits((distance - 1) & ((1 << distanceExtraBits) - 1), distanceExtraBits);
                    }
                }
            }
            this.LiteralTree.WriteSymbol(0x100);
        }
    }
}
