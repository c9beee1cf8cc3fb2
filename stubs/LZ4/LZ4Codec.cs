// Stand-in for the LZ4.LZ4Codec API that the code calls (Wrap, Decode), written from its callers
// and handing on to K4os.Compression.LZ4.
using System;
using K4os.Compression.LZ4;

namespace LZ4
{
    public static class LZ4Codec
    {
        /// <summary>
        /// Compresses inputLength bytes from inputOffset (cut at the end of input) into a block that
        /// carries its own length.
        /// </summary>
        public static byte[] Wrap(byte[] input, int inputOffset, int inputLength)
        {
            inputLength = Math.Min(inputLength, input.Length - inputOffset);
            return LZ4Pickler.Pickle(input, inputOffset, inputLength);
        }

        /// <summary>
        /// Decodes a raw LZ4 block into exactly outputLength bytes; throws when the block is corrupt
        /// or does not decode to that length.
        /// </summary>
        public static byte[] Decode(byte[] input, int inputOffset, int inputLength, int outputLength)
        {
            byte[] output = new byte[outputLength];
            int decoded = K4os.Compression.LZ4.LZ4Codec.Decode(input, inputOffset, inputLength, output, 0, outputLength);
            if (decoded != outputLength)
                throw new ArgumentException("LZ4 block is corrupt or does not decode to " + outputLength + " bytes");
            return output;
        }
    }
}
