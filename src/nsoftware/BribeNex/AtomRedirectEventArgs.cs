/*
 * Redirect event data; handlers may set Accept but can only read Location.
 */
namespace nsoftware.BribeNex {
	using System;

	public class AtomRedirectEventArgs : EventArgs {
		internal bool _Accept;
		internal string _Location;
	
		internal string Charset;
	
		public bool Accept { get { return _Accept; } set { _Accept = value; } }
		public string Location { get { return _Location; } }
	
	} // class
	
} // end namespace
