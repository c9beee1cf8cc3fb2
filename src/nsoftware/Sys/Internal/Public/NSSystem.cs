using System;
using System.Net;
using System.Net.Sockets;
using NativeInterop;

namespace nsoftware.Sys.Internal.Public
{
    /// <summary>
    /// The native helpers under the names the engines call them by; each hands on to
    /// NativeInterop.QosNativeMethods (local memory, performance counter, last error, QoS flows).
    /// </summary>
    internal static class NSSystem
    {
        internal static IntPtr AllocHLocal(int size) { return QosNativeMethods.AllocLocalMemory(size); }

        internal static void FreeHLocal(ref IntPtr memory) { QosNativeMethods.FreeLocalMemory(ref memory); }

        internal static bool QueryPerformanceCounter(ref long counter) { return QosNativeMethods.TryQueryCounter(ref counter); }

        internal static bool QueryPerformanceFrequency(ref long frequency) { return QosNativeMethods.TryQueryFrequency(ref frequency); }

        internal static int GetLastError() { return QosNativeMethods.GetLastErrorCode(); }

        internal static void ClearLastError() { QosNativeMethods.ClearLastError(); }

        internal static string FormatLastError() { return QosNativeMethods.GetLastErrorMessage(); }

        internal static string FormatMessage(int errorCode) { return QosNativeMethods.FormatErrorMessage(errorCode); }

        internal static byte[] PtrToByteArray(IntPtr source, int length) { return QosNativeMethods.MarshalBytes(source, length); }

        internal static bool QOSCloseHandle(IntPtr qosHandle) { return QosNativeMethods.CloseQosHandle(qosHandle); }

        /// <summary>
        /// Moves the QoS flow from the old socket to the new one (either may be null). Traffic
        /// type 0 asks for no QoS, so nothing native is called.
        /// </summary>
        internal static void UpdateQOS(Socket oldSocket, Socket newSocket, ref IntPtr qosHandle, short trafficType, ref int flowId)
        {
            QosNativeMethods.StartQosFlow(oldSocket, newSocket, ref qosHandle, trafficType, ref flowId);
        }

        internal static void UpdateQOS(Socket oldSocket, Socket newSocket, EndPoint destination, ref IntPtr qosHandle, short trafficType, ref int flowId)
        {
            QosNativeMethods.ConfigureQosFlow(oldSocket, newSocket, destination, ref qosHandle, trafficType, ref flowId);
        }
    }

    /// <summary>A failed native call, carrying its error code and the system's text for it.</summary>
    internal class CSystemException : NSSystemException
    {
        private readonly int code;

        internal CSystemException(int code) : base(Describe(code))
        {
            this.code = code;
        }

        internal int Code { get { return this.code; } }

        private static string Describe(int code)
        {
            try
            {
                return QosNativeMethods.FormatErrorMessage(code);
            }
            catch (Exception)
            {
                return "System error " + code;
            }
        }
    }
}
