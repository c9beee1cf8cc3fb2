using System;
using System.Collections;
using System.Collections.Generic;
using FileTransfer;

namespace nsoftware.BribeNex {
/// <summary>
/// Public view over the engine's list of search references (FileTransfer.TextNode items), wrapped
/// as LDAPReference; the same list pattern as the other item lists.
/// </summary>
public sealed class LDAPReferenceList : ICloneable, IList<LDAPReference>, IList {
  IList m_list = null;
  bool m_readOnly = false;

  internal LDAPReferenceList(IList list, bool readOnly) : base() {
    m_list = list;
    m_readOnly = readOnly;
  }

  public bool IsReadOnly { get { return m_readOnly;} }
  public void Add(LDAPReference value) { if (m_readOnly) throw new NotSupportedException(); m_list.Add(unwrapHelper(value)); }
  public bool Contains(LDAPReference value) { return m_list.Contains(unwrapHelper(value)); }
  public int IndexOf(LDAPReference value) { return m_list.IndexOf(unwrapHelper(value)); }
  public void Insert(int index, LDAPReference value) { if (m_readOnly) throw new NotSupportedException(); m_list.Insert(index, unwrapHelper(value)); }
  public bool Remove(LDAPReference value) { if (m_readOnly) throw new NotSupportedException(); bool contains = m_list.Contains(unwrapHelper(value)); m_list.Remove(unwrapHelper(value)); return contains; }
  public void CopyTo(LDAPReference[] array, int index) { System.Collections.IEnumerator e = this.GetEnumerator(); while (e.MoveNext() && index < array.Length) array.SetValue(wrapHelper(e.Current), index++); }
  public IEnumerator<LDAPReference> GetEnumerator() { return new LDAPReferenceEnumerator(m_list.GetEnumerator(), wrapper); }
  private static object wrapper(object o) { return o is LDAPReference ? o : new LDAPReference((global::FileTransfer.TextNode)o); }
  private static object unwrapper(object o) { return o is global::FileTransfer.TextNode ? o : ((LDAPReference)o).Unwrap(); }
  private object wrapHelper(object o) { return o != null ? wrapper(o) : null; }
  private object unwrapHelper(object o) { return o != null ? unwrapper(o) : null; }

  public int Count { get { return m_list.Count; } }
  public bool IsSynchronized { get { return m_list.IsSynchronized; } }
  public object SyncRoot { get { return m_list.SyncRoot; } }
  public void AddRange(LDAPReferenceList coll) { foreach (LDAPReference item in coll) Add((LDAPReference)item.Clone()); }
  public void Clear() { if (m_readOnly) throw new NotSupportedException(); m_list.Clear(); }
  public bool IsFixedSize { get { return m_list.IsFixedSize; } }
  public void RemoveAt(int index) { if (m_readOnly) throw new NotSupportedException(); m_list.RemoveAt(index); }
  public LDAPReference this[int index] { get { return (LDAPReference)wrapHelper(m_list[index]); } set { if (m_readOnly) throw new NotSupportedException(); m_list[index] = unwrapHelper(value); } }
  IEnumerator IEnumerable.GetEnumerator() { return new global::FileTransfer.WrappingEnumerator(m_list.GetEnumerator(), wrapper);}
  public int Add(object value) { if (m_readOnly) throw new NotSupportedException(); return m_list.Add(unwrapHelper(value)); }
  public bool Contains(object value) { return m_list.Contains(unwrapHelper(value)); }
  public int IndexOf(object value) { return m_list.IndexOf(unwrapHelper(value)); }
  public void Insert(int index, object value) { if (m_readOnly) throw new NotSupportedException(); m_list.Insert(index, unwrapHelper(value)); }
  object IList.this[int index] { get { return wrapHelper(m_list[index]); } set { if (m_readOnly) throw new NotSupportedException(); m_list[index] = unwrapHelper(value); } }
  public void Remove(object value) { if (m_readOnly) throw new NotSupportedException(); m_list.Remove(unwrapHelper(value)); }
  public void CopyTo(System.Array array, int index) { IEnumerator e = m_list.GetEnumerator(); while (e.MoveNext() && index < array.Length) array.SetValue(wrapHelper(e.Current), index++); }
  public object Clone() { global::FileTransfer.ExtendedArrayList list = new global::FileTransfer.ExtendedArrayList(); for (int i = 0; i < this.Count; i++) list.Add(this[i] == null ? null : unwrapHelper(this[i].Clone())); return new LDAPReferenceList(list, m_readOnly); }

} // End of LDAPReferenceList
public class LDAPReferenceEnumerator : IEnumerator<LDAPReference> {
  private IEnumerator m_enumerator;
  private global::FileTransfer.ItemWrapper m_wrapper;

  internal LDAPReferenceEnumerator(IEnumerator enumerator, global::FileTransfer.ItemWrapper wrap) : base() {
    m_enumerator = enumerator;
    m_wrapper = wrap;
  }
  protected object WrapHelper(object o) { return o != null ? m_wrapper(o) : null; }
  public LDAPReference Current { get { return (LDAPReference)WrapHelper(m_enumerator.Current); } }
  object IEnumerator.Current { get { return WrapHelper(m_enumerator.Current); } }
  public bool MoveNext() { return m_enumerator.MoveNext(); }
  public void Reset() { m_enumerator.Reset(); }
  public void Dispose() { m_enumerator = null; }

} // End of LDAPReferenceEnumerator

} // end of namespace
