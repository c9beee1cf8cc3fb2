/*
 * Declares native bindings for Windows Remote Access Service calls, plus one structure layout
 * whose byte offsets are computed at type initialization from the pointer size. Every RAS function
 * except the dial dialog is bound twice: an NT variant imports rasapi32.dll, and a CF variant
 * imports the same export name from coredll.dll, so callers choose the variant that matches the
 * platform. Most imports pass raw pointers to caller-allocated buffers, so the caller allocates
 * the memory, sets each native structure's leading size field and frees the memory. The two dial
 * helpers accept the notifier as object and cast it to the form each variant expects.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace nsoftware.Sys.Internal.Public
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal sealed class RASEAPINFO : RasBase
	{
		/// <summary>
		/// Offset of the leading 4-byte size field; the static constructor fixes it at 0, and the
		/// pointer offset is derived from it.
		/// </summary>
		internal static int posSizeofEapInfo;
		/// <summary>
		/// Byte offset of the data pointer, after the 4-byte size field aligned to pointer size.
		/// </summary>
		internal static int posPBEapInfo;
		/// <summary>
		/// Whole layout size in bytes, derived as pointer offset plus one pointer width; Size
		/// reports this value.
		/// </summary>
		internal static int structSize;
		/// <summary>
		/// Overrides the base size with the layout computed at type initialization, so the reported
		/// size follows the process pointer width instead of a fixed constant.
		/// </summary>
		protected override int Size
		{
			get
			{
				return structSize;
			}
		}
		/// <summary>
		/// Offsets follow the native layout: a 4-byte size field at offset 0, then a pointer aligned
		/// to its own size. With 4-byte pointers the struct is 8 bytes; with 8-byte pointers the
		/// pointer sits at offset 8 and the struct is 16 bytes.
		/// </summary>
		static RASEAPINFO()
		{
			posSizeofEapInfo = 0;
			// Math.Max keeps the pointer from overlapping the 4-byte size field; when pointers are
			// 8 bytes it also leaves 4 bytes of padding, so the pointer lands on its natural
			// alignment.
			posPBEapInfo = posSizeofEapInfo + Math.Max(4, PTR_SIZE);
			structSize = posPBEapInfo + PTR_SIZE;
		}
	}

	/// <summary>
	/// Apart from RasDial's notifier parameter, each NT/CF pair has identical parameters and
	/// differs only in the library it binds. Return values are RAS or Win32 error codes, with 0
	/// meaning success.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal sealed class CRas
	{
		/// <summary>
		/// The notifier arrives as object so this helper can share one signature with
		/// RasDialHelperCF. A non-null value must be a Delegate, or the cast throws
		/// InvalidCastException; null passes through as a null delegate. A non-null notifier makes
		/// RasDial return at once and report progress later, so the caller must keep the delegate
		/// referenced until dialing ends, because the marshaler does not keep it alive.
		/// </summary>
		internal static int RasDialHelperNT(IntPtr lpRasDialExtensions, string lpszPhonebook, IntPtr lpRasDialParams, int dwNotifierType, object lpvNotifier, ref IntPtr lphRasConn)
		{
			// lpRasDialParams.lpvNotifier not released
			return RasDialNT(lpRasDialExtensions, lpszPhonebook, lpRasDialParams, dwNotifierType, (System.Delegate)lpvNotifier, ref lphRasConn);
		}

		/// <summary>
		/// Here the notifier must be a boxed IntPtr. Any other boxed type throws
		/// InvalidCastException when unboxed, and null throws NullReferenceException, so an absent
		/// notifier has to be passed as a boxed IntPtr.Zero.
		/// </summary>
		internal static int RasDialHelperCF(IntPtr lpRasDialExtensions, string lpszPhonebook, IntPtr lpRasDialParams, int dwNotifierType, object lpvNotifier, ref IntPtr lphRasConn)
		{
			// lpRasDialParams.lpvNotifier not released
			return RasDialCF(lpRasDialExtensions, lpszPhonebook, lpRasDialParams, dwNotifierType, (IntPtr)lpvNotifier, ref lphRasConn);
		}

		/// <summary>
		/// Library for every NT-suffixed import except RasDialDlgNT, which names rasdlg.dll
		/// directly.
		/// </summary>
		internal const string RASDLL = "rasapi32.dll";
		/// <summary>
		/// Library for every CF-suffixed import; switching a call between the two variants changes
		/// only which of these libraries is loaded.
		/// </summary>
		internal const string COREDLL = "coredll.dll";

		/// <summary>
		/// The phonebook string is forced to UTF-16 whatever CharSet.Auto would choose. The
		/// extensions and dial parameters are raw pointers to memory the caller has filled, and the
		/// new connection handle comes back through lphRasConn.
		/// </summary>
		[ DllImport(RASDLL, CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RasDial") ]
		internal static extern int RasDialNT(
			IntPtr lpRasDialExtensions,
			[ MarshalAs(UnmanagedType.LPWStr) ]
			string lpszPhonebook,
			IntPtr lpRasDialParams,
			int dwNotifierType,
			System.Delegate lpvNotifier,
			ref IntPtr lphRasConn);

		/// <summary>
		/// Unlike RasDialNT, the notifier is a plain IntPtr, so no delegate is marshaled on this
		/// path and whatever address the caller boxed is handed to the native side unchanged.
		/// </summary>
		[ DllImport(COREDLL, CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RasDial") ]
		internal static extern int RasDialCF(
			IntPtr lpRasDialExtensions,
			[ MarshalAs(UnmanagedType.LPWStr) ]
			string lpszPhonebook,
			IntPtr lpRasDialParams,
			int dwNotifierType,
			IntPtr lpvNotifier,
			ref IntPtr lphRasConn);

		// Connection APIs

		[ DllImport(RASDLL, CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RasHangUp") ]
		internal static extern int RasHangUpNT(
			IntPtr hrasconn);

		/// <summary>
		/// Takes a connection handle as produced by RasDialCF or listed by RasEnumConnectionsCF.
		/// </summary>
		[ DllImport(COREDLL, CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RasHangUp") ]
		internal static extern int RasHangUpCF(
			IntPtr hrasconn);

		// Utility Apis

		[ DllImport(RASDLL, CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RasGetErrorString") ]
		internal static extern int RasGetErrorStringNT(
			int uErrorValue,
			char[] lpszErrorString,
			[ In ]
			int cBufSize);

		/// <summary>
		/// The callee writes a NUL-terminated message into the char array, and cBufSize is its
		/// length in characters. Callers should pass the array's Length and cut the text at the
		/// first '\0'.
		/// </summary>
		[ DllImport(COREDLL, CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RasGetErrorString") ]
		internal static extern int RasGetErrorStringCF(
			int uErrorValue,
			char[] lpszErrorString,
			[ In ]
			int cBufSize);

		// Status APIs

		[ DllImport(RASDLL, CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RasEnumConnections") ]
		internal static extern int RasEnumConnectionsNT(
			IntPtr lprasconn,
			ref int lpcb,
			out int lpcConnections);

		/// <summary>
		/// Sizing contract shared by the enumeration imports: lpcb carries the buffer size in bytes
		/// in and the needed size out, and the count comes back separately. A buffer that is too
		/// small fails with the needed size in lpcb, so callers retry with a larger allocation
		/// whose first structure has its size field set.
		/// </summary>
		[ DllImport(COREDLL, CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RasEnumConnections") ]
		internal static extern int RasEnumConnectionsCF(
			IntPtr lprasconn,
			ref int lpcb,
			out int lpcConnections);

		/// <summary>
		/// Same size-in, size-out contract as RasEnumConnections, with lpcDevices receiving how
		/// many device records were written.
		/// </summary>
		[ DllImport(RASDLL, CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RasEnumDevices") ]
		internal static extern int RasEnumDevicesNT(
			IntPtr lpRasDevInfo,
			ref int lpcb,
			out int lpcDevices);

		[ DllImport(COREDLL, CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RasEnumDevices") ]
		internal static extern int RasEnumDevicesCF(
			IntPtr lpRasDevInfo,
			ref int lpcb,
			out int lpcDevices);

		/// <summary>
		/// lpRasConnStatus must point at caller-allocated memory whose size field is set before the
		/// call; the state and any error are written there.
		/// </summary>
		[ DllImport(RASDLL, CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RasGetConnectStatus") ]
		internal static extern int RasGetConnectStatusNT(
			IntPtr hrasconn,
			IntPtr lpRasConnStatus);

		[ DllImport(COREDLL, CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RasGetConnectStatus") ]
		internal static extern int RasGetConnectStatusCF(
			IntPtr hrasconn,
			IntPtr lpRasConnStatus);

		/// <summary>
		/// Registers hEvent, a Win32 event handle, to be signaled when the RAS connection changes;
		/// the flags travel as a raw int in this overload.
		/// </summary>
		[ DllImport(RASDLL, CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RasConnectionNotification") ]
		internal static extern int RasConnectionNotificationNT(
			IntPtr hrasconn,
			IntPtr hEvent,
			int dwFlags);

		[ DllImport(COREDLL, CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RasConnectionNotification") ]
		internal static extern int RasConnectionNotificationCF(
			IntPtr hrasconn,
			IntPtr hEvent,
			int dwFlags);

		/// <summary>
		/// Binds the same export as the int overload; the two differ only in how the flags are
		/// typed at the call site.
		/// </summary>
		[ DllImport(RASDLL, CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RasConnectionNotification") ]
		internal static extern int RasConnectionNotificationNT(
			IntPtr hrasconn,
			IntPtr hEvent,
			RASNOTIFICATION dwFlags);

		[ DllImport(COREDLL, CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RasConnectionNotification") ]
		internal static extern int RasConnectionNotificationCF(
			IntPtr hrasconn,
			IntPtr hEvent,
			RASNOTIFICATION dwFlags);

		/// <summary>
		/// lpCredentials points at a caller buffer whose size and mask fields select what the
		/// callee writes back for the named entry.
		/// </summary>
		[ DllImport(RASDLL, CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RasGetCredentials") ]
		internal static extern int RasGetCredentialsNT(
			[ MarshalAs(UnmanagedType.LPWStr) ]
			string lpszPhonebook,
			[ MarshalAs(UnmanagedType.LPWStr) ]
			string lpszEntry,
			IntPtr lpCredentials);

		[ DllImport(COREDLL, CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RasGetCredentials") ]
		internal static extern int RasGetCredentialsCF(
			[ MarshalAs(UnmanagedType.LPWStr) ]
			string lpszPhonebook,
			[ MarshalAs(UnmanagedType.LPWStr) ]
			string lpszEntry,
			IntPtr lpCredentials);

		/// <summary>
		/// Uses the same byte-size-in, needed-size-out contract as the enumeration imports.
		/// lpdwcAutoDialEntries receives the count, and callers pass 0 for the reserved argument.
		/// </summary>
		[ DllImport(RASDLL, CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RasGetAutodialAddress") ]
		internal static extern int RasGetAutodialAddressNT(
			[ MarshalAs(UnmanagedType.LPWStr) ]
			string lpszAddress,
			int lpdwReserved,
			IntPtr lpAutoDialEntries,
			ref int lpdwcbAutoDialEntries,
			out int lpdwcAutoDialEntries);

		[ DllImport(COREDLL, CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RasGetAutodialAddress") ]
		internal static extern int RasGetAutodialAddressCF(
			[ MarshalAs(UnmanagedType.LPWStr) ]
			string lpszAddress,
			int lpdwReserved,
			IntPtr lpAutoDialEntries,
			ref int lpdwcbAutoDialEntries,
			out int lpdwcAutoDialEntries);

		/// <summary>
		/// Reads the dial parameters for the entry named inside the caller's buffer; lpfPassword
		/// comes back true when a stored password was returned.
		/// </summary>
		[ DllImport(RASDLL, CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RasGetEntryDialParams") ]
		internal static extern int RasGetEntryDialParamsNT(
			[ MarshalAs(UnmanagedType.LPWStr) ]
			string lpszPhonebook,
			IntPtr lprasdialparams,
			ref bool lpfPassword);

		[ DllImport(COREDLL, CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RasGetEntryDialParams") ]
		internal static extern int RasGetEntryDialParamsCF(
			[ MarshalAs(UnmanagedType.LPWStr) ]
			string lpszPhonebook,
			IntPtr lprasdialparams,
			ref bool lpfPassword);

		/// <summary>
		/// When fRemovePassword is true, the stored password is cleared instead of the one in the
		/// parameters being saved.
		/// </summary>
		[ DllImport(RASDLL, CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RasSetEntryDialParams") ]
		internal static extern int RasSetEntryDialParamsNT(
			[ MarshalAs(UnmanagedType.LPWStr) ]
			string lpszPhoneBook,
			IntPtr lpRasDialParams,
			bool fRemovePassword);

		[ DllImport(COREDLL, CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RasSetEntryDialParams") ]
		internal static extern int RasSetEntryDialParamsCF(
			[ MarshalAs(UnmanagedType.LPWStr) ]
			string lpszPhoneBook,
			IntPtr lpRasDialParams,
			bool fRemovePassword);

		/// <summary>
		/// Statistics are written into the RasStats passed by reference, so its size field has to
		/// be set before the call.
		/// </summary>
		[ DllImport(RASDLL, CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RasGetConnectionStatistics") ]
		internal static extern int RasGetConnectionStatisticsNT(
			IntPtr hRasConn,
			ref RasStats lpStatistics);

		[ DllImport(COREDLL, CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RasGetConnectionStatistics") ]
		internal static extern int RasGetConnectionStatisticsCF(
			IntPtr hRasConn,
			ref RasStats lpStatistics);

		// Phonebook APIs

		[ DllImport(RASDLL, CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RasEnumEntries") ]
		internal static extern int RasEnumEntriesNT(
			[ MarshalAs(UnmanagedType.LPWStr) ]
			string reserved,
			[ MarshalAs(UnmanagedType.LPWStr) ]
			string lpszPhonebook,
			IntPtr lprasentryname,
			ref int lpcb,
			out int lpcEntries);

		/// <summary>
		/// reserved must be null, and a null phonebook selects the default one. The lpcb sizing
		/// contract applies, with lpcEntries receiving the number of names written.
		/// </summary>
		[ DllImport(COREDLL, CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RasEnumEntries") ]
		internal static extern int RasEnumEntriesCF(
			[ MarshalAs(UnmanagedType.LPWStr) ]
			string reserved,
			[ MarshalAs(UnmanagedType.LPWStr) ]
			string lpszPhonebook,
			IntPtr lprasentryname,
			ref int lpcb,
			out int lpcEntries);

		/// <summary>
		/// Passing zero for lpRasEntry reports the needed byte size in lpdwEntryInfoSize, which
		/// allows a size query before allocating; zero for both device-info arguments reads no
		/// device configuration.
		/// </summary>
		[ DllImport(RASDLL, CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RasGetEntryProperties") ]
		internal static extern int RasGetEntryPropertiesNT(
			[ MarshalAs(UnmanagedType.LPWStr) ]
			string lpszPhonebook,
			[ MarshalAs(UnmanagedType.LPWStr) ]
			string lpszEntry,
			IntPtr lpRasEntry,
			ref int lpdwEntryInfoSize,
			int lpbDeviceInfo,
			int lpdwDeviceInfoSize);

		[ DllImport(COREDLL, CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RasGetEntryProperties") ]
		internal static extern int RasGetEntryPropertiesCF(
			[ MarshalAs(UnmanagedType.LPWStr) ]
			string lpszPhonebook,
			[ MarshalAs(UnmanagedType.LPWStr) ]
			string lpszEntry,
			IntPtr lpRasEntry,
			ref int lpdwEntryInfoSize,
			int lpbDeviceInfo,
			int lpdwDeviceInfoSize);

		/// <summary>
		/// Unlike the getter, the entry size is passed by value and gives the byte length of the
		/// filled buffer being written.
		/// </summary>
		[ DllImport(RASDLL, CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RasSetEntryProperties") ]
		internal static extern int RasSetEntryPropertiesNT(
			[ MarshalAs(UnmanagedType.LPWStr) ]
			string lpszPhonebook,
			[ MarshalAs(UnmanagedType.LPWStr) ]
			string lpszEntry,
			IntPtr lpRasEntry,
			int dwEntryInfoSize,
			int lpbDeviceInfo,
			int dwDeviceInfoSize);

		[ DllImport(COREDLL, CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RasSetEntryProperties") ]
		internal static extern int RasSetEntryPropertiesCF(
			[ MarshalAs(UnmanagedType.LPWStr) ]
			string lpszPhonebook,
			[ MarshalAs(UnmanagedType.LPWStr) ]
			string lpszEntry,
			IntPtr lpRasEntry,
			int dwEntryInfoSize,
			int lpbDeviceInfo,
			int dwDeviceInfoSize);

		/// <summary>
		/// Returns 0 when the name is acceptable and not yet used in the phonebook, and an error
		/// code otherwise, so it can be called before creating an entry.
		/// </summary>
		[ DllImport(RASDLL, CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RasValidateEntryName") ]
		internal static extern int RasValidateEntryNameNT(
			[ MarshalAs(UnmanagedType.LPWStr) ]
			string lpszPhonebook,
			[ MarshalAs(UnmanagedType.LPWStr) ]
			string lpszEntry);

		[ DllImport(COREDLL, CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RasValidateEntryName") ]
		internal static extern int RasValidateEntryNameCF(
			[ MarshalAs(UnmanagedType.LPWStr) ]
			string lpszPhonebook,
			[ MarshalAs(UnmanagedType.LPWStr) ]
			string lpszEntry);

		/// <summary>
		/// Removes the named entry; a null phonebook targets the default phonebook.
		/// </summary>
		[ DllImport(RASDLL, CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RasDeleteEntry") ]
		internal static extern int RasDeleteEntryNT(
			[ MarshalAs(UnmanagedType.LPWStr) ]
			string lpszPhonebook,
			[ MarshalAs(UnmanagedType.LPWStr) ]
			string lpszEntry);

		[ DllImport(COREDLL, CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RasDeleteEntry") ]
		internal static extern int RasDeleteEntryCF(
			[ MarshalAs(UnmanagedType.LPWStr) ]
			string lpszPhonebook,
			[ MarshalAs(UnmanagedType.LPWStr) ]
			string lpszEntry);

		// NT only

		[ DllImport( "rasdlg.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RasDialDlg" ) ]
		internal static extern int RasDialDlgNT(
			[ MarshalAs(UnmanagedType.LPWStr) ]
			string lpszPhonebook,
			[ MarshalAs(UnmanagedType.LPWStr) ]
			string lpszEntry,
			[ MarshalAs(UnmanagedType.LPWStr) ]
			string lpszPhoneNumber,
			ref MY_RASDIALDLG lpInfo);
	}
}
