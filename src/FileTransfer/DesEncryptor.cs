/*
 * Encrypts DES blocks for DesAlgorithm.CreateEncryptor. The base class handles the IV, mode and
 * padding with 8-byte blocks, and EncryptBlock transforms WorkBlock in place using a key schedule
 * built once in the constructor.
 */
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace FileTransfer
{
	internal sealed class DesEncryptor : CipherTransformBase
	{
		private uint[] keySchedule;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal DesEncryptor(byte[] key, byte[] iv, CipherMode mode, PaddingMode padding) : base(iv, 8, 8, mode, padding)
		{
			this.keySchedule = new uint[32];
			DesCore.ExpandKey(key, 0, this.keySchedule);
			base.CanReuseTransformValue = true;
			base.CanTransformMultipleBlocksValue = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void EncryptBlock()
		{
			// Every mode uses the forward cipher here, including CFB and OFB.
			DesCore.Encrypt(this.WorkBlock, this.keySchedule);
		}
	}
}
