namespace nsoftware.BribeNex {
	using System;
	using System.Runtime.Serialization;

	using FileTransfer;
	/// <summary>
	///   The exception that is thrown when a Pop error occurs.
	/// </summary>
	///
	[Serializable]
	public class BribeNexPopException : BribeNexException {


		/// <summary>
		/// Initializes a new instance of the BribeNexPopException class.
		/// </summary>
		public BribeNexPopException() {}
		/// <summary>
		/// Initializes a new instance of the BribeNexPopException class.
		/// </summary>
		public BribeNexPopException(string msg) : base(msg) {}
		/// <summary>
		/// Initializes a new instance of the BribeNexPopException class.
		/// </summary>
		public BribeNexPopException(string msg, Exception e) : base(msg, e) {}
		/// <summary>
		/// Initializes a new instance of the BribeNexPopException class.
		/// </summary>
		protected BribeNexPopException(SerializationInfo info, StreamingContext context) : base(info, context) {}

		/// <summary>
		/// Sets the SerializationInfo with information about the exception.
		/// </summary>
				[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)]
                public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			// The base call must run so the fields stored by BribeNexException are written; without
			// it a deserialized exception would lose its message and state.
			base.GetObjectData(info, context);
		}

		/// <summary>
		/// Builds the exception from an ErrorInfo inside the assembly only, so callers cannot
		/// construct it from that type.
		/// </summary>
		internal BribeNexPopException(ErrorInfo e) : base (e) {}
	}
}
