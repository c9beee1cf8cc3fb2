using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace nsoftware.BribeNex
{
	/// <summary>The event args object for the OnError event.</summary>
	public class XmlwErrorEventArgs : EventArgs
	{

    /// <summary>
    /// FireError fills these before raising the event. Handlers see the code and description only
    /// through the read-only properties below.
    /// </summary>
    internal string Charset;
    internal int _ErrorCode;
    internal string _Description;
    
    /// <summary>
    ///    A code identifying the specific error.
    /// </summary>
    public int ErrorCode
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _ErrorCode; }
    }
    
    /// <summary>
    ///    A description of the error.
    /// </summary>
    public string Description
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Description; }
    }
    
	/// <summary>
	/// Starts with code zero and null strings, so an instance that was never filled reports no
	/// error text.
	/// </summary>
	public XmlwErrorEventArgs(): base()
	{
		Charset = null;
    _ErrorCode = 0;
    _Description = null;

	}
 }
}
