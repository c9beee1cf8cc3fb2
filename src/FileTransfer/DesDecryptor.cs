/*
 * Decrypts DES blocks for DesAlgorithm.CreateDecryptor. CipherDecryptTransformBase handles the IV,
 * mode and padding with 8-byte blocks, and this class supplies only the single-block step, which
 * works in place on WorkBlock.
 */
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace FileTransfer
{
	internal sealed class DesDecryptor : CipherDecryptTransformBase
	{
		private uint[] keySchedule;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal DesDecryptor(byte[] key, byte[] iv, CipherMode mode, PaddingMode padding) : base(iv, 8, 8, mode, padding)
		{
			// 32 words filled from the key by DesCore.ExpandKey once, so every block reuses the
			// same schedule.
			this.keySchedule = new uint[32];
			DesCore.ExpandKey(key, 0, this.keySchedule);
			base.CanReuseTransformValue = true;
			base.CanTransformMultipleBlocksValue = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void DecryptBlock()
		{
			// CFB and OFB decrypt by running the block cipher forward over the feedback block, so
			// they call Encrypt; all other modes run the inverse cipher.
			bool flag = this.CipherModeValue == CipherMode.CFB || this.CipherModeValue == CipherMode.OFB;
			if (flag)
			{
				DesCore.Encrypt(this.WorkBlock, this.keySchedule);
				return;
			}
			DesCore.Decrypt(this.WorkBlock, this.keySchedule);
		}
	}
}
