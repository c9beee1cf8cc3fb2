/*
 * Lays out socket address structures and an adapter binding record as byte offsets over native
 * memory. ResolveMacAddress uses them to fill in a target address and adapter index, pass the
 * buffer to ResolveIpNetEntry2, and read back the resolved hardware address. SockAddr overlays the
 * IPv4 and IPv6 layouts at offset 0 and picks one by address family, and AdapterBinding embeds a
 * SockAddr at its start.
 */
#pragma warning disable 1591

// GETWINNETAPILIB PROXIES

namespace NativeInterop
{
	using System;
	using System.ComponentModel;
	using System.Net;
	using System.Net.Sockets;
	using System.Runtime.CompilerServices;

	[EditorBrowsable(EditorBrowsableState.Never)]
	internal sealed class SockAddrInet : NativeStructBase
	{
		/// <summary>
		/// Family and port take 2 bytes each, the address sits at 4 and 8 padding bytes at 8, for
		/// 16 bytes in total.
		/// </summary>
		internal static readonly int FamilyOffset = 0;
		internal static readonly int PortOffset = FamilyOffset + 2;
		internal static readonly int AddressOffset = PortOffset + 2;
		internal static readonly int ZeroOffset = AddressOffset + 4;
		internal static readonly int StructSize = ZeroOffset + 8;

		internal SockAddrInet(IntPtr callerOwnedStructPointer) :
			base(false, callerOwnedStructPointer)
		{
		}

		protected override int Size
		{
			get { return StructSize; }
		}


		[MethodImpl(MethodImplOptions.NoInlining)] internal void SetIpv4Address(IPAddress val)
		{
			byte[] addressBytes = val.GetAddressBytes();
			// Copies at most 4 address bytes; the port is not written here, and the family is
			// written by SockAddr.SetAddress.
			WriteBString(AddressOffset, addressBytes, Math.Min(addressBytes.Length, 4));
		}

		[MethodImpl(MethodImplOptions.NoInlining)] static SockAddrInet()
		{
		}
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	internal sealed class SockAddrInet6 : NativeStructBase
	{
		/// <summary>
		/// Family at 0, port at 2, flow info at 4, a 16-byte address at 8 and the scope ID at 24,
		/// for 28 bytes in total.
		/// </summary>
		internal static readonly int FamilyOffset = 0;
		internal static readonly int PortOffset = FamilyOffset + 2;
		internal static readonly int FlowInfoOffset = PortOffset + 2;
		internal static readonly int AddressOffset = FlowInfoOffset + 4;
		internal static readonly int ScopeIdOffset = AddressOffset + 16;
		internal static readonly int StructSize = ScopeIdOffset + 4;

		internal SockAddrInet6(IntPtr callerOwnedStructPointer) :
			base(false, callerOwnedStructPointer)
		{
		}

		protected override int Size
		{
			get { return StructSize; }
		}


		[MethodImpl(MethodImplOptions.NoInlining)] internal void SetIpv6Address(IPAddress val)
		{
			byte[] addressBytes = val.GetAddressBytes();
			WriteBString(AddressOffset, addressBytes, Math.Min(addressBytes.Length, 16));
			// The scope ID is narrowed from long to int.
			WriteInt32(ScopeIdOffset, (int)val.ScopeId);
		}

		[MethodImpl(MethodImplOptions.NoInlining)] static SockAddrInet6()
		{
		}
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	internal sealed class SockAddr : NativeStructBase
	{
		/// <summary>
		/// All three offsets are 0, so the family field and both layouts overlap, and StructSize
		/// takes the larger IPv6 size of 28.
		/// </summary>
		internal static readonly int FamilyOffset = 0;
		internal static readonly int Ipv4Offset = 0;
		internal static readonly int Ipv6Offset = 0;
		internal static readonly int StructSize = SockAddrInet6.StructSize;

		internal SockAddr(IntPtr callerOwnedStructPointer) :
			base(false, callerOwnedStructPointer)
		{
		}

		protected override int Size
		{
			get { return StructSize; }
		}


		[MethodImpl(MethodImplOptions.NoInlining)] internal SockAddrInet Ipv4Address()
		{
			// Wraps the pointer ReadStruct returns for offset 0, passing false as the ownership
			// flag like the other views here.
			SockAddrInet val = new SockAddrInet(ReadStruct(Ipv4Offset, SockAddrInet.StructSize));
			return val;
		}

		[MethodImpl(MethodImplOptions.NoInlining)] internal SockAddrInet6 Ipv6Address()
		{
			SockAddrInet6 val = new SockAddrInet6(ReadStruct(Ipv6Offset, SockAddrInet6.StructSize));
			return val;
		}

		[MethodImpl(MethodImplOptions.NoInlining)] internal void SetAddress(IPAddress val)
		{
			// The family is written first as a 16-bit value; for any family other than IPv4 and
			// IPv6, only that field is written.
			WriteInt16(FamilyOffset, (short)val.AddressFamily);
			switch (val.AddressFamily)
			{
			case AddressFamily.InterNetwork:
				Ipv4Address().SetIpv4Address(val);
				break;
			case AddressFamily.InterNetworkV6:
				Ipv6Address().SetIpv6Address(val);
				break;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)] static SockAddr()
		{
		}
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	internal sealed class AdapterBinding : NativeStructBase
	{
		internal static readonly int SockAddrOffset = 0;
		/// <summary>
		/// Fields follow the 28-byte SockAddr: the adapter index at 28, 8 reserved bytes at 32, a
		/// 32-byte address at 40, its length at 72, type at 76, 2-byte flags at 80 and prefix
		/// length at 82, for 86 bytes in total.
		/// </summary>
		internal static readonly int AdapterIndexOffset = SockAddrOffset + NativeInterop.SockAddr.StructSize;
		internal static readonly int ReservedOffset = AdapterIndexOffset + 4;
		internal static readonly int AddressOffset = ReservedOffset + 8;
		internal static readonly int AddressLengthOffset = AddressOffset + 32;
		internal static readonly int TypeOffset = AddressLengthOffset + 4;
		internal static readonly int FlagsOffset = TypeOffset + 4;
		internal static readonly int PrefixLengthOffset = FlagsOffset + 2;
		internal static readonly int StructSize = PrefixLengthOffset + 4;

		protected override int Size
		{
			get { return StructSize; }
		}


		[MethodImpl(MethodImplOptions.NoInlining)] internal SockAddr SockAddr()
		{
			SockAddr val = new SockAddr(ReadStruct(SockAddrOffset, NativeInterop.SockAddr.StructSize));
			return val;
		}

		[MethodImpl(MethodImplOptions.NoInlining)] internal void SetAddress(IPAddress val)
		{
			SockAddr().SetAddress(val);
		}

		[MethodImpl(MethodImplOptions.NoInlining)] internal void SetAdapterIndex(int val)
		{
			WriteInt32(AdapterIndexOffset, val);
		}

		[MethodImpl(MethodImplOptions.NoInlining)] internal byte[] Address()
		{
			// Reads as many bytes from the 32-byte field as AddressLength() reports, so the length
			// field must already hold a resolved value.
			byte[] val = ReadBString(AddressOffset, AddressLength());
			return val;
		}

		[MethodImpl(MethodImplOptions.NoInlining)] internal int AddressLength()
		{
			int val = ReadInt32(AddressLengthOffset);
			return val;
		}

		[MethodImpl(MethodImplOptions.NoInlining)] public AdapterBinding()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)] static AdapterBinding()
		{
		}
	}
}
#pragma warning restore 1591
