namespace FileTransfer
{
    using System;

    /// <summary>The total size of one transfer direction and the percentage a byte count reaches of it.</summary>
    internal class TransferProgress
    {
        /// <summary>The expected number of bytes; 0 when unknown.</summary>
        internal long TotalBytes;

        // The same total under the names the engines set it by.
        internal long TotalLength { get { return this.TotalBytes; } set { this.TotalBytes = value; } }
        internal long TotalSize { get { return this.TotalBytes; } set { this.TotalBytes = value; } }

        public void SetTotalBytes(long total)
        {
            this.TotalBytes = total;
        }

        /// <summary>The percentage of the total the bytes make, 0 to 100; 0 while the total is unknown.</summary>
        public int ComputePercent(long bytes)
        {
            if (this.TotalBytes <= 0)
            {
                return 0;
            }
            long percent = bytes * 100 / this.TotalBytes;
            return (int) Math.Max(0, Math.Min(100, percent));
        }

        public int GetPercentDone(long bytes) { return this.ComputePercent(bytes); }

        public int GetProgress(long bytes) { return this.ComputePercent(bytes); }
    }
}
