namespace FileTransfer
{
    internal sealed partial class ZlibInputStream
    {
        /// <summary>Reads zlib data; without a header the data starts at once.</summary>
        public ZlibInputStream(StreamWrapper input, bool expectHeader) : base(input)
        {
            this.checksum = new Adler32();
            this.headerRead = !expectHeader;
        }
    }
}
