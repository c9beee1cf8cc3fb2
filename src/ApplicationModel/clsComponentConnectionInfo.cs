/*
 * Holds the connection status record for one component: its identifier, numeric id, a connected
 * flag and sent/received byte counters. Component.CreateConnectionInfo fills the id and
 * identifier, and Component then updates IsConnected on connect and disconnect. The byte counters
 * are plain uint storage that nothing here increments. The Guid attribute fixes the class's COM
 * identity.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace ApplicationModel
{
    [Guid("7908019E-A2C5-48D2-851F-3397E92C6240")]
    public class clsComponentConnectionInfo : clsComponentMessageBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ComponentIdentifier _identifier = 0;
        public ComponentIdentifier Identifier
        {
            get { return _identifier ; }
            set { _identifier = value; }
        }


        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _isconnected;

        /// <summary>
        /// Set false at creation and after a lost connection; set to the endpoint's Active value
        /// after Connect.
        /// </summary>
        public bool IsConnected
        {
            get { return _isconnected; }
            set { _isconnected = value; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private uint _component;

        public uint ComponentId
        {
            get { return _component; }
            set { _component = value; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private uint _bytessent;

        public uint BytesSent
        {
            get { return _bytessent; }
            set { _bytessent = value; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private uint _bytesreceived;

        public uint BytesReceived
        {
            get { return _bytesreceived; }
            set { _bytesreceived = value; }
        }

    }
}
