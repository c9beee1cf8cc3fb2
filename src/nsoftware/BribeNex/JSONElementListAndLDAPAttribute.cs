/*
 * JSONElementList presents an untyped IList of TreeNode objects as a typed list of JSONElement.
 * Each value going in is unwrapped to its TreeNode. Each value coming out is wrapped in a
 * JSONElement unless it already is one. Null passes through unchanged in both directions. Members
 * that change the list check the read-only flag given at construction and throw
 * NotSupportedException before touching the inner list. JSONElementEnumerator does the same
 * wrapping while iterating, taking the wrap function as an ItemWrapper delegate. LDAPAttribute
 * holds one Envelope and forwards each property to it, converting between bytes and text with the
 * Envelope's charset.
 */
using System;
using nsoftware.BribeNex;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using FileTransfer;

namespace nsoftware.BribeNex {
  /// <summary>
  /// The list keeps the IList it is given rather than a copy, so changes made through it show in
  /// that list and changes made to that list show here.
  /// </summary>
  public sealed class JSONElementList : ICloneable, IList<JSONElement>, IList {
  private IList iList;
  private bool isReadOnly;
  /// <summary>
  /// The readOnly argument fixes IsReadOnly for the life of the instance, since no other member
  /// assigns isReadOnly.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]internal JSONElementList(IList list, bool readOnly){
    iList = null;
    isReadOnly = false;
    iList = list;
    isReadOnly = readOnly;
  }
  /// <summary>
  /// The inner list stores the TreeNode from value.Unwrap(), not the JSONElement itself, and a null
  /// value is stored as null.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]public void Add(JSONElement value) {
    if (isReadOnly) {
      throw new System.NotSupportedException("This collection is read-only.");
    }
    iList.Add(unwrapHelper(value));
  }
  /// <summary>
  /// Contains and IndexOf search the inner list for the unwrapped node rather than the wrapper, so
  /// a different JSONElement object over a stored node can still be found.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]public Boolean Contains(JSONElement value) {
    return iList.Contains(unwrapHelper(value));
  }
  [MethodImpl(MethodImplOptions.NoInlining)]public int IndexOf(JSONElement value) {
    return iList.IndexOf(unwrapHelper(value));
  }
  [MethodImpl(MethodImplOptions.NoInlining)]public void Insert(int index, JSONElement value) {
    if (isReadOnly) {
      throw new System.NotSupportedException("This collection is read-only.");
    }
    iList.Insert(index, unwrapHelper(value));
  }
  /// <summary>
  /// IList.Remove returns nothing, so Contains is checked first to report whether a matching node
  /// was there to remove.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]public Boolean Remove(JSONElement value) {
    if (isReadOnly) {
      throw new System.NotSupportedException("This collection is read-only.");
    }
    bool result = iList.Contains(unwrapHelper(value));
    iList.Remove(unwrapHelper(value));
    return result;
  }
  /// <summary>
  /// Items from GetEnumerator are already JSONElement, so wrapHelper passes them through. Copying
  /// stops quietly when the array is full: five items copied into a length-4 array at index 2 fill
  /// only positions 2 and 3.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]public void CopyTo(JSONElement[] array, int index) {
    IEnumerator iter = GetEnumerator();
    while (iter.MoveNext() && index < array.Length) {
      array.SetValue(wrapHelper(iter.Current), index++);
    }
  }
  [MethodImpl(MethodImplOptions.NoInlining)]public System.Collections.Generic.IEnumerator<JSONElement> GetEnumerator() {
    return new JSONElementEnumerator(iList.GetEnumerator(), new ItemWrapper(wrapItem));
  }
  /// <summary>
  /// Returns the position reported by the inner list's Add. A value that is neither a TreeNode nor
  /// a JSONElement fails the cast in unwrapItem with InvalidCastException.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]public int Add(object value) {
    if (isReadOnly) {
      throw new System.NotSupportedException("This collection is read-only.");
    }
    return iList.Add(unwrapHelper(value));
  }
  [MethodImpl(MethodImplOptions.NoInlining)]public Boolean Contains(object value) {
    return iList.Contains(unwrapHelper(value));
  }
  [MethodImpl(MethodImplOptions.NoInlining)]public int IndexOf(object value) {
    return iList.IndexOf(unwrapHelper(value));
  }
  [MethodImpl(MethodImplOptions.NoInlining)]public void Insert(int index, object value) {
    if (isReadOnly) {
      throw new System.NotSupportedException("This collection is read-only.");
    }
    iList.Insert(index, unwrapHelper(value));
  }
  /// <summary>
  /// Explicit IList indexer; it wraps and unwraps exactly like the typed indexer but hands back
  /// object.
  /// </summary>
  object IList.this[int index] {
    [MethodImpl(MethodImplOptions.NoInlining)]get {    return wrapHelper(iList[index]);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]set {
      if (isReadOnly) {
      throw new System.NotSupportedException("This collection is read-only.");
    }
      iList[index] = unwrapHelper(value);
    }
  }
  [MethodImpl(MethodImplOptions.NoInlining)]public void Remove(object value) {
    if (isReadOnly) {
      throw new System.NotSupportedException("This collection is read-only.");
    }
    iList.Remove(unwrapHelper(value));
  }
  /// <summary>
  /// Unlike the typed CopyTo, this one enumerates the inner list directly and wraps each raw item
  /// itself.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]public void CopyTo(System.Array array, int index) {
    IEnumerator iter = iList.GetEnumerator();
    while (iter.MoveNext() && index < array.Length) {
      array.SetValue(wrapHelper(iter.Current), index++);
    }
  }
  /// <summary>
  /// Every call on a TreeNode builds a new JSONElement, so reading the same index twice gives two
  /// separate wrapper objects. Any other non-JSONElement value fails the TreeNode cast.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]private static object wrapItem(object o) {
    if (o is JSONElement) {
    return o;
    }
    return new JSONElement((TreeNode)o);
    }
  /// <summary>
  /// A raw TreeNode is accepted as is, which lets the object-typed members take nodes as well as
  /// wrappers.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]private static object unwrapItem(object o) {
    if (o is TreeNode) {
    return o;
    }
    return ((JSONElement)o).Unwrap();
    }
  /// <summary>
  /// Null is handled here because wrapItem would cast or wrap it.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]private object wrapHelper(object o) {
    return (o != null ? wrapItem(o) : null);
    }
  [MethodImpl(MethodImplOptions.NoInlining)]private object unwrapHelper(object o) {
    return (o != null ? unwrapItem(o) : null);
    }
  public int Count {
    [MethodImpl(MethodImplOptions.NoInlining)]get {
      return iList.Count;
    }
  }
  public Boolean IsSynchronized {
    [MethodImpl(MethodImplOptions.NoInlining)]get {
      return iList.IsSynchronized;
    }
  }
  public object SyncRoot {
    [MethodImpl(MethodImplOptions.NoInlining)]get {
      return iList.SyncRoot;
    }
  }
  /// <summary>
  /// The list stores clones of coll's elements, not the elements themselves. Each clone goes
  /// through Add, so a read-only list throws on the first element, and an empty coll adds nothing.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]public void AddRange(JSONElementList coll) {
    foreach (JSONElement value in coll) {
      Add((JSONElement)value.Clone());
    }
  }
  [MethodImpl(MethodImplOptions.NoInlining)]public void Clear() {
    if (isReadOnly) {
      throw new System.NotSupportedException("This collection is read-only.");
    }
    iList.Clear();
  }
  public Boolean IsFixedSize {
    [MethodImpl(MethodImplOptions.NoInlining)]get {
      return iList.IsFixedSize;
    }
  }
  public Boolean IsReadOnly {
    [MethodImpl(MethodImplOptions.NoInlining)]get {
      return isReadOnly;
    }
  }
  /// <summary>
  /// RemoveAt takes no value, so it needs no unwrapping, only the read-only check.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]public void RemoveAt(int index) {
    if (isReadOnly) {
      throw new System.NotSupportedException("This collection is read-only.");
    }
    iList.RemoveAt(index);
  }
  public JSONElement this[ int index ] {
    [MethodImpl(MethodImplOptions.NoInlining)]get{ return (JSONElement)wrapHelper(iList[index]);
     }
    [MethodImpl(MethodImplOptions.NoInlining)]set {
      if (isReadOnly) {
      throw new System.NotSupportedException("This collection is read-only.");
    }
      iList[ index ] = unwrapHelper(value);
    }
  }
  /// <summary>
  /// The non-generic enumerator uses the same wrapItem delegate, so both enumeration paths yield
  /// equal kinds of objects.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]IEnumerator IEnumerable.GetEnumerator() {
    return new WrappingEnumerator(iList.GetEnumerator(), new ItemWrapper(wrapItem));
  }
  /// <summary>
  /// Each element is cloned, and the clone is unwrapped back to a TreeNode in a fresh
  /// ExtendedArrayList; null entries stay null. The copy keeps isReadOnly, so cloning a read-only
  /// list gives another read-only list.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]public object Clone() {
    ExtendedArrayList list = new ExtendedArrayList();
    for (int i = 0; i < Count; i++) {
      JSONElement item = this[i];
      list.Add(unwrapHelper(item == null ? null : item.Clone()));
    }
    return new JSONElementList(list, isReadOnly);
  }
  }
  /// <summary>
  /// Movement is forwarded to the inner enumerator; wrapping happens only when Current is read.
  /// </summary>
  public class JSONElementEnumerator : IEnumerator<JSONElement> {
  private IEnumerator enumeratorImpl;
  private ItemWrapper wrapper;
  [MethodImpl(MethodImplOptions.NoInlining)]internal JSONElementEnumerator(IEnumerator enumerator, ItemWrapper wrap){
    enumeratorImpl = null;
    enumeratorImpl = enumerator;
    wrapper = wrap;
  }
  /// <summary>
  /// Guards null before calling the delegate, matching the list's wrapHelper.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]protected object WrapHelper(object o) {
    return (o != null ? wrapper(o) : null);
    }
  public JSONElement Current {
    [MethodImpl(MethodImplOptions.NoInlining)]get {
      return (JSONElement)WrapHelper(enumeratorImpl.Current);
     }
  }
  object IEnumerator.Current {
    [MethodImpl(MethodImplOptions.NoInlining)]get {
      return WrapHelper(enumeratorImpl.Current);
    }
  }
  [MethodImpl(MethodImplOptions.NoInlining)]public Boolean MoveNext() {
    return enumeratorImpl.MoveNext();
   }
  [MethodImpl(MethodImplOptions.NoInlining)]public void Reset() {
    enumeratorImpl.Reset();
   }
  /// <summary>
  /// Dispose only drops the reference; the inner enumerator is not disposed, and later calls find
  /// enumeratorImpl null.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]public void Dispose() {
    enumeratorImpl = null;
   }
  }
  /// <summary>
  /// Public face of an Envelope; every ProtocolException from it is rethrown as BribeNexException.
  /// </summary>
  [TypeConverter(typeof(ExpandableObjectConverter))]public class LDAPAttribute : ICloneable, IDisposable, IDescriptiveProps {
  /// <summary>
  /// The wrapped Envelope; Dispose sets it to null.
  /// </summary>
  private Envelope impl;
  [MethodImpl(MethodImplOptions.NoInlining)]public LDAPAttribute() {
    impl = null;
    impl = new Envelope();
  }
  [MethodImpl(MethodImplOptions.NoInlining)]public LDAPAttribute(string attributeType) {
    impl = null;
    impl = new Envelope(attributeType);
  }
  [MethodImpl(MethodImplOptions.NoInlining)]public LDAPAttribute(string attributeType, string value) {
    impl = null;
    impl = new Envelope(attributeType, value);
  }
  /// <summary>
  /// The mod op enum is handed to the Envelope as its int value.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]public LDAPAttribute(string attributeType, string value, LDAPAttributeModOps LDAPAttributeModOp) {
    impl = null;
    impl = new Envelope(attributeType, value, (int)LDAPAttributeModOp);
  }
  [MethodImpl(MethodImplOptions.NoInlining)]internal LDAPAttribute(Envelope obj){
    impl = null;
    impl = obj;
  }
  [MethodImpl(MethodImplOptions.NoInlining)]internal Envelope Unwrap() {
    return impl;
  }
  /// <summary>
  /// AttributeType is stored as the Envelope's name.
  /// </summary>
  [DefaultValue("")]public string AttributeType {
    [MethodImpl(MethodImplOptions.NoInlining)]get {
      try{ return impl.GetName();
             }
      catch(ProtocolException ex) {
              throw new BribeNexException(ex);
        }
     }
    [MethodImpl(MethodImplOptions.NoInlining)]set {
      try{impl.SetName(value);
             }
      catch(ProtocolException ex) {
              throw new BribeNexException(ex);
        }
     }
  }
  /// <summary>
  /// ModOp is kept in the Envelope as an int through GetVersion and SetVersion and cast back on
  /// read, so an int with no named member comes back as that raw value.
  /// </summary>
  [DefaultValue(LDAPAttributeModOps.amoAdd)]public LDAPAttributeModOps ModOp {
    [MethodImpl(MethodImplOptions.NoInlining)]get {
      try{ return (LDAPAttributeModOps)impl.GetVersion();
             }
      catch(ProtocolException ex) {
              throw new BribeNexException(ex);
        }
     }
    [MethodImpl(MethodImplOptions.NoInlining)]set {
      try{impl.SetVersion((int)value);
             }
      catch(ProtocolException ex) {
              throw new BribeNexException(ex);
        }
     }
  }
  /// <summary>
  /// ValueB and Value read and write the same Envelope data.
  /// </summary>
  public byte[] ValueB {
    [MethodImpl(MethodImplOptions.NoInlining)]get {
      try{ return impl.GetData();
             }
      catch(ProtocolException ex) {
              throw new BribeNexException(ex);
        }
     }
    [MethodImpl(MethodImplOptions.NoInlining)]set {
      // The setter stores a clone of the array, so later edits to the caller's array do not change
      // the attribute.
      try{impl.SetData((value == null) ? null : (byte[]) value.Clone());
             }
      catch(ProtocolException ex) {
              throw new BribeNexException(ex);
        }
     }
  }
  public string Value {
    [MethodImpl(MethodImplOptions.NoInlining)]get {
      // The bytes are decoded with the charset the Envelope reports, and the setter encodes with
      // that same charset.
      try{ return TextCodec.DecodeText(impl.GetData(), impl.GetCharset());
             }
      catch(ProtocolException ex) {
              throw new BribeNexException(ex);
        }
     }
    [MethodImpl(MethodImplOptions.NoInlining)]set {
      try{impl.SetData(TextCodec.EncodeText(value, impl.GetCharset()));
             }
      catch(ProtocolException ex) {
              throw new BribeNexException(ex);
        }
     }
  }
  /// <summary>
  /// The offset and length are passed straight to SetDataSlice, which does any range checking.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]public void SetValue(byte[] value, int offset, int length) {
    try{impl.SetDataSlice(value, offset, length);
           }
    catch(ProtocolException ex) {
            throw new BribeNexException(ex);
      }
   }
  /// <summary>
  /// The Envelope is disposed only if it implements IDisposable. impl is cleared either way, so a
  /// second Dispose does nothing.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]public void Dispose() {
    if (impl != null && impl is IDisposable) { ((IDisposable)impl).Dispose(); }
    impl = null;
   }
  /// <summary>
  /// The new attribute wraps a clone of the Envelope rather than sharing this one.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]public object Clone() {
    return new LDAPAttribute((Envelope) impl.Clone());
  }
  /// <summary>
  /// Falls back to an empty array when the Envelope does not implement IDescriptiveProps.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)][EditorBrowsable(EditorBrowsableState.Never)]public string[] GetDescriptiveProps() {
    if (impl is IDescriptiveProps) { return ((IDescriptiveProps)impl).GetDescriptiveProps(); }else{ return new string[]{}; }
  }
  /// <summary>
  /// Falls back to false under the same condition as GetDescriptiveProps.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)][EditorBrowsable(EditorBrowsableState.Never)]public bool GetShouldSerialize() {
    if (impl is IDescriptiveProps) { return ((IDescriptiveProps)impl).GetShouldSerialize(); } else { return false; }          }
  }
}
