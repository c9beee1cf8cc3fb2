using System;
using System.Collections;
using System.Collections.Generic;
using FileTransfer;

#pragma warning disable CS0162, CS0219
namespace nsoftware.BribeNex {
  /// <summary>
  /// Collection class for Proxy objects.
  /// </summary>
	public sealed class ProxyList : ICloneable, IList<Proxy>, IList {
		#region Constructors

	    /// <summary>
	    /// Internal constructor allows only the library itself to construct this
	    /// collection.
	    /// </summary>
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal ProxyList(IList list, bool readOnly) {
			// The list is kept by reference, not copied, so the collection and the list it was
			// built from see each other's changes. The read-only flag is fixed here and cannot
			// change afterwards.
			fList = list;
			fIsReadOnly = readOnly;
		}

		#endregion
		
		#region Members of System.Collections.Generic.IList<Proxy>

	    /// <summary>
	    /// Add method adds a Proxy to the collection.
	    /// </summary>
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Add(Proxy value) {
			if (fIsReadOnly) {
				throw new NotSupportedException("Cannot modify a read-only collection.");
			}
			
			fList.Add(UnwrapValue(value));
		}
		
	    /// <summary>
	    /// Contains method tells whether the collection holds the Proxy.
	    /// </summary>
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool Contains(Proxy value) {
			return fList.Contains(UnwrapValue(value));
		}

	    /// <summary>
	    /// IndexOf method returns the index of the Proxy.
	    /// </summary>
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int IndexOf(Proxy value) {
			return fList.IndexOf(UnwrapValue(value));
		}

	    /// <summary>
	    /// Insert method inserts a Proxy at the specified index.
	    /// </summary>
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Insert(int index, Proxy value) {
			if (fIsReadOnly) {
				throw new NotSupportedException("Cannot modify a read-only collection.");
			}
			
			fList.Insert(index, UnwrapValue(value));
		}

	    /// <summary>
	    /// Remove method removes the Proxy from the collection.
	    /// </summary>
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool Remove(Proxy value) {
			if (fIsReadOnly) {
				throw new NotSupportedException("Cannot modify a read-only collection.");
			}
			
			// The membership check runs before removal, so the result is taken from the list as it
			// stood, and removing an absent item leaves the list unchanged and yields false.
			// Like the other members, this check passes the unwrapped settings object rather
			// than the Proxy itself.
			bool result = fList.Contains(UnwrapValue(value));
			fList.Remove(UnwrapValue(value));
			return result;
		}
		
		#endregion

	    /// <summary>
	    /// AddRange method adds range of Proxy to the collection.
	    /// </summary>
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void AddRange(ProxyList coll) {
			// Each entry is cloned before it is added, so the two collections never share the same
			// Proxy or underlying object. Add still applies its read-only check to every item, so
			// adding into a read-only list throws on the first entry, while an empty source adds
			// nothing and never throws.
			foreach (Proxy entry in coll)
				this.Add((Proxy)entry.Clone());
		}
		
		#region Members of System.Collections.Generic.ICollection<Proxy>
		
	    /// <summary>
	    /// CopyTo method copies the items to the array, starting at the index.
	    /// </summary>
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void CopyTo(Proxy[] array, int index) {
			// Copying stops when either the items or the array run out, so a short array is filled
			// up to its end and the rest is dropped without an exception. The generic enumerator
			// already yields Proxy objects, and WrapValue passes those back unchanged.
			IEnumerator enumerator = GetEnumerator();
			while (enumerator.MoveNext() && index < array.Length)
				array.SetValue(WrapValue(enumerator.Current), index++);
		}

	    /// <summary>
	    /// GetEnumerator method returns an enumerator over the Proxy objects.
	    /// </summary>
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public IEnumerator<Proxy> GetEnumerator() {
			return new ProxyEnumerator(fList.GetEnumerator(), new ItemWrapper(WrapHelper));
		}
		#endregion

		#region Members of ICollection

		public int Count { 
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return fList.Count; }
		}
		
		public bool IsSynchronized {
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return fList.IsSynchronized; }
		}
		
		public object SyncRoot {
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return fList.SyncRoot; }
		}
		
	    /// <summary>
	    /// CopyTo method copies the items to the array, starting at the index.
	    /// </summary>
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void CopyTo(Array array, int index) {
			// This copies from the raw underlying list, so each item is wrapped here; a null item
			// stays null rather than becoming an empty Proxy.
			IEnumerator enumerator = fList.GetEnumerator();
			while (enumerator.MoveNext() && index < array.Length)
				array.SetValue(WrapValue(enumerator.Current), index++);
		}
		#endregion
		
		#region Members of IList

	    /// <summary>
	    /// Add method adds a Proxy object and returns the index.
	    /// </summary>
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int Add(object value) {
			if (fIsReadOnly) {
				throw new NotSupportedException("Cannot modify a read-only collection.");
			}
			
			return fList.Add(UnwrapValue(value));
		}
		
	    /// <summary>
	    /// Contains method tells whether the collection holds the object.
	    /// </summary>
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool Contains(object value) {
			return fList.Contains(UnwrapValue(value));
		}

	    /// <summary>
	    /// IndexOf method returns the index of the object.
	    /// </summary>
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int IndexOf(object value) {
			return fList.IndexOf(UnwrapValue(value));
		}

	    /// <summary>
	    /// Insert method inserts an object at the specified index.
	    /// </summary>
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Insert(int index, object value) {
			if (fIsReadOnly) {
				throw new NotSupportedException("Cannot modify a read-only collection.");
			}
			
			fList.Insert(index, UnwrapValue(value));
		}

		object IList.this[int index] {
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return WrapValue(fList[index]); }
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { 
				if (fIsReadOnly) {
					throw new NotSupportedException("Cannot modify a read-only collection.");
				}

				fList[index] = UnwrapValue(value);
			}
		}

	    /// <summary>
	    /// Remove method removes the object from the collection.
	    /// </summary>
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Remove(object value) {
			if (fIsReadOnly) {
				throw new NotSupportedException("Cannot modify a read-only collection.");
			}
			
			fList.Remove(UnwrapValue(value));
		}

	    /// <summary>
	    /// WrapHelper method wraps an underlying object in a Proxy.
	    /// </summary>
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static object WrapHelper(object o) {
			Proxy t = o as Proxy;
			// An item that is already a Proxy is returned as is; any other non-null item must be a
			// ConnectionSettings, or the cast throws InvalidCastException. Every read builds a new
			// Proxy over the same settings object, so two reads of one index return different
			// Proxy instances that share that object.
			return (t != null) ? t : new Proxy((ConnectionSettings)o);
		}
		
	    /// <summary>
	    /// UnwrapHelper method returns the underlying object of a Proxy.
	    /// </summary>
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static object UnwrapHelper(object o) {
			// The underlying list holds ConnectionSettings objects, so incoming values are reduced
			// to them. This is why Contains, IndexOf and Remove find an item whether they are
			// given the settings object or a Proxy that wraps it.
			return (o is ConnectionSettings) ? o : ((Proxy)o).Unwrap();
		}

	    /// <summary>
	    /// WrapValue method wraps a value that is not null.
	    /// </summary>
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private object WrapValue(object type) { 
			return (type != null) ? WrapHelper(type) : null; 
		}

	    /// <summary>
	    /// UnwrapValue method unwraps a value that is not null.
	    /// </summary>
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private object UnwrapValue(object type) { 
			// A null value is passed through unchanged, so null can be stored, looked up or
			// removed like any other item.
			return (type != null) ? UnwrapHelper(type) : null; 
		}
		#endregion

		#region Members of System.Collections.Generic.ICollection<Proxy>
		public bool IsFixedSize { 
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return fList.IsFixedSize; }
		}
		
	    /// <summary>
	    /// Clear method clears the collection.
	    /// </summary>
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Clear() {
			if (fIsReadOnly) {
				throw new NotSupportedException("Cannot modify a read-only collection.");
			}
			
			fList.Clear();
		}
		
		public bool IsReadOnly { 
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return fIsReadOnly; }
		}
		
	    /// <summary>
	    /// RemoveAt method removes the item at the specified index.
	    /// </summary>
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void RemoveAt(int index) {
			if (fIsReadOnly) {
				throw new NotSupportedException("Cannot modify a read-only collection.");
			}
			
			// Removing by index needs no unwrapping, since no value is passed in.
			fList.RemoveAt(index);
		}
		
		public Proxy this[int index] {
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return (Proxy)WrapValue(fList[index]); }
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { 
				if (fIsReadOnly) {
					throw new NotSupportedException("Cannot modify a read-only collection.");
				}
				fList[index] = UnwrapValue(value);
			}
		}
		#endregion
		#region Members of IEnumerable

	    /// <summary>
	    /// GetEnumerator method returns a non-generic enumerator over the Proxy objects.
	    /// </summary>
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		IEnumerator IEnumerable.GetEnumerator() {
			return new WrappingEnumerator(fList.GetEnumerator(), new ItemWrapper(WrapHelper));
		}
		#endregion
		#region Members of ICloneable

	    /// <summary>
	    /// Clone method clones the collection.
	    /// </summary>
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public object Clone() {
			// This is a deep copy: every Proxy is cloned, and the new collection keeps the same
			// read-only setting. Cloning a read-only list therefore gives another read-only list.
			ExtendedArrayList list = new ExtendedArrayList();
			for (int i = 0; i < this.Count; i++)
			{
				list.Add(this[i] == null ? null : UnwrapValue(this[i].Clone()));
			}
			return new ProxyList(list, fIsReadOnly);
		}
		#endregion

		IList fList;
		bool fIsReadOnly;
	}

  /// <summary>
  /// Enumerator class for Proxy objects.
  /// </summary>
	public class ProxyEnumerator : IEnumerator<Proxy> {
		
    /// <summary>
    /// Internal constructor allows only the library itself to construct this
    /// enumerator.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal ProxyEnumerator(IEnumerator enumerator, ItemWrapper wrap) {
			fEnumerator = enumerator;
			fWrap = wrap;
		}

    /// <summary>
    /// WrapHelper method for wrapping enumerator Current property.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected object WrapHelper(object o) {
			// A null item stays null instead of being handed to the wrap delegate.
			return (o != null) ? fWrap(o) : null;
		}

	    /// <summary>
	    /// Current property returns the Proxy at the current position.
	    /// </summary>
    public Proxy Current { 
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return (Proxy)WrapHelper(fEnumerator.Current); }
		}

    object IEnumerator.Current { 
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    		get { return WrapHelper(fEnumerator.Current); }
    }

	    /// <summary>
	    /// MoveNext method advances to the next item.
	    /// </summary>
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool MoveNext() {
			return fEnumerator.MoveNext();
		}

	    /// <summary>
	    /// Reset method moves back to the start.
	    /// </summary>
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Reset () {
			fEnumerator.Reset ();
		}

	    /// <summary>
	    /// Dispose method releases the underlying enumerator.
	    /// </summary>
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Dispose () {
			// Disposing only drops the reference; after that, Current, MoveNext and Reset fail
			// with NullReferenceException.
			fEnumerator = null;
		}

	    private IEnumerator fEnumerator;
		private ItemWrapper fWrap;
	}
}
