/*
 * Adapts an untyped enumerator into a Mailbox enumerator: each read of Current passes the inner
 * item through the wrap delegate, and a null item comes back as null. Moving and resetting go
 * straight to the inner enumerator.
 */
using System.Collections;
using System.Collections.Generic;
using FileTransfer;

namespace nsoftware.BribeNex {
	public class MailboxEnumerator : IEnumerator<Mailbox>, IEnumerator {
		private System.Collections.IEnumerator e;
		private ItemWrapper wrap;

		internal MailboxEnumerator(System.Collections.IEnumerator enumerator, ItemWrapper wrap) { this.e = enumerator;  this.wrap = wrap; }
		protected object WrapHelper(object o) { return o == null ? null : wrap(o); }

		public Mailbox Current { get { return (Mailbox)WrapHelper(e.Current); } }
		object IEnumerator.Current { get { return WrapHelper(e.Current); } }
		public bool MoveNext() { return e.MoveNext(); }
		public void Reset() { e.Reset(); }
		public void Dispose() { e = null; }
	}
}
