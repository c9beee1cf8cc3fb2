/*
 * Presents an untyped list of engine FileTransfer.FileEntry objects as a list of DirEntry,
 * converting at the boundary. Reads wrap each stored item in a DirEntry, while writes and lookups
 * unwrap a DirEntry back to the stored form, and nulls pass through unchanged in both directions.
 * The list is held by reference, so its contents are shared with whoever supplied it. A read-only
 * flag fixed at construction makes each mutating member throw NotSupportedException before the
 * inner list is touched. DirEntryEnumerator does the same wrapping one element at a time as a
 * foreach walks the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace nsoftware.BribeNex {
  public sealed class DirEntryList : ICloneable, IList<DirEntry>, IList
  {
    /// <summary>
    /// Holds the unwrapped form of the items written through this class, since every write passes
    /// through UnwrapHelperNull.
    /// </summary>
    IList mlist;
    /// <summary>
    /// Set only by the constructor; this is what IsReadOnly reports, whatever mlist itself reports.
    /// </summary>
    bool bReadOnly;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal DirEntryList(IList list, bool readOnly)
    {

      mlist = null;
      bReadOnly = false;

      // The caller's list is stored, not copied, so edits made here show up in it and the other
      // way round.
      mlist = list;
      bReadOnly = readOnly;
    }

    //IList<DirEntry> implementation...

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Add(DirEntry value) {
      // Every mutator starts with this check, so a read-only list rejects writes even when the
      // inner list would accept them; reads and lookups still work.
      if (bReadOnly) {
        throw new System.NotSupportedException(StringTable.StringTable.GetString(284716));
      }
      // The value is unwrapped first, so the inner list receives the underlying entry; a null is
      // added as null.
      mlist.Add(UnwrapHelperNull(value));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool Contains(DirEntry value) {
      // Lookup compares what DirEntry.Unwrap returns against the stored items, not the DirEntry
      // wrapper itself.
      return mlist.Contains(UnwrapHelperNull(value));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public int IndexOf(DirEntry value) {
      return mlist.IndexOf(UnwrapHelperNull(value));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Insert(int index, DirEntry value) {
      if (bReadOnly) {
        throw new System.NotSupportedException(StringTable.StringTable.GetString(284716));
      }
      mlist.Insert(index, UnwrapHelperNull(value));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool Remove(DirEntry value) {
      if (bReadOnly) {
        throw new System.NotSupportedException(StringTable.StringTable.GetString(284716));
      }
      // Presence is checked first because IList.Remove returns nothing; for an absent value the
      // result is false and the list is left as it was.
      bool b = mlist.Contains(UnwrapHelperNull(value));
      mlist.Remove(UnwrapHelperNull(value));
      return b;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void CopyTo(DirEntry[] array, int index) {
      // this.GetEnumerator() is the generic one, whose items are already DirEntry, so
      // WrapHelperNull hands them back unchanged.
      IEnumerator enumerator = this.GetEnumerator(); 
      // Copying stops once the array is full instead of throwing: with 5 items, an array of length
      // 4 and index 2, only the first two items land in slots 2 and 3 and the rest are skipped.
      while(enumerator.MoveNext() && (index < array.Length)) {
        array.SetValue(WrapHelperNull(enumerator.Current), index++);
        
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public IEnumerator<DirEntry> GetEnumerator() {
      // Each element is wrapped only when it is read, by WrapHelper through the enumerator.
      return new DirEntryEnumerator(mlist.GetEnumerator(), new FileTransfer.ItemWrapper(WrapHelper));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public int Add(object value) {
      if (bReadOnly) {
        throw new System.NotSupportedException(StringTable.StringTable.GetString(284716));
      }
      // Returns the inner list's position for the new item. Accepts a DirEntry or a FileEntry; any
      // other non-null type fails the cast inside UnwrapHelper with InvalidCastException.
      return mlist.Add(UnwrapHelperNull(value));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool Contains(object value) {
      return mlist.Contains(UnwrapHelperNull(value));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public int IndexOf(object value) {
      return mlist.IndexOf(UnwrapHelperNull(value));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Insert(int index, object value) {
      if (bReadOnly) {
        throw new System.NotSupportedException(StringTable.StringTable.GetString(284716));
      }
      mlist.Insert(index, UnwrapHelperNull(value));
    }

    object System.Collections.IList.this[int index] {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        return WrapHelperNull(mlist[index]);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set {
        if (bReadOnly) {
          throw new System.NotSupportedException(StringTable.StringTable.GetString(284716));
        }
        mlist[index] = UnwrapHelperNull(value);
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Remove(object value) {
      if (bReadOnly) {
        throw new System.NotSupportedException(StringTable.StringTable.GetString(284716));
      }
      mlist.Remove(UnwrapHelperNull(value));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void CopyTo(System.Array array, int index) {
      // Unlike the typed overload, this walks the raw inner list and wraps each item here.
      IEnumerator enumerator = mlist.GetEnumerator();
      while (enumerator.MoveNext() && (index < array.Length)) {
        array.SetValue(WrapHelperNull(enumerator.Current), index++);
        
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static object WrapHelper(object o) {
      // Items already wrapped are returned as they are; anything else is cast to FileEntry and
      // given a new wrapper, so repeated reads of a slot holding a FileEntry return distinct
      // DirEntry objects.
      if (o is DirEntry) {
        return o;
      }
      else {
        return new DirEntry((FileTransfer.FileEntry) o);
      }
    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static object UnwrapHelper(object o) {
      // Mirror of WrapHelper: a FileEntry passes through, which is why the untyped members accept
      // either form; anything else must be a DirEntry.
      if (o is FileTransfer.FileEntry) {
        return o;
      }
      else {
        return ((DirEntry) o).Unwrap();
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private object WrapHelperNull(object o) {
      // Without this guard WrapHelper would build a DirEntry around null.
      if (o != null) {
        return WrapHelper(o);
      }
      else {
        return null;
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private object UnwrapHelperNull(object o) {
      // Keeps null as null; UnwrapHelper would otherwise call Unwrap on a null DirEntry and throw
      // NullReferenceException.
      if (o != null) {
        return UnwrapHelper(o);
      }
      else {
        return null;
      }
    }

    public int Count {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        return mlist.Count;
      }
    }

    public bool IsSynchronized {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        return mlist.IsSynchronized;
      }
    }

    public object SyncRoot {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        return mlist.SyncRoot;
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void AddRange(DirEntryList coll) {
        // Each entry is cloned before adding, so the two lists do not share DirEntry objects;
        // read-only is checked per item by Add, so an empty coll never throws.
        foreach (DirEntry entry in coll) {
            Add((DirEntry) entry.Clone());
        }
      
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Clear() {
      if (bReadOnly) {
        throw new System.NotSupportedException(StringTable.StringTable.GetString(284716));
      }
      mlist.Clear();
    }

    public bool IsFixedSize {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        return mlist.IsFixedSize;
      }
    }

    public bool IsReadOnly {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        return bReadOnly;
      }
    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void RemoveAt(int index) {
      if (bReadOnly) {
        throw new System.NotSupportedException(StringTable.StringTable.GetString(284716));
      }
      mlist.RemoveAt(index);
    }

    public DirEntry this[int index] {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        // A null slot comes back as null, which the cast lets through.
        return (DirEntry) WrapHelperNull(mlist[index]);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set {
        if (bReadOnly) {
          throw new System.NotSupportedException(StringTable.StringTable.GetString(284716));
        }
        mlist[index] = UnwrapHelperNull(value);
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
      // The untyped enumerator uses a separate wrapping type but the same WrapHelper delegate.
      return new FileTransfer.WrappingEnumerator(mlist.GetEnumerator(), new FileTransfer.ItemWrapper(WrapHelper));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public object Clone() {
      FileTransfer.ExtendedArrayList objList = new FileTransfer.ExtendedArrayList();
      for (int i = 0; i < this.Count; i++) {
        // Deep copy: each element is wrapped, cloned through DirEntry.Clone and unwrapped again
        // into a new list; null slots stay null and the read-only flag is carried over.
        objList.Add(this[i] == null ? null : UnwrapHelperNull(this[i].Clone()));
      }
      return new DirEntryList(objList, bReadOnly);
    }
  }

  // An IEnumerator used by DirEntryList.
  public class DirEntryEnumerator : IEnumerator<DirEntry>
  {
    IEnumerator enumerator;
    /// <summary>
    /// Delegate applied to each non-null item as Current is read.
    /// </summary>
    FileTransfer.ItemWrapper mwrap;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal DirEntryEnumerator(IEnumerator enumerator, FileTransfer.ItemWrapper wrap)
    {

      this.enumerator = null;

      this.enumerator = enumerator;
      mwrap = wrap;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected object WrapHelper(object o) {
      if (o != null) {
        // Nulls are returned before mwrap runs, so the delegate only sees real items.
        return mwrap(o);
      }
      else {
        return null;
      }
    }

    public DirEntry Current {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        return (DirEntry) WrapHelper(enumerator.Current);
      }
    }

    object IEnumerator.Current {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        return WrapHelper(enumerator.Current);
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool MoveNext() {
      return enumerator.MoveNext();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Reset() {
      enumerator.Reset();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Dispose() {
      // Only drops the inner enumerator; after this, MoveNext, Reset and Current throw
      // NullReferenceException.
      this.enumerator = null;
    }
  }
}
