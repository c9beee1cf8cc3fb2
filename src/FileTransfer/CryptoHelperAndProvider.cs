/*
 * Centralizes cryptographic primitives behind a swappable provider. CryptoHelper wraps property
 * access on framework algorithm types, fills buffers with random bytes, trims leading zero bytes,
 * and checks or reports key sizes. Random generators and hashes come from
 * CryptoProvider.GetProvider(), which reads one static provider shared by all callers. That
 * provider is a DefaultCryptoProvider when the type initializes, and SelectProvider or SetProvider
 * replace it for every later call.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
namespace FileTransfer
{
	internal sealed class CryptoHelper
	{
		/// <summary>
		/// Set once in the static constructor from a looked-up pattern string and the value 4.
		/// </summary>
		private static PatternMatcher Matcher;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int UnsignedShiftInt(int value, int shift)
		{
			// The uint cast makes the shift fill with zeros, not sign bits: -8 >> 28 gives 15
			// here, but -1 as a signed shift.
			int result = (int)((uint)value >> shift);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static long UnsignedShiftLong(long value, int shift)
		{
			// Same zero-filling shift for 64-bit values, so a negative input never stays negative
			// after a nonzero shift.
			long result = (long)((ulong)value >> shift);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetCipherMode(SymmetricAlgorithm algorithm, CipherMode mode)
		{
			algorithm.Mode = mode;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetPadding(SymmetricAlgorithm algorithm, PaddingMode padding)
		{
			algorithm.Padding = padding;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetKey(SymmetricAlgorithm algorithm, byte[] key)
		{
			algorithm.Key = key;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int GetHashSize(HashAlgorithm algorithm)
		{
			int result = algorithm.HashSize;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte[] GetHashValue(HashAlgorithm algorithm)
		{
			byte[] result = algorithm.Hash;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static RandomNumberGenerator CreateRandomGenerator(string name)
		{
			// Returns null instead of throwing when the current provider raises
			// CryptographicException for this name.
			RandomNumberGenerator result = null;
			try
			{
				RandomNumberGenerator generator = CryptoProvider.GetProvider().CreateRandomGenerator(name);
				result = generator;
			}
			catch (CryptographicException)
			{
			}
			RandomNumberGenerator generatorResult = result;
			return generatorResult;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static HashAlgorithm CreateHashAlgorithm(string name)
		{
			HashAlgorithm result = CryptoProvider.GetProvider().CreateHash(name);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte[] GenerateRandomBytes(int count)
		{
			byte[] buffer = new byte[count];
			CryptoHelper.FillRandomBytes(buffer, 0, count);
			byte[] result = buffer;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void FillRandomBytes(byte[] buffer, int offset, int count)
		{
			// Asks the current provider for a new generator on every call, using a looked-up
			// algorithm name.
			CryptoHelper.FillWithNonZeroBytes(CryptoHelper.CreateRandomGenerator(StringTable.StringLookup.Get(279060)), buffer, offset, count);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void FillWithNonZeroBytes(RandomNumberGenerator generator, byte[] buffer, int offset, int count)
		{
			// Clamps count to the space left after offset, so a 10-byte buffer at offset 6 with
			// count 8 receives only 4 bytes.
			count = Math.Min(count, buffer.Length - offset);
			// GetNonZeroBytes fills a whole array, so a temporary of exact size is filled and then
			// copied into the target range.
			byte[] array = new byte[count];
			// Every byte produced here is in the range 1 to 255.
			generator.GetNonZeroBytes(array);
			Array.Copy(array, 0, buffer, offset, count);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte[] GetUnsignedBytes(ByteValueSource source)
		{
			// Drops a single zero byte from the front of the source's byte form, giving the bare
			// magnitude bytes.
			byte[] result = CryptoHelper.StripLeadingZero(source.ToByteArray());
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte[] StripLeadingZero(byte[] data)
		{
			// Only one zero byte is removed: {0, 0x80, 1} becomes {0x80, 1}, but {0, 0, 5} becomes
			// {0, 5}.
			bool flag = data[0] == 0;
			if (flag)
			{
				byte[] array = new byte[data.Length - 1];
				Array.Copy(data, 1, array, 0, array.Length);
				data = array;
			}
			byte[] result = data;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int GetMinKeySize(KeySizes sizes)
		{
			int result = sizes.MinSize;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int GetMaxKeySize(KeySizes sizes)
		{
			int result = sizes.MaxSize;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int GetSkipSize(KeySizes sizes)
		{
			int result = sizes.SkipSize;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsValidKeySize(KeySizes[] legalSizes, int size)
		{
			for (int num = 0; num < legalSizes.Length; num++)
			{
				KeySizes keySizes = legalSizes[num];
				// A size is legal if any entry accepts it. With min 128, max 256 and skip 64, size
				// 192 gives 64 % 64 == 0 and passes, while 160 leaves 32 and fails.
				if (size < CryptoHelper.GetMinKeySize(keySizes) || size > CryptoHelper.GetMaxKeySize(keySizes))
				{
					continue;
				}
				int num2 = size - CryptoHelper.GetMinKeySize(keySizes);
				int skip = CryptoHelper.GetSkipSize(keySizes);
				// A skip of zero means the entry allows its minimum size and nothing else.
				if (skip == 0 ? num2 == 0 : num2 % skip == 0)
				{
					return true;
				}
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ValidateKeySizes(KeySizes[] legalSizes)
		{
			// Zero serves as "not yet set": the loop keeps the smallest minimum, the largest
			// maximum, and the first nonzero skip size. The method always ends by throwing a
			// CryptographicException whose message lists those three values.
			int num = 0;
			int num2 = 0;
			int num3 = 0;
			int num4;
			for (num4 = 0; num4 < legalSizes.Length; num4++)
			{
				KeySizes keySizes = legalSizes[num4];
				if (num == 0 || CryptoHelper.GetMinKeySize(keySizes) < num)
				{
					num = CryptoHelper.GetMinKeySize(keySizes);
				}
				if (num2 == 0 || CryptoHelper.GetMaxKeySize(keySizes) > num2)
				{
					num2 = CryptoHelper.GetMaxKeySize(keySizes);
				}
				if (num3 == 0)
				{
					num3 = CryptoHelper.GetSkipSize(keySizes);
				}
			}
			object[] array = new object[7];
			array[0] = StringTable.StringLookup.Get(279070);
			array[1] = num3;
			array[2] = StringTable.StringLookup.Get(279154);
			array[3] = num;
			array[4] = StringTable.StringLookup.Get(279186);
			array[5] = num2;
			array[6] = StringTable.StringLookup.Get(2440);
			throw new CryptographicException(string.Concat(array));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CryptoHelper()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static CryptoHelper()
		{
			CryptoHelper.Matcher = new PatternMatcher(StringTable.StringLookup.Get(279200), 4);
		}
	}
	internal abstract class CryptoProvider
	{
		/// <summary>
		/// Shared by every caller of GetProvider; a replacement affects all later lookups.
		/// </summary>
		private static CryptoProvider CurrentProvider;

		public abstract string GetName();

		public abstract IList ListAsymmetricNames();

		public abstract IList ListHashNames();

		public abstract IList ListFallbackHashNames();

		public abstract IList ListKeyedHashNames();

		public abstract IList ListRandomNames();

		public abstract IList ListSymmetricNames();

		public abstract AsymmetricAlgorithm CreateAsymmetric(string name);

		public abstract HashAlgorithm CreateHash(string name);

		public abstract HashAlgorithm CreateFallbackHash(string name);

		public abstract KeyedHashAlgorithm CreateKeyedHash(string name);

		public abstract RandomNumberGenerator CreateRandomGenerator(string name);

		public abstract SymmetricAlgorithm CreateSymmetric(string name);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object CreateInstance(Type type)
		{
			// Needs a public parameterless constructor on the given type.
			object result = Activator.CreateInstance(type);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SelectProvider(bool useFramework)
		{
			// Chooses between the two built-in providers and installs the result as the shared
			// provider.
			CryptoProvider.SetProvider(CryptoProvider.CreateProvider(useFramework));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetProvider(object provider)
		{
			// An argument that is neither a CryptoProvider nor a string, including null, leaves
			// the current provider unchanged.
			if (provider is CryptoProvider)
			{
				CryptoProvider.CurrentProvider = (CryptoProvider)provider;
			}
			else if (provider is string)
			{
				string text = (string)provider;
				// An empty string or the default name (compared ignoring case) picks
				// DefaultCryptoProvider, and the looked-up name below picks
				// FrameworkCryptoProvider.
				if (string.IsNullOrEmpty(text) || StringUtil.EqualsIgnoreCase(text, DefaultCryptoProvider.DefaultName))
				{
					CryptoProvider.CurrentProvider = new DefaultCryptoProvider();
				}
				else if (StringUtil.EqualsIgnoreCase(text, StringTable.StringLookup.Get(279388)))
				{
					CryptoProvider.CurrentProvider = new FrameworkCryptoProvider();
				}
				else
				{
					try
					{
						// Any other name goes to ReflectiveCryptoFactory; any exception it raises
						// is rethrown as a ProtocolException with code 202 and the inner message
						// appended.
						CryptoProvider.CurrentProvider = new ReflectiveCryptoFactory(text);
					}
					catch (Exception ex)
					{
						throw new ProtocolException(ex, 202, StringTable.StringLookup.Get(279492) + ProtocolException.MessageOf(ex));
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CryptoProvider GetProvider()
		{
			CryptoProvider result = CryptoProvider.CurrentProvider;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CryptoProvider CreateProvider(bool useFramework)
		{
			CryptoProvider result;
			if (useFramework)
			{
				result = new FrameworkCryptoProvider();
			}
			else
			{
				result = new DefaultCryptoProvider();
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected CryptoProvider()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static CryptoProvider()
		{
			// Ensures GetProvider returns a usable provider before any selection call has been
			// made.
			CryptoProvider.CurrentProvider = new DefaultCryptoProvider();
		}
	}
}
