/*
 * Presents a non-generic list of stored FileTransfer.ScopedKey items as typed MessageRecipient
 * values. Items are unwrapped on the way in and wrapped on the way out. A read-only flag, fixed at
 * construction, makes every mutating member throw NotSupportedException. Enumeration goes through
 * MessageRecipientEnumerator, which applies the same static wrap delegate to each raw item it
 * yields. DirEntry separately exposes one FileTransfer.FileEntry through read-only properties and
 * forwards Dispose, Clone and descriptive-property queries to it.
 */
using FileTransfer;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace nsoftware.BribeNex
{
	public sealed class MessageRecipientList : System.ICloneable, System.Collections.Generic.IList<MessageRecipient>,
		System.Collections.Generic.ICollection<MessageRecipient>, System.Collections.Generic.IEnumerable<MessageRecipient>,
		System.Collections.IList, System.Collections.ICollection, System.Collections.IEnumerable
	{
		/// <summary>
		/// The backing store holds unwrapped items. When a stored item is not already a
		/// MessageRecipient, each read builds a new wrapper, so two reads of one index can return
		/// different objects.
		/// </summary>
		private System.Collections.IList _list;
		/// <summary>
		/// Only this class's mutating members check the flag; the underlying list itself is not
		/// made read-only.
		/// </summary>
		private bool _readOnly;

		/// <summary>
		/// Keeps the caller's list by reference rather than copying it, so changes made here and by
		/// the list's owner are visible to both.
		/// </summary>
		internal MessageRecipientList(System.Collections.IList list, bool readOnly) : base()
		{
			_list = null;
			_readOnly = false;
			_list = list;
			_readOnly = readOnly;

		}

		public void Add(MessageRecipient value)
		{
			if (_readOnly)
			{
				throw new System.NotSupportedException(@"This list is Read Only and cannot be modified.");
			}
			// Stores the unwrapped form, and a null value is stored as null.
			_list.Add(this.UnwrapHelper(value));

		}
		public bool Contains(MessageRecipient value)
		{
			// Contains and IndexOf compare the unwrapped values, so results depend on the equality
			// of the underlying objects, not of the MessageRecipient wrappers.
			return _list.Contains(this.UnwrapHelper(value));

		}
		public int IndexOf(MessageRecipient value)
		{
			return _list.IndexOf(this.UnwrapHelper(value));

		}
		public void Insert(int index, MessageRecipient value)
		{
			if (_readOnly)
			{
				throw new System.NotSupportedException(@"This list is Read Only and cannot be modified.");
			}
			_list.Insert(index, this.UnwrapHelper(value));

		}
		public bool Remove(MessageRecipient value)
		{
			if (_readOnly)
			{
				throw new System.NotSupportedException(@"This list is Read Only and cannot be modified.");
			}
			// Membership is tested before removing because IList.Remove returns nothing, and
			// ICollection<T>.Remove must report whether an item was removed.
			bool ret = _list.Contains(this.UnwrapHelper(value));
			_list.Remove(this.UnwrapHelper(value));
			return ret;

		}
		public void CopyTo(MessageRecipient[] array, int index)
		{
			// Copying stops when either the list or the array runs out, so a short array gets
			// truncated output instead of an exception. For example, five items copied into a
			// four-slot array starting at index 1 fill slots 1 to 3 only.
			System.Collections.IEnumerator enumerator = this.GetEnumerator();
			while (enumerator.MoveNext() && index < array.Length)
			{
				array.SetValue(((MessageRecipient)(this.WrapHelper(enumerator.Current))), index++);
			}

		}
		public System.Collections.Generic.IEnumerator<MessageRecipient> GetEnumerator()
		{
			// Passes the static wrapper as a delegate, so each raw item is converted only when
			// Current is read.
			return new MessageRecipientEnumerator(_list.GetEnumerator(), new FileTransfer.ItemWrapper(WrapHelperStatic));

		}
		public int Add(object value)
		{
			if (_readOnly)
			{
				throw new System.NotSupportedException(@"This list is Read Only and cannot be modified.");
			}
			// Returns the position reported by the backing list for the new item.
			return _list.Add(this.UnwrapHelper(value));

		}
		public bool Contains(object value)
		{
			return _list.Contains(this.UnwrapHelper(value));

		}
		public int IndexOf(object value)
		{
			return _list.IndexOf(this.UnwrapHelper(value));

		}
		public void Insert(int index, object value)
		{
			if (_readOnly)
			{
				throw new System.NotSupportedException(@"This list is Read Only and cannot be modified.");
			}
			_list.Insert(index, this.UnwrapHelper(value));

		}
		object System.Collections.IList.this[int index]
		{
			get
			{
				return this.WrapHelper(_list[index]);

			}
			set
			{
				if (_readOnly)
				{
					throw new System.NotSupportedException(@"This list is Read Only and cannot be modified.");
				}
				_list[index] = this.UnwrapHelper(value);

			}
		}
		public void Remove(object value)
		{
			if (_readOnly)
			{
				throw new System.NotSupportedException(@"This list is Read Only and cannot be modified.");
			}
			_list.Remove(this.UnwrapHelper(value));

		}
		public void CopyTo(System.Array array, int index)
		{
			System.Collections.IEnumerator enumerator = _list.GetEnumerator();
			while (enumerator.MoveNext() && index < array.Length)
			{
				array.SetValue(((MessageRecipient)(this.WrapHelper(enumerator.Current))), index++);
			}

		}
		/// <summary>
		/// Anything already a MessageRecipient passes through; every other item is cast to
		/// ScopedKey, so an item of any other type throws InvalidCastException here.
		/// </summary>
		private static object WrapHelperStatic(object o)
		{
			return (o is MessageRecipient) ? ((object)(o)) : ((object)(new MessageRecipient((FileTransfer.ScopedKey)o)));

		}
		private object WrapHelper(object o)
		{
			// The null guard sits outside the static helper so that null slots read back as null
			// rather than being wrapped.
			return ((o != null) ? WrapHelperStatic(o) : null);

		}
		private static object UnwrapHelperStatic(object o)
		{
			// Reverse of WrapHelperStatic: a raw ScopedKey passes through, and anything else must
			// be a MessageRecipient, which is reduced through its Unwrap.
			return (o is FileTransfer.ScopedKey) ? ((object)(o)) : ((object)(((MessageRecipient)o).Unwrap()));

		}
		private object UnwrapHelper(object o)
		{
			return ((o != null) ? UnwrapHelperStatic(o) : null);

		}
		public int Count
		{
			get
			{
				return _list.Count;

			}
		}
		public bool IsSynchronized
		{
			get
			{
				return _list.IsSynchronized;

			}
		}
		public object SyncRoot
		{
			get
			{
				return _list.SyncRoot;

			}
		}
		/// <summary>
		/// Adds a clone of each item rather than the item itself, and each Add still checks the
		/// read-only flag.
		/// </summary>
		public void AddRange(MessageRecipientList coll)
		{
			foreach (MessageRecipient o in coll)
			{
				this.Add(((MessageRecipient)o.Clone()));
			}

		}
		public void Clear()
		{
			if (_readOnly)
			{
				throw new System.NotSupportedException(@"This list is Read Only and cannot be modified.");
			}
			_list.Clear();

		}
		public bool IsFixedSize
		{
			get
			{
				return _list.IsFixedSize;

			}
		}
		public bool IsReadOnly
		{
			get
			{
				return _readOnly;

			}
		}
		public void RemoveAt(int index)
		{
			if (_readOnly)
			{
				throw new System.NotSupportedException(@"This list is Read Only and cannot be modified.");
			}
			_list.RemoveAt(index);

		}
		/// <summary>
		/// Typed indexer used by Clone. Reading wraps the stored item; writing unwraps the value
		/// and is blocked when the list is read-only.
		/// </summary>
		public MessageRecipient this[int index]
		{
			get
			{
				return ((MessageRecipient)(this.WrapHelper(_list[index])));

			}
			set
			{
				if (_readOnly)
				{
					throw new System.NotSupportedException(@"This list is Read Only and cannot be modified.");
				}
				_list[index] = this.UnwrapHelper(value);

			}
		}
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return new FileTransfer.WrappingEnumerator(_list.GetEnumerator(), new FileTransfer.ItemWrapper(WrapHelperStatic));

		}
		/// <summary>
		/// Builds a fresh ExtendedArrayList of unwrapped clones, keeps null slots as null, and
		/// gives the copy the same read-only flag as this list.
		/// </summary>
		public object Clone()
		{
			FileTransfer.ExtendedArrayList wrapped = new FileTransfer.ExtendedArrayList();
			for (int i = 0; i < Count; i++)
			{
				wrapped.Add(this[i] == null ? null : UnwrapHelper(this[i].Clone()));
			}
			return new MessageRecipientList(wrapped, _readOnly);

		}
	}

	/// <summary>
	/// Turns a raw enumerator into typed MessageRecipient values by calling the supplied wrap
	/// delegate on each non-null Current. MoveNext and Reset go straight to the underlying
	/// enumerator.
	/// </summary>
	public class MessageRecipientEnumerator : System.Collections.Generic.IEnumerator<MessageRecipient>,
		System.IDisposable, System.Collections.IEnumerator
	{
		private System.Collections.IEnumerator _enumerator;
		private FileTransfer.ItemWrapper _wrap;

		internal MessageRecipientEnumerator(System.Collections.IEnumerator enumerator, FileTransfer.ItemWrapper wrap) : base()
		{
			_enumerator = null;
			_enumerator = enumerator;
			_wrap = wrap;

		}
		protected object WrapHelper(object o)
		{
			return ((o != null) ? _wrap((o)) : null);

		}
		public MessageRecipient Current
		{
			get
			{
				return ((MessageRecipient)(this.WrapHelper(_enumerator.Current)));

			}
		}
		object System.Collections.IEnumerator.Current
		{
			get
			{
				return this.WrapHelper(_enumerator.Current);

			}
		}
		public bool MoveNext()
		{
			return _enumerator.MoveNext();

		}
		public void Reset()
		{
			_enumerator.Reset();

		}


		/// <summary>
		/// Only drops the reference; the underlying enumerator is not itself disposed, and this
		/// enumerator can't be used afterwards.
		/// </summary>
		public void Dispose()
		{
			_enumerator = null;

		}


	}

	/// <summary>
	/// Read-only view of one directory listing entry. Only ProtocolException is converted to
	/// BribeNexException, and other exceptions pass through unchanged.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class DirEntry : System.ICloneable, System.IDisposable, FileTransfer.IDescriptiveProps
	{
		/// <summary>
		/// The wrapped entry that every property reads from; Dispose sets it to null.
		/// </summary>
		private FileTransfer.FileEntry m_unmanaged;
		public DirEntry() : base()
		{
			m_unmanaged = null;
			m_unmanaged = new FileTransfer.FileEntry();

		}
		/// <summary>
		/// Wraps an existing entry without copying it, so this view shares that object with the
		/// caller.
		/// </summary>
		internal DirEntry(FileTransfer.FileEntry obj) : base()
		{
			m_unmanaged = null;
			m_unmanaged = obj;

		}
		internal FileTransfer.FileEntry Unwrap()
		{
			return m_unmanaged;

		}

		[DefaultValue("")]
		public string Entry
		{
			get
			{
				try
				{
					return m_unmanaged.GetName();

				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexException(ex);
				}
			}
		}
		[DefaultValue("")]
		public string FileName
		{
			get
			{
				try
				{
					return m_unmanaged.GetPath();

				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexException(ex);
				}
			}
		}
		[DefaultValue(0)]
		public long FileSize
		{
			get
			{
				try
				{
					return m_unmanaged.GetSize();

				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexException(ex);
				}
			}
		}
		[DefaultValue("")]
		public string FileTime
		{
			get
			{
				try
				{
					return m_unmanaged.GetChecksum();

				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexException(ex);
				}
			}
		}
		[DefaultValue(false)]
		public bool IsDir
		{
			get
			{
				try
				{
					return m_unmanaged.IsDirectory();

				}
				catch (FileTransfer.ProtocolException ex)
				{
					throw new BribeNexException(ex);
				}
			}
		}

		public void Dispose()
		{
			// Disposes the wrapped entry only when it implements IDisposable, then clears the
			// reference in every case.
			if (m_unmanaged != null && m_unmanaged is System.IDisposable)
			{
				((System.IDisposable)(m_unmanaged)).Dispose();
			}
			m_unmanaged = null;

		}

		public object Clone()
		{
			// Clones the wrapped entry and wraps the result in a new DirEntry.
			return new DirEntry(((FileTransfer.FileEntry)m_unmanaged.Clone()));

		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public string[] GetDescriptiveProps()
		{
			// Returns an empty array when the wrapped entry does not provide descriptive
			// properties.
			return ((m_unmanaged is FileTransfer.IDescriptiveProps) ? ((FileTransfer.IDescriptiveProps)(m_unmanaged)).GetDescriptiveProps() : new string[0]);

		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool GetShouldSerialize()
		{
			// Returns false when the wrapped entry does not provide descriptive properties.
			return ((m_unmanaged is FileTransfer.IDescriptiveProps) ? ((FileTransfer.IDescriptiveProps)(m_unmanaged)).GetShouldSerialize() : false);

		}
	}

}
