// The one IBuffer of the build: the class of HelperUtility/IBuffer.cs, public here so that
// WebSocketWrapper and HelperUtility share it (HelperUtility leaves its copy out).
namespace WebSocketWrapper
{
    public class IBuffer
    {
        private int _writePosition;
        private int _readPosition;
        private byte[] _buffer;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IBuffer(int FBufSize)
        {
            this._buffer = new byte[FBufSize];
        }

        /// <summary>
        /// Read never passes write, so this is never negative.
        /// </summary>
        public int BufUsed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._writePosition - this._readPosition;
            }
        }

        public int TotalBuffSize
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._buffer.Length;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Write(byte[] Data, int Length)
        {
            // Compacts only when the tail lacks room; storage is never grown here.
            if (this._buffer.Length - _writePosition < Length)
            {
                this.JiggleABit();
            }
            int num = Length;
            System.Array.Copy(Data, 0, this._buffer, _writePosition, num);
            _writePosition += num;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WriteAndExtend(byte[] Data, int Length)
        {
            if (this._buffer.Length - _writePosition < Length)
            {
                this.JiggleABit();
            }
            if (this._buffer.Length - _writePosition < Length)
            {
                // Grows only after compaction still leaves too little room, and to the exact size
                // needed: write 7 plus 12 bytes gives 19, with no spare capacity.
                System.Array.Resize(ref this._buffer, _writePosition + Length);
            }
            int num = Length;
            System.Array.Copy(Data, 0, this._buffer, _writePosition, num);
            _writePosition += num;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Read(byte[] data, int length)
        {
            int num = this._writePosition - this._readPosition;
            if (num <= 0)
            {
                return;
            }
            int num2;
            // Copies at most what is stored, so a larger length leaves the end of data untouched.
            if (length < num)
            {
                num2 = length;
            }
            else
            {
                num2 = num;
            }
            System.Array.Copy(this._buffer, this._readPosition, data, 0, num2);
            this._readPosition += num2;
            // Once fully drained, both positions go back to 0 so later writes use the whole buffer
            // without compacting.
            if (this._readPosition == this._writePosition)
            {
                this._readPosition = 0;
                this._writePosition = 0;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Peek(byte[] data, int length)
        {
            int num = this._writePosition - this._readPosition;
            if (num <= 0)
            {
                return;
            }
            int num2;
            if (length < num)
            {
                num2 = length;
            }
            else
            {
                num2 = num;
            }
            // Same copy as Read, but the read position stays put, so the bytes are returned again
            // next time.
            System.Array.Copy(this._buffer, this._readPosition, data, 0, num2);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void JiggleABit()
        {
            int num = this._writePosition - this._readPosition;
            if (num <= 0)
            {
                return;
            }
            System.Array.Copy(this._buffer, this._readPosition, this._buffer, 0, num);
            this._writePosition -= this._readPosition;
            this._readPosition = 0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Clear()
        {
            // Zeroes the old contents as well as resetting both positions.
            System.Array.Clear(this._buffer, 0, this._buffer.Length);
            this._readPosition = 0;
            this._writePosition = 0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetAllData(byte[] data)
        {
            // The data array must hold at least BufUsed bytes.
            this.Read(data, this.BufUsed);
        }
    }
}
