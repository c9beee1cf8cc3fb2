/*
 * Presents internal FileTransfer objects through public BribeNex types. ODataSchemaPropertyList
 * shows an untyped IList of FileTransfer.LineGroup items as a typed list of ODataSchemaProperty:
 * values coming in are unwrapped before they reach the list, and values read out are wrapped
 * through WrapItem, either directly or through ODataSchemaPropertyEnumerator. A readOnly flag,
 * fixed at construction, makes each direct mutator throw NotSupportedException, while reads pass
 * straight through. XMLAttribute wraps a FileTransfer.EntryRecord: it exposes four string getters
 * that turn FileTransfer.ErrorInfo into BribeNexException, and it forwards cloning, disposal and
 * descriptive-property queries to the record.
 */
namespace nsoftware.BribeNex {
  #region ODataSchemaPropertyList

  /// <summary>
  /// Typed view over a shared untyped list, so the same items can be reached through the generic
  /// and the non-generic collection interfaces.
  /// </summary>
  public sealed class ODataSchemaPropertyList : System.ICloneable, System.Collections.Generic.IList<ODataSchemaProperty>, System.Collections.Generic.ICollection<ODataSchemaProperty>, System.Collections.Generic.IEnumerable<ODataSchemaProperty>, System.Collections.IList, System.Collections.ICollection, System.Collections.IEnumerable {

    /// <summary>
    /// Holds unwrapped items (LineGroup or null). The constructor stores the caller's list
    /// reference, so changes made through this view are seen by every other holder of that list.
    /// </summary>
    private System.Collections.IList full;
    private bool readOnly;
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal ODataSchemaPropertyList(System.Collections.IList list, bool readOnly) {
      full = null;
      this.readOnly = false;
      this.full  = list;
      this.readOnly = readOnly;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Add(ODataSchemaProperty @value) {
      if(readOnly)
        throw new System.NotSupportedException(@"This is a read only collection.");
      
      // Null is stored as null; any other value is stored as what its Unwrap returns, never as the
      // wrapper itself.
      full.Add(UnwrapOrNull(@value));
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool Contains(ODataSchemaProperty @value) {
      // The comparison runs on unwrapped items, so a match depends on the underlying list's
      // equality for whatever Unwrap returns, not on wrapper identity.
      bool ret = full.Contains(UnwrapOrNull(@value));
      return ret;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public int IndexOf(ODataSchemaProperty @value) {
      int ret = full.IndexOf(UnwrapOrNull(@value));
      return ret;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Insert(int index, ODataSchemaProperty @value) {
      if(readOnly)
        throw new System.NotSupportedException(@"This is a read only collection.");
      
      full.Insert(index, UnwrapOrNull(@value));
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool Remove(ODataSchemaProperty @value) {
      if(readOnly)
        throw new System.NotSupportedException(@"This is a read only collection.");
      
      // IList.Remove returns nothing, so Contains is checked first to report whether a matching
      // item existed; the value is unwrapped separately for each call.
      bool ret = full.Contains(UnwrapOrNull(@value));
      full.Remove(UnwrapOrNull(@value));
      return ret;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void CopyTo(ODataSchemaProperty[] array, int index) {
      // Items from this enumerator are already wrapped, and WrapItem returns an
      // ODataSchemaProperty unchanged, so the second wrap has no effect. Copying stops silently
      // when the array is full: with 5 items, an array of length 4 and index 2, only the first two
      // items land, in slots 2 and 3.
      System.Collections.IEnumerator e = this.GetEnumerator();
      while (e.MoveNext() && index < array.Length) {
        array.SetValue(WrapOrNull(e.Current), index++);
      }
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public System.Collections.Generic.IEnumerator<ODataSchemaProperty> GetEnumerator() {
      // Items are wrapped lazily, each time Current is read, not while the enumerator is being
      // built.
      System.Collections.Generic.IEnumerator<ODataSchemaProperty> ret = new ODataSchemaPropertyEnumerator(full.GetEnumerator(), new FileTransfer.ItemWrapper(WrapItem));
      return ret;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public int Add(object @value) {
      if(readOnly)
        throw new System.NotSupportedException(@"This is a read only collection.");
      
      // Returns the index chosen by the underlying list. A non-null value that is neither an
      // ODataSchemaProperty nor a LineGroup makes the cast in UnwrapItem throw
      // InvalidCastException.
      int ret = full.Add(UnwrapOrNull(@value));
      return ret;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool Contains(object @value) {
      bool ret = full.Contains(UnwrapOrNull(@value));
      return ret;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public int IndexOf(object @value) {
      int ret = full.IndexOf(UnwrapOrNull(@value));
      return ret;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Insert(int index, object @value) {
      if(readOnly)
        throw new System.NotSupportedException(@"This is a read only collection.");
      
      full.Insert(index, UnwrapOrNull(@value));
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static private object WrapItem(object o) {
      object ret;
      // An object that is already wrapped is returned as it is, so wrapping twice is harmless;
      // anything else must be a LineGroup, or the cast throws.
      if(o is ODataSchemaProperty)
        ret = o;
      else
        ret = new ODataSchemaProperty((FileTransfer.LineGroup)o);
      return ret;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static private object UnwrapItem(object o) {
      object ret;
      // A raw LineGroup is accepted unchanged, so callers of the object overloads can pass either
      // the wrapper or the underlying item.
      if(o is FileTransfer.LineGroup)
        ret = o;
      else
        ret = ((ODataSchemaProperty)o).Unwrap();
      return ret;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private object WrapOrNull(object o) {
      object ret = (o != null) ? WrapItem(o) : null;
      return ret;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private object UnwrapOrNull(object o) {
      object ret = (o != null) ? UnwrapItem(o) : null;
      return ret;
    }
    
    public int Count {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        int ret = full.Count;
        return ret;
      }
    }
    
    public bool IsSynchronized {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        bool ret = full.IsSynchronized;
        return ret;
      }
    }
    
    public object SyncRoot {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        object ret = full.SyncRoot;
        return ret;
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void AddRange(ODataSchemaPropertyList coll) {
      // Each element is cloned before it is added, so the target does not receive the source's
      // wrapper objects. Because this goes through Add, a read-only target throws on the first
      // element but does nothing when coll is empty.
      foreach(ODataSchemaProperty i in coll)
        Add((ODataSchemaProperty)i.Clone());
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Clear() {
      if(readOnly)
        throw new System.NotSupportedException(@"This is a read only collection.");
      
      full.Clear();
    }

    public bool IsFixedSize {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        // Comes from the backing list, whereas IsReadOnly reports this view's own flag and not the
        // list's.
        bool ret = full.IsFixedSize;
        return ret;
      }
    }

    public bool IsReadOnly {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        // Only the constructor argument is reported, so a writable backing list can still sit
        // behind a read-only view.
        bool ret = readOnly;
        return ret;
      }
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void RemoveAt(int index) {
      if(readOnly)
        throw new System.NotSupportedException(@"This is a read only collection.");
      
      full.RemoveAt(index);
    }
    
    public ODataSchemaProperty this[int index] {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        // The item is wrapped on each read, so every get builds its result from the item stored at
        // that moment.
        ODataSchemaProperty ret = (ODataSchemaProperty)WrapOrNull(full[index]);
        return ret;
      }
      
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set {
        if(readOnly)
          throw new System.NotSupportedException(@"This is a read only collection.");
        
        // Stores the unwrapped value, in the same way as Add and Insert.
        full[index] = UnwrapOrNull(value);
      }
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
      // The non-generic path uses FileTransfer.WrappingEnumerator with the same WrapItem delegate,
      // so both enumeration paths hand out the same wrapped form.
      System.Collections.IEnumerator ret = new FileTransfer.WrappingEnumerator(full.GetEnumerator(), new FileTransfer.ItemWrapper(WrapItem));
      return ret;    
    }
    
    object System.Collections.IList.this[int index] {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        object ret = WrapOrNull(full[index]);
        return ret;
      }
      
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set {
        if(readOnly)
          throw new System.NotSupportedException(@"This is a read only collection.");
        
        full[index] = UnwrapOrNull(value);
      }
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Remove(object @value) {
      if(readOnly)
        throw new System.NotSupportedException(@"This is a read only collection.");
      
      // Unlike the generic overload, this one gives no sign of whether anything was removed.
      full.Remove(UnwrapOrNull(@value));
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void CopyTo(System.Array array, int index) {
      // The backing list is enumerated directly, so each raw item is wrapped once, with the same
      // silent stop at the end of the array as the typed overload.
      System.Collections.IEnumerator e = full.GetEnumerator();
      while (e.MoveNext() && index < array.Length) {
        array.SetValue(WrapOrNull(e.Current), index++);
      }
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public object Clone() {
      // Builds an independent list: each non-null element is cloned and then unwrapped into a
      // fresh ExtendedArrayList, nulls stay null, and the copy keeps the readOnly flag. A
      // read-only list of 3 therefore yields a new read-only list of 3 clones that no longer
      // shares the original backing list.
      FileTransfer.ExtendedArrayList newList = new FileTransfer.ExtendedArrayList();
      for(int i = 0; i < Count; ++i) {
        // this[i] is read twice here, which builds two wrappers; only the second one is cloned.
        newList.Add(this[i] == null ? null : UnwrapOrNull(this[i].Clone()));
      }
      object ret = new ODataSchemaPropertyList(newList, readOnly);
      return ret;
    }
  }
  
  /// <summary>
  /// Adapts an untyped enumerator by passing each current item through the supplied wrap delegate;
  /// position, MoveNext and Reset are all handled by the inner enumerator.
  /// </summary>
  public class ODataSchemaPropertyEnumerator : System.Collections.Generic.IEnumerator<ODataSchemaProperty>, System.IDisposable, System.Collections.IEnumerator {
    
    private System.Collections.IEnumerator storage;
    private FileTransfer.ItemWrapper wrap;
  
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal ODataSchemaPropertyEnumerator(System.Collections.IEnumerator enumerator, FileTransfer.ItemWrapper wrap) {
      storage = null;
      storage = enumerator;
      this.wrap = wrap;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected object WrapHelper(object o) {
      // Null items are returned as null without calling the delegate, so wrap never sees null.
      object ret = (o != null) ? wrap(o) : null;
      return ret;
    }
    
    public ODataSchemaProperty Current {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        ODataSchemaProperty ret = (ODataSchemaProperty)WrapHelper(storage.Current);
        return ret;
      }
    }
    
    object System.Collections.IEnumerator.Current {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        object ret = WrapHelper(storage.Current);
        return ret;
      }
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool MoveNext() {
      bool ret = storage.MoveNext();
      return ret;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Reset() {
      storage.Reset();
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Dispose() {
      // Only drops the inner enumerator without disposing it; any later call on this enumerator
      // then throws NullReferenceException.
      storage = null;
    }
  }

  #endregion //ODataSchemaPropertyList

  #region XMLAttribute

  /// <summary>
  /// The ExpandableObjectConverter lets designers and property grids expand the attribute and show
  /// its sub-properties.
  /// </summary>
  [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
  public class XMLAttribute : System.ICloneable, System.IDisposable, FileTransfer.IDescriptiveProps {
    /// <summary>
    /// Every getter, Clone and the descriptive-property calls read through this record; it is null
    /// only after Dispose.
    /// </summary>
    private FileTransfer.EntryRecord wrapped;
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public XMLAttribute() {
      wrapped = null;
      // A new attribute starts with a fresh, empty record.
      wrapped = new FileTransfer.EntryRecord();
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal XMLAttribute(FileTransfer.EntryRecord obj) {
      wrapped = null;
      // Adopts the given record by reference, so this attribute and the code that supplied the
      // record share it.
      wrapped = obj;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal FileTransfer.EntryRecord Unwrap() {
      // Returns the same record instance, which lets list wrappers store the underlying object
      // rather than the wrapper.
      FileTransfer.EntryRecord ret = wrapped;
      return ret;
    }
    
    [System.ComponentModel.DefaultValue(@"")]
    public string Name {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        try {
          // Only FileTransfer.ErrorInfo is translated into BribeNexException; other exceptions,
          // including those after Dispose, pass through unchanged.
          string ret = wrapped.GetName();
          return ret;
        } catch(FileTransfer.ErrorInfo e) {
          throw new BribeNexException(e);
        }
      }
    }
    
    [System.ComponentModel.DefaultValue(@"")]
    public string Namespace {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        try {
          // Namespace is read from the record's GetKind.
          string ret = wrapped.GetKind();
          return ret;
        } catch(FileTransfer.ErrorInfo e) {
          throw new BribeNexException(e);
        }
      }
    }
    
    [System.ComponentModel.DefaultValue(@"")]
    public string Prefix {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        try {
          string ret = wrapped.GetPrefix();
          return ret;
        } catch(FileTransfer.ErrorInfo e) {
          throw new BribeNexException(e);
        }
      }
    }
    
    [System.ComponentModel.DefaultValue(@"")]
    public string Value {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        try {
          string ret = wrapped.GetDetail();
          return ret;
        } catch(FileTransfer.ErrorInfo e) {
          throw new BribeNexException(e);
        }
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Dispose() {
      // The record is disposed only if it implements IDisposable, but the reference is cleared in
      // either case, so later property access fails with NullReferenceException.
      if((object)wrapped is System.IDisposable)
        ((System.IDisposable)(object)wrapped).Dispose();
      wrapped = null;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public object Clone() {
      // Wraps a clone of the record, so the copy does not share this attribute's record.
      object ret = new XMLAttribute((FileTransfer.EntryRecord)wrapped.Clone());
      return ret;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public string[] GetDescriptiveProps() {
      string[] ret;
      // When the record does not implement IDescriptiveProps, the result is an empty array rather
      // than null.
      if((object)wrapped is FileTransfer.IDescriptiveProps)
        ret = ((FileTransfer.IDescriptiveProps)(object)wrapped).GetDescriptiveProps();
      else
        ret = new string[0]; 
      return ret;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public bool GetShouldSerialize() {
      bool ret;
      // Without IDescriptiveProps on the record, the attribute reports that it should not be
      // serialized.
      if((object)wrapped is FileTransfer.IDescriptiveProps)
        ret = ((FileTransfer.IDescriptiveProps)(object)wrapped).GetShouldSerialize();
      else
        ret = false;
      return ret;
    }
  }

  #endregion //XMLAttribute
}
