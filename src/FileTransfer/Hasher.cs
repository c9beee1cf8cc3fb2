namespace FileTransfer
{
    using System.Runtime.CompilerServices;
    using System.Security.Permissions;

    /// <summary>
    /// Keystream for the classic archive cipher: three 32-bit keys advanced with CRC-32 and a
    /// multiply-add step. The keys start at the format's fixed constants; the password then goes
    /// through Update before NextByte is used.
    /// </summary>
    internal sealed class Hasher
    {
        private uint key0;
        private uint key1;
        private uint key2;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Hasher()
        {
            this.key0 = 0x12345678;
            this.key1 = 0x23456789;
            this.key2 = 0x34567890;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte NextByte()
        {
            // Depends only on the low 16 bits of key2.
            uint temp = (this.key2 & 0xffff) | 2;
            return (byte) ((temp * (temp ^ 1)) >> 8);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update(byte value)
        {
            this.key0 = ChunkInfo.UpdateCrc(this.key0, value);
            this.key1 += this.key0 & 0xff;
            this.key1 = (this.key1 * 0x8088405) + 1;
            this.key2 = ChunkInfo.UpdateCrc(this.key2, (byte) (this.key1 >> 0x18));
        }
    }
}
