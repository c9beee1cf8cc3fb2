/*
 * Presents an untyped inner IList, whose elements are stored as NameValue objects, as a list of
 * Header objects. Each write passes the value through WrapForUser, which keeps a NameValue and
 * replaces a Header with its Unwrap result. Each read converts back, keeping a Header and building
 * a new Header around a NameValue. Null passes through both ways unchanged. A read_only flag fixed
 * at construction makes every mutating member throw NotSupportedException.
 */
using FileTransfer;

using System;

using System.Runtime.CompilerServices;

using System.Collections;

using System.Collections.Generic;

namespace nsoftware.BribeNex {
  public sealed class HeaderList : IList<Header>, IList, ICloneable {
    /// <summary>
    /// Held by reference, so changes made through any other holder of this list show up here.
    /// </summary>
    IList list = null;
    /// <summary>
    /// Only this wrapper checks the flag, and IsReadOnly reports it rather than the inner list's
    /// own state.
    /// </summary>
    bool read_only = false;

    [MethodImpl(MethodImplOptions.NoInlining)] internal HeaderList(IList list, bool readOnly) {
      this.list = list;
      this.read_only = readOnly;
    }

    [MethodImpl(MethodImplOptions.NoInlining)] public void Add(Header value) {
      if (read_only)
        throw new NotSupportedException("The source list is read only.");
      list.Add(WrapForUser(value));
    }

    [MethodImpl(MethodImplOptions.NoInlining)] public bool Contains(Header value) {
      // The lookup compares the converted NameValue against the stored elements, so a match
      // depends on the inner list's equality rules, not on Header identity.
      return list.Contains(WrapForUser(value));
    }

    [MethodImpl(MethodImplOptions.NoInlining)] public int IndexOf(Header value) {
      return list.IndexOf(WrapForUser(value));
    }

    [MethodImpl(MethodImplOptions.NoInlining)] public void Insert(int index, Header value) {
      if (read_only)
        throw new NotSupportedException("The source list is read only.");
      list.Insert(index, WrapForUser(value));
    }

    [MethodImpl(MethodImplOptions.NoInlining)] public bool Remove(Header value) {
      if (read_only)
        throw new NotSupportedException("The source list is read only.");
      // Membership is tested first because IList.Remove returns nothing, so this is the only way
      // to report whether an item was there.
      bool result = list.Contains(WrapForUser(value));
      list.Remove(WrapForUser(value));
      return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)] public void CopyTo(Header[] array, int index) {
      IEnumerator enumerator = GetEnumerator();
      // Stops quietly when the array is full instead of throwing: with 5 items, an array of length
      // 3 and index 1, only the first two items land in slots 1 and 2.
      while (enumerator.MoveNext() && index < array.Length)
        array.SetValue(enumerator.Current, index++);
    }

    [MethodImpl(MethodImplOptions.NoInlining)] public IEnumerator<Header> GetEnumerator() {
      // HeaderEnumerator filters out nulls before calling this delegate, and a stored NameValue
      // yields a new Header on each pass.
      return new HeaderEnumerator(this.list.GetEnumerator(), delegate(object a) { return ((a is Header)) ? (Header)a : new Header((NameValue)a); });
    }

    [MethodImpl(MethodImplOptions.NoInlining)] public int Add(object value) {
      if (read_only)
        throw new NotSupportedException("The source list is read only.");
      // A value that is neither NameValue nor Header fails the cast in HardWrapHelper with
      // InvalidCastException.
      return list.Add(WrapForUser(value));
    }

    [MethodImpl(MethodImplOptions.NoInlining)] public bool Contains(object value) {
      return list.Contains(WrapForUser(value));
    }

    [MethodImpl(MethodImplOptions.NoInlining)] public int IndexOf(object value) {
      return list.IndexOf(WrapForUser(value));
    }

    [MethodImpl(MethodImplOptions.NoInlining)] public void Insert(int index, object value) {
      if (read_only)
        throw new NotSupportedException("The source list is read only.");
      list.Insert(index, WrapForUser(value));
    }

    object IList.this[int index] { 
      [MethodImpl(MethodImplOptions.NoInlining)] get { return UnwrapHelper(list[index]); }
      [MethodImpl(MethodImplOptions.NoInlining)] set { if (read_only) throw new NotSupportedException("The source list is read only.");
            list[index] = WrapForUser(value); }
    }

    [MethodImpl(MethodImplOptions.NoInlining)] public void Remove(object value) {
      if (read_only)
        throw new NotSupportedException("The source list is read only.");
      list.Remove(WrapForUser(value));
    }

    /// <summary>
    /// Reads the inner list directly and converts each element itself, with the same quiet stop at
    /// the array's end.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public void CopyTo(Array array, int index) {
      IEnumerator enumerator = list.GetEnumerator();
      while (enumerator.MoveNext() && index < array.Length)
        array.SetValue(UnwrapHelper(enumerator.Current), index++);
    }

    /// <summary>
    /// Anything that is not a Header is cast to NameValue, so any other type throws
    /// InvalidCastException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] static private object HardUnwrapHelper(object a) {
      return ((a is Header)) ? a : new Header((NameValue)a);
    }

    [MethodImpl(MethodImplOptions.NoInlining)] static private object HardWrapHelper(object a) { 
      return ((a is NameValue)) ? a : ((Header)a).Unwrap();
    }

    [MethodImpl(MethodImplOptions.NoInlining)] private object UnwrapHelper(object a) { 
      return (a == null) ? null : HardUnwrapHelper(a);
    }

    [MethodImpl(MethodImplOptions.NoInlining)] private object WrapForUser(object a) { 
      return (a == null) ? null : HardWrapHelper(a);
    }

    public int Count { [MethodImpl(MethodImplOptions.NoInlining)] get { return list.Count; } }

    public bool IsSynchronized { [MethodImpl(MethodImplOptions.NoInlining)] get { return list.IsSynchronized; } }

    public object SyncRoot { [MethodImpl(MethodImplOptions.NoInlining)] get { return list.SyncRoot; } }

    [MethodImpl(MethodImplOptions.NoInlining)] public void AddRange(HeaderList coll) {
      // Each entry is cloned, so this list never shares the source's Header objects; a read-only
      // target throws on the first entry, but an empty source never reaches that check.
      foreach(Header entry in coll)
        Add((Header)entry.Clone());
    }

    [MethodImpl(MethodImplOptions.NoInlining)] public void Clear() {
      if (read_only)
        throw new NotSupportedException("The source list is read only.");
      list.Clear();
    }

    public bool IsFixedSize { [MethodImpl(MethodImplOptions.NoInlining)] get { return list.IsFixedSize; } }

    public bool IsReadOnly { [MethodImpl(MethodImplOptions.NoInlining)] get { return read_only;} }

    [MethodImpl(MethodImplOptions.NoInlining)] public void RemoveAt(int index) {
      if (read_only)
        throw new NotSupportedException("The source list is read only.");
      list.RemoveAt(index);
    }

    public Header this[int index] { 
      // A new Header is built per read for a NameValue element, so two reads of one index need not
      // return the same object.
      [MethodImpl(MethodImplOptions.NoInlining)] get { return (Header)UnwrapHelper(list[index]); }
      [MethodImpl(MethodImplOptions.NoInlining)] set { if (read_only) throw new NotSupportedException("The source list is read only.");
            list[index] = WrapForUser(value); }
    }
    [MethodImpl(MethodImplOptions.NoInlining)] IEnumerator IEnumerable.GetEnumerator() {
      return new FileTransfer.WrappingEnumerator(this.list.GetEnumerator(), delegate(object a) { return ((a is Header)) ? (Header)a : new Header((NameValue)a); });
    }

    [MethodImpl(MethodImplOptions.NoInlining)] public object Clone() {
      // Each non-null element is read as a Header, cloned and converted back to stored form in a
      // fresh list; the copy keeps read_only, so a clone of a read-only list is read-only too.
      ExtendedArrayList retVal = new ExtendedArrayList();
      for (int retValIndex = 0; retValIndex < this.Count; retValIndex++) {
        retVal.Add(this[retValIndex] == null ? null : WrapForUser(((ICloneable)this[retValIndex]).Clone()));
      }
      return new HeaderList(retVal, read_only);
    }
  }

  public class HeaderEnumerator : IEnumerator<Header>, IEnumerator, IDisposable {
    IEnumerator enumerator = null;
    ItemWrapper wrap;

    [MethodImpl(MethodImplOptions.NoInlining)] internal HeaderEnumerator(IEnumerator enumerator, ItemWrapper wrap) {
      this.enumerator = enumerator;
      this.wrap = wrap;
    }
    [MethodImpl(MethodImplOptions.NoInlining)] protected object WrapHelper(object o) { return (o == null) ? null : wrap(o); }
    public Header Current { [MethodImpl(MethodImplOptions.NoInlining)] get { return (Header)WrapHelper(enumerator.Current); } }
    object IEnumerator.Current { [MethodImpl(MethodImplOptions.NoInlining)] get { return WrapHelper(enumerator.Current); } }
    [MethodImpl(MethodImplOptions.NoInlining)] public bool MoveNext() { return enumerator.MoveNext(); }
    [MethodImpl(MethodImplOptions.NoInlining)] public void Reset() { enumerator.Reset(); }
    /// <summary>
    /// Only drops the reference without disposing the inner enumerator, so this enumerator cannot
    /// be used afterward.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public void Dispose() { enumerator = null; }
  }
}
