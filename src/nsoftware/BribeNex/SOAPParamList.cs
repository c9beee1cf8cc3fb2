using System;
using System.Collections;
namespace nsoftware.BribeNex {
/// <summary>
/// List of SOAPParam that stores unwrapped FileTransfer.ConnectionInfo items in innerList and wraps
/// them on the way out, so every read builds a new SOAPParam around the stored item.
/// </summary>
public sealed class SOAPParamList: System.ICloneable, System.Collections.Generic.IList<SOAPParam>, System.Collections.IList {
  private IList innerList;
  private bool isReadOnly;
  
  
  /// <summary>
  /// The list is not copied; changes made through this object reach the caller's list and the
  /// reverse holds too.
  /// </summary>
  internal SOAPParamList(IList list, bool readOnly) {
    innerList = null;
    isReadOnly = false;
    innerList = list;
    isReadOnly = readOnly;
    
  }
  public void Add(SOAPParam value) {
    if (isReadOnly) {
      throw new System.NotSupportedException("This collection is read-only.");
    }
    innerList.Add(UnwrapOrNull(value));
  }
  public bool Contains(SOAPParam value) {
    return innerList.Contains(UnwrapOrNull(value));
  }
  public int IndexOf(SOAPParam value) {
    return innerList.IndexOf(UnwrapOrNull(value));
  }
  public void Insert(int index, SOAPParam value) {
    if (isReadOnly) {
      throw new System.NotSupportedException("This collection is read-only.");
    }
    innerList.Insert(index, UnwrapOrNull(value));
  }
  public bool Remove(SOAPParam value) {
    if (isReadOnly) {
      throw new System.NotSupportedException("This collection is read-only.");
    }
    // Contains runs before Remove because IList.Remove returns nothing, so this is the only way to
    // report whether an item was present.
    bool z = innerList.Contains(UnwrapOrNull(value));
    innerList.Remove(UnwrapOrNull(value));
    return z;
  }
  public void CopyTo(SOAPParam[] array, int index) {
    IEnumerator e = GetEnumerator();
    
    // Stops silently when the array is full instead of throwing, so a short array receives only
    // the first items.
    while (e.MoveNext() && index < array.Length) {
      array.SetValue(WrapOrNull(e.Current), index++);
    }
  }
  public System.Collections.Generic.IEnumerator<SOAPParam> GetEnumerator() {
    return new SOAPParamEnumerator(innerList.GetEnumerator(), new FileTransfer.ItemWrapper(WrapItem));
  }
  
  /// <summary>
  /// Items already wrapped pass through unchanged; anything else must be a ConnectionInfo or the
  /// cast throws InvalidCastException.
  /// </summary>
  private static object WrapItem(object a) {
    if (a is SOAPParam) {
      return a;
    }
    
    return new SOAPParam((FileTransfer.ConnectionInfo) a);
  }
  
  /// <summary>
  /// Mirror of WrapItem: a raw ConnectionInfo passes through, otherwise the value must be a
  /// SOAPParam.
  /// </summary>
  private static object UnwrapItem(object a) {
    if (a is FileTransfer.ConnectionInfo) {
      return a;
    }
    
    return ((SOAPParam) a).Unwrap();
  }
  
  /// <summary>
  /// Null is kept as null in both directions, so null entries can be stored, found and removed.
  /// </summary>
  private object WrapOrNull(object a) {
    return (a == null) ? null : WrapItem(a);
  }
  
  private object UnwrapOrNull(object a) {
    return (a == null) ? null : UnwrapItem(a);
  }
  public int Count {
    get {
      return innerList.Count;
    }
  }
  public bool IsSynchronized {
    get {
      return innerList.IsSynchronized;
    }
  }
  public object SyncRoot {
    get {
      return innerList.SyncRoot;
    }
  }
  public void AddRange(SOAPParamList coll) {
    // Each item is cloned so the two lists never share inner objects; passing this list itself
    // makes the loop add to the list it is enumerating.
    foreach(SOAPParam o in coll) {
      Add((SOAPParam) o.Clone());
    }
  }
  public void Clear() {
    if (isReadOnly) {
      throw new System.NotSupportedException("This collection is read-only.");
    }
    innerList.Clear();
  }
  public bool IsFixedSize {
    get {
      return innerList.IsFixedSize;
    }
  }
  public bool IsReadOnly {
    get {
      return isReadOnly;
    }
  }
  public void RemoveAt(int index) {
    if (isReadOnly) {
      throw new System.NotSupportedException("This collection is read-only.");
    }
    innerList.RemoveAt(index);
  }
  public SOAPParam this[int index] {
    get {
      return (SOAPParam) WrapOrNull(innerList[index]);
    }
    set {
      if (isReadOnly) {
        throw new System.NotSupportedException("This collection is read-only.");
      }
      innerList[index] = UnwrapOrNull(value);
    }
  }
   System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
    return new FileTransfer.WrappingEnumerator(innerList.GetEnumerator(), new FileTransfer.ItemWrapper(WrapItem));
  }
  /// <summary>
  /// Deep copy: every item is cloned into a new backing list, and the read-only flag carries over.
  /// </summary>
  public object Clone() {
    FileTransfer.ExtendedArrayList objs = new FileTransfer.ExtendedArrayList();
    for (int i = 0; i < Count; i++) {
      objs.Add(this[i] == null ? null : UnwrapOrNull(this[i].Clone()));
    }
    return new SOAPParamList(objs, isReadOnly);
  }
  
  public int Add(object value) {
    if (isReadOnly) {
      throw new System.NotSupportedException("This collection is read-only.");
    }
    return innerList.Add(UnwrapOrNull(value));
  }
  public bool Contains(object value) {
    return innerList.Contains(UnwrapOrNull(value));
  }
  public int IndexOf(object value) {
    return innerList.IndexOf(UnwrapOrNull(value));
  }
  public void Insert(int index, object value) {
    if (isReadOnly) {
      throw new System.NotSupportedException("This collection is read-only.");
    }
    innerList.Insert(index, UnwrapOrNull(value));
  }
   object System.Collections.IList.this[int index] {
    get {
      return WrapOrNull(innerList[index]);
    }
    set {
      if (isReadOnly) {
        throw new System.NotSupportedException("This collection is read-only.");
      }
      innerList[index] = UnwrapOrNull(value);
    }
  }
  public void Remove(object value) {
    if (isReadOnly) {
      throw new System.NotSupportedException("This collection is read-only.");
    }
    innerList.Remove(UnwrapOrNull(value));
  }
  /// <summary>
  /// Unlike the typed overload, this reads innerList directly, yet wraps each item the same way.
  /// </summary>
  public void CopyTo(System.Array array, int index) {
    IEnumerator e = innerList.GetEnumerator();
    
    while (e.MoveNext() && index < array.Length) {
      array.SetValue(WrapOrNull(e.Current), index++);
    }
  }
}
/// <summary>
/// Adapts an untyped enumerator to SOAPParam by passing each current item through the wrapper
/// delegate; null items come back as null.
/// </summary>
public class SOAPParamEnumerator: System.Collections.Generic.IEnumerator<SOAPParam> {
  private System.Collections.IEnumerator inner;
  private FileTransfer.ItemWrapper wrapper;
  
  
  internal SOAPParamEnumerator(System.Collections.IEnumerator enumerator, FileTransfer.ItemWrapper wrap) {
    inner = null;
    inner = enumerator;
    wrapper = wrap;
  }
  
  protected object WrapHelper(object o) {
    return (o == null) ? null : wrapper(o);
  }
  
  public SOAPParam Current {
    get {
      return (SOAPParam) WrapHelper(inner.Current);
    }
  }
  
   object System.Collections.IEnumerator.Current {
    get {
      return WrapHelper(inner.Current);
    }
  }
  public bool MoveNext() {
    return inner.MoveNext();
  }
  public void Reset() {
    inner.Reset();
  }
  /// <summary>
  /// Only drops the reference to the inner enumerator; any later MoveNext, Reset or Current throws
  /// NullReferenceException.
  /// </summary>
  public void Dispose() {
    inner = null;
  }
}
}
