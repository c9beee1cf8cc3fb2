using System;
using System.Runtime.InteropServices;
using nsoftware.Sys.Internal.Public;

namespace NativeInterop
{
    /// <summary>The rest of the pointer helpers: the key blob headers and the provider acquisition.</summary>
    internal sealed partial class PointerMath
    {
        /// <summary>
        /// Opens the key container of the named provider (of the given type) into the handle; with
        /// option 1 the container is created when missing.
        /// </summary>
        internal static void AcquireProviderContext(string container, string providerName, uint flags, int option, uint providerType, nint handle)
        {
            IntPtr provider = IntPtr.Zero;
            if (!WinSSL.CryptAcquireContext(ref provider, container, providerName, providerType, flags)
                && !(option == 1 && WinSSL.CryptAcquireContext(ref provider, container, providerName, providerType, flags | WinSSL.CRYPT_NEWKEYSET)))
            {
                throw new nsoftware.Sys.NSSystemException("Unable to acquire a valid crypto context.");
            }
            Marshal.WriteIntPtr((IntPtr) handle, provider);
        }
    }

    /// <summary>BLOBHEADER: the header of an exported key blob.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct FixedHeaderV1
    {
        public byte bType;
        public byte bVersion;
        public short reserved;
        public int aiKeyAlg;
    }

    /// <summary>BLOBHEADER followed by RSAPUBKEY: the header of an exported RSA key blob.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct FixedHeaderV2
    {
        public FixedHeaderV1 header;
        public int magic;
        public int bitlen;
        public int pubexp;
    }
}
