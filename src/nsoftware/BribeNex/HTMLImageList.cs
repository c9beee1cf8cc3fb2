/*
 * Presents an untyped inner list as a typed list of HTMLImage, converting at the boundary. Values
 * going in are unwrapped through HTMLImage.Unwrap, and values coming out are wrapped back into
 * HTMLImage objects; null passes through unchanged in both directions. Every mutating member
 * checks the read-only flag given at construction and throws NotSupportedException before it
 * touches the inner list. Enumeration is lazy: HTMLImageEnumerator walks the inner enumerator and
 * wraps each element only when Current is read. Clone and AddRange clone each HTMLImage, so the
 * resulting entries are copies rather than the source's own.
 */
namespace nsoftware.BribeNex {
using System;
using System.Collections.Generic;

public sealed class HTMLImageList : ICloneable, IList<HTMLImage>, System.Collections.IList {
  /// <summary>
  /// The backing list is the one passed to the constructor, not a copy, so changes made here and
  /// through any other reference to it are visible to both. Count, IsSynchronized, SyncRoot and
  /// IsFixedSize all come from it.
  /// </summary>
  private System.Collections.IList items;
  /// <summary>
  /// Set only in the constructor. It is the sole read-only check in this class and is independent
  /// of the inner list's own read-only state.
  /// </summary>
  private bool isReadOnly;
  
  /// <summary>
  /// Stores the list by reference. The first two assignments are immediately replaced by the
  /// arguments.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal HTMLImageList(System.Collections.IList list, bool readOnly) {

    items = null;
    isReadOnly = false;
    this.items = list;
    this.isReadOnly = readOnly;
  }


  /// <summary>
  /// Unwraps the value before storing it, so the inner list holds entries rather than wrappers. A
  /// null value is stored as null.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void Add(HTMLImage value) {
    bool writable;
    
    writable = !isReadOnly;
    if (!writable) {
      throw new System.NotSupportedException(StringTable.StringTable.GetString(284716));
      
    }
    items.Add(UnwrapOrNull(value));
    
  }
  
  /// <summary>
  /// The lookup runs on the unwrapped value, so matching uses the inner list's equality on stored
  /// entries rather than on HTMLImage wrappers.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public bool Contains(HTMLImage value) {
    bool result;
    
    result = items.Contains(UnwrapOrNull(value));
    return result;
  }
  
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public int IndexOf(HTMLImage value) {
    int result;
    
    result = items.IndexOf(UnwrapOrNull(value));
    return result;
  }
  
  /// <summary>
  /// Range checks on the index are left to the inner list's Insert.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void Insert(int index, HTMLImage value) {
    bool writable;
    
    writable = !isReadOnly;
    if (!writable) {
      throw new System.NotSupportedException(StringTable.StringTable.GetString(284716));
      
    }
    items.Insert(index, UnwrapOrNull(value));
    
  }
  
  /// <summary>
  /// IList.Remove returns nothing, so the code tests for presence first and reports that as the
  /// result; false means nothing was removed. The read-only check runs before the test, so a
  /// read-only list throws even when the value is absent.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public bool Remove(HTMLImage value) {
    bool writable;
    bool contains;
    bool result;
    
    writable = !isReadOnly;
    if (!writable) {
      throw new System.NotSupportedException(StringTable.StringTable.GetString(284716));
      
    }
    contains = items.Contains(UnwrapOrNull(value));
    items.Remove(UnwrapOrNull(value));
    result = contains;
    return result;
  }
  
  /// <summary>
  /// Reads through the typed enumerator, whose Current is already an HTMLImage, so WrapOrNull
  /// returns it unchanged. Copying stops silently once the array ends. For example, with five
  /// items, a four-slot array and index 2, items 0 and 1 land in slots 2 and 3 and the rest are
  /// skipped.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void CopyTo(HTMLImage[] array, int index) {
    System.Collections.IEnumerator enumerator;
    
    enumerator = GetEnumerator();
    while (enumerator.MoveNext() && index < array.Length) {
      array.SetValue(WrapOrNull(enumerator.Current), index++);
      
    }
    
  }
  
  /// <summary>
  /// Each call creates a new enumerator over a fresh inner enumerator. WrapItem is applied to each
  /// element only when Current is read.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public System.Collections.Generic.IEnumerator<HTMLImage> GetEnumerator() {
    System.Collections.Generic.IEnumerator<HTMLImage> result;
    
    result = new HTMLImageEnumerator(items.GetEnumerator(), new FileTransfer.ItemWrapper(WrapItem));
    return result;
  }
  
  /// <summary>
  /// Returns the position reported by the inner list's Add.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public  int Add(object value) {
    bool writable;
    int result;
    
    writable = !isReadOnly;
    if (!writable) {
      throw new System.NotSupportedException(StringTable.StringTable.GetString(284716));
      
    }
    result = items.Add(UnwrapOrNull(value));
    return result;
  }
  
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public  bool Contains(object value) {
    bool result;
    
    result = items.Contains(UnwrapOrNull(value));
    return result;
  }
  
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public  int IndexOf(object value) {
    int result;
    
    result = items.IndexOf(UnwrapOrNull(value));
    return result;
  }
  
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public  void Insert(int index, object value) {
    bool writable;
    
    writable = !isReadOnly;
    if (!writable) {
      throw new System.NotSupportedException(StringTable.StringTable.GetString(284716));
      
    }
    items.Insert(index, UnwrapOrNull(value));
    
  }
  
  /// <summary>
  /// Explicit non-generic indexer that mirrors the typed one: reads wrap the stored value, and
  /// writes unwrap the new one after the read-only check.
  /// </summary>
  object System.Collections.IList.this[int index] {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get {
      object result;
      
      result = WrapOrNull(items[index]);
      return result;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set {
      bool writable;
      
      writable = !isReadOnly;
      if (!writable) {
        throw new System.NotSupportedException(StringTable.StringTable.GetString(284716));
        
      }
      items[index] = UnwrapOrNull(value);
      
    }
  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public  void Remove(object value) {
    bool writable;
    
    writable = !isReadOnly;
    if (!writable) {
      throw new System.NotSupportedException(StringTable.StringTable.GetString(284716));
      
    }
    items.Remove(UnwrapOrNull(value));
    
  }
  
  /// <summary>
  /// Unlike the typed CopyTo, this reads the inner list directly and wraps each element itself; the
  /// same stop-at-array-end rule applies. Array.SetValue throws if the array's element type cannot
  /// hold an HTMLImage.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public  void CopyTo(System.Array array, int index) {
    System.Collections.IEnumerator enumerator;
    
    enumerator = items.GetEnumerator();
    while (enumerator.MoveNext() && index < array.Length) {
      array.SetValue(WrapOrNull(enumerator.Current), index++);
      
    }
    
  }
  
  /// <summary>
  /// An element that is already an HTMLImage is returned as is. Anything else is cast to
  /// FileTransfer.TextEntry, so any other type throws InvalidCastException. Because a new HTMLImage
  /// is built on each call, two reads of the same stored entry return different wrapper objects.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private static  object WrapItem(object a) {
    object result;
    
    if (a is HTMLImage) {
      result = a;
      
    }     else {
      result = new HTMLImage((FileTransfer.TextEntry)a);
      
    }
    return result;
  }
  
  /// <summary>
  /// Reverses WrapItem. A FileTransfer.TextEntry passes through; anything else must be an HTMLImage
  /// and is replaced by what its Unwrap returns, or the cast throws InvalidCastException.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private static  object UnwrapItem(object a) {
    object result;
    
    if (a is FileTransfer.TextEntry) {
      result = a;
      
    }     else {
      result = ((HTMLImage)a).Unwrap();
      
    }
    return result;
  }
  
  /// <summary>
  /// Keeps null as null so WrapItem never receives it; this guard is what lets null elements
  /// round-trip through the list.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private  object WrapOrNull(object a) {
    object result;
    
    result = a == null ? null : WrapItem(a);
    return result;
  }
  
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private object UnwrapOrNull(object a) {
    object result;
    
    result = a == null ? null : UnwrapItem(a);
    return result;
  }

  
    /// <summary>
    /// Delegates to the inner list, so null entries are counted too.
    /// </summary>
    public int Count {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get {
      int result;
      
      result = items.Count;
      return result;
    }
  }

  
    public bool IsSynchronized {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get {
      bool result;
      
      result = items.IsSynchronized;
      return result;
    }
  }

  
    public object SyncRoot {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get {
      object result;
      
      result = items.SyncRoot;
      return result;
    }
  }

  /// <summary>
  /// Clones each source item before adding it, so the two lists hold separate entries. Items go
  /// through Add, so a read-only target throws on the first item before anything is added, while an
  /// empty source adds nothing and never throws. The finally block disposes the enumerator even if
  /// Clone or Add throws.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void AddRange(HTMLImageList coll) {
    IEnumerator<HTMLImage> enumerator;
    HTMLImage item;
    
    enumerator = coll.GetEnumerator();
    try {
      while (enumerator.MoveNext()) {
        item = enumerator.Current;
        Add((HTMLImage)(item.Clone()));

      }
      
    }
    
    finally {
      if (enumerator != null) {
        enumerator.Dispose();
        
      }
      
    }
    
  }
  
  /// <summary>
  /// A read-only list throws here even when it is already empty.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void Clear() {
    bool writable;
    
    writable = !isReadOnly;
    if (!writable) {
      throw new System.NotSupportedException(StringTable.StringTable.GetString(284716));
      
    }
    items.Clear();
    
  }

  
    public bool IsFixedSize {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get {
      bool result;
      
      result = items.IsFixedSize;
      return result;
    }
  }

  
    public bool IsReadOnly {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get {
      bool result;
      
      result = isReadOnly;
      return result;
    }
  }

  /// <summary>
  /// Range checks on the index are left to the inner list; this method does no unwrapping because
  /// it never takes a value.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void RemoveAt(int index) {
    bool writable;
    
    writable = !isReadOnly;
    if (!writable) {
      throw new System.NotSupportedException(StringTable.StringTable.GetString(284716));
      
    }
    items.RemoveAt(index);
    
  }
  
  
    /// <summary>
    /// The typed indexer, also used by Clone. A null slot reads as null, and a slot holding
    /// anything other than an HTMLImage or a FileTransfer.TextEntry throws InvalidCastException.
    /// </summary>
    public HTMLImage this[int index] {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get {
      HTMLImage result;
      
      result = (HTMLImage)WrapOrNull(items[index]);
      return result;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set {
      bool writable;
      
      writable = !isReadOnly;
      if (!writable) {
        throw new System.NotSupportedException(StringTable.StringTable.GetString(284716));
        
      }
      items[index] = UnwrapOrNull(value);
      
    }
  }
  /// <summary>
  /// The non-generic path uses FileTransfer.WrappingEnumerator with the same WrapItem delegate as
  /// the typed path.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
    System.Collections.IEnumerator result;
    
    result = new FileTransfer.WrappingEnumerator(items.GetEnumerator(), new FileTransfer.ItemWrapper(WrapItem));
    return result;
  }
  
/// <summary>
/// Builds a deep copy. Each non-null item is cloned through ICloneable, unwrapped, and stored in a
/// new FileTransfer.ExtendedArrayList, while null slots stay null. The copy keeps this list's
/// read-only flag but not the type of its backing list, and it holds the clones rather than the
/// original entries.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public object Clone() {
    FileTransfer.ExtendedArrayList copy;
    int i;
    object result;
    
    copy = new FileTransfer.ExtendedArrayList();
    for (i = 0; i < Count; ++i) {
      copy.Add(this[i] == null ? null : UnwrapOrNull(((ICloneable)this[i]).Clone()));
      
    }
    result = new HTMLImageList(copy, isReadOnly);
    return result;
  }
}

/// <summary>
/// Adapts a non-generic enumerator to IEnumerator&lt;HTMLImage&gt; by passing each element through
/// a wrapping delegate. Null elements are returned as null without calling the delegate.
/// </summary>
public class HTMLImageEnumerator : IEnumerator<HTMLImage> {
  private System.Collections.IEnumerator inner;
  private FileTransfer.ItemWrapper wrapper;
  
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal HTMLImageEnumerator(System.Collections.IEnumerator enumerator, FileTransfer.ItemWrapper wrap) {

    inner = null;
    this.inner = enumerator;
    this.wrapper = wrap;
  }


  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
protected object WrapHelper(object o) {
    object result;
    
    result = o == null ? null : wrapper.Invoke(o);
    return result;
  }
  
    /// <summary>
    /// The cast throws InvalidCastException if the delegate returns something other than an
    /// HTMLImage.
    /// </summary>
    public HTMLImage Current {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get {
      HTMLImage result;
      
      result = (HTMLImage)WrapHelper(inner.Current);
      return result;
    }
  }

  
    object System.Collections.IEnumerator.Current {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get {
      object result;
      
      result = WrapHelper(inner.Current);
      return result;
    }
  }

  
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public bool MoveNext() {
    bool result;
    
    result = inner.MoveNext();
    return result;
  }
  
  /// <summary>
  /// Forwards the reset, so it works only as far as the inner enumerator supports resetting.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void Reset() {

    inner.Reset();
  }

  /// <summary>
  /// Only drops the reference to the inner enumerator; it does not dispose that enumerator.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void Dispose() {

    inner = null;
  }
}
}
