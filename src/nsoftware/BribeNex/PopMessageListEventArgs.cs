namespace nsoftware.BribeNex {
	using System;
	/// <summary>
	///   Fires once per message available.
	/// </summary>
	public class PopMessageListEventArgs : EventArgs {
		/// <summary>
		/// Null by default; MessageUID is already a string, so no decoding happens here.
		/// </summary>
		internal string Charset;

	
		internal int _MessageNumber;
		internal string _MessageUID;
		internal int _MessageSize;
	
		/// <summary>
		///   The message number for the given message.
		/// </summary>
		public int MessageNumber { get { return _MessageNumber; } }
		/// <summary>
		///   The Unique ID computed by the mail server.
		/// </summary>
		public string MessageUID { get { return _MessageUID; } }
		/// <summary>
		///   The size of the given message.
		/// </summary>
		public int MessageSize { get { return _MessageSize; } }
	
		/// <summary>
		/// A message number of 0 and size 0 mark an unset entry, and MessageUID stays null until
		/// filled in.
		/// </summary>
		public PopMessageListEventArgs() {
			Charset = null;

			_MessageNumber = 0;
			_MessageUID = null;
			_MessageSize = 0;
		}
	}
}
