/*
 * Event data with no public members; it holds only an internal charset field.
 */
namespace nsoftware.BribeNex {
using System;
using System.Runtime.CompilerServices;



public class IcmpportReadyToSendEventArgs : EventArgs 
{
      internal string Charset;

      [MethodImplAttribute(MethodImplOptions.NoInlining)]public IcmpportReadyToSendEventArgs(){}

}


}
