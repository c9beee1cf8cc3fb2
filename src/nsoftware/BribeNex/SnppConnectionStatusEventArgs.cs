/*
 * Carries the details of a connection status change to event handlers as read-only properties. The
 * internal fields can be written only by code in the same assembly. Each getter returns its field
 * as set, or null or 0 if it was never assigned.
 */
namespace nsoftware.BribeNex
{
    using System;
    using System.Runtime.CompilerServices;

    public class SnppConnectionStatusEventArgs : EventArgs
    {
        /// <summary>
        /// Charset is stored with the values, but no getter here reads it.
        /// </summary>
        internal string Charset;
        internal string _ConnectionEvent = null;
        internal int _StatusCode = 0;
        internal string _Description = null;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SnppConnectionStatusEventArgs() { }

        
        public string ConnectionEvent { [MethodImpl(MethodImplOptions.NoInlining)]get {
            string value = _ConnectionEvent;
            return value;
        } }

        
        public int StatusCode { [MethodImpl(MethodImplOptions.NoInlining)]get {
            int value = _StatusCode;
            return value;
        } }

        
        public string Description { [MethodImpl(MethodImplOptions.NoInlining)]get {
            string value = _Description;
            return value;
        } }
    }
}
