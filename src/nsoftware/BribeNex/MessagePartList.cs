using System;
using System.IO;
using System.Collections.Generic;

namespace nsoftware.BribeNex {
	/// <summary>A collection of MessagePart objects.</summary>
	/// <remarks>
	/// MessagePartList implements .NET's System.Collections.Generic.IList<MessagePart> interface.  MessagePart provides the base object for storing objects in this collection.  
	/// </remarks>
	public sealed class MessagePartList : System.Collections.IList, ICloneable, System.Collections.Generic.IList<MessagePart> {
		/// <summary>
		/// The inner list holds unwrapped records. Every public member converts at the boundary,
		/// MessagePart going in and record coming out.
		/// </summary>
		private System.Collections.IList l;
		/// <summary>
		/// Set only in the constructor. When true, every mutating member throws
		/// NotSupportedException, while reads still work.
		/// </summary>
		private bool ro = false;

		/// <summary>
		/// The list is used as given and not copied, so changes made through the caller's reference
		/// show through this wrapper.
		/// </summary>
		internal MessagePartList(System.Collections.IList list, bool readOnly) {
			l = list;
			ro = readOnly;
		}

		//wrapped types
		public void Add(MessagePart value) {
			if (ro) { throw new System.NotSupportedException(I18N.ExceptionTexts[((int)I18N.Ex.BRIBENEXPGP_ERR_READONLY)]); }
			l.Add(UNWRAP(value));
		}

		public bool Contains(MessagePart value) {
			return l.Contains(UNWRAP(value));
		}

		public int IndexOf(MessagePart value) {
			return l.IndexOf(UNWRAP(value));
		}

		public void Insert(int index, MessagePart value) {
			if (ro) { throw new System.NotSupportedException(I18N.ExceptionTexts[((int)I18N.Ex.BRIBENEXPGP_ERR_READONLY)]); }
			l.Insert(index, UNWRAP(value));
		}

		public bool Remove(MessagePart value) {
			if (ro) { throw new System.NotSupportedException(I18N.ExceptionTexts[((int)I18N.Ex.BRIBENEXPGP_ERR_READONLY)]); }
			bool b = l.Contains(UNWRAP(value));
			l.Remove(UNWRAP(value));
			return b;
		}

		public void CopyTo(MessagePart[] array, int index) { 
			System.Collections.IEnumerator e = GetEnumerator();
			// Copying stops quietly once the array is full, so items beyond the array's length are
			// dropped and no exception is thrown for a short array.
			while (e.MoveNext() && index < array.Length) {
				array.SetValue(WRAP(e.Current), index++);
			}
		}

		/// <summary>
		/// Items are wrapped lazily as the enumerator yields them, so each pass builds new
		/// MessagePart objects for raw records.
		/// </summary>
		public System.Collections.Generic.IEnumerator<MessagePart> GetEnumerator() { return new nsoftware.BribeNex.MessagePartEnumerator(l.GetEnumerator(), new FileTransfer.ItemWrapper(SUB)); }
		//helpers to wrap and unwrap the items
		private object SUB(object o) {
			// Items that are already MessagePart are returned as they are, so mixed content in the
			// inner list is accepted.
			if (o is MessagePart) {
				return o;
			}
			else {
				// Anything that is neither a MessagePart nor a MetaRecord fails this cast with
				// InvalidCastException.
				return new nsoftware.BribeNex.MessagePart((FileTransfer.MetaRecord)o);
			}
		}
		private object UNSUB(object o) {
			if (o is FileTransfer.MetaRecord) {
				return o;
			}
			else {
				// The reverse of SUB: records pass through, and anything else must be a
				// MessagePart or the cast throws.
				return ((nsoftware.BribeNex.MessagePart)o).Unwrap();
			}
		}

		//turns a stored item into a MessagePart
		private object WRAP(object o) { if (o != null) { return SUB(o); } else { return null;} }

		//turns a MessagePart into the item that is stored
		private object UNWRAP(object o) { if (o != null) { return UNSUB(o); } else { return null;} }

		//IList plumbing
		public int Count { get { return l.Count; } } 
		public bool IsSynchronized { get { return l.IsSynchronized; } }
		public object SyncRoot { get { return l.SyncRoot; } }

		//ICollection/IList plumbing
		public void AddRange(MessagePartList coll) { foreach (MessagePart o in coll) Add((MessagePart)o.Clone()); }

		/// <summary>
		/// Read-only lists refuse Clear, just as they refuse Add, Insert and Remove.
		/// </summary>
		public void Clear() { if (ro) { throw new System.NotSupportedException(I18N.ExceptionTexts[((int)I18N.Ex.BRIBENEXPGP_ERR_READONLY)]); } l.Clear(); }

		public bool IsFixedSize { get { return l.IsFixedSize; } }

		public bool IsReadOnly { get { return ro; } }

		public void RemoveAt(int index) { if (ro) { throw new System.NotSupportedException(I18N.ExceptionTexts[((int)I18N.Ex.BRIBENEXPGP_ERR_READONLY)]); } l.RemoveAt(index); }

		/// <summary>
		/// The getter wraps on every read, so two reads of the same index can give distinct
		/// MessagePart objects for one stored record.
		/// </summary>
		public MessagePart this[int index] { get { return (MessagePart)(this.WRAP(l[index])); } set { if (ro) { throw new System.NotSupportedException(I18N.ExceptionTexts[((int)I18N.Ex.BRIBENEXPGP_ERR_READONLY)]);} l[index] = this.UNWRAP(value); } }

		//IList plumbing (methods that are synonomous between the interfaces)
		public int Add(object value) { if (ro) { throw new System.NotSupportedException(I18N.ExceptionTexts[((int)I18N.Ex.BRIBENEXPGP_ERR_READONLY)]); } return l.Add(UNWRAP(value)); }

		/// <summary>
		/// Null is passed to the inner list as null and is not wrapped.
		/// </summary>
		public bool Contains(object value) { return l.Contains(UNWRAP(value)); }
		
		public int IndexOf(object value) { return l.IndexOf(UNWRAP(value)); }

		public void Insert(int index, object value) { if (ro) { throw new System.NotSupportedException(I18N.ExceptionTexts[((int)I18N.Ex.BRIBENEXPGP_ERR_READONLY)]); } l.Insert(index, UNWRAP(value)); }

		object System.Collections.IList.this[int index] { 
			get { return WRAP(l[index]); } 
			set { if (ro) { throw new System.NotSupportedException(I18N.ExceptionTexts[((int)I18N.Ex.BRIBENEXPGP_ERR_READONLY)]); } 
				l[index] = UNWRAP(value); } 
		}

		public void Remove(object value) { if (ro) { throw new System.NotSupportedException(I18N.ExceptionTexts[((int)I18N.Ex.BRIBENEXPGP_ERR_READONLY)]); } l.Remove(UNWRAP(value)); }
		public void CopyTo(System.Array array, int index) { 
			// Reads the inner list directly and wraps each item, giving the same result as the
			// generic CopyTo, which goes through the wrapping enumerator.
			System.Collections.IEnumerator e = l.GetEnumerator();
			while (e.MoveNext() && index < array.Length) {
				array.SetValue(WRAP(e.Current), index++);
			}
		}

		/// <summary>
		/// The non-generic enumerator uses a separate enumerator type but the same SUB wrapping, so
		/// both ways of enumerating yield equal items.
		/// </summary>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return new FileTransfer.WrappingEnumerator(l.GetEnumerator(), new FileTransfer.ItemWrapper(SUB)); }

		/// <summary>Copies this collection.</summary>
		public object Clone() {
			// A deep copy: every part is cloned into a new list, so edits to the copy never reach
			// this list's stored items. The read-only flag is carried over.
			System.Collections.IList list = new FileTransfer.ExtendedArrayList();

			for (int i = 0; i < Count; i++) {
				list.Add(this[i] == null ? null : UNWRAP(this[i].Clone()));
			}

			return new MessagePartList(list, ro);
		}
	}

	/// <summary>Provides properties for iterating a MessagePartList.</summary>
	/// <remarks>
	/// An enumerator can read data in a collection, but cannot modify the data. Use the properties of this class to traverse the collection in the forward direction only.
	/// </remarks>
	public class MessagePartEnumerator : System.Collections.Generic.IEnumerator<MessagePart> {
		private System.Collections.IEnumerator e;
		private FileTransfer.ItemWrapper wrappingFunc;
		internal MessagePartEnumerator(System.Collections.IEnumerator enumerator, FileTransfer.ItemWrapper wrap) { 
			e = enumerator; wrappingFunc = wrap;
		}

		/// <summary>
		/// Null elements stay null and are never given to the wrapping delegate.
		/// </summary>
		protected object WrapHelper(object o) { if (o != null) { return wrappingFunc(o); } else { return null; } }

		/// <summary>Returns the current element in the underlying collection.</summary>
		public MessagePart Current { get { return (MessagePart)WrapHelper(e.Current); } }

		object System.Collections.IEnumerator.Current { get { return WrapHelper(e.Current); } }
		
		/// <summary>Advances to the next object in the collection.</summary>
		public bool MoveNext() { return e.MoveNext(); }

		/// <summary>Sets the enumerator to its initial position.</summary>
		public void Reset() { e.Reset(); }

		/// <summary>Frees any resources associated with this object.</summary>
		public void Dispose() { e = null; }
	}

}
