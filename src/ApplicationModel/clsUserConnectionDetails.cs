/*
 * Stores user connection figures for a statistics message: a connected count, a total count and an
 * IsRiskConnected flag. The counts start at 0 and the flag starts false. The setters store any
 * value without checking it, so ConnectedCount is not kept at or below TotalCount.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace ApplicationModel
{
    [Guid("5338c90b-92a2-4bbb-92d2-f1dc896ec971")]
    public class clsUserConnectionDetails : clsComponentMessageBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _connectedcount = 0;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _totalcount = 0;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _isriskconnected = false;

        public int ConnectedCount
        {
            get { return _connectedcount; }
            set { _connectedcount = value; }
        }




        public int TotalCount
        {
            get { return _totalcount; }
            set { _totalcount = value; }
        }

        public bool IsRiskConnected
        {
            get { return _isriskconnected; }
            set { _isriskconnected = value; }
        }
    }
}
