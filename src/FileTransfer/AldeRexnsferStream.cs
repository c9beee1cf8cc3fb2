/*
 * Converts data between encodings in both directions on one instance: Run(1), reached through
 * Begin, decodes, and Run(2), reached through Finish, encodes, with the mode field choosing the
 * codec. At the start of each run, RunCore picks the input and output from caller-supplied
 * streams, file paths or byte arrays and stores them in the source and sink fields, which every
 * codec method reads and writes directly. The codecs cover base64, a uuencode-style format with a
 * named header, quoted-printable style escaping, percent escaping, hex, HTML entities, UTF-7 style
 * runs, yEnc-style parts with CRC checks, digests, HMACs and UTF-8 conversion. Progress goes out
 * in fixed percentage steps to the host given to the constructor. Only one run may be active at a
 * time.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace FileTransfer
{
    /// <summary>
    /// Each instance keeps one conversion's settings and shares its source, sink, work buffers and
    /// cursor fields among all the codec methods. Those methods therefore assume the state that
    /// RunCore sets up, and they must not run concurrently on the same instance.
    /// </summary>
    sealed class AldeRexnsferStream : TraceRecorder
    {
        /// <summary>
        /// Algorithm names read from the string table. Encoding modes 6 and 7 pass them to
        /// HashAlgorithm.Create, and ComputeHmac accepts only these two as the first part of
        /// digestName.
        /// </summary>
        static string Md5AlgorithmName = StringTable.StringLookup.GetString(282332);
        static string Sha1AlgorithmName = StringTable.StringLookup.GetString(282342);

        /// <summary>
        /// HMAC key for encoding mode 10, filled by SetHexBytes; it stays empty until set.
        /// </summary>
        byte[] keyBytes = IEngineAccess.EmptyBytes;
        /// <summary>
        /// Read by ComputeHmac, which splits it at a table separator: the first part picks the
        /// algorithm and an optional second part gives a bit count that truncates the digest.
        /// </summary>
        string digestName = Sha1AlgorithmName;
        /// <summary>
        /// Zero while idle. RunCore claims it with the operation number under engineLock and clears
        /// it in its finally block, so an overlapping Run fails instead of sharing source and sink.
        /// </summary>
        int activeOperation = 0;
        /// <summary>
        /// The run's input and output. They are resolved at the start of RunCore and set back to
        /// null by CloseStreams, and the codec methods use them directly.
        /// </summary>
        internal StreamWrapper source;
        internal StreamWrapper sink;
        /// <summary>
        /// Percent between progress notifications; zero turns progress off. progressCount is the
        /// index of the next threshold, so the next notification fires at progressStep *
        /// progressCount percent.
        /// </summary>
        int progressStep = 1;
        int progressCount = 1;
        /// <summary>
        /// Bytes the source had left when the run started. Zero, including after a failed length
        /// query, disables UpdateProgress.
        /// </summary>
        int totalLength = 0;
        bool progressEnabled = true;
        /// <summary>
        /// Exposed as GetKeepOpen and SetKeepOpen. When false, OpenOutputFile refuses an existing
        /// path; the value is also passed to RollingFileStream.
        /// </summary>
        bool overwrite = false;

        /// <summary>
        /// Selects the codec in both directions, and the same number can mean unrelated codecs: 4
        /// runs DecodeEscapedText when decoding but DecodeHexDump when encoding.
        /// </summary>
        protected internal int mode;

        /// <summary>
        /// Decoding mode 0 fills it from the header, prefixed with its old value when that ended in
        /// a directory separator, and decoding mode 5 fills it from the header line. Encoding modes
        /// 0 and 5 write it into their headers.
        /// </summary>
        string fileName = "";

        /// <summary>
        /// Text that EncodeUuencode writes between the header marker and the name; ReadEncodedName
        /// replaces it with whatever it finds in that position.
        /// </summary>
        string fileMode = StringTable.StringLookup.GetString(328146);

        /// <summary>
        /// In-memory ends used when no pending stream or path applies: decoding reads encodedBytes
        /// and stores its result in decodedBytes, and encoding does the reverse. The paths take
        /// precedence over the arrays as resolved in RunCore.
        /// </summary>
        byte[] encodedBytes = IEngineAccess.EmptyBytes;
        byte[] decodedBytes = IEngineAccess.EmptyBytes;
        string encodedPath = IEngineAccess.Empty;
        string decodedPath = IEngineAccess.Empty;

        /// <summary>
        /// Caller-supplied streams that take precedence over paths and arrays. Because ownsSource
        /// and ownsSink stay false for them, CloseStreams leaves them open, and they persist across
        /// runs until ResetBuffers.
        /// </summary>
        StreamWrapper pendingSource = null;
        StreamWrapper pendingSink = null;
        /// <summary>
        /// Set only when RunCore created the stream itself; only owned streams are closed after the
        /// run.
        /// </summary>
        bool ownsSource = false;
        bool ownsSink = false;
        /// <summary>
        /// True while output goes to a file; encoding mode 0 uses it to decide whether encodedPath
        /// can stand in for a missing name.
        /// </summary>
        bool writingToFile = false;
        /// <summary>
        /// Base64 wrap column. The column grows by 4 per output group and is compared for equality,
        /// so the default 76 inserts CR LF after every 19 groups.
        /// </summary>
        int lineWidth = 76;
        /// <summary>
        /// Passed to RollingFileStream as its size argument, and read and written through the first
        /// option that ProcessCommand handles.
        /// </summary>
        long maxFileSize = 0;
        /// <summary>
        /// Shared cursors: bufferIndex picks which of the two line buffers is current, and
        /// readPosition and writePosition index workBuffer and currentBuffer during the
        /// uuencode-style and quoted-printable codecs. FlushQuotedLine carries writePosition over
        /// to the next line.
        /// </summary>
        internal int bufferIndex = 0;
        internal int readPosition = -1;
        internal int writePosition = -1;

        /// <summary>
        /// FlushQuotedLine alternates between the two line buffers, so the overflow of a line can
        /// be copied into the idle one before the line is written. workBuffer holds raw header and
        /// line input.
        /// </summary>
        internal byte[][] buffers = null;
        internal byte[] workBuffer = null;
        internal byte[] currentBuffer = null;
        /// <summary>
        /// Part size for yEnc-style output. Zero, or a size not smaller than the input, produces a
        /// single unsplit part.
        /// </summary>
        long splitSize = 0;

        /// <summary>
        /// Encoded bytes per yEnc-style output line. An escape can push a line one byte past this,
        /// and the line buffer allows for that.
        /// </summary>
        int yencLineLength = 128;
        /// <summary>
        /// CRC policy for yEnc-style data: 0 computes no file CRC and skips checking, 1 checks the
        /// file CRC only when the trailer carries one, and any other value requires it.
        /// </summary>
        int crcMode = 2;

        /// <summary>
        /// Holds the file index from a RollingFileReader source after decoding or from a
        /// RollingFileStream sink after encoding; other runs leave it unchanged.
        /// </summary>
        int resultCode = 0;
        /// <summary>
        /// Switches the UTF-7 style codecs to a variant that starts runs with '&amp;' and uses ','
        /// in place of '/' inside runs. In this variant the encoder also passes all printable ASCII
        /// through directly.
        /// </summary>
        bool urlSafe = false;

        /// <summary>
        /// Receives progress notifications. It is null when the constructor's owner does not
        /// implement INetcodeHost, and progress is then dropped.
        /// </summary>
        INetcodeHost host = null;

        /// <summary>
        /// Static tables shared by all instances and refilled by every constructor through
        /// InitializeAlphabets. They hold the 64 base64 symbols and a reverse map from ASCII code
        /// to symbol value, with '=' mapped to the sentinel 99.
        /// </summary>
        static char[] base64Alphabet = new char[64];

        static sbyte[] base64Lookup = new sbyte[128];
        static int base64LookupLength = base64Lookup.Length;

        /// <summary>
        /// Whether encoding mode 1 inserts CR LF line breaks at lineWidth.
        /// </summary>
        bool emitLineBreaks = true;

        /// <summary>
        /// Indexed by byte value minus 32, for codes 32 to 127. A true entry lets EncodeUrlEscape
        /// copy that byte unchanged, and a false entry makes it a percent escape; SetPrintable
        /// edits single entries.
        /// </summary>
        internal bool[] printableMap = new bool[] {
            false,  false,  false,  false,  false,  false,  false,  false,
            false,  false,  true ,  false,  false,  true ,  true ,  false,
            true ,  true ,  true ,  true ,  true ,  true ,  true ,  true ,
            true ,  true ,  false,  false , false,  false , false,  false,
            true ,  true ,  true ,  true , true, true, true,  true,
            true ,  true ,  true ,  true , true, true, true,  true,
            true ,  true ,  true ,  true , true, true, true,  true,
            true ,  true ,  true ,  false, false,  false,  false,  true,
            false,  true ,  true ,  true , true, true, true,  true,
            true ,  true ,  true ,  true , true, true, true,  true,
            true ,  true ,  true ,  true , true, true, true,  true,
            true ,  true ,  true ,  false, false,  false,  false,  false
        };

        /// <summary>
        /// Chooses the uppercase digit table for EncodeHex, EncodeUrlEscape and the CRC fields of
        /// yEnc-style trailers.
        /// </summary>
        bool upperCaseHex = false;

        static char[] lowerHexDigits = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'a', 'b', 'c', 'd', 'e', 'f' };
        static char[] upperHexDigits = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F' };

        /// <summary>
        /// The owner is kept only when it is an INetcodeHost. The 100-byte line buffers fit the
        /// longest uuencode-style line (1 length byte, 60 symbols, CR LF) and the longest
        /// quoted-printable line with an escaped trailing blank. workBuffer's 63 bytes fit 45 input
        /// bytes plus padding, or one raw encoded line.
        /// </summary>
        public AldeRexnsferStream(object owner, object context) : base(context)
        {
            if (owner is INetcodeHost)
                host = (INetcodeHost)owner;

            buffers = new byte[2][];
            buffers[0] = new byte[100];
            buffers[1] = new byte[100];
            workBuffer = new byte[63];

            currentBuffer = buffers[bufferIndex];

            InitializeAlphabets();
        }

        /// <summary>
        /// Option names come from the string table. For each known option, a flag-form option
        /// returns the current value as text, and a valued option sets it and then returns an empty
        /// string; unknown names go to the base class. The second option sets the key through
        /// SetHexBytes, so the 0x prefix rule applies there.
        /// </summary>
        protected internal override string ProcessCommand(OptionSpec option)
        {
            if (option.MatchesName(StringTable.StringLookup.GetString(328156)))
            {
                if (option.IsFlag())
                    return IEngineAccess.Empty + GetSourceLength();

                SetSourceLength(option.ValueAsLong());
            }
            else if (option.MatchesName(StringTable.StringLookup.GetString(328182)))
            {
                if (option.IsFlag())
                    return GetHexString();

                SetHexBytes(option.GetValue());
            }
            else if (option.MatchesName(StringTable.StringLookup.GetString(328200)))
            {
                if (option.IsFlag())
                    return GetDigestName();

                SetDigestName(option.GetValue());
            }
            else if (option.MatchesName(StringTable.StringLookup.GetString(328230)))
            {
                if (option.IsFlag())
                    return "" + GetLineWidth();

                SetLineWidth(option.ValueAsInt());
            }
            else if (option.MatchesName(StringTable.StringLookup.GetString(328266)))
            {
                if (option.IsFlag())
                    return "" + IsUrlSafe();

                SetUrlSafe(option.IsTruthy());
            }
            else
                return base.ProcessCommand(option);

            return IEngineAccess.Empty;
        }


        /// <summary>
        /// Clears pending streams, byte arrays and paths, so the next run falls back to empty
        /// in-memory input. Mode, names and the other settings are kept.
        /// </summary>
        public void ResetBuffers()
        {
            pendingSource = null;
            pendingSink = null;
            encodedBytes = decodedBytes = IEngineAccess.EmptyBytes;
            encodedPath = decodedPath = IEngineAccess.Empty;
        }

        /// <summary>
        /// Begin decodes and Finish encodes; each returns only after the whole conversion has
        /// finished.
        /// </summary>
        public void Begin()
        {
            Run(1);
        }

        public void Finish()
        {
            Run(2);
        }

        public int GetProgressStep()
        {
            return progressStep;
        }

        public void SetProgressStep(int value)
        {
            // Negative values clamp to 0, which turns progress reporting off.
            progressStep = ((value > -1) ? value : 0);
        }

        public void SetProgressEnabled(bool value)
        {
            progressEnabled = value;
        }

        public string GetResultText()
        {
            return fileName;
        }

        public void SetResultText(string value)
        {
            // Null is stored as an empty string, so the header and path code never sees null here.
            fileName = ((value != null) ? value : IEngineAccess.Empty);
        }

        public void SetOutputBytes(byte[] value)
        {
            // Null becomes an empty array, and then the whole range is stored as the decoded-side
            // data.
            value = StringUtil.ByteArrayOrEmpty(value);
            SetOutputRange(value, 0, value.Length);
        }

        public void SetOutputRange(byte[] value, int offset, int count)
        {
            decodedBytes = StringUtil.SafeSubarray(value, offset, count);
        }

        public byte[] GetOutputBytes()
        {
            return decodedBytes;
        }

        public void SetInputBytes(byte[] value)
        {
            // Null becomes an empty array, and then the whole range is stored as the encoded-side
            // data.
            value = StringUtil.ByteArrayOrEmpty(value);
            SetInputRange(value, 0, value.Length);
        }

        public void SetInputRange(byte[] value, int offset, int count)
        {
            encodedBytes = StringUtil.SafeSubarray(value, offset, count);
        }

        public byte[] GetInputBytes()
        {
            return encodedBytes;
        }

        /// <summary>
        /// When it names an existing entry, it is the encoding source. When decoding, a non-empty
        /// value is the output file and overrides any name taken from a header.
        /// </summary>
        public void SetTargetPath(string value)
        {
            decodedPath = value;
        }

        public string GetTargetPath()
        {
            return decodedPath;
        }

        /// <summary>
        /// When non-empty, decoding reads from it through RollingFileReader and encoding writes to
        /// it through RollingFileStream.
        /// </summary>
        public void SetSourcePath(string value)
        {
            encodedPath = value;
        }

        public string GetSourcePath()
        {
            return encodedPath;
        }

        public void SetPendingSource(StreamWrapper value)
        {
            pendingSource = value;
        }

        public void SetPendingSink(StreamWrapper value)
        {
            pendingSink = value;
        }

        public bool GetKeepOpen()
        {
            return overwrite;
        }

        public void SetKeepOpen(bool value)
        {
            overwrite = value;
        }

        public int GetMode()
        {
            return this.mode;
        }

        public void SetMode(int value)
        {
            this.mode = value;
        }

        public int GetLineWidth()
        {
            return lineWidth;
        }

        public void SetLineWidth(int value)
        {
            lineWidth = value;
        }

        public long GetSourceLength()
        {
            return maxFileSize;
        }

        public void SetSourceLength(long value)
        {
            maxFileSize = value;
        }

        public string GetHexString()
        {
            return StringUtil.DecodeDefault(keyBytes);
        }

        /// <summary>
        /// Null or empty clears the key. Otherwise the text's bytes become the key, unless the text
        /// starts with 0x or 0X and has more after it; the remainder is then hex-decoded, so 0x4142
        /// gives the bytes 0x41 and 0x42. An odd digit count makes that decode throw.
        /// </summary>
        public void SetHexBytes(string value)
        {
            if ((value == null) || (value.Length == 0))
                keyBytes = IEngineAccess.EmptyBytes;
            else
            {
                keyBytes = StringUtil.EncodeDefault(value);

                if (keyBytes.Length > 2 && keyBytes[0] == '0' && (keyBytes[1] == 'x' || keyBytes[1] == 'X'))
                    keyBytes = DecodeBase64Bytes(keyBytes, 2, keyBytes.Length - 2);
            }
        }

        public string GetDigestName()
        {
            return digestName;
        }

        public void SetDigestName(string value)
        {
            digestName = value;
        }

        public string GetHeaderName()
        {
            return fileMode;
        }

        public void SetHeaderName(string value)
        {
            fileMode = ((value != null) ? value : IEngineAccess.Empty);
        }

        public bool IsUrlSafe()
        {
            return urlSafe;
        }

        public void SetUrlSafe(bool value)
        {
            urlSafe = value;
        }

        /// <summary>
        /// Moves the keep bytes that start at offset to the front of workBuffer and fills the rest
        /// of its 63 bytes from source. At end of input the read count is taken as 0, so only the
        /// kept text comes back; callers compare the returned length with keep to detect that
        /// nothing new arrived.
        /// </summary>
        string ReadHeaderChunk(int offset, int keep)
        {
            Utilities.CopyArray(workBuffer, offset, workBuffer, 0, keep);

            int read = source.ReadBlock(workBuffer, keep, 63 - keep);
            if (read == -1) read = 0;

            return StringUtil.DecodePlatformText(workBuffer, 0, read + keep);
        }

        /// <summary>
        /// Scans the start of the source for the header in three states, reading in 63-byte
        /// windows: it finds the marker, takes the text up to the first separator as fileMode, then
        /// collects the name up to the line end. It leaves workBuffer holding the bytes right after
        /// the header line, which DecodeUuLines decodes next, so it must run before that method.
        /// </summary>
        internal string ReadEncodedName()
        {
            TextBuffer name = null;

            int index, rest;

            int state = 1;
            string text = ReadHeaderChunk(0, 0);
            while (true)
            {
                switch (state - 1)
                {
                    case 0:
                        // After a match, the scan resumes six characters past the start of the
                        // marker.
                        index = text.IndexOf(StringTable.StringLookup.GetString(328300));
                        if (index != -1)
                        {
                            state = 2;

                            rest = text.Length - (index + 6);
                            text = ReadHeaderChunk(index + 6, rest);
                        }
                        else
                        {
                            // Keeps the last five characters so that a marker split across two
                            // reads is still found. If nothing new arrives, the header is missing
                            // and code 1 is thrown.
                            text = ReadHeaderChunk(text.Length - 5, 5);
                            if (text.Length == 5)
                                throw new ProtocolException(1, StringTable.StringLookup.GetString(325138));
                        }
                        break;
                    case 1:
                        // The text before the first separator becomes fileMode. If this window has
                        // no separator, the state falls back to searching for the marker.
                        index = text.IndexOf(StringTable.StringLookup.GetString(6374));
                        if (index != -1)
                        {
                            fileMode = StringUtil.SubstringRange(text, 0, index);
                            state = 3;

                            rest = text.Length - (index + 1);
                            name = new TextBuffer();
                            text = ReadHeaderChunk(index + 1, rest);
                        }
                        else
                            state = 1;
                        break;
                    case 2:
                        // Line end found. The refill shifts workBuffer to start just after it,
                        // while text still holds this window so the name can be cut from it. If
                        // the first occurrence of the other table string sits right before the
                        // line end, that character is left out of the name.
                        index = text.IndexOf(StringTable.StringLookup.GetString(15808));
                        if (index != -1)
                        {
                            rest = text.Length - (index + 1);
                            ReadHeaderChunk(index + 1, rest);

                            if (text.IndexOf(StringTable.StringLookup.GetString(42034)) + 1 == index)
                                index -= 1;
                            text = name.ToText() + StringUtil.SubstringRange(text, 0, index);
                            // A fileName that ends in a directory separator is treated as the
                            // target folder and prefixed to the header name.
                            if (fileName.EndsWith(IEngineAccess.DirectorySeparator))
                                fileName = fileName + text;
                            else
                                fileName = text;

                            return fileName;
                        }

                        int length = text.Length;

                        // With no line end in the window, every character but the last joins the
                        // name and the last is carried into the next window. Running out of input
                        // here raises code 1.
                        name.Append(StringUtil.SubstringRange(text, 0, length - 1));

                        text = ReadHeaderChunk(length - 1, 1);
                        if (text.Length == 1)
                            throw new ProtocolException(1, StringTable.StringLookup.GetString(325138));
                        break;
                }
            }
        }

        /// <summary>
        /// An existing target is refused with code 8 unless overwrite is set, and EnsureDirectory
        /// runs only when the path does not exist yet. An IOException while opening becomes code 4
        /// when the path exists and code 3 when it does not.
        /// </summary>
        void OpenOutputFile(string path)
        {
            FileHandle file = new FileHandle(path);
            if (!overwrite && file.ExistsAsFileOrDirectory())
                throw new ProtocolException(8, StringTable.StringLookup.GetString(328316) + path + StringTable.StringLookup.GetString(328332));

            if (!file.ExistsAsFileOrDirectory())
                file.EnsureDirectory();

            try
            {
                sink = new FileWriteStream(path);
            }
            catch (System.IO.IOException)
            {
                if (file.ExistsAsFileOrDirectory())
                    throw new ProtocolException(4, StringTable.StringLookup.GetString(290600) + path + StringTable.StringLookup.GetString(285300));

                throw new ProtocolException(3, StringTable.StringLookup.GetString(328414) + path + StringTable.StringLookup.GetString(285300));
            }
        }

        /// <summary>
        /// Both paths are made absolute and the folder gets a trailing separator, so a folder a/b
        /// does not admit a/bc/x. An empty folder means the current directory, and the comparison
        /// ignores case. Any exception during path resolution rejects the path.
        /// </summary>
        static bool IsInsideFolder(string folder, string path)
        {
            try
            {
                string root = System.IO.Path.GetFullPath(folder.Length > 0 ? folder : ".");
                if (!root.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                    root += System.IO.Path.DirectorySeparatorChar;
                string full = System.IO.Path.GetFullPath(path);
                return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        void OpenRollingOutput(string path)
        {
            sink = new RollingFileStream(path, maxFileSize, overwrite);
        }

        /// <summary>
        /// IOExceptions are swallowed per stream, so a failed source close still lets the sink
        /// close. Streams supplied through SetPendingSource or SetPendingSink are never closed
        /// here.
        /// </summary>
        void CloseStreams()
        {
            try
            {
                if (ownsSource && source != null)
                    source.CloseInner();
            }
            catch (System.IO.IOException)
            {
            }

            try
            {
                if (ownsSink && sink != null)
                    sink.CloseInner();
            }
            catch (System.IO.IOException)
            {
            }

            source = null;
            sink = null;
        }

        public int GetResultCode()
        {
            return resultCode;
        }

        public void Run(int operation)
        {
            RunCore(operation);
        }

        /// <summary>
        /// The check and claim of activeOperation happen together under engineLock, so an
        /// overlapping call fails with code 9. The streams are then resolved and the codec runs.
        /// The finally block always closes owned streams and frees the instance, even when the
        /// codec throws.
        /// </summary>
        void RunCore(int operation)
        {
            lock (engineLock)
            {
                if (activeOperation != 0)
                    throw new ProtocolException(9, StringTable.StringLookup.GetString(328458));

                activeOperation = operation;
            }

            // Reports 0 percent before any work. progressCount restarts at 1 so the first
            // threshold is one step.
            if (progressStep != 0)
                NotifyProgress(0);

            progressCount = 1;

            try
            {
                source = pendingSource;
                sink = pendingSink;

                // Ownership flags are reset on every run so that a stream from an earlier run is
                // never closed again.
                ownsSource = ownsSink = writingToFile = false;

                switch (operation)
                {
                    case 1:
                        // Decoding source order: pending stream, then the encoded path, then the
                        // encoded byte array.
                        if (source == null)
                        {
                            if (encodedPath.Length > 0)
                                source = new RollingFileReader(encodedPath);
                            else
                                source = new MemoryByteSource(encodedBytes);

                            ownsSource = true;
                        }

                        if (sink == null)
                        {
                            string nameFolder = IEngineAccess.Empty;
                            // In mode 0 the header is read before any output is opened, which
                            // consumes those bytes from the source. nameFolder must be captured
                            // first because ReadEncodedName overwrites fileName.
                            if (this.mode == 0)
                            {
                                if (fileName.EndsWith(IEngineAccess.DirectorySeparator))
                                    nameFolder = fileName;
                                fileName = ReadEncodedName();
                            }

                            // Output order: the decoded path, then the header name, then memory. A
                            // header name is opened only when it resolves inside nameFolder, or
                            // inside the current directory when there is no folder prefix; a
                            // header name of ../x is therefore refused with code 1.
                            if (decodedPath.Length > 0)
                            {
                                OpenOutputFile(decodedPath);
                                writingToFile = true;
                            }
                            else if (this.mode == 0 && fileName.Length > 0)
                            {
                                if (!IsInsideFolder(nameFolder, fileName))
                                    throw new ProtocolException(1, StringTable.StringLookup.GetString(325138));
                                OpenOutputFile(fileName);
                                writingToFile = true;
                            }
                            else
                                sink = new MemoryBufferStream();

                            ownsSink = true;
                        }

                        // A failed length query fires error 20 and turns progress off for this
                        // run, but the run continues.
                        if (progressStep != 0)
                        {
                            try
                            {
                                totalLength = source.RemainingLength();
                            }
                            catch (System.Exception)
                            {
                                FireError(20, StringTable.StringLookup.GetString(328494));
                                totalLength = 0;
                            }
                        }

                        // Decoding dispatch. Any number without a decoder, such as 6, 7 or 10,
                        // throws code 19 after the streams were opened, and the finally block
                        // closes them.
                        switch (mode)
                        {
                            case 0:
                                DecodeUuLines();
                                break;
                            case 1:
                                DecodeBase64();
                                break;
                            case 2:
                                ReadUuLines();
                                break;
                            case 3:
                                DecodeUrlEscape();
                                break;
                            case 4:
                                DecodeEscapedText();
                                break;
                            case 5:
                                DecodeQuotedPrintable();
                                break;
                            case 8:
                                DecodeHex();
                                break;
                            case 9:
                                DecodeHtmlEntities();
                                break;
                            case 11:
                                ConvertFromUtf8();
                                break;
                            case 12:
                                EncodeUtf7(null);
                                break;
                            default:
                                throw new ProtocolException(19, StringTable.StringLookup.GetString(328598));
                        }

                        // Results are collected before the finally block closes the streams: the
                        // reader's file index, and a memory sink's bytes as decodedBytes.
                        if (source is RollingFileReader)
                            resultCode = ((RollingFileReader)source).GetFileIndex();
                        if (sink is MemoryBufferStream)
                            decodedBytes = ((MemoryBufferStream)sink).ToBytes();

                        break;
                    case 2:
                        // Encoding source order: pending stream, then decodedPath if it names an
                        // existing entry, otherwise decodedBytes. A FileNotFoundException while
                        // opening becomes code 4.
                        if (source == null)
                        {
                            if (new FileHandle(decodedPath).ExistsAsFileOrDirectory())
                            {
                                try
                                {
                                    source = new FileReadStream(decodedPath);
                                }
                                catch (System.IO.FileNotFoundException)
                                {
                                    throw new ProtocolException(4, StringTable.StringLookup.GetString(290600) + decodedPath + StringTable.StringLookup.GetString(285300));
                                }
                            }
                            else
                                source = new MemoryByteSource(decodedBytes);

                            ownsSource = true;
                        }

                        // Encoding output goes to a RollingFileStream on encodedPath, created with
                        // maxFileSize and overwrite, or to memory.
                        if (sink == null)
                        {
                            if (encodedPath.Length > 0)
                            {
                                resultCode = 0;
                                OpenRollingOutput(encodedPath);
                                writingToFile = true;
                            }
                            else
                                sink = new MemoryBufferStream();

                            ownsSink = true;
                        }

                        // As in decoding, a failed length query only disables progress.
                        if (progressStep != 0)
                        {
                            try
                            {
                                totalLength = source.RemainingLength();
                            }
                            catch (System.Exception)
                            {
                                FireError(20, StringTable.StringLookup.GetString(328494));
                                totalLength = 0;
                            }
                        }

                        // Encoding dispatch. A mode number with no case runs no codec, so the run
                        // writes nothing.
                        switch (mode)
                        {
                            case 0:
                                // Mode 0 needs a name for its header: file output borrows
                                // encodedPath, and memory output without a name throws code 7.
                                if (writingToFile && fileName.Length == 0)
                                    fileName = encodedPath;
                                else if (!writingToFile && fileName.Length == 0)
                                    throw new ProtocolException(7, StringTable.StringLookup.GetString(328692));
                                EncodeUuencode();
                                break;
                            case 1:
                                EncodeBase64();
                                break;
                            case 2:
                                EncodeQuotedPrintable();
                                break;
                            case 3:
                                EncodeUrlEscape();
                                break;
                            case 4:
                                DecodeHexDump();
                                break;
                            case 5:
                                WriteMultipartParts();
                                break;
                            case 6:
                                ComputeHash(Md5AlgorithmName);
                                break;
                            case 7:
                                ComputeHash(Sha1AlgorithmName);
                                break;
                            case 8:
                                EncodeHex();
                                break;
                            case 9:
                                EncodeHtmlEntities();
                                break;
                            case 10:
                                ComputeHmac();
                                break;
                            case 11:
                                ConvertToUtf8();
                                break;
                            case 12:
                                DecodeUtf7(null);
                                break;
                        }

                        // The rolling sink's file index becomes resultCode, and a memory sink's
                        // bytes become encodedBytes, before the streams close.
                        if (sink is RollingFileStream)
                            resultCode = ((RollingFileStream)sink).GetFileIndex();
                        if (sink is MemoryBufferStream)
                            encodedBytes = ((MemoryBufferStream)sink).ToBytes();

                        break;
                }
            }
            catch (System.IO.IOException ex)
            {
                // Only IOExceptions are wrapped here; ProtocolException and other exceptions pass
                // through unchanged.
                throw new ProtocolException(ex);
            }
            finally
            {
                CloseStreams();
                activeOperation = 0;
                writingToFile = false;
            }
        }

        /// <summary>
        /// Emits every threshold crossed since the last call, computing the percent in long
        /// arithmetic so the multiplication by 100 cannot overflow int. With step 10, total 1000
        /// and 650 bytes remaining, percent is 35, so 10, 20 and 30 are reported and progressCount
        /// becomes 4. An IOException from the length query becomes code 5.
        /// </summary>
        void UpdateProgress()
        {
            if (progressStep == 0 || totalLength == 0 || !progressEnabled)
                return;

            try
            {
                int percent;
                while (true)
                {
                    percent = (int)((((long)(totalLength - source.RemainingLength())) * 100) / totalLength);
                    if (percent < progressStep * progressCount)
                        break;

                    NotifyProgress(progressStep * progressCount);
                    progressCount++;
                }
            }
            catch (System.IO.IOException)
            {
                throw new ProtocolException(5, StringTable.StringLookup.GetString(328744));
            }
        }

        /// <summary>
        /// Fills the shared base64 tables. Lookup entries below 123 that are not alphabet symbols
        /// are set to -1 so the decoder skips them, and '=' gets 99 so ReadBase64 can tell padding
        /// from data.
        /// </summary>
        internal void InitializeAlphabets()
        {
            string alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";
            for (int i = 0; i < alphabet.Length; i++)
                base64Alphabet[i] = alphabet[i];

            for (int i = 0; i < 123; i++)
                base64Lookup[i] = -1;
            for (int i = 0; i < alphabet.Length; i++)
                base64Lookup[alphabet[i]] = (sbyte)i;
            base64Lookup['='] = 99;
        }

        public void SetEmitLineBreaks(bool value)
        {
            emitLineBreaks = value;
        }

        internal void EncodeBase64()
        {
            WriteBase64(source, sink, emitLineBreaks, true);
        }

        /// <summary>
        /// Reads the input three bytes at a time, and ReadInto's count decides how many symbols a
        /// group yields: three bytes give four, two give three and one gives two, padded with '='
        /// to four when pad is set. The single byte 0x4D gives T and Q, so the padded output is
        /// TQ==. Progress is updated only when the streams are the run's own, because UTF-7 runs
        /// reuse this method on memory streams.
        /// </summary>
        void WriteBase64(StreamWrapper input, StreamWrapper output, bool wrapLines, bool pad)
        {
            byte[] group = new byte[3];
            int column = 0;
            while (true)
            {
                int read = input.ReadInto(group);
                if (input == source && output == sink)
                    UpdateProgress();

                switch (read)
                {
                    case -1:
                        return;
                    case 1:
                        output.Write(base64Alphabet[((group[0] >> 2) & 63)]);
                        output.Write(base64Alphabet[((group[0] << 4) & 48)]);
                        if (pad)
                        {
                            output.Write('=');
                            output.Write('=');
                        }
                        break;
                    case 2:
                        output.Write(base64Alphabet[((group[0] >> 2) & 63)]);
                        output.Write(base64Alphabet[((group[0] << 4) & 48) + ((group[1] >> 4) & 15)]);
                        output.Write(base64Alphabet[((group[1] << 2) & 60)]);
                        if (pad)
                        {
                            output.Write('=');
                        }
                        break;
                    case 3:
                        output.Write(base64Alphabet[((group[0] >> 2) & 63)]);
                        output.Write(base64Alphabet[((group[0] << 4) & 48) + ((group[1] >> 4) & 15)]);
                        output.Write(base64Alphabet[((group[1] << 2) & 60) + ((group[2] >> 6) & 3)]);
                        output.Write(base64Alphabet[(group[2] & 63)]);
                        break;
                }

                // Every group counts as four columns, because the check runs after each group
                // whether or not it was short.
                if (wrapLines)
                {
                    column += 4;
                    if (column == lineWidth)
                    {
                        output.Write(IEngineAccess.CarriageReturn);
                        output.Write(IEngineAccess.LineFeed);
                        column = 0;
                    }
                }
            }
        }

        internal void DecodeBase64()
        {
            ReadBase64(source, sink);
        }

        /// <summary>
        /// Collects four valid symbols at a time from a 64 KB read buffer. It skips any byte the
        /// lookup marks -1 and any byte of 128 or more, so line breaks and spaces are ignored.
        /// Input that ends in the middle of a group returns without writing that group.
        /// </summary>
        void ReadBase64(StreamWrapper input, StreamWrapper output)
        {
            sbyte[] quad = new sbyte[4];

            byte[] buffer = new byte[65536];
            int index = 0, length = 0;
            while (true)
            {
                int count = 0;
                while (count < 4)
                {
                    if (index >= length)
                    {
                        index = 0;
                        length = input.ReadInto(buffer);
                    }

                    if (input == source && output == sink)
                        UpdateProgress();

                    if (length <= 0)
                        return;

                    int value = buffer[index++];
                    if (value < base64LookupLength && base64Lookup[value] >= 0)
                        quad[count++] = base64Lookup[value];
                }

                // The sentinel 99 in the last one or two positions reduces the bytes written. TQ==
                // maps to 19, 16, 99, 99, so the single byte (19 << 2) | (16 >> 4) = 77 = 0x4D is
                // written.
                int decoded = (quad[3] != 99) ? 3 : ((quad[2] != 99) ? 2 : 1);

                switch (decoded)
                {
                    case 1:
                        output.Write(((quad[0] << 2) | ((quad[1] >> 4))) & 255);
                        break;
                    case 2:
                        output.Write(((quad[0] << 2) | ((quad[1] >> 4))) & 255);
                        output.Write(((quad[1] << 4) | ((quad[2] >> 2))) & 255);
                        break;
                    case 3:
                        output.Write(((quad[0] << 2) | ((quad[1] >> 4))) & 255);
                        output.Write(((quad[1] << 4) | ((quad[2] >> 2))) & 255);
                        output.Write(((quad[2] << 6) | (quad[3])) & 255);
                        break;
                }
            }
        }

        /// <summary>
        /// Only codes 32 to 127 have map entries; other characters are ignored.
        /// </summary>
        internal void SetPrintable(char c, bool printable)
        {
            if (c >= ' ' && c < 128)
                printableMap[c - 32] = printable;
        }

        /// <summary>
        /// Each byte below 32, at or above 128, or marked false in printableMap becomes a percent
        /// sign and two hex digits in the case set by upperCaseHex; with lowercase digits, 0xE9
        /// becomes %e9. Other bytes are copied. Progress is updated once per 4096-byte block.
        /// </summary>
        internal void EncodeUrlEscape()
        {
            char[] digits = (!upperCaseHex) ? lowerHexDigits : upperHexDigits;

            byte[] buffer = new byte[4096];
            int count;

            byte[] escape = new byte[3];
            escape[0] = 37;
            while ((count = source.ReadBlock(buffer, 0, buffer.Length)) > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    byte value = buffer[i];

                    if (value < 32 || value >= 128 || printableMap[value - 32] == false)
                    {
                        escape[1] = (byte)digits[((value >> 4) & 15)];
                        escape[2] = (byte)digits[(value & 15)];

                        sink.WriteBlock(escape, 0, escape.Length);
                    }
                    else
                        sink.Write((int)value);
                }

                UpdateProgress();
            }
        }

        /// <summary>
        /// Reads the whole source into memory and decodes it as platform text before scanning. A
        /// percent sign followed by two hex digits becomes that byte and the two digits are
        /// skipped. When the parse fails or fewer than two characters follow, the exception is
        /// swallowed and the percent sign is written as it is. A plus becomes a space (32).
        /// </summary>
        internal void DecodeUrlEscape()
        {
            GrowableByteBuffer data = new GrowableByteBuffer();
            byte[] buffer = new byte[1000];
            int count;

            while ((count = source.ReadInto(buffer)) != -1)
            {
                UpdateProgress();

                data.AppendRange(buffer, 0, count);
            }

            string text = StringUtil.DecodePlatformBytes(data.ToArray());
            int value;
            char c;
            for (int i = 0; i < text.Length; i++)
            {
                c = text[i];
                value = c;
                if (c == '%')
                {
                    try
                    {
                        value = int.Parse(text.Substring(i + 1, 2), System.Globalization.NumberStyles.HexNumber);
                        i += 2;
                    }
                    catch (System.Exception)
                    {
                    }
                }
                else if (c == '+')
                    value = 32;

                sink.Write(value);
            }
        }

        /// <summary>
        /// Buffers the whole input, decodes it with the default text encoding and writes it
        /// re-encoded in the encoding named by a string-table entry. DecodeEscapedText performs the
        /// reverse conversion for decoding mode 4.
        /// </summary>
        internal void DecodeHexDump()
        {
            GrowableByteBuffer data = new GrowableByteBuffer();
            byte[] buffer = new byte[1000];
            int count;

            while ((count = source.ReadInto(buffer)) != -1)
            {
                UpdateProgress();

                data.AppendRange(buffer, 0, count);
            }

            sink.Write(StringUtil.EncodeText(StringUtil.DecodeDefault(data.ToArray()), StringTable.StringLookup.GetString(328808)));
        }

        /// <summary>
        /// Reverse of DecodeHexDump: the input is read in the table-named encoding and written out
        /// in the default one.
        /// </summary>
        internal void DecodeEscapedText()
        {
            GrowableByteBuffer data = new GrowableByteBuffer();
            byte[] buffer = new byte[1000];
            int count;

            while ((count = source.ReadInto(buffer)) != -1)
            {
                UpdateProgress();

                data.AppendRange(buffer, 0, count);
            }

            sink.Write(StringUtil.EncodeDefault(StringUtil.DecodeTextWithEncoding(data.ToArray(), StringTable.StringLookup.GetString(328808))));
        }

        /// <summary>
        /// Writes a header line from the table marker, fileMode, a separator and fileName. It then
        /// writes one line per block of up to 45 input bytes: a length character (count + 32), four
        /// symbols for each three bytes, and CR LF; a table trailer ends the output. A 45-byte
        /// block gives length character 77 and 60 symbols, 63 bytes in all.
        /// </summary>
        internal void EncodeUuencode()
        {
            int count, bits;

            sink.Write(StringUtil.EncodeDefault(StringTable.StringLookup.GetString(328300) + fileMode + StringTable.StringLookup.GetString(6374) + fileName + IEngineAccess.CrLf));
            while ((count = source.ReadBlock(workBuffer, 0, 45)) != -1)
            {
                UpdateProgress();

                // Two zero bytes after the data let the last, partial triple be read without stale
                // bytes; workBuffer has room because 45 + 2 is less than 63.
                workBuffer[count] = 0;
                workBuffer[count + 1] = 0;

                currentBuffer[0] = (byte)(count + 32);
                readPosition = 0;
                writePosition = 1;

                while (readPosition < count)
                {
                    bits = (workBuffer[readPosition] >> 2);
                    // Each 6-bit value is offset by 32, but 0 is written as 96 instead of a space;
                    // DecodeUuLines maps 96 back to 0.
                    currentBuffer[writePosition++] = (byte)(bits != 0 ? bits + 32 : 96);
                    bits = ((workBuffer[readPosition] & 3) << 4) | (workBuffer[readPosition + 1] & 255) >> 4;
                    currentBuffer[writePosition++] = (byte)(bits != 0 ? bits + 32 : 96);
                    bits = ((workBuffer[readPosition + 1] & 15) << 2) | (workBuffer[readPosition + 2] & 255) >> 6;
                    currentBuffer[writePosition++] = (byte)(bits != 0 ? bits + 32 : 96);
                    bits = workBuffer[readPosition + 2] & 63;
                    currentBuffer[writePosition++] = (byte)(bits != 0 ? bits + 32 : 96);
                    readPosition += 3;
                }

                currentBuffer[writePosition++] = 13;
                currentBuffer[writePosition++] = 10;
                sink.WriteBlock(currentBuffer, 0, writePosition);
            }

            sink.Write(StringUtil.EncodeDefault(StringTable.StringLookup.GetString(328834)));
        }

        /// <summary>
        /// Decodes the lines that ReadEncodedName left in workBuffer, one line per loop: the first
        /// byte minus 32 gives the byte count, and each four symbols give three bytes. For the line
        /// #0V%T, # gives 3, and the symbols 16, 54, 5, 52 give the bytes 67, 97, 116. Any
        /// exception becomes code 1.
        /// </summary>
        internal void DecodeUuLines()
        {
            int length, c, d, e, f;
            int minimumLength = 32767;
            bool shortLineSeen = false;
            try
            {
                // A line whose length character is 96 ends decoding.
                while (workBuffer[0] != 96)
                {
                    length = workBuffer[0] - 32;
                    // The first line's length is recorded. A later, shorter line sets
                    // shortLineSeen, so the next empty read ends the loop.
                    if (length < minimumLength)
                    {
                        if (minimumLength == 32767)
                            minimumLength = length;
                        else
                            shortLineSeen = true;
                    }

                    readPosition = 1;
                    writePosition = 0;

                    while (writePosition < length)
                    {
                        c = workBuffer[readPosition++];
                        c = (c != 96) ? (c - 32) : 0;
                        d = workBuffer[readPosition++];
                        d = (d != 96) ? (d - 32) : 0;
                        // The byte casts keep only the low 8 bits of each shifted sum, which is
                        // how 865 becomes 97 in the example above.
                        currentBuffer[writePosition++] = (byte)((c << 2) + ((d >> 4)));
                        e = workBuffer[readPosition++];
                        e = (e != 96) ? (e - 32) : 0;
                        currentBuffer[writePosition++] = (byte)((d << 4) + ((e >> 2)));
                        f = workBuffer[readPosition++];
                        f = (f != 96) ? (f - 32) : 0;
                        currentBuffer[writePosition++] = (byte)((e << 6) + f);
                    }

                    // Only length bytes are written, which drops the padding bytes of the last
                    // group.
                    sink.WriteBlock(currentBuffer, 0, length);

                    // A trailing LF or CR LF is skipped. The unread tail is then moved to the
                    // front of workBuffer, and the readPosition bytes freed at the end are
                    // refilled from source.
                    readPosition = ((workBuffer[readPosition] == 10)
                        ? readPosition + 1
                        : ((workBuffer[readPosition] == 13 && workBuffer[readPosition + 1] == 10) ? readPosition + 2 : readPosition));

                    if (readPosition < 63)
                        Utilities.CopyArray(workBuffer, readPosition, workBuffer, 0, 63 - readPosition);

                    int read = source.ReadBlock(workBuffer, 63 - readPosition, readPosition);

                    UpdateProgress();

                    // The first empty read only sets shortLineSeen, so lines still in the buffer
                    // are decoded; an empty read once it is set stops the loop.
                    if (read <= 0)
                    {
                        if (shortLineSeen)
                            break;

                        shortLineSeen = true;
                    }
                }
            }
            catch (System.Exception)
            {
                throw new ProtocolException(1, StringTable.StringLookup.GetString(325138));
            }
        }

        /// <summary>
        /// Bytes from 32 to 126 other than 61 (the escape character '='), plus tab, may appear
        /// unescaped.
        /// </summary>
        static bool IsQuotedPrintableSafe(int value)
        {
            return ((value >= 32 && value <= 60) || (value >= 62 && value <= 126) || value == 9);
        }

        /// <summary>
        /// Writes currentBuffer as one output line and makes the other buffer current. A line over
        /// 76 bytes is cut at 75, or at the first '=' from position 73 on so that an escape is not
        /// split. The tail moves to the new buffer, and '=' plus CR LF ends the written line: with
        /// writePosition 78 and no '=' there, 75 bytes, '=' and CR LF are written and 3 bytes carry
        /// over. A shorter line is a hard break whose trailing space or tab is rewritten as an
        /// escape, so a space becomes =20.
        /// </summary>
        void FlushQuotedLine()
        {
            int end = 75, y;
            byte e;

            // Swapping first makes next the idle buffer that receives any carried-over tail.
            bufferIndex = 1 - bufferIndex;
            byte[] next = buffers[bufferIndex];
            if (writePosition > 76)
            {
                for (y = 73; y < writePosition - 2; y++)
                    if (currentBuffer[y] == '=')
                    { end = y; break; }

                writePosition -= end;
                Utilities.CopyArray(currentBuffer, end, next, 0, writePosition);
                currentBuffer[end++] = (byte)'=';
            }
            else if (writePosition > 0)
            {
                end = writePosition;
                writePosition = 0;
                e = currentBuffer[end - 1];
                if (e == ' ' || e == '\t')
                {
                    currentBuffer[end - 1] = (byte)'=';

                    currentBuffer[end++] = (byte)upperHexDigits[((e >> 4) & 15)];
                    currentBuffer[end++] = (byte)upperHexDigits[(e & 15)];
                }
            }
            else
                end = 0;

            currentBuffer[end++] = 13;
            currentBuffer[end++] = 10;
            sink.WriteBlock(currentBuffer, 0, end);

            currentBuffer = next;
        }

        /// <summary>
        /// Encodes byte by byte with one byte of lookahead. CR LF ends a line through
        /// FlushQuotedLine, while a CR followed by anything else is escaped and the looked-ahead
        /// byte is handled in the next pass without reading again. next holds 10 whenever no
        /// lookahead is pending. Lines that grow past 76 bytes get a soft break, and the final
        /// partial line is written without CR LF.
        /// </summary>
        internal void EncodeQuotedPrintable()
        {
            int value = source.ReadNextByte();
            int next = 10;
            writePosition = 0;

            while (value != -1)
            {
                if (value == 13)
                {
                    next = source.ReadNextByte();
                    if (next == 10)
                    {
                        UpdateProgress();

                        FlushQuotedLine();
                        value = source.ReadNextByte();

                        UpdateProgress();
                        continue;
                    }
                }

                if (IsQuotedPrintableSafe(value))
                    currentBuffer[writePosition++] = (byte)value;
                else
                {
                    currentBuffer[writePosition++] = 61;
                    currentBuffer[writePosition++] = (byte)upperHexDigits[((value >> 4) & 15)];
                    currentBuffer[writePosition++] = (byte)upperHexDigits[(value & 15)];
                }

                if (writePosition > 76)
                    FlushQuotedLine();

                // Uses the pending lookahead byte, if there is one, as the next value. A CR at end
                // of input leaves -1 there, which ends the loop.
                if (next == 10)
                    value = source.ReadNextByte();
                else
                    value = next;

                UpdateProgress();
                next = 10;
            }

            if (writePosition > 0)
                sink.WriteBlock(currentBuffer, 0, writePosition);
        }

        /// <summary>
        /// Decoding mode 2 runs the strict form, which throws on a bad escape.
        /// </summary>
        internal void ReadUuLines()
        {
            DecodeUuencode(false);
        }

        /// <summary>
        /// Copies bytes unchanged except for '=' sequences: two hex digits become that byte, and
        /// '=' followed by CR LF is a soft line break that is dropped. A '=' followed by another
        /// '=' must be followed by CR LF, and the two bytes after the break are then read as the
        /// hex pair. A bad hex pair throws code 1, or, when lenient is set, writes a table string
        /// and the two raw bytes. A '=' as the very last byte is dropped.
        /// </summary>
        internal void DecodeUuencode(bool lenient)
        {
            int value;
            byte[] pair = new byte[2];

            while ((value = source.ReadNextByte()) != -1)
            {
                UpdateProgress();

                if (value == 61)
                {
                    int next = 0;
                    if ((next = source.ReadNextByte()) == -1)
                        break;

                    UpdateProgress();

                    if (next == 61)
                    {
                        int read = source.ReadInto(pair);
                        UpdateProgress();
                        if (read != 2)
                            throw new ProtocolException(1, StringTable.StringLookup.GetString(325138));

                        if (pair[0] == 13 && pair[1] == 10)
                        {
                            if ((next = source.ReadNextByte()) == -1)
                                throw new ProtocolException(1, StringTable.StringLookup.GetString(325138));

                            UpdateProgress();
                        }
                        else
                            throw new ProtocolException(1, StringTable.StringLookup.GetString(325138));
                    }

                    pair[0] = (byte)next;
                    if ((next = source.ReadNextByte()) == -1)
                        throw new ProtocolException(1, StringTable.StringLookup.GetString(325138));

                    pair[1] = (byte)next;
                    UpdateProgress();
                    if (pair[0] == 13 && pair[1] == 10)
                        continue;

                    try
                    {
                        // NumberStyles.HexNumber also accepts leading and trailing white space, so
                        // a pair such as a space followed by A decodes as 0x0A.
                        int decoded = int.Parse(StringUtil.DecodePlatformBytes(pair), System.Globalization.NumberStyles.HexNumber);
                        sink.Write(decoded);
                    }
                    catch (System.FormatException)
                    {
                        if (lenient)
                        {
                            sink.Write(StringUtil.EncodePlatform(StringTable.StringLookup.GetString(19356)));
                            sink.Write(pair);
                        }
                        else
                            throw new ProtocolException(1, StringTable.StringLookup.GetString(325138));
                    }
                }
                else
                    sink.Write(value);
            }
        }

        /// <summary>
        /// Hashes the wrapped stream's InnerStream directly, so no progress is reported, and writes
        /// the raw digest bytes rather than hex. Any failure, including creating the algorithm, is
        /// wrapped in a ProtocolException.
        /// </summary>
        internal void ComputeHash(string algorithm)
        {
            try
            {
                HashAlgorithm hash = HashAlgorithm.Create(algorithm);
                sink.Write(hash.ComputeHash(source.InnerStream));
            }
            catch (System.Exception ex)
            {
                throw new ProtocolException(ex);
            }
        }

        /// <summary>
        /// The value is stored in upperCaseHex, so true selects uppercase digits.
        /// </summary>
        public void SetLowerCaseHex(bool value)
        {
            upperCaseHex = value;
        }

        /// <summary>
        /// Converts 4096-byte blocks into up to 8192 hex characters each; WriteHexDigits returns
        /// how many it wrote.
        /// </summary>
        void EncodeHex()
        {
            try
            {
                byte[] buffer = new byte[4096];
                byte[] hex = new byte[buffer.Length * 2];
                int count = 0;
                while ((count = source.ReadBlock(buffer, 0, buffer.Length)) > 0)
                {
                    UpdateProgress();

                    count = WriteHexDigits(buffer, 0, hex, 0, count, upperCaseHex);
                    sink.WriteBlock(hex, 0, count);
                }
            }
            catch (System.Exception ex)
            {
                throw new ProtocolException(ex);
            }
        }

        public static byte[] HexEncode(byte[] data, bool upperCase)
        {
            byte[] result = HexEncodeRange(data, 0, data.Length, upperCase);
            return result;
        }

        /// <summary>
        /// A range that runs past the end of the array is shortened to the bytes available.
        /// </summary>
        public static byte[] HexEncodeRange(byte[] data, int offset, int count, bool upperCase)
        {
            if (offset + count > data.Length)
                count = data.Length - offset;

            byte[] result = new byte[count * 2];

            AldeRexnsferStream.WriteHexDigits(data, offset, result, 0, count, upperCase);

            return result;
        }

        /// <summary>
        /// Clamps count first to the input and then to half the remaining output space. It returns
        /// two characters for each byte written, so 0xAB gives ab or AB.
        /// </summary>
        public static int WriteHexDigits(byte[] input, int offset, byte[] output, int outputOffset, int count, bool upperCase)
        {
            if (offset + count > input.Length)
                count = input.Length - offset;

            if (outputOffset + count * 2 > output.Length)
                count = (output.Length - outputOffset) / 2;

            char[] digits = (!upperCase) ? lowerHexDigits : upperHexDigits;

            int end = offset + count;
            while (offset < end)
            {
                byte value = input[offset];
                output[outputOffset++] = (byte)digits[value >> 4 & 15];
                output[outputOffset++] = (byte)digits[value & 15];

                offset++;
            }

            return count * 2;
        }

        /// <summary>
        /// Hex-decodes the run's source into its sink, reporting progress through this instance.
        /// </summary>
        void DecodeHex()
        {
            CopyWithDecoder(source, sink, this);
        }

        /// <summary>
        /// Hex-decodes the range: digit pairs become bytes through CopyWithDecoder, with no
        /// progress owner. The memory stream is closed even on failure, and IOExceptions from that
        /// close are swallowed.
        /// </summary>
        public static byte[] DecodeBase64Bytes(byte[] data, int offset, int count)
        {
            MemoryBufferStream output = new MemoryBufferStream();

            MemoryByteSource input = new MemoryByteSource(data, offset, count);
            byte[] result;

            try
            {
                CopyWithDecoder(input, output, null);
                result = output.ToBytes();
            }
            finally
            {
                try
                {
                    output.CloseInner();
                }
                catch (System.IO.IOException)
                {
                }
            }

            return result;
        }

        /// <summary>
        /// Every chunk returned by ReadInto must hold an even number of hex digits, otherwise code
        /// 1 is raised; each chunk is decoded into half as many bytes. Any exception, including
        /// that one, is rethrown as a ProtocolException.
        /// </summary>
        public static void CopyWithDecoder(StreamWrapper input, StreamWrapper output, AldeRexnsferStream owner)
        {
            try
            {
                int count = 0;
                byte[] buffer = new byte[4096], decoded = new byte[buffer.Length / 2];
                while ((count = input.ReadInto(buffer)) > 0)
                {
                    if (count % 2 != 0)
                        throw new ProtocolException(1, StringTable.StringLookup.GetString(328854));

                    if (owner != null)
                        owner.UpdateProgress();

                    int length = DecodeHexDigits(buffer, 0, decoded, 0, count);
                    output.WriteBlock(decoded, 0, length);
                }
            }
            catch (System.Exception ex)
            {
                throw new ProtocolException(ex);
            }
        }

        /// <summary>
        /// Converts digit pairs without checking them: codes up to 64 subtract 48, codes 65 to 96
        /// subtract 55, and higher codes subtract 87, so 0-9, A-F and a-f map to 0 to 15. The pair
        /// 7f gives 0x70 | 0x0F = 0x7F. Other characters are not rejected; they are only masked to
        /// four bits.
        /// </summary>
        static int DecodeHexDigits(byte[] input, int offset, byte[] output, int outputOffset, int count)
        {
            int written = 0, digit = 0;
            for (int i = 0; i < count; i += 2)
            {
                digit = input[offset + i];
                output[outputOffset + written] = (byte)(((digit - ((digit <= 96) ? ((digit <= 64) ? 48 : 55) : 87)) << 4) & 240);

                digit = input[offset + i + 1];
                output[outputOffset + written] |= (byte)((digit - ((digit <= 96) ? ((digit <= 64) ? 48 : 55) : 87)) & 15);

                written++;
            }

            return written;
        }

        /// <summary>
        /// Decodes the two hex digits at offset into one byte.
        /// </summary>
        public static byte HexByteAt(byte[] data, int offset)
        {
            byte[] result = new byte[1];
            DecodeHexDigits(data, offset, result, 0, 2);
            return result[0];
        }

        /// <summary>
        /// Reads the whole source, decodes it as platform text and replaces entities, where an
        /// ampersand starts collecting characters up to the next semicolon. A name that begins with
        /// the table's numeric prefix is read as hex after x or X and as decimal otherwise. Five
        /// named entities map to their characters, ignoring case, and any other name is dropped
        /// without output. An unterminated entity at the end is written back without its ampersand.
        /// </summary>
        void DecodeHtmlEntities()
        {
            GrowableByteBuffer data = new GrowableByteBuffer();
            byte[] buffer = new byte[1000];
            int count;

            while ((count = source.ReadInto(buffer)) != -1)
            {
                UpdateProgress();
                data.AppendRange(buffer, 0, count);
            }

            string text = StringUtil.DecodePlatformBytes(data.ToArray());

            TextBuffer result = new TextBuffer();
            TextBuffer entity = new TextBuffer();
            bool inEntity = false;

            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (inEntity)
                {
                    if (c == ';')
                    {
                        string name = entity.ToText();

                        if (name.StartsWith(StringTable.StringLookup.GetString(19374)))
                        {
                            string digits = StringUtil.SubstringFrom(name, 1);
                            if (digits.StartsWith("x") || digits.StartsWith("X"))
                                result.Append((char)int.Parse(StringUtil.SubstringFrom(digits, 1), System.Globalization.NumberStyles.HexNumber));
                            else
                                result.Append((char)int.Parse(digits));
                        }
                        else if (StringUtil.EqualsIgnoreCase(name, StringTable.StringLookup.GetString(320786)))
                        {
                            result.Append('<');
                        }
                        else if (StringUtil.EqualsIgnoreCase(name, StringTable.StringLookup.GetString(320794)))
                        {
                            result.Append('>');
                        }
                        else if (StringUtil.EqualsIgnoreCase(name, StringTable.StringLookup.GetString(328908)))
                        {
                            result.Append('\'');
                        }
                        else if (StringUtil.EqualsIgnoreCase(name, StringTable.StringLookup.GetString(320824)))
                        {
                            result.Append('"');
                        }
                        else if (StringUtil.EqualsIgnoreCase(name, StringTable.StringLookup.GetString(320802)))
                        {
                            result.Append('&');
                        }

                        inEntity = false;

                        entity.Truncate(0);
                    }
                    else
                    {
                        entity.Append(c);
                    }
                }
                else
                {
                    if (c == '&')
                    {
                        inEntity = true;
                    }
                    else
                    {
                        result.Append(c);
                    }
                }
            }

            if (entity.GetLength() > 0)
            {
                result.Append(entity.ToText());
            }

            sink.Write(StringUtil.EncodeDefault(result.ToText()));
        }

        /// <summary>
        /// Decodes the whole input with the default encoding. Characters above 127 become a table
        /// prefix, the decimal code and a table suffix, so é gives 233 between them. Tab, LF and CR
        /// stay, the five markup-sensitive characters become table strings, and everything else is
        /// copied.
        /// </summary>
        void EncodeHtmlEntities()
        {
            GrowableByteBuffer data = new GrowableByteBuffer();
            byte[] buffer = new byte[1000];
            int count;

            while ((count = source.ReadInto(buffer)) != -1)
            {
                UpdateProgress();
                data.AppendRange(buffer, 0, count);
            }

            string text = StringUtil.DecodeDefault(data.ToArray());
            if (text == null)
                return;

            TextBuffer result = new TextBuffer(text.Length);

            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c > 127)
                {
                    result.Append(StringTable.StringLookup.GetString(328920) + (int)c + StringTable.StringLookup.GetString(9420));
                }
                else if (c == '\t' || c == '\n' || c == '\r')
                {
                    result.Append(c);
                }
                else
                {
                    switch (c)
                    {
                        case '<':
                            result.Append(StringTable.StringLookup.GetString(297108));
                            break;
                        case '>':
                            result.Append(StringTable.StringLookup.GetString(297120));
                            break;
                        case '&':
                            result.Append(StringTable.StringLookup.GetString(297132));
                            break;
                        case '"':
                            result.Append(StringTable.StringLookup.GetString(297146));
                            break;
                        case '\'':
                            result.Append(StringTable.StringLookup.GetString(305644));
                            break;
                        default:
                            result.Append(c);
                            break;
                    }
                }
            }

            sink.Write(StringUtil.EncodeDefault(result.ToText()));
        }

        /// <summary>
        /// Converts UTF-8 to the default encoding in 2048-byte blocks. The Decoder keeps its state
        /// between calls, so a multi-byte sequence split across two blocks still decodes correctly;
        /// the final call with flush set to true emits whatever the decoder still holds.
        /// </summary>
        void ConvertFromUtf8()
        {
            byte[] buffer = new byte[2048];
            Decoder utf8Decoder = Encoding.UTF8.GetDecoder();
            char[] chars = new char[Encoding.UTF8.GetMaxCharCount(buffer.Length)];
            int count;

            while ((count = source.ReadBlock(buffer, 0, buffer.Length)) > 0)
            {
                UpdateProgress();

                int charCount = utf8Decoder.GetChars(buffer, 0, count, chars, 0, false);
                byte[] converted = StringUtil.DefaultEncoding().GetBytes(chars, 0, charCount);
                sink.WriteBlock(converted, 0, converted.Length);
            }

            int restCount = utf8Decoder.GetChars(buffer, 0, 0, chars, 0, true);
            if (restCount > 0)
            {
                byte[] rest = StringUtil.DefaultEncoding().GetBytes(chars, 0, restCount);
                sink.WriteBlock(rest, 0, rest.Length);
            }
        }

        /// <summary>
        /// Reverse of ConvertFromUtf8, with the same carry-over of partial sequences between
        /// blocks.
        /// </summary>
        void ConvertToUtf8()
        {
            byte[] buffer = new byte[2048];
            Decoder defaultDecoder = StringUtil.DefaultEncoding().GetDecoder();
            char[] chars = new char[StringUtil.DefaultEncoding().GetMaxCharCount(buffer.Length)];
            int count;

            while ((count = source.ReadBlock(buffer, 0, buffer.Length)) > 0)
            {
                UpdateProgress();

                int charCount = defaultDecoder.GetChars(buffer, 0, count, chars, 0, false);
                byte[] converted = Encoding.UTF8.GetBytes(chars, 0, charCount);
                sink.WriteBlock(converted, 0, converted.Length);
            }

            int restCount = defaultDecoder.GetChars(buffer, 0, 0, chars, 0, true);
            if (restCount > 0)
            {
                byte[] rest = Encoding.UTF8.GetBytes(chars, 0, restCount);
                sink.WriteBlock(rest, 0, rest.Length);
            }
        }

        /// <summary>
        /// Turns UTF-7 style text back into characters. Outside a run, each byte is copied with its
        /// top bit cleared; markers[0] opens a run and markers[1] closes it. An empty run gives the
        /// literal marker; otherwise the run is padded with '=' to a multiple of four,
        /// base64-decoded and read as big-endian 16-bit characters, so +AGEAYg- yields 00 61 00 62,
        /// which is ab. A run still open at end of input is dropped. With text null it reads source
        /// and writes sink; otherwise it returns the result.
        /// </summary>
        internal string EncodeUtf7(string text)
        {
            byte[] markers = { 0x2B, 0x2D };

            // The URL-safe form opens runs with 0x26 and maps ',' back to '/' inside them.
            if (urlSafe)
                markers[0] = 0x26;

            TextBuffer result = new TextBuffer();
            GrowableByteBuffer encoded = new GrowableByteBuffer();
            bool inBase64 = false;

            MemoryBufferStream decoded = new MemoryBufferStream();
            StreamWrapper input = source;
            bool fromSource = true;
            if (text != null)
            {
                fromSource = false;
                input = new MemoryByteSource(StringUtil.EncodeDefault(text));
            }

            while (true)
            {
                if (fromSource)
                    UpdateProgress();

                int value = input.ReadNextByte();
                if (value < 0)
                    break;

                byte b = (byte)(value & 0x7f);

                if (!inBase64 && b == markers[0])
                {
                    inBase64 = true;
                    encoded.Reset();
                }
                else if (inBase64 && b == markers[1])
                {
                    inBase64 = false;

                    if (encoded.Length() == 0)
                    {
                        if (fromSource)
                            sink.Write((int)markers[0]);
                        else
                            result.Append((char)(markers[0] & 0xFF));
                    }
                    else
                    {
                        // 0x3D is the padding symbol, which ReadBase64 maps to its sentinel.
                        while ((encoded.Length() % 4) != 0)
                            encoded.AppendInt32(0x3D);

                        MemoryByteSource run = new MemoryByteSource(encoded.ToArray());
                        decoded.Reset();
                        ReadBase64(run, decoded);

                        byte[] bytes = decoded.ToBytes();

                        TextBuffer chars = new TextBuffer();
                        for (int j = 0; j < bytes.Length; j += 2)
                            chars.Append((char)(((bytes[j] & 0xFF) << 8) | (bytes[j + 1] & 0xFF)));

                        if (fromSource)
                            sink.Write(StringUtil.EncodeDefault(chars.ToText()));
                        else
                            result.Append(chars.ToText());
                    }
                }
                else if (!inBase64)
                {
                    if (fromSource)
                        sink.Write((int)b);
                    else
                        result.Append((char)(b & 0xFF));
                }
                else
                {
                    if (urlSafe && b == 44)
                        b = 0x2F;
                    encoded.AppendInt32(b);
                }
            }

            return result.ToText();
        }

        /// <summary>
        /// Encodes text into UTF-7 style by splitting each 16-bit character into two bytes.
        /// Characters in the direct set (some punctuation, digits, letters, and space, tab, CR, LF,
        /// or all printable ASCII in the URL-safe form) are copied after any pending run is
        /// flushed. The start marker is written as both markers, and everything else is queued as
        /// two bytes, so é (0x00E9) queues 00 E9 and flushes as +AOk-. With text null, the whole
        /// source is decoded by Codec.DecodeToString and the output goes to sink.
        /// </summary>
        internal string DecodeUtf7(string text)
        {
            GrowableByteBuffer data = new GrowableByteBuffer(), result = new GrowableByteBuffer();
            string input;
            bool toSink;

            if (text != null)
            {
                input = text;
                toSink = false;
            }
            else
            {
                byte[] buffer = new byte[1000];
                int count;

                while ((count = source.ReadInto(buffer)) != -1)
                {
                    UpdateProgress();
                    data.AppendRange(buffer, 0, count);
                }

                input = Codec.DecodeToString(data.ToArray());
                toSink = true;
            }

            // A null input returns the empty result.
            if (input == null)
            {
                return result.DecodeAll();
            }

            byte[] markers = { (byte)0x2b, (byte)0x2d };

            if (urlSafe)
            {
                markers[0] = (byte)0x26;
            }

            byte[] pair = new byte[2];
            GrowableByteBuffer pending = new GrowableByteBuffer();

            int i = 0;
            while (i < input.Length)
            {
                pair[0] = (byte)(input[i] >> 8);
                pair[1] = (byte)(input[i]);

                if (pair[0] != 0)
                {
                    pending.Append(pair);
                }
                else if (pair[1] == markers[0])
                {
                    if (toSink)
                    {
                        sink.Write(FlushUtf7Run(pending, markers));
                        sink.Write(markers);
                    }
                    else
                    {
                        result.Append(FlushUtf7Run(pending, markers));
                        result.Append(markers);
                    }
                }
                else if (urlSafe)
                {
                    if ((pair[1] >= 32) && (pair[1] <= 126))
                    {
                        if (toSink)
                        {
                            sink.Write(FlushUtf7Run(pending, markers));
                            sink.Write((int)pair[1]);
                        }
                        else
                        {
                            result.Append(FlushUtf7Run(pending, markers));
                            result.AppendInt32((ushort)(pair[1] & 0xFF));
                        }
                    }
                    else
                    {
                        pending.Append(pair);
                    }
                }
                else if (((pair[1] >= (byte)'\'') && (pair[1] <= (byte)')')) || ((pair[1] >= (byte)',') && (pair[1] <= (byte)':')) || (pair[1] == (byte)'?') || ((pair[1] >= (byte)'A') && (pair[1] <= (byte)'Z')) || ((pair[1] >= (byte)'a') && (pair[1] <= (byte)'z')))
                {
                    if (toSink)
                    {
                        sink.Write(FlushUtf7Run(pending, markers));
                        sink.Write((int)pair[1]);
                    }
                    else
                    {
                        result.Append(FlushUtf7Run(pending, markers));
                        result.AppendInt32((ushort)(pair[1] & 0xFF));
                    }
                }
                else if ((pair[1] == (byte)' ') || (pair[1] == (byte)0x09) || (pair[1] == (byte)0x0D) || (pair[1] == (byte)0x0A))
                {
                    if (toSink)
                    {
                        sink.Write(FlushUtf7Run(pending, markers));
                        sink.Write((int)pair[1]);
                    }
                    else
                    {
                        result.Append(FlushUtf7Run(pending, markers));
                        result.AppendInt32((ushort)(pair[1] & 0xFF));
                    }
                }
                else
                {
                    pending.Append(pair);
                }

                i++;
            }

            // Flushes a run still pending at the end, so trailing queued characters are not lost.
            if (toSink)
            {
                sink.Write(FlushUtf7Run(pending, markers));
            }
            else
            {
                result.Append(FlushUtf7Run(pending, markers));
            }

            return result.DecodeAll();
        }

        /// <summary>
        /// Empty or null pending yields no bytes. Otherwise the run is the start marker, unpadded
        /// base64 without line breaks, and the end marker; the URL-safe form replaces '/' (47) with
        /// ',' (44). Clearing pending afterwards lets the next run start empty.
        /// </summary>
        byte[] FlushUtf7Run(GrowableByteBuffer pending, byte[] markers)
        {
            if (pending != null && pending.Length() > 0)
            {
                MemoryByteSource input = new MemoryByteSource(pending.ToArray());
                MemoryBufferStream output = new MemoryBufferStream();
                output.Write((int)markers[0]);
                WriteBase64(input, output, false, false);
                output.Write((int)markers[1]);

                byte[] run = output.ToBytes();
                if (urlSafe)
                {
                    for (int i = 0; i < run.Length; i++)
                    {
                        if (run[i] == 47)
                        {
                            run[i] = 44;
                        }
                    }
                }

                pending.Reset();
                return run;
            }
            else
            {
                return IEngineAccess.EmptyBytes;
            }
        }

        /// <summary>
        /// digestName is split at a table separator, and its first part must equal
        /// Sha1AlgorithmName or Md5AlgorithmName, ignoring case, otherwise code 19 is raised. A
        /// second part is a bit count: 96 keeps the first 12 digest bytes, and a count above the
        /// digest size keeps all of it. Every failure is rethrown as code 19 with the original
        /// message.
        /// </summary>
        void ComputeHmac()
        {
            try
            {
                KeyedHashAlgorithm hmac = null;
                string[] parts = StringUtil.SplitTextTrim(digestName, StringTable.StringLookup.GetString(19368), true);

                if (StringUtil.EqualsIgnoreCase(Sha1AlgorithmName, parts[0]))
                {
                    hmac = new HmacSha1Algorithm(keyBytes);
                }
                else if (StringUtil.EqualsIgnoreCase(Md5AlgorithmName, parts[0]))
                {
                    hmac = new HmacMd5Algorithm(keyBytes);
                }
                else
                {
                    throw new ProtocolException(19, StringTable.StringLookup.GetString(328928) + parts[0] + StringTable.StringLookup.GetString(328964));
                }

                byte[] digest = hmac.ComputeHash(source);
                int length = digest.Length;

                if (parts.Length > 1)
                    length = Math.Min(length, int.Parse(parts[1]) / 8);

                sink.WriteBlock(digest, 0, length);
            }
            catch (System.Exception ex)
            {
                throw new ProtocolException(19, ProtocolException.MessageOf(ex));
            }
        }

        /// <summary>
        /// Builds the header line from table field labels: the part number only when part &gt; 0,
        /// then the line length and total size, and the name only when it is non-empty.
        /// </summary>
        string BuildYencHeader(int part, int lineLength, long size, string name)
        {
            TextBuffer header = new TextBuffer(StringTable.StringLookup.GetString(329006));
            if (part > 0)
                header.Append(StringTable.StringLookup.GetString(329024) + part);
            header.Append(StringTable.StringLookup.GetString(329040) + lineLength);
            header.Append(StringTable.StringLookup.GetString(329056) + size);
            if (name.Length > 0)
                header.Append(StringTable.StringLookup.GetString(329072) + name);

            return header.ToText();
        }

        /// <summary>
        /// The file CRC field is added only when a CRC was computed. It is formatted by
        /// LongToEncodedText with width argument 4 and the configured hex case.
        /// </summary>
        string BuildYencTrailer(long size, ChunkInfo crc)
        {
            string trailer = StringTable.StringLookup.GetString(329088) + size;

            if (crc != null)
                trailer = trailer + StringTable.StringLookup.GetString(329114) + StringUtil.LongToEncodedText(crc.GetCrc(), 4, upperCaseHex);

            return trailer;
        }

        /// <summary>
        /// Part bounds are 1-based and inclusive, so offset 100 with length 50 gives 101 and 150.
        /// </summary>
        string BuildYencPartHeader(long offset, long length)
        {
            return StringTable.StringLookup.GetString(329132) + (offset + 1L) + StringTable.StringLookup.GetString(329162) + (offset + length);
        }

        /// <summary>
        /// Part trailers always carry the part CRC; the file CRC is passed in only for the last
        /// part.
        /// </summary>
        string BuildYencPartTrailer(long part, long size, ChunkInfo partCrc, ChunkInfo fileCrc)
        {
            string trailer = StringTable.StringLookup.GetString(329088) + size + StringTable.StringLookup.GetString(329024) + part + StringTable.StringLookup.GetString(329176) + StringUtil.LongToEncodedText(partCrc.GetCrc(), 4, upperCaseHex);
            if (fileCrc != null)
                trailer = trailer + StringTable.StringLookup.GetString(329114) + StringUtil.LongToEncodedText(fileCrc.GetCrc(), 4, upperCaseHex);

            return trailer;
        }

        /// <summary>
        /// Reads exactly remaining bytes, throwing if the input ends early, and updates both CRCs
        /// with each raw byte before encoding it. Each byte is shifted by 42 modulo 256, and the
        /// results 0, LF, CR and '=' are written as '=' followed by the result plus 64; the byte 19
        /// becomes 61 and is written as '=' '}'. A line is flushed with CR LF once it reaches
        /// yencLineLength, which an escape can exceed by one byte.
        /// </summary>
        void WriteYencData(long remaining, ChunkInfo partCrc, ChunkInfo fileCrc)
        {
            byte[] line = new byte[yencLineLength + 1];
            int count = 0;
            byte encoded;

            while (remaining > 0)
            {
                int value = source.ReadNextByte();
                UpdateProgress();

                if (value == -1)
                    throw new System.Exception();

                if (partCrc != null)
                    partCrc.AddByte(value);

                if (fileCrc != null)
                    fileCrc.AddByte(value);

                encoded = (byte)(value + 42);

                if (encoded == 0 || encoded == 10 || encoded == 13 || encoded == '=')
                {
                    line[count++] = 61;
                    line[count++] = (byte)(encoded + 64);
                }
                else
                {
                    line[count++] = encoded;
                }

                if (count >= yencLineLength)
                {
                    sink.WriteBlock(line, 0, count);
                    sink.Write(IEngineAccess.CrLfBytes);
                    count = 0;
                }

                remaining--;
            }

            if (count > 0)
            {
                sink.WriteBlock(line, 0, count);
                sink.Write(IEngineAccess.CrLfBytes);
            }
        }

        /// <summary>
        /// Splits the input into parts only when splitSize is positive and smaller than the total;
        /// 250 bytes with splitSize 100 give parts covering 1-100, 101-200 and 201-250. Each part
        /// repeats the header with the full size, adds a part line and ends with a part trailer.
        /// The file CRC runs across all parts and goes only into the last trailer. A single part
        /// has no part line, and its trailer is written without a line break.
        /// </summary>
        internal void WriteMultipartParts()
        {
            try
            {
                long total = source.RemainingLength();
                ChunkInfo fileCrc = ((crcMode != 0) ? new ChunkInfo() : null);
                if (total > splitSize && splitSize > 0)
                {
                    long written = 0;
                    int part = 1;
                    while (written < total)
                    {
                        ChunkInfo partCrc = new ChunkInfo();
                        sink.Write(Codec.EncodeToBytes(BuildYencHeader(part, yencLineLength, total, fileName) + IEngineAccess.CrLf));

                        long length;
                        length = ((written + splitSize <= total) ? splitSize : total - written);
                        sink.Write(Codec.EncodeToBytes(BuildYencPartHeader(written, length) + IEngineAccess.CrLf));

                        WriteYencData(length, partCrc, fileCrc);

                        string trailer = BuildYencPartTrailer(part, length, partCrc, ((written + length == total) ? fileCrc : null)) + IEngineAccess.CrLf;
                        sink.Write(Codec.EncodeToBytes(trailer));

                        written += length;
                        part++;
                    }
                }
                else
                {
                    sink.Write(Codec.EncodeToBytes(BuildYencHeader(0, yencLineLength, total, fileName) + IEngineAccess.CrLf));
                    WriteYencData(total, null, fileCrc);

                    string trailer = BuildYencTrailer(total, fileCrc);
                    sink.Write(Codec.EncodeToBytes(trailer));
                }
            }
            catch (System.Exception ex)
            {
                throw new ProtocolException(ex);
            }
        }


        /// <summary>
        /// A line that does not start with the expected prefix raises code 1, and the message names
        /// that prefix.
        /// </summary>
        void ExpectPrefix(string line, string prefix)
        {
            if (!line.StartsWith(prefix))
                throw new ProtocolException(1, StringTable.StringLookup.GetString(329196) + prefix + StringTable.StringLookup.GetString(329232));
        }

        /// <summary>
        /// The value starts right after key and ends at the first table separator after it, at a
        /// second table string if there is no separator, or at the line end. It is parsed as hex
        /// and truncated to int. A missing key and an unparsable value both raise code 1, with
        /// different messages.
        /// </summary>
        int ReadHexField(string line, string key)
        {
            int start = line.IndexOf(key);
            if (start != -1)
            {
                try
                {
                    int end = line.IndexOf(StringTable.StringLookup.GetString(6374), start + key.Length);
                    if (end == -1)
                        end = line.IndexOf(StringTable.StringLookup.GetString(47032), start + key.Length);
                    if (end == -1)
                        end = line.Length;

                    int value = (int)StringUtil.ParseHexLong(StringUtil.SubstringRange(line, start + key.Length, end));
                    return value;
                }
                catch (System.Exception)
                {
                    throw new ProtocolException(1, StringTable.StringLookup.GetString(329258) + key + StringTable.StringLookup.GetString(329362));
                }
            }

            throw new ProtocolException(1, StringTable.StringLookup.GetString(329380) + key + StringTable.StringLookup.GetString(329362));
        }

        /// <summary>
        /// Compares the hex field with the computed CRC as ints; a mismatch raises code 1.
        /// </summary>
        void VerifyCrc(string line, string key, ChunkInfo crc)
        {
            if (ReadHexField(line, key) != (int)crc.GetCrc())
                throw new ProtocolException(1, StringTable.StringLookup.GetString(329480));
        }

        /// <summary>
        /// An escape byte 61 means the next byte minus 64 is the value, and every value then has 42
        /// subtracted, so '=' '}' gives 125 - 64 - 42 = 19. Both CRCs receive the decoded value,
        /// and any failure while writing or counting is wrapped.
        /// </summary>
        void DecodeYencLine(byte[] line, int length, ChunkInfo partCrc, ChunkInfo fileCrc)
        {
            for (int i = 0; i < length; i++)
            {
                int value = (int)(line[i] != 61 ? line[i] : line[++i] - 64);

                try
                {
                    value -= 42;

                    sink.Write(value);
                    partCrc.AddByte(value);
                    if (fileCrc != null)
                        fileCrc.AddByte(value);
                }
                catch (System.Exception ex)
                {
                    throw new ProtocolException(ex);
                }
            }
        }

        /// <summary>
        /// Decodes yEnc-style input line by line; CR and LF both end a line, and empty lines are
        /// skipped. State 1 requires the header prefix and takes the name from six characters past
        /// the name label; a part label moves to state 2, which requires the part line. In state 3
        /// a trailer line checks the part CRC when it carries a part label, resets that CRC and
        /// expects a new header, while any other line is data. The file CRC spans all parts.
        /// </summary>
        internal void DecodeQuotedPrintable()
        {
            int value;
            int state = 1;
            byte[] line = new byte[4096];
            int length = 0;
            string text;
            string trailer = null;
            ChunkInfo partCrc = new ChunkInfo();
            ChunkInfo fileCrc = (crcMode != 0) ? new ChunkInfo() : null;

            while (true)
            {
                try
                {
                    value = source.ReadNextByte();
                    UpdateProgress();
                }
                catch (System.IO.IOException ex)
                {
                    throw new ProtocolException(ex);
                }

                // An unterminated last line is treated as the trailer for the final check.
                if (value == -1)
                {
                    if (length > 0)
                        trailer = StringUtil.DecodePlatformText(line, 0, length);
                    break;
                }

                if (value != 13 && value != 10)
                {
                    line[length++] = (byte)value;
                    continue;
                }

                if (length == 0)
                    continue;

                text = StringUtil.DecodePlatformText(line, 0, length);
                switch (state)
                {
                    case 1:
                        ExpectPrefix(text, StringTable.StringLookup.GetString(329568));
                        int nameIndex = text.IndexOf(StringTable.StringLookup.GetString(329072));
                        fileName = ((nameIndex != -1) ? StringUtil.SubstringFrom(text, nameIndex + 6) : "");
                        state = ((text.IndexOf(StringTable.StringLookup.GetString(329024)) != -1) ? 2 : 3);
                        break;
                    case 2:
                        ExpectPrefix(text, StringTable.StringLookup.GetString(329588));
                        state = 3;
                        break;
                    case 3:
                        if (text.StartsWith(StringTable.StringLookup.GetString(329606)))
                        {
                            if (text.IndexOf(StringTable.StringLookup.GetString(329024)) != -1)
                                VerifyCrc(text, StringTable.StringLookup.GetString(329176), partCrc);

                            partCrc = new ChunkInfo();
                            trailer = text;
                            state = 1;
                        }
                        else
                            DecodeYencLine(line, length, partCrc, fileCrc);

                        break;
                }

                length = 0;
            }

            // crcMode 0 skips the file check; mode 1 skips it when the trailer has no readable CRC
            // field; any other mode requires a matching one.
            switch (crcMode)
            {
                case 0:
                    return;
                case 1:
                    try
                    {
                        ReadHexField(trailer, StringTable.StringLookup.GetString(329114));
                    }
                    catch (System.Exception)
                    {
                        return;
                    }
                    break;
            }

            VerifyCrc(trailer, StringTable.StringLookup.GetString(329114), fileCrc);
        }

        /// <summary>
        /// Does nothing when there is no host.
        /// </summary>
        public void NotifyProgress(int percent)
        {
            if (host != null)
                host.FireProgress(percent);
        }
    }
}
