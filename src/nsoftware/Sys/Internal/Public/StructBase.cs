/*
 * Base for managed views over unmanaged structs. Each instance either allocates a block of Size
 * bytes, rounded up to a multiple of 4 when word-bounded, or wraps a given pointer. It then reads
 * and writes integers, pointers, byte strings and C strings at offsets into that block. Subclasses
 * supply Size and optionally posStructSize, which the constructors read virtually to size the
 * block and stamp the size field. Integers are assembled byte by byte in little-endian order, and
 * string helpers clamp to Size and stop at the first terminator. Character width and pointer size
 * are fixed once in the static constructor.
 */
using System;
using System.Text;

namespace nsoftware.Sys.Internal.Public
{
  /**
  * Base class for native structures
  */
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public class StructBase : System.IDisposable
  {
    /// <summary>
    /// Upper bound in bytes for strings read from a bare pointer, where no Size limits the scan.
    /// </summary>
    internal const int MAX_STRING_LENGTH = 256;

    /// <summary>
    /// Address of the native block. It may be memory this instance allocated or memory owned
    /// elsewhere, and Dispose passes it by ref to the free routine.
    /// </summary>
    internal nint Handle = System.IntPtr.Zero;
    /// <summary>
    /// When true, dwSize rounds Size up to a multiple of 4.
    /// </summary>
    private bool isWordBounded = false;
    /// <summary>
    /// Selects 1-byte strings when true and CHAR_WIDTH-byte strings when false, for string
    /// overloads that take no explicit flag.
    /// </summary>
    private bool isAnsi = true;

    protected static System.PlatformID osPlatform;

    protected static System.Version osVersion;

    /// <summary>
    /// 1 on the Win32Windows platform, otherwise the marshaler's default char size.
    /// </summary>
    protected static int CHAR_WIDTH;

    /// <summary>
    /// IntPtr.Size, the width used for every pointer read and write here.
    /// </summary>
    protected static int PTR_SIZE;

    /// <summary>
    /// Lets a wrapper be passed where a pointer is expected. A null wrapper becomes a zero pointer
    /// instead of throwing.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static implicit operator nint(StructBase obj)
    {
      nint b;
      if (obj == null)
      {
        b = System.IntPtr.Zero;
      }
      else
      {
        b = obj.Handle;
      }
      nint a = b;
      return a;
    }

    /**
    * The position where the struct size is expected to appear in the native
    * type. This can be specified by child classes to allow us to write the
    * size value automatically.
    */
    protected virtual int posStructSize
    {
      // The default of -1, or any negative value, means the constructors write no size field.
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        int a = -1;
        return a;
      }
    }

    /**
    * The size of the native type this class represents.
    * If your type is a static size, this can just return a constant,
    * however child classes can built custom lengths based upon information
    * required in the native structure.
    */
    protected virtual int Size
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        // A class that keeps this default gets a zero-byte block, and clamped reads at offset 0
        // return empty results.
        int a = 0;
        return a;
      }
    }

    /// <summary>
    /// Allocates a block with 1-byte strings and no size rounding.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal StructBase()
      : this(false, true)
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal StructBase(bool wordBounded, bool ansi)
    {
      this.isWordBounded = wordBounded;
      this.isAnsi = ansi;
      // ReAlloc must come first, because the size field is written into the block it creates. Both
      // calls reach virtual members before derived constructors run. Size and posStructSize
      // overrides must therefore depend only on constants or static data.
      ReAlloc();
      bool a = posStructSize <= -1;
      if (!a)
      {
        System.Runtime.InteropServices.Marshal.WriteInt32(Handle, posStructSize, dwSize);
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal StructBase(nint ptr)
      : this(false, true, ptr)
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal StructBase(bool wordBounded, bool ansi, nint ptr)
    {
      this.isWordBounded = wordBounded;
      this.isAnsi = ansi;
      // Wraps ptr without allocating. When posStructSize is set, the size is still written into
      // this memory, so ptr must reach at least posStructSize + 4 writable bytes.
      Handle = ptr;
      bool a = posStructSize <= -1;
      if (!a)
      {
        System.Runtime.InteropServices.Marshal.WriteInt32(ptr, posStructSize, dwSize);
      }
    }

    /// <summary>
    /// Calls the virtual Dispose, so an override such as NativeStructBase's, which skips borrowed
    /// memory, also governs finalization.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    ~StructBase()
    {
      Dispose();
    }

    /// <summary>
    /// The base version frees Handle whatever its origin, including a pointer handed to the
    /// wrapping constructor.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void Dispose()
    {
      NativeInterop.QosNativeMethods.FreeLocalMemory(ref Handle);
    }

    public virtual int dwSize
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        int size = Size;
        if (!isWordBounded)
        {
          return size;
        }
        // Rounds up to a multiple of 4. For example, Size 13 gives 12 + 4 = 16, and Size 12 stays
        // 12.
        return size / 4 * 4 + (size % 4 != 0 ? 4 : 0);
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void ReAlloc()
    {
      this.ReAlloc(dwSize);
    }

    /// <summary>
    /// Frees the old block before allocating, so earlier contents are not copied. Any address taken
    /// into the old block, such as one from ReadStruct, no longer belongs to this struct.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void ReAlloc(int size)
    {
      NativeInterop.QosNativeMethods.FreeLocalMemory(ref Handle);
      Handle = NativeInterop.QosNativeMethods.AllocLocalMemory(size);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected void WriteCString(int offset, string value, int length)
    {
      // The terminator follows the length bytes of text; a field that reaches the struct's end is
      // clamped so that its terminator still fits, and no room left writes nothing, not even the
      // terminator.
      if (offset + length >= Size)
      {
        length = Size - offset - (this.isAnsi ? 1 : CHAR_WIDTH);
      }
      if (length <= 0)
      {
        return;
      }
      // Up to here length is in bytes; in wide mode it becomes a char count, then is capped at the
      // string's length. For example, Size 20, offset 10 and length 16 in 1-byte mode clamp to 9.
      // Writing "hello" then stores 5 bytes plus a zero at offset 15.
      length = System.Math.Min(value.Length, this.isAnsi ? length : length / CHAR_WIDTH);
      nint head = new System.IntPtr(((System.IntPtr)Handle).ToInt64() + offset);
      if (this.isAnsi)
      {
        for (int i = 0; i < length; i++)
        {
          // Each char is narrowed to its low 8 bits.
          System.Runtime.InteropServices.Marshal.WriteByte(head, i, (byte)value[i]);
        }
        System.Runtime.InteropServices.Marshal.WriteByte(head, length, (byte)0);
      }
      else
      {
        // Copies length UTF-16 chars, then turns length back into a byte offset for the
        // terminator.
        System.Runtime.InteropServices.Marshal.Copy(value.ToCharArray(), 0, head, length);
        length = length * CHAR_WIDTH;
        switch (CHAR_WIDTH)
        {
          case 1:
            System.Runtime.InteropServices.Marshal.WriteByte(head, length, (byte)0);
            break;

          case 2:
            System.Runtime.InteropServices.Marshal.WriteInt16(head, length, (short)0);
            break;
        }
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected string ReadCString(nint head)
    {
      // With no struct bound, reads at most MAX_STRING_LENGTH bytes from head in the current mode.
      string a = ReadCString(head, MAX_STRING_LENGTH);
      return a;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected string ReadCString(nint head, int length)
    {
      if (isAnsi)
      {
        return ReadCHARString(head, length);
      }
      return ReadWCHARString(head, length);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected string ReadCString(int offset, int length)
    {
      string a = ReadCString(offset, length, isAnsi);
      return a;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected string ReadCString(int offset, int length, bool ansi)
    {
      // Keeps the read inside Size. For example, offset 8, length 16 and Size 16 read 8 bytes. A
      // resulting length of 0 returns an empty string without touching memory.
      if (offset + length > Size)
      {
        length = Size - offset;
      }
      if (length == 0)
      {
        return "";
      }
      nint head = new System.IntPtr(((System.IntPtr)Handle).ToInt64() + offset);
      if (ansi)
      {
        return ReadCHARString(head, length);
      }
      return ReadWCHARString(head, length);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected string ReadCHARString(nint head, int length)
    {
      // The first zero byte within length ends the string. With none, all length bytes are used.
      for (int i = 0; i < length; i++)
      {
        if (System.Runtime.InteropServices.Marshal.ReadByte(head, i) == 0)
        {
          length = i;
          break;
        }
      }
      byte[] bytes = new byte[length];
      System.Runtime.InteropServices.Marshal.Copy(head, bytes, 0, length);
      // ASCII decoding turns every byte above 0x7F into '?'.
      return System.Text.Encoding.ASCII.GetString(bytes, 0, bytes.Length);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected string ReadWCHARString(nint head, int length)
    {
      // length is in bytes and the scan steps one char at a time. With 2-byte chars, length 10 and
      // a zero at byte 6 give 3 chars.
      for (int i = 0; i < length; i += CHAR_WIDTH)
      {
        bool terminated = false;
        switch (CHAR_WIDTH)
        {
          case 1:
            terminated = System.Runtime.InteropServices.Marshal.ReadByte(head, i) == 0;
            break;

          case 2:
            terminated = System.Runtime.InteropServices.Marshal.ReadInt16(head, i) == 0;
            break;
        }
        if (terminated)
        {
          length = i;
          break;
        }
      }
      char[] chars = new char[length / CHAR_WIDTH];
      System.Runtime.InteropServices.Marshal.Copy(head, chars, 0, chars.Length);
      return new string(chars);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected string ReadPCHARString(int offset)
    {
      // Reads the pointer stored at offset, then up to MAX_STRING_LENGTH bytes from it in forced
      // 1-byte mode. The previous mode is restored afterwards so later reads keep their own
      // setting.
      bool a = this.isAnsi;
      this.isAnsi = true;
      string b = this.ReadCString(this.ReadIntPtr(offset));
      this.isAnsi = a;
      string c = b;
      return c;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected string ReadPWCHARString(int offset)
    {
      // Same as ReadPCHARString, but forces CHAR_WIDTH-byte chars.
      bool a = this.isAnsi;
      this.isAnsi = false;
      string b = this.ReadCString(this.ReadIntPtr(offset));
      this.isAnsi = a;
      string c = b;
      return c;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected static byte[] ReadBString(nint head, int length)
    {
      // The static forms work on any pointer with no Size bound and copy exactly length bytes.
      byte[] a = new byte[length];
      System.Runtime.InteropServices.Marshal.Copy(head, a, 0, length);
      byte[] b = a;
      return b;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected static void WriteBString(nint head, byte[] value)
    {
      StructBase.WriteBString(head, value, 0, value.Length);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected static void WriteBString(nint head, byte[] value, int offset, int length)
    {
      System.Runtime.InteropServices.Marshal.Copy(value, offset, head, length);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected void WriteBString(int offset, byte[] value, int length)
    {
      // Clamped first to Size, then to value.Length. A shorter array writes only its own bytes and
      // leaves the rest of the field as it was.
      if (offset + length > Size)
      {
        length = Size - offset;
      }
      if (length == 0)
      {
        return;
      }
      length = System.Math.Min(value.Length, length);
      nint head = new System.IntPtr(((System.IntPtr)Handle).ToInt64() + offset);
      System.Runtime.InteropServices.Marshal.Copy(value, 0, head, length);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected byte[] ReadBString(int offset, int length)
    {
      // Same clamp as the string reads; a zero length returns an empty array.
      if (offset + length > Size)
      {
        length = Size - offset;
      }
      if (length == 0)
      {
        return new byte[0];
      }
      nint head = new System.IntPtr(((System.IntPtr)Handle).ToInt64() + offset);
      byte[] bytes = new byte[length];
      System.Runtime.InteropServices.Marshal.Copy(head, bytes, 0, length);
      return bytes;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected nint ReadStruct(int offset, int size)
    {
      // Returns the address of a struct embedded at offset, not a copy. It throws rather than
      // clamps when offset + size passes Size. The address stays valid only as long as Handle
      // does.
      if (offset + size > Size)
      {
        throw new System.Exception(StringTable.StringTable.GetString(421276));
      }
      return new System.IntPtr(((System.IntPtr)Handle).ToInt64() + offset);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected void WriteIntPtr(int offset, System.IntPtr ptr)
    {
      // Pointers are stored as PTR_SIZE little-endian bytes.
      this.WriteLong(offset, ptr.ToInt64(), PTR_SIZE);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected nint ReadIntPtr(int offset)
    {
      // ReadLong does not sign-extend, so four FF bytes read as 4294967295. The unchecked cast
      // turns that into -1, because constructing an IntPtr from a long above int.MaxValue throws
      // in 32-bit processes.
      long v = this.ReadLong(offset, PTR_SIZE);
      nint a = new System.IntPtr(PTR_SIZE == 4 ? unchecked((int)v) : v);
      return a;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected void WriteByte(int offset, byte value)
    {
      // The instance accessors do not check against Size, so offset must lie inside the block.
      StructBase.WriteByte(Handle, offset, value);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected byte ReadByte(int offset)
    {
      byte a = StructBase.ReadByte(Handle, offset);
      return a;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected void WriteInt16(int offset, short value)
    {
      StructBase.WriteInt16(Handle, offset, value);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected short ReadInt16(int offset)
    {
      short a = StructBase.ReadInt16(Handle, offset);
      return a;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected void WriteInt32(int offset, int value)
    {
      StructBase.WriteInt32(Handle, offset, value);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected int ReadInt32(int offset)
    {
      int a = StructBase.ReadInt32(Handle, offset);
      return a;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected void WriteInt64(int offset, long value)
    {
      // Always 8 bytes, whatever PTR_SIZE is.
      this.WriteLong(offset, value, 8);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected long ReadInt64(int offset)
    {
      long a = this.ReadLong(offset, 8);
      return a;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected void WriteLong(int offset, long value, int length)
    {
      StructBase.WriteLong(Handle, offset, value, length);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected long ReadLong(int offset, int length)
    {
      long a = StructBase.ReadLong(Handle, offset, length);
      return a;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected static void WriteIntPtr(nint p, int offset, System.IntPtr ptr)
    {
      StructBase.WriteLong(p, offset, ptr.ToInt64(), PTR_SIZE);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected static nint ReadIntPtr(nint p, int offset)
    {
      long v = StructBase.ReadLong(p, offset, PTR_SIZE);
      nint a = new System.IntPtr(PTR_SIZE == 4 ? unchecked((int)v) : v);
      return a;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected static void WriteByte(nint p, int offset, byte value)
    {
      System.Runtime.InteropServices.Marshal.WriteByte(p, offset, value);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected static byte ReadByte(nint p, int offset)
    {
      byte a = System.Runtime.InteropServices.Marshal.ReadByte(p, offset);
      return a;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected static void WriteInt16(nint p, int offset, short value)
    {
      System.Runtime.InteropServices.Marshal.WriteInt16(p, offset, value);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected static short ReadInt16(nint p, int offset)
    {
      short a = System.Runtime.InteropServices.Marshal.ReadInt16(p, offset);
      return a;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected static void WriteInt32(nint p, int offset, int value)
    {
      System.Runtime.InteropServices.Marshal.WriteInt32(p, offset, value);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected static int ReadInt32(nint p, int offset)
    {
      int a = System.Runtime.InteropServices.Marshal.ReadInt32(p, offset);
      return a;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected static void WriteLong(nint p, int offset, long value, int length)
    {
      // Stores the low byte first and shifts right 8 bits each step. For example, 0x0102 with
      // length 2 stores 02 then 01. Bits beyond length bytes are dropped.
      for (int i = 0; i < length; i++)
      {
        StructBase.WriteByte(p, offset + i, (byte)value);
        value = value >> 8;
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected static long ReadLong(nint p, int offset, int length)
    {
      long result = 0L;
      // Starts at the highest byte and shifts left each step, so stored bytes 02 01 give 0x0102. A
      // length below 8 gives a zero-extended, non-negative value.
      for (int i = length - 1; i >= 0; i--)
      {
        result = result << 8 | (long)StructBase.ReadByte(p, offset + i);
      }
      return result;
    }

    /// <summary>
    /// Runs once before any member of this class is used, so CHAR_WIDTH and PTR_SIZE are set before
    /// any read or write.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static StructBase()
    {
      StructBase.osPlatform = System.Environment.OSVersion.Platform;
      StructBase.osVersion = System.Environment.OSVersion.Version;
      int a;
      if (StructBase.osPlatform != System.PlatformID.Win32Windows)
      {
        a = System.Runtime.InteropServices.Marshal.SystemDefaultCharSize;
      }
      else
      {
        a = 1;
      }
      StructBase.CHAR_WIDTH = a;
      StructBase.PTR_SIZE = System.IntPtr.Size;
    }
  }
}
