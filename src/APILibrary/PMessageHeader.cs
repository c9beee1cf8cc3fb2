using System;
using System.Runtime.InteropServices;

namespace APILibrary
{
    /// <summary>
    /// Packed as 2 + 4 = 6 bytes with no padding, code first and then length.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PMessageHeader
    {
        public UInt16 MessageCode;   // Gives Idea of Message Type
        public Int32 MessageLength;  // Message Length
    };
}
