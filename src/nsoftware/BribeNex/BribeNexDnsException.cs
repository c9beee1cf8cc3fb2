/*
 * Exception type for DNS failures that adds no state of its own. Every constructor, including the
 * internal one that takes an ErrorInfo, only forwards its arguments to BribeNexException.
 */
using FileTransfer;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
namespace nsoftware.BribeNex
{
[Serializable]
public class BribeNexDnsException : BribeNexException
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public BribeNexDnsException()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public BribeNexDnsException(string msg)
        : base(msg)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public BribeNexDnsException(string msg, Exception e)
        : base(msg, e)
    {
    }

    /// <summary>
    /// The [Serializable] attribute needs this constructor so the exception can be rebuilt from a
    /// SerializationInfo.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected BribeNexDnsException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        // The class declares no fields, so only the base data is written.
        base.GetObjectData(info, context);
    }

    /// <summary>
    /// Code inside the assembly uses this to build the exception straight from an ErrorInfo.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal BribeNexDnsException(ErrorInfo e)
        : base(e)
    {
    }
}
}
