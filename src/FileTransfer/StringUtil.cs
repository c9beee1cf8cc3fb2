/*
 * Static helpers for null-tolerant byte and string handling, integer packing and unpacking, text
 * encoding, and splitting and joining, plus thin wrappers that run data through an
 * AldeRexnsferStream. Each codec wrapper builds a fresh stream per call and sets a range and a
 * mode. It then either calls Begin and reads GetOutputBytes, or calls Finish and reads
 * GetInputBytes; a ProtocolException from the stream becomes an empty array. The text variants
 * encode the string with the default or UTF-8 encoding first and decode the result the same way.
 * Named encodings go through ResolveEncodingName, and parse or encoding failures surface as
 * ProtocolException. Several static fields are filled from StringTable lookups at type
 * initialization, two of them by EncodePlatform using the charset fields declared above them.
 */
using System.Text;

namespace FileTransfer
{
	using System;

	using System.Text;

	/// <summary>
	/// String util class
	/// </summary>
    internal class StringUtil : TextConstants
	{
		/// <summary>
		/// default String encoding </summary>
		internal static string DefaultCharset = StringTable.StringLookup.GetString(212234);

		internal static string EmptyText = EmptyString;

		internal static string WinCeCharset = StringTable.StringLookup.GetString(332072);

		internal static string PlatformCharset = StringTable.StringLookup.GetString(335532);

		internal static string SecondaryKey = StringTable.StringLookup.GetString(328808);
		internal static string LookupText = StringTable.StringLookup.GetString(335556);

		internal static string DefaultTextCopy = EmptyText;

		internal static string WinCeCharsetCopy = WinCeCharset;
		/// <summary>
		/// Static initializers run in textual order, so WinCeCharset and PlatformCharset are
		/// already set when EncodePlatform reads them here. Above those fields, EncodePlatform
		/// would see null names and fall back to the default encoding. A failure inside EncodeText
		/// is rethrown as ProtocolException and then surfaces as a TypeInitializationException on
		/// first use of the class.
		/// </summary>
		internal static byte[] LookupBytesOne = EncodePlatform(StringTable.StringLookup.GetString(335568));
		internal static byte[] LookupBytesTwo = EncodePlatform(StringTable.StringLookup.GetString(335626));

		/// <summary>
		/// if s is null then empty mem.
		/// </summary>
		public static string StringOrEmpty(string value)
		{
			return value ?? EmptyString;
		}

		public static byte[] ByteArrayOrEmpty(byte[] value)
		{
			return value ?? TextConstants.EmptyBytes;
		}

		public static byte[] CopyOrEmpty(byte[] value)
		{
			// Returns a fresh copy that the caller may modify without touching the input; null
			// yields TextConstants.EmptyBytes.
			return value != null ? CopyRange(value, 0, value.Length) : TextConstants.EmptyBytes;
		}

		/// <summary>
		/// Clamps offset into 0..data.Length and shortens length so the range stays inside data,
		/// then copies. For a 10-byte array, offset 8 and length 5 give a 2-byte copy of
		/// data[8..9], and offset 12 gives an empty array.
		/// </summary>
		public static byte[] SafeSubarray(byte[] data, int offset, int length)
		{
			if (data == null)
			{
				return TextConstants.EmptyBytes;
			}

			if (offset < 0)
			{
				offset = 0;
			}
			else if (offset > data.Length)
			{
				offset = data.Length;
			}
			if (length < 0)
			{
				length = 0;
			}
			if (offset + length > data.Length)
			{
				length = data.Length - offset;
			}
			return CopyRange(data, offset, length);
		}

		/// <summary>
		/// Allocates exactly length bytes and fills them through NetworkHelpers.CopyBytes; callers
		/// must keep offset and length inside source.
		/// </summary>
		private static byte[] CopyRange(byte[] source, int offset, int length)
		{
			byte[] e = new byte[length];

			NetworkHelpers.CopyBytes(source, offset, e, 0, length);
			return e;
		}

		/// <summary>
		/// given a Java-String, return a byte array. </summary>
		internal static byte[] DefaultBytesOrEmpty(string text)
		{
			return text != null ? EncodeDefault(text) : TextConstants.EmptyBytes;
		}

		/// <summary>
		/// Scans backward for the last character that is neither CR nor LF and keeps everything up
		/// to it. "ab" followed by CR LF becomes "ab", while breaks earlier in the text stay; null,
		/// empty or all-break input returns EmptyString.
		/// </summary>
		internal static string RemoveTrailingLineBreaks(string text)
		{
			if (!(text != null && text.Length > 0))
			{
				return EmptyString;
			}
			for (int i = text.Length - 1; i >= 0; i--)
			{
				if (!(text[i] == '\r' || text[i] == '\n'))
				{
					return SubstringRange(text, 0, i + 1) + TextConstants.Empty;
				}
			}

			return EmptyString;
		}

		/// <summary>
		/// Base64 </summary>
		internal static byte[] DecodeBase64Bytes(byte[] data)
		{
			// The bytes are read as default-encoded Base64 text; malformed text throws
			// FormatException from Convert.FromBase64String, which is not wrapped here.
			return FromBase64(DecodeDefault(data));
		}

		internal static byte[] FromBase64(string text)
		{
			return System.Convert.FromBase64String(text);
		}

		internal static byte[] DecodeBytes(byte[] data)
		{
			return TransformBytes(data, true);
		}

		internal static byte[] TransformBytes(byte[] data, bool lineBreaks)
		{
			return RunCodec(data, 0, data.Length, lineBreaks);
		}


		/// <summary>
		/// Runs the whole array through RunCodec with line breaks on, then decodes the resulting
		/// bytes with the default encoding.
		/// </summary>
		internal static string DecodeToText(byte[] data)
		{
			return DecodeDefault(DecodeRange(data, 0, data.Length));
		}


		internal static byte[] DecodeRange(byte[] data, int offset, int length)
		{
			return RunCodec(data, offset, length, true);
		}

		/// <summary>
		/// Gives a new stream the data as its output range, the requested line-break setting,
		/// lower-case hex off and mode 1, then calls Finish and collects GetInputBytes, the same
		/// order CipherRange uses. A ProtocolException yields an empty array, so callers see
		/// failure and empty output alike.
		/// </summary>
		internal static byte[] RunCodec(byte[] data, int offset, int length, bool lineBreaks)
		{
			AldeRexnsferStream codec = new AldeRexnsferStream(null, new object());
			codec.SetEmitLineBreaks(lineBreaks);
			codec.SetLowerCaseHex(false);
			codec.SetOutputRange(data, offset, length);
			codec.SetMode(1);
			byte[] res;
			try
			{
				codec.Finish();
				res = codec.GetInputBytes();
			}
			catch (ProtocolException)
			{
				res = TextConstants.EmptyBytes;
			}
			return res;
		}

		internal static string EncryptText(int mode, string text)
		{
            // The string is encoded with the default encoding, passed through EncryptBytes with
            // the given mode, and the result decoded with the default encoding again; a failed
            // transform gives an empty string.
            return DecodeDefault(EncryptBytes(mode, EncodeDefault(text)));
		}

		internal static string EncryptUtf8Text(int mode, string text)
		{
            // Same path with UTF-8 on input and DecodeUtf8Trimmed on output, so a single zero byte
            // at the end of the result is dropped.
            return DecodeUtf8Trimmed(EncryptBytes(mode, EncodeUtf8(text)));
		}

		internal static byte[] EncryptBytes(int mode, byte[] data)
		{
			return EncryptRange(mode, data, 0, data.Length);
		}

		/// <summary>
		/// Here the data is the stream's input range and progress is switched off; Begin runs the
		/// transform and GetOutputBytes returns the result, with ProtocolException mapped to an
		/// empty array.
		/// </summary>
		internal static byte[] EncryptRange(int mode, byte[] data, int offset, int length)
		{
			AldeRexnsferStream codec = new AldeRexnsferStream(null, new object());
			codec.SetProgressEnabled(false);
            codec.SetInputRange(data, offset, length);
			codec.SetMode(mode);
			byte[] res;
			try
			{
			codec.Begin();
			res = codec.GetOutputBytes();
			}
			catch (ProtocolException)
			{
				res = TextConstants.EmptyBytes;
			}
			return res;
		}


		internal static string DecryptText(int mode, string text)
		{
            return DecodeDefault(DecryptBytes(mode, EncodeDefault(text)));
		}

		internal static string DecryptUtf8Text(int mode, string text)
		{
            return DecodeUtf8Trimmed(DecryptBytes(mode, EncodeUtf8(text)));
		}

		/// <summary>
		/// Decodes like DecryptText, then replaces every occurrence of
		/// IEngineAccess.NormalizeSource with NormalizeTarget.
		/// </summary>
		internal static string DecryptTextNormalized(int mode, string text)
		{
            string res1 = DecodeDefault(DecryptBytes(mode, EncodeDefault(text)));
			string res2 = res1.Replace(IEngineAccess.NormalizeSource, IEngineAccess.NormalizeTarget);
			return res2;
		}

		internal static byte[] DecryptBytes(int mode, byte[] data)
		{
			return CipherRange(mode, data, 0, data.Length, false);
		}

		/// <summary>
		/// Mirror of EncryptRange: the data becomes the stream's output range, Finish runs it and
		/// GetInputBytes returns the result. The mode comes from the caller, unlike RunCodec, which
		/// fixes mode 1; DecryptBytes passes lowerCaseHex false.
		/// </summary>
		internal static byte[] CipherRange(int mode, byte[] data, int offset, int length, bool lowerCaseHex)
		{
			AldeRexnsferStream codec = new AldeRexnsferStream(null, new object());
			codec.SetLowerCaseHex(lowerCaseHex);
			codec.SetOutputRange(data, offset, length);
            codec.SetMode(mode);
			byte[] res;
			try
			{
				codec.Finish();
				res = codec.GetInputBytes();
			}
			catch (ProtocolException)
			{
				res = TextConstants.EmptyBytes;
			}
			return res;
		}

		/// <summary>
		/// count transform from byte array to int.
		/// </summary>
		internal static int ReadIntWithEndian(byte[] data, int offset, int count, bool littleEndian)
		{
			int i = 0;
			int res;
			int j;

			if (littleEndian)
			{
                for (j = 0; j < count; j++)
				{
					i |= ((data[offset++] & 0xff) << (8 * j));
				}
			}
			else
			{
                for (j = count; j > 0; j--)
				{
					i = (i << 8) | (data[offset++] & 0xff);
				}

			}

			res = i;
			return res;
		}

		/// <summary>
		/// count transform from byte array to int.
		/// </summary>
		internal static int ReadBigEndianInt(byte[] data, int offset, int count)
		{
			return ReadIntWithEndian(data, offset, count, false);
		}

		/// <summary>
		/// count transform from byte array to int.
		/// </summary>
		internal static long ReadLittleEndianLong(byte[] data, int offset, int count)
		{
			long i = 0;
			int j;

            for (j = count; j > 0; j--)
			{
                i = (i << 8) | (data[offset++] & 0xff);
			}

			return i;
		}

		/// <summary>
		/// A negative number parses without error and falls through to the throw with the message
		/// built from text. A parse exception replaces that message with one carrying the exception
		/// text; both cases throw ProtocolException 202.
		/// </summary>
		internal static int ParseNonNegativeInt(string text)
		{
            string s_err = StringTable.StringLookup.GetString(335238) + text + StringTable.StringLookup.GetString(285300);
			try
			{
                int res = int.Parse(text);
                if (res >= 0)
				{
					return res;
				}
			}
			catch (System.Exception e)
			{
                s_err = StringTable.StringLookup.GetString(335364) + ProtocolException.MessageOf(e);
			}

			throw new ProtocolException(202, s_err);
		}

		/// <summary>
		/// Surrounding whitespace is trimmed first and negative values are accepted. Null text
		/// fails on Trim inside the try and, like any parse error, is rethrown as ProtocolException
		/// 202.
		/// </summary>
		internal static int ParseTrimmedInt(string text)
		{
			string s_err = "";
			try
			{
                return int.Parse(text.Trim());
			}
			catch (System.Exception e)
			{
                s_err = StringTable.StringLookup.GetString(335432) + ProtocolException.MessageOf(e);
			}

			throw new ProtocolException(202, s_err);
		}

		/// <summary>
		/// given an int, return its shortest little endian byte array. </summary>
		internal static byte[] IntToMinimalBytes(int value)
		{
			int n = 4;
			uint mask = 0xff000000;  //mask

			while (n > 1 && (value & mask) == 0)
			{
				n--;  //byte length
				mask = mask >> 8;
			}

			byte[] b = new byte[n];
			for (int i = 0; i < n; i++)
			{
				b[i] = (byte)(value & 0xff);
				value = value >> 8;
			}

			return b;
		}

		/// <summary>
		/// Writes the lowest size bytes big-endian, with size capped at 4: 0x123456 with size 2
		/// gives {0x34, 0x56}, and with size 4 gives {0x00, 0x12, 0x34, 0x56}.
		/// </summary>
		internal static byte[] IntToBytesWithSize(int value, int size)
		{
			size = System.Math.Min(size, 4);
			byte[] b = new byte[size];
			for (int i = 0; i < size; i++)
			{
                b[size - i - 1] = (byte)(value & 0xff);
				value = value >> 8;
			}

			return b;
		}

		/// <summary>
		/// Reads at most 4 bytes and not past the end of data, so {0x01, 0x02, 0x03} at offset 1
		/// with size 4 reads two bytes and gives 0x0203.
		/// </summary>
		internal static int ReadBigEndianPrefix(byte[] data, int offset, int size)
		{
			size = System.Math.Min(size, 4);
			size = System.Math.Min(size, data.Length - offset);
			int res = 0;
			for (int i = offset; i < offset + size; i++)
			{
				res = res << 8 | data[i] & 0xff;
			}

			return res;
		}

		/// <summary>
		/// Converts the integer argument into a string and returns a representation of the unsigned integer value.<p>
		/// If the input is less than 0x10, adds 0. </summary>
		internal static string ToHexByteString(int value)
		{
			// The formatted text is upper-cased and forced to two characters: longer results keep
			// their first two, shorter ones get a looked-up prefix. Any exception becomes
			// ProtocolException 202.
			try
			{
                string s = FormatInt(value).ToUpper();

				if (s.Length > 2)
				{
                    return SubstringRange(s, 0, 2);
				}
				else if (s.Length < 2)
				{
                    return StringTable.StringLookup.GetString(2556) + s;
				}
				return s;
			}
			catch (System.Exception)
			{
				throw new ProtocolException(202, StringTable.StringLookup.GetString(335482));
			}
		}

		/// <summary>
		/// return the separated each 2byte characters. </summary>
		internal static string ToHexString(byte[] data)
		{
			return JoinHexBytes(data, StringTable.StringLookup.GetString(6374));
		}

		/// <summary>
		/// Null data gives EmptyString; the separator goes only between bytes, so three bytes
		/// produce three pairs and two separators.
		/// </summary>
		internal static string JoinHexBytes(byte[] data, string separator)
		{
			if (data == null)
			{
				return EmptyString;
			}
			TextBuffer sb = new TextBuffer();
			for (int i = 0; i < data.Length; i++)
			{
				sb.Append(ToHexByteString(data[i]));
				if (i < data.Length - 1)
				{
					sb.Append(separator);
				}
			}
			return sb.ToText();
		}

		public static string JoinWithSeparator(string separator, string[] items)
		{
			// Null items give a count of 0 here, and JoinRange then returns EmptyString.
			return JoinRange(separator, items, 0, (items == null) ? 0 : items.Length);
		}

		public static string JoinRange(string separator, string[] items, int start, int count)
		{
			if (items == null)
			{
				return EmptyString;
			}
			// count is clamped to the items remaining after start, so start 1 and count 10 over
			// four items joins items 1 to 3.
			count = System.Math.Min(count, items.Length - start);
			TextBuffer sb = new TextBuffer();
			for (int i = start; i < start + count; i++)
			{
				if (i != start)
				{
					sb.Append(separator);
				}
				sb.Append(items[i]);
			}
			return sb.ToText();
		}

		/// <summary>
		/// Java String.split </summary>
		public static string[] SplitText(string text, string separators, bool trim, bool keepEmpty)
		{
			if (text == null || text.Length == 0)
			{
                return new string[0];
			}
			char[] str = text.ToCharArray();
			char[] search = separators.ToCharArray();
			ExtendedArrayList v = new ExtendedArrayList();
			int lastend = 0;
			for (int i = 0; i < str.Length; i++)
			{
				for (int j = 0; j < search.Length; j++)
				{
					if (str[i] == search[j])
					{
						int begin = lastend;
						int end = i;
						if (trim)
						{
							while (begin < end && char.IsWhiteSpace(str[begin]))
							{
								begin++;  //trims the deletion start string.
							}
							while (begin < end && char.IsWhiteSpace(str[end - 1]))
							{
								end--;
							}
						}
						if (!(begin == end && !keepEmpty))
						{
							v.Add(SubstringRange(text, begin, end));
						}
						lastend = i + 1;
						// Leaves the separator search once one matches, so a character listed
						// twice in separators still ends only one piece.
						break;
					}
				}
			}
			// Text after the last separator becomes the final piece; when text ends with a
			// separator, lastend equals the length and no trailing empty piece is added, even with
			// keepEmpty.
			if (lastend < text.Length)
			{
				string s = text.Substring(lastend);
				if (trim)
				{
					s = s.Trim();
				}
				if (!(s.Length <= 0 && !keepEmpty))
				{
					v.Add(s);
				}
			}
			return (string[])v.ToArray(typeof(string));
		}

		public static string[] SplitTextTrim(string text, string separators, bool trim)
		{
			return SplitText(text, separators, trim, false);
		}

		public static string[] SplitTextPlain(string text, string separators)
		{
			return SplitTextTrim(text, separators, false);
		}

		/// <summary>
		/// Compares with value.Equals, so value must be non-null; returns the first matching index
		/// or -1.
		/// </summary>
		public static int IndexOfObject(object[] items, object value)
		{
			for (int i = 0; i < items.Length; i++)
			{
				if (value.Equals(items[i]))
				{
					return i;
				}
			}
			return -1;
		}

		public static bool ContainsObject(object[] items, object value)
		{
			return IndexOfObject(items, value) >= 0;
		}
		#region Integer.parseInt


		public static long ParseDecimalLong(string text)
		{
			return ParseLongInBase(text, 10);
		}

		/// <summary>
		/// Only radix 16 switches to hex parsing; any other radix is read as decimal. Hex parsing
		/// takes no sign or prefix, so "ff" gives 255.
		/// </summary>
		public static long ParseLongInBase(string text, int radix)
		{
            return long.Parse(text, (radix == 16) ? System.Globalization.NumberStyles.HexNumber : System.Globalization.NumberStyles.Integer);
		}

		internal static string LongToEncodedText(long value, int size, bool flag)
		{
            // Packs value into size big-endian bytes, hands them with flag to
            // AldeRexnsferStream.HexEncode, and decodes the returned bytes with the default
            // encoding.
            return DecodeDefault(AldeRexnsferStream.HexEncode(LongToBigEndianBytes(value, size), flag));
		}

		/// <summary>
		/// Java charAt </summary>
		public static char CharAt(TextBuffer sb, int index)
		{
			return sb.CharAt(index);
		}

		/// <summary>
		/// Java substring </summary>
		public static string BuilderSubstring(TextBuffer sb, int start, int end)
		{
			// Takes a start index and an exclusive end index and converts them to start plus
			// length for TextBuffer.Substring.
			return sb.Substring(start, end - start);
		}

		public static string BuilderTailFrom(TextBuffer sb, int start)
		{
			return BuilderSubstring(sb, start, sb.GetLength());
		}
		#endregion

		#region String.substring


		public static string SubstringFrom(string text, int start)
		{
			return text.Substring(start);
		}

		public static string SubstringRange(string text, int start, int end)
		{
			// end is exclusive: ("abcdef", 1, 4) gives "bcd".
			return text.Substring(start, end - start);
		}
		#endregion

		#region String.equalsIgnoreCase


		public static bool EqualsIgnoreCase(string first, string second)
		{
			return CompareIgnoreCase(first, second) == 0;
		}

		public static int CompareIgnoreCase(string first, string second)
		{
			// string.Compare with ignoreCase uses the current culture's rules; null sorts before
			// any string and two nulls compare equal.
			return string.Compare(first, second, true);
		}

		#endregion

		#region Use Java Encodings

		/// <summary>
		/// if encoding is blank then system-default encoding, else decoding with specified encoding. </summary>
		internal static string DecodeText(byte[] data, int offset, int length, string encoding)
		{
			// An unknown encoding name or an offset and length outside data is rethrown wrapped in
			// ProtocolException.
			try
			{
				if (!(encoding != null && encoding.Length > 0))
				{
					return DecodeDefaultRange(data, offset, length);
				}

				System.Text.Encoding S = System.Text.Encoding.GetEncoding(ResolveEncodingName(encoding));
				return S.GetString(data, offset, length);
			}
			catch (System.Exception e)
			{
				throw new ProtocolException(e);
			}
		}

		protected static string ResolveEncodingName(string name)
		{
			if (IsNullOrEmpty(name))
			{
				return name;
			}

			// A charset given only as a numbered text that the settings do not supply (its bare
			// token) stands for the system default.
			int id;
			if (name.StartsWith("s") && int.TryParse(name.Substring(1), out id) && name == StringTable.StringTable.Token(id))
			{
				return DefaultEncoding().WebName;
			}

			// One lower-cased alias maps to the same looked-up name DefaultCharset holds; other
			// names pass through for Encoding.GetEncoding to resolve.
			if (name.ToLower().Equals(StringTable.StringLookup.GetString(335520)))
			{
				return StringTable.StringLookup.GetString(212234);
			}
			return name;
		}

		/// <summary>
		/// if encoding is blank then system-default encoding, else decoding with specified encoding. </summary>
		internal static string DecodeTextWithEncoding(byte[] data, string encoding)
		{
			try
			{
				return DecodeText(data, 0, data.Length, encoding);
			}
			catch (System.Exception e)
			{
				throw new ProtocolException(e);
			}
		}

		/// <summary>
		/// decoding with system-default encoding. </summary>
		internal static string DecodeDefault(byte[] data)
		{
			return DecodeDefaultRange(data, 0, data.Length);
		}

		internal static System.Text.Encoding DefaultEncoding()
		{
			// Encoding.Default is the system ANSI code page on .NET Framework and UTF-8 on .NET
			// Core and later, so every default-encoding helper here depends on the runtime.
			return System.Text.Encoding.Default;
		}

		internal static string DecodeDefaultRange(byte[] data, int offset, int length)
		{
			return DefaultEncoding().GetString(data, offset, length);
		}

		/// <summary>
		/// decoding with the platform charset.
		/// </summary>
		internal static string DecodePlatformBytes(byte[] data)
		{
			return DecodePlatformText(data, 0, data.Length);
		}

		/// <summary>
		/// decoding with the platform charset.
		/// </summary>
		internal static string DecodePlatformText(byte[] data, int offset, int length)
		{
			// WinCE selects WinCeCharset and every other platform PlatformCharset; both names
			// still go through ResolveEncodingName inside DecodeText.
			if (System.Environment.OSVersion.Platform == System.PlatformID.WinCE)
			{
				return DecodeText(data, offset, length, WinCeCharset);
			}
			else
			{
				return DecodeText(data, offset, length, PlatformCharset);
			}
		}

		/// <summary>
		/// utf-8 decoding; a trailing zero byte is cut.
		/// </summary>
		internal static string DecodeUtf8Trimmed(byte[] data)
		{
			// Only one zero byte is removed: {0x41, 0x00, 0x00} decodes to "A" followed by a NUL
			// character.
			if (data != null && data.Length > 0 && data[data.Length - 1] == 0)
			{
				return DecodeUtf8Range(data, 0, data.Length - 1);
			}
			return DecodeUtf8Range(data, 0, data.Length);
		}

		internal static string DecodeUtf8Range(byte[] data, int offset, int length)
		{
			return System.Text.Encoding.UTF8.GetString(data, offset, length);
		}

		/// <summary>
		/// if encoding is blank then encoding with system-default encoding, else encoding with specified encoding. </summary>
		internal static byte[] EncodeText(string text, string encoding)
		{
			try
			{
				// A null or empty encoding falls back to EncodeDefault; null text or an unknown
				// name throws and is wrapped in ProtocolException.
				return encoding != null && encoding.Length > 0 ? System.Text.Encoding.GetEncoding(ResolveEncodingName(encoding)).GetBytes(text) : EncodeDefault(text);
			}
			catch (System.Exception e)
			{
				throw new ProtocolException(e);
			}
		}

		/// <summary>
		/// encoding with system-default encoding. </summary>
		internal static byte[] EncodeDefault(string text)
		{
			return DefaultEncoding().GetBytes(text);
		}

		/// <summary>
		/// encoding with the platform charset. </summary>
		internal static byte[] EncodePlatform(string text)
		{
			if (System.Environment.OSVersion.Platform == System.PlatformID.WinCE)
			{
				return EncodeText(text, WinCeCharset);
			}
			else
			{
				return EncodeText(text, PlatformCharset);
			}
		}

		/// <summary>
		/// encoding with utf-8 encoding. </summary>
		internal static byte[] EncodeUtf8(string text)
		{
            return System.Text.Encoding.UTF8.GetBytes(text);
		}
		#endregion

		internal static string FormatInt(int value)
		{
            // The format string comes from StringTable, so the text produced depends on that
            // entry.
            return value.ToString(StringTable.StringLookup.GetString(77928));
		}

		internal static long ParseHexInt(string text)
		{
			// Parses into an int before widening, so "FFFFFFFF" gives -1 and nine or more
			// significant digits overflow; ParseHexLong keeps the same text at 4294967295.
			return int.Parse(text, System.Globalization.NumberStyles.HexNumber);
		}

		internal static long ParseHexLong(string text)
		{
			return long.Parse(text, System.Globalization.NumberStyles.HexNumber);
		}
		#region expand to 8byte

		/// <summary>
		/// count transform from byte array to int.
		/// </summary>
		public static int ReadBigEndianInt32At(byte[] data, int offset)
		{
			// Casting keeps the low 32 bits, so {0xFF, 0xFF, 0xFF, 0xFF} gives -1; a short array
			// yields fewer bytes instead of an exception.
			return (int) ReadBigEndianLongForward(data, offset, 4);
		}


		public static long ReadBigEndianLongForward(byte[] data, int offset, int count)
		{
			long i = 0;
			// Stops at the end of data and returns the bytes read so far: {0x01, 0x02} with count
			// 4 gives 0x0102.
			while (count > 0 && offset < data.Length)
			{
                i = (i << 8) | (data[offset++] & 0xff);
				count--;
			}

			return i;
		}

		public static long ReadLittleEndianLongFromEnd(byte[] data, int offset, int count)
		{
			long i = 0;
			// Reads the range from its last byte back, so the byte at offset ends lowest: {0x01,
			// 0x02} gives 0x0201. If offset + count exceeds data.Length the loop does not run and
			// 0 is returned.
			while (count > 0 && offset + count <= data.Length)
			{
				i = (i << 8) | (data[offset + count - 1] & 0xff);
				count--;
			}

			return i;
		}

		public static byte[] IntToBigEndianBytes4(int value)
		{
			return LongToBigEndianBytes(value, 4);
		}
		/// <summary>
		/// long value to octet-strings.
		/// </summary>
		/// <returns> byte array </returns>
		public static byte[] LongToBigEndianBytes(long value, int size)
		{
			byte[] res = new byte[size];
			WriteBigEndianLong(value,res,0,size);
			return res;
		}
		/// <summary>
		/// int value to octet-strings.
		/// </summary>
		public static void WriteBigEndianInt32(int value, byte[] buffer, int offset)
		{
			WriteBigEndianLong(value,buffer,offset,4);
		}
		/// <summary>
		/// long value to octet-strings.
		/// </summary>
		public static void WriteBigEndianLong(long value, byte[] buffer, int offset, int count)
		{
			// Fills the range from its end so the last byte is lowest: 0x0102 with count 4 writes
			// 00 00 01 02. Shifts are arithmetic, so counts beyond 8 repeat the sign byte at the
			// front, and counts below the value's size drop its high bytes.
			for (int i = offset + count - 1; i >= offset; i--)
			{
				buffer[i] = (byte)(value & 0xff);
				value = value >> 8;
			}
		}


		/// <summary>
		/// little endian ver.
		/// </summary>
		public static void WriteLittleEndianLong(long value, byte[] buffer, int offset, int count)
		{
			// Same loop run forward, so the byte at offset is lowest: 0x0102 with count 4 writes
			// 02 01 00 00.
			for (int i = offset; i < offset + count; i++)
			{
				buffer[i] = (byte)(value & 0xff);
				value = value >> 8;
			}
		}


		#endregion
		/// <summary>
		/// join String array with delim. </summary>
		public static string JoinWithSeparatorEach(string[] items, string separator)
		{
			// Unlike JoinWithSeparator, items must be non-null here; a null element concatenates
			// as an empty string.
			TextBuffer sb = new TextBuffer();
			for (int i = 0; i < items.Length; i++)
			{
				sb.Append(items[i] + ((i < items.Length - 1) ? separator : ""));
			}
			return sb.ToText();
		}

		public static bool IsNullOrEmpty(string text)
		{
			return text == null || text.Length <= 0;
		}
	}
}
