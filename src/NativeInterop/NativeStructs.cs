/*
 * Describes the fixed byte layouts of native records filled by the IP helper queries
 * GetAdaptersInfo, GetPerAdapterInfo and GetAdaptersAddresses, and reads typed fields out of them
 * at computed offsets. Each class works out its field offsets once in a static constructor. Each
 * offset is chained from the one before it and from StructBase.PTR_SIZE, so the layout follows the
 * pointer width. The final total is reported through the Size override. The three query classes
 * fill their own buffer in the constructor, grow it and retry once when the call reports it needs
 * more room, and throw CSystemException for any other nonzero result. Linked records are walked by
 * reading a pointer field and wrapping it in the matching class, so one filled buffer can be
 * traversed as a chain of views.
 */
using nsoftware.Sys.Internal.Public;
using System;
using System.ComponentModel;
using System.Net;
using System.Runtime.CompilerServices;

namespace NativeInterop
{
	/// <summary>
	/// Holds the result of the per-adapter query for one adapter index: two 32-bit fields, a
	/// pointer-sized field, then an embedded LinkedEntry that ReadItem reads in place.
	/// </summary>
	internal sealed class DynamicBuffer : NativeStructBase
	{
		/// <summary>
		/// Byte offsets into the buffer, assigned once by the static constructor; each is derived
		/// from the one before it, so they must be set in declaration order.
		/// </summary>
		internal static int BaseOffset;

		internal static int HandleOffset;

		internal static int LengthOffset;

		internal static int PointerOffset;

		internal static int TotalSize;

		/// <summary>
		/// Returns the full layout size, the same value the constructor passes as the first buffer
		/// length.
		/// </summary>
		protected override int Size
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				int result = DynamicBuffer.TotalSize;
				return result;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal DynamicBuffer(int adapterIndex)
		{
			// num starts at TotalSize and is passed by reference, so the native call can write
			// back the size it needs.
			int num = DynamicBuffer.TotalSize;
			int num2 = IpHelperNative.GetPerAdapterInfo(adapterIndex, base.Handle, ref num);
			// A 111 result grows the buffer to the size now held in num and runs the query once
			// more; a second 111 or any other nonzero code falls through to the throw below.
			if (num2 == 111)
			{
				ReAlloc(num);
				num2 = IpHelperNative.GetPerAdapterInfo(adapterIndex, base.Handle, ref num);
			}
			// Only a zero result lets construction finish; any other code, including one from the
			// retry, is raised as a CSystemException carrying that code.
			if (num2 != 0)
			{
				throw new CSystemException(num2);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal LinkedEntry ReadItem()
		{
			// The LinkedEntry begins at PointerOffset and is read straight from the filled buffer.
			LinkedEntry result = ReadLinkedEntry(DynamicBuffer.PointerOffset);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static DynamicBuffer()
		{
			// With PTR_SIZE 8 this gives HandleOffset 4, LengthOffset 8, PointerOffset 16 and
			// TotalSize 16 plus LinkedEntry.TotalSize; with PTR_SIZE 4, PointerOffset is 12.
			BaseOffset = 0;
			DynamicBuffer.HandleOffset = DynamicBuffer.BaseOffset + 4;
			DynamicBuffer.LengthOffset = DynamicBuffer.HandleOffset + 4;
			DynamicBuffer.PointerOffset = DynamicBuffer.LengthOffset + StructBase.PTR_SIZE;
			DynamicBuffer.TotalSize = DynamicBuffer.PointerOffset + LinkedEntry.TotalSize;
		}
	}
	/// <summary>
	/// One record of the list that GetAdaptersInfo fills. The parameterless constructor runs the
	/// query into its own buffer, while the two-argument constructor views a record already in
	/// memory, which is what GetNext returns.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal sealed class NativeRecord : NativeStructBase
	{
		/// <summary>
		/// Offsets are chained in the static constructor; the string fields reserve their length
		/// plus 4 bytes, and the blob field reserves 8.
		/// </summary>
		internal static int NextRecordOffset;

		internal static int CodeOffset;

		internal static int FirstStringOffset;

		internal static int SecondStringOffset;

		internal static int DataLengthOffset;

		internal static int BlobOffset;

		internal static int CountOffset;

		internal static int FlagsOffset;

		internal static int EnabledOffset;

		internal static int ReservedOffset;

		internal static int PrimaryOffset;

		internal static int SecondaryOffset;

		internal static int TertiaryOffset;

		internal static int ActiveOffset;

		internal static int PreviousOffset;

		internal static int NextItemOffset;

		internal static int CreatedOffset;

		internal static int ModifiedOffset;

		internal static int TotalSize;

		protected override int Size
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				int result = NativeRecord.TotalSize;
				return result;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal NativeRecord()
		{
			// The query starts with TotalSize as its buffer length and may overwrite num with the
			// size it actually needs.
			int num = NativeRecord.TotalSize;
			int num2 = IpHelperNative.GetAdaptersInfo(base.Handle, ref num);
			// Same grow-and-retry step as DynamicBuffer: grow to num on 111, query once more, then
			// throw on any remaining nonzero code.
			if (num2 == 111)
			{
				ReAlloc(num);
				num2 = IpHelperNative.GetAdaptersInfo(base.Handle, ref num);
			}
			if (num2 != 0)
			{
				throw new CSystemException(num2);
			}
		}

		/// <summary>
		/// Views an existing record; it always passes false to the base as the ownership flag,
		/// whatever value owned holds.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal NativeRecord(bool owned, nint pointer)
			: base(false, pointer)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal NativeRecord GetNext()
		{
			// Reads the pointer stored in the first field and wraps it as the following record;
			// walking the list means calling this on each result in turn.
			NativeRecord result = ToConnectionBlock(ReadIntPtr(NativeRecord.NextRecordOffset));
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal int GetCode()
		{
			int result = ReadInt32(NativeRecord.CodeOffset);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal string GetFirstString()
		{
			// The length limit handed to ReadCString is the gap to the next field,
			// MAX_STRING_LENGTH plus 4 bytes, so the read is bounded by the field's reserved
			// space.
			string result = ReadCString(NativeRecord.FirstStringOffset, NativeRecord.SecondStringOffset - NativeRecord.FirstStringOffset);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal string GetSecondString()
		{
			// The limit here is 132 bytes, the 128 plus 4 reserved in the static constructor
			// between SecondStringOffset and DataLengthOffset.
			string result = ReadCString(NativeRecord.SecondStringOffset, NativeRecord.DataLengthOffset - NativeRecord.SecondStringOffset);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal int GetDataLength()
		{
			// Caps the stored length at 8, the width of the blob field between BlobOffset and
			// CountOffset; a stored 6 stays 6, a stored 20 becomes 8.
			int result = Math.Min(8, ReadInt32(NativeRecord.DataLengthOffset));
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal byte[] GetBlob()
		{
			// Uses the capped length from GetDataLength, so at most the 8 reserved bytes are
			// copied.
			byte[] result = ReadBString(NativeRecord.BlobOffset, GetDataLength());
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal int GetCount()
		{
			int result = ReadInt32(NativeRecord.CountOffset);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal int GetFlags()
		{
			int result = ReadInt32(NativeRecord.FlagsOffset);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal bool IsEnabled()
		{
			// Any nonzero 32-bit value counts as true.
			bool result = ReadInt32(NativeRecord.EnabledOffset) != 0;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal LinkedEntry GetPrimary()
		{
			// The primary, secondary and tertiary LinkedEntry fields sit back to back, each
			// LinkedEntry.TotalSize bytes after the last, and are read in place.
			LinkedEntry result = ReadLinkedEntry(NativeRecord.PrimaryOffset);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal LinkedEntry GetSecondary()
		{
			LinkedEntry result = ReadLinkedEntry(NativeRecord.SecondaryOffset);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal LinkedEntry GetTertiary()
		{
			LinkedEntry result = ReadLinkedEntry(NativeRecord.TertiaryOffset);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal bool IsActive()
		{
			// Same nonzero test as IsEnabled; only 4 bytes are read, although the field is given a
			// pointer-sized slot.
			bool result = ReadInt32(NativeRecord.ActiveOffset) != 0;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal LinkedEntry GetPrevious()
		{
			LinkedEntry result = ReadLinkedEntry(NativeRecord.PreviousOffset);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal LinkedEntry GetNextItem()
		{
			LinkedEntry result = ReadLinkedEntry(NativeRecord.NextItemOffset);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal DateTime GetCreatedTime()
		{
			// The stored 32-bit value is treated as whole seconds, 10,000,000 ticks each, and
			// added to a fixed base tick count. ToLocalTime treats the resulting Unspecified value
			// as UTC. For example, a stored 60 adds 600,000,000 ticks, one minute past the base.
			DateTime result = new DateTime(621355968000000000L + ReadInt32(NativeRecord.CreatedOffset) * 10000000L).ToLocalTime();
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal DateTime GetModifiedTime()
		{
			// Same conversion as GetCreatedTime, applied to the field at ModifiedOffset.
			DateTime result = new DateTime(621355968000000000L + ReadInt32(NativeRecord.ModifiedOffset) * 10000000L).ToLocalTime();
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static NativeRecord()
		{
			// With PTR_SIZE 8, CodeOffset is 8, FirstStringOffset 12 and SecondStringOffset 16
			// plus MAX_STRING_LENGTH. The two time fields at the end each take a pointer-sized
			// slot, but only 4 bytes of each are read.
			NativeRecord.NextRecordOffset = 0;
			NativeRecord.CodeOffset = NativeRecord.NextRecordOffset + StructBase.PTR_SIZE;
			NativeRecord.FirstStringOffset = NativeRecord.CodeOffset + 4;
			NativeRecord.SecondStringOffset = NativeRecord.FirstStringOffset + MAX_STRING_LENGTH + 4;
			NativeRecord.DataLengthOffset = NativeRecord.SecondStringOffset + 128 + 4;
			NativeRecord.BlobOffset = NativeRecord.DataLengthOffset + 4;
			NativeRecord.CountOffset = NativeRecord.BlobOffset + 8;
			NativeRecord.FlagsOffset = NativeRecord.CountOffset + 4;
			NativeRecord.EnabledOffset = NativeRecord.FlagsOffset + 4;
			NativeRecord.ReservedOffset = NativeRecord.EnabledOffset + StructBase.PTR_SIZE;
			NativeRecord.PrimaryOffset = NativeRecord.ReservedOffset + StructBase.PTR_SIZE;
			NativeRecord.SecondaryOffset = NativeRecord.PrimaryOffset + LinkedEntry.TotalSize;
			NativeRecord.TertiaryOffset = NativeRecord.SecondaryOffset + LinkedEntry.TotalSize;
			NativeRecord.ActiveOffset = NativeRecord.TertiaryOffset + LinkedEntry.TotalSize;
			NativeRecord.PreviousOffset = NativeRecord.ActiveOffset + StructBase.PTR_SIZE;
			NativeRecord.NextItemOffset = NativeRecord.PreviousOffset + LinkedEntry.TotalSize;
			NativeRecord.CreatedOffset = NativeRecord.NextItemOffset + LinkedEntry.TotalSize;
			NativeRecord.ModifiedOffset = NativeRecord.CreatedOffset + StructBase.PTR_SIZE;
			NativeRecord.TotalSize = NativeRecord.ModifiedOffset + StructBase.PTR_SIZE;
		}
	}
	/// <summary>
	/// Entry in the list that GetAdaptersAddresses fills. It exposes pointers to further lists
	/// (child records, gateway nodes, unicast nodes) and guards the later fields by OS version.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal sealed class NetworkAdapterInfo : NativeStructBase
	{
		internal static int IndexOffset;

		internal static int AdapterTypeOffset;

		internal static int NextAdapterOffset;

		internal static int NameOffset;

		internal static int FirstChildOffset;

		internal static int ChildOffset;

		internal static int ParentOffset;

		internal static int GatewayOffset;

		internal static int UnusedOffset;

		internal static int DescriptionOffset;

		internal static int AliasOffset;

		internal static int HardwareAddressOffset;

		internal static int StatusOffset;

		internal static int MtuIndexOffset;

		internal static int MtuOffset;

		internal static int AdapterFlagsOffset;

		internal static int MetricOffset;

		internal static int AddressArrayOffset;

		internal static int AddressStructOffset;

		internal static int FirstUnicastOffset;

		internal static int ReservedPointerOffset;

		internal static int ExtendedOffset;

		internal static int ExtendedNextOffset;

		internal static int ExtendedPrevOffset;

		internal static int ExtendedFlagsOffset;

		internal static int ExtendedCountOffset;

		internal static int MetricsOffset;

		internal static int GatewayAddressOffset;

		internal static int UnicastAddressOffset;

		internal static int AnycastOffset;

		internal static int MulticastOffset;

		internal static int DnsOffset;

		internal static int DhcpOffset;

		internal static int WinsOffset;

		internal static int AdapterNameOffset;

		internal static int PhysicalAddressOffset;

		internal static int TransmitSpeedOffset;

		internal static int ReceiveSpeedOffset;

		internal static int TotalSize;

		/// <summary>
		/// Set by both constructors from the running OS. It is true only when the major version is
		/// above 5 and the platform is not WinCE. When it is false, the extended getters return
		/// null or 0 without reading memory.
		/// </summary>
		private bool extendedFieldsAvailable;

		protected override int Size
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				int result = NetworkAdapterInfo.TotalSize;
				return result;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal NetworkAdapterInfo()
		{
			extendedFieldsAvailable = ((Environment.OSVersion.Version.Major > 5) ? (Environment.OSVersion.Platform != PlatformID.WinCE) : false);
			// GetAdaptersAddresses takes an unsigned size, so TotalSize is cast to uint going in
			// and the updated count is cast back to int for ReAlloc.
			uint num = (uint)NetworkAdapterInfo.TotalSize;
			int num2 = (int)IpHelperNative.GetAdaptersAddresses(0u, 208u, IntPtr.Zero, base.Handle, ref num);
			// A 111 result grows the buffer to num and repeats the call once with the same
			// arguments; any nonzero code left after that is thrown.
			if (num2 == 111)
			{
				ReAlloc((int)num);
				num2 = (int)IpHelperNative.GetAdaptersAddresses(0u, 208u, IntPtr.Zero, base.Handle, ref num);
			}
			if (num2 != 0)
			{
				throw new CSystemException(num2);
			}
		}

		/// <summary>
		/// Views an adapter entry already in memory, passing false as the ownership flag; it still
		/// computes extendedFieldsAvailable so the gated getters behave the same as on a queried
		/// instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal NetworkAdapterInfo(bool owned, nint pointer)
			: base(false, pointer)
		{
			extendedFieldsAvailable = ((Environment.OSVersion.Version.Major > 5) ? (Environment.OSVersion.Platform != PlatformID.WinCE) : false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal int GetIndex()
		{
			int result = ReadInt32(NetworkAdapterInfo.IndexOffset);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal int GetAdapterType()
		{
			int result = ReadInt32(NetworkAdapterInfo.AdapterTypeOffset);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal NetworkAdapterInfo GetNextAdapter()
		{
			// Wraps the pointer at NextAdapterOffset as the following entry; repeated calls walk
			// the adapter list.
			NetworkAdapterInfo result = ToNativeBlock(ReadIntPtr(NetworkAdapterInfo.NextAdapterOffset));
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal string GetName()
		{
			// Name follows a pointer to a narrow string, whereas GetDescription follows a pointer
			// to a wide string.
			string result = ReadPCHARString(NetworkAdapterInfo.NameOffset);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal InterfaceRecord GetFirstChild()
		{
			// Wraps the pointer at FirstChildOffset as an InterfaceRecord; that record's chain
			// continues through InterfaceRecord.GetParent, which reads the pointer at its
			// ParentOffset.
			InterfaceRecord result = ToNativeRecord(ReadIntPtr(NetworkAdapterInfo.FirstChildOffset));
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal AddressNode GetGateway()
		{
			// Wraps the pointer at GatewayOffset as an AddressNode, whose own GetNext continues
			// the list.
			AddressNode result = ToNativePointerRecord(ReadIntPtr(NetworkAdapterInfo.GatewayOffset));
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal string GetDescription()
		{
			string result = ReadPWCHARString(NetworkAdapterInfo.DescriptionOffset);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal byte[] GetHardwareAddress()
		{
			// Copies a fixed 8 bytes, the whole span from HardwareAddressOffset to StatusOffset,
			// regardless of how many of them hold the address.
			byte[] result = ReadBString(NetworkAdapterInfo.HardwareAddressOffset, 8);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal int GetStatus()
		{
			int result = ReadInt32(NetworkAdapterInfo.StatusOffset);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal int GetMtuIndex()
		{
			int result = ReadInt32(NetworkAdapterInfo.MtuIndexOffset);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal int GetAdapterFlags()
		{
			int result = ReadInt32(NetworkAdapterInfo.AdapterFlagsOffset);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal int[] GetAddressArray()
		{
			// Reads 16 consecutive 32-bit values starting at AddressStructOffset.
			int[] array = new int[16];
			for (int i = 0; i < 16; i++)
			{
				// Each value is 4 bytes after the previous one, so the loop covers the 64 bytes
				// reserved between AddressStructOffset and FirstUnicastOffset; index 15 is read at
				// AddressStructOffset plus 60.
				array[i] = ReadInt32(NetworkAdapterInfo.AddressStructOffset + i * 4);
			}
			return array;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal RouteNode GetFirstUnicast()
		{
			// Head of the RouteNode list, continued by RouteNode.GetNext.
			RouteNode result = ToNativeHandle(ReadIntPtr(NetworkAdapterInfo.FirstUnicastOffset));
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal AddressNode GetExtendedNext()
		{
			AddressNode result;
			// Only reads the pointer when extendedFieldsAvailable is set; otherwise it returns
			// null.
			if (extendedFieldsAvailable)
			{
				result = ToNativePointerRecord(ReadIntPtr(NetworkAdapterInfo.ExtendedNextOffset));
			}
			else
			{
				AddressNode r = null;
				result = r;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal AddressNode GetExtendedPrevious()
		{
			AddressNode result;
			if (extendedFieldsAvailable)
			{
				result = ToNativePointerRecord(ReadIntPtr(NetworkAdapterInfo.ExtendedPrevOffset));
			}
			else
			{
				AddressNode r = null;
				result = r;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal int GetMetrics()
		{
			int result;
			if (extendedFieldsAvailable)
			{
				result = ReadInt32(NetworkAdapterInfo.MetricsOffset);
			}
			else
			{
				// A zero here cannot be told apart from a stored zero metric.
				result = 0;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal IPAddress GetGatewayAddress()
		{
			IPAddress result;
			// The address is read only on systems with the extended fields; elsewhere the result
			// is null.
			if (extendedFieldsAvailable)
			{
				result = ReadIPAddress(NetworkAdapterInfo.GatewayAddressOffset);
			}
			else
			{
				IPAddress r = null;
				result = r;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static NetworkAdapterInfo()
		{
			// With PTR_SIZE 8: NextAdapterOffset 8, NameOffset 16, DescriptionOffset 64,
			// HardwareAddressOffset 80, StatusOffset 88, AddressStructOffset 112,
			// FirstUnicastOffset 176.
			NetworkAdapterInfo.IndexOffset = 0;
			NetworkAdapterInfo.AdapterTypeOffset = NetworkAdapterInfo.IndexOffset + 4;
			NetworkAdapterInfo.NextAdapterOffset = NetworkAdapterInfo.AdapterTypeOffset + 4;
			NetworkAdapterInfo.NameOffset = NetworkAdapterInfo.NextAdapterOffset + StructBase.PTR_SIZE;
			NetworkAdapterInfo.FirstChildOffset = NetworkAdapterInfo.NameOffset + StructBase.PTR_SIZE;
			NetworkAdapterInfo.ChildOffset = NetworkAdapterInfo.FirstChildOffset + StructBase.PTR_SIZE;
			NetworkAdapterInfo.ParentOffset = NetworkAdapterInfo.ChildOffset + StructBase.PTR_SIZE;
			NetworkAdapterInfo.GatewayOffset = NetworkAdapterInfo.ParentOffset + StructBase.PTR_SIZE;
			NetworkAdapterInfo.UnusedOffset = NetworkAdapterInfo.GatewayOffset + StructBase.PTR_SIZE;
			NetworkAdapterInfo.DescriptionOffset = NetworkAdapterInfo.UnusedOffset + StructBase.PTR_SIZE;
			NetworkAdapterInfo.AliasOffset = NetworkAdapterInfo.DescriptionOffset + StructBase.PTR_SIZE;
			NetworkAdapterInfo.HardwareAddressOffset = NetworkAdapterInfo.AliasOffset + StructBase.PTR_SIZE;
			NetworkAdapterInfo.StatusOffset = NetworkAdapterInfo.HardwareAddressOffset + 8;
			NetworkAdapterInfo.MtuIndexOffset = NetworkAdapterInfo.StatusOffset + 4;
			NetworkAdapterInfo.MtuOffset = NetworkAdapterInfo.MtuIndexOffset + 4;
			NetworkAdapterInfo.AdapterFlagsOffset = NetworkAdapterInfo.MtuOffset + 4;
			NetworkAdapterInfo.MetricOffset = NetworkAdapterInfo.AdapterFlagsOffset + 4;
			NetworkAdapterInfo.AddressArrayOffset = NetworkAdapterInfo.MetricOffset + 4;
			NetworkAdapterInfo.AddressStructOffset = NetworkAdapterInfo.AddressArrayOffset + 4;
			NetworkAdapterInfo.FirstUnicastOffset = NetworkAdapterInfo.AddressStructOffset + 64;
			NetworkAdapterInfo.ReservedPointerOffset = NetworkAdapterInfo.FirstUnicastOffset + StructBase.PTR_SIZE;
			// The fields from ExtendedOffset onward are read only by getters that check
			// extendedFieldsAvailable first.
			NetworkAdapterInfo.ExtendedOffset = NetworkAdapterInfo.ReservedPointerOffset + 8;
			NetworkAdapterInfo.ExtendedNextOffset = NetworkAdapterInfo.ExtendedOffset + 8;
			NetworkAdapterInfo.ExtendedPrevOffset = NetworkAdapterInfo.ExtendedNextOffset + StructBase.PTR_SIZE;
			NetworkAdapterInfo.ExtendedFlagsOffset = NetworkAdapterInfo.ExtendedPrevOffset + StructBase.PTR_SIZE;
			NetworkAdapterInfo.ExtendedCountOffset = NetworkAdapterInfo.ExtendedFlagsOffset + 4;
			NetworkAdapterInfo.MetricsOffset = NetworkAdapterInfo.ExtendedCountOffset + 4;
			NetworkAdapterInfo.GatewayAddressOffset = NetworkAdapterInfo.MetricsOffset + 8;
			NetworkAdapterInfo.UnicastAddressOffset = NetworkAdapterInfo.GatewayAddressOffset + (StructBase.PTR_SIZE + 4);
			NetworkAdapterInfo.AnycastOffset = NetworkAdapterInfo.UnicastAddressOffset + StructBase.PTR_SIZE;
			NetworkAdapterInfo.MulticastOffset = NetworkAdapterInfo.AnycastOffset + StructBase.PTR_SIZE;
			NetworkAdapterInfo.DnsOffset = NetworkAdapterInfo.MulticastOffset + 4;
			NetworkAdapterInfo.DhcpOffset = NetworkAdapterInfo.DnsOffset + StructBase.PTR_SIZE;
			NetworkAdapterInfo.WinsOffset = NetworkAdapterInfo.DhcpOffset + 4;
			NetworkAdapterInfo.AdapterNameOffset = NetworkAdapterInfo.WinsOffset + (StructBase.PTR_SIZE + 4);
			// AdapterName reserves 130 bytes before PhysicalAddressOffset, and TotalSize ends a
			// pointer-sized slot after ReceiveSpeedOffset.
			NetworkAdapterInfo.PhysicalAddressOffset = NetworkAdapterInfo.AdapterNameOffset + 130;
			NetworkAdapterInfo.TransmitSpeedOffset = NetworkAdapterInfo.PhysicalAddressOffset + 4;
			NetworkAdapterInfo.ReceiveSpeedOffset = NetworkAdapterInfo.TransmitSpeedOffset + 4;
			NetworkAdapterInfo.TotalSize = NetworkAdapterInfo.ReceiveSpeedOffset + StructBase.PTR_SIZE;
		}
	}
	/// <summary>
	/// Record reached from NetworkAdapterInfo.GetFirstChild; unlike NativeRecord and
	/// NetworkAdapterInfo, its constructor forwards the owned flag to the base unchanged.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal sealed class InterfaceRecord : NativeStructBase
	{
		internal static int BaseOffset;

		internal static int HandleOffset;

		internal static int ParentOffset;

		internal static int AddressOffset;

		internal static int TotalSize;

		internal static int FlagsOffset;

		internal static int TypeOffset;

		internal static int ValueOffset;

		internal static int LowOffset;

		internal static int HighOffset;

		internal static int ScopeOffset;

		internal static int SizeOffset;

		protected override int Size
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns SizeOffset, the end of the last field, rather than the TotalSize field,
				// which in this class marks only the end of the leading part.
				int result = InterfaceRecord.SizeOffset;
				return result;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal InterfaceRecord(bool owned, nint pointer)
			: base(owned, pointer)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal InterfaceRecord GetParent()
		{
			// Follows the pointer at ParentOffset and wraps it as another InterfaceRecord.
			InterfaceRecord result = ToNativeRecord(ReadIntPtr(InterfaceRecord.ParentOffset));
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal IPAddress GetAddress()
		{
			IPAddress result = ReadIPAddress(InterfaceRecord.AddressOffset);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal ulong GetFirstValue()
		{
			// ReadLong is asked for width 4 at ValueOffset, and its long result is cast to ulong,
			// so a negative long would wrap to a large unsigned value under default unchecked
			// conversion.
			ulong result = (ulong)ReadLong(InterfaceRecord.ValueOffset, 4);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal ulong GetSecondValue()
		{
			// Reads at HighOffset, 8 bytes past ValueOffset with LowOffset in between, using the
			// same width and cast.
			ulong result = (ulong)ReadLong(InterfaceRecord.HighOffset, 4);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static InterfaceRecord()
		{
			// With PTR_SIZE 8: ParentOffset 8, AddressOffset 16, TotalSize 28, FlagsOffset 32,
			// ValueOffset 40, LowOffset 44, HighOffset 48, ScopeOffset 52 and SizeOffset 56.
			InterfaceRecord.BaseOffset = 0;
			InterfaceRecord.HandleOffset = InterfaceRecord.BaseOffset + 4;
			InterfaceRecord.ParentOffset = InterfaceRecord.HandleOffset + 4;
			InterfaceRecord.AddressOffset = InterfaceRecord.ParentOffset + StructBase.PTR_SIZE;
			InterfaceRecord.TotalSize = InterfaceRecord.AddressOffset + (StructBase.PTR_SIZE + 4);
			InterfaceRecord.FlagsOffset = InterfaceRecord.TotalSize + 4;
			InterfaceRecord.TypeOffset = InterfaceRecord.FlagsOffset + 4;
			InterfaceRecord.ValueOffset = InterfaceRecord.TypeOffset + 4;
			InterfaceRecord.LowOffset = InterfaceRecord.ValueOffset + 4;
			InterfaceRecord.HighOffset = InterfaceRecord.LowOffset + 4;
			InterfaceRecord.ScopeOffset = InterfaceRecord.HighOffset + 4;
			InterfaceRecord.SizeOffset = InterfaceRecord.ScopeOffset + 4;
		}
	}
	/// <summary>
	/// Declares only a layout and a Size; this class has no constructor and no field readers of its
	/// own.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal sealed class HeaderBlock : NativeStructBase
	{
		internal static int BaseOffset;

		internal static int HandleOffset;

		internal static int NextOffset;

		internal static int PointerOffset;

		internal static int TotalSize;

		protected override int Size
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				int result = HeaderBlock.TotalSize;
				return result;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static HeaderBlock()
		{
			// With PTR_SIZE 8: HandleOffset 4, NextOffset 8, PointerOffset 16, TotalSize 28; with
			// PTR_SIZE 4, PointerOffset is 12 and TotalSize 20.
			HeaderBlock.BaseOffset = 0;
			HeaderBlock.HandleOffset = HeaderBlock.BaseOffset + 4;
			HeaderBlock.NextOffset = HeaderBlock.HandleOffset + 4;
			HeaderBlock.PointerOffset = HeaderBlock.NextOffset + StructBase.PTR_SIZE;
			HeaderBlock.TotalSize = HeaderBlock.PointerOffset + (StructBase.PTR_SIZE + 4);
		}
	}
	/// <summary>
	/// Same layout as HeaderBlock but computed separately, so a change to one leaves the other
	/// unchanged.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal sealed class TrailerBlock : NativeStructBase
	{
		internal static int BaseOffset;

		internal static int HandleOffset;

		internal static int NextOffset;

		internal static int PointerOffset;

		internal static int TotalSize;

		protected override int Size
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				int result = TrailerBlock.TotalSize;
				return result;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static TrailerBlock()
		{
			TrailerBlock.BaseOffset = 0;
			TrailerBlock.HandleOffset = TrailerBlock.BaseOffset + 4;
			TrailerBlock.NextOffset = TrailerBlock.HandleOffset + 4;
			TrailerBlock.PointerOffset = TrailerBlock.NextOffset + StructBase.PTR_SIZE;
			TrailerBlock.TotalSize = TrailerBlock.PointerOffset + (StructBase.PTR_SIZE + 4);
		}
	}
	/// <summary>
	/// Node of the lists reached from NetworkAdapterInfo.GetGateway and the extended getters; the
	/// owned flag is forwarded to the base unchanged.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal sealed class AddressNode : NativeStructBase
	{
		internal static int BaseOffset;

		internal static int HandleOffset;

		internal static int NextOffset;

		internal static int AddressOffset;

		internal static int TotalSize;

		protected override int Size
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				int result = AddressNode.TotalSize;
				return result;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal AddressNode(bool owned, nint pointer)
			: base(owned, pointer)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal AddressNode GetNext()
		{
			AddressNode result = ToNativePointerRecord(ReadIntPtr(AddressNode.NextOffset));
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal IPAddress GetAddress()
		{
			IPAddress result = ReadIPAddress(AddressNode.AddressOffset);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static AddressNode()
		{
			// Same offsets as HeaderBlock: with PTR_SIZE 8, AddressOffset is 16 and TotalSize 28.
			AddressNode.BaseOffset = 0;
			AddressNode.HandleOffset = AddressNode.BaseOffset + 4;
			AddressNode.NextOffset = AddressNode.HandleOffset + 4;
			AddressNode.AddressOffset = AddressNode.NextOffset + StructBase.PTR_SIZE;
			AddressNode.TotalSize = AddressNode.AddressOffset + (StructBase.PTR_SIZE + 4);
		}
	}
	/// <summary>
	/// Node of the list headed by NetworkAdapterInfo.GetFirstUnicast; its layout matches
	/// AddressNode plus one trailing 4-byte field.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal sealed class RouteNode : NativeStructBase
	{
		internal static int BaseOffset;

		internal static int HandleOffset;

		internal static int NextOffset;

		internal static int AddressOffset;

		internal static int ExtendedSize;

		internal static int TotalSize;

		protected override int Size
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				int result = RouteNode.TotalSize;
				return result;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal RouteNode(bool owned, nint pointer)
			: base(owned, pointer)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal RouteNode GetNext()
		{
			RouteNode result = ToNativeHandle(ReadIntPtr(RouteNode.NextOffset));
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal IPAddress GetAddress()
		{
			IPAddress result = ReadIPAddress(RouteNode.AddressOffset);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static RouteNode()
		{
			RouteNode.BaseOffset = 0;
			RouteNode.HandleOffset = RouteNode.BaseOffset + 4;
			RouteNode.NextOffset = RouteNode.HandleOffset + 4;
			RouteNode.AddressOffset = RouteNode.NextOffset + StructBase.PTR_SIZE;
			// ExtendedSize marks where the extra 4-byte field starts and TotalSize ends just after
			// it, giving 28 and 32 with PTR_SIZE 8.
			RouteNode.ExtendedSize = RouteNode.AddressOffset + (StructBase.PTR_SIZE + 4);
			RouteNode.TotalSize = RouteNode.ExtendedSize + 4;
		}
	}
	/// <summary>
	/// A pointer-sized field followed by a MAX_STRING_LENGTH-byte name area; with PTR_SIZE 8,
	/// NameOffset is 8 and TotalSize is 8 plus MAX_STRING_LENGTH. This class declares no readers of
	/// its own.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal sealed class NameRecord : NativeStructBase
	{
		internal static int BaseOffset;

		internal static int NameOffset;

		internal static int TotalSize;

		protected override int Size
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				int result = NameRecord.TotalSize;
				return result;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static NameRecord()
		{
			NameRecord.BaseOffset = 0;
			NameRecord.NameOffset = NameRecord.BaseOffset + StructBase.PTR_SIZE;
			NameRecord.TotalSize = NameRecord.NameOffset + MAX_STRING_LENGTH;
		}
	}
}
