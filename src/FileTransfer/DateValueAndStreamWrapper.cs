/*
 * Parses, adjusts and formats dates, wraps a .NET Stream, and builds and merges key strings.
 * DateValue's static constructor fills the shared format list and culture format info that every
 * parse and format call reads. Parsing tries every format in ParseFormats and may then shift the
 * result by an hour according to a registry setting. Formatting reports any failure as a
 * ProtocolException with code 202. StreamWrapper forwards reads and writes to one inner stream,
 * returning -1 at end of data, and converts implicitly to and from Stream, with null mapping to
 * null both ways.
 */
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
			// Formats an instance built by the parameterless constructor, so the output depends on
			// the value that constructor stores.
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
				// Any parse failure, including a null or unmatched text, becomes ProtocolException
				// 202, so callers never see FormatException.
				parsed = DateTime.ParseExact(text, ParseFormats, (IFormatProvider) formatInfo, DateTimeStyles.AllowWhiteSpaces);
			}
			catch (Exception)
			{
				throw new ProtocolException(202, StringTable.StringLookup.Get(298380));
			}
			try
			{
				// Every exception from here on is swallowed and the parsed value is returned
				// unadjusted, for example when the key value is not an int and the cast throws.
				key = Registry.LocalMachine.OpenSubKey(StringTable.StringLookup.Get(298216));
				if (key != null)
				{
					// A stored value of 1 turns the daylight-saving adjustment off; a missing
					// value defaults to 0, which keeps it on.
					skipAdjust = (int) key.GetValue(StringTable.StringLookup.Get(298324), 0) == 1;
					if (!skipAdjust)
					{
						zone = TimeZone.CurrentTimeZone;
						// The hour shift applies only when the parsed date and the current moment
						// differ in daylight-saving status: a parsed summer date read in winter
						// loses an hour, and a winter date read in summer gains one.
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
				// The formatted text goes through PatternMatcher.ReplaceMatches before it is
				// returned, and a failure there is also reported as ProtocolException 202.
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
			// Only the first '(' and the first ')' are checked, so when the first ')' comes before
			// the first '(' nothing is removed.
			int open = text.IndexOf('(');
			int close = text.IndexOf(')');
			if (open > -1 && close > open)
			{
				// Cuts out the span from '(' through ')'; for "A (B) C" only "A " and " C" are
				// kept.
				text = StringUtil.SubstringRange(text, 0, open) + StringUtil.SubstringFrom(text, close + 1);
			}
			DateTime date = DateValue.ParseDateTime(text);
			// ToLocalTime treats a parsed value of unspecified kind as UTC, so the result is the
			// parsed time shifted by the local offset.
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
			// Converts to UTC before formatting; a value of unspecified kind is treated as local
			// time by ToUniversalTime.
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
			// Changes this instance in place and returns it, so callers sharing the instance see
			// the shift too.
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
			// Returns negative, zero or positive as this date is earlier than, equal to or later
			// than the other; a null argument throws.
			result = current.CompareTo(other.ToDateTime());
			return result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		static DateValue()
		{
			// DefaultFormat must be assigned before the array below, because the array includes
			// it.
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
			// Parsing and formatting both read this culture's date format info, so results do not
			// follow the machine's current culture.
			DateValue.formatInfo = new CultureInfo(StringTable.StringLookup.Get(299442)).DateTimeFormat;
		}
	}
	/// <summary>
	/// Builds a per-call key from an engine's hash code and the clock, and merges a delimited
	/// segment into a target string.
	/// </summary>
	internal sealed class KeyFactory
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string BuildKey(IEngineAccess engine)
		{
			string hash = "" + ((object) engine).GetHashCode().ToString();
			// Adds the hash of the hash-code string to the Unix millisecond time, so two calls
			// differ by both clock and engine.
			long stamp = Utilities.GetUnixTimeMilliseconds() + ((long) hash.GetHashCode());
			// Applies DecryptText with 6 first, then with 8 to that result.
			string key = StringUtil.DecryptText(8, StringUtil.DecryptText(6, hash + stamp.ToString()));
			return key;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string MergeSegment(string target, string segment)
		{
			int start;
			int end;
			int index;
			string result;
			// A marker at position 0 is ignored because the check is greater than zero, not
			// greater than or equal to zero.
			if (segment.IndexOf(StringTable.StringLookup.Get(19518)) > 0 && (start = segment.IndexOf(StringTable.StringLookup.Get(19518)) + 1) > 0)
			{
				// With a closing marker after start only the text between the markers is kept;
				// otherwise everything from start to the end is kept.
				if ((end = segment.IndexOf(StringTable.StringLookup.Get(19524), start)) > start)
				{
					segment = StringUtil.SubstringRange(segment, start, end);
				}
				else
				{
					segment = StringUtil.SubstringFrom(segment, start);
				}
			}
			// A target that already holds the separator is returned unchanged, whatever the
			// segment holds.
			if (target.IndexOf(StringTable.StringLookup.Get(78286)) < 0)
			{
				// A separator found in the segment trims what precedes it; none at all leads to
				// the separator being prefixed.
				if ((index = segment.IndexOf(StringTable.StringLookup.Get(78286))) >= 0)
				{
					segment = StringUtil.SubstringFrom(segment, index);
				}
				else
				{
					segment = StringTable.StringLookup.Get(78286) + segment;
				}
				// Appending only when the segment is not already in the target keeps a repeated
				// merge from adding it twice.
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
	/// <summary>
	/// Holds a number and an IsReady flag, which starts false.
	/// </summary>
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
	/// <summary>
	/// Forwards its operations to InnerStream; subclasses may override any of them.
	/// </summary>
	internal class StreamWrapper
	{
		protected internal System.IO.Stream InnerStream;
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal StreamWrapper(System.IO.Stream stream)
		{
			this.InnerStream = stream;
		}

		/// <summary>For subclasses that set InnerStream themselves.</summary>
		internal StreamWrapper()
		{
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
				// Each conversion from a Stream creates a new wrapper, so two conversions of one
				// stream give two distinct objects.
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
			// Caps the remaining byte count at int.MaxValue before the int cast, so a large
			// remainder is not truncated.
			int remaining = (int) Math.Min(this.InnerStream.Length - this.InnerStream.Position, (long) int.MaxValue);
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
			// Fills the buffer from index 0 up to its length and passes on ReadBlock's -1 end
			// marker.
			int count = this.ReadBlock(buffer, 0, buffer.Length);
			return count;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int ReadBlock(byte[] buffer, int offset, int count)
		{
			int read = this.InnerStream.Read(buffer, offset, count);
			int result;
			// A read of 0 bytes is reported as -1, and a request for 0 bytes also returns -1.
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
			// Goes through the overridable Write overload for the encoded bytes, so a subclass
			// override sees string writes too.
			this.Write(StringUtil.EncodeDefault(text));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Write(int value)
		{
			// Writes only the low 8 bits: 0x1FF writes 0xFF and 256 writes 0.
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
			// Characters above U+00FF lose their high byte: U+0141 is written as 0x41.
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
			if (this.InnerStream is System.IO.MemoryStream)
			{
				// ToArray copies the bytes, so later writes to the stream do not change the
				// returned array; other stream types give null.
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
			// Unlike CloseInner, there is no null check here, so a null InnerStream throws.
			this.InnerStream.Flush();
		}
	}
}
