/*
 * Event data naming an entity to evaluate.
 */
using System;

namespace nsoftware.BribeNex {
	public class RestEvalEntityEventArgs : EventArgs {
		internal string Charset;



		internal string _Entity;
		public string Entity {
		  get { return _Entity; }
		}
		/// <summary>
		/// Value is the one writable member, so a handler can set it while Entity stays fixed.
		/// </summary>
		internal string _Value;
		public string Value {
		  get { return _Value; }
		  set { _Value = value; }
		}

	}
}
