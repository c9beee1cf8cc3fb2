/*
 * Provides a DES algorithm object that accepts only 64-bit keys and blocks and defaults to CBC
 * with no padding. It passes the key, IV, mode and padding to DesEncryptor or DesDecryptor. It
 * rejects keys that equal an entry in its weak or semi-weak tables. SetKey runs both table checks
 * before storing a key, and GenerateKey routes its random bytes through SetKey, so generated keys
 * get the same check.
 */
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace FileTransfer
{
	internal class DesAlgorithm : SymmetricCipherBase
	{
		/// <summary>
		/// Eight-byte keys that SetKey refuses with the weak-key error; the static constructor
		/// fills this array once.
		/// </summary>
		private static byte[][] WeakKeys;

		/// <summary>
		/// Eight-byte keys that SetKey refuses with the semi-weak error; they are checked only
		/// after the weak table.
		/// </summary>
		private static byte[][] SemiWeakKeys;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DesAlgorithm()
		{
			// Only 64 bits is legal for both key and block, so each size range has a zero step.
			base.LegalKeySizesValue = new KeySizes[]
			{
				new KeySizes(64, 64, 0)
			};
			base.LegalBlockSizesValue = new KeySizes[]
			{
				new KeySizes(64, 64, 0)
			};
			base.BlockSizeValue = 64;
			base.FeedbackSizeValue = 64;
			base.KeySizeValue = 64;
			// Defaults are CBC mode with no padding; both are passed to every transform created
			// afterwards.
			base.ModeValue = CipherMode.CBC;
			base.PaddingValue = PaddingMode.None;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV)
		{
			return new DesDecryptor(rgbKey, rgbIV, base.ModeValue, base.PaddingValue);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV)
		{
			return new DesEncryptor(rgbKey, rgbIV, base.ModeValue, base.PaddingValue);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void GenerateKey()
		{
			// KeySizeValue 64 gives 8 random bytes, which pass through SetKey, so a random key
			// equal to a table entry throws CryptographicException instead of being drawn again.
			this.SetKey(CryptoHelper.GenerateRandomBytes(checked(this.KeySizeValue / 8)));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void GenerateIV()
		{
			// The IV length follows the feedback size of 64 bits, giving 8 bytes, the same as the
			// block size.
			this.SetIV(CryptoHelper.GenerateRandomBytes(checked(this.FeedbackSizeValue / 8)));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void SetKey(byte[] key)
		{
			// Validation runs first, so a rejected key never reaches base.SetKey.
			DesAlgorithm.ValidateKey(key, 0);
			base.SetKey(key);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected static void ValidateKey(byte[] key, int offset)
		{
			// Both checks read the eight bytes starting at index 0, whatever offset was passed in.
			bool flag = !DesAlgorithm.MatchesWeakKey(key, 0);
			if (!flag)
			{
				throw new CryptographicException("Weak key detected.");
			}
			flag = !DesAlgorithm.MatchesSemiWeakKey(key, 0);
			if (!flag)
			{
				throw new CryptographicException("Semi-weak key detected.");
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsSemiWeakKey(byte[] key)
		{
			return DesAlgorithm.MatchesSemiWeakKey(key, 0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool MatchesSemiWeakKey(byte[] key, int offset)
		{
			int i = 0;
			while (i < DesAlgorithm.SemiWeakKeys.Length)
			{
				int num = 0;
				// Compares byte by byte and stops at the first mismatch; num reaching 8 means all
				// eight bytes from offset equal this entry. For example, key 1, 254, 1, 254, 1,
				// 254, 1, 254 ends with num 8 on the first entry. Bytes beyond offset+7 are
				// ignored, and bytes are compared exactly, including their low bits.
				while (num < 8 && DesAlgorithm.SemiWeakKeys[i][num] == key[checked(num + offset)])
				{
					num = checked(num + 1);
				}
				if (num == 8)
				{
					return true;
				}
				i = checked(i + 1);
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsWeakKey(byte[] key)
		{
			return DesAlgorithm.MatchesWeakKey(key, 0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool MatchesWeakKey(byte[] key, int offset)
		{
			int i = 0;
			while (i < DesAlgorithm.WeakKeys.Length)
			{
				int num = 0;
				// Same exact eight-byte comparison as MatchesSemiWeakKey, run against the weak
				// table.
				while (num < 8 && DesAlgorithm.WeakKeys[i][num] == key[checked(num + offset)])
				{
					num = checked(num + 1);
				}
				if (num == 8)
				{
					return true;
				}
				i = checked(i + 1);
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static DesAlgorithm()
		{
			// The tables are built once before the class is first used; both match loops read
			// positions 0 to 7 of every row, so each row must stay exactly eight bytes.
			DesAlgorithm.WeakKeys = new byte[][]
			{
				new byte[] { 1, 1, 1, 1, 1, 1, 1, 1 },
				new byte[] { 254, 254, 254, 254, 254, 254, 254, 254 },
				new byte[] { 31, 31, 31, 31, 31, 31, 31, 31 },
				new byte[] { 224, 224, 224, 224, 224, 224, 224, 224 }
			};
			DesAlgorithm.SemiWeakKeys = new byte[][]
			{
				new byte[] { 1, 254, 1, 254, 1, 254, 1, 254 },
				new byte[] { 254, 1, 254, 1, 254, 1, 254, 1 },
				new byte[] { 31, 224, 31, 224, 14, 241, 14, 241 },
				new byte[] { 224, 31, 224, 31, 241, 14, 241, 14 },
				new byte[] { 1, 224, 1, 224, 1, 241, 1, 241 },
				new byte[] { 224, 1, 224, 1, 241, 1, 241, 1 },
				new byte[] { 31, 254, 31, 254, 14, 254, 14, 254 },
				new byte[] { 254, 31, 254, 31, 254, 14, 254, 14 },
				new byte[] { 1, 31, 1, 31, 1, 14, 1, 14 },
				new byte[] { 31, 1, 31, 1, 14, 1, 14, 1 },
				new byte[] { 224, 254, 224, 254, 241, 254, 241, 254 },
				new byte[] { 254, 224, 254, 224, 254, 241, 254, 241 }
			};
		}
	}
}
