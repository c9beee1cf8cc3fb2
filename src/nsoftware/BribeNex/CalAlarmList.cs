/*
 * Presents an untyped list as a list of CalAlarm objects: reads wrap each stored AuthToken in a
 * new CalAlarm, writes unwrap a CalAlarm back to its token before storing, and null passes through
 * unchanged both ways. Every mutating member checks the read-only flag first and throws
 * NotSupportedException. Lookups, counts and enumeration go to the inner list, which the
 * constructor keeps by reference rather than copying.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FileTransfer;
namespace nsoftware.BribeNex {
public sealed class CalAlarmList : ICloneable, IList<CalAlarm>, IList {
  private IList _list;
  private bool _readOnly;

  internal CalAlarmList(IList list, bool readOnly) {
    _list = null;
    _readOnly = false;
    _list = list;
    _readOnly = readOnly;
  }

  // IList<CalAlarm> overrides
  public void Add(CalAlarm value) {
    if (_readOnly) { throw new NotSupportedException("This collection cannot be modified."); }
    _list.Add(Unwrap(value));
  }

  /// <summary>
  /// Searches by the unwrapped token, so a match depends on how the inner list compares tokens, not
  /// on which CalAlarm wrapper is passed in.
  /// </summary>
  public bool Contains(CalAlarm value) {
    return _list.Contains(Unwrap(value));
  }

  public int IndexOf(CalAlarm value) {
    return _list.IndexOf(Unwrap(value));
  }

  public void Insert(int index, CalAlarm value) {
    if (_readOnly) { throw new NotSupportedException("This collection cannot be modified."); }
    _list.Insert(index, Unwrap(value));
  }

  public bool Remove(CalAlarm value) {
    if (_readOnly) { throw new NotSupportedException("This collection cannot be modified."); }
    // Membership is checked first because IList.Remove returns nothing, and the result must report
    // whether an item was there.
    bool contains = _list.Contains(Unwrap(value));
    _list.Remove(Unwrap(value));
    return contains;
  }

  public void CopyTo(CalAlarm[] array, int index) {
    IEnumerator e = GetEnumerator();
    // Copying stops at the end of the array instead of throwing: with array length 3, index 1 and
    // five items, slots 1 and 2 are written and the rest are skipped.
    while (e.MoveNext() && index < array.Length) {
      // This enumerator already yields CalAlarm objects, so Wrap hands them back unchanged.
      array.SetValue(Wrap(e.Current), index++);
    }
  }

  public IEnumerator<CalAlarm> GetEnumerator() {
    return new CalAlarmEnumerator(_list.GetEnumerator(), new ItemWrapper(_wrap));
  }

  // IList overrides
  public int Add(object value) {
    if (_readOnly) { throw new NotSupportedException("This collection cannot be modified."); }
    return _list.Add(Unwrap(value));
  }

  public bool Contains(object value) {
    return _list.Contains(Unwrap(value));
  }

  public int IndexOf(object value) {
    return _list.IndexOf(Unwrap(value));
  }

  public void Insert(int index, object value) {
    if (_readOnly) { throw new NotSupportedException("This collection cannot be modified."); }
    _list.Insert(index, Unwrap(value));
  }

  object IList.this[int index] {
    get { return Wrap(_list[index]); }
    set { if (_readOnly) { throw new NotSupportedException("This collection cannot be modified."); } _list[index] = Unwrap(value); }
  }

  public void Remove(object value) {
    if (_readOnly) { throw new NotSupportedException("This collection cannot be modified."); }
    _list.Remove(Unwrap(value));
  }

  public void CopyTo(Array array, int index) {
    // Reads raw stored items, so each one is wrapped here before it is written.
    IEnumerator e = _list.GetEnumerator();
    while (e.MoveNext() && index < array.Length) {
      array.SetValue(Wrap(e.Current), index++);
    }
  }

  // wrapper helpers
  private static object _wrap(object o) {
    // Items that are already CalAlarm are returned as they are; anything else is cast to
    // AuthToken, so another type throws InvalidCastException.
    return (o is CalAlarm) ? o : new CalAlarm((AuthToken)o);
  }

  private static object _unwrap(object o) {
    // The reverse of _wrap: tokens stay as they are, and anything else must be a CalAlarm or the
    // cast throws.
    return (o is AuthToken) ? o : ((CalAlarm)o).Unwrap();
  }

  private object Wrap(object o) {
    return (o != null) ? _wrap(o) : null;
  }

  private object Unwrap(object o) {
    return (o != null) ? _unwrap(o) : null;
  }

  // properties
  public int Count {
    get { return _list.Count; }
  }

  public bool IsSynchronized {
    get { return _list.IsSynchronized; }
  }

  public object SyncRoot {
    get { return _list.SyncRoot; }
  }

  // our overrides
  public void AddRange(CalAlarmList coll) {
    // Adds clones rather than the alarms of coll, and each Add still enforces this list's
    // read-only check.
    foreach (CalAlarm a in coll) {
		this.Add((CalAlarm)a.Clone());
	}
  }

  public void Clear() {
    if (_readOnly) { throw new NotSupportedException("This collection cannot be modified."); }
    _list.Clear();
  }

  public bool IsFixedSize {
    get { return _list.IsFixedSize; }
  }

  public bool IsReadOnly {
    get { return _readOnly; }
  }

  public void RemoveAt(int index) {
    if (_readOnly) { throw new NotSupportedException("This collection cannot be modified."); }
    _list.RemoveAt(index);
  }

  public CalAlarm this[int index] {
    get { return (CalAlarm)Wrap(_list[index]); }
    set { if (_readOnly) { throw new NotSupportedException("This collection cannot be modified."); } _list[index] = Unwrap(value); }
  }

  IEnumerator IEnumerable.GetEnumerator() {
    return new WrappingEnumerator(_list.GetEnumerator(), new ItemWrapper(_wrap));
  }

  public object Clone() {
    // The copy gets its own ExtendedArrayList of cloned, unwrapped alarms, keeps null entries as
    // null, and keeps the same read-only setting.
    ExtendedArrayList items = new ExtendedArrayList();
    for (int i = 0; i < this.Count; i++) {
      items.Add(this[i] == null ? null : Unwrap(this[i].Clone()));
    }
    CalAlarmList newList = new CalAlarmList(items, _readOnly);
    return (object)newList;
  }
}
} // nsoftware.BribeNex
