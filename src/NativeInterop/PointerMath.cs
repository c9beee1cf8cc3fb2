/*
 * Acquires a provider context using a looked-up provider type, and steps a pointer past one
 * fixed-size header of either layout.
 */
using System;

namespace NativeInterop
{
  internal sealed partial class PointerMath
  {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InvokeWithProvType(string name, string providerName, uint flags, int option, nint handle)
    {
      // Arguments are evaluated left to right, so providerName's current value is passed before
      // GetProvType receives it by ref. Any change GetProvType makes to it does not reach that
      // earlier argument.
      NativeInterop.PointerMath.AcquireProviderContext(name, providerName, flags, option, nsoftware.Sys.SMIMECryptProv.GetProvType(ref providerName), handle);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal unsafe static nint AdvanceHeaderV1(nint header)
    {
      FixedHeaderV1* current = (FixedHeaderV1*)header;
      // Casting to nint makes the addition count bytes. The result is the address just past one
      // header of its unmanaged size.
      current = (FixedHeaderV1*)((nint)current + sizeof(FixedHeaderV1));
      return (nint)current;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal unsafe static nint AdvanceHeaderV2(nint header)
    {
      FixedHeaderV2* current = (FixedHeaderV2*)header;
      current = (FixedHeaderV2*)((nint)current + sizeof(FixedHeaderV2));
      return (nint)current;
    }
  }
}
