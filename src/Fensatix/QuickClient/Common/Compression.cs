/*
 * Wraps the LZ4 codec: compress passes the input bytes to LZ4Codec.Wrap, and decompress decodes a
 * raw LZ4 block into a buffer of a length the caller supplies.
 */
using System;

namespace Fensatix.QuickClient.Common
{
    public class Compression
    {
        public const int UNSAFE = 1;
        public const int SAFE = 2;
        public const int CPLUSPLUS = 3;
        public const int MIXEDMODE = 4;

        public static byte[] compress(byte[] dataToCompress, int mode)
        {
            byte[] compressedByte = LZ4.LZ4Codec.Wrap(dataToCompress, 0, int.MaxValue);
            return compressedByte;
        }

        public static byte[] decompress(byte[] dataToDecompress, int mode, int originalLength)
        {
            byte[] decompressed;
            try
            {
                decompressed = LZ4.LZ4Codec.Decode(dataToDecompress, 0, dataToDecompress.Length, originalLength);
            }
            catch (Exception)
            {
                // Any exception from Decode is swallowed here, so callers must check for null
                // instead of catching.
                decompressed = null;
            }
            return decompressed;
        }
    }
}
