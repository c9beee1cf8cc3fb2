/*
 * Wraps Win32 native calls so the same managed code can reach kernel32 on Windows NT and coredll
 * on Windows CE. The platform wrappers switch on Environment.OSVersion.Platform and call the
 * matching private P/Invoke. On any other platform most of them throw a SystemException with a
 * string-table message, while the two performance-counter queries return false instead. Allocation
 * failures become a CSystemException built from the thread's last error code. The QoS wrappers
 * check for Windows NT major version 6 or higher before calling qwave.dll, and ConfigureQosFlow
 * chains them: it creates the QoS handle on first use, detaches an old socket, then attaches a new
 * one to a flow.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using nsoftware.Sys.Internal.Public;
using System.ComponentModel;

namespace NativeInterop
{
    /// <summary>
    /// EditorBrowsable Never hides the class from IntelliSense; it is sealed and has only static
    /// members, so it acts as a container for the interop helpers.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal sealed class QosNativeMethods
    {
        /// <summary>
        /// Passed by reference to QOSCreateHandle, so the field order (Major, then Minor) sets the
        /// native layout; reordering or adding fields changes what the native side reads.
        /// </summary>
        internal struct QosVersion
        {
            public ushort Major;
            public ushort Minor;
        }

        /// <summary>
        /// Allocates size bytes with LocalAlloc from the platform's library, using flag 0x0040
        /// (LMEM_ZEROINIT) so the block starts zero-filled. A null result becomes a
        /// CSystemException carrying the last error code, so a caller never gets IntPtr.Zero back;
        /// the block is meant to be released with FreeLocalMemory.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IntPtr AllocLocalMemory(int size)
        {
            IntPtr returnValue = IntPtr.Zero;
            switch (System.Environment.OSVersion.Platform)
            {
                case PlatformID.Win32NT:
                    returnValue = LocalAllocDesktop(0x0040, (int)(size));
                    break;
                case PlatformID.WinCE:
                    returnValue = LocalAllocCompact(0x0040, (int)(size));
                    break;
                default:
                    string strError = string.Format(StringTable.StringTable.GetString(423988), "" + System.Environment.OSVersion.ToString());
                    throw new System.SystemException(strError);
            }
            if (returnValue == System.IntPtr.Zero)
            {
                throw (new CSystemException(GetLastErrorCode()));
            }
            return returnValue;
        }

        /// <summary>
        /// Releases a block and writes LocalFree's return value back into the caller's variable.
        /// LocalFree returns null on success, so a successful call leaves memory as IntPtr.Zero and
        /// a repeat call does nothing. A non-zero result means failure and raises CSystemException,
        /// and memory then still holds the handle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FreeLocalMemory(ref IntPtr memory)
        {
            // A zero pointer skips the platform switch entirely, so freeing nothing succeeds even
            // on an unsupported platform.
            if (memory != System.IntPtr.Zero)
            {
                switch (System.Environment.OSVersion.Platform)
                {
                    case PlatformID.Win32NT:
                        memory = LocalFreeDesktop(memory);
                        break;
                    case PlatformID.WinCE:
                        memory = LocalFreeCompact(memory);
                        break;
                    default:
                        string strError = string.Format(StringTable.StringTable.GetString(424112), "" + System.Environment.OSVersion.ToString());
                        throw new System.SystemException(strError);
                }
            }
            if (memory != System.IntPtr.Zero)
            {
                throw (new CSystemException(GetLastErrorCode()));
            }
        }

        /// <summary>
        /// Reads the high-resolution performance counter into counter. Unlike most wrappers here,
        /// an unsupported platform yields false instead of an exception, and counter is then left
        /// unchanged, so callers must check the result before using the value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TryQueryCounter(ref long counter)
        {
            bool returnValue;
            switch (System.Environment.OSVersion.Platform)
            {
                case PlatformID.Win32NT:
                    returnValue = QueryCounterDesktop(ref counter);
                    break;
                case PlatformID.WinCE:
                    returnValue = QueryCounterCompact(ref counter);
                    break;
                default:
                    returnValue=false;
                    break;
            }
            return returnValue;
        }

        /// <summary>
        /// Same pattern as TryQueryCounter, but for the counter's ticks per second. Dividing a
        /// counter difference by this value gives seconds: for example, 3000000 ticks at 10000000
        /// per second is 0.3 s.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TryQueryFrequency(ref long frequency)
        {
            bool returnValue;
            switch (System.Environment.OSVersion.Platform)
            {
                case PlatformID.Win32NT:
                    returnValue = QueryFrequencyDesktop(ref frequency);
                    break;
                case PlatformID.WinCE:
                    returnValue = QueryFrequencyCompact(ref frequency);
                    break;
                default:
                    returnValue = false;
                    break;
            }
            return returnValue;
        }

        /// <summary>
        /// Returns the calling thread's last native error code. The allocation helpers and the QoS
        /// flow code use it to build exception messages.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetLastErrorCode()
        {
            int returnValue;
            switch (System.Environment.OSVersion.Platform)
            {
                case PlatformID.Win32NT:
                    returnValue = GetLastErrorDesktop();
                    break;
                case PlatformID.WinCE:
                    returnValue = GetLastErrorCompact();
                    break;
                default:
                    string strError = string.Format(StringTable.StringTable.GetString(423614), "" + System.Environment.OSVersion.ToString());
                    throw new System.SystemException(strError);
            }
            return returnValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLastErrorCode(int errorCode)
        {
            switch (System.Environment.OSVersion.Platform)
            {
                case PlatformID.Win32NT:
                    SetLastErrorDesktop((int)(errorCode));
                    break;
                case PlatformID.WinCE:
                    SetLastErrorCompact((int)(errorCode));
                    break;
                default:
                    string strError = string.Format(StringTable.StringTable.GetString(424234), "" + System.Environment.OSVersion.ToString());
                    throw new System.SystemException(strError);
            }
        }

        /// <summary>
        /// Writes only when the current code is non-zero. On an unsupported platform the read
        /// throws before any write happens.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearLastError()
        {
            if (GetLastErrorCode() != 0)
            {
                SetLastErrorCode(0);
            }
        }

        /// <summary>
        /// Platform switch over FormatMessage. Its return value is the character count that
        /// FormatErrorMessage uses to trim the text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int FormatSystemMessage(int flags, IntPtr source, int messageId, int languageId, ref string buffer, int size, IntPtr arguments)
        {
            int returnValue;
            switch (System.Environment.OSVersion.Platform)
            {
                case PlatformID.Win32NT:
                    returnValue = FormatMessageDesktop((int)(flags), source, (int)(messageId), (int)(languageId), ref buffer, (int)(size), arguments);
                    break;
                case PlatformID.WinCE:
                    returnValue = FormatMessageCompact((int)(flags), source, (int)(messageId), (int)(languageId), ref buffer, (int)(size), arguments);
                    break;
                default:
                    string strError = string.Format(StringTable.StringTable.GetString(423740), "" + System.Environment.OSVersion.ToString());
                    throw new System.SystemException(strError);
            }
            return returnValue;
        }

        // NOTE: this method (CreateQosHandle) works on Win2008 and later
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CreateQosHandle(ref QosVersion version, ref IntPtr qosHandle)
        {
            // Both conditions are required, Win32NT and major version 6 or higher; if either fails
            // the method throws before qwave.dll is called.
            if (!((System.Environment.OSVersion.Version.Major >= 6) && (System.Environment.OSVersion.Platform == PlatformID.Win32NT)))
            {
                string strError = string.Format(StringTable.StringTable.GetString(424360), "" + System.Environment.OSVersion.ToString());
                throw new System.SystemException(strError);
            }
            // Returns the native success flag. On success qosHandle receives the handle that the
            // other QoS calls take.
            return QosCreateHandleNative(ref version, ref qosHandle);
        }

        // NOTE: this method (CloseQosHandle) works on Win2008 and later
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CloseQosHandle(IntPtr qosHandle)
        {
            if (!((System.Environment.OSVersion.Version.Major >= 6) && (System.Environment.OSVersion.Platform == PlatformID.Win32NT)))
            {
                string strError = string.Format(StringTable.StringTable.GetString(424492), "" + System.Environment.OSVersion.ToString());
                throw new System.SystemException(strError);
            }
            return QosCloseHandleNative(qosHandle);
        }

        // NOTE: this method (AddSocketToQosFlow) works on Win2008 and later
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AddSocketToQosFlow(IntPtr qosHandle, Socket socket, SocketAddress destination, short trafficType, int flags, ref int flowId)
        {
            if (!((System.Environment.OSVersion.Version.Major >= 6) && (System.Environment.OSVersion.Platform == PlatformID.Win32NT)))
            {
                string strError = string.Format(StringTable.StringTable.GetString(424622), "" + System.Environment.OSVersion.ToString());
                throw new System.SystemException(strError);
            }
            // SocketAddress exposes its bytes only through an indexer, so they are copied one by
            // one into an array that marshals as the native socket address. Size gives an
            // exact-length buffer, for example 16 bytes for an IPv4 endpoint.
            byte[] addressBytes = new byte[destination.Size];
            for (int index = 0; index < addressBytes.Length; index++) addressBytes[index] = destination[index];
            // socket.Handle supplies the native socket. On success flowId receives the identifier
            // that RemoveSocketFromQosFlow later needs.
            return QosAddSocketToFlowNative(qosHandle, socket.Handle, addressBytes, trafficType, flags, ref flowId);
        }

        // NOTE: this method (RemoveSocketFromQosFlow) works on Win2008 and later
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool RemoveSocketFromQosFlow(IntPtr qosHandle, Socket socket, int flowId, int flags)
        {
            if (!((System.Environment.OSVersion.Version.Major >= 6) && (System.Environment.OSVersion.Platform == PlatformID.Win32NT)))
            {
                string strError = string.Format(StringTable.StringTable.GetString(424760), "" + System.Environment.OSVersion.ToString());
                throw new System.SystemException(strError);
            }
            // Returns the native result unchanged; ConfigureQosFlow ignores it.
            return QosRemoveSocketFromFlowNative(qosHandle, socket.Handle, flowId, flags);
        }

        /// <summary>
        /// Calls ConfigureQosFlow with no explicit destination, so the new socket's own remote
        /// endpoint is used and that socket must already be connected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StartQosFlow(Socket oldSocket, Socket newSocket, ref IntPtr qosHandle, short trafficType, ref int flowId)
        {
            QosNativeMethods.ConfigureQosFlow(oldSocket, newSocket, null, ref qosHandle, trafficType, ref flowId);
        }

        /// <summary>
        /// Moves QoS tagging from oldSocket to newSocket, sharing one QoS handle and one flow id
        /// through the ref parameters so repeated calls reuse them. A null oldSocket skips removal,
        /// and a null newSocket only removes. Example: with qosHandle zero, flowId 5 and both
        /// sockets set, it creates a handle, removes oldSocket from flow 5, sets flowId to 0, then
        /// adds newSocket and stores the new id.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ConfigureQosFlow(Socket oldSocket, Socket newSocket, EndPoint destination, ref IntPtr qosHandle, short trafficType, ref int flowId)
        {
            // A traffic type of 0 returns before anything else, so an existing flow stays in place
            // and no handle is created.
            if (trafficType==0)
            {
                return;
            }
            // The handle is created lazily on the first call and written back to the caller, who
            // keeps it for later calls; this method never closes it.
            if (qosHandle == IntPtr.Zero)
            {
                QosVersion version;

                version.Major = 1;
                version.Minor = 0;
                // Requests version 1.0. A false return throws, with the last error code placed
                // between two string-table pieces.
                if (!CreateQosHandle(ref version, ref qosHandle)) throw (new System.Exception(StringTable.StringTable.GetString(424908) + QosNativeMethods.GetLastErrorCode() + StringTable.StringTable.GetString(317180)));
            }
            // Removal happens only when a flow id is held. Its result is ignored and flowId is
            // cleared anyway, so a failed removal still leaves the caller ready to add a new flow.
            if ((oldSocket != null)&&(flowId!=0))
            {
                RemoveSocketFromQosFlow(qosHandle, oldSocket, (int)(flowId), 0);
                flowId = 0;
            }
            if (newSocket != null)
            {
                // With no destination, the new socket's RemoteEndPoint is serialized, which needs
                // a connected socket. trafficType and flag 2 are passed straight to
                // QOSAddSocketToFlow.
                if (!AddSocketToQosFlow(qosHandle, newSocket, (destination == null) ? newSocket.RemoteEndPoint.Serialize() : destination.Serialize(), trafficType, 2, ref flowId))
                {
                    // flowId is reset before throwing, so the caller never keeps an id from a
                    // failed add.
                    flowId = 0;
                    throw (new Exception(StringTable.StringTable.GetString(425016) + QosNativeMethods.GetLastErrorCode() + StringTable.StringTable.GetString(317180)));
                }
            }
        }

        /// <summary>
        /// Call it right after the failing native call, since later native calls can overwrite the
        /// thread's last error code.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetLastErrorMessage()
        {
            string returnValue = FormatErrorMessage(GetLastErrorCode());
            return returnValue;
        }

        /// <summary>
        /// Gets the system text for errorCode and returns it combined with the code through a
        /// string-table template. Trailing carriage returns and line feeds are stripped first: for
        /// example, a 19-character text ending in a carriage return and line feed is cut to 17. If
        /// no text is produced, a string-table fallback is used instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string FormatErrorMessage(int errorCode)
        {
            int flags = 4864;
            string message = "";
            int length = FormatSystemMessage(flags, IntPtr.Zero, (int)(errorCode), 0, ref message, 0, IntPtr.Zero);
            if ((message != null) && (length > 0))
            {
                while ((message[length - 1] == '\r') || (message[length - 1] == '\n')) length--;
                message = message.Substring(0, length);
            }
            else message = StringTable.StringTable.GetString(378804);
            return string.Format(StringTable.StringTable.GetString(425112), message, errorCode);
        }

        /// <summary>
        /// Copies length bytes from unmanaged memory into a new managed array, returning null for a
        /// zero pointer instead of throwing; the caller must ensure length bytes are readable at
        /// source.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static byte[] MarshalBytes(IntPtr source, int length)
        {
            if (source == System.IntPtr.Zero)
            {
                return null;
            }
            byte[] bytes = new byte[length];
            Marshal.Copy(source, bytes, 0, length);
            return bytes;
        }

        /// <summary>
        /// Desktop imports bind to kernel32 and Compact ones to coredll. The wrappers above choose
        /// one of each pair by platform, so each native function is declared twice under the same
        /// EntryPoint.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "LocalAlloc")]
        private static extern IntPtr LocalAllocDesktop(int p0, int p1);
        [DllImport("coredll", EntryPoint = "LocalAlloc")]
        private static extern IntPtr LocalAllocCompact(int p0, int p1);
        [DllImport("kernel32", EntryPoint = "LocalFree")]
        private static extern IntPtr LocalFreeDesktop(IntPtr p0);
        [DllImport("coredll", EntryPoint = "LocalFree")]
        private static extern IntPtr LocalFreeCompact(IntPtr p0);
        [DllImport("kernel32", EntryPoint = "QueryPerformanceCounter")]
        private static extern bool QueryCounterDesktop(ref long p0);
        [DllImport("coredll", EntryPoint = "QueryPerformanceCounter")]
        private static extern bool QueryCounterCompact(ref long p0);
        [DllImport("kernel32", EntryPoint = "QueryPerformanceFrequency")]
        private static extern bool QueryFrequencyDesktop(ref long p0);
        [DllImport("coredll", EntryPoint = "QueryPerformanceFrequency")]
        private static extern bool QueryFrequencyCompact(ref long p0);
        [DllImport("kernel32", EntryPoint = "GetLastError")]
        private static extern int GetLastErrorDesktop();
        [DllImport("coredll", EntryPoint = "GetLastError")]
        private static extern int GetLastErrorCompact();
        [DllImport("kernel32", EntryPoint = "SetLastError")]
        private static extern void SetLastErrorDesktop(int p0);
        [DllImport("coredll", EntryPoint = "SetLastError")]
        private static extern void SetLastErrorCompact(int p0);

        /// <summary>
        /// CharSet.Auto selects the ANSI or Unicode FormatMessage variant at run time, and the ref
        /// string parameter carries the text back.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "FormatMessage", CharSet = CharSet.Auto)]
        private static extern int FormatMessageDesktop(int p0, IntPtr p1, int p2, int p3, ref string p4, int p5, IntPtr p6);
        [DllImport("coredll", EntryPoint = "FormatMessage", CharSet = CharSet.Auto)]
        private static extern int FormatMessageCompact(int p0, IntPtr p1, int p2, int p3, ref string p4, int p5, IntPtr p6);
        /// <summary>
        /// The qwave.dll imports are reached only through the QoS wrappers, which check the OS
        /// version first.
        /// </summary>
        [DllImport("qwave.dll", EntryPoint = "QOSCreateHandle", CharSet = CharSet.Auto)]
        private static extern bool QosCreateHandleNative(ref QosVersion p0, ref IntPtr p1);
        [DllImport("qwave.dll", EntryPoint = "QOSCloseHandle", CharSet = CharSet.Auto)]
        private static extern bool QosCloseHandleNative(IntPtr p0);
        [DllImport("qwave.dll", EntryPoint = "QOSAddSocketToFlow", CharSet = CharSet.Auto)]
        private static extern bool QosAddSocketToFlowNative(IntPtr p0, IntPtr p1, byte[] p2, short p3, int p4, ref int p5);
        [DllImport("qwave.dll", EntryPoint = "QOSRemoveSocketFromFlow", CharSet = CharSet.Auto)]
        private static extern bool QosRemoveSocketFromFlowNative(IntPtr p0, IntPtr p1, int p2, int p3);
    }
}
