/*
 * Exception type for this Whois component. Every constructor passes its arguments to
 * BribeNexException, so message, inner exception and error info are held by the base class. The
 * protected constructor and GetObjectData let the exception be serialized and rebuilt across
 * serialization boundaries.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace nsoftware.BribeNex {
	[Serializable]
	public class BribeNexWhoisException : BribeNexException
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BribeNexWhoisException() { }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BribeNexWhoisException(string msg) : base(msg) { }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BribeNexWhoisException(string msg, Exception e) : base(msg, e) { }
		/// <summary>
		/// Serialization constructor, which is used when the exception is rebuilt from serialized
		/// data.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected BribeNexWhoisException(SerializationInfo info, StreamingContext context) : base(info, context) { }

		/// <summary>
		/// Adds nothing of its own and defers to the base, so only state held by BribeNexException
		/// is serialized.
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
		}

		/// <summary>
		/// Internal entry point that builds the exception from an ErrorInfo within this assembly.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal BribeNexWhoisException(FileTransfer.ErrorInfo e) : base(e) { }
	}
}
