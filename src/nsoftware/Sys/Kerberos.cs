/*
 * Holds three small wrappers: a class that forwards each call to one AuthSession created in its
 * constructor, with its static members going to AuthSession's shared cache settings; an exception
 * carrying a message and an optional inner exception; and a holder for a CryptoAPI provider
 * handle. The handle holder strips an optional numeric type suffix from the provider name and
 * acquires a context. If that fails because the key set is missing, it retries once creating a new
 * key set, and Release frees the handle.
 */
using System;
using nsoftware.Sys.Internal.Public;
using NativeInterop;

namespace nsoftware.Sys
{
	public class Kerberos
	{
		private AuthSession _agent;

		public Kerberos()
		{
			// The null assignment is overwritten at once, so a constructed instance always holds a
			// non-null session, which Dispose and every instance method rely on.
			_agent = null;
			_agent = new AuthSession();
		}

		/// <summary>
		/// _agent is not cleared, so calls made after Dispose still reach the disposed session.
		/// </summary>
		public void Dispose()
		{
			_agent.Dispose();
		}

		// Manually managing the cached credentials: Synchronous
		public static void SetCacheCredentials(bool val) { AuthSession.SetCacheEnabled(val); }
		public static bool GetCacheCredentials() { return AuthSession.IsCacheEnabled(); }
		public static void ReleaseCachedCredentials() { AuthSession.PurgeCache(); }
		public static int GetCredentialExpiration() { return AuthSession.GetCacheLifetime(); }
		public static void SetCredentialExpiration(int secs) { AuthSession.SetCacheLifetime(secs); }

		public bool IsKerberos() { return _agent.IsDefaultServer(); }
		public void SetProtocol(string protocol) { _agent.SetServerName(protocol); }
		public void SetCredentials(string user, string domain, string password) { _agent.SetCredentials(user, domain, password); }
		public void AcquireCredentials(string principal, bool serverSide) { _agent.AcquireContext(principal, serverSide); }
		public string GetUserName() { return _agent.GetPrincipalName(); }
		public System.IntPtr GetTokenHandle() { return _agent.GetUserToken(); }
		public void CloseTokenHandle(IntPtr handle) { _agent.CloseToken(handle); }
		public bool Authenticate(string principal, bool withDelegation, bool serverSide, byte[] inputData, out byte[] outData) { return _agent.TryProcessMessage(principal, withDelegation, serverSide, inputData, out outData); }
		public byte[] Sign(byte[] toSign) { return _agent.SignMessage(toSign); }
		public void VerifySignature(byte[] toSign, byte[] signature) { _agent.VerifySignature(toSign, signature); }
		public string GetDefaultRealm(string targetHost) { return _agent.GetDomainControllerName(targetHost); }
	}

	public class NSSystemException : Exception
	{
		public NSSystemException(string message) : this(null, message)
		{
		}
		public NSSystemException(Exception e, string message) : base(message, e)
		{
		}
		public String GetMessage()
		{
			return Message;
		}
	}

	public class SMIMECryptProv
	{
		private IntPtr _hProv;

		/// <summary>
		/// Zeroing the field after freeing makes repeated calls do nothing, so Release can be
		/// called more than once.
		/// </summary>
		public void Release()
		{
			if (_hProv != IntPtr.Zero)
			{
				WinSSL.CryptReleaseContext(_hProv, 0);
				_hProv = IntPtr.Zero;
			}
		}

		public IntPtr Deref()
		{
			return _hProv;
		}

		public SMIMECryptProv(string lpProvider) : this(lpProvider, 0)
		{
		}
		public SMIMECryptProv(string lpProvider, uint dwFlags)
		{
			// peel off prov type if suffixed
			uint dwProvType = GetProvType(ref lpProvider);

			string lpContainer = null;

			Release();

			// An empty or null name leaves the handle at zero without error, so Deref then returns
			// IntPtr.Zero.
			if (lpProvider == null || lpProvider.Length == 0)
			{
				return;
			}


			// A null container name makes CryptoAPI use the provider's default key container.
			if(WinSSL.CryptAcquireContext(ref _hProv, lpContainer, lpProvider, dwProvType, dwFlags))
				return;

			// Any other error, or a failed retry with CRYPT_NEWKEYSET added to the caller's flags,
			// falls through to the exception.
			if (Win32Native.ReadLastError() == unchecked((int)0x80090016))
			{
				// NT_KEYSET_DOESNT_EXISTS
				if(WinSSL.CryptAcquireContext(ref _hProv, lpContainer, lpProvider, dwProvType, WinSSL.CRYPT_NEWKEYSET | dwFlags))
					return;
			}

			throw new NSSystemException("Unable to acquire a valid crypto context.");
		}

		/// <summary>
		/// Example: "Prov:24" parses 24, rewrites provider to "Prov" and returns 24. A suffix that
		/// fails to parse, or a colon at index 0, leaves the name untouched for the
		/// case-insensitive table below, and unknown names get PROV_RSA_FULL.
		/// </summary>
		public static uint GetProvType(ref string provider)
		{
			if (provider == null || provider.Length == 0)
				return WinSSL.PROV_RSA_FULL;

			int indexColon = provider.IndexOf(':');

			// if the trailing portion can be parsed as a number, strip it off for
			// use as the prov type
			if (indexColon > 0)
			{
				try
				{
					uint provType = UInt32.Parse(provider.Substring(indexColon+1));
					provider = provider.Substring(0, indexColon);
					return provType;
				}
				catch (Exception)
				{
				}
			}


			// specific well-known names have known PROV_ TYPEs
			if (String.Compare(provider, WinSSL.MS_DEF_DSS_DH_PROV, true) == 0)
				return WinSSL.PROV_DSS_DH;
			if (String.Compare(provider, WinSSL.MS_DEF_DSS_PROV, true) == 0)
				return WinSSL.PROV_DSS;
			if (String.Compare(provider, WinSSL.MS_DEF_DH_SCHANNEL_PROV, true) == 0)
				return WinSSL.PROV_DH_SCHANNEL;
			if (String.Compare(provider, WinSSL.MS_ENH_DSS_DH_PROV, true) == 0)
				return WinSSL.PROV_DSS_DH;
			if (String.Compare(provider, WinSSL.MS_ENH_RSA_AES_PROV, true) == 0)
				return WinSSL.PROV_RSA_AES;
			if (String.Compare(provider, WinSSL.MS_DEF_RSA_SCHANNEL_PROV, true) == 0)
				return WinSSL.PROV_RSA_SCHANNEL;

			return WinSSL.PROV_RSA_FULL;
		}
	}
}
