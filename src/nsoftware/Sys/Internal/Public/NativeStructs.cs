using System;
using System.Runtime.InteropServices;

namespace nsoftware.Sys.Internal.Public
{
    // The Windows structures and enumerations the native declarations use, in their system
    // layouts (32-bit field sizes where the code reads them as int).

    /// <summary>An SSPI credential or context handle; null stands for "none yet".</summary>
    [StructLayout(LayoutKind.Sequential)]
    public class SecHandle
    {
        public IntPtr dwLower;
        public IntPtr dwUpper;

        internal bool IsEmpty { get { return this.dwLower == IntPtr.Zero && this.dwUpper == IntPtr.Zero; } }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct SecBuffer
    {
        public int cbBuffer;
        public int BufferType;
        public IntPtr pvBuffer;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct SecBufferDesc
    {
        public int ulVersion;
        public int cBuffers;
        public IntPtr pBuffers;
    }

    /// <summary>SECPKG_ATTR_NAMES.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct NamesInfo
    {
        public IntPtr m_pUsername;
    }

    /// <summary>SECPKG_ATTR_NATIVE_NAMES: client and server names.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct NativeNamesInfo
    {
        public IntPtr m_pUsername;
        public IntPtr m_pDomain;
    }

    /// <summary>DOMAIN_CONTROLLER_INFO.</summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct DomainControllerInfo
    {
        public string m_sDomainControllerName;
        public string m_sDomainControllerAddress;
        public int m_nDomainControllerAddressType;
        public Guid m_oDomainGuid;
        public string m_sDomainName;
        public string m_sDnsForestName;
        public int m_nFlags;
        public string m_sDcSiteName;
        public string m_sClientSiteName;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct CRYPT_BLOB
    {
        public int cbData;
        public IntPtr pbData;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct CERT_CONTEXT
    {
        public int dwCertEncodingType;
        public IntPtr pbCertEncoded;
        public int cbCertEncoded;
        public IntPtr pCertInfo;
        public IntPtr hCertStore;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct CRYPT_ALGORITHM_IDENTIFIER
    {
        public IntPtr pszObjId;
        public CRYPT_BLOB Parameters;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct CERT_PUBLIC_KEY_INFO
    {
        public CRYPT_ALGORITHM_IDENTIFIER Algorithm;
        public int cbPublicKey;
        public IntPtr pbPublicKey;
        public int cUnusedBits;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct CRYPT_VERIFY_MESSAGE_PARA
    {
        public int cbSize;
        public int dwMsgAndCertEncodingType;
        public IntPtr hCryptProv;
        public IntPtr pfnGetSignerCertificate;
        public IntPtr pvGetArg;
    }

    /// <summary>CRYPT_KEY_PROV_INFO, the key provider property of a certificate.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CRYPT_KEY_PROV_INFO
    {
        public IntPtr pwszContainerName;
        public IntPtr pwszProvName;
        public int dwProvType;
        public int dwFlags;
        public int cProvParam;
        public IntPtr rgProvParam;
        public int dwKeySpec;
    }

    /// <summary>CRYPT_OID_INFO.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CRYPT_OID_INFO
    {
        public int cbSize;
        public IntPtr pszOID;
        public IntPtr pwszName;
        public int dwGroupId;
        public int dwValue;
        public CRYPT_BLOB ExtraInfo;
    }

    /// <summary>CERT_CHAIN_CONTEXT.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CERT_CHAIN_CONTEXT
    {
        public int cbSize;
        public int dwErrorStatus;
        public int dwInfoStatus;
        public int cChain;
        public IntPtr rgpChain;
        public int cLowerQualityChainContext;
        public IntPtr rgpLowerQualityChainContext;
        public int fHasRevocationFreshnessTime;
        public int dwRevocationFreshnessTime;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct MYFILETIME
    {
        public uint dwLowDateTime;
        public uint dwHighDateTime;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct SYSTEMTIME
    {
        public short wYear;
        public short wMonth;
        public short wDayOfWeek;
        public short wDay;
        public short wHour;
        public short wMinute;
        public short wSecond;
        public short wMilliseconds;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ip_option_information
    {
        public byte Ttl;
        public byte Tos;
        public byte Flags;
        public byte OptionsSize;
        public IntPtr OptionsData;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct icmp_echo_reply
    {
        public int Address;
        public int Status;
        public int RoundTripTime;
        public short DataSize;
        public short Reserved;
        public IntPtr Data;
        public ip_option_information Options;
    }

    /// <summary>A service database entry (getservbyname).</summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct servent
    {
        [MarshalAs(UnmanagedType.LPStr)]
        public string name;
        public int aliases;
        public short port;
        [MarshalAs(UnmanagedType.LPStr)]
        public string protocol;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct GUID
    {
        public int Data1;
        public short Data2;
        public short Data3;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Data4;
    }

    /// <summary>RASDIALDLG.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct MY_RASDIALDLG
    {
        public int dwSize;
        public IntPtr hwndOwner;
        public int dwFlags;
        public int xDlg;
        public int yDlg;
        public int dwSubEntry;
        public int dwError;
        public IntPtr reserved;
        public IntPtr reserved2;
    }

    /// <summary>RAS_STATS.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RasStats
    {
        public int dwSize;
        public int dwBytesXmited;
        public int dwBytesRcved;
        public int dwFramesXmited;
        public int dwFramesRcved;
        public int dwCrcErr;
        public int dwTimeoutErr;
        public int dwAlignmentErr;
        public int dwHardwareOverrunErr;
        public int dwFramingErr;
        public int dwBufferOverrunErr;
        public int dwCompressionRatioIn;
        public int dwCompressionRatioOut;
        public int dwBps;
        public int dwConnectDuration;
    }

    public enum RASNOTIFICATION
    {
        RASCN_Connection = 1,
        RASCN_Disconnection = 2,
        RASCN_BandwidthAdded = 4,
        RASCN_BandwidthRemoved = 8
    }

    public enum RASCONNSTATE
    {
        RASCS_OpenPort = 0,
        RASCS_PortOpened,
        RASCS_ConnectDevice,
        RASCS_DeviceConnected,
        RASCS_AllDevicesConnected,
        RASCS_Authenticate,
        RASCS_AuthNotify,
        RASCS_AuthRetry,
        RASCS_AuthCallback,
        RASCS_AuthChangePassword,
        RASCS_AuthProject,
        RASCS_AuthLinkSpeed,
        RASCS_AuthAck,
        RASCS_ReAuthenticate,
        RASCS_Authenticated,
        RASCS_PrepareForCallback,
        RASCS_WaitForModemReset,
        RASCS_WaitForCallback,
        RASCS_Projected,
        RASCS_StartAuthentication,
        RASCS_CallbackComplete,
        RASCS_LogonNetwork,
        RASCS_SubEntryConnected,
        RASCS_SubEntryDisconnected,
        RASCS_Interactive = 0x1000,
        RASCS_RetryAuthentication,
        RASCS_CallbackSetByCaller,
        RASCS_PasswordExpired,
        RASCS_InvokeEapUI,
        RASCS_Connected = 0x2000,
        RASCS_Disconnected
    }

    /// <summary>
    /// CryptoAPI key provider calls and constants. Each call picks the desktop or the embedded
    /// system library, as the declarations in NativeInterop.SspiInterop offer both.
    /// </summary>
    public class WinSSL
    {
        public const int PROV_RSA_FULL = 1;
        public const int PROV_DSS = 3;
        public const int PROV_RSA_SCHANNEL = 12;
        public const int PROV_DSS_DH = 13;
        public const int PROV_DH_SCHANNEL = 18;
        public const int PROV_RSA_AES = 24;
        public const uint CRYPT_NEWKEYSET = 8;
        public const string MS_DEF_DSS_PROV = "Microsoft Base DSS Cryptographic Provider";
        public const string MS_DEF_DSS_DH_PROV = "Microsoft Base DSS and Diffie-Hellman Cryptographic Provider";
        public const string MS_ENH_DSS_DH_PROV = "Microsoft Enhanced DSS and Diffie-Hellman Cryptographic Provider";
        public const string MS_DEF_DH_SCHANNEL_PROV = "Microsoft DH SChannel Cryptographic Provider";
        public const string MS_ENH_RSA_AES_PROV = "Microsoft Enhanced RSA and AES Cryptographic Provider";
        public const string MS_DEF_RSA_SCHANNEL_PROV = "Microsoft RSA SChannel Cryptographic Provider";

        /// <summary>Called for each system certificate store found.</summary>
        public delegate bool StoreEnumCallbackDelegate(IntPtr storeName, int flags, IntPtr storeInfo, IntPtr reserved, IntPtr arg);

        internal static bool CryptAcquireContext(ref IntPtr provider, string container, string providerName, uint providerType, uint flags)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return NativeInterop.SspiInterop.CryptAcquireContext(ref provider, container, providerName, providerType, flags);
            }
            return NativeInterop.SspiInterop.CryptAcquireContext2(ref provider, container, providerName, providerType, flags);
        }

        internal static bool CryptReleaseContext(IntPtr provider, uint flags)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return NativeInterop.SspiInterop.CryptReleaseContext2(provider, flags);
            }
            return NativeInterop.SspiInterop.CryptReleaseContext(provider, flags);
        }
    }
}
