namespace nsoftware.BribeNex {
	using System;
	/// <summary>
	///   This event is fired once per line in the POP session trail.
	/// </summary>
	public class PopPITrailEventArgs : EventArgs {
		/// <summary>
		/// Null by default; Message is already a decoded string, so nothing here reads this.
		/// </summary>
		internal string Charset;

	
		internal int _Direction;
		internal string _Message;
	
		/// <summary>
		///   The direction of the message.
		/// </summary>
		/// 
		/// <remarks><para> The direction is 0 if the message was received from the POP server, and 1 if it was sent to the POP server. </para></remarks>
		public int Direction { get { return _Direction; } }
	
		/// <summary>
		///   The Post Office Protocol message.
		/// </summary>
		public string Message { get { return _Message; } }
	
		public PopPITrailEventArgs() {
			Charset = null;

			// Zero means received from the server, so an unset trail line reads as incoming.
			_Direction = 0;
			_Message = null;
		}
	}
}
