/*
 * Presents an untyped IList of ConfigFile items as a typed list of AtomEntry objects. Reads wrap
 * each stored item with WrapItem, and writes unwrap each incoming value with UnwrapItem before
 * storing it, so the backing list keeps the unwrapped form. Null passes through unchanged both
 * ways. AtomEntryEnumerator and the non-generic enumerator apply the same WrapItem delegate as
 * each element is read rather than up front. A readOnly flag, fixed at construction, makes every
 * mutating member throw NotSupportedException, while lookups and enumeration still work.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;
using FileTransfer;

namespace nsoftware.BribeNex {
	/// <summary>
	/// Adapts an untyped enumerator to IEnumerator&lt;AtomEntry&gt;, converting an element through
	/// the wrap delegate only when Current is read, so nothing is wrapped for elements that are
	/// skipped.
	/// </summary>
	public class AtomEntryEnumerator : IEnumerator<AtomEntry> {
		IEnumerator enumerator;
		ItemWrapper wrap;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal AtomEntryEnumerator(IEnumerator enumerator, ItemWrapper wrap) {
			this.enumerator = enumerator;
			this.wrap = wrap;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected object WrapHelper(object o) {
			// Null elements come back as null without calling the delegate, so the delegate never
			// receives null.
			object ret = (o != null) ? this.wrap(o) : null;
			return ret;
		}

		public AtomEntry Current {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// The cast relies on the delegate returning an AtomEntry; with WrapItem, an
				// element that is neither AtomEntry nor ConfigFile fails inside WrapItem with
				// InvalidCastException.
				AtomEntry ret = (AtomEntry)WrapHelper(this.enumerator.Current);
				return ret;
			}
		}

		object IEnumerator.Current {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				object ret = (object)WrapHelper(this.enumerator.Current);
				return ret;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool MoveNext() {
			bool ret = this.enumerator.MoveNext();
			return ret;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Reset() {
			this.enumerator.Reset();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose() {
			// After Dispose the enumerator can no longer be used, because MoveNext, Current and
			// Reset all dereference the cleared field.
			this.enumerator = null;
		}
	}

	public sealed class AtomEntryList : ICloneable, IList<AtomEntry>, IList {
		/// <summary>
		/// Backing store holding unwrapped items; the constructor keeps the caller's reference, so
		/// changes made through this view are visible to whoever else holds that IList.
		/// </summary>
		IList list;
		bool readOnly;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal AtomEntryList(IList list, bool readOnly) {
			this.list = null;
			this.readOnly = false;

			this.list = list;
			this.readOnly = readOnly;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Add(AtomEntry value) {
			if (this.readOnly) {
				throw new System.NotSupportedException("This collection is read-only.");
			}
			this.list.Add(SafeUnwrap(value));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Contains(AtomEntry value) {
			bool ret = this.list.Contains(SafeUnwrap(value));
			return ret;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int IndexOf(AtomEntry value) {
			int ret = this.list.IndexOf(SafeUnwrap(value));
			return ret;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Insert(int index, AtomEntry value) {
			if (this.readOnly) {
				throw new System.NotSupportedException("This collection is read-only.");
			}
			this.list.Insert(index, SafeUnwrap(value));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Remove(AtomEntry value) {
			if (this.readOnly) {
				throw new System.NotSupportedException("This collection is read-only.");
			}
			// IList.Remove returns void, so membership is tested first to produce the bool result;
			// removing an absent item leaves the list unchanged and returns false.
			bool ret = this.list.Contains(SafeUnwrap(value));
			this.list.Remove(SafeUnwrap(value));
			return ret;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CopyTo( AtomEntry[] array, int index ) {
			// Enumerating this list already yields AtomEntry objects, and SafeWrap passes those
			// through unchanged. Copying stops at the end of the array instead of throwing: with 5
			// items, an array of length 4 and index 2, only items 0 and 1 are copied, into slots 2
			// and 3.
			foreach (object obj in this) {
				if (index >= array.Length) {
					break;
				}
				array.SetValue(SafeWrap(obj), index++);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IEnumerator<AtomEntry> GetEnumerator() {
			IEnumerator<AtomEntry> ret = new AtomEntryEnumerator(this.list.GetEnumerator(), 
			new ItemWrapper(WrapItem));
			return ret;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int Add(object value) {
			if (this.readOnly) {
				throw new System.NotSupportedException("This collection is read-only.");
			}
			// Returns the position reported by the backing list's Add.
			int ret = this.list.Add(SafeUnwrap(value));
			return ret;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Contains(object value) {
			bool ret = this.list.Contains(SafeUnwrap(value));
			return ret;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int IndexOf(object value) {
			int ret = this.list.IndexOf(SafeUnwrap(value));
			return ret;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Insert(int index, object value) {
			if (this.readOnly) {
				throw new System.NotSupportedException("This collection is read-only.");
			}
			this.list.Insert(index, SafeUnwrap(value));
		}

		object IList.this[int index] {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				object ret = SafeWrap(this.list[index]);
				return ret;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				if (this.readOnly) {
					throw new System.NotSupportedException("This collection is read-only.");
				}
				this.list[index] = SafeUnwrap(value);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Remove(object value) {
			if (this.readOnly) {
				throw new System.NotSupportedException("This collection is read-only.");
			}
			this.list.Remove(SafeUnwrap(value));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CopyTo(Array array, int index) {
			IEnumerator e = this.list.GetEnumerator();
			// Same bounded copy as the typed overload, but it reads the raw stored items and wraps
			// each one.
			while (e.MoveNext() && index < array.Length) {
				array.SetValue(SafeWrap(e.Current), index++);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static object WrapItem(object o) {
			// An item that is already an AtomEntry is returned as is; anything else is cast to
			// ConfigFile and given a new AtomEntry, so two reads of the same stored ConfigFile
			// give two distinct wrapper objects.
			object ret = (o is AtomEntry) ? o : new AtomEntry((ConfigFile)o);
			return ret;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static object UnwrapItem(object o) {
			// Inverse of WrapItem: a ConfigFile is stored as is, and anything else must be an
			// AtomEntry, whose Unwrap result is stored.
			object ret = (o is ConfigFile) ? o : ((AtomEntry)o).Unwrap();
			return ret;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private object SafeWrap(object o) {
			object ret = (o != null) ? WrapItem(o) : null;
			return ret;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private object SafeUnwrap(object o) {
			object ret = (o != null) ? UnwrapItem(o) : null;
			return ret;
		}

		public int Count {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				int ret = this.list.Count;
				return ret;
			}
		}

		public bool IsSynchronized {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				bool ret = this.list.IsSynchronized;
				return ret;
			}
		}

		public object SyncRoot {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				object ret = this.list.SyncRoot;
				return ret;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddRange(AtomEntryList coll) {
			// Adds clones rather than the source entries themselves, and goes through Add, so this
			// list's readOnly flag is enforced for each item.
			foreach (AtomEntry o in coll) {
				this.Add((AtomEntry)o.Clone());
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Clear() {
			if (this.readOnly) {
				throw new System.NotSupportedException("This collection is read-only.");
			}
			this.list.Clear();
		}

		public bool IsFixedSize {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				bool ret = this.list.IsFixedSize;
				return ret;
			}
		}

		public bool IsReadOnly {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				bool ret = this.readOnly;
				return ret;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveAt(int index) {
			if (this.readOnly) {
				throw new System.NotSupportedException("This collection is read-only.");
			}
			// No unwrapping is needed because removal is by position only.
			this.list.RemoveAt(index);
		}

		public AtomEntry this[int index] {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				AtomEntry ret = (AtomEntry)SafeWrap(this.list[index]);
				return ret;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				if (this.readOnly) {
					throw new System.NotSupportedException("This collection is read-only.");
				}
				this.list[index] = SafeUnwrap(value);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		IEnumerator IEnumerable.GetEnumerator() {
			// Non-generic enumeration wraps elements with the same WrapItem delegate as the typed
			// enumerator.
			IEnumerator ret = new WrappingEnumerator(this.list.GetEnumerator(), new ItemWrapper(WrapItem));
			return ret;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public object Clone() {
			ExtendedArrayList al = new ExtendedArrayList();
			// Builds a new backing list holding the unwrapped clone of each entry, with null
			// entries kept as null; the copy takes on this list's readOnly setting.
			for (int i = 0; i < this.Count; i++) {
				al.Add(this[i] == null ? null : SafeUnwrap(this[i].Clone()));
			}

			object ret = new AtomEntryList(al, this.readOnly);
			return ret;
		}
	}
}
