namespace nsoftware.BribeNex {
   using System;
   using System.Collections;
   using System.Collections.Generic;
   using System.Runtime.CompilerServices;
   using FileTransfer;

   /// <summary>
   ///   Represents a list of XMLNamespace items.
   /// </summary>
   public sealed class XMLNamespaceList : ICloneable, IList<XMLNamespace>, IList {
      /// <summary>
      /// Backing list holding items in internal form (NamespaceDeclaration); every public entry point wraps on
      /// the way out and unwraps on the way in.
      /// </summary>
      private IList mc;
      private bool rO;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal XMLNamespaceList(IList list, bool readOnly) : base() {
         mc = null;
         rO = false;
         // The list is kept by reference, not copied, so changes made through the caller's
         // reference show up here.
         mc = list;
         // Read-only is enforced only by this wrapper; direct changes to the backing list still
         // take effect.
         rO = readOnly;
      }
      
      #region IList<XMLNamespace> implementation 

      [MethodImpl(MethodImplOptions.NoInlining)]
      public void Add(XMLNamespace value) {
         if (rO) {
            throw new NotSupportedException("The collection is read-only.");
         }
         
         mc.Add(Unwrap(value));
      }
      
      [MethodImpl(MethodImplOptions.NoInlining)]
      public bool Contains(XMLNamespace value) {
         // Equality is decided by the backing list on the unwrapped form, so a match depends on
         // how the internal type compares.
         return mc.Contains(Unwrap(value));
      }
      
      [MethodImpl(MethodImplOptions.NoInlining)]
      public int IndexOf(XMLNamespace value) {
         return mc.IndexOf(Unwrap(value));
      }
      
      [MethodImpl(MethodImplOptions.NoInlining)]
      public void Insert(int index, XMLNamespace value) {
         if (rO) {
            throw new NotSupportedException("The collection is read-only.");
         }
         mc.Insert(index, Unwrap(value));
      }
   
      /// <summary>
      ///   Removes an item from the list.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public bool Remove(XMLNamespace value) {
         if (rO) {
            throw new NotSupportedException("The collection is read-only.");
         }
         
         // Presence is checked before removal because IList.Remove returns nothing; Unwrap runs
         // twice, so it must give an equal result for the same item both times.
         bool b = mc.Contains(Unwrap(value));
         mc.Remove(Unwrap(value));
         return b;
      }
      
      /// <summary>
      ///    Copies the contents of the list into an array.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public void CopyTo(XMLNamespace[] array, int index) {
         // Copying stops quietly once the array is full, so a short array receives a truncated
         // copy instead of an exception; a negative index is not checked here.
         foreach (object o in this) {
            if (index >= array.Length) {
               break;
            }
            array.SetValue(Wrap(o), index++);
         }
      }

      /// <summary>
      ///   Creates a system-provided enumerator for this collection. 
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public IEnumerator<XMLNamespace> GetEnumerator() {
         // Items are wrapped lazily per access, so each read of Current yields a new XMLNamespace
         // unless the stored item was already one.
         return new XMLNamespaceEnumerator(mc.GetEnumerator(), new ItemWrapper(WrapCallback));
      }
      #endregion

      #region IList implementation 
      [MethodImpl(MethodImplOptions.NoInlining)]
      public int Add(object value) {
         if (rO) {
            throw new NotSupportedException("The collection is read-only.");
         }
         
         return mc.Add(Unwrap(value));
      }
      
      [MethodImpl(MethodImplOptions.NoInlining)]
      public bool Contains(object value) {
         return mc.Contains(Unwrap(value));
      }
      
      [MethodImpl(MethodImplOptions.NoInlining)]
      public int IndexOf(object value) {
         return mc.IndexOf(Unwrap(value));
      }
      
      [MethodImpl(MethodImplOptions.NoInlining)]
      public void Insert(int index, object value) {
         if (rO) {
            throw new NotSupportedException("The collection is read-only.");
         }
         
         mc.Insert(index, Unwrap(value));
      }
      
      /// <summary>
      ///   Accesses an item (by index) of the collection. 
      /// </summary>
      object IList.this[int index] {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get { return Wrap(mc[index]); }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set { 
         if (rO) {
            throw new NotSupportedException("The collection is read-only.");
         }
         
         mc[index] = Unwrap(value);}
      }

      /// <summary>
      ///   Removes an item from the list.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public void Remove(object value) {
         if (rO) {
            throw new NotSupportedException("The collection is read-only.");
         }
         
         mc.Remove(Unwrap(value));
      }
      #endregion

      #region ICollection implementation 

      [MethodImpl(MethodImplOptions.NoInlining)]
      public void CopyTo(System.Array array, int index) {
         // Same truncating copy as the typed overload, but it walks the backing list directly and
         // wraps each item itself.
         foreach (object o in mc) {
            if (index >= array.Length) {
               break;
            }
            array.SetValue(Wrap(o), index++);
         }
      }
      #endregion

      #region XMLNamespaceList wrappers
      [MethodImpl(MethodImplOptions.NoInlining)]
      private static object WrapCallback(object a) {
         if (a is XMLNamespace) {
            return a;
   
         } else {
            // Anything not already an XMLNamespace is assumed to be a NamespaceDeclaration; any other type
            // throws InvalidCastException here.
            return new XMLNamespace((NamespaceDeclaration)a);
   
         }
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private static object Unwrap2Callback(object a) {
         if (a is NamespaceDeclaration) {
            return a;
   
         } else {
            // Mirror of WrapCallback: a NamespaceDeclaration passes through, anything else must be an
            // XMLNamespace or the cast throws.
            return ((XMLNamespace)a).Unwrap();
   
         }
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private object Wrap(object a) {
         // Null items are kept as null rather than wrapped, so a null stored in the list reads
         // back as null.
         return a == null ? null : WrapCallback(a);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private object Unwrap(object a) {
         return a == null ? null : Unwrap2Callback(a);
      }
      #endregion
      
      #region methods of ICollection<XMLNamespace> and IList<XMLNamespace> that extend ICollection and IList 

      public int Count {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {return mc.Count;}
      }

      public bool IsSynchronized {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {return mc.IsSynchronized;}
      }

      public object SyncRoot {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {return mc.SyncRoot;}
      }
      #endregion
      
      #region Collection specific members 

      /// <summary>
      ///   Adds a range of XMLNamespace items to the list.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public void AddRange(XMLNamespaceList coll) {
         // Each item is cloned before adding, so the two lists never share entries; adding a list
         // to itself changes Count during enumeration and may throw.
         foreach (XMLNamespace obj in coll) {
            // Add checks the read-only flag, so this throws on the first item when this list is
            // read-only, and nothing is added if coll is empty.
            Add((XMLNamespace)obj.Clone());
         }
      }
      
      /// <summary>
      ///   Removes all items from the list.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public void Clear() {
         if (rO) {
            throw new NotSupportedException("The collection is read-only.");
         }
         mc.Clear();
      }

      /// <summary>
      ///   Indicates whether the collection has a fixed size.
      /// </summary>
      public bool IsFixedSize {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {return mc.IsFixedSize;}
      }

      /// <summary>
      ///   Indicates whether the collection is read-only.
      /// </summary>
      public bool IsReadOnly {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {return rO;}
      }
      
      /// <summary>
      ///   Removes an item at a specified index.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public void RemoveAt(int index) {
         if (rO) {
            throw new NotSupportedException("The collection is read-only.");
         }
         mc.RemoveAt(index);
      }
      
      /// <summary>
      ///   Accesses an item (by index) of the collection. 
      /// </summary>
      public XMLNamespace this[int index] {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get { return (XMLNamespace)Wrap(mc[index]); }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set { 
         if (rO) {
            throw new NotSupportedException("The collection is read-only.");
         }
         
         mc[index] = Unwrap(value);}
      }
      
      /// <summary>
      ///    Creates a system-provided enumerator for this collection. 
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      IEnumerator IEnumerable.GetEnumerator() {
         return new WrappingEnumerator(mc.GetEnumerator(), new ItemWrapper(WrapCallback));
      }
      #endregion
      
      /// <summary>
      ///    Copies the list, cloning each item. 
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public object Clone() {
         // The clone gets a new backing list of cloned items and keeps the read-only flag, so a
         // read-only list clones to a read-only list.
         ExtendedArrayList newColl = new ExtendedArrayList();
         int i = 0;
         
         for ( ;i < this.Count; i++) {
            // Goes through the typed indexer, so each internal item is wrapped before cloning.
            newColl.Add(this[i] == null ? null : Unwrap(this[i].Clone()));
         }
         
         object o = new XMLNamespaceList(newColl, rO);
         return o;
      }
   }

   /// <summary>
   ///   Represents an enumerator for a XMLNamespaceList.
   /// </summary>
   public class XMLNamespaceEnumerator : IEnumerator<XMLNamespace>, IDisposable, System.Collections.IEnumerator {
      private System.Collections.IEnumerator mc;
      private ItemWrapper wrapper;

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal XMLNamespaceEnumerator(System.Collections.IEnumerator enumerator, ItemWrapper wrap) : base() {
         mc = null;
         mc = enumerator;
         wrapper = wrap;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      protected object WrapHelper(object o) {
         // Null is passed through without calling the wrapper delegate.
         return o == null ? null : wrapper(o);
      }

      /// <summary>
      ///   Returns the current entry item in the collection. 
      /// </summary>
      public XMLNamespace Current {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get { return (XMLNamespace)WrapHelper(mc.Current); }
      }

      /// <summary>
      ///    Returns the current entry item in the collection. 
      /// </summary>
      object System.Collections.IEnumerator.Current {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get { return WrapHelper(mc.Current); }
      }
      
      /// <summary>
      ///   Sets the enumerator to the next element of the collection. 
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public bool MoveNext() {
         return mc.MoveNext();
      }
      
      /// <summary>
      ///   Sets the enumerator to its initial position, which is before the first element in the collection. 
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public void Reset() {
         mc.Reset();
      }

      /// <summary>
      ///   Releases the wrapped collection enumerator. 
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public void Dispose() {
         // After Dispose, any call to Current, MoveNext or Reset throws NullReferenceException.
         mc = null;
      }
   }

   [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
   public class Header : ICloneable, IDisposable, IDescriptiveProps {
      private NameValue mc;
      
      [MethodImpl(MethodImplOptions.NoInlining)]
      public Header() : base() {
         mc = null;
         mc = new NameValue(); 
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public Header(string field, string value) : base() {
         mc = null;
         mc = new NameValue(field, value); 
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal Header(NameValue obj) : base() {
         mc = null;
         // The given NameValue is adopted, not copied; Dispose on this header disposes it too.
         mc = obj; 
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal NameValue Unwrap() {
         return mc;
      }

      [System.ComponentModel.DefaultValue("")]public string Field {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            try {
               // ProtocolException from the internal object is rethrown as BribeNexException so
               // callers see a single exception type.
               return mc.GetName();
            }
            
            catch (ProtocolException e) {
               throw new BribeNexException(e);
            }
            
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
            try {
               mc.SetName(value);
            }
            
            catch (ProtocolException e) {
               throw new BribeNexException(e);
            }
            
         }
      }
      
      [System.ComponentModel.DefaultValue("")]public string Value {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            try {
               return mc.GetValue();
            }
            
            catch (ProtocolException e) {
               throw new BribeNexException(e);
            }
            
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
            try {
               mc.SetValue(value);
            }
            
            catch (ProtocolException e) {
               throw new BribeNexException(e);
            }
            
         }
      }
      
      [MethodImpl(MethodImplOptions.NoInlining)]
      public void Dispose() {
         // Dispose can be called more than once; the second call finds mc null and does nothing.
         if ((mc != null) && (mc is IDisposable)) {
            ((IDisposable)mc).Dispose();
         }
         
         // After Dispose, Field, Value and Clone throw NullReferenceException because mc is null.
         mc = null;
      }
      
      [MethodImpl(MethodImplOptions.NoInlining)]
      public object Clone() {
         // Deep copy by way of the internal object's Clone, so the new header shares no state with
         // this one.
         object o = new Header((NameValue)(mc.Clone()));
         return o;
      }

      [MethodImpl(MethodImplOptions.NoInlining)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]public string[] GetDescriptiveProps() {
         // Falls back to an empty array when the internal object does not describe its properties.
         if (mc is IDescriptiveProps) {
            return ((IDescriptiveProps)mc).GetDescriptiveProps();
         } else {
            return new string[0];
         }
      }

      [MethodImpl(MethodImplOptions.NoInlining)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]public bool GetShouldSerialize() {
         if (mc is IDescriptiveProps) {
            return ((IDescriptiveProps)mc).GetShouldSerialize();
         } else {
            // Without descriptive props the header reports that it needs no serialization.
            return false;
         }
      }
   }
   
}
