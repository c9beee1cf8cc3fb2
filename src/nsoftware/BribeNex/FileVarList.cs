/*
 * Presents an untyped inner list as a list of FileVar, converting on every crossing. Values going
 * in pass through Wrap, which calls Unwrap and stores a FileTransfer.MimePart as it is. Values
 * coming out pass through WrapHelper, which wraps each stored item that is not already a FileVar
 * in a new FileVar on every read. The readOnly flag is fixed at construction and makes every
 * mutating member throw NotSupportedException, while reads, Contains and IndexOf still work. Clone
 * builds a new ExtendedArrayList from per-item clones.
 */
using System;
using System.Collections.Generic;
using System.Collections;
namespace nsoftware.BribeNex {
public sealed class FileVarList : ICloneable, IList<FileVar>, IList {
	System.Collections.IList l;
	/// <summary>
	/// IsReadOnly reports this flag, while IsFixedSize comes from the inner list.
	/// </summary>
	bool readOnly;

	internal FileVarList(System.Collections.IList list, bool readOnly) {
		l = null;
		this.readOnly = false;
		l = list;
		this.readOnly = readOnly;
	}



	public void Add(FileVar value) {
		if (readOnly) {
			throw (new System.NotSupportedException(StringTable.StringTable.Get(284716)));
		}
		l.Add(Wrap(value));
	}

	public bool Contains(FileVar value) {
		// The comparison uses the stored form of the value, so matching follows the inner list's
		// equality for that form rather than FileVar identity.
		bool result1 = l.Contains(Wrap(value));
		return result1;
	}

	public int IndexOf(FileVar value) {
		int result2 = l.IndexOf(Wrap(value));
		return result2;
	}

	public void Insert(int index, FileVar value) {
		if (readOnly) {
			throw (new System.NotSupportedException(StringTable.StringTable.Get(284716)));
		}
		l.Insert(index, Wrap(value));
	}

	/// <summary>
	/// The presence check comes first because the non-generic Remove returns nothing; the result is
	/// true only if the stored form was found.
	/// </summary>
	public bool Remove(FileVar value) {
		bool result3, result4;
		if (readOnly) {
			throw (new System.NotSupportedException(StringTable.StringTable.Get(284716)));
		}
		result3 = l.Contains(Wrap(value));
		l.Remove(Wrap(value));
		result4 = result3;
		return result4;
	}



	public void CopyTo(FileVar[] array, int index) {
		System.Collections.IEnumerator e = GetEnumerator();
		// Copying stops when the source runs out or the array ends, so 5 items copied into a
		// 4-slot array at index 2 fill only slots 2 and 3. Items here are already FileVar, so
		// NullWrapHelper passes them through unchanged.
		for (; e.MoveNext() && index < array.Length; array.SetValue((FileVar)NullWrapHelper(e.Current), index++)) {;}
	}

	public IEnumerator<FileVar> GetEnumerator() {
		// WrapHelper serves as the ItemWrapper delegate, and FileVarEnumerator calls it only for
		// non-null items.
		IEnumerator<FileVar> result5 = new FileVarEnumerator(l.GetEnumerator(), WrapHelper);
		return result5;
	}


	public int Add(object value) {
		int result6;
	if (readOnly) {
			throw (new System.NotSupportedException(StringTable.StringTable.Get(284716)));
		}
		result6 = l.Add(Wrap(value));
		return result6;
	}

	public bool Contains(object value) {
		bool result7 = l.Contains(Wrap(value));
		return result7;
	}

	public int IndexOf(object value) {
		int result8 = l.IndexOf(Wrap(value));
		return result8;
	}

	public void Insert(int index, object value) {
		if (readOnly) {
			throw (new System.NotSupportedException(StringTable.StringTable.Get(284716)));
		}
		l.Insert(index, Wrap(value));
	}

	object IList.this [int index] {
		get {
			object result9 = NullWrapHelper(l[index]);
			return result9;
		}
		set {
			if (readOnly) {
				throw (new System.NotSupportedException(StringTable.StringTable.Get(284716)));
			}
			l[index] = Wrap(value);
		}
	}

	public void Remove(object value) {
		if (readOnly) {
			throw (new System.NotSupportedException(StringTable.StringTable.Get(284716)));
		}
		l.Remove(Wrap(value));
	}

	public void CopyTo(System.Array array, int index) {
		System.Collections.IEnumerator e = l.GetEnumerator();
		// This overload reads the inner list directly, so NullWrapHelper does the wrapping here.
		for (; e.MoveNext() && index < array.Length; array.SetValue((FileVar)NullWrapHelper(e.Current), index++)) {;}
	}

	/// <summary>
	/// Leaves a FileVar as it is and wraps anything else as a MimePart, so a stored item of another
	/// type throws InvalidCastException. Null is not guarded here; NullWrapHelper adds that check.
	/// </summary>
	static object WrapHelper(object o) {
		object result10;
		if (o is FileVar) {
			result10 = o;
		} else {
			result10 = new FileVar((FileTransfer.MimePart)o);
		}
		return result10;
	}
	/// <summary>
	/// Mirrors WrapHelper: a MimePart passes through, and anything else must be a FileVar or the
	/// cast throws.
	/// </summary>
	static object Unwrap(object o) {
		object result11;
		if (o is FileTransfer.MimePart) {
			result11 = o;
		} else {
			result11 = ((FileVar)o).Unwrap();
		}
		return result11;
	}

	object NullWrapHelper(object o) {
		object result12;
	if (o != null) {
			result12 = WrapHelper(o);
		} else {
			result12 = null;
		}
		object result13 = result12;
		return result13;
	}

	/// <summary>
	/// Converts toward the stored form by calling Unwrap, and stores null as null.
	/// </summary>
	object Wrap(object o) {
		object result14;
	if (o != null) {
			result14 = Unwrap(o);
		} else {
			result14 = null;
		}
		object result15 = result14;
		return result15;
	}


	public int Count {
		get {
			int result16 = l.Count;
			return result16;
		}
	}


	public bool IsSynchronized {
		get {
			bool result17 = l.IsSynchronized;
			return result17;
		}
	}

	public object SyncRoot {
		get {
			object result18 = l.SyncRoot;
			return result18;
		}
	}

	/// <summary>
	/// Adds a clone of each item rather than the item itself, and each Add goes through the
	/// readOnly check.
	/// </summary>
	public void AddRange(FileVarList coll) {
		foreach (FileVar o in coll) {
			Add((FileVar)o.Clone());
		}
	}

	public void Clear() {
		if (readOnly) {
			throw (new System.NotSupportedException(StringTable.StringTable.Get(284716)));
		}
		l.Clear();
	}


	public bool IsFixedSize {
		get {
			bool result19 = l.IsFixedSize;
			return result19;
		}
	}

	public bool IsReadOnly {
		get {
			bool result20 = readOnly;
			return result20;
		}
	}

	public void RemoveAt(int index) {
		if (readOnly) {
			throw (new System.NotSupportedException(StringTable.StringTable.Get(284716)));
		}
		l.RemoveAt(index);
	}

	public FileVar this [int index] {
		get {
			FileVar result21 = (FileVar)NullWrapHelper(l[index]);
			return result21;
		}
		set {
			if (readOnly) {
				throw (new System.NotSupportedException(StringTable.StringTable.Get(284716)));
			}
			l[index] = Wrap(value);
		}
	}


	/// <summary>
	/// The non-generic path uses FileTransfer.WrappingEnumerator instead of FileVarEnumerator, with
	/// the same WrapHelper delegate.
	/// </summary>
	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
		System.Collections.IEnumerator result22 = new FileTransfer.WrappingEnumerator(l.GetEnumerator(), new FileTransfer.ItemWrapper(WrapHelper));
		return result22;
	}

	public Object Clone() {
		object result23;
		FileTransfer.ExtendedArrayList a = new FileTransfer.ExtendedArrayList();
		for (int i = 0; i < this.Count; i++) {
			// Null entries stay null. Every other entry comes from FileVar.Clone and is converted
			// back to stored form, and the copy keeps this list's readOnly flag.
			a.Add(this[i] == null ? null : Wrap(this[i].Clone()));
		}
		result23 = new FileVarList(a, this.readOnly);
		return result23;
	}
}
}
