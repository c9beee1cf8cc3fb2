/*
 * Presents an internal untyped list as a typed, optionally read-only list of FileAttachment. Items
 * going in pass through ToInternal, which unwraps a FileAttachment, and items coming out pass
 * through ToExternal, which wraps a MailRecipient in a new FileAttachment. Both enumerators hold
 * the inner list's enumerator plus the WrapAttachment delegate and wrap each element only when
 * Current is read. Every mutating member checks the read-only flag before touching the inner list.
 */
namespace nsoftware.BribeNex {
	using System;
	using System.ComponentModel;
	using System.Collections;
	using System.Collections.Generic;
	using sysbit = System.Collections.Specialized;

					using FileTransfer;
	





	/// <summary>The BribeNex Email Component stores file attachment information here before adding the file to a message.</summary>
	public sealed class FileAttachmentList : System.ICloneable, IList<FileAttachment>, IList {
		/// <summary>
		/// Shared with whoever built this wrapper, not copied, so changes made here appear in that
		/// list and changes made there appear here.
		/// </summary>
		System.Collections.IList alist = null;
		/// <summary>
		/// Set once at construction and enforced only by this wrapper; the inner list can still
		/// change through other references.
		/// </summary>
		bool isReadOnly = false;

		#region FileAttachmentList Constructors
		
		internal FileAttachmentList(IList list, bool readOnly) {
		

			alist = list;
			isReadOnly = readOnly;
			
	
			
							}


										#endregion
		
		#region FileAttachmentList Methods
		public void Add(FileAttachment value) {if (isReadOnly) { throw (new NotSupportedException(@"BribeNex EMail 2015 SDK for .NET. This collection is read-only.")); }

				
				// Stores the result of Unwrap rather than the FileAttachment itself, so reading
				// the slot back gives a new wrapper, not the object that was added.
				alist.Add(ToInternal(value));
		}


		public bool Contains(FileAttachment value) {bool retVal = alist.Contains(ToInternal(value)); return retVal;}


		public int IndexOf(FileAttachment value) {int retVal = alist.IndexOf(ToInternal(value)); return retVal;}

		public void Insert(int index, FileAttachment value) {if (isReadOnly) { throw (new NotSupportedException(@"BribeNex EMail 2015 SDK for .NET. This collection is read-only.")); }

				alist.Insert(index, ToInternal(value));
}

		public bool Remove(FileAttachment value) {if (isReadOnly) { throw (new NotSupportedException(@"BribeNex EMail 2015 SDK for .NET. This collection is read-only.")); }

				// Presence is checked first because IList.Remove returns nothing; a value not in
				// the list yields false and leaves the list unchanged.
				bool retVal = alist.Contains(ToInternal(value));
				alist.Remove(ToInternal(value));
				return retVal;
}

		public void CopyTo(FileAttachment[] array, int index) {
			// Enumerating this already yields FileAttachment items, so ToExternal passes them
			// through. Copying stops quietly when the array runs out: five items into a length-4
			// array at index 2 copies only the first two.
			foreach (object o in this) {
				if (index >= array.Length) break;
				array.SetValue(ToExternal(o), index++);
			}
		}
		#endregion
		

		#region INTERFACES
		
		public IEnumerator<FileAttachment> GetEnumerator() {
			return new FileAttachmentEnumerator(alist.GetEnumerator(),
						new ItemWrapper(WrapAttachment));
		}

		/// <summary>
		/// On this untyped path a MailRecipient is stored unchanged, and any other non-null type
		/// fails the FileAttachment cast with InvalidCastException.
		/// </summary>
		public int Add(Object value) {if (isReadOnly) { throw (new NotSupportedException(@"BribeNex EMail 2015 SDK for .NET. This collection is read-only.")); }

return alist.Add(ToInternal(value));
}

		public bool Contains(Object value) {bool retVal = alist.Contains(ToInternal(value)); return retVal;
}

		public int IndexOf(Object value) {int retVal = alist.IndexOf(ToInternal(value)); return retVal;
}

		public void Insert(int index, Object value) {if (isReadOnly) { throw (new NotSupportedException(@"BribeNex EMail 2015 SDK for .NET. This collection is read-only.")); }

			alist.Insert(index, ToInternal(value));
}

		Object IList.	this[int index] {
			get { return ToExternal(alist[index]); }
			set { if (isReadOnly) { throw (new NotSupportedException(@"BribeNex EMail 2015 SDK for .NET. This collection is read-only.")); } alist[index] = ToInternal(value); }
		 }

		public void Remove(Object value) {if (isReadOnly) { throw (new NotSupportedException(@"BribeNex EMail 2015 SDK for .NET. This collection is read-only.")); }

			alist.Remove(ToInternal(value));
}

		public void CopyTo(System.Array array, int index) {
			// Unlike the typed overload, this reads the raw inner items and wraps each one itself.
			foreach (object o in alist) {
				if (index >= array.Length) break;
				array.SetValue(ToExternal(o), index++);
			}
		}
		#region TYPE_CONVERTERS
		static private object WrapAttachment( object o ) { 
			// Null stays null and a FileAttachment passes through. Anything else must be a
			// MailRecipient and gets a new FileAttachment, so each read of such a slot returns a
			// different wrapper instance.
			return ((o == null) ? (object)null : ((o is FileAttachment) ? (object)o : new FileAttachment((MailRecipient)o))); 
		}
		static private object AttachmentToInternal( object o ) { 
			// This is the inverse of WrapAttachment: a MailRecipient is kept as is, and anything
			// else must be a FileAttachment whose Unwrap result is stored.
			return ((o == null) ? (object)null : ((o is MailRecipient) ? (object)o : ((FileAttachment)o).Unwrap())); 
		}
		private object ToExternal(object o) {
			return (o == null) ? (object)null : WrapAttachment(o);
		}
		private object ToInternal(object o) {
			return (o == null) ? (object)null : AttachmentToInternal(o);
		}
		#endregion
		
		public int Count { get { return alist.Count; } }
		public bool IsSynchronized { get { return alist.IsSynchronized; } }	
		public object SyncRoot { get { return alist.SyncRoot; } }
		public void AddRange(FileAttachmentList coll) {
			// Adds a clone of each item rather than the item from coll. Read-only is checked by
			// Add, so on a read-only list the first item throws and nothing is added.
			foreach ( FileAttachment item in coll ) {
				this.Add((FileAttachment)item.Clone());
			}
		}
		public void Clear() {if (isReadOnly) { throw (new NotSupportedException(@"BribeNex EMail 2015 SDK for .NET. This collection is read-only.")); }

				
				alist.Clear();
		}
		public bool IsFixedSize { get { return alist.IsFixedSize; } }
		public bool IsReadOnly { get { return isReadOnly; } }
		public void RemoveAt(int index) {if (isReadOnly) { throw (new NotSupportedException(@"BribeNex EMail 2015 SDK for .NET. This collection is read-only.")); }

				alist.RemoveAt(index);
}
		public FileAttachment this[int index] {
			get { return (FileAttachment)ToExternal(alist[index]); }
			set { if (isReadOnly) { throw (new NotSupportedException(@"BribeNex EMail 2015 SDK for .NET. This collection is read-only.")); } alist[index] = ToInternal(value); }
		}
		IEnumerator IEnumerable.	GetEnumerator() {
			return new WrappingEnumerator(alist.GetEnumerator(),
						new ItemWrapper(WrapAttachment));
		}
	
		#endregion
		

	#region ICloneable
		public object Clone() {
			// Builds a fresh inner list holding clones of the items in internal form. Null slots
			// stay null, and the read-only flag carries over to the copy.
			ExtendedArrayList tempList = new ExtendedArrayList();
			for (int i = 0; i < Count; i++) {
				tempList.Add( this[i] == null ? null : ToInternal(this[i].Clone()) ) ;
			}
			FileAttachmentList retVal = new FileAttachmentList(tempList, isReadOnly);
			return retVal;
		}
	#endregion
		
	}
	
		
	
	public class FileAttachmentEnumerator : IEnumerator<FileAttachment> {
		IEnumerator en;
		ItemWrapper Wrap;
		#region ENUMERATOR_INIT
		/// <summary>
		/// Initializes a new instance of <see cref="FileAttachmentEnumerator"/>.
		/// </summary>
		/// <param name="enumerator">The IEnumerator to initialize the FileAttachmentEnumerator with.</param>
		/// <param name="wrap">A type-conversion handler</param>
		internal FileAttachmentEnumerator(IEnumerator enumerator, ItemWrapper wrap) {
			en = enumerator;
			Wrap = wrap;
		}



		protected object WrapHelper(object o) 
		{ 
			return o == null ? null : Wrap(o);
		}
		#endregion
		
		#region IEnumerator
		public FileAttachment Current { get { return (FileAttachment)WrapHelper(en.Current); } }
		object IEnumerator.Current { get { return WrapHelper(en.Current); } }


		/// <summary>
		/// Advances the enumerator to the next entry.
		/// </summary>
		/// <returns>True if there is a valid entry on the enumerator, otherwise false</returns>
		public bool MoveNext() { return en.MoveNext(); }

		/// <summary>
		/// Resets the cursor of the enumerator to be empty ("before" the first element).
		/// </summary>
		public void Reset() { en.Reset(); }

		/// <summary>
		/// After Dispose the inner enumerator reference is gone, so this enumerator cannot be used
		/// again.
		/// </summary>
		public void Dispose() { en = null; }
		#endregion
	
	}
	
}
