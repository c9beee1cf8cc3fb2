/*
 * Reads a zlib stream. The first Read checks the two-byte header, the base FilterReader supplies
 * the data, and each chunk it returns is added to an Adler-32 checksum. VerifyChecksum then reads
 * the four-byte trailer and compares it with that checksum byte by byte, throwing on the first
 * difference.
 */
namespace FileTransfer
{
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Security.Permissions;

    internal sealed partial class ZlibInputStream : FilterReader
    {
        private static int TrailerLength;
        private bool headerRead;
        private Adler32 checksum;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ZlibInputStream(StreamWrapper input) : this(input, true)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadHeader()
        {
            // End of input (-1) in either header byte throws.
            int cmf = this.InputReader.ReadNextByte();
            if (cmf == -1)
            {
                throw new IOException(StringTable.StringLookup.GetString(411428));
            }
            int flags = this.InputReader.ReadNextByte();
            if (flags == -1)
            {
                throw new IOException(StringTable.StringLookup.GetString(411428));
            }
            // The low four bits of the first byte must be 8, the deflate method.
            if ((cmf & 15) != 8)
            {
                throw new IOException(StringTable.StringLookup.GetString(411486));
            }
            // A first byte above 0x7f has a window field above 7 and is rejected.
            if (cmf > 0x7f)
            {
                throw new IOException(StringTable.StringLookup.GetString(411624));
            }
            // Bit 0x20 of the flags byte asks for a preset dictionary, which is rejected.
            if ((flags & 0x20) == 0x20)
            {
                throw new IOException(StringTable.StringLookup.GetString(411686));
            }
            // The two bytes read as one 16-bit number must be a multiple of 31; for example, 0x78
            // 0x9C gives 30876 = 31 × 996.
            if ((((cmf << 8) + flags) % 0x1f) != 0)
            {
                throw new IOException(StringTable.StringLookup.GetString(411752));
            }
            // Counts the two header bytes in TotalIn.
            this.TotalIn += 2L;
            this.headerRead = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int Read(byte[] buffer, int offset, int count)
        {
            if (!this.headerRead)
            {
                this.ReadHeader();
            }
            int read = base.Read(buffer, offset, count);
            if (read > 0)
            {
                this.checksum.Update(buffer, offset, read);
            }
            return read;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override void VerifyChecksum()
        {
            // Compares only as many bytes as ReadRawBytes returns.
            byte[] expected = this.ReadRawBytes(TrailerLength);
            byte[] actual = this.checksum.GetBytes();
            for (int i = 0; i < expected.Length; i++)
            {
                if (expected[i] != actual[i])
                {
                    throw new ProtocolException(0x7f, StringTable.StringLookup.GetString(411808));
                }
            }
        }

        static ZlibInputStream()
        {
            TrailerLength = 4;
        }
    }
}
