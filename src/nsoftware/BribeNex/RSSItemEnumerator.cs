namespace nsoftware.BribeNex {
  using nsoftware.BribeNex;
  using FileTransfer;

	/// <summary>
	/// Yields RSSItem values from an untyped enumerator, wrapping each raw item through the given
	/// delegate.
	/// </summary>
	public class RSSItemEnumerator : System.Collections.Generic.IEnumerator<RSSItem> {
		private System.Collections.IEnumerator enumerator;
		private FileTransfer.ItemWrapper wrapDelegate;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal RSSItemEnumerator(System.Collections.IEnumerator enumerator, FileTransfer.ItemWrapper wrap) {
			this.enumerator = enumerator;
			wrapDelegate = wrap;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected object WrapHelper(object o) {
			object ret = (o != null)
				? wrapDelegate(o)
				: null;
			;
			return ret;
		}


		public RSSItem Current {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				// Wrapping happens on every read of Current, so repeated reads need not return the
				// same object.
				RSSItem result = (RSSItem)WrapHelper(enumerator.Current);
				return result;
			}
		}
		
		object System.Collections.IEnumerator.Current {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				object result = WrapHelper(enumerator.Current);
				return result;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool MoveNext() {
			bool result = enumerator.MoveNext();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Reset() {
			enumerator.Reset();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Dispose() {
			enumerator = null;
		}
		
	} // RSSItemEnumerator
}
