namespace FileTransfer
{
    /// <summary>The rest of the MD5 digest: the final padding and the word layout of a block.</summary>
    internal sealed partial class Md5Algorithm
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override byte[] HashFinal()
        {
            // The bit count is taken before padding; it goes out low word first, low byte first.
            byte[] length = new byte[8];
            for (int i = 0; i < 8; i++)
            {
                length[i] = (byte) (count[i >> 2] >> ((i & 3) * 8));
            }
            // One 0x80 byte and zeros up to 56 bytes into a block, then the 8 length bytes.
            int used = (int) (count[0] >> 3) & 63;
            int padLength = (used < 56) ? (56 - used) : (120 - used);
            byte[] padding = new byte[padLength];
            padding[0] = 0x80;
            HashCore(padding, 0, padLength);
            HashCore(length, 0, 8);
            byte[] digest = new byte[16];
            for (int i = 0; i < 16; i++)
            {
                digest[i] = (byte) (state[i >> 2] >> ((i & 3) * 8));
            }
            return digest;
        }

        /// <summary>The sixteen little-endian words of a 64-byte block.</summary>
        private static uint[] ReadBlockWords(byte[] block)
        {
            uint[] words = new uint[16];
            for (int i = 0; i < 16; i++)
            {
                words[i] = (uint) (block[i * 4] | (block[i * 4 + 1] << 8) | (block[i * 4 + 2] << 16) | (block[i * 4 + 3] << 24));
            }
            return words;
        }
    }
}
