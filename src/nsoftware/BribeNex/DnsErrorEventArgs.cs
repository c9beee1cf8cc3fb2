/*
 * Carries a DNS error code and description to event handlers. Code in the assembly sets the
 * internal fields, and handlers read them through getters only.
 */
using System;
using System.Runtime.CompilerServices;
namespace nsoftware.BribeNex
{
public class DnsErrorEventArgs : EventArgs
{
    internal string Charset;

    internal int _ErrorCode;
	public int ErrorCode
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            int result = _ErrorCode;
            return result;
        }
    }

    internal string _Description;
	public string Description
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            string result = _Description;
            return result;
        }
    }

    /// <summary>
    /// Every field starts at null or zero, so any value left unset reads as empty.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
	public DnsErrorEventArgs()
    {
        Charset = null;
        _ErrorCode = 0;
        _Description = null;
    }
}
}
