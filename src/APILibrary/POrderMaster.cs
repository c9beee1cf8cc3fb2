using System;
using System.Runtime.InteropServices;

namespace APILibrary
{
    /// <summary>
    /// Order status record. Per the comment, later fields must keep their existing order for
    /// compatibility.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct POrderMaster
    {
        public TMessageHeader MessageHeader;

        /* 
                * Replace order Status
                * Gateway used to set PO_Replaced
                * So should not clash with any of the messages being sent to the gateway 
                * OREPL definition changed to 0x3C
                * After this change the internal messages may clash with the tyeOrderstatus start
                */

        public UInt16 ConfirmedSequenceNo;  // For Modify/Delete of this order, this should be sent as the PreviousSequenceNo
        /// <summary>
        /// The status enum's underlying size fixes this field's width on the wire.
        /// </summary>
        public tyeOrderStatus OrderStatus;
        /* UNCHANGED,OPEN PARTIAL-REMAINING ALL CANCELLED,REJECTED,EXECUTED,* */
        public char OrderType; //¡§N¡¨- New Order, ¡§M¡§-Modified, ¡§D¡§-Deleted/Cancelled, ¡§O¡§ - Order Execution, ¡§F¡§ Settlement Freeze
        /// <summary>
        /// The id below is 19 chars, not the 20 used elsewhere, so it must not be widened.
        /// </summary>
        public Int64 TotalQty; //For Actual order it Populated Pulled by Gateway in Query Instrument, BSE-XX, NSE-XXXXXX //Hereafter the sequence for existing fields have to be maintained for compatibility with the existing apps
        public Int64 TotalRemainingQty;
        public Int64 TradedQty; // For Partial Execution we populate this

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
        public Char[] UniqueOrderId; // id sent by exchange


    };
}
