/*
 * Wraps an object built from a type name and answers every list and create request by calling a
 * public method on it through reflection. Each request goes through InvokeMethod, which
 * capitalises the method name, picks the overload from the runtime types of the arguments and
 * turns any failure into a CryptographicException. InvokeCreate adds a single string argument and
 * a more specific error message. The two fallback members first try their own method and, only on
 * a CryptographicException, repeat the primary request.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace FileTransfer
{
	internal sealed class ReflectiveCryptoFactory : CryptoProvider
	{
		/// <summary>
		/// Stays empty until the provider has been created, so a failing constructor never leaves a
		/// name behind.
		/// </summary>
		private string name;

		private object provider;

		[MethodImpl(MethodImplOptions.NoInlining)]
		static string Capitalize(string methodName)
		{
			// The name must be non-empty, because index 0 is read without a check; for example
			// "oaep" becomes "Oaep" and "Aes" is returned unchanged.
			char c = methodName[0];
			bool flag = char.IsUpper(c);
			if (!flag)
			{
				methodName = string.Concat(char.ToUpper(c), methodName.Substring(1));
			}
			return methodName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static object InvokeMethod(object target, string methodName, object[] args)
		{
			Type[] array;
			object result;
			checked
			{
				try
				{
					methodName = ReflectiveCryptoFactory.Capitalize(methodName);
					// With no arguments the empty type array selects the parameterless overload.
					array = new Type[0];
					bool flag = args != null;
					if (flag)
					{
						array = new Type[args.Length];
						int num = 0;
						while (true)
						{
							bool flag2 = num < args.Length;
							if (!flag2)
							{
								break;
							}
							// A null argument throws here, and the catch below turns that into the
							// same "Cannot access expected method" error.
							array[num] = args[num].GetType();
							num++;
						}
					}
					Type type = target.GetType();
					// GetMethod returns null when no overload matches, so the following Invoke
					// throws and is reported by the catch below.
					System.Reflection.MethodInfo method = type.GetMethod(methodName, array);
					result = method.Invoke(target, args);
				}
				catch (Exception)
				{
					// Any exception, including one thrown inside the invoked method, is replaced
					// by this message and the original exception is not attached.
					throw new CryptographicException("Cannot access expected method: " + methodName);
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static object InvokeCreate(object target, string methodName, string argument, string typeName)
		{
			object result;
			try
			{
				result = ReflectiveCryptoFactory.InvokeMethod(target, methodName, new object[]
				{
					argument
				});
			}
			catch (Exception ex)
			{
				// The message nests the inner one, e.g. "Error in Oaep.Create(RSA) : Cannot access
				// expected method: Oaep"; typeName only labels the message and does not choose the
				// method.
				throw new CryptographicException("Error in " + typeName + ".Create(" + argument + ") : " + ProtocolException.MessageOf(ex));
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ReflectiveCryptoFactory(string typeName)
		{
			this.name = "";
			this.provider = null;
			this.provider = CryptoProvider.CreateInstance(Type.GetType(typeName));
			this.name = typeName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string GetName()
		{
			return this.name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IList ListAsymmetricNames()
		{
			// The cast is outside InvokeMethod, so a non-list result throws InvalidCastException
			// rather than CryptographicException.
			return (IList)ReflectiveCryptoFactory.InvokeMethod(this.provider, "Aes", null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IList ListHashNames()
		{
			return (IList)ReflectiveCryptoFactory.InvokeMethod(this.provider, "RijndaelManaged", null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IList ListFallbackHashNames()
		{
			IList result;
			try
			{
				result = (IList)ReflectiveCryptoFactory.InvokeMethod(this.provider, "RijndaelManagedTransform", null);
			}
			catch (CryptographicException)
			{
				// Reached only when the first call fails with a CryptographicException; an
				// InvalidCastException from the cast is not caught.
				result = this.ListHashNames();
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IList ListKeyedHashNames()
		{
			return (IList)ReflectiveCryptoFactory.InvokeMethod(this.provider, "DES", null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IList ListRandomNames()
		{
			return (IList)ReflectiveCryptoFactory.InvokeMethod(this.provider, "DESTransform", null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IList ListSymmetricNames()
		{
			return (IList)ReflectiveCryptoFactory.InvokeMethod(this.provider, "TripleDESTransform", null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override AsymmetricAlgorithm CreateAsymmetric(string algorithmName)
		{
			return (AsymmetricAlgorithm)ReflectiveCryptoFactory.InvokeCreate(this.provider, "Oaep", algorithmName, "Oaep");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override HashAlgorithm CreateHash(string algorithmName)
		{
			return (HashAlgorithm)ReflectiveCryptoFactory.InvokeCreate(this.provider, "PasswordDeriveBytes", algorithmName, "PasswordDeriveBytes");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override HashAlgorithm CreateFallbackHash(string algorithmName)
		{
			HashAlgorithm result;
			try
			{
				result = (HashAlgorithm)ReflectiveCryptoFactory.InvokeCreate(this.provider, "PasswordDeriveBytes", algorithmName, "PasswordDeriveBytesTransform");
			}
			catch (CryptographicException)
			{
				// Retries with the "PasswordDeriveBytes" lookup that CreateHash uses, differing
				// only in the error label.
				result = this.CreateHash(algorithmName);
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override KeyedHashAlgorithm CreateKeyedHash(string algorithmName)
		{
			return (KeyedHashAlgorithm)ReflectiveCryptoFactory.InvokeCreate(this.provider, "PasswordDeriveBytes", algorithmName, "HmacSHA1");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override RandomNumberGenerator CreateRandomGenerator(string algorithmName)
		{
			return (RandomNumberGenerator)ReflectiveCryptoFactory.InvokeCreate(this.provider, "PasswordDeriveBytes", algorithmName, "RandomNumberGenerator");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override SymmetricAlgorithm CreateSymmetric(string algorithmName)
		{
			return (SymmetricAlgorithm)ReflectiveCryptoFactory.InvokeCreate(this.provider, "DES", algorithmName, "DES");
		}
	}
}
