/*
 * Event data for a DNS response: request id, domain, status code, description and an authoritative
 * flag. The values sit in internal fields that code in the assembly sets after construction, while
 * handlers see only read-only getters. Charset has no public getter.
 */
using System;
using System.Runtime.CompilerServices;
namespace nsoftware.BribeNex
{
public class DnsResponseEventArgs : EventArgs
{
    internal string Charset;

    internal int _RequestId;
	public int RequestId
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            int result = _RequestId;
            return result;
        }
    }

    internal string _Domain;
	public string Domain
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            string result = _Domain;
            return result;
        }
    }

    internal int _StatusCode;
	public int StatusCode
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            int result = _StatusCode;
            return result;
        }
    }

    internal string _Description;
	public string Description
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _Description;
        }
    }

    internal bool _Authoritative;
	public bool Authoritative
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            bool result = _Authoritative;
            return result;
        }
    }

    /// <summary>
    /// Ids and codes default to zero, strings to null, and the flag to non-authoritative until the
    /// fields are assigned.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
	public DnsResponseEventArgs()
    {
        Charset = null;
        _RequestId = 0;
        _Domain = null;
        _StatusCode = 0;
        _Description = null;
        _Authoritative = false;
    }
}
}
