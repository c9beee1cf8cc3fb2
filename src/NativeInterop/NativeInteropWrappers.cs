/*
 * Wraps blocks of native memory as typed, offset-based views. NativeStructBase always uses 1-byte
 * strings and unrounded sizes, and it decides whether Dispose frees the block. Its To* helpers
 * turn a raw pointer into a wrapper that does not own the memory, or into null for a zero pointer.
 * NameRecord2 is a fixed 16-byte name field. LinkedEntry is a node holding a next pointer and two
 * inline names, so a list is walked with Next until it returns null. IP addresses are converted to
 * and from a block holding a 32-bit family value followed by the raw address bytes.
 */
using System;

namespace NativeInterop
{
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  internal class NativeStructBase : nsoftware.Sys.Internal.Public.StructBase
  {
    /// <summary>
    /// Dispose releases Handle only when this is true. The finalizer calls the virtual Dispose, so
    /// it obeys the same flag. Wrappers over memory owned elsewhere pass false.
    /// </summary>
    protected bool FreeOnDispose = false;

    /// <summary>
    /// Has the base allocate a fresh block of Size bytes and owns it, so disposing frees it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal NativeStructBase()
      : this(true)
    {
    }

    /// <summary>
    /// The base arguments select byte-sized strings and no rounding of the size to 4. The base
    /// still allocates a block here even when freeOnDispose is false.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal NativeStructBase(bool freeOnDispose)
      : base(false, true)
    {
      FreeOnDispose = freeOnDispose;
    }

    /// <summary>
    /// Wraps an existing pointer without allocating. Every To* helper below passes false, so the
    /// result must not free that memory, and the memory must outlive the wrapper.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal NativeStructBase(bool freeOnDispose, nint ptr)
      : base(false, true, ptr)
    {
      FreeOnDispose = freeOnDispose;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void Dispose()
    {
      if (FreeOnDispose)
      {
        base.Dispose();
      }
    }

    /// <summary>
    /// Each To* helper maps a zero pointer to null and any other pointer to a non-owning wrapper,
    /// so callers detect the end of a pointer chain with a null check.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected NativeRecord ToConnectionBlock(nint ptr)
    {
      if (ptr == System.IntPtr.Zero)
      {
        return null;
      }
      return new NativeRecord(false, ptr);
    }

    /// <summary>
    /// Unlike the To* helpers, this views a LinkedEntry stored inline at offset rather than behind
    /// a pointer. ReadStruct first throws if offset plus LinkedEntry.TotalSize passes this struct's
    /// Size.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected LinkedEntry ReadLinkedEntry(int offset)
    {
      LinkedEntry entry = this.ToLinkedEntry(base.ReadStruct(offset, LinkedEntry.TotalSize));
      return entry;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected LinkedEntry ToLinkedEntry(nint ptr)
    {
      if (ptr == System.IntPtr.Zero)
      {
        return null;
      }
      return new LinkedEntry(false, ptr);
    }

    /// <summary>
    /// Same inline read for a NameRecord2 field, which needs offset + 16 &lt;= Size.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected NameRecord2 ReadNameRecord(int offset)
    {
      NameRecord2 record = this.ToNameRecord(base.ReadStruct(offset, NameRecord2.NameSize));
      return record;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected NameRecord2 ToNameRecord(nint ptr)
    {
      if (ptr == System.IntPtr.Zero)
      {
        return null;
      }
      return new NameRecord2(false, ptr);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected NetworkAdapterInfo ToNativeBlock(nint ptr)
    {
      if (ptr == System.IntPtr.Zero)
      {
        return null;
      }
      return new NetworkAdapterInfo(false, ptr);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected InterfaceRecord ToNativeRecord(nint ptr)
    {
      if (ptr == System.IntPtr.Zero)
      {
        return null;
      }
      return new InterfaceRecord(false, ptr);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected AddressNode ToNativePointerRecord(nint ptr)
    {
      if (ptr == System.IntPtr.Zero)
      {
        return null;
      }
      return new AddressNode(false, ptr);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected RouteNode ToNativeHandle(nint ptr)
    {
      if (ptr == System.IntPtr.Zero)
      {
        return null;
      }
      return new RouteNode(false, ptr);
    }

    /// <summary>
    /// The field at offset is a pointer to the address block, followed by a 32-bit byte length of
    /// that block. A zero pointer, or a family other than IPv4 or IPv6, gives null.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected System.Net.IPAddress ReadIPAddress(int offset)
    {
      System.IntPtr sockAddr = this.ReadIntPtr(offset);
      if (sockAddr == System.IntPtr.Zero)
      {
        return null;
      }
      int length = this.ReadInt32(offset + PTR_SIZE);
      int family = System.Runtime.InteropServices.Marshal.ReadInt32(sockAddr);
      if (family == (int)System.Net.Sockets.AddressFamily.InterNetwork)
      {
        // IPv4 bytes start 4 bytes into the block and number length minus 12. A 16-byte block from
        // AllocAddress therefore yields the 4 address bytes.
        return new System.Net.IPAddress(nsoftware.Sys.Internal.Public.StructBase.ReadBString(new System.IntPtr(sockAddr.ToInt64() + 4L), length - 12));
      }
      if (family == (int)System.Net.Sockets.AddressFamily.InterNetworkV6)
      {
        // IPv6 bytes start 8 bytes in, so a 28-byte block yields 16 bytes.
        return new System.Net.IPAddress(nsoftware.Sys.Internal.Public.StructBase.ReadBString(new System.IntPtr(sockAddr.ToInt64() + 8L), length - 12));
      }
      return null;
    }

    /// <summary>
    /// Drops the size. The caller owns the AllocHGlobal block and must release it with
    /// Marshal.FreeHGlobal.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static nint AddressToPointer(System.Net.IPAddress address)
    {
      int size;
      nint ptr = NativeStructBase.AllocAddress(address, out size);
      return ptr;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static nint AllocAddress(System.Net.IPAddress address, out int size)
    {
      byte[] bytes = address.GetAddressBytes();
      // The size is the address length plus 12: 16 bytes for IPv4 and 28 for IPv6. This matches
      // the length minus 12 that ReadIPAddress reads back.
      size = bytes.Length + 12;
      // AllocHGlobal does not clear the memory. Bytes not written below keep their previous
      // contents: bytes 8 to 15 for IPv4, and bytes 4 to 7 and 24 to 27 for IPv6.
      System.IntPtr ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
      // The family goes into the first 4 bytes as the numeric AddressFamily value, which
      // ReadIPAddress compares against.
      nsoftware.Sys.Internal.Public.StructBase.WriteInt32(ptr, 0, (int)address.AddressFamily);
      int addressOffset = 4;
      if (address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
      {
        addressOffset = addressOffset + 4;
      }
      nsoftware.Sys.Internal.Public.StructBase.WriteBString(new System.IntPtr(ptr.ToInt64() + addressOffset), bytes);
      return ptr;
    }
  }

  /// <summary>
  /// Fixed-size view of a 16-byte name field. Both Size and Name depend on the static offsets set
  /// in the static constructor.
  /// </summary>
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  internal sealed class NameRecord2 : NativeStructBase
  {
    internal static int NameOffset = 0;

    internal static int NameSize = 0;

    protected override int Size
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        int c = NameRecord2.NameSize;
        return c;
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal NameRecord2(bool freeOnDispose, nint ptr)
      : base(freeOnDispose, ptr)
    {
    }

    /// <summary>
    /// Reads at most 16 bytes from offset 0 and stops at the first zero byte. A name filling all 16
    /// bytes comes back at full length with no terminator needed.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal string Name()
    {
      string c = this.ReadCString(NameRecord2.NameOffset, NameRecord2.NameSize - NameRecord2.NameOffset);
      return c;
    }

    /// <summary>
    /// Runs before any NameRecord2 static field is read, including LinkedEntry's static constructor
    /// reading NameSize. Dependents therefore see 16 rather than the initial 0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static NameRecord2()
    {
      NameRecord2.NameOffset = 0;
      NameRecord2.NameSize = NameRecord2.NameOffset + 16;
    }
  }

  /// <summary>
  /// View of one list node: a next pointer, two inline NameRecord2 fields, and a trailing
  /// pointer-sized slot counted in TotalSize.
  /// </summary>
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  internal sealed class LinkedEntry : NativeStructBase
  {
    internal static int NextOffset = 0;

    internal static int NameOneOffset = 0;

    internal static int NameTwoOffset = 0;

    internal static int AfterNamesOffset = 0;

    internal static int TotalSize = 0;

    protected override int Size
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        int c = LinkedEntry.TotalSize;
        return c;
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal LinkedEntry(bool freeOnDispose, nint ptr)
      : base(freeOnDispose, ptr)
    {
    }

    /// <summary>
    /// Follows the pointer at offset 0; a zero pointer gives null. A walk looks like: for (var e =
    /// first; e != null; e = e.Next()).
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal LinkedEntry Next()
    {
      LinkedEntry c = this.ToLinkedEntry(this.ReadIntPtr(LinkedEntry.NextOffset));
      return c;
    }

    /// <summary>
    /// NameOne and NameTwo return views into this node's own memory, valid only while that memory
    /// lives.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal NameRecord2 NameOne()
    {
      NameRecord2 c = this.ReadNameRecord(LinkedEntry.NameOneOffset);
      return c;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal NameRecord2 NameTwo()
    {
      NameRecord2 c = this.ReadNameRecord(LinkedEntry.NameTwoOffset);
      return c;
    }

    /// <summary>
    /// Each offset follows the previous field. With 8-byte pointers the offsets are 0, 8, 24 and 40
    /// and TotalSize is 48. With 4-byte pointers they are 0, 4, 20 and 36 and TotalSize is 40.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static LinkedEntry()
    {
      LinkedEntry.NextOffset = 0;
      LinkedEntry.NameOneOffset = LinkedEntry.NextOffset + nsoftware.Sys.Internal.Public.StructBase.PTR_SIZE;
      LinkedEntry.NameTwoOffset = LinkedEntry.NameOneOffset + NameRecord2.NameSize;
      LinkedEntry.AfterNamesOffset = LinkedEntry.NameTwoOffset + NameRecord2.NameSize;
      LinkedEntry.TotalSize = LinkedEntry.AfterNamesOffset + nsoftware.Sys.Internal.Public.StructBase.PTR_SIZE;
    }
  }
}
