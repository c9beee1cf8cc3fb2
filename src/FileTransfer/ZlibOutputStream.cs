/*
 * Writes a zlib stream: a fixed two-byte header, the data passed through the base FilterWriter,
 * and a trailer holding the Adler-32 checksum of the bytes given to Write. Header and trailer go
 * to RawOutput directly rather than through Write, so they stay out of the checksum.
 */
namespace FileTransfer
{
    using System.Runtime.CompilerServices;
    using System.Security.Permissions;

    internal sealed class ZlibOutputStream : FilterWriter
    {
        private static byte[] Header;
        private Adler32 checksum;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ZlibOutputStream(StreamWrapper output) : base(output)
        {
            this.checksum = new Adler32();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Write(byte[] buffer, int offset, int count)
        {
            base.Write(buffer, offset, count);
            this.checksum.Update(buffer, offset, count);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override void WriteHeader()
        {
            this.RawOutput.WriteBytes(Header, 0, Header.Length);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override void WriteTrailer()
        {
            byte[] buffer = this.checksum.GetBytes();
            this.RawOutput.WriteBytes(buffer, 0, buffer.Length);
        }

        static ZlibOutputStream()
        {
            // The header 0x78 0x9C passes each check in ZlibInputStream.ReadHeader, including the
            // multiple-of-31 test.
            byte[] buffer = new byte[2];
            buffer[0] = 120;
            buffer[1] = 0x9c;
            Header = buffer;
        }
    }
}
