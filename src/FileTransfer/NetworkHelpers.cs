namespace FileTransfer
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;

    /// <summary>Small thread, socket and table helpers the engines and components share.</summary>
    internal static class NetworkHelpers
    {
        /// <summary>Waits on a monitor the caller holds, releasing it for at most the given time.</summary>
        internal static bool WaitMonitor(object monitor, int milliseconds)
        {
            return Monitor.Wait(monitor, milliseconds);
        }

        internal static void PulseAll(object monitor)
        {
            Monitor.PulseAll(monitor);
        }

        internal static Thread CurrentThread()
        {
            return Thread.CurrentThread;
        }

        internal static string GetHostName()
        {
            return Dns.GetHostName();
        }

        internal static string GetLocalIP(Socket socket)
        {
            return ((IPEndPoint) socket.LocalEndPoint).Address.ToString();
        }

        internal static int GetLocalPort(Socket socket)
        {
            return ((IPEndPoint) socket.LocalEndPoint).Port;
        }

        internal static string GetRemoteIP(Socket socket)
        {
            return ((IPEndPoint) socket.RemoteEndPoint).Address.ToString();
        }

        internal static int GetRemotePort(Socket socket)
        {
            return ((IPEndPoint) socket.RemoteEndPoint).Port;
        }

        /// <summary>
        /// The address text of a host: itself when it is already an address, else the first
        /// address the resolver gives (an IPv6 one only when asked for).
        /// </summary>
        internal static string ResolveAddressString(string host, bool allowIPv6)
        {
            IPAddress address;
            if (IPAddress.TryParse(host, out address))
            {
                return address.ToString();
            }
            IPAddress[] addresses = Dns.GetHostAddresses(host);
            foreach (IPAddress candidate in addresses)
            {
                if (candidate.AddressFamily == AddressFamily.InterNetwork || allowIPv6)
                {
                    return candidate.ToString();
                }
            }
            throw new SocketException((int) SocketError.HostNotFound);
        }

        internal static object GetValue(Hashtable table, object key)
        {
            return table[key];
        }

        internal static void SetValue(Hashtable table, object key, object value)
        {
            table[key] = value;
        }

        internal static int GetCount(Hashtable table)
        {
            return table.Count;
        }

        internal static IEnumerator GetKeyEnumerator(Hashtable table)
        {
            return table.Keys.GetEnumerator();
        }

        internal static void CopyBytes(byte[] source, int sourceOffset, byte[] target, int targetOffset, int length)
        {
            Array.Copy(source, sourceOffset, target, targetOffset, length);
        }

        /// <summary>A reader over the stream in the named charset; empty means the system default.</summary>
        internal static TextReader CreateTextReader(Stream stream, string charset)
        {
            Encoding encoding = (charset == null || charset.Length == 0) ? Encoding.Default : Encoding.GetEncoding(charset);
            return new StreamReader(stream, encoding);
        }
    }
}
