/*
 * Stores a start position and a length, set once by the constructor and otherwise unused in this
 * class.
 */
using Microsoft.VisualBasic;
using System;
using System.Runtime.CompilerServices;

namespace FileTransfer
{
	internal sealed class Span
	{
		private int start;

		private int length;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal Span(int start, int length)
		{
			this.start = 0;
			this.length = 0;
			this.start = start;
			this.length = length;
		}
	}
}
