using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace FileTransfer
{
	internal sealed class InterfaceEnumerator
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static ArrayList GetLocalAddresses(bool ipv6)
		{
			// The unmanaged buffer and the managed array are both 2048 bytes, so the copy always
			// fits.
			IntPtr intPtr = Marshal.AllocHGlobal(2048);
			ArrayList arrayList = new ArrayList();
			Socket socket = null;
			bool A = ipv6;
			if (!A)
			{
				socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.IP);
			}
			else
			{
				socket = new Socket(AddressFamily.InterNetworkV6, SocketType.Stream, ProtocolType.IP);
			}
			byte[] array = new byte[2048];
			GCHandle handle = GCHandle.Alloc(array, GCHandleType.Pinned);
			socket.IOControl(1207959574, new byte[0], array);
			Marshal.Copy(array, 0, intPtr, array.Length);
			// The first int is the entry count. Each entry is a pointer and a length, 2 *
			// IntPtr.Size wide, starting at offset IntPtr.Size.
			int num = Marshal.ReadInt32(intPtr, 0);
			int num3 = IntPtr.Size;
			for (int num2 = 0; num2 < num; num2++)
			{
				IntPtr ptr = Marshal.ReadIntPtr(new IntPtr(intPtr.ToInt64() + num3));
				IPAddress iPAddress;
				if (ipv6)
				{
					byte[] array3 = new byte[16];
					for (int num6 = 0; num6 < array3.Length; num6++)
					{
						// In the IPv6 sockaddr the address bytes start at offset 8 and the scope
						// id sits at offset 24.
						array3[num6] = Marshal.ReadByte(ptr, 8 + num6);
					}
					iPAddress = new IPAddress(array3);
					iPAddress.ScopeId = Marshal.ReadInt32(ptr, 24);
				}
				else
				{
					byte[] array2 = new byte[4];
					for (int num5 = 0; num5 < array2.Length; num5++)
					{
						// In the IPv4 sockaddr the address bytes start at offset 4.
						array2[num5] = Marshal.ReadByte(ptr, 4 + num5);
					}
					iPAddress = new IPAddress(array2);
				}
				arrayList.Add(iPAddress);
				num3 += IntPtr.Size * 2;
			}
			handle.Free();
			Marshal.FreeHGlobal(intPtr);
			return arrayList;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public InterfaceEnumerator()
		{
		}
	}
}
