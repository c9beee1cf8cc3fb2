namespace nsoftware.BribeNex {
	using System;
	/// <summary>
	///   Fires for any message header line in the received message.
	/// </summary>
	public class PopHeaderEventArgs : EventArgs {
		/// <summary>
		/// Null by default; the header strings below are already decoded, so this type does not use
		/// it.
		/// </summary>
		internal string Charset;

	
		internal string _Field;
		internal string _Value;
	
		/// <summary>
		///   The name of the header field.
		/// </summary>
		public string Field { get { return _Field; } }
		/// <summary>
		///   The value of the header field.
		/// </summary>
		public string Value { get { return _Value; } }
	
		public PopHeaderEventArgs() {
			Charset = null;

			// Both stay null until set inside the assembly, so handlers should expect null.
			_Field = null;
			_Value = null;
		}
	}
}
