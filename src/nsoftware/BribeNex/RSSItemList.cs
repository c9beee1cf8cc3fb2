using System;
using System.Collections;
using System.Collections.Generic;
using nsoftware.BribeNex;

namespace nsoftware.BribeNex {
    
  /// <summary>
  /// A collection object which stores a cloneable array of RSSItem objects.
  /// </summary>
  /// 
  /// <remarks>
  ///  This collection object stores a cloneable array of RSSItem objects.  Use Count to determine
  /// the size of the collection. The collection may be accessed and assigned using the indexer ([]).
  /// Initial values for the array may be passed in the constructor method.  The collection class
  /// has built-in support for boxing. 
  /// </remarks>
  /// 
  public sealed class RSSItemList : ICloneable, IList<RSSItem>, IList {
    /// <summary>
    /// Holds raw FeedItemRecord objects; RSSItem wrappers are built on the way out and stripped on the
    /// way in.
    /// </summary>
    IList m_list;
    bool m_readOnly;

    internal RSSItemList(IList list, bool readOnly) {
      m_list = list;
      m_readOnly = readOnly;
    }
    
    public void Add(RSSItem value) {
    	// Every mutator checks the read-only flag before touching the inner list, so read-only
    	// lists throw NotSupportedException even when the inner list itself would accept the
    	// change.
    	if (m_readOnly) throw new System.NotSupportedException("This collection is read-only");
      m_list.Add(Box(value));
    }

    public bool Contains(RSSItem value) {
      // Items are compared by their unwrapped objects, so two RSSItem wrappers over the same entry
      // count as equal.
      bool ret = m_list.Contains(Box(value));
      return ret;
    }

    public int IndexOf(RSSItem value) {
      int ret = m_list.IndexOf(Box(value));
      return ret;
    }

    public void Insert(int index, RSSItem value) {
    	if (m_readOnly) throw new System.NotSupportedException("This collection is read-only");
      m_list.Insert(index, Box(value));
    }
    
    public bool Remove(RSSItem value) {
    	if (m_readOnly) throw new System.NotSupportedException("This collection is read-only");
      // The result reflects whether the item was present before removal; the inner Remove is
      // silent when it is missing.
      bool ret = m_list.Contains(Box(value));
      m_list.Remove(Box(value));
      return ret;
    }

    public void CopyTo(RSSItem[] array, int index) {
      IEnumerator enumerator = this.GetEnumerator();
      // Copying stops at the end of the target array instead of throwing, so extra items are
      // dropped silently.
      while (enumerator.MoveNext() && index < array.Length) {
        array.SetValue(WrapObject(enumerator.Current), index++);
      }
    }

    public IEnumerator<RSSItem> GetEnumerator() {
      IEnumerator<RSSItem> ret = new RSSItemEnumerator(m_list.GetEnumerator(), new FileTransfer.ItemWrapper(UnwrapObjectHandler));
      return ret;
    }

    #region "Boxing/Unboxing"
    private static object UnwrapObjectHandler(object item) {
      // A new wrapper is made on every read, so the same slot read twice yields two distinct
      // RSSItem objects over one entry.
      object ret = item is RSSItem ? item : new RSSItem((FileTransfer.FeedItemRecord) item);
      return ret;
    }

    private static object Unbox(object item) {
      // Anything that is neither an FeedItemRecord nor an RSSItem fails the cast with
      // InvalidCastException.
      object ret = item is FileTransfer.FeedItemRecord ? item : ((RSSItem) item).Unwrap();
      return ret;
    }

    private object WrapObject(object a) {
      object ret = (a != null) ? UnwrapObjectHandler(a) : null;
      return ret;
    }

    private object Box(object a) {
      object ret = (a != null) ? Unbox(a) : null;
      return ret;
    }
    #endregion "Boxing/Unboxing"
	
    public int Add(object value) {
    	if (m_readOnly) throw new System.NotSupportedException("This collection is read-only");
      int ret = m_list.Add(Box(value));
      return ret;
    }

    public bool Contains(object value) {
      bool ret = m_list.Contains(Box(value));
      return ret;
    }

    public int IndexOf(object value) {
      int ret = m_list.IndexOf(Box(value));
      return ret;
    }

    public void Insert(int index, object value) {
    	if (m_readOnly) throw new System.NotSupportedException("This collection is read-only");
      m_list.Insert(index, Box(value));
    }

    object IList.this[int index] {
      get {
        object ret = WrapObject(m_list[index]);
        return ret;
      }
      set {
      	if (m_readOnly) throw new System.NotSupportedException("This collection is read-only");
        m_list[index] = Box(value);
      }
    }
    
    public void Remove(object value) {
    	if (m_readOnly) throw new System.NotSupportedException("This collection is read-only");
      m_list.Remove(Box(value));
    }

    public void CopyTo(Array array, int index) {
      IEnumerator enumerator = m_list.GetEnumerator();
      while (enumerator.MoveNext() && index < array.Length) {
        array.SetValue(WrapObject(enumerator.Current), index++);
      }
    }    

    #region "Members delegated to nonpublic ArrayList"
    
    /// <summary>
    /// The count of the items in the collection.
    /// </summary>
    /// 
    public int Count {
      get {
        int ret = m_list.Count;
        return ret;
      }
    }
        
    public bool IsSynchronized {
      get {
        bool ret = m_list.IsSynchronized;
        return ret;
      }
    }
    
    public Object SyncRoot {
      get {
        object ret = m_list.SyncRoot;
        return ret;
      }
    }
        
    /// <summary>
    /// Appends the elements of a RSSItemList to this one.
    /// </summary>
    /// 
    /// <param name="coll">The collection to append</param>
    /// 
    public void AddRange(RSSItemList coll) {
      // Appended items are clones, so the two lists never share entries; passing this list to
      // itself changes it during the loop.
      foreach (RSSItem item in coll) {
        this.Add((RSSItem) item.Clone());
      }
    }
    
    /// <summary>
    /// Removes all elements from this collection.
    /// </summary>
    /// 
    public void Clear() {
    	if (m_readOnly) throw new System.NotSupportedException("This collection is read-only");
    	m_list.Clear();
    }

    public bool IsFixedSize {
      get {
        bool ret = m_list.IsFixedSize;
        return ret;
      }
    }

    public bool IsReadOnly {
      get {
      	bool ret = m_readOnly;
        return ret;
      }
    }
    
    /// <summary>
    /// Removes the element at the specified index.
    /// </summary>
    /// 
    public void RemoveAt(int index) {
    	if (m_readOnly) throw new System.NotSupportedException("This collection is read-only");
      m_list.RemoveAt(index);
    }
    
    /// <summary>
    /// The RSSItem object at the specified index.
    /// </summary>
    /// 
    public RSSItem this[int index] {
      get {
        RSSItem ret = (RSSItem) WrapObject(m_list[index]);
        return ret;
      }
      set {
        if (m_readOnly) throw new System.NotSupportedException("This collection is read-only");
        m_list[index] = Box(value);
      }
    }
    #endregion "Members delegated to nonpublic ArrayList"

    #region "Members delegated to ArrayList"
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
      IEnumerator ret = new FileTransfer.WrappingEnumerator(m_list.GetEnumerator(), new FileTransfer.ItemWrapper(UnwrapObjectHandler));
      return ret;
    }

    /// <summary>
    /// Allocates a new RSSItemList object with the same dimensions and contents as this one.
    /// </summary>
    /// 
    public object Clone() {
      FileTransfer.ExtendedArrayList theArray = new FileTransfer.ExtendedArrayList();
      // Count is read on every pass; each element is cloned deeply, and the copy keeps this list's
      // read-only flag.
      for (int i = 0; i < Count; i++) {
        theArray.Add(this[i] == null ? null : Box(this[i].Clone()));
      }
      object ret = new RSSItemList(theArray, m_readOnly);
      return ret;
    }
    #endregion
  }
}
