/*
 * Presents a list of internal FileTransfer.Envelope items as a typed list of LDAPAttribute
 * objects, converting items in both directions. Reads go through Wrap, which builds an
 * LDAPAttribute around each stored Envelope. Writes go through Unwrap, which stores the
 * attribute's unwrapped value in the backing list. A read-only flag fixed at construction blocks
 * every mutating member. Enumeration wraps elements lazily, as they are read, through
 * LDAPAttributeEnumerator or WrappingEnumerator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace nsoftware.BribeNex {
	public sealed class LDAPAttributeList : ICloneable, IList<LDAPAttribute>, IList {
		/// <summary>
		/// Backing list of unwrapped items, kept by reference rather than copied, so changes made
		/// by any other holder of the same list show up here.
		/// </summary>
		private IList wrappedList;
		/// <summary>
		/// Set only by the constructor; when true, Add, Insert, Remove, RemoveAt, Clear and both
		/// indexer setters throw NotSupportedException.
		/// </summary>
		private bool isReadOnly = false;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal LDAPAttributeList(IList list, bool readOnly) {
			wrappedList = list;
			isReadOnly = readOnly;
		}

		// helper method for wrapping and unwrapping object
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static object Wrap(object o) {
			// Items already wrapped pass through unchanged; anything else must be an Envelope or
			// the cast throws InvalidCastException. A new LDAPAttribute is built on each call, so
			// reading the same slot twice gives two distinct wrapper objects.
			if (o is LDAPAttribute) return o;
			else return new LDAPAttribute((FileTransfer.Envelope)o);
		}
		// helper method for wrapping and unwrapping object
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static object Unwrap(object o) {
			// Mirror of Wrap: a bare Envelope is stored as is, an LDAPAttribute is replaced by the
			// value its Unwrap returns, and any other type fails the cast.
			if (o is FileTransfer.Envelope) return o;
			else return ((LDAPAttribute)o).Unwrap();
		}
		// helper method for wrapping and unwrapping object

		[MethodImpl(MethodImplOptions.NoInlining)]
		private object WrapHelper(object o) {
			// Null is passed through untouched, so null slots survive a round trip without
			// reaching the cast in Wrap.
			return (o == null) ? null : Wrap( o );
		}
		// helper method for wrapping and unwrapping object
		[MethodImpl(MethodImplOptions.NoInlining)]
		private object UnwrapHelper(object o) {
			return (o == null) ? null : Unwrap( o );
		}
public int Count {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return wrappedList.Count; }
}
public bool IsSynchronized {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return wrappedList.IsSynchronized; }
}
public object SyncRoot {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return wrappedList.SyncRoot; }
}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddRange(LDAPAttributeList coll) {
			// Each element of coll is cloned and added through Add, so the read-only check still
			// applies and a read-only list throws at the first element; an empty coll adds
			// nothing.
			foreach (LDAPAttribute elem in coll) this.Add((LDAPAttribute)elem.Clone());
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Clear() {
			if (isReadOnly) throw new NotSupportedException("The list is read-only");
			wrappedList.Clear();
		}
public bool IsFixedSize {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return wrappedList.IsFixedSize; }
}
public bool IsReadOnly {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return isReadOnly; }
}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveAt(int index) {
			if (isReadOnly) throw new NotSupportedException("The list is read-only");
			wrappedList.RemoveAt(index);
		}
public LDAPAttribute this[int index] {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return (LDAPAttribute)WrapHelper(wrappedList[index]); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		set {
			if (isReadOnly) throw new NotSupportedException("The list is read-only");
			wrappedList[index] = UnwrapHelper(value);
		}
}
		[MethodImpl(MethodImplOptions.NoInlining)]
		IEnumerator IEnumerable.GetEnumerator() {
			// The static Wrap is handed over as the ItemWrapper delegate, so each element is
			// converted only when the enumerator reads it.
			return new FileTransfer.WrappingEnumerator(wrappedList.GetEnumerator(), new FileTransfer.ItemWrapper(Wrap));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Add(LDAPAttribute value) {
			if (isReadOnly) throw new NotSupportedException("The list is read-only");
			wrappedList.Add(UnwrapHelper(value));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Contains(LDAPAttribute value) {
			return wrappedList.Contains(UnwrapHelper(value));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CopyTo(LDAPAttribute[] array, int index) {
			IEnumerator enumerator = GetEnumerator();
			// Copying stops without throwing when either the list or the array runs out: five
			// items copied into a length-4 array at index 2 fill slots 2 and 3 only.
			while(enumerator.MoveNext() && index < array.Length)
				array.SetValue((LDAPAttribute)enumerator.Current, index++);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int IndexOf(LDAPAttribute value) {
			return wrappedList.IndexOf(UnwrapHelper(value));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Insert(int index, LDAPAttribute value) {
			if (isReadOnly) throw new NotSupportedException("The list is read-only");
			wrappedList.Insert(index, UnwrapHelper(value));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Remove(LDAPAttribute value) {
			if (isReadOnly) throw new NotSupportedException("The list is read-only");
			// The result records whether the item was present before removal, because the untyped
			// Remove on the backing list returns nothing.
			bool removed = wrappedList.Contains(UnwrapHelper(value));
			wrappedList.Remove(UnwrapHelper(value));
			return removed;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int Add(object value) {
			if (isReadOnly) throw new NotSupportedException("The list is read-only");
			return wrappedList.Add(UnwrapHelper(value));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Contains(object value) {
			return wrappedList.Contains(UnwrapHelper(value));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int IndexOf(object value) {
			return wrappedList.IndexOf(UnwrapHelper(value));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Insert(int index, object value) {
			if (isReadOnly) throw new NotSupportedException("The list is read-only");
			wrappedList.Insert(index, UnwrapHelper(value));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IEnumerator<LDAPAttribute> GetEnumerator() {
			return new LDAPAttributeEnumerator(wrappedList.GetEnumerator(), new FileTransfer.ItemWrapper(Wrap));
		}
		object IList.this[int index] {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return WrapHelper( wrappedList[index] ); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				if (isReadOnly) throw new NotSupportedException("The list is read-only");
				wrappedList[index] = UnwrapHelper(value);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Remove(object value) {
			if (isReadOnly) throw new NotSupportedException("The list is read-only");
			wrappedList.Remove(UnwrapHelper(value));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CopyTo(Array array, int index) {
			IEnumerator enumerator = wrappedList.GetEnumerator();
			// Same truncating loop as the typed CopyTo, but it reads the backing list directly and
			// wraps each element itself.
			while(enumerator.MoveNext() && index < array.Length)
				array.SetValue(WrapHelper(enumerator.Current), index++);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public object Clone() {
			FileTransfer.ExtendedArrayList arr = new FileTransfer.ExtendedArrayList();
			// Each attribute is cloned and unwrapped into a new ExtendedArrayList, null slots stay
			// null, and the read-only flag carries over to the copy.
			for (int i = 0; i < this.Count; i++) arr.Add( this[i] == null ? null : UnwrapHelper(this[i].Clone()) );
			return new LDAPAttributeList(arr, this.isReadOnly);
		}
	}

	/// <summary>
	/// Adapts an untyped enumerator to IEnumerator&lt;LDAPAttribute&gt; by applying the wrapper
	/// delegate to each element; both Current properties convert again on every access.
	/// </summary>
	public class LDAPAttributeEnumerator : IEnumerator<LDAPAttribute> {
		private IEnumerator wrappedEnumerator;
		private FileTransfer.ItemWrapper wrapper;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal LDAPAttributeEnumerator(IEnumerator enumerator, FileTransfer.ItemWrapper wrap) {
			wrappedEnumerator = enumerator;
			this.wrapper = wrap;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected object WrapHelper(object o) {
			// Null elements skip the delegate and come back as null.
			return (o != null) ? wrapper(o) : null;
		}
		public LDAPAttribute Current {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return (LDAPAttribute)WrapHelper(wrappedEnumerator.Current); }
		}
		object IEnumerator.Current {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return WrapHelper(wrappedEnumerator.Current); }
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool MoveNext() {
			return wrappedEnumerator.MoveNext();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Reset() {
			wrappedEnumerator.Reset();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose() {
			// Only drops the reference to the underlying enumerator; nothing is disposed on it.
			wrappedEnumerator = null;
		}
	}
}
