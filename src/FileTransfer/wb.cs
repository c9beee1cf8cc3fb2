using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using Microsoft.Win32;


namespace FileTransfer
{
	internal sealed partial class DateValue
	{
		public static string DefaultFormat;
		public static string[] ParseFormats;
		private static DateTimeFormatInfo formatInfo;
		private DateTime value;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string FormatNow(string format)
		{
			string text = new DateValue().FormatWith(format);
			return text;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime ParseDateTime(string text)
		{
			DateTime parsed;
			RegistryKey key;
			bool skipAdjust;
			TimeZone zone;
			try
			{
				// Every entry in ParseFormats is tried against the invariant-style formatInfo, and
				// surrounding whitespace is allowed. Any parse failure, including null text,
				// becomes ProtocolException 202 rather than a FormatException.
				parsed = DateTime.ParseExact(text, ParseFormats, (IFormatProvider) formatInfo, DateTimeStyles.AllowWhiteSpaces);
			}
			catch (Exception)
			{
				throw new ProtocolException(202, StringTable.StringLookup.Get(298380));
			}
			try
			{
				key = Registry.LocalMachine.OpenSubKey(StringTable.StringLookup.Get(298216));
				if (key != null)
				{
					// The adjustment is skipped only when the registry value is exactly 1; a
					// missing value defaults to 0 and the adjustment runs. If the key itself is
					// absent, no adjustment is made at all.
					skipAdjust = (int) key.GetValue(StringTable.StringLookup.Get(298324), 0) == 1;
					if (!skipAdjust)
					{
						zone = TimeZone.CurrentTimeZone;
						// Shifts the parsed time by one hour when it and the current moment fall
						// on different sides of daylight saving. A stamp parsed as summer time,
						// read in winter, loses an hour; a winter stamp read in summer gains one.
						if (zone.IsDaylightSavingTime(parsed) && !zone.IsDaylightSavingTime(DateTime.Now))
						{
							parsed = parsed.AddHours(-1.0);
						}
						else if (!zone.IsDaylightSavingTime(parsed) && zone.IsDaylightSavingTime(DateTime.Now))
						{
							parsed = parsed.AddHours(1.0);
						}
					}
					key.Close();
				}
			}
			catch
			{
			}
			return parsed;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string FormatDate(DateTime date, string format)
		{
			string text, result;
			try
			{
				text = date.ToString(format, formatInfo);
				result = PatternMatcher.ReplaceMatches(text, StringTable.StringLookup.Get(298456), StringTable.StringLookup.Get(298494));
			}
			catch (Exception)
			{
				throw new ProtocolException(202, StringTable.StringLookup.Get(298506));
			}
			return result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string NormalizeToLocal(string text)
		{
			int open = text.IndexOf('(');
			int close = text.IndexOf(')');
			// Removes the first parenthesised part, brackets included, before parsing. It applies
			// only when a ')' comes after the first '('; otherwise the text is parsed unchanged.
			if (open > -1 && close > open)
			{
				text = Converter2.SubstringRange(text, 0, open) + Converter2.SubstringFrom(text, close + 1);
			}
			DateTime date = DateValue.ParseDateTime(text);
			// ToLocalTime treats an Unspecified kind as UTC, so the parsed stamp is taken as UTC
			// and moved into the local zone before formatting.
			date = date.ToLocalTime();
			string result = DateValue.FormatDate(date, DateValue.DefaultFormat);
			return result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string NowStamp()
		{
			string text = DateValue.FormatNow(StringTable.StringLookup.Get(298590));
			return text;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DateValue Create()
		{
			DateValue result = new DateValue();
			return result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DateValue(DateTime date)
		{
			this.value = date;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			string text = this.FormatWith(DefaultFormat);
			return text;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string FormatWith(string format)
		{
			string text = DateValue.FormatDate(this.ToDateTime(), format);
			return text;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DateTime ToDateTime()
		{
			DateTime result = this.value;
			return result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string FormatUtc(string format)
		{
			DateTime universal = this.value.ToUniversalTime();
			string text = DateValue.FormatDate(universal, format);
			return text;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetDay()
		{
			int day = this.value.Day;
			return day;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DateValue ShiftMilliseconds(long milliseconds)
		{
			// Mutates this instance and returns it, so calls can be chained; no copy is made.
			this.value = this.value.AddMilliseconds((double) milliseconds);
			DateValue result = this;
			return result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DateValue ShiftSeconds(int seconds)
		{
			this.value = this.value.AddSeconds((double) seconds);
			DateValue result = this;
			return result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int CompareDates(DateValue other)
		{
			int result;
			DateTime current = this.ToDateTime();
			result = current.CompareTo(other.ToDateTime());
			return result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		static DateValue()
		{
			DateValue.DefaultFormat = StringTable.StringLookup.Get(298650);
			DateValue.ParseFormats = new string[]
			{
				StringTable.StringLookup.Get(298692),
				StringTable.StringLookup.Get(298590),
				StringTable.StringLookup.Get(298748),
				StringTable.StringLookup.Get(298794),
				DateValue.DefaultFormat,
				StringTable.StringLookup.Get(298844),
				StringTable.StringLookup.Get(298898),
				StringTable.StringLookup.Get(298692),
				StringTable.StringLookup.Get(298590),
				StringTable.StringLookup.Get(298956),
				StringTable.StringLookup.Get(299008),
				StringTable.StringLookup.Get(299064),
				StringTable.StringLookup.Get(299130),
				StringTable.StringLookup.Get(299194),
				StringTable.StringLookup.Get(27126),
				StringTable.StringLookup.Get(27342),
				StringTable.StringLookup.Get(39566),
				StringTable.StringLookup.Get(259218),
				StringTable.StringLookup.Get(27310),
				StringTable.StringLookup.Get(299250),
				StringTable.StringLookup.Get(27176),
				StringTable.StringLookup.Get(299256),
				StringTable.StringLookup.Get(299262),
				StringTable.StringLookup.Get(299292),
				StringTable.StringLookup.Get(299326),
				StringTable.StringLookup.Get(299362),
				StringTable.StringLookup.Get(299402),
				StringTable.StringLookup.Get(2512)
			};
			DateValue.formatInfo = new CultureInfo(StringTable.StringLookup.Get(299442)).DateTimeFormat;
		}
	}
	internal sealed class KeyFactory
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string BuildKey(IEngineAccess engine)
		{
			// The key is seeded from the engine's hash code plus the current Unix milliseconds, so
			// two calls in the same millisecond for the same engine yield the same input.
			string hash = "" + ((object) engine).GetHashCode().ToString();
			long stamp = Utilities.GetUnixTimeMilliseconds() + ((long) hash.GetHashCode());
			string key = Converter2.DecryptText(8, Converter2.DecryptText(6, hash + stamp.ToString()));
			return key;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string MergeSegment(string target, string segment)
		{
			int start;
			int end;
			int index;
			string result;
			// When the marker occurs after position 0, only the text following it is kept, up to
			// the closing marker if one follows, or to the end otherwise. A marker at position 0
			// leaves the segment untouched.
			if (segment.IndexOf(StringTable.StringLookup.Get(19518)) > 0 && (start = segment.IndexOf(StringTable.StringLookup.Get(19518)) + 1) > 0)
			{
				if ((end = segment.IndexOf(StringTable.StringLookup.Get(19524), start)) > start)
				{
					segment = Converter2.SubstringRange(segment, start, end);
				}
				else
				{
					segment = Converter2.SubstringFrom(segment, start);
				}
			}
			// The segment is appended only when target does not already contain the separator, and
			// only if target does not already contain the resulting segment, so repeated calls add
			// nothing twice.
			if (target.IndexOf(StringTable.StringLookup.Get(78286)) < 0)
			{
				// A separator found after the start trims what precedes it; one at position 0 or
				// none at all leads to the separator being prefixed. With the separator at index 0
				// the segment is therefore prefixed a second time.
				if ((index = segment.IndexOf(StringTable.StringLookup.Get(78286))) > 0)
				{
					segment = Converter2.SubstringFrom(segment, index);
				}
				else
				{
					segment = StringTable.StringLookup.Get(78286) + segment;
				}
				if (target.IndexOf(segment) < 0)
				{
					target = target + segment;
				}
			}
			result = target;
			return result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public KeyFactory()
		{
		}
	}
	internal sealed class IntBox
	{
		internal int Number;
		internal bool IsReady;
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal IntBox(int number)
		{
			this.IsReady = false;
			this.Number = number;
		}
	}
	internal class StreamWrapper
	{
		protected internal System.IO.Stream InnerStream;
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal StreamWrapper(System.IO.Stream stream)
		{
			this.InnerStream = stream;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static implicit operator System.IO.Stream(StreamWrapper wrapper)
		{
			System.IO.Stream result;
			if (wrapper != null)
			{
				result = wrapper.InnerStream;
			}
			else
			{
				result = null;
			}
			return result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static implicit operator StreamWrapper(System.IO.Stream stream)
		{
			StreamWrapper result;
			if (stream != null)
			{
				result = new StreamWrapper(stream);
			}
			else
			{
				result = null;
			}
			return result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool IsSeekable()
		{
			bool canSeek = this.InnerStream.CanSeek;
			return canSeek;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int RemainingLength()
		{
			// Masks the remaining byte count to its low 28 bits before the int cast, so the result
			// is always between 0 and 268435455 and never negative. A remainder above that wraps:
			// 268435456 + 10 bytes left returns 10.
			int remaining = (int) (this.InnerStream.Length - this.InnerStream.Position & 268435455L);
			return remaining;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual long SeekRelative(long offset)
		{
			long position = this.InnerStream.Seek(offset, System.IO.SeekOrigin.Current);
			return position;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int ReadNextByte()
		{
			int value = this.InnerStream.ReadByte();
			return value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int ReadInto(byte[] buffer)
		{
			int count = this.ReadBlock(buffer, 0, buffer.Length);
			return count;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int ReadBlock(byte[] buffer, int offset, int count)
		{
			int read = this.InnerStream.Read(buffer, offset, count);
			int result;
			// Maps a zero-byte read to -1, so callers test for end of stream with a negative
			// result instead of zero. A request with count 0 also returns -1.
			if (read != 0)
			{
				result = read;
			}
			else
			{
				result = -1;
			}
			return result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Write(string text)
		{
			this.Write(Converter2.EncodeDefault(text));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Write(int value)
		{
			this.InnerStream.WriteByte((byte) value);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Write(long value)
		{
			this.InnerStream.WriteByte((byte) value);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Write(char value)
		{
			this.InnerStream.WriteByte((byte) value);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void WriteBlock(byte[] buffer, int offset, int count)
		{
			this.InnerStream.Write(buffer, offset, count);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Write(byte[] buffer)
		{
			this.WriteBlock(buffer, 0, buffer.Length);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual byte[] ToByteArray()
		{
			byte[] result;
			// Only a MemoryStream can be turned into an array; any other stream returns null.
			if (this.InnerStream is System.IO.MemoryStream)
			{
				result = ((System.IO.MemoryStream) this.InnerStream).ToArray();
			}
			else
			{
				result = null;
			}
			return result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void CloseInner()
		{
			if (this.InnerStream != null)
			{
				this.InnerStream.Close();
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void FlushInner()
		{
			this.InnerStream.Flush();
		}
	}
	internal class AuthToken
	{
		private string username;
		private string secret;
		private string server;
		private string path;
		private string query;
		private string nonce;
		private string identity;
		private int kind;
		private int port;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AuthToken()
		{
			this.kind = 0;
			this.port = 0;
			this.Reset();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AuthToken(string identity, int kind)
		{
			this.kind = 0;
			this.port = 0;
			this.SetIdentity(identity);
			this.SetKind(kind);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Reset()
		{
			this.username = "";
			this.secret = "";
			this.server = "";
			this.path = "";
			this.query = "";
			this.nonce = "";
			this.identity = "";
			this.kind = 0;
			this.port = 0;
		}
		/// <summary>
		/// Kind must be 0 to 3; anything else throws ProtocolException 222 and leaves the current
		/// kind unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetKind(int value)
		{
			bool inRange;
			if (value >= 0)
			{
				inRange = value < 4;
			}
			else
			{
				inRange = false;
			}
			if (!inRange)
			{
				throw new ProtocolException(222, StringTable.StringLookup.Get(299456));
			}
			this.kind = value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetUsername(string value)
		{
			this.username = value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetSecret(string value)
		{
			this.secret = value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetServer(string value)
		{
			this.server = value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetPath(string value)
		{
			this.path = value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetQuery(string value)
		{
			this.query = value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetNonce(string value)
		{
			this.nonce = value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetIdentity(string value)
		{
			this.identity = value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetPort(int value)
		{
			this.port = value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetKind()
		{
			int value = this.kind;
			return value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetUsername()
		{
			string value = this.username;
			return value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetSecret()
		{
			string value = this.secret;
			return value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetServer()
		{
			string value = this.server;
			return value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetPath()
		{
			string value = this.path;
			return value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetQuery()
		{
			string value = this.query;
			return value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetNonce()
		{
			string value = this.nonce;
			return value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetIdentity()
		{
			string value = this.identity;
			return value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetPort()
		{
			int value = this.port;
			return value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ParseFrom(MarkupScanner scanner, string basePath)
		{
			ResponseParser reader = new ResponseParser();
			string kindText = reader.ReadField(scanner, basePath, StringTable.StringLookup.Get(299520));
			this.SetServer(reader.ReadField(scanner, basePath, StringTable.StringLookup.Get(299538)));
			this.SetPath(reader.ReadField(scanner, basePath, StringTable.StringLookup.Get(299560)));
			this.SetQuery(reader.ReadField(scanner, basePath, StringTable.StringLookup.Get(299588)));
			this.SetNonce(reader.ReadField(scanner, basePath, StringTable.StringLookup.Get(299610)));
			this.SetIdentity(reader.ReadField(scanner, basePath, StringTable.StringLookup.Get(299630)));
			this.SetUsername(reader.ReadField(scanner, basePath, StringTable.StringLookup.Get(299650)));
			this.SetPort(reader.ToInt(reader.ReadField(scanner, basePath, StringTable.StringLookup.Get(299668))));
			// An unrecognised or empty kind text falls back to kind 0, which makes BuildHeader
			// return an empty string.
			if (kindText.Equals(StringTable.StringLookup.Get(299686)))
			{
				this.SetKind(1);
			}
			else
			{
				if (kindText.Equals(StringTable.StringLookup.Get(299700)))
				{
					this.SetKind(2);
				}
				else
				{
					if (kindText.Equals(StringTable.StringLookup.Get(299718)))
					{
						this.SetKind(3);
					}
					else
					{
						this.SetKind(0);
					}
				}
			}
			// The secret is optional: a ProtocolException while locating it leaves the earlier
			// secret in place, while every other field has already been overwritten.
			try
			{
				scanner.EnsureFrame(basePath);
				this.SetSecret(scanner.FindItemValue(StringTable.StringLookup.Get(299732)));
			}
			catch (ProtocolException)
			{
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string BuildHeader()
		{
			TextBuilder builder = new TextBuilder();
			string secretPart;
			string result;
			// Kind 0 means no header and skips all validation.
			if (this.GetKind() == 0)
			{
				result = "";
			}
			else
			{
				// Identity is required for any other kind. Server and port must be set together:
				// one without the other throws 703.
				if (this.identity.Length == 0)
				{
					throw new ProtocolException(702, StringTable.StringLookup.Get(299750));
				}
				if (this.server.Length > 0 && this.port == 0)
				{
					throw new ProtocolException(703, StringTable.StringLookup.Get(299828));
				}
				if (this.server.Length == 0 && this.port > 0)
				{
					throw new ProtocolException(703, StringTable.StringLookup.Get(299828));
				}
				secretPart = "";
				if (this.GetSecret().Length > 0)
				{
					// The secret is trimmed and prefixed only when non-empty, so kinds 1 and 3
					// append the username with an empty secret part when none was set.
					secretPart = StringTable.StringLookup.Get(299958) + this.GetSecret().Trim();
				}
				CalDavSession.AppendProperty(builder, StringTable.StringLookup.Get(299978), StringTable.StringLookup.Get(299992));
				CalDavSession.AppendProperty(builder, StringTable.StringLookup.Get(300008), this.GetIdentity());
				CalDavSession.AppendProperty(builder, StringTable.StringLookup.Get(300026), this.GetServer());
				CalDavSession.AppendElement(builder, StringTable.StringLookup.Get(300046), this.GetPort());
				switch (this.GetKind())
				{
				case 1:
					CalDavSession.AppendProperty(builder, StringTable.StringLookup.Get(104366), StringTable.StringLookup.Get(299686));
					CalDavSession.AppendElement(builder, StringTable.StringLookup.Get(300062), this.GetUsername(), secretPart);
					break;
				case 2:
					CalDavSession.AppendProperty(builder, StringTable.StringLookup.Get(104366), StringTable.StringLookup.Get(299700));
					CalDavSession.AppendProperty(builder, StringTable.StringLookup.Get(300086), this.GetPath());
					break;
				case 3:
					CalDavSession.AppendProperty(builder, StringTable.StringLookup.Get(104366), StringTable.StringLookup.Get(299718));
					CalDavSession.AppendProperty(builder, StringTable.StringLookup.Get(300112), this.GetNonce());
					CalDavSession.AppendProperty(builder, StringTable.StringLookup.Get(300086), this.GetPath());
					CalDavSession.AppendProperty(builder, StringTable.StringLookup.Get(300130), this.GetQuery());
					CalDavSession.AppendElement(builder, StringTable.StringLookup.Get(300062), this.GetUsername(), secretPart);
					break;
				default:
					throw new ProtocolException(222, StringTable.StringLookup.Get(300150));
				}
				CalDavSession.AppendProperty(builder, StringTable.StringLookup.Get(81414), StringTable.StringLookup.Get(299992));
				result = builder.GetText();
			}
			return result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public object Clone()
		{
			// Shallow copy; string fields are immutable, so the copy and the original do not
			// affect each other through later setter calls.
			object copy = base.MemberwiseClone();
			return copy;
		}
	}
}
