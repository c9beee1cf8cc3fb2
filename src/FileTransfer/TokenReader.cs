using System;
using System.Runtime.CompilerServices;

namespace FileTransfer
{
	/// <summary>
	/// Splits text on any character found in delimiters. When returnDelimiters is true, each
	/// delimiter comes back as its own one-character token.
	/// </summary>
	internal sealed class TokenReader : CursorBase
	{
		private int position;

		private int nextPosition;

		private int length;

		private string text;

		private string delimiters;

		private bool returnDelimiters;

		private bool delimitersChanged;

		/// <summary>
		/// Characters above the largest delimiter are skipped without an IndexOf search. For
		/// example, with delimiters " ," the max is ',' (44), so 'a' (97) is never looked up.
		/// </summary>
		private char maxDelimiter;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void UpdateMaxDelimiter()
		{
			bool A = !(delimiters == null);
			if (!A)
			{
				maxDelimiter = '\0';
			}
			else
			{
				char c = '\0';
				for (int num = 0; num < delimiters.Length; num++)
				{
					char c2 = delimiters[num];
					bool A2 = c >= c2;
					if (!A2)
					{
						c = c2;
					}
				}
				maxDelimiter = c;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal TokenReader(string text, string delimiters, bool returnDelimiters)
		{
			position = 0;
			nextPosition = -1;
			delimitersChanged = false;
			bool VfT = text == null;
			if (VfT)
			{
				text = "";
			}
			this.text = text;
			length = text.Length;
			this.delimiters = delimiters;
			this.returnDelimiters = returnDelimiters;
			UpdateMaxDelimiter();
		}

		/// <summary>Splits on white space.</summary>
		internal TokenReader(string text) : this(text, " \t\n\r\f")
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal TokenReader(string text, string delimiters)
			: this(text, delimiters, false)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private int SkipDelimiters(int start)
		{
			bool A = !(delimiters == null);
			if (!A)
			{
				throw new NullReferenceException();
			}
			int num = start;
			// When delimiters are returned as tokens, nothing is skipped.
			while (!returnDelimiters && num < length)
			{
				char c = text[num];
				bool flag;
				if (c <= maxDelimiter)
				{
					flag = delimiters.IndexOf(c) >= 0;
				}
				else
				{
					flag = false;
				}
				if (!flag)
				{
					break;
				}
				num++;
			}
			return num;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private int ScanToken(int start)
		{
			int num = start;
			while (num < length)
			{
				char c = text[num];
				bool flag;
				if (c <= maxDelimiter)
				{
					flag = delimiters.IndexOf(c) < 0;
				}
				else
				{
					flag = true;
				}
				if (!flag)
				{
					break;
				}
				num++;
			}
			bool flag2;
			if (returnDelimiters)
			{
				flag2 = start != num;
			}
			else
			{
				flag2 = true;
			}
			// A zero-length scan means the token starts on a delimiter; that single delimiter is
			// then consumed as the token.
			if (!flag2)
			{
				char c = text[num];
				bool flag3;
				if (c <= maxDelimiter)
				{
					flag3 = delimiters.IndexOf(c) < 0;
				}
				else
				{
					flag3 = true;
				}
				if (!flag3)
				{
					num++;
				}
			}
			return num;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal bool HasNext()
		{
			// The skip result is cached so a following NextToken does not rescan.
			nextPosition = SkipDelimiters(position);
			bool result = nextPosition < length;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal string NextToken()
		{
			int num;
			// The cache is used only when HasNext was just called and the delimiters have not
			// changed.
			if (nextPosition < 0 || delimitersChanged)
			{
				num = SkipDelimiters(position);
			}
			else
			{
				num = nextPosition;
			}
			position = num;
			delimitersChanged = false;
			nextPosition = -1;
			bool A = position >= length;
			if (!A)
			{
				int num2 = position;
				position = ScanToken(position);
				string result = text.Substring(num2, position - num2);
				return result;
			}
			// Calling this past the end throws.
			throw new Exception();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool MoveNext()
		{
			bool result = HasNext();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override object Current()
		{
			object result = NextToken();
			return result;
		}
	}
}
