/*
 * Computes digests and runs a 64-bit block cipher on top of the System.Security.Cryptography base
 * classes. Md4Algorithm and Md5Algorithm follow the MD4 and MD5 designs: HashCore gathers input
 * into 64-byte blocks, ProcessBlock folds each block into four chaining words, and HashFinal pads
 * the last block and writes the words out. CombinedHashAlgorithm feeds the same bytes to an
 * Md5Algorithm and to a second hash chosen by name, then concatenates the two digests.
 * LegacyBlockCipher fixes the key sizes, block size, mode and padding, and hands them to the
 * CipherEncryptor or CipherDecryptor it creates. CipherEncryptor expands the key once and applies
 * CipherCore.Encrypt to each work block its base class prepares.
 */
using System.Security.Cryptography;

namespace FileTransfer
{
    /// <summary>
    /// Processes input one 64-byte block at a time with the MD4 compression rounds, carrying the
    /// partial block and the total byte count between HashCore calls until HashFinal pads and emits
    /// the digest.
    /// </summary>
    internal sealed class Md4Algorithm : HashAlgorithm
    {
        /// <summary>
        /// The four 32-bit chaining words that each ProcessBlock updates; HashFinal writes them out
        /// least significant byte first as the 16-byte digest.
        /// </summary>
        private uint[] state;

        /// <summary>
        /// Bytes of the block still being filled; only the first bufferLength entries are valid.
        /// </summary>
        private byte[] buffer;

        /// <summary>
        /// The 16 little-endian words decoded from buffer, reused for every block instead of being
        /// allocated per block.
        /// </summary>
        private uint[] words;

        /// <summary>
        /// Count of valid bytes in buffer, from 0 to 64; ProcessBlock sets it back to 0, and
        /// HashCore depends on that to start the next block at offset 0.
        /// </summary>
        private int bufferLength;

        /// <summary>
        /// Message bytes received across all HashCore calls; HashFinal multiplies it by 8 to get
        /// the bit length it appends.
        /// </summary>
        private long totalLength;

        /// <summary>
        /// Allocates the fixed-size arrays once, reports a 128-bit hash size, and loads the
        /// starting chaining values through Initialize.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Md4Algorithm()
        {
            state = new uint[4];
            buffer = new byte[64];
            words = new uint[16];
            bufferLength = 0;
            totalLength = 0L;
            HashSizeValue = 128;
            Initialize();
        }

        /// <summary>
        /// Clears both counters and loads the standard starting chaining values. The old buffer
        /// contents stay, because bufferLength 0 marks them unused. This must run before another
        /// message is hashed after HashFinal, which zeroes state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Initialize()
        {
            bufferLength = 0;
            totalLength = 0L;
            state[0] = 1732584193u;
            state[1] = 4023233417u;
            state[2] = 2562383102u;
            state[3] = 271733878u;
        }

        /// <summary>
        /// Copies input in chunks no larger than the free space in buffer and compresses each time
        /// buffer fills. Example: bufferLength 60 and cbSize 10 copy 4 bytes, compress, then copy
        /// the remaining 6 to offset 0. When cbSize is 0, the loop is skipped.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void HashCore(byte[] array, int ibStart, int cbSize)
        {
            while (cbSize > 0)
            {
                int num = System.Math.Min(cbSize, 64 - bufferLength);
                System.Array.Copy(array, ibStart, buffer, bufferLength, num);
                cbSize -= num;
                ibStart += num;
                totalLength += num;
                bufferLength += num;
                // ProcessBlock resets bufferLength to 0, so the next pass of the loop refills
                // buffer from the start.
                if (bufferLength == 64)
                {
                    ProcessBlock();
                }
            }
        }

        /// <summary>
        /// Pads in the MD style: a 0x80 byte, zeros up to offset 56, then the 64-bit bit length
        /// least significant byte first, and finally compresses. Example: "abc" puts 0x80 at index
        /// 3, zeros at 4 through 55, and length bytes 24,0,0,0,0,0,0,0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override byte[] HashFinal()
        {
            buffer[bufferLength++] = 128;
            // An 8-byte length field no longer fits after the marker. This block is zero-filled
            // and compressed, and padding goes on in an empty buffer. Example: 60 buffered bytes
            // plus the marker give 61.
            if (bufferLength > 56)
            {
                while (bufferLength < 64)
                {
                    buffer[bufferLength++] = 0;
                }
                ProcessBlock();
            }
            while (bufferLength < 56)
            {
                buffer[bufferLength++] = 0;
            }
            totalLength *= 8L;
            // Runs exactly twice (56 to 60, then 60 to 64): it writes the low 32 bits of the bit
            // count and then the high 32 bits, each least significant byte first.
            while (bufferLength < 64)
            {
                buffer[bufferLength++] = (byte)(totalLength & 255L);
                buffer[bufferLength++] = (byte)(totalLength >> 8);
                buffer[bufferLength++] = (byte)(totalLength >> 16);
                buffer[bufferLength++] = (byte)(totalLength >> 24);
                totalLength >>= 32;
            }
            ProcessBlock();
            HashValue = new byte[16];
            int num2 = 0;
            for (int num = 0; num < 4; num++)
            {
                HashValue[num2++] = (byte)(state[num] & 255u);
                HashValue[num2++] = (byte)(state[num] >> 8);
                HashValue[num2++] = (byte)(state[num] >> 16);
                HashValue[num2++] = (byte)(state[num] >> 24);
                // Each chaining word is zeroed after it is copied out, so the instance needs
                // Initialize before it can produce another meaningful digest.
                state[num] = 0u;
            }
            return HashValue;
        }

        /// <summary>
        /// Decodes all 64 bytes of buffer into words, runs three rounds of 16 steps on local copies
        /// of the chaining words, adds the results back into state, and marks buffer empty. Callers
        /// must have filled buffer completely first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ProcessBlock()
        {
            uint num = state[0];
            uint num2 = state[1];
            uint num3 = state[2];
            uint num4 = state[3];
            int num6 = 0;
            // Bytes 4i to 4i+3 form words[i], with the first byte least significant; each mask
            // keeps a byte within its own 8 bits.
            for (int num5 = 0; num5 < 16; num5++)
            {
                int low = buffer[num6++] & 255;
                low |= buffer[num6++] << 8 & 65280;
                low |= buffer[num6++] << 16 & 16711680;
                words[num5] = (uint)low | (uint)buffer[num6++] << 24 & 4278190080u;
            }
            // Round one: the selection function (bits of the first operand choose between the
            // other two), words in order 0 to 15, and rotations cycling 3, 7, 11, 19 over num,
            // num4, num3, num2.
            num += (((num2 & num3) | (~num2 & num4)) + words[0]);
            num = (num << 3 | num >> 29);
            num4 += (((num & num2) | (~num & num3)) + words[1]);
            num4 = (num4 << 7 | num4 >> 25);
            num3 += (((num4 & num) | (~num4 & num2)) + words[2]);
            num3 = (num3 << 11 | num3 >> 21);
            num2 += (((num3 & num4) | (~num3 & num)) + words[3]);
            num2 = (num2 << 19 | num2 >> 13);
            num += (((num2 & num3) | (~num2 & num4)) + words[4]);
            num = (num << 3 | num >> 29);
            num4 += (((num & num2) | (~num & num3)) + words[5]);
            num4 = (num4 << 7 | num4 >> 25);
            num3 += (((num4 & num) | (~num4 & num2)) + words[6]);
            num3 = (num3 << 11 | num3 >> 21);
            num2 += (((num3 & num4) | (~num3 & num)) + words[7]);
            num2 = (num2 << 19 | num2 >> 13);
            num += (((num2 & num3) | (~num2 & num4)) + words[8]);
            num = (num << 3 | num >> 29);
            num4 += (((num & num2) | (~num & num3)) + words[9]);
            num4 = (num4 << 7 | num4 >> 25);
            num3 += (((num4 & num) | (~num4 & num2)) + words[10]);
            num3 = (num3 << 11 | num3 >> 21);
            num2 += (((num3 & num4) | (~num3 & num)) + words[11]);
            num2 = (num2 << 19 | num2 >> 13);
            num += (((num2 & num3) | (~num2 & num4)) + words[12]);
            num = (num << 3 | num >> 29);
            num4 += (((num & num2) | (~num & num3)) + words[13]);
            num4 = (num4 << 7 | num4 >> 25);
            num3 += (((num4 & num) | (~num4 & num2)) + words[14]);
            num3 = (num3 << 11 | num3 >> 21);
            num2 += (((num3 & num4) | (~num3 & num)) + words[15]);
            num2 = (num2 << 19 | num2 >> 13);
            // Round two: the majority function (a bit is set when at least two inputs have it),
            // words taken by column 0, 4, 8, 12, 1, 5, 9, 13 and so on, plus the round constant,
            // with rotations 3, 5, 9, 13.
            num += (((num2 & num3) | (num2 & num4) | (num3 & num4)) + words[0] + 1518500249u);
            num = (num << 3 | num >> 29);
            num4 += (((num & num2) | (num & num3) | (num2 & num3)) + words[4] + 1518500249u);
            num4 = (num4 << 5 | num4 >> 27);
            num3 += (((num4 & num) | (num4 & num2) | (num & num2)) + words[8] + 1518500249u);
            num3 = (num3 << 9 | num3 >> 23);
            num2 += (((num3 & num4) | (num3 & num) | (num4 & num)) + words[12] + 1518500249u);
            num2 = (num2 << 13 | num2 >> 19);
            num += (((num2 & num3) | (num2 & num4) | (num3 & num4)) + words[1] + 1518500249u);
            num = (num << 3 | num >> 29);
            num4 += (((num & num2) | (num & num3) | (num2 & num3)) + words[5] + 1518500249u);
            num4 = (num4 << 5 | num4 >> 27);
            num3 += (((num4 & num) | (num4 & num2) | (num & num2)) + words[9] + 1518500249u);
            num3 = (num3 << 9 | num3 >> 23);
            num2 += (((num3 & num4) | (num3 & num) | (num4 & num)) + words[13] + 1518500249u);
            num2 = (num2 << 13 | num2 >> 19);
            num += (((num2 & num3) | (num2 & num4) | (num3 & num4)) + words[2] + 1518500249u);
            num = (num << 3 | num >> 29);
            num4 += (((num & num2) | (num & num3) | (num2 & num3)) + words[6] + 1518500249u);
            num4 = (num4 << 5 | num4 >> 27);
            num3 += (((num4 & num) | (num4 & num2) | (num & num2)) + words[10] + 1518500249u);
            num3 = (num3 << 9 | num3 >> 23);
            num2 += (((num3 & num4) | (num3 & num) | (num4 & num)) + words[14] + 1518500249u);
            num2 = (num2 << 13 | num2 >> 19);
            num += (((num2 & num3) | (num2 & num4) | (num3 & num4)) + words[3] + 1518500249u);
            num = (num << 3 | num >> 29);
            num4 += (((num & num2) | (num & num3) | (num2 & num3)) + words[7] + 1518500249u);
            num4 = (num4 << 5 | num4 >> 27);
            num3 += (((num4 & num) | (num4 & num2) | (num & num2)) + words[11] + 1518500249u);
            num3 = (num3 << 9 | num3 >> 23);
            num2 += (((num3 & num4) | (num3 & num) | (num4 & num)) + words[15] + 1518500249u);
            num2 = (num2 << 13 | num2 >> 19);
            // Round three: XOR of three registers, words in order 0, 8, 4, 12, 2, 10, 6, 14, 1, 9,
            // 5, 13, 3, 11, 7, 15, plus the round constant, with rotations 3, 9, 11, 15.
            num += ((num2 ^ num3 ^ num4) + words[0] + 1859775393u);
            num = (num << 3 | num >> 29);
            num4 += ((num ^ num2 ^ num3) + words[8] + 1859775393u);
            num4 = (num4 << 9 | num4 >> 23);
            num3 += ((num4 ^ num ^ num2) + words[4] + 1859775393u);
            num3 = (num3 << 11 | num3 >> 21);
            num2 += ((num3 ^ num4 ^ num) + words[12] + 1859775393u);
            num2 = (num2 << 15 | num2 >> 17);
            num += ((num2 ^ num3 ^ num4) + words[2] + 1859775393u);
            num = (num << 3 | num >> 29);
            num4 += ((num ^ num2 ^ num3) + words[10] + 1859775393u);
            num4 = (num4 << 9 | num4 >> 23);
            num3 += ((num4 ^ num ^ num2) + words[6] + 1859775393u);
            num3 = (num3 << 11 | num3 >> 21);
            num2 += ((num3 ^ num4 ^ num) + words[14] + 1859775393u);
            num2 = (num2 << 15 | num2 >> 17);
            num += ((num2 ^ num3 ^ num4) + words[1] + 1859775393u);
            num = (num << 3 | num >> 29);
            num4 += ((num ^ num2 ^ num3) + words[9] + 1859775393u);
            num4 = (num4 << 9 | num4 >> 23);
            num3 += ((num4 ^ num ^ num2) + words[5] + 1859775393u);
            num3 = (num3 << 11 | num3 >> 21);
            num2 += ((num3 ^ num4 ^ num) + words[13] + 1859775393u);
            num2 = (num2 << 15 | num2 >> 17);
            num += ((num2 ^ num3 ^ num4) + words[3] + 1859775393u);
            num = (num << 3 | num >> 29);
            num4 += ((num ^ num2 ^ num3) + words[11] + 1859775393u);
            num4 = (num4 << 9 | num4 >> 23);
            num3 += ((num4 ^ num ^ num2) + words[7] + 1859775393u);
            num3 = (num3 << 11 | num3 >> 21);
            num2 += ((num3 ^ num4 ^ num) + words[15] + 1859775393u);
            num2 = (num2 << 15 | num2 >> 17);
            // Feed-forward: the round output is added to the incoming chaining value modulo 2^32
            // through uint wraparound.
            state[0] += num;
            state[1] += num2;
            state[2] += num3;
            state[3] += num4;
            bufferLength = 0;
        }
    }
    internal sealed partial class Md5Algorithm : HashAlgorithm
    {
        /// <summary>
        /// Chaining words, loaded by Initialize with the same starting values that Md4Algorithm
        /// uses, and advanced by each ProcessBlock.
        /// </summary>
        private uint[] state;

        /// <summary>
        /// The message length in bits as a 64-bit count, with the low word in count[0] and the high
        /// word in count[1]. The number of bytes already buffered is derived from it as (count[0]
        /// &gt;&gt; 3) &amp; 63.
        /// </summary>
        private uint[] count;

        /// <summary>
        /// Holds the bytes of the current partial block at the offsets below the buffered count;
        /// Initialize zero-fills it.
        /// </summary>
        private byte[] buffer;

        /// <summary>
        /// Allocates the arrays, reports a 128-bit hash size and runs Initialize. Any exception
        /// thrown there is discarded, so construction does not fail because of it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Md5Algorithm()
        {
            state = new uint[4];
            count = new uint[2];
            buffer = new byte[64];
            HashSizeValue = 128;
            try
            {
                Initialize();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Resets everything that belongs to one message: the bit count, the chaining words and the
        /// buffer contents.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Initialize()
        {
            count[1] = 0u;
            count[0] = 0u;
            state[0] = 1732584193u;
            state[1] = 4023233417u;
            state[2] = 2562383102u;
            state[3] = 271733878u;
            for (int i = 0; i < buffer.Length; i++)
            {
                buffer[i] = 0;
            }
        }

        /// <summary>
        /// Works out how many bytes are already buffered and adds this input to the 64-bit bit
        /// count. When the input reaches the end of the block, it completes and compresses buffer,
        /// then compresses each further whole 64-byte block from the input through a scratch array.
        /// Whatever is left is kept in buffer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void HashCore(byte[] array, int ibStart, int cbSize)
        {
            // Number of bytes buffered before this call, from 0 to 63, read from the bit count
            // before it is updated.
            int num = (int)count[0] >> 3 & 63;
            // (uint)(cbSize << 3) is the low 32 bits of the added bit count. A result smaller than
            // that addend means count[0] wrapped, so one is carried into count[1]. Example:
            // 0xFFFFFFF8 plus 16 gives 8, and 8 < 16.
            count[0] += (uint)(cbSize << 3);
            if (count[0] < (uint)(cbSize << 3))
            {
                count[1] += 1u;
            }
            // Adds the bits of cbSize*8 that do not fit in 32 bits; this is zero for any cbSize
            // below 2^29.
            count[1] += (uint)(cbSize >> 29);
            // Free space left in buffer before it holds a full block.
            int num2 = 64 - num;
            int num3;
            // Example: 10 bytes buffered and cbSize 100. num2 is 54, so 54 bytes complete buffer
            // and are compressed, and num3 becomes 54. The loop test 117 < 100 fails, so the final
            // 46 bytes go to buffer offset 0.
            if (cbSize >= num2)
            {
                System.Array.Copy(array, ibStart, buffer, num, num2);
                ProcessBlock(buffer);
                byte[] block = new byte[64];
                num3 = num2;
                // Continues while at least 64 unconsumed input bytes remain from offset num3.
                while (num3 + 63 < cbSize)
                {
                    System.Array.Copy(array, ibStart + num3, block, 0, block.Length);
                    ProcessBlock(block);
                    num3 += 64;
                }
                // Buffer was consumed, so the leftover input goes to its start.
                num = 0;
            }
            else
            {
                num3 = 0;
            }
            // Stores the leftover bytes, always fewer than 64. When cbSize is below the free
            // space, this is the whole input appended after the existing bytes; the count may be
            // 0.
            System.Array.Copy(array, ibStart + num3, buffer, num, cbSize - num3);
        }

        /// <summary>
        /// Compresses the given 64-byte block into state and leaves count and buffer alone.
        /// ReadBlockWords supplies 16 words indexed 0 to 15. Each of the 64 steps adds a round
        /// function, a message word and a per-step constant, rotates the sum, then adds the
        /// following register. At the end the four results are added into state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ProcessBlock(byte[] block)
        {
            uint num = state[0];
            uint num2 = state[1];
            uint num3 = state[2];
            uint num4 = state[3];
            uint[] array = ReadBlockWords(block);
            // Round one: the selection function, words in order 0 to 15, rotations 7, 12, 17, 22.
            num += (((num2 & num3) | (~num2 & num4)) + array[0] + 3614090360u);
            num = (num << 7 | num >> 25);
            num += num2;
            num4 += (((num & num2) | (~num & num3)) + array[1] + 3905402710u);
            num4 = (num4 << 12 | num4 >> 20);
            num4 += num;
            num3 += (((num4 & num) | (~num4 & num2)) + array[2] + 606105819u);
            num3 = (num3 << 17 | num3 >> 15);
            num3 += num4;
            num2 += (((num3 & num4) | (~num3 & num)) + array[3] + 3250441966u);
            num2 = (num2 << 22 | num2 >> 10);
            num2 += num3;
            num += (((num2 & num3) | (~num2 & num4)) + array[4] + 4118548399u);
            num = (num << 7 | num >> 25);
            num += num2;
            num4 += (((num & num2) | (~num & num3)) + array[5] + 1200080426u);
            num4 = (num4 << 12 | num4 >> 20);
            num4 += num;
            num3 += (((num4 & num) | (~num4 & num2)) + array[6] + 2821735955u);
            num3 = (num3 << 17 | num3 >> 15);
            num3 += num4;
            num2 += (((num3 & num4) | (~num3 & num)) + array[7] + 4249261313u);
            num2 = (num2 << 22 | num2 >> 10);
            num2 += num3;
            num += (((num2 & num3) | (~num2 & num4)) + array[8] + 1770035416u);
            num = (num << 7 | num >> 25);
            num += num2;
            num4 += (((num & num2) | (~num & num3)) + array[9] + 2336552879u);
            num4 = (num4 << 12 | num4 >> 20);
            num4 += num;
            num3 += (((num4 & num) | (~num4 & num2)) + array[10] + 4294925233u);
            num3 = (num3 << 17 | num3 >> 15);
            num3 += num4;
            num2 += (((num3 & num4) | (~num3 & num)) + array[11] + 2304563134u);
            num2 = (num2 << 22 | num2 >> 10);
            num2 += num3;
            num += (((num2 & num3) | (~num2 & num4)) + array[12] + 1804603682u);
            num = (num << 7 | num >> 25);
            num += num2;
            num4 += (((num & num2) | (~num & num3)) + array[13] + 4254626195u);
            num4 = (num4 << 12 | num4 >> 20);
            num4 += num;
            num3 += (((num4 & num) | (~num4 & num2)) + array[14] + 2792965006u);
            num3 = (num3 << 17 | num3 >> 15);
            num3 += num4;
            num2 += (((num3 & num4) | (~num3 & num)) + array[15] + 1236535329u);
            num2 = (num2 << 22 | num2 >> 10);
            num2 += num3;
            // Round two: selection with the last register as chooser, words starting at 1 and
            // stepping by 5 modulo 16 (1, 6, 11, 0, 5 and so on), rotations 5, 9, 14, 20.
            num += (((num2 & num4) | (num3 & ~num4)) + array[1] + 4129170786u);
            num = (num << 5 | num >> 27);
            num += num2;
            num4 += (((num & num3) | (num2 & ~num3)) + array[6] + 3225465664u);
            num4 = (num4 << 9 | num4 >> 23);
            num4 += num;
            num3 += (((num4 & num2) | (num & ~num2)) + array[11] + 643717713u);
            num3 = (num3 << 14 | num3 >> 18);
            num3 += num4;
            num2 += (((num3 & num) | (num4 & ~num)) + array[0] + 3921069994u);
            num2 = (num2 << 20 | num2 >> 12);
            num2 += num3;
            num += (((num2 & num4) | (num3 & ~num4)) + array[5] + 3593408605u);
            num = (num << 5 | num >> 27);
            num += num2;
            num4 += (((num & num3) | (num2 & ~num3)) + array[10] + 38016083u);
            num4 = (num4 << 9 | num4 >> 23);
            num4 += num;
            num3 += (((num4 & num2) | (num & ~num2)) + array[15] + 3634488961u);
            num3 = (num3 << 14 | num3 >> 18);
            num3 += num4;
            num2 += (((num3 & num) | (num4 & ~num)) + array[4] + 3889429448u);
            num2 = (num2 << 20 | num2 >> 12);
            num2 += num3;
            num += (((num2 & num4) | (num3 & ~num4)) + array[9] + 568446438u);
            num = (num << 5 | num >> 27);
            num += num2;
            num4 += (((num & num3) | (num2 & ~num3)) + array[14] + 3275163606u);
            num4 = (num4 << 9 | num4 >> 23);
            num4 += num;
            num3 += (((num4 & num2) | (num & ~num2)) + array[3] + 4107603335u);
            num3 = (num3 << 14 | num3 >> 18);
            num3 += num4;
            num2 += (((num3 & num) | (num4 & ~num)) + array[8] + 1163531501u);
            num2 = (num2 << 20 | num2 >> 12);
            num2 += num3;
            num += (((num2 & num4) | (num3 & ~num4)) + array[13] + 2850285829u);
            num = (num << 5 | num >> 27);
            num += num2;
            num4 += (((num & num3) | (num2 & ~num3)) + array[2] + 4243563512u);
            num4 = (num4 << 9 | num4 >> 23);
            num4 += num;
            num3 += (((num4 & num2) | (num & ~num2)) + array[7] + 1735328473u);
            num3 = (num3 << 14 | num3 >> 18);
            num3 += num4;
            num2 += (((num3 & num) | (num4 & ~num)) + array[12] + 2368359562u);
            num2 = (num2 << 20 | num2 >> 12);
            num2 += num3;
            // Round three: XOR of three registers, words starting at 5 and stepping by 3 modulo 16
            // (5, 8, 11, 14, 1 and so on), rotations 4, 11, 16, 23.
            num += ((num2 ^ num3 ^ num4) + array[5] + 4294588738u);
            num = (num << 4 | num >> 28);
            num += num2;
            num4 += ((num ^ num2 ^ num3) + array[8] + 2272392833u);
            num4 = (num4 << 11 | num4 >> 21);
            num4 += num;
            num3 += ((num4 ^ num ^ num2) + array[11] + 1839030562u);
            num3 = (num3 << 16 | num3 >> 16);
            num3 += num4;
            num2 += ((num3 ^ num4 ^ num) + array[14] + 4259657740u);
            num2 = (num2 << 23 | num2 >> 9);
            num2 += num3;
            num += ((num2 ^ num3 ^ num4) + array[1] + 2763975236u);
            num = (num << 4 | num >> 28);
            num += num2;
            num4 += ((num ^ num2 ^ num3) + array[4] + 1272893353u);
            num4 = (num4 << 11 | num4 >> 21);
            num4 += num;
            num3 += ((num4 ^ num ^ num2) + array[7] + 4139469664u);
            num3 = (num3 << 16 | num3 >> 16);
            num3 += num4;
            num2 += ((num3 ^ num4 ^ num) + array[10] + 3200236656u);
            num2 = (num2 << 23 | num2 >> 9);
            num2 += num3;
            num += ((num2 ^ num3 ^ num4) + array[13] + 681279174u);
            num = (num << 4 | num >> 28);
            num += num2;
            num4 += ((num ^ num2 ^ num3) + array[0] + 3936430074u);
            num4 = (num4 << 11 | num4 >> 21);
            num4 += num;
            num3 += ((num4 ^ num ^ num2) + array[3] + 3572445317u);
            num3 = (num3 << 16 | num3 >> 16);
            num3 += num4;
            num2 += ((num3 ^ num4 ^ num) + array[6] + 76029189u);
            num2 = (num2 << 23 | num2 >> 9);
            num2 += num3;
            num += ((num2 ^ num3 ^ num4) + array[9] + 3654602809u);
            num = (num << 4 | num >> 28);
            num += num2;
            num4 += ((num ^ num2 ^ num3) + array[12] + 3873151461u);
            num4 = (num4 << 11 | num4 >> 21);
            num4 += num;
            num3 += ((num4 ^ num ^ num2) + array[15] + 530742520u);
            num3 = (num3 << 16 | num3 >> 16);
            num3 += num4;
            num2 += ((num3 ^ num4 ^ num) + array[2] + 3299628645u);
            num2 = (num2 << 23 | num2 >> 9);
            num2 += num3;
            // Round four: num3 ^ (num2 | ~num4) and its rotations of roles, words starting at 0
            // and stepping by 7 modulo 16 (0, 7, 14, 5 and so on), rotations 6, 10, 15, 21.
            num += ((num3 ^ (num2 | ~num4)) + array[0] + 4096336452u);
            num = (num << 6 | num >> 26);
            num += num2;
            num4 += ((num2 ^ (num | ~num3)) + array[7] + 1126891415u);
            num4 = (num4 << 10 | num4 >> 22);
            num4 += num;
            num3 += ((num ^ (num4 | ~num2)) + array[14] + 2878612391u);
            num3 = (num3 << 15 | num3 >> 17);
            num3 += num4;
            num2 += ((num4 ^ (num3 | ~num)) + array[5] + 4237533241u);
            num2 = (num2 << 21 | num2 >> 11);
            num2 += num3;
            num += ((num3 ^ (num2 | ~num4)) + array[12] + 1700485571u);
            num = (num << 6 | num >> 26);
            num += num2;
            num4 += ((num2 ^ (num | ~num3)) + array[3] + 2399980690u);
            num4 = (num4 << 10 | num4 >> 22);
            num4 += num;
            num3 += ((num ^ (num4 | ~num2)) + array[10] + 4293915773u);
            num3 = (num3 << 15 | num3 >> 17);
            num3 += num4;
            num2 += ((num4 ^ (num3 | ~num)) + array[1] + 2240044497u);
            num2 = (num2 << 21 | num2 >> 11);
            num2 += num3;
            num += ((num3 ^ (num2 | ~num4)) + array[8] + 1873313359u);
            num = (num << 6 | num >> 26);
            num += num2;
            num4 += ((num2 ^ (num | ~num3)) + array[15] + 4264355552u);
            num4 = (num4 << 10 | num4 >> 22);
            num4 += num;
            num3 += ((num ^ (num4 | ~num2)) + array[6] + 2734768916u);
            num3 = (num3 << 15 | num3 >> 17);
            num3 += num4;
            num2 += ((num4 ^ (num3 | ~num)) + array[13] + 1309151649u);
            num2 = (num2 << 21 | num2 >> 11);
            num2 += num3;
            num += ((num3 ^ (num2 | ~num4)) + array[4] + 4149444226u);
            num = (num << 6 | num >> 26);
            num += num2;
            num4 += ((num2 ^ (num | ~num3)) + array[11] + 3174756917u);
            num4 = (num4 << 10 | num4 >> 22);
            num4 += num;
            num3 += ((num ^ (num4 | ~num2)) + array[2] + 718787259u);
            num3 = (num3 << 15 | num3 >> 17);
            num3 += num4;
            num2 += ((num4 ^ (num3 | ~num)) + array[9] + 3951481745u);
            num2 = (num2 << 21 | num2 >> 11);
            num2 += num3;
            // Feed-forward into the chaining words modulo 2^32.
            state[0] += num;
            state[1] += num2;
            state[2] += num3;
            state[3] += num4;
        }
    }
    /// <summary>
    /// Gives every input byte to two inner hashes in the same order and returns their digests
    /// joined, with the Md5Algorithm digest first.
    /// </summary>
    internal sealed class CombinedHashAlgorithm : HashAlgorithm
    {
        /// <summary>
        /// Inner Md5Algorithm; Initialize replaces it with a fresh instance.
        /// </summary>
        private HashAlgorithm md5Hash;

        /// <summary>
        /// Inner hash created by name through HashAlgorithm.Create; Initialize also replaces it
        /// with a fresh instance.
        /// </summary>
        private HashAlgorithm secondHash;

        /// <summary>
        /// Sets HashSizeValue and creates both inner hashes through Initialize; exceptions from
        /// Initialize are discarded.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CombinedHashAlgorithm()
        {
            // HashFinal uses this 36 as the byte length of the output array, unlike the 128 bits
            // given by the two classes above.
            HashSizeValue = 36;
            try
            {
                Initialize();
            }
            catch (System.Exception)
            {
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void HashCore(byte[] array, int ibStart, int cbSize)
        {
            // A null array is rejected before either inner hash sees it; the message text comes
            // from the string table.
            if (array == null)
            {
                throw new System.ArgumentNullException(StringTable.StringLookup.GetString(198222));
            }
            // Both inner hashes receive the same range, so each sees the identical byte stream.
            // The same array and offset are also passed as the output buffer.
            md5Hash.TransformBlock(array, ibStart, cbSize, array, ibStart);
            secondHash.TransformBlock(array, ibStart, cbSize, array, ibStart);
        }

        /// <summary>
        /// Finishes each inner hash with an empty final block, reads both digests through
        /// CryptoHelper.GetHashValue, and copies them into a fresh array of HashSizeValue bytes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override byte[] HashFinal()
        {
            // The zero-length final block adds no data and only triggers each inner hash's padding
            // and output.
            byte[] array = new byte[0];
            md5Hash.TransformFinalBlock(array, 0, array.Length);
            secondHash.TransformFinalBlock(array, 0, array.Length);
            byte[] array2 = CryptoHelper.GetHashValue(md5Hash);
            byte[] array3 = CryptoHelper.GetHashValue(secondHash);
            // Layout: the first digest at offset 0 and the second at array2.Length. Together they
            // must fit in HashSizeValue bytes or Array.Copy throws an ArgumentException; if they
            // are shorter, the trailing bytes stay zero.
            HashValue = new byte[HashSizeValue];
            System.Array.Copy(array2, 0, HashValue, 0, array2.Length);
            System.Array.Copy(array3, 0, HashValue, array2.Length, array3.Length);
            return HashValue;
        }

        /// <summary>
        /// Creates new inner instances instead of resetting the old ones, so each call drops any
        /// partial state from earlier input.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Initialize()
        {
            md5Hash = new Md5Algorithm();
            secondHash = HashAlgorithm.Create(StringTable.StringLookup.GetString(282342));
        }
    }
    /// <summary>
    /// Describes a cipher with a fixed 64-bit block and creates transforms from explicit keys and
    /// IVs, passing along the current mode and padding.
    /// </summary>
    internal class LegacyBlockCipher : SymmetricCipherBase
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LegacyBlockCipher()
        {
            // Keys may be 8 to 128 bits in 8-bit steps, which is 1 to 16 bytes.
            LegalKeySizesValue = new KeySizes[]
            {
                new KeySizes(8, 128, 8)
            };
            // The block size has only one legal value, 64 bits; a skip size of 0 means no other
            // size is allowed.
            LegalBlockSizesValue = new KeySizes[]
            {
                new KeySizes(64, 64, 0)
            };
            // Defaults: a 64-bit block, feedback and key, CBC mode, and PaddingMode.None, which
            // are passed to every transform created below.
            BlockSizeValue = 64;
            FeedbackSizeValue = 64;
            KeySizeValue = 64;
            ModeValue = CipherMode.CBC;
            PaddingValue = PaddingMode.None;
        }

        /// <summary>
        /// Draws KeySizeValue / 8 random bytes (8 with the default 64-bit key) and installs them
        /// through SetKey.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void GenerateKey()
        {
            SetKey(CryptoHelper.GenerateRandomBytes(KeySizeValue / 8));
        }

        /// <summary>
        /// Draws FeedbackSizeValue / 8 random bytes, which is 8 by default, the same as one block,
        /// and installs them through SetIV.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void GenerateIV()
        {
            SetIV(CryptoHelper.GenerateRandomBytes(FeedbackSizeValue / 8));
        }

        /// <summary>
        /// Builds the decryptor from the key and IV arguments together with ModeValue and
        /// PaddingValue as they are at this call; the enum values are copied, so later changes to
        /// Mode or Padding do not affect the returned transform.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV)
        {
            ICryptoTransform cryptoTransform = new CipherDecryptor(rgbKey, rgbIV, ModeValue, PaddingValue);
            return cryptoTransform;
        }

        /// <summary>
        /// The encryption counterpart: the arguments and the current mode and padding are fixed
        /// into the new CipherEncryptor at this call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV)
        {
            ICryptoTransform cryptoTransform = new CipherEncryptor(rgbKey, rgbIV, ModeValue, PaddingValue);
            return cryptoTransform;
        }
    }
    /// <summary>
    /// The encryption-side transform: the base class receives the IV, sizes, mode and padding, and
    /// this class supplies only the step that encrypts a single block.
    /// </summary>
    internal sealed class CipherEncryptor : CipherTransformBase
    {
        /// <summary>
        /// Key material produced once from the caller's key by CipherCore.CopyKey and used for
        /// every block this transform encrypts.
        /// </summary>
        private int[] expandedKey;

        /// <summary>
        /// Passes the IV, the two size arguments, the mode and the padding to the base, then
        /// expands the key and sets the transform capability flags.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal CipherEncryptor(byte[] key, byte[] iv, CipherMode mode, PaddingMode padding)
            : base(iv, 8, 8, mode, padding)
        {
            expandedKey = CipherCore.CopyKey(key);
            // Tells ICryptoTransform callers that the transform can be used again after a final
            // block and that several blocks can be passed in one call.
            CanReuseTransformValue = true;
            CanTransformMultipleBlocksValue = true;
        }

        /// <summary>
        /// Called by the base class for each block; runs CipherCore.Encrypt on the base's WorkBlock
        /// with the expanded key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void EncryptBlock()
        {
            CipherCore.Encrypt(WorkBlock, expandedKey);
        }
    }
}
