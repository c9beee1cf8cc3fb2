/*
 * Carries one traced protocol message and its direction to handlers. The internal fields are set
 * inside the assembly, and read-only getters expose them.
 */
namespace nsoftware.BribeNex
{
    using System;
    using System.Runtime.CompilerServices;

    public class SnppPITrailEventArgs : EventArgs
    {
        internal string Charset;
        internal int _Direction = 0;
        internal string _Message = null;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SnppPITrailEventArgs() { }

        
        /// <summary>
        /// Direction is a raw integer with no named values here, and it is 0 until set.
        /// </summary>
        public int Direction { [MethodImpl(MethodImplOptions.NoInlining)]get {
            int value = _Direction;
            return value;
        } }

        
        /// <summary>
        /// Message is null until assigned.
        /// </summary>
        public string Message { [MethodImpl(MethodImplOptions.NoInlining)]get {
            string value = _Message;
            return value;
        } }
    }
}
