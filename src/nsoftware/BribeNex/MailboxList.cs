/*
 * Presents an untyped list of stored items as a list of Mailbox objects. Items are wrapped into
 * Mailbox values on reads and unwrapped on writes and lookups, so the inner list never receives
 * the wrapper itself. A read-only flag fixed at construction makes each mutating member throw
 * NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FileTransfer;

namespace nsoftware.BribeNex {
	public sealed class MailboxList : ICollection<Mailbox>, IList<Mailbox>, IList, ICloneable {
		/// <summary>
		/// The constructor keeps the caller's list reference, so changes made through either side
		/// are visible to both.
		/// </summary>
		private IList _list;
		private bool isROL;

		internal MailboxList(IList list, bool readOnly) { _list = list; isROL = readOnly; }

		public void Add(Mailbox value)  { if(isROL) throw new NotSupportedException(Messages.NotSupported_ReadOnly); _list.Add(UnwrapHelper(value)); }
		public bool Contains(Mailbox value) { return _list.Contains(UnwrapHelper(value)); }
		public int IndexOf(Mailbox value) { return _list.IndexOf(UnwrapHelper(value)); }
		public void Insert(int index, Mailbox value) { if(isROL) throw new NotSupportedException(Messages.NotSupported_ReadOnly); _list.Insert(index, UnwrapHelper(value)); }
		/// <summary>
		/// IList.Remove returns nothing, so membership is checked first. The result reports whether
		/// an equal item was present before removal.
		/// </summary>
		public bool Remove(Mailbox value) {
			if(isROL) throw new NotSupportedException(Messages.NotSupported_ReadOnly);
			bool contains = _list.Contains(UnwrapHelper(value));
			_list.Remove(UnwrapHelper(value));
			return contains;
		}
		/// <summary>
		/// Copying stops silently at the array's end instead of throwing. For example, with 5
		/// items, an array of length 4 and index 2, only the first two items land in slots 2 and 3.
		/// </summary>
		public void CopyTo(Mailbox[] array, int index) {
			System.Collections.IEnumerator e = this.GetEnumerator();
			while(e.MoveNext() && index < array.Length)
				array.SetValue(WrapHelper(e.Current), index++);
		}
		/// <summary>
		/// Reading Current builds a new Mailbox around the stored item unless that item is already
		/// a Mailbox.
		/// </summary>
		public IEnumerator<Mailbox> GetEnumerator() { return new MailboxEnumerator(_list.GetEnumerator(), WrapItem); }

		public int Add(Object value) {
			if(isROL) throw new NotSupportedException(Messages.NotSupported_ReadOnly);
			return _list.Add(UnwrapHelper(value));
		}
		public bool Contains(Object value) { return _list.Contains(UnwrapHelper(value)); }
		public int IndexOf(Object value) { return _list.IndexOf(UnwrapHelper(value)); }
		public void Insert(int index, Object value) {
			if(isROL) throw new NotSupportedException(Messages.NotSupported_ReadOnly);
			_list.Insert(index, UnwrapHelper(value));
		}
		Object IList.this[int index] {
			get { return WrapHelper(_list[index]); }
			set {
				if(isROL) throw new NotSupportedException(Messages.NotSupported_ReadOnly);
				_list[index] = UnwrapHelper(value);
			}
		}
		public void Remove(Object value) {
			if(isROL) throw new NotSupportedException(Messages.NotSupported_ReadOnly);
			_list.Remove(UnwrapHelper(value));
		}
		/// <summary>
		/// Enumerates the inner list directly and wraps each item here, with the same
		/// stop-at-array-end rule as the typed CopyTo.
		/// </summary>
		public void CopyTo(Array array, int index) {
			System.Collections.IEnumerator e = this._list.GetEnumerator();
			while(e.MoveNext() && index < array.Length)
				array.SetValue(WrapHelper(e.Current), index++);
		}
		// *** Wrap/unwrap items

		private static object WrapItem(object o) { return o is Mailbox ? o : new Mailbox((TriplePart)o); }
		/// <summary>
		/// A value that is neither TriplePart nor Mailbox fails this cast with
		/// InvalidCastException.
		/// </summary>
		private static object UnwrapItem(object o) { return o is TriplePart ? o : ((Mailbox)o).Unwrap(); }
		private object WrapHelper(object o) { return o == null ? null : WrapItem(o); }
		/// <summary>
		/// Null passes through in both directions, so the list can hold null entries and lookups
		/// for null match stored nulls.
		/// </summary>
		private object UnwrapHelper(object o) { return o == null ? null : UnwrapItem(o); }

		public int Count { get { return _list.Count; } }
		public bool IsSynchronized { get { return _list.IsSynchronized; } }
		public object SyncRoot { get { return _list.SyncRoot; } }

		/// <summary>
		/// Adds clones rather than the caller's objects. A null entry in coll fails at Clone, and a
		/// read-only target throws on the first item.
		/// </summary>
		public void AddRange(MailboxList coll) {
			foreach(Mailbox item in coll)
				Add((Mailbox)item.Clone());
		}

		public void Clear() { if(isROL) throw new NotSupportedException(Messages.NotSupported_ReadOnly); _list.Clear();  }
		public bool IsFixedSize { get { return _list.IsFixedSize; } }
		public bool IsReadOnly { get { return isROL; } }
		public void RemoveAt(int index) {
			if(isROL) throw new NotSupportedException(Messages.NotSupported_ReadOnly);
			_list.RemoveAt(index);
		}
		public Mailbox this[int index] {
			get { return (Mailbox)WrapHelper(_list[index]); }
			set {
				if(isROL) throw new NotSupportedException(Messages.NotSupported_ReadOnly);
				_list[index] = UnwrapHelper(value);
			}
		}
		IEnumerator IEnumerable.GetEnumerator() { return new WrappingEnumerator(_list.GetEnumerator(), WrapItem); }

		/// <summary>
		/// Create a deep copy of a MailboxList object
		/// </summary>
		/// <returns>The MailboxList clone</returns>
		public object Clone() {
			// Each item is cloned, unwrapped and stored in a new ExtendedArrayList, and the copy
			// keeps this list's read-only flag.
			ExtendedArrayList result = new ExtendedArrayList();
			for(int i = 0; i < this.Count; i++)
				result.Add(this[i] == null ? null : UnwrapHelper(this[i].Clone()));

			return new MailboxList(result, isROL);
		}
	}
}
