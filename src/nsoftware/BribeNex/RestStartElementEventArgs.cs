/*
 * Event data for an element start, giving namespace, element name, qualified name and IsEmpty; all
 * are set inside the assembly and read-only to handlers.
 */
using System;

namespace nsoftware.BribeNex {
	public class RestStartElementEventArgs : EventArgs {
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
