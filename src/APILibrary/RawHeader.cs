/*
 * Pairs an Int32 read size with a DateTime timestamp, packed without padding.
 */
using System;
using System.Runtime.InteropServices;

namespace APILibrary
{
	#region RawHeader
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct RawHeader
    {
        public Int32 ReadSize;
        public DateTime CurrTime;
    };
    #endregion
}
