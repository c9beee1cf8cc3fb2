/*
 * Supplies the codec that ByteBuffer creates by default, passing each put and get straight to
 * StringUtil helpers with the same arguments; it keeps no state, so one instance can serve a
 * buffer for life.
 */
namespace FileTransfer
{
	internal sealed class DefaultCodec : ByteOrderCodec
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void PutValue(long value, byte[] target, int offset, int size)
		{
			StringUtil.WriteBigEndianLong(value, target, offset, size);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override long GetValue(byte[] source, int offset, int size)
		{
			long result = StringUtil.ReadBigEndianLongForward(source, offset, size);
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DefaultCodec()
		{
		}
	}
}
