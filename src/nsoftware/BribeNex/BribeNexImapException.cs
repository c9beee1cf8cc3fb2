/*
 * Exception type for the BribeNex IMAP component. Every constructor passes its arguments unchanged
 * to BribeNexException, so it adds no state of its own. It differs from its base only in type,
 * which lets callers catch these errors apart from other BribeNex failures.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Runtime.Serialization;

namespace nsoftware.BribeNex
{
	[Serializable]
	public class BribeNexImapException : BribeNexException
	{
		#region Constructors
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public BribeNexImapException() : base() {}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public BribeNexImapException(string msg) : base(msg) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public BribeNexImapException(string msg, Exception e) : base(msg, e) {}
		
		/// <summary>
		/// Deserialization constructor of the standard ISerializable pattern; removing it would
		/// stop a serialized instance from being rebuilt.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected BribeNexImapException(SerializationInfo info, StreamingContext context) : base(info, context) {}

		/// <summary>
		/// Demands serialization-formatter permission before delegating; because this class
		/// declares no fields, the base call writes everything there is to save.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
      public override void GetObjectData(SerializationInfo info, StreamingContext context) { base.GetObjectData(info, context); }

		/// <summary>
		/// Internal path that builds the exception from a FileTransfer.ErrorInfo, leaving the
		/// mapping of that error data to the base constructor.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal BribeNexImapException(FileTransfer.ErrorInfo e) : base(e) {}

		#endregion
	}
}
