namespace nsoftware.BribeNex {

using System;

/// <summary>
/// Stores raw FileTransfer.ReportFilterRecord items in the underlying list and hands them out as
/// CalReportFilter wrappers, so every read wraps and every write, lookup and removal unwraps first.
/// </summary>
public sealed class CalReportFilterList : System.Collections.Generic.IList<CalReportFilter>, System.Collections.IList, ICloneable {

	System.Collections.IList data;
	/// <summary>
	/// When true, every mutating member throws NotSupportedException; reads, lookups and copies
	/// still work.
	/// </summary>
	private bool ro;

	internal CalReportFilterList(System.Collections.IList list, bool readOnly) {
		data = null;
		ro = false;

		data = list;
		ro = readOnly;
	}


	public void Add(CalReportFilter value) {
		if (ro) {
			throw new System.NotSupportedException("This collection is read-only");
		}

		data.Add(unwrapIfNeeded(value));
	}

	public bool Contains(CalReportFilter value) {
		return data.Contains(unwrapIfNeeded(value));
	}

	public int IndexOf(CalReportFilter value) {
		return data.IndexOf(unwrapIfNeeded(value));
	}

	public void Insert(int index, CalReportFilter value) {
		if (ro) {
			throw new System.NotSupportedException("This collection is read-only");
		}

		data.Insert(index, unwrapIfNeeded(value));
	}

	public bool Remove(CalReportFilter value) {
		if (ro) {
			throw new System.NotSupportedException("This collection is read-only");
		}

		// Contains is called with the unwrapped item, so the result tells whether it was found and
		// removed.
		bool tmp_r = data.Contains(unwrapIfNeeded(value));
		data.Remove(unwrapIfNeeded(value));
		return tmp_r;
	}

	/// <summary>
	/// Copies at most array.Length - index items and stops silently when the array is full, rather
	/// than throwing as the ICollection contract would.
	/// </summary>
	public void CopyTo(CalReportFilter[] array, int index) {
		System.Collections.IEnumerator ie = GetEnumerator();

		while (ie.MoveNext() && index < array.Length) {
			array.SetValue (wrapIfNeeded(ie.Current), index++);
		}
	}

	public System.Collections.Generic.IEnumerator<CalReportFilter> GetEnumerator() {
		// Each enumerated item is wrapped through the static wrap method, so callers never see the
		// stored ReportFilterRecord objects.
		return new CalReportFilterEnumerator(data.GetEnumerator(), new FileTransfer.ItemWrapper(wrap));
	}

	public int Add(object value) {
		if (ro) {
			throw new System.NotSupportedException("This collection is read-only");
		}

		return data.Add(unwrapIfNeeded(value));
	}

	public bool Contains(object value) {
		return data.Contains(unwrapIfNeeded(value));
	}

	public int IndexOf(object value) {
		return data.IndexOf(unwrapIfNeeded(value));
	}

	public void Insert(int index, object value) {
		if (ro) {
			throw new System.NotSupportedException("This collection is read-only");
		}

		data.Insert(index, unwrapIfNeeded(value));
	}

	object System.Collections.IList.this[int index] {
	    get { 
			return wrapIfNeeded(data[index]); 
		}
	    set {
			if (ro) {
				throw new System.NotSupportedException("This collection is read-only");
			}

			data[index] = unwrapIfNeeded(value);
		}
	}

	public void Remove(object value) {
		if (ro) {
			throw new System.NotSupportedException("This collection is read-only");
		}

		data.Remove(unwrapIfNeeded(value));
	}

	/// <summary>
	/// Reads the underlying list directly and wraps each item itself; null items stay null in the
	/// target array.
	/// </summary>
	public void CopyTo(System.Array array, int index) {
		System.Collections.IEnumerator ie = data.GetEnumerator();

		while (ie.MoveNext() && index < array.Length) {
			array.SetValue (wrapIfNeeded(ie.Current), index++);
		}
	}

	/// <summary>
	/// Items already wrapped pass through unchanged; anything else must be a ReportFilterRecord, or the
	/// cast throws InvalidCastException.
	/// </summary>
	private static System.Object wrap (System.Object o) {
		if (o is CalReportFilter) { 
			return o;
		} else {
			return new CalReportFilter((FileTransfer.ReportFilterRecord)o);
		}
	}

	/// <summary>
	/// The mirror of wrap: a raw ReportFilterRecord passes through, anything else must be a
	/// CalReportFilter, or the cast throws.
	/// </summary>
	private static System.Object unwrap (System.Object o) {
		if (o is FileTransfer.ReportFilterRecord) { 
			return o;
		} else {
			return ((CalReportFilter)o).Unwrap();
		}
	}

	/// <summary>
	/// Null is kept as null so wrap and unwrap never see it and never throw on empty slots.
	/// </summary>
	private System.Object wrapIfNeeded (System.Object o) {
		if (o == null) {
			return null;
		} else {
			return wrap(o);
		}
	}

	private System.Object unwrapIfNeeded (System.Object o) {
		if (o == null) {
			return null;
		} else {
			return unwrap(o);
		}
	}

	public int Count {
		get { return ((System.Collections.IList)data).Count; }
	}

	public bool IsSynchronized {
		get { return ((System.Collections.IList)data).IsSynchronized; }
	}

	public object SyncRoot {
		get { return ((System.Collections.IList)data).SyncRoot; }
	}

	/// <summary>
	/// Adds the elements of the given collection to the end of this list.
	/// </summary>
	/// <param name="coll">The collection whose elements should be added to the end of the list.</param>
	public void AddRange(CalReportFilterList coll) {
		// Adds clones, so the two lists never share filter objects; this list's read-only check
		// still applies to each Add.
		foreach (CalReportFilter o in coll) {
			Add((CalReportFilter)o.Clone());
		}
	}

	/// <summary>
	/// Clears the collection.
	/// </summary>
	public void Clear() {
		if (ro) {
			throw new System.NotSupportedException("This collection is read-only");
		}

		((System.Collections.IList)data).Clear();
	}

	/// <summary>
	/// Whether the collection has a fixed size.
	/// </summary>
	public bool IsFixedSize {
		get {
			return data.IsFixedSize;
		}
	}

	/// <summary>
	/// Whether the collection is read only.
	/// </summary>
	public bool IsReadOnly {
		get {
			return ro;
		}
	}

	/// <summary>
	/// Removes the element at the given index.
	/// </summary>
	/// <param name="index">The index of the element to remove.</param>
	public void RemoveAt(int index) {
		if (ro) {
			throw new System.NotSupportedException("This collection is read-only");
		}

		((System.Collections.IList)data).RemoveAt(index);
	}

	public CalReportFilter this[int index] {
		// A new wrapper may be built on every read, so two reads of one index need not return the
		// same reference.
		get { return (CalReportFilter)wrapIfNeeded(data[index]); }
		set {
			if (ro) {
				throw new System.NotSupportedException("This collection is read-only");
			}

			data[index] = unwrapIfNeeded(value);
		}
	}

	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
		return new FileTransfer.WrappingEnumerator(data.GetEnumerator(), new FileTransfer.ItemWrapper(wrap));
	}

	/// <summary>
	/// Returns a copy of the list.
	/// </summary>
	public object Clone() {
		// A deep copy: every filter is cloned into a new backing list, and the copy keeps this
		// list's read-only flag.
		FileTransfer.ExtendedArrayList ba = new FileTransfer.ExtendedArrayList();
		for (int i = 0; i < Count; i++) {
			ba .Add (this[i] == null ? null : unwrapIfNeeded(this[i].Clone()));
		}
		return new CalReportFilterList(ba, ro);
	}


}

} //end of namespace
