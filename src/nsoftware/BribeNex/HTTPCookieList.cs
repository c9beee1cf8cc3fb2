/*
 * Presents an untyped list of FileTransfer.StoredItem objects as a typed, optionally read-only
 * list of HTTPCookie. Values going in are converted to the stored form by UnwrapOrNull, and values
 * coming out are converted by WrapOrNull, so every insert path (Add, Insert, both indexers,
 * AddRange and Clone) stores only what UnwrapItem yields. The backing list is held by reference,
 * and every mutating member checks the readOnly flag first and throws NotSupportedException when
 * it is set. Enumeration goes through HTTPCookieEnumerator, which applies WrapItem as each element
 * is read rather than converting the list up front.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace nsoftware.BribeNex {
  /// <summary>
  /// Reads wrap on demand, so reading the same index twice gives two distinct HTTPCookie objects
  /// around the same stored item, and reference comparisons between them fail.
  /// </summary>
  public sealed class HTTPCookieList : System.ICloneable, System.Collections.Generic.IList<HTTPCookie>, System.Collections.Generic.ICollection<HTTPCookie>, System.Collections.Generic.IEnumerable<HTTPCookie>, System.Collections.IList, System.Collections.ICollection, System.Collections.IEnumerable {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static object WrapItem(object item) {
      object wrapped;
      if (!(item is HTTPCookie)) {
        wrapped = new HTTPCookie((FileTransfer.StoredItem)item);
      } else {
        wrapped = item;
      }
      return wrapped;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static object UnwrapItem(object item) {
      object unwrapped;
      if (!(item is FileTransfer.StoredItem)) {
        unwrapped = ((HTTPCookie)item).Unwrap();
      } else {
        unwrapped = item;
      }
      return unwrapped;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private object WrapOrNull(object item) {
      object wrapped;
      if (item != null) {
        wrapped = HTTPCookieList.WrapItem(item);
      } else {
        wrapped = null;
      }
      return wrapped;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private object UnwrapOrNull(object item) {
      object unwrapped;
      if (item != null) {
        unwrapped = HTTPCookieList.UnwrapItem(item);
      } else {
        unwrapped = null;
      }
      return unwrapped;
    }
    /// <summary>
    /// This is the backing store of unwrapped items. It is the list handed to the constructor, not
    /// a copy, so changes made through this wrapper or through the original reference are seen by
    /// both.
    /// </summary>
    private System.Collections.IList items;
    /// <summary>
    /// When true, every mutating member throws. Reads, Count, Contains and IndexOf still work.
    /// </summary>
    private bool readOnly;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal HTTPCookieList(System.Collections.IList list, bool readOnly) {
      items = null;
      this.readOnly = false;
      items = list;
      this.readOnly = readOnly;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Add(HTTPCookie value) {
      bool writable;
      writable = !readOnly;
      if (!writable) {
        // The message comes from the string table, and every read-only guard in this class uses
        // the same id.
        throw new System.NotSupportedException(StringTable.StringTable.GetString(284716));
      }
      items.Add(UnwrapOrNull(value));
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool Contains(HTTPCookie value) {
      bool found;
      // The unwrapped value is compared against the stored items, so the result follows the stored
      // items' equality rather than anything defined on HTTPCookie.
      found = items.Contains(UnwrapOrNull(value));
      return found;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public int IndexOf(HTTPCookie value) {
      int position;
      position = items.IndexOf(UnwrapOrNull(value));
      return position;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Insert(int index, HTTPCookie value) {
      bool writable;
      writable = !readOnly;
      if (!writable) {
        throw new System.NotSupportedException(StringTable.StringTable.GetString(284716));
      }
      items.Insert(index, UnwrapOrNull(value));
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool Remove(HTTPCookie value) {
      bool removed;
      bool present;
      bool writable;
      writable = !readOnly;
      if (!writable) {
        throw new System.NotSupportedException(StringTable.StringTable.GetString(284716));
      }
      // Presence is tested first because IList.Remove returns nothing, and the value is unwrapped
      // separately for each call. Example: removing a cookie that is not in the list returns false
      // and leaves Count unchanged.
      present = items.Contains(UnwrapOrNull(value));
      items.Remove(UnwrapOrNull(value));
      removed = present;
      return removed;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void CopyTo(HTTPCookie[] array, int index) {
      System.Collections.IEnumerator enumerator;
      enumerator = this.GetEnumerator();
      // Copying stops silently when the array is full instead of throwing. A list of 5 copied at
      // index 3 into an array of length 6 fills slots 3 to 5 and drops the last two items. The
      // enumerator already yields cookies, so WrapOrNull returns each one unchanged.
      while (enumerator.MoveNext() && index < array.Length) {
        array.SetValue(WrapOrNull(enumerator.Current), index++);
      }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public System.Collections.Generic.IEnumerator<HTTPCookie> GetEnumerator() {
      System.Collections.Generic.IEnumerator<HTTPCookie> enumerator;
      // The WrapItem delegate runs on each read of Current, so the enumerator walks the live
      // backing list and builds a fresh cookie per read.
      enumerator = new HTTPCookieEnumerator(items.GetEnumerator(), new FileTransfer.ItemWrapper(WrapItem));
      return enumerator;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public int Add(object value) {
      int position;
      bool writable;
      writable = !readOnly;
      if (!writable) {
        throw new System.NotSupportedException(StringTable.StringTable.GetString(284716));
      }
      // This returns the position reported by the backing list's own Add.
      position = items.Add(UnwrapOrNull(value));
      return position;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool Contains(object value) {
      bool found;
      found = items.Contains(UnwrapOrNull(value));
      return found;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public int IndexOf(object value) {
      int position;
      position = items.IndexOf(UnwrapOrNull(value));
      return position;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Insert(int index, object value) {
      bool writable;
      writable = !readOnly;
      if (!writable) {
        throw new System.NotSupportedException(StringTable.StringTable.GetString(284716));
      }
      items.Insert(index, UnwrapOrNull(value));
    }
    /// <summary>
    /// The non-generic indexer behaves like the typed one, but it returns object, so callers see
    /// HTTPCookie instances without a cast check.
    /// </summary>
    object System.Collections.IList.this[int index] {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        object item;
        item = WrapOrNull(items[index]);
        return item;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set {
        bool writable;
        writable = !readOnly;
        if (!writable) {
          throw new System.NotSupportedException(StringTable.StringTable.GetString(284716));
        }
        items[index] = UnwrapOrNull(value);
      }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Remove(object value) {
      bool writable;
      writable = !readOnly;
      if (!writable) {
        throw new System.NotSupportedException(StringTable.StringTable.GetString(284716));
      }
      items.Remove(UnwrapOrNull(value));
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void CopyTo(System.Array array, int index) {
      System.Collections.IEnumerator enumerator;
      enumerator = items.GetEnumerator();
      // Unlike the typed overload, this walks the raw stored items and wraps each one here. It
      // also stops at the array's end instead of throwing.
      while (enumerator.MoveNext() && index < array.Length) {
        array.SetValue(WrapOrNull(enumerator.Current), index++);
      }
    }
    public int Count {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        int count;
        count = items.Count;
        return count;
      }
    }
    public bool IsSynchronized {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        bool synchronized;
        synchronized = items.IsSynchronized;
        return synchronized;
      }
    }
    public object SyncRoot {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        object root;
        root = items.SyncRoot;
        return root;
      }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void AddRange(HTTPCookieList coll) {
      HTTPCookie cookie;
      System.Collections.Generic.IEnumerator<HTTPCookie> enumerator;
      enumerator = coll.GetEnumerator();
      try {
        while (enumerator.MoveNext()) {
          cookie = enumerator.Current;
          Add((HTTPCookie)cookie.Clone());
        }
      }
      finally {
        if (enumerator != null) {
          enumerator.Dispose();
        }
      }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Clear() {
      bool writable;
      writable = !readOnly;
      if (!writable) {
        throw new System.NotSupportedException(StringTable.StringTable.GetString(284716));
      }
      items.Clear();
    }
    public bool IsFixedSize {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        bool fixedSize;
        fixedSize = items.IsFixedSize;
        return fixedSize;
      }
    }
    /// <summary>
    /// This reports the wrapper's own flag, not the backing list's IsReadOnly.
    /// </summary>
    public bool IsReadOnly {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        bool isReadOnly;
        isReadOnly = readOnly;
        return isReadOnly;
      }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void RemoveAt(int index) {
      bool writable;
      writable = !readOnly;
      if (!writable) {
        throw new System.NotSupportedException(StringTable.StringTable.GetString(284716));
      }
      // No unwrapping is needed because removal works by position.
      items.RemoveAt(index);
    }
    public HTTPCookie this[int index] {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        HTTPCookie cookie;
        // The cast is safe for stored items because WrapItem returns an HTTPCookie for every
        // non-null value it accepts.
        cookie = (HTTPCookie)WrapOrNull(items[index]);
        return cookie;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set {
        bool writable;
        writable = !readOnly;
        if (!writable) {
          throw new System.NotSupportedException(StringTable.StringTable.GetString(284716));
        }
        items[index] = UnwrapOrNull(value);
      }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
      System.Collections.IEnumerator enumerator;
      enumerator = new FileTransfer.WrappingEnumerator(items.GetEnumerator(), new FileTransfer.ItemWrapper(WrapItem));
      return enumerator;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public object Clone() {
      FileTransfer.ExtendedArrayList copies;
      int i;
      // The copy gets its own ExtendedArrayList, so adding or removing items in either list
      // afterwards leaves the other's contents untouched.
      copies = new FileTransfer.ExtendedArrayList();
      for (i = 0; i < Count; i++) {
        // Items are copied as cloned cookies through the wrapping indexer and unwrapped before
        // they are added, so the new list holds StoredItem objects like the original. The
        // read-only flag is carried over.
        copies.Add(this[i] == null ? null : UnwrapOrNull(this[i].Clone()));
      }
      object clone;
      clone = new HTTPCookieList(copies, readOnly);
      return clone;
    }
  }
  /// <summary>
  /// Adapts an untyped enumerator into a typed one by converting each element through the supplied
  /// ItemWrapper when it is read. Position, MoveNext and Reset are delegated unchanged to the inner
  /// enumerator.
  /// </summary>
  public class HTTPCookieEnumerator : System.Collections.Generic.IEnumerator<HTTPCookie>, System.IDisposable, System.Collections.IEnumerator {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected object WrapHelper(object o) {
      object wrapped;
      if (o != null) {
        wrapped = wrapper.Invoke(o);
      } else {
        wrapped = null;
      }
      object result = wrapped;
      return result;
    }
    private System.Collections.IEnumerator inner;
    /// <summary>
    /// This is the conversion applied to every non-null element. HTTPCookieList passes WrapItem
    /// here.
    /// </summary>
    private FileTransfer.ItemWrapper wrapper;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal HTTPCookieEnumerator(System.Collections.IEnumerator enumerator, FileTransfer.ItemWrapper wrap) {
      inner = null;
      inner = enumerator;
      wrapper = wrap;
    }
    public HTTPCookie Current {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        HTTPCookie cookie;
        // The cast throws InvalidCastException if the wrapper returns something other than an
        // HTTPCookie.
        cookie = (HTTPCookie)WrapHelper(inner.Current);
        return cookie;
      }
    }
    object System.Collections.IEnumerator.Current {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        object current;
        current = WrapHelper(inner.Current);
        return current;
      }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool MoveNext() {
      bool moved;
      moved = inner.MoveNext();
      return moved;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Reset() {
      inner.Reset();
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Dispose() {
      // Dispose only drops the reference to the inner enumerator. Any later MoveNext, Reset or
      // Current call throws NullReferenceException.
      inner = null;
    }
  }
}
