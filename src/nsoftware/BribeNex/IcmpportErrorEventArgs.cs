/*
 * Passes an error's numeric code and text description to event handlers. Both are read-only to
 * them and are set through the internal fields, which start as 0 and null.
 */
namespace nsoftware.BribeNex {
using System;
using System.Runtime.CompilerServices;



public class IcmpportErrorEventArgs : EventArgs 
{
      internal string Charset;
      internal int _ErrorCode;
      internal string _Description;

  /// <summary>
  /// Error code returned.
  /// </summary>
  public int ErrorCode {[MethodImplAttribute(MethodImplOptions.NoInlining)]get{return _ErrorCode;}}
  
  /// <summary>
  /// Human-readable string describing the error.
  /// </summary>
  public string Description {[MethodImplAttribute(MethodImplOptions.NoInlining)]get{return _Description;}}

      [MethodImplAttribute(MethodImplOptions.NoInlining)]public IcmpportErrorEventArgs(){}

}

}
