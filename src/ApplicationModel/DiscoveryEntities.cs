/*
 * Defines the messages that components exchange for discovery and statistics. The empty base type
 * is the generic parameter of the serializers in the receiver and sender, and received data is
 * cast down to clsComponentMessage. That message carries the sender's identifier, numeric id,
 * message kind, shutdown flag, start time and network endpoint. Every property is a plain get/set
 * over a backing field that is hidden from the debugger view.
 */
using System;
using ApplicationModel.Serializer;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace ApplicationModel
{
    /// <summary>
    /// Has no members; the serializers use it as their common type, and concrete messages derive
    /// from it.
    /// </summary>
    [Guid("E2A9787F-E402-47DF-8609-5B46FD3D93EC")]
    public class clsComponentMessageBase
    {
        #region Constructor

        public clsComponentMessageBase() : base() { }

        #endregion
    }

    [Guid("DFE542F7-CC05-4DB3-A7A0-47BCC415D84D")]
    public class clsComponentMessage : clsComponentMessageBase
    {
        #region Property

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ComponentIdentifier mvarIdentifier;
        /// <summary>
        /// The receiver compares this with its manager's CurrentId and uses it to pick the
        /// container that a discovered component goes into.
        /// </summary>
        public ComponentIdentifier Identifier
        {
            get { return this.mvarIdentifier; }
            set { this.mvarIdentifier = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private uint mvarComponentId;
        public uint ComponentId
        {
            get { return this.mvarComponentId; }
            set { this.mvarComponentId = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private tyeIdentificationType mvarIdentificationType;
        public tyeIdentificationType IdentificationType
        {
            get { return this.mvarIdentificationType; }
            set { this.mvarIdentificationType = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool mvarIsComponentShutdown;
        public bool IsComponentShutdown
        {
            get { return this.mvarIsComponentShutdown; }
            set { this.mvarIsComponentShutdown = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private uint mvarComponentStartDateTime;
        /// <summary>
        /// The sender fills this with APILibrary.Utils.DateTimeToSecs of the current time, cast to
        /// uint.
        /// </summary>
        public uint ComponentStartDateTime
        {
            get { return this.mvarComponentStartDateTime; }
            set { this.mvarComponentStartDateTime = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string mvarIPAddress;
        public string IPAddress
        {
            get { return this.mvarIPAddress; }
            set { this.mvarIPAddress = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int mvarPortNo;
        /// <summary>
        /// In discovery messages this is the sender's application port; the dispatcher statistics
        /// table stores the PortNo of a statistics message in its intClientCount column.
        /// </summary>
        public int PortNo
        {
            get { return this.mvarPortNo; }
            set { this.mvarPortNo = value; }
        }
        #endregion
    }
}
