namespace nsoftware.BribeNex {
	using System;
	/// <summary>
	///   Information about connection status.
	/// </summary>
	public class PopConnectionStatusEventArgs : EventArgs {
		/// <summary>
		/// Not exposed publicly; it is kept so every event type carries the same charset field,
		/// null by default.
		/// </summary>
		internal string Charset;

	
		internal string _ConnectionEvent;
		internal int _StatusCode;
		internal string _Description;
	
		/// <summary>
		///   An event that describes the new connection status.
		/// </summary>
		public string ConnectionEvent { get { return _ConnectionEvent; } }
		/// <summary>
		///   The connection status code.
		/// </summary>
		public int StatusCode { get { return _StatusCode; } }
		/// <summary>
		///   A human-readable description of the new connection status.
		/// </summary>
		public string Description { get { return _Description; } }
	
		/// <summary>
		/// Every field starts at null or zero, so a handler reading an unset event sees no
		/// description and status code 0.
		/// </summary>
		public PopConnectionStatusEventArgs() {
			Charset = null;

			_ConnectionEvent = null;
			_StatusCode = 0;
			_Description = null;
		}
	}
}
