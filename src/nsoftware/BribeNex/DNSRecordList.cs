/*
 * Presents an untyped list of library DnsRecord objects as a typed collection of DNSRecord
 * wrappers, usable through both IList<DNSRecord> and IList. Writes pass values through
 * unwrapHelper, so the backing list holds library objects. Reads pass them through wrapHelper,
 * which builds a new DNSRecord around each one. With the read-only flag set, every mutating member
 * throws NotSupportedException while reads still work.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FileTransfer;

namespace nsoftware.BribeNex {
public sealed class DNSRecordList : ICloneable, IList<DNSRecord>, IList {
  IList m_list = null;
  bool m_readOnly = false;

  /// <summary>
  /// Keeps the caller's list by reference, so changes made through this wrapper and through the
  /// owner's list are seen by both.
  /// </summary>
  internal DNSRecordList(IList list, bool readOnly) : base() {
    m_list = list;
    m_readOnly = readOnly;
  }

  public bool IsReadOnly { get { return m_readOnly;} }
  public void Add(DNSRecord value) { if (m_readOnly) throw new NotSupportedException(); m_list.Add(unwrapHelper(value)); }
  public bool Contains(DNSRecord value) { return m_list.Contains(unwrapHelper(value)); }
  public int IndexOf(DNSRecord value) { return m_list.IndexOf(unwrapHelper(value)); }
  public void Insert(int index, DNSRecord value) { if (m_readOnly) throw new NotSupportedException(); m_list.Insert(index, unwrapHelper(value)); }
  /// <summary>
  /// IList.Remove returns nothing, so Contains is checked first to report whether a matching
  /// element existed before removal.
  /// </summary>
  public bool Remove(DNSRecord value) { if (m_readOnly) throw new NotSupportedException(); bool contains = m_list.Contains(unwrapHelper(value)); m_list.Remove(unwrapHelper(value)); return contains; }
  /// <summary>
  /// Copying stops silently when the array is full. With 5 elements, a 4-slot array and index 2,
  /// only the first two elements land at slots 2 and 3.
  /// </summary>
  public void CopyTo(DNSRecord[] array, int index) { System.Collections.IEnumerator e = this.GetEnumerator(); while (e.MoveNext() && index < array.Length) array.SetValue(wrapHelper(e.Current), index++); }
  public IEnumerator<DNSRecord> GetEnumerator() { return new DNSRecordEnumerator(m_list.GetEnumerator(), wrapper); }

  /// <summary>
  /// Each read of a library record yields a fresh wrapper, so two reads of one index give different
  /// DNSRecord instances. A value that is neither type fails the cast with InvalidCastException.
  /// </summary>
  private static object wrapper(object o) { return o is DNSRecord ? o : new DNSRecord((global::FileTransfer.DnsRecord)o); }
  private static object unwrapper(object o) { return o is global::FileTransfer.DnsRecord ? o : ((DNSRecord)o).Unwrap(); }
  private object wrapHelper(object o) { return o != null ? wrapper(o) : null; }
  private object unwrapHelper(object o) { return o != null ? unwrapper(o) : null; }

  public int Count { get { return m_list.Count; } }
  public bool IsSynchronized { get { return m_list.IsSynchronized; } }
  public object SyncRoot { get { return m_list.SyncRoot; } }
  /// <summary>
  /// Each source item is cloned before it is added. A read-only target throws NotSupportedException
  /// on the first item.
  /// </summary>
  public void AddRange(DNSRecordList coll) { foreach (DNSRecord item in coll) Add((DNSRecord)item.Clone()); }
  public void Clear() { if (m_readOnly) throw new NotSupportedException(); m_list.Clear(); }
  public bool IsFixedSize { get { return m_list.IsFixedSize; } }
  public void RemoveAt(int index) { if (m_readOnly) throw new NotSupportedException(); m_list.RemoveAt(index); }
  public DNSRecord this[int index] { get { return (DNSRecord)wrapHelper(m_list[index]); } set { if (m_readOnly) throw new NotSupportedException(); m_list[index] = unwrapHelper(value); } }

  IEnumerator IEnumerable.GetEnumerator() { return new global::FileTransfer.WrappingEnumerator(m_list.GetEnumerator(), wrapper);}
  public int Add(object value) { if (m_readOnly) throw new NotSupportedException(); return m_list.Add(unwrapHelper(value)); }
  public bool Contains(object value) { return m_list.Contains(unwrapHelper(value)); }
  public int IndexOf(object value) { return m_list.IndexOf(unwrapHelper(value)); }
  public void Insert(int index, object value) { if (m_readOnly) throw new NotSupportedException(); m_list.Insert(index, unwrapHelper(value)); }
  object IList.this[int index] { get { return wrapHelper(m_list[index]); } set { if (m_readOnly) throw new NotSupportedException(); m_list[index] = unwrapHelper(value); } }
  public void Remove(object value) { if (m_readOnly) throw new NotSupportedException(); m_list.Remove(unwrapHelper(value)); }
  public void CopyTo(System.Array array, int index) { IEnumerator e = m_list.GetEnumerator(); while (e.MoveNext() && index < array.Length) array.SetValue(wrapHelper(e.Current), index++); }
  /// <summary>
  /// Copies every element through its own Clone into a new ExtendedArrayList, keeping null entries
  /// and the read-only flag.
  /// </summary>
  public object Clone() { global::FileTransfer.ExtendedArrayList list = new global::FileTransfer.ExtendedArrayList(); for (int i = 0; i < this.Count; i++) list.Add(this[i] == null ? null : unwrapHelper(this[i].Clone())); return new DNSRecordList(list, m_readOnly); }

} // End of DNSRecordList

/// <summary>
/// Defers movement to the wrapped enumerator and applies the wrapper delegate only when Current is
/// read, leaving nulls as null.
/// </summary>
public class DNSRecordEnumerator : IEnumerator<DNSRecord> {
  private IEnumerator m_enumerator;
  private global::FileTransfer.ItemWrapper m_wrapper;

  internal DNSRecordEnumerator(IEnumerator enumerator, global::FileTransfer.ItemWrapper wrap) : base() {
    m_enumerator = enumerator;
    m_wrapper = wrap;
  }
  protected object WrapHelper(object o) { return o != null ? m_wrapper(o) : null; }
  public DNSRecord Current { get { return (DNSRecord)WrapHelper(m_enumerator.Current); } }
  object IEnumerator.Current { get { return WrapHelper(m_enumerator.Current); } }
  public bool MoveNext() { return m_enumerator.MoveNext(); }
  public void Reset() { m_enumerator.Reset(); }
  public void Dispose() { m_enumerator = null; }

} // End of DNSRecordEnumerator

} // end of namespace
