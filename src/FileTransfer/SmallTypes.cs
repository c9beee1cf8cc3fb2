namespace FileTransfer
{
    using System;
    using System.IO;

    /// <summary>A running CRC-32 (the yEnc and zip checksum).</summary>
    internal sealed class ChunkInfo
    {
        private static readonly uint[] Table = BuildTable();
        private uint crc = 0xffffffff;

        private static uint[] BuildTable()
        {
            uint[] table = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++)
                {
                    c = ((c & 1) != 0) ? (0xedb88320 ^ (c >> 1)) : (c >> 1);
                }
                table[n] = c;
            }
            return table;
        }

        /// <summary>One step of the CRC register over a byte, with no pre- or post-inversion.</summary>
        internal static uint UpdateCrc(uint crc, byte value)
        {
            return Table[(crc ^ value) & 0xff] ^ (crc >> 8);
        }

        /// <summary>Adds a byte.</summary>
        public void AddByte(int value)
        {
            this.crc = UpdateCrc(this.crc, (byte) value);
        }

        /// <summary>The CRC-32 of the bytes added so far.</summary>
        public long GetCrc()
        {
            return this.crc ^ 0xffffffff;
        }
    }

    /// <summary>Reads bytes held in memory.</summary>
    internal sealed class MemoryByteSource : StreamWrapper
    {
        public MemoryByteSource(byte[] data) : this(data, 0, (data == null) ? 0 : data.Length)
        {
        }

        public MemoryByteSource(byte[] data, int offset, int count) : base(new MemoryStream(data ?? new byte[0], offset, count, false))
        {
        }
    }

    /// <summary>A signed big number as big-endian two's complement bytes.</summary>
    internal sealed class ByteValueSource
    {
        private readonly byte[] bytes;

        public ByteValueSource(byte[] bigEndian)
        {
            this.bytes = (byte[]) bigEndian.Clone();
        }

        public byte[] ToByteArray()
        {
            return (byte[]) this.bytes.Clone();
        }
    }

    /// <summary>Chooses which names of a folder a listing keeps.</summary>
    internal interface NameFilter
    {
        bool MatchesSuffix(FileHandle folder, string name);
    }

    /// <summary>Walks a sequence: MoveNext tells whether another item is there, Current takes it.</summary>
    internal abstract class CursorBase
    {
        public abstract bool MoveNext();

        public abstract object Current();
    }
}

namespace nsoftware.BribeNex.Bootstrap
{
    /// <summary>
    /// Start-up work of the library before a component is built. The numbered texts need none,
    /// so there is nothing to do.
    /// </summary>
    internal static class RuntimeInitializer
    {
        internal static void Initialize()
        {
        }
    }
}
