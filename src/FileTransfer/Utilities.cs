using System;
using System.Runtime.CompilerServices;

namespace FileTransfer
{
	internal sealed class Utilities
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static long GetUnixTimeMilliseconds()
		{
			long result = (DateTime.UtcNow.Ticks - 621355968000000000L) / 10000;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void CopyArray(Array source, int sourceIndex, Array destination, int destinationIndex, int length)
		{
			Array.Copy(source, sourceIndex, destination, destinationIndex, length);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Utilities()
		{
		}
	}
}
