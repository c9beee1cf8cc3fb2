/*
 * Event data for an element end, with the same four read-only members as the start event:
 * namespace, element name, qualified name and IsEmpty.
 */
using System;

namespace nsoftware.BribeNex {
	public class RestEndElementEventArgs : EventArgs {
		internal string Charset;



		internal string _Namespace;
		public string Namespace {
		  get { return _Namespace; }
		}
		internal string _Element;
		public string Element {
		  get { return _Element; }
		}
		internal string _QName;
		public string QName {
		  get { return _QName; }
		}
		internal bool _IsEmpty;
		public bool IsEmpty {
		  get { return _IsEmpty; }
		}

	}
}
