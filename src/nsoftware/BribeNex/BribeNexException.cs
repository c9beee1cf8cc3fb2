namespace nsoftware.BribeNex
{
    using FileTransfer;
    using System;
    using System.Runtime.CompilerServices;

    public partial class BribeNexException
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BribeNexException(string msg, Exception e) : base(msg, e)
        {
            this.code = -1;
        }

        /// <summary>The text a read-only item list refuses a change with.</summary>
        internal static string _notWritable()
        {
            return Messages.NotSupported_ReadOnly;
        }

        /// <summary>
        /// Carries an engine error's code and text; the cause is the first failure below the
        /// engine's own layers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal BribeNexException(ErrorInfo e) : base(e.Message, UnwrapInnerException(e.InnerException))
        {
            this.code = e.Code;
        }
    }
}
