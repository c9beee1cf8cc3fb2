/*
 * Splits a string into segments around a delimiter, one per NextSegment call, with RemainingText
 * returning everything after the current segment. segmentEnd marks the delimiter that closed the
 * last segment, and both methods read it.
 */
using System;
using System.Runtime.CompilerServices;

namespace FileTransfer
{
	internal sealed class DelimitedTokenizer
	{
		public static string EmptyValue;

		private string text;

		private string delimiter;

		private int segmentStart;

		private int segmentEnd;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal string NextSegment()
		{
			// Worked trace for "a,b" with ",": the first call gives start 0 and end 1, the second
			// gives start 2 and end 3 because no delimiter remains, and the third returns "" since
			// start 4 is past the end. An empty segment also returns "", the same as the end of
			// the text.
			segmentStart = segmentEnd + 1;
			if (segmentStart >= text.Length)
			{
				return "";
			}
			segmentEnd = text.IndexOf(delimiter, segmentStart);
			if (segmentEnd == -1)
			{
				segmentEnd = text.Length;
			}
			return StringUtil.SubstringRange(text, segmentStart, segmentEnd);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal string RemainingText()
		{
			if (segmentEnd + 1 >= text.Length)
			{
				return "";
			}
			return StringUtil.SubstringFrom(text, segmentEnd + 1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static DelimitedTokenizer()
		{
			EmptyValue = "";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal DelimitedTokenizer(string text, string delimiter)
		{
			// -1 makes the first call start at index 0.
			segmentEnd = -1;
			this.text = text == null ? EmptyValue : text;
			this.delimiter = delimiter == null ? EmptyValue : delimiter;
		}
	}
}
