/*
 * Supplies the codec that ReversedByteBuffer installs through its CreateCodec override, forwarding
 * each put and get unchanged to StringUtil helpers; it holds no state, so swapping byte order
 * means only swapping this object.
 */
namespace FileTransfer
{
	internal sealed class ReversedCodec : ByteOrderCodec
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void PutValue(long value, byte[] target, int offset, int size)
		{
			StringUtil.WriteLittleEndianLong(value, target, offset, size);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override long GetValue(byte[] source, int offset, int size)
		{
			long result = StringUtil.ReadLittleEndianLongFromEnd(source, offset, size);
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ReversedCodec()
		{
		}
	}
}
