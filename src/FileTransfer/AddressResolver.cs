using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;

namespace FileTransfer
{
	internal sealed class AddressResolver
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static IPAddress ResolveAddress(string host)
		{
			bool A;
			if (host != null)
			{
				A = host.Length != 0;
			}
			else
			{
				A = false;
			}
			if (!A)
			{
				host = Dns.GetHostName();
			}
			IPAddress result = ResolveHost(host, false);
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static IPAddress ResolveHost(string host, bool preferIPv6)
		{
			IPAddress address;
			// Literal addresses are returned without a DNS lookup.
			if (IPAddress.TryParse(host, out address))
			{
				return address;
			}
			IPHostEntry hostEntry = Dns.Resolve(host);
			bool A = hostEntry.AddressList.Length > 0;
			if (!A)
			{
				throw new AddressNotFoundException();
			}
			IPAddress[] addressList = hostEntry.AddressList;
			for (int num = 0; num < addressList.Length; num++)
			{
				IPAddress iPAddress = addressList[num];
				AddressFamily family;
				if (!preferIPv6)
				{
					family = AddressFamily.InterNetwork;
				}
				else
				{
					family = AddressFamily.InterNetworkV6;
				}
				if (iPAddress.AddressFamily == family)
				{
					return iPAddress;
				}
			}
			// When no address of the wanted family exists, the first address of any family is
			// returned.
			return hostEntry.AddressList[0];
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static IPAddress GetLocalAddress()
		{
			IPAddress result = ResolveAddress("");
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static byte[] ToAddressBytes(IPAddress address)
		{
			byte[] array = new byte[4];
			uint num = (uint)address.Address;
			for (int num2 = 0; num2 < 4; num2++)
			{
				array[num2] = (byte)num;
				num >>= 8;
			}
			return array;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public AddressResolver()
		{
		}
	}
}
