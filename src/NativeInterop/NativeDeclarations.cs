/*
 * Declares the native entry points and memory layouts that managed code uses to reach Windows
 * security, certificate, Winsock, ICMP and dial-up structures. Much of it is bare P/Invoke
 * binding. The parts with logic follow two patterns. Service lookups bracket each Winsock query
 * with startup and cleanup, and copy the result out before cleanup runs. The ICMP wrappers pick a
 * library at run time from the reported platform. WsaData and RasBase compute byte offsets and
 * buffer sizes once, in static constructors, scaled by the character width and pointer size
 * supplied through StructBase.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using nsoftware.Sys.Internal.Public;
using NativeInterop;
namespace NativeInterop
{
	/// <summary>
	/// Holds only extern bindings to SSPI, CryptoAPI and certificate-store functions. Several
	/// functions are bound more than once, each copy pointing at a different DLL. The numeric
	/// suffix on a name does not map consistently to one DLL, so read the DllImport attribute to
	/// see which library a member loads.
	/// </summary>
	internal sealed class SspiInterop : SecurityBase
	{
		/// <summary>
		/// Because P/Invoke resolves a library on first call, declaring the same export against
		/// security.dll, secur32.dll and schannel.dll costs nothing until a caller picks one. The
		/// variants whose DLL is missing are never loaded.
		/// </summary>
		[DllImport("security.dll", EntryPoint = "DeleteSecurityContext")]
		internal static extern int DeleteSecurityContext3(SecHandle context);
		[DllImport("secur32.dll", EntryPoint = "DeleteSecurityContext")]
		internal static extern int DeleteSecurityContext(SecHandle context);
		[DllImport("schannel.dll", EntryPoint = "DeleteSecurityContext")]
		internal static extern int DeleteSecurityContext2(SecHandle context);
		/// <summary>
		/// The security.dll binding uses the DecryptMessage export, while the secur32.dll and
		/// schannel.dll bindings below use UnsealMessage. All three share one signature, so a
		/// caller can switch between them without changing arguments.
		/// </summary>
		[DllImport("security.dll", EntryPoint = "DecryptMessage")]
		internal unsafe static extern int DecryptMessage(SecHandle context, void* message, uint sequenceNumber, int* qualityOfProtection);
		[DllImport("secur32.dll", EntryPoint = "UnsealMessage")]
		internal unsafe static extern int UnsealMessage(SecHandle context, void* message, uint sequenceNumber, int* qualityOfProtection);
		[DllImport("schannel.dll", EntryPoint = "UnsealMessage")]
		internal unsafe static extern int UnsealMessage2(SecHandle context, void* message, uint sequenceNumber, int* qualityOfProtection);
		/// <summary>
		/// The same split as for decryption applies here: EncryptMessage comes from security.dll,
		/// and SealMessage from the other two libraries. Note that the qualityOfProtection argument
		/// comes before the message pointer, unlike in the decrypt bindings.
		/// </summary>
		[DllImport("security.dll", EntryPoint = "EncryptMessage")]
		internal unsafe static extern int EncryptMessage(SecHandle context, uint qualityOfProtection, void* message, uint sequenceNumber);
		[DllImport("secur32.dll", EntryPoint = "SealMessage")]
		internal unsafe static extern int SealMessage2(SecHandle context, uint qualityOfProtection, void* message, uint sequenceNumber);
		[DllImport("schannel.dll", EntryPoint = "SealMessage")]
		internal unsafe static extern int SealMessage(SecHandle context, uint qualityOfProtection, void* message, uint sequenceNumber);
		/// <summary>
		/// SecBufferDesc is passed by reference, so the native side receives a pointer to the
		/// caller's descriptor rather than a copy of it.
		/// </summary>
		[DllImport("security.dll", EntryPoint = "ApplyControlToken")]
		internal static extern int ApplyControlToken3(SecHandle context, ref SecBufferDesc input);
		[DllImport("secur32.dll", EntryPoint = "ApplyControlToken")]
		internal static extern int ApplyControlToken(SecHandle context, ref SecBufferDesc input);
		[DllImport("schannel.dll", EntryPoint = "ApplyControlToken")]
		internal static extern int ApplyControlToken2(SecHandle context, ref SecBufferDesc input);
		/// <summary>
		/// Each CryptoAPI function is bound to both advapi32.dll and coredll.dll. CharSet.Auto
		/// resolves to the wide export on NT-family Windows, so the container and provider strings
		/// are marshaled as UTF-16 there.
		/// </summary>
		[DllImport("advapi32.dll", EntryPoint = "CryptAcquireContext", CharSet = CharSet.Auto)]
		internal static extern bool CryptAcquireContext2(ref IntPtr provider, string container, string providerName, uint providerType, uint flags);
		[DllImport("coredll.dll", EntryPoint = "CryptAcquireContext", CharSet = CharSet.Auto)]
		internal static extern bool CryptAcquireContext(ref IntPtr provider, string container, string providerName, uint providerType, uint flags);
		[DllImport("advapi32.dll", EntryPoint = "CryptReleaseContext", CharSet = CharSet.Auto)]
		internal static extern bool CryptReleaseContext(IntPtr provider, uint flags);
		[DllImport("coredll.dll", EntryPoint = "CryptReleaseContext", CharSet = CharSet.Auto)]
		internal static extern bool CryptReleaseContext2(IntPtr provider, uint flags);
		[DllImport("advapi32.dll", EntryPoint = "CryptGenKey")]
		internal static extern bool CryptGenKey(IntPtr provider, int algorithm, uint flags, ref IntPtr key);
		[DllImport("coredll.dll", EntryPoint = "CryptGenKey")]
		internal static extern bool CryptGenKey2(IntPtr provider, int algorithm, uint flags, ref IntPtr key);
		[DllImport("advapi32.dll", EntryPoint = "CryptDestroyKey")]
		internal static extern bool CryptDestroyKey(IntPtr key);
		[DllImport("coredll.dll", EntryPoint = "CryptDestroyKey")]
		internal static extern bool CryptDestroyKey2(IntPtr key);
		/// <summary>
		/// The [Out] byte array is filled in place, and dataLength is read and written back through
		/// ref. Under the usual CryptoAPI convention, a call with a null array reports the size
		/// that a second call needs.
		/// </summary>
		[DllImport("advapi32.dll", EntryPoint = "CryptGetProvParam")]
		internal static extern bool CryptGetProvParam2(IntPtr provider, uint param, [MarshalAs(UnmanagedType.LPArray)] [Out] byte[] data, ref int dataLength, uint flags);
		[DllImport("coredll.dll", EntryPoint = "CryptGetProvParam")]
		internal static extern bool CryptGetProvParam(IntPtr provider, uint param, [MarshalAs(UnmanagedType.LPArray)] [Out] byte[] data, ref int dataLength, uint flags);
		[DllImport("advapi32.dll", EntryPoint = "CryptGetKeyParam")]
		internal static extern bool CryptGetKeyParam2(IntPtr key, uint param, [MarshalAs(UnmanagedType.LPArray)] [Out] byte[] data, ref int dataLength, uint flags);
		[DllImport("coredll.dll", EntryPoint = "CryptGetKeyParam")]
		internal static extern bool CryptGetKeyParam(IntPtr key, uint param, [MarshalAs(UnmanagedType.LPArray)] [Out] byte[] data, ref int dataLength, uint flags);
		[DllImport("advapi32.dll", EntryPoint = "CryptGetUserKey")]
		internal static extern bool CryptGetUserKey2(IntPtr provider, int keySpec, ref IntPtr key);
		[DllImport("coredll.dll", EntryPoint = "CryptGetUserKey")]
		internal static extern bool CryptGetUserKey(IntPtr provider, int keySpec, ref IntPtr key);
		[DllImport("advapi32.dll", EntryPoint = "CryptExportKey")]
		internal static extern bool CryptExportKey2(IntPtr key, IntPtr exportKey, int blobType, int flags, [MarshalAs(UnmanagedType.LPArray)] [Out] byte[] data, ref int dataLength);
		[DllImport("coredll.dll", EntryPoint = "CryptExportKey")]
		internal static extern bool CryptExportKey(IntPtr key, IntPtr exportKey, int blobType, int flags, [MarshalAs(UnmanagedType.LPArray)] [Out] byte[] data, ref int dataLength);
		[DllImport("advapi32.dll", EntryPoint = "CryptImportKey")]
		internal static extern bool CryptImportKey2(IntPtr provider, [MarshalAs(UnmanagedType.LPArray)] [In] byte[] data, int dataLength, IntPtr publicKey, uint flags, ref IntPtr key);
		[DllImport("coredll.dll", EntryPoint = "CryptImportKey")]
		internal static extern bool CryptImportKey(IntPtr provider, [MarshalAs(UnmanagedType.LPArray)] [In] byte[] data, int dataLength, IntPtr publicKey, uint flags, ref IntPtr key);
		/// <summary>
		/// The pointer returned by CertDuplicateCertificateContext is a separate reference to the
		/// certificate. Each such pointer must be released with CertFreeCertificateContext.
		/// </summary>
		[DllImport("crypt32.dll", EntryPoint = "CertDuplicateCertificateContext")]
		internal unsafe static extern CERT_CONTEXT* CertDuplicateCertificateContext(CERT_CONTEXT* certificate);
		[DllImport("crypt32.dll", EntryPoint = "CertFreeCertificateContext")]
		internal unsafe static extern int CertFreeCertificateContext(CERT_CONTEXT* certificate);
		/// <summary>
		/// SetLastError is set only here and on CertAddCertificateContextToStore. For the other
		/// crypt32 bindings, Marshal.GetLastWin32Error does not reliably report the failure of the
		/// call.
		/// </summary>
		[DllImport("crypt32.dll", EntryPoint = "CertCloseStore", SetLastError = true)]
		internal static extern bool CertCloseStore(IntPtr store, int flags);
		/// <summary>
		/// The buffer is a char pointer and CharSet.Auto picks the wide export on NT-family
		/// Windows. So bufferLength counts characters, not bytes.
		/// </summary>
		[DllImport("crypt32.dll", EntryPoint = "CertNameToStr", CharSet = CharSet.Auto)]
		internal unsafe static extern int CertNameToStr(int encodingType, ref CRYPT_BLOB name, uint strType, char* buffer, int bufferLength);
		/// <summary>
		/// The previous argument continues an enumeration; passing null starts at the beginning of
		/// the store.
		/// </summary>
		[DllImport("crypt32.dll", EntryPoint = "CertFindCertificateInStore")]
		internal unsafe static extern CERT_CONTEXT* CertFindCertificateInStore(IntPtr store, int encodingType, int findFlags, int findType, IntPtr findParam, CERT_CONTEXT* previous);
		[DllImport("crypt32.dll", EntryPoint = "CertStrToName", CharSet = CharSet.Auto)]
		internal static extern bool CertStrToName(int encodingType, string name, int strType, IntPtr reserved, IntPtr encoded, ref int encodedLength, IntPtr error);
		[DllImport("crypt32.dll", EntryPoint = "CertOpenStore", CharSet = CharSet.Auto)]
		internal static extern IntPtr CertOpenStore(int storeProvider, int encodingType, IntPtr provider, int flags, string parameter);
		[DllImport("crypt32.dll", EntryPoint = "PFXImportCertStore", CharSet = CharSet.Auto)]
		internal unsafe static extern IntPtr PFXImportCertStore(CRYPT_BLOB* pfx, string password, uint flags);
		[DllImport("crypt32.dll", EntryPoint = "PFXExportCertStoreEx", CharSet = CharSet.Auto)]
		internal unsafe static extern bool PFXExportCertStoreEx(IntPtr store, void* pfx, string password, void* reserved, uint flags);
		[DllImport("crypt32.dll", EntryPoint = "CertVerifyCertificateChainPolicy")]
		internal unsafe static extern bool CertVerifyCertificateChainPolicy(void* policy, void* chain, void* policyParam, void* policyStatus);
		/// <summary>
		/// Two overloads reach the same export: one takes a raw handle and the other a typed
		/// CERT_CONTEXT pointer, so callers holding either form can delete without casting.
		/// </summary>
		[DllImport("crypt32.dll", EntryPoint = "CertDeleteCertificateFromStore")]
		internal static extern bool CertDeleteCertificateFromStore(IntPtr certificate);
		[DllImport("crypt32.dll", EntryPoint = "CertDeleteCertificateFromStore")]
		internal unsafe static extern bool CertDeleteCertificateFromStore(CERT_CONTEXT* certificate);
		/// <summary>
		/// The chain context comes back through a ref pointer. It is released by passing it, as an
		/// IntPtr, to CertFreeCertificateChain below.
		/// </summary>
		[DllImport("crypt32.dll", EntryPoint = "CertGetCertificateChain")]
		internal unsafe static extern int CertGetCertificateChain(IntPtr chainEngine, CERT_CONTEXT* certificate, IntPtr time, void* additionalStore, void* chainPara, int flags, IntPtr reserved, ref CERT_CHAIN_CONTEXT* chainContext);
		[DllImport("crypt32.dll", EntryPoint = "CertFreeCertificateChain")]
		internal static extern void CertFreeCertificateChain(IntPtr chainContext);
		/// <summary>
		/// The WinSSL delegate is marshaled as a function pointer that the native enumeration calls
		/// back during this call.
		/// </summary>
		[DllImport("crypt32.dll", EntryPoint = "CertEnumSystemStore")]
		internal static extern bool CertEnumSystemStore(int flags, IntPtr systemStoreLocationPara, IntPtr arg, [MarshalAs(UnmanagedType.FunctionPtr)] WinSSL.StoreEnumCallbackDelegate callback);
		[DllImport("crypt32.dll", EntryPoint = "CertGetPublicKeyLength")]
		internal static extern int CertGetPublicKeyLength(int encodingType, IntPtr publicKey);
		[DllImport("crypt32.dll", EntryPoint = "CertCreateCertificateContext")]
		internal static extern IntPtr CertCreateCertificateContext(int encodingType, [In] byte[] encoded, int encodedLength);
		/// <summary>
		/// A second overload of this export writes straight into a typed CRYPT_KEY_PROV_INFO
		/// pointer. dataLength is in bytes for both overloads.
		/// </summary>
		[DllImport("crypt32.dll", EntryPoint = "CertGetCertificateContextProperty")]
		internal unsafe static extern bool CertGetCertificateContextProperty(CERT_CONTEXT* certificate, int propertyId, IntPtr data, ref int dataLength);
		[DllImport("crypt32.dll", EntryPoint = "CertGetCertificateContextProperty")]
		internal unsafe static extern bool CertGetCertificateContextProperty(CERT_CONTEXT* certificate, int propertyId, CRYPT_KEY_PROV_INFO* data, ref int dataLength);
		[DllImport("crypt32.dll", EntryPoint = "CryptAcquireCertificatePrivateKey")]
		internal unsafe static extern bool CryptAcquireCertificatePrivateKey(CERT_CONTEXT* certificate, int flags, void* reserved, ref IntPtr provider, ref int keySpec, ref bool callerFree);
		[DllImport("crypt32.dll", EntryPoint = "CryptExportPublicKeyInfo")]
		internal unsafe static extern bool CryptExportPublicKeyInfo(IntPtr provider, int keySpec, int encodingType, CERT_PUBLIC_KEY_INFO* info, ref int infoLength);
		[DllImport("crypt32.dll", EntryPoint = "CryptEncryptMessage")]
		internal unsafe static extern bool CryptEncryptMessage(void* encryptPara, int recipientCount, CERT_CONTEXT** recipients, byte* content, int contentLength, byte* encrypted, int* encryptedLength);
		[DllImport("crypt32.dll", EntryPoint = "CryptDecryptMessage")]
		internal unsafe static extern bool CryptDecryptMessage(void* decryptPara, byte* encrypted, int encryptedLength, byte* decrypted, int* decryptedLength, int** certificate);
		[DllImport("crypt32.dll", EntryPoint = "CryptSignMessage")]
		internal unsafe static extern bool CryptSignMessage(void* signPara, bool detached, int messageCount, byte** messages, int* messageLengths, byte* signed, int* signedLength);
		[DllImport("crypt32.dll", EntryPoint = "CryptSignAndEncodeCertificate")]
		internal unsafe static extern bool CryptSignAndEncodeCertificate(IntPtr provider, int keySpec, int encodingType, int structType, void* info, CRYPT_ALGORITHM_IDENTIFIER* signatureAlgorithm, IntPtr reserved, byte* encoded, ref int encodedLength);
		/// <summary>
		/// Encoded input is marked [In] and decoded output [Out]. decodedLength carries the buffer
		/// size in and the bytes written back out.
		/// </summary>
		[DllImport("crypt32.dll", EntryPoint = "CryptDecodeObject")]
		internal static extern bool CryptDecodeObject(int encodingType, int structType, [MarshalAs(UnmanagedType.LPArray)] [In] byte[] encoded, int encodedLength, int flags, [MarshalAs(UnmanagedType.LPArray)] [Out] byte[] decoded, ref int decodedLength);
		[DllImport("crypt32.dll", EntryPoint = "CryptFindOIDInfo")]
		internal unsafe static extern CRYPT_OID_INFO* CryptFindOIDInfo(uint keyType, byte[] key, int groupId);
		[DllImport("crypt32.dll", EntryPoint = "CertAddEncodedCertificateToStore")]
		internal unsafe static extern bool CertAddEncodedCertificateToStore(IntPtr store, int encodingType, byte* encoded, int encodedLength, int disposition, ref CERT_CONTEXT* certificate);
		/// <summary>
		/// Besides returning false, this call records its error for Marshal.GetLastWin32Error. The
		/// storeCertificate out-pointer may be null when the caller does not need the added
		/// context.
		/// </summary>
		[DllImport("crypt32.dll", EntryPoint = "CertAddCertificateContextToStore", SetLastError = true)]
		internal unsafe static extern bool CertAddCertificateContextToStore(IntPtr store, CERT_CONTEXT* certificate, int disposition, CERT_CONTEXT** storeCertificate);
		[DllImport("crypt32.dll", EntryPoint = "CryptVerifyMessageSignature")]
		internal unsafe static extern bool CryptVerifyMessageSignature(ref CRYPT_VERIFY_MESSAGE_PARA verifyPara, uint signerIndex, void* signed, int signedLength, byte* decoded, int* decodedLength, CERT_CONTEXT** signer);
		[DllImport("crypt32.dll", EntryPoint = "CryptVerifyDetachedMessageSignature")]
		internal unsafe static extern bool CryptVerifyDetachedMessageSignature(ref CRYPT_VERIFY_MESSAGE_PARA verifyPara, uint signerIndex, byte* signature, int signatureLength, uint messageCount, byte** messages, int* messageLengths, CERT_CONTEXT** signer);
		[DllImport("crypt32.dll", EntryPoint = "CertSetCertificateContextProperty")]
		internal unsafe static extern bool CertSetCertificateContextProperty(CERT_CONTEXT* certificate, int propertyId, int flags, void* data);
		[DllImport("advapi32.dll", EntryPoint = "CryptCreateHash")]
		internal static extern bool CryptCreateHash(IntPtr provider, int algorithm, IntPtr key, uint flags, ref IntPtr hash);
		[DllImport("advapi32.dll", EntryPoint = "CryptHashData")]
		internal unsafe static extern bool CryptHashData(IntPtr hash, byte* data, int dataLength, uint flags);
		[DllImport("advapi32.dll", EntryPoint = "CryptSignHash")]
		internal unsafe static extern bool CryptSignHash(IntPtr hash, int keySpec, IntPtr description, uint flags, byte* signature, ref int signatureLength);
		[DllImport("advapi32.dll", EntryPoint = "CryptDestroyHash")]
		internal static extern bool CryptDestroyHash(IntPtr hash);
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SspiInterop()
		{
		}
	}
}
namespace NativeInterop
{
	/// <summary>
	/// Wraps a CRYPT_BLOB that starts empty: a null data pointer and a zero byte count.
	/// </summary>
	internal sealed class CryptBlobHolder
	{
		private CRYPT_BLOB blob;
		private byte[] data;
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal CryptBlobHolder()
		{
			// The byte array starts with length zero, which matches the blob's zero cbData.
			data = new byte[0];
			blob = default(CRYPT_BLOB);
			blob.pbData = IntPtr.Zero;
			blob.cbData = 0;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal CRYPT_BLOB GetBlob()
		{
			// CRYPT_BLOB is a struct, so GetBlob returns a copy. Changes a caller makes to the
			// returned value do not reach the held blob.
			CRYPT_BLOB result = blob;
			return result;
		}
	}
}
namespace NativeInterop
{
	/// <summary>
	/// Describes the byte layout of the buffer that WSAStartup fills. Offsets are computed rather
	/// than declared with attributes, because the string fields scale with StructBase.CHAR_WIDTH.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal sealed class WsaData : StructBase
	{
		private static int versionOffset;
		private static int highVersionOffset;
		private static int descriptionOffset;
		private static int systemStatusOffset;
		private static int maxSocketsOffset;
		private static int maxUdpDatagramOffset;
		private static int vendorInfoOffset;
		private static int structSize;
		/// <summary>
		/// Reports the total byte count computed in the static constructor, which is the end offset
		/// of the last, pointer-sized field.
		/// </summary>
		protected override int Size
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				int result = structSize;
				return result;
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WsaData()
		{
		}
		/// <summary>
		/// Fields are laid end to end with no padding: two 2-byte versions, two 257-character
		/// strings, two 2-byte counts, then a pointer. With CHAR_WIDTH 1 and PTR_SIZE 4, the
		/// offsets are 0, 2, 4, 261, 518, 520 and 522, and the size is 526. With CHAR_WIDTH 2 and
		/// PTR_SIZE 8, the string after the description starts at 518, the vendor pointer at 1036,
		/// and the size is 1044.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static WsaData()
		{
			versionOffset = 0;
			highVersionOffset = versionOffset + 2;
			descriptionOffset = highVersionOffset + 2;
			systemStatusOffset = descriptionOffset + StructBase.CHAR_WIDTH * 257;
			maxSocketsOffset = systemStatusOffset + StructBase.CHAR_WIDTH * 257;
			maxUdpDatagramOffset = maxSocketsOffset + 2;
			vendorInfoOffset = maxUdpDatagramOffset + 2;
			structSize = vendorInfoOffset + StructBase.PTR_SIZE;
		}
	}
}
namespace NativeInterop
{
	/// <summary>
	/// Resolves service entries through Winsock's getservbyname and getservbyport. Each lookup is a
	/// self-contained startup, query, copy and cleanup sequence, so callers never manage Winsock
	/// initialization themselves.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal sealed class ServiceLookup
	{
		[DllImport("Ws2_32.dll", EntryPoint = "WSAStartup")]
		private static extern int WsaStartup([In] ushort version, [In] IntPtr wsaData);
		[DllImport("Ws2_32.dll", EntryPoint = "WSACleanup")]
		private static extern int WsaCleanup();
		[DllImport("Ws2_32.dll", EntryPoint = "getservbyname")]
		private static extern IntPtr GetServByName([In] [MarshalAs(UnmanagedType.LPStr)] string name, [In] [MarshalAs(UnmanagedType.LPStr)] string protocol);
		[DllImport("Ws2_32.dll", EntryPoint = "getservbyport")]
		private static extern IntPtr GetServByPort([In] short port, [In] [MarshalAs(UnmanagedType.LPStr)] string protocol);
		[DllImport("Ws2_32.dll", EntryPoint = "WSAGetLastError")]
		private static extern int WsaGetLastError();
		/// <summary>
		/// Returns a default servent, with zeroed fields and null pointers, when the name is not
		/// found. Callers can test for that instead of catching an exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static servent LookupServiceByName(string name, string protocol)
		{
			WsaData wsaData = new WsaData();
			ushort version = 257;
			// The value 257 is passed as the requested version word, and the WsaData buffer
			// receives the implementation details.
			int status = WsaStartup(version, (IntPtr)wsaData);
			if (status != 0)
			{
				// The throw comes before the try, so WSACleanup is not called when startup failed.
				// Only a successful WSAStartup is paired with a cleanup.
				throw new CSystemException(WsaGetLastError());
			}
			servent result = default(servent);
			try
			{
				IntPtr entry = GetServByName(name, protocol);
				if (entry == IntPtr.Zero)
				{
					// A null entry means no match. The finally block still runs, so cleanup
					// happens on this path too.
					return result;
				}
				// PtrToStructure copies the structure into managed memory. This must happen before
				// WSACleanup in the finally block, because the entry points into storage owned by
				// Winsock.
				result = (servent)Marshal.PtrToStructure(entry, typeof(servent));
				// Socket service entries store the port in network byte order, so it is flipped to
				// host order. On a little-endian machine, 0x5000 becomes 80.
				result.port = IPAddress.NetworkToHostOrder(result.port);
				return result;
			}
			finally
			{
				// Runs on every exit after a successful startup: found, not found, or a marshaling
				// exception.
				WsaCleanup();
			}
		}
		/// <summary>
		/// Mirrors LookupServiceByName, but queries by port: same startup and cleanup pairing, and
		/// a default servent on no match.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static servent LookupServiceByPort(int port, string protocol)
		{
			WsaData wsaData = new WsaData();
			ushort version = 257;
			int status = WsaStartup(version, (IntPtr)wsaData);
			if (status != 0)
			{
				throw new CSystemException(WsaGetLastError());
			}
			servent result = default(servent);
			try
			{
				// The int port is narrowed to short before conversion. For 80 on a little-endian
				// host, the short 80 becomes 0x5000. Values from 32768 to 65535 become negative
				// shorts but keep the same 16 bits, so the bytes sent are unchanged.
				IntPtr entry = GetServByPort(IPAddress.HostToNetworkOrder((short)port), protocol);
				if (entry == IntPtr.Zero)
				{
					return result;
				}
				result = (servent)Marshal.PtrToStructure(entry, typeof(servent));
				return result;
			}
			finally
			{
				WsaCleanup();
			}
		}
		/// <summary>
		/// Walks a null-terminated array of string pointers and joins the strings with a separator
		/// taken from the string table. A null array or an empty list gives an empty string. For
		/// two aliases a and b, the result is a, then the separator, then b, with no separator
		/// before the first alias.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string ReadAliases(servent entry)
		{
			if ((IntPtr)entry.aliases == IntPtr.Zero)
			{
				return "";
			}
			// Reads the first pointer in the array; a zero pointer ends the loop immediately.
			IntPtr alias = Marshal.ReadIntPtr((IntPtr)entry.aliases);
			string text = "";
			while (alias != IntPtr.Zero)
			{
				string previous = text;
				string separator;
				if (text.Length <= 0)
				{
					separator = "";
				}
				else
				{
					// The separator is inserted only once text holds at least one alias. That
					// keeps it out of the front of the result.
					separator = StringTable.StringTable.GetString(6374);
				}
				text = previous + separator + ReadAnsiString(alias);
				// Moves the array cursor forward by one pointer width (4 or 8 bytes) so the next
				// read fetches the next alias pointer. The cursor lives in the local copy of the
				// servent, so the caller's value is not advanced.
				entry.aliases = (int)(IntPtr)new IntPtr(entry.aliases + IntPtr.Size);
				alias = Marshal.ReadIntPtr((IntPtr)entry.aliases);
			}
			return text;
		}
		/// <summary>
		/// Scans byte by byte to the first zero byte, copies that many bytes, and decodes them as
		/// ASCII. A pointer to a zero byte gives an empty string. Bytes above 127 decode to the
		/// ASCII replacement character.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected static string ReadAnsiString(IntPtr pointer)
		{
			int length = 0;
			while (Marshal.ReadByte(pointer, length) != 0)
			{
				length++;
			}
			byte[] bytes = new byte[length];
			Marshal.Copy(pointer, bytes, 0, length);
			return Encoding.ASCII.GetString(bytes, 0, bytes.Length);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ServiceLookup()
		{
		}
	}
}
namespace nsoftware.Sys.Internal.Public
{
	/// <summary>
	/// Exposes the three ICMP echo functions under one name each. Every call is routed at run time
	/// to a binding against icmp on Win32NT or iphlpapi on WinCE. Handles from IcmpCreateFile
	/// should be closed through IcmpCloseHandle, which follows the same platform choice.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public sealed class CICMPDLL
	{
		/// <summary>
		/// The NT and CE bindings import the same export names from different libraries. Only the
		/// variant for the current platform is ever called, so the other library is never resolved.
		/// </summary>
		[DllImport("icmp", EntryPoint = "IcmpCreateFile")]
		public static extern IntPtr IcmpCreateFileNT();
		[DllImport("iphlpapi", EntryPoint = "IcmpCreateFile")]
		public static extern IntPtr IcmpCreateFileCE();
		[DllImport("icmp", EntryPoint = "IcmpCloseHandle")]
		public static extern bool IcmpCloseHandleNT(IntPtr handle);
		[DllImport("iphlpapi", EntryPoint = "IcmpCloseHandle")]
		public static extern bool IcmpCloseHandleCE(IntPtr handle);
		[DllImport("icmp", EntryPoint = "IcmpSendEcho")]
		public static extern int IcmpSendEchoNT(IntPtr handle, int destAddress, byte[] requestData, short requestSize, ref ip_option_information options, IntPtr replyBuffer, int replySize, int timeout);
		[DllImport("iphlpapi", EntryPoint = "IcmpSendEcho")]
		public static extern int IcmpSendEchoCE(IntPtr handle, int destAddress, byte[] requestData, short requestSize, ref ip_option_information options, IntPtr replyBuffer, int replySize, int timeout);
		/// <summary>
		/// Chooses the binding from Environment.OSVersion.Platform. Any platform other than Win32NT
		/// and WinCE gets no handle.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IntPtr IcmpCreateFile()
		{
			switch (Environment.OSVersion.Platform)
			{
			case PlatformID.Win32NT:
				return IcmpCreateFileNT();
			case PlatformID.WinCE:
				return IcmpCreateFileCE();
			// Every other platform, including Unix and Win32Windows, throws a SystemException. Its
			// message is formatted from a string-table entry plus the OS version text.
			default:
			{
				string text = string.Format(StringTable.StringTable.GetString(425326), Environment.OSVersion.ToString());
				throw new SystemException(text);
			}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IcmpCloseHandle(IntPtr handle)
		{
			switch (Environment.OSVersion.Platform)
			{
			case PlatformID.Win32NT:
				return IcmpCloseHandleNT(handle);
			case PlatformID.WinCE:
				return IcmpCloseHandleCE(handle);
			default:
			{
				string text = string.Format(StringTable.StringTable.GetString(425456), Environment.OSVersion.ToString());
				throw new SystemException(text);
			}
			}
		}
		/// <summary>
		/// Forwards every argument unchanged, including options by reference, so the native call
		/// can read the caller's option block in place. The integer result from the selected
		/// binding is returned as is.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int IcmpSendEcho(IntPtr handle, int destAddress, byte[] requestData, short requestSize, ref ip_option_information options, IntPtr replyBuffer, int replySize, int timeout)
		{
			switch (Environment.OSVersion.Platform)
			{
			case PlatformID.Win32NT:
				return IcmpSendEchoNT(handle, destAddress, requestData, requestSize, ref options, replyBuffer, replySize, timeout);
			case PlatformID.WinCE:
				return IcmpSendEchoCE(handle, destAddress, requestData, requestSize, ref options, replyBuffer, replySize, timeout);
			default:
			{
				string text = string.Format(StringTable.StringTable.GetString(425588), Environment.OSVersion.ToString());
				throw new SystemException(text);
			}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CICMPDLL()
		{
		}
	}
	/// <summary>
	/// Supplies the field lengths, in bytes, that dial-up structure layouts derived from this base
	/// use when computing their offsets. Each value is a character count multiplied by
	/// StructBase.CHAR_WIDTH, so one set of counts serves both single-byte and wide layouts.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class RasBase : StructBase
	{
		protected static int RAS_MaxDeviceType;
		protected static int RAS_MaxPhoneNumber;
		protected static int RAS_MaxIpAddress;
		protected static int RAS_MaxIpxAddress;
		protected static int RAS_MaxEntryName;
		protected static int RAS_MaxDeviceName;
		protected static int RAS_MaxCallbackNumber;
		protected static int RAS_MaxAreaCode;
		protected static int RAS_MaxPadType;
		protected static int RAS_MaxPath;
		protected static int RAS_MaxX25Address;
		protected static int RAS_MaxFacilities;
		protected static int RAS_MaxUserData;
		protected static int RAS_MaxReplyMessage;
		protected static int RAS_MaxDnsSuffix;
		protected static int UNLEN;
		protected static int PWLEN;
		protected static int DNLEN;
		protected static int TERM;
		/// <summary>
		/// Values are computed once, on first use of the type. With CHAR_WIDTH 2, RAS_MaxPath is
		/// 260 × 2 = 520 bytes and RAS_MaxReplyMessage is 2048. With CHAR_WIDTH 1, they are 260 and
		/// 1024. The entries based on MAX_STRING_LENGTH scale the same way.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static RasBase()
		{
			RAS_MaxDeviceType = 16 * StructBase.CHAR_WIDTH;
			RAS_MaxPhoneNumber = 128 * StructBase.CHAR_WIDTH;
			RAS_MaxIpAddress = 15 * StructBase.CHAR_WIDTH;
			RAS_MaxIpxAddress = 21 * StructBase.CHAR_WIDTH;
			RAS_MaxEntryName = MAX_STRING_LENGTH * StructBase.CHAR_WIDTH;
			RAS_MaxDeviceName = 128 * StructBase.CHAR_WIDTH;
			RAS_MaxCallbackNumber = 128 * StructBase.CHAR_WIDTH;
			RAS_MaxAreaCode = 10 * StructBase.CHAR_WIDTH;
			RAS_MaxPadType = 32 * StructBase.CHAR_WIDTH;
			RAS_MaxPath = 260 * StructBase.CHAR_WIDTH;
			RAS_MaxX25Address = 200 * StructBase.CHAR_WIDTH;
			RAS_MaxFacilities = 200 * StructBase.CHAR_WIDTH;
			RAS_MaxUserData = 200 * StructBase.CHAR_WIDTH;
			RAS_MaxReplyMessage = 1024 * StructBase.CHAR_WIDTH;
			RAS_MaxDnsSuffix = MAX_STRING_LENGTH * StructBase.CHAR_WIDTH;
			UNLEN = MAX_STRING_LENGTH * StructBase.CHAR_WIDTH;
			PWLEN = MAX_STRING_LENGTH * StructBase.CHAR_WIDTH;
			DNLEN = 15 * StructBase.CHAR_WIDTH;
			// TERM is the width of one terminating character. Derived layouts can add it after a
			// field whose maximum length excludes the terminator.
			TERM = StructBase.CHAR_WIDTH;
		}
	}
}
