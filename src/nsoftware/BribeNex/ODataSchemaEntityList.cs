/*
 * Presents a list of SchemaEntityRecord objects as a typed collection of ODataSchemaEntity
 * wrappers, through both the generic and the non-generic list interfaces. Incoming values pass
 * through UnwrapNullable before they reach the inner list. Outgoing values pass through
 * WrapNullable, or through an enumerator that applies WrapItem, so each stored record read out
 * gets a new wrapper. A read-only flag fixed at construction makes the mutating members throw
 * NotSupportedException before they touch the inner list. ODataSchemaEntityEnumerator drives the
 * inner enumerator and wraps the current item only when it is read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FileTransfer;

namespace nsoftware.BribeNex {
/// <summary>
///   Collection class for ODataSchema type elements.
/// </summary>
public sealed class ODataSchemaEntityList: ICloneable, IList<ODataSchemaEntity>, IList {
  /// <summary>
  /// The list wraps an inner IList that holds unwrapped SchemaEntityRecord objects; every public member
  /// converts between ODataSchemaEntity and SchemaEntityRecord at the boundary, so the inner list never
  /// sees wrapper objects.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal ODataSchemaEntityList(IList list, bool readOnly) {
    // The caller's list is kept by reference, not copied, so changes made through either reference
    // are visible through the other.
    innerList    = null;
    isReadOnly = false;
    innerList = list;
    isReadOnly = readOnly;
  }

  #region ODataSchemaEntityList
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public void Add(ODataSchemaEntity value) {
    // The read-only check comes first, so a rejected call leaves the inner list unchanged; the
    // message text is looked up in the string table by its numeric key.
    if (isReadOnly) {
      throw new NotSupportedException(StringTable.StringTable.GetString(284716));
    }
    // A null value is stored as null instead of being passed to UnwrapItem, so the list can hold
    // null entries.
    object valPrivate = UnwrapNullable(value);
    innerList.Add(valPrivate);
  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public bool Contains(ODataSchemaEntity value) {
    // Lookup compares unwrapped inner objects, so two wrapper instances around the same
    // SchemaEntityRecord count as the same element.
    bool contains = innerList.Contains(UnwrapNullable(value));
    return contains;
  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public int IndexOf(ODataSchemaEntity value) {
    // The search runs on unwrapped objects, and the inner list's result for a missing item (-1
    // under the IList contract) is returned unchanged.
    int result = innerList.IndexOf(UnwrapNullable(value));
    return result;
  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public void Insert(int index, ODataSchemaEntity value) {
    if (isReadOnly) {
      throw new NotSupportedException(StringTable.StringTable.GetString(284716));
    }
    object valPrivate = UnwrapNullable(value);
    // Index range checking is left to the inner list's Insert.
    innerList.Insert(index, valPrivate);
  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public bool Remove(ODataSchemaEntity value) {
    if (isReadOnly) {
      throw new NotSupportedException(StringTable.StringTable.GetString(284716));
    }
    // Presence is tested before removing because the non-generic IList.Remove returns nothing; the
    // result reports whether an equal element existed, and only the first match is removed.
    bool retVal = innerList.Contains(UnwrapNullable(value));
    innerList.Remove(UnwrapNullable(value));
    return retVal;
  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public void CopyTo(ODataSchemaEntity[] array, int index) {
    // Walks the generic enumerator, whose items are already wrappers, and passes each through
    // WrapNullable, which returns ODataSchemaEntity values as they are.
    IEnumerator en = GetEnumerator();
    // Copying stops at the end of the array without an exception; for example, five elements
    // copied into a length-4 array at index 2 fill slots 2 and 3 and drop the rest.
    while (en.MoveNext() && index < array.Length) {
      array.SetValue(WrapNullable(en.Current), index++);
    }
  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public IEnumerator<ODataSchemaEntity> GetEnumerator() {
    // Items are wrapped only when Current is read, using WrapItem through the ItemWrapper
    // delegate.
    IEnumerator<ODataSchemaEntity> result = new ODataSchemaEntityEnumerator(innerList.GetEnumerator(), new ItemWrapper(WrapItem));
    return result;
  }

  #endregion

  #region IList implementation
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public int Add(object value) {
    if (isReadOnly) {
      throw new NotSupportedException(StringTable.StringTable.GetString(284716));
    }
    // Returns the position reported by the inner list's Add.
    int result = innerList.Add(UnwrapNullable(value));
    return result;
  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public bool Contains(object value) {
    // Accepts either a wrapper or a raw SchemaEntityRecord, because UnwrapItem passes records
    // through; an argument of any other type throws InvalidCastException instead of returning
    // false.
    bool contains = innerList.Contains(UnwrapNullable(value));
    return contains;
  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public int IndexOf(object value) {
    int result = innerList.IndexOf(UnwrapNullable(value));
    return result;
  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public void Insert(int index, object value) {
    if (isReadOnly) {
      throw new NotSupportedException(StringTable.StringTable.GetString(284716));
    }
    innerList.Insert(index, UnwrapNullable(value));
  }

  object IList.this[int index] {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      // Reads are wrapped here, so the non-generic indexer returns ODataSchemaEntity objects, not
      // the stored records.
      object result = WrapNullable(innerList[index]);
      return result;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    set {
      if (isReadOnly) {
        throw new NotSupportedException(StringTable.StringTable.GetString(284716));
      }
      innerList[index] = UnwrapNullable(value);
    }
  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public void Remove(object value) {
    if (isReadOnly) {
      throw new NotSupportedException(StringTable.StringTable.GetString(284716));
    }
    innerList.Remove(UnwrapNullable(value));
  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public void CopyTo(Array array, int index) {
    // Unlike the typed CopyTo, this reads the inner list directly and wraps each record itself;
    // array.SetValue throws if the target array's element type cannot hold an ODataSchemaEntity.
    IEnumerator en = innerList.GetEnumerator();
    while (en.MoveNext() && index < array.Length) {
      array.SetValue(WrapNullable(en.Current), index++);
    }
  }
  #endregion

  #region Wrap definitions
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  private static object WrapItem(object a) {
    object result;
    // Items that are already wrappers are returned as they are, so wrapping an already wrapped
    // value does not nest wrappers.
    if (a is ODataSchemaEntity) {
      result = a;
    }
    else {
      // Any other non-null item is cast to SchemaEntityRecord; an element of another type throws
      // InvalidCastException here.
      result = new ODataSchemaEntity((SchemaEntityRecord)a);
    }
    return result;
  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  private static object UnwrapItem(object a) {
    object result;
    // A raw SchemaEntityRecord is accepted as is, so the object-typed IList members can take either form.
    if (a is SchemaEntityRecord) {
      result = a;
    }
    else {
      // Anything that is neither SchemaEntityRecord nor ODataSchemaEntity fails this cast with
      // InvalidCastException.
      result = ((ODataSchemaEntity)a).Unwrap();
    }
    return result;
  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  private object WrapNullable(object a) {
    // Null maps to null in both directions, so WrapItem and UnwrapItem are never handed null.
    object result = a != null ? WrapItem(a) : null;
    return result;
  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  private object UnwrapNullable(object a) {
    object result = a != null ? UnwrapItem(a) : null;
    return result;
  }

  #endregion

  #region InnerList implementation
  public int Count {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      int result = innerList.Count;
      return result;
    }
  }

  public bool IsSynchronized {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      // Synchronisation state and the lock object both come from the inner list, so locking on
      // SyncRoot guards the same object as every other holder of that list.
      bool result = innerList.IsSynchronized;
      return result;
    }
  }

  public object SyncRoot {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      object result = innerList.SyncRoot;
      return result;
    }
  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public void AddRange(ODataSchemaEntityList coll) {
    ODataSchemaEntity v;
    // A clone of each source element is added, not the element itself; with a read-only target the
    // first Add throws, while an empty source adds nothing and raises nothing.
    foreach (ODataSchemaEntity tempV in coll) {
      v = tempV;
      // Add unwraps the clone, so the stored record is whatever that clone wraps.
      Add((ODataSchemaEntity)v.Clone());
    }
  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public void Clear() {
    if (isReadOnly) {
      throw new NotSupportedException(StringTable.StringTable.GetString(284716));
    }
    innerList.Clear();
  }

  public bool IsFixedSize {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      bool result = innerList.IsFixedSize;
      return result;
    }
  }

  public bool IsReadOnly {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      // Reports the flag given at construction, not the inner list's own IsReadOnly.
      bool result = isReadOnly;
      return result;
    }
  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public void RemoveAt(int index) {
    if (isReadOnly) {
      throw new NotSupportedException(StringTable.StringTable.GetString(284716));
    }
    // RemoveAt needs no wrapping step; range checking is left to the inner list.
    innerList.RemoveAt(index);
  }

  public ODataSchemaEntity this[int index] {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      // A stored record always becomes a new ODataSchemaEntity in WrapItem, so this cast holds for
      // record entries; null entries come back as null.
      ODataSchemaEntity result = (ODataSchemaEntity)WrapNullable(innerList[index]);
      return result;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    set {
      if (isReadOnly) {
        throw new NotSupportedException(StringTable.StringTable.GetString(284716));
      }
      innerList[index] = UnwrapNullable(value);
    }
  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  IEnumerator IEnumerable.GetEnumerator() {
    // The non-generic enumerator uses the same WrapItem delegate, so both enumeration paths yield
    // wrappers.
    IEnumerator result = new WrappingEnumerator(innerList.GetEnumerator(), new ItemWrapper(WrapItem));
    return result;
  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public object Clone() {
    ExtendedArrayList ll = new ExtendedArrayList();
    // Count and this[i] are read on each pass; each this[i] call builds its own wrapper for a
    // stored record.
    for (int i = 0; i < Count; i++) {
      // Each element is cloned and then unwrapped, so the new inner list holds records like this
      // one; null entries stay null.
      ll.Add(this[i] == null ? null : UnwrapNullable(this[i].Clone()));
    }
    // The copy keeps this list's read-only flag.
    return new ODataSchemaEntityList(ll, isReadOnly);
  }
  #endregion

  private IList innerList = null;
  private bool isReadOnly = false;
}

/// <summary>
/// ODataSchemaEntity enumerator class.
/// </summary>
public class ODataSchemaEntityEnumerator: IEnumerator<ODataSchemaEntity> {
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal ODataSchemaEntityEnumerator(IEnumerator enumerator, ItemWrapper wrap) {
    // The inner enumerator and the wrapping delegate are both kept by reference.
    inner = null;
    inner = enumerator;
    wrapper = wrap;
  }

  /// <summary>Advances the enumerator to the next element of
  /// the collection.</summary>
  /// <returns><b>true</b> if the enumerator was successfully advanced to the
  /// next element, <b>false</b> if the enumerator has passed the end of the
  /// collection.</returns>
  /// <exception cref="System.InvalidOperationException">
  /// The collection was modified after the enumerator was created.
  /// </exception>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public bool MoveNext() {
    // Position is kept only by the inner enumerator, and no item is wrapped while advancing.
    bool result = inner.MoveNext();
    return result;
  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  protected object WrapHelper(object o) {
    // Null items are returned as null without calling the delegate.
    object result = o != null ? wrapper(o) : null;
    return result;
  }

  /// <summary>Sets the enumerator to its initial position, which is before
  /// the first element in the collection.</summary>
  /// <exception cref="System.InvalidOperationException">
  /// The collection was modified after the enumerator was created.
  /// </exception>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public void Reset() {
    inner.Reset();
  }
  public ODataSchemaEntity Current {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      // Each read of Current calls the wrapper again, so with WrapItem two reads at one position
      // give two distinct wrapper objects for a stored record.
      ODataSchemaEntity result = (ODataSchemaEntity)WrapHelper(inner.Current);
      return result;
    }
  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public void Dispose() {
    // Only the reference to the inner enumerator is dropped; later calls to MoveNext, Reset or
    // Current throw NullReferenceException.
    inner = null;
  }

  object IEnumerator.Current {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      object result = WrapHelper(inner.Current);
      return result;
    }
  }

  private IEnumerator inner = null;
  private ItemWrapper wrapper;
}

}
