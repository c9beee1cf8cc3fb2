namespace nsoftware.BribeNex {
	using System;
	/// <summary>
	///   Information about errors during data delivery.
	/// </summary>
	public class PopErrorEventArgs : EventArgs {
		/// <summary>
		/// Null by default; kept for parity with the other POP event types.
		/// </summary>
		internal string Charset;

	
		internal int _ErrorCode;
		internal string _Description;
	
		/// <summary>
		///   The error code that describes the error.
		/// </summary>
		public int ErrorCode { get { return _ErrorCode; } }
		/// <summary>
		///   A description of the error encountered.
		/// </summary>
		public string Description { get { return _Description; } }
	
		public PopErrorEventArgs() {
			Charset = null;

			// A zero code with a null description means the fields were never filled in.
			_ErrorCode = 0;
			_Description = null;
		}
	}
}
