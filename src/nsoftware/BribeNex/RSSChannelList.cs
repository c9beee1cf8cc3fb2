/*
 * Presents an untyped list of FileTransfer.StringList objects as a list of RSSChannel. Each
 * incoming channel is unwrapped to its StringList before it is stored or searched, and each stored
 * item is wrapped again on the way out, so items added through this class are kept as StringList
 * or null. Every mutating member checks the read-only flag first and throws NotSupportedException
 * when it is set, while reads delegate to the wrapped list.
 */
using System;
using System.Collections;


namespace nsoftware.BribeNex
{
	public sealed class RSSChannelList:System.ICloneable, System.Collections.Generic.IList<RSSChannel>, System.Collections.IList {
		private System.Collections.IList m_list;
		private bool m_readOnly;
		
		/// <summary>
		/// The list is kept by reference, not copied, so the code that owns it sees every change
		/// made here, and this list sees every change made there.
		/// </summary>
		internal RSSChannelList(System.Collections.IList list, bool readOnly) {
			m_list = null;
			m_readOnly = false;
			m_list = list;
			m_readOnly = readOnly;
		}

		public void Add(RSSChannel value) {
			if (m_readOnly) {
				throw new System.NotSupportedException(Messages.GetMessage(201));
			}
			m_list.Add(UnwrapOrNull(value));
		}
		public bool Contains(RSSChannel value) {
			return m_list.Contains(UnwrapOrNull(value));
		}
		public int IndexOf(RSSChannel value) {
			return m_list.IndexOf(UnwrapOrNull(value));
		}
		public void Insert(int index, RSSChannel value) {
			if (m_readOnly) {
				throw new System.NotSupportedException(Messages.GetMessage(201));
			}
			m_list.Insert(index, UnwrapOrNull(value));
		}
		public bool Remove(RSSChannel value) {
			if (m_readOnly) {
				throw new System.NotSupportedException(Messages.GetMessage(201));
			}
			// Presence is checked before removal because IList.Remove returns nothing; the result
			// is true only if the unwrapped value was in the list.
			bool containsValue = m_list.Contains(UnwrapOrNull(value));
			m_list.Remove(UnwrapOrNull(value));
			return containsValue;
		}
		/// <summary>
		/// Copies until the source or the array runs out, so a short array gets a partial copy with
		/// no exception. Wrap passes an RSSChannel through unchanged, so an item that is already
		/// wrapped is not wrapped again.
		/// </summary>
		public void CopyTo(RSSChannel[] array, int index) {
			System.Collections.IEnumerator enumerator = GetEnumerator();
			while (enumerator.MoveNext() && index < array.Length)
				array.SetValue(WrapOrNull(enumerator.Current), index++);
		}
		public System.Collections.Generic.IEnumerator<RSSChannel> GetEnumerator() {
			return new RSSChannelEnumerator(m_list.GetEnumerator(), new FileTransfer.ItemWrapper(Wrap));
		}
		
		public int Add(object value) {
			if (m_readOnly) {
				throw new System.NotSupportedException(Messages.GetMessage(201));
			}
			return m_list.Add(UnwrapOrNull(value));
		}

		public bool Contains(object value) {
			return m_list.Contains(UnwrapOrNull(value));
		}

		public int IndexOf(object value) {
			return m_list.IndexOf(UnwrapOrNull(value));
		}

		public void Insert(int index, object value) {
			if (m_readOnly) {
				throw new System.NotSupportedException(Messages.GetMessage(201));
			}
			m_list.Insert(index, UnwrapOrNull(value));
		}


		object System.Collections.IList.this[int index] {
			get {
				return WrapOrNull(m_list[index]);
			}
			set {
				if (m_readOnly) {
					throw new System.NotSupportedException(Messages.GetMessage(201));
				}
				m_list[index] = UnwrapOrNull(value);
			}
		}

		public void Remove(object value) {
			if (m_readOnly) {
				throw new System.NotSupportedException(Messages.GetMessage(201));
			}
			m_list.Remove(UnwrapOrNull(value));
		}

		public void CopyTo(System.Array array, int index) {
			System.Collections.IEnumerator enumerator = m_list.GetEnumerator();
			while (enumerator.MoveNext() && index < array.Length)
				array.SetValue(WrapOrNull(enumerator.Current), index++);
		}

		
		/// <summary>
		/// Each call on a stored StringList creates a new RSSChannel, so two reads of the same
		/// index give distinct wrappers that share one StringList, and setting a property on either
		/// changes the stored item. Any other type fails the cast with InvalidCastException.
		/// </summary>
		private static object Wrap(object obj) {
			if (obj is RSSChannel)
				return obj;
			else
				return new RSSChannel((FileTransfer.StringList)obj);
		}
		/// <summary>
		/// An RSSChannel yields its inner StringList, so Contains, IndexOf and Remove match on the
		/// StringList, not on the wrapper instance. Any other type fails the cast with
		/// InvalidCastException.
		/// </summary>
		private static object Unwrap(object obj) {
			if (obj is FileTransfer.StringList)
				return obj;
			else
				return ((RSSChannel)obj).Unwrap();
		}
		/// <summary>
		/// This produces a channel wrapper, which is the form returned to callers. Null maps to
		/// null.
		/// </summary>
		private object WrapOrNull(object obj) {
			return
				obj == null ? null : Wrap(obj);
		}
		private object UnwrapOrNull(object obj) {
			return
				obj == null ? null : Unwrap(obj);
		}
		public int Count { 
		get {
			return m_list.Count;
		}
	}

		public bool IsSynchronized { 
		get {
			return m_list.IsSynchronized;
		}
	}

		public object SyncRoot { 
		get {
			return m_list.SyncRoot;
		}
	}

		/// <summary>
		/// Each channel is cloned before it is added, so this list and coll share no StringList
		/// objects. The read-only check in Add runs for each item.
		/// </summary>
		public void AddRange(RSSChannelList coll) {
		
			foreach (RSSChannel value in coll)
				Add((RSSChannel) value.Clone());
		
	}

		public void Clear() {
		if (m_readOnly) {
			throw new System.NotSupportedException(Messages.GetMessage(201));
		}
		
			m_list.Clear();
		
	}

		public bool IsFixedSize { 
		get {
			return m_list.IsFixedSize;
		}
	}

		/// <summary>
		/// Reports this wrapper's flag, which may differ from the underlying list's own IsReadOnly.
		/// </summary>
		public bool IsReadOnly { 
		get {
			return m_readOnly;
		}
	}

		public void RemoveAt(int index) {
		if (m_readOnly) {
			throw new System.NotSupportedException(Messages.GetMessage(201));
		}
		
			m_list.RemoveAt(index);
		
	}

		public RSSChannel this [int index] {
		get {
			return (RSSChannel) WrapOrNull(m_list[index]);
		}
		set {
		if (m_readOnly) {
			throw new System.NotSupportedException(Messages.GetMessage(201));
		}
		
			m_list[index] = UnwrapOrNull(value);
		
	}
	}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
			return new FileTransfer.WrappingEnumerator(m_list.GetEnumerator(), new FileTransfer.ItemWrapper(Wrap));
		}

		/// <summary>
		/// Makes a deep copy: every item is cloned and its StringList is stored in a new
		/// ExtendedArrayList, null items stay null, and the read-only flag carries over. A two-item
		/// list yields two new StringList objects, none shared with this list.
		/// </summary>
		public object Clone() {
			System.Collections.IList newList = new FileTransfer.ExtendedArrayList();
			int i = 0;
			while (i < Count) {
				RSSChannel item = this[i];
				newList.Add(item == null ? null : UnwrapOrNull(item.Clone()));
				i++;
			}
			return new RSSChannelList(newList, m_readOnly);
		}
	}

}
