// Stand-in for the QuickLZ library (not served), written from its one caller
// (IntellectExtensions.QuickLZDeCompress): decompress(byte[]) restores one QuickLZ block.
// A block starts with a flag byte (bit 0: compressed, bit 1: 9-byte header with 32-bit sizes
// instead of a 3-byte header with 8-bit sizes, bits 2-3: level) and its two sizes, compressed
// then decompressed. Stored blocks and level 1 are read; other levels are refused.
using System;

public static class QuickLZ
{
    private const int HashValues = 4096;
    // The compressor writes its last ten bytes as literals.
    private const int LiteralTail = 10;

    public static byte[] decompress(byte[] source)
    {
        int headerLength = (source[0] & 2) == 2 ? 9 : 3;
        int size = headerLength == 9 ? BitConverter.ToInt32(source, 5) : source[2];
        byte[] destination = new byte[size];
        if ((source[0] & 1) != 1)
        {
            Array.Copy(source, headerLength, destination, 0, size);
            return destination;
        }
        int level = (source[0] >> 2) & 3;
        if (level != 1)
            throw new NotSupportedException("QuickLZ level " + level + " is not read by this stand-in.");

        // Matches point at earlier output by the hash of its first three bytes; the table is
        // rebuilt here exactly as the compressor filled it.
        int[] hashtable = new int[HashValues];
        int src = headerLength;
        int dst = 0;
        int lastHashed = -1;
        uint cword = 1;
        while (true)
        {
            if (cword == 1)
            {
                cword = BitConverter.ToUInt32(source, src);
                src += 4;
            }
            if ((cword & 1) == 1)
            {
                cword >>= 1;
                int fetch = source[src] | (source[src + 1] << 8) | (src + 2 < source.Length ? source[src + 2] << 16 : 0);
                int offset = hashtable[(fetch >> 4) & (HashValues - 1)];
                int matchLength;
                if ((fetch & 0xf) != 0)
                {
                    matchLength = (fetch & 0xf) + 2;
                    src += 2;
                }
                else
                {
                    matchLength = source[src + 2];
                    src += 3;
                }
                for (int i = 0; i < matchLength; i++)
                    destination[dst + i] = destination[offset + i];
                dst += matchLength;
                while (lastHashed < dst - matchLength)
                    Hash(destination, ++lastHashed, hashtable);
                lastHashed = dst - 1;
            }
            else if (dst < Math.Max(size, LiteralTail) - LiteralTail)
            {
                destination[dst++] = source[src++];
                cword >>= 1;
                while (lastHashed < dst - 3)
                    Hash(destination, ++lastHashed, hashtable);
            }
            else
            {
                // The tail is literals only; its control words carry no information.
                while (dst < size)
                {
                    if (cword == 1)
                    {
                        src += 4;
                        cword = 0x80000000;
                    }
                    destination[dst++] = source[src++];
                    cword >>= 1;
                }
                return destination;
            }
        }
    }

    private static void Hash(byte[] data, int position, int[] hashtable)
    {
        int fetch = data[position] | (data[position + 1] << 8) | (data[position + 2] << 16);
        hashtable[((fetch >> 12) ^ fetch) & (HashValues - 1)] = position;
    }
}
