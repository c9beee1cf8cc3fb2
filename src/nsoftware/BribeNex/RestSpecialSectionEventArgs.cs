/*
 * Event data pairing a section id with its text; handlers can read both but change neither.
 */
using System;

namespace nsoftware.BribeNex {
	public class RestSpecialSectionEventArgs : EventArgs {
		internal string Charset;



		internal string _SectionId;
		public string SectionId {
		  get { return _SectionId; }
		}
		internal string _Text;
		public string Text {
		  get { return _Text; }
		}

	}
}
