namespace FileTransfer
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>Base of the running checksums (Adler-32).</summary>
    internal abstract class ChecksumBase
    {
    }

    /// <summary>Receives bytes a writer produces.</summary>
    internal abstract class DataSink
    {
        public abstract void Write(byte[] buffer, int offset, int count);
    }

    /// <summary>Base of the buffered byte writers (DeflateWriter).</summary>
    internal abstract class StreamWriterBase
    {
    }

    /// <summary>
    /// Collects bits least significant first, as deflate packs them, and hands out the whole
    /// bytes.
    /// </summary>
    internal sealed class BitWriter
    {
        private readonly List<byte> bytes = new List<byte>();
        private int readIndex;
        private uint bitBuffer;
        private int bitCount;

        public void WriteBits(int value, int count)
        {
            this.bitBuffer |= (uint) (value & ((1 << count) - 1)) << this.bitCount;
            this.bitCount += count;
            while (this.bitCount >= 8)
            {
                this.bytes.Add((byte) this.bitBuffer);
                this.bitBuffer >>= 8;
                this.bitCount -= 8;
            }
        }

        /// <summary>Pads the last partial byte with zero bits.</summary>
        public void AlignToByte()
        {
            if (this.bitCount > 0)
            {
                this.bytes.Add((byte) this.bitBuffer);
                this.bitBuffer = 0;
                this.bitCount = 0;
            }
        }

        /// <summary>True when no whole byte is waiting to be read.</summary>
        public bool IsFlushed()
        {
            return this.readIndex == this.bytes.Count;
        }

        public int Read(byte[] output, int offset, int length)
        {
            int count = Math.Min(length, this.bytes.Count - this.readIndex);
            this.bytes.CopyTo(this.readIndex, output, offset, count);
            this.readIndex += count;
            if (this.readIndex == this.bytes.Count)
            {
                this.bytes.Clear();
                this.readIndex = 0;
            }
            return count;
        }

        public void Reset()
        {
            this.bytes.Clear();
            this.readIndex = 0;
            this.bitBuffer = 0;
            this.bitCount = 0;
        }
    }

    /// <summary>
    /// The state of a deflate compressor: the input it was given, the sliding window, the output
    /// bits not yet read, and the stage (0 running, 1 finish, 2 finished, 3 flush).
    /// </summary>
    internal abstract class DeflateEngineBase
    {
        /// <summary>Ends a hash chain.</summary>
        protected const short NoPosition = -1;

        protected internal byte[] Input;
        protected internal int InputOffset;
        protected internal int InputEnd;
        protected internal byte[] Window;
        protected internal int StringStart;
        protected internal int WindowFill;
        protected internal int State;
        protected internal long TotalIn;
        protected internal BitWriter Pending;

        public virtual void Reset()
        {
            this.Input = null;
            this.InputOffset = 0;
            this.InputEnd = 0;
            this.StringStart = 0;
            this.WindowFill = 0;
            this.State = 0;
            this.TotalIn = 0;
            this.Pending.Reset();
        }

        /// <summary>Compresses what it can into output and returns the number of bytes written.</summary>
        public abstract int Write(byte[] output, int offset, int length);

        public void SetInput(byte[] input, int offset, int count)
        {
            this.Input = input;
            this.InputOffset = offset;
            this.InputEnd = offset + count;
            this.TotalIn += count;
        }

        public bool NeedsInput()
        {
            return this.InputOffset >= this.InputEnd;
        }

        /// <summary>Asks for everything given so far to be put out in a block that is not the last.</summary>
        public void Flush()
        {
            this.State = 3;
        }

        /// <summary>Asks for everything given so far to be put out, ending the stream.</summary>
        public void Finish()
        {
            this.State = 1;
        }

        public bool IsFinished()
        {
            return this.State == 2 && this.Pending.IsFlushed();
        }

        protected int ReadPending(byte[] output, int offset, int length)
        {
            return this.Pending.Read(output, offset, length);
        }

        /// <summary>Runs the compressor until it has nothing more to give for now.</summary>
        public void Drain(Action<byte[], int, int> target)
        {
            byte[] buffer = new byte[4096];
            int count;
            while ((count = this.Write(buffer, 0, buffer.Length)) > 0)
            {
                target(buffer, 0, count);
            }
        }
    }

    /// <summary>
    /// Compresses what is written to it into the output with the deflate compressor; subclasses
    /// add a header before the data and a trailer after it (zlib).
    /// </summary>
    internal abstract class FilterWriter
    {
        protected internal DeflateWriter RawOutput;
        private readonly DeflateCompressor compressor;
        private bool headerWritten;

        protected FilterWriter(StreamWrapper output)
        {
            this.RawOutput = new DeflateWriter(output, null);
            this.compressor = new DeflateCompressor();
        }

        public void SetLevel(int level)
        {
            this.compressor.SetCompressionLevel(level);
        }

        public virtual void Write(byte[] buffer, int offset, int count)
        {
            if (!this.headerWritten)
            {
                this.WriteHeader();
                this.headerWritten = true;
            }
            this.compressor.SetInput(buffer, offset, count);
            while (!this.compressor.NeedsInput())
            {
                this.compressor.Drain(this.RawOutput.WriteBytes);
            }
            this.compressor.Drain(this.RawOutput.WriteBytes);
        }

        /// <summary>Puts out every byte written so far, keeping the stream open.</summary>
        public void Flush()
        {
            this.compressor.Flush();
            this.compressor.Drain(this.RawOutput.WriteBytes);
            this.RawOutput.Finish();
        }

        /// <summary>Ends the compressed data and writes the trailer.</summary>
        public void Finish()
        {
            if (!this.headerWritten)
            {
                this.WriteHeader();
                this.headerWritten = true;
            }
            this.compressor.Finish();
            while (!this.compressor.IsFinished())
            {
                this.compressor.Drain(this.RawOutput.WriteBytes);
            }
            this.WriteTrailer();
            this.RawOutput.Complete();
        }

        protected internal virtual void WriteHeader()
        {
        }

        protected internal virtual void WriteTrailer()
        {
        }
    }

    /// <summary>
    /// Decompresses deflate data read from the input; subclasses read a header before the data
    /// and check a trailer after it (zlib). Bytes after the data stay unread for the trailer.
    /// </summary>
    internal abstract class FilterReader
    {
        protected internal StreamWrapper InputReader;
        protected internal long TotalIn;
        private readonly Inflater inflater = new Inflater();
        private byte[] ready = new byte[0];
        private int readyIndex;
        private bool ended;

        protected FilterReader(StreamWrapper input)
        {
            this.InputReader = input;
        }

        public virtual int Read(byte[] buffer, int offset, int count)
        {
            while (this.readyIndex == this.ready.Length && !this.ended)
            {
                byte[] produced = this.inflater.Inflate();
                if (produced.Length > 0)
                {
                    this.ready = produced;
                    this.readyIndex = 0;
                }
                else if (this.inflater.Finished)
                {
                    this.ended = true;
                    this.VerifyChecksum();
                }
                else
                {
                    int next = this.InputReader.ReadNextByte();
                    if (next == -1)
                    {
                        throw new IOException("Unexpected end of compressed data.");
                    }
                    this.TotalIn++;
                    this.inflater.Feed(new byte[] { (byte) next }, 0, 1);
                }
            }
            int available = Math.Min(count, this.ready.Length - this.readyIndex);
            Array.Copy(this.ready, this.readyIndex, buffer, offset, available);
            this.readyIndex += available;
            return available;
        }

        /// <summary>Reads raw bytes that follow the compressed data.</summary>
        protected internal byte[] ReadRawBytes(int count)
        {
            byte[] result = new byte[count];
            for (int i = 0; i < count; i++)
            {
                int next = this.InputReader.ReadNextByte();
                if (next == -1)
                {
                    throw new IOException("Unexpected end of compressed data.");
                }
                this.TotalIn++;
                result[i] = (byte) next;
            }
            return result;
        }

        protected internal virtual void VerifyChecksum()
        {
        }
    }

    /// <summary>
    /// A deflate decoder that takes its input in pieces. Whole blocks are decoded as soon as all
    /// their bytes are there; a block cut short is decoded again once more input arrives.
    /// </summary>
    internal sealed class Inflater
    {
        private static readonly int[] LengthBase = { 3, 4, 5, 6, 7, 8, 9, 10, 11, 13, 15, 17, 19, 23, 27, 31, 35, 43, 51, 59, 67, 83, 99, 115, 131, 163, 195, 227, 258 };
        private static readonly int[] LengthExtra = { 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 1, 1, 2, 2, 2, 2, 3, 3, 3, 3, 4, 4, 4, 4, 5, 5, 5, 5, 0 };
        private static readonly int[] DistanceBase = { 1, 2, 3, 4, 5, 7, 9, 13, 17, 25, 33, 49, 65, 97, 129, 193, 257, 385, 513, 769, 1025, 1537, 2049, 3073, 4097, 6145, 8193, 12289, 16385, 24577 };
        private static readonly int[] DistanceExtra = { 0, 0, 0, 0, 1, 1, 2, 2, 3, 3, 4, 4, 5, 5, 6, 6, 7, 7, 8, 8, 9, 9, 10, 10, 11, 11, 12, 12, 13, 13 };
        private static readonly int[] CodeLengthOrder = { 16, 17, 18, 0, 8, 7, 9, 6, 10, 5, 11, 4, 12, 3, 13, 2, 14, 1, 15 };

        private sealed class NeedInput : Exception
        {
        }

        private sealed class Huffman
        {
            internal readonly int[] Counts = new int[16];
            internal readonly int[] Symbols;

            internal Huffman(int[] lengths, int count)
            {
                this.Symbols = new int[count];
                for (int i = 0; i < count; i++)
                {
                    this.Counts[lengths[i]]++;
                }
                this.Counts[0] = 0;
                int[] offsets = new int[16];
                for (int len = 1; len < 16; len++)
                {
                    offsets[len] = offsets[len - 1] + this.Counts[len - 1];
                }
                for (int i = 0; i < count; i++)
                {
                    if (lengths[i] != 0)
                    {
                        this.Symbols[offsets[lengths[i]]++] = i;
                    }
                }
            }
        }

        private readonly List<byte> input = new List<byte>();
        private readonly List<byte> history = new List<byte>();
        private int position;
        private int bitBuffer;
        private int bitCount;
        private bool lastBlock;

        internal bool Finished { get; private set; }

        internal void Feed(byte[] data, int offset, int count)
        {
            for (int i = 0; i < count; i++)
            {
                this.input.Add(data[offset + i]);
            }
        }

        /// <summary>The bytes of the blocks that could be decoded with the input given so far.</summary>
        internal byte[] Inflate()
        {
            int start = this.history.Count;
            while (!this.Finished)
            {
                int savedPosition = this.position, savedBuffer = this.bitBuffer, savedCount = this.bitCount, savedLength = this.history.Count;
                try
                {
                    this.DecodeBlock();
                }
                catch (NeedInput)
                {
                    this.position = savedPosition;
                    this.bitBuffer = savedBuffer;
                    this.bitCount = savedCount;
                    this.history.RemoveRange(savedLength, this.history.Count - savedLength);
                    break;
                }
                if (this.lastBlock)
                {
                    this.Finished = true;
                }
            }
            byte[] produced = new byte[this.history.Count - start];
            this.history.CopyTo(start, produced, 0, produced.Length);
            // Only the last 32K are needed for later back references.
            if (this.history.Count > 65536)
            {
                this.history.RemoveRange(0, this.history.Count - 32768);
            }
            this.input.RemoveRange(0, this.position);
            this.position = 0;
            return produced;
        }

        private int Bits(int need)
        {
            while (this.bitCount < need)
            {
                if (this.position >= this.input.Count)
                {
                    throw new NeedInput();
                }
                this.bitBuffer |= this.input[this.position++] << this.bitCount;
                this.bitCount += 8;
            }
            int value = this.bitBuffer & ((1 << need) - 1);
            this.bitBuffer >>= need;
            this.bitCount -= need;
            return value;
        }

        private int Decode(Huffman h)
        {
            int code = 0, first = 0, index = 0;
            for (int len = 1; len < 16; len++)
            {
                code |= this.Bits(1);
                int count = h.Counts[len];
                if (code - count < first)
                {
                    return h.Symbols[index + (code - first)];
                }
                index += count;
                first += count;
                first <<= 1;
                code <<= 1;
            }
            throw new IOException("Invalid compressed data.");
        }

        private void DecodeBlock()
        {
            this.lastBlock = this.Bits(1) == 1;
            int type = this.Bits(2);
            if (type == 0)
            {
                this.bitBuffer = 0;
                this.bitCount = 0;
                int length = this.Bits(16);
                int complement = this.Bits(16);
                if (length != (~complement & 0xffff))
                {
                    throw new IOException("Invalid stored block.");
                }
                if (this.position + length > this.input.Count)
                {
                    throw new NeedInput();
                }
                for (int i = 0; i < length; i++)
                {
                    this.history.Add(this.input[this.position++]);
                }
                return;
            }
            Huffman literals, distances;
            if (type == 1)
            {
                int[] lengths = new int[288];
                for (int i = 0; i < 288; i++)
                {
                    lengths[i] = (i < 144) ? 8 : (i < 256) ? 9 : (i < 280) ? 7 : 8;
                }
                literals = new Huffman(lengths, 288);
                int[] distanceLengths = new int[30];
                for (int i = 0; i < 30; i++)
                {
                    distanceLengths[i] = 5;
                }
                distances = new Huffman(distanceLengths, 30);
            }
            else if (type == 2)
            {
                int literalCount = this.Bits(5) + 257;
                int distanceCount = this.Bits(5) + 1;
                int codeCount = this.Bits(4) + 4;
                int[] codeLengths = new int[19];
                for (int i = 0; i < codeCount; i++)
                {
                    codeLengths[CodeLengthOrder[i]] = this.Bits(3);
                }
                Huffman codeTree = new Huffman(codeLengths, 19);
                int[] lengths = new int[literalCount + distanceCount];
                for (int i = 0; i < lengths.Length;)
                {
                    int symbol = this.Decode(codeTree);
                    if (symbol < 16)
                    {
                        lengths[i++] = symbol;
                        continue;
                    }
                    int repeat, value = 0;
                    if (symbol == 16)
                    {
                        if (i == 0)
                        {
                            throw new IOException("Invalid compressed data.");
                        }
                        value = lengths[i - 1];
                        repeat = 3 + this.Bits(2);
                    }
                    else if (symbol == 17)
                    {
                        repeat = 3 + this.Bits(3);
                    }
                    else
                    {
                        repeat = 11 + this.Bits(7);
                    }
                    while (repeat-- > 0 && i < lengths.Length)
                    {
                        lengths[i++] = value;
                    }
                }
                int[] literalLengths = new int[literalCount];
                Array.Copy(lengths, literalLengths, literalCount);
                int[] distanceLengths = new int[distanceCount];
                Array.Copy(lengths, literalCount, distanceLengths, 0, distanceCount);
                literals = new Huffman(literalLengths, literalCount);
                distances = new Huffman(distanceLengths, distanceCount);
            }
            else
            {
                throw new IOException("Invalid compressed block type.");
            }
            while (true)
            {
                int symbol = this.Decode(literals);
                if (symbol < 256)
                {
                    this.history.Add((byte) symbol);
                }
                else if (symbol == 256)
                {
                    return;
                }
                else
                {
                    symbol -= 257;
                    int length = LengthBase[symbol] + this.Bits(LengthExtra[symbol]);
                    int distanceSymbol = this.Decode(distances);
                    int distance = DistanceBase[distanceSymbol] + this.Bits(DistanceExtra[distanceSymbol]);
                    if (distance > this.history.Count)
                    {
                        throw new IOException("Invalid compressed data.");
                    }
                    int from = this.history.Count - distance;
                    for (int i = 0; i < length; i++)
                    {
                        this.history.Add(this.history[from + i]);
                    }
                }
            }
        }
    }

    /// <summary>
    /// The compression of a data channel (zlib format): what is sent is compressed and flushed
    /// at each call, what arrives is decompressed as far as it goes.
    /// </summary>
    internal sealed class ResponseBuffer
    {
        private readonly DeflateCompressor compressor = new DeflateCompressor();
        private readonly Inflater inflater = new Inflater();
        private bool headerSent;
        private int headerBytesSkipped;

        /// <summary>Sets the compression level (1 to 6).</summary>
        public void SetCompressionLevel(int level)
        {
            this.compressor.SetCompressionLevel(level);
        }

        /// <summary>Compresses the bytes and returns all output they give, header first.</summary>
        public byte[] Compress(byte[] data, int offset, int count)
        {
            MemoryStream output = new MemoryStream();
            if (!this.headerSent)
            {
                output.WriteByte(0x78);
                output.WriteByte(0x9c);
                this.headerSent = true;
            }
            this.compressor.SetInput(data, offset, count);
            while (!this.compressor.NeedsInput())
            {
                this.compressor.Drain(output.Write);
            }
            this.compressor.Flush();
            this.compressor.Drain(output.Write);
            return output.ToArray();
        }

        /// <summary>Decompresses the bytes, returning what can be decoded so far.</summary>
        public byte[] Decompress(byte[] data, int offset, int count)
        {
            while (this.headerBytesSkipped < 2 && count > 0)
            {
                this.headerBytesSkipped++;
                offset++;
                count--;
            }
            this.inflater.Feed(data, offset, count);
            return this.inflater.Inflate();
        }

        /// <summary>Ends the filter.</summary>
        public void Reset()
        {
            this.compressor.Reset();
        }
    }
}
