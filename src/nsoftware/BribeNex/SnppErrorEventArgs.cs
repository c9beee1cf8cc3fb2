/*
 * Passes an error code and its description to error event handlers. The values live in internal
 * fields that only this assembly can set, and the getters expose them read-only.
 */
namespace nsoftware.BribeNex
{
    using System;
    using System.Runtime.CompilerServices;

    public class SnppErrorEventArgs : EventArgs
    {
        internal string Charset;
        internal int _ErrorCode = 0;
        internal string _Description = null;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SnppErrorEventArgs() { }

        
        /// <summary>
        /// Stays 0 unless assembly code sets _ErrorCode.
        /// </summary>
        public int ErrorCode { [MethodImpl(MethodImplOptions.NoInlining)]get {
            int value = _ErrorCode;
            return value;
        } }

        
        public string Description { [MethodImpl(MethodImplOptions.NoInlining)]get {
            string value = _Description;
            return value;
        } }
    }
}
