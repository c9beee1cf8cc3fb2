/*
 * Event data for one header, given as a field name and its value.
 */
namespace nsoftware.BribeNex {
	using System;

	public class AtomHeaderEventArgs : EventArgs {
		internal string _Field;
		internal string _Value;
	
		internal string Charset;
	
		public string Field { get { return _Field; } }
		public string Value { get { return _Value; } }
	
	} // class
	
} // end namespace
