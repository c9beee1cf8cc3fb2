/*
 * Presents a list of stored TextRecord objects as a typed list of CalRecurrence, converting values
 * on every access instead of keeping a second copy. Reads pass each stored item through WrapItem,
 * which builds a new CalRecurrence around a TextRecord, and writes pass values through UnwrapItem,
 * which hands back the record from CalRecurrence.Unwrap. Both typed and untyped IList members
 * share this same pair of conversions, and null is stored and returned as null. Every mutating
 * member checks the read-only flag fixed at construction. Enumeration goes through
 * CalRecurrenceEnumerator, which applies WrapItem to each element as it is read.
 */
#pragma warning disable
namespace nsoftware.BribeNex{using System;
using System.Collections;using System.Collections.Generic;

using FileTransfer;




public sealed class CalRecurrenceList : ICloneable, IList<CalRecurrence>, IList {
  /// <summary>
  /// The constructor stores the caller's list itself, so changes made here appear in that list and
  /// changes made there appear here.
  /// </summary>
  private IList m_coll;
  /// <summary>
  /// Only blocks changes made through this wrapper; lookups, enumeration and CopyTo still work, and
  /// the underlying list can still be changed by whoever holds it.
  /// </summary>
  private bool m_readonly;

  
  internal CalRecurrenceList(IList list, bool readOnly) {
    m_coll = null;
    m_readonly = false;
    m_coll = list;
    m_readonly = readOnly;
  }
  
  
  
  public void Add(CalRecurrence value) {
    if (m_readonly) throw new NotSupportedException(";'';");
    m_coll.Add(UnwrapValue(value));
  }
  
  public bool Contains(CalRecurrence value) {
    bool retval = m_coll.Contains(UnwrapValue(value));
    return retval;
  }
  
  public int IndexOf(CalRecurrence value) {
    int retval = m_coll.IndexOf(UnwrapValue(value));
    return retval;
  }
  
  public void Insert(int index, CalRecurrence value) {
    if (m_readonly) throw new NotSupportedException(";'';");
    m_coll.Insert(index, UnwrapValue(value));
  }
  
  public bool Remove(CalRecurrence value) {
    if (m_readonly) throw new NotSupportedException(";'';");
    // The membership check and the removal below both use the unwrapped record, so the result
    // matches what was actually removed.
    bool retval = m_coll.Contains(UnwrapValue(value));
    m_coll.Remove(UnwrapValue(value));
    return retval;
  }
  
  
  
  /// <summary>
  /// Stops quietly when the array is full instead of throwing: with 5 items, an array of length 4
  /// and index 2, only the first two items are copied, into slots 2 and 3.
  /// </summary>
  public void CopyTo(CalRecurrence[] array, int index) {
    IEnumerator e = GetEnumerator();
    while (e.MoveNext() && index < array.Length) {
      // The enumerator has already wrapped this value, and WrapItem passes a CalRecurrence through
      // unchanged, so nothing is wrapped twice.
      array.SetValue(WrapValue(e.Current), index++);
    }
  }
  
  public IEnumerator<CalRecurrence> GetEnumerator() {
    IEnumerator<CalRecurrence> enumerator = new CalRecurrenceEnumerator(m_coll.GetEnumerator(), new ItemWrapper(WrapItem));
    return enumerator;
  }
  
  public int Add(object value) {
    if (m_readonly) throw new NotSupportedException(";'';");
    int retval = m_coll.Add(UnwrapValue(value));
    return retval;
  }
  
  public bool Contains(object value) {
    bool retval = m_coll.Contains(UnwrapValue(value));
    return retval;
  }
  
  public int IndexOf(object value) {
    int retval = m_coll.IndexOf(UnwrapValue(value));
    return retval;
  }
  
  public void Insert(int index, object value) {
    if (m_readonly) throw new NotSupportedException(";'';");
    m_coll.Insert(index, UnwrapValue(value));
  }
  object IList.this[int index] {
    
    get {
      object retval = WrapValue(m_coll[index]);
      return retval;
    }
    
    set {
      if (m_readonly) throw new NotSupportedException(";'';");
      m_coll[index] = UnwrapValue(value);
    }
  }
  
  public void Remove(object value) {
    if (m_readonly) throw new NotSupportedException(";'';");
    m_coll.Remove(UnwrapValue(value));
  }
  
  
  
  /// <summary>
  /// Reads the raw list rather than the wrapping enumerator, so WrapValue does the only conversion
  /// here.
  /// </summary>
  public void CopyTo(Array array, int index) {
    IEnumerator e = m_coll.GetEnumerator();
    while (e.MoveNext() && index < array.Length) {
      array.SetValue(WrapValue(e.Current), index++);
    }
  }
  
  
  /// <summary>
  /// Each call for a TextRecord builds a new CalRecurrence, so reading the same index twice yields
  /// two different wrapper objects around the same record. Any other type fails the cast with
  /// InvalidCastException.
  /// </summary>
  private static object WrapItem(object o) {
    object retval;
    if (o is CalRecurrence)
      retval = o;
    else
      retval = new CalRecurrence((TextRecord)o);
    return retval;
  }
  
  /// <summary>
  /// A value that is neither a TextRecord nor a CalRecurrence fails the cast, so adding or
  /// searching for an unrelated object throws instead of returning a miss.
  /// </summary>
  private static object UnwrapItem(object o) {
    object retval;
    if (o is TextRecord)
      retval = o;
    else
      retval = ((CalRecurrence)o).Unwrap();
    return retval;
  }
  
  private object WrapValue(object o) {
    object retval;
    if (o != null)
      retval = WrapItem(o);
    else
      retval = null;
    return retval;
  }
  
  
  private object UnwrapValue(object o) {
    object retval;
    if (o != null)
      retval = UnwrapItem(o);
    else
      retval = null;
    return retval;
  }
  
  public int Count {
    
    get {
      int retval = m_coll.Count;
      return retval;
    }
  }
  
  public bool IsSynchronized {
    
    get {
      bool retval = m_coll.IsSynchronized;
      return retval;
    }
  }
  
  public object SyncRoot {
    
    get {
      object retval = m_coll.SyncRoot;
      return retval;
    }
  }
  
  /// <summary>
  /// Adds clones, not the items of coll themselves, and goes through Add, so it throws on a
  /// read-only list.
  /// </summary>
  public void AddRange(CalRecurrenceList coll) {
    foreach (CalRecurrence obj in coll) {
      Add((CalRecurrence)obj.Clone());
    }
  }
  
  public void Clear() {
    if (m_readonly) throw new NotSupportedException(";'';");
    m_coll.Clear();
  }
  
  
  public bool IsFixedSize {
    
    get {
      bool retval = m_coll.IsFixedSize;
      return retval;
    }
  }
  
  public bool IsReadOnly {
    
    get {
      bool retval = m_readonly;
      return retval;
    }
  }
  
  public void RemoveAt(int index) {
    if (m_readonly) throw new NotSupportedException(";'';");
    m_coll.RemoveAt(index);
  }
  
  public CalRecurrence this[int index] {
    
    get {
      CalRecurrence retval = (CalRecurrence)WrapValue(m_coll[index]);
      return retval;
    }
    
    set {
      if (m_readonly) throw new NotSupportedException(";'';");
      m_coll[index] = UnwrapValue(value);
    }
  }
  
  
  
  IEnumerator IEnumerable.GetEnumerator() {
    IEnumerator enumerator = new WrappingEnumerator(m_coll.GetEnumerator(), new ItemWrapper(WrapItem));
    return enumerator;
  }
  

  /// <summary>
  /// The new list gets clones of each element and keeps this list's read-only flag. Null entries
  /// stay null.
  /// </summary>
  public object Clone() {
    ExtendedArrayList list = new ExtendedArrayList();
    for (int i = 0; i < Count; i++) {
      // this[i] is read twice, and each read builds its own wrapper around the same record.
      list.Add(this[i] == null ? null : UnwrapValue(this[i].Clone()));
    }
    object retval = new CalRecurrenceList(list, m_readonly);
    return retval;
  }
  




}



/// <summary>
/// Wraps a raw enumerator over stored records and converts each element with the supplied
/// ItemWrapper when Current is read.
/// </summary>
public class CalRecurrenceEnumerator : IEnumerator<CalRecurrence> {
  private IEnumerator m_enumerator;
  private ItemWrapper m_wrap;
  
  internal CalRecurrenceEnumerator(IEnumerator enumerator, ItemWrapper wrap) {
    m_enumerator = null;
    m_enumerator = enumerator;
    m_wrap = wrap;
  }

  
  /// <summary>
  /// Null elements are returned as null without calling the wrapper.
  /// </summary>
  protected object WrapHelper(object o) {
    object retval;
    if (o != null)
      retval = m_wrap(o);
    else
      retval = null;
    return retval;
  }
  
  public CalRecurrence Current {
    
    get {
      CalRecurrence retval = (CalRecurrence)WrapHelper(m_enumerator.Current);
      return retval;
    }
  }
  
  object IEnumerator.Current {
    
    get {
      object retval = WrapHelper(m_enumerator.Current);
      return retval;
    }
  }
  
  public bool MoveNext() {
    bool retval = m_enumerator.MoveNext();
    return retval;
  }
  
  public void Reset() {
    m_enumerator.Reset();
  }
  
  /// <summary>
  /// Drops the reference to the underlying enumerator, so this enumerator has nothing left to move
  /// over after disposal.
  /// </summary>
  public void Dispose() {
    m_enumerator = null;
  }
}

}
#pragma warning restore
