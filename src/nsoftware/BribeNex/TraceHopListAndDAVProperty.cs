/*
 * Adapts library objects to the public types. TraceHopList presents an untyped IList of
 * FileTransfer.SessionInfo items as a typed list of TraceHop, and DAVProperty exposes a
 * FileTransfer.WorkItem through named properties. Every item read through TraceHopList goes
 * through wrap, which builds a TraceHop around the stored item. Every write goes through unwrap,
 * which extracts the inner item, so the wrapped list receives only unwrapped items.
 * TraceHopEnumerator applies the same wrapping lazily as a generic enumeration advances. A
 * readOnly flag set at construction makes every mutating member throw NotSupportedException, while
 * queries still go through.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;


namespace nsoftware.BribeNex {
  /// <summary>
  /// This is a custom collection class for TraceHops.
  /// </summary>
  public sealed class TraceHopList : System.ICloneable, System.Collections.Generic.IList<TraceHop>, System.Collections.Generic.ICollection<TraceHop>, System.Collections.Generic.IEnumerable<TraceHop>, System.Collections.IList, System.Collections.ICollection, System.Collections.IEnumerable {
		
		

		#region Internal constructors

		/// <summary>
		/// This constructor takes an IList to wrap.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal TraceHopList(IList list, bool readOnly) {
			// The list is kept by reference, not copied. Changes made by any other holder of it
			// show up here, and readOnly only guards calls made through this wrapper.
			this.list = list;
    		this.readOnly = readOnly;
		}

		#endregion


		/// <summary>
		/// Holds unwrapped items. Null entries are allowed and pass through wrap and unwrap as
		/// null.
		/// </summary>
		private IList list = null;
		/// <summary>
		/// Fixed at construction; Clone carries it into the copy.
		/// </summary>
		private bool readOnly = false;



		#region IList<TraceHop> Members

		/// <summary>
		/// The call is rejected before unwrapping when readOnly is set, so nothing reaches the
		/// inner list.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Add(TraceHop value) {
			if (readOnly) {
			    throw new System.NotSupportedException(StringTable.StringTable.GetString(284716));
			}
			list.Add(unwrap(value));
		}

		/// <summary>
		/// Matching is done on unwrapped items, so it relies on the inner list's equality for those
		/// items rather than on the identity of the TraceHop passed in.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool Contains(TraceHop value) {
			return list.Contains(unwrap(value));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int IndexOf(TraceHop value) {
			return list.IndexOf(unwrap(value));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Insert(int index, TraceHop value) {
			if (readOnly) {
			    throw new System.NotSupportedException(StringTable.StringTable.GetString(284716));
			}
			list.Insert(index, unwrap(value));
		}

		/// <summary>
		/// Contains is checked first because IList.Remove returns nothing, so the result reports
		/// whether a match existed before removal. The argument is unwrapped twice, once for each
		/// call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool Remove(TraceHop value) {
			if (readOnly) {
			    throw new System.NotSupportedException(StringTable.StringTable.GetString(284716));
			}
			bool result = list.Contains(unwrap(value));
			list.Remove(unwrap(value));
			return result;
		}

		/// <summary>
		/// Copies starting at index and stops quietly once the array is full, without an exception.
		/// For example, with four items, an array of length 5 and index 3, items 0 and 1 land in
		/// slots 3 and 4 and the rest are skipped. Items come from the typed enumerator already
		/// wrapped. Passing them through wrap again returns them unchanged, because wrapHelper
		/// returns a TraceHop as is.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void CopyTo(TraceHop[] array, int index) {
			IEnumerator e = GetEnumerator();
            object I;
            while (e.MoveNext() && (index < array.Length)) {
                I = wrap(e.Current);
				array.SetValue(I, index++);
			}
		}

		/// <summary>
		/// Items are wrapped only as Current is read, not up front.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public IEnumerator<TraceHop> GetEnumerator() {				 	
            return new TraceHopEnumerator(list.GetEnumerator(), new FileTransfer.ItemWrapper(wrapHelper));
		}

		#endregion

		#region IList Members

		/// <summary>
		/// Returns the index that the inner list reports for the new item.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int Add(object value) {
			if (readOnly) {
			    throw new System.NotSupportedException(StringTable.StringTable.GetString(284716));
			}
			return list.Add(unwrap(value));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool Contains(object value) {
			return list.Contains(unwrap(value));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int IndexOf(object value) {
			return list.IndexOf(unwrap(value));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Insert(int index, object value) {
			if (readOnly) {
			    throw new System.NotSupportedException(StringTable.StringTable.GetString(284716));
			}
			list.Insert(index, unwrap(value));
		}

		/// <summary>
		/// Explicit, so callers see the typed indexer below by default. This one accepts any object
		/// that unwrap can handle.
		/// </summary>
		object IList.this[int index] {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { 
				return wrap(list[index]); 
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				if (readOnly) {
				    throw new System.NotSupportedException(StringTable.StringTable.GetString(284716));
				}
				list[index] = unwrap(value);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Remove(object value) {
			if (readOnly) {
			    throw new System.NotSupportedException(StringTable.StringTable.GetString(284716));
			}
			list.Remove(unwrap(value));
		}

		/// <summary>
		/// Unlike the typed overload, this one reads the inner list directly and wraps each item
		/// once. The same early stop when the array is full applies.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void CopyTo(Array array, int index) {
			IEnumerator e = list.GetEnumerator();
            object I;
            while (e.MoveNext() && (index < array.Length)) {
                I = wrap(e.Current);
				array.SetValue(I, index++);
			}
		}

		/// <summary>
		/// Serves as the ItemWrapper for both enumerators. A TraceHop passes through unchanged. Any
		/// other non-null item is cast to FileTransfer.SessionInfo and given a new TraceHop, so two
		/// reads of the same position return distinct wrapper objects. An item of any other type
		/// throws InvalidCastException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static object wrapHelper(object o) {
			if (o is TraceHop) {
				return o;
            } else {
				return new TraceHop((FileTransfer.SessionInfo)o);
			}
		}



		/// <summary>
		/// Reverses wrapHelper. An inner SessionInfo is stored as is; anything else must be a
		/// TraceHop, and its Unwrap result is stored. Other types throw InvalidCastException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static object unwrapHelper(object o) {
			if (o is FileTransfer.SessionInfo) {
				return (FileTransfer.SessionInfo)o;
			} else {
				return ((TraceHop)o).Unwrap();
            }
		}



		/// <summary>
		/// Null is handled here so the helpers never see it, and a null entry reads back as null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private object wrap(object o) {
			return (o != null) ? wrapHelper(o) : null;
		}



		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private object unwrap(object o) {
			return (o != null) ? unwrapHelper(o) : null;
		}



		#endregion



		#region ICollection Members

		public int Count {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return list.Count; }
		}

		/// <summary>
		/// Synchronization is whatever the inner list provides; the wrapper adds no locking of its
		/// own.
		/// </summary>
		public bool IsSynchronized {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return list.IsSynchronized; }
		}

		public object SyncRoot {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return list.SyncRoot; }
		}

		#endregion



		#region Custom Methods



		/// <summary>
		/// Adds a clone of each source item rather than the item itself, so the two lists do not
		/// share TraceHop objects. Each clone goes through Add, so a read-only target throws on the
		/// first item before anything is added.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void AddRange(TraceHopList coll) {
			TraceHop I;
			foreach (TraceHop item in coll) {
                I = item;
				Add((TraceHop)((ICloneable)I).Clone());
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Clear() {
			if (readOnly) {
			    throw new System.NotSupportedException(StringTable.StringTable.GetString(284716));
			}
			list.Clear();
		}

		

		public bool IsFixedSize {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return list.IsFixedSize; }
		}



		/// <summary>
		/// Reports the flag given at construction, not the inner list's own read-only state.
		/// </summary>
		public bool IsReadOnly {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return readOnly; }
		}



		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void RemoveAt(int index) {
			if (readOnly) {
			    throw new System.NotSupportedException(StringTable.StringTable.GetString(284716));
			}
			list.RemoveAt(index);
		}



		/// <summary>
		/// The typed view. The getter casts the wrapped result to TraceHop, and a null entry reads
		/// back as null.
		/// </summary>
		public TraceHop this[int index] {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return (TraceHop)wrap(list[index]); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				if (readOnly) {
				    throw new System.NotSupportedException(StringTable.StringTable.GetString(284716));
				}
				list[index] = unwrap(value);
			}
		}

		/// <summary>
		/// The non-generic path uses FileTransfer.WrappingEnumerator with the same wrapHelper, so
		/// both enumeration paths wrap items the same way.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		IEnumerator System.Collections.IEnumerable.GetEnumerator() {
			return new FileTransfer.WrappingEnumerator(list.GetEnumerator(), new FileTransfer.ItemWrapper(wrapHelper));
		}

		#endregion



		#region Clone Methods
		/// <summary>
		/// Builds a fresh inner list, so adding to or removing from the copy does not touch this
		/// list. Each non-null item is wrapped, cloned as a TraceHop and unwrapped again, while
		/// null entries stay null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public object Clone() {
			FileTransfer.ExtendedArrayList collNew = new FileTransfer.ExtendedArrayList();
			for (int I = 0; I < Count; ++I) {
				// this[I] wraps each item before it is cloned; the copy holds the clones' inner items.
				collNew.Add(this[I] == null ? null : unwrap(((ICloneable)this[I]).Clone()));
			}
			return new TraceHopList(collNew, readOnly);
		}
		#endregion



    }

  /// <summary>
  /// This is a custom enumerator that returns the wrapped object.
  /// </summary>
  /// <remarks>
  /// The basic enumerator returns objects, and cannot be used.  This
  /// provides the functionality necessary for the collection classes.
  /// </remarks>
	public class TraceHopEnumerator : System.Collections.Generic.IEnumerator<TraceHop>, System.IDisposable, System.Collections.IEnumerator {
		
		#region Private Variables
	    

	    /// <summary>
	    /// The source enumerator over unwrapped items; Dispose sets it to null.
	    /// </summary>
	    private IEnumerator inner;
	    /// <summary>
	    /// Converts each raw item and is supplied by the owning list.
	    /// </summary>
	    private FileTransfer.ItemWrapper wrapper;
		#endregion

		#region Internal Constructors	
    
		/// <summary>
		/// This constructor just wraps its inner enumerator.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal TraceHopEnumerator(IEnumerator enumerator, FileTransfer.ItemWrapper wrap) {
			inner = enumerator;
            wrapper = wrap;
		}

		#endregion	

		#region Helper Function
        
		/// <summary>
		/// This is a wrapper-generating function for the TraceHop type.
		/// </summary>        
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected Object WrapHelper(Object o) {
            // Keeps null from reaching the wrapper delegate, so null entries enumerate as null.
            return (o != null) ? wrapper(o) : null;
		}

		#endregion
		
		#region IEnumerator Members
        
     
		/// <summary>
		/// Need to wrap the current object. 
		/// </summary>
		public TraceHop Current {
			// Calls the wrapper on each read without caching the result.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {  
                return (TraceHop)WrapHelper(inner.Current);
			}
		}

		object System.Collections.IEnumerator.Current {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return WrapHelper(inner.Current); }
		}
		
		/// <summary>
		/// Advancing and resetting are passed straight to the inner enumerator; no position is kept
		/// here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool MoveNext() {
			return inner.MoveNext();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Reset() {
			inner.Reset();
		}	
		
		#endregion
		
		#region IDisposable Members
		
		/// <summary>
		/// Only drops the reference; the inner enumerator is not disposed. After this, any member
		/// call dereferences a null inner and throws NullReferenceException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Dispose() {            
			inner = null;
		}
		
		#endregion
  	}
	
	/// <summary>
	/// For detailed information on the available collection properties, please see <see href="http://www.rfc-editor.org/rfc/rfc2518.txt">RFC2518</see>.
	/// </summary>
    [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectConverter))]
    public class DAVProperty : ICloneable, IDisposable, FileTransfer.IDescriptiveProps {
		// This is a wrapper for the FileTransfer.WorkItem class.

		#region Private Variables
		private FileTransfer.WorkItem item;
		#endregion

		#region Constructors
    		
		/// <summary>
		/// Each public constructor creates its own WorkItem, so the instance is the only holder of
		/// it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DAVProperty() { 
			item = new FileTransfer.WorkItem();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DAVProperty(string name) { 
			item = new FileTransfer.WorkItem(name);
		}
		#endregion

		/// <summary>
		/// Wraps an existing WorkItem by reference without copying, so changes made through this
		/// object are seen by every other holder of the same item.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal DAVProperty(FileTransfer.WorkItem obj) { 
			item = obj;
		}
		/// <summary>
		/// Hands out the same WorkItem, not a copy.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal FileTransfer.WorkItem Unwrap() { 
			return item;
		}
		
		#region Properties



		#region Attr Property		
		
		/// <summary>
		/// The attribute of the collection element to obtain.
		/// </summary>
		[DefaultValue("")]
		public string Attr {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				
				// Library protocol errors are rethrown as BribeNexException, so callers only have
				// to catch the public exception type, and the same holds for every accessor below.
				try {
					// Attr is read from and written to the WorkItem's owner field.
					return item.GetOwner();
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					item.SetOwner(value);
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			}
		}
		#endregion

		#region Name Property		
		
		/// <summary>
		/// The name of the property you would like to retrieve.
		/// </summary>
		[DefaultValue("")]
		public string Name {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				
				try {
					// Name maps onto the WorkItem title.
					return item.GetTitle();
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					item.SetTitle(value);
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			}
		}
		#endregion


		#region NamespaceURI Property		
		
		/// <summary>
		/// The namespace the property resides in, if any.
		/// </summary>
		[DefaultValue("")]
		public string NamespaceURI {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				
				try {
					// NamespaceURI maps onto the WorkItem identifier.
					return item.GetIdentifier();
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					item.SetIdentifier(value);
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			}
		}
		#endregion


		#region Operation Property		
		
		/// <summary>
		/// The operation to apply to this property.
		/// </summary>
		[DefaultValue(DAVPropertyOperations.opNone)]
		public DAVPropertyOperations Operation {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				
				try {
					// The stored integer priority is cast to DAVPropertyOperations without a range
					// check, so any integer comes back as an enum value, whether named or not. The
					// setter stores the enum's integer value.
					return (DAVPropertyOperations)(item.GetPriority());
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					item.SetPriority((int)value);
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			}
		}
		#endregion


		#region Status Property		
		
		/// <summary>
		/// The status of this collection element. This will often be the HTTP response status.
		/// </summary>
		[DefaultValue("")]
		public string Status {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				
				try {
					// Status maps onto the WorkItem description and has no setter.
					return item.GetDescription();
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			}
		}
		#endregion


		#region Value Property		
		
		/// <summary>
		/// The value of the element.
		/// </summary>
		[DefaultValue("")]
		public string Value {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				
				try {
					// Value maps onto the WorkItem location.
					return item.GetLocation();
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					item.SetLocation(value);
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			}
		}
		#endregion



		#endregion
		#region Unwrap Methods
		/// <summary>
		/// Disposes the item only if it implements IDisposable, then drops it, and a second call
		/// finds item null and does nothing. Afterwards, the property accessors throw
		/// NullReferenceException, which is not converted because only ProtocolException is caught.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Dispose() {
			if (item != null && (object)item is IDisposable) {
				((IDisposable)(object)item).Dispose();
			}
			item = null;
		}
		#endregion



		#region Clone Methods
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public object Clone() {
			// Wraps the copy returned by WorkItem.Clone in a new DAVProperty. How deep that copy
			// goes depends on WorkItem.
			return new DAVProperty((FileTransfer.WorkItem)item.Clone());
		}
		#endregion

  
		#region Propmap
		/// <summary>
		/// Forwards to the item when it implements FileTransfer.IDescriptiveProps. Otherwise it
		/// returns an empty array, which includes the case after Dispose when item is null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string[] GetDescriptiveProps() {
			return ((object)item is FileTransfer.IDescriptiveProps) ? ((FileTransfer.IDescriptiveProps)(object)item).GetDescriptiveProps() : new string[0];
		}
		/// <summary>
		/// Follows the same fallback as GetDescriptiveProps, answering false when the item cannot
		/// report.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool GetShouldSerialize() {
			return ((object)item is FileTransfer.IDescriptiveProps) ? ((FileTransfer.IDescriptiveProps)(object)item).GetShouldSerialize() : false;
		}
		#endregion

	}
}
