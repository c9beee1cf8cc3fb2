namespace nsoftware.BribeNex {
/// <summary>
/// This wraparound enumerator makes sure that the values are wrapped before being returned to the caller.
/// </summary>
public class CalReportFilterEnumerator : System.Collections.Generic.IEnumerator<CalReportFilter> {

	/// <summary>
	/// The raw enumerator over the stored items; it is set to null by Dispose, after which any
	/// further use throws NullReferenceException.
	/// </summary>
	System.Collections.IEnumerator enumerator;
	FileTransfer.ItemWrapper wrap;

	/// <summary>
	/// Constructor.
	/// </summary>
	/// <param name = "enumerator">The enumerator to wrap.</param>
	/// <param name = "wrap">The wrap method.</param>
	internal CalReportFilterEnumerator(System.Collections.IEnumerator enumerator, FileTransfer.ItemWrapper wrap) : base() {
		this.enumerator = null;

		this.enumerator = enumerator;
		this.wrap = wrap;
	}

	/// <summary>
	/// Null items are returned as null without calling the wrap delegate.
	/// </summary>
	protected object WrapHelper(object o) {
		if (o == null) {
			return null;
		} else {
			return wrap(o);
		}
	}


	/// <summary>
	/// Returns the current element (that is, the element at the current index).
	/// </summary>
	public CalReportFilter Current {
		get {
			return (CalReportFilter)WrapHelper(enumerator.Current);
		}
	}

	object System.Collections.IEnumerator.Current {
		get {
			return WrapHelper(enumerator.Current);
		}
	}

	/// <summary>
	/// Moves to the next element.
	/// </summary>
	/// <returns>True if the next element was found, false otherwise.</returns>
	public bool MoveNext() {
		// Only advances the raw enumerator; wrapping happens lazily when Current is read.
		return enumerator.MoveNext();
	}

	/// <summary>
	/// Resets the enumerator.
	/// </summary>
	public void Reset() {
		enumerator.Reset();
	}

	/// <summary>
	/// Disposes the enumerator
	/// </summary>
	public void Dispose() {
		// Drops the reference without disposing the inner enumerator.
		enumerator = null;
		return;
	}
}
} //end of namespace
