/*
 * Pairs a queue name with a uint item count for a statistics message. QName may be null when
 * unset, and Count starts at 0.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace ApplicationModel
{   
    [Guid("0872FB6E-A644-4324-A81C-5EA75B6333B3")]
    public class clsQueueStatistics : clsComponentMessageBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _qname;

        public string QName
        {
            get { return _qname; }
            set { _qname = value; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private uint _count = 0;

        public uint Count
        {
            get { return _count; }
            set { _count = value; }
        }



    }
}
